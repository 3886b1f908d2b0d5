/// <summary>
/// Ids of the lottery messages, by the names their classes use; the numbers are ProtocolList's.
/// </summary>
public enum ProtocolToGateway
{
    CHECK_LOTERY_REQ = ProtocolList.LOTTO_LOTTOREQ,
    CHECK_LOTERY_REP = ProtocolList.LOTTO_LOTTOREP,
    LOTTO_DO_REQ = ProtocolList.LOTTO_LOTTODOREQ,
    LOTTO_DO_REP = ProtocolList.LOTTO_LOTTODOREP,
}
