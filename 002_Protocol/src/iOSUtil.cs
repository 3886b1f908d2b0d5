using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Device and download services for the start scene: where the files are, the server names of
/// ver_config.xml (through VersionService), and the asset-bundle check that InitScene steps
/// through with isXMLParsingDone: fetch the asset list (name and size per line), fetch the
/// checksum list (name and MD5 per line) when the server has one, compare with the downloaded
/// files, then download what is new or changed, one bundle at a time.
/// When the bundles ship with the client (bIsLocalLoad), nothing is downloaded.
/// </summary>
public static class iOSUtil
{
	public static int isXMLParsingDone = 0;
	public static bool isDownloadingAsset = false;
	public static bool isDownloading = false;
	public static bool bIsCheckSum = false;
	public static bool bIsLogin = false;
	public static bool bItemAttachTest = false;
	public static int STORE_TYPE = 0;
	public static string sKartVersion = "1.0";

	public static List<string> newAssetList = new List<string>();
	public static WWW wwwAssetListURL;
	public static WWW wwwCheckAssetListURL;
	public static string curDownAssetName = string.Empty;
	// Bytes of all new bundles, of the bundles done, and of the bundle being fetched.
	public static ulong Assertlength = 0;
	public static ulong DownloadedAssertlength = 0;
	public static ulong assertLength = 0;

	// The latest server notices, kept for the notice board (ten at most).
	public static Queue<string> cNoticeCircleList = new Queue<string>();
	public static Queue<string> cNoticeTriggerList = new Queue<string>();

	private static string downloadPath_ = string.Empty;
	private static Dictionary<string, ulong> assetSizes_ = new Dictionary<string, ulong>();
	private static Dictionary<string, string> assetMd5s_ = new Dictionary<string, string>();
	private static Dictionary<string, string> localMd5s_ = new Dictionary<string, string>();

	public static bool bIsLocalLoad { get { return VersionService.IsLocalLoad; } }
	public static string HttpServerName { get { return VersionService.HttpServerName; } }
	public static string WEB_SERVER_NAME { get { return VersionService.WebServerName; } }
	public static string RushServerName { get { return VersionService.LoginServerIP; } }
	public static int RushServerPort { get { return VersionService.LoginServerPort; } }

	public static string LocalNoticeDir
	{
		get { return Path.Combine(Application.persistentDataPath, "notice"); }
	}

	/// <summary>
	/// The path of a file shipped in StreamingAssets, for WWW.
	/// </summary>
	public static string GetStreamingAssetsFile(string relativePath)
	{
		return Path.Combine(Application.streamingAssetsPath, relativePath);
	}

	#region 设备
	public static void SetLanguage()
	{
		KartOptions.Instance.DefaultLanguage = PlayerPrefs.GetString("Language", "zh_CN");
	}

	/// <summary>
	/// The country part of the language, e.g. "CN" for zh_CN.
	/// </summary>
	public static string Locale()
	{
		string[] parts = KartOptions.Instance.DefaultLanguage.Split('_');
		return parts[parts.Length - 1];
	}

	/// <summary>
	/// 1 on a phone's mobile data, 0 on Wi-Fi or cable.
	/// </summary>
	public static int IsLteService()
	{
		return !Env.IsDesktop && Application.internetReachability != NetworkReachability.NotReachable ? 1 : 0;
	}

	/// <summary>
	/// Only an iPhone has a music player that the game's music must give way to.
	/// </summary>
	public static bool IsIPodPlaying()
	{
		return false;
	}

	public static void SetStoreType()
	{
		STORE_TYPE = PlayerPrefs.GetInt("StoreType", STORE_TYPE);
	}

	/// <summary>
	/// The version of the downloaded bundles, as saved when the last check finished.
	/// </summary>
	public static void GetVersion()
	{
		sKartVersion = PlayerPrefs.GetString("KartVersion", sKartVersion);
		KartOptions.Instance.KartVersion = sKartVersion;
		KartOptions.Instance.ProgramVersion = VersionService.CurrentVersion;
	}

	public static void VersionCheckFinished()
	{
		PlayerPrefs.SetString("KartVersion", sKartVersion);
		PlayerPrefs.Save();
	}
	#endregion

