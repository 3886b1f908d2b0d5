/*
 * Returns to the main menu when back is clicked. Start replaces back's click handler with to_back.
 */
using UnityEngine;
using Protocol;
using Log;
using Common;
using Core;

public class firend_list : MonoBehaviour {
    public GameObject back;
	// Use this for initialization
	void Start () {
        UIEventListener.Get(back).onClick = to_back;
	}
    void to_back(GameObject obj) {
        EventSystem.RaiseShowMainMenu();
    }
}
