/*
 * Drives the result panel shown after a PVE checkpoint run and the requests that start the next
 * run. Start hides the panel, caches the current checkpoint and hooks two events. showPVEResult
 * makes send_pve_end_packet judge the three conditions and report them to the server. The pveEnd
 * reply reaches show_pve_result, which fills in the panel, unlocks progress and shows it. Restart
 * and next send a begin request, and start_game handles that reply only while the panel is
 * enabled, loading the game scene after a one-second delay.
 */
using UnityEngine;
using System.Collections;

public class pve_result_ul : MonoBehaviour {
    #region variables
    public UISprite title;
    public UISprite[] stars;
    public UISprite main_condition_left;
    public UILabel main_condition_center;
    public UILabel main_condition_right;

    public UISprite condition1_left;
    public UILabel condition1_center;
    public UILabel condition1_right;

    public UISprite condition2_left;
    public UILabel condition2_center;
    public UILabel condition2_right;

    public UILabel gem_reward;
    public UILabel gold_reward;

    public GameObject back_btn;
    public GameObject restart_btn;
    public GameObject next_btn;

    /// <summary>
    /// Set once in Start from current_check_point, so all later judging and display refer to that
    /// checkpoint.
    /// </summary>
    private check_point check_point;
    #endregion

    #region button callback

    private void back_to_pve(GameObject obj)
    {
        // Scene change from track_game to track_mainmenu; the reverse pair appears in ChangeScene.
        Logic_Manager.Instance.ChangScene("track_game", "track_mainmenu");
    }

    /// <summary>
    /// The one-second wait runs before the game type is set to PVE and the scene is switched, so
    /// the handler that started it returns first.
    /// </summary>
    private IEnumerator ChangeScene()
    {
        yield return new WaitForSeconds(1f);
        KartManager.Instance.parameter_.gameType_ = GameType.PVE;
        Logic_Manager.Instance.ChangScene("track_mainmenu", "track_game");
    }

    /// <summary>
    /// Maps the difficulty to a digit for the StartPve label: NORMAL gives "1", DIFFICULTY gives
    /// "2", and any other value gives "3".
    /// </summary>
    private string GetDiffcult(PVE_DIFFICULTY diff)
    {
        if (diff == PVE_DIFFICULTY.NORMAL) { return "1"; }
        else if (diff == PVE_DIFFICULTY.DIFFICULTY) { return "2"; }
        else { return "3"; }
    }

    /// <summary>
    /// Advances only while a later entry exists in normal_points, then requests the new index; at
    /// the last entry the click does nothing.
    /// </summary>
    private void next(GameObject obj)
    {
        pve_map_data current_map = pve_map_config.Instance.current_map;
        if (current_map.current_check_point + 1 < current_map.normal_points.Count)
        {
            current_map.current_check_point += 1;
            send_start_game_req();
        }
    }

    /// <summary>
    /// Removing a fresh delegate works because delegates compare by target and method, undoing the
    /// subscriptions made in Start.
    /// </summary>
    void OnDestroy()
    {
        Core.EventSystem.showPVEResult -= new Core.EventSystem.ShowPVEResult(send_pve_end_packet);
        Core.EventSystem.pveEnd -= new Core.EventSystem.PVEEnd(show_pve_result);
    }

    void OnDisable()
    {
        Core.EventSystem.pveStart -= new Core.EventSystem.PVEStart(start_game);
    }

    /// <summary>
    /// Start runs after this and deactivates the object, which triggers OnDisable, so start_game is
    /// only subscribed while the panel is visible.
    /// </summary>
    void OnEnable()
    {
        Core.EventSystem.pveStart += new Core.EventSystem.PVEStart(start_game);
    }

    private void restart(GameObject obj)
    {
        send_start_game_req();
    }

    private void send_pve_end_packet()
    {
        pve_game_data data = pve_data_manager.Instance.data;
        // All three results are judged against the same shared pve_game_data; the three zero
        // arguments are sent unchanged.
        bool main_success = this.check_point.main_conditions.is_success(data);
        bool condition1_success = this.check_point.conditions_1.is_success(data);
        bool condition2_success = this.check_point.conditions_2.is_success(data);
        KartPacketRequest.RushPveEnd(this.check_point.id, main_success, condition1_success, condition2_success, 0,0,0);
    }

    private void send_start_game_req()
    {
        pve_map_data current_map = pve_map_config.Instance.current_map;
        // Uses current_check_point directly as an index, so the caller must have already moved it
        // to the point to play.
        check_point current_point = current_map.current_points[current_map.current_check_point];
        PVEBeginPacket send = new PVEBeginPacket(current_point.id);
        RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, send, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
    }

    private void show_pve_result(Protocol.PveEndRep packet)
    {
        // A null reply still shows the panel, but with a network error popup instead of filled
        // results.
        if (packet == null)
        {
            this.gameObject.SetActive(true);
            Core.EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("COMMON_ERROR_NETWORK_NOT_RESULT"), POPUP_MSG_TYPE.OK, 3, null, null);
            return;
        }

