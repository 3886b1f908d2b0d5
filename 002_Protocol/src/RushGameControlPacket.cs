/*
 * Carries race control signals whose payload length depends on the control code. After the base
 * header comes a Control byte. Every code except LOADING_DONE adds a float time and an int
 * playtime, and FINISH_REPORT also adds a trailing index byte. The readers and writers for both
 * stream families branch the same way, so a layout change must be mirrored in all four.
 */
using System.IO;
using SelriRex;
using Log;

public class RushGameControlPacket : RushPacket
{
	public enum Control
	{
		LOADING_DONE,
		RACING_START,
		FINISH_REPORT,
		FINISH_NOTICE,
		RACE_OVER
	}

	public Control control_;

	public float time_;

	public int playtime_;

	public byte index_;

	public RushGameControlPacket()
	{
	}

	/// <summary>
	/// The shorter constructors chain to the four-argument one with zeros, so any unspecified field
	/// is 0.
	/// </summary>
	public RushGameControlPacket(Control control)
		: this(control, 0f, 0, 0)
	{
	}

	public RushGameControlPacket(Control control, float time, int playtime)
		: this(control, time, playtime, 0)
	{
	}

	public RushGameControlPacket(Control control, float time, int playtime, int index)
	{
		control_ = control;
		time_ = time;
		playtime_ = playtime;
		// Stored as a byte, so only 0 through 255 is carried.
		index_ = (byte)index;
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		control_ = (Control)reader.ReadByte();
		// Fields that a code does not carry keep their previous values. With BinaryReader the body
		// is 1 byte for LOADING_DONE, 9 bytes for the other codes, and 10 bytes for FINISH_REPORT.
		if (control_ != Control.LOADING_DONE)
		{
			time_ = reader.ReadSingle();
			playtime_ = reader.ReadInt32();
			if (control_ == Control.FINISH_REPORT)
			{
				index_ = reader.ReadByte();
			}
		}
	}

	public override string ToString()
	{
		return string.Format("<RushGameControlPacket> control={0}, time={1}, playtime={2}, index={3}", control_, time_, playtime_, index_);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write((byte)control_);
		if (control_ != Control.LOADING_DONE)
		{
			writer.Write(time_);
			writer.Write(playtime_);
			if (control_ == Control.FINISH_REPORT)
			{
				writer.Write(index_);
			}
		}
	}

	public override void WriteTo(DataStreamWriter writer)
	{
		base.WriteTo(writer);
		writer.Write((byte)control_);
		if (control_ != Control.LOADING_DONE)
		{
			writer.Write(time_);
			writer.Write(playtime_);
			if (control_ == Control.FINISH_REPORT)
			{
				writer.Write(index_);
			}
		}
        // Logs the whole packet at Info level after writing.
        Logger.Info("{0}", "SEND CONTROL:" + ToString());
	}

	public override void ReadFrom(DataStreamReader reader)
	{
		base.ReadFrom(reader);
		control_ = (Control)reader.ReadByte();
		if (control_ != Control.LOADING_DONE)
		{
			time_ = reader.ReadSingle();
			playtime_ = reader.ReadInt32();
			if (control_ == Control.FINISH_REPORT)
			{
				index_ = reader.ReadByte();
			}
		}
        // Each received control is logged at Error level with its full contents.
        Logger.Error("{0}", "RECEIVE CONTROL:" + ToString());
	}
}
