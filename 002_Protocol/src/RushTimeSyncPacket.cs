using System.IO;

/// <summary>
/// Clock sync through the relay: the sender's time when thrown, the peer's time when caught
/// (0 until then); RushNetworkManager.TimeSync measures the offset from the round trip.
/// </summary>
public class RushTimeSyncPacket : RushPacket
{
    public float throwTick_;
    public float catchTick_;

    public RushTimeSyncPacket()
    {
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        throwTick_ = reader.ReadSingle();
        catchTick_ = reader.ReadSingle();
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(throwTick_);
        writer.Write(catchTick_);
    }

    public override string ToString()
    {
        return string.Format("<RushTimeSyncPacket> throwTick_={0}, catchTick_={1}", throwTick_, catchTick_);
    }
}
