using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Core;
using Pvp;

/// <summary>
/// The race: its parameters (set by the menus before the race scene), the course, the karts by
/// slot and the race clock. It lives on an object of its own that survives scene changes. Once
/// the track's scene is loaded it builds the course from Resources/Track/&lt;asset&gt; and a kart
/// for every filled slot, counts down, starts the clock at DriveStartTime, follows the karts over
/// the gates each frame and ends the race when the player is in or the level's time is up (the
/// others drive on until they are in).
/// </summary>
public class KartManager : MonoBehaviour
{
    public static int PLAYER_KART_IDX = 0;
    public static int MAX_KART = 4;
    public const int MAX_MULTIKART = 8;
    public const int PLAYER_MAX_KART = 4;
    public static bool first_login = true;

    /// <summary>
    /// Wait before the start lights, then the three lights of a second each.
    /// </summary>
    public const float READY_DELAY = 1f;
    public const float START_LIGHTS = 3f;
    /// <summary>
    /// The others' time left after the first kart is in.
    /// </summary>
    public const float END_COUNT = 10f;

    private enum RaceState { NONE, READY, RACING, END }

    private static KartManager instance_;

    public static KartManager Instance
    {
        get
        {
            if (instance_ == null)
            {
                GameObject go = new GameObject("KartManager");
                DontDestroyOnLoad(go);
                instance_ = go.AddComponent<KartManager>();
            }
            return instance_;
        }
    }

    public Parameter parameter_ = new Parameter();
    public GoCourse goCourse_;
    public GoKart[] goKart_ = new GoKart[MAX_MULTIKART];
    public GoPlayKart goPlayKart_;
    public GameInterface gameInterface_ = new GameInterface();
    public RaceResult result_;
    public GameObject[] MyHeadBands_ = new GameObject[2];
    public Dictionary<int, RobertConfigData> roberts = new Dictionary<int, RobertConfigData>();
    public short selEmoticon;
    public bool bIsHackUser;
    private bool canDrift_;
    private bool canNextDrift_;
    public bool DriftLeft;
    /// <summary>
    /// Time.time of the start; -1 while no race is under way.
    /// </summary>
    public float DriveStartTime = -1f;

    /// <summary>
    /// Whether a drift may start now; the race screen's drift button follows each change.
    /// </summary>
    public bool CanDrift
    {
        get { return canDrift_; }
        set
        {
            if (value != canDrift_)
            {
                canDrift_ = value;
                EventSystem.RaiseDriftChanged(value);
            }
        }
    }

    /// <summary>
    /// Whether a drift zone comes next; the race screen's next-drift signs follow each change.
    /// </summary>
    public bool CanNextDrift
    {
        get { return canNextDrift_; }
        set
        {
            if (value != canNextDrift_)
            {
                canNextDrift_ = value;
                EventSystem.RaiseNextDriftChanged(value);
            }
        }
    }

    private RaceState state_ = RaceState.NONE;
    private string raceScene_;
    private string checkedScene_;
    private float endTime_ = -1f;
    private bool networkProc_;

    private NetGameStage netStage_;

    void Awake()
    {
        instance_ = this;
    }

    void OnEnable()
    {
        EventSystem.ItemUsedEvent += OnItemUsed;
        EventSystem.ItemUsedSingleEvent += PutItem;
    }

    void OnDisable()
    {
        EventSystem.ItemUsedEvent -= OnItemUsed;
        EventSystem.ItemUsedSingleEvent -= PutItem;
    }

    /// <summary>
    /// The network race tells the others about an item used on this device.
    /// </summary>
    private void OnItemUsed(GameItem item, ItemParam param)
    {
        if (netStage_ != null)
        {
            netStage_.SendItem(item, param);
        }
        PutItem(item, param);
    }

