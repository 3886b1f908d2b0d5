/*
 * Drives a thrown weight item as a per-frame state machine. Initialize checks both kart indices
 * and caches the source and target transforms. Update then moves the item from INIT through RISE
 * at the source kart, FLY riding on the target kart, then HIDE, STAY and END, and finally DESTROY.
 * A hit registers the item on the target kart's controller, stops the kart and plays a flatten
 * animation, and the last weight to finish stands the kart back up. ObjectSetting must fill
 * itemObjects_ before SetEnableItemObject is used, and Cancel skips straight to the ending delay.
 */
using UnityEngine;

public class GoItemWeight : ItemBasicController
{
	/// <summary>
	/// These values index itemObjects_ and names, and SIZE is the element count, so FLY maps to the
	/// first child name and STAY to the second.
	/// </summary>
	enum ItemObject
	{
		FLY,	// 射出時のエフェクト
		STAY,	// 落下時のエフェクト
		SIZE,
	};

	// 状態
	enum State
	{
		INIT,	// 初期化
		RISE,	// 射出（持ち上がっている）状態
		FLY, 		// 飛んでいる
		HIDE,	// 隠れていく瞬間
		STAY,	// ひっついたまま止まっている状態(↑と分けて同じindex内に収まるように
		END,	// ひっついて回って頭にきたあと終了するまでのディレイ
		DESTROY,// 徐々に消えていく
	};

	// 子オブジェクトの名前列
	static string[] names = new string[]{	"effect_start_weights", "effect_down_weights" };

	// エフェクト
	enum FxType
	{
		FIRE,
		EXPLORE,
	};

	/// <summary>
	/// These are the seconds spent in each state. Because tick is compared with a strict
	/// greater-than, each state ends on the first frame after its value.
	/// </summary>
	public static float 	DURATION_RISE 	= 1.50f;
	public static float 	DURATION_FLY 	= 0.55f;
	public static float 	DURATION_HIDE 	= 0.45f;
	public static float 	DURATION_STAY 	= 0.25f;
	public static float 	DURATION_END 	= 1.55f;

	int			iFrom;			// 元カートインデックス
	float		srcAttack_;		// 元カートの攻撃力(破壊力
	int			iDest;			// 相手カートインデックス

	Transform	srcKartBodyTrans_;	// 自分のカートトランスフォーム
	Transform	dstKartBodyTrans_;	// 相手のカートトランスフォーム
	Transform	dstKartCharTrans_;	// 相手のキャラトランスフォーム

	Transform 	cameraTrans_;		// カメラのトランスフォーム

	GoKart		destKart;
	State		state_;			// 状態
	/// <summary>
	/// Seconds elapsed in the current state, reset to zero at each transition.
	/// </summary>
	float		tick;
	Vector3[]	ctrlPtr = new Vector3[4];
	GameObject[]	itemObjects_ = new GameObject[2];

