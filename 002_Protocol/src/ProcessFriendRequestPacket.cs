/*
 * Sends an accept or refuse decision for a friend request mail, as a long mail id and one byte of
 * PROCESS_TYPE, and turns the reply into a message box. A non-zero response picks a localized
 * error text by code, with NETWORK_ERROR for unknown codes. A zero response picks a success text
 * by the response type byte and then fires triggerProcessFriendRequestResult. All texts come from
 * AssetSysTextManager.Inst by key.
 */
using System.IO;
using Core;


public class ProcessFriendRequestPacket : RushPacket
{
    public enum PROCESS_TYPE
    {
        /// <summary>
        /// These values are what WriteTo sends as the type byte.
        /// </summary>
        ACCEPT = 1,
        REFUSE = 2,
    }

    private PROCESS_TYPE type;
    private long mailId;

    public ProcessFriendRequestPacket() { }
    public ProcessFriendRequestPacket(long mailId, PROCESS_TYPE type)
    {
        this.mailId = mailId;
        this.type = type;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        int response = reader.ReadInt32();
        // The type byte is read before the code is checked, so it is consumed on both paths.
        byte responseType = reader.ReadByte();

        if (response != 0)
        {
            switch (response)
            {
                case 1055: //이미 지정된 사용자
                    EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("ADD_FRIEND_ALREADYADDUSER"), POPUP_MSG_TYPE.OK);
                    break;
                case 1054:  //친구 추가  인원 초과
                    EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("ADD_FRIEND_REACH_UPPER"), POPUP_MSG_TYPE.OK);
                    break;
                case 1056: //내 아이디를 가진 사람을 추가할 수 없습니다.
                    EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("ADD_FRIEND_CANTADDME"), POPUP_MSG_TYPE.OK);
                    break;
                case 1025: //가능한 사용자를 찾지 못함
                    EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("ADD_FRIEND_NOTUSER"), POPUP_MSG_TYPE.OK);
                    break;
                case 2042: // 친구 요청 인원 초과
                    EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("FRIEND_FRIEND_REACH_UPPER"), POPUP_MSG_TYPE.OK);
                    break;                
                default:
                    EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NETWORK_ERROR"), POPUP_MSG_TYPE.OK);
                    break;
            }
            
        }
        else
        {
            // Response types other than 1 and 2 show no box but still reach the trigger below.
            switch (responseType)
            {
                case 1:     //성공
                    EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("SUCCESS_FRIEND_ADD"), POPUP_MSG_TYPE.OK);
                    break;
                case 2:     //거절
                    EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("SUCCESS_REFUSED_FRIEND"), POPUP_MSG_TYPE.OK);
                    break;
            }

            // Reached only when response is 0, so the trigger always receives 0.
            EventSystem.triggerProcessFriendRequestResult(response);
        }
    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write(mailId);
        // Cast to byte: ACCEPT goes out as 1, REFUSE as 2.
        writer.Write((byte)type);
    }
}
