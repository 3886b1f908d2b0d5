/*
 * Handles info replies through a lazily created single instance. handle lists no case, so every
 * message ID reaches the default branch and nothing is done.
 */
using System;
using SelriRex;
using Log;
using Core;
using Protocol;

class InfoModHandler : IProtocolHandler {

    private static InfoModHandler instance;

    private InfoModHandler() {
    }

    public static InfoModHandler Instance {
        get {
            if (instance == null)
                instance = new InfoModHandler();

            return instance;
        }
    }

    public void handle(AbstrGameResponse message) {
            switch (message.MessageId) {
            default:
                break;
            }
    }

    private void handleOil(OilResponse packet) {
        // A nonzero Result returns early, so the OilRep built below always carries code 0, along
        // with the packet's oil amount and time left.
        if (packet.Result != 0) return;
        OilRep oilRep = new Protocol.OilRep();
        oilRep.SetCode(packet.Result);
        oilRep.SetOil(packet.Oil);
        oilRep.SetTimeLeft(packet.TimeLeft);
        KartOptions.Instance.DefaultUserSN = Convert.ToString(LoginManager.Instance.UserId);
        KartOptions.Instance.DefaultUserName = Convert.ToString(LoginManager.Instance.UserId);
        EventSystem.RaiseOilUpdateResp(oilRep);
    }
}
