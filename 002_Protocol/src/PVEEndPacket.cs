/*
 * Carries the result of a finished PvE stage to the server. The constructors fill the stage id,
 * three condition flags, a rank and a gold amount, and WriteTo serializes them in a fixed order.
 * ReadFrom consumes no bytes and only logs the packet, leaving result, gold, exp, gem and
 * endItemList as they were.
 */
using System.IO;
using System.Collections.Generic;


public class PVEEndPacket : RushPacket
{
    public PVEEndPacket()
    {

        // Every constructor creates the list, so endItemList is not null after construction.
        endItemList = new List<EndItem>();
    }

    public PVEEndPacket(int check_point_id, bool main_conditions, bool conditions_1, bool conditions_2)
    {

        endItemList = new List<EndItem>();
        this.check_point_id_ = check_point_id;
        this.main_conditions_ = main_conditions;
        this.conditions_1_ = conditions_1;
        this.conditions_2_ = conditions_2;
    }
    //加个rank
    public PVEEndPacket(int check_point_id, bool main_conditions, bool conditions_1, bool conditions_2, byte _rank)
    {

        endItemList = new List<EndItem>();
        this.check_point_id_ = check_point_id;
        this.main_conditions_ = main_conditions;
        this.conditions_1_ = conditions_1;
        this.conditions_2_ = conditions_2;
        // Rank is stored one higher than passed, e.g. a _rank of 0 is written as 1; the byte cast
        // wraps 255 to 0.
        this.rank = (byte)(_rank+1);
    }
    public PVEEndPacket(int check_point_id, bool main_conditions, bool conditions_1, bool conditions_2, byte _rank,int gold)
    {

        endItemList = new List<EndItem>();
        this.check_point_id_ = check_point_id;
        this.main_conditions_ = main_conditions;
        this.conditions_1_ = conditions_1;
        this.conditions_2_ = conditions_2;
        this.rank = (byte)(_rank + 1);
        this.obtainGold = gold;
    }
    private int check_point_id_;
    private bool main_conditions_;
    private bool conditions_1_;
    private bool conditions_2_;
    //pve结束 所获得的排名
    private byte rank;
    //----返回参数
    public int result;
    public int gold;
    public int exp;
    public int gem;
    public int obtainGold;


    public List<EndItem> endItemList;
    public override string ToString()
    {
        return "<PVEEndPacket>";
    }

    public override void ReadFrom(BinaryReader reader)
    {
        WriteLogToFile.Instance.ReceiveMessage(this); 
    }
    public override void WriteTo(BinaryWriter writer)
    {
        // This order is the wire layout: int, three bools, byte, int. Constructors without rank or
        // gold leave them at 0.
        writer.Write(check_point_id_);
        writer.Write(main_conditions_);
        writer.Write(conditions_1_);
        writer.Write(conditions_2_);
        writer.Write(rank);
        writer.Write(obtainGold);
        WriteLogToFile.Instance.SendMessage(this); 
    }
       
}
