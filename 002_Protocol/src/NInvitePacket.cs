/*
 * Invites a single user to a room. WriteTo sends the user id, room number, room key and relay
 * address. ReadFrom reads a result code. A non-zero result shows an error tip, and zero opens the
 * match screen for the selected race type and closes the friend window.
 */
using SelriRex;
using Core;
using Pvp;

public class NInvitePacket : RushPacket
{
	#region Property
	public int userID;

	public long roomNo;

	public long roomKey;

	public string relayServerIp;

	public int relayServerPort;
	#endregion Property

	#region Constructors

	public NInvitePacket()
	{
		// The relay address defaults to empty with port -1 until set.
		relayServerIp = string.Empty;
		relayServerPort = -1;
	}

	public NInvitePacket(int userID, long roomNo, long roomKey)
	{
		relayServerIp = string.Empty;
		relayServerPort = -1;
		this.userID = userID;
		this.roomNo = roomNo;
		this.roomKey = roomKey;
	}

	#endregion Constructors

	#region Methods + RushPacket
	
	public override string ToString()
	{
		return string.Format("<NInvitePacket> userID={0}, roomNo={1},roomKey={2},relayServerIp={3},relayServerPort={4}",
		                     userID, roomNo, roomKey, relayServerIp, relayServerPort);
	}
	
	public override void ReadFrom(DataStreamReader reader)
	{
		base.ReadFrom(reader);
		
		int result = reader.ReadInt32();

		if (result != 0) 
		{
            // The error text key is built from the code. For example, result 3 looks up
            // "FRIEND_INVITE_ERROR_3".
            MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("FRIEND_INVITE_ERROR_"+result),POPUP_MSG_TYPE.Tip, 1, null, null);
		}
		else 
		{
			// The screen choice matches NInviteListPacket: individual modes open item match, team
			// item mode opens team match, and other types open nothing.
			switch (LogicManage.getLogicManage.selectType) 
			{
				case RaceType.Person_Item_Model:
				case RaceType.Person_Speed_Model:
					EventSystem.RaiseShowPVPItemMatch ();
					break;
				case RaceType.Team_Item_Model:
					EventSystem.RaiseShowPVPTeamMatch ();
					break;
				default:
					break;
			}

			EventSystem.RaiseWindowVisible (UISTATE.FRIEND, false);
		}
		
	}

	public override void WriteTo(DataStreamWriter writer)
	{
		base.WriteTo(writer);

		writer.Write(userID);
		writer.Write(roomNo);
		writer.Write(roomKey);

		// The IP goes through the Write(string, bool) overload here, not WriteString16 as in the
		// list invite.
		writer.Write (relayServerIp, true);
		writer.Write (relayServerPort);
	}




	#endregion Methods
}
