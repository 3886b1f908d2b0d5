/*
 * Turns game actions such as chest purchases, upgrades, exchanges, car, gold and oil gains, spends
 * and shop buys into analytics events. Each helper fills a string-keyed dictionary and passes it,
 * with a fixed event name, to OnEvent. Almost every payload includes the current character ID from
 * KartOptions, converted to a string. setPayInfo keeps a pending purchase's item index and price
 * in static fields, and OnChargeRequest reads them back, so setPayInfo has to run first for a
 * charge request to pick up the right item.
 */
using UnityEngine;
using System.Collections.Generic;

public class TalkingDataCustomEvent
{
	/// <summary>
	/// setPayInfo writes this field and curPayRMB, and OnChargeRequest reads both; both stay 0
	/// until setPayInfo is first called.
	/// </summary>
	static int curPayItemIDX = 0; // 当前购买的道具idx
	static int curPayRMB = 0; // 当前购买道具的价格

	public static void onGoldBuyChest(int count)
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		// Concatenating with an empty string turns CharID into text, so the payload holds a string
		// rather than the raw number.
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		// count is stored as a boxed int, not as text, so the values in one payload mix strings
		// and numbers.
		eventDic.Add("count", count);
		OnEvent("OnGoldBuyChest", eventDic);
	}

	public static void onGemBuyChest(int count)
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		eventDic.Add("count", count);
		OnEvent("OnGemBuyChest", eventDic);
	}

	public static void onGoldBuyChestTen()
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		OnEvent("OnGoldBuyChestTen", eventDic);
	}

	public static void onGemBuyChestTen()
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		OnEvent("OnGemBuyChestTen", eventDic);
	}
	
	public static void onGemBuyKartChest(int count)
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		eventDic.Add("count", count);
		OnEvent("OnGemBuyKartChest", eventDic);
	}

	public static void onUpgradeStar()
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		OnEvent("OnUpgradeStar", eventDic);
	}

	public static void onExchange()
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		OnEvent("OnExchange", eventDic);
	}

	public static void onGetCar(string desc, Item item)
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("target", desc);
		// item is dereferenced here, so a null item throws before any event is raised.
		eventDic.Add("carid", "" + item.idx);
		// Casting m_Rank to KART_RANK makes the string the enum member's name, or the plain number
		// when no member has that value.
		eventDic.Add("rank", "" + (KART_RANK)item.m_Rank);
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		OnEvent("OnGetCar", eventDic);
	}

	public static void onGetGold(string target, int count)
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("target", target);
		eventDic.Add("count", count);
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		OnEvent("OnGetGold", eventDic);
	}
	
	public static void onCostGold(string target, int count)
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("target", target);
		eventDic.Add("count", count);
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		OnEvent("OnCostGold", eventDic);
	}

	public static void onBuyGold(int itemid)
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		// Unlike onGetGold, target here is the purchased item id turned into text rather than a
		// description given by the caller.
		eventDic.Add("target", "" + itemid);
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		OnEvent("OnBuyGold", eventDic);
	}
	
	public static void onBuyOil(int itemid)
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("target", "" + itemid);
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		OnEvent("OnBuyOil", eventDic);
	}
	
	public static void onBuyItemCount(int itemid)
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("target", "" + itemid);
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		OnEvent("OnBuyItemCount", eventDic);
	}

	public static void onGetOil(string target, int count)
	{
		Dictionary<string, object> eventDic = new Dictionary<string, object>();
		eventDic.Add("target", target);
		eventDic.Add("count", count);
		eventDic.Add("CharID", "" + KartOptions.Instance.CharID);
		OnEvent("OnGetOil", eventDic);
	}

	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		// The stored item index and price replace the iapId and currencyAmount passed in, and the
		// int price widens to double.
		iapId = curPayItemIDX.ToString();
		currencyAmount = curPayRMB;
	}
	
	//充值完成后需要调用这个函数
	public static void OnChargeSuccess(string idx)
	{
	}

	public static void OnReward(int count, string desc)
	{
	}

	public static void OnPurchase(string id, int count, int cost)
	{
	}

	/// <summary>
	/// Every on* helper in this class routes its event name and dictionary through this method.
	/// </summary>
	public static void OnEvent(string id, Dictionary<string, object> dic)
	{
	}

	public static void setPayInfo(int pidx, int prmb)
	{
		curPayItemIDX = pidx;
		curPayRMB = prmb;
	}
}
