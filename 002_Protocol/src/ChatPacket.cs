/*
 * Sends a chat message to a receiver and reports the outcome. Reading and writing each exist
 * twice, once for BinaryReader/BinaryWriter and once for the SelriRex stream types, and none of
 * the four calls the base method. The reply is only a result code; on failure a tip popup shows
 * the text for that code.
 */
using UnityEngine;
using System.IO;
using System.Text;
using SelriRex;


public class ChatPacket : RushPacket 
{	
    public int resultCode;
	public int reciverName;
	public string sendMessage;

	public ChatPacket() { }

    public override void ReadFrom(BinaryReader reader)
    {
        // There are two read paths, one for BinaryReader and one for the SelriRex stream; any change
        // to one must be repeated in the other.
        resultCode = reader.ReadInt32();
        // Four known codes map to text keys; any other failing code leaves resultmes null and
        // still opens the popup.
        if (resultCode != (int)ErrorCode.SUCCESS)
        {
            string resultmes = null;
            if (resultCode == (int)ErrorCode.RUSH_GAME_CHAT_ERROR1)
            {
                resultmes = AssetSysTextManager.Inst.GetText("CHAT_ERROR1");
            }
            else if (resultCode == (int)ErrorCode.RUSH_GAME_CHAT_ERROR2)
            {
                resultmes = AssetSysTextManager.Inst.GetText("CHAT_ERROR2");
            }
            else if (resultCode == (int)ErrorCode.RUSH_GAME_CHAT_ERROR3)
            {
                resultmes = AssetSysTextManager.Inst.GetText("CHAT_ERROR3");
            }
            else if (resultCode == (int)ErrorCode.RUSH_GAME_CHAT_USER_NOT_EXIT)//根据错误码显示
            {
                resultmes = AssetSysTextManager.Inst.GetText("CHAT_ERROR4");
            }
            MessageBoxManager.Instance.ShowMessage(resultmes, POPUP_MSG_TYPE.Tip, 0, null, null);
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

	public override void ReadFrom (SelriRex.DataStreamReader reader)
	{
		resultCode = reader.ReadInt32 ();
        if (resultCode != (int)ErrorCode.SUCCESS)
        {
            string resultmes = null;
            if (resultCode == (int)ErrorCode.RUSH_GAME_CHAT_ERROR1)
            {
                resultmes = AssetSysTextManager.Inst.GetText("CHAT_ERROR1");
            }
            else if (resultCode == (int)ErrorCode.RUSH_GAME_CHAT_ERROR2)
            {
                resultmes = AssetSysTextManager.Inst.GetText("CHAT_ERROR2");
            }
            else if (resultCode == (int)ErrorCode.RUSH_GAME_CHAT_ERROR3)
            {
                resultmes = AssetSysTextManager.Inst.GetText("CHAT_ERROR3");
            }
            else if (resultCode == (int)ErrorCode.RUSH_GAME_CHAT_USER_NOT_EXIT)//根据错误码显示
            {
                resultmes = AssetSysTextManager.Inst.GetText("CHAT_ERROR4");
            }
            MessageBoxManager.Instance.ShowMessage(resultmes, POPUP_MSG_TYPE.Tip, 0, null, null);
        }
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer) {
		// reciverName is written as a plain Int32 before the message.
		writer.Write (reciverName);
		byte[] message = Encoding.UTF8.GetBytes(sendMessage);
		// Unlike the Int16 prefixes used elsewhere here, this length prefix is an Int32, so the
		// reading side must expect four bytes.
		writer.Write(message.Length);
		writer.Write(message);
	}

	/// <summary>
	/// Same layout as the BinaryWriter overload, but only this overload logs the send.
	/// </summary>
	public override void WriteTo(SelriRex.DataStreamWriter writer) {
		writer.Write (reciverName);
		byte[] message = Encoding.UTF8.GetBytes(sendMessage);
		writer.Write(message.Length);
		writer.Write(message);
		WriteLogToFile.Instance.SendMessage(this);
	}


	/// <summary>
	/// Prints the result code, receiver and message for logging.
	/// </summary>
	public override string ToString()
	{
		return string.Format("<ChatPacket> resultCode={0}, reciverName={1}, sendMessage={2}", 
		                     this.resultCode, this.reciverName, this.sendMessage);
	}



}
