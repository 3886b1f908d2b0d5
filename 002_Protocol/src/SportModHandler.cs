/// <summary>
/// Lazily created singleton that handles only message 5377, passing its packet to
/// KartPacketResponse.RushActivityInfo without checking a result code; other ids are ignored.
/// </summary>
internal class SportModHandler : SelriRex.IProtocolHandler
{
	private static SportModHandler instance;

	private SportModHandler()
	{
	}

	public static SportModHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SportModHandler();
			}
			return instance;
		}
	}

	public void handle(SelriRex.AbstrGameResponse message)
	{
		switch (message.MessageId)
		{
		case 5377:
			handleSport((SportResponse)message);
			break;
		}
	}

	private void handleSport(SportResponse packet)
	{
		KartPacketResponse.RushActivityInfo(packet.Packet);
	}
}
