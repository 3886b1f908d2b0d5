/*
 * Reply 273 carries only a 32-bit status, which is stored in Response.
 */
using SelriRex;

internal class RoomOutResponse : AbstrGameResponse
{
	public int Response;

	public RoomOutResponse()
		: base(273)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		Response = reader.ReadInt32();
	}
}
