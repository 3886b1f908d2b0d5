/*
 * Serializes UserIdx and the session key; the key goes out as an int UTF-8 byte count followed by
 * the bytes.
 */
using SelriRex;

class ConfigTConfTreasureRequest : AbstrGameRequest
{
	int userIdx = -1;
	string sessionKey = string.Empty;
	
    public ConfigTConfTreasureRequest()
        :base(0x20)
    {
	}

    protected override void WriteToEntity(SelriRex.DataStreamWriter writer)
    {
		writer.Write(UserIdx);

		// Byte length, not string length, so each multibyte character adds more than one to the
		// count.
		byte[] sessionKeyBuff = System.Text.Encoding.UTF8.GetBytes (this.sessionKey);
		int size = sessionKeyBuff.Length;
		writer.Write(size);
		writer.Write(sessionKeyBuff);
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
