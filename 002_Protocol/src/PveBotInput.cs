/*
 * Drives a bot kart each frame. It holds the accelerator and fires the start boost near the drive
 * start time. It turns sensor targets into timed left, right or straight steering holds, ranked by
 * sensor priority. A hold lasts lastHoldKey seconds from lastPushKey, then ResetDirection
 * straightens the wheel for an abort phase before freeing the sensor slot. It also resets the kart
 * when it stays on one pass plane too long, and it reacts to magnet, kart-reset and end-count
 * events.
 */
using UnityEngine;
using Core;

public class PveBotInput : MonoBehaviour
{
    /// <summary>
    /// Last pass plane index seen; a change restarts the stuck timer in Update.
    /// </summary>
    int lastPlane = -1;
    public float timeHoldCur = 0;
    public float timeHoldKey = 0.2f;//按下按键的持续时间
    public float timeAbortKey = 0.5f;//取消按住按键的状态持续时间
    public float angleAbortKey = 45;//大于该角度时，解除按住按键的状态
    /// <summary>
    /// Cleared by OnEnd; while false, neither stuck check runs.
    /// </summary>
    bool needCheck = true;

    PveBotController ctrl;
    KartWalker kartWalker;

    float checkTime=0f;
    float checkSpeedTime=0f;
    public bool sensorEnabled = true;
    /// <summary>
    /// lastPushKey, lastHoldKey and lastAbortKey describe the current hold. The wheel set at
    /// lastPushKey lasts lastHoldKey seconds, then a straight phase of lastAbortKey seconds
    /// follows. lastSensorType keeps lower-priority sensors out until both phases end.
    /// </summary>
    float lastPushKey;//上次按下按键的时间点
    float lastHoldKey;
    float lastAbortKey;
    SensorType lastSensorType;

    /// <summary>
    /// A negative value means no sample is running, so SamplePlaneVelocity records a new start
    /// position.
    /// </summary>
    float sampleTimeDelta = -1f;
    float sampleTime      = 3f;
    Vector3 samplePosition;

    void Awake()
    {
        ctrl = GetComponent<PveBotController>();
        kartWalker = GetComponent<KartWalker>();
        this.lastPlane = -1;
        this.checkTime=0f;
        this.needCheck = true;
        this.lastPushKey = 0f;
        this.lastHoldKey = 0f;
        this.lastAbortKey = 0f;
        this.lastSensorType = SensorType.UNKOWN;

        Core.EventSystem.MagnetEvent += OnMagnet;
        Core.EventSystem.GameEndCountEvent+= OnEnd;
        Core.EventSystem.KartResetEvent += OnKartReset;
    }

    void OnDestroy() {
        Core.EventSystem.MagnetEvent -= OnMagnet;
        Core.EventSystem.GameEndCountEvent -= OnEnd;
        Core.EventSystem.KartResetEvent -= OnKartReset;
    }

    void OnKartReset(int kartid, Vector3 pos, Quaternion rot, bool isFlush, bool isResetVel) {
        if ( kartid == ctrl.kartIndex_ ) {
            // A reset that happens while drifting clears the Drifted flag and sets the walker's
            // drift request instead.
            if (kartWalker.goPlayKart_.Drifted) {
                kartWalker.drift = true;
                kartWalker.goPlayKart_.Drifted = false;
            }
        }
    }

    void OnMagnet(Transform target, int kartIndex)
    {
        if (ctrl.kartIndex_ == kartIndex)
        {
            bool on = target != null;
            kartWalker.SetMagnetTarget(target);
            // A non-null target starts a boost of 2000 with BoostNormal; a null target stops the
            // boost.
            if (on)
                kartWalker.goPlayKart_.setBoost(2000, BoostKind.BoostNormal);
            else
                kartWalker.goPlayKart_.stopBoost();
        }
    }

    void OnEnd(float time)
    {
        this.needCheck=false;
    }

    void Start()
    {
    }

    /// <summary>
    /// Straightens the wheel and claims the sensor slot for timeAbortKeyDuration seconds with no
    /// abort phase after it, so ResetDirection's zero-wheel branch frees the slot when that time
    /// passes.
    /// </summary>
    void AbortDirection(SensorType sensorType, float timeAbortKeyDuration)
    {
        this.kartWalker.SetSteerStraight();
        lastSensorType = sensorType;
        lastPushKey = Time.time;
        lastHoldKey = timeAbortKeyDuration;
        lastAbortKey = 0;
    }

