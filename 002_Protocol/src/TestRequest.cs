/*
 * Request 0 has an empty payload, and WriteToEntity writes nothing.
 */
using SelriRex;

internal class TestRequest : AbstrGameRequest
{
	public TestRequest()
		: base(0)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
	}
}
