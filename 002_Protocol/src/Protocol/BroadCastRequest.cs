namespace Protocol
{
    /// <summary>
    /// The server broadcast (BroadCastResponse) has no request; BroadCastModHandler names its id
    /// through this class.
    /// </summary>
    public class BroadCastRequest
    {
        public const int ID = ProtocolList.BROADCAST_RESP; // the reply's id, which the handlers switch on
    }
}
