/*
 * Dispatches incoming mail and friend-challenge server responses by message id. handle reads
 * MessageId, casts the message to the protocol type paired with that id, and passes its Packet
 * payload on. Seven ids go to static KartPacketResponse methods, and the mail list packet goes to
 * RushNetworkController.Instance. A single handler object is shared through the Instance property.
 */
using SelriRex;

public class MailHandler : IProtocolHandler
{
    private static MailHandler instance;

    /// <summary>
    /// The constructor is private, so Instance is the only way to get a handler.
    /// </summary>
    private MailHandler() { }

    public void handle(AbstrGameResponse message)
    {
        int messageId = message.MessageId;
        // Casting through object compiles for any target type, so the id must match the message's
        // runtime type; if it doesn't, the cast throws InvalidCastException. Ids not listed reach
        // no case and are ignored.
        switch (messageId)
        {
            case 2827:
                handleReadMailRep((ReadMailRepProtocol)(object)message);
                return;
            case 2823:
                handleAcceptAttachmentRep((AcceptAttachmentRepProtocol)(object)message);
                return;
            case 2821:
                handleDeleteMailRep((DeleteMailRepProtocol)(object)message);
                return;
            case 2817:
                handleGetMailListRep((GetMailListRepProtocol)(object)message);
                return;
            case 2825:
                handleGetNewMailCountRep((GetNewMailCountRepProtocol)(object)message);
                return;
            case 2829:
                handleMailListPacket((MailListPacketProtocol)(object)message);
                return;
            case 2819:
                handleChallengeRep((ChallengeRepProtocol)(object)message);
                return;
            case 2831:
                handleChallengeEndRep((ChallengeEndRepProtocol)(object)message);
                return;
        }
    }

    private void handleReadMailRep(ReadMailRepProtocol packet)
    {
        KartPacketResponse.RushReadMail(packet.Packet);
    }

    private void handleAcceptAttachmentRep(AcceptAttachmentRepProtocol packet)
    {
        KartPacketResponse.RushAcceptAttach(packet.Packet);
    }

    private void handleDeleteMailRep(DeleteMailRepProtocol packet)
    {
        KartPacketResponse.RushDeleteMail(packet.Packet);
    }

    private void handleGetMailListRep(GetMailListRepProtocol packet)
    {
        KartPacketResponse.RushGetMail(packet.Packet);
    }

    private void handleGetNewMailCountRep(GetNewMailCountRepProtocol packet)
    {
        KartPacketResponse.RushGetMailCount(packet.Packet);
    }

    private void handleMailListPacket(MailListPacketProtocol packet)
    {
        // Unlike the other cases, this result goes to the network controller's shared instance
        // rather than a static KartPacketResponse method.
        RushNetworkController.Instance.RushMailListReponse(packet.Packet);
    }

    private void handleChallengeRep(ChallengeRepProtocol packet)
    {
        KartPacketResponse.FriendChallengeResp(packet.Packet);
    }

    private void handleChallengeEndRep(ChallengeEndRepProtocol packet)
    {
        KartPacketResponse.RushChallengeEndRep(packet.Packet);
    }

    public static MailHandler Instance
    {
        get
        {
            // The handler is created on the first read and the same object is returned on every
            // later read.
            if (instance == null)
            {
                instance = new MailHandler();
            }
            return instance;
        }
    }

}
