/*
 * Runs the in-race PvE pause menu. Start wires the five buttons and hides the pause panel and the
 * settings view. Pause and resume switch Time.timeScale between 0 and 1 and raise matching
 * player-sound events, while back restores the time scale and returns to the main menu scene.
 * Restart sends a PvE start request for the current check point and shows the loading indicator.
 * The reply comes back through the pveStart event, which is subscribed in OnEnable and removed in
 * OnDisable. start_game then resets PvE state and reloads the game scene.
 */
using Core;
using System;
using System.Collections;
using UnityEngine;
using Protocol;
public class pve_pause : MonoBehaviour
{

    public GameObject pause_btn;
    public GameObject pause_panel;
    public GameObject back_btn;
    public GameObject resume_btn;
    public GameObject restart_btn;
    public GameObject setting_btn;
    public GameObject settingObj;
    private bool isPaused = false;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(pause_btn).onClick = this.pause;
        UIEventListener.Get(resume_btn).onClick = this.resume;
        UIEventListener.Get(back_btn).onClick = this.back;
        UIEventListener.Get(restart_btn).onClick = this.restart;
        UIEventListener.Get(setting_btn).onClick = this.onsetting;
        pause_btn.SetActive(true);
        pause_panel.SetActive(false);
        settingObj.SetActive(false);
    }

    /// <summary>
    /// Shows the pause button again 0.25 seconds after it starts, so a tutor disable hides the
    /// button only briefly.
    /// </summary>
    private IEnumerator activeLater()
    {
        yield return new WaitForSeconds(0.25f);
        pause_btn.SetActive(true);
    }


    /// <summary>
    /// Passing true hides the pause button, but the coroutine started next shows it again after
    /// 0.25 s whatever the flag was.
    /// </summary>
    private void EventSystem_TutorDisableControlEvent(bool disable)
    {
        pause_btn.SetActive(!disable);
        this.StartCoroutine(this.activeLater());
    }

    void OnDisable()
    {
        EventSystem.pveStart -= start_game;
        EventSystem.TutorDisableControlEvent -= EventSystem_TutorDisableControlEvent;
    }

    void OnEnable()
    {
        EventSystem.pveStart += start_game;
        EventSystem.TutorDisableControlEvent += EventSystem_TutorDisableControlEvent;
        settingObj.SetActive(false);
        // In friend PvE the menu disables its own object right after subscribing, which runs
        // OnDisable and removes both subscriptions again.
        if (KartManager.Instance.parameter_.IsFriendPve)
        {
            this.gameObject.SetActive(false);
        }
    }

    void onsetting(GameObject obj)
    {
        settingObj.SetActive(true);
    }


    void pause(GameObject obj)
    {
        pause_panel.SetActive(true);
        // A time scale of 0 freezes scaled-time gameplay until resume or back sets it to 1.
        Time.timeScale = 0;
        EventSystem.RaiseSoundPlayed(SoundController.FxType.DISABLE_UPDATE_PLAYER_SOUND);
        String str = "Camera.allCameras: ";
        foreach (Camera cam in Camera.allCameras)
        {
            str = str + cam.name + ", ";
        }
    }

    void resume(GameObject obj)
    {
        pause_panel.SetActive(false);
        Time.timeScale = 1;
        EventSystem.RaiseSoundPlayed(SoundController.FxType.ENABLE_UPDATE_PLAYER_SOUND);
    }

    void back(GameObject obj)
    {
        pve_map.isBackformGame = true;
        // The time scale is reset before leaving, so the menu scene does not start frozen after a
        // pause.
        Time.timeScale = 1;
        Logic_Manager.Instance.ChangScene("track_game", "track_mainmenu");
        EventSystem.RaiseSetMatchStageDisable();
    }


    IEnumerator ChangeScene()
    {
        KartManager.Instance.parameter_.gameType_ = GameType.PVE;
        Logic_Manager.Instance.ChangScene("track_mainmenu", "track_game");
        yield break;
    }

    /// <summary>
    /// Handles the reply to the request sent by restart. Code 0 with a known check point index
    /// starts the race again. Code 0 with an unknown index only hides the loading indicator. Any
    /// other code shows a message box whose callback sets PveMapSelecter.BUYPOWER.
    /// </summary>
    void start_game(PveBeginRep packet)
    {
        EventSystem.RaiseNetLoadingHandle(false);
        if (packet.GetCode() == 0)
        {
            int pveIdx = packet.GetPvePointIdx();
            if (pve_map_data.all_check_points.ContainsKey(pveIdx))
            {
                check_point point = pve_map_data.all_check_points[pveIdx];
                pve_data_manager.Instance.reset();
                PveManager.Instance.InitTrackParam(point.ai);
                EventSystem.RaiseRefreshSound(GUIManager.SOUND_TYPE.NONE);
                Time.timeScale = 1;
                EventSystem.RaiseSetMatchStageDisable();
                this.StartCoroutine(this.ChangeScene());
            }
        }
        else
        {
            MessageCallBack noPowerCallBack = () =>
            {
                PveMapSelecter.BUYPOWER = true;
            };

            EventSystem.RaiseMessageBox(AssetSysTextManager.Inst.GetText("NO_POWER_FOR_MATCH"), POPUP_MSG_TYPE.OK, 3, noPowerCallBack);
        }
    }

    /// <summary>
    /// NORMAL gives "1" and DIFFICULTY gives "2"; any other value gives "3".
    /// </summary>
    string GetDiffcult(PVE_DIFFICULTY diff)
    {
        if (diff == PVE_DIFFICULTY.NORMAL)
        {
            return "1";
        }
        else if (diff == PVE_DIFFICULTY.DIFFICULTY)
        {
            return "2";
        }
        else
        {
            return "3";
        }
    }

    void restart(GameObject obj)
    {
        pve_map_data map = pve_map_config.Instance.current_map;
        check_point point = map.current_points[map.current_check_point];
        // For example, a NORMAL run sends the track name followed by "(1)".
        iOSEvent.StartPve(point.track_name + "(" + GetDiffcult(map.pve_difficulty) + ")");
        KartPacketRequest.RushPveRequest(point.id);
        
        // The indicator stays up until start_game hides it when the reply arrives.
        EventSystem.RaiseNetLoadingHandle(true);
    }
}
