/*
 * Parses a friend list reply into parallel lists that share one index: FriendNameLen, FriendName
 * and UrlKey. The outgoing packet carries only the base header.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class FriendListPacket : RushPacket
{
    #region < Enum, Struct, Class >
	#endregion

	#region <Member Data>
	// Response
	public byte Response;

	private Int16 UrlLen;
	public String ImageURL;
	
	public Int16 FriendCount;
	private List<Int16> FriendNameLen;
	public List<String> FriendName;
	public List<Int32> UrlKey;
	#endregion <Data Members>


	#region <Constructor+Destructor>
    public FriendListPacket()
		: base()
    {
    }
	#endregion


	#region <Member Function>
    public override void ReadFrom( BinaryReader reader )
    {
        base.ReadFrom( reader );
	
		Response = reader.ReadByte();
		// Data follows only a zero Response. Otherwise the fields keep their earlier values, which
		// are null lists on a fresh packet.
		if ( 0 == Response )
		{
			UrlLen			= reader.ReadInt16();
			// ImageURL and the names are decoded with Encoding.Default, so the result depends on
			// the platform's default encoding.
			ImageURL	= Encoding.Default.GetString( reader.ReadBytes( UrlLen ) );

			FriendCount = reader.ReadInt16();

			FriendNameLen = new List<Int16>();
			FriendName		= new List<String>();
			UrlKey			= new List<Int32>();

			// Each friend is an Int16 name length, then the name bytes, then an Int32 UrlKey.
			for ( int i = 0 ; i < FriendCount ; i++ )
			{
				FriendNameLen.Add( reader.ReadInt16() );
				FriendName.Add( Encoding.Default.GetString( reader.ReadBytes( FriendNameLen[i] ) ) );
				UrlKey.Add( reader.ReadInt32() );
			}
		}
    }

	public override string ToString()
	{
		return string.Format("<FriendListPacket>");
	}

	public override void WriteTo( BinaryWriter writer )
	{
		base.WriteTo( writer );
	}
	#endregion

	#region <Event Handler>
	#endregion

}
