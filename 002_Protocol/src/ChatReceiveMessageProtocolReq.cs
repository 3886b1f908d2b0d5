/// <summary>
/// The incoming chat message has no request; ChatHandler names its id through this class, as it
/// does for the other chat replies.
/// </summary>
public class ChatReceiveMessageProtocolReq
{
    public const int ID = ProtocolList.CHAT_RECIVE; // the reply's id, which the handlers switch on
}
