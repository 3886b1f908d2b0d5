/*
 * Decodes the game control reply, which carries a sender id string ahead of a
 * RushGameControlPacket. Both are kept for handlers through SenderID and Packet.
 */
using UnityEngine;
using SelriRex;

public class FightControlResponse : AbstrGameResponse
{
    private string senderID;

    private RushGameControlPacket packet;

    public FightControlResponse()
        : base((int)ProtocolToClient.RUSHP_GAME_CONTROLL_RESP)
    {
    }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new RushGameControlPacket();

        // The sender id comes first on the wire. Reading it after the packet would decode the
        // packet from the wrong position in the stream.
        senderID = reader.ReadString16();
        packet.ReadFrom(reader);
    }



    public RushGameControlPacket Packet { get { return packet; } set { this.packet = value; } }
    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }
    public override string ToString()
    {
        return packet.ToString();
    }
}
