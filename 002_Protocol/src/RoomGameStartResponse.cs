/*
 * Parses reply 268 for a race start and writes part of it into shared singletons: random items go
 * into the wait-room data and per-key config data goes into KartManager.roberts.
 */
using System.Collections.Generic;
using SelriRex;
using Pvp;

internal class RoomGameStartResponse : AbstrGameResponse
{
	public int Response;

	private long roomNumber;

	private short track;

	private byte mode;

	public long RoomNumber
	{
		get
		{
			return roomNumber;
		}
		set
		{
			roomNumber = value;
		}
	}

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

	public byte Mode
	{
		get
		{
			return mode;
		}
		set
		{
			mode = value;
		}
	}

	public RoomGameStartResponse()
		: base(268)
	{
	}

	protected override void ReadFromEntity(DataStreamReader reader)
	{
		// A nonzero status ends parsing at once, leaving room, track, mode and the shared state
		// untouched.
		Response = reader.ReadInt32();
		if (Response != 0)
		{
			return;
		}
		RoomNumber = reader.ReadInt64();
		Track = reader.ReadInt16();
		Mode = reader.ReadByte();
		// This first counted list of ints is read only to advance the stream past it.
		short num = reader.ReadInt16();
		for (short num2 = 0; num2 < num; num2 = (short)(num2 + 1))
		{
			reader.ReadInt32();
		}
		num = reader.ReadInt16();
		// Random items are cleared before the second list is read, and zero entries are skipped;
		// for example, 5, 0, 7 stores 5 and 7.
		userData.Instance.mWaitRoomData.ResetRandomItems();
		for (short num3 = 0; num3 < num; num3 = (short)(num3 + 1))
		{
			int num4 = reader.ReadInt32();
			if (num4 != 0)
			{
				userData.Instance.mWaitRoomData.AddRandomItem(num4);
			}
		}
		// roberts is replaced before its count is read, so a count of zero or less leaves it
		// empty.
		KartManager.Instance.roberts = new Dictionary<int, RobertConfigData>();
		int num5 = reader.ReadInt32();
		if (num5 <= 0)
		{
			return;
		}
		for (int i = 0; i < num5; i++)
		{
			// Each entry is a key, three ints for the constructor, then a counted skill list. A
			// repeated key makes Dictionary.Add throw.
			int key = reader.ReadInt32();
			int arg = reader.ReadInt32();
			int arg2 = reader.ReadInt32();
			int arg3 = reader.ReadInt32();
			RobertConfigData robertConfigData = new RobertConfigData(arg, arg2, arg3);
			robertConfigData.skillList = new List<int>();
			int num6 = reader.ReadInt32();
			for (int j = 0; j < num6; j++)
			{
				robertConfigData.skillList.Add(reader.ReadInt32());
			}
			KartManager.Instance.roberts.Add(key, robertConfigData);
		}
	}
}
