/*
 * Drives the top-left player panel: nickname, glove image, level label, experience bar and race
 * titles. While enabled it listens for the main-menu refresh event and the race-title change
 * event. Start sets the nickname and raises three refresh events. Because OnEnable subscribes
 * before Start runs, refresh receives those events and fills the glove, level and experience bar.
 */
using UnityEngine;
using Core;

public class main_menu_left_top : UIMobile {
    public UISprite gloveImg;
    public UILabel nickname;
    public UILabel level;
    public UISlider exp;
    public GameObject my_info;
    public GameObject race_room_title;
    public GameObject race_type_title;
    void OnDisable()
    {
        EventSystem.EventMainMenu -= refresh;
        EventSystem.ChangeRaceUITitleEvent -= changeTitle;
    }

    void OnEnable()
    {
        EventSystem.EventMainMenu += refresh;
        EventSystem.ChangeRaceUITitleEvent += changeTitle;
    }

    /// <summary>
    /// Each event updates only the part named by sta; a value that matches no branch changes
    /// nothing.
    /// </summary>
    void refresh(MenuScene.REFRESH_CONTENT sta)
    {
        if (sta == MenuScene.REFRESH_CONTENT.MANI_MYINFO)
        {
            nickname.text = KartOptions.Instance.DefaultUserName;
        }
        // The glove image is only set when a sprite is assigned.
        if (sta == MenuScene.REFRESH_CONTENT.MAIN_GLOVEIMG && gloveImg != null)
        {            
            UserLevelManager.Instance.SetGloveImg(ref gloveImg);
        }
        if (sta == MenuScene.REFRESH_CONTENT.TOP_LEVEL)
        {
            // The level is derived from RushPoint used as experience, shown as "LV." followed by
            // the number.
            level.text = "LV." + UserLevelManager.Instance.GetLevelByExp(KartOptions.Instance.RushPoint);
        }
        if(sta == MenuScene.REFRESH_CONTENT.TOP_EXP)
        {
            int sum = UserLevelManager.Instance.getUpdateNeedExp();
            int curr = UserLevelManager.Instance.getUpdateHavedExp();
            // Float division gives the bar fraction, for example 30 of 120 needed gives 0.25.
            exp.value = (float)curr / (float)sum;
        }
    }

    /// <summary>
    /// When backTo is true, both titles are hidden and my_info is shown. Otherwise raceType true
    /// shows the race-type title and false shows the room title, and my_info is hidden; missing
    /// objects are skipped.
    /// </summary>
    void changeTitle(bool raceType, bool backTo)
    {
        if (backTo)
        {
            if (race_room_title != null)
            {
                race_room_title.gameObject.SetActive(false);
            }
            if (race_type_title != null)
            {
                race_type_title.gameObject.SetActive(false);
            }
            if (my_info != null)
            {
                my_info.gameObject.SetActive(true);
            }
        }
        else
        {
            if (raceType)
            {
                if (race_room_title != null)
                {
                    race_room_title.gameObject.SetActive(false);
                }
                if (race_type_title != null)
                {
                    race_type_title.gameObject.SetActive(true);
                }
            }
            else
            {
                if (race_room_title != null)
                {
                    race_room_title.gameObject.SetActive(true);
                }
                if (race_type_title != null)
                {
                    race_type_title.gameObject.SetActive(false);
                }
            }
            if (my_info != null)
            {
                my_info.gameObject.SetActive(false);
            }
        }
    }

	void Start () {
        if (nickname != null)
        {
            nickname.text = KartOptions.Instance.DefaultUserName;
        }

        EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.MAIN_GLOVEIMG);
        EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_LEVEL);
        EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_EXP);

    }
}
