/*
 * Reads the server's match-start flag into the shared LogicManage state; when sent, the packet
 * carries only its base header.
 */
using System.IO;
using UnityEngine;

namespace Pvp
{
    public class RushPacket_Quick_Start_State : RushPacket
    {
        public RushPacket_Quick_Start_State()
        {
        }

        public override void ReadFrom(BinaryReader reader)
        {
            base.ReadFrom(reader);

            LogicManage.getLogicManage.matchStart = reader.ReadBoolean();

            // canReturn is always the opposite of matchStart, and needUpdateMatchState is set on
            // every packet, whatever the flag.
            if (LogicManage.getLogicManage.matchStart)
            {
                LogicManage.getLogicManage.canReturn = false;
            }
            else
            {
                LogicManage.getLogicManage.canReturn = true;
            }
            LogicManage.getLogicManage.needUpdateMatchState = true;
        }

        public override void WriteTo(BinaryWriter writer)
        {
            base.WriteTo(writer);
        }
    }
}
