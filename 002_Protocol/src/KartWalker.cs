/*
 * Drives one kart each physics step. The GoPlayKart model acts first. The transform's rotation is
 * then eased toward an up vector and turned by the model's angular velocity, and on the ground it
 * is steered toward an aim point built from the course's pass planes. Drift entry, drift exit and
 * the drift boost are handled next, and finally the transform is moved by the model's velocity,
 * with a ray sweep against layers 23 and 8. The aim point (nextPos, nextForward) and the sideways
 * offset (nextdistance, nextrate) come from computeNearPos, computeDistance and computeNextPos,
 * run in that order; they are recomputed when the passed plane changes, after a crash, after
 * steering, and after a teleport or item bounce. SetKart must run before Start, or the component
 * destroys itself.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using UnityEngine;

public class KartWalker : MonoBehaviour
{
	[HideInInspector]
	public KartBasicController.PlayMode playMode;
	/// <summary>
	/// Set only by SetKart; its kartIndex_ is the key for every course query and for the reset
	/// event filter.
	/// </summary>
	private KartBasicController controller;
	/// <summary>
	/// Clamps the x and z of the slip force, and is also used as the length of the downward and
	/// sideways rays.
	/// </summary>
	private const float MAX_VELOCITY_CHANGE = 100f;
	public GoPlayKart goPlayKart_;
	[HideInInspector]
	public Vector3 _targetUpVector = Vector3.up;
	/// <summary>
	/// Cleared at the end of every FixedUpdate, so it reads true only if it is set again before the
	/// next step.
	/// </summary>
	[HideInInspector]
	public bool grounded;
	[HideInInspector]
	public float startTime;
	[HideInInspector]
	public bool outController;
	[HideInInspector]
	public bool crash;
	/// <summary>
	/// One-shot request: if the kart is drifting it ends the drift, otherwise it tries to start
	/// one; it is cleared whenever it is processed.
	/// </summary>
	[HideInInspector]
	public bool drift;
	[HideInInspector]
	public bool canDrift;
	/// <summary>
	/// Drift side worked out from the course or the steering; it is copied into driftleft at the
	/// moment a drift starts.
	/// </summary>
	[HideInInspector]
	public bool isDriftLeft;
	[HideInInspector]
	public bool canNextDrift;
	/// <summary>
	/// Boost state last passed to controller.SetEnableBooster.
	/// </summary>
	private bool isBooster_;
	/// <summary>
	/// Latest passed plane seen on the previous grounded step, where -1 means none; a change
	/// triggers an aim recompute.
	/// </summary>
	private int lastplane = -1;
	/// <summary>
	/// Drift-in plane last handled; while it stays the same, the side and permission are not worked
	/// out again.
	/// </summary>
	private int lastdriftplane = -1;
	private Vector3 nextPos = Vector3.zero;
	[HideInInspector]
	public Vector3 nextForward = Vector3.zero;
	/// <summary>
	/// Signed sideways offset from computeDistance; the teleports reuse it so the kart keeps its
	/// lane.
	/// </summary>
	private float nextdistance;
	/// <summary>
	/// nextdistance divided by the next plane's length, used by computeNextPos to place the aim
	/// point on a plane of another width.
	/// </summary>
	private float nextrate;
	/// <summary>
	/// While set and the kart is not drifting, speed is capped at 55; set on drift-in planes and
	/// cleared on drift-out planes.
	/// </summary>
	private bool lossVel;
	private float lossspeed;
	public bool driftleft;
	/// <summary>
	/// Its sign picks the drift side on the player path, where a negative value means left.
	/// </summary>
	public float lastSteerDirection;
	/// <summary>
	/// Queues a drift boost for the next grounded step, sized from driftTime.
	/// </summary>
	private bool needBoost;
	private KartWalker magnetTarget;
	private const float MAGNET_MAX_TWIST_FORCE = 0.4f;
	private const float MAGNET_MAX_GAP = 4f;
	/// <summary>
	/// Length of the finished drift in milliseconds, as input to the boost formula.
	/// </summary>
	private int driftTime;
	private bool playerOverride;
	private bool director = true;
	/// <summary>
	/// Right vector captured on the first frame after the goal; Vector3.zero means it has not been
	/// captured yet.
	/// </summary>
	private Vector3 finalRight;
	private bool freeze;
	private Quaternion qua = Quaternion.identity;
	private bool isSuddenChange;
	/// <summary>
	/// Shared by all karts; in director mode it lets the automatic straightening run even under
	/// player override.
	/// </summary>
	public static bool DirectorOverride = true;
	public PrevState prevState_ = new PrevState ();

	/// <summary>
	/// Snapshot taken at the end of each FixedUpdate. velocity_ holds the model's velocity rather
	/// than the rigidbody's, and rotate_ is written only on the grounded path.
	/// </summary>
	public class PrevState
	{
		public bool isGrounded_;
		public Vector3 angular_ = Vector3.zero;
		public Vector3 force_ = Vector3.zero;
		public Vector3 forward_ = Vector3.zero;
		public Vector3 position_ = Vector3.zero;
		public Quaternion rotate_;
		public Vector3 velocity_ = Vector3.zero;
	}

	private void Awake ()
	{
		// Subscribes to kart resets for the whole lifetime of the component; OnDestroy removes the
		// handler.
		director = Logic_Manager.Instance.DirectorSwitch;
		Core.EventSystem.KartResetEvent += OnKartReset;
		lossVel = false;
	}

	/// <summary>
	/// Measures how far pos lies to the side of the next plane's centre. Two horizontal rays are
	/// cast along the plane's side direction (normal cross up) against layer 23: one from pos, one
	/// from the centre. nextdistance is the difference of their hit distances. For example, hits at
	/// 6 and 8 give -2, and a plane length of 10 gives nextrate -0.2. A ray that misses counts as
	/// 0.
	/// </summary>
	private void computeDistance (Vector3 pos)
	{
		int plane = KartManager.Instance.goCourse_.GetLatestPassingPlane (controller.kartIndex_);
		int nextPlane = KartManager.Instance.goCourse_.GetMainNextPlane (plane);
		if (nextPlane != -1) {
			PassPlane nextpassPlane = KartManager.Instance.goCourse_.passPlane_[nextPlane];
			if (nextpassPlane != null) {
				Vector3 dir = Vector3.Cross (nextpassPlane.normal_, Vector3.up);
				dir.y = 0f;
				dir.Normalize ();

				RaycastHit hit;
				float dinstance1 = 0f;
				float dinstance2 = 0f;
				// Lifts pos to the centre's height so both rays start on the same level.
				pos.y = nextpassPlane.centerPos_.y;

				if (Physics.Raycast (pos, dir, out hit, MAX_VELOCITY_CHANGE, 1 << 23)) {
					dinstance1 = hit.distance;
				}
				
				if (Physics.Raycast (nextpassPlane.centerPos_, dir, out hit, MAX_VELOCITY_CHANGE, 1 << 23)) {
					dinstance2 = hit.distance;
				}

				nextdistance = dinstance1 - dinstance2;
				nextrate = nextdistance / nextpassPlane.length;
				// Also publishes the offset on the course object.
				KartManager.Instance.goCourse_.nextDistance_ = nextdistance;
			}
		}
	}

	/// <summary>
	/// Returns the point where a ray from the kart meets the next plane, or Vector3.zero when the
	/// latest or next plane is missing. With auto the ray follows the line between the two plane
	/// centres; otherwise it follows the kart's forward. The bool result of Plane.Raycast is not
	/// checked, so the point is built from enter as it comes back.
	/// </summary>
	private Vector3 computeNearPos (bool auto)
	{
		int plane = KartManager.Instance.goCourse_.GetLatestPassingPlane (controller.kartIndex_);
		PassPlane passPlane;
		if (plane >= 0 && plane < KartManager.Instance.goCourse_.passPlane_.Length) {
			passPlane = KartManager.Instance.goCourse_.passPlane_ [plane];
		} else {
			return Vector3.zero;
		}
		
		if (passPlane == null) {
			return Vector3.zero;
		}

		int nextplane = KartManager.Instance.goCourse_.GetMainNextPlane(plane);
		if (nextplane == -1) {
			return Vector3.zero;
		}
		
		PassPlane nextpassPlane = KartManager.Instance.goCourse_.passPlane_[nextplane];
		if (nextpassPlane == null) {
			return Vector3.zero;
		}

		Plane nextplanex = new Plane(nextpassPlane.normal_, nextpassPlane.centerPos_);

		float enter = 0;
		Vector3 dir = transform.forward;
		if (auto) {
			dir = nextpassPlane.centerPos_ - passPlane.centerPos_;
			dir.Normalize();
		}
		nextplanex.Raycast(new Ray(this.transform.position, dir), out enter);
		return this.transform.position + enter * dir;
	}

	/// <summary>
	/// Starts at the plane after the latest passed one and walks ahead while the course stays
	/// straight. It then puts nextPos on the last plane of that straight stretch, shifted sideways
	/// by nextrate times that plane's length, and nextForward along the segment that follows.
	/// nextrate must already be current, so computeDistance runs first where both are called.
	/// </summary>
	private void computeNextPos ()
	{
		int plane = KartManager.Instance.goCourse_.GetMainNextPlane (KartManager.Instance.goCourse_.GetLatestPassingPlane (controller.kartIndex_));
		if (plane != -1) {
			PassPlane passPlane = KartManager.Instance.goCourse_.passPlane_[plane];
			if (passPlane != null) {

				int nextplane = KartManager.Instance.goCourse_.GetMainNextPlane (plane);	//次のプレイン
				if (nextplane != -1) {

					PassPlane nextpassPlane = KartManager.Instance.goCourse_.passPlane_[nextplane];
					if (nextpassPlane != null) {

						int next2plane = KartManager.Instance.goCourse_.GetMainNextPlane (nextplane);	//次の次のプレイン
						if (next2plane != -1) {

							PassPlane next2passPlane = KartManager.Instance.goCourse_.passPlane_[next2plane];
							if (next2passPlane != null) {
				
								Vector3 baseForward = nextpassPlane.centerPos_ - passPlane.centerPos_;
								baseForward.Normalize ();
				
								// Walks at most 10 planes. It stops at a bend over 5 degrees, at
								// the end of the main route, or at a missing plane.
								for (int i = 0; i < 10; ++i) {
									if (passPlane == null || nextpassPlane == null || next2passPlane == null) {
										break;
									}
					
									Vector3 baseFront = nextpassPlane.centerPos_ - passPlane.centerPos_;
									baseFront.Normalize ();

									Vector3 nextFront = next2passPlane.centerPos_ - nextpassPlane.centerPos_;
									nextFront.Normalize ();

									float diffAngle = Vector3.Angle (baseFront, nextFront);
									// The second angle is taken against the first segment, so a
									// slow curve that stays under 5 degrees per segment still ends
									// the walk once it adds up.
									float diffAngle2 = Vector3.Angle (baseForward, nextFront);

									if (diffAngle > 5f || diffAngle2 > 5f) {
										break;
									}

									next2plane = KartManager.Instance.goCourse_.GetMainNextPlane (next2plane);	//次の次のプレイン
									if (next2plane == -1) {
										break;
									}
					
									passPlane = nextpassPlane;
									nextpassPlane = next2passPlane;
									// May be null; the check at the top of the loop stops the walk
									// on the next pass.
									next2passPlane = KartManager.Instance.goCourse_.passPlane_[next2plane];
								}
				
								if (passPlane != null && nextpassPlane != null) {

									Vector3 dir = Vector3.Cross (passPlane.normal_, Vector3.up);
									dir.y = 0f;
									dir.Normalize ();

									// For example, nextrate -0.2 on a plane of length 10 moves the
									// aim 2 units along +dir.
									nextPos = passPlane.centerPos_ - dir * passPlane.length * nextrate;
									// Keeps the kart's own height so the aim stays level with it.
									nextPos.y = transform.position.y;
									nextForward = nextpassPlane.centerPos_ - passPlane.centerPos_;
									nextForward.Normalize ();
								}
							}
						}
					}
				}
			}
		}
	}

	private void FixedUpdate ()
	{
		// Gives the model the rigidbody velocity before basicAction runs.
		goPlayKart_.BackupVelocity = rigidbody.velocity;
		goPlayKart_.basicAction (Time.time);
		processLeadCompensation ();

		// Outside NORMAL mode the right-hand side is false, so the booster is switched on whenever
		// the model reports a real boost.
		if (isBooster_ != (goPlayKart_.isRealBoost () && playMode == KartBasicController.PlayMode.NORMAL)) {
			isBooster_ = goPlayKart_.isRealBoost ();
			controller.SetEnableBooster (isBooster_);
		}

		// While forcing, drifting is not allowed and the whole motion block below is skipped; only
		// the state bookkeeping at the end runs.
		if (goPlayKart_.Forcing) {
			canDrift = false;
		}

		if (!goPlayKart_.Forcing && !goPlayKart_.IsInResetState) {
			Vector3 worldUp = _targetUpVector;
			Vector3 right = transform.right;			// this is the right vector
			Vector3 foward = transform.forward;			// this is the forward vector
			// Rebuilds forward from right and the target up, so it is perpendicular to the new up
			// and the heading is kept.
			foward = Vector3.Cross (right, worldUp);

			// calculate desired world rotation
			float alignmentSpeed = grounded == false ? 1f : 10f;	// space 2000/50
			Quaternion rot = Quaternion.LookRotation (foward, worldUp);
			// smoothly adjust our Transform's rotation
			Quaternion smoothedRot = Quaternion.Slerp (transform.localRotation, rot, Time.deltaTime * alignmentSpeed);
			transform.localRotation = smoothedRot;

			_targetUpVector = Vector3.up;

			if (grounded == false) {//空中のとき
				Quaternion baseq = transform.localRotation;
				// Adds q times (0, half the angular velocity), scaled by twistForce·dt, to q, then
				// renormalises; this is a first-order step of the spin.
				Quaternion q = MathHelper.CreateQuaternion (0f, goPlayKart_.m_KartLAVel * 0.5f);
				Quaternion addq = baseq * q;
				MathHelper.QuaMulScala (ref addq, goPlayKart_.m_spec.twistForce * Time.deltaTime);
				MathHelper.QuaAdd (ref baseq, addq);
				MathHelper.QuaNormalize (ref baseq);
				transform.localRotation = baseq;

			} else {//地面にいるとき
				// On the ground only yaw spin is kept; pitch and roll spin are dropped.
				goPlayKart_.m_KartLAVel.x = 0;	// ラップ中吹っ飛びレベルが下がってた
				goPlayKart_.m_KartLAVel.z = 0;

				Quaternion baseq = transform.localRotation;
				Quaternion q = MathHelper.CreateQuaternion (0f, goPlayKart_.m_KartLAVel);
				Quaternion addq = baseq * q;
				MathHelper.QuaMulScala (ref addq, goPlayKart_.m_spec.twistForce * Time.deltaTime);
				MathHelper.QuaAdd (ref baseq, addq);
				MathHelper.QuaNormalize (ref baseq);

				// Stays -1 after the goal; the aim is then simply 5 units straight ahead.
				int plane = KartManager.Instance.goCourse_.GetLatestPassingPlane (controller.kartIndex_);	// goal in が-1じゃなくなる
				if (plane == -1) {
					//KartEndroll
					lastplane = plane;
					nextPos = transform.position + transform.forward * 5f;
					nextForward = transform.forward;
				} else {
					// Recomputes only when a new plane is passed. The sideways offset is measured
					// again only when coming from -1, so the lane set earlier is kept plane after
					// plane.
					if (lastplane != plane) {						// ココは、プレーン間隔とか
						Vector3 nearPos = computeNearPos (true);
						// 愚かな差分距離を算出してる
						if (lastplane == -1) {
							computeDistance (nearPos);
						}
						computeNextPos ();
						lastplane = plane;
					}
					// いつからかwheelを変えてもdirを戻せなくなったので
					if (goPlayKart_.Wheel != 0 && crash == false && goPlayKart_.m_isDrift == false) {
						outController = true;
						startTime = Time.realtimeSinceStartup;
					}
				}

				// With the octopus item, the drift is forced to end; it is finished below without
				// queuing a boost.
				if (goPlayKart_.Drifted && controller.HasItem (typeof(GoItemOctopus))) {
					drift = true;
				}

				//ドリフトアウト
				if (drift) {
					drift = false;
					if (goPlayKart_.Drifted) {
						// Converts the model's drift time from seconds to milliseconds for the
						// boost formula.
						driftTime = (int)(goPlayKart_.driftTime * 1000f);
						startTime = Time.realtimeSinceStartup;
						
						if (!controller.HasItem (typeof(GoItemOctopus))) {
							needBoost = true;
						}
						goPlayKart_.Drifted = false;
						if (driftleft) {
							controller.SetKartBodyAnimation (KartBodyAnimation.DRIFT_LEFT_OUT, true);
						} else {
							controller.SetKartBodyAnimation (KartBodyAnimation.DRIFT_RIGHT_OUT, true);
						}
					} else {
						//ドリフトイン
						if (lastdriftplane != -1 && (goPlayKart_.isBoost (BoostKind.BoostStart) == false) && needBoost == false) {
							int nextDrift = KartManager.Instance.goCourse_.GetLatestPassingPlane (controller.kartIndex_);
							// Moves up to three planes ahead along the main route; -1 is kept if
							// the route ends first.
							for (int i = 0; i < 3; i++) {
								nextDrift = KartManager.Instance.goCourse_.GetMainNextPlane (nextDrift);
								if (nextDrift == -1) {
									break;
								}
							}

							PassPlane driftNextPlane = null;
							if (nextDrift >= 0 && nextDrift < KartManager.Instance.goCourse_.passPlane_.Length) {
								driftNextPlane = KartManager.Instance.goCourse_.passPlane_[nextDrift];
							}

							if (driftNextPlane != null) {
								driftleft = isDriftLeft;
								goPlayKart_.Drifted = true;
								startTime = Time.realtimeSinceStartup;
								if (driftleft) {
									controller.SetKartBodyAnimation (KartBodyAnimation.DRIFT_LEFT_IN);
								} else {
									controller.SetKartBodyAnimation (KartBodyAnimation.DRIFT_RIGHT_IN);
								}
							}
						}
					}
				}

				float slerpParam = 4f;

				// Crash recovery waits 0.3 s from startTime, then rebuilds the aim from the
				// current heading.
				if (crash && Time.realtimeSinceStartup > (startTime + 0.3f)) {
					crash = false;
					Vector3 nearPos = computeNearPos (false);
					computeDistance (nearPos);
					computeNextPos ();
				}

				if (outController) {
					outController = false;
					Vector3 nearPos = computeNearPos (false);
					computeDistance (nearPos);
					computeNextPos ();
				}

				/**ドリフト後の吹っ飛び直線化**/
				if ((playerOverride == false) || (director && DirectorOverride)) {
					if (goPlayKart_.Wheel == 0 && !goPlayKart_.IsShock () && (goPlayKart_.isBoost (BoostKind.BoostDrift) == false)) {
						Vector3 dir = nextPos + 10f * nextForward - transform.position;
						dir.Normalize ();
						dir = dir + nextForward;
						rot = Quaternion.LookRotation (dir, worldUp);

						// The lerp factor is fixedDeltaTime·4, about 0.08 per step at 0.02 s.
						baseq = Quaternion.Lerp (transform.localRotation, rot, Time.fixedDeltaTime * slerpParam);
					}
				}
				/**ドリフト後の吹っ飛び直線化**/

				if (director || (playerOverride == false)) {
					// && binds tighter than ||, so holding the octopus item clears canDrift
					// whatever the speed or drift state.
					if (canDrift && goPlayKart_.Drifted == false && goPlayKart_.m_KartRealVelocity.magnitude <= 23f || controller.HasItem (typeof(GoItemOctopus))) {
						canDrift = false;
					}
							
					if (KartManager.Instance.goCourse_.isDriftIn (plane) == false) {
						if (KartManager.Instance.goCourse_.isDriftIn (KartManager.Instance.goCourse_.GetNextXPassPlaneNo (plane, 1))) {
							canNextDrift = true;
						}
					} else {
						lossVel = true;
						// The side is worked out only once per drift-in plane.
						if (lastdriftplane != plane) {			// ドリフトプレーン間ではlastdriftplaneは変わらない
							int nextDrift = KartManager.Instance.goCourse_.GetLatestPassingPlane (controller.kartIndex_);
							for (int i = 0; i < 3; i++) {
								nextDrift = KartManager.Instance.goCourse_.GetMainNextPlane (nextDrift);
								if (nextDrift == -1) {
									break;
								}
							}
									
							PassPlane nextPlane;
							if (nextDrift >= 0 && nextDrift < KartManager.Instance.goCourse_.passPlane_.Length) {
								nextPlane = KartManager.Instance.goCourse_.passPlane_[nextDrift];
							} else {
								nextPlane = null;
							}
										
							if (nextPlane != null) {
								Vector3 plainVector;
								if (plane < KartManager.Instance.goCourse_.passPlane_.Length) {
									plainVector = KartManager.Instance.goCourse_.passPlane_[plane].normal_;
								} else {
									plainVector = transform.forward;
								}
								// Side test: a positive dot of minus (normal × up) with the next
								// plane's direction means a right drift, and otherwise a left one.
								plainVector = -Vector3.Cross (plainVector, Vector3.up);
								if (Vector3.Dot (plainVector, nextPlane.toNextPlane_.normalized) > 0) {
									isDriftLeft = false;
								} else {
									isDriftLeft = true;
								}
							}

							lastdriftplane = plane;
							// A drift is allowed only above 23 units per second and without the
							// octopus item.
							if (goPlayKart_.m_KartRealVelocity.magnitude > 23f && !controller.HasItem (typeof(GoItemOctopus))) {
								canDrift = true;
							}
						}
					}

					// A drift-out plane lifts the speed cap, blocks new drifts and ends any drift
					// in progress with a queued boost.
					if (KartManager.Instance.goCourse_.isDriftOut (plane)) {
						lossVel = false;
						canDrift = false;
						if (goPlayKart_.Drifted) {
							startTime = Time.realtimeSinceStartup;
							driftTime = (int)(goPlayKart_.driftTime * 1000f);
							needBoost = true;
							goPlayKart_.Drifted = false;
							if (driftleft) {
								controller.SetKartBodyAnimation (KartBodyAnimation.DRIFT_LEFT_OUT, true);
							} else {
								controller.SetKartBodyAnimation (KartBodyAnimation.DRIFT_RIGHT_OUT, true);
							}
						}
					}
				} else {
					// Player path: drifting is allowed while a drift is already running, or when
					// the kart is not unstoppable, is above 23 and has no octopus item.
					if (goPlayKart_.Drifted == false && (controller.Unstoppable || goPlayKart_.m_KartRealVelocity.magnitude <= 23f || controller.HasItem(typeof (GoItemOctopus)))) {
						canDrift = false;
					} else {
						canDrift = true;
						lastdriftplane = plane;
						
						if (lastSteerDirection != 0) {
							isDriftLeft = lastSteerDirection < 0;
						} else {
							if (KartManager.Instance.goCourse_.passPlane_ != null) {
								int nextDrift = KartManager.Instance.goCourse_.GetLatestPassingPlane (controller.kartIndex_);
								for (int i = 0; i < 3; i++) {
									nextDrift = KartManager.Instance.goCourse_.GetMainNextPlane (nextDrift);
									if (nextDrift == -1) {
										break;
									}
								}
								
								if (nextDrift >= 0) {
									PassPlane nextPlane;
									if (nextDrift < KartManager.Instance.goCourse_.passPlane_.Length) {
										nextPlane = KartManager.Instance.goCourse_.passPlane_[nextDrift];
									} else {
										nextPlane = null;
									}
									
									if (nextPlane != null) {
										Vector3 plainVector;
										if (plane < KartManager.Instance.goCourse_.passPlane_.Length) {
											plainVector = KartManager.Instance.goCourse_.passPlane_[plane].normal_;
										} else {
											plainVector = transform.forward;
										}
										plainVector = -Vector3.Cross (plainVector, Vector3.up);
										if (Vector3.Dot (plainVector, nextPlane.toNextPlane_.normalized) > 0) {
											isDriftLeft = false;
										} else {
											isDriftLeft = true;
										}
									}
								}
							}
						}
					}
				}
						
				// Boost from drift time, capped at 5000 ms. Whole second i adds 1000/i, and the
				// leftover milliseconds add leftover/(seconds+1); the total is capped at 1500. For
				// 1500 ms: 1000 + 500/2 = 1250. For 2500 ms: 1000 + 500 + 166 = 1666, capped to
				// 1500.
				if (needBoost) {
					needBoost = false;
					
					int boost = 0;
					if (driftTime > 0) {
						if (!controller.speedFlag) {
							if (driftTime > 5000) {
								driftTime = 5000;
							}
							int closs = driftTime % 1000;
							int cins = driftTime / 1000;
							for (int i = 1; i <= cins; i++) {
								boost += 1000 / i;
							}
							if (closs > 0) {
								boost += closs / (cins + 1);
							}
							if (boost > 1500) {
								boost = 1500;
							}
							goPlayKart_.setBoost (boost, BoostKind.BoostDrift);
						} else {
							// With speedFlag set, any drift longer than 500 ms gives a flat 400.
							if (driftTime > 500) {
								goPlayKart_.setBoost (400, BoostKind.BoostDrift);
							}
						}
						driftTime = 0;
					}
				}

				// Turns the kart about its up axis by an amount set by the lane gap to the magnet
				// target, clamped to ±1 at a 4 unit gap. For example, offsets 6 and 4 give 0.5 ×
				// 0.4 × dt.
				if (magnetTarget != null) {
					float otherdistance = magnetTarget.GetNextDistance ();
		
					q = MathHelper.CreateQuaternion (0f, Vector3.up);
					addq = baseq * q;
					MathHelper.QuaMulScala (ref addq, Mathf.Clamp ((otherdistance - nextdistance) / MAGNET_MAX_GAP, -1f, 1f) * MAGNET_MAX_TWIST_FORCE * Time.deltaTime);
					MathHelper.QuaAdd (ref baseq, addq);
					MathHelper.QuaNormalize (ref baseq);
				}

				// After the goal, this step keeps the rotation unchanged; Update handles the
				// rotation then.
				if (KartManager.Instance.goCourse_.IsKartGoalIn (controller.kartIndex_)) {
					baseq = transform.localRotation;
				}
		
				transform.localRotation = baseq;
				prevState_.rotate_ = baseq;
			}
			
			Vector3 velocitytemp = prevState_.velocity_;
			Vector3 slipforce = goPlayKart_.m_KartWLVel - velocitytemp;
			slipforce.x = Mathf.Clamp (slipforce.x, -MAX_VELOCITY_CHANGE, MAX_VELOCITY_CHANGE);
			slipforce.z = Mathf.Clamp (slipforce.z, -MAX_VELOCITY_CHANGE, MAX_VELOCITY_CHANGE);
			slipforce.y = 0;
			
			// For example, a speed of 60 is scaled down to 55 in the same direction.
			if (lossVel && (goPlayKart_.Drifted == false)) {
				Vector3 lossdir = goPlayKart_.m_KartWLVel.normalized;
				lossspeed = (goPlayKart_.m_KartWLVel).magnitude;
				lossspeed = Mathf.Clamp (lossspeed, 0f, 55f);
				goPlayKart_.m_KartWLVel = lossdir * lossspeed;
			}

			Vector3 o = goPlayKart_.m_KartWLVel * Time.fixedDeltaTime;
			Vector3 basepos = transform.position;
			Vector3 nextpos = transform.position + o;
			Vector3 movedif = nextpos - basepos;
			Bounds rigidbounds = transform.rigidbody.collider.bounds;
			// Smallest extent of the collider. A step of at least half of it is swept with rays,
			// so a fast kart cannot pass through a wall in one step; bounds of 2×1×4 give a 0.5
			// threshold.
			float[] test = new float[3] {rigidbounds.size.x,rigidbounds.size.y,rigidbounds.size.z};
			float MinimumBounds = Mathf.Min(test);

			if(movedif.magnitude >= MinimumBounds/2) {
				Vector3 workcenter = rigidbounds.center;
				Vector3 workcenter2 = rigidbounds.center + o;
				// Sweeps from the bounds centre, then applies the same shortened offset to the
				// transform's position.
				workcenter2 = GetCollisionCheckedPosition(workcenter , workcenter2);
				nextpos = transform.position + (workcenter2 - workcenter);
			}
			transform.position = nextpos;
		}
		
		Vector3 dif = rigidbody.position - prevState_.position_;
		// The real velocity is measured from the rigidbody's movement since the last step, not
		// taken from the model.
		goPlayKart_.m_KartRealVelocity = dif / Time.deltaTime;
		prevState_.position_ = rigidbody.position;
		prevState_.velocity_ = goPlayKart_.m_KartWLVel;
		prevState_.angular_ = rigidbody.angularVelocity;
		prevState_.forward_ = transform.forward;
		prevState_.isGrounded_ = grounded;
		grounded = false;
		
		if (isSuddenChange) {
			isSuddenChange = false;
		}

		// The model's crash and shock flags last for only one step.
		goPlayKart_.ResetCrash ();
		goPlayKart_.ResetShock ();
	}

	public void GameStartBoost ()
	{
		// Gives a 1000 ms start boost. When accelerating, the skill may change a second value,
		// which is rounded up and added as another boost.
		goPlayKart_.setBoost (1000, BoostKind.BoostStart);
		if (goPlayKart_.IsAccel ()) {
			float value = 1000f;
			float damyTime = 0;
			controller.SkillEnhanceStartBoost (ref value, ref damyTime);
			goPlayKart_.setBoost (Mathf.CeilToInt (value), BoostKind.BoostWhenStart);
		}
	}

	/// <summary>
	/// 壁との接触を確認して動かす先の座標を判定する
	/// </summary>
	/// <returns>The collision checked position.</returns>
	/// <param name="fromPosition">From position.</param>
	/// <param name="toPosition">To position.</param>
	private Vector3 GetCollisionCheckedPosition (Vector3 fromPosition, Vector3 toPosition)
	{
		// Casts against layers 23 and 8 and keeps the nearest hit that is not the kart itself.
		// RaycastAll gives hits in no set order, so minDistance is tracked. The result stops 0.1
		// short of the hit; without a hit, toPosition comes back unchanged.
		if ((toPosition != fromPosition)) {
			Vector3 vec = toPosition - fromPosition;
			Vector3 norVec = vec.normalized;
			float distanceToTargetPosition = vec.magnitude;
			RaycastHit[] hits = Physics.RaycastAll (fromPosition, vec, vec.magnitude, (1 << 23) | (1 << 8));
			if (hits != null && hits.Length > 0) {
				float minDistance = distanceToTargetPosition;
				foreach (var hit in hits) {
					if ((!(hit.collider.gameObject.Equals (gameObject))) && (hit.distance < minDistance)) {
						toPosition = fromPosition + norVec * (hit.distance - 0.1f);
						minDistance = hit.distance;
					}
				}
			}
		}
		return toPosition;
	}

	public float GetNextDistance ()
	{
		return nextdistance;
	}

	public Vector3 GetNextForward ()
	{
		return nextForward;
	}

	public float GetNextRate ()
	{
		return nextrate;
	}

	/// <summary>
	/// Lifts the kart 1.5 units and rebuilds its rotation with world up, dropping any roll. The
	/// drift is cancelled without a boost, the speed is set directly, and the aim is rebuilt.
	/// </summary>
	public void ItemBounce (float speed, float speedUpward, int boostMs)
	{
		Vector3 pos = transform.position;
		pos.y += 1.5f;
	
		Vector3 forward = transform.forward;
	
		canDrift = false;	// アイテム当たり判定をせず当たったら無効になる
		KartManager.Instance.CanDrift = false;
	
		if (goPlayKart_.Drifted) {
			startTime = Time.realtimeSinceStartup;
			goPlayKart_.Drifted = false;
		}
	
		transform.position = pos;
		transform.localRotation = Quaternion.LookRotation (forward, Vector3.up);
	
		goPlayKart_.setBoost (boostMs, BoostKind.BoostNormal);
		// The upward part is at least 5; an upward speed of 2 becomes 5.
		goPlayKart_.m_KartWLVel = forward * speed + Vector3.up * Mathf.Max (speedUpward, 5f);
		computeNextPos ();
	}

	/// <summary>
	/// Target plane = latest passed + passCount + the skill value. Reaching Length-1 or beyond
	/// counts as crossing the lap end and wraps modulo Length-1. For example, with Length 101,
	/// latest 95 and passCount 10, the sum 105 wraps to plane 5 with the lap flag set.
	/// </summary>
	public void ItemTeleport (int boostTime, int passCount)
	{
		float advance = 0f;				// 距離の調整
		bool legalTerritory = false;	// true:規定周以内でワープ

		float value = 0;
		controller.SkillEffectChange (GameItem.TELEPORT, ref value);
	
		// 現在自機を基準に値分前方に飛ばす
		int plane = KartManager.Instance.goCourse_.GetLatestPassingPlane (controller.kartIndex_) + passCount + (int)(value);

		if (plane >= KartManager.Instance.goCourse_.passPlane_.Length - 1) {
			legalTerritory = true;
		}
		plane %= KartManager.Instance.goCourse_.passPlane_.Length - 1;
	
		PassPlane passPlane = KartManager.Instance.goCourse_.passPlane_ [plane];
		if (passPlane != null) {
			int nextplane = KartManager.Instance.goCourse_.GetMainNextPlane (plane);
			if (nextplane != -1) {
				PassPlane nextpassPlane = KartManager.Instance.goCourse_.passPlane_[nextplane];
				if (nextpassPlane != null) {
	
					RaycastHit hit;
					Vector3 forwardVec = nextpassPlane.centerPos_ - passPlane.centerPos_;
					forwardVec.Normalize ();
					Vector3 dir = Vector3.Cross (forwardVec, Vector3.up);
					dir.y = 0f;		// 7/12 プレーン180度対応
					dir.Normalize ();
	
					// Keeps the kart's current lane by reusing nextdistance, with advance left at
					// 0.
					Vector3 pos = passPlane.centerPos_ - dir * nextdistance;
					pos += forwardVec * advance;
					
					Vector3 workPos = pos;
					workPos.y += MAX_VELOCITY_CHANGE;
					// Finds the ground on layer 8: first straight down from pos, then from 100
					// units above over 200; otherwise the current height is used. The kart is then
					// dropped from 10 above.
					if (Physics.Raycast (pos, Vector3.down, out hit, MAX_VELOCITY_CHANGE, 1 << 8)) {
						pos = hit.point;
					} else if (Physics.Raycast (workPos, Vector3.down, out hit, MAX_VELOCITY_CHANGE * 2, 1 << 8)) {
						pos = hit.point;
					} else {
						pos.y = transform.position.y;
					}
					pos.y += 10f;
					
					TeleportPos (plane, pos, forwardVec, legalTerritory);	// ワープ先プレーン
					// Applied after the 2000 ms boost that TeleportPos sets.
					goPlayKart_.setBoost (boostTime, BoostKind.BoostStart);

				}
			}
		}
	}
	
	public void ItemTeleport (int boostTime, float distance)
	{
		float advance = 0f;									// 距離の調整
		bool legalTerritory = false;						// true:規定周以内でワープ

		// The course picks the plane, the forward adjustment and the lap flag from the distance.
		// The skill may change the plane index, which is clamped to the last plane rather than
		// wrapped.
		int plane = KartManager.Instance.goCourse_.GetNearDistancePlaneByKartIndex (controller.kartIndex_, distance, out advance, out legalTerritory);

		if(plane != -1) {
			float value = plane;
			// 現在自機を基準に値分先に飛ばす
			controller.SkillEffectChange (GameItem.TELEPORT, ref value);
		
			plane = (int)Mathf.Min(value, KartManager.Instance.goCourse_.passPlane_.Length-1);
		
			PassPlane passPlane = KartManager.Instance.goCourse_.passPlane_ [plane];
			if (passPlane != null) {
				int nextplane = KartManager.Instance.goCourse_.GetMainNextPlane (plane);
				if (nextplane != -1) {
					PassPlane nextpassPlane = KartManager.Instance.goCourse_.passPlane_[nextplane];
					if (nextpassPlane != null) {
		
						RaycastHit hit;
						Vector3 forwardVec = nextpassPlane.centerPos_ - passPlane.centerPos_;
						forwardVec.Normalize ();
						Vector3 dir = Vector3.Cross (forwardVec, Vector3.up);
						dir.y = 0f;		// 7/12 プレーン180度対応
						dir.Normalize ();
		
						Vector3 pos = passPlane.centerPos_ - dir * nextdistance;
						pos += forwardVec * advance;
						Vector3 workPos = pos;
						workPos.y += MAX_VELOCITY_CHANGE;
						if (Physics.Raycast (pos, Vector3.down, out hit, MAX_VELOCITY_CHANGE, 1 << 8)) {
							pos = hit.point;
						} else if (Physics.Raycast (workPos, Vector3.down, out hit, MAX_VELOCITY_CHANGE * 2, 1 << 8)) {
							pos = hit.point;
						} else {
							pos.y = transform.position.y;
						}
						pos.y += 10f;
						
						TeleportPos(plane, pos, forwardVec, legalTerritory);
						goPlayKart_.setBoost (boostTime, BoostKind.BoostStart);
		
					}
				}
			}
		}
	}

	private void OnDestroy ()
	{
		Core.EventSystem.KartResetEvent -= OnKartReset;
	}

	/// <summary>
	/// Reacts only to resets aimed at this kart. It warps the model, empties the drift gauge and
	/// gives a 500 ms boost. A running drift is ended with the out animation for the side taken
	/// from the current body animation.
	/// </summary>
	private void OnKartReset (int kartid, Vector3 pos, Quaternion rot, bool isFlush, bool isResetVel)
	{
		if (controller.kartIndex_ == kartid) {
			goPlayKart_.Warp (pos, rot, isFlush, isResetVel);
			goPlayKart_.ResetDriftGauge ();
			goPlayKart_.setBoost (500, BoostKind.BoostNormal);
			if (goPlayKart_.Drifted) {
				goPlayKart_.Drifted = false;
				if (goPlayKart_.KartBodyAnim == KartBodyAnimation.DRIFT_RIGHT_IN) {
					controller.SetKartBodyAnimation (KartBodyAnimation.DRIFT_RIGHT_OUT, true);
				} else {
					controller.SetKartBodyAnimation (KartBodyAnimation.DRIFT_LEFT_OUT, true);
				}
			} else {
				controller.SetKartBodyAnimation (KartBodyAnimation.IDLE, true);
			}
			controller.SetCharacterAnimation (CharacterAnimation.IDLE, WrapMode.Loop);
		}
	}

	private void processLeadCompensation ()
	{
	}

	public void readInfoAgain ()
	{
		director = Logic_Manager.Instance.DirectorSwitch;
		// Uses the same condition as the automatic drift path in FixedUpdate.
		goPlayKart_.AutoDrift = director || !playerOverride;
	}

	public void SetAccelerate (bool accel)
	{
		goPlayKart_.setAccel (accel);
	}

	public void SetAccelerate (float accel)
	{
		// Writes the analogue value straight into the model's controls, unlike the bool overload,
		// which goes through setAccel.
		goPlayKart_.m_ctrl.accel = accel;
	}

	public void SetBrake (bool brake)
	{
		goPlayKart_.setBrake (brake);
	}

	public void SetBrake (float brake)
	{
		goPlayKart_.m_ctrl.brake = brake;
	}

	/// <summary>
	/// Only a GoPlayKart can be driven; any other kart removes this component.
	/// </summary>
	public void SetKart (KartBasicController controller)
	{
		this.controller = controller;
		goPlayKart_ = controller.GetGoKart () as GoPlayKart;
		if (goPlayKart_ == null) {
			UnityEngine.Object.Destroy (this);
		}
	}

	public void SetMagnetTarget (Transform target)
	{
		if (target == null) {
			magnetTarget = null;
		} else {
			// A target without a KartWalker also leaves magnetTarget null.
			magnetTarget = target.GetComponent<KartWalker> ();
		}
	}

	public void SetPlayerOverride ()
	{
		// Nothing in this class clears it again, and AutoDrift changes only when readInfoAgain
		// runs.
		playerOverride = true;
	}

	public void SetSteer (float wheel)
	{
		goPlayKart_.Wheel = wheel;
	}

	public void SetSteerLeft ()
	{
		goPlayKart_.Wheel = -1;
	}

	public void SetSteerRight ()
	{
		goPlayKart_.Wheel = 1;
	}

	public void SetSteerStraight ()
	{
		goPlayKart_.Wheel = 0f;
	}

	private void Start ()
	{
		// Removes the component when SetKart was never called or did not find a GoPlayKart.
		if (goPlayKart_ == null) {
			UnityEngine.Object.Destroy (this);
		}
	}

	/// <summary>
	/// Moves the kart onto plane p in its current lane. The ground is found by one downward ray
	/// from 100 units above, the kart faces along toNextPlane_ and is nudged 1 unit ahead. The lap
	/// count is left unchanged.
	/// </summary>
	public void TeleportPlane (int p)
	{
		PassPlane passPlane = KartManager.Instance.goCourse_.passPlane_ [p];
		if (passPlane != null) {
			RaycastHit hit;
			Vector3 dir = Vector3.Cross (passPlane.normal_, Vector3.up);
			dir.y = 0f;
			dir.Normalize ();
			Vector3 pos = passPlane.centerPos_ - dir * nextdistance;
			pos.y += MAX_VELOCITY_CHANGE;
			if (Physics.Raycast (pos, Vector3.down, out hit, MAX_VELOCITY_CHANGE * 2, 1 << 8)) {
				pos = hit.point;
			} else {
				pos.y = transform.position.y;
			}
			pos.y += 10f;
			Vector3 forward = passPlane.toNextPlane_.normalized;
			
			pos += forward * 1f;
			TeleportPos (p, pos, forward, false);
		}
	}

	/// <summary>
	/// Ends any drift with a queued boost, records the lap if the jump crossed the lap end, and
	/// marks plane p as passed in the right direction. It then places the kart there, keeps its
	/// speed but points it along forward, and rebuilds the aim.
	/// </summary>
	private void TeleportPos (int p, Vector3 pos, Vector3 forward, bool crossend)
	{
		canDrift = false;	// アイテム当たり判定をせず当たったら無効になる
		KartManager.Instance.CanDrift = false;
		
		if (goPlayKart_.Drifted) {
			startTime = Time.realtimeSinceStartup;
			driftTime = (int)(goPlayKart_.driftTime * 1000f);
			needBoost = true;
			goPlayKart_.Drifted = false;
			if (driftleft) {
				controller.SetKartBodyAnimation (KartBodyAnimation.DRIFT_LEFT_OUT, true);
			} else {
				controller.SetKartBodyAnimation (KartBodyAnimation.DRIFT_RIGHT_OUT, true);
			}
		}

		//テレポートして周回数が変わった時の処理
		if (crossend) {
			int lap = KartManager.Instance.goCourse_.sectionInfo_ [controller.kartIndex_].lap_;
			if ((lap <= KartManager.Instance.goCourse_.sectionInfo_ [controller.kartIndex_].lapTime_.Length) == true) {
				// lap 1 stores its time in slot 0; the write happens only while lap stays within
				// the lapTime_ length.
				KartManager.Instance.goCourse_.sectionInfo_ [controller.kartIndex_].lapTime_ [lap - 1] = KartManager.Instance.GetPlayTime ();
				KartManager.Instance.goCourse_.sectionInfo_ [controller.kartIndex_].lap_ = lap + 1;
			}
		}
		KartManager.Instance.goCourse_.sectionInfo_ [controller.kartIndex_].latestPassingPlane_ = p;
		KartManager.Instance.goCourse_.sectionInfo_ [controller.kartIndex_].passCorrect_ = true;
		KartManager.Instance.goCourse_.sectionInfo_ [controller.kartIndex_].lastCorrectDirectionPassingPlane_ = p;
		
		transform.position = pos;
		transform.localRotation = Quaternion.LookRotation (forward, Vector3.up);							
		goPlayKart_.setBoost (2000, BoostKind.BoostStart);
		
		float magunitube = goPlayKart_.m_KartWLVel.magnitude;
		// Keeps the speed but turns it entirely along the new forward.
		goPlayKart_.m_KartWLVel = forward * magunitube;
		
		computeNextPos ();
	}

	/// <summary>
	/// Once frozen, the rotation captured at freeze time is held every frame. After the goal, the
	/// kart freezes when its real speed drops below 1; until then it is aligned to the ground under
	/// it.
	/// </summary>
	private void Update ()
	{
		if (freeze) {
			this.transform.localRotation = qua;
			return;
		}

		if (KartManager.Instance.goCourse_.IsKartGoalIn (controller.kartIndex_)) {
			if (goPlayKart_.m_KartRealVelocity.magnitude < 1f) {
				freeze = true;
				qua = transform.localRotation;
				return;
			}

			Quaternion basir = transform.localRotation;
			if (finalRight == Vector3.zero) {
				finalRight = transform.right;
			}

			RaycastHit hit;
			hit = new RaycastHit();
		
			//下方向に板ポリあるかチェック
			if (Physics.Raycast(new Ray(this.transform.position, Vector3.down), out hit, MAX_VELOCITY_CHANGE, 1 << 8)) {
														
				// Forward is built from the captured right vector and the ground normal, so the
				// heading set at the goal is kept on slopes.
				Vector3 dir = Vector3.Cross (finalRight, hit.normal);
				basir = Quaternion.LookRotation (dir, hit.normal);
			}

			this.transform.localRotation = basir;
		} 
	}
}
