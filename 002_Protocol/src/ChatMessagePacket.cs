/*
 * Sends and receives chat lines. The request writes the user ID and an Int16-prefixed UTF-8
 * message. The reply reads a result code and the user ID, then the name, message and date/time,
 * each as an Int16-prefixed UTF-8 string.
 */
using System;
using UnityEngine;
using SelriRex;
using System.IO;
using System.Text;

public class ChatMessagePacket : RushPacket
{
	public int _userId;
	public string _userName;
	public string _datatime;
	public string _message;
	public int result;
    
	public ChatMessagePacket(){}

	public ChatMessagePacket(int userid, string message){
		_userId = userid;
		_message = message;
	}

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        result = reader.ReadInt32();
        _userId = reader.ReadInt32();

        //user name
        Int16 len = reader.ReadInt16();
        this._userName = Encoding.UTF8.GetString(reader.ReadBytes(len));

        //message
        Int16 mIdLen = reader.ReadInt16();
        this._message = Encoding.UTF8.GetString(reader.ReadBytes(mIdLen));

        //date/time
        Int16 dateLen = reader.ReadInt16();
        this._datatime = Encoding.UTF8.GetString(reader.ReadBytes(dateLen));
		WriteLogToFile.Instance.ReceiveMessage(this);
    }

	public override string ToString ()
	{
		return string.Format ("<ChatMessagePacket>");
	}

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(_userId);

        // _message must be set, since the parameterless constructor leaves it null; the Int16 cast
        // limits the prefix to messages of at most 32767 encoded bytes.
        byte[] message = Encoding.UTF8.GetBytes(_message);
        writer.Write((Int16)message.Length);
        writer.Write(message, 0, message.Length);
		WriteLogToFile.Instance.SendMessage(this);
    }
}
