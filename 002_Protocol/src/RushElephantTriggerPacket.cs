/*
 * Relays an elephant trigger for one slot, sent as a single byte with no base header. Handle
 * raises EventSystem.RaiseElephantTrigger with that slot. Only BinaryReader/Writer overloads are
 * defined here, and both log.
 */
using System.IO;
using SelriRex;
using Core;

public class RushElephantTriggerPacket : RushPacket
{
	public int slot_;

	public RushElephantTriggerPacket()
	{
	}

	public RushElephantTriggerPacket(int slot)
	{
		slot_ = slot;
	}

    public override void Handle()
    {
        EventSystem.RaiseElephantTrigger(slot_);
    }

	public override void ReadFrom(BinaryReader reader)
	{
		slot_ = reader.ReadByte();
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		return string.Format("<RushElephantTriggerPacket> slot_={0}", slot_);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		writer.Write((byte)slot_);
		WriteLogToFile.Instance.SendMessage(this);
	}
}
