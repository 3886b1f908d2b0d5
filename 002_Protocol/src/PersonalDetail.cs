/*
 * Shows the player's detail card: when the panel is enabled it fills its labels and sprites from
 * KartOptions and asks the server for fresh rank data. When RefreshMyRankInfo fires, updateInfo
 * fills in the rank and weekly score. OnEnable adds five click handlers and two event
 * subscriptions, and OnDisable removes the same seven. Opening plays the scale tween from 0 to 1.
 * Closing through the close button, the ok button or head selection plays it back toward 0 and
 * deactivates the object part way through.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PersonalDetail : MonoBehaviour
{
    public GameObject close;
    public GameObject ok;
    public UISprite headicon;
    public UISprite vipPicture;
    public UISprite vipLevel;

    public UISprite scoreLevel;

    public GameObject rank;
    public GameObject unrank;

    public GameObject photo;
    public GameObject head;
    public GameObject headIcon;

    public UILabel level;
    public UILabel winrate;
    public UILabel score;
    public UILabel exp;
    public UILabel team;
    public UILabel name;
    public UILabel playerId;

    #region ANI
    [SerializeField]
    TweenScale ts;
    /// <summary>
    /// Sets x and y of both ends to the same value so the card scales evenly; (0, 1) grows it in
    /// and (1, 0) shrinks it away.
    /// </summary>
    void changeTweenModel(float froma, float toa)
    {
        ts.Reset();
        ts.PlayForward();
        ts.from.x = froma;
        ts.from.y = froma;
        ts.to.x = toa;
        ts.to.y = toa;
    }
    #endregion
    #region close 

    /// <summary>
    /// Closing goes through the shrink animation instead of hiding the card at once.
    /// </summary>
    void OnClose(GameObject obj)
    {
        StartCoroutine(showCloseAni());
    }
	#endregion
    /// <summary>
    /// Removing every handler added in OnEnable keeps handlers from piling up when the card is
    /// shown again.
    /// </summary>
    void OnDisable()
    {
        UIEventListener.Get(close).onClick -= OnClose;
        UIEventListener.Get(ok).onClick -= OnOk;
        UIEventListener.Get(headIcon).onClick -= OnSelectHead;
        UIEventListener.Get(head).onClick -= OnHead;
        UIEventListener.Get(photo).onClick -= OnPhoto;
        Core.EventSystem.OnChangeChar -= RefreshHead;
        Core.EventSystem.RefreshMyRankInfo -= updateInfo;
    }
    void OnEnable()
    {
        // The subscription is made before the request is sent, so updateInfo is already listening
        // when it goes out.
        Core.EventSystem.RefreshMyRankInfo += updateInfo;
        KartPacketRequest.RushRankInfoRequest(KartOptions.Instance.CharID);
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(ok).onClick += OnOk;
        UIEventListener.Get(head).onClick += OnHead;
        UIEventListener.Get(photo).onClick += OnPhoto;
        UIEventListener.Get(headIcon).onClick += OnSelectHead;
        // The head chooser starts hidden on every open, and OnPhoto shows it.
        head.gameObject.SetActive(false);
        // The sprite name is built from the level, so level 3 gives "VIP_3"; a level of 0 or below
        // hides both VIP sprites.
        if (KartOptions.Instance.VipLevel > 0)
        {
            vipPicture.gameObject.SetActive(true);
            vipLevel.gameObject.SetActive(true);
            vipLevel.spriteName = "VIP_" + KartOptions.Instance.VipLevel;
        }
        else
        {
            vipPicture.gameObject.SetActive(false);
            vipLevel.gameObject.SetActive(false);
        }
        name.text = KartOptions.Instance.DefaultUserName;
        // A rank of 0 or less counts as unranked, which shows the unrank marker and hides the
        // number.
        if (KartOptions.Instance.iRank <= 0)
        {
            unrank.SetActive(true);
            rank.SetActive(false);

        }
        else
        {
            unrank.SetActive(false);
            rank.SetActive(true);

            rank.GetComponent<UILabel>().text = "" + KartOptions.Instance.iRank;
        }
        // For example, with RushPoint 1200 and getExpBylevel returning 1500 for the derived level,
        // the exp label reads "1200/1500".
        int userLevel = UserLevelManager.Instance.GetLevelByExp(KartOptions.Instance.RushPoint);
        level.text = "LV." + userLevel;
        // The score and its sprite are left blank here and filled in later by updateInfo.
        score.text = string.Empty;
        scoreLevel.spriteName = string.Empty;
        winrate.text = KartOptions.Instance.fWinPercent + "%";
        exp.text = KartOptions.Instance.RushPoint + "/" + UserLevelManager.Instance.getExpBylevel(userLevel);
        team.text ="??";

        Dictionary<int, Protocol.t_conf_face> dicFaceConf = KartHeadIconConfig.Instance.GetFaces();
        // An unknown face id blanks the sprite, so the indexer never looks up a missing key.
        if (dicFaceConf.ContainsKey(KartOptions.Instance.KartFace))
        {
            headicon.spriteName = dicFaceConf[KartOptions.Instance.KartFace].GetIcon(); 
        }
        else
        {
            headicon.spriteName = string.Empty;
        }
        Core.EventSystem.OnChangeChar += RefreshHead;
        changeTweenModel(0, 1);
        playerId.text = KartOptions.Instance.CharID.ToString();
    }

    void OnHead(GameObject obj)
    {
    }

    // The photo opens the head chooser (HeadIcon) that sits on the card as head.
    void OnPhoto(GameObject obj)
    {
        head.GetComponent<HeadIcon>().gameObject.SetActive(true);
    }

    void OnOk(GameObject obj)
    {
        StartCoroutine(showCloseAni());
    }
    /// <summary>
    /// Opens the bag window in head mode, then closes this card with the animation.
    /// </summary>
    void OnSelectHead(GameObject obj)
    {
        Core.EventSystem.RaiseWindowVisible(UISTATE.BAG,true);
        Core.EventSystem.RaiseOpenHead();
        OnClose(gameObject);
    }
    /// <summary>
    /// Repeats the face lookup from OnEnable and also logs the current face id and every configured
    /// face entry.
    /// </summary>
    void RefreshHead()
    {
        Dictionary<int, Protocol.t_conf_face> dicFaceConf = KartHeadIconConfig.Instance.GetFaces();
        Log.Logger.Warning("{0}", ("2___face" + KartOptions.Instance.KartFace));
        foreach (var item in dicFaceConf)
        {
            Log.Logger.Error("{0}", (item));
        }
        if (dicFaceConf.ContainsKey(KartOptions.Instance.KartFace))
        {
            headicon.spriteName = dicFaceConf[KartOptions.Instance.KartFace].GetIcon(); 
        }
        else
        {
            headicon.spriteName = string.Empty;
        }
    }
    IEnumerator showCloseAni()
    {
        changeTweenModel(1, 0);
        // For example, a 0.4 s tween deactivates the card after 0.2 s.
        yield return new WaitForSeconds(ts.duration * 0.5f);
        gameObject.SetActive(false);
    }

    void Start()
    {
    }

    void Update()
    {
    }
    /// <summary>
    /// Repeats the rank display logic from OnEnable, then shows the weekly challenge points and
    /// lets SetGloveImg set the scoreLevel sprite through its ref parameter.
    /// </summary>
    void updateInfo()
    {
        if (KartOptions.Instance.iRank <= 0)
        {
            unrank.SetActive(true);
            rank.SetActive(false);

        }
        else
        {
            unrank.SetActive(false);
            rank.SetActive(true);
            rank.GetComponent<UILabel>().text = "" + KartOptions.Instance.iRank;
        }
        score.text = KartOptions.Instance.current_weekly_challengepoint + "" ;
        UserLevelManager.Instance.SetGloveImg(ref scoreLevel);

    }
}
