/*
 * Serves as the base for every packet, with empty virtual read/write hooks for both
 * BinaryReader/BinaryWriter and DataStreamReader/DataStreamWriter streams. Both Serialize methods
 * hand the work to RushPacketFactory.Inst. Result holds the server's numeric result codes.
 */
using System.IO;
using SelriRex;

public abstract class RushPacket : LtSerializable, RushSerializable
{
    public enum Result
    {
        Error_BuyLimit = 20015,
        Error_Compose = 20016,
        Error_CompoundChipsLack = 2025,
        Error_EmailNotExist = 2021,
        Error_Item_Not_Found = 20,
        Error_ItemLevelWorng = 2018,
        Error_ItemRankWrong = 2017,
        Error_ItemTypeWrong = 2016,
        Error_NO_ACTIVE_NUMBER = 2030,
        Error_NotEnoughMoney = 30009,
        Error_NotEnoughSystem = 20010,
        Error_NoUserItem = 2006,
        Error_PropTypeNotExist = 2022,
        Error_RankGemLack = 2020,
        Error_Repeat_Req = 1034,
        Error_ShopAlreadyBuy = 2010,
        Error_ShopNotFount = 2008,
        Error_ShopNotSale = 2009,
        Error_SlotLimit = 2014,
        Error_UserItemLevelLimit = 2007,
        Error_WRONG_ACTIVE_NUMBER = 2029,
        Error_WrongCarLevel = 20009,
        Error_WrongType = 20008,
        RES_NO_BALANCE = 38,
        RES_OLD_CLIENT = 18,
        RES_SUCCESS = 0,
        /// <summary>
        /// OK, NONE_ERROR and SUCCESS are aliases of RES_SUCCESS, all 0.
        /// </summary>
        OK = RES_SUCCESS,
        NONE_ERROR = RES_SUCCESS,
        SUCCESS = RES_SUCCESS
    }

    /// <summary>
    /// Receive time read by RushNetworkManager.TimeSync as the end of the round trip.
    /// </summary>
    public float recvTick_;

    protected RushPacket()
    {
    }

    public virtual void Handle()
    {
    }

    public virtual void ReadFrom(BinaryReader reader)
    {
    }

    public virtual void WriteTo(BinaryWriter writer)
    {
    }

    /// <summary>
    /// Serializes the packet passed in, not necessarily this one.
    /// </summary>
    public virtual byte[] Serialize(RushPacket packet)
    {
        return RushPacketFactory.Inst.Serialize(packet);
    }

    public virtual byte[] Serialize(RushSendDataMode mode, bool bBroadCast)
    {
        return RushPacketFactory.Inst.Serialize(this, mode, bBroadCast);
    }

    /// <summary>
    /// Defaults return null; subclasses that use these overload them.
    /// </summary>
    public virtual RushPacket Read(BinaryReader from_)
    {
        return null;
    }

    public virtual RushPacket Write(BinaryWriter dest)
    {
        return null;
    }

    public virtual RushPacket Read(DataStreamReader from_)
    {
        return null;
    }

    public virtual RushPacket Write(DataStreamWriter dest)
    {
        return null;
    }

    public virtual void WriteTo(DataStreamWriter writer)
    {
    }

    public virtual void ReadFrom(DataStreamReader reader)
    {
    }
}
