/*
 * Fills one activity reward row from a t_conf_sport entry: a target amount, up to three reward
 * icons, a progress label and one of three buttons. Progress data from KartActivityConfig picks
 * the button state. UIButtonMessage wiring sends pay clicks to the parent panel and claim clicks
 * to this row's ButtonGetOnClick, which forwards myID to the parent's Activity_Content. Sport type
 * 4 takes a separate path that shows the description and only the first reward. Awake builds
 * btnList, which initMe indexes.
 */
using Protocol;
using System.Collections.Generic;
using UnityEngine;

public class Activity_contentOne_child : MonoBehaviour
{
	private void Awake()
	{
		// Order matters: btnList index 0 is pay, 1 is claim and 2 is done, matching the state
		// values set in initMe.
		this.btnList.Add(this.topaybtn);
		this.btnList.Add(this.getbtn);
		this.btnList.Add(this.gonebtn);
	}

	public void ButtonGetOnClick(GameObject go)
	{
		// Uses the parent stored by initMe, which must carry an Activity_Content component.
		this._parentObj.GetComponent<Activity_Content>().ButtonGetOnClick(this.myID);
	}

	public void initMe(t_conf_sport info, GameObject parentObj)
	{
		if (info.GetSport_type() != 4)
		{
			// num divides values for display: 1 normally, 100 for sport type 2. For example, 650
			// shows as 6 for type 2, because the division is integer.
			int num = 1;
			if (info.GetSport_type() == 2)
			{
				num = 100;
			}
			this.rmbLabel.text = (info.GetCond_rmb_value() / num).ToString();
			this.myID = info.GetIdx();
			this._parentObj = parentObj;
			SportInfo thisSportfill = KartActivityConfig.Instance.getThisSportfill(info.GetIdx());
			// The state is 0 (pay) by default and when there is no progress, 1 (claim) when
			// schedule status is 1, and 2 (done) when award status is 1. Award status is checked
			// first.
			int num2 = 0;
			if (thisSportfill != null)
			{
				if (thisSportfill.GetAwardStatus() == 1)
				{
					num2 = 2;
				}
				else if (thisSportfill.GetScheduleStatus() == 1)
				{
					num2 = 1;
				}
			}
			// Reward slots are itemlist[0] to itemlist[2], so itemlist must hold at least three
			// entries.
			this.StartLight(info.GetItem_idx(), info.GetItem_type(), info.GetItem_num(), info.GetItem_life(), this.itemlist[0].GetComponent<BagItem>());
			this.StartLight(info.GetItem_idx2(), info.GetItem_type2(), info.GetItem_num2(), info.GetItem_life2(), this.itemlist[1].GetComponent<BagItem>());
			this.StartLight(info.GetItem_idx3(), info.GetItem_type3(), info.GetItem_num3(), info.GetItem_life3(), this.itemlist[2].GetComponent<BagItem>());
			// Only the button at the state index stays active.
			for (int i = 0; i < this.btnList.Count; i++)
			{
				if (i == num2)
				{
					this.btnList[i].SetActive(true);
				}
				else
				{
					this.btnList[i].SetActive(false);
				}
			}
			// The done button gets no click handler.
			if (num2 != 2)
			{
				UIButtonMessage uibuttonMessage;
				if (this.btnList[num2].GetComponent<UIButtonMessage>() == null)
				{
					uibuttonMessage = this.btnList[num2].AddComponent<UIButtonMessage>();
				}
				else
				{
					uibuttonMessage = this.btnList[num2].GetComponent<UIButtonMessage>();
				}
				// Pay clicks go to the parent panel; claim clicks go to this row, which forwards
				// myID.
				if (num2 == 0)
				{
					uibuttonMessage.target = parentObj;
					uibuttonMessage.functionName = "ButtonPayOnClick";
				}
				else
				{
					uibuttonMessage.target = base.gameObject;
					uibuttonMessage.functionName = "ButtonGetOnClick";
				}
			}
			if (thisSportfill != null)
			{
				int num3 = thisSportfill.GetSchedule();
				// Progress is capped at the target. For example, a schedule of 800 against a
				// target of 500 shows "500/500" for type 1.
				if (num3 > info.GetCond_rmb_value())
				{
					num3 = info.GetCond_rmb_value();
				}
				this.labelfilled.text = (num3 / num).ToString() + "/" + (info.GetCond_rmb_value() / num).ToString();
				return;
			}
			// Without progress data, the label shows zero over the target.
			this.labelfilled.text = "0/" + (info.GetCond_rmb_value() / num).ToString();
			return;
		}
		else
		{
			this.setfenxiang(info, parentObj);
		}
	}

