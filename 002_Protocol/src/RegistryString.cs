using UnityEngine;

/// <summary>
/// 스트링 레지스트리
/// 레지스트리는 디바이스가 갖고 있는 데이터라 보면 된다.
/// </summary>
public class RegistryString : RegistryValue
{
	/// <summary>
	/// 변경되어 저장할 값
	/// </summary>
	private string value_;

	/// <summary>
	/// 생성자, 멤버 초기화
	/// </summary>
	public RegistryString()
	{
		isDirty_ = false;
		isReadRegistry_ = false;
		value_ = string.Empty;
	}
	
	/// <summary>
	/// 레지스트리로부터 해당 키에 해당하는 값을 가져온다.
	/// </summary>
	/// <param name="key">가져올 키</param>
	public override void ReadRegistry(string key)
	{
		isDirty_ = false;
		isReadRegistry_ = true;

		// A missing key reads back as an empty string.
		value_ = PlayerPrefs.GetString(key);
	}

	/// <summary>
	/// 값을 빈 문자열로 초기화한다.
	/// </summary>
	public override void Reset()
	{
		value_ = string.Empty;
		// Dirty, so the next SaveRegistry stores the empty string.
		isDirty_ = true;
		isReadRegistry_ = true;
	}

	/// <summary>
	/// 지정된 key값에 해당하는 레지스트리를 value_값으로 초기화한다.
	/// </summary>
	/// <param name="key">변경될 레지스트리의 key값이다.</param>
	public override void SaveRegistry(string key)
	{
		if (isDirty_)
		{
			PlayerPrefs.SetString(key, value_);
			isDirty_ = false;
		}
	}

	/// <summary>
	/// 레지스트리가 갖고있는 데이터를 string으로 변환
	/// </summary>
	/// <returns></returns>
	public override string ToString()
	{
		return value_;
	}

	/// <summary>
	/// 멤버 변수 value_설정하는 프로퍼티
	/// </summary>
	public string Value
	{
		get
		{
			return value_;
		}
		set
		{
			// Any assignment marks the value dirty, even when it equals the current one.
			value_ = value;
			isDirty_ = true;
		}
	}
}
