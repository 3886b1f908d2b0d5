/*
 * Packet with no fields of its own, whose ToString returns a fixed tag.
 */
using System;
using SelriRex;

public class RushItemSuccessPacket : RushPacket
{


    public RushItemSuccessPacket()
    {
    }

    public override String ToString()
    {
        return string.Format("<RushItemSuccessPacket>");
    }
}
