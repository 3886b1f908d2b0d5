/*
 * Sends an octopus item from a source kart to a target kart through a state machine that Update
 * advances. INIT places the octopus and warns the target, RISE lifts it above the source, FLY
 * carries it along a curve to the target, STAY rides on the target for DURATION_STAY seconds, END
 * lifts it away and DESTROY deactivates the object. One tick field times every phase and is reset
 * at each transition. When FLY ends, a GoItemBlackAngel or a successful defence blocks the hit
 * through Cancel; otherwise the hit is reported and the item is added to the target's controller.
 * Cancel and OnClickCount cut STAY short by pushing its timer past the duration.
 */
using System;

public class GoItemOctopus : ItemBasicController
{
	private enum ItemObject
	{
		FLY,
		STAY,
		TAIL,
		BEHIT,
		SIZE
	}

	private enum State
	{
		INIT,
		RISE,
		FLY,
		STAY,
		END,
		DESTROY
	}

	private static string[] names = new string[]
	{
		"fly",
		"stay",
		"tail",
		"behit"
	};

	/// <summary>
	/// Phase lengths in seconds: RISE 0.7, FLY 1, STAY 3 and END 0.5. Each is compared against tick
	/// after tick was reset at the previous transition.
	/// </summary>
	public static float DURATION_RISE = 0.7f;

	public static float DURATION_FLY = 1f;

	public static float DURATION_STAY = 3f;

	public static float DURATION_END = 0.5f;

	/// <summary>
	/// Written to the target GoPlayKart's DragFactor on each physics step while the octopus stays
	/// on it.
	/// </summary>
	public static float KART_DRAG_FACTOR = 3f;

	private int srcKartIndex_;

	private int targetKartIndex_;

	private UnityEngine.Transform srcKartBodyTrans_;

	private UnityEngine.Transform dstKartBodyTrans_;

	private UnityEngine.Transform dstKartCharTrans_;

	private UnityEngine.Transform cameraTrans_;

	/// <summary>
	/// Cached in ObjectSetting from the "tail" and "behit" children. In STAY, Update moves them in
	/// front of the camera when the player's kart is the target.
	/// </summary>
	private UnityEngine.Transform tailTrans_;

	private UnityEngine.Transform behitTrans_;

	private UnityEngine.GameObject[] itemObjects_ = new UnityEngine.GameObject[4];

	private UnityEngine.Vector3[] ctrlPtr = new UnityEngine.Vector3[4];

	private GoKart destKart;

	private GoPlayKart targetPlayKart;

	private GoItemOctopus.State state_;

	private float tick;

	/// <summary>
	/// Counts OnClickCount calls. Reaching clickCountMax (8) cancels the octopus.
	/// </summary>
	private int clickCount;

	private int clickCountMax = 8;

	/// <summary>
	/// Forces STAY with tick one second past DURATION_STAY (4 with the default 3). The next Update
	/// therefore moves straight to END and raises the cancel event again there.
	/// </summary>
	public override void Cancel()
	{
		base.Cancel();
		this.state_ = GoItemOctopus.State.STAY;
		this.tick = GoItemOctopus.DURATION_STAY + 1f;
		this.clickCount = 0;
		Core.EventSystem.RaiseCancelItem(this, this.targetKartIndex_);
	}

	private void FixedUpdate()
	{
		if (this.state_ == GoItemOctopus.State.STAY && this.targetPlayKart != null)
		{
			this.targetPlayKart.DragFactor = GoItemOctopus.KART_DRAG_FACTOR;
		}
	}

