/*
 * Applies a magnet item from a source kart to a target kart for up to DURATION_STAY seconds.
 * Initialize checks both kart indices, turns the item away when the target holds a
 * GoItemBlackAngel, caches both kart body transforms and raises the magnet events. While the state
 * is STAY, Update keeps the object on the target body facing the source, and FixedUpdate sets the
 * target's DragFactor. The run ends when the timer passes the duration, when Cancel pushes the
 * timer past it, or when the source's rank value is no greater than the target's. At that point
 * DESTROY switches the magnet effect off and deactivates the object.
 */
using System;

public class GoItemMagnet : ItemBasicController
{
	private enum ItemObject
	{
		STAY,
		SIZE
	}

	private enum State
	{
		STAY,
		DESTROY
	}

	private static string[] names = new string[]
	{
		"stay"
	};

	/// <summary>
	/// Seconds the STAY state lasts. Update compares the accumulated tick against it, and Cancel
	/// uses it to force the timeout.
	/// </summary>
	public static float DURATION_STAY = 2f;

	/// <summary>
	/// Value written to the target GoPlayKart's DragFactor on every physics step while the magnet
	/// stays.
	/// </summary>
	public static float KART_DRAG_FACTOR = 5f;

	private int srcKartIndex_;

	private int targetKartIndex_;

	private UnityEngine.Transform srcKartBodyTrans_;

	private UnityEngine.Transform dstKartBodyTrans_;

	private UnityEngine.GameObject[] itemObjects_ = new UnityEngine.GameObject[1];

	private UnityEngine.Vector3[] ctrlPtr = new UnityEngine.Vector3[4];

	/// <summary>
	/// Source kart's controller. Initialize switches its magnet effect on, and the DESTROY branch
	/// of Update switches it off.
	/// </summary>
	private KartBasicController controller;

	/// <summary>
	/// Target kart, set only when it is a GoPlayKart. It is cleared on DESTROY, so FixedUpdate
	/// stops writing the drag factor.
	/// </summary>
	private GoPlayKart kart;

	private GoItemMagnet.State state_;

	private float tick;

	/// <summary>
	/// Setting tick one second past DURATION_STAY (3 with the default 2) makes the next STAY Update
	/// pass the timeout check and switch to DESTROY, where cleanup runs.
	/// </summary>
	public override void Cancel()
	{
		base.Cancel();
		this.tick = GoItemMagnet.DURATION_STAY + 1f;
	}

	private void FixedUpdate()
	{
		if (this.state_ == GoItemMagnet.State.STAY && this.kart != null)
		{
			this.kart.DragFactor = GoItemMagnet.KART_DRAG_FACTOR;
		}
	}

