/*
 * Controls one PVE chapter map screen: the checkpoint widgets, a pointer arrow, the progress and
 * star reward buttons, and an optional chapter lock overlay. initData binds a pve_map_data and
 * refreshes checkpoints, rewards, the previous chapter's star count and the lock. rush_map_info
 * switches difficulty on the same data. Reward and unlock buttons only send requests. Refreshes
 * arrive through RefreshMapRewardEvent and ChapterUnlockEvent, which are subscribed in Start and
 * removed in OnDestroy.
 */
using Core;
using System.Collections.Generic;
using UnityEngine;

public class pve_map : MonoBehaviour
{
    public UILabel haved_stars_label;
    private pve_map_data map_data;
    /// <summary>
    /// Widgets in display order. Code here indexes current_points by position in this array, so the
    /// current list needs at least p.Length entries.
    /// </summary>
    public pve_check_point[] p;
    public GameObject arrow;
    public info_panel infoPanel;
    public UILabel title;

    #region Chapter Unlock
    public GameObject chapterLock;
    public GameObject unlock;
    public UILabel starNum;
    public UILabel needStarNum;
    public GameObject[] unlockAnims;
    /// <summary>
    /// Stars earned in the previous map, set by RefreshStars and compared with starNeeded in
    /// UnLockChapter. It stays 0 when there is no lock overlay.
    /// </summary>
    private int stars;
    #endregion

    #region PVE Award
    public GameObject progressReward;
    public UITweener progressTweener;
    public UITweener progressCarTweener;
    public GameObject starReward;
    public UITweener starTweener;

    public UISprite progressRewardIcon;
    public UISprite progressCarRewardIcon;
    public UISprite starRewardIcon;
    public UISprite progressCarPlate;
    public UILabel awardInfo;
    #endregion

    #region UI Car
    public GameObject UICarEffect;
    public GameObject UICarAvailableEffect;
    #endregion

    /// <summary>
    /// Acts only when tutorial step "1036" is the one showing: it saves that step as done before
    /// closing the tutorial UI.
    /// </summary>
    void closeNewerTuror()
    {
        if (NewerTurorMonitor.getCurShowState().Equals("1036"))
        {
            NewerTurorMonitor.toSaveStateDone("1036");
            EventSystem.closeCurNewerTutor();
        }
    }

    //判断是否新手引导存储关卡
    bool gotoNewerTutorPoint()
    {
        bool show = false;
        int curNewId = NewerTurorMonitor.getCurState();        
        // Shows tutorial "1003" on the first checkpoint when map_id is at most 1, the first normal
        // checkpoint is unlocked, the second is still locked and step "1031" is not done.
        // normal_points needs at least two entries. A true result makes Start skip reselecting the
        // last played checkpoint.
        if (null != map_data && map_data.map_id <= 1
            && !map_data.normal_points[0].islock && map_data.normal_points[1].islock
            && !NewerTurorMonitor.getStateDone("1031"))
        {
            this.setArrow(0);
            EventSystem.RaiseShowNewerTutor("1003", this.p[0].gameObject);
            show = true;
        }
        return show;
    }

    /// <summary>
    /// 切换难度关卡初始化
    /// </summary>
    /// <param name="data">地图信息</param>
    public void initData(pve_map_data data)
    {
        // map_data must be set before the refreshes, since each of them reads it.
        // refreshCheckPoints and RefreshReward both end by placing the arrow.
        this.map_data = data;
        refreshCheckPoints(map_data.current_points);

        RefreshReward();
        RefreshStars();
        RefreshLock();
    }

