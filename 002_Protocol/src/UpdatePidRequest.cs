/*
 * Request 9 sends a byte array as its int length followed by the raw bytes.
 */
using SelriRex;

internal class UpdatePidRequest : AbstrGameRequest
{
	private byte[] pid;

	public byte[] Pid
	{
		get
		{
			return pid;
		}
		set
		{
			pid = value;
		}
	}

	public UpdatePidRequest()
		: base(9)
	{
	}

	protected override void WriteToEntity(DataStreamWriter writer)
	{
		// Pid must be non-null. For example, three bytes are written as the length 3, then those
		// bytes.
		writer.Write(pid.Length);
		writer.Write(pid);
	}
}
