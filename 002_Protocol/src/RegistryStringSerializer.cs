using UnityEngine;

/// <summary>
/// 스트링 시리얼라이저 레지스트리
/// </summary>
public class RegistryStringSerializer : RegistryValue
{
    /// <summary>
    /// 변경된 값을 저장
    /// </summary>
	private string value_;

	public RegistryStringSerializer()
	{
		isDirty_ = false;
		isReadRegistry_ = false;
		value_ = string.Empty;
	}

    /// <summary>
    /// dirty, read 여부 초기화
    /// </summary>
    /// <param name="key"></param>
	public override void ReadRegistry(string key)
	{
		// Only resets the flags; value_ is left as it is.
		isDirty_ = false;
		isReadRegistry_ = true;
	}

    /// <summary>
    /// value를 초기화
    /// </summary>
	public override void Reset()
	{
		value_ = string.Empty;
		isDirty_ = true;
		isReadRegistry_ = true;
	}
    /// <summary>
    /// dirty 여부 초기화
	/// </summary>
    /// <param name="key"></param>
	public override void SaveRegistry(string key)
	{
		if (isDirty_)
		{
			// Only clears the dirty flag. Nothing is written to PlayerPrefs here, so the value is
			// kept in memory only.
			isDirty_ = false;
		}
	}

    /// <summary>
    /// value_를 필요한 곳에서 사용하기 위해 반환
    /// </summary>
    /// <returns></returns>
	public override string ToString()
	{
		return value_;
	}
    /// <summary>
    /// value_를 외부에서 사용할 수 있도록 프로퍼티에서 반환 
    /// </summary>
	public string Value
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
