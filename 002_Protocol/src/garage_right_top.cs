/*
 * Top-right garage bar with gold, diamond, oil and parts counters plus mail, settings and buy
 * buttons. Awake stores each counter's start position and disables its TweenPosition. OnEnable
 * puts the counters back, fills them from KartOptions, subscribes to refresh and mail-count
 * events, asks the server for the mail count and runs switchBuyUi every 5 seconds. switchBuyUi
 * moves the counters in turn through three slots. OnDisable unsubscribes, stops the timer and
 * disables the tweens.
 */
using UnityEngine;

public class garage_right_top : UIMobile
{
	public UIImageButton mail_btn;

	public UIImageButton set_btn;

	public GameObject mail_icon_new;

	public UIButton buy_btn;

	public UILabel gold;

	public UILabel diamond;

	public GameObject oil;

	public UILabel oil_count;

	public UISprite[] oil_list;

	public UILabel part;

	public GameObject mail_set_obj;

	/// <summary>
	/// Step of the counter rotation, from 0 to 3.
	/// </summary>
	private int m_iBuyType;

	private Vector3 m_goldPos;

	private Vector3 m_diamondPos;

	private Vector3 m_oilPos;

	private Vector3 m_partPos;

	private TweenPosition m_moveGold;

	private TweenPosition m_moveDiamond;

	private TweenPosition m_moveOil;

	private TweenPosition m_movePart;

	/// <summary>
	/// Record which tweens switchBuyUi has enabled; each tween is enabled at the first step that
	/// moves it.
	/// </summary>
	private bool m_bStartedFirst;

	private bool m_bStartedSecond;

	private bool m_bStartedThird;

	/// <summary>
	/// Positions are stored before any tween moves them, and OnEnable restores them.
	/// </summary>
	private void Awake()
	{
		this.m_goldPos = this.gold.transform.localPosition;
		this.m_diamondPos = this.diamond.transform.localPosition;
		this.m_oilPos = this.oil.transform.localPosition;
		this.m_partPos = this.part.transform.localPosition;
		this.m_moveGold = this.gold.gameObject.GetComponent<TweenPosition>();
		this.m_moveDiamond = this.diamond.gameObject.GetComponent<TweenPosition>();
		this.m_moveOil = this.oil.GetComponent<TweenPosition>();
		this.m_movePart = this.part.GetComponent<TweenPosition>();
		this.m_moveGold.enabled = false;
		this.m_moveDiamond.enabled = false;
		this.m_moveOil.enabled = false;
		this.m_movePart.enabled = false;
	}

	private void buy_item()
	{
		Core.EventSystem.RaiseShowMoneyBuyUI(CARD_TYPE.NONE);
	}

	/// <summary>
	/// Only the y endpoints are set, so x keeps the tween's own values; Reset then Play restarts
	/// the move.
	/// </summary>
	private void changeTweenModel(TweenPosition move, Vector3 from, Vector3 to)
	{
		move.Reset();
		move.from.y = from.y;
		move.to.y = to.y;
		move.Play();
	}

	public void getMailCount(int count)
	{
		// The new-mail icon shows only for a count above zero.
		if (count > 0)
		{
			this.mail_icon_new.SetActive(true);
		}
		else
		{
			this.mail_icon_new.SetActive(false);
		}
	}

	private void OnDisable()
	{
		this.UnRegisterEvents();
		base.CancelInvoke("switchBuyUi");
		this.m_moveGold.enabled = false;
		this.m_moveDiamond.enabled = false;
		this.m_moveOil.enabled = false;
		this.m_movePart.enabled = false;
	}

	private void OnEnable()
	{
		this.mail_icon_new.SetActive(false);
		this.RegisterEvents();
		this.m_moveGold.Reset();
		this.m_moveDiamond.Reset();
		this.m_moveOil.Reset();
		this.m_movePart.Reset();
		this.m_bStartedFirst = false;
		this.m_bStartedSecond = false;
		this.gold.transform.localPosition = this.m_goldPos;
		this.diamond.transform.localPosition = this.m_diamondPos;
		this.oil.transform.localPosition = this.m_oilPos;
		this.part.transform.localPosition = this.m_partPos;
		// Counters are refilled from KartOptions on each enable, since events sent while the bar
		// was disabled were not received.
		this.gold.text = KartOptions.Instance.Lucci.ToString();
		this.diamond.text = KartOptions.Instance.Silver.ToString();
		this.refreshOil((int)KartOptions.Instance.CurrnetOil);
		this.part.text = KartOptions.Instance.PartsCommon.ToString();
		this.m_iBuyType = 0;
		// The first switch comes after 5 seconds and then every 5 seconds, until OnDisable cancels
		// it.
		base.InvokeRepeating("switchBuyUi", 5f, 5f);
		// Asks the game server for the mail count; getMailCount, subscribed above, shows the icon.
		MailListPacket package = new MailListPacket
		{
			msgType = MailListPacket.MSG_TYPE.GETCOUNT
		};
		RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, package, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
	}

	private void OnTweenFinish()
	{
	}

	/// <summary>
	/// Each refresh type updates only its own counter.
	/// </summary>
	private void refresh(MenuScene.REFRESH_CONTENT sta)
	{
		if (sta == MenuScene.REFRESH_CONTENT.TOP_MOMEY)
		{
			this.gold.text = KartOptions.Instance.Lucci.ToString();
		}
		if (sta == MenuScene.REFRESH_CONTENT.TOP_SILVER)
		{
			this.diamond.text = KartOptions.Instance.Silver.ToString();
		}
		if (sta == MenuScene.REFRESH_CONTENT.TOP_OIL)
		{
			this.refreshOil((int)KartOptions.Instance.CurrnetOil);
		}
		if (sta == MenuScene.REFRESH_CONTENT.TOP_COMMON_PARTS)
		{
			this.part.text = KartOptions.Instance.PartsCommon.ToString();
		}
	}

