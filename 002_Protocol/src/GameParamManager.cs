using System.Collections.Generic;

/// <summary>
/// The game's tuning values by CONFIG_PARAM, as the config sends them. A value the config did
/// not send reads 0.
/// </summary>
public class GameParamManager
{
	private static GameParamManager instance_;

	private Dictionary<CONFIG_PARAM, int> params_ = new Dictionary<CONFIG_PARAM, int>();

	public static GameParamManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new GameParamManager();
			}
			return instance_;
		}
	}

	/// <summary>
	/// A later value for the same key replaces the earlier one.
	/// </summary>
	public void AddParam(CONFIG_PARAM key, int value)
	{
		params_[key] = value;
	}

	public int GetParam(CONFIG_PARAM key)
	{
		int value;
		return params_.TryGetValue(key, out value) ? value : 0;
	}
}
