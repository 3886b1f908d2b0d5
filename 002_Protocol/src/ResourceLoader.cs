using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the game's assets by bundle and name. With LoaderType.Prefab (the assets ship with the
/// client) a bundle is the folder Resources/&lt;bundle&gt;/ and needs no loading: a request is
/// done at once. Loaded assets are kept until released.
/// </summary>
public class ResourceLoader
{
	public enum LoaderType
	{
		Prefab,
		AssetBundle
	}

	public static LoaderType loaderType = LoaderType.Prefab;

	// Set when the account login succeeded.
	public static bool loginOK = false;

	private static ResourceLoader instance_;

	// Bundles asked for and not loaded yet; only downloaded bundles (AssetBundle) wait here.
	private HashSet<string> pending_ = new HashSet<string>();
	private Dictionary<string, Object> assets_ = new Dictionary<string, Object>();

	public static ResourceLoader Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new ResourceLoader();
			}
			return instance_;
		}
	}

	/// <summary>
	/// Asks for a bundle; IsDone turns true once every bundle asked for is loaded. A shipped
	/// bundle (Prefab) is loaded as soon as it is asked for.
	/// </summary>
	public void RequestAssetBundle(string bundle, bool async)
	{
		if (loaderType != LoaderType.Prefab)
		{
			pending_.Add(bundle);
		}
	}

	public bool IsDone()
	{
		return pending_.Count == 0;
	}

	public void CancelRequests()
	{
		pending_.Clear();
	}

	/// <summary>
	/// The asset, or null when the bundle has none of that name.
	/// </summary>
	public Object GetAsset(string bundle, string name)
	{
		string path = bundle + "/" + name;
		Object asset;
		if (!assets_.TryGetValue(path, out asset) || asset == null)
		{
			asset = Resources.Load(path);
			if (asset != null)
			{
				assets_[path] = asset;
			}
		}
		return asset;
	}

	public T GetAsset<T>(string bundle, string name) where T : Object
	{
		return GetAsset(bundle, name) as T;
	}

	public bool IsExistAsset(string bundle, string name)
	{
		return GetAsset(bundle, name) != null;
	}

	/// <summary>
	/// Forgets the loaded assets of this name, in any bundle.
	/// </summary>
	public void Release(string name)
	{
		List<string> paths = new List<string>();
		foreach (string path in assets_.Keys)
		{
			if (path.EndsWith("/" + name))
			{
				paths.Add(path);
			}
		}
		foreach (string path in paths)
		{
			assets_.Remove(path);
		}
	}
}