	/// <summary>
	/// The first iOilCount icons show "oil1" and the rest "oil2". The count label hides below 5,
	/// reads "MAX" at 5, and shows the excess above 5, so 7 gives "+2".
	/// </summary>
	private void refreshOil(int iOilCount)
	{
		if (iOilCount < 5)
		{
			this.oil_count.gameObject.SetActive(false);
		}
		else if (iOilCount == 5)
		{
			this.oil_count.gameObject.SetActive(true);
			this.oil_count.text = "MAX";
		}
		else if (iOilCount > 5)
		{
			this.oil_count.gameObject.SetActive(true);
			this.oil_count.text = "+" + (iOilCount - 5);
		}
		for (int i = 0; i < this.oil_list.Length; i++)
		{
			if (i < iOilCount)
			{
				this.oil_list[i].spriteName = "oil1";
			}
			else
			{
				this.oil_list[i].spriteName = "oil2";
			}
		}
	}

	private void RegisterEvents()
	{
		Core.EventSystem.EventMainMenu += new Core.EventSystem.Delegate_EventMainMenu(this.refresh);
		Core.EventSystem.OnMailCountPacketRecv += new Core.EventSystem.EventWithOneParam<int>(this.getMailCount);
	}

	/// <summary>
	/// Creates the mail list window and closes settings before showing it; showSetPanel does the
	/// reverse.
	/// </summary>
	public void showMailList(GameObject obj)
	{
		Core.EventSystem.RaiseWindowCreate(UISTATE.MAIN_MENU_MAIL_LIST);
		Core.EventSystem.CloseSetting();
		Core.EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU_MAIL_LIST, true);
	}

	private void showSetPanel(GameObject obj)
	{
		Core.EventSystem.RaiseWindowCreate(UISTATE.SETTING);
		Core.EventSystem.CloseMailBox();
		Core.EventSystem.RaiseWindowVisible(UISTATE.SETTING, true);
	}

	private void Start()
	{
		UIEventListener.Get(this.mail_btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.showMailList);
		UIEventListener.Get(this.set_btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.showSetPanel);
		// The buy button opens the money purchase UI with CARD_TYPE.NONE.
		EventDelegate.Add(this.buy_btn.onClick, new EventDelegate.Callback(this.buy_item));
		EventDelegate.Add(this.m_moveGold.onFinished, new EventDelegate.Callback(this.OnTweenFinish));
		EventDelegate.Add(this.m_moveDiamond.onFinished, new EventDelegate.Callback(this.OnTweenFinish));
		EventDelegate.Add(this.m_moveOil.onFinished, new EventDelegate.Callback(this.OnTweenFinish));
		EventDelegate.Add(this.m_movePart.onFinished, new EventDelegate.Callback(this.OnTweenFinish));
	}

	/// <summary>
	/// Each step moves the counter in the part slot to the oil slot, moves the one in the gold slot
	/// to the part slot, and puts the next counter at the gold slot. The order is gold, diamond,
	/// oil, part: step 1 moves part out, gold down and places diamond, and step 0 moves oil out,
	/// part down and places gold.
	/// </summary>
	private void switchBuyUi()
	{
		if (!this.m_bStartedFirst)
		{
			this.m_movePart.enabled = true;
			this.m_moveGold.enabled = true;
			this.m_bStartedFirst = true;
		}
		else if (!this.m_bStartedSecond)
		{
			this.m_moveDiamond.enabled = true;
			this.m_bStartedSecond = true;
		}
		else if (!this.m_bStartedThird)
		{
			this.m_moveOil.enabled = true;
			this.m_bStartedThird = true;
		}
		this.m_iBuyType++;
		if (this.m_iBuyType > 3)
		{
			this.m_iBuyType = 0;
		}
		if (this.m_iBuyType == 1)
		{
			this.changeTweenModel(this.m_movePart, this.m_partPos, this.m_oilPos);
			this.changeTweenModel(this.m_moveGold, this.m_goldPos, this.m_partPos);
			this.diamond.transform.localPosition = this.m_goldPos;
		}
		else if (this.m_iBuyType == 2)
		{
			this.changeTweenModel(this.m_moveGold, this.m_partPos, this.m_oilPos);
			this.changeTweenModel(this.m_moveDiamond, this.m_goldPos, this.m_partPos);
			this.oil.transform.localPosition = this.m_goldPos;
		}
		else if (this.m_iBuyType == 3)
		{
			this.changeTweenModel(this.m_moveDiamond, this.m_partPos, this.m_oilPos);
			this.changeTweenModel(this.m_moveOil, this.m_goldPos, this.m_partPos);
			this.part.transform.localPosition = this.m_goldPos;
		}
		else if (this.m_iBuyType == 0)
		{
			this.changeTweenModel(this.m_moveOil, this.m_partPos, this.m_oilPos);
			this.changeTweenModel(this.m_movePart, this.m_goldPos, this.m_partPos);
			this.gold.transform.localPosition = this.m_goldPos;
		}
	}

	private void UnRegisterEvents()
	{
		Core.EventSystem.EventMainMenu -= new Core.EventSystem.Delegate_EventMainMenu(this.refresh);
		Core.EventSystem.OnMailCountPacketRecv -= new Core.EventSystem.EventWithOneParam<int>(this.getMailCount);
	}
}
