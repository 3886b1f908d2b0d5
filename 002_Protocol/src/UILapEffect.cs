/*
 * Shows the lap banner for a new lap: the last-lap picture on the final lap, otherwise the picture
 * at index lap minus 1, so lap 2 of 3 shows TWO_LAP. Lap 1 and laps above MaxLap show nothing.
 */
using UnityEngine;

public class UILapEffect : MonoBehaviour {

    public enum Lap
    {
        LAST_LAP,//最后1圈
        TWO_LAP, //前2圈
        THREE_LAP,//前3圈
        COUNT,
    }

    public GameObject[] LapPics;

    void Awake()
    {
    }

    public void Show(int lap)
    {
        if (lap > 1 && lap <= KartManager.Instance.goCourse_.MaxLap)
        {
            foreach (GameObject pic in LapPics)
            {
                pic.SetActive(false);
            }
            if(lap == KartManager.Instance.goCourse_.MaxLap)
            {
                LapPics[(int)UILapEffect.Lap.LAST_LAP].SetActive(true);
            }
            else
                LapPics[lap - 1].SetActive(true);
        }
    }
    
}