	public override void Initialize(ItemParam param)
	{
		ItemMagnetParam itemMagnetParam = (ItemMagnetParam)param;
		// Each early exit marks the item DESTROY and deactivates it before base.Initialize and the
		// controller lookup. A deactivated object gets no Update, so the DESTROY branch that uses
		// controller is not reached.
		if (itemMagnetParam == null)
		{
			this.state_ = GoItemMagnet.State.DESTROY;
			base.gameObject.SetActive(false);
			return;
		}
		if (!KartManager.Instance.IsValidKart(itemMagnetParam.iFrom) || !KartManager.Instance.IsValidKart(itemMagnetParam.iDest))
		{
			this.state_ = GoItemMagnet.State.DESTROY;
			base.gameObject.SetActive(false);
			return;
		}
		this.srcKartIndex_ = itemMagnetParam.iFrom;
		this.targetKartIndex_ = itemMagnetParam.iDest;
		GoKart goKart = KartManager.Instance.goKart_[this.targetKartIndex_];
		// A target holding a GoItemBlackAngel blocks the magnet. The target shows its shield
		// animation, and the shield sound plays only when the target is the player's kart.
		if (goKart.controller_.ItemTypeExists(typeof(GoItemBlackAngel)))
		{
			this.state_ = GoItemMagnet.State.DESTROY;
			base.gameObject.SetActive(false);
			goKart.controller_.showSheidAnimation();
			if (this.targetKartIndex_ == KartManager.PLAYER_KART_IDX)
			{
				Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.SHIELD, true);
			}
			return;
		}
		this.state_ = GoItemMagnet.State.STAY;
		base.Initialize(param);
		// Hides the child visuals. The bound of 1 matches the single ItemObject slot before SIZE.
		for (int i = 0; i < 1; i++)
		{
			this.SetEnableItemObject((GoItemMagnet.ItemObject)i, false);
		}
		this.controller = KartManager.Instance.goKart_[this.srcKartIndex_].controller_;
		this.srcKartBodyTrans_ = this.controller.KartBodyTransform;
		this.dstKartBodyTrans_ = goKart.controller_.KartBodyTransform;
		if (this.dstKartBodyTrans_ == null)
		{
			this.state_ = GoItemMagnet.State.DESTROY;
			base.gameObject.SetActive(false);
			return;
		}
		// A target that is not a GoPlayKart leaves kart null, so FixedUpdate applies no drag to
		// it.
		if (goKart is GoPlayKart)
		{
			this.kart = (goKart as GoPlayKart);
		}
		// The warning sign and action camera are raised only when the player's kart is the target.
		// The applied and magnet events are raised for every target.
		if (this.targetKartIndex_ == KartManager.PLAYER_KART_IDX)
		{
			Core.EventSystem.RaiseItemWarningSign(GameItem.MAGNET);
			Core.EventSystem.RaiseActionCam(KartManager.Instance.goKart_[this.srcKartIndex_].controller_.Character);
		}
		Core.EventSystem.RaiseItemApplyed(this.srcKartIndex_, this.targetKartIndex_, GameItem.MAGNET, 0f);
		Core.EventSystem.RaiseMagnet(goKart.controller_.transform, this.srcKartIndex_);
		this.controller.SetMagnetEffect(true);
		// Restarts the STAY timer from this activation.
		this.tick = 0f;
	}

	protected override void ObjectSetting()
	{
		// Binds child objects to itemObjects_ slots by name. Children with unknown names are
		// skipped, and when two children share a name the one enumerated later overwrites the
		// slot. Disposing the enumerator in finally does what foreach would do.
		System.Collections.IEnumerator enumerator = base.transform.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				UnityEngine.Transform transform = (UnityEngine.Transform)enumerator.Current;
				for (int i = 0; i < 1; i++)
				{
					if (GoItemMagnet.names[i] == transform.name)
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

	private void OnDestroy()
	{
	}

	private void SetEnableItemObject(GoItemMagnet.ItemObject obj, bool isEnable)
	{
		this.SetEnableItemObject(obj, isEnable, UnityEngine.WrapMode.Loop);
	}

	/// <summary>
	/// Null slots are ignored. Enabling a slot rewinds its Animation and plays it with the given
	/// wrap mode, while disabling only deactivates the slot.
	/// </summary>
	private void SetEnableItemObject(GoItemMagnet.ItemObject obj, bool isEnable, UnityEngine.WrapMode wrap)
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
		if (this.state_ == GoItemMagnet.State.STAY)
		{
			this.tick += UnityEngine.Time.deltaTime;
			if (this.tick > GoItemMagnet.DURATION_STAY)
			{
				this.state_ = GoItemMagnet.State.DESTROY;
			}
			// Once the source's rank value is no greater than the target's, the magnet ends in
			// this same frame, even before the timer runs out.
			if (KartManager.Instance.goCourse_.GetRank(this.srcKartIndex_) <= KartManager.Instance.goCourse_.GetRank(this.targetKartIndex_))
			{
				this.state_ = GoItemMagnet.State.DESTROY;
			}
			// Follows the target body and faces from it toward the source body. The last rotation
			// assignment replaces the one copied from the target.
			base.transform.position = this.dstKartBodyTrans_.position;
			base.transform.rotation = this.dstKartBodyTrans_.rotation;
			base.transform.rotation = UnityEngine.Quaternion.LookRotation(this.srcKartBodyTrans_.position - this.dstKartBodyTrans_.position);
		}
		// Runs in the same frame that a STAY check sets DESTROY. The magnet event reports no
		// transform for this source, the object is deactivated and the source's magnet effect is
		// turned off.
		if (this.state_ == GoItemMagnet.State.DESTROY)
		{
			this.kart = null;
			Core.EventSystem.RaiseMagnet(null, this.srcKartIndex_);
			base.gameObject.SetActive(false);
			this.controller.SetMagnetEffect(false);
		}
	}
}
