/// <summary>
/// The karts of a race with their times, in kart order.
/// </summary>
public class RaceResult
{
    public RaceResultElem[] elems_;

    public RaceResult(RaceResultElem[] elems)
    {
        elems_ = elems;
    }

    /// <summary>
    /// The race time of a kart index, 0 when the kart is not in the result or did not finish.
    /// </summary>
    public float GetRaceTime(int kartIndex)
    {
        foreach (RaceResultElem elem in elems_)
        {
            if (elem.kartIndex_ == kartIndex)
            {
                return elem.raceTime_;
            }
        }
        return 0f;
    }

    /// <summary>
    /// True when the player finished and no kart finished before it.
    /// </summary>
    public bool IsUserWinner()
    {
        float mine = GetRaceTime(KartManager.PLAYER_KART_IDX);
        if (mine <= 0f)
        {
            return false;
        }
        foreach (RaceResultElem elem in elems_)
        {
            if (elem.raceTime_ > 0f && elem.raceTime_ < mine)
            {
                return false;
            }
        }
        return true;
    }
}
