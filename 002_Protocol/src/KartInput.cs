/*
 * Turns the player's input into kart commands every frame. Update reads the InputController
 * singleton and drives the KartWalker's accelerate, brake, steer and drift. It also grants start
 * boosts near the drive start time, spends the first item slot, and raises drift-sign and
 * wrong-way events. Drift availability runs in a loop: the drift test reads KartManager.CanDrift,
 * which the end of Update copies from the walker, so that value is one frame old. A magnet event
 * subscription, opened in Awake and closed in OnDestroy, starts or stops a boost for this kart.
 */
using UnityEngine;

public class KartInput : MonoBehaviourEx
{
    /// <summary>
    /// Pairs a kart index with a key code.
    /// </summary>
    public struct ResetElem
    {
        public KeyCode keyCode_;
        public int kartIndex_;

        public ResetElem(int idx, KeyCode keyCode)
        {
            kartIndex_ = idx;
            keyCode_ = keyCode;
        }
    }

	/// <summary>
	/// Start boost lengths passed to setBoost, in the same thousandths the boost zone uses (0.6 s
	/// becomes 600).
	/// </summary>
	private const int NORMAL_START_BOOST = 1000;
	private const int ITEM_START_BOOST = 2000;

	private RigidbodyFPSWalker walker;
	private KartWalker kartWalker;
	private GoPlayKart goPlayKart_;
    bool isMagnet = false;

    /// <summary>
    /// Time left before straight steering hands the kart back to the director; each turn input sets
    /// it to 0.25.
    /// </summary>
    float delay = 0.0f;

    int gravityFactor = 1; // some models shake in the opposite direction.

	void  Awake (){
		walker = GetComponent<RigidbodyFPSWalker>();
		kartWalker = GetComponent<KartWalker>();
		kartWalker.SetPlayerOverride();
        Core.EventSystem.MagnetEvent += new Core.EventSystem.MagnetHandle(OnMagnet);
		goPlayKart_ = walker.goPlayKart_;
	}

	/// <summary>
	/// Retries in Start in case the walker had not yet set goPlayKart_ when Awake ran.
	/// </summary>
	void  Start (){
        if (goPlayKart_ == null)
        {
            goPlayKart_ = walker.goPlayKart_;
        }
	}

    /// <summary>
    /// Gives a counter-steer during a manual drift that fades out as 1 - 2*driftTime, floored at 0,
    /// and is negative for a left drift. driftTime 0.25 gives ±0.5, and the value reaches 0 at 0.5.
    /// Auto drift and no drift give 0.
    /// </summary>
    private float GetDriftSteer()
    {
        float driftSteer = 0.0f;
        if (!goPlayKart_.Drifted || goPlayKart_.AutoDrift)
        {
            return driftSteer;
        }

        if (kartWalker.driftleft)
        {
            return -Mathf.Max(0.0f, (1.0f - goPlayKart_.driftTime * 2.0f));
        }
        else
        {
            return Mathf.Max(0.0f, (1.0f - goPlayKart_.driftTime * 2.0f));
        }
    }

    void OnDestroy()
    {
        // Removing a new delegate with the same target and method unsubscribes the one added in
        // Awake.
        Core.EventSystem.MagnetEvent -= new Core.EventSystem.MagnetHandle(OnMagnet);
    }

	void  OnMagnet ( Transform target ,   int kartIndex  ){
        // Only events for this kart matter; a null target ends the magnet and stops the boost.
        if (kartIndex == walker.kartIndex_)
        {
            isMagnet = target != null;
            kartWalker.SetMagnetTarget(target);
            if (isMagnet)
            {
                goPlayKart_.setBoost(ITEM_START_BOOST, BoostKind.BoostNormal);
            }
            else
            {
                goPlayKart_.stopBoost();
            }
        }
	}

