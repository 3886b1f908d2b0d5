/*
 * Decodes a face reply. ReadFromEntity builds a new Protocol.FaceReq from the stream on each read
 * and stores it for Packet, and ToString prints that packet.
 */
using UnityEngine;
using SelriRex;

class FaceResponse : AbstrGameResponse
{
    public enum FaceResponse_ErrorCode
    {
        Success = 0,
        FACE_LOADING_AGAIN = 20001,
        Error = -1
    }

    private Protocol.FaceReq packet;

    public FaceResponse() : base((int)ProtocolToServer.FACE_RES) { }

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.FaceReq();
        packet.Read(reader);
    }

    public Protocol.FaceReq Packet { get { return packet; } set { this.packet = value; } }
    public override string ToString()
    {
        // Meaningful only after a read, because packet is created only in ReadFromEntity.
        return packet.ToString();
    }
}
