/*
 * Quick-start match packet. WriteTo sends the matching flag and the waiting room's number and
 * ticket after the base header. ReadFrom parses the server's reply into a Res_Quick_Start_Data and
 * raises it through Core.EventSystem.RaiseResQuickStart, or raises null when the reply carries no
 * user data. Before raising, a local user in slot 2 or 3 opens relay links to the users in slots 0
 * and 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SelriRex;

namespace Pvp
{
    public class RushPacket_Quick_Start : RushPacket
    {
        /// <summary>
        /// userId and type are set by the constructor and reported by ToString.
        /// </summary>
        string userId;
        RaceType type;
        bool reqMatching;

        public RushPacket_Quick_Start()
        {
        }

        public RushPacket_Quick_Start(string _userId,RaceType type,bool reqIn)
        {
            userId = _userId;
            this.type = type;
            reqMatching = reqIn;
        }

        public override string ToString()
        {
            return string.Format("<RushPacket_Quick_Start> userId={0}, type={1}, reqMatching={2}",userId,type ,reqMatching);
        }

        public override void ReadFrom(DataStreamReader reader)
        {
            base.ReadFrom(reader);
            Res_Quick_Start_Data recResMsg = new Res_Quick_Start_Data();
            // Each reply begins with a 32-bit result and a bool; only a result of 0 with needParse
            // true leads to the per-user records.
            Int32 result = reader.ReadInt32();

            recResMsg.result = result;
            recResMsg.needParse = reader.ReadBoolean();

            if (result == 0 && recResMsg.needParse)
            {
            recResMsg.UserCount = reader.ReadInt16();
            recResMsg.userID = new List<String>();
            recResMsg.Name = new List<String>();
            recResMsg.Character = new List<Int32>();
            recResMsg.Ready = new List<Byte>();
            recResMsg.RushPoint = new List<Int32>();
            recResMsg.Kart = new List<Int32>();
            recResMsg.Slot = new List<Byte>();
            recResMsg.Kart_engine = new List<Int32>();
            recResMsg.Kart_tire = new List<Int32>();
            recResMsg.Lucci = new List<Int32>();
            recResMsg.StreakCount = new List<Int32>();
            recResMsg.UserItemCnt = new List<Int16>();
            recResMsg.UserItemType = new List<Int16>[KartManager.MAX_MULTIKART];
            recResMsg.UserItemIndex = new List<Int16>[KartManager.MAX_MULTIKART];
            // Each user's fields must be read in exactly this order and width, since the stream
            // has no field tags; a UserCount of 0 leaves every list empty.
            for (int i = 0; i < recResMsg.UserCount; i++)
            {
                recResMsg.userID.Add(reader.ReadString16());
                recResMsg.Name.Add(reader.ReadString16());
                recResMsg.Character.Add(reader.ReadInt32());
                recResMsg.Ready.Add(reader.ReadByte());
                recResMsg.RushPoint.Add(reader.ReadInt32());
                recResMsg.Kart.Add(reader.ReadInt32());
                recResMsg.Slot.Add(reader.ReadByte());
                recResMsg.Kart_engine.Add(reader.ReadInt32());
                recResMsg.Kart_tire.Add(reader.ReadInt32());
                recResMsg.Lucci.Add(reader.ReadInt32());
                recResMsg.StreakCount.Add(reader.ReadInt32());
            }
            
            for (int iCnt = 0; iCnt < recResMsg.UserCount; iCnt++)     
            {
                // Matches the local user by comparing each ID with
                // KartOptions.Instance.DefaultUserSN; the loop stops at the first match in slot 2
                // or 3.
                if (recResMsg.userID[iCnt] == KartOptions.Instance.DefaultUserSN)
                {
                    if ((iCnt == 2 || iCnt == 3))
                    {
                        // Convert.ToUInt64 throws if the IDs in slots 0 and 1 are not decimal
                        // numbers, so both must be present and numeric here.
                        ServerNodeMgr.Instance.RelayLink(Convert.ToUInt64(recResMsg.userID[0]));
                        ServerNodeMgr.Instance.RelayLink(Convert.ToUInt64(recResMsg.userID[1]));
                        break;
                    }
                }
                
            }

            Core.EventSystem.RaiseResQuickStart(recResMsg);
            }
            else
            {
                Core.EventSystem.RaiseResQuickStart(null);
            }
            
        }

        public override void WriteTo(DataStreamWriter writer)
        {
            base.WriteTo(writer);
            // Write order defines the request layout: matching flag, room number, then room
            // ticket.
            writer.Write(reqMatching);
            writer.Write(userData.Instance.mWaitRoomData.RoomNumber);
            writer.Write(userData.Instance.mWaitRoomData.RoomTicket);
        }
    }
}