	/// <summary>
	/// Variant for sport type 4. It shows the description instead of an amount and fills only the
	/// first reward slot. The progress label is left untouched, and the button state rules match
	/// initMe.
	/// </summary>
	private void setfenxiang(t_conf_sport info, GameObject parentObj)
	{
		this.myID = info.GetIdx();
		this._parentObj = parentObj;
		this.rmbLabel.text = info.GetSport_desc();
		int num = 0;
		SportInfo thisSportfill = KartActivityConfig.Instance.getThisSportfill(info.GetIdx());
		if (thisSportfill != null)
		{
			if (thisSportfill.GetAwardStatus() == 1)
			{
				num = 2;
			}
			else if (thisSportfill.GetScheduleStatus() == 1)
			{
				num = 1;
			}
		}
		this.StartLight(info.GetItem_idx(), info.GetItem_type(), info.GetItem_num(), info.GetItem_life(), this.itemlist[0].GetComponent<BagItem>());
		for (int i = 0; i < this.btnList.Count; i++)
		{
			if (i == num)
			{
				this.btnList[i].SetActive(true);
			}
			else
			{
				this.btnList[i].SetActive(false);
			}
		}
		if (num != 2)
		{
			UIButtonMessage uibuttonMessage;
			if (this.btnList[num].GetComponent<UIButtonMessage>() == null)
			{
				uibuttonMessage = this.btnList[num].AddComponent<UIButtonMessage>();
			}
			else
			{
				uibuttonMessage = this.btnList[num].GetComponent<UIButtonMessage>();
			}
			if (num == 0)
			{
				uibuttonMessage.target = parentObj;
				uibuttonMessage.functionName = "ButtonPayOnClick";
			}
			else
			{
				uibuttonMessage.target = base.gameObject;
				uibuttonMessage.functionName = "ButtonGetOnClick";
			}
		}
	}

	private void Start()
	{
	}

