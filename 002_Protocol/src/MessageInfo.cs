/*
 * Holds one message record, decoded by ReadFrom from a BinaryReader. The reader supplies an id and
 * a sender id, then length-prefixed UTF-8 strings with a type byte between them.
 */
using System;
using System.IO;
using System.Text;


/// <summary>
/// This is a struct, so ReadFrom fills only the instance it is called on. Calling it on a copy,
/// such as a value taken from a list indexer, leaves the stored value unchanged.
/// </summary>
public struct MessageInfo
{
    #region Property

     public long Message_idx { get; set; } 

		
    public int UserId { get; set; }


	public string UserName { get; set; }


	public string Message { get; set; }


	public byte Type { get; set; }


	public string Par { get; set; }


	public string Data { get; set; }

    /// <summary>
    /// isRead is not part of the decoded data, so after ReadFrom it keeps its current value.
    /// </summary>
    public bool isRead { get; set; }

	#endregion Property

	public void ReadFrom(BinaryReader reader)
	{
		Message_idx = reader.ReadInt64();
		
		UserId = reader.ReadInt32();
		
		// Each string is an int16 byte count followed by that many UTF-8 bytes; a count of 0 gives
		// an empty string.
		short UserNameLength = reader.ReadInt16();
		UserName = System.Text.Encoding.UTF8.GetString(reader.ReadBytes((int)UserNameLength));;
		
		short MessageLength = reader.ReadInt16();
		Message = System.Text.Encoding.UTF8.GetString(reader.ReadBytes((int)MessageLength));;
		
        Type = reader.ReadByte();
		
		short ParLength = reader.ReadInt16();
		Par = System.Text.Encoding.UTF8.GetString(reader.ReadBytes((int)ParLength));;
		
		short DataLength = reader.ReadInt16();
		Data = System.Text.Encoding.UTF8.GetString(reader.ReadBytes((int)DataLength));;
	}

}
