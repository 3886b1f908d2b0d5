using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The version check and the servers. InitVersionInfo reads the client's own settings
/// (StreamingAssets/ver_config.xml: its version, where the version file is, the web servers);
/// ResetVersionInfo reads the version file the server publishes: the version to upgrade to and
/// whether that is forced, a notice, and the divisions (game servers) to choose from, each with
/// its gateway, relay gateway and notify addresses. chooseThisDivition makes one division's
/// addresses current. No address is written in the code.
/// </summary>
public static class VersionService
{
	// ver_config.xml
	public static string CurrentVersion = string.Empty;
	public static string VersionFileUrl = string.Empty;
	public static string HttpServerName = string.Empty;
	public static string WebServerName = string.Empty;
	public static string LoginServerIP = string.Empty;
	public static int LoginServerPort;
	public static bool IsStandAlone;
	public static bool IsLocalLoad = true;

	// the version file
	public static string UpgradeVersion = string.Empty;
	public static bool UpgradeForced;
	public static string NoticeInfo = string.Empty;
	private static List<Dictionary<string, string>> divisions_ = new List<Dictionary<string, string>>();

	// the chosen division
	public static string GatewayIp = string.Empty;
	public static int GatewayPort;
	public static string RelayGatewayIp = string.Empty;
	public static int RelayGatewayPort;
	public static int InstanceId;
	public static string NotifyServerIP = string.Empty;
	public static int NotifyServerPort;

	/// <summary>
	/// Reads ver_config.xml: one element per setting under the root.
	/// </summary>
	public static void InitVersionInfo(string xml)
	{
		XmlElement root = Load(xml);
		CurrentVersion = Text(root, "version");
		VersionFileUrl = Text(root, "version_url");
		HttpServerName = Text(root, "http_server");
		WebServerName = Text(root, "web_server");
		LoginServerIP = Text(root, "login_server");
		int.TryParse(Text(root, "login_port"), out LoginServerPort);
		IsStandAlone = Text(root, "standalone") == "1";
		IsLocalLoad = Text(root, "local_load") != "0";
	}

	/// <summary>
	/// Reads the version file: upgrade_version, upgrade_forced (1 or 0), notice, and a division
	/// element per game server whose attributes are idx, type, name, gateway_ip, gateway_port,
	/// relay_gateway_ip, relay_gateway_port, instance_id, notify_ip and notify_port. Replaces
	/// what an earlier file gave.
	/// </summary>
	public static void ResetVersionInfo(string xml)
	{
		UpgradeVersion = string.Empty;
		UpgradeForced = false;
		NoticeInfo = string.Empty;
		divisions_.Clear();
		XmlElement root;
		try
		{
			root = Load(xml);
		}
		catch (XmlException)
		{
			return;
		}
		UpgradeVersion = Text(root, "upgrade_version");
		UpgradeForced = Text(root, "upgrade_forced") == "1";
		NoticeInfo = Text(root, "notice");
		foreach (XmlNode node in root.GetElementsByTagName("division"))
		{
			Dictionary<string, string> division = new Dictionary<string, string>();
			foreach (XmlAttribute attr in node.Attributes)
			{
				division[attr.Name] = attr.Value;
			}
			divisions_.Add(division);
		}
	}

	/// <summary>
	/// False, with the reason in rslt, when the version file lacks the upgrade version or a usable
	/// division (each needs an idx and a gateway address and port).
	/// </summary>
	public static bool Validate(out string rslt)
	{
		rslt = string.Empty;
		if (string.IsNullOrEmpty(UpgradeVersion))
		{
			rslt = "upgrade_version";
			return false;
		}
		if (divisions_.Count == 0)
		{
			rslt = "division";
			return false;
		}
		foreach (Dictionary<string, string> division in divisions_)
		{
			foreach (string key in new string[] { "idx", "gateway_ip", "gateway_port" })
			{
				int port;
				if (!division.ContainsKey(key) || division[key].Length == 0 || (key != "gateway_ip" && !int.TryParse(division[key], out port)))
				{
					rslt = "division " + key;
					return false;
				}
			}
		}
		return true;
	}

	public static int getDivisionCount()
	{
		return divisions_.Count;
	}

	/// <summary>
	/// The attributes of the n-th division, counted from 1.
	/// </summary>
	public static Dictionary<string, string> getDivisionDic(int n)
	{
		return divisions_[n - 1];
	}

	/// <summary>
	/// Makes the division with this idx current; an unknown idx changes nothing.
	/// </summary>
	public static void chooseThisDivition(int idx)
	{
		foreach (Dictionary<string, string> division in divisions_)
		{
			if (Value(division, "idx") != idx.ToString())
			{
				continue;
			}
			GatewayIp = Value(division, "gateway_ip");
			int.TryParse(Value(division, "gateway_port"), out GatewayPort);
			RelayGatewayIp = Value(division, "relay_gateway_ip");
			int.TryParse(Value(division, "relay_gateway_port"), out RelayGatewayPort);
			int.TryParse(Value(division, "instance_id"), out InstanceId);
			NotifyServerIP = Value(division, "notify_ip");
			int.TryParse(Value(division, "notify_port"), out NotifyServerPort);
			return;
		}
	}

	private static XmlElement Load(string xml)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(xml.Trim('\uFEFF', ' ', '\r', '\n', '\t'));
		return doc.DocumentElement;
	}

	private static string Text(XmlElement root, string name)
	{
		XmlNode node = root.SelectSingleNode(name);
		return node == null ? string.Empty : node.InnerText.Trim();
	}

	private static string Value(Dictionary<string, string> division, string key)
	{
		string value;
		return division.TryGetValue(key, out value) ? value : string.Empty;
	}
}
