/*
 * Keeps a kart out of walls and on the ground by firing raycasts from its box collider whenever it
 * touches a trigger. Awake copies a child box collider onto the kart's own object, and LateUpdate
 * keeps that copy aligned, so the trigger callbacks reach this component. OnTriggerEnter handles
 * boost zones, bounce boxes and AI section markers. Both it and OnTriggerStay then call
 * UpdateTriggerPosition, which snaps the kart onto ground it sinks into and fires four
 * HandleCollision rays that push it off steep surfaces and rewrite the velocity in the shared
 * GoPlayKart state. SetKart must run before Start, or the component removes itself.
 */
using UnityEngine;
using System;

public class KartCollisionHandle : MonoBehaviour 
{
	private KartWalker walker;
    private KartBasicController controller;
    /// <summary>
    /// Kart physics state shared with the controller; HandleCollision and UpdateTriggerPosition
    /// read and overwrite its velocity, crash and drift fields directly.
    /// </summary>
    GoPlayKart goPlayKart_;
    /// <summary>
    /// The trigger added to this object and the child box it copies; both stay null when no child
    /// box exists, and UpdateCollider then does nothing.
    /// </summary>
    private BoxCollider thisBoxCollider_, childBoxCollider_;
    public static int cnt1;
    /// <summary>
    /// A crash whose speed into the surface is at or above this value resets the drift gauge.
    /// </summary>
    float SMALL_CRASH_VELOCITY = 15.0f;
    float BIG_CRASH_VELOCITY = 30.0f;

    /// <summary>
    /// Each constant is a single-bit mask for one layer number and is compared with 1 &lt;&lt;
    /// gameObject.layer, so a layer matches only by exact equality.
    /// </summary>
    private const int WARNER_LAYER = 1 << 8;
    private const int BOOST_LAYER = 1 << 13;
    private const int ITEM_LAYER = 1 << 14;
    private const int AI_CONTROL_LAYER = 1 << 16;
    private const int BOUNCE_LAYER = 1 << 23;
    private const int BOOST_ZONE_LAYER = 1 << 28;
    private const int ITEM_BOX_LAYER = 1 << 30;
    /// <summary>
    /// The raycasts in this class hit only warner and bounce layers and pass through every other
    /// layer.
    /// </summary>
    private const int WALKABLE_MASK = WARNER_LAYER | BOUNCE_LAYER;

	void  Awake (){
		walker = GetComponent<KartWalker>();
        // GetComponentInChildren also searches this object itself and runs before the new collider
        // is added, so the copy is built from whichever box it finds first.
        BoxCollider childBoxCollider = gameObject.GetComponentInChildren(typeof(BoxCollider)) as BoxCollider;

        if (childBoxCollider != null)
        {
            // Both boxes are triggers, so they raise OnTriggerEnter/Stay rather than physical
            // contacts; the copy sits on this object, beside this component's trigger handlers.
            childBoxCollider.isTrigger = true;
            BoxCollider thisBoxCollider = gameObject.AddComponent(typeof(BoxCollider)) as BoxCollider;
            thisBoxCollider.center = childBoxCollider.center;
            thisBoxCollider.size = childBoxCollider.size;
            thisBoxCollider.isTrigger = true;

            thisBoxCollider_ = thisBoxCollider;
            childBoxCollider_ = childBoxCollider;
        }
	}

