/*
 * Runs the kart garage window: body items are split into owned and not-owned lists, shown six per
 * page as KartDetail cards, and the chosen kart's stats, proficiency, stars, skills and
 * control-upgrade costs fill a detail panel. OnEnable rebuilds the lists, selects the first card
 * and subscribes to UI and Core.EventSystem events, and OnDisable removes most of those
 * subscriptions. A first click on a card selects it, and a second click opens the detail through
 * ShowGarageDetail, which sets the flags that the strength and upgrade buttons read. Buttons send
 * KartPacketRequest calls, and server events re-run the list or detail refresh.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Core;

#pragma warning disable 169
#pragma warning disable 649
#pragma warning disable 109

/// <summary>
/// Derives from UIMobile and overrides GetAnchor so the window is anchored at the center.
/// </summary>
public class KartGarage : UIMobile
{
	/// <summary>
	/// Detail panel for one kart. Its active state decides whether Update's outside-click close
	/// runs and whether several tutorial steps may show, and OnDetailClose resets curlevel when
	/// hiding it.
	/// </summary>
	public  UIPanel detailPanel;
	public  GameObject detailClose;
	public  UISprite detailIcon;
	public  UISprite detailQualityFrame;
	public  UISprite detailQualityIcon;
	public  UILabel detailTimeLimitLabel;
	
	/// <summary>
	/// Cost and required-level labels for the next control-system upgrade. ShowGarageDetail and
	/// OnRefreshTop color them red when the player falls short and blue otherwise.
	/// </summary>
	public UILabel updateGoldLimit;
	public UILabel updateLevelLimit;
	public UILabel updateLevelLimitTip;
	
	public UIGrid grid;
	public UIScrollView scrollview;
	
	/// <summary>
	/// Card slots for one page. Every per-page loop walks the first STEP entries, so the array
	/// needs at least six objects carrying KartDetail.
	/// </summary>
	public GameObject[] carpair;
	public GameObject showDetail;
	
	/// <summary>
	/// Stat labels and bars. Each *bar sprite shows the kart's current value and each *barmax
	/// sprite the final value, both scaled from the full widths saved in Awake.
	/// </summary>
	public UILabel accelate;
	public UILabel maxspeed;
	public UISprite accebar;
	public UISprite speedbar;
	public UISprite flexbar;
	public UISprite defbar;
	public UISprite powerbar;
	public UISprite proficientbar;
	public UISprite accebarmax;
	public UISprite speedbarmax;
	public UISprite flexbarmax;
	public UISprite defbarmax;
	public UISprite powerbarmax;
	public UILabel accelb;
	public UILabel speedlb;
	public UILabel flexlb;
	public UILabel deflb;
	public UILabel powerlb;
	public UILabel proficientlb;
	public UILabel flexibility;
	public UILabel power;
	public UILabel defence;
	public UISprite expbar;
	public UILabel expnum;
	
	/// <summary>
	/// Three star sprites. HideStar decides how many are visible and SetStar decides which are
	/// filled.
	/// </summary>
	public UISprite[] stars;
	public GameObject starAnimation;
	
	public UISprite qulity;
	public UILabel name;
	public UILabel level;
    public GameObject[] levelAnimation;
	
	public UILabel proficient;
	public GameObject proficientAddButton;
	public GameObject proficientAddObject;
	public GameObject proficientBg;
	public GameObject proficientItem1;
	public GameObject proficientItem2;
	public GameObject proficientItem3;

	public UILabel comprehensive;
	public UILabel add;
	
	/// <summary>
	/// Skill slots, indexed 0 to 2 like the stars. OnShowTip reads the slot number from the last
	/// character of the parent object's name.
	/// </summary>
	public UISprite[] skills;
	
	public UISprite[] skillsMask;
	
	public UILabel[] skillsText;
	
	public GameObject skillsMaskAnimation;
	
	public UISprite[] skillsSelected;
	
	public UILabel controlLevel;
	
	/// <summary>
	/// Three consumable slots for the control-system upgrade. controlmask covers a slot whose owned
	/// count is short or that has no item, and controlIdx keeps the item id each slot opens in the
	/// popup.
	/// </summary>
	public UISprite[] controlbg;
	public UILabel[] control;
	public UISprite[] controlicon;
	public UISprite[] controlquality;
	public UISprite[] controlmask;

	public UILabel page;
	
	public GameObject systempopup;
	
	/// <summary>
	/// Buttons over the three consumable slots. ShowGarageDetail enables their colliders only while
	/// the owned tab is active.
	/// </summary>
	public GameObject[] controlBtn;

	public GameObject strength;
	public GameObject Equip;
	public GameObject controlremake;
	public GameObject controlMax;
	
	public GameObject upbtn;
	public GameObject downbtn;
	
	public  GameObject close;
	public  GameObject skilldetail;
	
	public GameObject ownedTag;
	public GameObject ownedCheck;
	public UILabel ownedNew;
	
	public GameObject notOwnedTag;
	public GameObject notOwnedCheck;
	public UILabel notOwnedNew;

	
	public GameObject Effect_BuySuccess;
	public GameObject Effect_UpdateSuccess;
	public GameObject Effect_UpgradeSuccess;

	public GameObject cellBackGround;

    /// <summary>
    /// Effect controllers switched with setActive. CanStrong and CanGaizao mark buttons the player
    /// can use now, and Strong and CarLevelUp play when a request is sent.
    /// </summary>
    public UIEffectController Effect_CarLevelUp;
    public UIEffectController Effect_CanStrong;
    public UIEffectController Effect_Strong;
	public UIEffectController Effect_CanGaizao;
	/// <summary>
	/// One effect per star, played by SetStar when a star becomes filled while the detail panel is
	/// already showing.
	/// </summary>
	public UIEffectController[] Effect_stars;
	
	/// <summary>
	/// Collider for the garage window. Update closes the garage on a press whose ray misses it.
	/// </summary>
	public Collider targetZone;

    public GameObject shopbuyShowObj;
	
	Vector3 mChipBar;
	Vector3 hover = new Vector3(1.2f, 1.2f, 1.2f);
	Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	Vector3 mCloseBtnScale;
	// 底脚部件按钮
	Vector3 mEuqipBtnScale;
	Vector3 mSkillDetailBtnScale;
	Vector3 mStrengthBtnScale;

	Vector3 mSysChgScale;
	
	Vector3 mConChgScale;
	
	Vector3 mPageUp;
	Vector3 mPageDown;
	
	float duration = 0.2f;
	/// <summary>
	/// Last level shown by updatelevelLabel, or -1 right after enabling or closing the detail
	/// panel. While it is -1, level-up, star and skill-unlock animations are skipped, so they only
	/// play for changes made while the panel stays open.
	/// </summary>
	int curlevel = -1;
	/// <summary>
	/// Item id, unique id and list position of the selected card. A unique id of 0 means a kart the
	/// player doesn't own.
	/// </summary>
	int curItemIdx;
	long curuuItemIdx;
	int currentpage = 1;
	int curidx;
	/// <summary>
	/// Cards per page. Page n covers list positions (n-1)*6 to n*6-1.
	/// </summary>
	int STEP = 6;
	bool bCheckScrollviewPos = false;
	/// <summary>
	/// Holds the number of karts in the active tab's list. CheckPage and OnPageDown turn it into a
	/// page count.
	/// </summary>
	int allpages;
	enum ShowingTag{Owned, NotOwned}
	ShowingTag showingTag;
	/// <summary>
	/// Set by ShowGarageDetail. It is true for a not-owned kart, so the strength button composes
	/// rather than enhances, and RefreshKartList then recomputes the page to land on the new kart.
	/// </summary>
	bool needCompose = false;
	/// <summary>
	/// enhanceAble enables the strength button and changeControlAble enables the control-upgrade
	/// button. Both are recomputed on every ShowGarageDetail call.
	/// </summary>
	bool enhanceAble = true;
	bool changeControlAble = true;
	bool equipAble = false;
	/// <summary>
	/// Item id whose model the shop preview shows. OnEquipPreview compares against it so the model
	/// is swapped only on change, and OnDisable restores the equipped body when the two differ.
	/// </summary>
	int showingID = -1;
	/// <summary>
	/// Unique id and item id of the kart in the detail panel. Requests such as UseItemReq,
	/// RushEnhanceRequest and RushComposeRequest use them.
	/// </summary>
	long detailUID = -1;
	int detailID = -1;
	int newerTutorshowGaizaoNum = 0;


	/// <summary>
	/// Swipe state for the card area. deltaDetect adds up vertical drag in the first drag's
	/// direction, and slided blocks further page turns until the next press.
	/// </summary>
	float deltaDetect = 0f;
	bool slided = false;
	/// <summary>
	/// Item ids behind the three consumable slots, or -1 for an empty slot. OnControlDetail hands
	/// one of them to the popup.
	/// </summary>
	[HideInInspector]
	int[] controlIdx = new int[3];
	/// <summary>
	/// Full widths of the bars, captured in Awake in this order: 0 to 4 are current acceleration,
	/// speed, flexibility, power and defence; 5 to 9 are their max bars; 10 is proficiency; 11 is
	/// star chips. Bars are later sized as a fraction of these.
	/// </summary>
	int[] widths;
	
	// 熟练点道具ids
	int proficientItemIdx1 = 0;
	int proficientItemIdx2 = 0;
	int proficientItemIdx3 = 0;
	
	// 熟练点道具数量
	int proficientItemCount1 = 0;
	int proficientItemCount2 = 0;
	int proficientItemCount3 = 0;
	
	
	// 发动器按钮存储 3个按钮
	Vector3[] mEnginBtnScale = new Vector3[3];
	
	// 操控器按钮存储 3个按钮
	
	Vector3[] mControlBtnScale = new Vector3[3];
	
	/// <summary>
	/// KartDetail of the card selected last, or of the first card on the page. The tutorial check
	/// reads its quality sprite.
	/// </summary>
	KartDetail curseletDetail;
	/// <summary>
	/// True while the owned tab is active and false on the not-owned tab. It also gates tutorials
	/// and the consumable slot colliders.
	/// </summary>
	bool curUnHaveflg = true;

    /// <summary>
    /// Sum of the five current stats from the previous detail refresh. It is used to show a +N gain
    /// when the same owned kart is refreshed.
    /// </summary>
    int lastPerformance = 0;

	/// <summary>
	/// Server record of the kart in the detail panel, or null for a kart the player doesn't own.
	/// The proficiency coroutines change its level and exp locally as items are used.
	/// </summary>
	RushItemInfo info;
	GameObject itemShowInfoBtn;
	/// <summary>
	/// Item id of the kart in the detail panel. It is static so the TweenWidth update callbacks can
	/// look up the kart definition's final values.
	/// </summary>
	static int tempid;
	
	/// <summary>
	/// Owned karts, which carry a server record, and not-owned karts, which carry the item only.
	/// RefreshKartList rebuilds both lists and CheckNew reorders them.
	/// </summary>
	List<MyItem> mycarlist = new List<MyItem>();
	List<MyItem> othercarlist = new List<MyItem>();
	
	/// <summary>
	/// Pairs a catalogue item with its server record. info stays null for not-owned karts.
	/// </summary>
	class MyItem
	{
		public Item it;
		public RushItemInfo info;
	}
	/// <summary>
	/// Awake runs before any bar is tweened or disabled, so the captured widths are the full-length
	/// values that every later fraction is based on.
	/// </summary>
	void Awake()
	{
		widths = new int[] {accebar.width, speedbar.width,flexbar.width,powerbar.width,defbar.width,
			accebarmax.width, speedbarmax.width,flexbarmax.width,powerbarmax.width,defbarmax.width,proficientbar.width,expbar.width};
	}
	
	
	/// <summary>
	/// Coroutine started on press of the first proficiency item. It applies one use at once and
	/// sends a single request if the press ends within 0.5 s. Otherwise it applies one more use
	/// every 0.2 s while the mouse button is held, then sends one UseItemReq with the total count.
	/// Level and exp change locally first, so the bar and label follow each use.
	/// </summary>
	private IEnumerator _OnUseProficientItem1()
	{
		// The level cap depends on the star level. Any star level other than 2 or 3 uses the
		// one-star limit.
		CONFIG_PARAM cp = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
		switch (this.info.iItemStarLevel)
		{
			case 1:
				cp = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
				break;
			case 2:
				cp = CONFIG_PARAM.TWO_STAR_LEVEL_LIMIT;
				break;
			case 3:
				cp = CONFIG_PARAM.THREE_STAR_LEVEL_LIMIT;
				break;
		}
		int limit = GameParamManager.Instance.GetParam(cp);
		// 	没有了道具 或 已经达到等级上限 则退出
		if (this.proficientItemCount1 == 0 || this.info.iItemLvl == limit)
		{
			yield break;
		}
		
		var item = ItemManager.Instance.GetItemById(proficientItemIdx1);
		int count = 0;
		UILabel label = proficientItem1.GetComponentInChildren<UILabel>();
		// The first use happens on press, before the hold check, so a quick tap still consumes one
		// item.
		this.proficientItemCount1--;
		count++;
		this.info.iItemExp += (int)item.attri_value;
		bool needLevelUp = false;
		// Exp must exceed the level's maximum to carry into a new level. Example: exp 80 of 100
		// plus a 50-point item gives 130, so exp becomes 30 and the level rises by one. Exp of
		// exactly 100 stays at the current level.
		while (this.info.iItemExp > ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl))
		{
			this.info.iItemExp -= ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
			this.info.iItemLvl++;
			needLevelUp = true;
		}
		
		// At the cap the bar is drawn full with MAX, and at zero exp it is hidden. Otherwise width
		// = exp / levelMax × full width: 30/100 of a 200 px bar gives 60 px.
		if (this.info.iItemLvl == limit)
		{
			proficientbar.enabled =true;
            proficient.text = "MAX";
			proficientbar.width = widths[10];
                
		}
		else if (this.info.iItemExp == 0)
		{
            proficientbar.enabled = false;
		}
		else
		{
            proficientbar.enabled =true;
            proficient.text = info.iItemExp.ToString() + "/" + ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
			proficientbar.width = Mathf.RoundToInt(this.info.iItemExp * 1f / ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl)*widths[10]);
		}
		updatelevelLabel(this.info.iItemLvl);
		label.text = this.proficientItemCount1.ToString();
		// Hold detection. If the button is released before 0.5 s of frames pass, the tap is sent
		// now with count 1. Input.GetMouseButton reads the global mouse state, not the item
		// object.
		float t = 0;
		while (t < 0.5f)
		{
			t += Time.deltaTime;
			if (!Input.GetMouseButton(0))
			{

				KartPacketRequest.UseItemReq(proficientItemIdx1, detailUID, count);
				Core.EventSystem.RaiseNetLoadingHandle(true);
				yield break;
			}
			yield return null;
		}
		
		
		// Repeat phase. Every 0.2 s while the button is held, one more use is applied if items
		// remain and the cap isn't reached; otherwise it just waits. A hold of about one second
		// gives uses at roughly 0, 0.5, 0.7 and 0.9 s, so count ends near four.
		while (Input.GetMouseButton(0))
		{
			if (this.proficientItemCount1 > 0 && this.info.iItemLvl < limit)
			{
				this.proficientItemCount1--;
				count++;
				this.info.iItemExp += (int)item.attri_value;
				needLevelUp = false;
				while (this.info.iItemExp > ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl))
				{
					this.info.iItemExp -= ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
					this.info.iItemLvl++;
					needLevelUp = true;
				}
				
				if (this.info.iItemLvl == limit)
				{
					proficient.text = "MAX";
					proficientbar.width = widths[10];
				}
				else
				{
				
				proficient.text = info.iItemExp.ToString() + "/" + ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
					proficientbar.width = Mathf.RoundToInt(this.info.iItemExp * 1f / ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl)*widths[10]);
				}
                updatelevelLabel(this.info.iItemLvl);
				label.text = this.proficientItemCount1.ToString();

			}
			yield return new WaitForSeconds(0.2f);
		}
		// One request carries the whole count, so the server receives a single use of count items.
		KartPacketRequest.UseItemReq(proficientItemIdx1, detailUID, count);
		Core.EventSystem.RaiseNetLoadingHandle(true);
	}
	
	/// <summary>
	/// Same flow as _OnUseProficientItem1, using the second proficiency item, its id and its
	/// counter.
	/// </summary>
	private IEnumerator _OnUseProficientItem2()
	{
		CONFIG_PARAM cp = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
		switch (this.info.iItemStarLevel)
		{
			case 1:
				cp = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
				break;
			case 2:
				cp = CONFIG_PARAM.TWO_STAR_LEVEL_LIMIT;
				break;
			case 3:
				cp = CONFIG_PARAM.THREE_STAR_LEVEL_LIMIT;
				break;
		}
		int limit = GameParamManager.Instance.GetParam(cp);
		if (this.proficientItemCount2 == 0 || this.info.iItemLvl == limit)
		{
			yield break;
		}
		var item = ItemManager.Instance.GetItemById(proficientItemIdx2);
		int count = 0;
		UILabel label = proficientItem2.GetComponentInChildren<UILabel>();
		this.proficientItemCount2--;
		count++;
		this.info.iItemExp += (int)item.attri_value;
		bool needLevelUp = false;
		while (this.info.iItemExp > ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl))
		{
			this.info.iItemExp -= ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
			this.info.iItemLvl++;
			needLevelUp = true;
		}
		
		if (this.info.iItemLvl == limit)
		{
            proficientbar.enabled = true;
			proficient.text = "MAX";
			proficientbar.width = widths[10];
                
		} 
		else if (this.info.iItemExp == 0)
		{
            proficientbar.enabled = false;
		}
		else
		{
        proficientbar.enabled = true;
			proficient.text = info.iItemExp.ToString() + "/" + ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
			proficientbar.width = Mathf.RoundToInt(this.info.iItemExp * 1f / ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl)*widths[10]);
		}
			updatelevelLabel(this.info.iItemLvl);
		label.text = this.proficientItemCount2.ToString();
		float t = 0;
		while (t < 0.5f)
		{
			t += Time.deltaTime;
			if (!Input.GetMouseButton(0))
			{
				
				KartPacketRequest.UseItemReq(proficientItemIdx2, detailUID, count);
				Core.EventSystem.RaiseNetLoadingHandle(true);
				yield break;
			}
			yield return null;
		}
		while (Input.GetMouseButton(0))
		{
			if (this.proficientItemCount2 > 0 && this.info.iItemLvl < limit)
			{
				this.proficientItemCount2--;
				count++;
				this.info.iItemExp += (int)item.attri_value;
				needLevelUp = false;
				while (this.info.iItemExp > ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl))
				{
					this.info.iItemExp -= ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
					this.info.iItemLvl++;
					needLevelUp = true;
				}
				
				if (this.info.iItemLvl == limit)
				{
					proficient.text = "MAX";
					proficientbar.width = widths[10];
				}
				else
				{
					proficient.text = this.info.iItemExp.ToString() + "/" + ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
					proficientbar.width = Mathf.RoundToInt(this.info.iItemExp * 1f / ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl)*widths[10]);
				}
                updatelevelLabel(this.info.iItemLvl);
				label.text = this.proficientItemCount2.ToString();
			}
			yield return new WaitForSeconds(0.2f);
		}
		KartPacketRequest.UseItemReq(proficientItemIdx2, detailUID, count);
		Core.EventSystem.RaiseNetLoadingHandle(true);
	}
	
	/// <summary>
	/// Same flow as _OnUseProficientItem1, using the third proficiency item, its id and its
	/// counter.
	/// </summary>
	private IEnumerator _OnUseProficientItem3()
	{
		CONFIG_PARAM cp = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
		switch (this.info.iItemStarLevel)
		{
			case 1:
				cp = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
				break;
			case 2:
				cp = CONFIG_PARAM.TWO_STAR_LEVEL_LIMIT;
				break;
			case 3:
				cp = CONFIG_PARAM.THREE_STAR_LEVEL_LIMIT;
				break;
		}
		int limit = GameParamManager.Instance.GetParam(cp);
		if (this.proficientItemCount3 == 0 || this.info.iItemLvl == limit)
		{
			yield break;
		}
		var item = ItemManager.Instance.GetItemById(proficientItemIdx3);
		int count = 0;
		UILabel label = proficientItem3.GetComponentInChildren<UILabel>();
		this.proficientItemCount3--;
		count++;
		this.info.iItemExp += (int)item.attri_value;
		bool needLevelUp = false;
		while (this.info.iItemExp > ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl))
		{
			this.info.iItemExp -= ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
			this.info.iItemLvl++;
			needLevelUp = true;
		}
		
		if (this.info.iItemLvl == limit)
		{
            proficientbar.enabled = true;
			proficient.text = "MAX";
			proficientbar.width = widths[10];
			
		} else if (this.info.iItemExp == 0)
		{
            proficientbar.enabled = false;
		}
		else
		{
            proficientbar.enabled = true;
			proficient.text = info.iItemExp.ToString() + "/" + ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
			proficientbar.width = Mathf.RoundToInt(this.info.iItemExp * 1f / ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl)*widths[10]);
		}
        updatelevelLabel(this.info.iItemLvl);
		label.text = this.proficientItemCount3.ToString();
		float t = 0;
		while (t < 0.5f)
		{
			t += Time.deltaTime;
			if (!Input.GetMouseButton(0))
			{
				
				KartPacketRequest.UseItemReq(proficientItemIdx3, detailUID, count);
				Core.EventSystem.RaiseNetLoadingHandle(true);
				yield break;
			}
			yield return null;
		}
		while (Input.GetMouseButton(0))
		{
			
			if (this.proficientItemCount3 > 0 && this.info.iItemLvl < limit)
			{
				this.proficientItemCount3--;
				count++;
				this.info.iItemExp += (int)item.attri_value;
				needLevelUp = false;
				while (this.info.iItemExp > ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl))
				{
					this.info.iItemExp -= ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
					this.info.iItemLvl++;
					needLevelUp = true;
				}
				
				if (this.info.iItemLvl == limit)
				{
					proficient.text = "MAX";
					proficientbar.width = widths[10];
				}
				else
				{
					proficient.text = this.info.iItemExp.ToString() + "/" + ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl);
					proficientbar.width = Mathf.RoundToInt(this.info.iItemExp * 1f / ItemManager.Instance.GetKartMaxExpByLevel(this.info.iItemLvl)*widths[10]);
				}
                updatelevelLabel(this.info.iItemLvl);
				label.text = this.proficientItemCount3.ToString();
			}
			yield return new WaitForSeconds(0.2f);
		}
		KartPacketRequest.UseItemReq(proficientItemIdx3, detailUID, count);
		Core.EventSystem.RaiseNetLoadingHandle(true);
	}
	
	void changeTweenModel (float froma, float toa)
	{}
	
	/// <summary>
	/// Reorders both lists and updates the badge counts. In the owned list the equipped kart moves
	/// to position 0, and karts that GarageManager reports can be enhanced or strengthened move
	/// right after it. In the other list composable karts move to the front. Each move takes an
	/// item from index i to an index at or below i, so later positions don't shift and every item
	/// is still visited once.
	/// </summary>
	void CheckNew ()
	{
		int myshownum = 0;
		
		// Becomes 1 once the equipped kart has been found, so karts flagged after it are inserted
		// behind it.
		int equipedIdx = 0;
		for (int i=0; i<mycarlist.Count;i++)
		{
			long calUID = mycarlist[i].info.iUniqueId;
			if (KartOptions.Instance.KartBody == calUID)
			{
				equipedIdx = 1;
				MyItem tmp = mycarlist[i];
				mycarlist.RemoveAt(i);
				mycarlist.Insert(0,tmp);
			}
			else if (GarageManager.Instance.NeedEnhanceById(calUID)
				|| GarageManager.Instance.NeedStrengthById(calUID))
			{
				MyItem tmp = mycarlist[i];
				mycarlist.RemoveAt(i);
				mycarlist.Insert(myshownum+equipedIdx,tmp);
				myshownum++;
			}
		}

		// The badge counts only flagged karts; the equipped kart is not counted.
		if (myshownum>0)
		{
			ownedNew.transform.parent.gameObject.SetActive(true);
			ownedNew.text = myshownum.ToString();
		}
		else
		{
			ownedNew.transform.parent.gameObject.SetActive(false);
		}


		myshownum = 0;
		for (int i=0; i<othercarlist.Count;i++)
		{
			if (GarageManager.Instance.NeedComposeById(othercarlist[i].it.idx))
			{
				MyItem tmp = othercarlist[i];
				othercarlist.RemoveAt(i);
				othercarlist.Insert(myshownum,tmp);
				myshownum++;
			}
		} 
		if (myshownum>0)
		{
			notOwnedNew.transform.parent.gameObject.SetActive(true);
			notOwnedNew.text = myshownum.ToString();
		}
		else
		{
			notOwnedNew.transform.parent.gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Shows or hides the page arrows through sprite alpha. The page count is the kart count
	/// divided by STEP, rounded up: 13 karts give 2 remainder 1, so 3 pages. Page 1 hides the up
	/// arrow, the last page hides the down arrow, and an empty list hides both.
	/// </summary>
	void CheckPage()
	{
		int curallpages = (allpages  % STEP == 0) ? allpages / STEP : allpages / STEP + 1;
		if (currentpage == 1)
		{
			upbtn.GetComponent<UISprite>().alpha = 0;
		}
		else
		{
			upbtn.GetComponent<UISprite>().alpha = 1;
		}
		if (currentpage == curallpages)
		{
			downbtn.GetComponent<UISprite>().alpha = 0;
		}
		else
		{
			downbtn.GetComponent<UISprite>().alpha = 1;
		}
		
		if (allpages == 0)
		{
			upbtn.GetComponent<UISprite>().alpha = 0;
			downbtn.GetComponent<UISprite>().alpha = 0;
		}
	}
	
	/// <summary>
	/// Passed to SystemPopup as its closeParent callback, so closing through the popup closes the
	/// whole garage.
	/// </summary>
	void closeMe()
	{
		OnClose(null);
	}
	
	/// <summary>
	/// Sort comparison that puts the higher serial_id first.
	/// </summary>
	public static int CompareFunc(Item a, Item b)
	{
		return b.serial_id - a.serial_id;
	}
	
	/// <summary>
	/// Spawns an active clone of aObj as a sibling of obj, at obj's local position and with aObj's
	/// own scale. It serves one-shot effects over the level label and skill masks, and the clones
	/// are not tracked here.
	/// </summary>
	void copyAnimation(GameObject obj, GameObject aObj)
	{
		GameObject o = Instantiate(aObj) as GameObject;
		o.SetActive(true);
		o.transform.parent = obj.transform.parent;
		o.transform.localPosition = obj.transform.localPosition;
		o.transform.localScale = aObj.transform.localScale;
	}
	
	/// <summary>
	/// Both delay helpers are coroutines on this component, so StopAllCoroutines in
	/// ShowGarageDetail cancels them.
	/// </summary>
	IEnumerator DelayHide(float time)
	{
		yield return new WaitForSeconds(time);
		HideTip();
	}
	
	IEnumerator DelayHideSuccess(float time, int type)
	{
		yield return new WaitForSeconds(time);
		HideAll(type);
	}
	
	void Destroy()
	{ }
	
	public override DIRECTION GetAnchor()
	{
		return DIRECTION.CENTER;
	}
	
	/// <summary>
	/// Type 0 is the buy effect, 1 is the update effect, and any other value is the upgrade effect.
	/// OnShowSuccess and DelayHideSuccess use the same numbering.
	/// </summary>
	void HideAll(int type)
	{
		if (type == 0)
		{
			Effect_BuySuccess.SetActive(false);
		}
		else if (type == 1)
		{
			Effect_UpdateSuccess.SetActive(false);
		}
		else 
		{
			Effect_UpgradeSuccess.SetActive(false);
		}
	}
	
	/// <summary>
	/// Activates the first maxStar star objects and deactivates the rest. Only indices 0 to 2 are
	/// touched.
	/// </summary>
	void HideStar(int maxStar)
	{
		for (int i = 0; i < 3; i++)
		{
			if (i < maxStar)
			{
				stars[i].gameObject.SetActive(true);
			}
			else
			{
				stars[i].gameObject.SetActive(false);
			}
		}
	}
	
	void HideTip()
	{
		for (int i = 0; i < 3; i++)
		{
			skillsSelected[i].gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// Runs 0.1 s after newerTutorShow. It requires the control-upgrade button's first child sprite
    /// to be enabled, and a C-frame kart from the owned tab shown in the open panel at control
    /// level 1. When all hold, it raises tutorial step 1012 pointing at that button.
    /// </summary>
    void lateToShownewerTutor()
    {
        if (controlremake != null)
        {
            UISprite isForbidgray = (UISprite)controlremake.GetComponentInChildren(typeof(UISprite));
            if (isForbidgray != null &&
                isForbidgray.enabled)
            {
				if(detailQualityFrame.spriteName == "Frame_c" && curUnHaveflg 
                  && detailPanel.gameObject.activeSelf
                   && controlLevel.text.Equals("LV.1")
				   )
                {
                     
					Core.EventSystem.RaiseShowNewerTutor("1012",controlremake);
					
                     
                }
            }
            else
            {
                Invoke("newTurorShowTobeforClose",0.1f);
            }
        }
    }
	
	/// <summary>
	/// Called at the end of ShowGarageDetail for a C-frame kart on the owned tab. Step 1010 is
	/// raised if the upgrade button's sprite is enabled, the panel is open, the control level is 1
	/// and the first consumable mask sprite is enabled. If the first three of those conditions
	/// fail, steps 1010 to 1015 are marked done instead.
	/// </summary>
	void newerTutorlateShow()
	{
        if (detailQualityFrame.spriteName == "Frame_c" && curUnHaveflg
           && controlremake != null)
        {
            UISprite isForbidgray = (UISprite)controlremake.GetComponentInChildren(typeof(UISprite));
            if (isForbidgray != null &&
                isForbidgray.enabled
               && detailPanel.gameObject.activeSelf
               && controlLevel.text.Equals("LV.1")
				)
            {
                UISprite isr = controlmask[0].GetComponent<UISprite>();
                if (isr != null && isr.enabled)
                {
                    Core.EventSystem.RaiseShowNewerTutor("1010");
                }
            }
            else
            {
                NewerTurorMonitor.toSaveStateDone("1010");
                NewerTurorMonitor.toSaveStateDone("1011");
                NewerTurorMonitor.toSaveStateDone("1012");
                NewerTurorMonitor.toSaveStateDone("1013");
                NewerTurorMonitor.toSaveStateDone("1014");
                NewerTurorMonitor.toSaveStateDone("1015");
            }

        }
	}
	
	public void newerTutorShow()
	{
		Invoke("lateToShownewerTutor", 0.1f);
	}
	
	/// <summary>
	/// Raises step 1008 on the detail button while the panel is closed, the owned tab is active and
	/// the selected card has C quality. Otherwise it closes step 1008 if that step is the one
	/// showing.
	/// </summary>
	void newerTutorShowInfo()
	{
		if (!detailPanel.gameObject.activeSelf 
		    && curUnHaveflg
		    && curseletDetail.quality.spriteName.Equals("Quality_C")
		    )
		{
			Core.EventSystem.RaiseShowNewerTutor("1008",showDetail);
		}
		else if(NewerTurorMonitor.getCurShowState().Equals("1008"))
		{
			Core.EventSystem.closeCurNewerTutor();
		}
	}
	
	/// <summary>
	/// Invoked with a delay from RefreshPage. It skips the tutorial if the garage was deactivated
	/// in between.
	/// </summary>
	void newerTutorShowInfo_Invoke ()
	{
		if (gameObject.activeSelf)
		{
			newerTutorShowInfo();
		}
	}

	void newTurorShowTobeforClose()
	{ 
	}
	
	/// <summary>
	/// Raises step 1013 on the strength button only when the button's label reads the STRENGTH
	/// text, which ShowGarageDetail sets once enough star chips are owned. The open detail must
	/// also show a C-frame owned kart at control level 1.
	/// </summary>
	void newTurorShowToStrong()
	{
		UILabel temp = (UILabel)strength.GetComponentInChildren(typeof(UILabel));
		if (strength.activeSelf && 
		    temp.text == AssetSysTextManager.Inst.GetText("STRENGTH")
		    && detailQualityFrame.spriteName == "Frame_c"
		    && curUnHaveflg
		    && detailPanel.gameObject.activeSelf 
		    && controlLevel.text.Equals("LV.1")
		)
		{
			Core.EventSystem.RaiseShowNewerTutor("1013",strength);
		}
	}
	
	/// <summary>
	/// Closes the detail panel, and 0.01 s later raises step 1015 on the close button.
	/// </summary>
	void newTutorShowClose(GameObject go)
	{
		OnDetailClose(go);
		Invoke("newTutorShowCloseInvoke", 0.01f);
	}
	
	void newTutorShowCloseInvoke()
	{
		Core.EventSystem.RaiseShowNewerTutor("1015",close);
	}
	
	/// <summary>
	/// Called by the bar's TweenWidth on each update with a float value. It writes that value,
	/// truncated, in front of the final acceleration of the kart in tempid; the speed, flexibility,
	/// power and defence handlers work the same way.
	/// </summary>
	void OnAcceUpdate(float val)
	{
		KartDefinition curdef = KartDefinitionManager.Instance.getKartDefinition(tempid);
		accelate.text = ((int)val).ToString() + "/" + curdef.AccelerationFinal.ToString();
	}
	
	/// <summary>
	/// Runs when the buy effect's scale tween finishes. It restarts the sprite animation in a loop
	/// and hides the effect 1 s later.
	/// </summary>
	void onBuyFinished()
	{
		UISpriteAnimation uisa = Effect_BuySuccess.transform.FindChild("uplevel").gameObject.GetComponent<UISpriteAnimation>();
		uisa.Reset();
		uisa.loop = true;
		uisa.enabled = true;
		StartCoroutine(DelayHideSuccess(1f, 0));
	}
	
	/// <summary>
	/// Card click handler, also called by SelectFirst with firstflg true. It clears every card's
	/// highlight, highlights the matching card, stores it as the current selection and updates the
	/// preview. A second click on the card that is already selected opens the detail panel;
	/// firstflg prevents that on the initial selection.
	/// </summary>
	void OnCarSelected(long uid, int id, int idx, bool firstflg)
	{

		bool yetinthiswhenclick = false;
		for (int i=0; i<STEP; i++)
		{
			KartDetail temp = carpair[i].GetComponent<KartDetail>();
			temp.selected.gameObject.SetActive(false);
			if (temp.carid==id && temp.caruid==uid && temp.caridx==idx)
			{
				
				// When the previous selection was not owned and this card is the equipped body
				// item, the preview model is reset to that item's model.
				if ((curuuItemIdx == 0) && (id == KartOptions.Instance.KartBodyItemId))
				{
					Item curItem = ItemManager.Instance.GetItemById(id);
					ShopModelManager.Instance.SetBodyModel(curItem.model);
				}
				if (curuuItemIdx == uid && curItemIdx == id && curidx == idx && !firstflg)
				{
					yetinthiswhenclick = true;
				}
				
				curuuItemIdx = uid;
				curItemIdx = id;
				curidx=idx;

				temp.selected.gameObject.SetActive(true);

				curseletDetail = temp;
				OnEquipPreview(null);

				
				newerTutorShowInfo();
			}
		}
		

		if(yetinthiswhenclick)
		{
			if(NewerTurorMonitor.getCurShowState().Equals("1008"))
			{
				NewerTurorMonitor.toSaveStateDone("1008");
				Core.EventSystem.closeCurNewerTutor();
			}

			OnShowDetail(curuuItemIdx, curItemIdx, true);
		}
	}

	/// <summary>
	/// Turns a vertical swipe over the cards into one page change. The first drag event only
	/// records the direction; later events in the same direction add up, and passing 50 units turns
	/// the page. Example: deltas -20, -20, -15 reach -55 and call OnPageUp once. Movement in the
	/// other direction is ignored.
	/// </summary>
	void OnCellDrag (GameObject go, Vector2 delta)
	{
		if (!slided)
		{
			if (deltaDetect<0)//上
			{
				if (delta.y<0)
				{
					deltaDetect+=delta.y;
					if (deltaDetect < -50)
					{
						slided = true;
						OnPageUp(null);
					}
				}
			}
			else if (deltaDetect>0) //下
			{
				if (delta.y>0)
				{
					deltaDetect+=delta.y;
					if (deltaDetect > 50)
					{
						slided = true;
						OnPageDown(null);
					}
				}
			}
			else //第一次拖拽
			{
				deltaDetect=delta.y;
			}
		}
	}
	
	/// <summary>
	/// Each new press resets the swipe, so one press can turn at most one page.
	/// </summary>
	void OnCellPress (GameObject go, bool state)
	{
		if (state)
		{
			deltaDetect = 0;
			slided = false;
		}
	}
	
	/// <summary>
	/// Closes any tutorial and the mask, then deactivates the garage through showCloseAni. The
	/// deactivation triggers OnDisable, which does the cleanup.
	/// </summary>
	public void OnClose(GameObject obj)
	{
		Core.EventSystem.closeCurNewerTutor();
		Core.EventSystem.RaiseShowMask(false);
		StartCoroutine(showCloseAni());
		
		Core.EventSystem.newerTutorShow(2);
	}
	
	/// <summary>
	/// Opens the item popup for one consumable slot. The slot is the last character of the button's
	/// name minus one, so a name ending in 2 selects controlIdx[1]; an empty slot passes -1.
	/// </summary>
	void OnControlDetail(GameObject obj)
	{
		int idx = int.Parse(obj.name.Substring(obj.name.Length - 1))-1;
		SystemPopup temp= systempopup.GetComponent<SystemPopup>();
		temp.Init(false, controlIdx[idx],new SystemPopup.closeParent(closeMe), true, shopbuyShowObj);
		systempopup.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Sends a control-system upgrade for the kart in the detail panel. When there is a server
	/// record and a further level is configured, it first requires the kart level to reach the next
	/// level's limit and enough gold (lucci). Short gold instead offers to open the gold shop.
	/// Without a record these checks are skipped.
	/// </summary>
	void OnControlremake(GameObject go)
	{
		if (info != null)
		{
			KartDefinition curdef = KartDefinitionManager.Instance.getKartDefinition(info.iItemId);
			KartSystem curKart = KartSystemConfig.Instance.getKartSystem(curdef.SystemGroup, KartSystemType.KST_CONTROL, info.iItemControlLevel);
			if (curKart!= null)
			{
				// 等级限制
				int limit = 0;
				if ((limit = KartSystemConfig.Instance.GetKartSystemLimitlevel(info.iItemControlLevel + 1)) > info.iItemLvl)
				{
					string tips = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_CAR_LEVEL1"), limit);
					MessageBoxManager.Instance.ShowMessage(tips, POPUP_MSG_TYPE.Tip);
					return;
				}
				else if (curKart.lucci > (int)KartOptions.Instance.Lucci)			// 金币
				{
					string tips = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_MONEY1"), curKart.lucci);
					MessageBoxManager.Instance.ShowMessage(tips, POPUP_MSG_TYPE.OKORCANCEL,0,new MessageCallBack(delegate() {
                                                                                              RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GOLD;
                                                                                              Logic_Manager.Instance.showNetLoading(true);
		                                                                                      KartPacketRequest.RushGetShop();
	                                                                                          }));
					return;
				}
			}
			
		}
		// The effects and the tutorial follow-up start as soon as the request is sent, before any
		// server answer.
		Effect_CanGaizao.setActive(false);
        Effect_CarLevelUp.setActive(true);
        KartPacketRequest.RushEnchangeRequest(detailUID, KartSystemType.KST_CONTROL);
        Core.EventSystem.RaiseNetLoadingHandle(true);

        // The strength button's first child sprite is switched on with enhanceAble. When it is on,
        // the strength tutorial step is tried next.
        UISprite Isnt = (UISprite)strength.GetComponentInChildren(typeof(UISprite));
		if(Isnt.enabled)
		{
			//是否能够触发强化
			Invoke("newTurorShowToStrong",0.01f);
		}
		else
		{
			Invoke("newTurorShowTobeforClose",0.01f);
		}
	}
	
	void OnDefUpdate(float val)
	{
		KartDefinition curdef = KartDefinitionManager.Instance.getKartDefinition(tempid);
		defence.text = ((int)val).ToString() + "/" + curdef.DefenseFFinal.ToString();
	}
	
	/// <summary>
	/// Hides the detail panel and resets curlevel, so the next opening doesn't play level-up
	/// effects.
	/// </summary>
	void OnDetailClose (GameObject go)
	{
		detailPanel.gameObject.SetActive(false);
		curlevel = -1;

		if (NewerTurorMonitor.getCurShowState().Equals("1010"))
		{
			Core.EventSystem.closeCurNewerTutor();
		}
	}
	
	/// <summary>
	/// Reverses the += subscriptions made in OnEnable. Handlers assigned with = (drag, press,
	/// proficiency items, tabs, detail close) stay in place and are overwritten on the next enable.
	/// At the end the shop model goes back to the equipped body if a different kart was previewed.
	/// </summary>
	void OnDisable()
	{
		
		if(NewerTurorMonitor.getCurShowState().Equals("1008"))
		{
			Core.EventSystem.closeCurNewerTutor();
		}
		HideAll(0);
		HideAll(1);
		HideAll(2);
		for (int i = 0; i < STEP; i++)
		{
			KartDetail temp = carpair[i].GetComponent<KartDetail>();
			temp.onCarSelected -= OnCarSelected;
			temp.onEquip -= OnEquip;
		}
		Core.EventSystem.GarageErrEvent -= OnSystemStrengthErr;	
		Core.EventSystem.RefreshTop -= OnRefreshTop;
		Core.EventSystem.RushKartDetail -= updateDetail;
		
		UIEventListener.Get(close).onClick -= OnClose;
		
		Core.EventSystem.MenuOpenGarage -= Refresh;
		Core.EventSystem.RefreshGarageDetail -= RefreshDetail;
		UIEventListener.Get(strength).onClick -= OnStrength;
		UIEventListener.Get(strength).onPress -= press3;
		UIEventListener.Get(controlremake).onClick -= OnControlremake;
		UIEventListener.Get(controlremake).onPress -= press5;
		UIEventListener.Get(Equip).onClick -= OnEquip;
		UIEventListener.Get(Equip).onPress -= press1;

		Core.EventSystem.StrengthEvent -= OnStrengthed;
		UIEventListener.Get(skilldetail).onClick -= OnSkillDetail;
		UIEventListener.Get(skilldetail).onPress -= press2;
		for (int i = 0; i < 3; i++)
		{
			UIEventListener.Get(controlBtn[i]).onClick -= OnControlDetail;
			UIEventListener.Get(controlBtn[i]).onPress -= press10;
			UIEventListener.Get(skills[i].gameObject).onClick -= OnShowTip;
		}
		
		accebar.GetComponent<TweenWidth>().OnWidthUpdateEvent -= OnAcceUpdate;
		speedbar.GetComponent<TweenWidth>().OnWidthUpdateEvent -= OnSpeedUpdate;
		flexbar.GetComponent<TweenWidth>().OnWidthUpdateEvent -= OnFlexUpdate;
		powerbar.GetComponent<TweenWidth>().OnWidthUpdateEvent -= OnPowerUpdate;
		defbar.GetComponent<TweenWidth>().OnWidthUpdateEvent -= OnDefUpdate;
		
		scrollview.onDragFinished -= OnDragEnd;
		scrollview.onScollfinished -= OnScrollEnd;
		
		Core.EventSystem.GarageSuccessEvent -= OnShowSuccess;

		if (KartOptions.Instance.KartBodyItemId != showingID)
		{
			Item curItem = ItemManager.Instance.GetItemById(KartOptions.Instance.KartBodyItemId);
			ShopModelManager.Instance.SetBodyModel(curItem.model);
		}
	}
	
	void OnDragEnd()
	{
		bCheckScrollviewPos = true;
	}
	
	/// <summary>
	/// Resets to the owned tab on page 1, rebuilds the lists and selects the first card, all before
	/// the event subscriptions below. It then records button scales, hooks buttons, bar tweens, the
	/// scroll view and the success effects, closes the detail panel and records the equipped body
	/// as the previewed model.
	/// </summary>
	void OnEnable()
	{
		curUnHaveflg =true;
		// The background and every card feed the same swipe detector, so a drag anywhere over the
		// cards can turn a page.
		UIEventListener.Get(cellBackGround).onDrag = OnCellDrag;
		UIEventListener.Get(cellBackGround).onPress = OnCellPress;
		
		for (int i = 0; i < STEP; i++)
		{
			KartDetail temp = carpair[i].GetComponent<KartDetail>();
			temp.onCarSelected += OnCarSelected;
			temp.onEquip += OnEquip;
			UIEventListener.Get(carpair[i]).onDrag = OnCellDrag;
			UIEventListener.Get(carpair[i]).onPress = OnCellPress;
			// Cards start hidden; RefreshPage activates only those that get a kart.
			carpair[i].SetActive(false);
		}
		showingTag = ShowingTag.Owned;
		ownedTag.GetComponent<UIToggle>().value = true;
		currentpage = 1;
		
		Refresh();
		SelectFirst();
		
		mEuqipBtnScale = Equip.transform.localScale;
		mSkillDetailBtnScale = skilldetail.transform.localScale;
		mStrengthBtnScale = strength.transform.localScale;
		mConChgScale = controlremake.transform.localScale;
		mChipBar = expbar.transform.localScale;
		mCloseBtnScale = close.transform.localScale;
        Core.EventSystem.MenuOpenGarage += Refresh;
        Core.EventSystem.RefreshGarageDetail += RefreshDetail;
        Core.EventSystem.GarageSuccessEvent += OnShowSuccess;
        Core.EventSystem.GarageErrEvent += OnSystemStrengthErr;
		Core.EventSystem.RefreshTop += OnRefreshTop;
		Core.EventSystem.RushKartDetail += updateDetail;
		
		UIEventListener.Get(close).onClick += OnClose;
		UIEventListener.Get(strength).onClick += OnStrength;
		UIEventListener.Get(strength).onPress += press3;
		UIEventListener.Get(Equip).onClick += OnEquip;
		UIEventListener.Get(Equip).onPress += press1;
		UIEventListener.Get(controlremake).onClick += OnControlremake;
		UIEventListener.Get(controlremake).onPress += press5;

        Core.EventSystem.StrengthEvent += OnStrengthed;
		
		UIEventListener.Get(skilldetail).onClick += OnSkillDetail;
		UIEventListener.Get(skilldetail).onPress += press2;
		// These handlers are assigned with =, replacing any earlier handler rather than adding to
		// it.
		UIEventListener.Get(proficientAddButton).onClick = OnProficientAdd;
		UIEventListener.Get(proficientItem1).onPress = OnUseProficientItem1;
		UIEventListener.Get(proficientItem2).onPress = OnUseProficientItem2;
		UIEventListener.Get(proficientItem3).onPress = OnUseProficientItem3;
		UIEventListener.Get(proficientBg).onClick = OnProficientClose;
		UIEventListener.Get(detailClose).onClick = OnDetailClose;
		UIEventListener.Get(ownedTag).onClick = OnOwnedTagClick;
		UIEventListener.Get(notOwnedTag).onClick = OnNotOwnedTagClick;
		
		accebar.GetComponent<TweenWidth>().OnWidthUpdateEvent += OnAcceUpdate;
		speedbar.GetComponent<TweenWidth>().OnWidthUpdateEvent += OnSpeedUpdate;
		flexbar.GetComponent<TweenWidth>().OnWidthUpdateEvent += OnFlexUpdate;
		powerbar.GetComponent<TweenWidth>().OnWidthUpdateEvent += OnPowerUpdate;
		defbar.GetComponent<TweenWidth>().OnWidthUpdateEvent += OnDefUpdate;
		
		scrollview.onDragFinished += OnDragEnd;
		scrollview.onScollfinished += OnScrollEnd;
		
		for (int i = 0; i < 3; i++)
		{
			mControlBtnScale[i] = controlbg[i].transform.localScale;
            UIEventListener.Get(controlBtn[i]).onClick += OnControlDetail;
			UIEventListener.Get(controlBtn[i]).onPress += press10;
			UIEventListener.Get(skills[i].gameObject).onClick += OnShowTip;
		}
		changeTweenModel(0, 1);
		
		// Each success effect's scale tween ends by calling its finish handler, which loops the
		// sprite animation and schedules the hide.
		EventDelegate.Add(Effect_UpdateSuccess.transform.FindChild("uplevel").gameObject.GetComponent<TweenScale>().onFinished, onUpdateFinished);
		EventDelegate.Add(Effect_BuySuccess.transform.FindChild("uplevel").gameObject.GetComponent<TweenScale>().onFinished, onBuyFinished);
		EventDelegate.Add(Effect_UpgradeSuccess.transform.FindChild("uplevel").gameObject.GetComponent<TweenScale>().onFinished, onUpgradeFinished);
		
		detailPanel.gameObject.SetActive(false);
		curlevel = -1;

		// The equipped body is taken as the model already on show, so OnEquipPreview only swaps
		// when another item is picked.
		showingID = KartOptions.Instance.KartBodyItemId;
	}
	
	void OnEngineDetail(GameObject obj)
	{
		int idx = int.Parse(obj.name.Substring(obj.name.Length - 1))-1;
		SystemPopup temp= systempopup.GetComponent<SystemPopup>();
		systempopup.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Engine counterpart of OnControlremake. It finds the selected kart's record by curuuItemIdx,
	/// checks the next engine level's required kart level and gold, and otherwise sends the engine
	/// request.
	/// </summary>
	void OnEngineremake(GameObject go)
	{
		RushItemInfo curKart = null;
		Effect_CanStrong.setActive(false);
		List<RushItemInfo> rushitems = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.BODY);
		for (int i = 0; i < rushitems.Count; i++)
		{
			if (rushitems[i].iUniqueId == curuuItemIdx)
			{
				curKart = rushitems[i];
				break;
			}
		}
		if (curKart != null)
		{
			//发动系统的升级条件如下：
			//需要的金钱是否足够
			//最高级别有没有超过当前
			KartDefinition curdef = KartDefinitionManager.Instance.getKartDefinition(curKart.iItemId);
			KartSystem neKart = KartSystemConfig.Instance.getKartSystem(curdef.SystemGroup, KartSystemType.KST_ENGINE, curKart.iItemPowerLevel);
			
			if (neKart != null)
			{
				// 等级限制
				int limit = 0;
				if ((limit = KartSystemConfig.Instance.GetKartSystemLimitlevel(curKart.iItemPowerLevel + 1)) > curKart.iItemLvl)
				{
					string tips = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_CAR_LEVEL1"), limit);
					MessageBoxManager.Instance.ShowMessage(tips, POPUP_MSG_TYPE.Tip);
					return;
				}
				else if (neKart.lucci > (int)KartOptions.Instance.Lucci)			 
				{
					string tips = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_MONEY1"), neKart.lucci);
					MessageBoxManager.Instance.ShowMessage(tips, POPUP_MSG_TYPE.OKORCANCEL,0,new MessageCallBack(delegate() {
                                                                                                RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GOLD;
                                                                                                Logic_Manager.Instance.showNetLoading(true);
		                                                                                        KartPacketRequest.RushGetShop();
	                                                                                            }));
					return;
				}
			}
		}
		KartPacketRequest.RushEnchangeRequest(curuuItemIdx, KartSystemType.KST_ENGINE);
	}
	
	/// <summary>
	/// Marks the selected card as equipped and all other cards as not equipped. It asks the server
	/// to switch bodies only when the selection is owned (unique id not 0) and differs from the
	/// equipped kart, sending the character's unique id with the request. It also clears the
	/// new-car flag.
	/// </summary>
	void OnEquip(GameObject go)
	{
		for (int i = 0; i < STEP; i++)
		{
			KartDetail temp = carpair[i].GetComponent<KartDetail>();
			OnShowSelected(temp.gameObject, false);
			temp.equip.SetActive(true);
			temp.equiped.SetActive(false);
			if (curItemIdx != 0 && curuuItemIdx!=0 && temp.carid == curItemIdx &&  temp.caruid == curuuItemIdx)
			{
				OnShowSelected(temp.gameObject, true);
				temp.equip.SetActive(false);
				temp.equiped.SetActive(true);
			}
		}
		if (KartOptions.Instance.KartBody != curuuItemIdx && curuuItemIdx != 0)
		{
			RushItemInfo modelinfo = GarageManager.Instance.GetRushItemByUid(KartOptions.Instance.Character);
			KartPacketRequest.RushChangeKartRequest(curuuItemIdx, modelinfo.iUniqueId);
		}

		ItemManager.haveNewCar = false;
	}
	
	/// <summary>
	/// Overload matching KartDetail.onEquip. The card's ids are ignored because the current
	/// selection is used.
	/// </summary>
	void OnEquip(long uid, int id, int idx)
	{
		OnEquip(null);
	}
	/// <summary>
	/// Tracks the previewed item id. Only a not-owned selection (unique id 0) swaps the shop model.
	/// </summary>
	void OnEquipPreview(GameObject go)
	{
		for (int i = 0; i < STEP; i++)
		{
			KartDetail temp = carpair[i].GetComponent<KartDetail>();
			OnShowSelected(temp.gameObject, false);
			if (curItemIdx != 0 && curuuItemIdx!=0 && temp.carid == curItemIdx && temp.caruid == curuuItemIdx)
			{
				OnShowSelected(temp.gameObject, true);
			}
		}
		if (showingID != curItemIdx)
		{
			showingID = curItemIdx;
			Item curItem = ItemManager.Instance.GetItemById(curItemIdx);
			if (curuuItemIdx == 0)
			{
				ShopModelManager.Instance.SetBodyModel(curItem.model);
			}

		}
	}
	
	void OnFlexUpdate(float val)
	{
		KartDefinition curdef = KartDefinitionManager.Instance.getKartDefinition(tempid);
		flexibility.text = ((int)val).ToString() + "/" + curdef.FlexibilityFinal.ToString();
	}
	
	/// <summary>
	/// Switching tabs resets to page 1 and repaints from the other list; clicking the tab that is
	/// already active does nothing.
	/// </summary>
	void OnNotOwnedTagClick(GameObject obj)
	{
		if (showingTag != ShowingTag.NotOwned)
		{
			curUnHaveflg = false;
			showingTag = ShowingTag.NotOwned;
			currentpage = 1;
			allpages = othercarlist.Count;
			RefreshPage();
		}
	}
	
	void OnOwnedTagClick(GameObject obj)
	{
		if (showingTag != ShowingTag.Owned)
		{
			curUnHaveflg = true;
			showingTag = ShowingTag.Owned;
			currentpage = 1;
			allpages = mycarlist.Count;
			RefreshPage();
		}
	}
	
	/// <summary>
	/// Advances one page unless already on the last one, using the same rounded-up page count as
	/// CheckPage. It then clears selection highlights, slides the card parent and repaints.
	/// </summary>
	void OnPageDown(GameObject obj)
	{
		int curallpages = (allpages  % STEP == 0) ? allpages / STEP : allpages / STEP + 1;
		if ( currentpage < curallpages)
		{
			currentpage ++;
		}
		else
		{
			return;
		}
		UnSelect();
		UITools.SlideAnimation(carpair[0].transform.parent, true);
		RefreshPage();
	}
	
	/// <summary>
	/// Goes back one page unless already on page 1.
	/// </summary>
	void OnPageUp(GameObject obj)
	{
		if (currentpage>1)
		{
			currentpage --;
		}
		else
		{
			return;
		}
		UnSelect();
		UITools.SlideAnimation(carpair[0].transform.parent, false);
		RefreshPage();
	}
	
	
	void OnPowerUpdate(float val)
	{
		KartDefinition curdef = KartDefinitionManager.Instance.getKartDefinition(tempid);
		power.text = ((int)val).ToString() + "/" + curdef.BoostChangeForceFFinal.ToString();
	}
	
	/// <summary>
	/// Opens the proficiency item popup with the counts last read by ShowGarageDetail or lowered by
	/// the use coroutines.
	/// </summary>
	void OnProficientAdd(GameObject go)
	{
		proficientAddObject.SetActive(true);
		proficientItem1.GetComponentInChildren<UILabel>().text = proficientItemCount1.ToString();
		proficientItem2.GetComponentInChildren<UILabel>().text = proficientItemCount2.ToString();
		proficientItem3.GetComponentInChildren<UILabel>().text = proficientItemCount3.ToString();
	}
	
	void OnProficientClose(GameObject go)
	{
		proficientAddObject.SetActive(false);
	}
	
	/// <summary>
	/// Recolors the upgrade cost after the top bar refreshes, using the control system at the
	/// current control level. With no record, or no further level, nothing changes.
	/// </summary>
	void OnRefreshTop()
	{
		if (info == null)
		{
			return;
		}
		KartDefinition curdef = KartDefinitionManager.Instance.getKartDefinition(curItemIdx);
		KartSystem KST_Control = KartSystemConfig.Instance.getKartSystem(curdef.SystemGroup, KartSystemType.KST_CONTROL, info.iItemControlLevel);
		if (KST_Control == null)
		{
			return;
		}
		
		if (KST_Control.lucci > (int)KartOptions.Instance.Lucci)			// 金币
		{
			updateGoldLimit.color = new Color32(216, 68, 83, 241);
			updateGoldLimit.effectColor = new Color32(96, 38, 38, 255);
		}
		else
		{
			updateGoldLimit.color = new Color32(125, 192, 243, 241);
			updateGoldLimit.effectColor = new Color32(56, 56, 56, 255);
		}
	}
	
	void OnScrollEnd()
	{}
	
	/// <summary>
	/// Marks step 1008 done if it is showing, opens the panel and fills it. An isShow of true
	/// restarts every bar tween from zero.
	/// </summary>
	void OnShowDetail(long uid, int id, bool isShow = false)
	{
		if(NewerTurorMonitor.getCurShowState().Equals("1008"))
		{
			NewerTurorMonitor.toSaveStateDone("1008");
			Core.EventSystem.closeCurNewerTutor();
		}

		detailPanel.gameObject.SetActive(true);
        ShowGarageDetail(uid, id,isShow);
	}
	
	void OnShowSelected(GameObject obj, bool show)
	{}
	
	/// <summary>
	/// Server success event. type picks the effect with the same numbering as HideAll, and type 0
	/// also plays the level-up effect; ShowSuccess then refreshes the detail.
	/// </summary>
	void OnShowSuccess(int type)
	{
		if (type == 0)
		{
            Effect_CarLevelUp.setActive(true);
            ShowSuccess(Effect_BuySuccess);
		}
		else if (type == 1)
		{
			ShowSuccess(Effect_UpdateSuccess);
		}
		else 
		{
			ShowSuccess(Effect_UpgradeSuccess);
		}
	}
	
	/// <summary>
	/// Shows the skill description for the tapped slot of the kart in the detail panel; a slot with
	/// skill id 0 shows nothing. The index comes from the last character of the parent's name, so a
	/// name ending in 3 reads m_skillList[2].
	/// </summary>
	void OnShowTip(GameObject obj)
	{
		int idx = int.Parse(obj.transform.parent.gameObject.name.Substring(obj.transform.parent.gameObject.name.Length - 1))-1;
		Item it = ItemManager.Instance.GetItemById(detailID);
		if (it != null)
		{
			if (it.m_skillList[idx] != 0)
			{
				Core.EventSystem.RaiseMessageBoxDynamic(SkillManager.Instance.GetSkill(it.m_skillList[idx]).desc, 2f, obj.transform);
			}
		}
	}
	
	/// <summary>
	/// Opens the system popup for the detail kart's item id. Closing it through closeMe closes the
	/// garage.
	/// </summary>
	void OnSkillDetail(GameObject go)
	{
		if (NewerTurorMonitor.getCurShowState().Equals("1010"))
		{
			NewerTurorMonitor.toSaveStateDone("1010");
			Core.EventSystem.closeCurNewerTutor();
		}
		
		SystemPopup temp = systempopup.GetComponent<SystemPopup>();
		temp.Init(true, detailID, new SystemPopup.closeParent(closeMe), false, shopbuyShowObj);
		systempopup.gameObject.SetActive(true);
	}
	
	void OnSpeedUpdate(float val)
	{
		KartDefinition curdef = KartDefinitionManager.Instance.getKartDefinition(tempid);
		maxspeed.text = ((int)val).ToString() + "/" + curdef.MaxSpeedFinal.ToString();
	}
	
	/// <summary>
	/// Star-up button. It reads the owned count of the kart's star chip item and the count needed
	/// for the next star: Star1Count with no record or at star 0, Star2Count at star 1, Star3Count
	/// at star 2. When chips are short it opens a purchase confirm or requests the sale shop.
	/// Otherwise it composes a not-owned kart or enhances an owned one.
	/// </summary>
	void OnStrength(GameObject go)
	{
		Invoke("newTurorShowTobeforClose", 0.1f);
		
		// enhanceAble is false for a not-owned kart without enough chips and for any kart with no
		// further star, so the button does nothing in those cases.
		if (enhanceAble)
		{
			int curCount = 0;
			int limitCount = 0;
			KartDefinition curdef = KartDefinitionManager.Instance.getKartDefinition(detailID);
			if (ChipsManager.Instance.myDecomposeItems.ContainsKey(curdef.StarItemIdx))
			{
				curCount = ChipsManager.Instance.myDecomposeItems[curdef.StarItemIdx].iCount;
			}
			if (info == null)
			{
				limitCount = curdef.Star1Count;
			}
			else if (info.iItemStarLevel + 1 == 1)
			{
				limitCount = curdef.Star1Count;
			}
			else if (info.iItemStarLevel + 1 == 2)
			{
				limitCount = curdef.Star2Count;
			}
			else if (info.iItemStarLevel + 1 == 3)
			{
				limitCount = curdef.Star3Count;
			}
			if (curCount < limitCount)
			{
				
				ItemFallAddressDetail curAddress = ItemFallAddress.Instance.getItemFallAddress(curdef.StarItemIdx);
				int fall_desc = -1;
				int.TryParse(curAddress.fall_desc, out fall_desc);
				
				if (fall_desc!=-1)
				{
                    KartMallConfig.MALL_TYPE keyType = (KartMallConfig.MALL_TYPE)KartMallConfig.Instance.GetMallById(fall_desc).GetMall_type();
                    shopbuyShowObj.GetComponent<ShopBuyComfirm>().SetCurIdx((int)fall_desc,keyType);
                    shopbuyShowObj.SetActive(true);
					
				}
				else
				{
					Logic_Manager.Instance.showNetLoading(true);
					KartPacketRequest.RushShopSaleItem();
				}
				
			}
			else
			{
				if (needCompose)
				{
					Effect_Strong.setActive(true);
					KartPacketRequest.RushComposeRequest(detailID);
				}
				else
				{
					Effect_Strong.setActive(true);
					KartPacketRequest.RushEnhanceRequest(detailUID);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Server event after a strength or compose action. It selects the returned kart and rebuilds
	/// the list; after a compose, needCompose is still true, so RefreshKartList moves to the page
	/// holding the new kart.
	/// </summary>
	void OnStrengthed(int itemid, long uuid)
	{
		curuuItemIdx = uuid;
		curItemIdx = itemid;
		Refresh();
	}
	
	/// <summary>
	/// Maps server error codes to tip texts. Any other code shows nothing.
	/// </summary>
	void OnSystemStrengthErr(int code)
	{
		if (code == 30009)
		{
			MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_MONEY"), POPUP_MSG_TYPE.Tip);
		}
		else if (code == 20008)
		{
			MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("WRONG_TYPE"), POPUP_MSG_TYPE.Tip);
		}
		else if (code == 20009)
		{
			MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_CAR_LEVEL"), POPUP_MSG_TYPE.Tip);
		}
		else if (code == 20010)
		{
			MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_SYSTEM"), POPUP_MSG_TYPE.Tip);
		}
	}
	
	void onUpdateFinished()
	{
		UISpriteAnimation uisa = Effect_UpdateSuccess.transform.FindChild("uplevel").gameObject.GetComponent<UISpriteAnimation>();
		uisa.Reset();
		uisa.loop = true;
		uisa.enabled = true;
		StartCoroutine(DelayHideSuccess(1f, 1));
	}
	
	void onUpgradeFinished()
	{
		UISpriteAnimation uisa = Effect_UpgradeSuccess.transform.FindChild("uplevel").gameObject.GetComponent<UISpriteAnimation>();
		uisa.Reset();
		uisa.loop = true;
		uisa.enabled = true;
		StartCoroutine(DelayHideSuccess(1f, 2));
	}
	
	/// <summary>
	/// Only the press-down edge starts the coroutine, which then watches the mouse itself to detect
	/// release.
	/// </summary>
	void OnUseProficientItem1(GameObject go, bool state)
	{
		if (state)
		{
			// 	根据状态执行不同的方法
			StartCoroutine(_OnUseProficientItem1());
		}
	}
	
	void OnUseProficientItem2(GameObject go, bool state)
	{
		// 	根据状态执行不同的方法
		if (state)
		{
			StartCoroutine(_OnUseProficientItem2());
		}
	}
	
	void OnUseProficientItem3(GameObject go, bool state)
	{
		// 	根据状态执行不同的方法
		if (state)
		{
			StartCoroutine(_OnUseProficientItem3());
		}
	}
	
	void press1 (GameObject obj, bool isPressed)
	{}
	
	void press10 (GameObject obj, bool isPressed)
	{

	}
	
	void press2 (GameObject obj, bool isPressed)
	{}
	
	void press3 (GameObject obj, bool isPressed)
	{
	}
	
	void press4 (GameObject obj, bool isPressed)
	{}
	
	void press5 (GameObject obj, bool isPressed)
	{
	}
	
	void press6 (GameObject obj, bool isPressed)
	{
	}
	
	void press7 (GameObject obj, bool isPressed)
	{
	}
	
	void press9 (GameObject obj, bool isPressed)
	{}
	
	/// <summary>
	/// Sets the page that holds the selected owned kart: index 7 with STEP 6 gives 7/6 + 1 = page
	/// 2. Only the owned list is searched.
	/// </summary>
	void RecalcCurrentPagebySelect()
	{
		for (int i = 0; i < mycarlist.Count; i++)
		{
			if (mycarlist[i].info.iUniqueId == curuuItemIdx)
			{
				currentpage = i / STEP + 1;
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the lists and pages, then raises the garage refresh event for other listeners.
	/// </summary>
	void Refresh()
	{
		RefreshKartList();
		Core.EventSystem.RaiseRefreshGarage();
	}
	
	/// <summary>
	/// Refreshes the detail for the kart already shown, without restarting the bar tweens.
	/// </summary>
	void RefreshDetail()
	{
		OnShowDetail(detailUID, detailID,false);
	}
	
	/// <summary>
	/// Sorts all body items with attri_point_group 1 by descending serial_id, then splits them into
	/// owned and not-owned. Owned karts put the equipped one first, then the rest. Not-owned karts
	/// put those with star chips in hand first, then those without. CheckNew then pulls flagged
	/// karts forward and the page is repainted.
	/// </summary>
	void RefreshKartList()
	{
		mycarlist.Clear();
		othercarlist.Clear();
		List<RushItemInfo> items = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.BODY);
		List<Item> allitems = ItemManager.Instance.GetItemsByType(ITEM_TYPE.BODY);
		allitems.Sort(CompareFunc);
		
		List<MyItem> mycarlist1 = new List<MyItem>();
		List<MyItem> othercarlist1 = new List<MyItem>();
		
		foreach (var item in allitems)
		{
			if (item.attri_point_group != 1)
			{
				continue;
			}
			bool yesmy = false;
			// Only the first server record with the item's id is used, so there is one card per
			// item id.
			foreach (var item2 in items)
			{
				if (item2.iItemId == item.idx)
				{
					yesmy = true;
					MyItem newitem = new MyItem();
					newitem.it = item;
					newitem.info = item2;
					
					if (KartOptions.Instance.KartBody == item2.iUniqueId)
					{
						mycarlist.Add(newitem); 
					}
					else
					{
						mycarlist1.Add(newitem);
					}
				}
				if (yesmy)
				{
					break;
				}
			}
			if (!yesmy)
			{
				MyItem nit = new MyItem();
				nit.it = item;
				int curstarCnt = 0;
				KartDefinition curdef = KartDefinitionManager.Instance.getKartDefinition(nit.it.idx);
				if (ChipsManager.Instance.myDecomposeItems.ContainsKey(curdef.StarItemIdx))
				{
					curstarCnt = ChipsManager.Instance.myDecomposeItems[curdef.StarItemIdx].iCount;
				}
				if (curstarCnt > 0)
				{
					othercarlist.Add(nit);
				}
				else
				{
					othercarlist1.Add(nit);
				}
			}
		}
		foreach (var item in mycarlist1)
		{
			mycarlist.Add(item);
		}
		mycarlist1.Clear();
		foreach (var item in othercarlist1)
		{
			othercarlist.Add(item);
		}
		othercarlist1.Clear();

		CheckNew();
		// allpages follows the list of the active tab.
		allpages = (showingTag == ShowingTag.Owned) ? mycarlist.Count : othercarlist.Count;
		if (needCompose)
		{
			RecalcCurrentPagebySelect();
		}
		RefreshPage();
	}
	
	/// <summary>
	/// Hides all cards, then fills them from the active list's slice for currentpage, clipped to
	/// the list's end; page 2 of 8 karts shows positions 6 and 7 in cards 0 and 1. Owned cards get
	/// stars, level and unique id, while not-owned cards get zeros.
	/// </summary>
	void RefreshPage()
	{
		CheckPage();
		List<RushItemInfo> info = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.BODY);
		for (int i = 0; i < STEP; i++)
		{
			KartDetail temp = carpair[i].GetComponent<KartDetail>();
			temp.selected.gameObject.SetActive(false);
			OnShowSelected(temp.gameObject, false);
			carpair[i].SetActive(false);
		}
		int startpos = (currentpage - 1) * STEP;
		int endpos = currentpage * STEP - 1;
		if (mycarlist.Count > 0 || othercarlist.Count > 0)
		{
			if (showingTag == ShowingTag.Owned)
			{
				// Current UTC time in epoch seconds, compared with each kart's iCreateDate. Karts
				// created within the last 3600 s get the card effect.
				TimeSpan ts = DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1);  
				long nowtimeStamp = (long)ts.TotalSeconds;
				
				endpos = Mathf.Min(endpos, mycarlist.Count - 1);
				for (var i = startpos; i <= endpos; i++)
				{
					KartDetail curk = carpair[i - startpos].GetComponent<KartDetail>();
					MyItem temp = mycarlist[i];
					bool isEffectOn = false;
					// 如果购买时间小于1小时
					if (nowtimeStamp <= temp.info.iCreateDate + 3600)
					{
						isEffectOn = true;
					}
					curk.Init(this, temp.it.item_name, temp.it.attri_desc, temp.it.m_Rank, temp.it.asset, temp.info.iItemStarLevel, temp.info.iItemLvl, temp.it.idx, temp.info.iUniqueId, i, isEffectOn);
					
					
					carpair[i - startpos].SetActive(true);
					// Keeps curidx in step with the selected kart's list position after
					// reordering.
					if (temp.info.iUniqueId == curuuItemIdx)
					{
						curidx = i;
					}
					// The first card on the page becomes curseletDetail. The detail tutorial is
					// tried only for list position 0 when that card is the equipped kart.
					if(i == startpos)
					{
						curseletDetail = carpair[0].GetComponent<KartDetail>();
						itemShowInfoBtn = showDetail;
						if(i==0 && KartOptions.Instance.KartBody == curseletDetail.caruid)
						{
							Invoke("newerTutorShowInfo_Invoke",0.05f);
						}
					}	 
				}
			}
			else
			{
				endpos = Mathf.Min(endpos, othercarlist.Count - 1);
				for (var i = startpos; i <= endpos; i++)
				{
					MyItem temp = othercarlist[i];
					carpair[i - startpos].GetComponent<KartDetail>().Init(this, temp.it.item_name, temp.it.attri_desc, temp.it.m_Rank, temp.it.asset, 0, 0, temp.it.idx, 0, i, false);
					carpair[i - startpos].SetActive(true);
					if(i == startpos)
					{
						curseletDetail = carpair[0].GetComponent<KartDetail>();
						itemShowInfoBtn = showDetail;
						if(i==0 && KartOptions.Instance.KartBody == curseletDetail.caruid)
						{
							Invoke("newerTutorShowInfo_Invoke",0.05f);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Highlights the card matching the current item id, unique id and list position, and passes
	/// the equipped card to OnShowSelected.
	/// </summary>
	void RefreshSelected()
	{
		for (int i = 0; i < STEP; i++)
		{
			KartDetail temp = carpair[i].GetComponent<KartDetail>();
			temp.selected.gameObject.SetActive(false);
			OnShowSelected(temp.gameObject, false);
			if(curItemIdx == temp.carid && curuuItemIdx==temp.caruid && curidx == temp.caridx )
			{
				temp.selected.gameObject.SetActive(true);
			}
			
			if (KartOptions.Instance.KartBody == temp.caruid)
			{
				OnShowSelected(temp.gameObject, true);
			}
		}
	}
	
	/// <summary>
	/// Selects the first owned kart and equips it, with no request sent if it is already equipped.
	/// Otherwise it selects the first not-owned kart with unique id 0. Highlights are refreshed
	/// afterwards.
	/// </summary>
	void SelectFirst()
	{
		if (mycarlist.Count > 0)
		{
			MyItem temp = mycarlist[0];
			OnCarSelected(temp.info.iUniqueId, temp.it.idx, 0,true);
			OnEquip(this.gameObject);
		}
		else if(othercarlist.Count>0)
		{
		MyItem temp = othercarlist[0];
		OnCarSelected(0,temp.it.idx, 0,true);
		}
		RefreshSelected();
	}
	
	/// <summary>
	/// Maps a rank to a quality sprite name. Ranks other than C, B, A and S leave the sprite
	/// unchanged.
	/// </summary>
	void SetRank(KART_RANK rank, ref UISprite sprite)
	{
		switch (rank)
		{
			case KART_RANK.C:
			// 普通	1
			sprite.spriteName = "Quality_C";
			break;
			case KART_RANK.B:
			// 稀有	2
			sprite.spriteName = "Quality_B";
			break;
			case KART_RANK.A:
			// 史诗	3
			sprite.spriteName = "Quality_A";
			break;
			case KART_RANK.S:
			// 传奇	4
			sprite.spriteName = "Quality_S";
			break;
		}
	}
	
	/// <summary>
	/// Fills the first starnum stars and empties the rest. A star effect plays only when a star
	/// switches to filled, is visible, and the panel was already showing (curlevel not -1).
	/// </summary>
	void SetStar(int starnum)
	{
		for (int i = 0; i < 3; i++)
		{
			if (i < starnum)
			{
				if (stars[i].spriteName != "Star")
				{
					stars[i].spriteName = "Star";
					if (stars[i].gameObject.activeSelf && curlevel != -1)
					{
						Effect_stars[i].setActive(true);
					}
				}
			}
			else
			{
				stars[i].spriteName = "StarBg";
			}
		}
	}
	
	/// <summary>
	/// Background sprite for a consumable slot; NONE marks an empty slot.
	/// </summary>
	void SetSystemRank(KART_RANK rank, ref UISprite sprite)
	{
		switch (rank)
		{
            case KART_RANK.NONE:
                // 弃用	0
                sprite.spriteName = "hui";
                break;
			case KART_RANK.C:
			// 普通	1
			sprite.spriteName = "C";
			break;
			case KART_RANK.B:
			// 稀有	2
			sprite.spriteName = "B";
			break;
			case KART_RANK.A:
			// 史诗	3
			sprite.spriteName = "A";
			break;
			case KART_RANK.S:
			// 传奇	4
			sprite.spriteName = "S";
			break;
		}
	}
	
	/// <summary>
	/// The first step of a coroutine runs inside StartCoroutine, so the garage is already inactive
	/// when OnClose continues.
	/// </summary>
	IEnumerator showCloseAni()
	{
		gameObject.SetActive(false);
		yield return null;
	}
	
	// 点击item按钮 显示大图
	void ShowDetail(GameObject go)
	{
        // Uses the current selection and restarts every bar tween.
        OnShowDetail(curuuItemIdx, curItemIdx, true);
	}
	
	/// <summary>
	/// Fills the detail panel for unique id uid and item id id. It finds the server record, which
	/// is null when uid is 0 or unknown, then the catalogue item. An owned kart shows current
	/// stats, proficiency, stars, skills and the next control upgrade; a not-owned kart shows base
	/// stats at level 1. The flags it sets drive the buttons at the end and the handlers, and
	/// afterwards coroutines stop and tutorials are re-checked.
	/// </summary>
	void ShowGarageDetail(long uid,int id,bool isShow = false)
 	{
		Effect_CanGaizao.setActive(false);
		Effect_CanStrong.setActive(false);
		// Fixed item ids for the three proficiency items. Their counts come from ChipsManager.
		proficientItemIdx1 = 3005;
		proficientItemCount1 = ChipsManager.Instance.getCountById(proficientItemIdx1);
		proficientItemIdx2 = 3006;
		proficientItemCount2 = ChipsManager.Instance.getCountById(proficientItemIdx2);
		proficientItemIdx3 = 3007;
		proficientItemCount3 = ChipsManager.Instance.getCountById(proficientItemIdx3);
		
		List<Item> allitems = ItemManager.Instance.GetItemsByType(ITEM_TYPE.BODY);
		
		List<RushItemInfo> infos = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.BODY);
		info = null;
		for (int j = 0; j < infos.Count; j++)
		{
			if (infos[j].iUniqueId == uid)
			{
				info = infos[j];
				break;
			}
		}
		
        for (int i = 0; i < allitems.Count; i++)
        {
            if (allitems[i].idx == id)
			{
				bool ifchangeitem = false;
				// ifchangeitem is true when the same owned kart is shown again, which lets the +N
				// performance gain appear below.
				if(detailUID ==  uid && detailUID != 0)
				{
					ifchangeitem = true;
				}
				detailUID = uid;
				detailID = id;
				// Not-owned karts can't use proficiency items, so the add button is hidden for uid
				// 0.
				if(uid == 0)
				{
					proficientAddButton.SetActive(false);
				}
				else
				{
					proficientAddButton.SetActive(true);
				}

				detailIcon.spriteName = allitems[i].asset;
				switch(allitems[i].m_Rank)
				{
				case (int)KART_RANK.C:
					detailQualityFrame.spriteName = "Frame_c";
					detailQualityIcon.spriteName = "Angle_c";
					break;
				case (int)KART_RANK.B:
					detailQualityFrame.spriteName = "Frame_b";
					detailQualityIcon.spriteName = "Angle_b";
					break;
				case (int)KART_RANK.A:
					detailQualityFrame.spriteName = "Frame_a";
					detailQualityIcon.spriteName = "Angle_a";
					break;
				case (int)KART_RANK.S:
					detailQualityFrame.spriteName = "Frame_s";
					detailQualityIcon.spriteName = "Angle_s";
					break;
				}
				
				tempid = id;
				name.text = allitems[i].item_name;
				if (info != null)
				{
					detailTimeLimitLabel.text = string.Empty;
					KartDefinition curKart = KartDefinitionManager.Instance.getKartDefinition(id);
					accelate.text = info.acceleration.ToString() + "/" + curKart.AccelerationFinal.ToString();
					// Bars use stat/100 of the full width: acceleration 55 on a 200 px bar gives
					// 110 px. A zero stat hides the bar. Otherwise the bar tweens from 0 over 1 s
					// when isShow is set or its width differs from the target.
					float val = (info.acceleration) * 1.0f / 100;
					if (val == 0f)
					{
						accebar.enabled = false;
					}
					else
					{
						accebar.enabled = true;
						if (isShow || accebar.width != Mathf.RoundToInt(val * widths[0]))
						{
							accebar.width = 0;
							TweenWidth.Begin(accebar, 1.0f, Mathf.RoundToInt(val * widths[0])).method = UITweener.Method.EaseInOut;
						}
					}
					
					
					
					maxspeed.text = info.maxSpeed.ToString() + "/" + curKart.MaxSpeedFinal.ToString();
					val = (info.maxSpeed * 1.0f / 100);
					if (val == 0f)
					{
						speedbar.enabled = false;
					}
					else
					{
						speedbar.enabled = true;
						if (isShow || speedbar.width != Mathf.RoundToInt(val * widths[1]))
						{
							speedbar.width = 0;
							TweenWidth.Begin(speedbar, 1.0f, Mathf.RoundToInt(val * widths[1])).method = UITweener.Method.EaseInOut;
						}
					}
					
					
					
					flexibility.text = info.flexibility.ToString() + "/" + curKart.FlexibilityFinal.ToString();
					val = (info.flexibility * 1.0f / 100);
					if (val == 0f)
					{
						flexbar.enabled = false;
					}
					else
					{
						flexbar.enabled = true;
						if (isShow || flexbar.width != Mathf.RoundToInt(val * widths[2]))
						{
							flexbar.width = 0;
							TweenWidth.Begin(flexbar, 1.0f, Mathf.RoundToInt(val * widths[2])).method = UITweener.Method.EaseInOut;
						}
					}

					
					
					power.text = info.boostChangeForce.ToString() + "/" + curKart.BoostChangeForceFFinal.ToString();
					val = (info.boostChangeForce * 1.0f / 100);
					if (val == 0f)
					{
						powerbar.enabled = false;
					}
					else
					{
						powerbar.enabled = true;
						if (isShow || powerbar.width != Mathf.RoundToInt(val * widths[3]))
						{
							powerbar.width = 0;
							TweenWidth.Begin(powerbar, 1.0f, Mathf.RoundToInt(val * widths[3])).method = UITweener.Method.EaseInOut;
						}
					}
					
					
					defence.text = info.defense.ToString() + "/" + curKart.DefenseFFinal.ToString();
					val = (info.defense * 1.0f / 100);
					if (val == 0f)
					{
						defbar.enabled = false;
					}
					else
					{
						defbar.enabled = true;
						if (isShow || defbar.width != Mathf.RoundToInt(val * widths[4]))
						{
							defbar.width = 0;
							TweenWidth.Begin(defbar, 1.0f, Mathf.RoundToInt(val * widths[4])).method = UITweener.Method.EaseInOut;
						}
					}
					
					val =  (curKart.AccelerationFinal*1.0f / 100);
					if (val == 0f)
					{
						accebarmax.enabled = false;
					}
					else
					{
						accebarmax.enabled = true;
						if (isShow || accebarmax.width != Mathf.RoundToInt(val * widths[5]))
						{
							accebarmax.width = 0;
							TweenWidth.Begin(accebarmax, 1.0f, Mathf.RoundToInt(val * widths[5])).method = UITweener.Method.EaseInOut;
						}
					}
					val = (curKart.MaxSpeedFinal*1.0f / 100);
					if (val == 0f)
					{
						speedbarmax.enabled = false;
					}
					else
					{
						speedbarmax.enabled = true;
						if (isShow || speedbarmax.width != Mathf.RoundToInt(val * widths[6]))
						{
							speedbarmax.width = 0;
							TweenWidth.Begin(speedbarmax, 1.0f, Mathf.RoundToInt(val * widths[6])).method = UITweener.Method.EaseInOut;
						}
					}
					val = (curKart.FlexibilityFinal*1.0f / 100);
					if (val == 0f)
					{
						flexbarmax.enabled = false;
					}
					else
					{
						flexbarmax.enabled = true;
						if (isShow || flexbarmax.width != Mathf.RoundToInt(val * widths[7]))
						{
							flexbarmax.width = 0;
							TweenWidth.Begin(flexbarmax, 1.0f, Mathf.RoundToInt(val * widths[7])).method = UITweener.Method.EaseInOut;
						}
					}
					val = (curKart.BoostChangeForceFFinal*1.0f / 100);
					if (val == 0f)
					{
						powerbarmax.enabled = false;
					}
					else
					{
						powerbarmax.enabled = true;
						if (isShow || powerbarmax.width != Mathf.RoundToInt(val * widths[8]))
						{
							powerbarmax.width = 0;
							TweenWidth.Begin(powerbarmax, 1.0f, Mathf.RoundToInt(val * widths[8])).method = UITweener.Method.EaseInOut;
						}
					}
					val = (curKart.DefenseFFinal*1.0f / 100);
					if (val == 0f)
					{
						defbarmax.enabled = false;
					}
					else
					{
						defbarmax.enabled = true;
						if (isShow || defbarmax.width != Mathf.RoundToInt(val * widths[9]))
						{
							defbarmax.width = 0;
							TweenWidth.Begin(defbarmax, 1.0f, Mathf.RoundToInt(val * widths[9])).method = UITweener.Method.EaseInOut;
						}
					}
					
					// Level cap for the star level, chosen the same way as in the proficiency
					// coroutines.
					CONFIG_PARAM cp = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
					switch (info.iItemStarLevel)
					{
						case 1:
							cp = CONFIG_PARAM.ONE_STAR_LEVEL_LIMIT;
							break;
						case 2:
							cp = CONFIG_PARAM.TWO_STAR_LEVEL_LIMIT;
							break;
						case 3:
							cp = CONFIG_PARAM.THREE_STAR_LEVEL_LIMIT;
							break;
					}
					int limit = GameParamManager.Instance.GetParam(cp);
						
                    // At the cap the bar is full and reads MAX; otherwise it shows exp over the
                    // level's maximum.
                    if (info.iItemLvl == limit)
					{
						proficient.text = "MAX";
						val = 1;
					}
					else
					{
						proficient.text = info.iItemExp.ToString() + "/" + ItemManager.Instance.GetKartMaxExpByLevel(info.iItemLvl);
						val = (info.iItemExp * 1f) / ItemManager.Instance.GetKartMaxExpByLevel(info.iItemLvl);
					}
					if (val == 0f)
					{
						proficientbar.enabled = false;
					}
					else
					{
						proficientbar.enabled = true;
						if (isShow || proficientbar.width != Mathf.RoundToInt(val * widths[10]))
						{
							proficientbar.width = 0;
							TweenWidth.Begin(proficientbar, 1.0f, Mathf.RoundToInt(val * widths[10])).method = UITweener.Method.EaseInOut;
						}
					}
					
					comprehensive.text = (info.acceleration + info.maxSpeed + info.flexibility + info.boostChangeForce + info.defense).ToString() + "/" + (curKart.AccelerationFinal + curKart.MaxSpeedFinal + curKart.FlexibilityFinal + curKart.BoostChangeForceFFinal + curKart.DefenseFFinal).ToString();

					
					var val1 = info.acceleration + info.maxSpeed + info.flexibility + info.boostChangeForce + info.defense;
					add.gameObject.SetActive(false);
					// Shows the gain and replays the add tween. Example: a previous total of 300
					// and a new total of 320 shows +20.
					if (ifchangeitem && val1 > lastPerformance)
					{
						add.gameObject.SetActive(true);
						add.text = "+" + (val1 - lastPerformance).ToString();
						var tweener = add.GetComponent<UITweener>();
						tweener.enabled= true;
						EventDelegate.Add(tweener.onFinished, delegate() { 
							tweener.enabled = false;
							add.gameObject.SetActive(false);
						});
						tweener.tweenFactor = 0f;
						tweener.PlayForward();
					}
					lastPerformance = val1;

					// All three stars are visible by default, two if the kart has no third-star
					// cost, and one if it has no second-star cost.
					HideStar(3);
					if (curKart.Star3Count == 0)
					{
						HideStar(2);
					}
					else if (curKart.Star2Count == 0)
					{
						HideStar(1);
					}

					for (int j = 0; j < 3; j++)
					{
						// A skill slot is shown only together with its star. Slots below the star
						// level are unlocked, and the mask animation plays when a mask disappears
						// while the panel is open.
						skills[j].transform.parent.gameObject.SetActive(stars[j].gameObject.activeSelf);
						int skillId= j < allitems[i].m_skillList.Count ? allitems[i].m_skillList[j] : 0;

						if (j < info.iItemStarLevel)
						{
                            if (skillsMask[j].gameObject.activeSelf && curlevel != -1)
                            {
                                copyAnimation(skillsMask[j].gameObject, skillsMaskAnimation);
                            }
						
							skillsMask[j].gameObject.SetActive(false);
							skillsText[j].text = AssetSysTextManager.Inst.GetText("SKILLUNLOCKED");
						}
						else
						{
							skillsMask[j].gameObject.SetActive(true);
							skillsText[j].text = string.Format(AssetSysTextManager.Inst.GetText("SKILLTOUNLOCK"), j + 1);
						}
						if (skillId == 0)
						{
							skills[j].spriteName = string.Empty;
						}
						else
						{
							Skill curSkill = SkillManager.Instance.GetSkill(skillId);
							skills[j].spriteName = curSkill.icon_name;
						}
						
					}
					SetStar(info.iItemStarLevel);
					updatelevelLabel(info.iItemLvl);
					
					needCompose = false;
					List<RushItemInfo> infos1 = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.KartChips);
					int curstarCnt = 0;
					int limitstarCnt = 0;
					if (ChipsManager.Instance.myDecomposeItems.ContainsKey(curKart.StarItemIdx))
					{
						curstarCnt =ChipsManager.Instance.myDecomposeItems[curKart.StarItemIdx].iCount;
					}
					// Chips needed for the next star; at star 1 that is Star2Count. A requirement
					// of 0 means there is no further star, so the bar is full, reads MAX,
					// enhancing is off and the skill detail button is hidden.
					if (info.iItemStarLevel + 1 == 1)
					{
						limitstarCnt = curKart.Star1Count;
					}
					else if (info.iItemStarLevel + 1 == 2)
					{
						limitstarCnt = curKart.Star2Count;
					}
					else if (info.iItemStarLevel + 1 == 3)
					{
						limitstarCnt = curKart.Star3Count;
					}
					val = 0;
					if (limitstarCnt == 0)
					{
						val = 1;
						expnum.text = "MAX";
						enhanceAble = false;
						skilldetail.SetActive(false);
					}
					else
					{
						enhanceAble = true;
						UILabel name1 = (UILabel)strength.GetComponentInChildren(typeof(UILabel));
						// Chip bar fraction, capped at 1: 3 of 10 chips gives 0.3 of the full
						// width. Having enough chips also relabels the strength button from the
						// coupon text to STRENGTH.
						val=(curstarCnt) * 1f/(limitstarCnt);
						if (curstarCnt >= limitstarCnt)
						{
							val = 1;
							name1.text = AssetSysTextManager.Inst.GetText("STRENGTH");
						}
						else
						{
							name1.text = AssetSysTextManager.Inst.GetText("USE_COUPON");
						}
						expnum.text = curstarCnt + "/" + limitstarCnt;
						skilldetail.SetActive(true);
					}
					if (val == 0f)
					{
						expbar.enabled = false;
					}
					else
					{
						expbar.enabled = true;
						int barwidth = Mathf.RoundToInt(val * widths[11]);
						if (barwidth < 26)
						{
							barwidth = 26;
						}
						if (isShow || expbar.width != barwidth)
						{
							expbar.width = 0;
							TweenWidth.Begin(expbar, 1.0f, 
							                 Mathf.RoundToInt(val * widths[11]),(limitstarCnt==0)?-1:curstarCnt).method = UITweener.Method.EaseInOut;
						}
					}							
					
					changeControlAble = true;
            // tm ends up as the control system at the current control level; a null result means
            // there is no further control level.
            int systemid = curKart.SystemGroup;
						// 发动机系统
						KartSystem tm = KartSystemConfig.Instance.getKartSystem(systemid, KartSystemType.KST_ENGINE, info.iItemPowerLevel);
						controlLevel.text = "LV." + info.iItemControlLevel;
						//操纵系统
                        
						tm = KartSystemConfig.Instance.getKartSystem(systemid, KartSystemType.KST_CONTROL, info.iItemControlLevel);
						
						if (tm != null)
						{
                            controlremake.SetActive(true);
                            controlMax.SetActive(false);
                            
							// Required kart level for the next control level, shown red when it is
							// above the kart's level.
							limit = KartSystemConfig.Instance.GetKartSystemLimitlevel(info.iItemControlLevel + 1);
							// 系统等级 限制
							updateLevelLimit.text = "LV." + limit.ToString();
							//如果限制等级大于
							if (limit > info.iItemLvl)
							{
                                updateLevelLimit.color =updateLevelLimitTip.color= new Color32(216, 68, 83, 241);
                                updateLevelLimit.effectColor = updateLevelLimitTip.effectColor = new Color32(96, 38, 38, 255);
							}
							else
							{
                                updateLevelLimit.color=updateLevelLimitTip.color = new Color32(125, 192, 243, 241);
                                updateLevelLimit.effectColor = updateLevelLimitTip.effectColor = new Color32(56, 56, 56, 255);
							}
							// 			升级费用 限制
                            updateGoldLimit.text = tm.lucci.ToString();
							if (tm.lucci > (int)KartOptions.Instance.Lucci)			// 金币
							{
                                updateGoldLimit.color = new Color32(216, 68, 83, 241);
                                updateGoldLimit.effectColor = new Color32(96, 38, 38, 255);
							}
							else
							{
                                updateGoldLimit.color = new Color32(125, 192, 243, 241);
                                updateGoldLimit.effectColor = new Color32(56, 56, 56, 255);
							}
							
							// Each of the three consumable slots shows owned/required, its item
							// icon and its rank. A slot with a zero required count is blank,
							// masked and gets controlIdx -1. Any short slot masks itself and
							// disables the upgrade.
							int curcnt = 0;
							if (ChipsManager.Instance.myDecomposeItems.ContainsKey(tm.item1_idx))
							{
								curcnt = ChipsManager.Instance.myDecomposeItems[tm.item1_idx].iCount;
							}
							Item curconsumeItem = ItemManager.Instance.GetItemById(tm.item1_idx);
							if (tm.item1_count!=0)
							{
								control[0].text = curcnt + "/" + tm.item1_count;
								controlicon[0].spriteName = curconsumeItem.asset;
								SetSystemRank((KART_RANK)(curconsumeItem.m_Rank), ref controlbg[0]);
								SetRank((KART_RANK)(curconsumeItem.m_Rank), ref controlquality[0]);
								controlmask[0].gameObject.SetActive(false);
								
								if (curcnt < tm.item1_count)
								{
									changeControlAble = false;
									controlmask[0].gameObject.SetActive(true);
								}
								controlIdx[0]=tm.item1_idx;
							}
							else
							{
								control[0].text = string.Empty;
								controlicon[0].spriteName = string.Empty;
								SetSystemRank(KART_RANK.NONE, ref controlbg[0]);
								controlmask[0].gameObject.SetActive(true);	
								controlIdx[0]=-1;
							}	
							curcnt = 0;
							if (ChipsManager.Instance.myDecomposeItems.ContainsKey(tm.item2_idx))
							{
								curcnt = ChipsManager.Instance.myDecomposeItems[tm.item2_idx].iCount;
							}
							Item curconsumeItem2 = ItemManager.Instance.GetItemById(tm.item2_idx);
							if (tm.item2_count!=0)
							{
								control[1].text = curcnt + "/" + tm.item2_count;
								controlicon[1].spriteName = curconsumeItem2.asset;
								SetSystemRank((KART_RANK)(curconsumeItem2.m_Rank), ref controlbg[1]);
								SetRank((KART_RANK)(curconsumeItem2.m_Rank), ref controlquality[1]);
								controlmask[1].gameObject.SetActive(false);
								
								if (curcnt < tm.item2_count)
								{
									changeControlAble = false;
									controlmask[1].gameObject.SetActive(true);
								}
								controlIdx[1] = tm.item2_idx;
							}
							else
							{
								control[1].text = string.Empty;
								controlicon[1].spriteName = string.Empty;
								SetSystemRank(KART_RANK.NONE, ref controlbg[1]);
								controlmask[1].gameObject.SetActive(true);
								
								controlIdx[1] = -1;
							}
							
							curcnt = 0;
							if (ChipsManager.Instance.myDecomposeItems.ContainsKey(tm.item3_idx))
							{
								curcnt = ChipsManager.Instance.myDecomposeItems[tm.item3_idx].iCount;
							}
							Item curconsumeItem3 = ItemManager.Instance.GetItemById(tm.item3_idx);
							if (tm.item3_count!=0)
							{
								control[2].text = curcnt + "/" + tm.item3_count;
								controlicon[2].spriteName = curconsumeItem3.asset;
								SetSystemRank((KART_RANK)(curconsumeItem3.m_Rank), ref controlbg[2]);
								SetRank((KART_RANK)(curconsumeItem3.m_Rank), ref controlquality[2]);
								controlmask[2].gameObject.SetActive(false);
								
								if (curcnt < tm.item3_count)
								{
									changeControlAble = false;
									controlmask[2].gameObject.SetActive(true);
								}
								controlIdx[2] = tm.item3_idx;
							}
							else
							{
								control[2].text = string.Empty;
								controlicon[2].spriteName = string.Empty;
								SetSystemRank(KART_RANK.NONE, ref controlbg[2]);
								controlmask[2].gameObject.SetActive(true);
								
								controlIdx[2] = -1;
							}
						}
						else
						{
							// At max level the upgrade button is replaced by the MAX marker, and
							// the slots show the previous level's requirements.
							controlremake.SetActive(false);
                            controlMax.SetActive(true);
                            string empty = string.Empty;
							control[2].text = empty;
							control[1].text = empty;
							control[0].text = empty;
                            controlLevel.text = "LV.MAX";
							changeControlAble = false;
							
							tm = KartSystemConfig.Instance.getKartSystem(systemid, KartSystemType.KST_CONTROL, info.iItemControlLevel - 1);
							int curcnt = 0;
							if (ChipsManager.Instance.myDecomposeItems.ContainsKey(tm.item1_idx))
							{
								curcnt = ChipsManager.Instance.myDecomposeItems[tm.item1_idx].iCount;
							}
							Item curconsumeItem = ItemManager.Instance.GetItemById(tm.item1_idx);
							controlmask[0].gameObject.SetActive(false);
							
							if (tm.item1_count!=0)
							{
								control[0].text = curcnt + "/" + tm.item1_count;
								controlicon[0].spriteName = curconsumeItem.asset;
								SetSystemRank((KART_RANK)(curconsumeItem.m_Rank), ref controlbg[0]);
								SetRank((KART_RANK)(curconsumeItem.m_Rank), ref controlquality[0]);
								if (curcnt < tm.item1_count)
								{
									controlmask[0].gameObject.SetActive(true);
								}
								
								controlIdx[0] = tm.item1_idx;
							}
							else
							{
								control[0].text = string.Empty;
								controlicon[0].spriteName = string.Empty;
								SetSystemRank(KART_RANK.NONE, ref controlbg[0]);
								controlmask[0].gameObject.SetActive(true);	
								controlIdx[0] = -1;
							}	
							curcnt = 0;
							if (ChipsManager.Instance.myDecomposeItems.ContainsKey(tm.item2_idx))
							{
								curcnt = ChipsManager.Instance.myDecomposeItems[tm.item2_idx].iCount;
							}
							Item curconsumeItem2 = ItemManager.Instance.GetItemById(tm.item2_idx);
							controlmask[1].gameObject.SetActive(false);
							if (tm.item2_count!=0)
							{
								control[1].text = curcnt + "/" + tm.item2_count;
								controlicon[1].spriteName = curconsumeItem2.asset;
								SetSystemRank((KART_RANK)(curconsumeItem2.m_Rank), ref controlbg[1]);
								SetRank((KART_RANK)(curconsumeItem2.m_Rank), ref controlquality[1]);
								if (curcnt < tm.item2_count)
								{
									controlmask[1].gameObject.SetActive(true);
								}
								controlIdx[1] = tm.item2_idx;
							}
							else
							{
								control[1].text = string.Empty;
								controlicon[1].spriteName = string.Empty;
								SetSystemRank(KART_RANK.NONE, ref controlbg[1]);
								controlmask[1].gameObject.SetActive(true);
								controlIdx[1] = -1;
							}
							
							curcnt = 0;
							if (ChipsManager.Instance.myDecomposeItems.ContainsKey(tm.item3_idx))
							{
								curcnt = ChipsManager.Instance.myDecomposeItems[tm.item3_idx].iCount;
							}
							Item curconsumeItem3 = ItemManager.Instance.GetItemById(tm.item3_idx);
							controlmask[2].gameObject.SetActive(false);
							if (tm.item3_count!=0)
							{
								control[2].text = curcnt + "/" + tm.item3_count;
								controlicon[2].spriteName = curconsumeItem3.asset;
								SetSystemRank((KART_RANK)(curconsumeItem3.m_Rank), ref controlbg[2]);
								SetRank((KART_RANK)(curconsumeItem3.m_Rank), ref controlquality[2]);
								if (curcnt < tm.item3_count)
								{
									controlmask[2].gameObject.SetActive(true);
								}
								controlIdx[2] = tm.item3_idx;
							}
							else
							{
								control[2].text = string.Empty;
								controlicon[2].spriteName = string.Empty;
								SetSystemRank(KART_RANK.NONE, ref controlbg[2]);
								controlmask[2].gameObject.SetActive(true);
								controlIdx[2] = -1;
							}
						}
					
					// equipAble is false when this kart is already the equipped body.
					if (KartOptions.Instance.KartBody == info.iUniqueId)
					{
						equipAble = false;
					}
					else
					{
						equipAble = true;
					}
					break;
				}
				else
				{
					// Not-owned kart: base stats, star 0, level 1 with zero proficiency, and the
					// strength button labelled for composing.
					detailTimeLimitLabel.text = string.Empty;
					KartDefinition curKart = KartDefinitionManager.Instance.getKartDefinition(id);
					SetStar(0);
					
					accelate.text = curKart.Acceleration.ToString() + "/" + curKart.AccelerationFinal.ToString();
					float val1 = (curKart.Acceleration) * 1.0f / 100;
					if (val1 == 0f)
					{
						accebar.enabled = false;
					}
					else
					{
						accebar.enabled = true;
						if (isShow || accebar.width != Mathf.RoundToInt(val1 * widths[0]))
						{
							accebar.width = 0;
							TweenWidth.Begin(accebar, 1.0f, Mathf.RoundToInt(val1 * widths[0])).method = UITweener.Method.EaseInOut;
						}
					}
					
					
					maxspeed.text = curKart.MaxSpeed.ToString() + "/" + curKart.MaxSpeedFinal.ToString();
					val1 = (curKart.MaxSpeed * 1.0f / 100);
					if (val1 == 0f)
					{
						speedbar.enabled = false;
					}
					else
					{
						speedbar.enabled = true;
						if (isShow || speedbar.width != Mathf.RoundToInt(val1 * widths[1]))
						{
							speedbar.width = 0;
							TweenWidth.Begin(speedbar, 1.0f, Mathf.RoundToInt(val1 * widths[1])).method = UITweener.Method.EaseInOut;
						}
					}
					
					flexibility.text = curKart.Flexibility.ToString() + "/" + curKart.FlexibilityFinal.ToString();
					val1 = (curKart.Flexibility * 1.0f / 100);
					if (val1 == 0f)
					{
						flexbar.enabled = false;
					}
					else
					{
						flexbar.enabled = true;
						if (isShow || flexbar.width != Mathf.RoundToInt(val1 * widths[2]))
						{
							flexbar.width = 0;
							TweenWidth.Begin(flexbar, 1.0f, Mathf.RoundToInt(val1 * widths[2])).method = UITweener.Method.EaseInOut;
						}
					}
					
					power.text = curKart.BoostChangeForceF.ToString() + "/" + curKart.BoostChangeForceFFinal.ToString();
					val1 = (curKart.BoostChangeForceF * 1.0f / 100);
					if (val1 == 0f)
					{
						powerbar.enabled = false;
					}
					else
					{
						powerbar.enabled = true;
						if (isShow || powerbar.width != Mathf.RoundToInt(val1 * widths[3]))
						{
							powerbar.width = 0;
							TweenWidth.Begin(powerbar, 1.0f, Mathf.RoundToInt(val1 * widths[3])).method = UITweener.Method.EaseInOut;
						}
					}
					
					
					defence.text = curKart.DefenseF.ToString() + "/" + curKart.DefenseFFinal.ToString();
					val1 = (curKart.DefenseF * 1.0f / 100);
					if (val1 == 0f)
					{
						defbar.enabled = false;
					}
					else
					{
						defbar.enabled = true;
						if (isShow || defbar.width != Mathf.RoundToInt(val1 * widths[4]))
						{
							defbar.width = 0;
							TweenWidth.Begin(defbar, 1.0f, Mathf.RoundToInt(val1 * widths[4])).method = UITweener.Method.EaseInOut;
						}
					}
					
					val1 =  (curKart.AccelerationFinal*1.0f / 100);
					if (val1 == 0f)
					{
						accebarmax.enabled = false;
					}
					else
					{
						accebarmax.enabled = true;
						if (isShow || accebarmax.width != Mathf.RoundToInt(val1 * widths[5]))
						{
							accebarmax.width = 0;
							TweenWidth.Begin(accebarmax, 1.0f, Mathf.RoundToInt(val1 * widths[5])).method = UITweener.Method.EaseInOut;
						}
					}
					val1 = (curKart.MaxSpeedFinal*1.0f / 100);
					if (val1 == 0f)
					{
						speedbarmax.enabled = false;
					}
					else
					{
						speedbarmax.enabled = true;
						if (isShow || speedbarmax.width != Mathf.RoundToInt(val1 * widths[6]))
						{
							speedbarmax.width = 0;
							TweenWidth.Begin(speedbarmax, 1.0f, Mathf.RoundToInt(val1 * widths[6])).method = UITweener.Method.EaseInOut;
						}
					}
					val1 = (curKart.FlexibilityFinal*1.0f / 100);
					if (val1 == 0f)
					{
						flexbarmax.enabled = false;
					}
					else
					{
						flexbarmax.enabled = true;
						if (isShow || flexbarmax.width != Mathf.RoundToInt(val1 * widths[7]))
						{
							flexbarmax.width = 0;
							TweenWidth.Begin(flexbarmax, 1.0f, Mathf.RoundToInt(val1 * widths[7])).method = UITweener.Method.EaseInOut;
						}
					}
					val1 = (curKart.BoostChangeForceFFinal*1.0f / 100);
					if (val1 == 0f)
					{
						powerbarmax.enabled = false;
					}
					else
					{
						powerbarmax.enabled = true;
						if (isShow || powerbarmax.width != Mathf.RoundToInt(val1 * widths[8]))
						{
							powerbarmax.width = 0;
							TweenWidth.Begin(powerbarmax, 1.0f, Mathf.RoundToInt(val1 * widths[8])).method = UITweener.Method.EaseInOut;
						}
					}
					val1 = (curKart.DefenseFFinal*1.0f / 100);
					if (val1 == 0f)
					{
						defbarmax.enabled = false;
					}
					else
					{
						defbarmax.enabled = true;
						if (isShow || defbarmax.width != Mathf.RoundToInt(val1 * widths[9]))
						{
							defbarmax.width = 0;
							TweenWidth.Begin(defbarmax, 1.0f, Mathf.RoundToInt(val1 * widths[9])).method = UITweener.Method.EaseInOut;
						}
					}
					
					// needCompose makes OnStrength compose. enhanceAble only turns true below when
					// at least Star1Count chips are held.
					needCompose = true;
					enhanceAble = false;
					UILabel name1 = (UILabel)strength.GetComponentInChildren(typeof(UILabel));
					name1.text = AssetSysTextManager.Inst.GetText("COMPOSE");
					updatelevelLabel(1);
					proficient.text = "0/" + ItemManager.Instance.GetKartMaxExpByLevel(1);
					proficientbar.enabled = false;

					comprehensive.text = (curKart.Acceleration + curKart.MaxSpeed + curKart.Flexibility + curKart.BoostChangeForceF + curKart.DefenseF).ToString() + "/" + (curKart.AccelerationFinal + curKart.MaxSpeedFinal + curKart.FlexibilityFinal + curKart.BoostChangeForceFFinal + curKart.DefenseFFinal).ToString();
					
					HideStar(3);
					if (curKart.Star3Count == 0)
					{
						HideStar(2);
					}
					else if (curKart.Star2Count == 0)
					{
						HideStar(1);
					}

					for (int j = 0; j < 3; j++)
					{
						skills[j].transform.parent.gameObject.SetActive(stars[j].gameObject.activeSelf);
						int skillId = j < allitems[i].m_skillList.Count ? allitems[i].m_skillList[j] : 0;
						
						skillsMask[j].gameObject.SetActive(true);
						skillsText[j].text = string.Format(AssetSysTextManager.Inst.GetText("SKILLTOUNLOCK"), j + 1);
						if (skillId == 0)
						{
							skills[j].spriteName = string.Empty;
						}
						else
						{
							Skill curSkill = SkillManager.Instance.GetSkill(skillId);
							skills[j].spriteName = curSkill.icon_name;
							
							// For not-owned karts, every slot that has a skill is shown, even
							// where its star is hidden.
							skills[j].transform.parent.gameObject.SetActive(true);
						}
					}
					int curstarCnt = 0;
					if (ChipsManager.Instance.myDecomposeItems.ContainsKey(curKart.StarItemIdx))
					{
						curstarCnt = ChipsManager.Instance.myDecomposeItems[curKart.StarItemIdx].iCount;
					}
					int limitstarCnt = curKart.Star1Count;
					val1 = 0;
					
					if (limitstarCnt == 0)
					{
						val1 = 1;
						
						expnum.text = "MAX";
						enhanceAble = false;
						skilldetail.SetActive(false);
					}
					else
					{
						val1 = (curstarCnt) * 1f/(limitstarCnt);
						if (curstarCnt >= limitstarCnt)
						{
							val1 = 1;
						}
						if (curstarCnt == 0 || curstarCnt<limitstarCnt)
						{
							enhanceAble = false;
						}
						else 
						{
							enhanceAble = true;
						}
						expnum.text = curstarCnt + "/" + limitstarCnt;
						skilldetail.SetActive(true);
					}
					if (val1 == 0f)
					{
						expbar.enabled = false;
					}
					else
					{
						expbar.enabled = true;
						int barwidth = Mathf.RoundToInt(val1 * widths[11]);
						if (barwidth < 26)
						{
							barwidth = 26;
						}
						if (isShow || expbar.width != barwidth)
						{
							expbar.width = 0;
							TweenWidth.Begin(expbar, 1.0f, Mathf.RoundToInt(val1 * widths[11]),(limitstarCnt==0)?-1:curstarCnt).method = UITweener.Method.EaseInOut;
						}
					}	
					
					// Shows the level-1 control requirements; the upgrade stays disabled because
					// the kart isn't owned.
					int systemid = curKart.SystemGroup;
						// 发动机系统
						KartSystem tm = KartSystemConfig.Instance.getKartSystem(systemid, KartSystemType.KST_ENGINE, 1);
						//操纵系统
                        controlremake.SetActive(true);
                        controlMax.SetActive(false);
                        
						controlLevel.text = "LV." + 1;
						tm = KartSystemConfig.Instance.getKartSystem(systemid, KartSystemType.KST_CONTROL, 1);
						int curcnt = 0;
						if (ChipsManager.Instance.myDecomposeItems.ContainsKey(tm.item1_idx))
						{
							curcnt = ChipsManager.Instance.myDecomposeItems[tm.item1_idx].iCount;
						}
						Item curconsumeItem = ItemManager.Instance.GetItemById(tm.item1_idx);
						controlmask[0].gameObject.SetActive(false);
                        if (tm.item1_count != 0)
                        {
                            control[0].text = curcnt + "/" + tm.item1_count;
                            controlicon[0].spriteName = curconsumeItem.asset;
                            SetSystemRank((KART_RANK)(curconsumeItem.m_Rank), ref controlbg[0]);
                            SetRank((KART_RANK)(curconsumeItem.m_Rank), ref controlquality[0]);
                            if (curcnt < tm.item1_count)
                            {
                                controlmask[0].gameObject.SetActive(true);
                            }
                            controlIdx[0] = tm.item1_idx;
                        }
                        else
                        {
                            control[0].text = string.Empty;
                            controlicon[0].spriteName = string.Empty;
                            SetSystemRank(KART_RANK.NONE, ref controlbg[0]);
                            controlmask[0].gameObject.SetActive(true);
                            controlIdx[0] = -1;
                        }
						curcnt = 0;
						if (ChipsManager.Instance.myDecomposeItems.ContainsKey(tm.item2_idx))
						{
							curcnt = ChipsManager.Instance.myDecomposeItems[tm.item2_idx].iCount;
						}
						Item curconsumeItem2 = ItemManager.Instance.GetItemById(tm.item2_idx);
						controlmask[1].gameObject.SetActive(false);
                        if (tm.item2_count != 0)
                        {
                            control[1].text = curcnt + "/" + tm.item2_count;
                            controlicon[1].spriteName = curconsumeItem2.asset;
                            SetSystemRank((KART_RANK)(curconsumeItem2.m_Rank), ref controlbg[1]);
                            SetRank((KART_RANK)(curconsumeItem2.m_Rank), ref controlquality[1]);
                            if (curcnt < tm.item2_count)
                            {
                                controlmask[1].gameObject.SetActive(true);
                            }
                            controlIdx[1] = tm.item2_idx;
                        }
                        else
                        {
                            control[1].text = string.Empty;
                            controlicon[1].spriteName = string.Empty;
                            SetSystemRank(KART_RANK.NONE, ref controlbg[1]);
                            controlmask[1].gameObject.SetActive(true);
                            controlIdx[1] = -1;
                        }
						curcnt = 0;
						if (ChipsManager.Instance.myDecomposeItems.ContainsKey(tm.item3_idx))
						{
							curcnt = ChipsManager.Instance.myDecomposeItems[tm.item3_idx].iCount;
						}
						Item curconsumeItem3 = ItemManager.Instance.GetItemById(tm.item3_idx);
						controlmask[2].gameObject.SetActive(false);
                        if (tm.item3_count != 0)
                        {
                            control[2].text = curcnt + "/" + tm.item3_count;
                            controlicon[2].spriteName = curconsumeItem3.asset;
                            SetSystemRank((KART_RANK)(curconsumeItem3.m_Rank), ref controlbg[2]);
                            SetRank((KART_RANK)(curconsumeItem3.m_Rank), ref controlquality[2]);
                            if (curcnt < tm.item3_count)
                            {
                                controlmask[2].gameObject.SetActive(true);
                            }
                            controlIdx[2] = tm.item3_idx;
                        }
                        else
                        {
                            control[2].text = string.Empty;
                            controlicon[2].spriteName = string.Empty;
                            SetSystemRank(KART_RANK.NONE, ref controlbg[2]);
                            controlmask[2].gameObject.SetActive(true);
                            controlIdx[2] = -1;
                        }
					changeControlAble = false;					
					equipAble = false;
					break;
				}
            }
        }
        // The first child sprite of each button is switched with its flag, and the matching "can
        // use" effect plays when the flag is true.
        UISprite isForbidgray = (UISprite)strength.GetComponentInChildren(typeof(UISprite));
        if (isForbidgray != null)
        {
            isForbidgray.enabled = enhanceAble;

			if(enhanceAble)
			{
				Effect_CanStrong.setActive(true);
			}
        }

        isForbidgray = (UISprite)controlremake.GetComponentInChildren(typeof(UISprite));
        if (isForbidgray != null)
        {
            isForbidgray.enabled = changeControlAble;

			if(changeControlAble)
			{
				Effect_CanGaizao.setActive(true);
			}
            
        }
		
		// Stops every coroutine on this component, including any item-use hold and pending effect
		// hides.
		StopAllCoroutines();
		HideTip();
		
		{
			// Consumable slot buttons respond only on the owned tab.
			for (int j = 0; j < controlBtn.Length; j++)
			{
				controlBtn[j].GetComponent<BoxCollider>().enabled = curUnHaveflg ;
			}
		}

		newerTutorlateShow();
	}
	
	/// <summary>
	/// Restarts the effect's scale tween with its sprite animation paused until the tween finishes,
	/// then refreshes the detail for the current selection.
	/// </summary>
	void ShowSuccess(GameObject obj)
	{
		GameObject go = obj.transform.FindChild("uplevel").gameObject;
		UISpriteAnimation uisa = go.GetComponent<UISpriteAnimation>();
		TweenScale tweenscale = go.GetComponent<TweenScale>();
		tweenscale.Reset();
		uisa.enabled = false;
		obj.SetActive(true);
		tweenscale.Play();
		
		// 刷新详细页面
		ShowGarageDetail(curuuItemIdx, curItemIdx);
	}
	
	void SortKart(ref List<MyItem> items)
	{
	}
	
	/// <summary>
	/// Hooks the detail button once per component lifetime, unlike the hooks made on every enable.
	/// </summary>
	void Start()
	{
		if (showDetail != null)
		{
			UIEventListener.Get(showDetail).onClick += ShowDetail;
		}
	}
	
	void UnSelect()
	{
		// 重置选择框
		for (int i = 0; i < STEP; i++)
		{
			carpair[i].GetComponent<KartDetail>().selected.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// With the detail panel hidden, a press whose camera ray misses targetZone within 10 units
	/// closes the garage. This only happens once tutorial step 1031 is done.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (!detailPanel.gameObject.activeInHierarchy)
			{
				RaycastHit hit;
				hit = new RaycastHit();				
				if(!targetZone.Raycast(UICamera.currentCamera.ScreenPointToRay(Input.mousePosition), out hit, 10.0f))
				{
					if(NewerTurorMonitor.getStateDone("1031"))
					{
						OnClose(null);
					}				
				}
			}
		}
	}

	/// <summary>
	/// RushKartDetail handler that redraws the detail for the current selection.
	/// </summary>
	void updateDetail()
	{
		ShowGarageDetail(curuuItemIdx,curItemIdx);
	}
	
	/// <summary>
	/// Writes the level label and plays both level animations when the level rises while the panel
	/// is open; a curlevel of -1 suppresses them. Example: going from 4 to 5 plays them, while 5 to
	/// 5 does not.
	/// </summary>
	void updatelevelLabel(int levelnum)
	{
	
        if (curlevel != -1 && levelnum > curlevel)
        {
            copyAnimation(levelAnimation[0], levelAnimation[0]);
            copyAnimation(levelAnimation[1], levelAnimation[1]);
        }
		curlevel = levelnum;
        level.text =  "LV." + levelnum.ToString();
	}
}
