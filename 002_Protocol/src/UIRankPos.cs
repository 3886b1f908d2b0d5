/*
 * Draws one kart's marker on the top map, with separate signs and labels for the player and for
 * other karts, its rank and a temporary expression icon. Rank sets the drawing depth so
 * better-ranked markers draw above worse ones, and a shown expression raises the depth further. It
 * listens to global expression events from Awake until OnDestroy.
 */
using UnityEngine;

public class UIRankPos : MonoBehaviour {


    public GameObject MySign;
    public GameObject OtherSign;

    public UILabel MyRank;

    public UILabel OtherRank;
    public UISprite expression;
    public UISprite expressionBg;

    public int kartIndex;
    /// <summary>
    /// Extra depth while an expression is shown: 20, otherwise 0.
    /// </summary>
    private int depthCompensation;

    void Awake()
    {
        if (MySign != null)
        {
            MySign.SetActive(true);
        }
        if (OtherSign != null)
        {
            OtherSign.SetActive(false);
        }
        if (MyRank != null)
        {
            MyRank.text = "1";
        }
        if (OtherRank != null)
        {
            OtherRank.text = "1";
        }

        expression.gameObject.SetActive(false);
        Core.EventSystem.ShowKartExpressionEvent += OnShowKartExpression;
        Core.EventSystem.SetTopExpressionEvent += SetExpression;
    }

    void HideExpression()
    {
        depthCompensation = 0;
        expression.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        Core.EventSystem.ShowKartExpressionEvent -= OnShowKartExpression;
        Core.EventSystem.SetTopExpressionEvent -= SetExpression;
    }

    void OnShowKartExpression(int kartIndex, int expressionId)
    {
        // The player's own marker never shows expressions; other markers show one for two seconds,
        // restarting the timer on repeated events.
        if (this.kartIndex != KartManager.PLAYER_KART_IDX)
        {
            if (this.kartIndex != kartIndex)
            {
                // Any other kart's expression resets this marker's depth boost to 0, while its own
                // icon, if shown, stays until its timer runs out.
                depthCompensation = 0;
            }
            else
            {
                expression.spriteName = expressionId.ToString();
                expression.gameObject.SetActive(true);
                depthCompensation = 20;
                CancelInvoke("HideExpression");
                Invoke("HideExpression", 2f);
            }
        }
    }

    void SetExpression(int kartIndex, UIAtlas atlas)
    {
        if (kartIndex == this.kartIndex)
        {
            expression.atlas = atlas;
        }
    }

    public void SetMyself(bool isSelf)
    {
        MySign.SetActive(isSelf);
        OtherSign.SetActive(!isSelf);
    }

    public void SetRank(int rank)
    {
        string temp = rank.ToString();
        // Rank -1 clears both labels and leaves the depths unchanged.
        if (rank == -1)
        {
            temp = string.Empty;
        }
        else
        {

            // Rank 1 gives depth 27 for the label and expression and 26 for the backgrounds; rank
            // 2 gives 25 and 24. The expression boost adds 20 to both.
            int depth = 29 - (rank * 2);
            int d = depth + depthCompensation;
            OtherRank.depth = d;
            expression.depth = d;
            UISprite bg = OtherSign.GetComponent<UISprite>();
            d = depth - 1 + depthCompensation;
            bg.depth = d;
            expressionBg.depth = d;
        }
        MyRank.text = temp;
        OtherRank.text = MyRank.text;
    }

    public void SetTeam(int teamNo, bool isTeamMate)
    {
        string team;
        UISprite fergound = MySign.GetComponent<UISprite>();
        UISprite bgound = OtherSign.GetComponent<UISprite>();
        if (teamNo == 0)
        {
            team = "point_blue";
            bgound.spriteName = team;
            fergound.spriteName = team;
        }
        else
        {
            team = "point_red";
            bgound.spriteName = team;
            fergound.spriteName = team;
        }

        // Raises each part by one depth for teammates; a later SetRank overwrites the OtherRank
        // and OtherSign depths again.
        if (isTeamMate)
        {
            ++fergound.depth;
            ++bgound.depth;
            ++MyRank.depth;
            ++OtherRank.depth;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
