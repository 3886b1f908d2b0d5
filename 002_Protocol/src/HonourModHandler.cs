/*
 * Forwards achievement replies by message ID: the achievement list goes to
 * KartPacketResponse.AchievementListResp and an achievement action reply goes to
 * AchievementDoResp. Unlike the handlers that check Result, both pass the payload on without
 * testing it. The instance is created on the first read of Instance.
 */
using SelriRex;
using Log;
using Core;
using Protocol;

public class HonourModHandler : IProtocolHandler {

    public static HonourModHandler instance;

    private HonourModHandler() {
    }

    public static HonourModHandler Instance {
        get {
            if (instance == null) {
                instance = new HonourModHandler();
            }

            return instance;
        }
    }

    public void handle(AbstrGameResponse message) {
            switch (message.MessageId) {
            case AchievementRequest.ID:
                    handleAchievement((AchievementResponse) message);
                    break;
            case AchievementDoRequest.ID:
                    handleAchievementDo((AchievementDoResponse) message);
                    break;
            default:
                break;
        }
    }

    private void handleAchievement(AchievementResponse packet) {
            KartPacketResponse.AchievementListResp(packet.Packet);
    }

    private void handleAchievementDo(AchievementDoResponse packet) {
            KartPacketResponse.AchievementDoResp(packet.Packet);
    }
}
