namespace Common
{
    /// <summary>
    /// A peer's player data (Peer.packet_); nothing fills it yet.
    /// </summary>
    public class PlayerPacket : RushPacket
    {
    }
}
