using UnityEngine;

/// <summary>
/// What the game runs on.
/// </summary>
public static class Env
{
	/// <summary>
	/// True off the phones (the editor and desktop players), where there is no platform SDK.
	/// </summary>
	public static bool IsDesktop
	{
		get
		{
			return Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer;
		}
	}

	public static bool IsConnectedToInternet
	{
		get
		{
			return Application.internetReachability != NetworkReachability.NotReachable;
		}
	}
}
