/*
 * Reads a list of recommended friends: a 16-bit count, then for each entry an int id and a
 * 16-bit-prefixed UTF-8 name. RFIds and Names are parallel lists that end with the same length.
 * The send form carries only the base part.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

public class RecommendFriendPacket : RushPacket
{
    public short RecommendFriendCount;
    public List<string> Names;
    public List<int> RFIds;

    public RecommendFriendPacket()
    {
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        this.RecommendFriendCount = reader.ReadInt16();
        this.Names = new List<string>();
        this.RFIds = new List<int>();
        // A zero or negative count reads no entries and leaves both lists empty.
        for (int i = 0; i < this.RecommendFriendCount; i++)
        {
            this.RFIds.Add(reader.ReadInt32());
            short count = reader.ReadInt16();
            this.Names.Add(Encoding.UTF8.GetString(reader.ReadBytes(count)));
        }
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
    }
}
