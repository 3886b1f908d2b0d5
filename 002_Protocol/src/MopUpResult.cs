/*
 * Result panel for a mop-up run that stays hidden until Core.EventSystem raises MopUpEvent. Awake
 * subscribes MopUp and hides the object. MopUp reactivates the panel, asks the main menu to
 * refresh its money, silver and oil counters, and then fills up to three reward slots from the
 * result data. Goon raises the start-mop-up event, ReSelect hides the panel, and OnDestroy removes
 * the subscription made in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class MopUpResult : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelGold;
    [SerializeField]
    private UILabel m_LabelExp;
    [SerializeField]
    private UIProgressBar m_ExpProgressBar;
    [SerializeField]
    private UISprite m_SpriteItem3;
    [SerializeField]
    private UISprite m_SpriteItem2;
    [SerializeField]
    private UISprite m_SpriteItem1;
    [SerializeField]
    private UISprite m_SpriteItem1Kart;
    [SerializeField]
    private UISprite m_SpriteItem2Kart;
    [SerializeField]
    private UISprite m_SpriteItem3Kart;
    [SerializeField]
    private UISprite m_SpriteItem1Role;
    [SerializeField]
    private UISprite m_SpriteItem2Role;
    [SerializeField]
    private UISprite m_SpriteItem3Role;
    [SerializeField]
    private UILabel m_LabelCount1;
    [SerializeField]
    private UILabel m_LabelCount2;
    [SerializeField]
    private UILabel m_LabelCount3;
    [SerializeField]
    private UILabel m_LabelRemain;

    /// <summary>
    /// Awake runs only after the object has been active once; from then on the handler stays
    /// registered while the panel is hidden, which is what lets MopUp reopen it.
    /// </summary>
    void Awake()
    {
        Core.EventSystem.MopUpEvent += MopUp;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Passes null as the event argument and leaves the panel itself unchanged.
    /// </summary>
    private void Goon()
    {
        Core.EventSystem.RaiseStartMopUp(null);
    }

    private void MopUp(PveResultUIData data)
    {
        this.gameObject.SetActive(true);


        // Reads the current normal checkpoint of map 1 before the refresh and item display, so a
        // failed lookup here stops both.
        pve_map_data pveMapData = pve_map_config.Instance.get_map(1);
        check_point point = pveMapData.normal_points[pveMapData.current_check_point];

        /*****************刷新左上角资源*****************/
        Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_MOMEY);
        // The menu refresh is raised once for each of the three top counters.
        Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_SILVER);
        Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_OIL);
        /****************显示获得物品*******************************/
        ShowItems(data.items);
    }

    /// <summary>
    /// Undoes the Awake subscription so the event no longer calls into this destroyed component.
    /// </summary>
    void OnDestroy()
    {
        Core.EventSystem.MopUpEvent -= MopUp;
    }

    /// <summary>
    /// Only hides the panel; the MopUpEvent subscription stays in place, so the next event shows
    /// the panel again.
    /// </summary>
    private void ReSelect()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Writes the raw values into the labels and the bar. Remain is wrapped in parentheses, so 3
    /// shows as "(3)", and progress goes to the bar without clamping.
    /// </summary>
    private void SetInfo(int exp, int gold, float progress, int remain)
    {
        m_LabelGold.text = gold.ToString();
        m_LabelExp.text = exp.ToString();
        m_ExpProgressBar.value = progress;
        m_LabelRemain.text = "(" + remain + ")";
    }
    /// <summary>
    /// Every sprite and count label is switched off first, so a shorter list leaves nothing behind
    /// from an earlier call. Up to three items then fill slots in order and any further items are
    /// ignored; with two items, slots 1 and 2 are filled and slot 3 stays hidden.
    /// </summary>
    private void ShowItems(List<EndItem> items)
    {
        m_SpriteItem3.enabled = false;
        m_SpriteItem2.enabled = false;
        m_SpriteItem1.enabled = false;
        m_SpriteItem1Kart.enabled = false;
        m_SpriteItem2Kart.enabled = false;
        m_SpriteItem3Kart.enabled = false;
        m_SpriteItem1Role.enabled = false;
        m_SpriteItem2Role.enabled = false;
        m_SpriteItem3Role.enabled = false;
        m_LabelCount1.enabled = false;
        m_LabelCount2.enabled = false;
        m_LabelCount3.enabled = false;
        if (items.Count > 0)
        {
            EndItem item = items[0];
            m_SpriteItem1.enabled = true;
            // A chip-merge reward is mapped from its chip index to a product id. If that product
            // is a known item, item_type 1 turns on the kart overlay and any other type turns on
            // the role overlay, and the slot sprite is set from the product id.
            if (item.type == (int)ClientConstValues.BI_TYPE.TYPE_CHIP_MERGE)
            {
                int productId = ChipsManager.Instance.GetProductIdById(item.index);
                if (ItemManager.Instance.GetItemById(productId) != null)
                {
                    if (ItemManager.Instance.GetItemById(productId).item_type == 1)
                    {
                        m_SpriteItem1Kart.enabled = true;
                    }
                    else
                    {
                        m_SpriteItem1Role.enabled = true;
                    }
                    AtlasManager.Instance.SetSprite(ref m_SpriteItem1, productId);
                }
            }
            else if (item.type == (int)ClientConstValues.BI_TYPE.TYPE_SHOP_GIFT)
            {
                // A shop gift shows its count in the slot label instead. Other types only enable
                // the base slot sprite.
                m_LabelCount1.enabled = true;
                m_LabelCount1.text = items[0].num.ToString();
            }
        }
        // Handled the same way as the first slot, for the second item.
        if (items.Count > 1)
        {
            EndItem item = items[1];
            m_SpriteItem2.enabled = true;
            if (item.type == (int)ClientConstValues.BI_TYPE.TYPE_CHIP_MERGE)
            {
                int productId = ChipsManager.Instance.GetProductIdById(item.index);
                if (ItemManager.Instance.GetItemById(productId) != null)
                {
                    if (ItemManager.Instance.GetItemById(productId).item_type == 1)
                    {
                        m_SpriteItem2Kart.enabled = true;
                    }
                    else
                    {
                        m_SpriteItem2Role.enabled = true;
                    }
                    AtlasManager.Instance.SetSprite(ref m_SpriteItem2, productId);
                }
            }
            else if (item.type == (int)ClientConstValues.BI_TYPE.TYPE_SHOP_GIFT)
            {
                m_LabelCount2.enabled = true;
                m_LabelCount2.text = item.num.ToString();
            }
        }
        // Handled the same way again, for the third and last item shown.
        if (items.Count > 2)
        {
            EndItem item = items[2];
            m_SpriteItem3.enabled = true;
            if (item.type == (int)ClientConstValues.BI_TYPE.TYPE_CHIP_MERGE)
            {
                int productId = ChipsManager.Instance.GetProductIdById(item.index);
                if (ItemManager.Instance.GetItemById(productId) != null)
                {
                    if (ItemManager.Instance.GetItemById(productId).item_type == 1)
                    {
                        m_SpriteItem3Kart.enabled = true;
                    }
                    else
                    {
                        m_SpriteItem3Role.enabled = true;
                    }
                    AtlasManager.Instance.SetSprite(ref m_SpriteItem3, productId);
                }
            }
            else if (item.type == (int)ClientConstValues.BI_TYPE.TYPE_SHOP_GIFT)
            {
                m_LabelCount3.enabled = true;
                m_LabelCount3.text = item.num.ToString();
            }
        }
    }
}
