using UnityEngine;

/// <summary>
/// The bridge to the platform SDK: account and login, store, statistics and the native pop-ups.
/// Androidsdk calls the activity through AndroidSDKInterface. On a desktop there is no SDK: the
/// login hands back this device's local account id at once, the store has no products and never
/// pays, and the native pop-ups go to the game's own message box.
/// </summary>
public static class iOSEvent
{
	public static AndroidSDKInterface Androidsdk = new AndroidSDKInterface();

	// Payment parameters the SDK fills in for showpay.
	public static string tsi_pay_url = string.Empty;
	public static string platform_idx = string.Empty;
	public static string vivo_access_key = string.Empty;
	public static string vivo_order_num = string.Empty;

	public static void initAndroidSDK()
	{
		if (!Env.IsDesktop)
		{
			platform_idx = Androidsdk.getPlatfromId();
		}
	}

	public static string getPlatformId()
	{
		return string.IsNullOrEmpty(platform_idx) ? "0" : platform_idx;
	}

	public static string GetVersionName()
	{
		return Androidsdk.getVersionName();
	}

	#region 账号
	/// <summary>
	/// Opens the platform login; the SDK answers with InitScene.loginTSIReturn(user id). On a
	/// desktop the answer is the local account id: the one saved on this device, else the
	/// device's own id.
	/// </summary>
	public static void LoginGame(int type)
	{
		if (!Env.IsDesktop)
		{
			Androidsdk.showLogin();
			return;
		}
		string uid = KartOptions.Instance.DefaultUserSN;
		if (string.IsNullOrEmpty(uid))
		{
			uid = SystemInfo.deviceUniqueIdentifier;
		}
		if (InitScene._Instance != null)
		{
			InitScene._Instance.loginTSIReturn(uid);
		}
	}

	/// <summary>
	/// A guest account has no platform user behind it; on a desktop every account is local.
	/// </summary>
	public static bool getIsVisitor()
	{
		return Env.IsDesktop || Androidsdk.IsVisitor();
	}

	/// <summary>
	/// 0 anonymous, 1 registered (TalkingData's account types).
	/// </summary>
	public static int getAccountType()
	{
		return getIsVisitor() ? 0 : 1;
	}

	public static TDGAAccount getAccount(string accountId)
	{
		return TDGAAccount.SetAccount(accountId);
	}

	public static void bindAccount()
	{
		Androidsdk.bindAccount();
	}

	public static void toUserCenter()
	{
		Androidsdk.toUserCenter();
	}
	#endregion

	#region 商店
	/// <summary>
	/// Asks the store for the prices of these products; the answer comes back through
	/// shopManager.RequestProductInfoSuccess or RequestProductInfoFail. A desktop has no store.
	/// </summary>
	public static void ProductInfo(string[] productIds)
	{
		shopManager.RequestProductInfoFail("NO_STORE");
	}

	/// <summary>
	/// Counts a purchase made with game money (statistics only).
	/// </summary>
	public static void BuyItem(string item, int count, double price)
	{
		TDGAItem.OnPurchase(item, count, price);
	}

	public static void onChargeSuccess(string orderId)
	{
		Log.Logger.Info("{0}", "charge success " + orderId);
	}
	#endregion

	#region 统计
	public static void OnBegin(string missionId)
	{
		TDGAMission.OnBegin(missionId);
	}

	public static void OnCompleted(string missionId)
	{
		TDGAMission.OnCompleted(missionId);
	}

	public static void OnFailed(string missionId, string cause)
	{
		TDGAMission.OnFailed(missionId, cause);
	}

	public static void StartPve(string level)
	{
		TDGAMission.OnBegin(level);
	}

	public static void PveCompleted(string level)
	{
		TDGAMission.OnCompleted(level);
	}

	public static void PveFailed(string level, string cause)
	{
		TDGAMission.OnFailed(level, cause);
	}

	public static void onShareToWieXin()
	{
		Androidsdk.shareToWieXin();
	}
	#endregion

	#region 原生界面
	public static void HideIndicator()
	{
		Core.EventSystem.RaiseNetLoadingHandle(false);
	}

	public static void Alert(string message)
	{
		Core.EventSystem.RaiseMessageBox(message, POPUP_MSG_TYPE.OK, 0f, null, null);
	}

	/// <summary>
	/// Asks before quitting; OK quits the game.
	/// </summary>
	public static void ShowExitPopup()
	{
		Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("EXIT_GAME"), POPUP_MSG_TYPE.YESORNO, 0f, Androidsdk.quiteGame, null);
	}

	/// <summary>
	/// Shows the notices saved in the notice folder, one message box each.
	/// </summary>
	public static void ShowAllNotice(string noticeDir)
	{
		if (!System.IO.Directory.Exists(noticeDir))
		{
			return;
		}
		foreach (string file in System.IO.Directory.GetFiles(noticeDir))
		{
			Alert(System.IO.File.ReadAllText(file));
		}
	}
	#endregion
}
