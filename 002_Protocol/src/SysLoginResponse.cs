/*
 * Reply 3 has no body, so reading it consumes nothing from the stream.
 */
using SelriRex;

internal class SysLoginResponse : AbstrGameResponse
{
	public SysLoginResponse()
		: base(3)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
	}
}
