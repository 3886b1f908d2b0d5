using UnityEngine;

/// <summary>
/// Ends what the asset loading left behind: the loading coroutines (agents), the bundle requests
/// (loaders) and the model clones a screen no longer shows.
/// </summary>
public class Asset
{
	private static Asset instance_;

	public static Asset Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new Asset();
			}
			return instance_;
		}
	}

	/// <summary>
	/// Stops the loads running on the background worker.
	/// </summary>
	public void KillAgents()
	{
		if (BackgroundWorker.Instance != null)
		{
			BackgroundWorker.Instance.StopAllCoroutines();
		}
	}

	/// <summary>
	/// Drops the bundle requests not loaded yet.
	/// </summary>
	public void KillLoaders()
	{
		ResourceLoader.Instance.CancelRequests();
	}

	public void KillClone(GameObject clone)
	{
		if (clone != null)
		{
			Object.Destroy(clone);
		}
	}
}
