/*
 * Requests a purchase by productId and reads back the result together with the new count and
 * currency totals. Both directions are logged.
 */
using System;
using System.IO;

using Log;

public class GBuyItemLimitPacket : RushPacket
{
    #region < Enum, Struct, Class >
	#endregion

	#region <Member Data>

	/// <summary>
	/// Starts at -1, so a packet that has not been read yet never looks like success.
	/// </summary>
	public Int32 result = -1;

	public Int32 productId;
	public Int16 newCount;
	public Int32 gold;
	public Int32 silver;

	#endregion <Data Members>

	#region <Constructor+Destructor>
    public GBuyItemLimitPacket()
		: base()
    {
    }
	#endregion

	#region <Member Function>
    public override void ReadFrom( BinaryReader reader )
    {
		
        base.ReadFrom( reader );

		result = reader.ReadInt32();
		// The four following fields are present only when result is 0. On failure they keep their
		// previous values.
		if ( result == 0 )
		{
			productId = reader.ReadInt32();
			newCount = reader.ReadInt16();
			gold = reader.ReadInt32();
			silver = reader.ReadInt32();
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
    }

	public override string
	ToString()
	{
		return string.Format("[GBuyItemLimitPacket]");
	}

	public override void WriteTo( BinaryWriter writer )
	{
		base.WriteTo( writer );
		
		writer.Write(productId);
		WriteLogToFile.Instance.SendMessage(this);
	}
	#endregion
}
