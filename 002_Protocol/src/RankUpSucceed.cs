/*
 * Shows a result panel after a rank-up, compound or decompose, filling one of three layouts (one,
 * two or three product slots) from a list of ProductInfo. The three public Show methods are driven
 * by Core.EventSystem events that are subscribed in OnEnable and removed in OnDisable. Each Show
 * method fills the slots, plays the shared success text animation, and starts DelayHide so the
 * panel closes after at least defaultTime seconds. In each slot a small action icon is reset to a
 * start spot and, after 0.5 seconds, tweened toward a shop or gold target through
 * ShowAfterSeconds, ShowItem and ChangeTweenModel. HidePanel turns the layouts off and, when the
 * rank-up screen object is active, raises the end-of-rank-up event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankUpSucceed : MonoBehaviour
{
    [SerializeField]
    private GameObject m_SucceedTextObj;
    [SerializeField]
    private GameObject m_DecomposeSucceedTextObj;
    [SerializeField]
    private GameObject m_StaticObjs;
    [SerializeField]
    private Transform m_TextAnimParent;
    [SerializeField]
    private GameObject m_oneProduct;
    [SerializeField]
    private GameObject m_twoProduct;
    [SerializeField]
    private GameObject m_threeProduct;
    [SerializeField]
    private GameObject m_GoldObj;
    [SerializeField]
    private GameObject[] m_ShopLeftTop;
    [SerializeField]
    private GameObject m_RankUpScriptObj;

    /// <summary>
    /// Lower bound in seconds for how long a result stays up; each Show method passes
    /// Mathf.Max(defaultTime, x) to DelayHide.
    /// </summary>
    private float defaultTime = 1.5f;

    /// <summary>
    /// Subscribes before hiding, so the panel starts hidden each time it is enabled; HidePanel here
    /// can also raise the rank-up end event if m_RankUpScriptObj is active.
    /// </summary>
    void OnEnable()
    {
        RegisterEvents();
        HidePanel();
    }

    /// <summary>
    /// Removing the handlers here keeps the static event system from calling into this object while
    /// it is disabled.
    /// </summary>
    void OnDisable()
    {
        UnRegisterEvents();
    }


    /// <summary>
    /// Turns on only the layout matching productCount (1, 2 or 3) and forces the other two off; any
    /// other count leaves the three layouts as they are but still sets m_StaticObjs.
    /// m_DecomposeSucceedTextObj is turned off here in every mode.
    /// </summary>
    private void ActivePanel(bool active, int productCount)
    {
        if (productCount == 1)
        {
            m_oneProduct.SetActive(active);
            m_twoProduct.SetActive(false);
            m_threeProduct.SetActive(false);
        }
        else if (productCount == 2)
        {
            m_oneProduct.SetActive(false);
            m_twoProduct.SetActive(active);
            m_threeProduct.SetActive(false);
        }
        else if (productCount == 3)
        {
            m_oneProduct.SetActive(false);
            m_twoProduct.SetActive(false);
            m_threeProduct.SetActive(active);
        }
        m_StaticObjs.SetActive(active);
        m_DecomposeSucceedTextObj.SetActive(false);
    }

    /// <summary>
    /// Fills the layout used by ShowSucceed: every slot is drawn as a kart in the SpecialChips
    /// bubble, with its rank badge when the item is known, and a car icon that flies to
    /// m_ShopLeftTop[0].
    /// </summary>
    private void RefreshRankUpProducts(List<ProductInfo> productInfos)
    {
        int len = productInfos.Count;

        // ActivePanel runs before the count check, so with 0 or more than 3 products the static
        // objects are shown and the method returns with no slot filled.
        ActivePanel(true, len);

        GameObject tProduct = null;

        switch (len)
        {
            case 1:
                tProduct = m_oneProduct;
                break;
            case 2:
                tProduct = m_twoProduct;
                break;
            case 3:
                tProduct = m_threeProduct;
                break;
            default:
                return;
        }
        for (int i = 0; i < len; i++)
        {
            byte item_type = productInfos[i].item_type;
            int item_id = productInfos[i].item_id;
            int item_count = productInfos[i].item_count;
            string product_name = productInfos[i].product_name;

            // Slots are found by name under the chosen layout (item0, item1, item2), and each must
            // have action_icon, text, back, DecomposeProduct and rank children for the .gameObject
            // calls below to succeed.
            string product = "item" + i;
            GameObject texture = tProduct.transform.FindChild(product + "/action_icon").gameObject;
            // Hidden here and shown again by ShowAfterSeconds, which also moves it back to its
            // start spot before the delayed flight.
            texture.SetActive(false);
            tProduct.transform.FindChild(product + "/text").GetComponent<UILabel>().text = product_name;
            tProduct.transform.FindChild(product + "/back").gameObject.SetActive(true);

            GameObject mDecomposeProduct = tProduct.transform.FindChild(product + "/DecomposeProduct").gameObject;
            GameObject mRankUp = tProduct.transform.FindChild(product + "/rank").gameObject;
            mDecomposeProduct.SetActive(true);

            
            GameObject mCommonChips = mDecomposeProduct.transform.FindChild("CommonChips").gameObject;
            GameObject mDisposableCard = mDecomposeProduct.transform.FindChild("DisposableCard").gameObject;
            GameObject mGold = mDecomposeProduct.transform.FindChild("Gold").gameObject;
            GameObject mRankUpSilver = mDecomposeProduct.transform.FindChild("RankUpSilver").gameObject;
            GameObject mSpecialChips = mDecomposeProduct.transform.FindChild("SpecialChips").gameObject;
            // Only the SpecialChips bubble is used for rank-up results; the other four bubbles are
            // turned off so none left on by an earlier decompose display shows through.
            mGold.SetActive(false);
            mRankUpSilver.SetActive(false);
            mCommonChips.SetActive(false);
            mDisposableCard.SetActive(false);
            mSpecialChips.SetActive(true);

            mSpecialChips.transform.FindChild("Char").gameObject.SetActive(false);
            mSpecialChips.transform.FindChild("Kart").gameObject.SetActive(true);
            mSpecialChips.transform.FindChild("Kart/part").gameObject.SetActive(false);
            UISprite sprite = mSpecialChips.transform.FindChild("Kart").GetComponent<UISprite>();
            // The Kart sprite shows the item's own image, looked up by item_id.
            AtlasManager.Instance.SetSprite(ref sprite, item_id);
            texture.GetComponent<UISprite>().spriteName = "car_icon";
            ShowAfterSeconds(0.5f, texture, m_ShopLeftTop[0]);

            // The rank badge is shown only when ItemManager knows the id; an unknown id hides it
            // and SetRank is skipped.
            Item item = ItemManager.Instance.GetItemById(item_id);
            if (item != null)
            {
                mRankUp.SetActive(true);
                UISprite mRankSprite = mRankUp.GetComponent<UISprite>();
                SetRank((KART_RANK)item.m_Rank, ref mRankSprite);
            }
            else
            {
                mRankUp.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills the slots with RefreshCompoundProducts, plays the success text and the compound
    /// animation under m_TextAnimParent, and hides after Mathf.Max(1.5, 2.0) = 2 seconds.
    /// </summary>
    public void ShowCompoundSucceedProduct(List<ProductInfo> productInfos)
    {
        RefreshCompoundProducts(productInfos);

        m_SucceedTextObj.animation.Play();
        UserLevelManager.Instance.PlayCompoundSucceedAni(m_TextAnimParent);
        StartCoroutine(DelayHide(Mathf.Max(defaultTime, 2.0f)));
    }

    /// <summary>
    /// Handler for ShowRankUpSucceed: wraps the single rank-up product in a one-element list
    /// (item_count 1, name from desc), so m_oneProduct is the layout used. The hide delay is at
    /// least 1.5 s: time 1.0 gives 1.5 s, time 3.0 gives 3.0 s.
    /// </summary>
    public void ShowSucceed(string desc, long uuitemId, int itemId, float time)
    {
        List<ProductInfo> productInfos = new List<ProductInfo>();
        ProductInfo productInfo = new ProductInfo() 
        {
            item_id = itemId,
            item_count = 1,
            product_name = desc
        };
        productInfos.Add(productInfo);

        RefreshRankUpProducts(productInfos);

        m_SucceedTextObj.animation.Play();
        UserLevelManager.Instance.PlayRankUpSucceedAni(m_TextAnimParent);
        StartCoroutine(DelayHide(Mathf.Max(defaultTime, time)));
    }

    /// <summary>
    /// Decompose result, with the same 2-second hide as the compound path but its own animation.
    /// </summary>
    public void ShowDecomposeSucceedProduct(List<ProductInfo> productInfos)
    {
        RefreshDecomposeProducts(productInfos);

        m_SucceedTextObj.animation.Play();
        UserLevelManager.Instance.PlayDecomposeSucceedAni(m_TextAnimParent);
        StartCoroutine(DelayHide(Mathf.Max(defaultTime, 2.0f)));
    }

    /// <summary>
    /// Earlier DelayHide coroutines are not stopped when a new Show call starts, so the first timer
    /// to expire hides whatever panel is showing then.
    /// </summary>
    IEnumerator DelayHide(float time)
    {
        yield return new WaitForSeconds(time);
        HidePanel();
    }

    /// <summary>
    /// Disables the icon's TweenPosition so it cannot move the icon during the wait, puts the icon
    /// at local (0, 64, 0) and shows it; ShowItem then starts the flight after showTime seconds.
    /// </summary>
    public void ShowAfterSeconds(float showTime, GameObject startObj,GameObject endObj)
    {
        startObj.GetComponent<TweenPosition>().enabled = false;
        startObj.transform.localPosition = new Vector3(0, 64, 0);
        startObj.SetActive(true);
        StartCoroutine(ShowItem(showTime,startObj,endObj));
    }

    /// <summary>
    /// Turns off the three layouts and the static objects, leaving per-slot children as they were;
    /// the next Refresh call sets the ones it uses.
    /// </summary>
    private void HidePanel()
    {
        m_oneProduct.SetActive(false);
        m_twoProduct.SetActive(false);
        m_threeProduct.SetActive(false);
        m_StaticObjs.SetActive(false);
        // The end event fires only while m_RankUpScriptObj is assigned and itself active, so
        // compound and decompose results shown with that object inactive raise nothing; it also
        // fires from OnEnable.
        if (null != m_RankUpScriptObj && m_RankUpScriptObj.activeSelf)
        {
            Core.EventSystem.RaiseShowRankUpSucceedEnd();
        }
    }

    #region -----product display-----
    /// <summary>
    /// Each slot gets the formatted RANKUP_SUCCEED_TEXT, its rank badge, and a character or kart
    /// bubble picked by the looked-up item's type.
    /// </summary>
    private void RefreshCompoundProducts(List<ProductInfo> productInfos)
    {
        int len = productInfos.Count;
        ActivePanel(true, len);
        GameObject tProduct = null;
        switch (len)
        {
            case 1:
                tProduct = m_oneProduct;
                break;
            case 2:
                tProduct = m_twoProduct;
                break;
            case 3:
                tProduct = m_threeProduct;
                break;
            default:
                return;
        }
        for (int i = 0; i < len; i++)
        {
            byte item_type = productInfos[i].item_type;
            int item_id = productInfos[i].item_id;
            int item_count = productInfos[i].item_count;
            string product_name = productInfos[i].product_name;

            string product = "item" + i;
            GameObject texture = tProduct.transform.FindChild(product + "/action_icon").gameObject;
            GameObject back = tProduct.transform.FindChild(product + "/back").gameObject;
            back.SetActive(true);
            // Argument 0 is the count and 1 the name: with a count of 2 and name N, the text from
            // AssetSysTextManager gets 2 in its {0} place and N in its {1} place.
            tProduct.transform.FindChild(product + "/text").GetComponent<UILabel>().text = string.Format(AssetSysTextManager.Inst.GetText("RANKUP_SUCCEED_TEXT"), item_count, product_name);

            GameObject mDecomposeProduct = tProduct.transform.FindChild(product + "/DecomposeProduct").gameObject;
            GameObject mRankUp = tProduct.transform.FindChild(product + "/rank").gameObject;
            mDecomposeProduct.SetActive(true);

                                   
            GameObject mCommonChips = mDecomposeProduct.transform.FindChild("CommonChips").gameObject;
            GameObject mDisposableCard = mDecomposeProduct.transform.FindChild("DisposableCard").gameObject;
            GameObject mGold = mDecomposeProduct.transform.FindChild("Gold").gameObject;
            GameObject mRankUpSilver = mDecomposeProduct.transform.FindChild("RankUpSilver").gameObject;
            GameObject mSpecialChips = mDecomposeProduct.transform.FindChild("SpecialChips").gameObject;
            mGold.SetActive(false);
            mRankUpSilver.SetActive(false);
            mCommonChips.SetActive(false);
            mDisposableCard.SetActive(false);
            mSpecialChips.SetActive(true);

            Item item = ItemManager.Instance.GetItemById(item_id);
            if (item != null)
            {
                mRankUp.SetActive(true);
                UISprite mRankSprite = mRankUp.GetComponent<UISprite>();
                SetRank((KART_RANK)item.m_Rank, ref mRankSprite);
            }
            else
            {
                mRankUp.SetActive(false);
            }
            ////区分是人物还是卡丁车，分不同气泡显示
            if (item != null && item.item_type >= 3 && item.item_type <= 5)
            {
                mSpecialChips.transform.FindChild("Char").gameObject.SetActive(true);
                mSpecialChips.transform.FindChild("Kart").gameObject.SetActive(false);
                mSpecialChips.transform.FindChild("Char/card").gameObject.SetActive(false);
                UISprite sprite = mSpecialChips.transform.FindChild("Char").GetComponent<UISprite>();
                AtlasManager.Instance.SetSprite(ref sprite, item_id);
                texture.GetComponent<UISprite>().spriteName = "icon_friendlist";
                ShowAfterSeconds(0.5f, texture, m_ShopLeftTop[1]);
            }
            else if (item != null && item.item_type == 1)
            {
                mSpecialChips.transform.FindChild("Char").gameObject.SetActive(false);
                mSpecialChips.transform.FindChild("Kart").gameObject.SetActive(true);
                mSpecialChips.transform.FindChild("Kart/part").gameObject.SetActive(false);
                UISprite sprite = mSpecialChips.transform.FindChild("Kart").GetComponent<UISprite>();
                AtlasManager.Instance.SetSprite(ref sprite, item_id);
                texture.GetComponent<UISprite>().spriteName = "car_icon";
                ShowAfterSeconds(0.5f, texture, m_ShopLeftTop[0]);
            }
        }
    }

    /// <summary>
    /// The bubble is chosen per slot by the ProductInfo's item_type: 1 is gold, 7 is rank-up stone,
    /// and every other type is looked up in ItemManager and drawn by that item's own type (19, 20,
    /// 18 or 6). The rank badge is always hidden.
    /// </summary>
    private void RefreshDecomposeProducts(List<ProductInfo> productInfos)
    {
        int len = productInfos.Count;
        ActivePanel(true, len);
        GameObject tProduct = null;
        switch (len)
        {
            case 1:
                tProduct = m_oneProduct;
                break;
            case 2:
                tProduct = m_twoProduct;
                break;
            case 3:
                tProduct = m_threeProduct;
                break;
            default:
                return;
        }
        for (int i = 0; i < len; i++)
        {
            byte item_type = productInfos[i].item_type;
            int item_id = productInfos[i].item_id;
            int item_count = productInfos[i].item_count;
            string product_name = productInfos[i].product_name;

            string product = "item" + i;
            GameObject texture = tProduct.transform.FindChild(product + "/action_icon").gameObject;
            GameObject back = tProduct.transform.FindChild(product + "/back").gameObject;
            // For example, name Gold with count 25000 gives Goldx25000, with no spaces.
            tProduct.transform.FindChild(product + "/text").GetComponent<UILabel>().text = product_name + "x" + item_count;
            GameObject mDecomposeProduct = tProduct.transform.FindChild(product + "/DecomposeProduct").gameObject;
            GameObject mRankUp = tProduct.transform.FindChild(product + "/rank").gameObject;
            mDecomposeProduct.SetActive(true);
            mRankUp.SetActive(false);

            GameObject mCommonChips = mDecomposeProduct.transform.FindChild("CommonChips").gameObject;
            GameObject mDisposableCard = mDecomposeProduct.transform.FindChild("DisposableCard").gameObject;
            GameObject mGold = mDecomposeProduct.transform.FindChild("Gold").gameObject;
            GameObject mRankUpSilver = mDecomposeProduct.transform.FindChild("RankUpSilver").gameObject;
            GameObject mSpecialChips = mDecomposeProduct.transform.FindChild("SpecialChips").gameObject;
            // This switch reads the ProductInfo's item_type, while the default branch then
            // branches on the looked-up Item's item_type.
            switch (item_type)
            {
                case 1://GOLD coin
                    back.SetActive(false);
                    mCommonChips.SetActive(false);
                    mSpecialChips.SetActive(false);
                    mDisposableCard.SetActive(false);
                    mRankUpSilver.SetActive(false);
                    mGold.SetActive(true);
                    // Gold pile size by amount: 17999 or less uses hbgm_jb1, 18000 to 49999 uses
                    // hbgm_jb2, 50000 or more uses hbgm_jb3.
                    if (item_count < 18000)
                    {
                        mGold.GetComponent<UISprite>().spriteName = "hbgm_jb1";
                    }
                    else if (item_count >= 18000 && item_count < 50000)
                    {
                        mGold.GetComponent<UISprite>().spriteName = "hbgm_jb2";
                    }
                    else
                    {
                        mGold.GetComponent<UISprite>().spriteName = "hbgm_jb3";
                    }
                    texture.GetComponent<UISprite>().spriteName = "zjm_jb";
                    ShowAfterSeconds(0.5f, texture, m_GoldObj);
                    break;
                case 7://RANKUP GOLD  
                    back.SetActive(false);
                    mCommonChips.SetActive(false);
                    mSpecialChips.SetActive(false);
                    mDisposableCard.SetActive(false);
                    mGold.SetActive(false);
                    mRankUpSilver.SetActive(true);
                    // Stone pile size by count: 4 or less uses hbgm_bs1, 5 to 9 uses hbgm_bs2, 10
                    // or more uses hbgm_bs3.
                    if (item_count < 5)
                    {
                        mRankUpSilver.GetComponent<UISprite>().spriteName = "hbgm_bs1";
                    }
                    else if (item_count >= 5 && item_count < 10)
                    {
                        mRankUpSilver.GetComponent<UISprite>().spriteName = "hbgm_bs2";
                    }
                    else
                    {
                        mRankUpSilver.GetComponent<UISprite>().spriteName = "hbgm_bs3";
                    }
                    texture.GetComponent<UISprite>().spriteName = "blue_stone01";
                    ShowAfterSeconds(0.5f, texture, m_GoldObj);
                    break;
                default:
                    mGold.SetActive(false);
                    mRankUpSilver.SetActive(false);
                    back.SetActive(true);
                    //acquire item info
                    Item item = ItemManager.Instance.GetItemById(item_id);
                    // For an unknown item the slot keeps its back shown, but CommonChips,
                    // SpecialChips and DisposableCard stay as earlier displays left them, and no
                    // icon flies.
                    if (item == null) break;
                    if (item.item_type == 19)//parts
                    {
                        mSpecialChips.SetActive(false);
                        mDisposableCard.SetActive(false);
                        mCommonChips.SetActive(true);
                        mCommonChips.transform.FindChild("Kart").gameObject.SetActive(true);
                        mCommonChips.transform.FindChild("Char").gameObject.SetActive(false);
                        texture.GetComponent<UISprite>().spriteName = "hc_tylj";
                        ShowAfterSeconds(0.5f, texture, m_GoldObj);
                    }
                    else if (item.item_type == 20)//char card
                    {
                        mCommonChips.SetActive(false);
                        mDisposableCard.SetActive(false);
                        mSpecialChips.SetActive(true);
                        mSpecialChips.transform.FindChild("Char").gameObject.SetActive(true);
                        mSpecialChips.transform.FindChild("Kart").gameObject.SetActive(false);
                        // The chip's id is mapped through ChipsManager to the product it belongs
                        // to, and the portrait comes from that product id rather than the chip id.
                        int productId = ChipsManager.Instance.GetProductIdById(item_id);
                        UISprite sprite = mSpecialChips.transform.FindChild("Char").GetComponent<UISprite>();
                        
                        AtlasManager.Instance.SetSprite(ref sprite, productId);
                        texture.GetComponent<UISprite>().spriteName = "hc_tyzh";
                        ShowAfterSeconds(0.5f, texture, m_ShopLeftTop[3]);
                    }
                    else if (item.item_type == 18)
                    {
                        mCommonChips.SetActive(false);
                        mSpecialChips.SetActive(true);
                        mDisposableCard.SetActive(false);
                        // Same product lookup as the character card; here the product's Item
                        // decides whether the Kart image is set, and the icon flies to
                        // m_ShopLeftTop[2] either way.
                        int productId = ChipsManager.Instance.GetProductIdById(item_id);
                        // The Kart sprite is set only when the product id resolves to a kart item
                        // (type 1), and the Kart child is left as it was otherwise.
                        Item itemtemp = ItemManager.Instance.GetItemById(productId);
                        mSpecialChips.transform.FindChild("Char").gameObject.SetActive(false);
                        if (itemtemp != null && itemtemp.item_type == 1)//kart
                        {
                            mSpecialChips.transform.FindChild("Kart").gameObject.SetActive(true);
                            UISprite sprite = mSpecialChips.transform.FindChild("Kart").GetComponent<UISprite>();
		
                             AtlasManager.Instance.SetSprite(ref sprite, productId);
                        }
                        texture.GetComponent<UISprite>().spriteName = "hc_tylj";
                        ShowAfterSeconds(0.5f, texture, m_ShopLeftTop[2]);
                    }
                    else if (item.item_type == 6)//ticket
                    {
                        mCommonChips.SetActive(false);
                        mSpecialChips.SetActive(false);
                        mDisposableCard.SetActive(true);
                        UISprite sprite = mDisposableCard.transform.FindChild("icon").GetComponent<UISprite>();
                        AtlasManager.Instance.SetSprite(ref sprite, item_id);
                        mDisposableCard.transform.FindChild("name").GetComponent<UILabel>().text = item.item_name;
                        // Tickets show their own icon and name in the DisposableCard and start no
                        // icon flight, so the action icon is hidden.
                        texture.SetActive(false);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Waits showTime, then tweens startObj from its current local position to a target made by
    /// subtracting from endObj's local position the local offsets of startObj and up to two of its
    /// parents, ignoring rotation and scale. Example: end (100, 200), start (0, 64), parent (10,
    /// 0), grandparent (20, 30) gives (100-0-10-20, 200-64-0-30) = (70, 106).
    /// </summary>
    IEnumerator ShowItem(float showTime, GameObject startObj, GameObject endObj)
    {
        yield return new WaitForSeconds(showTime);
        Vector3 startPos = startObj.transform.localPosition;
        var curObj = startObj.transform;
        Vector3 endPos = endObj.transform.localPosition;
        for (int i = 0; i < 3; i++)//往上三代推算坐标
        {
            if (curObj == null)
            {
                break;
            }
            endPos -= curObj.localPosition;
            curObj = curObj.parent;
        }					
        var move = startObj.GetComponent<TweenPosition>();
        move.enabled = true;
        ChangeTweenModel(move, startPos, endPos);
    }

    /// <summary>
    /// Reset is called before the new endpoints are written and Play after them; only x and y are
    /// copied, so the z of from and to stays as set on the component.
    /// </summary>
    private void ChangeTweenModel(TweenPosition move, Vector3 from, Vector3 to)
    {
        move.Reset();
        move.from.x = from.x;
        move.from.y = from.y;
        move.to.x = to.x;
        move.to.y = to.y;
        move.Play();
    }

    /// <summary>
    /// Maps the four ranks C, B, A and S to badge sprites; any other rank value leaves the sprite
    /// name unchanged.
    /// </summary>
    private void SetRank(KART_RANK rank, ref UISprite sprite)
    {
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

    /// <summary>
    /// 注册事件
    /// </summary>
    private void RegisterEvents()
    {
        // Each subscription here is paired with a removal in UnRegisterEvents; adding a handler
        // twice without removing it would make it run twice per event.
        Core.EventSystem.ShowRankUpSucceed += ShowSucceed;
        Core.EventSystem.ShowDecomposeProduct += ShowDecomposeSucceedProduct;
        Core.EventSystem.ShowCompoundProduct += ShowCompoundSucceedProduct;
    }

    /// <summary>
    /// 反注册事件
    /// </summary>
    private void UnRegisterEvents()
    {
        Core.EventSystem.ShowRankUpSucceed -= ShowSucceed;
        Core.EventSystem.ShowDecomposeProduct -= ShowDecomposeSucceedProduct;
        Core.EventSystem.ShowCompoundProduct -= ShowCompoundSucceedProduct;
    }

    #endregion
}
