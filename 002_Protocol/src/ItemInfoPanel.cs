/*
 * Side panel that shows an item's name, rank sprite and speed, attack and defence totals when a
 * rush, shop or compound item is clicked. It subscribes to those click events and a hide event
 * while enabled, and unsubscribes on disable. Each refresh handler hides the panel for a null
 * item. Otherwise it shows the panel, looks the item up by id, hides the three skill slots and
 * fills the labels.
 */
using Core;
using UnityEngine;

public class ItemInfoPanel : UIMobile
{
    [SerializeField]
    UILabel m_LabelName;
    [SerializeField]
    UISprite m_Rank;
    [SerializeField]
    UISprite[] m_skillList;

    [SerializeField]
    UILabel m_LabelSpeed;
    [SerializeField]
    UILabel m_LabelAttack;
    [SerializeField]
    UILabel m_LabelDefence;
    [SerializeField]
    GameObject m_InfoPanelObj;

    private void HideInfoPanel()
    {
        // The null check lets the panel run without an info object assigned.
        if (null != m_InfoPanelObj) m_InfoPanelObj.SetActive(false);
    }

    /// <summary>
    /// Unsubscribing here pairs with OnEnable, so handlers don't pile up on the static events
    /// across enable cycles.
    /// </summary>
    void OnDisable()
    {
        // 去除监听
        UnRegisterEvent();
    }

    /// <summary>
    /// Subscribing before the loaded event is raised means that if a listener responds with a click
    /// event, this panel already receives it.
    /// </summary>
    void OnEnable()
    {
        // 添加监听
        RegisterEvent();

        // 发送事件道具信息面板已加载
        Core.EventSystem.RaiseOnItemPanelLoaded();
    }

    private void RefreshCompoundItemInfo(DecomposeItemInfo info)
    {        
        if (null == info)
        {
            HideInfoPanel();
            return;
        }
        ShowInfoPanel();
        Item item = ItemManager.Instance.GetItemById(info.iProductId);
        m_LabelName.text = item.item_name;
        SetRank((KART_RANK)item.m_Rank, ref m_Rank);
        SetSkill(null, false, -1); 
        // Compound and shop views add the base bonus to each raw stat; for example, attack 10 with
        // a base add of 5 shows 15.
        m_LabelDefence.text = (item.m_Defence + item.m_DefenceBaseAdd).ToString();
        m_LabelAttack.text = (item.m_Attack + item.m_AttackBaseAdd).ToString();
        m_LabelSpeed.text = (item.m_Speed + item.m_SpeedBaseAdd).ToString();
    }

    private void RefreshRushItemInfo(RushItemInfo info)
    {
        if (null == info)
        {
            HideInfoPanel();
            return;
        }
        ShowInfoPanel();
        Item item = ItemManager.Instance.GetItemById(info.iItemId);
        m_LabelName.text = item.item_name;
        SetRank((KART_RANK)item.m_Rank, ref m_Rank);
        SetSkill(info, true, -1);
        // Rush items take their totals from GarageManager, passing the whole info rather than
        // using the raw item stats.
        m_LabelDefence.text = GarageManager.Instance.GetTotalDefenceByRushItem(info).ToString();
        m_LabelAttack.text = GarageManager.Instance.GetTotalAttackByRushItem(info).ToString();
        m_LabelSpeed.text = GarageManager.Instance.GetTotalSpeedById(info).ToString();
    }

    private void RefreshShopItemInfo(ShopItem info)
    {
        if (null == info)
        {
            HideInfoPanel();
            return;
        }
        ShowInfoPanel();
        Item item = ItemManager.Instance.GetItemById(info.itemId);
        m_LabelName.text = item.item_name;
        SetRank((KART_RANK)item.m_Rank, ref m_Rank);
        SetSkill(null, true, info.itemId);
        m_LabelDefence.text = (item.m_Defence + item.m_DefenceBaseAdd).ToString();
        m_LabelAttack.text = (item.m_Attack + item.m_AttackBaseAdd).ToString();
        m_LabelSpeed.text = (item.m_Speed + item.m_SpeedBaseAdd).ToString();
    }

    private void RegisterEvent()
    {
        EventSystem.HideLeftShopInfo += HideInfoPanel;
        EventSystem.RushOnItemClick += RefreshRushItemInfo;
        EventSystem.ShopOnItemClick += RefreshShopItemInfo;
        EventSystem.CompoundOnItemClick += RefreshCompoundItemInfo;
    }

    private void SetRank(KART_RANK rank, ref UISprite sprite)
    {
        // Ranks other than C, B, A and S leave the previous sprite unchanged.
        switch (rank)
        {
            case KART_RANK.C:
                sprite.spriteName = "zjm_dj_c";
                break;
            case KART_RANK.B:
                sprite.spriteName = "zjm_dj_b";
                break;
            case KART_RANK.A:
                sprite.spriteName = "zjm_dj_a";
                break;
            case KART_RANK.S:
                sprite.spriteName = "zjm_dj_s";
                break;
        }
    }

    private void SetSkill(RushItemInfo info, bool show, int itemId)
    {
        // Hides the first three skill slots whatever the arguments, so m_skillList needs at least
        // three entries.
        m_skillList[0].gameObject.SetActive(false);
        m_skillList[1].gameObject.SetActive(false);
        m_skillList[2].gameObject.SetActive(false);
    }

    private void ShowInfoPanel()
    {
        if (null != m_InfoPanelObj) m_InfoPanelObj.SetActive(true);
    }

    private void UnRegisterEvent()
    {
        EventSystem.HideLeftShopInfo -= HideInfoPanel;
        EventSystem.RushOnItemClick -= RefreshRushItemInfo;
        EventSystem.ShopOnItemClick -= RefreshShopItemInfo;
        EventSystem.CompoundOnItemClick -= RefreshCompoundItemInfo;
    }
}
