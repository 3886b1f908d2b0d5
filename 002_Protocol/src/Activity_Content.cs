/*
 * Base panel for one activity tab. Its click handlers show the network loading indicator and then
 * send a request through KartPacketRequest. init sets the background texture from the first
 * configured sport entry of the given type. Subclasses override init and updateChild to build
 * their own rows, and those rows send their claim clicks back to ButtonGetOnClick here.
 */
using Protocol;
using System;
using UnityEngine;

public class Activity_Content : MonoBehaviour
{
	public void ButtonAchieveOnClick(GameObject go)
	{
		Logic_Manager.Instance.showNetLoading(true);
		KartPacketRequest.AchievementListRequest();
	}

	public void ButtonFunctionOnClick(GameObject go)
	{
		Logic_Manager.Instance.showNetLoading(true);
		KartLottoConfig.Instance.bRefresh = false;
		KartLottoConfig.Instance.StartGet = false;
		KartPacketRequest.RushGetLottoInfo();
	}

	public void ButtonGetOnClick(int idx)
	{
		Logic_Manager.Instance.showNetLoading(true);
		// The row index goes out as a string, together with the current character id and session
		// key.
		KartPacketRequest.RushActivityToGetAward(KartOptions.Instance.CharID, KartOptions.Instance.sessionKey, idx.ToString());
	}

	public void ButtonPayOnClick(GameObject go)
	{
		// The gem shop type is chosen before the shop request is sent.
		RushMainMenu.curShowShopType = MONEY_SHOP_TYPE.TYPE_GEM;
		Logic_Manager.Instance.showNetLoading(true);
		KartPacketRequest.RushGetShop();
	}

	public void ButtonShopOnClick(GameObject go)
	{
		Logic_Manager.Instance.showNetLoading(true);
		KartPacketRequest.RushShopSaleItem();
	}

	public virtual void init(int type)
	{
		// If no sport entries exist for this type, the background is left as it is.
		if (KartActivityConfig.Instance.getThisTypeSport(type).Count == 0)
		{
			return;
		}
		string background_resource = KartActivityConfig.Instance.getThisTypeSport(type)[0].GetBackground_resource();
		if (background_resource.Equals(string.Empty))
		{
			return;
		}
		char[] separator = new char[]
		{
			','
		};
		// Only the first comma-separated name is used as the asset in the Sport group; for
		// example, "bg_a,bg_b" loads "bg_a".
		string[] array = background_resource.Split(separator);
		// If the asset lookup returns null, the current texture is kept.
		if (ResourceLoader.Instance.GetAsset("Sport", array[0]) != null)
		{
			this.background.mainTexture = (ResourceLoader.Instance.GetAsset("Sport", array[0]) as Texture);
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public virtual void updateChild(int typenum)
	{
	}

	public UITexture background;

	public int myType;
}
