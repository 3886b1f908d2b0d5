/*
 * Places a marker for each kart on a top progress bar. Start enables a UIRankPos for each kart
 * slot the course tracks, marks the player, copies the expression atlas and, in team modes, sets
 * team colours. Each Update writes ranks and moves the other karts' markers toward an offset
 * proportional to their track distance from the player, at a capped speed. Markers on a branch
 * drop 30 units and show the second road. After the game-over event, all ranks are cleared.
 */
using UnityEngine;

public class TopMapUI : MonoBehaviour {

    /// <summary>
    /// Maximum horizontal marker movement, in UI units per second.
    /// </summary>
    private const float speed_ = 50;

    public UIRankPos[] RankPos;

    public UISprite SecondRoad;

    /// <summary>
    /// Per-kart target x offsets, sized to PLAYER_MAX_KART in Start.
    /// </summary>
    private float[] target_;

    private bool game_raceover = false;

    private bool onBranch;
    // Use this for initialization
    void Awake()
    {

        foreach (UIRankPos rank in RankPos)
        {
            rank.gameObject.SetActive(false);
        }

        game_raceover = false;
        Core.EventSystem.NotifyGameOverHandleEvent += GameRaceOver;
    }



    void GameRaceOver()
    {
        game_raceover = true;
    }

    /// <summary>
    /// Reads the next rate from a KartWalker on the controller if one is present, otherwise from
    /// the kart itself when it is a networked navigation kart; returns 0 if neither applies or the
    /// kart is missing.
    /// </summary>
    public float GetNextRate(int kartIndex)
    {
        if (KartManager.Instance != null
            && KartManager.Instance.goKart_[kartIndex] != null
            && KartManager.Instance.goKart_[kartIndex].controller_ != null)
        {
            KartWalker wk = KartManager.Instance.goKart_[kartIndex].controller_.transform.GetComponent<KartWalker>();
            if (wk != null)
            {
                return wk.GetNextRate();
            }
            else
            {
                GoNagivationNetKart wk2 = KartManager.Instance.goKart_[kartIndex] as GoNagivationNetKart;
                if (wk2 != null)
                {
                    return wk2.GetNextRate();
                }
            }
        }

        return 0;
    }

    public float GetPassPlaneTrackDistanceByKartIndex(int kartIndex)
    {
        int curLap = KartManager.Instance.goCourse_.GetLap(kartIndex);
        // Distance is the planes passed in earlier laps plus the plane distance in this lap, times
        // a fixed scale of 40.1245 per plane. For example, with 100 planes, lap 2 and a plane
        // distance of 10, the result is 110 * 40.1245.
        return ((float)KartManager.Instance.goCourse_.GetDistancePlane(kartIndex) + ((float)KartManager.Instance.goCourse_.passPlane_.Length * ((curLap - 1)))) * 40.1245f;
    }

    void OnDestroy()
    {
        Core.EventSystem.NotifyGameOverHandleEvent -= GameRaceOver;
    }


	// Use this for initialization
	void Start () {
        if (KartManager.Instance.goCourse_ != null)
        {
            target_ = new float[KartManager.PLAYER_MAX_KART];
            for (int i = 0; i < KartManager.PLAYER_MAX_KART; i++)
            {
                target_[i] = 0;
                // A null section info marks an empty slot, whose marker stays hidden.
                if (KartManager.Instance.goCourse_.sectionInfo_[i] == null)
                {
                    RankPos[i].gameObject.SetActive(false);
                }
                else
                {
                    RankPos[i].gameObject.SetActive(true);

                    RankPos[i].SetMyself(i == KartManager.PLAYER_KART_IDX);

                    RankPos[i].kartIndex = i;

                    RankPos[i].expression.atlas = KartManager.Instance.goKart_[i].controller_.ExpressionSprite.atlas;
                }
            }
            // Team colours apply in team item PVP or in team PVE levels.
            if (Pvp.LogicManage.getLogicManage.selectType == Pvp.RaceType.Team_Item_Model ||
                (KartManager.Instance.parameter_.gameType_ == GameType.PVE && PveManager.Instance.IsTeamLevel()))
            {
                for (int i = 0; i < KartManager.PLAYER_MAX_KART; i++)
                {
                    if (KartManager.Instance.goCourse_.sectionInfo_[i] != null)
                    {
                        bool party = KartManager.Instance.goCourse_.IsSameTeam(i, KartManager.PLAYER_KART_IDX);
                        RankPos[i].SetTeam(KartManager.Instance.goCourse_.GetTeamNo(i), party);
                    }
                }
            }
        }
	}
	
