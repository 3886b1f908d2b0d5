/*
 * Shows tutorial pages on request through Core.EventSystem.ShowNewerTutorEvent and stores step
 * completion in PlayerPrefs, with one flag per user serial number and step key. The child objects
 * of this component are the pages, looked up by name. A request is rejected when tutoring is off,
 * the page is absent, or toSaveState judges the step already complete. An accepted request
 * activates the page and mask, then either clones the highlighted control so the player clicks the
 * copy, or shows an unclickable copy beside the next button. Either click saves the step and hides
 * the page; for a clickable clone, the original control's click handler also runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewerTurorMonitor : MonoBehaviour {
    static public NewerTurorMonitor instant;
    public bool needStateCheck = false;

    public GameObject btn_next;
    public UISprite backMask;
    public BoxCollider backClick;
    /// <summary>
    /// Holds each child page under its GameObject name; when names repeat, the first child
    /// registered keeps the entry.
    /// </summary>
    IDictionary<string, GameObject> pages = new Dictionary<string, GameObject>();
    GameObject pageCurrent;
    GameObject btnClone;
    GameObject btnCloneOriginal;
    GameObject copyshowObj;
    GameObject copyshowObjOriginal;
    /// <summary>
    /// Holds the highlighted control's own click handler. hideCurrentPage calls it with oldBtn
    /// after the page closes.
    /// </summary>
    UIEventListener.VoidDelegate oldonClick;
    GameObject oldBtn;
    /// <summary>
    /// Holds the numeric key of the step most recently accepted, or -1 before any step. savePoint
    /// and newTurorEndShow act on it.
    /// </summary>
    int curShowKey = -1;
    Dictionary<string, string> unNormalStateKeyDic = new Dictionary<string, string>();
    List<string> alwaysShowKeyList = new List<string>();
    /// <summary>
    /// Once this step is flagged done, toSaveState skips every key below 2000 that is not in
    /// unNormalStateOutEndKeyDic.
    /// </summary>
    string UIEndKey = "1031";
    static public bool firstEndNewerTurorFlg = false;
    /// <summary>
    /// A value of float.MaxValue means Update has no pending backClick enable to perform.
    /// </summary>
    float timeStart = float.MaxValue;

    static public bool showNewer = true;
    static string curShowState = string.Empty;
    // Use this for initialization
    void Awake()
    {
        // Fills the list with keys 1999 to 2999, 1000 to 1007 and 1016 to 1018. Keys of 2000 and
        // above are accepted by toSaveState before this list is consulted.
        for (int i = 1999; i < 3000; ++i )
        {
            alwaysShowKeyList.Add(i.ToString());
        }
        for (int i = 1000; i < 1008; ++i)
        {
            alwaysShowKeyList.Add(i.ToString());
        }
        for (int i = 1016; i < 1019; ++i)
        {
            alwaysShowKeyList.Add(i.ToString());
        }
        unNormalStateKeyDic.Add("1008", "1013");
        initunNormalStateOutEndKeyDic();

        if (backMask != null) backMask.enabled = false;
        if (backClick != null) backClick.enabled = false;

        // Deactivates every page so that only one page is shown at a time, through pageCurrent.
        int childCount = transform.childCount;
        for (int i = 0; i < childCount; ++i)
		{
            Transform t = transform.GetChild(i);
            t.gameObject.SetActive(false);
            if (!pages.ContainsKey(t.gameObject.name))
            {
                pages.Add(t.gameObject.name, t.gameObject);
            }
		}
        // The show subscription lasts from Awake to OnDestroy, so requests are handled even while
        // the component is disabled; newerTutorClear follows OnEnable/OnDisable instead.
        Core.EventSystem.ShowNewerTutorEvent += EventSystem_ShowNewerTutorEvent;
	}
    /// <summary>
    /// Saves before hiding, because savePoint writes the flag for curShowKey. The delayed
    /// newTurorEndShow then reacts only if the finished step was 1031.
    /// </summary>
    void buttonNextOnClick(GameObject go)
    {
        savePoint();
        hideCurrentPage();
        Invoke("newTurorEndShow", 0.1f);
    }
    bool checkState(string key)
    {
        return true;
    }

    /// <summary>
    /// Removes the current page, clones and masks without running the original click handler or
    /// hiding btn_next. The show handler uses it to clear the previous step before building a new
    /// one.
    /// </summary>
    void clearInfo()
    {
        if (backMask != null) backMask.enabled = false;
        if (backClick != null) backClick.enabled = false;
        if (pageCurrent != null)
        {
            pageCurrent.SetActive(false);
            pageCurrent = null;
        }
        if (btnClone != null)
        {
            Destroy(btnClone);
            UIEventListener.Get(btnClone).onPress = null;
            UIEventListener.Get(btnClone).onClick = null;
            Destroy(btnClone);
            btnClone = null;
        }
        oldonClick = null;
        if (copyshowObj != null)
        {
            Destroy(copyshowObj);
            copyshowObj = null;
        }
    }
    void closeNow()
    {
        buttonNextOnClick(null);
    }
    IEnumerator EnableCollider()
    {
        yield return new WaitForSeconds(0.05f);
    }
    bool EventSystem_ShowNewerTutorEvent(string key, GameObject[] hilights, UIEventListener.VoidDelegate onClickNext, bool iscopyShow, float hideInterval)
    {
        if (!showNewer)
        {
            return false;
        }
        if (!pages.ContainsKey(key))
        {
            return false;
        }
        // Stored before the skip checks; a skipped step restores the previous key that savePoint
        // writes.
        int intKey = int.Parse(key);
        int prevShowKey = curShowKey;
        curShowKey = intKey;
        if (needStateCheck && !checkState(key) && intKey > 2000)
        {
            curShowKey = prevShowKey;
            return false;
        }
        // A true result from toSaveState means the step counts as complete, so it is not shown
        // again.
        if (toSaveState(key))
        {
            curShowKey = prevShowKey;
            return false;
        }
        curShowState = key;
        clearInfo();
        if (backMask != null)
            backMask.enabled = true;
        if (backClick != null)
            backClick.enabled = false;

        pageCurrent = pages[key];
        pageCurrent.SetActive(true);
        // hilights needs at least one element. A null first element selects the plain next-button
        // path below.
        if (hilights[0] != null)
        {
            if (btn_next != null) btn_next.SetActive(false);
            btnClone = (GameObject)GameObject.Instantiate(hilights[0]);
            // For a clickable clone, the clone reuses the original's onPress, and its click runs
            // OnBtnCloneClick before onClickNext, in the order they are added. The original's
            // onClick is kept so hideCurrentPage can run it afterwards.
            if (!iscopyShow)
            {
                oldBtn = hilights[0];
                UIEventListener.Get(btnClone).onPress = UIEventListener.Get(hilights[0]).onPress;
                oldonClick = UIEventListener.Get(hilights[0]).onClick;
                UIEventListener.Get(btnClone).onClick += OnBtnCloneClick;
                if (onClickNext != null)
                {
                    UIEventListener.Get(btnClone).onClick += onClickNext;
                }
            }
            else
            {
                // In copy-show mode, the clone's colliders are disabled so it is display only, and
                // btn_next becomes the way to advance.
                BoxCollider[] boxs = btnClone.GetComponentsInChildren<BoxCollider>();
                foreach (BoxCollider item in boxs)
                {
                    item.enabled = false;
                }
                if (btn_next != null) btn_next.SetActive(true);
                UIEventListener.Get(btn_next).onClick = buttonNextOnClick;
                if (onClickNext != null)
                {
                    UIEventListener.Get(btn_next).onClick += onClickNext;
                }
            }
            // The clone is reparented under this monitor with unit scale at the original's world
            // position; Update keeps it following the original while it moves.
            btnCloneOriginal = hilights[0];
            btnClone.transform.parent = transform;
            btnClone.transform.localScale = Vector3.one;
            btnClone.transform.position = hilights[0].transform.position;
            if (key.Equals("1008"))
            {
                if (backMask != null)
                    backMask.enabled = false;
                if (backClick != null)
                    backClick.enabled = false;
            }
        }
        else
        {
            if (btn_next != null)
            {
                btn_next.SetActive(true);
            }
            UIEventListener.Get(btn_next).onClick = buttonNextOnClick;
            if (onClickNext != null)
            {
                UIEventListener.Get(btn_next).onClick += onClickNext;
            }
        }

        // These steps show neither mask nor next button; they finish through the clone, a timed
        // hide or closeNow.
        if (key.Equals("1032") || key.Equals("1033") || key.Equals("1034") || key.Equals("1035") || key.Equals("1036") || key.Equals("1010"))
        {
            if (backMask != null)
                backMask.enabled = false;
            if (backClick != null)
                backClick.enabled = false;

            btn_next.SetActive(false);
        }
        // A second highlight is shown only as an unclickable copy, through lightShowOne.
        if (hilights.Length > 1 && hilights[1] != null)
        {
            lightShowOne(hilights[1]);
        }
        // Starts the 0.2 s countdown that Update uses before enabling backClick.
        timeStart = Time.realtimeSinceStartup;
        // Clearing oldonClick keeps a timed hide from firing the original's click. For example,
        // hideInterval 2 hides the page after 2 s if it is still current, while 0.05 schedules
        // nothing.
        if (hideInterval >= 0.1f)
        {
            oldonClick = null;
            StartCoroutine(hideCurrentPageLater(hideInterval, pageCurrent));
        }
        return true;
    }
    static public string getCurShowState()
    {
        return curShowState;
    }
    static public Dictionary<string, string> unNormalStateOutEndKeyDic = new Dictionary<string, string>();

    /// <summary>
    /// Reads the unsuffixed per-user key, returning 1001 when nothing is stored.
    /// </summary>
    static public int getCurState()
    {
        return PlayerPrefs.GetInt("NewerTutorNum" + KartOptions.Instance.DefaultUserSN, 1001);
    }

    /// <summary>
    /// A stored nonzero value means done; a key that was never written reads 0 and is reported as
    /// not done.
    /// </summary>
    static public bool getStateDone(string key)
    {
        if (0 == PlayerPrefs.GetInt("NewerTutorNum" + KartOptions.Instance.DefaultUserSN + key, 0))
        {
            return false;
        }
        return true;
    }

    public bool havePage(string key)
    {
        if (!pages.ContainsKey(key))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Closes the current step: it turns the masks off, removes the page and clones, runs the saved
    /// original click with oldBtn, and hides btn_next.
    /// </summary>
    void hideCurrentPage()
    {
        if (backMask != null)
            backMask.enabled = false;
        if (backClick != null)
            backClick.enabled = false;
        if (pageCurrent != null)
        {
            pageCurrent.SetActive(false);
            pageCurrent = null;
        }
        if (btnClone != null)
        {
            UIEventListener.Get(btnClone).onPress = null;
            UIEventListener.Get(btnClone).onClick = null;
            Destroy(btnClone);
            btnClone = null;
        }
        if (copyshowObj != null)
        {
            Destroy(copyshowObj);
            copyshowObj = null;
        }
        if (oldonClick != null)
        {
            oldonClick(oldBtn);
        }
        oldonClick = null;
        if (btn_next != null) btn_next.SetActive(false);
    }
    /// <summary>
    /// The page is hidden only if it is still current, so a step that replaced it in the meantime
    /// is left alone.
    /// </summary>
    IEnumerator hideCurrentPageLater(float seconds, GameObject pageHide)
    {
        yield return new WaitForSeconds(seconds);
        if (pageHide == pageCurrent)
        {
            hideCurrentPage();
        }
    }
    /// <summary>
    /// Maps each step to the step whose completion ends its group: 1025–1029 to 1029, 1008–1014 to
    /// 1012, 1019–1022 and 1024 to 1021, and 1032–1036 to themselves. ContainsKey guards let Awake
    /// and toSaveStateDone call it repeatedly.
    /// </summary>
    static public void initunNormalStateOutEndKeyDic()
    {
        for (int i = 1025; i < 1030; ++i)
        {
            if (!unNormalStateOutEndKeyDic.ContainsKey(i.ToString()))
            {
                unNormalStateOutEndKeyDic.Add(i.ToString(), "1029");
            }
        }
        for (int i = 1008; i < 1015; ++i)
        {
            if (!unNormalStateOutEndKeyDic.ContainsKey(i.ToString()))
            {
                unNormalStateOutEndKeyDic.Add(i.ToString(), "1012");
            }
        }
        for (int i = 1019; i < 1023; ++i)
        {
            if (!unNormalStateOutEndKeyDic.ContainsKey(i.ToString()))
            {
                unNormalStateOutEndKeyDic.Add(i.ToString(), "1021");
            }
        }
        if (!unNormalStateOutEndKeyDic.ContainsKey("1024"))
        {
            unNormalStateOutEndKeyDic.Add("1024", "1021");
        }
        if (!unNormalStateOutEndKeyDic.ContainsKey("1032"))
        {
            unNormalStateOutEndKeyDic.Add("1032", "1032");
        }
        if (!unNormalStateOutEndKeyDic.ContainsKey("1033"))
        {
            unNormalStateOutEndKeyDic.Add("1033", "1033");
        }
        if (!unNormalStateOutEndKeyDic.ContainsKey("1034"))
        {
            unNormalStateOutEndKeyDic.Add("1034", "1034");
        }
        if (!unNormalStateOutEndKeyDic.ContainsKey("1035"))
        {
            unNormalStateOutEndKeyDic.Add("1035", "1035");
        }
        if (!unNormalStateOutEndKeyDic.ContainsKey("1036"))
        {
            unNormalStateOutEndKeyDic.Add("1036", "1036");
        }
    }
    /// <summary>
    /// When the target carries a SystemPopup, its pveBtnGroupParentObj is copied instead. The
    /// copy's colliders are disabled so clicks cannot reach it.
    /// </summary>
    void lightShowOne(GameObject parent)
    {
        GameObject parentObj = parent;
        if (parent.GetComponent<SystemPopup>() != null)
        {
            parentObj = parent.GetComponent<SystemPopup>().pveBtnGroupParentObj;
            copyshowObj = (GameObject)GameObject.Instantiate(parentObj);
        }
        else
        {
            copyshowObj = GameObject.Instantiate(parentObj) as GameObject;
        }
        copyshowObjOriginal = parentObj;
        copyshowObj.transform.parent = transform;
        copyshowObj.transform.localScale = Vector3.one;
        copyshowObj.transform.position = parentObj.transform.position;
        BoxCollider[] boxs = copyshowObj.GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider item in boxs)
        {
            item.enabled = false;
        }
    }
    void newTurorEndShow()
    {
        if (curShowKey == 1031)
        {
            Core.EventSystem.RaiseShowMask(true);
            Core.EventSystem.RaiseWindowVisible(UISTATE.ACTIVITY, true);
        }
    }
    void OnBtnCloneClick(GameObject obj)
    {
        savePoint();
        hideCurrentPage();
    }
    void OnDestroy()
    {
        Core.EventSystem.ShowNewerTutorEvent -= EventSystem_ShowNewerTutorEvent;
    }
    void OnDisable()
    {
        Core.EventSystem.newerTutorClear -= clearInfo;
    }
    void OnEnable()
    {
        Core.EventSystem.newerTutorClear += clearInfo;
    }
    /// <summary>
    /// The flag key is the prefix, user serial number and step key joined as text, with 1 meaning
    /// done.
    /// </summary>
    void savePoint()
    {
        PlayerPrefs.SetInt("NewerTutorNum" + KartOptions.Instance.DefaultUserSN + curShowKey, 1);
    }
    void Start()
    {
        // instant stays null until Start has run.
        instant = this;
    }
    /// <summary>
    /// Marks each mapped step done once its end step is done; for example, a done 1012 marks 1008
    /// through 1014. If initunNormalStateOutEndKeyDic has not run yet, the dictionary is empty and
    /// nothing is written.
    /// </summary>
    static public void toSaveAllStateDone()
    {
        List<string> keys = new List<string>();
        keys.AddRange(unNormalStateOutEndKeyDic.Keys);
        for (int i = 0; i < unNormalStateOutEndKeyDic.Count; ++i)
        {
            string key = keys[i];
            if (getStateDone(unNormalStateOutEndKeyDic[key]))
            {
                PlayerPrefs.SetInt("NewerTutorNum" + KartOptions.Instance.DefaultUserSN + key, 1);
            }
        }
    }

    /// <summary>
    /// Key 1500, not mapped and not in the list, is skipped only if its own flag is set or 1031 is
    /// done. Key 2500 is never skipped. A mapped key such as 1010 is skipped only when both 1012
    /// and 1010 are done.
    /// </summary>
    bool toSaveState(string key)
    {
        int intKey = int.Parse(key);
        curShowKey = intKey;
        int toSavestate = PlayerPrefs.GetInt("NewerTutorNum" + KartOptions.Instance.DefaultUserSN + key, 0);
        if (intKey >= 2000)
        {
            return false;
        }
        if (unNormalStateOutEndKeyDic.ContainsKey(key))
        {
            return getStateDone(unNormalStateOutEndKeyDic[key]) && getStateDone(key);
        }
        else if (getStateDone(UIEndKey))
        {
            return true;
        }
        else if (alwaysShowKeyList.Contains(key))
        {
            // This branch is reached only when UIEndKey is not done, so it returns false and these
            // keys are shown.
            return getStateDone(UIEndKey) && intKey < 2000;
        }
        else if (unNormalStateKeyDic.ContainsKey(key))
        {
            return getStateDone(unNormalStateKeyDic[key]) && getStateDone(key);
        }
        else
        {
            return toSavestate > 0;
        }
    }

    /// <summary>
    /// Re-running the initialisation ensures toSaveAllStateDone sees the mapping even before any
    /// monitor has woken.
    /// </summary>
    static public void toSaveStateDone(string key)
    {
        PlayerPrefs.SetInt("NewerTutorNum" + KartOptions.Instance.DefaultUserSN + key, 1);
        initunNormalStateOutEndKeyDic();
    }

    // Update is called once per frame
    void Update()
    {
        // Enables backClick once, 0.2 s after a step is shown and only for keys up to 2000.
        // Resetting timeStart stops it from firing again until the next show.
        if (backClick != null && backClick.enabled == false && Time.realtimeSinceStartup > timeStart + 0.2f && curShowKey <= 2000)
        {
            backClick.enabled = true;
            timeStart = float.MaxValue;
        }
        if (btnClone != null && btnCloneOriginal != null)
        {
            btnClone.transform.position = btnCloneOriginal.transform.position;
        }
        if (copyshowObj != null && copyshowObjOriginal != null)
        {
            copyshowObj.transform.position = copyshowObjOriginal.transform.position;
        }
    }
}