    bool ControlDirection(SensorType sensorType, bool isLeft, float timeHoldKeyDuration, float timeAbortKeyDuration)
    {
        // Lower numbers win: a new sensor is taken only if its priority number is strictly less
        // than the held one, so a sensor from the same group cannot replace a running hold.
        if (GetSensorTypePriority(this.lastSensorType) <= GetSensorTypePriority(sensorType))
        {
            return false;
        }

        timeHoldCur = timeHoldKeyDuration;

        if (isLeft)
        {
            kartWalker.SetSteerLeft();
        }
        else
        {
            kartWalker.SetSteerRight();
        }
        lastSensorType = sensorType;
        lastPushKey = Time.time;
        lastHoldKey = timeHoldKeyDuration;
        // Example: TURN_L with Score 2 and timeHoldKey 0.2 steers left for 0.4 s, then
        // ResetDirection holds the wheel straight for timeAbortKey, 0.5 s, before the slot is
        // freed.
        lastAbortKey = timeAbortKeyDuration;

        return true;
    }

    /// <summary>
    /// Advances the hold state once per call. While steering, the hold ends on timeout or when the
    /// kart faces more than angleAbort degrees away from dirTrack. While straight, it frees the
    /// slot after the hold time passes.
    /// </summary>
    private void ResetDirection(Vector3 dirTrack, float angleAbort)
    {
        if (kartWalker.goPlayKart_.Wheel != 0.0f)
        {
            //按键状态超过持续时间或偏离目标朝向超过该角度则解除按键状态
            if (lastPushKey + lastHoldKey < Time.time || Vector3.Angle(dirTrack, transform.forward) > angleAbort)
            {
                //解除高优先级的按键状态
                this.kartWalker.SetSteerStraight();
                lastPushKey = Time.time;
                // The abort phase becomes the new hold, so the straight wheel and the sensor claim
                // stay for lastAbortKey seconds.
                lastHoldKey = lastAbortKey;
                lastAbortKey = 0.0f;
            }
        }
        else
        {
            if (lastPushKey+lastHoldKey < Time.time )
            {
                // UNKOWN maps to priority 10000, so any sensor can take over again.
                this.lastSensorType = SensorType.UNKOWN;
                lastPushKey = Time.time;
                lastHoldKey = 0.0f;
                lastAbortKey = 0.0f;
            }
        }
    }


