using SelriRex;

/// <summary>
/// Relay replies by id, as the relay dispatcher switches on them (AbstrRelayProtocol's numbers).
/// </summary>
public static class RelayMessageId
{
    public const int REGIST_RESP = AbstrRelayProtocol.RELAY_REGIST_RESP;
    public const int LINK_RESP = AbstrRelayProtocol.RELAY_LINK_RESP;
    public const int DISPATCH_RESP = AbstrRelayProtocol.RELAY_DISPATCH_RESP;
    public const int HEART_RESP = AbstrRelayProtocol.RELAY_HEART_RESP;
    public const int KICK_RESP = AbstrRelayProtocol.RELAY_KICK_RESP;
}
