/*
 * Drives one reward slot in the UI. StartLight fills the icon, rank frame and count label, then
 * plays the treasurelight animation with the treasure hidden and the collider off. When the
 * animation reports its frame callback, OnFrameAniFinished shows the treasure and re-enables the
 * collider. Clicking item then raises a message box with itName. The lightPending flag pairs each
 * StartLight with at most one decrement of KartLottoConfig.Instance.canLotto, whichever of the
 * animation end or OnDisable comes first.
 */
using UnityEngine;

public class itemeffect : MonoBehaviour 
{
    public UISpriteAnimation treasurelight;

    public GameObject item;

    public GameObject treasure;

    public UISprite icon;   

    public UISprite frameIcon;

    public UILabel num;

    //ICON
    public UISprite carAtlas;

    public UISprite partAtlas;

    public UISprite itemAtlas;

    public UISprite charAtlas;

    public UISprite mainAtlas;

    public UISprite ticket;

    public GameObject effect;

   
    public string itName = string.Empty;

    /// <summary>
    /// Set by each StartLight and cleared by whichever of OnAniFinished or OnDisable runs first, so
    /// one run lowers canLotto at most once.
    /// </summary>
    private bool lightPending = false;

    void OnAniFinished()
    {
        treasurelight.gameObject.SetActive(false);

        // Lowers the shared lottery counter when the light finishes. OnDisable lowers it instead
        // if the light is cut short.
        if (lightPending)
        {
            lightPending = false;
            KartLottoConfig.Instance.canLotto--;
        }
    }

    /// <summary>
    /// Hides the light as well as settling the count, so a slot disabled mid-animation is left
    /// hidden.
    /// </summary>
    void OnDisable()
    {
        treasurelight.gameObject.SetActive(false);
        if (lightPending)
        {
            lightPending = false;
            KartLottoConfig.Instance.canLotto--;
        }
    }
    /// <summary>
    /// Subscribed to treasurelight.OnFrameFinished in Start; the slot becomes clickable again only
    /// after this callback re-enables the collider.
    /// </summary>
    void OnFrameAniFinished()
    {
        treasure.SetActive(true);
        collider.enabled = true;
    }

    /// <summary>
    /// Shows itName for 2 seconds, anchored at this transform; itName is whatever the last
    /// StartLight set.
    /// </summary>
    void OnItemClick(GameObject obj)
    {
        Core.EventSystem.RaiseMessageBoxDynamic(itName, 2.0f, this.transform);
    }

    /// <summary>
    /// A rank outside the five cases leaves spriteName as it was.
    /// </summary>
    void SetSystemRank(KART_RANK rank,ref UISprite sprite)
    {
        switch (rank)
        {
            case KART_RANK.NONE:
                sprite.spriteName = "hui";
                break;
            case KART_RANK.C:
                sprite.spriteName = "C";
                break;
            case KART_RANK.B:
                sprite.spriteName = "B";
                break;
            case KART_RANK.A:
                sprite.spriteName = "A";
                break;
            case KART_RANK.S:
                sprite.spriteName = "S";
                break;
                
        }
    }
	// Use this for initialization
	void Start () {
        treasurelight.OnFrameFinished += OnFrameAniFinished;
        treasurelight.OnFinished += OnAniFinished;

        treasurelight.SetActiveFrame(3);
        treasurelight.gameObject.SetActive(false);
        treasure.SetActive(false);

        collider.enabled = false;
        UIEventListener.Get(item).onClick = OnItemClick;
	}

	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Ticket variant: it always shows the main atlas sprite "new quan" with an S frame and the
    /// count, so count 5 gives "x5".
    /// </summary>
    public void StartLight(int count)
    {
        effect.SetActive(false);

        ticket.gameObject.SetActive(true);
        icon.atlas = mainAtlas.atlas;
        icon.spriteName = "new quan";  
        SetSystemRank(KART_RANK.S, ref frameIcon);

        num.text = "x" + count.ToString();
        treasure.SetActive(false);

        // Kept off until OnFrameAniFinished, so the slot cannot be clicked while the animation
        // plays.
        collider.enabled = false;

        treasurelight.enabled = true;
        treasurelight.gameObject.SetActive(true);
        // Reset followed by SetActiveFrame(3) restarts the animation at frame 3, the same frame
        // Start sets.
        treasurelight.Reset();	
       
        treasurelight.SetActiveFrame(3);

        itName = AssetSysTextManager.Inst.GetText("ENOUGH_TICKET");

        lightPending = true;

        Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.BOXDOWN,true);
    }

    /// <summary>
    /// Type 8 uses the mainAtlas sprite directly. Any other type looks up itemidx, and if no item
    /// is found it returns with only effect hidden: no light plays and no decrement is armed.
    /// </summary>
    public void StartLight(int itemidx, int type, int count,int life,int _Index)
    {
        effect.SetActive(false);
        if (type == 8)
        {
            ticket.gameObject.SetActive(false);
            icon.atlas = mainAtlas.atlas;
            icon.spriteName = mainAtlas.spriteName;
            num.text = "x"+count.ToString();
            itName = AssetSysTextManager.Inst.GetText("ENOUGH_TICKET");
            frameIcon.spriteName = "S";            
        }
        else 
        {
            Item item = ItemManager.Instance.GetItemById(itemidx);
            if (item == null)
            {
                return;
            }
            
            ticket.gameObject.SetActive(false);

            // Item types not matched below keep the atlas left by the previous call.
            if (item.item_type == 1)
            {
                icon.atlas = carAtlas.atlas;
            }
            else if (item.item_type == 3 || item.item_type == 4)
            {
                
                icon.atlas = charAtlas.atlas;
            }
            else if (item.item_type == 18)
            {
                icon.atlas = carAtlas.atlas;
                ticket.gameObject.SetActive(true);
            }
            else if (item.item_type == 22)
            {
                icon.atlas = partAtlas.atlas;
            }
            else if (item.item_type == 6 || item.item_type == 23)
            {
                icon.atlas = itemAtlas.atlas;
            }

            icon.spriteName = item.asset;     
            SetSystemRank((KART_RANK)item.m_Rank, ref frameIcon);

            num.text = "x" + count.ToString();


            // For item types 1, 3 and 4 the count text is replaced: life 0 shows the
            // permanent-award text, otherwise life is followed by the day text, so life 7 gives
            // "7" plus that text.
            if (item.item_type == 3 || item.item_type == 4 || item.item_type == 1)
            {
                if (life == 0)
                {
                    num.text = AssetSysTextManager.Inst.GetText("AWARD_INFO_EVER");
                    // With _Index 3 the effect shows only for m_Rank 3 or above; any other _Index
                    // shows it for every life-0 item.
                    if (_Index == 3)
                    {
                        if (item.m_Rank >= 3)
                        {
                            effect.SetActive(true);
                        }
                    }
                    else 
                    {
                        effect.SetActive(true);    
                    }
                    
                }
                else
                {
                    num.text =life + AssetSysTextManager.Inst.GetText("AWARD_INFO_DAY");
                }
                
            }
            itName = item.item_name;
        }

        // Both branches that reach here share the same hidden, non-clickable restart of the
        // animation as the ticket overload.
        treasure.SetActive(false);

        collider.enabled = false;

        treasurelight.enabled = true;
        treasurelight.gameObject.SetActive(true);
        treasurelight.Reset();

        treasurelight.SetActiveFrame(3);


        // Arms the single canLotto decrement for this run.
        lightPending = true;

        Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.BOXDOWN, true);
    }
   
    
}
