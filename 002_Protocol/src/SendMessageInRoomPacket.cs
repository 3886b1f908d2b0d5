/*
 * Sends a room chat message and handles the reply, using the SelriRex DataStreamReader and
 * DataStreamWriter in place of BinaryReader. WriteTo writes only the message text. ReadFrom reads
 * a result code and, on any non-success code, shows a tip popup before logging.
 */
using SelriRex;
using UnityEngine;

public class SendMessageInRoomPacket : RushPacket
{
    public int resultCode;
    public string sendMessage;

    public SendMessageInRoomPacket()
    {
    }

    public override string ToString()
    {
        return string.Format(
            "<SendMessageInRoomPacket> resultCode={0}, sendMessage={1}",
            resultCode, sendMessage);
    }

    public override void ReadFrom(DataStreamReader reader)
    {
        resultCode = reader.ReadInt32();
        // Four known chat error codes map to the text keys CHAT_ERROR1 to CHAT_ERROR4; any other
        // failure code leaves errMsg null, and that null is what ShowMessage receives.
        if (resultCode != (int)RushActionResultCode.SUCCESS)
        {
            string errMsg = null;
            if (resultCode == (int)RushActionResultCode.ERR_ROOM_CHAT_ITEM)
            {
                errMsg = AssetSysTextManager.Inst.GetText("CHAT_ERROR1");
            }
            else if (resultCode == (int)RushActionResultCode.ERR_ROOM_CHAT_LAMP)
            {
                errMsg = AssetSysTextManager.Inst.GetText("CHAT_ERROR2");
            }
            else if (resultCode == (int)RushActionResultCode.ERR_ROOM_CHAT_DISCONNECT)
            {
                errMsg = AssetSysTextManager.Inst.GetText("CHAT_ERROR3");
            }
            else if (resultCode == (int)RushActionResultCode.ERR_ROOM_CHAT_ERROR)
            {
                errMsg = AssetSysTextManager.Inst.GetText("CHAT_ERROR4");
            }
            MessageBoxManager.Instance.ShowMessage(errMsg, POPUP_MSG_TYPE.Tip, 0f, (MessageCallBack)null, (MessageCallBack)null);
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        // No base header is written here, unlike the BinaryWriter packets.
        writer.WriteString16(sendMessage);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
