/*
 * Shows a two-item random draw panel. The again buttons send a request to the server, and the
 * RefreshPVERandomItem event, subscribed only while the panel is enabled, fills both slots from
 * the two stored ids. With no stored draw the slots are empty and the full price is shown; after a
 * draw the redraw price shown is half of it.
 */
using UnityEngine;
using System.Collections.Generic;

#pragma warning disable 0649
#region PveRandomUI
public class PveRandomUI : MonoBehaviour
{
	#region InspectorFields
	[SerializeField] private UIButton m_BtnClose;
	[SerializeField] private UIButton m_BtnAgain;
	[SerializeField] private UIButton m_BtnAgain_Again;
	[SerializeField] private UIButton m_BtnOK;
	
	[SerializeField] private UILabel m_LblItemName1;
	[SerializeField] private UILabel m_LblItemName2;
	
	[SerializeField] private UISprite m_SpriteItemIcon1;
	[SerializeField] private UISprite m_SpriteItemIcon2;
	
	[SerializeField] private UILabel m_LblAgainMoneyNum1;
	[SerializeField] private UILabel m_LblAgainMoneyNum2;
	[SerializeField] private UISprite m_SpriteGold;
	[SerializeField] private UISprite m_SpriteGem;

	[SerializeField] private UILabel m_LblItemInfo1;
	[SerializeField] private UILabel m_LblItemInfo2;

	[SerializeField] private UILabel m_LblRandomText;

	[SerializeField] private GameObject aniPrefab;
	[SerializeField] private GameObject aniPrefab2;
	#endregion

	#region Methods
    public void Close(GameObject obj)
    {
        gameObject.SetActive(false);
    }
	#endregion

	#region UnityInterface
	void OnDisable() { UnRegisterEvents(); }
	void OnEnable() 
	{
		RegisterEvents(); 
		// Reopening keeps the previous draw on screen; only an empty list resets the slots.
		if(userData.Instance.mWaitRoomData.GetRandomItems().Count < 1) // 첫화면
		{
			ResetRandom();
		}
	}
	#endregion

	#region MessageToServer
		public void Random(GameObject obj) 
		{
			// Shows the network loading indicator for up to 5 seconds while the reply is awaited.
			LoadingManager.Instance.ShowNetLoading(true, 5f);
			KartPacketRequest.RushPVERandomItemRequest();
		}

		private void RefreshRondom()
		{
			// After a draw, OK and the second again button take the place of the first again
			// button.
			m_BtnOK.gameObject.SetActive(true);
			m_BtnAgain_Again.gameObject.SetActive(true);
			m_BtnAgain.gameObject.SetActive(false);
			
			List<int> arrRandom = userData.Instance.mWaitRoomData.GetRandomItems();	// 리스트 초기화가 자꾸 일어나서 여기에 담아두고 메모리에 참조한다. 
			if(arrRandom.Count < 2)
			{
				ResetRandom();
			}
			else
			{
				int id = arrRandom[0];
				int id2 = arrRandom[1];
				
				Item item = ItemManager.Instance.GetItemById(id);
				m_LblItemName1.text = item.item_name;
				m_LblItemInfo1.text = item.item_desc;
				m_SpriteItemIcon1.spriteName = item.asset;

				item = ItemManager.Instance.GetItemById(id2);
				m_LblItemName2.text = item.item_name;
				m_LblItemInfo2.text = item.item_desc;
				m_SpriteItemIcon2.spriteName = item.asset;
				
				ShopItem shopItem = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure)[0];
				// Integer half of the first LucciTreasure price, e.g. 99 gives 49.
				m_LblAgainMoneyNum1.text = (shopItem.price / 2).ToString();
				m_LblAgainMoneyNum2.text = (shopItem.price / 2).ToString();
				m_LblRandomText.text = AssetSysTextManager.Inst.GetText("RANDOM_AGAIN");

				// 가져간 아이템 리셋.
				userData.Instance.mWaitRoomData.ResetRandomItems();
				userData.Instance.mWaitRoomData.AddRandomItem(id);
				userData.Instance.mWaitRoomData.AddRandomItem(id2);

				// Hides the animation objects and shows the drawn item icons in their place.
				aniPrefab.gameObject.SetActive( false );
				aniPrefab2.gameObject.SetActive( false );
				m_SpriteItemIcon1.gameObject.SetActive(true);
				m_SpriteItemIcon2.gameObject.SetActive(true);

				// Refresh Money.
				Core.EventSystem.RaiseMainMenu(MenuScene.REFRESH_CONTENT.TOP_SILVER);
			}
		}
	#endregion

	#region EventSystem
	private void RegisterEvents() { Core.EventSystem.RefreshPVERandomItem += RefreshRondom; }
	private void UnRegisterEvents() { Core.EventSystem.RefreshPVERandomItem -= RefreshRondom; }
	#endregion

	#region InternalMethods
	private void ResetRandom()
	{
		m_LblItemName1.text = string.Empty;
		m_LblItemInfo1.text = string.Empty;
		m_SpriteItemIcon1.spriteName = m_DefaultImgName;
		m_LblItemName2.text = string.Empty;
		m_LblItemInfo2.text = string.Empty;
		m_SpriteItemIcon2.spriteName = m_DefaultImgName;

		// Price and text are left as they were when no LucciTreasure shop item exists.
		if(ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure).Count > 0)
		{
			ShopItem item = ShopItemManager.Instance.GetShopItemsByType(ITEM_TYPE.LucciTreasure)[0];
			m_LblAgainMoneyNum1.text = item.price.ToString();
			m_LblAgainMoneyNum2.text = item.price.ToString();
			m_LblRandomText.text = AssetSysTextManager.Inst.GetText("RANDOM_ONCE");			
		}
	}
	private void ShowGoldIcon() {m_SpriteGem.enabled = false;}
	private void ShowGemIcon() {m_SpriteGem.enabled = false;}
	#endregion

	#region MonoBehaviors
	void Start()
	{
		// Close and OK both only hide the panel, and both again buttons send the same request.
		UIEventListener.Get(m_BtnClose.gameObject).onClick = Close;
		UIEventListener.Get(m_BtnOK.gameObject).onClick = Close;
		UIEventListener.Get(m_BtnAgain.gameObject).onClick = Random;
		UIEventListener.Get(m_BtnAgain_Again.gameObject).onClick = Random;
	}

	/// <summary>
	/// Sprite that ResetRandom shows in both empty slots.
	/// </summary>
	private string m_DefaultImgName = "q";
	#endregion
}
#endregion
#pragma warning restore 0649
