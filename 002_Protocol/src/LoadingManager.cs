using UnityEngine;

/// <summary>
/// The loading overlays, driven by Core.EventSystem: loading is the spinner of a request waiting
/// for its reply (NetLoading, LoadingVisible), and the cover shown while a scene changes
/// (LoadingOverrideVisible). Both live across scenes.
/// </summary>
public class LoadingManager : MonoBehaviour
{
	private static LoadingManager instance_;

	public GameObject loading;
	public GameObject loadingOverride;

	public static LoadingManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				GameObject go = new GameObject("LoadingManager");
				DontDestroyOnLoad(go);
				instance_ = go.AddComponent<LoadingManager>();
			}
			return instance_;
		}
	}

	void Awake()
	{
		instance_ = this;
		loading = new GameObject("loading");
		loading.transform.parent = transform;
		loading.SetActive(false);
		loadingOverride = new GameObject("loading_override");
		loadingOverride.transform.parent = transform;
		loadingOverride.SetActive(false);
		Core.EventSystem.NetLoadingEvent += OnNetLoading;
		Core.EventSystem.LoadingVisibleEvent += OnNetLoading;
		Core.EventSystem.LoadingOverrideVisibleEvent += OnLoadingOverride;
	}

	void OnDestroy()
	{
		Core.EventSystem.NetLoadingEvent -= OnNetLoading;
		Core.EventSystem.LoadingVisibleEvent -= OnNetLoading;
		Core.EventSystem.LoadingOverrideVisibleEvent -= OnLoadingOverride;
		if (instance_ == this)
		{
			instance_ = null;
		}
	}

	/// <summary>
	/// Shows or hides the spinner; shown with a timeout it hides itself after that many seconds
	/// if no reply hid it before.
	/// </summary>
	public void ShowNetLoading(bool show, float timeout)
	{
		CancelInvoke("HideNetLoading");
		loading.SetActive(show);
		if (show && timeout > 0f)
		{
			Invoke("HideNetLoading", timeout);
		}
	}

	private void HideNetLoading()
	{
		loading.SetActive(false);
	}

	private void OnNetLoading(bool show)
	{
		ShowNetLoading(show, 0f);
	}

	private void OnLoadingOverride(bool show)
	{
		loadingOverride.SetActive(show);
	}
}
