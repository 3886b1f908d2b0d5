using System;
using System.IO;

/// <summary>
/// Upgrades the skill in a slot (0-2) of an item. The reply carries the result and, on success,
/// the item, the slot and the new skill's id.
/// </summary>
public class UpgradeSkillPacket : RushPacket
{
	public RushPacket.Result result;
	public long item_idx;
	public short slot;
	public int new_skill_id;

	public UpgradeSkillPacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		result = (RushPacket.Result)reader.ReadInt32();
		if ((int)result == 0)
		{
			item_idx = reader.ReadInt64();
			slot = reader.ReadInt16();
			new_skill_id = reader.ReadInt32();
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(item_idx);
		writer.Write(slot);
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override string ToString()
	{
		return String.Format("<UpgradeSkillPacket> result={0}, item_idx={1}, slot={2}, new_skill_id={3}", result, item_idx, slot, new_skill_id);
	}
}