	public override void Cancel()
	{
		base.Cancel();
		// Setting tick past DURATION_STAY makes the next Update leave STAY at once. For example,
		// 0.25 + 1.0 = 1.25, plus deltaTime, exceeds 0.25, so the item enters END and only the
		// 1.55 s clean-up delay remains.
		state_ = State.STAY;
		tick = DURATION_STAY+1.0f;
	}
	public override void Initialize(ItemParam param)
	{
		ItemWeightParam p = (ItemWeightParam)param;

		// An explicit cast of a null param gives null and is caught here, while a param of another
		// type throws at the cast instead.
		if (p == null) {
			state_ = State.DESTROY;
			return;
		}

		if (!KartManager.Instance.IsValidKart(p.iFrom) || !KartManager.Instance.IsValidKart(p.iDest)) {
			state_ = State.DESTROY;
			return;
		}

		this.state_ = State.INIT;

		base.Initialize(param);

		// Both effect objects start hidden, which relies on ObjectSetting having filled
		// itemObjects_ before this point.
		for(int i = 0; i < (int)ItemObject.SIZE; ++i)
		{
			SetEnableItemObject((ItemObject)i, false);
		}

		this.iFrom = p.iFrom;
		this.srcAttack_ = p.srcAttack_;
		this.iDest = p.iDest;

		this.srcKartBodyTrans_ = KartManager.Instance.goKart_[iFrom].controller_.KartBodyTransform;
		this.dstKartCharTrans_ = KartManager.Instance.goKart_[iDest].controller_.Character.transform;
		this.destKart = KartManager.Instance.goKart_[iDest];

		GoKart kart = KartManager.Instance.goKart_[iDest];

		this.dstKartBodyTrans_ = kart.controller_.KartBodyTransform;
		this.cameraTrans_ = Camera.main.transform;

		// 自機が絡んでいたら
		if(iFrom == KartManager.PLAYER_KART_IDX || iDest == KartManager.PLAYER_KART_IDX)
		{
			// 発射音を再生
			Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.WEIGHT_SHOOT, true);
		}
	}

	protected override void ObjectSetting()
	{
		// Each direct child is matched by exact name against names; a child whose name is not
		// listed is ignored.
		foreach(Transform t in transform) {
			int i;
			for(i = 0; i < (int)ItemObject.SIZE; ++i)
			{
				if(names[i] == t.name)
				{
					itemObjects_[i] = t.gameObject;
					break;
				}
			}
		}
	}

	private void SetEnableItemObject(ItemObject obj, bool isEnable)
	{
		itemObjects_[(int)obj].SetActive(isEnable);
		if(isEnable && itemObjects_[(int)obj].animation != null)
		{
			itemObjects_[(int)obj].animation.Play();
		}
	}
	// Update is called once per frame
	void Update ()
	{
		tick += Time.deltaTime;

		// INIT is a separate if rather than part of the else chain, so on the first frame the item
		// switches to RISE and the RISE branch also runs, at once replacing the spawn position
		// with the raised offset.
		if(state_ == State.INIT)
		{
			// Hack:やっと常時0にする方法が分からないのであきらめて直接代入してしまっているのだ)
			tick = 0.0f;

			// 持ち上がっている状態
			state_ = State.RISE;
			SetEnableItemObject(ItemObject.FLY, true);
			// 初期位置を前から来ているカートのコントローラの位置にいれる(回転では不自然ね
			this.transform.position = srcKartBodyTrans_.position;
			this.transform.rotation = Quaternion.LookRotation(srcKartBodyTrans_.forward);

			// 自機側だったら
			if(iDest == KartManager.PLAYER_KART_IDX)
			{
				// 警告灯
				Core.EventSystem.RaiseItemWarningSign(GameItem.WEIGHT);
			}

			// The target controller is warned of the hit once, at launch, whether or not it is the
			// player's kart.
			KartManager.Instance.goKart_[iDest].controller_.WillBeHitted(GameItem.WEIGHT);
		}

		if(state_ == State.RISE)
		{
			// 持ち上がり中...腰のあたりまで持ちあがらせる
			this.transform.position = srcKartBodyTrans_.position + srcKartBodyTrans_.forward * 1.2f - srcKartBodyTrans_.up * 1.0f;

			// After 1.5 s of rising, the launch effect is swapped for the landing effect and the
			// item starts riding the target kart.
			if(tick > DURATION_RISE)
			{
				// 状態遷移
				tick = 0.0f;
				state_ = State.FLY;

				SetEnableItemObject(ItemObject.FLY, false);
				SetEnableItemObject(ItemObject.STAY, true);

				// 相手側もすでにゴールしてしまっているならリリースへ
				if(KartManager.Instance.goCourse_.IsKartGoalIn(iDest) || dstKartBodyTrans_ == null) { state_ = State.DESTROY; }
			}
		}


		else if(state_ == State.FLY)
		{

			Transform keepTrans = dstKartBodyTrans_; // 現在の基準物体

			// 自身もカートの上に行くが、やや浮かせて
			this.transform.position = keepTrans.position + dstKartBodyTrans_.up * 0.10f;
			// Copying the body's rotation keeps the weight aligned with the kart while it rides
			// 0.10 units above it along the kart's up axis.
			this.transform.rotation = keepTrans.rotation;

			bool shieldOn = false;
			// shieldOn is a local recomputed each frame once tick passes 0.40, so the outcome
			// depends on whether a GoItemBlackAngel is on the target in the frame tick first
			// exceeds 0.55.
			if(tick > DURATION_FLY - 0.15f) {
				GoKart dstKart = KartManager.Instance.goKart_[iDest];	
				shieldOn = dstKart.controller_.ItemTypeExists(typeof(GoItemBlackAngel));	// 自身がシールドを使ってないか？
			}

			if(tick > DURATION_FLY )
			{
				if(shieldOn)
				{
					GoKart dstKart = KartManager.Instance.goKart_[iDest];
					dstKart.controller_.showSheidAnimation();
					state_ = State.DESTROY; // 自身消失 
				}
				else 
				{
					tick = 0.0f;
					state_ = State.HIDE;

					// Registering on the target controller is what lets END later detect, through
					// ItemTypeExists, whether other weights are still attached.
					destKart.controller_.ItemAdd(this);

					// 激突時の挙動制御
					GoKart dstKart = KartManager.Instance.goKart_[iDest];
					// A VelocityChange of minus the current velocity stops the kart in one step,
					// regardless of its mass.
					dstKart.m_kart.rigidbody.AddForce(-dstKart.m_kart.rigidbody.velocity, ForceMode.VelocityChange);
					dstKart.Forcing = true;

					// 当たったので効果を適用させる
					Core.EventSystem.GuardType guard = Core.EventSystem.RaiseItemApplyed(iFrom, iDest, GameItem.WEIGHT, srcAttack_);

					// 自機側だったら
					if(iFrom == KartManager.PLAYER_KART_IDX)
					{
						// アクションカメラ!
						Core.EventSystem.RaiseActionCam(KartManager.Instance.goKart_[iDest].controller_.Character);

						// The guard type returned by the apply event only picks which sign to show
						// for the player's own throw; any guard type not listed shows nothing.
						switch(guard) 
						{
							// ガードされなかったら
							case Core.EventSystem.GuardType.none:
								// 警告灯をOFF
								Core.EventSystem.RaiseItemHitSign(GameItem.WEIGHT);
								break;

							case Core.EventSystem.GuardType.shield:
								// シールド使用
								Core.EventSystem.RaiseShieldSign(true);
								break;

							// ガードされたが、カウンターできない状態だったら
							case Core.EventSystem.GuardType.blackshield:
								// 火傷マークON
								Core.EventSystem.RaiseShieldSign(false);
								break;
						}
					}
				}
			}
		}

		else if(state_ == State.HIDE)
		{
			if(tick > DURATION_HIDE)
			{
				tick = 0.0f;
				state_ = State.STAY;
				SetEnableItemObject(ItemObject.STAY, false);

				// なるべく最後にぶつけられた奴をフォームさせたい。(最後にぶつけられた奴が解除されたりするので...)
				// (とりあえず、hasHit抜きでフォームさせても問題ないな..
				GoKart kart = KartManager.Instance.goKart_[iDest];

				// flatten_ani is played with Clamp wrap so it holds its last frame. It is not
				// restarted while the parent animation is already playing, so a second weight
				// landing does not replay it.
				Animation anim = kart.controller_.KartParentAnim;
				if(anim != null) {
					anim.enabled = true;

					if(!anim.isPlaying)
					{
						AnimationClip clip = anim.GetClip("flatten_ani");
						if(clip != null) {
							clip.wrapMode = WrapMode.Clamp;
						}
						anim.Play("flatten_ani");
					}
				}
			}
		}
		else if(state_ == State.STAY)
		{
			if(tick > DURATION_STAY)
			{
				tick = 0.0f;
				state_ = State.END;
			}
		}
		else if(state_ == State.END)
		{	
			if(tick > DURATION_END)
			{
				tick = 0.0f;
				state_ = State.DESTROY;
				
				// The item removes itself first, so ItemTypeExists below only reports other
				// weights still on the target, and only the last one resets scale, Forcing and the
				// animation.
				destKart.controller_.ItemRemove(this);
				
				// 相手に連結しているアイテムがもうなくなったら
				GoKart dstKart = KartManager.Instance.goKart_[iDest];

				if(!destKart.controller_.ItemTypeExists(this.GetType()))
				{
					dstKartBodyTrans_.localScale = Vector3.one;
					dstKart.Forcing = false;


					// カートを直立
					Animation anim = dstKart.controller_.KartParentAnim;
					if(anim != null) {
						anim.Stop();
						anim.enabled = false;
					}
				}
			}
		}
		else 
		{
			// Any other state, including DESTROY itself, settles on DESTROY.
			state_ = State.DESTROY;
		}


		// Deactivating the GameObject stops Unity calling Update, so this runs once. After a
		// normal END the item is removed from the controller a second time here.
		if(state_ == State.DESTROY)
		{
			this.gameObject.SetActive(false);
			destKart.controller_.ItemRemove(this);
		}
	}
}
