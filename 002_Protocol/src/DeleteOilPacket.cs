/*
 * Sends an empty-bodied request; of the reply, only the next oil recovery time is copied into
 * KartOptions before the oil display refresh is raised.
 */
using System.IO;

public class DeleteOilPacket : RushPacket
{
    public int Result;
    public int Oil;
    public int NextRecoveryOilTime;

    public DeleteOilPacket()
    {

    }

    public override void ReadFrom(BinaryReader reader)
    {
        Result = reader.ReadInt32();
        // Result and Oil are kept only on this packet.
        Oil = reader.ReadInt32();
        NextRecoveryOilTime = reader.ReadInt32();
        KartOptions.Instance.nextrecoveryoiltime = NextRecoveryOilTime;
        Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_OIL);
    }

    public override string ToString()
    {
        return string.Format("<DeleteOilPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
    }
}
