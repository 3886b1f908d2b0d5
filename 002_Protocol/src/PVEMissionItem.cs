/*
 * Displays one PvE mission goal as a label with a star sprite, and marks the goal achieved with an
 * animation and a color fade. The Set overloads configure the item from a condition (choosing the
 * star icon by condition type), from a time in seconds, or from a text with success and failure
 * colors. The text overload also places the star and returns the combined width. AchieveTarget
 * acts only while hasAchieved is false, which only the text overload resets, and SetColor tints
 * the star only before that.
 */
using UnityEngine;
using System.Collections;

public class PVEMissionItem : MonoBehaviour {

    public UILabel targetLabel;
    public UISprite star;
    public GameObject effect;
    private Color successColor;
    private Color failureColor;
    private bool hasAchieved;

    public void AchieveTarget()
    {
        if (!hasAchieved)
        {
            hasAchieved = true;
            star.GetComponent<Animator>().enabled = true;
            if (effect != null)
                effect.SetActive(true);
            StartCoroutine(ChangeColor());
        }
    }

    IEnumerator ChangeColor()
    {
       Color ori = Color.gray;
       Color tar = Color.white;
       float t = 0;
       while (t < 1)
       {
           star.color = Color.Lerp(ori, tar, t);
           // t grows by twice the frame time, so the gray-to-white fade lasts about half a second;
           // the assignment after the loop ends on exact white.
           t += Time.deltaTime*2;

           yield return null;
       }  
       star.color = tar;
    }

    public void Set(condition con)
    {
        string iconNameAssetName = string.Empty;
        switch ((CONDITION_TYPE)con.type)
        {
            case CONDITION_TYPE.COMPLETE_GAME_RANK:
                iconNameAssetName = "icon_1st";
                break;
            case CONDITION_TYPE.GAME_COST_TIME:
                // A cost time of 0 or less uses the finish icon rather than the clock.
                if (con.value <= 0)
                {
                    iconNameAssetName = "icon_finish";
                }
                else
                {
                    iconNameAssetName = "icon_clock";
                }
                break;
            case CONDITION_TYPE.BOSS_COUNT:
                iconNameAssetName = "icon_boss";
                break;
            default:
                iconNameAssetName = "icon_finish";
                break;

        }
        star.spriteName = iconNameAssetName;
        star.MakePixelPerfect();
        targetLabel.text =con.description;
        star.GetComponent<Animator>().enabled = false;

    }
    public void Set(int time)
    {
        if (time >0)
        {
            // Shows minutes and seconds, e.g. 125 gives "2:5" with seconds not zero-padded; a time
            // of 0 or less keeps the current text.
            targetLabel.text =( time / 60).ToString() +":"+(time%60).ToString();
        }
        star.color = Color.gray;
        star.GetComponent<Animator>().enabled = false;

    }
    public int Set(string target, Color successColor, Color failureColor)
    {
        hasAchieved = false;
        this.successColor = successColor;
        this.failureColor = failureColor;
        targetLabel.color = failureColor;
        targetLabel.text = target;
        star.gameObject.SetActive(false);
        // Moves the star left of the label by the label's printed width times its x scale.
        star.transform.localPosition = targetLabel.transform.localPosition - Vector3.right * targetLabel.printedSize.x * targetLabel.transform.localScale.x;
        // The returned width is label width plus star width, each scaled and rounded to an
        // integer.
        return Mathf.RoundToInt(targetLabel.printedSize.x * targetLabel.transform.localScale.x + star.width * star.transform.localScale.x);
        
    }
    public void SetColor(Color c)
    {
        if (!hasAchieved)
        {
            star.color = c;
        }
    }
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
