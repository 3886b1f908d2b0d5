using UnityEngine;

/// <summary>
/// 레지스트리 입력 출력
/// </summary>
public class RegistryInt : RegistryValue
{
	/// <summary>
	/// 입력할 값 저장
	/// </summary>
	private int value_;
	/// <summary>
	/// 입력할 값 불러올 때 사용
	/// </summary>
	private int default_;

	/// <summary>
	/// 입력 값을 초기화한다.
	/// </summary>
	/// <param name="defaultValue">초기화할 값</param>
	public RegistryInt(int defaultValue)
	{
		// value_ stays 0 until ReadRegistry or Reset is called. default_ is only the fallback for
		// a missing key and the value Reset restores.
		isDirty_ = false;
		isReadRegistry_ = false;
		value_ = 0;
		default_ = defaultValue;
	}
    
    /// <summary>
    /// 읽은 값을 저장
    /// </summary>
    /// <param name="key"></param>
	public override void ReadRegistry(string key)
	{
		isDirty_ = false;
		isReadRegistry_ = true;
		value_ = PlayerPrefs.GetInt(key, default_);
	}

	public override void Reset()
	{
		value_ = default_;
		// Marked dirty so the next SaveRegistry writes the default back.
		isDirty_ = true;
		isReadRegistry_ = true;
	}

	public override void SaveRegistry(string key)
	{
		// Writes only values changed since the last read or save. PlayerPrefs.Save is not called
		// here.
		if (isDirty_)
		{
			PlayerPrefs.SetInt(key, value_);
			isDirty_ = false;
		}
	}
    
    /// <summary>
    /// value 값을 string으로 반환
    /// </summary>
    /// <returns></returns>
	public override string ToString()
	{
		return value_.ToString();
	}

	public int Value
	{
		get
		{
			return value_;
		}
		set
		{
			value_ = value;
			isDirty_ = true;
		}
	}
}
