/*
 * Forwards lottery replies by message ID: the LottoDo reply goes to
 * KartPacketResponse.RushErnieLotto and the Lotto reply goes to RushGetLotto. Neither checks a
 * result code before forwarding. One instance is created lazily on the first read of Instance.
 */
using SelriRex;
using Log;
using Core;
using Protocol;

public class LottoHandler : IProtocolHandler
{
    static LottoHandler instance;

    private LottoHandler()
    {
    }

    public static LottoHandler Instance
    {
        get
        {
            if (instance == null)
                instance = new LottoHandler();

            return instance;
        }
    }

    public void handle(AbstrGameResponse message)
    {
        switch (message.MessageId)
        {
            case LottoDoProtocolReq.ID:handleLottoDoControl((LottoDoProtocolRep) message); break;
            case LottoProtocolReq.ID:handleLottoControl((LottoProtocolRep) message); break;
            default: break;
        }
    }

    private void handleLottoDoControl(LottoDoProtocolRep packet)
    {
        KartPacketResponse.RushErnieLotto(packet.Packet);
    }

    private void handleLottoControl(LottoProtocolRep packet)
    {
        KartPacketResponse.RushGetLotto(packet.Packet);
    }
}
