/*
 * Handles the coupon-use reply. When Result is 0, handle passes the payload on to
 * KartPacketResponse.RushCouponUsingRep, and otherwise it logs an error. The single instance is
 * created on first access to Instance.
 */
using SelriRex;
using Log;
using Core;
using Protocol;

class CouponModHandler : IProtocolHandler {

    private static CouponModHandler instance;

    private CouponModHandler() {
    }

    public static CouponModHandler Instance {
        get {
            if (instance == null) {
                instance = new CouponModHandler();
            }

            return instance;
        }
    }

    public void handle(AbstrGameResponse message) {
            switch(message.MessageId) {
            // Unlike most handlers here, this case keys on the response class's own ID.
            case CouponUsingRepesponse.ID:
                    handleRushCouponUsingRep((CouponUsingRepesponse) message);
                    break;
            default:
                break;
        }
    }

    private void handleRushCouponUsingRep(CouponUsingRepesponse packet) {
        if (packet.Result == 0)
            KartPacketResponse.RushCouponUsingRep(packet.Packet);
        else
            Log.Logger.Error("{0}", string.Empty);
    }
}
