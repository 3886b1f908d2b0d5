using UnityEngine;
using System.Collections.Generic;
using Core;

/// <summary>
/// The track of a race and every kart's progress on it. Gates 0 to Length-1 run in driving order;
/// the karts start at gate 0 (the start line), and the last gate stands where gate 0 stands, so
/// crossing it ends a lap and the kart counts from gate 0 again. Lap numbers start at 1; lapTime_[lap-1] holds the play time at which that lap
/// ended, and a kart is in once its lap passes maxLap_.
/// </summary>
public class GoCourse
{
    /// <summary>
    /// One kart's progress.
    /// </summary>
    public class SectionInfo
    {
        public int lap_ = 1;
        public float[] lapTime_;
        public int latestPassingPlane_;
        public int lastCorrectDirectionPassingPlane_;
        public bool passCorrect_ = true;
        public bool goalIn_;
        public int goalOrder_;

        public SectionInfo(int maxLap)
        {
            lapTime_ = new float[maxLap];
        }
    }

    /// <summary>
    /// The gates that follow each gate: the first is the main route, more than one is a branch.
    /// </summary>
    public class PassPlaneSequence
    {
        public List<int>[] next_;

        public PassPlaneSequence(int count)
        {
            next_ = new List<int>[count];
            side_ = new bool[count];
            for (int i = 0; i < count; i++)
            {
                next_[i] = new List<int>();
                if (i + 1 < count)
                {
                    next_[i].Add(i + 1);
                }
            }
        }

        /// <summary>
        /// Gates of a side road, off the main route.
        /// </summary>
        public bool[] side_;

        public bool IsBranch(int plane)
        {
            return plane >= 0 && plane < next_.Length && next_[plane].Count > 1;
        }

        public bool OnBranch(int plane)
        {
            return plane >= 0 && plane < side_.Length && side_[plane];
        }
    }

    public PassPlane[] passPlane_;
    public PassPlaneSequence passPlaneSequence_;
    public SectionInfo[] sectionInfo_;
    public DriftPlane driftPlane_;
    public int maxLap_;
    public float nextDistance_;
    private int goalCount_;

    public GoCourse(PassPlane[] planes, int maxLap, int kartCount)
    {
        passPlane_ = planes;
        maxLap_ = Mathf.Max(1, maxLap);
        for (int i = 0; i < planes.Length; i++)
        {
            planes[i].toNextPlane_ = planes[(i + 1) % planes.Length].centerPos_ - planes[i].centerPos_;
        }
        passPlaneSequence_ = new PassPlaneSequence(planes.Length);
        driftPlane_ = new DriftPlane(string.Empty);
        sectionInfo_ = new SectionInfo[kartCount];
        for (int i = 0; i < kartCount; i++)
        {
            sectionInfo_[i] = new SectionInfo(maxLap_);
        }
    }

