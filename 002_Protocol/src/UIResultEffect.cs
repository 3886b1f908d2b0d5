/*
 * Shows only the result picture whose index equals the result value and hides the others; the
 * COUNT value does nothing.
 */
using UnityEngine;

public class UIResultEffect : MonoBehaviour {

    public GameObject[] ResultPics;


    void Awake()
    {
    }

    public void Show(Core.EventSystem.Result result)
    {
        if (result != Core.EventSystem.Result.COUNT)
        {
            foreach (GameObject pic in ResultPics)
            {
                pic.SetActive(false);
            }
            ResultPics[(int)result].SetActive(true);
        }
    }
}
