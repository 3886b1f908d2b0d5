/*
 * Draws one ranking row and reports clicks on it. KartRank calls Init with itself, an entry's user
 * key and the entry's absolute list index. Init looks the key up in KartRankConfig's shared list
 * and fills the labels, kart, glove, VIP badge and head. Start adds a click handler that passes
 * the stored key and index to onRankSelected, which KartRank wires to its selection logic, and
 * OnDestroy removes that handler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Protocol;

public class KartRankDetail : MonoBehaviour
{
	public delegate void OnRankSelected(int uid, int idx);

	public UILabel ranknum;

	public UISprite head;

	public UISprite vip;
	public UISprite viplevel;
	public UILabel name;
	public UILabel level;
	public UILabel score;
	public UISprite glove;

	public UISprite bgSelect;

	public GameObject playercar;

	public UISprite background;

	/// <summary>
	/// Holds the entry's user key, not a rank; KartRank compares it with the selected uid and with
	/// the local player's id.
	/// </summary>
	[HideInInspector]
	public int mrankidx;

	/// <summary>
	/// Absolute index in the ranking list, so two rows with one key stay distinct.
	/// </summary>
	[HideInInspector]
	public int midx;
	
	[HideInInspector]
	public bool misfriend;

	[HideInInspector]
	public KartRank parent;

	public KartRankDetail.OnRankSelected onRankSelected;

	/// <summary>
	/// Stores the ids first, so selection still works if no entry matches. In that case only the
	/// VIP badge is reset and the other labels keep their earlier values. The search stops at the
	/// first matching key.
	/// </summary>
	public void Init(KartRank kartrank,int rankidx,int idx)
	{
		this.parent = kartrank;
		this.mrankidx = rankidx;
		this.midx = idx;
		this.vip.gameObject.SetActive(false);
		foreach(RankingUserInfo current in KartRankConfig.Instance.getRanks())
		{
			if (current.GetKey() == (long)rankidx)
			{
				this.ranknum.text = current.GetRank().ToString();
				this.level.text = "LV." + UserLevelManager.Instance.GetLevelByExp(current.GetRushPoint());
				this.score.text = current.GetPvpPoint().ToString();
                UserLevelManager.Instance.SetGloveImg(ref glove, current.GetPvpPointTotal());
				this.name.text = current.GetName();
				KartDetailSmall component = this.playercar.GetComponent<KartDetailSmall>();
				Item itemById = ItemManager.Instance.GetItemById(current.GetKartItemIdx());
				component.Init(null, itemById.item_name, itemById.attri_desc, itemById.m_Rank, itemById.asset, current.GetKartStar(), itemById.idx);
				this.misfriend = (current.GetStatus() == 6); // 6 is my friend
				if (current.GetVip() != 0)
				{
					this.viplevel.spriteName = "VIP_" + current.GetVip();
					this.vip.gameObject.SetActive(true);
				}
				else
				{
					this.vip.gameObject.SetActive(false);
				}
				UISprite component2 = this.head.transform.FindChild("CharAtlas").gameObject.GetComponent<UISprite>();
				if (KartHeadIconConfig.Instance.GetFaces().ContainsKey(current.GetFace()))
				{
					component2.spriteName = KartHeadIconConfig.Instance.GetFaces()[current.GetFace()].GetIcon();
				}
				else
				{
					component2.spriteName = string.Empty;
				}
				break;
			}
		}
	}

	private void OnDestroy()
	{
		UIEventListener component = UIEventListener.Get(base.gameObject);
		component.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(component.onClick, new UIEventListener.VoidDelegate(this.OnSelected));
	}

	/// <summary>
	/// The null check skips rows whose selection callback was never wired.
	/// </summary>
	private void OnSelected(GameObject obj)
	{
		if (this.onRankSelected != null)
		{
			this.onRankSelected(this.mrankidx, this.midx);
		}
	}

	private void Start()
	{
		UIEventListener component = UIEventListener.Get(base.gameObject);
		component.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(component.onClick, new UIEventListener.VoidDelegate(this.OnSelected));
	}

	private void Update()
	{
	}

}
