/// <summary>
/// The item-use confirmation (PvpUseItemSuccessResponse) has no request; FightModHandler names its
/// id through this class.
/// </summary>
public class PvpUseItemConfirmRequest
{
    public const int ID = ProtocolList.PVPUSEITEMSUCCESS_RESP; // the reply's id, which the handlers switch on
}
