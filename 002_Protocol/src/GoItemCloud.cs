/*
 * Shows a cloud at a given position and rotation in three visual phases. Initialize sets DESTROY
 * first, so a missing or wrong parameter hides the object on the next Update. With a valid
 * parameter it shows the start object. Update waits for the start animation to end, keeps the play
 * object for CLOUD_DURATION seconds, waits for the end animation, and then deactivates the whole
 * object.
 */
using UnityEngine;

/// <summary>
/// 구름 아이템 제어
/// </summary>
public class GoItemCloud : ItemBasicController
{
	//-----------------
	// Item Object
	//-----------------
	enum ItemObject
	{
		START = 0,
		PLAY,
		END,
		SIZE
	};
	
	enum FxType
	{
		FIRE,
	}
	//-------------
	// 상수
	//-------------
	public const float CLOUD_DURATION = 5.0f;
	
	//-------------
	// 변수
	//-------------
	GameObject[]							itemObjects_ = new GameObject[(int)ItemObject.SIZE];
	/// <summary>
	/// Counted down only in PLAY. Initialize resets it so a reused cloud lasts the full time again.
	/// </summary>
	float									duration_ = CLOUD_DURATION;
	public enum State
	{
		START,	// = 0
		PLAY,
		END,
		DESTROY,
	}

	public State		state_;

	//----------------------------
	// Procedure
	//----------------------------
	/** 초기화
	 */
	public override void Initialize(ItemParam param)
	{
		ItemCloudParam info = param as ItemCloudParam;
		state_    = State.DESTROY;
		duration_ = CLOUD_DURATION;
		
		if( info != null )
		{
			base.Initialize( param );
			
			// init item object
			for( int i = 0 ; i < (int)ItemObject.SIZE ; i++ )
				SetEnableItemObject( (ItemObject)i, false );
			
			transform.position = info.pos_;
			transform.localRotation = info.dir_;
			
			SetEnableItemObject(ItemObject.START , true);
			state_ = State.START;
		}
	}

	/** 아이템 오브젝트 설정.
	 */
	protected override void ObjectSetting()
	{
		string[] objChildName = new string[]{ "start", "play", "end" };
		foreach(Transform childTransform in transform)
		{
			int index;
			// Child names map to ItemObject slots by position, and a child with any other name is
			// ignored.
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
		itemObjects_[(int)obj].SetActiveRecursively(isEnable);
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
		switch( state_ )
		{
		// 시작 구름
		case State.START:
			// The START and END children need an Animation component, because isPlaying is read
			// without a null check.
			if ( false == itemObjects_[(int)ItemObject.START].animation.isPlaying)
			{
				SetEnableItemObject(ItemObject.START, false);
				SetEnableItemObject(ItemObject.PLAY , true);
				state_ = State.PLAY;
			}
			break;

		// 구름
		case State.PLAY:
			// Example: at 60 frames per second, about 300 frames pass before the 5 s run out.
			duration_ -= Time.deltaTime;
			if( duration_ <= 0.0f )
			{
				SetEnableItemObject(ItemObject.PLAY, false);
				SetEnableItemObject(ItemObject.END , true);
				
				state_ = State.END;
			}
			break;

		case State.END:
			if (false == itemObjects_[(int)ItemObject.END].animation.isPlaying)
			{
				SetEnableItemObject(ItemObject.END, false );
				state_ = State.DESTROY;
			}
			break;

		case State.DESTROY:
			this.gameObject.SetActiveRecursively(false);
			break;
		}
	}
}
