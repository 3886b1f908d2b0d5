/*
 * Drives the PvE boss HUD from Core.EventSystem events subscribed in Awake and removed in
 * OnDestroy, so a destroyed HUD is not called back: it resizes the health bar, shows timed hint
 * sprites through a coroutine, plays boss sounds, and each frame shows the remaining level time
 * and gold obtained.
 */
using UnityEngine;
using System.Collections;

public class PveBossUI : MonoBehaviour
{
	public UISprite     HealthBar;
	public UISprite		HintBeforeReady;
	public UISprite		HintBeforeAttack;
	public UISprite		HintAfterRage;
	public UILabel 		BossName;
	public UILabel 		TimeRemain;
	public UILabel 		TimeRemainTitle;
	public UILabel		GoldLabel;

	void Awake(){
		HintBeforeReady.gameObject.SetActive(false);
		HintBeforeAttack.gameObject.SetActive(false);
		HintAfterRage.gameObject.SetActive(false);
		
		Core.EventSystem.GameReadyCountEvent += OnGameReady;
		Core.EventSystem.BossHealthChangeEvent += OnBossHealth;
		Core.EventSystem.BossWillAttackEvent += OnBossWillAttack;
		Core.EventSystem.BossGoRageEvent += OnBossRage;
	}
	
	void OnBossHealth(PveBotBossCtrl boss){
		BossName.text = boss.DisplayName();
		
		// A full bar is 290 wide; at 40% health the width is (int)(290 * 0.4) = 116.
		int width = (int)(290 * boss.HealthPercentage());
		
		HealthBar.width = width;
		
		// Hides the bar once health falls below 1/290 of full and the width truncates to zero.
		HealthBar.gameObject.SetActive(width != 0);
	}
	
	void OnBossRage(){
		StartCoroutine(ShowHint(HintAfterRage.gameObject,5));
	}
	
	void OnBossWillAttack(PveBotBossCtrl boss){
		// While the attack hint is showing, repeated events neither restart it nor replay the
		// sound.
		if(!HintBeforeAttack.gameObject.activeSelf){
			StartCoroutine(ShowHint(HintBeforeAttack.gameObject,3));
			Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.BOSS_NEAR, true);
		}
	}
	
	void OnDestroy(){
		Core.EventSystem.GameReadyCountEvent -= OnGameReady;
		Core.EventSystem.BossHealthChangeEvent -= OnBossHealth;
		Core.EventSystem.BossWillAttackEvent -= OnBossWillAttack;
		Core.EventSystem.BossGoRageEvent -= OnBossRage;
	}
	
	void OnGameReady(float time){
		// Unity cannot start a coroutine on an inactive GameObject, so the hint is only shown when
		// active.
		if(gameObject.activeSelf)
		{
			StartCoroutine(ShowHint(HintBeforeReady.gameObject,5));
		}
		
		if(PveManager.Instance.HasBoss()){
			Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.BOSS_APPEAR, true);
		}
	}
	
	IEnumerator ShowHint(GameObject hint,float sec){
		hint.SetActive(true);
		yield return new WaitForSeconds(sec);
		hint.SetActive(false);
	}
	
	void Update(){
		if(TimeRemain != null){
			float remain = PveManager.Instance.LevelLimitTime - KartManager.Instance.GetPlayTime();
			// After every boss dies the label keeps its last value.
			if(PveManager.Instance.AllBossDied()){
				return;
			}
			if(remain >= 0){
				int min = (int)remain / 60;
				int sec = (int)remain % 60;
				// For remain = 75.25: min 1, sec 15, hundredths 25, shown as "01 : 15 : 25".
				int decsec = (int)((remain - (int)remain) * 100);
				TimeRemain.text = string.Format("{0:00} : {1:00} : {2:00}", min, sec, decsec);
				// Below 30 seconds the text turns red; nothing here turns it back.
				if(remain < 30){
					TimeRemain.color = new Color(0.8392157f, 0.06666667f, 0.06666667f);
				}
			}else
			{
				TimeRemain.text = "00 : 00 : 00";
			}
		}

		GoldLabel.text = "x" + pve_data_manager.Instance.data.obtain_gold_count.ToString ();
	}
}
