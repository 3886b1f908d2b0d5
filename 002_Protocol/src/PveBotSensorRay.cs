/*
 * Drives a PvE bot kart's sensing each frame by casting rays at the course and nearby objects and
 * keeping one prioritised SensorTarget, exposed through Target and NeedGaurd. LateUpdate runs its
 * checks in a fixed order: bridge, walls, drift, a recheck of the held target, shortcut, boost
 * heading, turn, then object search. The first three end the frame as soon as they claim the
 * target. Track directions are recomputed only on the frame a new pass plane is reached, and only
 * those frames run drift, turn and the wide object scan. Among object hits, a lower SensorType
 * value replaces a higher one.
 */
using UnityEngine;

public class PveBotSensorRay : MonoBehaviour
{
	/// <summary>
	/// Rays fanned to each side of straight ahead in FindTarget; with the centre ray the fan has 11
	/// rays.
	/// </summary>
	private const int rayHalfCount = 5;

	// -------------------------------------------
	private	PveBotController	ctrl;
	private	GoPlayKart		kart;
	private KartWalker		kartWalker;
	/// <summary>
	/// Set by CheckTarget when a dropped item is close ahead and cleared at the start of each
	/// sensing pass, so it only reflects the current frame.
	/// </summary>
	private	bool			needGuard;
	
	// -------------------------------------------
	public	float			rayRadius 				= 30f;
	/// <summary>
	/// Front wall threshold scaled by the speed ratio; the front rays themselves reach rayMaxMargin
	/// * GetMaxRatio().
	/// </summary>
	public	float			rayMaxMargin			= 20f;
	/// <summary>
	/// Lateral margin used as the bridge centring tolerance, the side clearance a turn needs, and
	/// the close-hazard distance for needGuard.
	/// </summary>
	public	float			rayMinMargin			= 7f;
	/// <summary>
	/// Half-width in degrees of the forward cone used for target acceptance, wall rays, fan spread
	/// and track-alignment tests.
	/// </summary>
	public	float			rayMarginAngle			= 15f;
	public	bool			useDrift				= true;
	public	bool			NeedGaurd	{ get { return needGuard; } }

	// -------------------------------------------
	private	int				layerMask;
	private SensorTarget	target;
	public	SensorTarget	Target		{ get { return target; } }

	// -------------------------------------------
	private	int				lastPlane	= -1;
	/// <summary>
	/// Armed when the kart reaches a drift-in plane and cleared when DRIFT_IN is chosen or no drift
	/// section is found, so drift-in fires once per section.
	/// </summary>
	private	bool			inDriftArea	= false;
	/// <summary>
	/// Side and front ray distances refreshed each frame by CheckBridge and HitWallTest and reused
	/// by CheckDrift and DetermineEffectTurn; a value equal to the ray length means nothing was
	/// hit.
	/// </summary>
	private float			distHitSideLeft;
	private float			distHitSideRight;
	private float			distHitFrontLeft;
	private float			distHitFrontRight;
	/// <summary>
	/// Flattened unit directions of the track segment just ahead and the one after it; zero until
	/// the first plane is passed.
	/// </summary>
	private Vector3			dirTrackCur;
	private Vector3			dirTrackNext;

	// -------------------------------------------
	void Start()
	{
		ctrl		= GetComponent<PveBotController>();
		kart		= ctrl.GetGoKart() as GoPlayKart;
		kartWalker	= GetComponent<KartWalker>();

		// Object layers the wide scan can classify in IdentifyTarget.
		layerMask	= 0;
		layerMask	|= (1 << (int)Layers.ACCEL);
		layerMask	|= (1 << (int)Layers.TELEPORT);
		layerMask	|= (1 << (int)Layers.APC);
		layerMask	|= (1 << (int)Layers.LIGHT);
		layerMask	|= (1 << (int)Layers.NET_PLAYER);
		layerMask	|= (1 << (int)Layers.ONLY_KART);
		lastPlane	= -1;
		inDriftArea	= false;
	}
	
