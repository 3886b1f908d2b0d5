/*
 * Reply 782 has an empty body, so reading it consumes no bytes.
 */
using SelriRex;

public class PvpUseItemSuccessResponse : AbstrGameResponse
{
	public PvpUseItemSuccessResponse()
		: base(782)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
	}
}
