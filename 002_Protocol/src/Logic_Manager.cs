using UnityEngine;

/// <summary>
/// The game's flow between screens: changing scene, the network-wait spinner (while it shows,
/// Pvp.LogicManage.clickEnable refuses clicks), message boxes, and the PVP director camera
/// setting.
/// </summary>
public class Logic_Manager
{
	private static Logic_Manager instance_;

	// The PVP director camera, switched in the settings and the pause menu.
	public bool DirectorSwitch = PlayerPrefs.GetInt("DIRECTOR", 0) == 1;

	// True from the relay login until the game login answers.
	public bool isLoggingRelay = false;

	public static Logic_Manager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new Logic_Manager();
			}
			return instance_;
		}
	}

	/// <summary>
	/// The network wait, shared with Pvp.LogicManage.
	/// </summary>
	public bool isnetWaiting
	{
		get { return Pvp.LogicManage.netWaitting; }
		set { Pvp.LogicManage.netWaitting = value; }
	}

	/// <summary>
	/// Shows or hides the spinner of a request that waits for its reply.
	/// </summary>
	public void showNetLoading(bool show)
	{
		isnetWaiting = show;
		Core.EventSystem.RaiseNetLoadingHandle(show);
	}

	/// <summary>
	/// Leaves scene from for scene dest: the screens are told, the windows of this scene are
	/// dropped, and dest is loaded.
	/// </summary>
	public void ChangScene(string from, string dest)
	{
		showNetLoading(false);
		Core.EventSystem.RaiseChangeScene(from, dest);
		Core.EventSystem.RaiseWindowsDestroyAll();
		Application.LoadLevel(dest);
	}

	public void MessageBox(string message, POPUP_MSG_TYPE type, float time = 0f, MessageCallBack ok = null, MessageCallBack cancel = null)
	{
		Core.EventSystem.RaiseMessageBox(message, type, time, ok, cancel);
	}

	/// <summary>
	/// The race server went away during a race: the player is told and goes back to the menu.
	/// </summary>
	public void RushServerGameNotAvailabe()
	{
		MessageBox(AssetSysTextManager.Inst.GetText("SERVER_NOT_AVAILABLE"), POPUP_MSG_TYPE.OK, 0f, delegate
		{
			ChangScene(Application.loadedLevelName, "track_mainmenu");
		});
	}
}
