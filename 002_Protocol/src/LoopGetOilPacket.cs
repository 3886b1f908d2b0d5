/*
 * Handles the reply that carries the player's oil state. ReadFrom reads three ints in a fixed
 * order, stores the last two in the shared KartOptions instance, asks the main menu to refresh its
 * oil display and logs the packet. WriteTo sends only what the base RushPacket writes, then logs.
 */
using SelriRex;
using System.IO;
using System.Text;


public class LoopGetOilPacket : RushPacket
{
	#region Property
	public int Result;
	public int Oil;
	public int NextRecoveryOilTime;
	#endregion Property

	#region Constructors
	public LoopGetOilPacket()
	{
	}

	#endregion Constructors

	#region Methods + RushPacket

	public override void ReadFrom(BinaryReader reader)
	{
		// Reading starts with the result at the reader's current position, because base.ReadFrom
		// is not called here.
		Result = reader.ReadInt32();
		// The oil values go straight into KartOptions.Instance rather than into this packet's
		// fields, so any screen reading KartOptions sees them at once.
		KartOptions.Instance.CurrnetOil = reader.ReadInt32();
		KartOptions.Instance.nextrecoveryoiltime = reader.ReadInt32();
		
        // The refresh is raised only after both values are stored, so the top oil display reads
        // the new amount and timer.
        Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_OIL);

		WriteLogToFile.Instance.ReceiveMessage(this);
	}

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(string.Format("<LoopGetOilPacket>"));
		return builder.ToString();
	}

	public override void WriteTo(BinaryWriter writer)
	{
		base.WriteTo(writer);
		
		WriteLogToFile.Instance.SendMessage(this);
	}

	#endregion Methods
}
