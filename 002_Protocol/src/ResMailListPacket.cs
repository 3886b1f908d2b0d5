/// <summary>
/// Declares a packet type with no fields or overrides of its own.
/// </summary>
public class ResMailListPacket : RushPacket
{
}