    /// <summary>
    /// Checks run in a fixed order and each returns after acting: walls, then bridges, then drift
    /// exit, then a speed gate, then the remaining types.
    /// </summary>
    private void HandleSensorTarget()
    {
        GoCourse goCourse = KartManager.Instance.goCourse_;
        int     planeIndex = goCourse.GetLatestPassingPlane(ctrl.kartIndex_);
        PassPlane     nextpPlane = goCourse.GetNextXPassPlane(planeIndex, 0);
        if (nextpPlane == null){
            return ;
        }
        
        float speedControlRatio = ctrl.GetSpeedControlRatio();
        // Runs before the sensor is read, so expired holds are released even when no valid target
        // exists; the track direction used is the next pass plane's normal.
        ResetDirection(nextpPlane.normal_, angleAbortKey);

        SensorTarget sensorTarget = ctrl.SensorTarget();
        if (sensorTarget.IsValid == false)
        {
            return;
        }

        if (sensorTarget.Type == SensorType.WALL_L || sensorTarget.Type == SensorType.WALL_R)
        {
            // Wall holds scale with the speed ratio and have no abort phase.
            ControlDirection(sensorTarget.Type, sensorTarget.Type == SensorType.WALL_L, timeHoldKey * speedControlRatio, 0.0f);
            return;
        }

        //桥
        if ((sensorTarget.Type == SensorType.BRIDGE_L || sensorTarget.Type == SensorType.BRIDGE_R))
        {
            ControlDirection(sensorTarget.Type, sensorTarget.Type == SensorType.BRIDGE_L, timeHoldKey, 0.0f);
            return;
        }
        else if (sensorTarget.Type == SensorType.BRIDGE_C)
        {
            AbortDirection(sensorTarget.Type, timeAbortKey);
            return;
        }

        if (sensorTarget.Type == SensorType.DRIFT_OUT)
        {
            if (kartWalker.goPlayKart_.Drifted)                
            {
                kartWalker.drift = true;
                AbortDirection(SensorType.DRIFT_OUT, 0.0f);
            }
            return;
        }

        // Below a real speed of about 66.7 (0.6 × 66.7 = 40), drift entry, boosters, turns,
        // shortcuts and object targets are all ignored.
        if (kartWalker.goPlayKart_.GetKartRealSpeed() * 0.6f < 40) 
        {  
            return ;
        }
            

        switch (sensorTarget.Type)
        {
            case SensorType.DRIFT_IN:
                //漂移入口时有双重判断
                if (kartWalker.goPlayKart_.Drifted == false && kartWalker.canDrift)
                {
                    kartWalker.drift = true;
                    // A straight hold of 5 × timeAbortKey, 2.5 s by default, keeps lower-priority
                    // sensors from steering during drift entry.
                    AbortDirection(SensorType.DRIFT_IN, timeAbortKey * 5);
                }
                break;
            case SensorType.BOOSTER_L:
            case SensorType.BOOSTER_R:
                // The hold grows with the sensor score and the speed ratio; Score 1.5, timeHoldKey
                // 0.2 and ratio 1 give 0.3 s.
                ControlDirection(sensorTarget.Type, sensorTarget.Type == SensorType.BOOSTER_L, sensorTarget.Score * timeHoldKey * speedControlRatio, 0.0f);
                break;
            case SensorType.TURN_L:
            case SensorType.TURN_R:
                ControlDirection(sensorTarget.Type, sensorTarget.Type == SensorType.TURN_L, sensorTarget.Score * timeHoldKey, timeAbortKey);
                break;
            case SensorType.SHORTCUT_L:
            case SensorType.SHORTCUT_R:
                ControlDirection(sensorTarget.Type, sensorTarget.Type == SensorType.SHORTCUT_L, timeHoldKey, 0.0f);
                break;
            default://忽略方向选择阶段以下判断
                if (sensorTarget.Trans == null)
                {
                    return ;
                }
                Vector3 vecDirToTarget = sensorTarget.Trans.position - transform.position;
                float faceTarget = Vector3.Angle(vecDirToTarget, transform.forward);
                switch (sensorTarget.Type)
                {
                    case SensorType.WATER_BOMB:
                    case SensorType.TIMER_BOMB:
                    case SensorType.POISON_BOMB:
                    case SensorType.BANANA:
                        if (faceTarget < 15.0f)
                        {
                            // In Unity's left-handed axes the cross/dot sign is positive when the
                            // target lies to the right. A hazard within 15° ahead is therefore
                            // avoided by steering left if it is on the right, and right if it is
                            // on the left.
                            ControlDirection(sensorTarget.Type, Vector3.Dot(Vector3.Cross(transform.forward, vecDirToTarget), transform.up) > 0.0f, timeHoldKey * speedControlRatio, timeAbortKey);
                        }
                        break;
                    case SensorType.TRAFFIC_LIGHT:
                    case SensorType.TELEPORT:
                    case SensorType.ITEM_BOX:
                    case SensorType.ACCEL:
                        // Pickups are steered toward: a negative sign means the target is on the
                        // left, so the kart steers left. The weight is angle/15 clamped to 0.5–2;
                        // 45° gives 3, clamped to 2, so 0.4 s at ratio 1.
                        float weight = faceTarget / 15;
                        weight = Mathf.Clamp(weight, 0.5f, 2.0f);
                        ControlDirection(sensorTarget.Type, Vector3.Dot(Vector3.Cross(transform.forward, vecDirToTarget), transform.up) < 0.0f, timeHoldKey * weight * speedControlRatio, timeAbortKey);
                        break;
                    case SensorType.ROLE_USER:
                    case SensorType.ROLE_BOT:
                        if (faceTarget < 10.0f)
                        {
                            // Other karts within 10° ahead are avoided like hazards, with a hold
                            // that is not scaled.
                            ControlDirection(sensorTarget.Type, Vector3.Dot(Vector3.Cross(transform.forward, vecDirToTarget), transform.up) > 0.0f, timeHoldKey, timeAbortKey);
                        }
                        break;
                    default:
                        break;
                }
                break;
        }
    }