	void LateUpdate()
	{
		// No sensing before the start, after the race ends, after the goal or while dead; the
		// previous target and needGuard stay as they were.
		if (!ctrl.IsGameReady || ctrl.IsDead || ctrl.IsGameEnd || ctrl.IsGoalIn) return;

		needGuard					= false;
		float		ratio			= ctrl.GetSpeedControlRatio();
		// Computed first so the track directions used by the checks below are current.
		bool		isPassedPlane	= UpdatePassplane();
		
		// Bridge, wall and drift results override everything else and end the frame early, in that
		// priority.
		if (CheckBridge(ref target))
			return;

		if (HitWallTest(ref target, ratio))
		{
			return;
		}
		
		if (isPassedPlane && CheckDrift(ref target, ratio))
			return;
		
		// A target kept from earlier frames is dropped while boosting, when its object is gone, or
		// when it fails the angle and distance test again.
		if (target.IsValid)
		{
			if ((kart.isRealBoost()) || target.Trans == null)	// 부스터/슈팅올 상태에서 타겟이 있으면 무시해도 됨?
			{
				Invalidate(ref target);
			}
			else if (!CheckTarget(target.Type, target.Trans, ratio))	// 타겟이 방벽에 숨어있으면 무시해도 됨
			{
				Invalidate(ref target);
			}
		}

		// Later steps may each overwrite the target, but each skips when a lower-valued type is
		// already held.
		if (!target.IsValid)
		{
			Invalidate(ref target);

			if (ctrl.CheckAILevel())
				CheckShortcut(ref target);
			
			if (ctrl.CheckAILevel() && kart.isRealBoost())
				AdjustBoostDirection(ref target, ratio);

			if (ctrl.CheckAILevel() && isPassedPlane)
				DetermineEffectTurn(ref target, ratio);

			// On plane-passing frames the full fan runs; on other frames a single straight ray
			// looks only for APC-layer objects.
			if (ctrl.CheckAILevel())
				if (isPassedPlane)
					FindTarget(ref target, ratio);
				else
					FindFrontHazard(ref target, ratio);
		}
	}

	// --------------------------------------------------------------
	private	bool	UpdatePassplane()
	{
		// Track direction comes from plane centres 0, 2 and 4 ahead of the last passed plane, with
		// the kart's up component removed so slopes do not tilt it; when a plane is missing the
		// kart's own forward is kept.
		int		planeIdx	= KartManager.Instance.goCourse_.GetLatestPassingPlane(ctrl.kartIndex_);
		if (planeIdx == lastPlane || planeIdx == -1)	return false;

		lastPlane		= planeIdx;
		dirTrackCur		= transform.forward;
		dirTrackNext	= transform.forward;

		PassPlane	plane0	= KartManager.Instance.goCourse_.GetNextXPassPlane(lastPlane, 0);
		PassPlane	plane1	= KartManager.Instance.goCourse_.GetNextXPassPlane(lastPlane, 2);
		PassPlane	plane2	= KartManager.Instance.goCourse_.GetNextXPassPlane(lastPlane, 4);
		if (plane0 != null && plane1 != null)
		{
			dirTrackCur		= plane1.centerPos_ - plane0.centerPos_;
			dirTrackCur		-= Vector3.Project(dirTrackCur, transform.up);
			dirTrackCur.Normalize();
		}
		if (plane1 != null && plane2 != null)
		{
			dirTrackNext	= plane2.centerPos_ - plane1.centerPos_;
			dirTrackNext	-= Vector3.Project(dirTrackNext, transform.up);
			dirTrackNext.Normalize();
		}
		return true;
	}