	// Update is called once per frame
    void Update()
    {
        if (KartManager.Instance.goCourse_ != null)
        {
            onBranch = false;
            for (int i = 0; i < KartManager.PLAYER_MAX_KART; i++)
            {
                // Once the race is over, every marker shows an empty rank.
                if (game_raceover)
                {
                    RankPos[i].SetRank(-1);
                }
                else
                {
                    float offset = 0;
                    if (KartManager.Instance.goKart_[i] != null &&
                        KartManager.Instance.goKart_[i].controller_.IsKnockedOut)
                    {
                        RankPos[i].gameObject.SetActive(false);
                    }
                    {
                        int rank = KartManager.Instance.goCourse_.GetRank(i);
                        // A negative rank means the kart is unranked, so the marker keeps its last
                        // rank and position.
                        if (rank >= 0)
                        {
                            RankPos[i].SetRank(rank + 1);
                            int latestPlane = KartManager.Instance.goCourse_.GetLatestPassingPlane(i);
                            if (KartManager.Instance.goCourse_.passPlaneSequence_.OnBranch(latestPlane))
                            {
                                offset = 30;
                                onBranch = true;
                            }
                            else
                                offset = 0;

                            // The player's marker stays at x 0 and only drops for a branch, so the
                            // other markers are placed relative to it.
                            if (i == KartManager.PLAYER_KART_IDX)
                            {
                                RankPos[i].transform.localPosition = Vector3.down * offset;
                            }
                            else
                            {
                                float playDistance = GetPassPlaneTrackDistanceByKartIndex(KartManager.PLAYER_KART_IDX);
                                float kartDistance = GetPassPlaneTrackDistanceByKartIndex(i);


                                // A gap of 1000 units maps to the full 200 units of bar. For
                                // example, a kart 500 ahead targets x 100, and gaps beyond 1000
                                // either way clamp at plus or minus 200.
                                float offsetX = (kartDistance - playDistance) / 1000;
                                offsetX = Mathf.Clamp(offsetX, -1, 1) * 200;

                                target_[i] = offsetX;

                                float tempOffsetX = RankPos[i].transform.localPosition.x;

                                float oneFrameMove = speed_ * Time.deltaTime;
                                // Steps toward the target by at most speed_ times deltaTime,
                                // snapping when closer than one step, so markers glide instead of
                                // jumping.
                                if (target_[i] > tempOffsetX)
                                {
                                    if ((target_[i] - tempOffsetX) < oneFrameMove)
                                    {
                                        tempOffsetX = target_[i];
                                    }
                                    else
                                    {
                                        tempOffsetX += oneFrameMove;
                                    }
                                }
                                else
                                {
                                    if ((tempOffsetX - target_[i]) < oneFrameMove)
                                    {
                                        tempOffsetX = target_[i];
                                    }
                                    else
                                    {
                                        tempOffsetX -= oneFrameMove;
                                    }
                                }
                                RankPos[i].transform.localPosition = new Vector3(tempOffsetX, -offset, 0f);
                            }
                        }
                    }
                }
            }

            // Shown whenever any kart is on a branch this frame.
            SecondRoad.gameObject.SetActive(onBranch);
        }
    }
}
