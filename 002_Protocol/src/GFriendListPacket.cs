/*
 * Parses the friend list reply into kpJSONFriendList, a JSON array with one object per friend.
 * Each object holds string values keyed FriendID, IsBlock, NickName, IsOnline, Level and RP. The
 * request itself is only the base header.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

public class GFriendListPacket : RushPacket
{
    #region < Enum, Struct, Class >

	#endregion

	#region <Member Data>

	public Int16 n16FriendNum;
	public JSONObject kpJSONFriendList;
	public int	 nResponse;

	#endregion

	#region <Constructor+Destructor>
    public
    GFriendListPacket() : base()
    {
    }
	#endregion

	#region <Member Function>
    public override void 
    ReadFrom( BinaryReader reader )
    {
        base.ReadFrom( reader );
		
		nResponse = reader.ReadInt32();
		// A nonzero nResponse leaves kpJSONFriendList and n16FriendNum as they were, which is null
		// and 0 on a fresh packet.
		if ( 0 == nResponse )
		{
			byte byTemp = 0;
			Int16 n16SrcLen = 0;
			int n32FriendID = 0;
			string sSrcString = string.Empty;

			kpJSONFriendList = new JSONObject();
			kpJSONFriendList.type = JSONObject.Type.ARRAY;
			kpJSONFriendList.list = new System.Collections.ArrayList();

			n16FriendNum = reader.ReadInt16();
			
			// A count of zero or below leaves the array empty.
			if ( 0 < n16FriendNum )
			{
				for( int i = 0 ; i < n16FriendNum ; i++ )
				{
					JSONObject kpJSONFriend = new JSONObject();
					kpJSONFriend.type = JSONObject.Type.OBJECT;
					kpJSONFriend.keys = new ArrayList();
					kpJSONFriend.list = new ArrayList();

					// Each record takes 20 + n bytes for an n-byte nickname. It holds an Int32
					// that only advances the reader, Int32 FriendID, an IsBlock byte, an Int16
					// length with the nickname, an IsOnline byte, Int32 Level and Int32 RP.
					n32FriendID = reader.ReadInt32( );
					
					// FriendID
					n32FriendID = reader.ReadInt32( );
						
					kpJSONFriend.keys.Add("FriendID");
					kpJSONFriend.list.Add( JSONObject.StringType(n32FriendID.ToString()) );
			
					// IsBlock
					byTemp = reader.ReadByte( );
						
					kpJSONFriend.keys.Add("IsBlock");
					kpJSONFriend.list.Add( JSONObject.StringType(byTemp.ToString()) );
						
					// NickName
					n16SrcLen = (Int16 ) reader.ReadInt16( );
					sSrcString = UnicodeEncoding.UTF8.GetString( reader.ReadBytes(n16SrcLen) );

					kpJSONFriend.keys.Add("NickName");
					kpJSONFriend.list.Add( JSONObject.StringType(sSrcString) );

					// IsOnline
					byTemp = reader.ReadByte( );
						
					kpJSONFriend.keys.Add("IsOnline");
					kpJSONFriend.list.Add( JSONObject.StringType(byTemp.ToString()) );
						
										
					// Lv
					n32FriendID = reader.ReadInt32( );
						
					// Level and RP reuse n32FriendID, and each value is stored as its decimal
					// text.
					kpJSONFriend.keys.Add("Level");
					kpJSONFriend.list.Add( JSONObject.StringType(n32FriendID.ToString()) );
						
					// RP
					n32FriendID = reader.ReadInt32( );
						
					kpJSONFriend.keys.Add("RP");
					kpJSONFriend.list.Add( JSONObject.StringType(n32FriendID.ToString()) );
						

					// 링크드리스트 형식 및 List 형식으로 키 밸류 값 기입
					kpJSONFriendList.list.Add(kpJSONFriend);					
				}
			}
		}
    }

	public override void 
	WriteTo( BinaryWriter writer )
	{
		base.WriteTo( writer );
	}

	#endregion

	#region <Event Handler>
	#endregion

}
