/*
 * Request 260, whose payload is a single 16-bit track number.
 */
using SelriRex;

internal class TrackChangeRequest : AbstrGameRequest
{
	private short track;

	public short Track
	{
		get
		{
			return track;
		}
		set
		{
			track = value;
		}
	}

	public TrackChangeRequest()
		: base(260)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		writer.Write(track);
	}
}
