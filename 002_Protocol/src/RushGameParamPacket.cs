/// <summary>
/// The last game parameters received (RushLastReceivedPacket.gameParam_); nothing fills it yet.
/// </summary>
public class RushGameParamPacket : RushPacket
{
}