    /// <summary>
    /// Ignores other maps' unlocks and maps without a lock overlay. It marks the map unlocked and
    /// restarts the position and alpha tweens of every animation object from their start.
    /// </summary>
    void OnChapterUnlock(int id, int chapterIdx)
    {
        if (id == map_data.map_id && chapterLock != null)
        {
            map_data.unlocked = true;
            foreach (GameObject go in unlockAnims)
            {
                TweenPosition tp = go.GetComponent<TweenPosition>();
                tp.enabled = true;
                tp.Reset();
                tp.PlayForward();
                TweenAlpha ta = go.GetComponent<TweenAlpha>();
                ta.enabled = true;
                ta.Reset();
                ta.PlayForward();
            }
            // Completion follows the first object's position tween: when it finishes,
            // OnUnlockFinish hides the lock and switches to normal difficulty.
            EventDelegate.Add(unlockAnims[0].GetComponent<TweenPosition>().onFinished, OnUnlockFinish);
            // A positive chapterIdx is the id of a normal checkpoint to unlock. The loop indexes
            // normal_points up to current_points.Count, and then the current difficulty is
            // redrawn.
            if (chapterIdx > 0)
            {
                for (int i = 0; i < map_data.current_points.Count; i++)
                {
                    if (map_data.normal_points[i].id == chapterIdx)
                    {
                        map_data.normal_points[i].islock = false;
                    }
                }
                refreshCheckPoints(map_data.current_points);
            }
        }
    }

    void OnDestroy()
    {
        EventSystem.RefreshMapRewardEvent -= RefreshReward;
        EventSystem.ChapterUnlockEvent -= OnChapterUnlock;
    }
    void OnEnable()
    {
    }

