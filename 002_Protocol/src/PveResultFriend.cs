/*
 * Shows the result screen after a race against a friend-controlled bot. When the race ends,
 * showPVEFriendResult makes GetResult send the two final lap times and the gold to the server.
 * SetResult(rep) stores the reply, and five seconds later the parameterless SetResult applies the
 * gains to the user's options and fills the panel. The panel then returns to the main menu on the
 * close button, on a left click or after ten seconds. Handlers are added to the static EventSystem
 * events in Awake and removed in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core;

public class PveResultFriend : MonoBehaviour {
    [SerializeField]
    private UILabel m_LblExpAdd;
    [SerializeField]
    private UILabel m_LblExpmorAdd;
    [SerializeField]
    private UILabel m_LblGoldAdd;
    [SerializeField]
    private UILabel m_LblGoldmoreAdd;
    [SerializeField]
    private UIProgressBar m_ExpProgress;
    [SerializeField]
    private UILabel m_LablHeartAdd;
    [SerializeField]
    private UILabel m_LablHeartMoreAdd;
    [SerializeField]
    private UISprite m_SpriteSelectBtn;
    [SerializeField]
    private UISprite m_SpriteNextBtn;
    [SerializeField]
    private pve_result_player[] players;
    [SerializeField]
    private GameObject m_wintitle;
    [SerializeField]
    private UISprite m_rank;
    [SerializeField]
    private GameObject winner_win;
    [SerializeField]
    private GameObject winner_first;
    [SerializeField]
    private GameObject winner_finish;
    [SerializeField]
    private GameObject loser_lose;
    [SerializeField]
    private GameObject loser_unfinish;
    [SerializeField]
    private GameObject m_close;
    [SerializeField]
    private UILabel m_LabelMyWin;
    [SerializeField]
    private UIEffectController effect_levelup;

    [SerializeField]
    private GameObject InvitorHint;
    [SerializeField]
    private GameObject InviteeHint;

    [SerializeField]
    private GameObject root;

    /// <summary>
    /// Reply stored by SetResult(rep); the parameterless SetResult reads it, so it must be set
    /// first.
    /// </summary>
    private Protocol.ChallengeEndRep rep;

    /// <summary>
    /// Set on the first return request so the delayed scene change starts only once, whichever of
    /// the close button or WaitingReturn triggers it.
    /// </summary>
    private bool backIsClick;

    void Awake() {
        RegisterEvents();
        UIEventListener.Get(m_close).onClick = BackToMainMenu;
    }

    
    private void BackToMainMenu(GameObject obj) {
        if (backIsClick) {
            return;
        }
        backIsClick = true;
        // WaitingReturn was started by name, so it can be stopped by name; this keeps its timeout
        // from calling back here.
        StopCoroutine("WaitingReturn");
        StartCoroutine(ChangeScene());

    }

    System.Collections.IEnumerator ChangeScene() {
        // The one-second delay runs before the main menu is raised and the scene is switched.
        yield return new WaitForSeconds(1);
        EventSystem.RaiseShowMainMenu();
        Logic_Manager.Instance.ChangScene("track_game", "track_mainmenu");
    }

    private void GetResult() {
        RigidbodyFPSWalker c = KartManager.Instance.goPlayKart_.controller_ as RigidbodyFPSWalker;
        // Takes the last lap (index maxLap_ - 1) of section 1; the next line takes the same lap of
        // section 0.
        float time = KartManager.Instance.goCourse_.sectionInfo_[1].lapTime_[KartManager.Instance.goCourse_.maxLap_ - 1];
        float time2 = KartManager.Instance.goCourse_.sectionInfo_[0].lapTime_[KartManager.Instance.goCourse_.maxLap_ - 1];
        // Seconds become rounded milliseconds, e.g. 83.4567 s gives 83457. The section 0 time is
        // passed before the section 1 time.
        KartPacketRequest.PveFriendResultReq(Mathf.RoundToInt(time2*1000f), Mathf.RoundToInt(time*1000f), c.GetGold());      
    }

    void OnDestroy() {
        UnRegisterEvents();
    }

    void PhpForceQuit() {
        //离开房间。
        if (KartManager.Instance.parameter_.gameType_ != GameType.PVE) {
            KartPacketRequest.RushRoomOutRequest();
            userData.Instance.mWaitRoomData.RoomNumber = 0;

            EventSystem.RaiseShowMainMenu();
            Logic_Manager.Instance.ChangScene("track_game", "track_mainmenu");
        }
    }
    #region EventsProcess
    private void RegisterEvents() {
        EventSystem.PhpConnectFailure += PhpForceQuit;
        EventSystem.showPVEFriendResult += GetResult;
        EventSystem.PveFriendResult += SetResult;

    }

    /// <summary>
    /// Applies the stored reply and shows the panel. The level is read before and after the
    /// experience is added, e.g. level 5 becoming 6 sets levelup.
    /// </summary>
    public void SetResult() {
        root.SetActive(true);
        EventSystem.RaiseWindowVisible(UISTATE.INGAME_PANEL, false);
        EventSystem.RaiseWindowVisible(UISTATE.PVE_PAUSE, false);
        bool levelup = false;
        int prelevel = UserLevelManager.Instance.GetLevelByExp(KartOptions.Instance.RushPoint);
        KartOptions.Instance.Lucci += rep.GetAddLucci();
        KartOptions.Instance.RushPoint += rep.GetAddExp();
        int postlevel = UserLevelManager.Instance.GetLevelByExp(KartOptions.Instance.RushPoint);
        if (postlevel > prelevel) {
            levelup = true;
        }
        // The argument order matters: the lucci rate fills addlucci, the experience rate fills
        // addmoreExp and the oil amount fills addHeart.
        SetResult(levelup, rep.GetAddExp(), rep.GetAddLucci(), rep.GetLucciAddRate(), rep.GetExpAddRate(), rep.GetAddOil(), KartManager.Instance.parameter_.IsInitiator);
    }

    public void SetResult(Protocol.ChallengeEndRep rep) {
        this.rep = rep;
        gameObject.SetActive(true);
        // The component is activated but root stays hidden, so nothing shows until the delayed
        // SetResult turns root on.
        root.SetActive(false);
        // Schedules SetResult by name to run after five seconds.
        Invoke("SetResult", 5);
    }


    public void SetResult(bool levelupflg, int expAdd, int goldAdd, float addlucci, float addmoreExp, float addHeart, bool isInvitor) {
        pve_game_data data = pve_data_manager.Instance.data;

        // Every outcome object is cleared first, so only the one chosen below stays visible.
        winner_win.SetActive(false);
        winner_first.SetActive(false);
        loser_lose.SetActive(false);
        loser_unfinish.SetActive(false);
        winner_finish.SetActive(false);
        InvitorHint.SetActive(isInvitor);
        InviteeHint.SetActive(!isInvitor);

        if (levelupflg) {
            effect_levelup.setActive(true);
        }

        m_LblExpAdd.text = "+" +expAdd;
        m_LblGoldAdd.text = "+" + goldAdd;

        // A multiplier of 1 or less leaves the label empty. A rate of 1.5 shows "x1.5".
        if (addlucci <= 1) {
            m_LblGoldmoreAdd.text = string.Empty;
        }
        else {
            m_LblGoldmoreAdd.text = "x" + addlucci + "";
        }

        if (addmoreExp <= 1) {
            m_LblExpmorAdd.text = string.Empty;
        }
        else {
            m_LblExpmorAdd.text = "x" + addmoreExp;
        }

        //当前用户赢了
        if (data.elems_[0].name_.Equals(KartOptions.Instance.DefaultUserName)) {
            winner_win.SetActive(true);

            m_LabelMyWin.text = AssetSysTextManager.Inst.GetText("SUCCEED");

            // The bot is attached to whichever entry is not the current user: entry 1 when the
            // user is first, entry 0 otherwise.
            players[0].init(data.elems_[0], null);
            players[1].init(data.elems_[1], PveManager.Instance.friendBot);
        }
        else {
            loser_lose.SetActive(true);
            m_LabelMyWin.text = AssetSysTextManager.Inst.GetText("FAIL");

            players[0].init(data.elems_[0], PveManager.Instance.friendBot);
            players[1].init(data.elems_[1], null);
        }


        // Started by name so BackToMainMenu can stop it by name.
        StartCoroutine("WaitingReturn");
    }

    IEnumerator WaitingReturn() {
        float t = 0;
        // Waits up to 10 seconds of frame time and stops early on a left mouse press. Either way
        // it then returns to the main menu.
        while (t < 10) {
            if (Input.GetMouseButtonDown(0)) {
                break;
            }
            else {
                t += Time.deltaTime;
                yield return null;
            }
        }

        BackToMainMenu(null);
        
    }

    private float m_ExpAnimElapseTime = 0;
    private float m_ExpAnimTime = 3;

    public IEnumerator ShowExpAddAnim(RushItemInfo mycar, Protocol.UserItem item, int expadd) {
        // The timer is shared across phases, so it is reset here and again between the two
        // level-up halves.
        m_ExpAnimElapseTime = 0;
        int levelBefore = mycar.iItemLvl;
        int levelAfter = item.GetItemLevel();

        float have = mycar.iItemExp;
        float need = ItemManager.Instance.GetKartMaxExpByLevel(mycar.iItemLvl);
        // Progress is the share of the level's maximum experience, e.g. 30 of 100 gives 0.3.
        float progressFrom = have / need;

        have = item.GetItemExp();
        need = ItemManager.Instance.GetKartMaxExpByLevel(item.GetItemLevel());
        float progressTo = have / need;

        // On a level-up the bar fills to 1 over half of m_ExpAnimTime (1.5 s), then fills from 0
        // to the new share over the other half. With 0.3 before and 20/200 after, it runs 0.3→1,
        // then 0→0.1.
        if (levelAfter > levelBefore) {
            //level
            while (true) {
                m_ExpAnimElapseTime += Time.deltaTime;
                if (m_ExpAnimElapseTime <= (m_ExpAnimTime / 2)) {
                    m_ExpProgress.value = Mathf.Lerp(progressFrom, 1, m_ExpAnimElapseTime / (m_ExpAnimTime / 2));
                    yield return null;
                }
                else {
                    m_ExpAnimElapseTime = 0;
                    break;
                }
            }

            while (true) {
                m_ExpAnimElapseTime += Time.deltaTime;
                if (m_ExpAnimElapseTime <= (m_ExpAnimTime / 2)) {
                    m_ExpProgress.value = Mathf.Lerp(0, progressTo, m_ExpAnimElapseTime / (m_ExpAnimTime / 2));
                    yield return null;
                }
                else {
                    break;
                }
            }
        }
        else {
            // With no level change, the bar moves straight from the old share to the new one over
            // the full 3 s.
            while (true) {
                m_ExpAnimElapseTime += Time.deltaTime;
                if (m_ExpAnimElapseTime <= m_ExpAnimTime) {
                    m_ExpProgress.value = Mathf.Lerp(progressFrom, progressTo, m_ExpAnimElapseTime / m_ExpAnimTime);
                    yield return null;
                }
                else {
                    break;
                }
            }
        }
    }

    private void UnRegisterEvents() {
        // Mirrors RegisterEvents, so the static events stop calling this instance once it is
        // destroyed.
        EventSystem.PhpConnectFailure -= PhpForceQuit;
        EventSystem.showPVEFriendResult -= GetResult;
        EventSystem.PveFriendResult -= SetResult;
    }
    #endregion
}
