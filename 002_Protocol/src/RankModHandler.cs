/*
 * Lazily created singleton that routes response 2049 to the cup-rank handler. That handler passes
 * the packet on only when Result is 0, and other message ids are ignored.
 */
using Core;
using Pvp;

public class RankModHandler : SelriRex.IProtocolHandler
{
	public static RankModHandler instance;

	private RankModHandler()
	{
	}

	public static RankModHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new RankModHandler();
			}
			return instance;
		}
	}

	public void handle(SelriRex.AbstrGameResponse message)
	{
		switch (message.MessageId)
		{
		case 2049:
			handleCupRank((CupRankResponse)message);
			break;
		}
	}

	private void handleCupRank(CupRankResponse packet)
	{
		if (packet.Result == 0)
		{
			KartPacketResponse.RushGetRank(packet.Packet);
		}
	}
}
