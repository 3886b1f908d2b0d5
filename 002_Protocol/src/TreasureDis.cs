/*
 * Fills a treasure preview panel from guide config entries. The entry with is_top set to 1 fills
 * the main icon, rank and name. Every other entry fills the next object in SubDisplays, in
 * enumeration order, choosing the icon atlas by item type. Pressing a sub display shows a message
 * box with the item name stored in the object's name.
 */
using System;
using System.Collections.Generic;
using Protocol;
using UnityEngine;

public class TreasureDis : MonoBehaviour {
    public UISprite MainIcon;
    public UISprite MainRank;
    public UILabel MainLabel;
    public GameObject[] SubDisplays;
    public UISprite carAtlas;
    public UISprite charAtlas;
    public UISprite partAtlas;
    public UISprite itemAtlas;

    /// <summary>
    /// Maps ranks C, B, A and S to lowercase letters, and any other rank to an empty string. The
    /// main display prefixes the result with "Angle_", while sub displays upper-case it for the
    /// frame sprite.
    /// </summary>
    string GetRank(KART_RANK rank)
    {
        switch (rank)
        {
            case KART_RANK.C:
                return "c";
            case KART_RANK.B:
                return "b";
            case KART_RANK.A:
                return "a";
            case KART_RANK.S:
                return "s";
            default:
                return String.Empty;
        }
    }

    public void Init(Dictionary<Int32, t_conf_guide> dic)
    {
        // Index of the next sub display. SubDisplays must hold at least as many objects as there
        // are entries without is_top set to 1.
        Int32 count = 0;
        foreach(KeyValuePair<Int32, t_conf_guide> kvp in dic)
        {
            // If several entries are marked top, each one overwrites the main display, so the last
            // one enumerated is shown.
            if(kvp.Value.GetIs_top() == 1)
            {
                Item item = ItemManager.Instance.GetItemById(kvp.Value.GetItem_idx());
                this.MainIcon.spriteName = item.asset;
                this.MainRank.spriteName = "Angle_" + GetRank((KART_RANK)item.m_Rank);
                this.MainLabel.text = item.item_name;
            }
            else
            {
                Item item = ItemManager.Instance.GetItemById(kvp.Value.GetItem_idx());
                UISprite icon = SubDisplays[count].transform.FindChild("item").GetComponent<UISprite>();
                // Types 1 and 18 use the car atlas, 3 and 4 the character atlas, 22 the part
                // atlas, and 6 and 23 the item atlas. Any other type keeps the icon's existing
                // atlas.
                if(item.item_type == 1)
                {
                    icon.atlas = carAtlas.atlas;
                }
                else if(item.item_type == 3 || item.item_type == 4)
                {
                    icon.atlas = charAtlas.atlas;
                }
                else if(item.item_type == 18)
                {
                    icon.atlas = carAtlas.atlas;
                }
                else if(item.item_type == 22)
                {
                    icon.atlas = partAtlas.atlas;
                }
                else if (item.item_type == 6 || item.item_type == 23)
                {
                    icon.atlas = itemAtlas.atlas;
                }
                icon.spriteName = item.asset;
                SubDisplays[count].transform.FindChild("frame").GetComponent<UISprite>().spriteName = GetRank((KART_RANK)item.m_Rank).ToUpper();
                SubDisplays[count].name = item.item_name;
                UIEventListener listener = UIEventListener.Get(SubDisplays[count]);
                // Delegate.Combine appends the handler instead of replacing it. Each further call
                // to Init adds one more OnSubPress to the same display.
                listener.onPress = (UIEventListener.BoolDelegate)Delegate.Combine(listener.onPress , new UIEventListener.BoolDelegate(this.OnSubPress));
                count++;
            }
        }
    }

    /// <summary>
    /// Acts only on press down, when state is true. It reads the item name stored in the object's
    /// name by Init and anchors the message box on the child named "item".
    /// </summary>
    void OnSubPress(GameObject go, bool state)
    {
        if (state)
        {
            Core.EventSystem.RaiseMessageBoxDynamic(go.name, 1, go.transform.FindChild("item"));
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
