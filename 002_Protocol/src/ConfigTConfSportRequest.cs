/*
 * Sends UserIdx followed by the session key encoded as UTF-8, with an int byte-count prefix.
 */
using SelriRex;

class ConfigTConfSportRequest : AbstrGameRequest
{
    int userIdx = -1;
    string sessionKey = string.Empty;

    public ConfigTConfSportRequest ()
    : base (0x2c)
    {
    }

    protected override void WriteToEntity (SelriRex.DataStreamWriter writer)
    {
        writer.Write (UserIdx);

        // Encoding happens at write time, so changes to SessionKey made before sending are picked
        // up; a null key makes GetBytes throw.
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
