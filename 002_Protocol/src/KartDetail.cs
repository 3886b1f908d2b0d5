/*
 * Fills one kart card in the garage list from the values passed to Init, and turns clicks on the
 * card into callbacks. Init stores the kart's uid, id and list index. It then sets every widget
 * from them: equip state, power total, star sprites and visibility, background, the new marker and
 * the fragment counter. Start hooks clicks on the card and on its equip button. A card click
 * raises onCarSelected and then tries onEquip, so an owner that sets both callbacks gets select
 * and equip together. A uid of 0 hides the level and equip button and shows a fragment counter
 * instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class KartDetail : MonoBehaviour
{
	[UnityEngine.HideInInspector]
	public int caridx;

	public UILabel name;

	public UILabel property;

	public UISprite quality;

	public UISprite caricon;

	public UISprite[] stars;

	public UISprite selected;

	public UISprite carBg;

	public UISprite carBg2;

	public UILabel level;

	public UILabel coupon;

	public GameObject IsNew;

	public GameObject equip;

	public GameObject equiped;

	public UILabel powerlabel;

	public GameObject showNewCar;

	[UnityEngine.HideInInspector]
	public long caruid;

	[UnityEngine.HideInInspector]
	public int carid;

	[UnityEngine.HideInInspector]
	public KartGarage parent;

	/// <summary>
	/// Set by the owner; OnSelected does nothing while this is null, including the follow-up equip
	/// call.
	/// </summary>
	public KartDetail.OnCarSelected onCarSelected;

	public KartDetail.OnEquip onEquip;

	public KartDetail()
	{
	}

	/// <summary>
	/// Raised by the equip button and after every selection; skipped when caruid is 0, so a card
	/// without a uid never asks to be equipped.
	/// </summary>
	private void Equip(GameObject go)
	{
		if (this.caruid != 0L && this.onEquip != null)
		{
			this.onEquip(this.caruid, this.carid, this.caridx);
		}
	}

	/// <summary>
	/// Only switches the three star slots on or off and leaves their sprites to SetStar; stars must
	/// hold at least three entries because the loop does not check its length.
	/// </summary>
	private void HideStar(int maxStar)
	{
		for (int i = 0; i < 3; i = i + 1)
		{
			if (i < maxStar)
			{
				this.stars[i].gameObject.SetActive(true);
			}
			else
			{
				this.stars[i].gameObject.SetActive(false);
			}
		}
	}

	public void Init(KartGarage garage, string carname, byte prop, byte carqulity, string bgicon, int stars, int lvl, int id, long uid, int idx, bool showNew = false)
	{
		List<RushItemInfo> rushItemListByType;
		int i;
		KartDefinition kartDefinition;
		// Exactly one of equip and equiped is shown, chosen by whether this uid is the body
		// currently set in KartOptions; both objects must be assigned for either to change.
		if (this.equip != null && this.equiped != null)
		{
			if (uid != KartOptions.Instance.KartBody)
			{
				this.equip.SetActive(true);
				this.equiped.SetActive(false);
			}
			else
			{
				this.equiped.SetActive(true);
				this.equip.SetActive(false);
			}
		}
		if (this.showNewCar != null)
		{
			this.showNewCar.SetActive(showNew);
		}
		this.caridx = idx;
		this.carid = id;
		this.caruid = uid;
		this.parent = garage;
		this.name.text = carname;
		this.SetAttributeName((ATTRIBUTE_TYPE)prop);
		this.SetRank((KART_RANK)carqulity, ref this.quality);
		this.caricon.spriteName = bgicon;
		if (this.powerlabel != null)
		{
			this.powerlabel.gameObject.SetActive(false);
			rushItemListByType = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.BODY);
			for (i = 0; i < rushItemListByType.Count; i = i + 1)
			{
				if (rushItemListByType[i].iUniqueId == uid)
				{
					this.powerlabel.gameObject.SetActive(true);
					this.powerlabel.text = (rushItemListByType[i].acceleration + rushItemListByType[i].maxSpeed + rushItemListByType[i].flexibility + rushItemListByType[i].boostChangeForce + rushItemListByType[i].defense).ToString();
					break;
				}
			}
		}
		this.SetStar(stars);
		if (this.level != null)
		{
			this.level.text = "LV." + lvl;
		}
		kartDefinition = KartDefinitionManager.Instance.getKartDefinition(this.carid);
		// Shows all three slots, then trims them: a zero Star3Count leaves two, otherwise a zero
		// Star2Count leaves one. Star2Count is only checked when Star3Count is non-zero, so
		// Star3Count 0 shows two slots even if Star2Count is also 0.
		this.HideStar(3);
		if (kartDefinition.Star3Count == 0)
		{
			this.HideStar(2);
		}
		else if (kartDefinition.Star2Count == 0)
		{
			this.HideStar(1);
		}
		// For uid 0 this also hides the equip button that the first block may have just shown.
		if (uid == 0L)
		{
			this.carBg.spriteName = "bar1";
			if (this.carBg2 != null)
			{
				this.carBg2.spriteName = "bg0_1";
			}
			if (this.equip != null)
			{
				this.equip.SetActive(false);
			}
			if (this.level != null)
			{
				this.level.gameObject.SetActive(false);
			}
		}
		else
		{
			this.carBg.spriteName = "bar2";
			if (this.carBg2 != null)
			{
				this.carBg2.spriteName = "bg0_0";
			}
			if (this.level != null)
			{
				this.level.gameObject.SetActive(true);
			}
		}
		if (this.IsNew != null)
		{
			// The marker shows when a kart with uid 0 can be composed, or when the uid needs
			// enhancing or strengthening; for uid 0 without compose, the enhance and strength
			// checks still run with 0.
			if (uid == 0L && GarageManager.Instance.NeedComposeById(id))
			{
				this.IsNew.SetActive(true);
			}
			else if (GarageManager.Instance.NeedEnhanceById(uid) || GarageManager.Instance.NeedStrengthById(uid))
			{
				this.IsNew.SetActive(true);
			}
			else
			{
				this.IsNew.SetActive(false);
			}
		}
		if (this.coupon != null)
		{
			if (uid != 0L)
			{
				this.coupon.gameObject.SetActive(false);
			}
			else
			{
				this.coupon.gameObject.SetActive(true);
				int num = 0;
				int num2 = 0;
				// Owned count of the kart's star item, left at 0 when ChipsManager has no entry
				// for it.
				if (ChipsManager.Instance.myDecomposeItems.ContainsKey(kartDefinition.StarItemIdx))
				{
					num = ChipsManager.Instance.myDecomposeItems[kartDefinition.StarItemIdx].iCount;
				}
				// The required count is for the next star: stars 1 gives stars+1 = 2 and
				// Star2Count, so 4 owned against 10 needed reads "4/10"; stars of 3 or more leaves
				// the need at 0.
				if (stars + 1 == 1)
				{
					num2 = kartDefinition.Star1Count;
				}
				else if (stars + 1 == 2)
				{
					num2 = kartDefinition.Star2Count;
				}
				else if (stars + 1 == 3)
				{
					num2 = kartDefinition.Star3Count;
				}
				this.coupon.text = num + "/" + num2;
			}
		}
	}

	private void OnDestroy()
	{
	}

	/// <summary>
	/// Reports the selection with flg false, then calls Equip, which only fires onEquip for a
	/// non-zero caruid.
	/// </summary>
	private void OnSelected(GameObject obj)
	{
		if (this.onCarSelected != null)
		{
			this.onCarSelected(this.caruid, this.carid, this.caridx, false);
			this.Equip(null);
		}
	}

	/// <summary>
	/// Maps the attribute to its localized text key; any other value blanks the label.
	/// </summary>
	private void SetAttributeName(ATTRIBUTE_TYPE attr_desc)
	{
		switch (attr_desc)
		{
			case ATTRIBUTE_TYPE.SPEED_ATTRIBUTE:
			{
				this.property.text = AssetSysTextManager.Inst.GetText("SPEED_ATTRIBUTE");
				return;
			}
			case ATTRIBUTE_TYPE.ATTACK_ATTRIBUTE:
			{
				this.property.text = AssetSysTextManager.Inst.GetText("ATTACK_ATTRIBUTE");
				return;
			}
			case ATTRIBUTE_TYPE.DEFENCE_ATTRIBUTE:
			{
				this.property.text = AssetSysTextManager.Inst.GetText("DEFENCE_ATTRIBUTE");
				return;
			}
			case ATTRIBUTE_TYPE.BALANCE_ATTRIBUTE:
			{
				this.property.text = AssetSysTextManager.Inst.GetText("BALANCE_ATTRIBUTE");
				return;
			}
		}
		this.property.text = string.Empty;
	}

	/// <summary>
	/// Any rank other than C, B, A and S leaves the sprite name unchanged.
	/// </summary>
	private void SetRank(KART_RANK rank, ref UISprite sprite)
	{
		switch (rank)
		{
			case KART_RANK.C:
			{
				sprite.spriteName = "Quality_C";
				return;
			}
			case KART_RANK.B:
			{
				sprite.spriteName = "Quality_B";
				return;
			}
			case KART_RANK.A:
			{
				sprite.spriteName = "Quality_A";
				return;
			}
			case KART_RANK.S:
			{
				sprite.spriteName = "Quality_S";
				return;
			}
			default:
			{
				return;
			}
		}
	}

	/// <summary>
	/// Gives the first starnum slots the full sprite and the rest the empty one; 3 or more fills
	/// all three, and 0 or less fills none.
	/// </summary>
	private void SetStar(int starnum)
	{
		for (int i = 0; i < 3; i = i + 1)
		{
			if (i < starnum)
			{
				this.stars[i].spriteName = "Star";
			}
			else
			{
				this.stars[i].spriteName = "StarBg";
			}
		}
	}

	private void Start()
	{
		UIEventListener eventListener = UIEventListener.Get(base.gameObject);
		// Combine appends this handler, so listeners already on the object keep running.
		eventListener.onClick = (UIEventListener.VoidDelegate)global::UIEventListener.VoidDelegate.Combine(eventListener.onClick, new UIEventListener.VoidDelegate(this.OnSelected));
		if (this.equip != null)
		{
			UIEventListener uIEventListener = UIEventListener.Get(this.equip);
			uIEventListener.onClick = (UIEventListener.VoidDelegate)global::UIEventListener.VoidDelegate.Combine(uIEventListener.onClick, new UIEventListener.VoidDelegate(this.Equip));
		}
	}

	private void Update()
	{
	}

	public delegate void OnCarSelected(long uid, int id, int idx, bool flg);

	public delegate void OnEquip(long uid, int id, int idx);
}
