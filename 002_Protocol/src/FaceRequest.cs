using SelriRex;

/// <summary>
/// Sends a Protocol.FaceReq under id 0x506.
/// </summary>
class FaceRequest : AbstrGameRequest
{
	public const int ID = ProtocolList.FACE_RESP; // the reply's id, which the handlers switch on
	Protocol.FaceReq packet;

	public FaceRequest()
		:base(0x506)
	{
	}

    /// <summary>
    /// Packet must be assigned before the write.
    /// </summary>
    protected override void WriteToEntity(SelriRex.DataStreamWriter writer)
    {
		packet.Write(writer);
    }

	public Protocol.FaceReq Packet
	{
		get
		{
			return packet;
		}

		set
		{
			packet = value;
		}
	}
}
