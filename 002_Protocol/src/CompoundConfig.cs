using System.Collections.Generic;

/// <summary>
/// The compound rules by chip item id.
/// </summary>
public class CompoundConfig
{
	private static CompoundConfig instance_;

	private Dictionary<int, CompoundConfInfo> infos_ = new Dictionary<int, CompoundConfInfo>();

	public static CompoundConfig Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new CompoundConfig();
			}
			return instance_;
		}
	}

	/// <summary>
	/// A later rule for the same chip replaces the earlier one.
	/// </summary>
	public void AddInfo(CompoundConfInfo info)
	{
		infos_[info.itemId] = info;
	}
}
