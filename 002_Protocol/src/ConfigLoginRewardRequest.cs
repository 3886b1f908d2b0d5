/*
 * Builds a login-reward config request whose body is UserIdx, followed by the session key as an
 * int byte length and its UTF-8 bytes.
 */
using SelriRex;

class ConfigLoginRewardRequest : AbstrGameRequest
{
    /// <summary>
    /// Sent as-is when never assigned, so the default -1 goes out.
    /// </summary>
    int userIdx = -1;
    string sessionKey = string.Empty;

    public ConfigLoginRewardRequest ()
    : base (0x2a)
    {
    }

    protected override void WriteToEntity (SelriRex.DataStreamWriter writer)
    {
        writer.Write (UserIdx);

        byte[] sessionKeyBuff = System.Text.Encoding.UTF8.GetBytes (this.sessionKey);
        int size = sessionKeyBuff.Length;
        writer.Write (size);
        writer.Write (sessionKeyBuff);
    }

    public int UserIdx {
        get {
            return userIdx;
        }

        set {
            userIdx = value;
        }
    }

    public string SessionKey {
        get {
            return sessionKey;
        }

        set {
            sessionKey = value;
        }
    }
}
