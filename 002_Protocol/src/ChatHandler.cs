/*
 * Dispatches chat traffic by message ID. Chat send replies, received messages and chat login
 * replies each go to their own private method after a cast to the matching response type. Other
 * IDs fall through to the default case. One shared instance is built lazily through Instance.
 */
using SelriRex;
using Log;
using Core;
using Protocol;

public class ChatHandler : IProtocolHandler {

    static ChatHandler instance;

    private ChatHandler() {
    }

    public static ChatHandler Instance {
        get {
            if (instance == null)
                instance = new ChatHandler();

            return instance;
        }
    }

    public void handle(AbstrGameResponse message) {

        switch (message.MessageId) {
            case ChatPacketProtocolReq.ID: handleReceiveChatSend((ChatPacketProtocolRep)message); break;
            case ChatReceiveMessageProtocolReq.ID: handleReceiveMessageControl((ChatReceiveMessageProtocolRep)message); break;
            case ChatNLoginChatProtocolReq.ID: handleReceiveLoginControl((ChatNLoginChatProtocolRep)message); break;
            default: break;
        }
    }

    private void handleReceiveMessageControl(ChatReceiveMessageProtocolRep packet) {

    }

    private void handleReceiveLoginControl(ChatNLoginChatProtocolRep packet) {

    }

    private void handleReceiveChatSend(ChatPacketProtocolRep packet) {
        
    }
}
