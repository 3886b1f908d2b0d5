/*
 * Decodes a bingo panel status packet: three integers follow a leading byte, then a 16-slot flag
 * array. Once reading finishes, the packet is raised through the event system and then logged.
 * WriteTo sends no fields and only logs.
 */
using System;
using System.IO;
using Core;

public class BingoInfoPacket : RushPacket
{
    public byte last_times;
    public int next_normal_lottery;
    public int next_advanced_lottery;
    public int bingo_template_id;
    public bool[] haved_num = new bool[16];

    public override void ReadFrom(BinaryReader reader)
    {
        this.last_times = reader.ReadByte();
        this.next_normal_lottery = reader.ReadInt32();
        this.next_advanced_lottery = reader.ReadInt32();
        this.bingo_template_id = reader.ReadInt32();

        for (int i = 0; i < 16; i++)
        {
            // Each slot takes one byte, and only the value 1 counts as true. Any other byte value,
            // including 2 or 255, is read as false.
            this.haved_num[i] = (reader.ReadByte() == 1);
        }
        EventSystem.RaiseRushBingPanelInfo(this);
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        WriteLogToFile.Instance.SendMessage(this);
    }

    public override string ToString()
    {
        return String.Format("<BingoInfoPacket>");
    }
}
