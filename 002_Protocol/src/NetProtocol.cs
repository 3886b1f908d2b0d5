/*
 * Wraps generated packet objects in request and response envelopes for the game's network layer.
 * Each request class passes an integer to the AbstrGameRequest constructor and serializes its
 * Packet in WriteToEntity. Each matching response class passes the next integer up to
 * AbstrGameResponse, and in ReadFromEntity builds a fresh packet and fills it from the reader. A
 * caller must assign Packet on a request before WriteToEntity runs, and can read Packet from a
 * response only after ReadFromEntity has filled it. SenderID is only stored on the wrapper; none
 * of these methods writes or reads it.
 */
using UnityEngine;
using SelriRex;
using Protocol;

#region 协议实现类

/// <summary>
/// Request half of the 2566/2567 pair. Every request/response pair in this region uses consecutive
/// values in the same way, with the even value on the request.
/// </summary>
public class FriendRefuseReqProtocol : AbstrGameRequest
{
    public FriendRefuseReqProtocol() : base(2566) { }
    
    /// <summary>
    /// Stays null until Packet is assigned. WriteToEntity and ToString both dereference it, so
    /// calling either one first throws a NullReferenceException.
    /// </summary>
    private FriendRefuseReq packet;

    /// <summary>
    /// Kept for callers only; it never reaches the stream through WriteToEntity.
    /// </summary>
    private string senderID;

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Hands the whole body to the packet, so the bytes and their order are exactly those that
        // FriendRefuseReq.Write produces.
        packet.Write(writer);
    }

    public Protocol.FriendRefuseReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        // Returns only the packet's own text; nothing about the wrapper or SenderID is added.
        return packet.ToString();
    }
}

/// <summary>
/// Response half of the 2566/2567 pair; its packet is of the same FriendRefuseReq type that the
/// request sends.
/// </summary>
public class FriendRefuseRepProtocol : AbstrGameResponse
{
    public FriendRefuseRepProtocol() : base(2567) { }
    private FriendRefuseReq packet;

    private string senderID;

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        // A new instance is created on each read, so a packet object obtained earlier through
        // Packet is not overwritten by a later read.
        packet = new Protocol.FriendRefuseReq();
        packet.Read(reader);
    
    }

    public Protocol.FriendRefuseReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

/// <summary>
/// Request half of the 2568/2569 pair; it follows the same Packet, SenderID and WriteToEntity
/// pattern as FriendRefuseReqProtocol.
/// </summary>
public class GetFriendAskCountReqProtocol : AbstrGameRequest
{
    public GetFriendAskCountReqProtocol() : base(2568) { }
    
    private GetFriendAskCountReq packet;

    private string senderID;

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Packet must be set by this point; the serialized form is whatever
        // GetFriendAskCountReq.Write emits.
        packet.Write(writer);
    }

    public Protocol.GetFriendAskCountReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

/// <summary>
/// Response half of the 2568/2569 pair, decoding into a GetFriendAskCountReq.
/// </summary>
public class GetFriendAskCountRepProtocol : AbstrGameResponse
{
    public GetFriendAskCountRepProtocol() : base(2569) { }
    private GetFriendAskCountReq packet;

    private string senderID;

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        // Any packet assigned through the setter before this call is replaced by the freshly read
        // one.
        packet = new Protocol.GetFriendAskCountReq();
        packet.Read(reader);
    
    }

    public Protocol.GetFriendAskCountReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

/// <summary>
/// Request half of the 2576/2577 pair.
/// </summary>
public class GetFriendInfoReqProtocol : AbstrGameRequest
{
    public GetFriendInfoReqProtocol() : base(2576) { }
    
    private GetFriendInfoReq packet;

    private string senderID;

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.Write(writer);
    }

    public Protocol.GetFriendInfoReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

/// <summary>
/// Response half of the 2576/2577 pair; ReadFromEntity rebuilds Packet from the reader on every
/// call.
/// </summary>
public class GetFriendInfoRepProtocol : AbstrGameResponse
{
    public GetFriendInfoRepProtocol() : base(2577) { }
    private GetFriendInfoReq packet;

    private string senderID;

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.GetFriendInfoReq();
        packet.Read(reader);
    
    }

    public Protocol.GetFriendInfoReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

/// <summary>
/// Request half of the 2578/2579 pair.
/// </summary>
public class GetFriendListReqProtocol : AbstrGameRequest
{
    public GetFriendListReqProtocol() : base(2578) { }
    
    private GetFriendListReq packet;

    private string senderID;

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.Write(writer);
    }

    public Protocol.GetFriendListReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

/// <summary>
/// Response half of the 2578/2579 pair, decoding into a GetFriendListReq.
/// </summary>
public class GetFriendListRepProtocol : AbstrGameResponse
{
    public GetFriendListRepProtocol() : base(2579) { }
    private GetFriendListReq packet;

    private string senderID;

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.GetFriendListReq();
        packet.Read(reader);
    
    }

    public Protocol.GetFriendListReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

/// <summary>
/// Request half of the 2580/2581 pair.
/// </summary>
public class SearchUserReqProtocol : AbstrGameRequest
{
    public SearchUserReqProtocol() : base(2580) { }
    
    private SearchUserReq packet;

    private string senderID;

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.Write(writer);
    }

    public Protocol.SearchUserReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

/// <summary>
/// Response half of the 2580/2581 pair, decoding into a SearchUserReq.
/// </summary>
public class SearchUserRepProtocol : AbstrGameResponse
{
    public SearchUserRepProtocol() : base(2581) { }
    private SearchUserReq packet;

    private string senderID;

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.SearchUserReq();
        packet.Read(reader);
    
    }

    public Protocol.SearchUserReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

/// <summary>
/// Request half of the 2582/2583 pair. Unlike the other wrappers, its packet type is not qualified
/// with Protocol and it serializes through WriteTo rather than Write.
/// </summary>
public class NApplyPacketReqProtocol : AbstrGameRequest
{
    public NApplyPacketReqProtocol() : base(2582) { }
    private NApplyPacket packet;

    private string senderID;

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        // Uses WriteTo, the method name NApplyPacket provides for this, instead of Write.
        packet.WriteTo(writer);
    }

    public NApplyPacket Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

public class NApplyPacketRepProtocol : AbstrGameResponse
{
    public NApplyPacketRepProtocol() : base(2583) { }
    private NApplyPacket packet;

    private string senderID;

    protected override void ReadFromEntity(DataStreamReader reader)
    {
	    // Reads through ReadFrom, the counterpart of the WriteTo call on the request side.
	    packet = new NApplyPacket();
	    packet.ReadFrom(reader);
    }

    public NApplyPacket Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

/// <summary>
/// Request half of the 2592/2593 pair.
/// </summary>
public class SendPowerReqProtocol : AbstrGameRequest
{
    public SendPowerReqProtocol() : base(2592) { }
    
    private SendPowerReq packet;

    private string senderID;

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        packet.Write(writer);
    }

    public Protocol.SendPowerReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}

/// <summary>
/// Response half of the 2592/2593 pair, decoding into a SendPowerReq.
/// </summary>
public class SendPowerRepProtocol : AbstrGameResponse
{
    public SendPowerRepProtocol() : base(2593) { }
    private SendPowerReq packet;

    private string senderID;

    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.SendPowerReq();
        packet.Read(reader);
    
    }

    public Protocol.SendPowerReq Packet
    {
        get { return packet; }
        set { this.packet = value; }
    }

    public string SenderID
    {
        get { return senderID; }
        set { this.senderID = value; }
    }

    public override string ToString()
    {
        return packet.ToString();
    }
}
#endregion
