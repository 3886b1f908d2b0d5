using Core;

/// <summary>
/// Plays the background music of the stage being loaded: the menu's "main", a race's "race";
/// the loading stages keep what plays.
/// </summary>
public class StageController
{
    private static StageController instance_;

    public static StageController Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new StageController();
            }
            return instance_;
        }
    }

    public StageType stage_;

    public void SetBgm(StageType stage)
    {
        stage_ = stage;
        if (stage == StageType.MAIN)
        {
            EventSystem.RaiseBgSoundPlayed("main");
        }
        else if (stage == StageType.GAME || stage == StageType.GAME_WIFI)
        {
            EventSystem.RaiseBgSoundPlayed("race");
        }
    }
}
