/*
 * Drops a bomb beneath the source kart, shows a ground mark, explodes after duration seconds and
 * reports karts caught in the explosion. Initialize places the bomb above the kart body and
 * raycasts down for the ground. FixedUpdate lets it fall onto that height while keeping the mark
 * on the ground. Update moves STAY to EXPLODE at 3 s and to DESTORY one second later, and
 * OnUserDefinedTriggerEnter acts only during EXPLODE.
 */
using UnityEngine;

// Description	: 폭탄 아이템 제어

/// <summary>
/// 폭탄 아이템 처리 클래스
/// </summary>
public class GoItemBomb : ItemBasicController
{
	//-----------------
	// Item Object
	//-----------------
	enum ItemObject
	{
		STAY = 0,
		EXPLODE,
		MARK,
		SIZE
	};

	enum FxType
	{
		FIRE,
		EXPLODE
	}
	//-------------
	// 상수
	//-------------
	readonly float duration = 3.0f;

	//-------------
	// 변수
	//-------------
	private int									srcKartIndex_;
	private float								srcAttack_;
	/// <summary>
	/// Slots follow ItemObject order, and ObjectSetting fills them from the children named stay,
	/// explode and mark.
	/// </summary>
	GameObject[]								itemObjects_ = new GameObject[(int)ItemObject.SIZE];
	float										time;
	float										forwardSpeed = 5.0f;
	Vector3										forward = Vector3.forward;
	ParticleSystem[]							systems;

	State										state_;
	private float								targetPositionY;
	/// <summary>
	/// Vertical offset from targetPos. It starts at 2 units up and shrinks as speed turns negative,
	/// which produces the fall.
	/// </summary>
	Vector3										posDif = Vector3.zero;
	private float								oriY;
	private float								speed;
	private Vector3								targetPos;
	private Transform							kartBodyTransform_;
	RaycastHit									hit = new RaycastHit();
	

	enum State
	{
		NONE = 0,				// 초기화 전.
		STAY,
		EXPLODE,
		DESTORY
	}

	//----------------------------
	// Procedure
	//----------------------------
	/** 고정 업데이트...
	 */
	void FixedUpdate()
	{
		// 지형이 있으면..
		if (Physics.Raycast(new Ray(transform.position, Vector3.down), out hit, 200.0f, 256))
		{
			targetPositionY = hit.point.y;
			oriY            = transform.position.y;
		}
		else
		{
			targetPositionY = oriY = transform.position.y;
		}

		// 위치...
		if (transform.position.y > targetPositionY)
		{
			// speed drops by 20 per second and posDif integrates it, so the fall accelerates. With
			// a 0.02 s step the 2-unit offset is used up after 22 steps, since 2 - 0.004*22*23 <
			// 0.
			speed -= 20f * Time.fixedDeltaTime;
			forwardSpeed -= 9.8f * Time.fixedDeltaTime;
			posDif += Time.fixedDeltaTime * speed * Vector3.up;
			// x and z come from targetPos, the first ground hit, so the bomb drops straight down
			// onto that point.
			transform.position = targetPos + posDif;
			
			if (transform.position.y <= targetPositionY)
			{
				// Clamps the last step so the bomb does not sink below ground height.
				transform.position = new Vector3(transform.position.x, targetPositionY, transform.position.z);
			}
			
			Vector3 pos = itemObjects_[2].transform.position;
			pos.y = targetPositionY;
			itemObjects_[2].transform.position = pos;
		}
	}

