/*
 * Shows the three PVE rank stars and animates their loss. Start hides the object outside solo PVE
 * games; otherwise it subscribes to the lose-star events and places the single star beside the
 * hint text. Both loss handlers animate the stars from hasLost up to the new loss count, then
 * write the remaining star count back to the PVE data.
 */
using UnityEngine;
using System.Collections;

public class StarUI : MonoBehaviour {
    public UISprite[] stars;
    public UISprite singleStar;
    public UILabel hint;

    /// <summary>
    /// loseStarCount is the target number of stars lost, and hasLost is how many have already been
    /// animated, so each star animates only once.
    /// </summary>
    int loseStarCount = 0;
    int hasLost =0;
	// Use this for initialization
	void Start () {
        if (KartManager.Instance.parameter_.gameType_ != GameType.PVE || KartManager.Instance.parameter_.IsFriendPve)
        {
            gameObject.SetActive(false);
            return;
        }

        Core.EventSystem.LoseRankStarHandleEvent += OnLoseRankStar;
        Core.EventSystem.LoseAllStarHandleEvent += OnLoseAllStar;

        hasLost = 0;
        loseStarCount = 0;
        hint.text = AssetSysTextManager.Inst.GetText("GAME_SIDE_TIP" + (int)PveManager.Instance.GetLevelType());

        // Moves the single star left of the label's x position by the label's printed width plus a
        // gap of 10, keeping the star's own y.
        singleStar.transform.localPosition = new Vector3(hint.transform.localPosition.x - hint.printedSize.x - 10, singleStar.transform.localPosition.y, hint.transform.localPosition.z);
	}

    void Update()
    {
    }

    System.Collections.IEnumerator LoseAnim(UISprite sprite)
    {
        // t rises by twice the frame time, so the grow to 4x scale and the fade to zero take about
        // half a second before the sprite is hidden.
        for (float t = 0; t < 1; t += Time.deltaTime * 2)
        {
            sprite.transform.localScale = (Vector3.one * Mathf.Lerp(1,4,t));
            sprite.alpha = Mathf.Lerp(1, 0, t);
            yield return null;
        }

        sprite.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        Core.EventSystem.LoseRankStarHandleEvent -= OnLoseRankStar;
        Core.EventSystem.LoseAllStarHandleEvent -= OnLoseAllStar;
    }

    void OnLoseAllStar()
    {
        // Losing all stars always ends at 3 lost and also animates the single star, leaving
        // data.stars at 0.
        loseStarCount = 3;
        for (int i = hasLost; i < loseStarCount; i++)
        {
            if (stars[i].gameObject.activeSelf)
                StartCoroutine(LoseAnim(stars[i]));
        }
        StartCoroutine(LoseAnim(singleStar));
        hasLost = loseStarCount;
        pve_data_manager.Instance.data.stars = 3 - hasLost;
    }

    void OnLoseRankStar(int count)
    {
            if (count > 0)
                if (pve_data_manager.Instance.data.stars > 0)
                {
                    // Rank losses are capped at 2, so this path leaves at least 1 star. For
                    // example, losing 1 and then 3 gives min(2,1)=1 and then min(2,4)=2, so
                    // data.stars becomes 2 and then 1.
                    loseStarCount = Mathf.Min(2, loseStarCount + count);
                    for (int i = hasLost; i < loseStarCount; i++)
                    {
                        if(stars[i].gameObject.activeSelf)
                            StartCoroutine(LoseAnim(stars[i]));
                        
                    }

                    hasLost = loseStarCount;
                    pve_data_manager.Instance.data.stars = 3 - hasLost;
                }
    }
}
