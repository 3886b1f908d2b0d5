/*
 * A Unity screen for picking a PvE map and difficulty, driven by the map list from pve_map_config.
 * Awake fills the map widgets, chooses a starting map and difficulty, and subscribes to events.
 * Arrow clicks and GainPveFallEvent all go through selected_map, which stores the choice in
 * pve_map_config.Instance.current_map and shows only the matching widget. The static DIFF is
 * shared with the difficulty handlers, which disable the chosen button, show its frame, and push
 * DIFF to every widget through setMapDifficulty. Most handlers first close tutorial step "1036".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Core;

public class PveMapSelecter : MonoBehaviour {

	public static bool BUYPOWER = false;

	public GameObject to_left, to_right;

	public GameObject back_btn;
	public UIImageButton normal, difficulty, limit;
	public GameObject normalFrame, difficultyFrame, limitFrame;

	// 领取奖励界面
	public GameObject getRewardObj;
	public GameObject rewardClosebtn;
	public GameObject weixinbtn;

	public UILabel  reward_label;
	public UISprite reward_sp;
	public UILabel  reward_numlabel;
	public UISprite reward_car_sp;

	[SerializeField] private TweenScale ts;
	
	public pve_map[] maps;
	private List<pve_map_data> mapDatas;
	private int currentMapIndex;
	
    /// <summary>
    /// Static, so the value outlives this component, but Awake sets it again each time.
    /// </summary>
    static PVE_DIFFICULTY DIFF = PVE_DIFFICULTY.NORMAL;

	void Awake()
	{
		mapDatas = pve_map_config.Instance.get_map_list();
		// Indexes maps by the same i, so maps needs at least as many entries as mapDatas. Titles
		// use a 1-based key, for example i = 0 gives "CHAPTER1".
		for (int i = 0; i < mapDatas.Count; i++)
		{ 
				maps[i].initData(mapDatas[i]); 

			maps[i].title.text = AssetSysTextManager.Inst.GetText("CHAPTER" + (i + 1));
		}

		pve_map_data map = pve_map_config.Instance.current_map;
		if (map == null)
		{
			// 没有默认地图，则取可玩的地图信息
			currentMapIndex = 0;
			// Keeps the last unlocked map, not the first. For example, unlocked flags [true, true,
			// false] give index 1. If no map is unlocked, the index stays 0.
			for (int i=0; i<mapDatas.Count; i++) {

				if (mapDatas[i].unlocked) {

					currentMapIndex = i;
				}
			}

			// 地图最高难度显示
			if (mapDatas [currentMapIndex].IsCheckPointAllPassed (PVE_DIFFICULTY.DIFFICULTY)) {

				DIFF = PVE_DIFFICULTY.LIMIT;
			} else if (mapDatas [currentMapIndex].IsCheckPointAllPassed (PVE_DIFFICULTY.NORMAL)) {

				DIFF = PVE_DIFFICULTY.DIFFICULTY;

			} else {
			
				DIFF = PVE_DIFFICULTY.NORMAL;
			}

		    // DIFF is one step above the highest tier fully passed on this map: all DIFFICULTY
		    // points passed gives LIMIT, all NORMAL points passed gives DIFFICULTY, and otherwise
		    // it is NORMAL.
		    mapDatas[currentMapIndex].set_difficulty(DIFF);
		}
		else
		{
            currentMapIndex = pve_map_config.Instance.get_map_list().IndexOf(map);

            DIFF = map.pve_difficulty;
		}

		// Hides each arrow at its end of the list. With a single map, both arrows are hidden.
		if (currentMapIndex <= 0)
		{
			to_left.SetActive(false);
		}
		if (currentMapIndex >= mapDatas.Count - 1)
		{
			to_right.SetActive(false);
		}

		selected_map(mapDatas[currentMapIndex]);

		// 事件
		EventSystem.GainPveFallEvent += OnShowPve;
		EventSystem.ChangeDifficultyEvent += ChangeDifficulty;
		UIEventListener.Get(to_left).onClick = toLeft;
		UIEventListener.Get(to_right).onClick = toRight;

		UIEventListener.Get(weixinbtn).onClick = delegate(GameObject go) {
            iOSEvent.onShareToWieXin();
			closeNewerTuror();
		};

		UIEventListener.Get(rewardClosebtn).onClick = delegate(GameObject go) {
			
			getRewardObj.SetActive(false);
			closeNewerTuror();  
		};
	}

    void OnDestroy()
    {
        EventSystem.GainPveFallEvent -= OnShowPve;
        EventSystem.ChangeDifficultyEvent -= ChangeDifficulty;
    }

	/// <summary>
	/// Resets the game type to NO before the close animation hides this object.
	/// </summary>
	void back(GameObject obj) {

		closeNewerTuror();

		// 标记出当前分支
		KartManager.Instance.parameter_.gameType_ = GameType.NO;
		StartCoroutine(showCloseAni());
	}
	
	/// <summary>
	/// Rebuilds the buttons from the current DIFF, disabling the button of the chosen difficulty.
	/// The closing setMapDifficulty call applies DIFF in every case, including NORMAL, which has no
	/// call of its own.
	/// </summary>
	void change_difficulty() {
		
		if (DIFF == PVE_DIFFICULTY.NORMAL) {
			
			disableUIButton (normal);
			enableUIButton (difficulty);
			enableUIButton (limit);
			
			normalFrame.SetActive (true);
			difficultyFrame.SetActive (false);
			limitFrame.SetActive (false);
			
		} else if (DIFF == PVE_DIFFICULTY.DIFFICULTY) {
			
			enableUIButton (normal);
			disableUIButton (difficulty);
			enableUIButton (limit);
			
			normalFrame.SetActive (false);
			difficultyFrame.SetActive (true);
			limitFrame.SetActive (false);

			setMapDifficulty(PVE_DIFFICULTY.DIFFICULTY);
			
		} else if (DIFF == PVE_DIFFICULTY.LIMIT) {
			
			enableUIButton (normal);
			enableUIButton (difficulty);
			disableUIButton (limit);
			
			normalFrame.SetActive (false);
			difficultyFrame.SetActive (false);
			limitFrame.SetActive (true);
			setMapDifficulty(PVE_DIFFICULTY.LIMIT);
			
		}
		
		setMapDifficulty(DIFF);
	}
	
	/// <summary>
	/// Click handler that matches the clicked object against the three buttons. An object matching
	/// none of them only closes the tutorial.
	/// </summary>
	void change_difficulty(GameObject obj) {
		
		closeNewerTuror();

		if (obj == normal.gameObject) {
			
			disableUIButton (normal);
			enableUIButton (difficulty);
			enableUIButton (limit);
			
			normalFrame.SetActive (true);
			difficultyFrame.SetActive (false);
			limitFrame.SetActive (false);
			
			setMapDifficulty(PVE_DIFFICULTY.NORMAL);
			
		} else if (obj == difficulty.gameObject) {
			
			enableUIButton (normal);
			disableUIButton (difficulty);
			enableUIButton (limit);
			
			normalFrame.SetActive (false);
			difficultyFrame.SetActive (true);
			limitFrame.SetActive (false);
			
			setMapDifficulty(PVE_DIFFICULTY.DIFFICULTY);
			
		} else if (obj == limit.gameObject) {
			
			enableUIButton (normal);
			enableUIButton (difficulty);
			disableUIButton (limit);
			
			normalFrame.SetActive (false);
			difficultyFrame.SetActive (false);
			limitFrame.SetActive (true);
			
			setMapDifficulty(PVE_DIFFICULTY.LIMIT);
		}
	}
	
	void disableUIButton(UIImageButton button) {
		
		button.isEnabled = false;
	}
	
	void enableUIButton(UIImageButton button) {
		
		button.isEnabled = true;
	}
	
	/// <summary>
	/// Handler for ChangeDifficultyEvent. It stores the new value and redraws from it.
	/// </summary>
	public void ChangeDifficulty(PVE_DIFFICULTY diff) {
		closeNewerTuror();
		DIFF = diff;
		change_difficulty ();
	}
	
	void OnDisable()
	{
		EventSystem.ShowMapReward -= showMapReward;
	}
	
	void OnEnable()
	{
        getRewardObj.SetActive(false);

        // Re-enables both buttons so that change_difficulty can disable only the current one.
        difficulty.isEnabled = true;
        limit.isEnabled = true;
		change_difficulty();
		// Subscribed on every enable and removed in OnDisable, so it is never added twice.
		EventSystem.ShowMapReward += showMapReward;

		// 事件
		UIEventListener.Get(back_btn).onClick = this.back;
		// onClick is set by assignment, so enabling again replaces these handlers instead of
		// adding more.
		UIEventListener.Get(normal.gameObject).onClick = change_difficulty;
		UIEventListener.Get(difficulty.gameObject).onClick = change_difficulty;
		UIEventListener.Get(limit.gameObject).onClick = change_difficulty;

		changeTweenModel (0, 1);
	}
	
	/// <summary>
	/// A null argument does nothing. The three difficulty buttons are hidden first and shown again
	/// only when a widget matches the index, so data not in mapDatas (index -1) leaves every widget
	/// and button hidden.
	/// </summary>
	void selected_map(pve_map_data data) {
		
		if (data != null) {
			
			pve_map_config.Instance.current_map = data;
			
			normal.gameObject.SetActive (false);
			difficulty.gameObject.SetActive (false);
			limit.gameObject.SetActive (false);
			
			currentMapIndex = mapDatas.IndexOf (data);
			for (int i = 0; i<maps.Length; i++) {
				
				if (i != currentMapIndex) {
					maps [i].gameObject.SetActive (false);
				} else {
					
					maps [i].gameObject.SetActive (true);
					normal.gameObject.SetActive (true);
					difficulty.gameObject.SetActive (true);
					limit.gameObject.SetActive (true);
				}
			}
			
			// Sends the data's current check point on to the check-point info panel.
			EventSystem.RaiseRefreshPVECheckInfoPanel (data.current_points[data.current_check_point]);
		}
	}
	
	void OnShowPve(int mapid, int subid)
	{
		closeNewerTuror();
		
		List<pve_map_data> list = pve_map_config.Instance.get_map_list ();
		pve_map_data data = pve_map_config.Instance.get_map (mapid);
		selected_map (data);
		
		check_point check_point = data.get_check_point (subid);
		// diff values 1, 2 and 3 select normal, difficulty and limit. Any other value leaves the
		// difficulty as it was.
		switch (check_point.diff)
		{
		case 1:
			change_difficulty(normal.gameObject);	
			break;
		case 2:
			change_difficulty(difficulty.gameObject);	
			break;
		case 3:
			change_difficulty(limit.gameObject);	
			break;
		}
		
		// check_point.index is 1-based, so index 3 selects p[2].
		maps [currentMapIndex].select_check_point(maps[currentMapIndex].p[check_point.index - 1].gameObject);
		
		info_panel.isBacktoCarport = true;
	}
	
	void setMapDifficulty(PVE_DIFFICULTY diff)
	{
		// Walks mapDatas.Count widgets and stores diff in DIFF after all of them are refreshed.
		for (int i = 0; i <= mapDatas.Count - 1; i++)
		{ 
			maps[i].rush_map_info(diff);
		}
		DIFF = diff;
	}

	/// <summary>
	/// Plays the scale from 1 to 0 and deactivates after half the tween duration. Deactivating runs
	/// OnDisable before tutorial step 5 is shown.
	/// </summary>
	IEnumerator showCloseAni()
	{
		changeTweenModel(1f, 0.0f);
		yield return new WaitForSeconds(ts.duration * 0.5f);
		gameObject.SetActive(false);
		EventSystem.newerTutorShow (5);
	}

	void toLeft(GameObject obj)
	{
		closeNewerTuror();
		
		to_left.SetActive(true);
		to_right.SetActive(true);
		// Clamps at 0 and hides the left arrow there. The right arrow hides if this is also the
		// last map.
		currentMapIndex--;
		
		if (currentMapIndex <= 0)
		{
			currentMapIndex = 0;
			to_left.SetActive(false);
		}
		if (currentMapIndex >= mapDatas.Count - 1)
		{
			to_right.SetActive(false);
		}
		
		selected_map(mapDatas[currentMapIndex]);
	}
	
	void toRight(GameObject obj)
	{
		closeNewerTuror();
		
		to_left.SetActive(true);
		to_right.SetActive(true);
		// Clamps to Count - 1 and hides the right arrow at the last map.
		currentMapIndex++;
		
		if (currentMapIndex <= 0)
		{
			currentMapIndex = 0;
			to_left.SetActive(false);
		}
		if (currentMapIndex >= mapDatas.Count - 1)
		{
			currentMapIndex = mapDatas.Count - 1;
			to_right.SetActive(false);
		}
		
		selected_map(mapDatas[currentMapIndex]);
	}
	
	/// <summary>
	/// Sets the same x and y scale at both ends, for example (0, 1) grows from nothing to full
	/// size. z is left untouched.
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

	void showMapReward(int type, int num)
	{
		getRewardObj.SetActive (true);

		// Type 1 shows a car reward only for map 1 on NORMAL. Other maps or difficulties show
		// coins with a count.
		if (type == 1)
		{
			if(pve_map_config.Instance.current_map.map_id != 1 || pve_map_config.Instance.current_map.pve_difficulty != PVE_DIFFICULTY.NORMAL) {

				reward_label.text = AssetSysTextManager.Inst.GetText ("MAP_REWARD_ALL");
				reward_sp.spriteName = "coin_06";
				reward_sp.gameObject.SetActive(true);
				reward_car_sp.gameObject.SetActive(false);
				reward_numlabel.gameObject.SetActive(true);
			}
			else {
			
				reward_label.text = AssetSysTextManager.Inst.GetText ("MAP_REWARD_CAR");
				reward_sp.gameObject.SetActive(false);
				reward_car_sp.gameObject.SetActive(true);
				reward_numlabel.gameObject.SetActive(false);
			}

		}
		else if (type == 2)
		{
			reward_label.text = AssetSysTextManager.Inst.GetText ("MAP_REWARD_ALLTHREE");
			reward_sp.spriteName = "daimond_03";
			reward_sp.gameObject.SetActive(true);
			reward_car_sp.gameObject.SetActive(false);
			reward_numlabel.gameObject.SetActive(true);
		}

		reward_sp.MakePixelPerfect();
		reward_numlabel.text = num.ToString ();
	}

	void closeNewerTuror()
	{
		// Acts only while step "1036" is the one showing. It marks that step done and closes it.
		if( NewerTurorMonitor.getCurShowState().Equals("1036") ){
			NewerTurorMonitor.toSaveStateDone("1036");
			EventSystem.closeCurNewerTutor();
		}
	}
}