    void OnProgressReward(GameObject go)
    {
        closeNewerTuror();
        // Checks, in order, that every checkpoint of the current difficulty has at least one star
        // and that the cup is not yet claimed. progressAward is indexed by the difficulty's value
        // minus one, so that value must be 1 to 3 for the three-entry array.
        if (!map_data.IsCheckPointAllPassed(map_data.pve_difficulty))
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NOT_QUALIFIED_FOR_REWARD"), POPUP_MSG_TYPE.Tip);
        }
        else if (map_data.progressAward[(int)map_data.pve_difficulty - 1])
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("ALREADY_REWARDED"), POPUP_MSG_TYPE.Tip);
        }
        else
        {
            KartPacketRequest.RushGetPveProgressAward(map_data.map_id, map_data.pve_difficulty);
            // Shows the network loading indicator. This method does not handle the request's
            // result.
            EventSystem.RaiseNetLoadingHandle(true);
        }
    }

    void OnStarReward(GameObject go)
    {
        closeNewerTuror();
        // Same flow as OnProgressReward, but it requires three stars on every checkpoint and uses
        // the starAward flags.
        if (!map_data.IsCheckPointAllStar(map_data.pve_difficulty))
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NOT_QUALIFIED_FOR_REWARD"), POPUP_MSG_TYPE.Tip);
        }
        else if (map_data.starAward[(int)map_data.pve_difficulty - 1])
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("ALREADY_REWARDED"), POPUP_MSG_TYPE.Tip);
        }
        else
        {
            KartPacketRequest.RushGetPveStarAward(map_data.map_id, map_data.pve_difficulty);
            EventSystem.RaiseNetLoadingHandle(true);
        }
    }

    void OnUnlockFinish()
    {
        chapterLock.SetActive(false);
        EventSystem.RaiseChangeDifficulty(PVE_DIFFICULTY.NORMAL);
    }

    void RefreshArrowPosition()
    {
        // Hides the arrow, then picks one target in priority order. Example: stars 3,3,1,0 fail
        // the all-star test and the all-passed test, so the arrow goes to the last unlocked
        // checkpoint.
        arrow.SetActive(false);
        // When every checkpoint has three stars, the arrow shows only over an unclaimed chest. If
        // the chest is claimed, the arrow stays hidden and no later branch is tried.
        if (map_data.IsCheckPointAllStar(map_data.pve_difficulty))
        {
            if (!map_data.starAward[(int)map_data.pve_difficulty - 1])
            {
                arrow.transform.position = new Vector3(starReward.transform.position.x,
                starReward.transform.position.y, 0);
                arrow.SetActive(true);
            }
        }
        else if (!map_data.IsCheckPointAllPassed(map_data.pve_difficulty))
        {
            // Takes the highest unlocked position rather than the first unpassed one. setArrow
            // keeps the arrow hidden when no checkpoint qualifies.
            int lastAvailableIndex = -1;
            for (int i = 0; i < p.Length; i++)
            {
                if (!map_data.current_points[i].islock)
                {
                    lastAvailableIndex = i;
                }
            }
            //set arrow to last one
            if (0 <= lastAvailableIndex && lastAvailableIndex < p.Length)
            {
                setArrow(p[lastAvailableIndex].gameObject);
            }
        }
        else if (!map_data.progressAward[(int)map_data.pve_difficulty - 1])
        {
            arrow.transform.position = new Vector3(progressReward.transform.position.x,
                progressReward.transform.position.y, 0);
            arrow.SetActive(true);
        }
        else
        {
            //find first not pass checkpoint
            int firstNotPass = -1;
            for (int i = 0; i < p.Length; i++)
            {
                if (map_data.current_points[i].haved_stars < 3)
                {
                    firstNotPass = i;
                    break;
                }
            }
            if (0 <= firstNotPass && firstNotPass < p.Length)
            {
                setArrow(p[firstNotPass].gameObject);
            }
        }
    }

    public void refreshCheckPoints(List<check_point> points)
    {
        // Each widget gets the entry at its own position and stores that position as its id.
        // select_check_point later copies the id into current_check_point.
        for (int i = 0; i < p.Length; i++)
        {
            p[i].set_data(points[i]);
            p[i].setIndex(i);
        }
        RefreshArrowPosition();
    }

    private void RefreshLock()
    {
        // A locked chapter shows the overlay with its animation tweens disabled, so they stay
        // still until OnChapterUnlock resets and plays them.
        if (chapterLock != null)
        {
            if (map_data.unlocked)
            {
                chapterLock.SetActive(false);
            }
            else
            {
                chapterLock.SetActive(true);
                foreach (GameObject go in unlockAnims)
                {
                    go.GetComponent<TweenPosition>().enabled = false;
                    go.GetComponent<TweenAlpha>().enabled = false;
                }
            }
        }
    }

    private void RefreshReward()
    {
        // Each block runs only when its widget is assigned, and each sets one of three states:
        // claimed, claimable or not yet earned.
        if (progressCarRewardIcon != null)
        {
            // Map 1 on normal difficulty shows the car icon in place of the cup icon and hides the
            // award text.
            if (this.map_data.map_id == 1 && this.map_data.pve_difficulty == PVE_DIFFICULTY.NORMAL)
            {
                progressRewardIcon.gameObject.SetActive(false);
                progressCarRewardIcon.gameObject.SetActive(true);
                awardInfo.gameObject.SetActive(false);
            }
            else
            {
                progressRewardIcon.gameObject.SetActive(true);
                progressCarRewardIcon.gameObject.SetActive(false);
                awardInfo.gameObject.SetActive(true);
            }

            // A claimed reward greys the plate and turns off both effects. A claimable reward
            // shows the available effect, and otherwise the plain effect shows. The car tweener is
            // disabled in all three cases.
            if (map_data.progressAward[(int)map_data.pve_difficulty - 1])
            {
                progressCarTweener.enabled = false;
                progressCarPlate.spriteName = "checkpoint0_grey";
                UICarAvailableEffect.SetActive(false);
                UICarEffect.SetActive(false);
            }
            else if (map_data.IsCheckPointAllPassed(map_data.pve_difficulty))
            {
                progressCarTweener.enabled = false;
                progressCarPlate.spriteName = "checkpoint0";
                UICarAvailableEffect.SetActive(true);
                UICarEffect.SetActive(false);
            }
            else
            {
                progressCarTweener.enabled = false;
                progressCarPlate.spriteName = "checkpoint0";
                UICarAvailableEffect.SetActive(false);
                UICarEffect.SetActive(true);
            }
        }

        if (progressRewardIcon != null)
        {
            // Cup sprites "_1", "_2" and "_3" mark not earned, claimable and claimed. The tween
            // plays only while the reward is claimable.
            if (map_data.progressAward[(int)map_data.pve_difficulty - 1])
            {
                progressRewardIcon.spriteName = "pve_cup_3";
                progressTweener.enabled = false;
            }
            else if (map_data.IsCheckPointAllPassed(map_data.pve_difficulty))
            {
                progressRewardIcon.spriteName = "pve_cup_2";
                progressTweener.enabled = true;
            }
            else
            {
                progressRewardIcon.spriteName = "pve_cup_1";
                progressTweener.enabled = false;
            }
        }

        if (starRewardIcon != null)
        {
            // The chest follows the same three states as the cup, but it is keyed on three stars
            // everywhere and on the starAward flag.
            if (map_data.starAward[(int)map_data.pve_difficulty - 1])
            {
                starRewardIcon.spriteName = "pve_chest_3";
                starTweener.enabled = false;
            }
            else if (map_data.IsCheckPointAllStar(map_data.pve_difficulty))
            {
                starRewardIcon.spriteName = "pve_chest_2";
                starTweener.enabled = true;
            }
            else
            {
                starRewardIcon.spriteName = "pve_chest_1";
                starTweener.enabled = false;
            }
        }

        // The arrow's target depends on the claim flags, so a change in reward state can move it.
        RefreshArrowPosition();
    }

    private void RefreshStars()
    {
        // Sums the stars of unlocked checkpoints across all three difficulties of the map whose id
        // is one less than this one. Example: 3+2 normal and 1 difficulty stars against starNeeded
        // 6 turns the count green.
        if (chapterLock != null)
        {
            // Reset first so repeated calls do not add up.
            stars = 0;
            pve_map_data before = null;
            foreach (pve_map_data tmp in pve_map_config.Instance.get_map_list())
            {
                if (tmp.map_id == map_data.map_id - 1)
                {
                    before = tmp;
                    break;
                }
            }
            // When no previous map is found, such as for the lowest id, the labels keep their old
            // text and stars stays 0.
            if (before != null)
            {
                foreach (check_point cp in before.normal_points)
                {
                    if (!cp.islock)
                    {
                        stars += cp.haved_stars;
                    }
                }
                foreach (check_point cp in before.difficulty_points)
                {
                    if (!cp.islock)
                    {
                        stars += cp.haved_stars;
                    }
                }
                foreach (check_point cp in before.limit_points)
                {
                    if (!cp.islock)
                    {
                        stars += cp.haved_stars;
                    }
                }
                needStarNum.text = map_data.starNeeded.ToString();
                starNum.text = stars.ToString();
                if (stars >= map_data.starNeeded)
                {
                    starNum.color = Color.green;
                }
                else
                {
                    starNum.color = Color.red;
                }
            }
        }
    }

    public void rush_map_info(PVE_DIFFICULTY dif)
    {        
        // Changes difficulty on the shared data and redraws checkpoints, rewards and the star
        // total. Unlike initData, it leaves the lock and the previous map's stars alone.
        this.map_data.set_difficulty(dif);
        refreshCheckPoints(this.map_data.current_points);

        RefreshReward();

        set_stars_label();
    }

    public void select_check_point(GameObject obj)
    {
        if (obj != null)
        {
            closeNewerTuror();
            pve_check_point p = obj.GetComponent<pve_check_point>();
            // Locked checkpoints are ignored. Otherwise the map becomes the config's current map
            // and current_check_point gets the widget's position, which Start uses to reselect it
            // after returning from a race.
            if (!p.data.islock)
            {
                pve_map_config.Instance.current_map = map_data;
                map_data.current_check_point = p.id;
                this.infoPanel.gameObject.SetActive(true);

                //刷新箭头位置
                setArrow(obj);
            }
        }
    }

    private void set_stars_label()
    {
        // Shows earned stars over three per checkpoint; for example, 3,2,0,1 across four
        // checkpoints gives "6/12".
        List<check_point> points = map_data.current_points;
        int currentStars = 0;
        for (int i = 0; i < points.Count; i++)
        {
            currentStars += points[i].haved_stars;
        }

        this.haved_stars_label.text = string.Format("{0}/{1}", currentStars, 3 * points.Count);
    }

    /// <summary>
    /// 根据索引值，更新箭头
    /// </summary>
    /// <param name="index"></param>
    public void setArrow(int index)
    {
        // Indices of p.Length or more leave the arrow unchanged.
        if (index < p.Length)
        {
            setArrow(p[index].gameObject);
        }
    }

    private void setArrow(GameObject obj)
    {
        // The arrow is always hidden first and shows only over an unlocked checkpoint widget, with
        // z fixed at 0.
        arrow.SetActive(false);
        if (obj != null)
        {
            pve_check_point p = obj.GetComponent<pve_check_point>();
            if (p != null && !p.data.islock)
            {
                arrow.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, 0);
                arrow.SetActive(true);
            }
        }
    }

   
    /// <summary>
    /// 弹窗是否显示解锁按钮
    /// </summary>
    private void setLockedActive(UIImageButton button, bool isActive)
    {
        // A locked button has its first collider disabled, and its child named "locked" is shown
        // to match.
        button.transform.GetComponents<Collider>()[0].enabled = !isActive;
        GameObject locked = button.transform.FindChild("locked").gameObject;
        if (locked != null)
        {
            locked.SetActive(isActive);
        }
    }

    void Start()
    {
        // Click handlers are wired before the tutorial and return-from-race handling. The event
        // subscriptions come last.
        infoPanel.gameObject.SetActive(false);
        if (progressReward != null)
        {
            UIEventListener.Get(progressReward).onClick = OnProgressReward;
        }
        if (starReward != null)
        {
            UIEventListener.Get(starReward).onClick = OnStarReward;
        }

        for (int i = 0; i < p.Length; i++)
        {
            UIEventListener.Get(p[i].gameObject).onClick = select_check_point;
        }
        // The tutorial arrow takes priority. Otherwise, after a race, the last played checkpoint
        // is reselected unless the game was closed; in that case tutorial "1036" shows on map 1
        // when the first map's fourth normal checkpoint is unlocked, its fifth is locked, and its
        // difficulty is NORMAL.
        if(!gotoNewerTutorPoint())
        {
            if (isBackformGame)
            {
                if (!isBackforGameClose)
                    // 重新定位上次玩的关卡
                    select_check_point(p[pve_map_config.Instance.current_map.current_check_point].gameObject);
                else
                {
                    pve_map_data bg_map_data = pve_map_config.Instance.get_map_list()[0];
                    if (pve_map_config.Instance.current_map.map_id == 1 && !bg_map_data.normal_points[3].islock
                        && bg_map_data.normal_points[4].islock && bg_map_data.pve_difficulty == PVE_DIFFICULTY.NORMAL)
                    {
                        EventSystem.RaiseShowNewerTutor("1036");
                    }
                }
                
                // Clearing the static flags makes the return handling run only once per return.
                isBackformGame = false;
            }
            isBackforGameClose = false;
        }
        

        

        if (unlock != null)
        {
            UIEventListener.Get(unlock).onClick = UnLockChapter;
        }

        // The handlers stay subscribed from Start until OnDestroy, including while the object is
        // disabled.
        EventSystem.RefreshMapRewardEvent += RefreshReward;
        EventSystem.ChapterUnlockEvent += OnChapterUnlock;
    }

    void UnLockChapter(GameObject go)
    {
        bool canUnlock = false;
        // map_id 0 unlocks with no stars. Any other map uses the stars counted by the last
        // RefreshStars; for example, 7 stars against starNeeded 10 shows NOT_ENOUGH_STARS.
        if (map_data.map_id == 0)
        {
            canUnlock = true;
        }
        else if (stars >= map_data.starNeeded)
        {
            canUnlock = true;
        }

        if (canUnlock)
        {
            KartPacketRequest.RushPveUnlock(map_data.map_id);
        }
        else
        {
            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NOT_ENOUGH_STARS"), POPUP_MSG_TYPE.Tip);
        }
    }

    /// <summary>
    /// These are static so their values survive scene changes. Start reads and clears
    /// isBackformGame and isBackforGameClose.
    /// </summary>
    public static bool isBackformGame = false;
    public static bool isgoToCarPort = false;
    public static bool isBackforGameClose = false;
}
