using System;
using System.IO;

/// <summary>
/// Spends attribute points on an item: speed, attack and defense added. The reply carries the
/// result and, on success, the item and the points as applied.
/// </summary>
public class AddItemAttrPointPacket : RushPacket
{
	public RushPacket.Result result;
	public long item_idx;
	public int speed_add;
	public int attack_add;
	public int defense_add;

	public AddItemAttrPointPacket()
	{
	}

	public override void ReadFrom(BinaryReader reader)
	{
		base.ReadFrom(reader);
		result = (RushPacket.Result)reader.ReadInt32();
		if ((int)result == 0)
		{
			item_idx = reader.ReadInt64();
			speed_add = reader.ReadInt32();
			attack_add = reader.ReadInt32();
			defense_add = reader.ReadInt32();
		}
		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		writer.Write(item_idx);
		writer.Write(speed_add);
		writer.Write(attack_add);
		writer.Write(defense_add);
		WriteLogToFile.Instance.SendMessage(this);
	}

	public override string ToString()
	{
		return String.Format("<AddItemAttrPointPacket> result={0}, item_idx={1}, speed={2}, attack={3}, defense={4}", result, item_idx, speed_add, attack_add, defense_add);
	}
}
