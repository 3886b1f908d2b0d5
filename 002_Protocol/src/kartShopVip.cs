/*
 * Shows the VIP mall page: the player's VIP level, progress toward the next level and a paged grid
 * of VIP mall items. Refresh runs on enable and on the RefreshShop event. It reloads the mall list
 * from KartMallConfig, sets allpages to the item count and calls the inherited DispachPage.
 * RefreshPage and RefreshPageReverse fill the fixed vipItems slot pool from malls using the paging
 * fields of shop_moveCommon, and Start sets BIGSTEP to the pool size.
 */
using Core;
using Protocol;
using System.Collections.Generic;
using UnityEngine;

public class kartShopVip : shop_moveCommon
{
	private void DispachPageRes()
	{
		this.currentpage = 1;
		this.currentBigPage = 1;
		// Items on the current big page, divided by 6, give the number of page markers to show.
		// For example, with BIGSTEP 12 and 8 items, 8 % 12 = 8 and 8 / 6 = 1.
		int num = ((this.allpages - (this.currentBigPage - 1) * this.BIGSTEP <= this.BIGSTEP) ? ((this.allpages - (this.currentBigPage - 1) * this.BIGSTEP) % this.BIGSTEP) : this.BIGSTEP) / 6;
		for (int i = 0; i < this.pages.Length; i++)
		{
			if (i >= num)
			{
				this.pages[i].SetActive(false);
			}
			else
			{
				this.pages[i].SetActive(true);
			}
		}
		// Fills slots counting back from currentpage, which was just reset to 1.
		this.RefreshPageReverse(num);
	}

	/// <summary>
	/// Icon type 1 maps to the role atlas, 2 to the car atlas and 3 to the gift atlas; anything
	/// else returns null.
	/// </summary>
	private UIAtlas GetAtlas(int icontype)
	{
		if (icontype == 1)
		{
			return this.roleAtlas.atlas;
		}
		if (icontype == 2)
		{
			return this.carAtlas.atlas;
		}
		if (icontype == 3)
		{
			return this.giftAtlas.atlas;
		}
		return null;
	}

	/// <summary>
	/// Removes the RefreshShop handler added in OnEnable, so a disabled page stops refreshing.
	/// </summary>
	private void OnDisable()
	{
		Core.EventSystem.RefreshShop -= new Core.EventSystem.DelegateNoParam(this.Refresh);
	}

	private void OnEnable()
	{
		Core.EventSystem.RefreshShop += new Core.EventSystem.DelegateNoParam(this.Refresh);
		if (this.currentpage == 1)
		{
			this.leftArrow.gameObject.SetActive(false);
		}
		this.Refresh();
	}

	private void OnRefreshVip()
	{
	}

	private void onScrollFinish()
	{
	}

	private void OnVipDetail(GameObject obj)
	{
		Core.EventSystem.RaiseWindowVisible(UISTATE.VIPDETAIL, true);
	}

	private void onVipDragFinish()
	{
	}

	public void Refresh()
	{
		// Does nothing while pageParent is unset.
		if (this.pageParent != null)
		{
			// All slots are hidden and only the first page marker is shown before the list is
			// reloaded.
			for (int i = 0; i < this.vipItems.Length; i++)
			{
				this.vipItems[i].gameObject.SetActive(false);
			}
			for (int j = 0; j < this.pages.Length; j++)
			{
				if (j == 0)
				{
					this.pages[j].SetActive(true);
				}
				else
				{
					this.pages[j].SetActive(false);
				}
			}
			this.malls = KartMallConfig.Instance.GetMallsByType(KartMallConfig.MALL_TYPE.EMT_VIP);
			this.allpages = this.malls.Count;
			this.DispachPage();
			this.spVipLevel.spriteName = "VIP_" + KartOptions.Instance.VipLevel;
			Protocol.t_conf_vip nextLevel = KartVipConfig.Instance.GetNextLevel(KartOptions.Instance.VipLevel);
			if (nextLevel != null)
			{
				Protocol.t_conf_vip t_conf_vip = nextLevel;
				this.vipLevel.text = "VIP" + t_conf_vip.GetVip_level();
				// Float division gives the progress fraction; for example, 300 of 1000 silver
				// gives 0.3. At zero the slider is hidden.
				float num = (float)KartOptions.Instance.silverTotalNum / (float)t_conf_vip.GetCond_silver_num();
				this.vipchild.SetActive(true);
				if (num > 0f)
				{
					this.vipProcess.gameObject.SetActive(true);
					this.vipProcess.value = num;
				}
				else
				{
					this.vipProcess.gameObject.SetActive(false);
				}
				// The silver still needed for the next level.
				this.vipCost.text = (t_conf_vip.GetCond_silver_num() - KartOptions.Instance.silverTotalNum).ToString();
			}
			else
			{
				// With no next level, the current level is shown and the progress block is hidden.
				this.vipLevel.text = "VIP_" + KartOptions.Instance.VipLevel;
				this.vipchild.SetActive(false);
			}
			// Level 5 overrides the label and fills the slider, whichever branch ran above.
			if (KartOptions.Instance.VipLevel == 5)
			{
				this.vipLevel.text = "MAX";
				this.vipProcess.value = 1f;
			}
		}
	}

