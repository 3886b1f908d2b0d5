/*
 * Toggles Logic_Manager's director switch from the pause menu. OnEnable shows the current state
 * and hooks the button. Each click flips the flag, updates the indicator and makes the player's
 * KartWalker reload its info.
 */
using UnityEngine;

public class PVPPause : MonoBehaviour {

    public GameObject directorOn;
    public GameObject directorButton;

    void OnEnable()
    {
        directorOn.SetActive(Logic_Manager.Instance.DirectorSwitch);
        UIEventListener.Get(directorButton).onClick = OnSwitch;
    }

    void OnSwitch(GameObject go)
    {
        Logic_Manager.Instance.DirectorSwitch = !Logic_Manager.Instance.DirectorSwitch;
        directorOn.SetActive(Logic_Manager.Instance.DirectorSwitch);
        KartManager.Instance.goPlayKart_.controller_.gameObject.GetComponent<KartWalker>().readInfoAgain();
    }
}
