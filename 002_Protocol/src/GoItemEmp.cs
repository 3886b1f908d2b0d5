/*
 * Runs the EMP (anti-UFO) effect on the source kart: while it is active, the kart's bAntiUFO flag
 * is set and the object follows the kart body. Initialize sets the flag, swaps the player's head
 * bands, registers trigger children and shows the play object. Update counts down from 4 s or
 * stops at the goal, then waits for the end animation. In DESTROY it clears the flag, restores the
 * head bands and deactivates the object. This class sets that shared KartManager state in
 * Initialize and resets it in DESTROY.
 */
using UnityEngine;

/// <summary>
/// EMP(안티 UFO) 아이템 제어.
/// </summary>
public class GoItemEmp : ItemBasicController
{
	//-----------------
	// Item Object
	//-----------------
	enum ItemObject
	{
		PLAY = 0,
		END,
		SIZE
	};
	
	enum FxType
	{
		USING,
		AFFECT,
	}
	//-------------
	// 상수
	//-------------
	public const float ANTI_UFO_DURATION = 4.0f;
	
	//-------------
	// 변수
	//-------------
	private int									srcKartIndex_;
	private State								state_              = State.PLAY;
	private Vector3								targetPosition_;
	private Quaternion 							targetRotation_;
	private Transform							kartBodyTransform_;
	
	private float								duration_           = 4.0f;
	GameObject[]								itemObjects_        = new GameObject[(int)ItemObject.SIZE];
	private int									targetPlane_        = -1;

	enum State
	{
		PLAY = 0,
		END,
		DESTROY,
	}

	//----------------------------
	// Procedure
	//----------------------------
	/** 고정 업데이트...
	 */
	void FixedUpdate()
	{
		// 사용중에는 카트 위치!
		if( state_ != State.DESTROY && kartBodyTransform_ != null )
		{
			// Follows the kart body every physics step until DESTROY. Skipped while
			// kartBodyTransform_ is unset.
			this.transform.position      = kartBodyTransform_.position;
			this.transform.localRotation = kartBodyTransform_.rotation;
		}
	}

	//-------------
	// 초기화
	//-------------
	public override void Initialize(ItemParam param)
	{
		ItemEmpParam info = param as ItemEmpParam;
		// Reset before the parameter check, so every reuse starts a full 4 s run.
		duration_ = 4.0f;
		if( info != null )
		{
			base.Initialize( param );
			
			// 필요한 정보 저장(detail)
			srcKartIndex_ = info.srcKartIndex_;
			
			if (KartManager.Instance.IsValidKart(srcKartIndex_))
			{
				// bAntiUFO stays true until this item reaches DESTROY.
				KartManager.Instance.goKart_[srcKartIndex_].bAntiUFO = true;
				
				GoKart pGoKart = KartManager.Instance.goKart_[srcKartIndex_];
				kartBodyTransform_ = pGoKart.controller_.KartBodyTransform;

				if (srcKartIndex_ == KartManager.PLAYER_KART_IDX)
				{
					// EMP 발동 시 HeadBand출력.
					if (null != KartManager.Instance.MyHeadBands_[0])
					{
						// Only slot 0 is null-checked, and slot 1 is used whenever slot 0 exists.
						// Slot 0 is shown normally and slot 1 during the EMP, and DESTROY swaps
						// them back.
						KartManager.Instance.MyHeadBands_[0].SetActive(false);
						KartManager.Instance.MyHeadBands_[1].SetActive(true);
					}
				}
			}
			
			// Called without includeInactive, so only trigger components on active children are
			// registered, unlike GoItemBomb.
			TriggerEventController[] childrenTrigger = GetComponentsInChildren<TriggerEventController>();
			
			foreach( TriggerEventController cController in childrenTrigger )
			{
				cController.RegisterItemController( this );
			}
			
			// init item object
			for( int i = 0 ; i < (int)ItemObject.SIZE ; i++ )
			{
				SetEnableItemObject( (ItemObject)i, false );
			}
			
			// 위치 및 방향 지정
			transform.position           = kartBodyTransform_.position;
			transform.localRotation      = kartBodyTransform_.rotation;
			
			SetEnableItemObject(ItemObject.PLAY , true);
			state_ = State.PLAY;		
		}
		else
		{
			state_ = State.END;	// 아이템 즉시 파괴
		}
	}

	/** 아이템 오브젝트 설정.
	 */
	protected override void ObjectSetting()
	{
		string[] objChildName = new string[]{ "ufo_play", "ufo_end" };
		foreach(Transform childTransform in transform)
		{
			int index;
			for( index = 0 ; index < (int)ItemObject.SIZE ; index++ )
			{
				if( objChildName[index] == childTransform.name )
				{
					itemObjects_[index] = childTransform.gameObject;
					break;
				}
			}	
		}
	}
	
	/** 아이템 출력 파일 그룹 제어.
	 * 출력, 출력x 제어..
	 */
	private void SetEnableItemObject(ItemObject obj, bool isEnable)
	{
		itemObjects_[(int)obj].SetActive(isEnable);
		// Unlike the other items, animation is used without a null check, so both children need an
		// Animation component.
		if (isEnable)
		{
			itemObjects_[(int)obj].animation.Play();
		}
	}
	
	//-------------
	// 업데이트
	//-------------
	void Update()
	{
		switch( state_ )
		{
		case State.PLAY:

			duration_ -= Time.deltaTime;
			
			// 지속시간 종료 or 골인 시
			if( duration_ <= 0.0f || KartManager.Instance.goCourse_.IsKartGoalIn(srcKartIndex_))
			{
				// Reaching the goal ends the effect early, even with time left.
				SetEnableItemObject(ItemObject.PLAY, false);
				SetEnableItemObject(ItemObject.END , true);
				
				state_ = State.END;
			}
			break;

		case State.END:
			if( false == itemObjects_[(int)ItemObject.END].animation.isPlaying)
			{
				// DESTROY runs on the next frame, after which the object is inactive and Update
				// stops.
				SetEnableItemObject(ItemObject.END, false );
				
				state_ = State.DESTROY;
			}
			break;

		case State.DESTROY:
			if (srcKartIndex_ == KartManager.PLAYER_KART_IDX)
			{
				//headband 출력 초기화
				if (null != KartManager.Instance.MyHeadBands_[0])
				{
					KartManager.Instance.MyHeadBands_[0].SetActive(true);
					KartManager.Instance.MyHeadBands_[1].SetActive(false);
				}
			}

			// Clears the flag set in Initialize, so it stays true for the whole PLAY and END
			// phases.
			KartManager.Instance.goKart_[srcKartIndex_].bAntiUFO = false;
			this.gameObject.SetActive( false );
			break;
		}
	}
}
