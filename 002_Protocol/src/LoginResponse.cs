/*
 * Decodes the login reply into a new Protocol.LoginReq held in Packet. ReadFromEntity fills only
 * that packet. code, userIdx, serverTime and timeZone stay at -1, and the two strings stay empty,
 * unless set through their properties.
 */
using System;
using SelriRex;

class LoginResponse : AbstrGameResponse
{
    /// <summary>
    /// Named result codes. Code starts at -1, which equals Error, until a caller assigns it.
    /// </summary>
    public enum LoginResponse_ErrorCode
    {
        Success = 0,
        PLAYER_LOADING_AGAIN = 20001,
        PLAYER_RIGISTER = 1,
        Error = -1
    }

    public LoginResponse()
        : base((int)ProtocolToClient.LOGIN_RESP)
    {
    }

    private Protocol.LoginReq packet;

    private int code = -1;

    private string sessionKey = string.Empty;

    private int userIdx = -1;

    private int serverTime = -1;

    private int timeZone = -1;

    private string platformUid = string.Empty;
    protected override void ReadFromEntity(DataStreamReader reader)
    {
        packet = new Protocol.LoginReq();
        packet.Read(reader);
    }
    public int Code
    {
        get { return code; }
        set { this.code = value; }
    }

    public string SessionKey
    {
        get { return sessionKey; }
        set { this.sessionKey = value; }
    }

    public int UserIdx
    {
        get { return userIdx; }
        set { this.userIdx = value; }
    }

    public int ServerTime
    {
        get { return serverTime; }
        set { this.serverTime = value; }
    }

    public int TimeZone
    {
        get { return timeZone; }
        set { this.timeZone = value; }
    }

    public string PlatformUid
    {
        get { return platformUid; }
        set { this.platformUid = value; }
    }
    public Protocol.LoginReq Packet { get { return packet; } set { this.packet = value; } }
    public override string ToString()
    {
        // Meaningful only after a read, since packet is created in ReadFromEntity.
        return packet.ToString();
    }
}
