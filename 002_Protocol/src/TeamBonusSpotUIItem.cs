/*
 * Shows one team bonus spot as up to three coloured lights, blue for team 0 and red for team 1,
 * positioned vertically in steps of gap. SetLightByID adds one light per kart and counts lights
 * per team, reporting success once a team has two. SetLight works from a bitmask of karts instead.
 * SetSuccess swaps to the lit-up sprites after one second and destroys the object one second
 * later.
 */
using UnityEngine;

public class TeamBonusSpotUIItem : MonoBehaviour {
    public int serialNo;
    public UISprite[] lights;
    public UISprite[] lightsUp;
    public int gap = 50;

    /// <summary>
    /// Holds the bits of the previous SetLight mask, one bit per kart index 0 to 3.
    /// </summary>
    int lastLightMask = 0;
    float targetY;
    int team;
    /// <summary>
    /// Per-team light counts used by SetLightByID, reset by Init.
    /// </summary>
    int[] teamCount = new int[2];

    void DestroyThis()
    {
        Destroy(gameObject);
    }

    public void Init()
    {
        // Starts one gap above zero; MoveDown and MoveUp shift the target by one gap and snap to
        // it immediately.
        targetY = gap;
        transform.localPosition = Vector3.up * targetY;
        for (int i = 0; i < 3; ++i)
            lights[i].gameObject.SetActive(false);

        teamCount = new int[2];
    }

    public void MoveDown()
    {
        targetY -= gap;
        transform.localPosition = Vector3.up * targetY;
    }

    public void MoveUp()
    {
        targetY += gap;
        transform.localPosition = Vector3.up * targetY;
    }

    public void SetFailure()
    {
        Destroy(gameObject);
    }

    public void SetLight(int lightMask)
    {
        Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.LIGHT, true);
        int currKartLight = 0;
        int[] tempCount = new int[2];

        // if current kart is lighted
        for (int i = 0; i < 4; ++i)
        {
            // Bit i of the mask stands for kart i.
            currKartLight = lightMask >> i & 1;

            //　the light is light up this time
            if (currKartLight != (lastLightMask >> i & 1))
            {
                // a new one lighted
                if (currKartLight == 1)
                    ++tempCount[KartManager.Instance.goCourse_.GetTeamNo(i)];

                // no this round, no new one light
                if (currKartLight == 0)
                    return;
            }
        }

        // SetLight on UI
        for (int t = 0; t < 2; ++t )
            for(int i = 0; i < tempCount[t]; ++i)
            {
                // Takes the first hidden light; once all three are shown, further counts are
                // dropped.
                for (int j = 0; j < 3; ++j)
                {
                    if (!lights[j].gameObject.activeSelf)
                    {
                        lights[j].gameObject.SetActive(true);
                        lights[j].spriteName = (t == 0) ? "blue" : "red";
                        break;
                    }
                }
            }

        lastLightMask = lightMask;
    }

    public bool SetLightByID(int id)
    {
        Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.LIGHT, true);
        int teamNo = KartManager.Instance.goCourse_.GetTeamNo(id);
        // Team numbers outside 0 and 1 add no light and return false.
        if (teamNo >= 0 &&  teamNo <= 1)
        {
            for (int i = 0; i < 3; ++i)
            {
                if (!lights[i].gameObject.activeSelf)
                {
                    lights[i].gameObject.SetActive(true);
                    lights[i].spriteName = (teamNo == 0) ? "blue" : "red";
                    break;
                }
            }

            ++teamCount[teamNo];
            // Reports success as soon as either team reaches two lights, and team records which
            // one for SetSuccessLight.
            for(int i = 0; i < 2; ++i)
                if (teamCount[i] > 1)
                {
                    team = i;
                    return true;
                }
        }

        return false;
    }

    public void SetSuccess()
    {
        // Invoke calls methods by name, so renaming SetSuccessLight or DestroyThis would quietly
        // break this delay chain.
        Invoke("SetSuccessLight", 1.0f);
    }

    public void SetSuccessLight()
    {
        for (int i = 0; i < lights.Length; ++i)
            lights[i].gameObject.SetActive(false);

        for (int i = 0; i < lightsUp.Length; ++i)
        {
            lightsUp[i].gameObject.SetActive(true);
            lightsUp[i].spriteName = (team == 0) ? "blue_light" : "red_light";
        }

        // remove this
        Invoke("DestroyThis", 1.0f);
        Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.LIGHT_FINISH,true);
    }

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
