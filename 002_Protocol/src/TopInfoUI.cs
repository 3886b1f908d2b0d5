/*
 * Keeps the race HUD header current: lap sprites, speed, gold and a clock. Events are subscribed
 * in OnEnable and removed in OnDisable. Until a countdown event arrives, the clock counts up with
 * play time; after one, it counts down from the given seconds and turns red under ten. Update
 * reads the course and player kart each frame and stops advancing the clock once the kart has
 * crossed the goal.
 */
using UnityEngine;

public class TopInfoUI : MonoBehaviour {
    public UISprite CurrentLap;
    public UISprite MaxLap;
    public UILabel GameTime;
    public UILabel GameSpeed;
    public UILabel GoldNum;
    public GameObject itemsParent;
    public GameObject RowLap;
    public GameObject RowTimer;



    /// <summary>
    /// Set by OnCountDown and never cleared, this switches the clock to count-down mode for the
    /// rest of the race.
    /// </summary>
    bool countDownFlag = false;
    /// <summary>
    /// Whole seconds of the countdown limit, truncated from the event's float.
    /// </summary>
    int value = 0;
    bool hasAlert = false;
    void OnCountDown(float time)
    {
        value = (int)time;
        countDownFlag = true;

        if (GameTime != null)
        {
            // Shows the limit as minutes and seconds with zero hundredths; for example, 125 gives
            // 02 : 05 : 00.
            GameTime.text = string.Format("{0:00} : {1:00} : 00", value / 60, value % 60);
        }
    }

    void OnDisable()
    {
        Core.EventSystem.RefreshPVEMatchItem -= SetTopItemInfo;
        Core.EventSystem.SetToCountDownHandleEvent -= OnCountDown;
        Core.EventSystem.UIGoldChangeEvent -= OnGold;
    }

    void OnEnable()
    {
        Core.EventSystem.RefreshPVEMatchItem += SetTopItemInfo;
        Core.EventSystem.SetToCountDownHandleEvent += OnCountDown;
        Core.EventSystem.UIGoldChangeEvent += OnGold;
    }

    void OnGold(int gold)
    {
        GoldNum.text = gold.ToString();
    }

    public void SetTopItemInfo()
    {
       
    }

	// Use this for initialization
	void Start () {
        if (CurrentLap != null)
        {
            CurrentLap.spriteName = "1";
        }
        if (MaxLap != null)
        {
            MaxLap.spriteName = "1";
        }
        if (GameTime != null)
        {
            GameTime.text = "00 : 00 : 00";
        }
        if (GameSpeed != null)
        {
            GameSpeed.text = "0";
        }
        SetTopItemInfo();

        if(RowLap != null)
            RowLap.SetActive(PveManager.Instance.LevelLimitTime <= 0);
        if(RowTimer != null)
            RowTimer.SetActive(PveManager.Instance.LevelLimitTime <= 0);

	}
	
	// Update is called once per frame
	void Update () {
        if (KartManager.Instance.goCourse_ != null
            && KartManager.Instance.goPlayKart_ != null)
        {




            int curLap = KartManager.Instance.goCourse_.GetLap(KartManager.PLAYER_KART_IDX); ;
            if (CurrentLap != null)
            {
                // Lap 0 is not shown, and the lap number freezes once the kart has crossed the
                // goal.
                if (!KartManager.Instance.goCourse_.IsKartGoalIn() && curLap != 0)
                {
                    CurrentLap.spriteName = curLap.ToString();
                }
            }
            if (MaxLap != null)
            {
                MaxLap.spriteName = KartManager.Instance.goCourse_.MaxLap.ToString();
            }
            if (GameSpeed != null)
            {
                // Displays the real speed scaled by 0.6 and truncated to an integer.
                GameSpeed.text = ((int)(KartManager.Instance.goPlayKart_.GetKartRealSpeed() * 0.6f)).ToString();
            }

            if (GameTime != null)
            {
                if (!KartManager.Instance.goCourse_.IsKartGoalIn())
                {
                    float time;
                    if (countDownFlag)
                    {
                        // Remaining time clamps at zero; the red colour is set once, and hasAlert
                        // keeps the check from repeating.
                        time = Mathf.Max(0, value - KartManager.Instance.GetPlayTime());
                        if (!hasAlert && time < 10)
                        {
                            hasAlert = true;
                            GameTime.color = Color.red;
                        }
                    }
                    else
                    {
                        time = KartManager.Instance.GetPlayTime();
                    }

                    int minutes = (int)time / 60;
                    int second = (int)time % 60;
                    // Minutes and seconds come from the truncated time and hundredths from the
                    // rounded fraction; for example, 65.37 gives 01 : 05 : 37.
                    int ms = Mathf.RoundToInt((time - (int)time) * 100);

                    GameTime.text = string.Format("{0:00} : {1:00} : {2:00}", minutes, second, ms);
                }
                else if(!countDownFlag)
                {
                    float time = KartManager.Instance.goCourse_.GetFinishTime();
                    int minutes = (int)time / 60;
                    int second = (int)time % 60;
                    int ms = Mathf.RoundToInt((time - (int)time) * 100);
                    GameTime.text = string.Format("{0:00} : {1:00} : {2:00}", minutes, second, ms);
                }
            }
        }

	}
}
