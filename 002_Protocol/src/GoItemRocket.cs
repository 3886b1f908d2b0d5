/*
 * Drives a rocket fired from a source kart at a target kart or, without a valid target, at a
 * course position. Initialize reads the parameter, shows the normal or golden flight visual and
 * sets FLY. Update then hovers the rocket over the source for stayingTime_ and flies it along a
 * curve plus a vertical arc until lifeTime_. At impact it reports the hit with its guard result,
 * plays the explosion and then deactivates. UpdateDestPosition supplies the landing point on each
 * flight frame and at impact, and every frame the rocket copies the main camera's rotation.
 */
using System;
using UnityEngine;

public class GoItemRocket : ItemBasicController
{
	/// <summary>
	/// Chooses the golden flight visual and reports GOLD_ROCKET instead of ROCKET on impact.
	/// Initialize sets it from the parameter.
	/// </summary>
	public bool golden;

	private enum ItemObject
	{
		FLY,
		GOLDENFLY,
		EXPLORE,
		SIZE
	}

	private enum State
	{
		NONE,
		FLY,
		EXPLORE,
		DESTROY
	}

	private enum FxType
	{
		FIRE,
		EXPLORE
	}

	private Vector3[] ctrlPtr = new Vector3[4];

	private GameObject[] itemObjects_ = new GameObject[3];

	private int srcKartIndex_;

	private float srcAttack_;

	private int targetKartIndex_;

	private Transform srcKartTrans_;

	/// <summary>
	/// Null when the target index is invalid. UpdateDestPosition and the curve's end direction then
	/// fall back to the course and the source kart.
	/// </summary>
	private Transform dstKartTrans_;

	private Vector3 dstPosition_;

	private GoItemRocket.State state_;

	/// <summary>
	/// Initialize overwrites these defaults with 1.7 and 0.2. When the hover ends, lifeTime_ is
	/// shortened by stayingTime_.
	/// </summary>
	private float lifeTime_ = 2f;

	private float stayingTime_ = 0.4f;

	private float tick_;

	/// <summary>
	/// 0 while hovering over the source, 1 while flying the curve.
	/// </summary>
	private int flyState_;

