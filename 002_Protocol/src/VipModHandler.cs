/// <summary>
/// Lazily created singleton that passes the packets of responses 3329 and 3331 straight to the
/// matching KartPacketResponse methods for first-charge and oil-money purchase results, without
/// checking Result. Any other message id is ignored.
/// </summary>
internal class VipModHandler : SelriRex.IProtocolHandler
{
	private static VipModHandler instance;

	private VipModHandler()
	{
	}

	public static VipModHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new VipModHandler();
			}
			return instance;
		}
	}

	public void handle(SelriRex.AbstrGameResponse message)
	{
		switch (message.MessageId)
		{
		case 3329:
			handleRushGetFirstChargeReqRep((GetFirstChargeResponse)message);
			break;
		case 3331:
			handleRushBuyOilMoney((BuyOilMoneyResponse)message);
			break;
		}
	}

	private void handleRushGetFirstChargeReqRep(GetFirstChargeResponse packet)
	{
		KartPacketResponse.RushGetFirstChargeReqRep(packet.Packet);
	}

	private void handleRushBuyOilMoney(BuyOilMoneyResponse packet)
	{
		KartPacketResponse.RushBuyOilMoneyRep(packet.Packet);
	}
}
