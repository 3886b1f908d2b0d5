/*
 * Unity component that takes one-string messages and turns them into game actions: pausing or
 * resuming through Time.timeScale, storing a locale, handling back keys and foreground/background
 * changes, and forwarding store product info. Start keeps it across scene loads and sets Instance,
 * so Instance is null until Start runs.
 */
using UnityEngine;

public class NativeHelper : MonoBehaviour 
{
    protected static NativeHelper _instance;

    // android에서의 사용자가 셋팅한 언어
    static string locale = "en";

    void Awake()
    {
        Application.runInBackground = true;
    }

	public void backRush(string msg)
	{
		Time.timeScale = 1f;
	}
    /// <summary>
    /// The locale is static, so it is shared by all instances and survives scene loads; it stays
    /// "en" until a message arrives.
    /// </summary>
    public void currentLocale(string msg)
    {
        locale = msg;
    }

    public string getLocale()
    {
        return locale;
    }

    /// <summary>
    /// Pauses only in track_game; backRush sets timeScale back to 1.
    /// </summary>
    public void hideInput(string msg)
    {
        if (Application.loadedLevelName == "track_game")
        {
            Time.timeScale = 0f;
        }
    }

    public void OnKeyDown(string msg)
    {
        if (msg.Equals("MPback"))
        {
            MenuScene.currentStatus = MenuScene.MENUSCENE_STATUS.MENU_NORMAL_UPDATE;
        }
        else
        {   //기본값(게임종료)
            iOSEvent.ShowExitPopup();
        }
    }

    public void OnStart(string msg)
    {
        BackgroundNotifier.DidBecomeActive();
    }

    public void OnStop(string msg)
    {
        BackgroundNotifier.DidEnterBackground();
        if (Application.loadedLevelName == "track_game")
        {
            Time.timeScale = 0f;
        }

        if (Application.loadedLevelName == "track_multiplay")
        {
            // The stage and network state are reset before the main menu loads, so the next scene
            // starts clean.
            KartManager.Instance.parameter_.Stage = StageType.MAIN;

            RushNetworkManager.Inst.stage_ = RushNetworkController.Instance;

            //끊기는 사람입니다.
            Application.LoadLevel("track_mainmenu");
        }
    }

    public void RequestProductInfoSuccess(string receipt)
    {
        shopManager.RequestProductInfoSuccess(receipt);
    }

    void Start()
    {
        DontDestroyOnLoad(this);

        _instance = this;

        Core.EventSystem.RaiseBgSoundPlayed("main");
    }

    void Update()
    {
    }

    public void WifiBluetoothOff()
    {
        iOSEvent.Alert(AssetSysTextManager.Inst.GetText("FAILED_CONNECTION__MULTIPLAY"));
    }

    public static NativeHelper Instance
    {
        get
        {
            return _instance;
        }
    }
}