	/// <summary>
	/// Casts one ray along localRayDirection. When it hits a warner or bounce surface closer than
	/// rayLength whose normal has y below gndLimit (a wall rather than ground), it pushes the kart
	/// out, sends its velocity along the wall and turns the kart to face along it; crash damping
	/// follows if handleCrash is set. Returns true only in that wall case; a miss or a ground-like
	/// hit returns false.
	/// </summary>
	bool  HandleCollision ( Vector3 localRayDirection ,   Vector3 rayOrigin ,   float rayLength ,   bool handleCrash ,   float gndLimit){
		RaycastHit hit;

        if (Physics.Raycast(rayOrigin, localRayDirection, out hit, rayLength, WALKABLE_MASK))
        {
			var relativePosition = hit.point;
			var surface = hit.normal;
            // Turns the layer number into its bit so it can be compared with the mask constants.
            int hitLayer = 1 << hit.collider.gameObject.layer;
			
            // Bounce obstacles are told about the hit before the wall test, so they are notified
            // even when the surface counts as ground.
            if (hitLayer == BOUNCE_LAYER)
            { 
                LevelTrace.RaiseEvent(this, LevelTraceType.CollideOnce);
                ElephantCollider ec = hit.collider.GetComponent<ElephantCollider>();
                if (ec != null)
                {
                    ec.OnHurt(controller);
                }
            }
			// A hit at exactly rayLength, or one with a ground-like normal, leaves the kart alone.
			if (hit.distance <rayLength  && surface.y < gndLimit){

                // Horizontal tangent of the wall relative to the kart's target up; used at the end
                // to turn the kart along the wall.
                Vector3 side = Vector3.Cross(surface, walker._targetUpVector);
                side.Normalize();
				// Make the dot product direction independent
				var dot = Vector3.Dot(surface ,   localRayDirection);
				// After the flip, surface points back toward the ray origin, the side the kart is
				// on.
				if (dot>0){
					surface=-surface;
				}

				// Apply an adjustment proportional to the error distance to push us out of the surface
				var dotAbs = Mathf.Abs(dot);
                if (hitLayer != ITEM_LAYER)
                {
                    // hit.distance - rayLength is negative, so the kart moves away from the wall
                    // by the overlap, scaled by how squarely the ray met it: for a ray of 2
                    // hitting at 1.5 with |dot| 0.8, the kart moves 0.4.
                    var adjust = -surface * (hit.distance - rayLength) * dotAbs;
                    transform.position += adjust;

                    // Speed before the hit, reused below to rebuild velocity along the track
                    // direction.
                    float prevAccel = goPlayKart_.m_KartWLVel.magnitude;
                    // Velocity is replaced by a fixed bounce of 10 away from the wall; part of the
                    // forward speed is added back further down.
                    goPlayKart_.m_KartWLVel = surface * 10.0f;
                    walker.crash = true;
                    goPlayKart_.isCrash_ = true;
                    walker.startTime = Time.realtimeSinceStartup;
                    // A kart facing within 20 degrees of straight into the wall is flagged for
                    // reset.
                    if (Vector3.Angle(walker.nextForward, -surface) < 20.0f)
                    {
                        goPlayKart_.NeedReset = true;
                    }

                    // The roll animation plays only when the expected forward differs from the
                    // kart's heading by more than 60 degrees (dot below 0.5) and the speed before
                    // impact was above 20; any drift ends with the out animation for its side.
                    if (Vector3.Dot(walker.nextForward, transform.forward) < 0.5f && prevAccel > 20.0f)
                    {
                        controller.SetKartBodyAnimation(KartBodyAnimation.ROLLING);

                        if (goPlayKart_.Drifted)
                        {
                            goPlayKart_.Drifted = false;
                            if (goPlayKart_.KartBodyAnim == KartBodyAnimation.DRIFT_RIGHT_IN)
                            {
                                controller.SetKartBodyAnimation(KartBodyAnimation.DRIFT_RIGHT_OUT, true);
                            }
                            else
                            {
                                controller.SetKartBodyAnimation(KartBodyAnimation.DRIFT_LEFT_OUT, true);
                            }
                        }
                    }

                    // Share of the pre-impact speed kept along nextForward: 80%, or all of it with
                    // the IGNORE_COLLIDE skill. At speed 25 this adds 20 (or 25) to the bounce of
                    // 10.
                    float per = 0.8f;
                    if (controller.FindSkill(SkillType.IGNORE_COLLIDE) != null)
                    {
                        per = 1.0f;
                    }

                    goPlayKart_.m_KartWLVel += walker.nextForward * prevAccel * per;

                    // 회전값 보정.
                    int latestPlane = KartManager.Instance.goCourse_.GetLatestPassingPlane(controller.kartIndex_);
                    // A negative or out-of-range plane index skips the direction correction.
                    if (latestPlane >= 0 && latestPlane < KartManager.Instance.goCourse_.passPlane_.Length)
                    {
                        PassPlane plane = KartManager.Instance.goCourse_.passPlane_[latestPlane];
                        // side is flipped to point toward the next pass plane, so the kart ends up
                        // looking along the wall in the direction of travel.
                        if (plane != null && Vector3.Dot(plane.toNextPlane_, side) < 0.0f)
                        {
                            side = -side;
                        }
                    }
                    transform.localRotation = Quaternion.LookRotation(side, walker._targetUpVector);
                }

                // Handle crash.
                if (handleCrash == true)
                {
                    if (!goPlayKart_.isCrash_)
                    {
                        // Damping applies only when the previous velocity moved into the surface,
                        // which gives a negative dot with the outward normal.
                        float velo = Vector3.Dot(surface, walker.prevState_.velocity_);
                        if (velo < 0.0f)
                        {
                            float UpCrasgVelo = Mathf.Abs(velo);
                            float vel = Mathf.Abs(walker.prevState_.velocity_.magnitude);
 
                            goPlayKart_.SetCrash(UpCrasgVelo);

                            // This tests the layer of the kart's own collider, not the layer of
                            // the surface it hit.
                            if ((1 << this.collider.gameObject.layer) == BOUNCE_LAYER)
                            {
                                if (UpCrasgVelo >= SMALL_CRASH_VELOCITY)
                                {
                                    goPlayKart_.ResetDriftGauge();
                                }   
                            }
                            {
                                // This bare block always runs, so any crash clears the stored
                                // steer angle.
                                goPlayKart_.m_ctrl.oldSteerAngle = 0.0f;
                            }

                            float weight = 1.618f; // 1.618 is the fibonacci coefficient.. lol

                            Vector3 movingPlatformVelocity = Vector3.zero;
                            // If the hit object has a parent kart, its velocity is read from
                            // there: first the kart velocity of a player walker, then the
                            // rigidbody velocity of an AI or network kart. Otherwise it stays
                            // zero.
                            if (hit.collider.gameObject.transform.parent != null)
                            {
                                RigidbodyFPSWalker otherWalker = hit.collider.gameObject.transform.parent.GetComponent(typeof(RigidbodyFPSWalker)) as RigidbodyFPSWalker;
                                if (otherWalker != null)
                                {
                                    movingPlatformVelocity = otherWalker.goPlayKart_.m_KartWLVel;
                                }
                                else
                                {
                                    AIController otherAI = hit.collider.gameObject.transform.parent.GetComponent(typeof(AIController)) as AIController;
                                    if (otherAI != null)
                                    {
                                        movingPlatformVelocity = otherAI.rigidbody.velocity;
                                    }
                                    else
                                    {
                                        NetController otherNet = hit.collider.gameObject.transform.parent.GetComponent(typeof(NetController)) as NetController;
                                        if (otherNet != null)
                                        {
                                            movingPlatformVelocity = otherNet.rigidbody.velocity;
                                        }
                                    }
                                }
                            }


                            // Velocity relative to the other kart, with the other kart's velocity
                            // weighted by 1.618. Its component along surface becomes normVec, and
                            // shareOfPM is this kart's own velocity minus that normal part.
                            Vector3 platformMovingVector = (goPlayKart_.m_KartWLVel - movingPlatformVelocity * weight);

                            Vector3 normVec = surface * Vector3.Dot(platformMovingVector, surface);
                            Vector3 shareOfPM = goPlayKart_.m_KartWLVel - normVec;

                            // This branch is reached when the normal was flipped above, because a
                            // hit with y below -gndLimit becomes ground-like after the flip. The
                            // normal part is reversed and scaled by up to 0.7, depending on how
                            // squarely the front faces it: normVec 10 with |front·surface| 0.5
                            // becomes -3.5.
                            if (surface.y > gndLimit)
                            {
                                float attRate = Mathf.Abs(Vector3.Dot(goPlayKart_.m_first.front, surface)) * 0.7f;
                                goPlayKart_.m_KartWLVel = normVec * (-attRate) + shareOfPM;
                                goPlayKart_.m_cState.shockVel = normVec.magnitude;
                            }
                            else
                            {
                                // A wall crash cancels the pending boost trigger and zeroes drift
                                // gauge progress.
                                goPlayKart_.m_adBoost.validTrigger = false;
                                goPlayKart_.m_driftGauge.progressOn = false;
                                goPlayKart_.m_driftGauge.progressTime = 0.0f;
                                goPlayKart_.m_driftGauge.progress = 0.0f;

                                float shareLength = shareOfPM.magnitude;
                                // A zero tangential velocity gives a zero shareDir instead of
                                // normalizing a zero vector.
                                Vector3 shareDir = shareLength <= 0.0f ? Vector3.zero : shareOfPM.normalized;
                                Vector3 addVelo = Vector3.zero;

                                // Pushes back at 1.5 times the normal part and brakes the slide by
                                // the smaller of 1.5 times that part and 60% of the slide: a
                                // normal part of 4 and a slide of 20 give min(6, 12) = 6.
                                addVelo = normVec * -1.5f;
                                addVelo -= shareDir * Mathf.Min(normVec.magnitude * 1.5f, shareLength * 0.6f);


                                // The steering assist runs only outside slip mode and with ground
                                // contact. The wall must lie mostly ahead or behind
                                // (|surface·forward| > 0.5), the throttle must be fully on, and
                                // steer must be exactly +1 or -1. wheelFlip reverses turnDirection
                                // but not turnDirectionAj.
                                if (!goPlayKart_.m_drift.slipMode)
                                {
                                    if (goPlayKart_.m_Contact)
                                    {
                                        bool turning = false;
                                        float turnDirection = 0.0f;
                                        float turnDirectionAj = 0.0f;

                                        if (Mathf.Abs(Vector3.Dot(surface, transform.forward)) > 0.5f
                                            && Mathf.Approximately(goPlayKart_.m_ctrl.getRealAccel(), 1.0f))
                                        {
                                            if (Mathf.Approximately(goPlayKart_.m_ctrl.steer, 1.0f))
                                            {
                                                turning = true;
                                                turnDirection = !goPlayKart_.m_ctrl.wheelFlip ? 1.0f : -1.0f;
                                                turnDirectionAj = 1.0f;
                                            }
                                            else if (Mathf.Approximately(goPlayKart_.m_ctrl.steer, -1.0f))
                                            {
                                                turning = true;
                                                turnDirection = !goPlayKart_.m_ctrl.wheelFlip ? -1.0f : 1.0f;
                                                turnDirectionAj = -1.0f;
                                            }
                                        }

                                        if (turning == true)
                                        {
                                            float cosfactor;

                                            Vector3 surf = surface;
                                            Vector3 ldir = -goPlayKart_.m_first.front;
                                            ldir.Normalize();

                                            // fca is the cosine between the wall normal and the
                                            // kart's rear; a value of 1 means a head-on hit.
                                            float fca = Vector3.Dot(surf, ldir);

                                            // When the wall lies on the side opposite the steer,
                                            // fca is mirrored to 2 - fca and the yaw factor is at
                                            // least 1.5. Otherwise the factor is fca cubed, so
                                            // glancing hits barely turn the kart: fca 0.5 gives
                                            // 0.125.
                                            if (Vector3.Dot(surf, goPlayKart_.m_first.left * turnDirectionAj) < 0.0f)
                                            {
                                                fca = 2 - fca;
                                                cosfactor = Mathf.Max(fca, 1.5f);
                                            }
                                            else
                                            {
                                                cosfactor = fca * fca * fca;
                                            }

                                            // Adds a push away from the wall and a push sideways
                                            // in the turn direction, each of size 3*fca + 1, which
                                            // is 4 for a head-on hit.
                                            addVelo -= normVec.normalized * (3 * fca + 1);
                                            addVelo += goPlayKart_.m_first.left * (3 * fca + 1) * turnDirection;

                                            // The yaw step is (6*cosfactor + 5) * turnDirection
                                            // times frame time, so cosfactor 1.5 gives 14 per
                                            // second.
                                            float addAngle = (6 * cosfactor + 5) * turnDirection * Time.deltaTime;
                                            transform.RotateAroundLocal(Vector3.up, addAngle);
                                        }
                                    }
                                }

                                goPlayKart_.m_KartWLVel += addVelo;

                                // Projecting the wall normal onto the kart's front and left
                                // decides between a mostly frontal hit and a mostly side hit.
                                float dotAngleF = Vector3.Dot(surface, goPlayKart_.m_first.front);
                                float dotAngleL = Vector3.Dot(surface, goPlayKart_.m_first.left);

                                float plus = 3.0f;

                                // A hit counts as frontal when 0.8*|front part| is larger than
                                // |left part|. Turn strength is half the speed into the wall,
                                // clamped to 1..30: a speed of 10 gives 5, 100 gives 30 and 1
                                // gives 1.
                                if (Mathf.Abs(dotAngleF* 0.8f) > Mathf.Abs(dotAngleL))
                                {
                                    Vector3 kartLA = Vector3.zero;
                                    kartLA.z = dotAngleL * (dotAngleF <= 0 ? -1.0f : 1.0f) * Mathf.Max(1.0f, Mathf.Min(30.0f, Mathf.Abs(Vector3.Dot(surface, goPlayKart_.m_KartWLVel) * 0.5f)));
                                    // The turn is skipped when kartLA.z times the current angular
                                    // velocity's z is above 1, meaning the kart already spins that
                                    // way.
                                    if (Vector3.Dot(kartLA, goPlayKart_.m_KartLAVel) <= 1.0f)
                                    {
                                        float value = kartLA.z * (Time.deltaTime) * plus;
                                        transform.RotateAroundLocal(Vector3.up, value);
                                    }

                                }
                                else
                                {
                                    Vector3 kartLA = Vector3.zero;
                                    kartLA.z = dotAngleF * (dotAngleL <= 0 ? 1.0f : -1.0f) * Mathf.Max(1.0f, Mathf.Min(30.0f, Mathf.Abs(Vector3.Dot(surface, goPlayKart_.m_KartWLVel) * 0.5f)));
                                    if (Vector3.Dot(kartLA, goPlayKart_.m_KartLAVel) <= 1.0f)
                                    {
                                        // For a side hit, the turn is added to the kart's angular
                                        // velocity.
                                        goPlayKart_.m_KartLAVel += kartLA;
                                        float value = kartLA.y * (Time.deltaTime) * plus;
                                        transform.RotateAroundLocal(Vector3.up, value);
                                    }
                                }

                            }
                        }
                    }
                }
				// Returns true for any wall hit, whether or not crash handling ran.
				return true;
			}
		}
		return false;
	}

