/*
 * Shows the rewards of a lottery draw and lets the player draw again or close the panel; it also
 * declares a plain record of mail-item result fields. ShowTreasure picks which reward slots to
 * show: the center slot, the grid slots, or the original-item and coupon pair. It starts
 * coroutines that light each slot after a staggered delay, stores the draw type and the single/ten
 * mode, and fills in the cost label. KartLottoConfig.Instance.canLotto is the shared gate:
 * ShowTreasure sets it to 1 or 10, Update greys out and disables the buttons while it is positive,
 * and OnOk and OnEncore act only when it is zero or below.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Protocol;

/**
 * 截取的Message结果数据包
 */ 
public class GetMailItemsResultData {
	public int result;
	public long mailid;
	public MailListPacket.ITEM_TYPE item_type;
	public int count;
	public int item_id;
	public long unique_id;

	/// <summary>
	/// Holds data only; the empty constructor leaves every field at its default zero value.
	/// </summary>
	public GetMailItemsResultData () {
	}	
}

/*
 * 粉碎机，解码器宝箱界面
 */ 
public class KartTreasureOpen : UIMobile {
	//抽奖再来一次
	public UILabel encoreLabel;

	//lucci or zhuanshi icon
	public UISprite moneySpr;	//money  or gold class

	//消耗lucci ；zhuanshi值
	public UILabel costmoney;//抽取金钱或物品的花费 or zhuanshi

	//再抽几辆车，可升级
	public UILabel nextSCar;

	//抽取按钮
	public GameObject encore;//抽奖按钮 改

	//确认按钮
	public GameObject ok; //确认按钮 改

	//出现的物品
	public GameObject[] items;
	public GameObject itemcenter;
	public GameObject itemOrigin;
	public GameObject itemAltered;
	public GameObject transformation;
	//礼物icon
	public UISprite gift;
	//微信分享按钮
	public GameObject weixinbtn;

	/// <summary>
	/// Draw type passed to ShowTreasure and resent by OnEncore: 1 is priced in Lucci with the
	/// "qian" sprite, and 2 and 3 are priced in Silver with the "zhuans" sprite.
	/// </summary>
	[HideInInspector]
	private int index;//或者类型
	/// <summary>
	/// A value of 0 means a single draw and any other value means a ten draw; it selects the price,
	/// the canLotto count and the balance check.
	/// </summary>
	[HideInInspector]
	private int isContinue;//单抽 10抽
	/// <summary>
	/// Scale tween that changeTweenModel replays from 0 to 1 every time the panel is enabled.
	/// </summary>
	public TweenScale ts;

	/// <summary>
	/// The ok and encore handlers are added with += and removed in OnDestroy; the share handler is
	/// assigned with =, so it replaces any earlier handler and is never removed.
	/// </summary>
	protected void Start()
	{
		UIEventListener.Get(ok).onClick += OnOk;
		UIEventListener.Get(encore).onClick += OnEncore;
		
		UIEventListener.Get(weixinbtn).onClick = (go) => {
			//分享到微信
			iOSEvent.onShareToWieXin();
		};
	}
	
	/// <summary>
	/// Waits (i + 1) * 0.5 seconds so the grid slots light one after another, e.g. slot 0 after 0.5
	/// s and slot 9 after 5 s. The value i = -1 targets the center slot with no wait.
	/// </summary>
	private IEnumerator DoDelay(int i, int idx, int type, int num, int life, int _Index)
	{
		yield return new WaitForSeconds((i + 1) * 0.5f);
		if (i != -1) {
			itemeffect ie = items[i].GetComponent<itemeffect>();
			ie.StartLight(idx, type, num, life, _Index);
		}else{
			itemeffect ie = itemcenter.GetComponent<itemeffect>();
			ie.StartLight(idx, type, num, life, _Index);
		}
	}
	/// <summary>
	/// ShowTreasure passes -1 here, so the original item lights immediately.
	/// </summary>
	private IEnumerator DoDelayTransformation(int i, int idx, int type, int num, int life, int _Index)
	{
		yield return new WaitForSeconds((i + 1) * 0.5f);
		itemeffect ie = itemOrigin.GetComponent<itemeffect>();
		ie.StartLight(idx, type, num, life, _Index);
	}

