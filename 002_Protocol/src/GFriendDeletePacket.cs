/*
 * Sends the id of the character to delete, taken from PlayerPrefs, and reads back n32CharacterID
 * only when nResponse is 0.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class GFriendDeletePacket : RushPacket
{
    #region < Enum, Struct, Class >

	#endregion

	#region <Member Data>

	public int n32DeleteCharID;
	public int n32CharacterID;
	public int nResponse;

	#endregion

	#region <Constructor+Destructor>
    public
    GFriendDeletePacket() : base()
    {
    }
	#endregion

	#region <Member Function>
    public override void 
    ReadFrom( BinaryReader reader )
    {
        base.ReadFrom( reader );
		
		nResponse = reader.ReadInt32( );
		
		if( 0 == nResponse )
		{
			n32CharacterID = (Int32 ) reader.ReadInt32( );
		}
    }

	public override void 
	WriteTo( BinaryWriter writer )
	{
		base.WriteTo( writer );

		// Character ID
		string strCharID = PlayerPrefs.GetString( "Delete_CharID", "0" );
		// Delete_CharID defaults to "0". A stored value that is not decimal integer text makes
		// Int32.Parse throw out of WriteTo.
		n32DeleteCharID = Int32.Parse(strCharID);
		writer.Write(n32DeleteCharID);
	}
	#endregion
}
