namespace SelriRex
{
    /// <summary>
    /// Instance ids shared by the protocol classes.
    /// </summary>
    public static class ProtocolConstants
    {
        /// <summary>
        /// The system instance: system replies come from it, and the system login is sent to it.
        /// </summary>
        public const int INST_SYS = 65535;
    }
}