        // A non-zero code leaves the panel untouched and hidden.
        if (packet.GetCode() == 0)
        {
            pve_game_data data = pve_data_manager.Instance.data;
            KartOptions.Instance.Lucci = packet.GetLucci();
            KartOptions.Instance.Silver = packet.GetSilver();
            KartOptions.Instance.RushPoint = packet.GetRushPoint();

            main_condition_center.text = this.check_point.main_conditions.description;
            condition1_center.text = this.check_point.conditions_1.description;
            condition2_center.text = this.check_point.conditions_2.description;

            // Counts the conditions met, from 0 to 3; it sets the title, the stars and the stored
            // best.
            int success_count = 0;

            if (this.check_point.main_conditions.is_success(data))
            {
                main_condition_left.spriteName = "gou";
                main_condition_right.gameObject.SetActive(false);
                success_count++;
            }
            else
            {
                main_condition_left.spriteName = "cha";
                main_condition_right.gameObject.SetActive(true);
            }
            if (this.check_point.conditions_1.is_success(data))
            {
                condition1_left.spriteName = "gou";
                condition1_right.gameObject.SetActive(false);
                success_count++;
            }
            else
            {
                condition1_left.spriteName = "cha";
                condition1_right.gameObject.SetActive(true);
            }
            if (this.check_point.conditions_2.is_success(data))
            {
                condition2_left.spriteName = "gou";
                condition2_right.gameObject.SetActive(false);
                success_count++;
            }
            else
            {
                condition2_left.spriteName = "cha";
                condition2_right.gameObject.SetActive(true);
            }

            // Failing the main condition overrides the side conditions: no stars, rewards shown as
            // "0" and no next button, even if side conditions passed.
            if (!this.check_point.main_conditions.is_success(data))//失败
            {
                next_btn.SetActive(false);
                title.spriteName = "text_faild"; //失败
                gem_reward.text = 0 + string.Empty;
                gold_reward.text = 0 + string.Empty;
                for (int i = 0; i < stars.Length; i++)
                {
                    stars[i].spriteName = "StarBg";
                }
            }
            else
            {
                // Perfect needs all three; main plus one side condition gives two stars and the
                // win title.
                if (success_count == 3)
                {
                    title.spriteName = "text_pefect"; //完美
                }
                else
                {
                    title.spriteName = "text_win"; //胜利
                }

                // On success the reward labels are cleared rather than filled.
                gem_reward.text = string.Empty;
                gold_reward.text = string.Empty;

                // Lights the first success_count stars and greys the rest, so stars must hold at
                // least three sprites; with two successes, stars[0] and stars[1] are lit and
                // stars[2] is grey.
                for (int i = 0; i < success_count; i++)
                {
                    stars[i].spriteName = "Star";
                }
                for (int i = success_count; i < stars.Length; i++)
                {
                    stars[i].spriteName = "StarBg";
                }

                //解锁关卡
                pve_map_data current_map = pve_map_config.Instance.current_map;
                // With a later checkpoint available, unlock it and offer next; on the last one,
                // finishing NORMAL unlocks the first difficulty point and finishing DIFFICULTY
                // unlocks the first limit point, while other difficulties unlock nothing.
                if (current_map.current_check_point + 1 < current_map.current_points.Count)
                {
                    current_map.current_points[current_map.current_check_point + 1].islock = false;
                    next_btn.SetActive(true);
                }
                else
                {
                    switch (current_map.pve_difficulty)
                    {
                        case PVE_DIFFICULTY.NORMAL:
                            current_map.difficulty_points[0].islock = false;
                            break;
                        case PVE_DIFFICULTY.DIFFICULTY:
                            current_map.limit_points[0].islock = false;
                            break;
                    }
                    next_btn.SetActive(false);
                }

                // Keeps the best result: a stored 2 with a new 1 stays 2, while a new 3 replaces
                // it.
                this.check_point.haved_stars = success_count <= this.check_point.haved_stars ? this.check_point.haved_stars : success_count;
            }
            this.gameObject.SetActive(true);
        }
    }

    #endregion

    #region start
    void Start () {
        this.gameObject.SetActive(false);
        Core.EventSystem.showPVEResult +=new Core.EventSystem.ShowPVEResult(send_pve_end_packet);
        Core.EventSystem.pveEnd += new Core.EventSystem.PVEEnd(show_pve_result);
        pve_map_data current_map = pve_map_config.Instance.current_map;
        this.check_point = current_map.current_points[current_map.current_check_point];
        UIEventListener.Get(back_btn).onClick = new UIEventListener.VoidDelegate(back_to_pve);
        UIEventListener.Get(restart_btn).onClick = new UIEventListener.VoidDelegate(restart);
        UIEventListener.Get(next_btn).onClick = new UIEventListener.VoidDelegate(next);    
	}

    private void start_game(Protocol.PveBeginRep packet)
    {
		// Failed begin replies and point indexes missing from the static all_check_points table
		// are ignored silently.
		if (packet.GetCode() != 0) {
            return;
		}
        pve_map_data current_map = pve_map_config.Instance.current_map;

        int point_index = packet.GetPvePointIdx();
        if (pve_map_data.all_check_points.ContainsKey(point_index) == false)
        {
            return;
        }
        check_point current_point = pve_map_data.all_check_points[packet.GetPvePointIdx()];
        
        // The label is the track name followed by the difficulty digit, such as track_name(2) on
        // DIFFICULTY.
        iOSEvent.StartPve(current_point.track_name + "(" + GetDiffcult(current_map.pve_difficulty) + ")");

        // Clears the previous run's data before the track's AI setup and the delayed scene change.
        pve_data_manager.Instance.reset();
        PveManager.Instance.InitTrackParam(current_point.ai);

        Core.EventSystem.RaiseRefreshSound(GUIManager.SOUND_TYPE.NONE);
        StartCoroutine(ChangeScene());
    }
    #endregion
}