    /// <summary>
    /// With no direction held, only the drift counter-steer is applied. Once delay runs out, the
    /// steer memory is cleared and director override turns on unless the latest pass plane is a
    /// branch; this repeats on every straight frame.
    /// </summary>
    void  SetSteerStright(float driftSteer ){
            kartWalker.SetSteer(driftSteer);

                delay -= Time.deltaTime;
                if (delay <= 0)
                {
                    kartWalker.lastSteerDirection = 0.0f;

                    KartWalker.DirectorOverride = true;
                    int curPassPlane = KartManager.Instance.goCourse_.GetLatestPassingPlane(KartManager.PLAYER_KART_IDX);
                    KartWalker.DirectorOverride = !KartManager.Instance.goCourse_.passPlaneSequence_.IsBranch(curPassPlane);
                }
	}

	/// <summary>
	/// Applies full lock plus half the drift counter-steer, so left with drift steer -0.5 passes
	/// -1.25. Any turn input disables director override and restarts the 0.25 delay.
	/// </summary>
	void  SetSteerTurn ( float driftSteer , bool isLeft ){
		if (isLeft){
            kartWalker.lastSteerDirection = -1.0f;
            kartWalker.SetSteer(-1.0f + (driftSteer * 0.5f));
		}
		else{
            kartWalker.lastSteerDirection = 1.0f;
            kartWalker.SetSteer(1.0f + (driftSteer * 0.5f));
		}
		KartWalker.DirectorOverride = false;
        delay = 0.25f; 
	}

