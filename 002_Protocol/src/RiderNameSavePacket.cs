/*
 * Submits a nickname and handles the server's verdict. WriteTo sends the name after the base part
 * as a 16-bit byte count plus UTF-8 bytes. ReadFrom reads an int result and a name decoded with
 * Encoding.Default. It then raises the nickname-result event with the code and shows a message box
 * for certain failure codes.
 */
using System.IO;
using System.Text;

public class RiderNameSavePacket : RushPacket
{
    public string UserName;
    public int IsSuccess;

    public RiderNameSavePacket()
    {
    }

    public RiderNameSavePacket(int isSuccess, string userName)
    {
        this.IsSuccess = isSuccess;
        this.UserName = userName;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        this.IsSuccess = reader.ReadInt32();
        short count = reader.ReadInt16();
        this.UserName = Encoding.Default.GetString(reader.ReadBytes(count));
        Core.EventSystem.triggerSetNickNameResult(this.IsSuccess);
        // Any code without a case here, including success, shows no box. Codes 8 and 2012 share
        // the prohibited-name text, and 0x7dd, which is 2013, shows the too-long text.
        switch (this.IsSuccess)
        {
            case 7:
                Logic_Manager.Instance.MessageBox(AssetSysTextManager.Inst.GetText("NICK_NAME_NULL"), POPUP_MSG_TYPE.OK);
                break;

            case 8:
            case 2012:
                Logic_Manager.Instance.MessageBox(AssetSysTextManager.Inst.GetText("NICK_NAME_PROHIBIT"), POPUP_MSG_TYPE.OK);
                break;

            case 9:
                Logic_Manager.Instance.MessageBox(AssetSysTextManager.Inst.GetText("NICK_NAME_REPEAT"), POPUP_MSG_TYPE.OK);
                break;

            case 0x7dd:
                Logic_Manager.Instance.MessageBox(AssetSysTextManager.Inst.GetText("NICK_NAME_LONG"), POPUP_MSG_TYPE.OK);
                break;
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<RiderNameSavePacket>", new object[0]);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        byte[] bytes = Encoding.UTF8.GetBytes(this.UserName);
        writer.Write((short) bytes.Length);
        writer.Write(bytes, 0, bytes.Length);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
