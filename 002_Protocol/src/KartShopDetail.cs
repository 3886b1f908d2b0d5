/*
 * One shop slot. Init records the entry id, mall type, position and parent, looks the mall entry
 * up by id and type, and fills in the name, icon, tag and price. Clicking buy passes the stored id
 * and type to the parent's ShowConfirm.
 */
using UnityEngine;
using Protocol;

public class KartShopDetail : MonoBehaviour
{
    public UISprite itemtip;
    public UILabel itemtiplbl;
    public UISprite icon;
    public UILabel name;

    public UISprite costIcon;
    public UILabel cost;

    public GameObject buyBtn;

    [HideInInspector]
    private KartMallConfig.MALL_TYPE mtype;
    [HideInInspector]
    private int muidx;
    [HideInInspector]
    private int mpos;

    [HideInInspector]
    private kartShop mParent;

    private void ChekBuy(KartMallConfig.MALL_TYPE type)
    {
        mParent.ShowConfirm(muidx, type);
    }

    public void Init(kartShop parent, int uidx, KartMallConfig.MALL_TYPE type, int pos, UIAtlas atlas)
    {
        muidx = uidx;
        mtype = type;
        mpos = pos;
        mParent = parent;

        t_conf_mall mall = KartMallConfig.Instance.GetMallById(uidx, type);

        name.text = mall.GetGoods_name();
        icon.atlas = atlas;
        icon.spriteName = mall.GetIcon();

        // An empty label hides the tag badge.
        if (mall.GetLabel_desc() == string.Empty)
            itemtip.gameObject.SetActive(false);
        else
        {
            itemtiplbl.text = mall.GetLabel_desc();
            itemtip.gameObject.SetActive(true);
        }

        // Only price types 1, 2, 3 and 5 set a currency sprite; any other type keeps whatever
        // sprite this reused slot showed before.
        if (mall.GetPrice_type() == 1)
            costIcon.spriteName = "icon_rmb";
        else if (mall.GetPrice_type() == 2)
            costIcon.spriteName = "zhuans";
        else if (mall.GetPrice_type() == 3)
            costIcon.spriteName = "qian";
        else if (mall.GetPrice_type() == 5)
            costIcon.spriteName = "quan_1";

        cost.text = mall.GetPrice_num().ToString();
    }

	void OnBuy(GameObject obj)
	{
        ChekBuy(mtype);
	}

	void  Start() 
    {
        // Registered once in Start, so the handler stays bound across every later Init of this
        // slot.
        UIEventListener.Get(buyBtn).onClick += OnBuy;
    }
	
	void  Update() 
    {
	
	}
}
