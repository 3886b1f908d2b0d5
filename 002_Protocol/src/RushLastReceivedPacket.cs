/*
 * Holds in a static field the last received game parameter packet, which starts out null.
 */
using SelriRex;

public class RushLastReceivedPacket
{
    public static RushGameParamPacket gameParam_ = null;

    public RushLastReceivedPacket()
    {
        
    }
}
