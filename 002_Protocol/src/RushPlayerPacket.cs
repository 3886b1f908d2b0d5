/// <summary>
/// The player data of a session (RushServer.packet_); nothing fills it yet.
/// </summary>
public class RushPlayerPacket : RushPacket
{
}
