/*
 * Builds the game login body from three strings written in a fixed order: the device id, the
 * channel id, then the user serial number.
 */
using SelriRex;

class GameLoginRequest : AbstrGameRequest
{
    private string userSN;
    /// <summary>
    /// 设备ID
    /// </summary>
    private string imei = "123";
    /// <summary>
    /// 渠道ID
    /// </summary>
    private string channelId = "456";

    public GameLoginRequest()
        : base((int)ProtocolToServer.GAME_LOGIN_REQ)
    {
    }

    protected override void WriteToEntity(DataStreamWriter writer)
    {
        writer.WriteString16(imei);
        writer.WriteString16(channelId);
        // userSN has no preset value, so UserSN should be assigned before writing.
        writer.WriteString16(userSN);
    }

    public string Imei
    {
        get { return imei; }
        set { imei = value; }
    }

    public string ChannelId
    {
        get { return channelId; }
        set { channelId = value; }
    }

    public string UserSN
    {
        get { return userSN; }
        set { userSN = value; }
    }
}
