/*
 * Keeps the black angel effect active on the kart at iFrom for DURATION_STAY seconds. Initialize
 * checks the parameter and the kart. Update then runs three states: INIT registers the item with
 * that kart's controller, STAY turns the effect on and waits out the timer, and DESTROY hides this
 * object, unregisters it and turns the effect off.
 */
using UnityEngine;

// Description	: 블랙 슬릭 아이템 전용 제어

public class GoItemBlackAngel : ItemBasicController
{
	enum FxType
	{
		FIRE,
	}

	//-------------
	// 변수
	//-------------
	public static float DURATION_STAY = 5.0f;

	State state_;
	float tick;

	private int iFrom;

	private Transform srcKartBodyTrans_;
	
	private GoKart destKart_;

	enum State
	{
		INIT,	
		STAY,
		DESTROY,
	}

	/** 로직 취소.
	 * 모든 처리 중지
	 */
	public override void Cancel()
	{
		base.Cancel();
		state_ = State.STAY;
		// Pushing tick past DURATION_STAY makes the next Update leave STAY and run the DESTROY
		// cleanup.
		tick   = DURATION_STAY + 1f;
	}

	//-------------
	// 초기화
	//-------------
	public override void Initialize(ItemParam param)
	{
		ItemBlackAngelParam info = param as ItemBlackAngelParam;
		if( info == null )
		{
			state_ = State.DESTROY;	// 아이템 즉시 파괴
			return;
		}

		if( !KartManager.Instance.IsValidKart(info.iFrom) )
		{
			state_ = State.DESTROY;	// 아이템 즉시 파괴
			return;
		}

		state_   = State.INIT;
		
		base.Initialize( param );
		
		// 필요한 정보 저장(detail)
		iFrom              = info.iFrom;
		srcKartBodyTrans_  = KartManager.Instance.goKart_[iFrom].controller_.KartBodyTransform;
		
		destKart_          = KartManager.Instance.goKart_[iFrom];
		Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.BLACK_ANGEL, true);
	}
	
	
	void Update()
	{
		tick += Time.deltaTime;
		
		// 초기화
		if( state_ == State.INIT )
		{
			// tick restarts here, so the stay duration counts from the first Update, not from
			// Initialize.
			tick = 0.0f;
			state_ = State.STAY;
			destKart_.controller_.ItemAdd(this);
		}
		// 차량 아래 유지
		else if( state_ == State.STAY )
		{
			if (null != destKart_.controller_.EffectBlackAngel && false == destKart_.controller_.EffectBlackAngel.activeSelf)
			{
				destKart_.controller_.EffectBlackAngel.SetActive(true);
			}
			
			if( tick > DURATION_STAY )
			{
				tick = 0.0f;
				state_ = State.DESTROY;
			}
		}
		// 파괴
		else
		{
			state_ = State.DESTROY;
		}
		
		if( state_ == State.DESTROY )
		{
			this.gameObject.SetActive( false );
			destKart_.controller_.ItemRemove(this);

			if (null != destKart_.controller_.EffectBlackAngel)
			{
				destKart_.controller_.EffectBlackAngel.SetActive(false);
			}
		}
	}
}