    /// <summary>
    /// The class that puts a used item on the track; null for an item that hits at once.
    /// </summary>
    private static System.Type ItemClass(GameItem item)
    {
        switch (item)
        {
            case GameItem.BANANA: return typeof(GoItemBanana);
            case GameItem.TRI_BANANA: return typeof(GoItemTriBanana);
            case GameItem.WATER_BOMB:
            case GameItem.POISON_WATER_BOMB: return typeof(GoItemWaterBomb);
            case GameItem.TRI_WATER_FLY: return typeof(GoItemTriWaterFly);
            case GameItem.ROCKET:
            case GameItem.TRACE_ROCKET:
            case GameItem.GOLDEN_ROCKET: return typeof(GoItemRocket);
            case GameItem.TRI_ROCKET: return typeof(GoItemTriRocket);
            case GameItem.BOMB: return typeof(GoItemBomb);
            case GameItem.UFO:
            case GameItem.GIANT_UFO: return typeof(GoItemUFO);
            case GameItem.EMP: return typeof(GoItemEmp);
            case GameItem.SHIT: return typeof(GoItemCloud);
            case GameItem.BLACK_ANGEL: return typeof(GoItemBlackAngel);
            case GameItem.WEIGHT: return typeof(GoItemWeight);
            case GameItem.TEAMWORK_WEIGHT: return typeof(GoItemTeamWorkWeight);
            case GameItem.MAGNET: return typeof(GoItemMagnet);
            case GameItem.OCTOPUS: return typeof(GoItemOctopus);
            case GameItem.TELEPORT: return typeof(GoItemTeleport);
        }
        return null;
    }

    /// <summary>
    /// Puts a used item on the track from its prefab (Resources/Item/&lt;class&gt;); the water fly,
    /// the water missile and the devil reach their targets at once.
    /// </summary>
    private void PutItem(GameItem item, ItemParam param)
    {
        System.Type type = ItemClass(item);
        if (type == null)
        {
            ItemWaterFlyParam fly = param as ItemWaterFlyParam;
            ItemWaterMissileParam missile = param as ItemWaterMissileParam;
            ItemDevilParam devil = param as ItemDevilParam;
            if (fly != null)
            {
                EventSystem.RaiseItemApplyed(fly.srcKartIndex_, fly.targetKartIndex_, item, fly.srcAttack_);
            }
            else if (missile != null)
            {
                EventSystem.RaiseItemApplyed(missile.srcKartIndex_, missile.dstKartIndex_, item);
            }
            else if (devil != null)
            {
                for (int i = 0; i < devil.dstKartIndex_.Length; i++)
                {
                    if (devil.dstKartIndex_[i])
                    {
                        EventSystem.RaiseItemApplyed(devil.srcKartIndex_, i, item);
                    }
                }
            }
            return;
        }
        GameObject prefab = Resources.Load("Item/" + type.Name, typeof(GameObject)) as GameObject;
        GameObject go = prefab != null ? (GameObject)Instantiate(prefab) : new GameObject(type.Name);
        ItemBasicController ctrl = (go.GetComponent(type) ?? go.AddComponent(type)) as ItemBasicController;
        if (item == GameItem.POISON_WATER_BOMB && go.GetComponent<GoItemPoisonWaterBomb>() == null)
        {
            go.AddComponent<GoItemPoisonWaterBomb>();
        }
        ctrl.Initialize(param);
    }

    /// <summary>
    /// The race flow of a network race, as the server sent it (NetGameStage.DoControl).
    /// </summary>
    private void ProcessJobs()
    {
        while (!KartJobQueue.Instance.IsEmpty())
        {
            KartJob job = KartJobQueue.Instance.Pop();
            switch (job.type_)
            {
                case KartJobType.RACING_START:
                    DriveStartTime = Time.time + ((JobRacingStart)job).GetStartTime();
                    break;
                case KartJobType.FINISH_NOTICES:
                    if (endTime_ < 0f)
                    {
                        endTime_ = Time.time + END_COUNT;
                        EventSystem.RaiseGameEndCount(END_COUNT);
                    }
                    break;
                case KartJobType.RACE_OVER:
                case KartJobType.TIME_OVER:
                    FinishRace(goCourse_.IsKartGoalIn(PLAYER_KART_IDX) ? EventSystem.Result.FINISH : EventSystem.Result.LOSE);
                    break;
            }
        }
    }

    public bool IsNetworkProc
    {
        get { return networkProc_; }
    }

    /// <summary>
    /// Marks a network request of the race flow as under way (true) or done (false).
    /// </summary>
    public void SetNetworkProc(bool proc)
    {
        networkProc_ = proc;
    }

