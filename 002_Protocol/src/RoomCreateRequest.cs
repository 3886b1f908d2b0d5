/*
 * Builds request 258 to create a room. It sends the room number and ticket from the shared
 * userData wait-room state, then the chosen character, the kart and a list of worn items.
 */
using System.Collections.Generic;
using SelriRex;
using Pvp;

internal class RoomCreateRequest : AbstrGameRequest
{
	private short characterNo;

	private short kartNo;

	private short listCount;

	private List<short> wearType = new List<short>();

	private List<short> id = new List<short>();

	public short CharacterNo
	{
		get
		{
			return characterNo;
		}
		set
		{
			characterNo = value;
		}
	}

	public short KartNo
	{
		get
		{
			return kartNo;
		}
		set
		{
			kartNo = value;
		}
	}

	public short ListCount
	{
		get
		{
			return listCount;
		}
		set
		{
			listCount = value;
		}
	}

	public List<short> WearType
	{
		get
		{
			return wearType;
		}
		set
		{
			wearType = value;
		}
	}

	public List<short> Id
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}

	public RoomCreateRequest()
		: base(258)
	{
	}

	/// <summary>
	/// The first two values are read from the singleton at write time, so that state must be filled
	/// before sending.
	/// </summary>
	protected override void WriteToEntity(DataStreamWriter writer)
	{
		writer.Write(userData.Instance.mWaitRoomData.RoomNumber);
		writer.Write(userData.Instance.mWaitRoomData.RoomTicket);
		writer.Write(characterNo);
		writer.Write(kartNo);
		// ListCount drives the loop, not the lists' lengths. WearType and Id each need at least
		// ListCount entries, written as interleaved pairs; for example, ListCount 2 writes type0,
		// id0, type1, id1.
		writer.Write(listCount);
		for (int i = 0; i < listCount; i++)
		{
			writer.Write(wearType[i]);
			writer.Write(id[i]);
		}
	}
}
