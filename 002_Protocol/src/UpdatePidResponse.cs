/*
 * Reply 10 has no body, and ReadFromEntity consumes nothing.
 */
using SelriRex;

internal class UpdatePidResponse : AbstrGameResponse
{
	public UpdatePidResponse()
		: base(10)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
	}
}