	#region 资源下载
	public static void SetDownloadAssetPath()
	{
		downloadPath_ = Path.Combine(Application.persistentDataPath, "assetbundles");
		if (!Directory.Exists(downloadPath_))
		{
			Directory.CreateDirectory(downloadPath_);
		}
	}

	/// <summary>
	/// A downloaded file's text; empty when it is not there.
	/// </summary>
	public static string FileToString(string fileName)
	{
		string path = Path.Combine(downloadPath_, fileName);
		return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
	}

	private static string ServerFile(string name)
	{
		return HttpServerName + sKartVersion + "/" + name;
	}

	public static IEnumerator GetAssetList()
	{
		wwwAssetListURL = new WWW(ServerFile("assetlist.txt"));
		yield return wwwAssetListURL;
	}

	/// <summary>
	/// Reads the asset list; a checksum list is looked for next when the list names one.
	/// </summary>
	public static void SetAssetList()
	{
		assetSizes_.Clear();
		bIsCheckSum = false;
		foreach (string[] row in Rows(wwwAssetListURL.text))
		{
			if (row[0] == "checksum.txt")
			{
				bIsCheckSum = true;
				continue;
			}
			ulong size = 0;
			if (row.Length > 1)
			{
				ulong.TryParse(row[1], out size);
			}
			assetSizes_[row[0]] = size;
		}
	}

	public static IEnumerator GetCheckAssetListData()
	{
		wwwCheckAssetListURL = new WWW(ServerFile("checksum.txt"));
		yield return wwwCheckAssetListURL;
	}

	public static void SetCheckAssetList()
	{
		assetMd5s_.Clear();
		foreach (string[] row in Rows(wwwCheckAssetListURL.text))
		{
			if (row.Length > 1)
			{
				assetMd5s_[row[0]] = row[1].ToLowerInvariant();
			}
		}
	}

	/// <summary>
	/// The MD5 of every downloaded bundle; then the comparison (state 5).
	/// </summary>
	public static void SetMD5MyFile()
	{
		localMd5s_.Clear();
		using (MD5 md5 = MD5.Create())
		{
			foreach (string name in assetSizes_.Keys)
			{
				string path = Path.Combine(downloadPath_, name);
				if (File.Exists(path))
				{
					localMd5s_[name] = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(path))).Replace("-", "").ToLowerInvariant();
				}
			}
		}
		isXMLParsingDone = 5;
	}

	/// <summary>
	/// New are the bundles not downloaded yet, or whose MD5 differs from the checksum list; then
	/// the download count (state 9).
	/// </summary>
	public static void CheckNewBundle()
	{
		newAssetList.Clear();
		Assertlength = 0;
		DownloadedAssertlength = 0;
		foreach (KeyValuePair<string, ulong> asset in assetSizes_)
		{
			string local;
			bool have = localMd5s_.TryGetValue(asset.Key, out local) || File.Exists(Path.Combine(downloadPath_, asset.Key));
			string expected;
			bool changed = local != null && assetMd5s_.TryGetValue(asset.Key, out expected) && expected != local;
			if (!have || changed)
			{
				newAssetList.Add(asset.Key);
				Assertlength += asset.Value;
			}
		}
		isXMLParsingDone = 9;
	}

	/// <summary>
	/// Downloads one bundle into the download folder and takes it off the list; a failed
	/// download stays on the list and is tried again.
	/// </summary>
	public static IEnumerator DownloadAssetBundle(string assetName, List<string> list)
	{
		curDownAssetName = assetName;
		assertLength = 0;
		WWW www = new WWW(ServerFile(assetName));
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			File.WriteAllText(Path.Combine(downloadPath_, assetName), www.text);
			assertLength = (ulong)www.text.Length;
			DownloadedAssertlength += assertLength;
			list.Remove(assetName);
		}
		isDownloading = false;
	}

	private static List<string[]> Rows(string text)
	{
		List<string[]> rows = new List<string[]>();
		foreach (string line in (text ?? string.Empty).Split('\n'))
		{
			string trimmed = line.Trim();
			if (trimmed.Length > 0)
			{
				rows.Add(trimmed.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
			}
		}
		return rows;
	}
	#endregion
}
