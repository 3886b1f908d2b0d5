/*
 * Sends UserIdx, then the session key as an int byte count followed by its UTF-8 bytes.
 */
using SelriRex;

/// <summary>
/// 기름으로 결재하는 아이템 목록 구성
/// </summary>
class ConfigOilMoneyRequest : AbstrGameRequest
{
    int userIdx = -1;
    string sessionKey = string.Empty;

    public ConfigOilMoneyRequest ()
    : base (0x26)
    {
    }

    protected override void WriteToEntity (SelriRex.DataStreamWriter writer)
    {
        writer.Write (UserIdx);

        // The count is in bytes, not characters: the key "é1" encodes to 3 bytes, so 3 is written;
        // GetBytes throws if SessionKey was set to null.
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
