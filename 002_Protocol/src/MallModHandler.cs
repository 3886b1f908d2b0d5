/*
 * Handles mall replies. Opening the mall and buying from it are matched by message ID, and each
 * payload reaches KartPacketResponse only when Result is 0. The single instance is built on the
 * first read of Instance.
 */
using SelriRex;
using Log;
using Core;
using Protocol;

public class MallModHandler : IProtocolHandler {

    public static MallModHandler instance;

    private MallModHandler() {
    }

    public static MallModHandler Instance {
        get {
            if (instance == null) {
                instance = new MallModHandler();
            }

            return instance;
        }
    }

    public void handle(AbstrGameResponse message) {
        switch (message.MessageId) {
            case MallOpenRequest.ID:
                handleMallOpen((MallOpenResponse) message);
                break;
            case MallDoRequest.ID:
                handleMallDo((MallDoResponse) message);
                break;
            default:
                break;
        }
    }

    private void handleMallOpen(MallOpenResponse packet) {
        if (packet.Result == 0){
            // Result 0 forwards the mall listing to RushGetMallReqRep; any other result goes no
            // further.
            KartPacketResponse.RushGetMallReqRep(packet.Packet);
        }
        else {
        }
    }

    private void handleMallDo(MallDoResponse packet) {
        if (packet.Result == 0) {
            KartPacketResponse.RushBuyItem(packet.Packet);
        }
        else{
        }
    }
}