	/// <summary>
	/// Uses the StartLight overload that takes only a count, to show the coupon amount on
	/// itemAltered.
	/// </summary>
	private IEnumerator DoDlayCoupon(int i, int count)
	{
		yield return new WaitForSeconds((i + 1) * 0.5f);
		itemeffect ie = itemAltered.GetComponent<itemeffect>();
		ie.StartLight(count);
	}

	/// <summary>
	/// Hides every slot and its treasure child on each opening so the previous draw's results never
	/// remain visible before ShowTreasure runs.
	/// </summary>
	void OnEnable() {
		itemcenter.SetActive(false);
		itemOrigin.SetActive(false);
		itemAltered.SetActive(false);
		transformation.SetActive(false);

		itemcenter.GetComponent<itemeffect>().treasure.SetActive(false);
		for (int i = 0; i < items.Length; i++) {
			itemeffect ie = items[i].GetComponent<itemeffect>();
			ie.treasure.SetActive(false);
			ie.GetComponent<Collider>().enabled = false;
			items[i].SetActive(false);
		}
		changeTweenModel(0, 1);
	}

	//重写锚点
	public override DIRECTION GetAnchor()
	{
		return DIRECTION.CENTER;
	}

	void OnDisable() {

	}
	
	void OnDestroy() {
		UIEventListener listener = UIEventListener.Get(ok);
		listener.onClick -= this.OnOk;

		UIEventListener listener1 = UIEventListener.Get(encore);
		listener1.onClick -= this.OnEncore;
	}

	//设置物品样式
	public void ShowTreasure(List<LottoAwardInfo> systemItems, int _Index, int _iscontinue ,int couponAward) {
		// Cleared here and set to true by OnEncore just before it hides the panel.
		KartLottoConfig.Instance.isLottoEncore = false;

		// Only type 3 shows how many draws remain until the next S car, e.g. carLottoTotal 23
		// gives 23 % 10 = 3 and shows 10 - 3 = 7; a multiple of ten shows 10.
		if (_Index == 3) {
			nextSCar.gameObject.SetActive(true);
			nextSCar.text = string.Format(AssetSysTextManager.Inst.GetText("NEXT_S_CAR"), 
                                          (10 - KartLottoConfig.Instance.carLottoTotal % 10).ToString());
		}
		else
			nextSCar.gameObject.SetActive(false);
		// A single award with a positive couponAward is shown as a conversion: the original item
		// is lit together with the coupon it became.
		if (systemItems.Count == 1 && couponAward > 0) {
			transformation.SetActive(true);
			itemOrigin.SetActive(true);
			StartCoroutine(DoDelayTransformation(-1, systemItems[0].GetItemIdx(), 
			                                     systemItems[0].GetItemType(),systemItems[0].GetItemNum(), 
			                                     systemItems[0].GetItemLife(), _Index));
			//将物品变为优惠券
			itemAltered.SetActive(true);
			StartCoroutine(DoDlayCoupon(-1, couponAward));
		}else{
			transformation.SetActive(false);
			for (int i = 0; i < systemItems.Count; i ++) {			//普通抽奖
				// With one award the loop runs once and uses the center slot. With more awards
				// each one uses items[i], so items must hold at least systemItems.Count entries.
				if (systemItems.Count == 1) {
					itemcenter.SetActive(true);
					StartCoroutine(DoDelay(-1, systemItems[0].GetItemIdx(), 
					                       systemItems[0].GetItemType(),systemItems[0].GetItemNum(), 
					                       systemItems[0].GetItemLife(), _Index));
				}else{
					items[i].SetActive(true);
					StartCoroutine(DoDelay(i, systemItems[i].GetItemIdx(), 
					                       systemItems[i].GetItemType(), systemItems[i].GetItemNum(), 
					                       systemItems[i].GetItemLife(), _Index)); //延迟协成
				}
			}
		}
		
		index = _Index;
		isContinue = _iscontinue;
		
		// The cost label shows the price of repeating the same draw type and mode through the
		// encore button.
		if (index == 1) {
			moneySpr.spriteName = "qian";
			if (isContinue == 0)
				costmoney.text = KartLottoConfig.Instance.money1.ToString();
			else
				costmoney.text = KartLottoConfig.Instance.money10.ToString();
			gift.spriteName = "factory1";
		} else if(index == 2){
			moneySpr.spriteName = "zhuans";
			if (isContinue == 0)
				costmoney.text = KartLottoConfig.Instance.gold1.ToString();
			else
				costmoney.text = KartLottoConfig.Instance.gold10.ToString();
			gift.spriteName = "factory2";
		}else if(index == 3){
			moneySpr.spriteName = "zhuans";
			if (isContinue == 0)
				costmoney.text = KartLottoConfig.Instance.third1.ToString();
			else
				costmoney.text = KartLottoConfig.Instance.third1.ToString();
			gift.spriteName = "factory2";
		}
		
		// Sets the gate to the number of draws just shown, which keeps both buttons disabled
		// through Update until canLotto drops to zero or below.
		if (isContinue == 0)
			KartLottoConfig.Instance.canLotto = 1;
		else
			KartLottoConfig.Instance.canLotto = 10;
	}

