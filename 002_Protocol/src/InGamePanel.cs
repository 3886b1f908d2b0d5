/*
 * Drives the race HUD panel from global EventSystem events. Awake subscribes the handlers and
 * OnDestroy removes the same set, so no handler stays attached to a destroyed panel. In PVE games
 * Awake may also open a guide window and show a tip chosen by level type. Ready, end-count, lap
 * and result events each start a coroutine that waits and then shows or hides an effect object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Core;

public class InGamePanel : UIMobile
{
    public GameObject StartEffect;
    public GameObject EndEffect;
    public UILapEffect LapEffect;
    public UIResultEffect ResultEffect;
    
    public GameObject Control;
    public GameObject Item;
    public GameObject TopInfo;
    public GameObject TopMap;

	public UILabel gameTip;

    void Awake()
    {
        EventSystem.GameReadyCountEvent += OnGameReady;
        EventSystem.GameLapChangedEvent += OnLapChanged;
        EventSystem.GameEndCountEvent += OnGameEndCount;
        EventSystem.GameResultEffectEvent += OnResultEffect;
        EventSystem.HideOtherGameResultEvent += HideOther_OnGameResult;

		EventSystem.BossReadyEvent += OnBossReady;
		EventSystem.ShowGameHintEvent += OnShowGameHint;

		// Only PVE games get the guide window and the tip label; every other game type hides the
		// tip.
		if (KartManager.Instance.parameter_.gameType_ == GameType.PVE) {
			UISTATE guideUi = PveManager.Instance.TutorUI();
			if(guideUi != UISTATE.NONE) {
				EventSystem.RaiseWindowVisible(guideUi, true);
			}

			gameTip.gameObject.SetActive(true);
			// The text key is "GAME_TIP" followed by the level type's integer value, so level type
			// 2 reads "GAME_TIP2".
			gameTip.text = AssetSysTextManager.Inst.GetText("GAME_TIP" + (int)PveManager.Instance.GetLevelType());
		}
		else 
			gameTip.gameObject.SetActive(false);
    }

	IEnumerator DoGameEndCount(float time){
		yield return new WaitForSeconds(time);
        // A negative time shortens the countdown by its rounded value: -3.4 rounds to -3 and count
        // becomes 7. Any time of zero or more starts the count at 10.
        if (time < 0) { EndEffect.GetComponent<UIEndEffect>().count = 10 + (int)Mathf.RoundToInt(time); }
        else { EndEffect.GetComponent<UIEndEffect>().count = 10; }
		EndEffect.SetActive(true);
	}

	IEnumerator DoGameReady(float time) {
		yield return new WaitForSeconds(time);
        StartEffect.SetActive(true);
        EventSystem.RaiseWaitHintEvent(false);
        
        // Stamps the current time as the circle-light end time on each kart slot that holds a
        // kart; empty slots are skipped.
        for (int i = 0; i < KartManager.MAX_KART; i++)
        {
            if (KartManager.Instance.goKart_[i] != null)
            {
                KartManager.Instance.goKart_[i].controller_.m_CircleLightEndTime = Time.time;
            }
        }
	}

	IEnumerator DoLapChanged() {
        // The lap effect hides itself two seconds after it is shown.
        yield return new WaitForSeconds(2.0f);
        LapEffect.gameObject.SetActive(false);
    }

    IEnumerator DoResultEffect()
    {
        yield return new WaitForSeconds(2.0f);
        ResultEffect.gameObject.SetActive(false);
    }

    void HideOther_OnGameResult()
    {
        this.gameObject.SetActive(false);
    }

	void OnBossReady(){
		// The top map is hidden only when the PVE manager reports a boss.
		if (PveManager.Instance.HasBoss ()) {
			TopMap.gameObject.SetActive (false);
		}
	}

    void OnDestroy()
    {
        EventSystem.GameReadyCountEvent -= OnGameReady;
        EventSystem.GameLapChangedEvent -= OnLapChanged;
        EventSystem.GameEndCountEvent -= OnGameEndCount;
        EventSystem.GameResultEffectEvent -= OnResultEffect;
        EventSystem.HideOtherGameResultEvent -= HideOther_OnGameResult;
		
		EventSystem.BossReadyEvent -= OnBossReady;
		EventSystem.ShowGameHintEvent -= OnShowGameHint;
    }

    void OnGameEndCount(float time){
		StartCoroutine (DoGameEndCount (time));
	}

    void OnGameReady(float time)
    {
        // The panel is activated before StartCoroutine, because Unity cannot start a coroutine on
        // an inactive GameObject.
        this.gameObject.SetActive(true);
		StartCoroutine (DoGameReady (time));
    }

    void OnLapChanged(int lap)
    {
        LapEffect.gameObject.SetActive(true);
        LapEffect.Show(lap);
        StartCoroutine(DoLapChanged());
    }

    void OnResultEffect(EventSystem.Result result)
    {
        ResultEffect.gameObject.SetActive(true);
        ResultEffect.Show(result);
        StartCoroutine(DoResultEffect());
    }

	void OnShowGameHint(){
		// Enabling the TweenPosition starts the tip label's move animation.
		gameTip.transform.GetComponent<TweenPosition>().enabled = true;
	}
}
