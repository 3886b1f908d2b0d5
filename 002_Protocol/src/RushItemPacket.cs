using SelriRex;

/// <summary>
/// A race item used in a PVP race: the item and its parameters (none for an item that carries
/// none, see ItemParam.Create).
/// </summary>
public class RushItemPacket : RushPacket
{
    public GameItem type_;
    public ItemParam param_;

    public RushItemPacket()
    {
    }

    public override void ReadFrom(DataStreamReader reader)
    {
        base.ReadFrom(reader);
        type_ = (GameItem)reader.ReadInt32();
        param_ = ItemParam.Create(type_);
        if (param_ != null)
        {
            param_.ReadFrom(reader);
        }
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        base.WriteTo(writer);
        writer.Write((int)type_);
        if (param_ != null)
        {
            param_.WriteTo(writer);
        }
    }

    public override string ToString()
    {
        return string.Format("<RushItemPacket> type_={0}, param_={1}", type_, param_);
    }
}
