/// <summary>
/// Friend module reply ids, as FriendHandler switches on them; the numbers are ProtocolList's.
/// </summary>
public class GameRequestProtocol
{
    /// <summary>
    /// Each id is a const copy of the ProtocolList value, fixed when the using code compiles. A
    /// changed ProtocolList number reaches other assemblies only after they are rebuilt.
    /// </summary>
    public static class PacketID
    {
        public const int FRIEND_AGRREP = ProtocolList.FRIENDAGREE_REP;
        public const int FRIEND_ASKREP = ProtocolList.FRIENDASK_REP;
        public const int FRIEND_DELETEREP = ProtocolList.FRIENDDELETE_REP;
        public const int FRIEND_REFUSEREP = ProtocolList.FRIENDREFUSE_REP;
        public const int GET_FRIEND_ASKCOUNTREP = ProtocolList.GETFRIENDASKCOUNT_REP;
        public const int GETFRIEND_INFOREP = ProtocolList.GETFRIENDINFO_REP;
        public const int GETFRIENDLISTREP = ProtocolList.GETFRIENDLIST_REP;
        public const int SEARCHUSERREP = ProtocolList.SEARCHUSER_REP;
        /// <summary>
        /// This id maps to the notify apply reply, not to one of the FRIEND-named ProtocolList
        /// entries.
        /// </summary>
        public const int IN_NOTIFICATION_APPLY_REP = ProtocolList.NAPPLYPACKET_REP;
        public const int SENDPOWERREP = ProtocolList.SENDPOWER_REP;
    }
}