	/// <summary>
	/// Treats the kart as on a bridge when neither side ray finds anything within 50 units, then
	/// uses the sideways offset from the next plane's centre to pick a side.
	/// </summary>
	private bool	CheckBridge(ref SensorTarget t)
	{
		// 다리 예외처리 : 방벽은 없고 그 주변으로만 게이트가 있는 지형이어서
		distHitSideLeft		= EmitRaySide(transform.position, dirTrackCur, -90f, 50f);
		// Both side distances are stored before any early return, so DetermineEffectTurn always
		// sees this frame's values.
		distHitSideRight	= EmitRaySide(transform.position, dirTrackCur, 90f, 50f);
		if (distHitSideLeft < 50f || distHitSideRight < 50f)
			return false;

		if (lastPlane == -1)	return false;
		PassPlane	plane	= KartManager.Instance.goCourse_.GetNextXPassPlane(lastPlane, 0);
		if (plane == null)		return false;

		// Removing the up and track-direction parts leaves only the sideways offset, e.g. 8 units
		// with the default margin 7 gives BRIDGE_L or BRIDGE_R by the cross product sign, while 5
		// gives BRIDGE_C.
		Vector3		v		= transform.position - plane.centerPos_;
		v					-= Vector3.Project(v, transform.up);
		v					-= Vector3.Project(v, dirTrackCur);
					
		Invalidate(ref t);
		t.IsValid	= true;
		if (v.magnitude > rayMinMargin)
			t.Type	= Vector3.Dot(Vector3.Cross(dirTrackCur, v), transform.up) >= 0 ? SensorType.BRIDGE_L : SensorType.BRIDGE_R;
		else
			t.Type	= SensorType.BRIDGE_C;

		return true;
	}

