/*
 * Runs the login-time server picker. Start shows VersionService's notice first if there is one;
 * otherwise, or after the notice's OK button, init builds the division list and preselects the
 * division saved in PlayerPrefs. The list's OK button hides the list and shows loginInGameObj.
 * Clicking that runs OkOnClick, which saves the chosen idx, switches VersionService to it, copies
 * its gateway settings to LoginManager and hides the window. The static instance points to the
 * live panel.
 */
using SelriRex;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChooseSeverPanel : MonoBehaviour
{
	public static ChooseSeverPanel instance;

	public Transform itemparent;

	public GameObject severItemObj;

	public GameObject okbtn;

	public GameObject arrowup;

	public GameObject arrowdown;

	public GameObject Sever_Obj;

	public GameObject Sever_title;

	public GameObject Notice_okbtn;

	public GameObject Notice_Obj;

	public GameObject Notice_lb;

	public GameObject Notice_titie;

	[SerializeField]
	private UIScrollView leftScrollview;

	private int curChooseIdx;

	public GameObject[] bg;

	public GameObject loginInGameObj;

	public GameObject resignPanel;

	public GameObject loginPanel;

	private List<GameObject> itemList = new List<GameObject>();

	private void Awake()
	{
		ChooseSeverPanel.instance = this;
	}

	/// <summary>
	/// Builds one row per division, each 80 units below the last, reading divisions by 1-based
	/// number. A row whose idx equals the saved "userDivisionIdx" (default -1) is marked last used
	/// and selected; if none matches, curChooseIdx stays 0.
	/// </summary>
	private void init()
	{
		this.curChooseIdx = 0;
		int divisionCount = VersionService.getDivisionCount();
		for (int i = 0; i < divisionCount; i++)
		{
			GameObject row = UnityEngine.Object.Instantiate(this.severItemObj) as GameObject;
			row.SetActive(true);
			row.transform.parent = this.itemparent;
			row.transform.localPosition = new Vector3(0f, -80 * i, 0f);
			row.transform.localScale = Vector3.one;
			Dictionary<string, string> divisionDic = VersionService.getDivisionDic(i + 1);
			UIEventListener.Get(row).onClick = new UIEventListener.VoidDelegate(this.itemOnClick);
			int savedIdx = PlayerPrefs.GetInt("userDivisionIdx", -1);
			int divisionIdx = int.Parse(divisionDic["idx"]);
			bool lasetUseflg = false;
			if (divisionIdx == savedIdx)
			{
				lasetUseflg = true;
			}
			row.GetComponent<ChooseSeverItem>().initme(divisionDic["idx"], divisionDic["type"], divisionDic["name"], (i + 1).ToString(), lasetUseflg);
			this.itemList.Add(row);
			if (lasetUseflg)
			{
				this.curChooseIdx = divisionIdx;
				this.itemOnClick(row);
			}
		}
		if (this.curChooseIdx == -1 && this.itemList.Count > 1)
		{
			ChooseSeverItem component = this.itemList[this.itemList.Count - 1].GetComponent<ChooseSeverItem>();
			this.curChooseIdx = component.myidx;
			this.itemOnClick(this.itemList[this.itemList.Count - 1]);
		}
	}

	private void initNotice()
	{
		UILabel component = this.Notice_lb.GetComponent<UILabel>();
		// Turns literal backslash-n pairs in the notice into real line breaks.
		component.text = VersionService.NoticeInfo.Replace("\\n", "\n");
		BoxCollider component2 = this.Notice_lb.GetComponent<BoxCollider>();
		// Sizes the collider to the label and offsets it by half the width and minus half the
		// height, so it spans the label from its origin.
		component2.size = new Vector3((float)component.width, (float)component.height);
		component2.center = new Vector3((float)component.width * 0.5f, -(float)component.height * 0.5f);
		// Dragging is only possible when the label is taller than the clip height (clipRange.w) of
		// the panel around the drag target.
		if ((float)component.height < this.Notice_lb.GetComponent<UIDragObject>().target.parent.GetComponent<UIPanel>().clipRange.w)
		{
			component2.enabled = false;
		}
		else
		{
			component2.enabled = true;
		}
	}

	/// <summary>
	/// Highlights every row with the clicked idx, stores that idx and saves the shown name under
	/// "userDivisionName".
	/// </summary>
	public void itemOnClick(GameObject go)
	{
		ChooseSeverItem component = go.GetComponent<ChooseSeverItem>();
		foreach (GameObject current in this.itemList)
		{
			ChooseSeverItem component2 = current.GetComponent<ChooseSeverItem>();
			if (component2.myidx == component.myidx)
			{
				component2.chooseMe(true);
			}
			else
			{
				component2.chooseMe(false);
			}
		}
		this.curChooseIdx = component.myidx;
		PlayerPrefs.SetString("userDivisionName", component.namelabel2.text);
	}

	public void NoticeOkOnClick(GameObject go)
	{
		this.setShowState(1);
	}

	public void GetInGame()
	{
		this.OkOnClick(null);
	}

	/// <summary>
	/// Hides the backgrounds, list, title and OK button and shows loginInGameObj; the game is
	/// entered only when that object is clicked.
	/// </summary>
	public void OnNewOkOnClick(GameObject go)
	{
		for (int i = 0; i < this.bg.Length; i++)
		{
			this.bg[i].SetActive(false);
		}
		this.Sever_Obj.SetActive(false);
		this.Sever_title.SetActive(false);
		this.okbtn.SetActive(false);
		InitScene._Instance.HideTexture();
		this.loginInGameObj.SetActive(true);
	}

	public void ShowResignPanel()
	{
		this.resignPanel.SetActive(true);
		this.loginPanel.SetActive(false);
	}

	public void ShowLoginPanel()
	{
		this.resignPanel.SetActive(false);
		this.loginPanel.SetActive(true);
	}

	public void OkOnClick(GameObject go)
	{
		// 0 and -1 mean nothing was chosen. The last row is then used, when there is at least
		// one row.
		if (this.curChooseIdx == 0 || this.curChooseIdx == -1)
		{
			if (this.itemList.Count > 0)
			{
				ChooseSeverItem component = this.itemList[this.itemList.Count - 1].GetComponent<ChooseSeverItem>();
				this.curChooseIdx = component.myidx;
				this.itemOnClick(this.itemList[this.itemList.Count - 1]);
			}
		}
		// Saving the idx lets the next init mark it last used. chooseThisDivition runs first, so
		// the gateway values copied next belong to this division.
		PlayerPrefs.SetInt("userDivisionIdx", this.curChooseIdx);
		VersionService.chooseThisDivition(this.curChooseIdx);
		iOSUtil.VersionCheckFinished();
		LoginManager.GATEWAY_SERVER_IP = VersionService.GatewayIp;
		LoginManager.GATEWAY_SERVER_PORT = VersionService.GatewayPort;
		LoginManager.GAME_INSTANCE_ID = VersionService.InstanceId;
		LoginManager.GATEWAY_RELAY_SERVER_IP = VersionService.RelayGatewayIp;
		LoginManager.GATEWAY_RELAY_SERVER_PORT = VersionService.RelayGatewayPort;
		if (!InitScene.isCanToNext)
		{
			iOSEvent.LoginGame(99);
		}
		Core.EventSystem.RaiseWindowVisible(UISTATE.CHOOSESEVER, false);
	}

	private void OnDestroy()
	{
		if (ChooseSeverPanel.instance != null)
		{
			ChooseSeverPanel.instance = null;
		}
	}

	/// <summary>
	/// State 0 shows the notice and fills its label; any other value shows the list and builds its
	/// rows with init.
	/// </summary>
	private void setShowState(int stateNum)
	{
		bool active = true;
		if (stateNum == 0)
		{
			active = false;
		}
		else
		{
			active = true;
		}
		this.Sever_Obj.SetActive(active);
		this.Sever_title.SetActive(active);
		this.okbtn.SetActive(active);
		this.Notice_Obj.SetActive(!active);
		this.Notice_okbtn.SetActive(!active);
		this.Notice_titie.SetActive(!active);
		if (stateNum == 0)
		{
			this.initNotice();
		}
		else
		{
			this.init();
		}
	}

	private void Start()
	{
		UIEventListener.Get(this.okbtn).onClick = new UIEventListener.VoidDelegate(this.OnNewOkOnClick);
		// Hides the template row; init activates each clone.
		this.severItemObj.SetActive(false);
		UIEventListener.Get(this.Notice_okbtn).onClick = new UIEventListener.VoidDelegate(this.NoticeOkOnClick);
		UIEventListener.Get(this.loginInGameObj).onClick = delegate { this.GetInGame(); };
		if (!string.IsNullOrEmpty(VersionService.NoticeInfo))
		{
			this.setShowState(0);
		}
		else
		{
			this.setShowState(1);
		}
	}

	private void Update()
	{
	}
}
