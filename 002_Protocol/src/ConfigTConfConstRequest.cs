/*
 * Writes a const-config request body of UserIdx, an int byte length and the UTF-8 session key.
 */
using SelriRex;

class ConfigTConfConstRequest : AbstrGameRequest
{
    int userIdx = -1;
    /// <summary>
    /// Defaults to empty, which encodes to zero bytes, so an unset key sends a length of 0.
    /// </summary>
    string sessionKey = string.Empty;

    public ConfigTConfConstRequest ()
    : base (0x28)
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
