/*
 * Reads the karts of the players in a room: a 16-bit count, then for each kart a slot byte, a
 * 16-bit-prefixed UTF-8 user id, an int item id, a level byte and three int levels for star, force
 * and control. Entries are appended to a list that the Karts property returns as the same list
 * object. ToString prints the slot, user, item id and level of each kart.
 */
using System.Collections.Generic;
using System.IO;

public class RoomInRPKarts : RushPacket
{
    /// <summary>
    /// The capacity of 4 is only an initial size, and more karts still fit. The list is created
    /// once per instance and ReadFrom only appends to it, so reading twice into one object keeps
    /// the earlier entries.
    /// </summary>
    private List<Kart> karts = new List<Kart>(4);

    public RoomInRPKarts()
    {
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        // The loop counts down from the count on the wire; a zero or negative count reads no
        // karts.
        for (short i = reader.ReadInt16(); i > 0; i = (short) (i - 1))
        {
            Kart item = new Kart();
            item.slot = reader.ReadByte();
            short count = reader.ReadInt16();
            item.userID = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
            item.itemID = reader.ReadInt32();
            item.itemLevel = reader.ReadByte();
            item.itemStarLevel = reader.ReadInt32();
            item.itemForceLevel = reader.ReadInt32();
            item.itemCtrlLevel = reader.ReadInt32();
            this.karts.Add(item);
        }
    }

    public override string ToString()
    {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        builder.Append("<RoomInRPKarts> --- ");
        foreach (Kart kart in this.karts)
        {
            builder.Append("{");
            builder.Append(kart.slot);
            builder.Append(", ");
            builder.Append(kart.userID);
            builder.Append(", ");
            builder.Append(kart.itemID);
            builder.Append(", ");
            builder.Append(kart.itemLevel);
            builder.Append("}, ");
        }
        return builder.ToString();
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
    }

    public List<Kart> Karts
    {
        get
        {
            return this.karts;
        }
    }

    public class Kart
    {
        public int itemCtrlLevel;
        public int itemForceLevel;
        public int itemID;
        public byte itemLevel;
        public int itemStarLevel;
        public byte slot;
        public string userID;
    }
}