	/// <summary>
	/// The two front rays open wider at a lower speed ratio, e.g. 15/1 gives 15° and 15/0.5 gives
	/// 30°. A hit on the nearer side closer than rayMaxMargin * ratio sets WALL_R for a left hit
	/// and WALL_L for a right hit; equal distances set nothing.
	/// </summary>
	private bool	HitWallTest(ref SensorTarget t, float ratio)
	{
		SensorType		st			= SensorType.UNKOWN;
		distHitFrontLeft	= EmitRaySide(transform.position, transform.forward, -rayMarginAngle/ratio, rayMaxMargin * ctrl.GetMaxRatio());
		distHitFrontRight	= EmitRaySide(transform.position, transform.forward, rayMarginAngle/ratio, rayMaxMargin * ctrl.GetMaxRatio());
		if (distHitFrontLeft < distHitFrontRight && distHitFrontLeft < rayMaxMargin * ratio)
		st			= SensorType.WALL_R;
		else if (distHitFrontRight < distHitFrontLeft && distHitFrontRight < rayMaxMargin * ratio)
		st			= SensorType.WALL_L;
		
		if (st != SensorType.UNKOWN)
		{
			Invalidate(ref t);
			t.IsValid	= true;
			t.Type		= st;
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// While drifting, ends the drift once driftTime exceeds 4, or exceeds 2 and the next segment
	/// bends less than rayMarginAngle. Otherwise starts one when the section is armed, more than 3
	/// planes remain before driftOut and both front rays are clear beyond rayMaxMargin * ratio.
	/// </summary>
	private bool	CheckDrift(ref SensorTarget t, float ratio)
	{
		int		driftIn, driftOut;
		bool	found	= KartManager.Instance.goCourse_.findDriftInAndOut(lastPlane, out driftIn, out driftOut);
		if (!found)
		{
			inDriftArea	= false;
			return false;
		}

		if (lastPlane == driftIn)
			inDriftArea	= true;

		if (kart.Drifted)	// 드리프트 아웃 검사
		{
			if (kart.driftTime > 4f
				|| (kart.driftTime > 2f && Vector3.Angle(dirTrackCur, dirTrackNext) < rayMarginAngle))
			{
				Invalidate(ref t);
				t.IsValid	= true;
				t.Type		= SensorType.DRIFT_OUT;
				return true;
			}
		}
		else 				// 드리프트 입 검사
		{
			if (kartWalker.canDrift && inDriftArea
				&& (lastPlane + 3 < driftOut)
				&& Mathf.Min(distHitFrontLeft, distHitFrontRight) > rayMaxMargin * ratio)
			{
				// Disarmed before the AI-level check, so a bot that fails that check gets no drift
				// in this section.
				inDriftArea	= false;
				if (ctrl.CheckAILevel())
				{
					Invalidate(ref t);
					t.IsValid	= true;
					t.Type		= SensorType.DRIFT_IN;
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// When the heading is off the track by more than rayMarginAngle, picks the side by the cross
	/// product sign and scores the error in cone widths, e.g. 30° off gives Score 2.
	/// </summary>
	private	void	AdjustBoostDirection(ref SensorTarget t, float ratio)
	{
		if (t.IsValid && (int)t.Type < (int)SensorType.BOOST_STRAIGHT_L)	// 이펙트 아이콘
			return;
		if (lastPlane == -1)
			return;
		
		float	ap	= Vector3.Angle(transform.forward, dirTrackCur);
		if (ap > rayMarginAngle)
		{
			t.IsValid	= true;
			t.Type		= (Vector3.Dot(Vector3.Cross(transform.forward, dirTrackCur), transform.up) <= 0) ? SensorType.BOOST_STRAIGHT_L : SensorType.BOOST_STRAIGHT_R;
			t.Score		= ap / rayMarginAngle;
		}
	}
	
	/// <summary>
	/// Looks two planes ahead. Only when the kart is off a branch plane and that plane is on one,
	/// it marks SHORTCUT_L or SHORTCUT_R from the side of the heading where that plane's centre
	/// lies.
	/// </summary>
	private void	CheckShortcut(ref SensorTarget t)
	{
		if (t.IsValid && (int)t.Type < (int)SensorType.SHORTCUT_L)		return;	// 다른 아이콘이 있으면 하지 마라
		if (lastPlane == -1)											return;
		if (KartManager.Instance.goCourse_.passPlaneSequence_.OnBranch(lastPlane))	return;	// 현재가 틀 번호 상에 있으면 끝

		int			xPlaneIdx;
		PassPlane	xPlane	= KartManager.Instance.goCourse_.GetNextXPassPlane(lastPlane, 2, out xPlaneIdx);
		if (xPlane == null)
			return;
		if (!KartManager.Instance.goCourse_.passPlaneSequence_.OnBranch(xPlaneIdx))				// 도달한 위치가 틀 번호 상에 있어야 한다
			return;
		
		// 도달할 위치의 방향을 보고 결정함.
		Vector3 dirTarget = xPlane.centerPos_ - transform.position;
		dirTarget	-= Vector3.Project(dirTarget, transform.up);
		dirTarget.Normalize();
		Invalidate(ref t);
		t.IsValid	= true;
		t.Type = (Vector3.Dot(Vector3.Cross(transform.forward, dirTarget), transform.up) <= 0) ? SensorType.SHORTCUT_L : SensorType.SHORTCUT_R;
	}
		
	/// <summary>
	/// Signals a turn when the next segment bends more than half the cone (7.5° by default) and the
	/// kart is either still aligned with the current segment or angled to the other side. The turn
	/// side needs clearance over rayMinMargin, and Score carries the speed ratio.
	/// </summary>
	private void	DetermineEffectTurn(ref SensorTarget t, float ratio)
	{
		if (t.IsValid && t.Type < SensorType.TURN_L)	// 타겟이 표시되고 있으면 스킵
			return;
		if (lastPlane == -1)
			return;
		
		float		dirChangeAngle	= Vector3.Angle(dirTrackCur, dirTrackNext);
		float		apForward		= Vector3.Angle(dirTrackCur, transform.forward);
		SensorType	typeByFuture	= (Vector3.Dot(Vector3.Cross(dirTrackCur, dirTrackNext), transform.up) <= 0) ? SensorType.TURN_L : SensorType.TURN_R;
		SensorType	typeByCurrent	= (Vector3.Dot(Vector3.Cross(dirTrackCur, transform.forward), transform.up) <= 0) ? SensorType.TURN_L : SensorType.TURN_R;
		if (dirChangeAngle > rayMarginAngle * 0.5f && (apForward < rayMarginAngle*0.5f || typeByFuture != typeByCurrent))
		{
			if (distHitSideLeft > rayMinMargin && typeByFuture == SensorType.TURN_L)
			{
				Invalidate(ref t);
				t.IsValid	= true;
				t.Type		= SensorType.TURN_L;
				t.Score		= ratio;
			}
			else if (distHitSideRight > rayMinMargin && typeByFuture == SensorType.TURN_R)
			{
				Invalidate(ref t);
				t.IsValid	= true;
				t.Type		= SensorType.TURN_R;
				t.Score		= ratio;
			}
		}
	}

	private void	FindFrontHazard(ref SensorTarget t, float ratio)
	{
		Vector3 rayStart	= transform.position + transform.forward*2 + transform.up;
		EmitRayTarget(ref t, rayStart, 0f, ratio, 1 << (int)Layers.APC);
	}

	private void		FindTarget(ref SensorTarget t, float ratio)
	{
		Vector3 rayStart = transform.position + transform.forward*2 + transform.up;
		EmitRayTarget(ref t, rayStart, 0, ratio, layerMask);
		// With the defaults the fan covers 0°, ±3°, ±6°, ±9°, ±12° and ±15°.
		for (int i=0; i<rayHalfCount; i++)
		{
			EmitRayTarget(ref t, rayStart, rayMarginAngle * (i + 1) / (float)rayHalfCount, ratio, layerMask);
			EmitRayTarget(ref t, rayStart, -rayMarginAngle * (i + 1) / (float)rayHalfCount, ratio, layerMask);
		}
	}
	
	/// <summary>
	/// Ray length scales with the speed ratio. A hit replaces the held target only when its type
	/// has a lower enum value, and equal ITEM_BOX hits compete on GetItemScore.
	/// </summary>
	private void EmitRayTarget(ref SensorTarget t, Vector3 rayStart, float angle, float ratio, int layerMaskTarget)
	{
		RaycastHit		hitInfo;
		float			dist		= rayRadius * ratio;
		Quaternion		qt			= Quaternion.AngleAxis(angle, transform.up);
		Vector3			dir			= qt * transform.forward;
		
		if (Physics.Raycast(rayStart, dir, out hitInfo, dist, layerMaskTarget))
		{
			SensorType	st	= IdentifyTarget(ref hitInfo);
			if (st == SensorType.UNKOWN)		return;
			if (!CheckTarget(st, hitInfo.transform, ratio))	return;
			
			if (!t.IsValid || t.Type > st)
			{
				Invalidate(ref t);
				t.IsValid	= true;
				t.Type		= st;
				t.Trans		= hitInfo.transform;
				if (st == SensorType.ITEM_BOX)
					t.Score		= GetItemScore(t.Trans);	// 박스의 방향에 따라 점수
			}
			else if (t.Type == st && st == SensorType.ITEM_BOX)
			{
				float	score	= GetItemScore(hitInfo.transform);
				if (score > t.Score)
				{
					Invalidate(ref t);
					t.IsValid	= true;
					t.Type		= st;
					t.Trans		= hitInfo.transform;
					t.Score		= score;
				}
			}
		}
	}
	
	/// <summary>
	/// Rotates forward about the kart's up axis and casts from one unit above position against
	/// COLLAPSIBLE_FLOOR only, returning len when nothing is hit.
	/// </summary>
	private float EmitRaySide(Vector3 position, Vector3 forward, float angle, float len)
	{
		RaycastHit		hitInfo;
		Quaternion		qt			= Quaternion.AngleAxis(angle, transform.up);
		Vector3			dir			= qt * forward;
		Vector3			rayStart	= position + transform.up;
		
		if (Physics.Raycast(rayStart, dir, out hitInfo, len, (1 << (int)Layers.COLLAPSIBLE_FLOOR)))
		{
			return hitInfo.distance;
		}
		return len;
	}
	
	/// <summary>
	/// APC hits count as an ItemBox holding an item, or, by components on the parent and
	/// grandparent, as a banana, timer bomb, water bomb or poison bomb. Lights count only while
	/// off, and every other case returns UNKOWN, which EmitRayTarget ignores.
	/// </summary>
	private SensorType	IdentifyTarget(ref RaycastHit hitInfo)
	{
		Transform	trans	= hitInfo.transform;
		if (trans == null)	return SensorType.UNKOWN;
		
		int	layer			= (1 << hitInfo.transform.gameObject.layer);
		switch (layer)
		{
		case (1 << (int)Layers.NET_PLAYER):		return SensorType.ROLE_USER;
		case (1 << (int)Layers.ONLY_KART):		return SensorType.ROLE_BOT;
		case (1 << (int)Layers.APC):
			{
				ItemBox		ib		= trans.GetComponent<ItemBox>();
				if (ib != null)
				{
					if (ib.Item != GameItem.NONE)
						return SensorType.ITEM_BOX;
				}
				else
				{
					if (trans.transform.parent == null)		break;
					if (trans.transform.parent.GetComponent<GoItemBanana>() != null)		return SensorType.BANANA;
					if (trans.transform.parent.GetComponent<GoItemBomb>() != null)			return SensorType.TIMER_BOMB;
					if (trans.transform.parent.parent == null)		break;
					if (trans.transform.parent.parent.GetComponent<GoItemWaterBomb>() != null)		return SensorType.WATER_BOMB;
					if (trans.transform.parent.parent.GetComponent<GoItemPoisonWaterBomb>() != null)return SensorType.POISON_BOMB;
				}
				break;
			}
		case (1 << (int)Layers.ACCEL):			return SensorType.ACCEL;
		case (1 << (int)Layers.TELEPORT):		return SensorType.TELEPORT;
		case (1 << (int)Layers.LIGHT):
			TeamBonusSpotSingleLight	bs		= trans.GetComponent<TeamBonusSpotSingleLight>();
			if (bs != null && !bs.IsOn)	return SensorType.TRAFFIC_LIGHT;
			break;
		}
		
		return SensorType.UNKOWN;
	}
	
	// --------------------------------------------------------------
	private bool		CheckTarget(SensorType sensorType, Transform trans, float ratio)
	{
		// Karts must be within rayMarginAngle and 5 units. Dropped items must be within the cone
		// and raise needGuard when closer than rayMinMargin * ratio (3.5 at ratio 0.5). Accel pads
		// need the cone, item boxes are always rejected, and other types pass within 80°.
		Vector3		delta		= trans.position - transform.position;
		if (sensorType == SensorType.ROLE_BOT || sensorType == SensorType.ROLE_USER)
		{
			if (Vector3.Angle(transform.forward, delta) > rayMarginAngle || delta.magnitude > 5.0f) 
				return false;
		}
		else if (sensorType == SensorType.WATER_BOMB || sensorType == SensorType.TIMER_BOMB
				|| sensorType == SensorType.POISON_BOMB || sensorType == SensorType.BANANA)
		{
			if (Vector3.Angle(transform.forward, delta) > rayMarginAngle) 
				return false;
			if (delta.magnitude < rayMinMargin*ratio)
				needGuard	= true;
		}
		else if (sensorType == SensorType.ACCEL)
		{
			if (Vector3.Angle(transform.forward, delta) > rayMarginAngle)
				return false;
		}
		else if (sensorType == SensorType.ITEM_BOX)
		{
			return false;
		}
		else
		{
			if (Vector3.Angle(transform.forward, delta) > 80f)
				return false;
		}
		return true;
	}
	
	/// <summary>
	/// Clears every field so a newly set target carries no Trans or Score from the previous one.
	/// </summary>
	private void Invalidate(ref SensorTarget t)
	{
		t.IsValid	= false;
		t.Type		= SensorType.UNKOWN;
		t.Trans		= null;
		t.Score		= 0;
	}
	
	/// <summary>
	/// Gives 1 straight ahead, falling linearly to 0 at 30° or more, e.g. 15° gives 0.5.
	/// </summary>
	private float GetItemScore(Transform trans)
	{
		Vector3 delta = trans.position - transform.position;
		float ap = Vector3.Angle(transform.forward, delta);
		return 1 - Mathf.Clamp(ap, 0, 30)/30;
	}
}