	//----------------------------
	// Procedure
	//----------------------------
	//-------------
	// 초기화
	//-------------
	public override void Initialize(ItemParam param)
	{
		ItemBombParam info = param as ItemBombParam;
		if( info != null )
		{
			base.Initialize( param );

			// 필요한 정보 저장(detail)
			srcKartIndex_ = info.srcKartIndex_;
			srcAttack_    = info.srcAttack_;

			TriggerEventController[] childrenTrigger = GetComponentsInChildren<TriggerEventController>(true);
			foreach( TriggerEventController cController in childrenTrigger )
			{
				cController.RegisterItemController( this );
			}

			// init item object
			for( int i = 0 ; i < (int)ItemObject.SIZE ; i++ )
			{
				SetEnableItemObject( (ItemObject)i, false );
			}

			kartBodyTransform_ = KartManager.Instance.goKart_[srcKartIndex_].controller_.KartBodyTransform;
			this.transform.position = kartBodyTransform_.position + Vector3.up;
			this.transform.localRotation = kartBodyTransform_.rotation;
			forward = kartBodyTransform_.forward;
			// Only the horizontal heading is kept. A body pointing straight up or down gives a
			// zero vector, which would stay zero after Normalize, so world forward is used
			// instead.
			forward.y = 0.0f;
			if (forward == Vector3.zero)
			{
				forward = Vector3.forward;
			}
			else
			{
				forward.Normalize();
			}
			SetEnableItemObject(ItemObject.STAY, true);
			SetEnableItemObject(ItemObject.MARK, true);
			state_       = State.STAY;
			speed        = 0f;
			time         = 0.0f;
			forwardSpeed = 5.0f;
			// These are reset on every Initialize, so a reused object starts STAY again with 2
			// units of drop.
			posDif       = Vector3.up * 2.0f;

			int currentIndex = KartManager.Instance.goCourse_.GetLatestPassingPlane();

			if (Physics.Raycast(new Ray(transform.position, Vector3.down), out hit, 200.0f, 256))
			{
				targetPositionY = hit.point.y;
				oriY            = transform.position.y;
				targetPos       = hit.point;
			}
			else
			{
				// While no ground is found within 200 units, the bomb keeps its spawn height and
				// FixedUpdate does not move it.
				targetPositionY = oriY = transform.position.y;
				targetPos = transform.position;
			}

			Vector3 pos = itemObjects_[2].transform.position;
			pos.y = targetPositionY;
			itemObjects_[2].transform.position = pos;

			if (srcKartIndex_ == KartManager.PLAYER_KART_IDX)
			{
				Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.BOMB_RELEASE, true);
			}

			systems = GetComponentsInChildren<ParticleSystem>(true);
			foreach (ParticleSystem ps in systems)
			{
				ps.Play();
			}		
		}
		else
		{
			state_ = State.DESTORY;	// 아이템 즉시 파괴
		}
	}

	/** 아이템 오브젝트 설정.
	 */
	protected override void ObjectSetting()
	{
		string[] objChildName = new string[]{ "stay", "explode", "mark" };
		foreach(Transform childTransform in transform)
		{
			int index;
			// Children whose names match none of the three are skipped, and a name with no
			// matching child leaves its slot null.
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

	//-------------
	// 충돌 이벤트 핸들러
	//-------------
	public override void OnUserDefinedTriggerEnter(Collider hit)
	{

		// 폭발 상태일 때만 처리
		if( state_ == State.EXPLODE && hit.name != "kart_body")
		{
			// Turns the layer index into a bit and tests it against a fixed mask, so only
			// colliders on those layers are looked up as karts.
			int layer = (1 << hit.gameObject.layer);
			if( ( layer & 24576 ) != 0 )
			{
				int iHitKartIndex = KartManager.Instance.GetKartIndex(hit.gameObject);

				if (KartManager.Instance.IsValidKart(iHitKartIndex))
				{
					// The returned guard type selects the sign shown to the player below.
					Core.EventSystem.GuardType bHitGuard = Core.EventSystem.RaiseItemApplyed(srcKartIndex_, iHitKartIndex, GameItem.BOMB, srcAttack_);
					
					if(srcKartIndex_ == KartManager.PLAYER_KART_IDX)
					{
						Core.EventSystem.RaiseActionCam(KartManager.Instance.goKart_[iHitKartIndex].controller_.Character);

						switch(bHitGuard)
						{
						case Core.EventSystem.GuardType.none:
							Core.EventSystem.RaiseWaterSign();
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
		}
	}

	/** 아이템 출력 파일 그룹 제어.
	 * 출력, 출력x 제어..
	 */
	private void SetEnableItemObject(ItemObject obj, bool isEnable)
	{
		itemObjects_[(int)obj].SetActive(isEnable);
		if (isEnable && null != itemObjects_[(int)obj].animation)
		{
			itemObjects_[(int)obj].animation.Play();
		}
	}

	//-------------
	// 업데이트
	//-------------
	void Update()
	{
		time += Time.deltaTime;
		switch( state_ )
		{
		// 대기
		case State.STAY:
			
			if( time >= duration )
			{
				state_ = State.EXPLODE;
				SetEnableItemObject(ItemObject.STAY   , false);
				SetEnableItemObject(ItemObject.EXPLODE, true);
				// Snaps to oriY, the height recorded by the latest FixedUpdate, so the explosion
				// appears where the bomb rests.
				transform.position = new Vector3(transform.position.x, oriY, transform.position.z);
			}

			break;

		// 폭발중
		case State.EXPLODE:
			
			// The explosion lasts one second, so the object is hidden 4 s after Initialize.
			if( time >= duration + 1.0f )
			{
				SetEnableItemObject(ItemObject.EXPLODE, false );
				state_ = State.DESTORY;
			}
			
			break;


		case State.DESTORY:
			
			// Particles are stopped and rewound so that a reused object plays them from the start
			// after its next Initialize.
			systems = GetComponentsInChildren<ParticleSystem>(true);
			foreach (ParticleSystem ps in systems)
			{
				ps.Stop();
                ps.time = 0;
			}
			this.gameObject.SetActive( false );
			break;
		}

	}
}
