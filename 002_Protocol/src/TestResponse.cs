/*
 * Reply 1 has no body, and ReadFromEntity reads nothing.
 */
using SelriRex;

internal class TestResponse : AbstrGameResponse
{
	public TestResponse()
		: base(1)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
	}
}
