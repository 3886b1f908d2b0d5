/*
 * Carries a friend search. WriteTo sends the searched name after the RushPacket header, and
 * ReadFrom parses the list of matching users into FindFriendInfo.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;


public class FindFriendPacket : RushPacket
{
    #region < Enum, Struct, Class >

	[StructLayout( LayoutKind.Sequential )]
	public struct findFriendInfo
	{
		public Int32 UserId
		{
			get;
			set;
		}

		public string UserName
		{
			get;
			set;
		}

		public byte[] UserPhoto
		{
			get;
			set;
		}

	}
	#endregion

	#region <Member Data>

	public string FindName;
	public List<findFriendInfo> FindFriendInfo;

	#endregion <Data Members>

	#region <Constructor+Destructor>
	public
	FindFriendPacket() : base()
    {
		FindFriendInfo = new List<findFriendInfo>();
    }

	public 
	FindFriendPacket( string _findName ) : base()
    {
		FindFriendInfo = new List<findFriendInfo>();
		FindName = _findName;
    }
	#endregion
       
 
	#region <Member Function>
    public override void 
    ReadFrom( BinaryReader reader )
    {
        // Users are appended to FindFriendInfo, so reading twice into the same packet accumulates
        // entries.
        base.ReadFrom( reader );
		
		// User Count
		Int16 nUserCount = reader.ReadInt16();

		// User Data
		for( int i = 0; i < nUserCount; i++ )
		{
			// Each user is an Int32 id, then an Int16-length UTF-8 name, then Int16-length photo
			// bytes. A count of zero or less adds nothing.
			findFriendInfo temp = new findFriendInfo();

			temp.UserId = reader.ReadInt32();

			Int16 uInfoLen = reader.ReadInt16();
			temp.UserName = UTF8Encoding.UTF8.GetString(	// 이름
				reader.ReadBytes(uInfoLen)
				);

			Int16 PhotoLen = reader.ReadInt16();	// 사진
			temp.UserPhoto = reader.ReadBytes(PhotoLen);
				
			FindFriendInfo.Add(temp);
		}
    }

	public override string
	ToString()
	{
		return string.Format("<FindFriendPacket>");
	}

	public override void 
	WriteTo( BinaryWriter writer )
	{
		// FindName must be set first, as the string constructor does, because a null name makes
		// GetBytes throw. It is sent as an Int16 byte length followed by its UTF-8 bytes.
		base.WriteTo( writer );
		// User Name
		byte[] nameBytes = UTF8Encoding.UTF8.GetBytes(FindName);
		writer.Write((Int16)nameBytes.Length);
		writer.Write(nameBytes, 0, nameBytes.Length);
	}

	#endregion

	#region <Event Handler>
	#endregion

}