	/// <summary>
	/// For each draw type this compares the balance with the price of the stored mode. On a
	/// shortfall it shows a prompt whose confirm action opens the shop on the matching currency
	/// tab, then returns without sending a draw request.
	/// </summary>
	private void OnEncore(GameObject obj){
		if(KartLottoConfig.Instance.canLotto <= 0){
			if (index == 1) {
				if (isContinue != 0){
					if(KartOptions.Instance.Lucci < KartLottoConfig.Instance.money10){
						string message = string.Format( AssetSysTextManager.Inst.GetText("NOT_ENOUGH_MONEY_LOTTO"));
						MessageBoxManager.Instance.ShowMessage(message, POPUP_MSG_TYPE.OKORCANCEL, 0, () => {	
							RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GOLD;
							//发网络请求	
							Logic_Manager.Instance.showNetLoading(true);
							KartPacketRequest.RushGetShop();	
						},null);
                        return;
                    }
                } else if (KartOptions.Instance.Lucci < KartLottoConfig.Instance.money1) {
                    if (KartLottoConfig.Instance.colorLottoTimeLeft > 0 ||
                        KartLottoConfig.Instance.colorLottoCountLeft ==0) {
                        string message = string.Format( AssetSysTextManager.Inst.GetText("NOT_ENOUGH_MONEY_LOTTO"));
                        MessageBoxManager.Instance.ShowMessage(message, POPUP_MSG_TYPE.OKORCANCEL, 0, () => {	
                            RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GOLD;
                            //发网络请求	
                            Logic_Manager.Instance.showNetLoading(true);
							KartPacketRequest.RushGetShop();	
						},null);
						return;
					}
					}
			}else if(index == 2){
				if (isContinue != 0){
					if(KartOptions.Instance.Silver < KartLottoConfig.Instance.gold10){

						//提示钻石不足
						string message = string.Format( AssetSysTextManager.Inst.GetText("NOT_ENOUGH_DIAMOND_LOTTO"));
						MessageBoxManager.Instance.ShowMessage(message, POPUP_MSG_TYPE.OKORCANCEL, 0, () => {	
							RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
							//发网络请求	
							Logic_Manager.Instance.showNetLoading(true);
							KartPacketRequest.RushGetShop();	
						},null);
						return;
					}
                } else if (KartOptions.Instance.Silver < KartLottoConfig.Instance.gold1) {
                    if (KartLottoConfig.Instance.goldLottoTimeLeft > 0 ||
                        KartLottoConfig.Instance.goldLottoCountLeft ==0) {
                        //提示钻石不足
                        string message = string.Format( AssetSysTextManager.Inst.GetText("NOT_ENOUGH_DIAMOND_LOTTO"));
                        MessageBoxManager.Instance.ShowMessage(message, POPUP_MSG_TYPE.OKORCANCEL, 0, () => {	
                            RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
                            //发网络请求	
                            Logic_Manager.Instance.showNetLoading(true);
							KartPacketRequest.RushGetShop();	
						},null);
						return;
					}
				}
			}else if(index == 3){
				// Type 3 checks the balance only for single draws.
				if (isContinue == 0){
					if(KartOptions.Instance.Silver < KartLottoConfig.Instance.third1){
						string message = string.Format( AssetSysTextManager.Inst.GetText("NOT_ENOUGH_DIAMOND_LOTTO"));
						MessageBoxManager.Instance.ShowMessage(message, POPUP_MSG_TYPE.OKORCANCEL, 0, () => {	
							RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
							//发网络请求	
							Logic_Manager.Instance.showNetLoading(true);
							KartPacketRequest.RushGetShop();	
						},null);
						return;
					}
				}
			}

			// Resends the same type and mode, then hides this panel, which fires OnDisable.
			Logic_Manager.Instance.showNetLoading(true);
			KartPacketRequest.RushErnieLotto(index, isContinue);
			
			this.gameObject.SetActive(false);

            KartLottoConfig.Instance.isLottoEncore = true;
        }
    }

