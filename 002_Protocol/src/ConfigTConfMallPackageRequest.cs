/*
 * Serializes UserIdx, then the UTF-8 session key preceded by its byte count.
 */
using SelriRex;

class ConfigTConfMallPackageRequest : AbstrGameRequest
{
	int userIdx = -1;
	string sessionKey = string.Empty;
	
    public ConfigTConfMallPackageRequest()
        :base(0x22)
    {
	}

    protected override void WriteToEntity(SelriRex.DataStreamWriter writer)
    {
		// Written through the property, so the default -1 is sent if UserIdx was never assigned.
		writer.Write(UserIdx);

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
