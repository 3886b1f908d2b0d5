/*
 * Requests an upgrade of one garage item by its uid and handles the answer. A successful reply
 * sets Lucci, refreshes the three top-bar displays, plays the upgrade animation and writes the new
 * level into the matching garage item. The listed failure codes show a message box instead.
 */
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class ItemStrengthPacket : RushPacket
{
	public Int32   result;
	public Int64   Uid;
	public Byte    level;
    public Int32   lucci;

	public ItemStrengthPacket ()
	{
	}

	/// <summary>
	/// Neither this method nor WriteTo touches the base header; the reply begins with the result
	/// code.
	/// </summary>
	override public void ReadFrom (BinaryReader reader)
	{
		result = reader.ReadInt32 ();
		switch (result)
		{
		case (Int32)FAILURE_REASON.itemexist:
			Logic_Manager.Instance.MessageBox (AssetSysTextManager.Inst.GetText ("QUICK_START_BUY_NOITEM"), POPUP_MSG_TYPE.OK);
			break;

		case (Int32)FAILURE_REASON.ItemLvlWrong:
			Logic_Manager.Instance.MessageBox (AssetSysTextManager.Inst.GetText ("ITEM_LEVEL_WRONG"), POPUP_MSG_TYPE.OK);
			break;

		case (int)Errno.Result_SUCCESS:
			Uid = reader.ReadInt64 ();
			level = reader.ReadByte ();
			lucci = reader.ReadInt32 ();

			// The value is assigned rather than added, so the server's figure becomes the new
			// balance.
			KartOptions.Instance.Lucci = lucci;

			Core.EventSystem.RaiseMainMenu (MenuScene.REFRESH_CONTENT.TOP_OIL);
			Core.EventSystem.RaiseMainMenu (MenuScene.REFRESH_CONTENT.TOP_MOMEY);
			Core.EventSystem.RaiseMainMenu (MenuScene.REFRESH_CONTENT.TOP_SILVER);

            UserLevelManager.Instance.PlayStrengthAni();

            RushItemInfo iteminfo = GarageManager.Instance.GetRushItemByUid(Uid);
            // An unknown uid skips the level update and the detail refresh, and result codes not
            // listed in the switch pass through with no message.
            if (iteminfo != null)
            {
                iteminfo.iItemLvl = level;
                Core.EventSystem.RaiseResetKartDetail(iteminfo);
            }
            break;

		case 20:
            Logic_Manager.Instance.MessageBox(AssetSysTextManager.Inst.GetText("QUICK_START_BUY_NOITEM"), POPUP_MSG_TYPE.OK);
            break;
		}
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

	public override string ToString ()
	{
		return string.Format ("[ItemStrengthPacket]");
	}

	override public void WriteTo (BinaryWriter writer)
	{
		writer.Write (Uid);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
