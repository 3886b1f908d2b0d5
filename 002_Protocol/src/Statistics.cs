/// <summary>
/// Mission progress: mission tracks open one after another as missions are cleared, and a
/// mission race succeeds when the player wins it.
/// </summary>
public class Statistics
{
    private static Statistics instance_;

    public static Statistics Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new Statistics();
            }
            return instance_;
        }
    }

    /// <summary>
    /// The selected mission's track (assetId) is open once every mission before it is cleared.
    /// </summary>
    public bool IsTrackOpened(int assetId)
    {
        return assetId >= 0 && KartOptions.Instance.selectgameindex <= KartOptions.Instance.TotalClearedMission;
    }

    public bool IsMissionSuccessful()
    {
        return KartManager.Instance.result_ != null && KartManager.Instance.result_.IsUserWinner();
    }
}
