/*
 * Reply 261 is read as a 32-bit status, stored in Repsonse, then the 16-bit track. Both are read
 * whatever the status is.
 */
using SelriRex;

internal class TrackChangeResponse : AbstrGameResponse
{
	public int Repsonse;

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

	public TrackChangeResponse()
		: base(261)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		Repsonse = reader.ReadInt32();
		track = reader.ReadInt16();
	}
}