	/// <summary>
	/// Sets one BagItem slot by reward type. Type 0 hides the slot; 1, 2 and 3 use coin, heart and
	/// diamond sprites; 4 to 7 look up an item by itemidx; 8 uses the ticket sprite. Other values
	/// leave the slot unchanged.
	/// </summary>
	public void StartLight(int itemidx, int type, int count, int life, BagItem itemObj)
	{
		if (type == 0)
		{
			itemObj.gameObject.SetActive(false);
		}
		else if (type == 1)
		{
			itemObj.icon.atlas = this.coinAtlas.atlas;
			itemObj.frameIcon.gameObject.SetActive(false);
			itemObj.juan.gameObject.SetActive(false);
			itemObj.count.text = "x" + count;
			// The coin sprite steps every 150000 and is capped at coin_06. For example, 320000
			// gives 2, so coin_03.
			int num = count / 150000;
			if (num > 5)
			{
				num = 5;
			}
			itemObj.icon.spriteName = "coin_0" + (num + 1);
			itemObj.icon.MakePixelPerfect();
			itemObj.labelname.text = AssetSysTextManager.Inst.GetText("UI_LUCCI");
			foreach (GameObject gameObject in itemObj.quality)
			{
				gameObject.SetActive(false);
			}
		}
		else if (type == 2)
		{
			itemObj.icon.atlas = this.coinAtlas.atlas;
			itemObj.juan.gameObject.SetActive(false);
			itemObj.count.text = "x" + count;
			itemObj.icon.spriteName = "heart_03";
			itemObj.icon.MakePixelPerfect();
			itemObj.labelname.text = AssetSysTextManager.Inst.GetText("OIL");
			foreach (GameObject gameObject2 in itemObj.quality)
			{
				gameObject2.SetActive(false);
			}
		}
		else if (type == 3)
		{
			itemObj.icon.atlas = this.coinAtlas.atlas;
			itemObj.frameIcon.gameObject.SetActive(false);
			itemObj.juan.gameObject.SetActive(false);
			itemObj.count.text = "x" + count;
			// The diamond sprite steps every 100 and is capped at 6. For example, 250 gives
			// daimond_02, and anything under 100 gives daimond_00.
			int num3 = count / 100;
			if (num3 > 6)
			{
				num3 = 6;
			}
			itemObj.icon.spriteName = "daimond_0" + num3;
			itemObj.icon.MakePixelPerfect();
			itemObj.labelname.text = AssetSysTextManager.Inst.GetText("UI_SILVER");
			foreach (GameObject gameObject3 in itemObj.quality)
			{
				gameObject3.SetActive(false);
			}
		}
		else if (type >= 4 && type < 8)
		{
			DecomposeItemInfo decomposeItemInfo = new DecomposeItemInfo();
			global::Item itemById = ItemManager.Instance.GetItemById(itemidx);
			// An unknown item id leaves the slot with its previous contents.
			if (itemById != null)
			{
				itemObj.labelname.text = itemById.item_name;
				itemObj.juan.SetActive(false);
				// Atlas by item type: 1 and 18 use the car atlas (18 also shows juan), 3 and 4 the
				// character atlas, 22 the part atlas, and 6 and 23 the item atlas. Other types
				// keep the current atlas.
				if (itemById.item_type == 1)
				{
					itemObj.icon.atlas = this.carAtlas.atlas;
				}
				else if (itemById.item_type == 3 || itemById.item_type == 4)
				{
					itemObj.icon.atlas = this.charAtlas.atlas;
					foreach (GameObject gameObject4 in itemObj.quality)
					{
						gameObject4.SetActive(false);
					}
				}
				else if (itemById.item_type == 18)
				{
					itemObj.icon.atlas = this.carAtlas.atlas;
					itemObj.juan.gameObject.SetActive(true);
				}
				else if (itemById.item_type == 22)
				{
					itemObj.icon.atlas = this.partAtlas.atlas;
				}
				else if (itemById.item_type == 6 || itemById.item_type == 23)
				{
					itemObj.icon.atlas = this.itemAtlas.atlas;
					foreach (GameObject gameObject5 in itemObj.quality)
					{
						gameObject5.SetActive(false);
					}
				}
				itemObj.icon.spriteName = itemById.asset;
				itemObj.count.text = "x" + count;
				// A positive life replaces the count with a number of days. Types 3 and 4 without
				// a life show the permanent text instead.
				if (life > 0)
				{
					count = life;
					itemObj.count.text = count + AssetSysTextManager.Inst.GetText("AWARD_INFO_DAY");
				}
				else if (itemById.item_type == 3 || itemById.item_type == 4)
				{
					itemObj.count.text = AssetSysTextManager.Inst.GetText("AWARD_INFO_EVER");
				}
			}
		}
		else if (type == 8)
		{
			itemObj.icon.atlas = this.quanAtlas.atlas;
			// The sprite name is taken from the quanAtlas template sprite itself.
			itemObj.icon.spriteName = this.quanAtlas.spriteName;
			itemObj.juan.gameObject.SetActive(false);
			itemObj.count.text = "x" + count;
			itemObj.labelname.text = AssetSysTextManager.Inst.GetText("ENOUGH_TICKET");
			foreach (GameObject gameObject6 in itemObj.quality)
			{
				gameObject6.SetActive(false);
			}
		}
	}

	private void Update()
	{
	}

	public UILabel rmbLabel;

	public UILabel labelfilled;

	public GameObject gonebtn;

	public GameObject getbtn;

	public GameObject topaybtn;

	public UISprite partAtlas;

	public UISprite itemAtlas;

	public UISprite quanAtlas;

	public UISprite charAtlas;

	public UISprite carAtlas;

	public UISprite coinAtlas;

	/// <summary>
	/// Reward icon slots; initMe reads indexes 0 to 2.
	/// </summary>
	public List<GameObject> itemlist = new List<GameObject>();

	private List<GameObject> btnList = new List<GameObject>();

	/// <summary>
	/// Config index of this row, sent as the award index when claiming.
	/// </summary>
	public int myID;

	private GameObject _parentObj;
}
