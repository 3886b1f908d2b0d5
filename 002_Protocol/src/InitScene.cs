/*
 * Drives the startup scene through version checking, asset-bundle checking and downloading, and
 * then the hand-off to the next scene. Start calls BeforeGoOn, which reads the local
 * ver_config.xml, then the remote version file, and CheckAndGoOn sets isVersionOK. Update sees
 * that flag and calls Init once. Init starts StartGame, which runs either the local path or the
 * remote state machine driven by iOSUtil.isXMLParsingDone. Both paths end in checkingComplete,
 * which sets isfinish so that GoOn can change scene. curState selects what Update draws on the
 * loading label and slider.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Protocol;
using DataCenter;

public class InitScene : MonoBehaviour
{
	public UILabel PushMe;
	public UILabel labelTex;
	public  UILabel labelloading;
	public UILabel labelcheck;
	/// <summary>
	/// Set only when the remote check found bundles to download. checkingComplete clears
	/// iOSUtil.isDownloadingAsset only if this is true.
	/// </summary>
	bool moved = false;
	/// <summary>
	/// The three strings below hold label texts captured in Awake. Update overwrites
	/// labelloading.text every frame, so the originals must be saved first.
	/// </summary>
	string loadingString = string.Empty;
	string clickString = string.Empty;
    string checkString = string.Empty;

    public UITexture background;
    public Texture2D checking;
    public Texture2D click;
    public Texture2D update;
    public UILabel version_name;
    /// <summary>
    /// Static flag set by loginTSIReturn. Once it is true, showLoginPanel stops calling
    /// iOSEvent.LoginGame.
    /// </summary>
    public static bool isCanToNext = false;

    public GameObject loginBtn;
    public WebView webview;
    public GameObject loadingSlider;
    public UILabel labelloadingInfo;
    public GameObject DownLoadBoxPanelObj;

    /// <summary>
    /// Failure counts kept by cheackIsTureDown, keyed by the state index to retry: 0 for the asset
    /// list and 3 for the checksum list.
    /// </summary>
    Dictionary<int, int> saveDownIndexDic = new Dictionary<int, int>();

    bool isUpdateRequired = false;

	bool bVisibleText = false;
	
	//是否正在切换场景。
	bool InChangeScene = false;
    bool isfinish = false;

	//某些操作的间隔时间
	float clickdelay = 0;
	
	//标记是否正在检查版本
	bool isVersionChecking = false;
	//标记是否通过版本检查
	bool isVersionOK = false;
	
	//标记游戏流程是否已经启动
	bool isStarted = false;
	
	// downloadpanel 变量
	private int allLoadbagNum = 0;
	/// <summary>
	/// Bundles already finished, computed in state 11 as the total minus those still queued.
	/// </summary>
	private int curNum = 0;
	
	private float LoadingBarLengh = 0;
	
	//控制文字显示状态
	public int curState = 0;
	
	/// <summary>
	/// Dot animation: every timepointcut seconds, one dot is appended to cutPoint. When it reaches
	/// six dots it resets to one, so the label cycles through one to five dots.
	/// </summary>
	private float timepointcut = 1;
	private float usecuttime = 0;
	private string cutPoint = ".";
	
	static public System.Threading.Timer timer;

    public GameObject textureLoading = null;
    public void HideTexture()
    {
        textureLoading.SetActive(false);
    }
    static public WWW statusFile = null;
    static public InitScene _Instance = null;

    /// <summary>
    /// Sets the static instance and starts the Android SDK. It also saves the label texts before
    /// Update can replace labelloading.text.
    /// </summary>
    void Awake()
    {
        _Instance = this;

        iOSEvent.initAndroidSDK();

        loadingString = labelloading.text;
        clickString = labelTex.text;
        checkString = labelcheck.text;
    }

    private IEnumerator checke() {
        while (!ResourceLoader.Instance.IsExistAsset("MsgTips","strings")) {
            yield return 1;
        }
    }
    #region 初始化
    // 检查版本、资源信息
    public void BeforeGoOn() {
        // Raised before the coroutine starts so that OnClickBack ignores taps while checks are in
        // flight.
        isVersionChecking = true;

        StartCoroutine(LoadVersionLocalFile());
    }
    #region 检查版本
    private IEnumerator LoadVersionFile()
    {
        // The random uint query value makes each request URL differ, so any cache in between
        // returns a fresh copy of the version file.
        using (WWW www = new WWW(VersionService.VersionFileUrl + "?tag=" + (uint)UnityEngine.Random.Range(0f, uint.MaxValue)))
        {
            yield return www;

            // Both flags are cleared on failure, so the next background tap goes through
            // OnClickBack into BeforeGoOn and repeats the whole check.
            if (!string.IsNullOrEmpty(www.error)) {
                Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("LT_CANNOT_CONNECT_SERVER"), POPUP_MSG_TYPE.OK, 0, null, null);
                isVersionChecking = false;
                isVersionOK = false;
            } else {
                // 解析 XML 文件
                VersionService.ResetVersionInfo(www.text);

                CheckAndGoOn();
            }
        }
    }
    /// <summary>
    /// Three outcomes. If validation fails, an error box is shown and both flags stay as they are.
    /// If the versions differ and the upgrade is forced, a box is shown whose OK callback is
    /// GoingToUpgradeUrl. In every other case the version is accepted.
    /// </summary>
    void CheckAndGoOn()
    {
        string rslt;
        if (!VersionService.Validate(out rslt)) {
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("LT_VERSION_ERROR") + "\n" + rslt, POPUP_MSG_TYPE.OK, 0, null, null);
        } else if (!VersionService.CurrentVersion.Equals(VersionService.UpgradeVersion)) {
            if (VersionService.UpgradeForced) {
                Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("LT_NEW_VERSION") + "\n" + rslt, POPUP_MSG_TYPE.OK, 0, GoingToUpgradeUrl, null);
            } else {
                isVersionOK = true;
                isVersionChecking = false;
            }
        } else {
            isVersionOK = true;
            isVersionChecking = false;
        }
    }
    /// <summary>
    /// OK callback for the forced-upgrade box: clears the checking flag, then quits the game
    /// through the Android SDK.
    /// </summary>
    void GoingToUpgradeUrl()
    {
        isVersionChecking = false;
        iOSEvent.Androidsdk.quiteGame();
    }
    #endregion
    #region 外部文本资源
	private IEnumerator LoadVersionLocalFile()
	{
        iOSUtil.SetDownloadAssetPath();
		yield return new WaitForSeconds(0.5f);
		string filePath = Path.Combine(Application.streamingAssetsPath, "ver_config.xml");
		using (WWW www = new WWW(filePath))
		{
			yield return www;
			if (!string.IsNullOrEmpty(www.error)) {
                Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("LT_PACKET_ERROR"), POPUP_MSG_TYPE.OK, 0, null, null);
                isVersionChecking = false;
				isVersionOK = false;
			} else {
                // 解析 XML 文件
                VersionService.InitVersionInfo(www.text);

                // The standalone flag from the local config is passed to the SDK before the remote
                // check begins.
                iOSEvent.Androidsdk.SetStandAlone(VersionService.IsStandAlone);
				LoadVersionLocalFileYes();
			}
		}
	}
	private void LoadVersionLocalFileYes()
	{
		StartCoroutine(LoadVersionFile());
	} 
    #endregion
    #endregion
    // 启动
    void Start()
    {
        curState = 0;
        DownLoadBoxPanelObj.SetActive(false);
        loadingSlider.SetActive(false);

        // The background tap is the only input on this screen. It retries a failed check or
        // reopens the server chooser.
        UIEventListener.Get(background.gameObject).onClick = OnClickBack;

        BeforeGoOn();

        GUIManager.setFixedScreenDPI(PlayerPrefs.GetInt("exFixedScreenDPIstate", 1));
    }
    /// <summary>
    /// Ignored while checking. If the version has not passed, the check restarts. Otherwise the
    /// server chooser opens again, but only once the flow has started and no bundle is downloading.
    /// </summary>
    void OnClickBack(GameObject obj)
    {
        if (isVersionChecking) return;

        if (!isVersionOK) {
            BeforeGoOn();

            return;
        }

        if (isStarted && !iOSUtil.isDownloadingAsset) {
            Core.EventSystem.RaiseWindowVisible(UISTATE.CHOOSESEVER, true);
        }
    }
    /// <summary>
    /// Yields one frame between the connectivity step and the XML step.
    /// </summary>
    IEnumerator StartGame()
    {
        this.checkingInternet();

        yield return null;

        this.checkingXml();
    }
    void checkingInternet()
    {
        return;
    }
    void closeLoadingLabel()
    {
    }
    /// <summary>
    /// The local path jumps straight to curState 3, the click prompt. The remote path keeps the
    /// checking text until state 9 switches it.
    /// </summary>
    void checkingXml()
    {
        if (iOSUtil.bIsLocalLoad) {
            curState = 3;
            StartCoroutine(checkingXmlLocal());
        } else {
            StartCoroutine(checkingXmlRemote());
        }
    }
    IEnumerator checkingXmlLocal()
    {
        TextManager.Instance.Initialize();
        yield return StartCoroutine(checkingComplete());
    }
    /// <summary>
    /// Steps the state stored in iOSUtil.isXMLParsingDone once per frame until state 11 finds the
    /// download list empty. iOSUtil.isDownloadingAsset is set for the duration, which blocks
    /// OnClickBack from reopening the server chooser.
    /// </summary>
    IEnumerator checkingXmlRemote()
    {
        bool isNeedChecking = true;
        iOSUtil.isDownloadingAsset = true;
        while (isNeedChecking) {
            switch (iOSUtil.isXMLParsingDone) {
                case 0:
                    // 取得绝对文件列表
                    if (ResourceLoader.loaderType == ResourceLoader.LoaderType.Prefab || KartJava.Instance.skipCheck) {
                        iOSUtil.isXMLParsingDone = 11;
                    } else {
                        StartCoroutine(iOSUtil.GetAssetList());
                        iOSUtil.isXMLParsingDone = 2;
                    }
                    break;
                case 2:
                    // Advances only when the request has finished and cheackIsTureDown accepts it.
                    // A rejected result resets the state to 0 for a retry.
                    if (iOSUtil.wwwAssetListURL.isDone && cheackIsTureDown(iOSUtil.wwwAssetListURL, 0)) {
                        // 追加在本地修改过的 bundle
                        iOSUtil.SetAssetList();
                        iOSUtil.isXMLParsingDone = 3;
                    }
                    break;
                case 3:
                    //搜索checksum是否存在
                    if (!iOSUtil.bIsCheckSum) {
                        iOSUtil.isXMLParsingDone = 9;
                    } else {
                        StartCoroutine(iOSUtil.GetCheckAssetListData());
                        iOSUtil.isXMLParsingDone = 4;
                    }
                    break;
                case 4:
                    if(iOSUtil.wwwCheckAssetListURL.isDone && cheackIsTureDown(iOSUtil.wwwCheckAssetListURL, 3))
                    {
                        iOSUtil.SetCheckAssetList();

                        iOSUtil.SetMD5MyFile();
                    }
                    break;
                case 5:
                    iOSUtil.CheckNewBundle();
                    break;
                case 9:
                    //下载数据显示
                    checkingVersion();

                    // Both branches move to state 11 and progress display. Only a non-empty list
                    // records the total and sets moved.
                    if (iOSUtil.newAssetList.Count <= 0) {
                        iOSUtil.isXMLParsingDone = 11;

                        curState = 2;
                    } else {
                        iOSUtil.isXMLParsingDone = 11;
                        allLoadbagNum = iOSUtil.newAssetList.Count;
                        moved = true;
                        curState = 2;
                    }	
                    break;
                case 10:
                    if (!DownLoadBoxPanelObj.activeSelf) {
                        DownLoadBoxPanelObj.SetActive(true);
                    }
                    break;
                case 11:
                    // Downloads run one at a time, guarded by iOSUtil.isDownloading, and each
                    // starts with the first queued name. Example: with 5 bundles in total and 3
                    // still queued, curNum becomes 2.
                    if (iOSUtil.newAssetList.Count <= 0) {
                        isNeedChecking = false;
                        StartCoroutine(checkingComplete());
                    } else {
                        float hasdown = iOSUtil.DownloadedAssertlength;
                        if (!iOSUtil.isDownloading) {
                            iOSUtil.isDownloading = true;
                            string assetName = iOSUtil.newAssetList[0];
                            curNum = allLoadbagNum - iOSUtil.newAssetList.Count;
                            StartCoroutine(iOSUtil.DownloadAssetBundle(assetName, iOSUtil.newAssetList));
                        }
                    }
                    break;
            }

            yield return null;
        }
    }
    /// <summary>
    /// Returns true when the request is still running or finished without an error. The first error
    /// for an index stores a count of 1 and sets the state back to that index to repeat the
    /// request. A later error for the same index gives up: the queue is cleared and the state moves
    /// to 11. It returns false in every error case.
    /// </summary>
    bool cheackIsTureDown(WWW downW, int exIndex) {
        if (!downW.isDone || string.IsNullOrEmpty(downW.error)) {
            return true;
        }

        //判断cdn有可能是传出错误（半成品文件）
        if (saveDownIndexDic.ContainsKey(exIndex)) {
            if (saveDownIndexDic[exIndex] >= 1) {
                iOSUtil.newAssetList.Clear();
                iOSUtil.isXMLParsingDone = 11;

                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    string vername = iOSEvent.GetVersionName();
                    // The default value guarantees a mismatch when no version has been stored yet,
                    // so the first run attempts the copy.
                    string oldVername = PlayerPrefs.GetString("Version", "__BAD_VERSION__");
                    string path1 = Application.temporaryCachePath + "/assetbundles/iphone/";
                    if (!oldVername.Equals(vername))
                    {
                        try
                        {
                            // 相对路径
                            string path = Application.dataPath + "/../assetbundles/iphone/";
                            if (!Directory.Exists(path1))
                            {
                                Directory.CreateDirectory(path1);
                            }
                            DirectoryInfo dir = new DirectoryInfo(path);
                            if (dir.Exists)
                            {
                                FileInfo[] files = dir.GetFiles();
                                foreach (FileInfo file in files)
                                {
                                    // If any copy throws, the stored version is not saved. The
                                    // catch swallows the error, so the copy is tried again on a
                                    // later failure.
                                    file.CopyTo(path1 + file.Name);
                                }
                                PlayerPrefs.SetString("Version", vername);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            else {
                saveDownIndexDic[exIndex] = saveDownIndexDic[exIndex] + 1;
                iOSUtil.isXMLParsingDone = exIndex;
            }
        }
        else {
            saveDownIndexDic.Add(exIndex, 1);
            iOSUtil.isXMLParsingDone = exIndex;
        }

        return false;
    }
     void checkingVersion()
    {
        float lastVersion = Convert.ToSingle(iOSUtil.sKartVersion);
        float thisVersion = KartOptions.Instance.KartVersion.Length > 0 ? Convert.ToSingle(KartOptions.Instance.KartVersion) : 1.0f;
        if (iOSUtil.newAssetList.Count > 0)
        {
            // Integer division by 1048576 gives whole mebibytes, with a minimum of 1. Example:
            // 500000 bytes gives 0, which is raised to 1.
            ulong asertCount = (iOSUtil.Assertlength / 1048576);
            if (asertCount <= 0)
            {
                asertCount = 1;
            }

            string content = string.Format(AssetSysTextManager.Inst.GetText("INIT_ASSETBUNDLE_DOWNLOAD"), asertCount);
        }
    }
	
	//显示进度条
	void Update()
	{
        // Init runs once, on the first frame after the version passes, and isStarted blocks any
        // repeat.
        if (!isStarted && isVersionOK) {
            // config 没有问题即可开始游戏
            Init();

            isStarted = true;
        }

        if (curState == 0)
        {
            labelloading.text = checkString + cutPoint;
            loadingSlider.SetActive(false);
        }
        else if (curState == 1)
        {
            labelloading.text = checkString + cutPoint;

            loadingSlider.SetActive(false);
        }
        else if (curState == 2)
        {
            // Guards against division by zero, because DownloadedAssertlength is the divisor.
            // Example: assertLength 30 and DownloadedAssertlength 60 give 50%. The displayed value
            // is capped at 99 so the bar never shows complete while a download runs.
            if (iOSUtil.DownloadedAssertlength != 0)
            {
                float curValue = ((float)iOSUtil.assertLength / iOSUtil.DownloadedAssertlength) * 100f;
                if (curValue >= 99) {
                    curValue = 99;
                }
                labelloading.text = this.loadingString + "  (" + this.curNum + "/" + this.allLoadbagNum + ")";
                labelloadingInfo.text = iOSUtil.curDownAssetName + "... " + ((int)(curValue)).ToString() + "%";
                loadingSlider.GetComponent<UISlider>().value = curValue / 100f;
                loadingSlider.SetActive(true);
            }
        }
        else if (curState == 3)
        {
            labelloading.text = this.clickString;
            // The tween is added only once. It then pulses the label's alpha between 1 and 0.5
            // every 1.2 seconds.
            if (labelloading.gameObject.GetComponent<TweenAlpha>() == null)
            {
                TweenAlpha ta = labelloading.gameObject.AddComponent<TweenAlpha>();
                ta.from = 1;
                ta.to = 0.5f;
                ta.style = UITweener.Style.PingPong;
                ta.duration = 1.2f;
            }

            loadingSlider.SetActive(false);
        }

		//倒计时
		clickdelay = clickdelay - Time.deltaTime;
		
		this.usecuttime += Time.deltaTime;
		if (this.usecuttime >= this.timepointcut)
		{
			this.usecuttime = 0;
			this.cutPoint += ".";
			if (this.cutPoint.Equals("......"))
			{
				this.cutPoint = ".";
			}
		}
		
	}
    /// <summary>
    /// Ends both check paths. It sets curState to 3, opens the server chooser and sets isfinish,
    /// the flag that GoOn requires.
    /// </summary>
    IEnumerator checkingComplete()
	{
		if(this.moved)
			iOSUtil.isDownloadingAsset = false;
        
		curState = 3;

        Core.EventSystem.RaiseWindowVisible(UISTATE.CHOOSESEVER, true);
		PushMe.text = string.Empty;
        isfinish = true;
       

        yield return null;
	}
    #region 简化和进入游戏
    /// <summary>
    /// Sets up language, store type and version, shows the version name, starts the check flow and
    /// subscribes to status changes.
    /// </summary>
    void Init() {
        Application.runInBackground = true;
        
        if (KartOptions.Instance.IsFirstRun()) {
        }
        iOSUtil.SetLanguage();
        iOSUtil.SetStoreType();

        iOSUtil.GetVersion();
        
        this.version_name.text = "ver:" + iOSEvent.GetVersionName();
        
        StartCoroutine(StartGame());
        
        // 游戏过程中发生状态变更的应对
        Core.EventSystem.ChangeStatus += ChangeStatus;
    }
    void ChangeStatus() {
    }
    /// <summary>
    /// Stores the platform user id, marks first login, sets the store type to 1 and then calls
    /// GoOn. GoOn does nothing until isfinish is set.
    /// </summary>
    public void loginTSIReturn(string platformUserId) {
        KartOptions.Instance.DefaultUserSN = platformUserId;
        KartOptions.Instance.firstlogin = true;
        
        iOSUtil.STORE_TYPE = 1;
        
        isCanToNext = true;
        GoOn();
    }
    /// <summary>
    /// Debounced to one action per 2 seconds through clickdelay. It also hides the web view.
    /// </summary>
    public void showLoginPanel() {
        if (clickdelay<=0) {
            if (!isCanToNext) {
                iOSEvent.LoginGame(99);
            }
            webview.gameObject.SetActive(false);
            clickdelay = 2.0f;
        }
    }
    /// <summary>
    /// Sends a client message with parameters 0 and 89 whenever Current_Oil is not 5.
    /// </summary>
    public void LoopGetOil(object state)
    {
        if (KartOptions.Instance.Current_Oil!=5)
        {
            MonoBehaviourMessage2Param<Int32, Int32> message = (MonoBehaviourMessage2Param<Int32, Int32>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.RUSHCLIENT_MESSAGE);
            message.Initialize(0, 89);
            MonoBehaviourExCenter.Instance.SendMessage(0,1024,message);
        }
    }
    #endregion

    // 切换场景
    public void GoOn()
	{
        // Runs once: InChangeScene blocks repeats. Disabling the background collider and the web
        // view stops further taps before the scene load starts.
        if (isfinish && !InChangeScene) {
			background.gameObject.GetComponent<BoxCollider>().enabled = false;
            webview.SetVisibility(false);
            webview.canOpen = false;
            InChangeScene = true;
            Core.EventSystem.RaiseLoadingOverrideVisible(true);
            Logic_Manager.Instance.ChangScene("track_init", "track_resource_load");
		}
	}
	void OnDestroy()
	{
		// Releases the texture registered under the name "bg" when the scene object is destroyed.
		ManualRelease.Instance.Release("bg", DeleteType.TEXTURE);
        
	}

    /// <summary>
    /// 获取服务器文件
    /// </summary>
    /// <returns></returns>
    IEnumerator ReadIn()
    {
        // The request is kept in the static statusFile, so other code can read the server
        // definition after it completes. The URL is built from the server name plus the version
        // folder.
        statusFile = new WWW(iOSUtil.HttpServerName + iOSUtil.sKartVersion + "/ServerDefinition.xml");
        yield return statusFile;
        yield break;
    }
}