	public override void Initialize(ItemParam param)
	{
		ItemRocketParam itemRocketParam = (ItemRocketParam)param;
		// Timing and the fly phase are reset before validation, so every call starts from the same
		// values.
		this.lifeTime_ = 1.7f;
		this.stayingTime_ = 0.2f;
		this.tick_ = 0f;
		this.flyState_ = 0;
		// A null parameter or an invalid source kart sets DESTROY, and the next Update deactivates
		// the object.
		if (itemRocketParam == null || !KartManager.Instance.IsValidKart(itemRocketParam.srcKartIndex_))
		{
			this.state_ = GoItemRocket.State.DESTROY;
		}
		else
		{
			base.Initialize(param);
			this.golden = itemRocketParam.golden;
			this.targetKartIndex_ = itemRocketParam.targetKartIndex_;
			this.srcKartIndex_ = itemRocketParam.srcKartIndex_;
			this.srcAttack_ = itemRocketParam.srcAttack_;
			this.srcKartTrans_ = KartManager.Instance.goKart_[this.srcKartIndex_].m_kart.transform;
			// A valid target is warned through WillBeHitted. Otherwise the rocket has no target
			// transform and lands at a course position.
			if (KartManager.Instance.IsValidKart(this.targetKartIndex_))
			{
				this.dstKartTrans_ = KartManager.Instance.goKart_[this.targetKartIndex_].m_kart.transform;
				KartManager.Instance.goKart_[this.targetKartIndex_].controller_.WillBeHitted(GameItem.ROCKET);
			}
			else
			{
				this.dstKartTrans_ = null;
			}
			for (int i = 0; i < 3; i++)
			{
				this.SetEnableItemObject((GoItemRocket.ItemObject)i, false);
			}
			base.transform.position = this.srcKartTrans_.localPosition;
			base.transform.localRotation = this.srcKartTrans_.localRotation;
			if (this.golden)
			{
				this.SetEnableItemObject(GoItemRocket.ItemObject.GOLDENFLY, true);
			}
			else
			{
				this.SetEnableItemObject(GoItemRocket.ItemObject.FLY, true);
			}
			// The shoot sound plays once: when the player's kart is the target or, failing that,
			// the source.
			if (this.targetKartIndex_ == KartManager.PLAYER_KART_IDX)
			{
				Core.EventSystem.RaiseItemWarningSign(GameItem.ROCKET);
				Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.ROCKET_SHOOT, true);
			}
			else if (this.srcKartIndex_ == KartManager.PLAYER_KART_IDX)
			{
				Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.ROCKET_SHOOT, true);
			}
			this.state_ = GoItemRocket.State.FLY;
		}
	}

	/// <summary>
	/// Reports finished when the slot is missing, is inactive, has no Animation or its animation
	/// has stopped, so EXPLORE never waits on an absent visual.
	/// </summary>
	private bool IsEndOfAnimation(GoItemRocket.ItemObject obj)
	{
		GameObject gameObject = this.itemObjects_[(int)obj];
		return gameObject == null || (!gameObject.activeSelf || (gameObject.animation == null || !gameObject.animation.isPlaying));
	}

	/// <summary>
	/// Binds children named in the local array to slots by index. Unmatched children are skipped,
	/// and a later duplicate name overwrites an earlier one.
	/// </summary>
	protected override void ObjectSetting()
	{
		string[] array = new string[]
		{
			"fly",
			"goldenfly",
			"explore"
		};
		System.Collections.IEnumerator enumerator = base.transform.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Transform transform = (Transform)enumerator.Current;
				for (int i = 0; i < 3; i++)
				{
					if (array[i] == transform.name)
					{
						this.itemObjects_[i] = transform.gameObject;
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
	/// Missing slots are ignored, and enabling a slot also starts its animation.
	/// </summary>
	private void SetEnableItemObject(GoItemRocket.ItemObject obj, bool isEnable)
	{
		if (this.itemObjects_[(int)obj] != null)
		{
			this.itemObjects_[(int)obj].SetActive(isEnable);
			if (isEnable)
			{
				this.itemObjects_[(int)obj].animation.Play();
			}
		}
	}

	private void Update()
	{
		this.tick_ += Time.deltaTime;
		// Rotation copies the main camera every frame, in every state.
		base.transform.rotation = Camera.mainCamera.transform.rotation;
		if (this.state_ == GoItemRocket.State.FLY)
		{
			if (this.flyState_ == 0)
			{
				// When the hover reaches stayingTime_, that time is removed from both tick_ and
				// lifeTime_ (1.7 becomes 1.5). The flight phase then counts from zero over the
				// remaining time, starting in this same frame.
				if (this.tick_ >= this.stayingTime_)
				{
					this.tick_ -= this.stayingTime_;
					this.lifeTime_ -= this.stayingTime_;
					this.flyState_ = 1;
				}
				else
				{
					// Height above the source eases toward 2. With stayingTime_ 0.2, tick 0 gives
					// num 0.4 and height 2 × (1 − 0.064) = 1.872, and tick 0.1 gives 1.984.
					float num = Mathf.Clamp((this.stayingTime_ - this.tick_) * 2f, 0f, 1f);
					float num2 = (1f - num * num * num) * 2f;
					base.transform.position = this.srcKartTrans_.position + new Vector3(0f, num2, 0f);
				}
			}
			if (this.flyState_ == 1)
			{
				float num3 = this.tick_ / this.lifeTime_;
				// The source's up axis, with y removed and then normalized, gives a horizontal
				// direction for the second control point 3 units out. If that axis is vertical,
				// normalizing yields a zero vector and the point coincides with the start.
				Vector3 up = this.srcKartTrans_.up;
				up.y = 0f;
				up.Normalize();
				this.ctrlPtr[0] = this.srcKartTrans_.position;
				this.ctrlPtr[1] = this.ctrlPtr[0] + up * 3f;
				// The third control point uses the target's flattened up axis, or the source's
				// when there is no target, and sits 3 units from the destination.
				up = ((!(this.dstKartTrans_ != null)) ? this.srcKartTrans_.up : this.dstKartTrans_.up);
				up.y = 0f;
				up.Normalize();
				this.UpdateDestPosition();
				this.ctrlPtr[2] = this.dstPosition_ + up * 3f;
				this.ctrlPtr[3] = this.dstPosition_;
				// The curve parameter is the squared time fraction, which eases the rocket off the
				// start.
				Vector3 a = MathHelper.BEZ3(num3 * num3, this.ctrlPtr[0], this.ctrlPtr[1], this.ctrlPtr[2], this.ctrlPtr[3]);
				float num4 = 3f;
				// Adds a parabola that is 0 at the start and end and peaks at num4 = 3 halfway.
				// With lifeTime_ 1.5 and tick_ 0.75: −12 / 2.25 × 0.75 × (−0.75) = 3.
				float num5 = -4f * num4 / this.lifeTime_ / this.lifeTime_ * this.tick_ * (this.tick_ - this.lifeTime_);
				base.transform.position = a + new Vector3(0f, num5, 0f);
			}
			// At impact, the flight visuals give way to the explosion, the rocket snaps to the
			// final destination and the hit is reported with srcAttack_.
			if (this.tick_ >= this.lifeTime_)
			{
				this.SetEnableItemObject(GoItemRocket.ItemObject.FLY, false);
				this.SetEnableItemObject(GoItemRocket.ItemObject.GOLDENFLY, false);
				this.SetEnableItemObject(GoItemRocket.ItemObject.EXPLORE, true);
				this.UpdateDestPosition();
				base.transform.position = this.dstPosition_;
				Core.EventSystem.GuardType guardType = Core.EventSystem.RaiseItemApplyed(this.srcKartIndex_, this.targetKartIndex_, (!this.golden) ? GameItem.ROCKET : GameItem.GOLD_ROCKET, this.srcAttack_);
				this.state_ = GoItemRocket.State.EXPLORE;
				// The action camera and guard sign appear only when the player fired at an actual
				// kart.
				if (this.srcKartIndex_ == KartManager.PLAYER_KART_IDX && this.dstKartTrans_ != null)
				{
					Core.EventSystem.RaiseActionCam(KartManager.Instance.goKart_[this.targetKartIndex_].controller_.Character);
					switch (guardType)
					{
					case Core.EventSystem.GuardType.none:
						Core.EventSystem.RaiseBoomSign();
						break;
					case Core.EventSystem.GuardType.shield:
						Core.EventSystem.RaiseShieldSign(true);
						break;
					case Core.EventSystem.GuardType.blackshield:
						Core.EventSystem.RaiseShieldSign(false);
						break;
					}
				}
			}
		}
		else if (this.state_ == GoItemRocket.State.EXPLORE)
		{
			// Waits for the explosion animation to end. The DESTROY branch then deactivates the
			// object on the following frame.
			if (this.IsEndOfAnimation(GoItemRocket.ItemObject.EXPLORE))
			{
				this.SetEnableItemObject(GoItemRocket.ItemObject.EXPLORE, false);
				this.state_ = GoItemRocket.State.DESTROY;
			}
		}
		else if (this.state_ == GoItemRocket.State.DESTROY)
		{
			base.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Uses the target kart's current position. Without a target, it asks the course for a position
	/// for the source kart, passing 36, and falls back to the source's own position when that call
	/// returns false.
	/// </summary>
	private void UpdateDestPosition()
	{
		if (this.dstKartTrans_ != null)
		{
			this.dstPosition_ = this.dstKartTrans_.position;
		}
		else
		{
			Vector3 vector;
			Vector3 item;
			if (KartManager.Instance.goCourse_.GetNearDistancePosByKartIndex(this.srcKartIndex_, 36f, out vector, out item))
			{
				this.dstPosition_ = vector;
			}
			else
			{
				this.dstPosition_ = this.srcKartTrans_.position;
			}
		}
	}
}