	void  Update (){
        InputController.Instance.InputUpdate();

        // LandscapeLeft gives 1 and any other orientation gives -1, which mirrors tilt steering.
        gravityFactor = (Input.deviceOrientation == DeviceOrientation.LandscapeLeft) ? 1 : -1;
		
        // While the walker plays an animation, input is ignored and the kart's accel, brake, drift
        // and wheel are cleared.
        if( !walker.GetAnimPlaying() )
        {
            kartWalker.SetAccelerate(InputController.Instance.Accel);
            kartWalker.SetBrake(InputController.Instance.Break);

            float driftSteer = GetDriftSteer();

            if (InputController.Instance.AnalogSteer == true)
            {
                // Tilt direction plus drift steer, clamped to -1..1, so 0.8 + 0.5 becomes 1.
                float nSteer = InputController.Instance.GetDirection() * gravityFactor + driftSteer;
                kartWalker.SetSteer(Mathf.Max(-1.0f, Mathf.Min(1.0f, nSteer)));
            }
            else
            {
                float bLeft = InputController.Instance.Left;
                float bRight = InputController.Instance.Right;

				if (bLeft==0&&bRight==0)
				{
					SetSteerStright(driftSteer);
				}
				else
				{
					// When both directions read the same nonzero value, the kart turns right.
					SetSteerTurn(driftSteer, bLeft > bRight);
				}
            }

            if (InputController.Instance.Drift == true && KartManager.Instance.CanDrift)
            {
                // A squared speed above 36 means a real speed above 6. The drift input is consumed
                // only then, so a press at lower speed stays pending until the kart is fast
                // enough.
                if (goPlayKart_.m_KartRealVelocity.sqrMagnitude > 36.0f)
                {
                    kartWalker.drift = true;
                    InputController.Instance.Drift = false;
                    LevelTrace.RaiseEvent(this, LevelTraceType.UseDriftOnce);
                }
            }

            float startTime = KartManager.Instance.DriveStartTime;
            // A negative start time skips the check; otherwise the window is 0.1 s on either side
            // of the start time.
            if (startTime >= 0.0f
                    && MathHelper.IsBetweenII(Time.time, startTime - 0.1f, startTime + 0.1f))
            {
                if (KartOptions.Instance.m_StartItemState.iBoosterStartId > 0
                        && KartManager.Instance.parameter_.gameType_ == GameType.SPEED_CHAMPION)
                {
                    KartManager.Instance.gameInterface_.AddItemSlotItem((int)GameItem.BOOSTER);
                    KartOptions.Instance.m_StartItemState.iBoosterStartId = -1;
                }
                // Accelerating inside the window gives a start boost of 2000 with the start-time
                // item, or 1000 without it, adjusted by skills and rounded up.
                if (goPlayKart_.IsAccel() == true)
                {
                    if (KartOptions.Instance.m_StartItemState.iBoostTimeId > 0
                            && KartManager.Instance.parameter_.gameType_ == GameType.SPEED_CHAMPION)
                    {
                        float boosTime = (float)ITEM_START_BOOST;
                        float restBoostTime = 0.0f;
                        walker.SkillEnhanceStartBoost(ref boosTime, ref restBoostTime);
                        goPlayKart_.setBoost(Mathf.CeilToInt(boosTime), BoostKind.BoostWhenStart);
                    }
                    else
                    {
                        float boosTime = (float)NORMAL_START_BOOST;
                        float restBoostTime = 0.0f;
                        walker.SkillEnhanceStartBoost(ref boosTime, ref restBoostTime);
                        goPlayKart_.setBoost(Mathf.CeilToInt(boosTime), BoostKind.BoostWhenStart);
                    }
                }
            }
        }
        else
        {
            goPlayKart_.setAccel(false);
            goPlayKart_.setBrake(false);
            goPlayKart_.setDrift(false);
            goPlayKart_.Wheel = 0.0f;
        }


        // Items are used only before this kart crosses the goal, and the button press is consumed
        // even when the item is kept.
        if (InputController.Instance.ItemSlot == true && !KartManager.Instance.goCourse_.IsKartGoalIn(KartManager.PLAYER_KART_IDX))
        {
            InputController.Instance.ItemSlot = false;
            GameItem item = (GameItem)KartManager.Instance.gameInterface_.GetFirstItemSlot();
            switch (item)
            {
                case GameItem.NONE:
                    break;
                case GameItem.BOOSTER:
                    // The booster is kept unless the kart is accelerating with no real or zone
                    // boost running.
                    if (!goPlayKart_.isRealBoost() && !goPlayKart_.isZoneBoost() && goPlayKart_.IsAccel())
                    {
                        KartManager.Instance.gameInterface_.UseItemSlotItem();
                        goPlayKart_.setBoost(goPlayKart_.GetNormalBoosterTime(), BoostKind.BoostNormal);
                    }
                    break;
                case GameItem.GUARD:
                    if (!walker.GetGuardActivated())
                    {
                        KartManager.Instance.gameInterface_.UseItemSlotItem();
                        walker.UseItem(item);
                    }
                    break;
                // The siren also grants a 4000 boost and cannot be used again while one is active.
                case GameItem.SIREN:
                    if (KartManager.Instance.goKart_[walker.kartIndex_].bSiren == false)
                    {
                        goPlayKart_.setBoost(4000, BoostKind.BoostNormal);
                        KartManager.Instance.gameInterface_.UseItemSlotItem();
                        walker.UseItem(item);
                    }
                    break;
                // EMP is always spent, but UseItem is called only when bUFO is set.
                case GameItem.EMP:
                    KartManager.Instance.gameInterface_.UseItemSlotItem();
                    if (KartManager.Instance.goKart_[walker.kartIndex_].bUFO)
                    {
                        walker.UseItem(item);
                    }
                    break;
                default:
                    KartManager.Instance.gameInterface_.UseItemSlotItem();
                    walker.UseItem(item);
                    break;
            }
            InputController.Instance.ItemSlot = false;
        }


        // The drift sign shows only when the kart is not drifting, is faster than 23, is not
        // Forcing and the walker allows a drift.
        if (goPlayKart_.Drifted)
        {
            Core.EventSystem.RaiseDriftSign(false);
        }
        else if (goPlayKart_.m_KartRealVelocity.magnitude > 23 && !goPlayKart_.Forcing)
        {
            Core.EventSystem.RaiseDriftSign(kartWalker.canDrift);
        }
        else
        {
            Core.EventSystem.RaiseDriftSign(false);
        }

        KartManager.Instance.DriftLeft = kartWalker.isDriftLeft;
        KartManager.Instance.CanDrift = kartWalker.canDrift;
        KartManager.Instance.CanNextDrift = kartWalker.canNextDrift;

        // The kart counts as going the wrong way when its heading is more than 120 degrees from
        // the expected next forward.
        Core.EventSystem.RaiseWrongWayEvent(Vector3.Angle(kartWalker.GetNextForward(), transform.forward) > 120.0f);
	}
}
