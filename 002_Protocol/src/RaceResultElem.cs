/// <summary>
/// One kart's line in a race result; raceTime_ is in seconds, 0 for a kart that did not finish.
/// </summary>
public class RaceResultElem
{
    public int kartIndex_;
    public string name_;
    public float raceTime_;

    public RaceResultElem(int kartIndex, string name, float raceTime)
    {
        kartIndex_ = kartIndex;
        name_ = name;
        raceTime_ = raceTime;
    }

    public float GetRaceTime()
    {
        return raceTime_;
    }
}
