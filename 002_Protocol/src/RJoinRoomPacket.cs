/*
 * Joins a room by sending its number and key as two longs. On success it reads the room's track,
 * mode and moderator, then one record per user. Unlike most packets here it reads from
 * DataStreamReader and writes to DataStreamWriter, and it logs nothing in either direction.
 * Per-user data goes into parallel lists, so index i in userID, Name, Character, Kart, infos,
 * Ready, RushPoint, Slot, Lucci, RecentGrade, vipLevel and MaxuserCount describes the same user.
 */
using SelriRex;
using System.Collections.Generic;
using UnityEngine;

public class RJoinRoomPacket : RushPacket
{
    public long roomNo;
    public long roomKey;
    public int Response;
    private short IDLen;
    public byte GameMode;
    public short Track;
    public short UserCount;
    public string ModeratorsID;

    public List<string> userID;
    public List<string> Name;
    public List<int> Character;
    public List<byte> Ready;
    public List<int> RushPoint;
    public List<int> Lucci;
    public List<int> RecentGrade;
    public List<int> Kart;
    public List<byte> Slot;
    public List<int> vipLevel;
    public List<byte> MaxuserCount;


    public List<short> UserItemCnt;
    public List<short>[] UserItemType;
    public List<short>[] UserItemIndex;

    public byte isMatch;

    public List<RushItemInfo> infos;

    public long RoomNumberServer;
    public long RoomTicketServer;
    public bool create;

    public Pvp.RaceType mode;

    public RJoinRoomPacket()
    {

    }

    public RJoinRoomPacket(long roomNo, long roomKey)
    {
        this.roomNo = roomNo;
        this.roomKey = roomKey;
    }

    public override void ReadFrom(DataStreamReader reader)
    {
        base.ReadFrom(reader);
        this.Response = reader.ReadInt32();

        // On any other response only Response is set, and every list stays null.
        if (this.Response == (int)Const.SUCCESS)
        {
            Track = reader.ReadInt16();
            GameMode = reader.ReadByte();
            // IDLen is read and stored as its own field, while the moderator id itself comes from
            // ReadString16.
            IDLen = reader.ReadInt16();
            ModeratorsID = reader.ReadString16();
            UserCount = reader.ReadInt16();

            userID = new List<string>();
            Name = new List<string>();
            Character = new List<int>();
            Ready = new List<byte>();
            RushPoint = new List<int>();
            Lucci = new List<int>();
            RecentGrade = new List<int>();
            Kart = new List<int>();
            infos = new List<RushItemInfo>();

            Slot = new List<byte>();
            vipLevel = new List<int>();
            MaxuserCount = new List<byte>();

            UserItemCnt = new List<short>();
            // These arrays are sized by KartManager.MAX_MULTIKART; this method does not fill their
            // entries, so they stay null.
            UserItemType = new List<short>[KartManager.MAX_MULTIKART];
            UserItemIndex = new List<short>[KartManager.MAX_MULTIKART];

            // Field order per user is fixed: id, name, character, kart id, the kart's stat block,
            // ready, rush point, slot, lucci, recent grade, vip level.
            for (int i = 0; i < UserCount; ++i)
            {
                userID.Add(reader.ReadString16());
                Name.Add(reader.ReadString16());
                Character.Add(reader.ReadInt32());
                int kartId = reader.ReadInt32();
                Kart.Add(kartId);

                // The kart id read just before becomes the item id. The object initializer assigns
                // in the order written, so the reads still follow stream order.
                var info = new RushItemInfo
                {
                    iItemId = kartId,
                    iItemLvl = reader.ReadByte(),
                    iItemExp = reader.ReadInt32(),
                    iItemStarLevel = reader.ReadInt32(),
                    iItemPowerLevel = reader.ReadInt32(),
                    iItemControlLevel = reader.ReadInt32(),
                    iAttackPoint = reader.ReadInt32(),
                    iDefencePoint = reader.ReadInt32(),
                    iSpeedPoint = reader.ReadInt32(),
                    iSkill1 = reader.ReadInt32(),
                    iSkill2 = reader.ReadInt32(),
                    iSkill3 = reader.ReadInt32(),
                };
                infos.Add(info);

                Ready.Add(reader.ReadByte());
                RushPoint.Add(reader.ReadInt32());
                Slot.Add(reader.ReadByte());
                Lucci.Add(reader.ReadInt32());
                RecentGrade.Add(reader.ReadInt32());
                vipLevel.Add(reader.ReadInt32());
                // No max user count is in the stream; 0 is added so this list stays the same
                // length as the others.
                MaxuserCount.Add(0);
            }


            // These three fields come after the last user record.
            isMatch = reader.ReadByte();

            RoomNumberServer = reader.ReadInt64();
            RoomTicketServer = reader.ReadInt64();
        }
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        base.WriteTo(writer);

        writer.Write(roomNo);
        writer.Write(roomKey);

    }

    public override string ToString()
    {
        return string.Format("<RJoinRoomPacket>",
            new object[] {

        });
    }
}
