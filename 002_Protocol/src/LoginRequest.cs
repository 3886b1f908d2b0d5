/*
 * Serializes the account login body from its own fields rather than from the Packet property. It
 * writes the id string, then a one-byte platform id, then the eight remaining strings in
 * declaration order. Every string field starts empty and platformId starts at zero, so unset
 * values go out as empty strings or zero rather than being left out. The Packet property is held
 * alongside these fields, but WriteToEntity does not write it.
 */
using SelriRex;

class LoginRequest : AbstrGameRequest
{
    private Protocol.LoginReq packet;

    /// <summary>
    /// This public field is also exposed by the Id property. Both share the same storage, so
    /// setting either one changes what is sent.
    /// </summary>
    public string id = string.Empty;
    private byte platformId = 0x00;
    private string platform = string.Empty;
    private string udid = string.Empty;
    private string nation = string.Empty;
    private string language = string.Empty;
    private string model = string.Empty;
    private string appId = string.Empty;
    private string appVersion = string.Empty;
    private string deviceToken = string.Empty;

    public LoginRequest()
        : base((int)ProtocolToServer.LOGIN_REQ)
    {

    }

    public string Id
    {
        get { return id; }
        set { this.id = value; }
    }

    public byte PlatformId
    {
        get { return platformId; }
        set { this.platformId = value; }
    }

    public string Platform
    {
        get { return platform; }
        set { this.platform = value; }
    }

    public string Udid
    {
        get { return udid; }
        set { this.udid = value; }
    }

    public string Nation
    {
        get { return nation; }
        set { this.nation = value; }
    }

    public string Language
    {
        get { return language; }
        set { this.language = value; }
    }

    public string Model
    {
        get { return model; }
        set { this.model = value; }
    }

    public string AppId
    {
        get { return appId; }
        set { this.appId = value; }
    }

    public string AppVersion
    {
        get { return appVersion; }
        set { this.appVersion = value; }
    }

    public string DeviceToken
    {
        get { return deviceToken; }
        set { this.deviceToken = value; }
    }

    /// <summary>
    /// The order of these writes is the wire layout. Reordering them or inserting a new write
    /// shifts every later field.
    /// </summary>
    protected override void WriteToEntity(DataStreamWriter writer)
    {
        writer.WriteString16(id);
        // Written as a single byte through the byte overload, not as a string.
        writer.Write(platformId);
        writer.WriteString16(platform);
        writer.WriteString16(udid);
        writer.WriteString16(nation);
        writer.WriteString16(language);
        writer.WriteString16(model);
        writer.WriteString16(appId);
        writer.WriteString16(appVersion);
        writer.WriteString16(deviceToken);
    }

    public Protocol.LoginReq Packet { get { return packet; } set { this.packet = value; } }
}