    void Update()
    {

        GoCourse goCourse = KartManager.Instance.goCourse_;
        // Once this kart has reached the goal, no input is issued at all.
        if (goCourse.IsKartGoalIn(ctrl.kartIndex_))
        {//判赛后车辆控制消息错误
            return;
        }
        this.kartWalker.SetAccelerate(true);
        //开赛加速
        float playStartTime = KartManager.Instance.DriveStartTime;
        // The start boost fires only in a 0.2 s window centred on DriveStartTime; a negative start
        // time skips it.
        if (playStartTime >= 0 &&
            MathHelper.IsBetweenII(Time.time, playStartTime - 0.1f, playStartTime + 0.1f))
        {
            kartWalker.GameStartBoost();
        }

        if (this.sensorEnabled)
            HandleSensorTarget();

        if ( ctrl.IsGameReady )
            SamplePlaneVelocity();

        // Stuck checks begin only after the drive start time has passed.
        if (playStartTime > 0 && Time.time > playStartTime)
        {
            // Passing a new plane restarts the 10 s stuck timer; staying on the same plane lets
            // CheckReset accumulate it.
            if (lastPlane != goCourse.sectionInfo_[ctrl.kartIndex_].latestPassingPlane_)
            {
                lastPlane = goCourse.sectionInfo_[ctrl.kartIndex_].latestPassingPlane_;
                checkTime = 0f;
            }
            else
            {
                if (this.needCheck)
                    CheckReset();
            }

            // Speed above 5 clears the low-speed timer; otherwise CheckTimeReset compares it
            // against 3 s.
            if (kartWalker.goPlayKart_.GetKartRealSpeed() > 5) 
            {
                checkSpeedTime = 0f;
            }
            else
            {
                if (this.needCheck)
                    CheckTimeReset();
            }
        }
    }

    private void CheckReset()
    {
        // Time accumulates only while the kart is valid, so the 3 s invalid window after a reset
        // does not count.
        if (kartWalker.goPlayKart_.Valid)
        {
            checkTime += Time.deltaTime;
            if (checkTime >= 10f)
            {
                checkTime = 0f;
                KartManager.Instance.goCourse_.ResetKart(ctrl.kartIndex_);
                kartWalker.goPlayKart_.Valid = false;
                // Invoke calls ReValid by name after 3 s, so renaming that method would stop the
                // kart from becoming valid again.
                this.Invoke("ReValid", 3f);
            }
        }

    }

    private void CheckTimeReset()
    {
        if (kartWalker.goPlayKart_.Valid)
        {
            if (checkSpeedTime >= 3f)
            {
                checkSpeedTime = 0f;
                KartManager.Instance.goCourse_.ResetKart(ctrl.kartIndex_);
                kartWalker.goPlayKart_.Valid = false;
                this.Invoke("ReValid", 3f);
            }
        }
    }
    void ReValid()
    {
        kartWalker.goPlayKart_.Valid = true;
    }

    int GetSensorTypePriority(SensorType sensorType) {
        // Integer division groups enum values in tens, so values 20 to 29 all map to 2; UNKOWN
        // gets 10000 so it never blocks a new sensor.
        return sensorType == SensorType.UNKOWN ? 10000 : (int)sensorType/10;
    }

    /// <summary>
    /// Every sampleTime seconds (3 s), compares only the height of the position against the sample
    /// start, since x and z are zeroed on both points. A vertical change above 200 asks the
    /// controller to reset its navigation position with DENT and 5.
    /// </summary>
    void SamplePlaneVelocity() {
        if ( sampleTimeDelta < 0 ) {
            samplePosition = transform.position;
            sampleTimeDelta = 0;
        }

        if ( sampleTimeDelta < sampleTime ) {
            sampleTimeDelta += Time.deltaTime;
            return;
        }

        Vector3 posPlane;
        posPlane = transform.position; posPlane.z = posPlane.x = 0;
        samplePosition.z = samplePosition.x = 0;
        var    dist = Vector3.Distance(samplePosition, posPlane);

        if ( dist > 200 ) {
            ctrl.ResetNaviPosition(PassPlaneType.DENT, 5);
        }

        // Resetting to -1 makes the next call take a fresh start position.
        sampleTimeDelta = -1;
        samplePosition  = transform.position;
    }

}
