/*
 * Parses an update about one player's character, kart and kart stats, then raises
 * Core.EventSystem.RaiseRefreshPlayer with the filled packet. The field order matches one user
 * record in RoomInforPacket. WriteTo sends only the base header.
 */
using SelriRex;
using UnityEngine;

public class RushChangeCarPacket : RushPacket
{
	public string UsrId;

	public string name;

	public int character;

	public int kart;

    public RushItemInfo info;

	public byte ready;

	public int rushPoint;

	public byte slot;

    public RushChangeCarPacket()
	{
	}

	public override string ToString()
	{
		// Prints "info is null" instead of the stat block when info has not been set.
		return string.Format("<RushChangeCarPacket> UsrId={0},name={1},character={2},kart={3},ready={4},rushPoint={5}，slot={6}", UsrId, name, character, kart, ready, rushPoint, slot) + (info != null ? info.ToString(): "info is null");
	}

	public override void ReadFrom(DataStreamReader reader)
	{
		base.ReadFrom(reader);
		UsrId = reader.ReadString16();
        name = reader.ReadString16(); 
		character = reader.ReadInt32();
		kart = reader.ReadInt32();

        // The initializer runs in order, reading a byte for the level and then ten 32-bit stats.
        // iItemId copies the kart id read just before.
        info = new RushItemInfo()
        {
            iItemId				= kart,
            iItemLvl			= reader.ReadByte(),
            iItemExp 			= reader.ReadInt32(),
            iItemStarLevel 		= reader.ReadInt32(),
            iItemPowerLevel 	= reader.ReadInt32(), 
            iItemControlLevel 	= reader.ReadInt32(),
            iAttackPoint 		= reader.ReadInt32(),
            iDefencePoint 		= reader.ReadInt32(),
            iSpeedPoint 		= reader.ReadInt32(),
            iSkill1				= reader.ReadInt32(),
            iSkill2				= reader.ReadInt32(),
            iSkill3				= reader.ReadInt32(),
        };
        
        ready = reader.ReadByte();
		rushPoint = reader.ReadInt32();
		slot = reader.ReadByte();
        // Raised last, so handlers see every field already set.
        Core.EventSystem.RaiseRefreshPlayer(this);
	}

	public override void WriteTo(DataStreamWriter writer)
	{
		base.WriteTo(writer);
	}
}
