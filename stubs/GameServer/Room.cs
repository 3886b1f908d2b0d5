// Stand-in for the game server's room messages: a one-player room, whose replies are laid out per player and so cannot be echoed generically.
using System;
using System.IO;
using System.Text.Json.Nodes;
using SelriRex;

namespace GameServer
{
    /// The room of the one player logged in to the game (GameLoginRequest names them), in slot 0
    /// with the character and kart they wear in the record: the host of a room they create; a
    /// match room has none, and its race starts once its players are ready.
    class Room
    {
        string user = "";
        byte mode, ready;
        short track;
        int finish;
        long number;
        /// A message the server sends after the reply, unasked (the race starts once all are ready).
        public Reply Push;

        /// Writes the reply of a room request into reply; false when the request is not a room's.
        public bool Answer(int id, byte[] entity, Reply reply, Record record)
        {
            var r = new DataStreamReader(new MemoryStream(entity), true);
            JsonObject p = record.Player;
            switch (id)
            {
                case 2: r.ReadString16(); r.ReadString16(); user = r.ReadString16(); return false;
                case 262:
                    bool create = r.ReadBoolean(); mode = r.ReadByte(); bool rp = r.ReadBoolean();
                    number = DateTime.UtcNow.Ticks % 100000; ready = 0; track = 0; finish = 0;
                    reply.Body = w =>
                    {
                        w.Write(0); w.Write((short)0); w.Write(mode); w.WriteString16(create ? user : ""); w.Write((short)1);
                        Row(w, p); w.Write((int)p["lucci"]); w.Write(0); w.Write((int)p["vipLevel"]);
                        w.Write((byte)0); w.Write(number); w.Write(number); w.Write(rp);
                    };
                    return true;
                case 260: track = r.ReadInt16(); return false;
                case 292: reply.Body = w => Row(w, p); return true;
                case 265:
                    byte now = ready = r.ReadByte();
                    reply.Body = w => { w.Write(0); w.Write(now); w.WriteString16(user); };
                    if (now == 1) Push = new Reply(268) { Body = Start((short)(track != 0 ? track : (int)record.Value("track", typeof(int), "RoomGameStartResponse"))) };
                    return true;
                case 267:
                    reply.Body = Start(r.ReadInt16());
                    return true;
                case 768:
                    // a race control report, back as the room gets it; a finish report's time (seconds) is the player's record
                    var report = new RushGameControlPacket();
                    report.ReadFrom(r);
                    if (report.control_ == RushGameControlPacket.Control.FINISH_REPORT) finish = (int)(report.time_ * 100f);
                    reply.Body = w => { w.WriteString16(user); w.Write(entity); };
                    return true;
                case 776: case 778:
                    // The race's result (778: a team race's) lists the room's racers: the player alone, on team 1, with the time reported.
                    string section = id == 776 ? "PvpResultRep" : "PvpTeamResultRep";
                    JsonNode kart = p["userItemDic"]?[p["itemKart"]?.ToString() ?? ""];
                    if (record.Data[section] == null) record.Data[section] = new JsonObject();
                    record.Merge((JsonObject)record.Data[section], new JsonObject
                    {
                        ["userIdx1"] = p["userIdx"].DeepClone(), ["userId1"] = user, ["userRank1"] = 1, ["userName1"] = p["name"].DeepClone(), ["userRecord1"] = finish,
                        ["charItemIdx1"] = Worn(p, "itemChar"), ["kartItemIdx1"] = Worn(p, "itemKart"), ["kartStar1"] = kart?["itemStarLevel"]?.DeepClone() ?? 0, ["team1"] = 1
                    });
                    return false;
                case 774: reply.Body = w => w.Write((int)number); return true; // the race's end: its match number, for the result
                case 284:
                    // Joining the room another player invited to (its number and key): the player alone in it.
                    number = r.ReadInt64(); ready = 0; finish = 0;
                    reply.Body = w =>
                    {
                        w.Write(0); w.Write(track); w.Write(mode); w.Write((short)0); w.WriteString16(""); w.Write((short)1);
                        Row(w, p); w.Write((int)p["lucci"]); w.Write(0); w.Write((int)p["vipLevel"]);
                        w.Write((byte)0); w.Write(number); w.Write(number);
                    };
                    return true;
                case 278: case 282: case 2582: reply.Body = w => w.Write(0); return true; // an invite, or a friend request (2582), sent on to the players asked
                case 275:
                    // A quick chat line: said to the room, so back to the player's own slot.
                    string said = r.ReadString16();
                    Func<string, int> n = k => (int)record.Value(k, typeof(int), "GetInfoRep");
                    reply.Body = w => w.Write(0);
                    Push = new Reply(277) { Body = w => { w.Write(n("face")); w.Write(n("userIdx")); w.WriteString16(user); w.WriteString16(p["name"].ToString()); w.Write(n("rushPoint")); w.WriteString16(said); w.Write(DateTimeOffset.UtcNow.ToUnixTimeSeconds()); } };
                    return true;
            }
            return false;
        }

        /// The player's row in the room: who, what they drive, ready, points and slot.
        void Row(DataStreamWriter w, JsonObject p)
        {
            w.WriteString16(user); w.WriteString16((string)p["name"]);
            w.Write(Worn(p, "itemChar")); w.Write(Worn(p, "itemKart"));
            w.Write((byte)1); for (int i = 0; i < 10; i++) w.Write(0);
            w.Write(ready); w.Write((int)p["rushPoint"]); w.Write((byte)0);
        }

        Action<DataStreamWriter> Start(short on)
        {
            return w => { w.Write(0); w.Write(number); w.Write(on); w.Write(mode); w.Write((short)0); w.Write((short)0); w.Write(0); };
        }

        /// The item id of what the player wears in a slot ("itemKart": the key of its row).
        static int Worn(JsonObject p, string slot)
        {
            JsonNode row = p["userItemDic"]?[p[slot]?.ToString() ?? ""];
            return row == null ? 0 : (int)row["itemIdx"];
        }
    }
}
