/*
 * Runs the three item slots on the race HUD. Slot 0 shows items picked up during the race, while
 * slots 1 and 2 show match items from the shop list that cost chips. Awake disables the buttons,
 * hides the icons and silence overlays, and subscribes to EventSystem events that OnDestroy later
 * removes. A press, from an NGUI listener or from RightControl, CapsLock or Tab in Update, becomes
 * RaiseUIItemUsed with the slot index, and UseItemSucess then clears that slot. PVE levels 004 to
 * 006 fill slots 1 and 2 for free and skip the chip request, and the first item picked up can show
 * a tutorial hint.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Core;

public class ItemUI : MonoBehaviour
{
    public UIButton ItemButton1;
    public UIButton ItemButton2;
    public UIButton ItemButton3;

    public UISprite ItemSprite1;
    public UISprite ItemSprite2;
    public UISprite ItemSprite3;

    public UISprite Silence1;
    public UISprite Silence2;
    public UISprite Silence3;
    /// <summary>
    /// Upper bound, exclusive, on the slot index that OnItemObtained accepts.
    /// </summary>
    private static int SlotMax = 3;
    /// <summary>
    /// Items whose tutorial hint has already been raised. Once it holds any entry, ShowTutor shows
    /// no more hints except on pve_level_002.
    /// </summary>
    private HashSet<GameItem> tutorFinished = new HashSet<GameItem>();

    public GameObject ItemButton1Glow; //给道具1添加一个发光动画

    void Awake()
    {
        if (ItemButton1 != null)  
        {
            ItemButton1.isEnabled = false; 
            // NGUI calls onPress on both press and release, and the click handlers act only when
            // state is true.
            UIEventListener.Get(ItemButton1.gameObject).onPress = OnItemClick1; 
        }
        if (ItemButton2 != null)  
        {
            ItemButton2.isEnabled = false;
            UIEventListener.Get(ItemButton2.gameObject).onPress = OnItemClick2;
        }
        if (ItemButton3 != null) 
        {
            ItemButton3.isEnabled = false;
            UIEventListener.Get(ItemButton3.gameObject).onPress = OnItemClick3;
        }

        if (ItemSprite1 != null) { ItemSprite1.gameObject.SetActive(false); }
        if (ItemSprite2 != null) { ItemSprite2.gameObject.SetActive(false); }
        if (ItemSprite3 != null) { ItemSprite3.gameObject.SetActive(false); }

        if (Silence1 != null) { Silence1.gameObject.SetActive(false); }
        if (Silence2 != null) { Silence2.gameObject.SetActive(false); }
        if (Silence3 != null) { Silence3.gameObject.SetActive(false); }
        EventSystem.UIItemObtainedEvent += OnItemObtained;
        EventSystem.EnableItemHandleEvent += EnabeleItemButton;    
        EventSystem.UIUseItemSucessEvent += UseItemSucess;
        EventSystem.RefreshPVERandomItem += RefreshRandomItem;
        EventSystem.ShowSilenceUIEvent += OnShowSilence;
        EventSystem.TutorDisableControlEvent += EventSystem_TutorDisableControlEvent;
        EventSystem.GameLapChangedEvent += OnLapChanged;
        EventSystem.ItemWarningSignEvent += OnItemWarningSign;
    }

    private void btnGlow(GameObject o)
    {
        // The glow plays only on pve_level_001 and is hidden again after 2.5 seconds.
        if (o != null && "pve_level_001".Equals(PveManager.Instance.levelKey))
        {
            o.SetActive(true);
            StartCoroutine(laterHide(2.5f, o));
        }
    }

    void EnabeleItemButton(bool active)
    {
        // Switches all three buttons together; EnableItemHandleEvent and ResetItemInfos both use
        // it.
        ItemButton1.isEnabled = active;
        ItemButton2.isEnabled = active;
        ItemButton3.isEnabled = active;
    }

    /// <summary>
    /// Receives TutorDisableControlEvent but takes no action.
    /// </summary>
    void EventSystem_TutorDisableControlEvent(bool disable)
    {

    }

    IEnumerator laterHide(float delay, GameObject o)
    {
        yield return new WaitForSeconds(delay);
        o.SetActive(false);
    }

    

    void OnDestroy()
    {
        EventSystem.UIItemObtainedEvent -= OnItemObtained;
        EventSystem.EnableItemHandleEvent -= EnabeleItemButton;
        EventSystem.UIUseItemSucessEvent -= UseItemSucess;
        EventSystem.RefreshPVERandomItem -= RefreshRandomItem;
        EventSystem.ShowSilenceUIEvent -= OnShowSilence;
        EventSystem.TutorDisableControlEvent -= EventSystem_TutorDisableControlEvent;
        EventSystem.GameLapChangedEvent -= OnLapChanged;
        EventSystem.ItemWarningSignEvent -= OnItemWarningSign;
    }

    void OnItemClick1(GameObject go, bool state)
    {       
        if (state)
            EventSystem.RaiseUIItemUsed(0);
    }

    void OnItemClick2(GameObject go, bool state)
    {
        // Slot 1 reads random_itemid[0], one index below its slot number. The press only counts
        // while the kart has not reached the goal and that entry exists and is nonzero, and
        // useRandomItem must then approve it before the use is raised.
        if( state &&     			
  	           (KartManager.Instance.goCourse_.IsKartGoalIn() == false) &&    			
  	           (KartManager.Instance.gameInterface_.random_itemid.Count > 0) &&  			
  	           (KartManager.Instance.gameInterface_.random_itemid[0] != 0))    		
  	           {    			
  	            	if (useRandomItem(KartManager.Instance.gameInterface_.random_itemid[0], 0))
  	            	EventSystem.RaiseUIItemUsed(1);    		
  	           }
    }

    void OnItemClick3(GameObject go, bool state)
    {
        // Same gate as slot 1, using random_itemid[1]; the list needs at least two entries.
        if( state &&     			
  	           (KartManager.Instance.goCourse_.IsKartGoalIn() == false) &&    			
  	           (KartManager.Instance.gameInterface_.random_itemid.Count > 1) &&  			
  	           (KartManager.Instance.gameInterface_.random_itemid[1] != 0))    		
  	           {    			
  	            	if (useRandomItem(KartManager.Instance.gameInterface_.random_itemid[1], 1))
  	            	EventSystem.RaiseUIItemUsed(2);    		
  	          }
    }

    void OnItemObtained(int slot, GameItem item){
        // Accepts slots 0 to 2 and item values 0 to 32 and ignores anything else. For example, a
        // fourth shop entry sent by RefreshItemSlot as slot 3 is dropped.
        if (slot >= 0 && slot < SlotMax && (int)item > -1 && (int)item < 33){
            if (slot == 0){
                // Slot 0 sets isEnabled and may show a tutorial. Slots 1 and 2 only activate the
                // button's GameObject and record the item in gameInterface_.Item.
                ItemButton1.isEnabled = true;
                ItemSprite1.gameObject.SetActive(true);
                // The sprite name is "icon" plus the item's integer value, so value 5 gives
                // "icon5".
                ItemSprite1.spriteName = "icon" + ((int)item).ToString();                
                ShowTutor(item, ItemButton1);
            }else if(slot == 1) {
                ItemButton2.gameObject.SetActive(true);
                ItemSprite2.gameObject.SetActive(true);
                ItemSprite2.spriteName = "icon" + ((int)item).ToString();
                KartManager.Instance.gameInterface_.Item[1] = item;
            }else if(slot == 2) {
                ItemButton3.gameObject.SetActive(true);
                ItemSprite3.gameObject.SetActive(true);
                ItemSprite3.spriteName = "icon" + ((int)item).ToString();
                KartManager.Instance.gameInterface_.Item[2] = item;
            }
        }
    }

    void OnItemWarningSign(GameItem item)
    {
        // Tutorial 2025 is shown, anchored on the second button, only when the third button is
        // enabled and the warning is for WEIGHT.
        if (this.ItemButton3.isEnabled)
        {
            if (item == GameItem.WEIGHT)
            {
                EventSystem.RaiseShowNewerTutorInGame("2025", ItemButton2.gameObject);
            }
        }
    }

    void OnLapChanged(int lap)
    {
        // On lap 2, tutorial 2021 is shown if the second button is enabled.
        if (lap == 2)
        {
            if (this.ItemButton2.isEnabled)
            {
                EventSystem.RaiseShowNewerTutorInGame("2021", ItemButton2.gameObject);
            }
        }
    }

    void OnShowSilence(bool silence)
    {
        Silence1.gameObject.SetActive(silence);
        Silence2.gameObject.SetActive(silence);
        Silence3.gameObject.SetActive(silence);
    }

    void RefreshItemSlot() 
    {
        // Rebuilds random_itemid from the MATCH_DISPOSABLE_ITEM shop items in list order. Every id
        // is added, even with zero chips, so entry i stays lined up with slot i+1. Only ids with
        // at least one chip and a known Item fill a slot. With the list [A, B], 2 chips of A and
        // none of B, slot 1 shows A and slot 2 is left as it was.
        List<ShopItem> realItems = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.MATCH_DISPOSABLE_ITEM);
        // A fresh list replaces the previous ids, so entries from an earlier refresh do not
        // remain.
        KartManager.Instance.gameInterface_.random_itemid = new List<int>();
        for (int i = 0; i < realItems.Count; i++)
        {
            KartManager.Instance.gameInterface_.random_itemid.Add(realItems[i].itemId);
            if (ChipsManager.Instance.getCountById(realItems[i].itemId) > 0)
            {
                Item item = ItemManager.Instance.GetItemById(realItems[i].itemId);
                if (item != null)
                {
                    OnItemObtained(i + 1, (GameItem)item.attri_type);
                }
            }
        }
    }

    void RefreshRandomItem()
    {
        RefreshItemSlot();
    }

    void ResetItemInfos(){
        // Disables the buttons and hides the icons but leaves the silence overlays as they are.
        EnabeleItemButton(false);
        ItemSprite1.gameObject.SetActive(false);
        ItemSprite2.gameObject.SetActive(false);
        ItemSprite3.gameObject.SetActive(false);
    }

    void ShowTutor(GameItem item, UIButton ItemButton1)
    {
        if (item != GameItem.NONE)
        {
            // After the first hint, every later one is skipped unless the level is pve_level_002.
            if ((tutorFinished.Count >= 1) && (!"pve_level_002".Equals(PveManager.Instance.levelKey)))
            {
                return;
            }

            string tutor = null;
            switch (item)
            {
                case GameItem.BOOSTER:
                    tutor = "2101";
                    break;

                case GameItem.BANANA:
                    tutor = "2102";
                    break;

                case GameItem.UFO:
                    tutor = "2103";
                    break;

                case GameItem.WATER_FLY:
                    tutor = "2104";
                    break;

                case GameItem.WATER_BOMB:
                    tutor = "2105";
                    break;

                case GameItem.GUARD:
                    tutor = "2106";//"守护罩"
                    break;

                case GameItem.ROCKET:
                    tutor = "2107";
                    break;

                case GameItem.TRACE_ROCKET:
                    tutor = "2108";//"追踪火箭"
                    break;

                case GameItem.TELEPORT:

                    tutor = "2109";
                    break;

                case GameItem.OCTOPUS:
                    tutor = "2110";
                    break;

                case GameItem.MAGNET:
                    tutor = "2112";
                    break;

                case GameItem.BOMB:
                    tutor = "2111";
                    break;

            }
            // Items with no hint id return here without being added to tutorFinished.
            if (tutor == null) { return; }
            // The set ignores duplicates, so an item shown again leaves the count unchanged.
            tutorFinished.Add(item);

            switch (item)
            {
                // ROCKET and MAGNET hints are raised with no anchor object; all other hints anchor
                // on the passed button.
                case GameItem.ROCKET:
                case GameItem.MAGNET:
                    EventSystem.RaiseShowNewerTutorInGame(tutor, null);
                     this.btnGlow(ItemButton1Glow);
                    break;

                default:
                    EventSystem.RaiseShowNewerTutorInGame(tutor, ItemButton1.gameObject);
                    this.btnGlow(ItemButton1Glow);
                    break;
            }
            
        }
    }

    void Start()
    {
        // On free levels, slots 1 and 2 are filled with WEIGHT and BLACK_ANGEL at start.
        if (useItemForFree())
        {
            OnItemObtained(1, GameItem.WEIGHT);
            OnItemObtained(2, GameItem.BLACK_ANGEL);
        }
    }

    void Update()
    {
        // Each key works only while its button is enabled and goes through the same handler as a
        // touch press.
        if (ItemButton1.isEnabled)
        {
            if (Input.GetKeyDown(KeyCode.RightControl))
            {
                OnItemClick1(null, true);
            }
        }

        if (ItemButton2.isEnabled)
        {
            if (Input.GetKeyDown(KeyCode.CapsLock))
            {
                OnItemClick2(null, true);
            }
        }

        if (ItemButton3.isEnabled)
        {
            if (Input.GetKeyDown(KeyCode.Tab))
            {
                OnItemClick3(null, true);
            }
        }
    }

    bool useItemForFree()
    {
        // Only PVE games on pve_level_004, 005 or 006 count as free.
        if (KartManager.Instance.parameter_.gameType_ != GameType.PVE)
        {
            return false;
        }
        if (!("pve_level_004".Equals(PveManager.Instance.levelKey) || "pve_level_005".Equals(PveManager.Instance.levelKey) || "pve_level_006".Equals(PveManager.Instance.levelKey)))
        {
            return false;
        }
        return true;
    }

    void UseItemSucess(int slot)
    {
        // The slot matches the index passed to RaiseUIItemUsed; any other value changes nothing.
        switch (slot)
        {
            case 0:
                ItemSprite1.gameObject.SetActive(false);
                ItemButton1.isEnabled = false;
                break;
            case 1:
                ItemSprite2.gameObject.SetActive(false);
                ItemButton2.isEnabled = false;
                break;
            case 2:
                ItemSprite3.gameObject.SetActive(false);
                ItemButton3.isEnabled = false;
                break;
        }
    }

    bool useRandomItem(int id, int index)
    {
        // On free levels nothing is sent and no count is taken. Otherwise the id must be listed in
        // random_itemid and at least one chip must be owned before a use request is sent and one
        // chip is taken from the local count; it returns whether the item may be used.
        if (!useItemForFree())
        {
            if (KartManager.Instance.gameInterface_.random_itemid.Contains(id) && ChipsManager.Instance.getCountById(id) > 0)
            {
                KartPacketRequest.UseGameItemRequest(id);
                ChipsManager.Instance.AddItemById(id, -1);
                return true;
            }
            return false;
        }
        // On free levels this returns true without checks, so the press still raises
        // RaiseUIItemUsed.
        return true;
    }


}