    /// <summary>
    /// Hides this panel and hands control back to the KartTreasure component, which must sit on the
    /// parent transform.
    /// </summary>
    private void OnOk(GameObject obj){
		if(KartLottoConfig.Instance.canLotto <= 0){
			this.gameObject.SetActive(false);
			this.transform.parent.GetComponent<KartTreasure>().setBoxActive(true);
			this.transform.parent.GetComponent<KartTreasure>().newTutorShowlast();
		}
	}

	/// <summary>
	/// Colours are written every frame, but the colliders change only when the state flips, so the
	/// tutorial step fires once per switch to enabled.
	/// </summary>
	void buttonClickController(bool flg){
		//存在颜色与碰撞器的显示不一致的情况
		if (flg) {
			ok.GetComponent<UISprite>().color = Color.white;
			encore.GetComponent<UISprite>().color = Color.white;
			weixinbtn.GetComponent<UISprite>().color = Color.white;
		}else{
			ok.GetComponent<UISprite>().color = Color.grey;
			encore.GetComponent<UISprite>().color = Color.grey;
			weixinbtn.GetComponent<UISprite>().color = Color.grey;
		}
		if (ok.GetComponent<BoxCollider>().enabled != flg) {
			ok.GetComponent<BoxCollider>().enabled = flg;
			encore.GetComponent<BoxCollider>().enabled = flg;
			weixinbtn.GetComponent<BoxCollider>().enabled = flg;
			if(flg)
			{
				//新手引导(直接点击奖励后)
				NewTutorShow();
			}
		}
	}

	void NewTutorShow ()
	{
		// Skips the tutorial event when the panel has already been hidden.
		if(this.gameObject.activeSelf)
		{
			Core.EventSystem.RaiseShowNewerTutor("1024",ok);
		}
	}
	
	void NewTutorToClickBtn(GameObject go)
	{
		Invoke("newTutorToInvoke", 0.1f);
	}

	void newTutorToInvoke()
	{
	}
	/// <summary>
	/// OnEnable calls this with (0, 1), so the panel grows from zero to full scale on each opening.
	/// </summary>
	private void changeTweenModel(float froma, float toa)
	{
		ts.Reset();
		ts.PlayForward();
		ts.from.x = froma;
		ts.from.y = froma;
		ts.to.x = toa;
		ts.to.y = toa;
	}
	// Update is called once per frame
	void Update () {
		// Polls the shared gate every frame to keep the buttons in step with canLotto.
		if (KartLottoConfig.Instance.canLotto > 0) {
			buttonClickController(false);
		}else{
			buttonClickController(true);
		}
	}
}
