/*
 * Lazily created singleton that routes user responses 1025 to 1031. For each of them a nonzero
 * Result stops processing. Name, rank and info failures write an error log entry, while oil
 * failures do nothing.
 */
using Core;
using Log;
using Protocol;

internal class UserModHandler : SelriRex.IProtocolHandler
{
	private static UserModHandler instance;

	private UserModHandler()
	{
	}

	public static UserModHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new UserModHandler();
			}
			return instance;
		}
	}

	public void handle(SelriRex.AbstrGameResponse message)
	{
		switch (message.MessageId)
		{
		case 1025:
			handleOil((OilResponse)message);
			break;
		case 1027:
			handleUpdateName((UpdateNameResponse)message);
			break;
		case 1029:
			handleRank((RankResponse)message);
			break;
		case 1031:
			handleGetInfo((GetInfoResponse)message);
			break;
		}
	}

	/// <summary>
	/// Copies the result, oil amount and time left into an OilRep and raises it as an oil update.
	/// Result is always 0 at this point, because failures return above.
	/// </summary>
	private void handleOil(OilResponse packet)
	{
		if (packet.Result != 0)
		{
			return;
		}
		OilRep oilRep = new OilRep();
		oilRep.SetCode(packet.Result);
		oilRep.SetOil(packet.Oil);
		oilRep.SetTimeLeft(packet.TimeLeft);
		EventSystem.RaiseOilUpdateResp(oilRep);
	}

	/// <summary>
	/// Successful info responses go to the in-game login response handler.
	/// </summary>
	private void handleGetInfo(GetInfoResponse packet)
	{
		if (packet.Result == 0)
		{
			KartPacketResponse.RushLoginInGameResponse(packet.Packet);
		}
		else
		{
			Logger.Error("{0}", new object[]
			{
				string.Empty
			});
		}
	}

	private void handleUpdateName(UpdateNameResponse packet)
	{
		if (packet.Result == 0)
		{
			KartPacketResponse.RushUpdateNameRep(packet.Packet);
		}
		else
		{
			Logger.Error("{0}", new object[]
			{
				string.Empty
			});
		}
	}

	private void handleRank(RankResponse packet)
	{
		if (packet.Result == 0)
		{
			KartPacketResponse.RushPersonDetailRank(packet.Packet);
		}
		else
		{
			Logger.Error("{0}", new object[]
			{
				string.Empty
			});
		}
	}
}
