/*
 * Reads the current power byte and then an Int32 weekly challenge point value, storing both
 * straight into KartOptions.Instance. The outgoing packet is only the header.
 */
using System.IO;
using Log;

public class GChangeCurrentPower : RushPacket
{
    public byte curent_power;

    public GChangeCurrentPower() : base() {
    }

    public override void ReadFrom(BinaryReader reader)
	{
        base.ReadFrom(reader);
		curent_power = reader.ReadByte();
		KartOptions.Instance.current_power = curent_power;

		KartOptions.Instance.current_weekly_challengepoint = reader.ReadInt32();

		WriteLogToFile.Instance.ReceiveMessage(this);
	}


	public override void WriteTo( BinaryWriter writer )
	{
		base.WriteTo( writer );

		WriteLogToFile.Instance.SendMessage(this);
	}
}
