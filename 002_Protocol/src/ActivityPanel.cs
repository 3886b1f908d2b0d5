/*
 * Shows activities grouped by sport type, with one toggle button per type in a scrolling left
 * column and that type's content on the right. When EventSystem.InitActivityInfo fires after the
 * resource loader is done, init groups the sports that have fill data by type. It then rebuilds
 * the toggles in descending type order if the number of types changed, and shows the first type. A
 * toggle click parses the type back from the button's name, swaps the content prefab and moves the
 * highlight. HideActivityInfo refreshes the shown content and the "IsNew" markers, and also lets
 * Update start showing the scroll arrows.
 */
using Core;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivityPanel : MonoBehaviour
{
	public GameObject btnClose;

	public UIGrid keyParent;

	public Transform valueParent;

	[SerializeField]
	private TweenScale ts;

	[SerializeField]
	private UIScrollView leftScrollview;

	[SerializeField]
	private GameObject upArrow;

	[SerializeField]
	private GameObject bottomArrow;

	/// <summary>
	/// Maps a sport type to the config keys of its sports that have fill data; cleared and refilled
	/// on every init.
	/// </summary>
	private Dictionary<int, List<int>> typeDic = new Dictionary<int, List<int>>();

	private List<GameObject> leftKeyButtonObjList = new List<GameObject>();

	private List<GameObject> keyObjs = new List<GameObject>();

	/// <summary>
	/// Maps a sport type to its toggle's child whose name contains "IsNew"; RushIsNewInChild sets
	/// its visibility.
	/// </summary>
	private Dictionary<int, GameObject> keyObjs_isnew = new Dictionary<int, GameObject>();

	private GameObject curShowValue;

	/// <summary>
	/// Starts at 0, so loadContent(0) does nothing until another type has been shown.
	/// </summary>
	private int curShowType;

	private bool isInitNowflg;

	/// <summary>
	/// Stays true until the first RushMychild; while it is true, Update leaves both arrows hidden
	/// as OnEnable set them.
	/// </summary>
	private bool isloadingflg = true;

	private void Awake()
	{
	}

	/// <summary>
	/// init names each toggle after its sport type, so the name parses back to the type; a name
	/// that is not a number gives 0.
	/// </summary>
	public void ActivityToggleOnClick(GameObject obj)
	{
		string name = obj.name;
		int num = 0;
		int.TryParse(name, out num);
		this.loadContent(num);
		this.chooseOneToggle(obj);
	}

	/// <summary>
	/// Restarts the scale tween and then sets both x and y of its endpoints: (0, 1) grows the panel
	/// open and (1, 0) shrinks it closed.
	/// </summary>
	private void changeTweenModel(float froma, float toa)
	{
		this.ts.Reset();
		this.ts.PlayForward();
		this.ts.from.x = froma;
		this.ts.from.y = froma;
		this.ts.to.x = toa;
		this.ts.to.y = toa;
	}

	/// <summary>
	/// Turns on the highlight of obj and turns it off on every other toggle; toggles without
	/// Activity_toggle or a highlight are passed over.
	/// </summary>
	private void chooseOneToggle(GameObject obj)
	{
		foreach (GameObject current in this.keyObjs)
		{
			if (current == obj)
			{
				Activity_toggle component = current.GetComponent<Activity_toggle>();
				if (component != null && component.selete != null)
				{
					component.selete.enabled = true;
				}
			}
			else
			{
				Activity_toggle component2 = current.GetComponent<Activity_toggle>();
				if (component2 != null && component2.selete != null)
				{
					component2.selete.enabled = false;
				}
			}
		}
	}

	private void init()
	{
		// Nothing happens until the loader is done, because the toggle backgrounds are taken from
		// loaded "Sport" assets.
		if (ResourceLoader.Instance.IsDone())
		{
			Logic_Manager.Instance.showNetLoading(false);
			this.typeDic.Clear();
			Dictionary<int, Protocol.t_conf_sport> dictionary = new Dictionary<int, Protocol.t_conf_sport>(KartActivityConfig.Instance.getCurSportDic());
			foreach (int current in dictionary.Keys)
			{
				// Only sports with fill data for their index are listed, and a key is added to its
				// type's list once.
				if (KartActivityConfig.Instance.getThisSportfill(dictionary[current].GetIdx()) != null)
				{
					int sport_type = dictionary[current].GetSport_type();
					if (this.typeDic.ContainsKey(sport_type))
					{
						if (!this.typeDic[sport_type].Contains(current))
						{
							this.typeDic[sport_type].Add(current);
						}
					}
					else
					{
						List<int> list = new List<int>();
						list.Add(current);
						this.typeDic.Add(sport_type, list);
					}
				}
			}
			List<int> list2 = new List<int>(this.typeDic.Keys);
			// Toggles are rebuilt only when the number of types changes; with an equal count, the
			// old toggles and shown content stay even if the types differ.
			if (this.keyObjs.Count != list2.Count)
			{
				foreach (GameObject current2 in this.keyObjs)
				{
					UnityEngine.Object.Destroy(current2);
				}
				this.keyObjs.Clear();
				int index = 0;
				// Selection sort in descending order: each pass swaps the largest remaining type
				// into slot i, so [1, 3, 2] becomes [3, 2, 1].
				for (int i = 0; i < list2.Count; i++)
				{
					index = i;
					for (int j = i + 1; j < list2.Count; j++)
					{
						if (list2[j] > list2[index])
						{
							index = j;
						}
					}
					int value = list2[index];
					list2[index] = list2[i];
					list2[i] = value;
				}
				this.keyObjs_isnew.Clear();
				for (int k = 0; k < list2.Count; k++)
				{
					int key = list2[k];
					GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/MainMenuScene/Avtivity_Toggle")) as GameObject;
					gameObject.transform.parent = this.keyParent.transform;
					gameObject.transform.localScale = Vector3.one;
					gameObject.gameObject.name = key.ToString();
					UITexture componentInChildren = gameObject.GetComponentInChildren<UITexture>();
					// Uses the first sport of the type; its resource string is split on commas and
					// the second part names a texture in the "Sport" assets. An empty string keeps
					// the prefab's texture.
					string background_resource = KartActivityConfig.Instance.getThisTypeSport(key)[0].GetBackground_resource();
					if (background_resource != string.Empty)
					{
						char[] separator = new char[]
						{
							','
						};
						string[] array = background_resource.Split(separator);
						if (ResourceLoader.Instance.GetAsset("Sport", array[1]) != null)
						{
							componentInChildren.mainTexture = (ResourceLoader.Instance.GetAsset("Sport", array[1]) as Texture);
						}
					}
					// NGUI's UIButtonMessage sends the clicked toggle to ActivityToggleOnClick by
					// method name.
					UIButtonMessage uIButtonMessage = gameObject.AddComponent<UIButtonMessage>();
					uIButtonMessage.target = base.gameObject;
					uIButtonMessage.functionName = "ActivityToggleOnClick";
					gameObject.GetComponent<UIDragScrollView>().scrollView = this.keyParent.transform.parent.GetComponent<UIScrollView>();
					this.keyObjs.Add(gameObject);
					// Enumerating the toggle's root Transform visits its direct children only, so
					// only those are checked for "IsNew".
					foreach (Transform transform in gameObject.GetComponentInChildren<Transform>())
					{
						if (transform.name.Contains("IsNew"))
						{
							this.keyObjs_isnew.Add(key, transform.gameObject);
						}
					}
				}
				// Lays out the new toggles; the first one, which holds the highest type, is shown
				// and highlighted.
				this.keyParent.repositionNow = true;
				if (list2.Count > 0)
				{
					this.loadContent(list2[0]);
					this.chooseOneToggle(this.keyObjs[0]);
				}
				this.RushIsNewInChild();
			}
		}
	}

	private void loadContent(int typenum)
	{
		// Picking the type already shown does nothing; otherwise the old content object is
		// destroyed before the new one is made.
		if (this.curShowType != typenum)
		{
			this.curShowType = typenum;
			if (this.curShowValue != null)
			{
				UnityEngine.Object.Destroy(this.curShowValue);
			}
			// Maps the show style to a prefab suffix: 4 becomes 2, 10 or above becomes 3, and any
			// other value is lowered by one, so 1 loads Activity_Content0 and 12 loads
			// Activity_Content3.
			int num = KartActivityConfig.Instance.getThisTypeSport(this.curShowType)[0].GetShow_style_type();
			if (num == 4)
			{
				num = 2;
			}
			else if (num >= 10)
			{
				num = 3;
			}
			else
			{
				num--;
			}
			this.curShowValue = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/MainMenuScene/Activity_Content" + num)) as GameObject);
			this.curShowValue.transform.parent = this.valueParent.transform;
			this.curShowValue.transform.localPosition = Vector3.zero;
			this.curShowValue.transform.localScale = Vector3.one;
			this.curShowValue.GetComponent<Activity_Content>().init(typenum);
		}
	}

	private void onClose(GameObject go)
	{
		EventSystem.RaiseShowMask(false);
		base.StartCoroutine(this.showCloseAni());
	}

	/// <summary>
	/// Removes the handlers that OnEnable added, so a hidden panel gets no clicks or activity
	/// events. Once the main menu is loaded, it requests activity info again.
	/// </summary>
	private void OnDisable()
	{
		UIEventListener listener = UIEventListener.Get(this.btnClose);
		listener.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(listener.onClick, new UIEventListener.VoidDelegate(this.onClose));
		EventSystem.InitActivityInfo -= new EventSystem.DelegateNoParam(this.init);
		EventSystem.HideActivityInfo -= new EventSystem.DelegateNoParam(this.RushMychild);
		if (RushMainMenu.mainLoaded)
		{
			this.toRushCurSportInfo();
		}
	}

	private void OnEnable()
	{
		this.bottomArrow.SetActive(false);
		this.upArrow.SetActive(false);
		// Hides both arrows and stops arrow updates until RushMychild runs.
		this.isloadingflg = true;
		UIEventListener listener = UIEventListener.Get(this.btnClose);
		listener.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(listener.onClick, new UIEventListener.VoidDelegate(this.onClose));
		EventSystem.InitActivityInfo += new EventSystem.DelegateNoParam(this.init);
		EventSystem.HideActivityInfo += new EventSystem.DelegateNoParam(this.RushMychild);
		if (RushMainMenu.mainLoaded)
		{
			this.toRushCurSportInfo();
		}
		this.changeTweenModel(0f, 1f);
	}

	/// <summary>
	/// Shows each toggle's marker when its type is a key of sportGetDic, and hides it otherwise.
	/// </summary>
	public void RushIsNewInChild()
	{
		foreach (int current in this.keyObjs_isnew.Keys)
		{
			if (KartActivityConfig.Instance.sportGetDic.ContainsKey(current))
			{
				this.keyObjs_isnew[current].SetActive(true);
			}
			else
			{
				this.keyObjs_isnew[current].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Handles HideActivityInfo. It turns off both loading indicators and enables arrow updates;
	/// when content is shown, it also updates that content for the current type and refreshes the
	/// layout and markers.
	/// </summary>
	public void RushMychild()
	{
		Logic_Manager.Instance.showNetLoading(false);
		EventSystem.RaiseNetLoadingHandle(false);
		this.isloadingflg = false;
		if (this.curShowValue != null)
		{
			this.curShowValue.GetComponent<Activity_Content>().updateChild(this.curShowType);
			this.keyParent.repositionNow = true;
			this.RushIsNewInChild();
		}
	}

	/// <summary>
	/// The window is hidden after half the tween's duration, before the shrink finishes.
	/// </summary>
	private IEnumerator showCloseAni()
	{
		this.changeTweenModel(1f, 0f);
		yield return new WaitForSeconds(this.ts.duration * 0.5f);
		EventSystem.RaiseWindowVisible(UISTATE.ACTIVITY, false);
	}

	private void Start()
	{
		// Turns the loading indicator on; RushMychild turns it off.
		EventSystem.RaiseNetLoadingHandle(true);
	}

	private void toRushCurSportInfo()
	{
		KartPacketRequest.RushActivityInfoRequest(KartOptions.Instance.CharID, KartOptions.Instance.sessionKey);
	}

	/// <summary>
	/// Static, so it needs no panel. It yields every frame until the loader is done and then sends
	/// the same request as toRushCurSportInfo.
	/// </summary>
	public static IEnumerator SportRequest()
	{
		while (!ResourceLoader.Instance.IsDone())
		{
			yield return 1;
		}
		KartPacketRequest.RushActivityInfoRequest(KartOptions.Instance.CharID, KartOptions.Instance.sessionKey);
	}

	/// <summary>
	/// The bottom arrow hides once the bar value reaches 1 and the up arrow at 0.1 or below. When
	/// the bar size is 0.9 or more, both hide.
	/// </summary>
	private void Update()
	{
		if (!this.isloadingflg)
		{
			if (this.leftScrollview.verticalScrollBar.value >= 1f)
			{
				this.bottomArrow.SetActive(false);
			}
			else
			{
				this.bottomArrow.SetActive(true);
			}
			if (this.leftScrollview.verticalScrollBar.value <= 0.1f)
			{
				this.upArrow.SetActive(false);
			}
			else
			{
				this.upArrow.SetActive(true);
			}
			if (this.leftScrollview.verticalScrollBar.barSize >= 0.9f)
			{
				this.bottomArrow.SetActive(false);
				this.upArrow.SetActive(false);
			}
		}
	}
}