	public override void Initialize(ItemParam param)
	{
		ItemOctoPusParam itemOctoPusParam = (ItemOctoPusParam)param;
		// On a null parameter or an invalid kart index, the state becomes DESTROY without
		// deactivating. The final else of the next Update keeps DESTROY and then deactivates the
		// object.
		if (itemOctoPusParam == null)
		{
			this.state_ = GoItemOctopus.State.DESTROY;
			return;
		}
		if (!KartManager.Instance.IsValidKart(itemOctoPusParam.iFrom) || !KartManager.Instance.IsValidKart(itemOctoPusParam.iDest))
		{
			this.state_ = GoItemOctopus.State.DESTROY;
			return;
		}
		// INIT leaves placement to the first Update, and all four child visuals start hidden.
		this.state_ = GoItemOctopus.State.INIT;
		this.clickCount = 0;
		base.Initialize(param);
		for (int i = 0; i < 4; i++)
		{
			this.SetEnableItemObject((GoItemOctopus.ItemObject)i, false);
		}
		this.srcKartIndex_ = itemOctoPusParam.iFrom;
		this.targetKartIndex_ = itemOctoPusParam.iDest;
		this.srcKartBodyTrans_ = KartManager.Instance.goKart_[this.srcKartIndex_].controller_.KartBodyTransform;
		this.dstKartCharTrans_ = KartManager.Instance.goKart_[this.targetKartIndex_].controller_.Character.transform;
		this.destKart = KartManager.Instance.goKart_[this.targetKartIndex_];
		GoKart goKart = KartManager.Instance.goKart_[this.targetKartIndex_];
		this.dstKartBodyTrans_ = goKart.controller_.KartBodyTransform;
		// The as cast leaves targetPlayKart null for targets that are not GoPlayKart, and
		// FixedUpdate then applies no drag.
		this.targetPlayKart = (goKart as GoPlayKart);
		// Main camera transform, used in STAY to place the tail in front of the player's view.
		this.cameraTrans_ = UnityEngine.Camera.main.transform;
		if (itemOctoPusParam.iFrom == KartManager.PLAYER_KART_IDX)
		{
			Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.OCTOPUS_USE, true);
		}
	}

	/// <summary>
	/// Fills itemObjects_ by matching child names against names. It also caches the tail (index 2)
	/// and behit (index 3) transforms. Unmatched children are skipped, and a later duplicate name
	/// overwrites the earlier one.
	/// </summary>
	protected override void ObjectSetting()
	{
		System.Collections.IEnumerator enumerator = base.transform.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				UnityEngine.Transform transform = (UnityEngine.Transform)enumerator.Current;
				for (int i = 0; i < 4; i++)
				{
					if (GoItemOctopus.names[i] == transform.name)
					{
						this.itemObjects_[i] = transform.gameObject;
						if (i == 2)
						{
							this.tailTrans_ = transform;
						}
						if (i == 3)
						{
							this.behitTrans_ = transform;
						}
						break;
					}
				}
			}
		}
		finally
		{
			IDisposable disposable;
			if ((disposable = (enumerator as IDisposable)) != null)
			{
				disposable.Dispose();
			}
		}
	}

	/// <summary>
	/// Each call below the limit swaps the tail for a one-shot behit animation. The call that
	/// reaches clickCountMax resets the counter and cancels instead: calls 1 to 7 play behit, and
	/// call 8 cancels.
	/// </summary>
	private void OnClickCount()
	{
		this.clickCount++;
		if (this.clickCount >= this.clickCountMax)
		{
			this.clickCount = 0;
			this.Cancel();
			return;
		}
		this.SetEnableItemObject(GoItemOctopus.ItemObject.TAIL, false);
		this.SetEnableItemObject(GoItemOctopus.ItemObject.BEHIT, true, UnityEngine.WrapMode.Once);
	}

	private void OnDestroy()
	{
	}

	private void SetEnableItemObject(GoItemOctopus.ItemObject obj, bool isEnable)
	{
		this.SetEnableItemObject(obj, isEnable, UnityEngine.WrapMode.Loop);
	}

	/// <summary>
	/// Null slots are ignored. Enabling a slot rewinds its Animation and plays it with the given
	/// wrap mode; the shorter overload passes Loop.
	/// </summary>
	private void SetEnableItemObject(GoItemOctopus.ItemObject obj, bool isEnable, UnityEngine.WrapMode wrap)
	{
		UnityEngine.GameObject gameObject = this.itemObjects_[(int)obj];
		if (gameObject != null)
		{
			UnityEngine.Animation animation = gameObject.animation;
			this.itemObjects_[(int)obj].SetActive(isEnable);
			if (isEnable && animation != null)
			{
				animation.wrapMode = wrap;
				animation.Rewind();
				animation.Play();
			}
		}
	}

	private void Update()
	{
		// tick grows every frame. Each phase reads it and resets it to 0 when it advances.
		this.tick += UnityEngine.Time.deltaTime;
		// A target that has crossed the goal, or whose body transform is gone, ends the item from
		// any state.
		if (KartManager.Instance.goCourse_.IsKartGoalIn(this.targetKartIndex_) || this.dstKartBodyTrans_ == null)
		{
			this.state_ = GoItemOctopus.State.DESTROY;
		}
		// INIT is a plain if, so after switching to RISE, the RISE branch below runs in this same
		// frame.
		if (this.state_ == GoItemOctopus.State.INIT)
		{
			this.tick = 0f;
			this.state_ = GoItemOctopus.State.RISE;
			this.SetEnableItemObject(GoItemOctopus.ItemObject.FLY, true);
			base.transform.position = this.srcKartBodyTrans_.position;
			base.transform.rotation = UnityEngine.Quaternion.Euler(UnityEngine.Vector3.zero);
			if (this.targetKartIndex_ == KartManager.PLAYER_KART_IDX)
			{
				Core.EventSystem.RaiseItemWarningSign(GameItem.OCTOPUS);
			}
			KartManager.Instance.goKart_[this.targetKartIndex_].controller_.WillBeHitted(GameItem.OCTOPUS);
		}
		if (this.state_ == GoItemOctopus.State.RISE)
		{
			// Rises linearly from 1.5 to 3 units above the source over 0.7 s, ending where FLY's
			// first control point sits. At tick 0.35 it is 2.25 above the source.
			base.transform.position = this.srcKartBodyTrans_.position + UnityEngine.Vector3.up * 1.5f + UnityEngine.Vector3.up * 1.5f * (this.tick / GoItemOctopus.DURATION_RISE);
			if (this.tick > GoItemOctopus.DURATION_RISE)
			{
				this.tick = 0f;
				this.state_ = GoItemOctopus.State.FLY;
			}
		}
		else if (this.state_ == GoItemOctopus.State.FLY)
		{
			// Control points are rebuilt every frame from the current kart positions, so the path
			// follows both karts. They sit 3 units above the source, 10.5 above it, 9 above the
			// target and 1.5 above the target.
			this.ctrlPtr[0] = this.srcKartBodyTrans_.position + UnityEngine.Vector3.up * 3f;
			this.ctrlPtr[1] = this.ctrlPtr[0] + UnityEngine.Vector3.up * 7.5f;
			this.ctrlPtr[2] = this.dstKartBodyTrans_.position + UnityEngine.Vector3.up * 9f;
			this.ctrlPtr[3] = this.dstKartBodyTrans_.position + UnityEngine.Vector3.up * 1.5f;
			// Squaring the time fraction eases the motion in. At tick 0.5 s the curve parameter is
			// 0.25, and it reaches 1 at 1 s.
			float num = this.tick / GoItemOctopus.DURATION_FLY;
			num *= num;
			UnityEngine.Vector3 position = MathHelper.BEZ3(num, this.ctrlPtr[0], this.ctrlPtr[1], this.ctrlPtr[2], this.ctrlPtr[3]);
			base.transform.position = position;
			if (this.tick > GoItemOctopus.DURATION_FLY)
			{
				this.tick = 0f;
				this.state_ = GoItemOctopus.State.STAY;
				this.SetEnableItemObject(GoItemOctopus.ItemObject.FLY, false);
				this.SetEnableItemObject(GoItemOctopus.ItemObject.STAY, true);
				// Blocking is checked on arrival. A GoItemBlackAngel or a successful defence shows
				// the shield and cancels, while a target already holding this item or a GoItemUFO
				// ends the octopus at once.
				GoKart goKart = KartManager.Instance.goKart_[this.targetKartIndex_];
				if (goKart.controller_.ItemTypeExists(typeof(GoItemBlackAngel)))
				{
					goKart.controller_.showSheidAnimation();
					this.Cancel();
					return;
				}
				if (goKart.controller_.IsCanDefence(GameItem.OCTOPUS))
				{
					goKart.controller_.showSheidAnimation();
					this.Cancel();
					return;
				}
				if (goKart.controller_.HasItem(this) || goKart.controller_.HasItem(typeof(GoItemUFO)))
				{
					this.state_ = GoItemOctopus.State.DESTROY;
					base.gameObject.SetActive(false);
					return;
				}
				// The applied event returns the guard result. It picks which sign to show only
				// when the player is the source, along with the action camera on the target.
				Core.EventSystem.GuardType guardType = Core.EventSystem.RaiseItemApplyed(this.srcKartIndex_, this.targetKartIndex_, GameItem.OCTOPUS, 0f);
				if (this.srcKartIndex_ == KartManager.PLAYER_KART_IDX)
				{
					Core.EventSystem.RaiseActionCam(KartManager.Instance.goKart_[this.targetKartIndex_].controller_.Character);
					switch (guardType)
					{
					case Core.EventSystem.GuardType.none:
						Core.EventSystem.RaiseItemHitSign(GameItem.OCTOPUS);
						break;
					case Core.EventSystem.GuardType.shield:
						Core.EventSystem.RaiseShieldSign(true);
						break;
					case Core.EventSystem.GuardType.blackshield:
						Core.EventSystem.RaiseShieldSign(false);
						break;
					}
				}
				// The tail overlay is shown only when the player's kart is hit.
				if (this.targetKartIndex_ == KartManager.PLAYER_KART_IDX)
				{
					this.SetEnableItemObject(GoItemOctopus.ItemObject.TAIL, true);
				}
				this.destKart.controller_.ItemAdd(this);
			}
		}
		else if (this.state_ == GoItemOctopus.State.STAY)
		{
			// Rides 1.1 units above the target body with the body's rotation. For the player's
			// kart, the tail sits 2 units from the camera toward the kart and 0.8 up, and behit is
			// kept at the same spot.
			UnityEngine.Transform transform = this.dstKartBodyTrans_;
			base.transform.position = transform.position + UnityEngine.Vector3.up * 1.1f;
			base.transform.rotation = transform.rotation;
			if (this.targetKartIndex_ == KartManager.PLAYER_KART_IDX)
			{
				UnityEngine.Vector3 vector2 = transform.position - this.cameraTrans_.position;
				vector2.Normalize();
				this.tailTrans_.position = this.cameraTrans_.position + vector2 * 2f + UnityEngine.Vector3.up * 0.8f;
				this.behitTrans_.position = this.tailTrans_.position;
			}
			// After the stay, the cancel event is raised, and ItemRemove runs only when the target
			// is the player's kart.
			if (this.tick > GoItemOctopus.DURATION_STAY)
			{
				this.tick = 0f;
				this.state_ = GoItemOctopus.State.END;
				Core.EventSystem.RaiseCancelItem(this, this.targetKartIndex_);
				if (this.targetKartIndex_ == KartManager.PLAYER_KART_IDX)
				{
					this.destKart.controller_.ItemRemove(this);
				}
			}
		}
		else if (this.state_ == GoItemOctopus.State.END)
		{
			// Climbs from 1.1 to 5.1 units above the target over 0.5 s, then switches to DESTROY.
			float num2 = this.tick / GoItemOctopus.DURATION_END;
			base.transform.position = this.dstKartBodyTrans_.position + UnityEngine.Vector3.up * 1.1f + UnityEngine.Vector3.up * 4f * num2;
			if (this.tick > GoItemOctopus.DURATION_END)
			{
				this.state_ = GoItemOctopus.State.DESTROY;
			}
		}
		else
		{
			// Only DESTROY reaches this branch, because INIT was already moved to RISE above.
			this.state_ = GoItemOctopus.State.DESTROY;
		}
		// Deactivation stops further Update calls, so this runs once per DESTROY.
		if (this.state_ == GoItemOctopus.State.DESTROY)
		{
			base.gameObject.SetActive(false);
		}
	}
}
