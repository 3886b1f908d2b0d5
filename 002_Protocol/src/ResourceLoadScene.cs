using UnityEngine;

/// <summary>
/// Login scene controller (track_resource_load). It asks for the game login through
/// Core.EventSystem, whose LoginGame event runs KartPacketRequest.RushLoginRequest, and goes on to
/// the main menu when the login chain reports it has finished.
/// </summary>
public class ResourceLoadScene : MonoBehaviour
{
    public enum RLSCENE_CHECK_STATUS
    {
        RLSCENE_NONE,
        RLSCENE_LOGIN,
        RLSCENE_SUCCESS,
        RLSCENE_FAILED,
    }
    /// <summary>
    /// Static, so the last login result is still known after the scene has changed.
    /// </summary>
    public static RLSCENE_CHECK_STATUS currentStatus = RLSCENE_CHECK_STATUS.RLSCENE_NONE;

    void Start()
    {
        Core.EventSystem.LoginGameEvent += KartPacketRequest.RushLoginRequest;
        Core.EventSystem.LoginFinishEvent += OnLoginFinish;

        currentStatus = RLSCENE_CHECK_STATUS.RLSCENE_LOGIN;
        Core.EventSystem.EventLoginGameRequest(0);
    }

    void OnDestroy()
    {
        Core.EventSystem.LoginGameEvent -= KartPacketRequest.RushLoginRequest;
        Core.EventSystem.LoginFinishEvent -= OnLoginFinish;
    }

    /// <summary>
    /// Raised once the player's info and the config have arrived; only success leaves the scene.
    /// </summary>
    void OnLoginFinish(RLSCENE_CHECK_STATUS state)
    {
        currentStatus = state;
        if (state == RLSCENE_CHECK_STATUS.RLSCENE_SUCCESS)
        {
            Logic_Manager.Instance.ChangScene("track_resource_load", "track_mainmenu");
        }
    }
}
