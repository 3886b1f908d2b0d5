/*
 * One mall entry row: Init stores the entry's id, mall type and position, then fills the name,
 * icon and price from the mall config. Start wires the buy button to ask the parent shop for a
 * purchase confirmation.
 */
using UnityEngine;
using Protocol;

// 一个单一的道具购买
public class KartShopTicketDetail : MonoBehaviour {
	public UISprite icon; 			// 道具小图标
	public UILabel name; // 道具名称
	public UILabel cost;
	public GameObject buyBtn; // 购买按钮
	
	[HideInInspector]
	private KartMallConfig.MALL_TYPE mtype;
	[HideInInspector]
	private int muidx;
	[HideInInspector]
	private int mpos;

	/// <summary>
	/// 父容器
	/// </summary>
	kartShop mParent; 

	private void ChekBuy(KartMallConfig.MALL_TYPE type)
	{
		// This uses the id and parent stored by Init, so Init must run before the first click.
		mParent.ShowConfirm(muidx, type);
	}

	public void Init(kartShop parent, int uidx, KartMallConfig.MALL_TYPE type, int pos)
	{
		muidx = uidx;
		mtype = type;
		mpos = pos;
		mParent = parent;
		Protocol.t_conf_mall mall = KartMallConfig.Instance.GetMallById (uidx, type);
		name.text = mall.GetGoods_name();
		icon.spriteName = mall.GetIcon();
		cost.text = mall.GetPrice_num().ToString();
	}

	void OnBuy(GameObject obj)
	{
		ChekBuy(mtype);
	}

	void Start () 
	{
		UIEventListener.Get(buyBtn).onClick += OnBuy;	
	}
	
	void Update () 
	{
	}
	
}
