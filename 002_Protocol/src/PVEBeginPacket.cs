/*
 * Carries a request to start a PVE stage. The constructor that takes a checkpoint id fills the
 * only field that is sent, and WriteTo writes it as one int. ReadFrom never fills result, oil, the
 * recovery time or gold; it only logs the packet.
 */
using System.IO;

public class PVEBeginPacket : RushPacket
{
    public int result;
    public int oil;
    public int next_recovey_oil_time;
    public int gold;

    private int check_point_id_;

    public PVEBeginPacket()
    {

    }

    public PVEBeginPacket(int check_point_id)
    {
        check_point_id_ = check_point_id;
    }

    public override string ToString()
    {
        return string.Format("<PVEBeginPacket> check_point_id_={0}, result={1}, oil={2}, next_recovey_oil_time={3}, gold={4}",
                             new object[] { check_point_id_, result, oil, next_recovey_oil_time, gold });
    }

    public override void ReadFrom(BinaryReader reader)
    {
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write(check_point_id_);

        WriteLogToFile.Instance.SendMessage(this);
    }
}
