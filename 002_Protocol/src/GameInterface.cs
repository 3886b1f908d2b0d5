using System.Collections.Generic;
using Core;

/// <summary>
/// The player's item slots in a race. Slot 0 holds the item picked up on the track; slots 1 and 2
/// hold the bought consumables whose ids are random_itemid[0] and [1]. A button press on the HUD
/// (UIItemUsedEvent) uses the item of that slot.
/// </summary>
public class GameInterface
{
    public GameItem[] Item = new GameItem[] { GameItem.NONE, GameItem.NONE, GameItem.NONE };
    public List<int> random_itemid = new List<int>();

    public GameInterface()
    {
        EventSystem.UIItemUsedEvent += OnUIItemUsed;
    }

    public void Clear()
    {
        for (int i = 0; i < Item.Length; i++)
        {
            Item[i] = GameItem.NONE;
        }
    }

    public int GetFirstItemSlot()
    {
        return (int)Item[0];
    }

    /// <summary>
    /// Puts a picked-up item into slot 0 when it is empty; a full slot keeps its item.
    /// </summary>
    public void AddItemSlotItem(int item)
    {
        if (Item[0] != GameItem.NONE || item == (int)GameItem.NONE)
        {
            return;
        }
        Item[0] = (GameItem)item;
        EventSystem.RaiseItemObtained(KartManager.PLAYER_KART_IDX, Item[0]);
        EventSystem.RaiseUIItemObtained(0, Item[0]);
    }

    public void UseItemSlotItem()
    {
        Item[0] = GameItem.NONE;
        EventSystem.RaiseUIUseItemSucess(0);
    }

    /// <summary>
    /// Slot 0 goes through the input (KartInput decides whether the item can be used now); the
    /// consumables of slots 1 and 2 are used at once.
    /// </summary>
    private void OnUIItemUsed(int slot)
    {
        if (slot == 0)
        {
            InputController.Instance.ItemSlot = true;
            return;
        }
        GoKart kart = KartManager.Instance.goPlayKart_;
        if (slot < Item.Length && Item[slot] != GameItem.NONE && kart != null && kart.controller_ != null)
        {
            kart.controller_.UseItem(Item[slot]);
        }
    }
}