	public override void RefreshPage(int pages)
	{
		// A currentpage of 0 means nothing is drawn.
		if (this.currentpage == 0)
		{
			return;
		}
		for (int i = 0; i < this.vipItems.Length; i++)
		{
			this.vipItems[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < pages; j++)
		{
			// Page currentpage+j covers items (currentpage+j-1)*STEP to (currentpage+j)*STEP-1.
			// For example, STEP 6 and currentpage 2 give items 6 to 11.
			int num = (this.currentpage + j - 1) * this.STEP;
			int num2 = (this.currentpage + j) * this.STEP - 1;
			if (num < this.allpages && num2 < this.allpages)
			{
				for (int k = num; k <= num2; k++)
				{
					KartShopDetail kartShopDetail = null;
					// Items map onto the slot pool by index modulo BIGSTEP, so each big page
					// reuses the same slots.
					if (k >= this.BIGSTEP)
					{
						kartShopDetail = this.vipItems[k % this.BIGSTEP];
					}
					else
					{
						kartShopDetail = this.vipItems[k];
					}
					Protocol.t_conf_mall t_conf_mall = this.malls[k];
					kartShopDetail.Init(this.mParent, t_conf_mall.GetIdx(), KartMallConfig.MALL_TYPE.EMT_VIP, k % this.BIGSTEP, this.GetAtlas(t_conf_mall.GetIcon_type()));
					this.vipItems[k % this.BIGSTEP].gameObject.SetActive(true);
				}
			}
			else if (num < this.allpages && num2 >= this.allpages)
			{
				// A page that runs past the list is cut off at the last item; a page starting
				// beyond the list draws nothing.
				num2 = this.allpages - 1;
				for (int l = num; l <= num2; l++)
				{
					KartShopDetail kartShopDetail2 = null;
					if (l >= this.BIGSTEP)
					{
						kartShopDetail2 = this.vipItems[l % this.BIGSTEP];
					}
					else
					{
						kartShopDetail2 = this.vipItems[l];
					}
					Protocol.t_conf_mall t_conf_mall2 = this.malls[l];
					kartShopDetail2.Init(this.mParent, t_conf_mall2.GetIdx(), KartMallConfig.MALL_TYPE.EMT_VIP, l % this.BIGSTEP, this.GetAtlas(t_conf_mall2.GetIcon_type()));
					this.vipItems[l % this.BIGSTEP].gameObject.SetActive(true);
				}
			}
		}
	}

	private void RefreshPageReverse(int pages)
	{
		if (this.currentpage == 0)
		{
			return;
		}
		for (int i = 0; i < this.vipItems.Length; i++)
		{
			this.vipItems[i].gameObject.SetActive(false);
		}
		for (int j = 0; j < pages; j++)
		{
			// Same filling as RefreshPage, but j steps backward from currentpage, so j = 0 is the
			// current page.
			int num = (this.currentpage - j - 1) * this.STEP;
			int num2 = (this.currentpage - j) * this.STEP - 1;
			if (num < this.allpages && num2 < this.allpages)
			{
				for (int k = num; k <= num2; k++)
				{
					KartShopDetail kartShopDetail = null;
					if (k >= this.BIGSTEP)
					{
						kartShopDetail = this.vipItems[k % this.BIGSTEP];
					}
					else
					{
						kartShopDetail = this.vipItems[k];
					}
					Protocol.t_conf_mall t_conf_mall = this.malls[k];
					kartShopDetail.Init(this.mParent, t_conf_mall.GetIdx(), KartMallConfig.MALL_TYPE.EMT_VIP, k % this.BIGSTEP, this.GetAtlas(t_conf_mall.GetIcon_type()));
					this.vipItems[k % this.BIGSTEP].gameObject.SetActive(true);
				}
			}
			else if (num < this.allpages && num2 >= this.allpages)
			{
				num2 = this.allpages - 1;
				for (int l = num; l <= num2; l++)
				{
					KartShopDetail kartShopDetail2 = null;
					if (l >= this.BIGSTEP)
					{
						kartShopDetail2 = this.vipItems[l % this.BIGSTEP];
					}
					else
					{
						kartShopDetail2 = this.vipItems[l];
					}
					Protocol.t_conf_mall t_conf_mall2 = this.malls[l];
					kartShopDetail2.Init(this.mParent, t_conf_mall2.GetIdx(), KartMallConfig.MALL_TYPE.EMT_VIP, l % this.BIGSTEP, this.GetAtlas(t_conf_mall2.GetIcon_type()));
					this.vipItems[l % this.BIGSTEP].gameObject.SetActive(true);
				}
			}
		}
	}

	public void Reset()
	{
		// Returns to the first page and first big page before refreshing.
		this.currentpage = 1;
		this.currentBigPage = 1;
		this.Refresh();
	}

	private void Start()
	{
		// BIGSTEP equals the slot count, so one big page fills the whole pool.
		this.BIGSTEP = this.vipItems.Length;
		Core.EventSystem.OnRefreshVip += new Core.EventSystem.DelegateNoParam(this.OnRefreshVip);
		// Clicking the VIP button raises the VIP detail window.
		UIEventListener.Get(this.vipBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnVipDetail);
		this.start();
	}

	private void Update()
	{
	}

	private int curidx;

	private int curuid;

	public UISprite roleAtlas;

	public UISprite carAtlas;

	public UISprite giftAtlas;

	public UISprite spVipLevel;

	public UISlider vipProcess;

	public UILabel vipCost;

	public UILabel vipLevel;

	public UIScrollView vippage;

	public UIButton vipBtn;

	/// <summary>
	/// Fixed slot pool, reused across pages by index modulo BIGSTEP.
	/// </summary>
	public KartShopDetail[] vipItems;

	/// <summary>
	/// VIP mall entries loaded in Refresh; the paging methods index into this list.
	/// </summary>
	private List<t_conf_mall> malls;

	public GameObject vipDetail;

	private bool needRecountPage;

	public kartShop mParent;

	public GameObject vipchild;

	private static float lastPosition;

	public enum COMMON_SHOP_TYPE
	{
		TYPE_1 = 10,
		TYPE_2 = -700,
		TYPE_3 = -1400
	}
}
