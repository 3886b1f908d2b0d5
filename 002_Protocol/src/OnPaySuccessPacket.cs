/*
 * Handles a payment confirmation from the server. After the base fields it reads the order, item,
 * gem amounts, VIP level and a day flag, then updates KartOptions. It reports charge events and
 * refreshes the shop if it is open and the top bar. It shows a success message and finally sends
 * the order id back as an acknowledgement.
 */
using System.IO;

public class OnPaySuccessPacket : RushPacket
{
    long orderid = 0;
    int itemid;
    int addgem = 0;
    int currendgem = 0;
    int vipLevel = 0;
    bool daycanflg = false;

	public OnPaySuccessPacket()
	{
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		this.orderid = reader.ReadInt64();
		this.itemid = reader.ReadInt32();
		this.addgem = reader.ReadInt32();
		this.currendgem = reader.ReadInt32();
        vipLevel = reader.ReadInt32();
        daycanflg = reader.ReadBoolean();

        // The charge amount is the new gem total minus the old Silver, e.g. 160 - 100 = 60, so
        // this must run before Silver is overwritten below.
        TalkingDataCustomEvent.OnChargeRequest(this.orderid + "", this.orderid + "", 0, "RMB", this.currendgem - KartOptions.Instance.Silver, "android");

		KartOptions.Instance.Silver = this.currendgem;
		KartOptions instance = KartOptions.Instance;
		instance.silverTotalNum += this.addgem;
		iOSEvent.onChargeSuccess(this.orderid + "");

		KartOptions.Instance.VipLevel = this.vipLevel;
		KartOptions.Instance.KartIsFirstDay = this.daycanflg;

		if (GUIManager.Instance.is_visible(UISTATE.POPUP_MONEY_SHOP_NEW))
		{
			KartPacketRequest.RushGetShop();
		}
		Core.EventSystem.RaiseRefreshTop();

        TalkingDataCustomEvent.OnChargeSuccess(this.orderid + "");

        Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("SUCCESS_RMB"), POPUP_MSG_TYPE.Tip, 0.0f, null, null);
		KartPacketRequest.RushPaySuccessBackToSever(this.orderid);
	}
}
