/*
 * Writes UserIdx and then the length-prefixed UTF-8 session key, the same body layout as
 * ConfigTConfSportRequest.
 */
using SelriRex;

class ConfigTConfMallRequest : AbstrGameRequest
{
    int userIdx = -1;
    string sessionKey = string.Empty;

    public ConfigTConfMallRequest ()
    : base (0x24)
    {
    }

    protected override void WriteToEntity (SelriRex.DataStreamWriter writer)
    {
        writer.Write (UserIdx);

        byte[] sessionKeyBuff = System.Text.Encoding.UTF8.GetBytes (this.sessionKey);
        // The prefix is the encoded length: a three-letter ASCII key writes 3, then its three
        // bytes.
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
