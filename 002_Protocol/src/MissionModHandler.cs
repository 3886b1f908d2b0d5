/*
 * Forwards mission replies by message ID: the mission list goes to
 * KartPacketResponse.MissionListResp and a mission action reply goes to MissionDoResp, each only
 * when Result is 0. A single instance is created on the first read of Instance.
 */
using SelriRex;
using Log;
using Core;
using Protocol;

public class MissionModHandler : IProtocolHandler {

    public static MissionModHandler instance;

    private MissionModHandler() {
    }

    public static MissionModHandler Instance {
        get {
            if (instance == null) {
                instance = new MissionModHandler();
            }

            return instance;
        }
    }

    /// <summary>
    /// Any ID other than the two mission requests falls to the default case and has no effect.
    /// </summary>
    public void handle(AbstrGameResponse message) {
        switch (message.MessageId) {
            case MissionRequest.ID:
                handleMission((MissionResponse) message);
                break;
            case MissionDoRequest.ID:
                handleMissionDo((MissionDoResponse) message);
                break;
            default:
                break;
        }
    }

    private void handleMission(MissionResponse packet) {
        if (packet.Result == 0) {
            KartPacketResponse.MissionListResp(packet.Packet);
        }
        else {
        }
    }

    private void handleMissionDo(MissionDoResponse packet) {
        if (packet.Result == 0) {
            KartPacketResponse.MissionDoResp(packet.Packet);
        }
        else {
        }
    }
}
