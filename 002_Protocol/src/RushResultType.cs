/// <summary>
/// Result of a legacy reply, as RushNetworkController tests it.
/// </summary>
public static class RushResultType
{
    public const int OK = (int)RushPacket.Result.RES_SUCCESS;
}