    /// <summary>
    /// Reads the gates of a track, one a line: centre x y z, normal x y z, width. Lines that do
    /// not hold seven numbers are skipped.
    /// </summary>
    public static PassPlane[] ParsePassPlanes(string text)
    {
        List<PassPlane> planes = new List<PassPlane>();
        foreach (string line in text.Split('\n'))
        {
            string[] w = line.Split(new char[] { ' ', '\t', ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            float[] v = new float[7];
            if (w.Length != 7)
            {
                continue;
            }
            bool ok = true;
            for (int i = 0; i < 7; i++)
            {
                ok &= float.TryParse(w[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v[i]);
            }
            if (ok)
            {
                planes.Add(new PassPlane(new Vector3(v[0], v[1], v[2]), new Vector3(v[3], v[4], v[5]), v[6]));
            }
        }
        return planes.ToArray();
    }

    public int MaxLap
    {
        get { return maxLap_; }
    }

    private bool Valid(int kartIndex)
    {
        return kartIndex >= 0 && kartIndex < sectionInfo_.Length && sectionInfo_[kartIndex] != null;
    }

    /// <summary>
    /// Moves each kart's progress over the gates it crossed since the last frame, counting laps and
    /// goals. positions[i] is null for an empty slot.
    /// </summary>
    public void UpdatePassing(Vector3?[] positions, float playTime)
    {
        for (int k = 0; k < positions.Length && k < sectionInfo_.Length; k++)
        {
            if (positions[k] == null || sectionInfo_[k].goalIn_)
            {
                continue;
            }
            Vector3 pos = positions[k].Value;
            SectionInfo info = sectionInfo_[k];
            int next = GetMainNextPlane(info.latestPassingPlane_);
            // several gates may be crossed in one frame (a teleport); a gate behind again means the
            // kart drives the wrong way
            while (next != -1 && passPlane_[next].Distance(pos) >= 0f)
            {
                PassPlane(k, next, playTime);
                if (info.goalIn_)
                {
                    break;
                }
                next = GetMainNextPlane(info.latestPassingPlane_);
            }
            int latest = info.latestPassingPlane_;
            if (latest > 0 && passPlane_[latest].Distance(pos) < 0f)
            {
                info.latestPassingPlane_ = latest - 1;
                info.passCorrect_ = false;
            }
        }
    }

    private void PassPlane(int k, int plane, float playTime)
    {
        SectionInfo info = sectionInfo_[k];
        info.passCorrect_ = true;
        if (plane < passPlane_.Length - 1)
        {
            info.latestPassingPlane_ = plane;
            info.lastCorrectDirectionPassingPlane_ = Mathf.Max(info.lastCorrectDirectionPassingPlane_, plane);
            return;
        }
        info.lapTime_[info.lap_ - 1] = playTime;
        info.lap_++;
        info.latestPassingPlane_ = 0;
        info.lastCorrectDirectionPassingPlane_ = 0;
        if (info.lap_ > maxLap_)
        {
            info.goalIn_ = true;
            info.goalOrder_ = ++goalCount_;
            KartManager.Instance.OnGoalIn(k);
        }
        else if (k == KartManager.PLAYER_KART_IDX)
        {
            EventSystem.RaiseGameLapChanged(info.lap_);
        }
    }

    public int GetLatestPassingPlane(int kartIndex)
    {
        return Valid(kartIndex) ? sectionInfo_[kartIndex].latestPassingPlane_ : -1;
    }

    /// <summary>
    /// The player's latest gate.
    /// </summary>
    public int GetLatestPassingPlane()
    {
        return GetLatestPassingPlane(KartManager.PLAYER_KART_IDX);
    }

    /// <summary>
    /// The gate after plane on the main route: gate 0 before any gate is passed, -1 after the last.
    /// </summary>
    public int GetMainNextPlane(int plane)
    {
        if (plane < 0)
        {
            return passPlane_.Length > 0 ? 0 : -1;
        }
        if (plane >= passPlane_.Length || passPlaneSequence_.next_[plane].Count == 0)
        {
            return -1;
        }
        return passPlaneSequence_.next_[plane][0];
    }

    public int GetNextXPassPlaneNo(int plane, int x)
    {
        int p = plane + x;
        return (p >= 0 && p < passPlane_.Length) ? p : -1;
    }

    /// <summary>
    /// The gate x gates after plane, null past the last gate.
    /// </summary>
    public PassPlane GetNextXPassPlane(int plane, int x)
    {
        int index;
        return GetNextXPassPlane(plane, x, out index);
    }

    public PassPlane GetNextXPassPlane(int plane, int x, out int index)
    {
        index = GetNextXPassPlaneNo(plane, x);
        return index == -1 ? null : passPlane_[index];
    }

    public int GetLap(int kartIndex)
    {
        return Valid(kartIndex) ? sectionInfo_[kartIndex].lap_ : 0;
    }

    public bool IsFinalLap(int kartIndex)
    {
        return GetLap(kartIndex) == maxLap_;
    }

    public bool IsKartGoalIn(int kartIndex)
    {
        return Valid(kartIndex) && sectionInfo_[kartIndex].goalIn_;
    }

    public bool IsKartGoalIn()
    {
        return IsKartGoalIn(KartManager.PLAYER_KART_IDX);
    }

    /// <summary>
    /// Gates passed since the start, with the share of the way to the next gate.
    /// </summary>
    private float Progress(int k)
    {
        SectionInfo info = sectionInfo_[k];
        float done = (info.lap_ - 1) * (passPlane_.Length - 1) + info.latestPassingPlane_;
        int next = GetMainNextPlane(info.latestPassingPlane_);
        GoKart kart = KartManager.Instance.goKart_[k];
        if (next != -1 && kart != null && kart.m_kart != null)
        {
            PassPlane p = passPlane_[next];
            float gap = p.toNextPlane_.magnitude;
            float before = -p.Distance(kart.m_kart.transform.position);
            done += Mathf.Clamp01(1f - before / Mathf.Max(gap, 1f));
        }
        return done;
    }

    /// <summary>
    /// 0 for the leader: karts that are in rank by the order they came in, then by progress; -1 for no kart.
    /// </summary>
    public int GetRank(int kartIndex)
    {
        if (!Valid(kartIndex) || !KartManager.Instance.IsValidKart(kartIndex))
        {
            return -1;
        }
        SectionInfo me = sectionInfo_[kartIndex];
        float mine = Progress(kartIndex);
        int rank = 0;
        for (int k = 0; k < sectionInfo_.Length; k++)
        {
            if (k == kartIndex || !KartManager.Instance.IsValidKart(k))
            {
                continue;
            }
            SectionInfo other = sectionInfo_[k];
            if (other.goalIn_ ? (!me.goalIn_ || other.goalOrder_ < me.goalOrder_) : (!me.goalIn_ && Progress(k) > mine))
            {
                rank++;
            }
        }
        return rank;
    }

    public int GetMyRank()
    {
        return GetRank(KartManager.PLAYER_KART_IDX);
    }

    public int GetDistancePlane(int kartIndex)
    {
        return Mathf.Max(0, GetLatestPassingPlane(kartIndex));
    }

    /// <summary>
    /// Karts still racing.
    /// </summary>
    public int GetKartNoInRacing()
    {
        int count = 0;
        for (int k = 0; k < sectionInfo_.Length; k++)
        {
            if (KartManager.Instance.IsValidKart(k) && !sectionInfo_[k].goalIn_)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// The play time at which the kart came in, 0 while it races.
    /// </summary>
    public float GetKartFinalLapTime(int kartIndex)
    {
        return IsKartGoalIn(kartIndex) ? sectionInfo_[kartIndex].lapTime_[maxLap_ - 1] : 0f;
    }

    public float GetFinishTime()
    {
        return GetKartFinalLapTime(KartManager.PLAYER_KART_IDX);
    }

    /// <summary>
    /// Teams: in a PVE team level slots 0 and 1 race against 2 and 3, in a PVP team race the red
    /// team is 1; otherwise every kart is its own team.
    /// </summary>
    public int GetTeamNo(int kartIndex)
    {
        Parameter param = KartManager.Instance.parameter_;
        if (param.gameType_ == GameType.PVE && param.PveLevelType == LevelType.Team)
        {
            return kartIndex < 2 ? 0 : 1;
        }
        if (param.gameType_ != GameType.PVE && Pvp.LogicManage.getLogicManage.selectType == Pvp.RaceType.Team_Item_Model)
        {
            KartParameter kart = kartIndex >= 0 && kartIndex < param.kart_.Length ? param.kart_[kartIndex] : null;
            return kart != null && userData.Instance.inTeamRed(kart.userid_) ? 1 : 0;
        }
        return kartIndex;
    }

    public bool IsSameTeam(int a, int b)
    {
        return GetTeamNo(a) == GetTeamNo(b);
    }

    public bool isDriftIn(int plane)
    {
        return driftPlane_.inDrift.Contains(plane);
    }

    public bool isDriftOut(int plane)
    {
        return driftPlane_.outDrift.Contains(plane);
    }

    /// <summary>
    /// The drift zone that holds plane, or else the next one ahead.
    /// </summary>
    public bool findDriftInAndOut(int plane, out int driftIn, out int driftOut)
    {
        driftIn = driftOut = -1;
        for (int i = 0; i < driftPlane_.inDrift.Count && i < driftPlane_.outDrift.Count; i++)
        {
            if (driftPlane_.outDrift[i] >= plane && (driftIn == -1 || driftPlane_.inDrift[i] < driftIn))
            {
                driftIn = driftPlane_.inDrift[i];
                driftOut = driftPlane_.outDrift[i];
            }
        }
        return driftIn != -1;
    }

    /// <summary>
    /// The gate reached by driving distance along the course from the kart's latest gate;
    /// advance is what is left past that gate, legalTerritory tells that the finish was crossed.
    /// </summary>
    public int GetNearDistancePlaneByKartIndex(int kartIndex, float distance, out float advance, out bool legalTerritory)
    {
        advance = 0f;
        legalTerritory = false;
        int plane = GetLatestPassingPlane(kartIndex);
        if (plane < 0 || passPlane_.Length < 2)
        {
            return -1;
        }
        while (distance > passPlane_[plane].toNextPlane_.magnitude)
        {
            distance -= passPlane_[plane].toNextPlane_.magnitude;
            plane++;
            if (plane >= passPlane_.Length - 1)
            {
                plane = 0;
                legalTerritory = true;
            }
        }
        advance = distance;
        return plane;
    }

    public bool GetNearDistancePosByKartIndex(int kartIndex, float distance, out Vector3 pos, out Vector3 forward)
    {
        float advance;
        bool crossed;
        int plane = GetNearDistancePlaneByKartIndex(kartIndex, distance, out advance, out crossed);
        pos = forward = Vector3.zero;
        if (plane == -1)
        {
            return false;
        }
        forward = passPlane_[plane].toNextPlane_.normalized;
        pos = passPlane_[plane].centerPos_ + forward * advance;
        return true;
    }

    /// <summary>
    /// Puts a kart back on its latest gate, facing the next one.
    /// </summary>
    public void ResetKart(int kartIndex)
    {
        int plane = Mathf.Max(0, GetLatestPassingPlane(kartIndex));
        if (plane >= passPlane_.Length)
        {
            return;
        }
        PassPlane p = passPlane_[plane];
        Vector3 forward = p.toNextPlane_.sqrMagnitude > 0f ? p.toNextPlane_.normalized : p.normal_;
        EventSystem.RaiseKartReset(kartIndex, p.centerPos_ + Vector3.up, Quaternion.LookRotation(forward, Vector3.up), true, true);
    }

    /// <summary>
    /// Every kart with its race time, in kart order.
    /// </summary>
    public RaceResult GetRaceResult()
    {
        List<RaceResultElem> elems = new List<RaceResultElem>();
        for (int k = 0; k < sectionInfo_.Length; k++)
        {
            if (KartManager.Instance.IsValidKart(k))
            {
                KartParameter kart = KartManager.Instance.parameter_.kart_[k];
                // A bot goes by its display name, which the PVE result matches to the level's bots.
                string name = kart == null ? string.Empty : kart.type_ == PlayerType.PVE && kart.bot != null ? kart.bot.DisplayName : kart.name_;
                elems.Add(new RaceResultElem(k, name, GetKartFinalLapTime(k)));
            }
        }
        return new RaceResult(elems.ToArray());
    }
}
