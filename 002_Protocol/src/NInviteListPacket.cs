/*
 * Invites a list of users to a room through the data stream. WriteTo sends the count, the ids, the
 * room number and key, then the relay server address. ReadFrom reads a result code. On zero it
 * opens the matching screen for the selected race type and hides the friend window.
 */
using SelriRex;
using System.Collections.Generic;
using Pvp;
using Core;
using System.Text;
using Log;

public class NInviteListPacket : RushPacket
{
	#region Property

	public List<int> userID;

    public long roomNo;

	public long roomKey;

	public string relayServerIp;

	public int relayServerPort;
	#endregion Property

	#region Constructors

	public NInviteListPacket()
	{
		// The relay address defaults to an empty string and port -1 until a caller sets them.
		relayServerIp = string.Empty;
		relayServerPort = -1;
	}

	public NInviteListPacket(List<int> userID, long roomNo, long roomKey)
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
		StringBuilder builder = new StringBuilder();
		builder.Append("<NInviteListPacket>\n");
		builder.Append("<userID>\n");
		// ToString allows a null list, but WriteTo needs userID to be non-null.
		if(null!=userID)
			userID.ForEach((  id)  =>{builder.Append(id+"\t");});
		builder.Append("</>\n");
		builder.Append("<roomNo>");
		builder.Append(roomNo);
		builder.Append("</>\n");
		builder.Append("<roomKey>");
		builder.Append(roomKey);
		builder.Append("</>\n");
		builder.Append("<relayServerIp>");
		builder.Append(relayServerIp);
		builder.Append("</>\n");
		builder.Append("<relayServerPort>");
		builder.Append(relayServerPort);
		builder.Append("</>\n");
		builder.Append("</>");
		return builder.ToString();
	}

	public override void ReadFrom(DataStreamReader reader)
	{
		base.ReadFrom(reader);
		
		int result = reader.ReadInt32();

		// A non-zero result reads nothing further and changes no UI.
		if (result != 0) {
		
		}
		else 
		{
			// Both individual modes show the item-match screen, and team item mode shows the team
			// screen. Any other type shows nothing, though the friend window is still hidden.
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

		// The count goes out as an int, followed by one int per id.
		writer.Write(userID.Count);
		for (int i = 0; i < userID.Count; i++) {
			writer.Write(userID[i]);
		}
		writer.Write(roomNo);
		writer.Write(roomKey);

		// The relay IP is logged at error level before it is written.
		Logger.Error("{0}", relayServerIp);
		// The IP is written through WriteString16, the same form that the response packets read
		// with ReadString16.
		writer.WriteString16(relayServerIp);
		writer.Write(relayServerPort);

		WriteLogToFile.Instance.SendMessage(this);
	}

	#endregion Methods
}
