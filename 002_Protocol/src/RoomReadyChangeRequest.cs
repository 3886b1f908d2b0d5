/*
 * Request 265 sends one byte, the new ready value, as its entire payload.
 */
using SelriRex;

internal class RoomReadyChangeRequest : AbstrGameRequest
{
	private byte ready;

	public byte Ready
	{
		get
		{
			return ready;
		}
		set
		{
			ready = value;
		}
	}

	public RoomReadyChangeRequest()
		: base(265)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		writer.Write(ready);
	}
}