	void  LateUpdate (){
		UpdateCollider();
	}
	
	void  OnTriggerEnter ( Collider collider  ){
        // In normal driving, boost zones and bounce boxes are handled; while recording AI, only AI
        // control markers are handled.
        if (KartManager.Instance.parameter_.driveOption_ != DriveOption.RECORD_AI)
        {
            var layer = 1 << collider.gameObject.layer;
            switch (layer)
            {
                case BOOST_ZONE_LAYER:
                    // The default is 0.6 s, which kart skills may change through ref. setBoost
                    // receives thousandths, so 0.6 becomes 600.
                    float boostTime = 0.6f;
                    float restBoostTime = 0.0f;
                    controller.SkillEnhanceBoostZone(ref boostTime, ref restBoostTime);
                    goPlayKart_.setBoost((int)((float)boostTime * 1000.0f), BoostKind.BoostCrossZone);
                    // Only the player-controlled walker plays the boost sound.
                    if (controller is RigidbodyFPSWalker)
                    {
                        Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.BOOST_GROUND, true);
                    }
                    LevelTrace.RaiseEvent(this, LevelTraceType.UseAccelZoneOnce);
                    // Returning here skips UpdateTriggerPosition, so a boost zone never pushes or
                    // grounds the kart.
                    return;
                case ITEM_BOX_LAYER:
                    KartWalker calledWalker = walker;
                    // Only the item box named "bouncebox" launches the kart; other item boxes fall
                    // through to UpdateTriggerPosition.
                    if (calledWalker != null && collider.gameObject.name.Equals("bouncebox"))
                    {
                        float timeToCheck = 58.15f;
                        float height = 35;
                        int score = 1000;
                        calledWalker.ItemBounce(timeToCheck, height, score);
                        controller.SetCharacterAnimation(CharacterAnimation.WIN_GAME);
                        controller.SetKartBodyAnimation(KartBodyAnimation.ROLLING, true);

                        if (controller is RigidbodyFPSWalker)
                        {
                            Core.EventSystem.RaiseCameraChanged(KartManager.Instance.goPlayKart_, ((RigidbodyFPSWalker)controller).CURVE_BOUNCE);
                        }
                    }
                    break;
            }
        }
        else
        {
            var layer = 1 << collider.gameObject.layer;
            if (layer == AI_CONTROL_LAYER)
            {
                Vector3 localPos = transform.position - collider.transform.position;
                // The lateral offset along the marker's left axis is shifted by 9.9, cut into
                // sections 3.3 wide and clamped to 0..5. An offset of 0 gives section 3, -9.9
                // gives 0 and 6.6 gives 5. The int cast truncates toward zero, so -11 also lands
                // in section 0.
                int sectionIndex = (int)((Vector3.Dot(localPos, -collider.transform.right) + 9.9f) / (33.0f / 10.0f));
                sectionIndex = Mathf.Clamp(sectionIndex, 0, 5);
                int idx = 1;
                Core.EventSystem.RaiseEnterUserSection(idx, sectionIndex);
            }
        }
        // Both enter and stay run the ground and wall checks; only the boost zone case returns
        // before reaching this call.
        UpdateTriggerPosition(collider, true);
	}

	/// <summary>
	/// Called on every physics step while the triggers overlap, so the corrections repeat until the
	/// kart is clear.
	/// </summary>
	void  OnTriggerStay ( Collider collider  ){
		UpdateTriggerPosition(collider, false);
	}

    /// <summary>
    /// Must be called before Start. If the controller's kart is not a GoPlayKart, the component
    /// removes itself at once.
    /// </summary>
    public void SetKart(KartBasicController controller)
    {
        this.controller = controller;
        goPlayKart_ = controller.GetGoKart() as GoPlayKart;
        if (goPlayKart_ == null)
        {
            GameObject.Destroy(this);
        }
    }

    /// <summary>
    /// Removes the component when SetKart never supplied a usable kart, because the collision code
    /// reads goPlayKart_ without null checks.
    /// </summary>
    void Start()
    {
        if (goPlayKart_ == null)
        {
            GameObject.Destroy(this);
        }
    }

    /// <summary>
    /// Puts the copy at the child box's center plus the child's local position, so the trigger
    /// volume follows the child when the child moves. Size is set only in Awake.
    /// </summary>
    void UpdateCollider()
    {
        if (thisBoxCollider_ != null && childBoxCollider_ != null)
        {
            thisBoxCollider_.center = childBoxCollider_.center;
            Vector3 externalCenter = childBoxCollider_.transform.localPosition;
            thisBoxCollider_.center += externalCenter;
        }
    }

    void UpdateTriggerPosition( Collider collider, bool firstTrigger  )
    {
        // A normal with y above 0.65 (about 49 degrees from vertical) counts as ground.
        float fGndLimitCosine = 0.65f;
        if ((1 << collider.gameObject.layer) == WARNER_LAYER)
        { 
            {
                Vector3 pos = transform.position;
                Vector3 relativePos = -transform.up;
                // from is pos minus (-up), one unit above the kart, and the ray runs twice that
                // unit length. It therefore spans from one unit above to one unit below the kart's
                // position.
                Vector3 from = pos - relativePos;
                float dist = relativePos.magnitude;
                Ray ray = new Ray(from, relativePos);
                RaycastHit[] hits = Physics.RaycastAll(ray, dist * 2.0f, WALKABLE_MASK);

                if (hits != null && hits.Length > 0)
                {
                    bool bFound = false;

                    float distance = 0.0f;
                    Vector3 normal = Vector3.zero;

                    int forKartIndex = 0;
                    int hitLayer = 0;
                    
                    foreach (RaycastHit hitInfo in hits)
                    {
                        Vector3 n = hitInfo.point;
                        // Only upward-facing hits are considered, and the nearest one wins.
                        if (hitInfo.normal.y > 0.0f)
                        {
                            if (bFound == false || hitInfo.distance < distance)
                            {
                                distance = hitInfo.distance;
                                normal = hitInfo.normal;
                                hitLayer = hitInfo.collider.gameObject.layer;
                                bFound = true;
                            }
                        }
                        forKartIndex++;
                    }

                    if (bFound == true)
                    {
                        bool change = false;
                        // A hit closer than 1 lies above the kart's position, meaning the kart has
                        // sunk into the ground, so it takes that normal as its target up.
                        if (dist - distance > 0.0f)
                        {
                            walker._targetUpVector = normal;
                            change = true;
                        }
                        // While the wheels have contact, the suspension's contact normal replaces
                        // the ray normal.
                        if (goPlayKart_.m_Contact)
                        {
                            normal = goPlayKart_.m_sus.contactN;
                            walker._targetUpVector = normal;
                            change = true;
                        }

                        if (change == true)
                        {
                            int layer = 1 << hitLayer;
                            if (dist - distance > 0.0f && layer != ITEM_LAYER)
                            {
                                // Lifts the kart by the sink depth: a hit at 0.7 raises it 0.3
                                // along up.
                                Vector3 adjust = -relativePos * (dist - distance);
                                transform.position += adjust;
                            }

                            // prevAccel is the signed speed along the normal, not a magnitude.
                            float prevAccel = Vector3.Dot(goPlayKart_.m_KartWLVel, normal);
                            Vector3 normVec = normal * prevAccel;
                            Vector3 shareOfPM = goPlayKart_.m_KartWLVel - normVec;
                            // On ground-like surfaces this applies the same bounce damping as
                            // HandleCollision; a landing from the air also reports its impact
                            // speed to SetShock.
                            if (normal.y > fGndLimitCosine)
                            {
                                float attRate = Mathf.Abs(Vector3.Dot(goPlayKart_.m_first.front, normal)) * 0.7f;
                                goPlayKart_.m_KartWLVel = normVec * (-attRate) + shareOfPM;
                                goPlayKart_.shockVelocity_ = normVec.magnitude;
                                walker.grounded = true;
                                if (walker.prevState_.isGrounded_ == false)
                                {
                                    goPlayKart_.SetShock(Mathf.Abs(prevAccel));
                                }
                            }
                            else if (goPlayKart_.isCrash_)
                            {
                                // Steep ground hit while already crashing reports the normal speed
                                // as the crash speed and, at 15 or more, resets the drift gauge.
                                float UpCrasgVelo = Mathf.Abs(prevAccel);
                                goPlayKart_.SetCrash(UpCrasgVelo);

                                if (UpCrasgVelo >= SMALL_CRASH_VELOCITY)
                                {
                                    goPlayKart_.ResetDriftGauge();
                                }
                            }

                            // Yaws the kart by how the slope tilts across its front, at 0.3 of
                            // that value per second.
                            float ang = Vector3.Dot(Vector3.Cross(normal, Vector3.up), goPlayKart_.m_first.front);
                            transform.RotateAroundLocal(transform.up, ang * 0.3f * Time.deltaTime);
                        }
                    }
                }
            }
        }


		// Continue to check that we are not still running into something
		// and update our tracking info
        if (KartManager.Instance.goKart_[controller.kartIndex_].bSiren == false)
        {
            // With no siren active, four rays from the collider center cover each side: half the
            // width left and right, 0.75 of the depth forward and half the depth back. A box 2
            // wide and 4 deep gives rays of 1, 1, 3 and 2.
            Vector3 center = this.collider.bounds.center;
            Vector3 boundSize = this.collider.bounds.size;

            HandleCollision(transform.right, center, boundSize.x / 2, true, fGndLimitCosine);
            HandleCollision(-transform.right, center, boundSize.x / 2, true, fGndLimitCosine);
            HandleCollision(transform.forward, center, boundSize.z * 0.75f, true, fGndLimitCosine);
            HandleCollision(-transform.forward, center, boundSize.z / 2, true, fGndLimitCosine);
        }

        else if ((1 << collider.gameObject.layer) != ITEM_LAYER && (1 << collider.gameObject.layer) != BOOST_LAYER)
        {
            // While a siren is active, only bounce obstacles are still pushed against; other
            // triggers that are neither item nor boost are ignored.
            if ((1 << collider.gameObject.layer) == BOUNCE_LAYER)
            {
                Vector3 center = this.collider.bounds.center;
                Vector3 boundSize = this.collider.bounds.size;

                HandleCollision(transform.right, center, boundSize.x / 2, true, fGndLimitCosine);
                HandleCollision(-transform.right, center, boundSize.x / 2, true, fGndLimitCosine);
                HandleCollision(transform.forward, center, boundSize.z * 0.75f, true, fGndLimitCosine);
                HandleCollision(-transform.forward, center, boundSize.z / 2, true, fGndLimitCosine);
            }
        }
        else
        {
            // While a siren is active, touching an item or boost trigger finds the kart whose
            // object is the collider's parent. The hit is sent to the server in Wi-Fi games, and
            // that kart receives a BANANA apply-item message.
            ApplyItemParam applyItemParam = new ApplyItemParam((int)0);
            MonoBehaviourMessage2Param<GameItem, ApplyItemParam> message = (MonoBehaviourMessage2Param<GameItem, ApplyItemParam>)MonoBehaviourMessageFactory.Instance.GetMessage(MonoBehaviourMessageType.APPLY_ITEM);
            int sirenKartIndex = -1;
            GameObject colObject = collider.transform.parent.gameObject;
            for (int i = 0; i < KartManager.MAX_KART; ++i)
            {
                if( KartManager.Instance.goKart_[i] != null && KartManager.Instance.goKart_[i].m_kart == colObject )
                {
                    sirenKartIndex = i;
                    break;
                }
            }
            if( KartManager.Instance.parameter_.Stage == StageType.GAME_WIFI )
            {
                RushNetworkManager.Inst.SendPacketToServer(new RushSirenPacket(controller.kartIndex_, sirenKartIndex), RushSendDataMode.UNRELIABLE);
            }
            applyItemParam.senderId_ = 0;
            message.Initialize(GameItem.BANANA, applyItemParam);
            // Non-player karts are addressed as 24 plus their index; the player kart uses its own
            // constant.
            MonoBehaviourExCenter.Instance.SendMessage(0, sirenKartIndex != KartManager.PLAYER_KART_IDX ? 24 + sirenKartIndex : MonoBehaiourExConst.PLAYER_KART, message);
        }
    }
}
