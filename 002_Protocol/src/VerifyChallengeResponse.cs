/*
 * Reply 513 carries a 32-bit value followed by two bytes.
 */
using SelriRex;

internal class VerifyChallengeResponse : AbstrGameResponse
{
	private byte type;

	private int haspower;

	private byte remainpower;

	public byte Type
	{
		get
		{
			return type;
		}
		set
		{
			type = value;
		}
	}

	public int Haspower
	{
		get
		{
			return haspower;
		}
		set
		{
			haspower = value;
		}
	}

	public byte Remainpower
	{
		get
		{
			return remainpower;
		}
		set
		{
			remainpower = value;
		}
	}

	public VerifyChallengeResponse()
		: base(513)
	{
	}

	/// <summary>
	/// The stream order is haspower, remainpower, type, which differs from the field declaration
	/// order; keep the reads in this order.
	/// </summary>
	protected override void ReadFromEntity(DataStreamReader reader)
	{
		haspower = reader.ReadInt32();
		remainpower = reader.ReadByte();
		type = reader.ReadByte();
	}
}
