/*
 * Drives the treasure-box lottery panel, which offers three draw types paid in different
 * currencies (Lucci for the first, Silver for the second and third) and shows each type's
 * free-draw counters and countdown timers. A buy handler checks the shared KartLottoConfig state,
 * sends KartPacketRequest.RushErnieLotto, records the pending draw in canLotto and hides the box
 * while a loading indicator shows. The server's answer comes back through EventSystem.OpenDoLotto,
 * which opens the KartTreasureOpen result view, or through CloseLotto, which clears the pending
 * state. OnEnable and OnDisable subscribe and unsubscribe the same handlers as a matched pair, and
 * Update counts the timers down and restores the box once no result view or loading screen is up.
 */
using Core;
using Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KartTreasure : UIMobile
{

    /// <summary>
    /// Shares the dictionary from Read_t_conf_guide_list.instance.result; it is read at class
    /// initialization and split into three panels by InitTreasureDisplay on each enable.
    /// </summary>
    public static Dictionary<int, t_conf_guide> GuideDic = Read_t_conf_guide_list.instance.result;

    public UIButton colorBuyOne;
    public UIButton colorBuyTen;
    public UIButton goldBuyOne;
    public UIButton goldBuyTen;
    public UIButton thirdBuyOne;
    public GameObject close;
    public GameObject box;
    public GameObject openTreasure;
    /// <summary>
    /// Scale tween for the whole panel: changeTweenModel points it at 0→1 to open and 1→0 to close.
    /// </summary>
    public TweenScale ts;

    public UILabel colorfreeTimes;
    public UILabel colorLeftTime;
    public UILabel moneyNum;
    public UILabel colorfreeTimes1;
    public UILabel colorLeftTime1;
    public UILabel moneyNum1;
    public UILabel moneyNum10;

    public UILabel goldfreeTimes;
    public UILabel goldLeftTime;
    public UILabel diamondNum;
    public UILabel goldfreeTimes1;
    public UILabel goldLeftTime1;
    public UILabel diamondNum1;
    public UILabel diamondNum10;

    public UILabel thirdCostNum1;

    public GameObject up1;
    public GameObject down1;

    public GameObject up2;
    public GameObject down2;

    public UILabel title1;
    public UILabel title1_1;
    public UILabel title2;
    public UILabel title2_1;
    public UILabel title3;
    public UILabel title3_1;

    public UILabel freeleft;
    public UILabel freeleft1;
    public UILabel freeright;
    public UILabel freeright1;
    public UILabel nextSCar;

    public GameObject costleft;
    public GameObject costleft1;
    public GameObject costright;
    public GameObject costright1;

    public GameObject lookDiamondBtn;

    /// <summary>
    /// Each TreasureDis panel is shown or hidden 0.3 s after its show/close button is pressed,
    /// while its matching treasure object plays its TweenScale.
    /// </summary>
    public TreasureDis leftDis;
    public TreasureDis middleDis;
    public TreasureDis rightDis;
    public GameObject leftTreasure;
    public GameObject middleTreasure;
    public GameObject rightTreasure;
    public GameObject showLeft;
    public GameObject showMiddle;
    public GameObject showRight;
    public GameObject closeLeft;
    public GameObject closeMiddle;
    public GameObject closeRight;
    /// <summary>
    /// Cover objects are switched on when a treasure tween starts and off by that tween's
    /// onFinished handler, added in InitTreasureDisplay.
    /// </summary>
    public GameObject coverLeft;
    public GameObject coverMiddle;
    public GameObject coverRight;

    /// <summary>
    /// Set through the NeedTreasureCloseMask event; when true, OnClose also raises ShowMask(false).
    /// </summary>
    private bool NeedCloseMask = false;

    /// <summary>
    /// The six underscore methods are started through Invoke by their name string, so renaming one
    /// breaks its delayed call without a compile error.
    /// </summary>
    void _OnCloseLeft()
    {
        leftDis.gameObject.SetActive(false);
    }

    void _OnCloseMiddle()
    {
        middleDis.gameObject.SetActive(false);
    }

    void _OnCloseRight()
    {
        rightDis.gameObject.SetActive(false);
    }

    void _OnShowLeft()
    {
        leftDis.gameObject.SetActive(true);
    }

    void _OnShowMiddle()
    {
        middleDis.gameObject.SetActive(true);
    }

    void _OnShowRight()
    {
        rightDis.gameObject.SetActive(true);
    }
    /// <summary>
    /// Resets the tween, starts it forward, then writes the uniform start and end scale into the x
    /// and y of from and to.
    /// </summary>
    private void changeTweenModel(float froma, float toa)
    {
        ts.Reset();
        ts.PlayForward();
        ts.@from.x = froma;
        ts.@from.y = froma;
        ts.to.x = toa;
        ts.to.y = toa;
    }

    /// <summary>
    /// Handler for EventSystem.CloseLotto: shows the connection error tip, then zeroes canLotto and
    /// clears isLottoEncore so the buy handlers accept clicks again, and shows the box.
    /// </summary>
    void close_treasure()
    {
       MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("CONNECT_SERVER_ERROR"), POPUP_MSG_TYPE.Tip);

        KartLottoConfig.Instance.isLottoEncore = false;
        KartLottoConfig.Instance.canLotto = 0;
        setBoxActive(true);
    }

    public override DIRECTION GetAnchor()
    {
        return DIRECTION.CENTER;
    }

    /// <summary>
    /// Formats seconds as HH:MM:SS. With isleft false the hours wrap at one day: 90061 s becomes
    /// 3661 s and shows 01:01:01; with isleft true the same value shows 25:01:01.
    /// </summary>
    string GetLeftTime(float time, bool isleft)
    {
        string curstr = string.Empty;
        if (!isleft)
        {
            time %= 3600 * 24;
        }
        // The (int) cast applies to time before the division, so fractional seconds are dropped.
        int hour = (int)time / 3600;
        int minute = (int)time % 3600 / 60;
        int second = (int)time % 3600 % 60;
        return curstr + string.Format("{0:D2}", hour) + ":" + string.Format("{0:D2}", minute) + ":" + string.Format("{0:D2}", second);
    }

    /// <summary>
    /// Called from OnEnable: hides all three detail panels and covers, resets the treasure scales
    /// to one, and fills each panel with its share of GuideDic.
    /// </summary>
    private void InitTreasureDisplay()
    {
        leftDis.gameObject.SetActive(false);
        middleDis.gameObject.SetActive(false);
        rightDis.gameObject.SetActive(false);

        coverLeft.SetActive(false);
        coverMiddle.SetActive(false);
        coverRight.SetActive(false);

        // Each call adds a new lambda to the tween's onFinished list.
        EventDelegate.Add(leftTreasure.GetComponent<TweenScale>().onFinished, () =>
        {
            coverLeft.SetActive(false);
        });
        EventDelegate.Add(middleTreasure.GetComponent<TweenScale>().onFinished, () =>
        {
            coverMiddle.SetActive(false);
        });
        EventDelegate.Add(rightTreasure.GetComponent<TweenScale>().onFinished, () =>
        {
            coverRight.SetActive(false);
        });

        leftTreasure.transform.localScale = Vector3.one;
        middleTreasure.transform.localScale = Vector3.one;
        rightTreasure.transform.localScale = Vector3.one;

        Dictionary<int, t_conf_guide> leftDisDic = new Dictionary<int, t_conf_guide>();
        Dictionary<int, t_conf_guide> middleDisDic = new Dictionary<int, t_conf_guide>();
        Dictionary<int, t_conf_guide> rightDisDic = new Dictionary<int, t_conf_guide>();
        // Guide type 1 goes to the left panel and 2 to the middle; every other type value, not
        // only 3, lands in the right panel.
        foreach (KeyValuePair<int, t_conf_guide> kv in GuideDic)
        {
            if (kv.Value.GetGuide_type() == 1)
            {
                leftDisDic.Add(kv.Key, kv.Value);
            }
            else if (kv.Value.GetGuide_type() == 2)
            {
                middleDisDic.Add(kv.Key, kv.Value);
            }
            else
            {
                rightDisDic.Add(kv.Key, kv.Value);
            }
        }
        leftDis.Init(leftDisDic);
        middleDis.Init(middleDisDic);
        rightDis.Init(rightDisDic);
    }

    public void NeedHideMask(bool needClose)
    {
        NeedCloseMask = needClose;
    }
    /// <summary>
    /// Handler for PhpConnectFailure: deactivates the panel, which runs OnDisable, and hides the
    /// mask.
    /// </summary>
    public void NetworkConnectionError()
    {
        gameObject.SetActive(false);
        Core.EventSystem.RaiseShowMask(false);
    }
    /// <summary>
    /// Started from Start. After 0.2 s, if the panel is still active and a free second-type draw is
    /// ready (no time left and count not zero), it points tutorial step 1021 at goldBuyOne and
    /// blocks closing for 0.5 s; otherwise it allows closing and saves step 1021 as done.
    /// </summary>
    IEnumerator NewTutorShow()
    {
        yield return new WaitForSeconds(0.2f);
        if (gameObject.activeSelf)
        {
            if (KartLottoConfig.Instance.goldLottoTimeLeft <= 0 && (KartLottoConfig.Instance.goldLottoCountLeft != 0))
            {
                EventSystem.RaiseShowNewerTutor("1021", goldBuyOne.gameObject);

                canClose = false;
                yield return new WaitForSeconds(0.5f);
                canClose = true;

            }
            else
            {
                canClose = true;
                NewerTurorMonitor.toSaveStateDone("1021");
            }
        }

    }
    /// <summary>
    /// Raises tutorial step 1022 after 0.5 s through a name-based Invoke.
    /// </summary>
    public void newTutorShowlast()
    {
        Invoke("newTutorShowlastInvoke", 0.5f);
    }
    void newTutorShowlastInvoke()
    {
        Core.EventSystem.RaiseShowNewerTutor("1022");
    }
    private void NewTutorToClickBtn(GameObject go)
    {
        
    }

    void newTutorToInvoke()
    {
    }

    private bool CanEncore = true;
    /// <summary>
    /// Start sets this false, and NewTutorShow sets it back to true; while false, OnClose does
    /// nothing.
    /// </summary>
    private bool canClose = true;
    /// <summary>
    /// Plays the closing tween, and deactivation follows in showCloseAni. It also raises
    /// newerTutorShow(4) and requests the mail count.
    /// </summary>
    public void OnClose(GameObject obj)
    {
        if (canClose)
        {
            StartCoroutine(showCloseAni());
            if (NeedCloseMask)
            {
                EventSystem.RaiseShowMask(false);
            }

            EventSystem.newerTutorShow(4);
            KartPacketRequest.RushGetMailCount();

        }
    }
    /// <summary>
    /// The three close handlers mirror the show handlers: replay the treasure tween from its start,
    /// show the cover, and hide the panel 0.3 s later.
    /// </summary>
    private void OnCloseLeft(GameObject go)
    {
        leftTreasure.GetComponent<TweenScale>().Reset();
        leftTreasure.GetComponent<TweenScale>().enabled = true;
        coverLeft.SetActive(true);
        Invoke("_OnCloseLeft", 0.3f);
    }
    private void OnCloseMiddle(GameObject go)
    {
        middleTreasure.GetComponent<TweenScale>().Reset();
        middleTreasure.GetComponent<TweenScale>().enabled = true;
        coverMiddle.SetActive(true);
        Invoke("_OnCloseMiddle", 0.3f);
    }
    private void OnCloseRight(GameObject go)
    {
        rightTreasure.GetComponent<TweenScale>().Reset();
        rightTreasure.GetComponent<TweenScale>().enabled = true;
        coverRight.SetActive(true);
        Invoke("_OnCloseRight", 0.3f);
    }
    /// <summary>
    /// First draw type, one draw, paid in Lucci. Clicks are ignored while a draw is pending
    /// (canLotto &gt; 0 or isLottoEncore).
    /// </summary>
    private void OnColorBuyOne(GameObject obj)
    {
        int totalLucci = (int)KartOptions.Instance.Lucci;
        if ((KartLottoConfig.Instance.canLotto <= 0) && !KartLottoConfig.Instance.isLottoEncore)
        {
            // The check is against money10. Example: Lucci 50, money10 100, no time left and 2
            // free draws left: the else branch sends the draw as a free one. With time left or 0
            // draws left, the shop prompt shows instead.
            if (totalLucci < KartLottoConfig.Instance.money10)
            {
                if (KartLottoConfig.Instance.colorLottoTimeLeft > 0 || KartLottoConfig.Instance.colorLottoCountLeft == 0)
                {
                    string curstr = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_MONEY_LOTTO"));
                    MessageBoxManager.Instance.ShowMessage(curstr, POPUP_MSG_TYPE.OKORCANCEL, 0f, () =>
                    {
                        // Confirming the prompt opens the gold shop: it sets the shop type, shows
                        // net loading and requests the shop list.
                        RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GOLD;
                        Logic_Manager.Instance.showNetLoading(true);
                        KartPacketRequest.RushGetShop();
                    });
                }
                else
                {
                    // Sets canLotto to 1 so further buy clicks are blocked until CloseLotto or
                    // OnDisable clears it, and hides the box, which also turns net loading on.
                    KartPacketRequest.RushErnieLotto(1, 1);

                    KartLottoConfig.Instance.isLottoEncore = false;
                    KartLottoConfig.Instance.canLotto = 1;
                    setBoxActive(false);
                }
            }
            else
            {
                KartPacketRequest.RushErnieLotto(1, 1);

                KartLottoConfig.Instance.isLottoEncore = false;
                KartLottoConfig.Instance.canLotto = 1;
                setBoxActive(false);
            }
        }
    }
    /// <summary>
    /// Ten-draw variant of the first type. It has no free-draw branch: too little Lucci always
    /// shows the shop prompt.
    /// </summary>
    private void OnColorBuyTen(GameObject obj)
    {
        int totalLucci = (int)KartOptions.Instance.Lucci;
        if ((KartLottoConfig.Instance.canLotto <= 0) && !KartLottoConfig.Instance.isLottoEncore)
        {
            if (totalLucci < KartLottoConfig.Instance.money10)
            {
                {
                    string curstr = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_MONEY_LOTTO"));
                    MessageBoxManager.Instance.ShowMessage(curstr, POPUP_MSG_TYPE.OKORCANCEL, 0f, () =>
                    {
                        RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GOLD;
                        Logic_Manager.Instance.showNetLoading(true);
                        KartPacketRequest.RushGetShop();
                    });
                }
            }
            else
            {
                KartPacketRequest.RushErnieLotto(1, 1);

                KartLottoConfig.Instance.isLottoEncore = false;
                // Records 10 instead of 1 as the pending draw count.
                KartLottoConfig.Instance.canLotto = 10;
                setBoxActive(false);
            }
        }
    }
    /// <summary>
    /// Undoes OnEnable. It hides the result view, clears the pending-draw state so none carries
    /// over to the next opening, and removes every handler OnEnable added so that repeated enables
    /// never stack duplicates.
    /// </summary>
    void OnDisable()
    {
        openTreasure.SetActive(false);
        KartLottoConfig.Instance.isLottoEncore = false;
        KartLottoConfig.Instance.canLotto = 0;
        EventSystem.OpenDoLotto -= OpenDoLotto;
        EventSystem.RefreshLotto -= Refresh;
        EventSystem.NeedTreasureCloseMask -= NeedHideMask;
        EventSystem.CloseLotto -= close_treasure;
        UIEventListener.Get(close).onClick -= OnClose;
        UIEventListener.Get(colorBuyOne.gameObject).onClick -= OnColorBuyOne;
        UIEventListener.Get(colorBuyTen.gameObject).onClick -= OnColorBuyTen;
        UIEventListener.Get(goldBuyOne.gameObject).onClick -= OnGoldBuyOne;
        UIEventListener.Get(goldBuyTen.gameObject).onClick -= OnGoldBuyTen;
        UIEventListener.Get(thirdBuyOne.gameObject).onClick -= OnthirdBuyOne;
        UIEventListener.Get(showLeft).onClick -= OnShowLeft;
        UIEventListener.Get(showMiddle).onClick -= OnShowMiddle;
        UIEventListener.Get(showRight).onClick -= OnShowRight;
        UIEventListener.Get(closeLeft).onClick -= OnCloseLeft;
        UIEventListener.Get(closeMiddle).onClick -= OnCloseMiddle;
        UIEventListener.Get(closeRight).onClick -= OnCloseRight;
        EventSystem.PhpConnectFailure -= NetworkConnectionError;
        // Requests activity info again only when the main menu has loaded.
        if (RushMainMenu.mainLoaded)
        {
            toRushCurSportInfo();
        }

    }
    /// <summary>
    /// Runs on each activation. It subscribes the event and click handlers, shows the box, plays
    /// the opening tween, refreshes the counters, resets the labels and panels, and rebuilds the
    /// guide panels.
    /// </summary>
    void OnEnable()
    {
        EventSystem.OpenDoLotto += OpenDoLotto;
        EventSystem.RefreshLotto += Refresh;
        EventSystem.NeedTreasureCloseMask += NeedHideMask;
        EventSystem.PhpConnectFailure += NetworkConnectionError;
        EventSystem.CloseLotto += close_treasure;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(colorBuyOne.gameObject).onClick += OnColorBuyOne;
        UIEventListener.Get(colorBuyTen.gameObject).onClick += OnColorBuyTen;
        UIEventListener.Get(goldBuyOne.gameObject).onClick += OnGoldBuyOne;
        UIEventListener.Get(goldBuyTen.gameObject).onClick += OnGoldBuyTen;
        UIEventListener.Get(thirdBuyOne.gameObject).onClick += OnthirdBuyOne;
        UIEventListener.Get(showLeft).onClick += OnShowLeft;
        UIEventListener.Get(showMiddle).onClick += OnShowMiddle;
        UIEventListener.Get(showRight).onClick += OnShowRight;
        UIEventListener.Get(closeLeft).onClick += OnCloseLeft;
        UIEventListener.Get(closeMiddle).onClick += OnCloseMiddle;
        UIEventListener.Get(closeRight).onClick += OnCloseRight;
        setBoxActive(true);

        changeTweenModel(0f, 1f);

        SetLeftTime();
        // Sets the y of the two up/down pairs to 0 and -320 while keeping x and z from the world
        // position.
        up1.transform.localPosition = new Vector3(up1.transform.position.x, 0, up1.transform.position.z);
        down1.transform.localPosition = new Vector3(down1.transform.position.x, -320, down1.transform.position.z);
        up2.transform.localPosition = new Vector3(up2.transform.position.x, 0, up2.transform.position.z);
        down2.transform.localPosition = new Vector3(down2.transform.position.x, -320, down2.transform.position.z);
        title1.text = KartLottoConfig.Instance.title1;
        title1_1.text = KartLottoConfig.Instance.title1;
        title2.text = KartLottoConfig.Instance.title2;
        title2_1.text = KartLottoConfig.Instance.title2;
        title3.text = KartLottoConfig.Instance.title3;
        title3_1.text = KartLottoConfig.Instance.title3;

        freeleft.gameObject.SetActive(false);
        freeleft1.gameObject.SetActive(false);
        freeright.gameObject.SetActive(false);
        freeright1.gameObject.SetActive(false);
        costleft.SetActive(true);
        costleft1.SetActive(true);
        costright.SetActive(true);
        costright1.SetActive(true);
        // carLottoTotal mod 10 drives the countdown text. Example: total 23 → 3, so NEXT_S_CAR
        // gets 10 − 3 = 7; total 29 → 9, so the NEXT_S_CAR_ONE text shows instead.
        if (KartLottoConfig.Instance.carLottoTotal % 10 == 9)
        {
            nextSCar.text = AssetSysTextManager.Inst.GetText("NEXT_S_CAR_ONE");
        }
        else
        {
            nextSCar.text = string.Format(AssetSysTextManager.Inst.GetText("NEXT_S_CAR"), (10 - (KartLottoConfig.Instance.carLottoTotal % 10)).ToString());
        }

        InitTreasureDisplay();
    }
    /// <summary>
    /// Second draw type, one draw, paid in Silver against gold10, with the same free-draw exception
    /// and pending-draw guard as OnColorBuyOne, using the second type's timer and count.
    /// </summary>
    private void OnGoldBuyOne(GameObject obj)
    {
        if ((KartLottoConfig.Instance.canLotto <= 0) && !KartLottoConfig.Instance.isLottoEncore)
        {
            if ((int)KartOptions.Instance.Silver < KartLottoConfig.Instance.gold10)
            {
                if (KartLottoConfig.Instance.goldLottoTimeLeft > 0 || KartLottoConfig.Instance.goldLottoCountLeft == 0)
                {
                    string curstr = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_DIAMOND_LOTTO"));
                    MessageBoxManager.Instance.ShowMessage(curstr, POPUP_MSG_TYPE.OKORCANCEL, 0f, () =>
                    {
                        // Confirming this prompt opens the gem shop, not the gold one.
                        RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
                        Logic_Manager.Instance.showNetLoading(true);
                        KartPacketRequest.RushGetShop();
                    });
                }
                else
                {
                    KartPacketRequest.RushErnieLotto(2, 1);
                    KartLottoConfig.Instance.isLottoEncore = false;
                    KartLottoConfig.Instance.canLotto = 1;
                    setBoxActive(false);
                }
            }
            else
            {
                KartPacketRequest.RushErnieLotto(2, 1);
                KartLottoConfig.Instance.isLottoEncore = false;
                KartLottoConfig.Instance.canLotto = 1;
                setBoxActive(false);
            }
        }
    }
    /// <summary>
    /// Ten-draw variant of the second type. Like OnColorBuyTen it has no free branch and records
    /// canLotto as 10.
    /// </summary>
    private void OnGoldBuyTen(GameObject obj)
    {
        if ((KartLottoConfig.Instance.canLotto <= 0) && !KartLottoConfig.Instance.isLottoEncore)
        {
            if ((int)KartOptions.Instance.Silver < KartLottoConfig.Instance.gold10)
            {
                string curstr = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_DIAMOND_LOTTO"));
                MessageBoxManager.Instance.ShowMessage(curstr, POPUP_MSG_TYPE.OKORCANCEL, 0f, () =>
                {
                    RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
                    Logic_Manager.Instance.showNetLoading(true);
                    KartPacketRequest.RushGetShop();
                });
            }
            else
            {
                KartPacketRequest.RushErnieLotto(2, 1);
                KartLottoConfig.Instance.isLottoEncore = false;
                KartLottoConfig.Instance.canLotto = 10;
                setBoxActive(false);
            }
        }
    }
    /// <summary>
    /// Restarts the left treasure's scale tween and covers it, then opens its detail panel 0.3 s
    /// later in _OnShowLeft.
    /// </summary>
    private void OnShowLeft(GameObject go)
    {
        leftTreasure.GetComponent<TweenScale>().Reset();
        leftTreasure.GetComponent<TweenScale>().enabled = true;
        coverLeft.SetActive(true);
        Invoke("_OnShowLeft", 0.3f);
    }
    private void OnShowMiddle(GameObject go)
    {
        middleTreasure.GetComponent<TweenScale>().Reset();
        middleTreasure.GetComponent<TweenScale>().enabled = true;
        coverMiddle.SetActive(true);
        Invoke("_OnShowMiddle", 0.3f);
    }
    private void OnShowRight(GameObject go)
    {
        rightTreasure.GetComponent<TweenScale>().Reset();
        rightTreasure.GetComponent<TweenScale>().enabled = true;
        coverRight.SetActive(true);
        Invoke("_OnShowRight", 0.3f);
    }
    /// <summary>
    /// Third draw type, priced by third1 in Silver, with no free or countdown path. It sends type 3
    /// with 0 as the second argument.
    /// </summary>
    private void OnthirdBuyOne(GameObject go)
    {
        if ((KartLottoConfig.Instance.canLotto <= 0) && !KartLottoConfig.Instance.isLottoEncore)
        {

            if ((int)KartOptions.Instance.Silver < KartLottoConfig.Instance.third1)
            {
                string curstr = string.Format(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_DIAMOND_LOTTO"));
                MessageBoxManager.Instance.ShowMessage(curstr, POPUP_MSG_TYPE.OKORCANCEL, 0f, () =>
                {
                    RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
                    Logic_Manager.Instance.showNetLoading(true);
                    KartPacketRequest.RushGetShop();
                });
            }
            else
            {
                KartPacketRequest.RushErnieLotto(3, 0);
                KartLottoConfig.Instance.isLottoEncore = false;
                KartLottoConfig.Instance.canLotto = 1;
                setBoxActive(false);
            }
        }
    }
    /// <summary>
    /// Handler for EventSystem.OpenDoLotto, the server's draw result. It hides net loading and
    /// shows the result view, which keeps Update from re-showing the box while it is open.
    /// </summary>
    public void OpenDoLotto(int Index, int isContinue)
    {
        Logic_Manager.Instance.showNetLoading(false);
        KartTreasureOpen openView = openTreasure.GetComponent<KartTreasureOpen>();
        openTreasure.SetActive(true);
        // Only type 3 results advance carLottoTotal and refresh the countdown text, using the same
        // mod-10 rule as OnEnable.
        if (Index == 3)
        {
            KartLottoConfig.Instance.carLottoTotal++;
            if (KartLottoConfig.Instance.carLottoTotal % 10 == 9)
            {
                nextSCar.text = AssetSysTextManager.Inst.GetText("NEXT_S_CAR_ONE");
            }
            else
            {
                nextSCar.text = string.Format(AssetSysTextManager.Inst.GetText("NEXT_S_CAR"), (10 - (KartLottoConfig.Instance.carLottoTotal % 10)).ToString());
            }
        }

        // Passes the awards and coupon award stored in KartLottoConfig, plus the draw type and the
        // continue flag, to the result view.
        openView.ShowTreasure(KartLottoConfig.Instance.awards, Index, isContinue, KartLottoConfig.Instance.couponAward);
    }
    public void Refresh()
    {
        SetLeftTime();
    }

    void toRushCurSportInfo()
    {
        KartPacketRequest.RushActivityInfoRequest(KartOptions.Instance.CharID, KartOptions.Instance.sessionKey);
    }

    /// <summary>
    /// Hiding the box always turns net loading on; showing it leaves the loading state alone.
    /// </summary>
    public void setBoxActive(bool flg)
    {
        if (!flg)
        {
            Logic_Manager.Instance.showNetLoading(true);
        }
        box.SetActive(flg);
    }

    /// <summary>
    /// Writes every counter, timer and price label. Each draw type drives two mirrored label sets,
    /// and Update calls this every frame.
    /// </summary>
    private void SetLeftTime()
    {
        // When no wait is left, the first type shows its count as left/const and swaps its cost
        // for the free label while draws remain. Otherwise it shows the countdown followed by the
        // LOTTO_FREE text and keeps the cost visible.
        if (KartLottoConfig.Instance.colorLottoTimeLeft <= 0)
        {
            colorfreeTimes.text = KartLottoConfig.Instance.colorLottoCountLeft + "/" + KartLottoConfig.Instance.colorLottoCountConst;
            colorfreeTimes.transform.parent.gameObject.SetActive(true);
            colorLeftTime.gameObject.SetActive(false);
            if (KartLottoConfig.Instance.colorLottoCountLeft != 0)
            {
                costleft.SetActive(false);
                freeleft.gameObject.SetActive(true);
            }
            else
            {
                costleft.SetActive(true);
                freeleft.gameObject.SetActive(false);
            }

            // 活动的第二个宝箱的label
            // 次数
            colorfreeTimes1.text = KartLottoConfig.Instance.colorLottoCountLeft + "/" + KartLottoConfig.Instance.colorLottoCountConst;
            colorfreeTimes1.transform.parent.gameObject.SetActive(true);
            colorLeftTime1.gameObject.SetActive(false);
            if (KartLottoConfig.Instance.colorLottoCountLeft != 0)
            {
                costleft1.SetActive(false);
                freeleft1.gameObject.SetActive(true);
            }
            else
            {
                costleft1.SetActive(true);
                freeleft1.gameObject.SetActive(false);
            }
        }
        else
        {
            colorfreeTimes.transform.parent.gameObject.SetActive(false);
            // false wraps the first type's countdown to under 24 hours.
            colorLeftTime.text = this.GetLeftTime(KartLottoConfig.Instance.colorLottoTimeLeft, false) + " " + AssetSysTextManager.Inst.GetText("LOTTO_FREE");
            colorLeftTime.gameObject.SetActive(true);
            freeleft.gameObject.SetActive(false);
            costleft.SetActive(true);

            // 活动的第二个宝箱的label
            // 时间
            colorfreeTimes1.transform.parent.gameObject.SetActive(false);
            colorLeftTime1.text = this.GetLeftTime(KartLottoConfig.Instance.colorLottoTimeLeft, false) + " " + AssetSysTextManager.Inst.GetText("LOTTO_FREE");
            colorLeftTime1.gameObject.SetActive(true);
            freeleft1.gameObject.SetActive(false);
            costleft1.SetActive(true);
        }

        // Like the coin branch, this one turns the cost back on when the free count is zero.
        if (KartLottoConfig.Instance.goldLottoTimeLeft <= 0)
        {
            goldfreeTimes.text = KartLottoConfig.Instance.goldLottoCountLeft + "/" + KartLottoConfig.Instance.goldLottoCountConst;
            goldfreeTimes.transform.parent.gameObject.SetActive(true);
            goldLeftTime.gameObject.SetActive(false);
            if (KartLottoConfig.Instance.goldLottoCountLeft != 0)
            {
                costright.SetActive(false);
                freeright.gameObject.SetActive(true);
            }
            else
            {
                costright.SetActive(true);
                freeright.gameObject.SetActive(false);
            }

            // 活动的第二个宝箱的label
            //次数
            goldfreeTimes1.text = KartLottoConfig.Instance.goldLottoCountLeft + "/" + KartLottoConfig.Instance.goldLottoCountConst;
            goldfreeTimes1.transform.parent.gameObject.SetActive(true);
            goldLeftTime1.gameObject.SetActive(false);
            if (KartLottoConfig.Instance.goldLottoCountLeft != 0)
            {
                costright1.SetActive(false);
                freeright1.gameObject.SetActive(true);
            }
            else
            {
                costright1.SetActive(true);
                freeright1.gameObject.SetActive(false);
            }
        }
        else
        {
            goldfreeTimes.transform.parent.gameObject.SetActive(false);
            // true shows the second type's full hours without wrapping.
            goldLeftTime.text = this.GetLeftTime(KartLottoConfig.Instance.goldLottoTimeLeft, true) + " " + AssetSysTextManager.Inst.GetText("LOTTO_FREE");
            goldLeftTime.gameObject.SetActive(true);
            freeright.gameObject.SetActive(false);
            costright.SetActive(true);

            //活动的第二个宝箱的label
            //时间
            goldfreeTimes1.transform.parent.gameObject.SetActive(false);
            goldLeftTime1.text = this.GetLeftTime(KartLottoConfig.Instance.goldLottoTimeLeft, true) + " " + AssetSysTextManager.Inst.GetText("LOTTO_FREE");
            goldLeftTime1.gameObject.SetActive(true);
            freeright1.gameObject.SetActive(false);
            costright1.SetActive(true);
        }
        // Each type's price goes to all three of its labels: money10 for the first type and gold10
        // for the second.
        moneyNum.text = KartLottoConfig.Instance.money10.ToString();
        moneyNum1.text = KartLottoConfig.Instance.money10.ToString();
        moneyNum10.text = KartLottoConfig.Instance.money10.ToString();
        diamondNum.text = KartLottoConfig.Instance.gold10.ToString();
        diamondNum1.text = KartLottoConfig.Instance.gold10.ToString();
        diamondNum10.text = KartLottoConfig.Instance.gold10.ToString();

        // 活动领彩金币 cost
        thirdCostNum1.text = KartLottoConfig.Instance.third1.ToString();
    }

    /// <summary>
    /// Plays the closing tween and deactivates the panel after half its duration, so only part of
    /// the shrink is seen.
    /// </summary>
    IEnumerator showCloseAni()
    {
        changeTweenModel(1f, 0f);
        yield return new WaitForSeconds(ts.duration * 0.5f);
        gameObject.SetActive(false);
    }

    // Use this for initialization

    void Start()
    {
        // Hides the result view, blocks closing, and starts the tutorial check that later sets
        // canClose again.
        openTreasure.SetActive(false);
        canClose = false;
        StartCoroutine("NewTutorShow");


    }




    // Update is called once per frame
    void Update()
    {
        //据金币宝箱免费/倒计时
        if (KartLottoConfig.Instance.colorLottoTimeLeft > 0)
        {
            // Timers only count down while positive; a last step may take them slightly below
            // zero, which every check treats as expired.
            KartLottoConfig.Instance.colorLottoTimeLeft -= Time.deltaTime;
        }
        if (KartLottoConfig.Instance.goldLottoTimeLeft > 0)
        {
            KartLottoConfig.Instance.goldLottoTimeLeft -= Time.deltaTime;
        }
        // The labels are rebuilt every frame so the countdown text stays current.
        SetLeftTime();
        // The box is shown again once the loading screen is gone, the box is hidden and no result
        // view is open.
        if (!LoadingManager.Instance.loading.gameObject.activeSelf && !box.activeSelf && !openTreasure.activeSelf)
        {
            setBoxActive(true);
        }
    }


}