    /// <summary>
    /// Makes sure the folder of ghost records exists before a single race.
    /// </summary>
    public void CheckDirectory()
    {
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "ghost"));
    }

    public bool IsValidKart(int index)
    {
        return index >= 0 && index < goKart_.Length && goKart_[index] != null && goKart_[index].m_kart != null;
    }

    public int GetGoKartCount()
    {
        int count = 0;
        for (int i = 0; i < goKart_.Length; i++)
        {
            if (IsValidKart(i))
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// The slot of the kart whose object is go (or holds go), -1 for none.
    /// </summary>
    public int GetKartIndex(GameObject go)
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            for (int i = 0; i < goKart_.Length; i++)
            {
                if (IsValidKart(i) && goKart_[i].m_kart == t.gameObject)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Seconds since the start, 0 before it.
    /// </summary>
    public float GetPlayTime()
    {
        return DriveStartTime < 0f ? 0f : Mathf.Max(0f, Time.time - DriveStartTime);
    }

    public bool IsRacing
    {
        get { return state_ == RaceState.RACING; }
    }

    public bool IsRaceStarted
    {
        get { return DriveStartTime >= 0f && Time.time >= DriveStartTime; }
    }

    /// <summary>
    /// A race with players on other devices (a room's race).
    /// </summary>
    private bool IsMultiplay
    {
        get { return parameter_.gameType_ == GameType.MULTI || parameter_.gameType_ == GameType.MULTI_SINGLE; }
    }

    public bool IsNetworkRace
    {
        get { return netStage_ != null; }
    }

    public bool IsRaceEnd
    {
        get { return state_ == RaceState.END; }
    }

    void Update()
    {
        if (state_ == RaceState.NONE)
        {
            if (Application.loadedLevelName != checkedScene_)
            {
                checkedScene_ = Application.loadedLevelName;
                TryLoadRace();
            }
            return;
        }
        // another scene, or the race's scene loaded anew (a restart), ends the race
        if (Application.loadedLevelName != raceScene_ || goPlayKart_ != null && goPlayKart_.m_kart == null)
        {
            EndRace();
            return;
        }
        if (netStage_ != null)
        {
            ProcessJobs();
            netStage_.Update();
        }
        if (state_ == RaceState.READY && IsRaceStarted)
        {
            state_ = RaceState.RACING;
        }
        if (state_ == RaceState.READY)
        {
            return;
        }
        Vector3?[] positions = new Vector3?[goKart_.Length];
        for (int i = 0; i < goKart_.Length; i++)
        {
            if (IsValidKart(i))
            {
                positions[i] = goKart_[i].m_kart.transform.position;
            }
        }
        goCourse_.UpdatePassing(positions, GetPlayTime());
        int limit = parameter_.gameType_ == GameType.PVE ? PveManager.Instance.LevelLimitTime : 0;
        if (state_ == RaceState.RACING && (limit > 0 && GetPlayTime() >= limit || endTime_ >= 0f && Time.time >= endTime_))
        {
            FinishRace(EventSystem.Result.LOSE);
        }
    }

    /// <summary>
    /// Starts the race once the scene named after the track's asset is loaded and the track's
    /// gates are found.
    /// </summary>
    private void TryLoadRace()
    {
        TrackDefinition def = TrackDefinitionManager.Instance.getTrackDefinition(parameter_.track_);
        if (def == null || Application.loadedLevelName != def.Asset)
        {
            return;
        }
        TextAsset text = Resources.Load("Track/" + def.Asset, typeof(TextAsset)) as TextAsset;
        PassPlane[] planes = text != null ? GoCourse.ParsePassPlanes(text.text) : new PassPlane[0];
        if (planes.Length < 2)
        {
            return;
        }
        raceScene_ = def.Asset;
        LayGround(planes);
        StartRace(new GoCourse(planes, parameter_.maxLap_, MAX_MULTIKART));
    }

    /// <summary>
    /// The ground (layer 8) is the track scene's art; where the scene has none under the start line,
    /// a flat box under the gates stands for it, its top a little above them so the karts sit on it.
    /// </summary>
    private static void LayGround(PassPlane[] planes)
    {
        Vector3 min = planes[0].centerPos_, max = min;
        if (Physics.Raycast(min + Vector3.up * 5f, Vector3.down, 10f, 1 << 8))
        {
            return;
        }
        foreach (PassPlane p in planes)
        {
            min = new Vector3(Mathf.Min(min.x, p.centerPos_.x), Mathf.Min(min.y, p.centerPos_.y), Mathf.Min(min.z, p.centerPos_.z));
            max = new Vector3(Mathf.Max(max.x, p.centerPos_.x), max.y, Mathf.Max(max.z, p.centerPos_.z));
        }
        GameObject ground = new GameObject("ground");
        ground.layer = 8;
        ground.AddComponent<BoxCollider>().size = new Vector3(max.x - min.x + 200f, 1f, max.z - min.z + 200f);
        ground.transform.position = new Vector3((min.x + max.x) / 2f, min.y - 0.4f, (min.z + max.z) / 2f);
    }

    /// <summary>
    /// Puts a kart on the course for every filled slot of parameter_, behind gate 0 in the order
    /// of startPositions_, and starts the countdown.
    /// </summary>
    public void StartRace(GoCourse course)
    {
        goCourse_ = course;
        if (raceScene_ == null)
        {
            raceScene_ = Application.loadedLevelName;
        }
        result_ = null;
        endTime_ = -1f;
        gameInterface_.Clear();
        PassPlane start = course.passPlane_[0];
        Vector3 forward = start.normal_;
        Vector3 side = Vector3.Cross(Vector3.up, forward).normalized;
        for (int i = 0; i < goKart_.Length; i++)
        {
            goKart_[i] = null;
            KartParameter kart = i < (IsMultiplay ? MAX_MULTIKART : MAX_KART) && i < parameter_.kart_.Length ? parameter_.kart_[i] : null;
            if (kart == null)
            {
                course.sectionInfo_[i] = null; // an empty slot has no section info (no marker on the top map)
                continue;
            }
            int grid = parameter_.startPositions_.Contains(i) ? parameter_.startPositions_.IndexOf(i) : i;
            Vector3 pos = start.centerPos_ - forward * (3f + 4f * (grid / 2)) + side * ((grid % 2) * 4f - 2f) + Vector3.up * 0.5f;
            goKart_[i] = BuildKart(i, kart, pos, Quaternion.LookRotation(forward, Vector3.up));
        }
        if (IsMultiplay && !(RushNetworkManager.Inst.Stage is NetGameStage))
        {
            netStage_ = new NetGameStage(RushNetworkManager.Inst.Stage);
            RushNetworkManager.Inst.Stage = netStage_;
        }
        KartJobQueue.Instance.Clear();
        DriveStartTime = Time.time + READY_DELAY + START_LIGHTS;
        state_ = RaceState.READY;
        EventSystem.RaiseInGameUICreate();
        if (parameter_.gameType_ == GameType.PVE)
        {
            // A level has its pause menu, and its result screen waiting hidden for the finish.
            EventSystem.RaiseWindowCreate(UISTATE.PVE_PAUSE);
            UISTATE result = parameter_.IsFriendPve ? UISTATE.PVE_FRIEND_RESULT : UISTATE.PVE_RESULT;
            EventSystem.RaiseWindowCreate(result);
            EventSystem.RaiseWindowVisible(result, false);
            // the consumables bought for the race come into the HUD's item slots
            EventSystem.RaiseRefreshPVERandomItem();
        }
        EventSystem.RaiseGameReadyCount(READY_DELAY);
    }

    /// <summary>
    /// The kart object of a slot. The player drives through KartInput, a single race's AI through
    /// PveBotInput (both with KartWalker's driving model), a PVE level's bot after its DataBot with
    /// PveBotAutoNavi (a boss when it has health), a ghost runs its record (AIController), and a
    /// network racer follows the relay's packets.
    /// </summary>
    private GoKart BuildKart(int index, KartParameter param, Vector3 pos, Quaternion rot)
    {
        bool player = index == PLAYER_KART_IDX;
        bool net = !player && IsMultiplay;
        bool walker = player || !net && param.bot == null && param.type_ != PlayerType.GHOST;
        GoKart kart = net ? new GoNetKartBuilder().Build() : new GoPlayKartBuilder().Build();
        GameObject go = new GameObject("kart" + index);
        go.layer = player ? 13 : 14;
        go.transform.position = pos;
        go.transform.rotation = rot;
        go.AddComponent<Rigidbody>().useGravity = false;
        go.AddComponent<BoxCollider>().size = new Vector3(2f, 1f, 3f);
        GameObject body = new GameObject("body");
        body.transform.parent = go.transform;
        new GameObject("character").transform.parent = body.transform;
        kart.m_kart = go;
        GoPlayKart play = kart as GoPlayKart;
        if (play != null)
        {
            play.LoadSpec(param.body_);
        }
        KartBasicController ctrl;
        if (player)
        {
            ctrl = go.AddComponent<RigidbodyFPSWalker>();
            goPlayKart_ = play;
        }
        else if (net)
        {
            ctrl = go.AddComponent<NetController>();
        }
        else if (param.type_ == PlayerType.GHOST)
        {
            ctrl = go.AddComponent<AIController>();
        }
        else
        {
            ctrl = go.AddComponent<PveBotController>();
        }
        ctrl.Setup(index, param, kart);
        // the name tag's expression sprite (the top map and the result rows take its atlas), hidden as NameTag.Start hides it
        GameObject face = new GameObject("expression");
        face.transform.parent = body.transform;
        ctrl.ExpressionSprite = face.AddComponent<UISprite>();
        face.SetActive(false);
        if (walker)
        {
            go.AddComponent<KartWalker>().SetKart(ctrl);
            go.AddComponent<KartCollisionHandle>().SetKart(ctrl);
        }
        if (player)
        {
            go.AddComponent<KartInput>();
        }
        else if (ctrl is PveBotController)
        {
            if (walker)
            {
                go.AddComponent<PveBotSensorRay>();
                go.AddComponent<PveBotInput>();
            }
            else
            {
                go.AddComponent<PveBotAutoNavi>();
                if (PveManager.Instance.GetLevelType() != LevelType.Invalid)
                {
                    go.AddComponent<PveBotItemGet>();
                }
                go.AddComponent<PveBotDropGold>();
                if (param.bot.Health > 0)
                {
                    go.AddComponent<PveBotBossCtrl>();
                }
            }
            go.AddComponent<PveBotItemApply>();
        }
        return kart;
    }

    /// <summary>
    /// Called by the course when a kart crosses the finish of its last lap.
    /// </summary>
    public void OnGoalIn(int index)
    {
        EventSystem.RaiseGoalIn(index);
        if (endTime_ < 0f)
        {
            endTime_ = Time.time + END_COUNT;
            EventSystem.RaiseGameEndCount(index == PLAYER_KART_IDX ? 0f : END_COUNT);
        }
        if (index == PLAYER_KART_IDX)
        {
            if (netStage_ != null)
            {
                FightControlRequest report = new FightControlRequest();
                report.Packet = new RushGameControlPacket(RushGameControlPacket.Control.FINISH_REPORT, goCourse_.GetFinishTime(), (int)(GetPlayTime() * 1000f), index);
                ServerNodeMgr.Instance.SendTo(ServerNode.CONN, report);
            }
            FinishRace(goCourse_.GetRank(index) == 0 ? EventSystem.Result.WIN : EventSystem.Result.FINISH);
        }
    }

    /// <summary>
    /// Records the result and tells the level's trace and the screens: WIN for the first place,
    /// FINISH for a later one, LOSE when the time ran out or the player was knocked out.
    /// </summary>
    public void FinishRace(EventSystem.Result result)
    {
        if (state_ != RaceState.RACING)
        {
            return;
        }
        state_ = RaceState.END;
        result_ = goCourse_.GetRaceResult();
        float time = result == EventSystem.Result.LOSE ? GetPlayTime() : goCourse_.GetFinishTime();
        EventSystem.RaiseGameResultEffect(result);
        if (parameter_.gameType_ == GameType.PVE)
        {
            LevelTrace.RaiseEvent(this, time, goCourse_.GetMyRank(), result);
        }
        else if (parameter_.gameType_ == GameType.SINGLE || parameter_.gameType_ == GameType.MISSION || parameter_.gameType_ == GameType.RECORD_AI)
        {
            EventSystem.RaiseSingleGameEnd();
        }
        else if (netStage_ != null)
        {
            KartPacketRequest.RushGameEndRequest();
        }
        EventSystem.RaiseGameResult();
    }

    /// <summary>
    /// Leaves the race: the karts go, the clock stops.
    /// </summary>
    public void EndRace()
    {
        for (int i = 0; i < goKart_.Length; i++)
        {
            if (IsValidKart(i))
            {
                Destroy(goKart_[i].m_kart);
            }
            goKart_[i] = null;
        }
        goPlayKart_ = null;
        goCourse_ = null;
        if (netStage_ != null && RushNetworkManager.Inst.Stage == netStage_)
        {
            RushNetworkManager.Inst.Stage = netStage_.Previous;
        }
        netStage_ = null;
        raceScene_ = null;
        checkedScene_ = null;
        DriveStartTime = -1f;
        state_ = RaceState.NONE;
    }
}
