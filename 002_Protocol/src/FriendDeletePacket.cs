/*
 * Asks for a friend to be deleted by name and reads back a one-byte Response. Both directions
 * follow the base RushPacket header.
 */
using System;
using System.IO;
using System.Security.Cryptography;

public class FriendDeletePacket : RushPacket
{
    #region < Enum, Struct, Class >
	#endregion

	#region <Member Data>

	public byte Response;
	public string Name;

	#endregion <Data Members>

	#region <Constructor+Destructor>
    public FriendDeletePacket()
		: base()
    {
    }

	public FriendDeletePacket( string name )
		: base()
    {
		Name = name;
    }
	#endregion
       
 
	#region <Member Function>
    public override void ReadFrom( BinaryReader reader )
    {
        base.ReadFrom( reader );
		this.Response = reader.ReadByte();
    }

	public override string ToString()
	{
		return string.Format("<FriendDeletePacket>");
	}

	public override void WriteTo( BinaryWriter writer )
	{
		// The name is sent as an Int16 byte length plus its UTF-8 bytes, so "abc" writes 2 + 3 = 5
		// bytes after the header.
		base.WriteTo( writer );
		byte[] nameBytes = System.Text.Encoding.UTF8.GetBytes(Name);
		writer.Write((Int16)nameBytes.Length);
		writer.Write(nameBytes, 0, nameBytes.Length);
	}
	#endregion
}
