/*
 * Sends a friend-add request whose name comes from PlayerPrefs and parses the reply into
 * kpJSONData. kpJSONData is a JSON object of string values keyed FriendID, IsBlock, NickName,
 * IsOnline, Level and RP. The keys and list ArrayLists are filled in step, so index i of keys
 * names index i of list.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

using Log;

public class GFriendAddPacket : RushPacket
{
    #region < Enum, Struct, Class >

	#endregion

	#region <Member Data>

	public String strUserAccessToken;
	public Int32 accessToken;

	public String strAddCharacterName;
	public Int32 addcharName;

	public JSONObject kpJSONData;
	public int	nResponse;
	#endregion

	#region <Constructor+Destructor>
    public
    GFriendAddPacket() : base()
    {
    }
	#endregion

	#region <Member Function>
    public override void 
    ReadFrom( BinaryReader reader )
    {
        base.ReadFrom( reader );
		
		nResponse = reader.ReadInt32();
		
		if( 0 == nResponse )
		{
			// The record is 4 + 4 + 1 + 2 + n + 1 + 4 + 4 = 20 + n bytes for an n-byte nickname,
			// so a 5-byte name takes 25 bytes.
			Byte byTemp = 0;
			Int16 n16SrcLen = 0;
			Int32 n32FriendID = 0;
			string sSrcString = string.Empty;

			kpJSONData = new JSONObject();
			kpJSONData.type = JSONObject.Type.OBJECT;
			kpJSONData.keys = new System.Collections.ArrayList();
			kpJSONData.list = new System.Collections.ArrayList();

			// This Int32 is read and then overwritten, so it only advances the reader. The friend
			// id is the next Int32.
			n32FriendID = (Int32)reader.ReadInt32();
			
			// FriendID
			n32FriendID = (Int32)reader.ReadInt32();
				
			kpJSONData.keys.Add("FriendID");
			kpJSONData.list.Add( JSONObject.StringType(n32FriendID.ToString()) );

			// IsBlock
			byTemp = reader.ReadByte( );
				
			kpJSONData.keys.Add("IsBlock");
			kpJSONData.list.Add( JSONObject.StringType(byTemp.ToString()) );
				
			// NickName
			n16SrcLen = (Int16 ) reader.ReadInt16( );
			sSrcString = UnicodeEncoding.UTF8.GetString( reader.ReadBytes(n16SrcLen) );

			kpJSONData.keys.Add("NickName");
			kpJSONData.list.Add( JSONObject.StringType(sSrcString) );

			// IsOnline
			byTemp = reader.ReadByte( );
				
			kpJSONData.keys.Add("IsOnline");
			kpJSONData.list.Add( JSONObject.StringType(byTemp.ToString()) );
				
			// Lv
			n32FriendID = (Int32)reader.ReadInt32();
				
			// Level and RP reuse n32FriendID, and every number or byte is stored as its decimal
			// text.
			kpJSONData.keys.Add("Level");
			kpJSONData.list.Add( JSONObject.StringType(n32FriendID.ToString()) );

			// RP
			n32FriendID = reader.ReadInt32( );
				
			kpJSONData.keys.Add("RP");
			kpJSONData.list.Add( JSONObject.StringType(n32FriendID.ToString()) );
		}

		WriteLogToFile.Instance.ReceiveMessage(this);
    }

	public override void 
	WriteTo( BinaryWriter writer )
	{
		base.WriteTo( writer );
		byte[] nameBytes = null;
		
		string strplayername = string.Empty;
		// The first field is always an empty string: a zero length followed by no bytes.
		writer.Write((short)strplayername.Length);
		nameBytes = UTF8Encoding.UTF8.GetBytes(strplayername.Trim());
		writer.Write(nameBytes, 0, strplayername.Length );

		// The second field is the name stored under Add_CharName, trimmed and sent as an Int16
		// UTF-8 byte length plus its bytes. A missing key sends an empty name.
		strplayername = PlayerPrefs.GetString("Add_CharName", string.Empty);
		nameBytes = UTF8Encoding.UTF8.GetBytes(strplayername.Trim());
		writer.Write((short)nameBytes.Length);
		writer.Write(nameBytes, 0, (short)nameBytes.Length);
		WriteLogToFile.Instance.SendMessage(this);
	}
	#endregion
}
