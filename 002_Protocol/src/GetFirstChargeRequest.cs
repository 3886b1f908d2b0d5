/*
 * Sends request 3328 carrying a GetFirstChargeReq, and that packet's own Write method produces the
 * whole payload.
 */
using SelriRex;
using Protocol;


internal class GetFirstChargeRequest : AbstrGameRequest
{
	Protocol.GetFirstChargeReq packet;

	public GetFirstChargeRequest()
		: base( 3328 ){}

	/// <summary>
	/// Packet must be set before writing.
	/// </summary>
	override protected void WriteToEntity( DataStreamWriter writer )
	{
		packet.Write( writer );
	}

	#region Get/Set
	public Protocol.GetFirstChargeReq Packet
	{
		get { return packet; }
		set { packet = value; }
	}
	#endregion
}
