/*
 * Shows a popup for one item: its rank frame, icon, name, owned count, and up to three rows
 * listing where the item can be obtained. Init reads the item from ItemManager, the owned count
 * from ChipsManager and the obtain sources from ItemFallAddress. It fills the rows and stores each
 * row's map and checkpoint ids in mapids and subids. Start attaches the click handlers, which read
 * those arrays and curidx. So Init must run before any button is pressed. Each jump or shop
 * handler hides the popup through OnClose, and a successful PVE jump also calls the parent's close
 * callback.
 */
using System;
using System.Linq;
using UnityEngine;

public class SystemPopup : MonoBehaviour
{
		public GameObject close;
		public GameObject topClose;
		public UISprite lblitemIcon;
		public UILabel lblitemName;
		public UILabel lblitemCount;
		public GameObject missbg1;
		public UISprite missIcon1;
		public UISprite mainIcon1;
		public UILabel missName1;
		public UILabel missDiff1;
		public GameObject missbg2;
		public UISprite missIcon2;
		public UISprite mainIcon2;
		public UILabel missName2;
		public UILabel missDiff2;
		public GameObject missbg3;
		public UISprite missIcon3;
		public UISprite mainIcon3;
		public UILabel missName3;
		public UILabel missDiff3;

		public UISprite kart_atlas_1;
		public UISprite kart_parts_icon_atlas;

		public GameObject pveBtn1;
		public GameObject pveBtn2;
		public GameObject pveBtn3;

		//商店跳转按钮
		public GameObject pveBtn4;

		public GameObject pveBtnGroupParentObj;

		[HideInInspector]
		private int[] mapids = new int[3];
		[HideInInspector]
		private int[] subids = new int[3];
		private closeParent mclose;
		private bool newerTutorCloseFlg = false;
		/// <summary>
		/// Item id passed to Init, which OnShop uses again to look up the obtain sources.
		/// </summary>
		private int curidx;
		/// <summary>
		/// Optional object carrying a ShopBuyComfirm, opened by OnShop when the item's source text
		/// parses as a mall id.
		/// </summary>
		private GameObject shopShowObj;



				/// <summary>
				/// Looks up localized text under the key CHAPTER followed by the map id, so map 3
				/// reads the key CHAPTER3.
				/// </summary>
				private string GetDiffcult (int id, PVE_DIFFICULTY diff)
				{
						string key = "CHAPTER" + id;
						string ret = AssetSysTextManager.Inst.GetText (key);
						return ret;
				}

				/// <summary>
				/// true 车辆 false 系统
				/// </summary>
				/// <param name="carOrSystem">If set to <c>true</c> car, otherwise system.</param>
				/// <param name="itemId">Item identifier.</param>
				/// <param name="cparent">Callback that closes the parent window.</param>
				public void Init (bool carOrSystem, int itemId, closeParent cparent, bool showShop = true, GameObject shopshow = null)
				{
						// Resets every widget and field first, so a popup reused for another item
						// shows no leftovers from the previous one.
						pveBtn4.SetActive (false);
						mclose = null;

						//是不是从车库过来的 是的话 关闭教学流程
						if (transform.parent.name.Contains ("carport") && transform.parent.GetComponent<KartGarage> ().detailQualityFrame.spriteName == "Frame_c") {
								// Runs only when the parent's name contains carport and the garage
								// detail frame shows Frame_c; the tutor step is raised a tenth of
								// a second later through Invoke.
								Invoke ("NewerTutorToClose", 0.1f);		
						}

						mapids = new int[3];
						subids = new int[3];
						mclose = cparent;
						lblitemIcon.spriteName = string.Empty;
						lblitemName.text = AssetSysTextManager.Inst.GetText ("NOT_VALID");
						lblitemCount.text = "0";
						missbg1.SetActive (false);
						missbg2.SetActive (false);
						missbg3.SetActive (false);
						curidx = itemId;
						shopShowObj = shopshow;

						// An id of -1 leaves the NOT_VALID placeholder, a count of 0 and all three
						// rows hidden.
						if (itemId != -1) {
								int realItemId;//用于查询掉落途径
								// Car branch: it shows the Juan child and uses the kart atlas, and
								// it takes the owned count from the kart's star item.
								if (carOrSystem == true) {
									Item kart = ItemManager.Instance.GetItemById(itemId);
									if (kart == null) {
										// Returning here keeps the placeholder name and hidden
										// rows that were set above.
										return;
									}
									
									SetSystemRank((KART_RANK)kart.m_Rank, ref lblitemIcon);
									UISprite iconBack = lblitemIcon.transform.FindChild("icon").GetComponent<UISprite>();
									lblitemIcon.transform.FindChild("Juan").gameObject.SetActive(true);	
									iconBack.atlas = kart_atlas_1.atlas;
									iconBack.spriteName = kart.asset;
									realItemId = kart.idx;
									lblitemName.text = kart.item_name;
									int k_illusory_id = itemId;
									// Only ids below 2000 are mapped to their star item. For
									// example, 2500 counts itself, while 1500 counts its
									// definition's StarItemIdx when a definition exists.
									if (itemId<2000) {
										KartDefinition kartDefinition = KartDefinitionManager.Instance.getKartDefinition (itemId);
										if (kartDefinition!=null) {
											k_illusory_id = kartDefinition.StarItemIdx;
										}

									}
									if (ChipsManager.Instance.myDecomposeItems.ContainsKey(k_illusory_id)) {
										lblitemCount.text = ChipsManager.Instance.myDecomposeItems[k_illusory_id].iCount.ToString();
											}else {
												lblitemCount.text = "0";
										}

						} else {
									Item item = ItemManager.Instance.GetItemById (itemId);
									if (item == null) {
										return;
									}
									
									SetSystemRank((KART_RANK)item.m_Rank, ref lblitemIcon);
									UISprite iconBack = lblitemIcon.transform.FindChild("icon").GetComponent<UISprite>();
									lblitemIcon.transform.FindChild("Juan").gameObject.SetActive(false);
									iconBack.atlas = kart_parts_icon_atlas.atlas;
									iconBack.spriteName = item.asset;
									lblitemName.text = item.item_name;
									// For system items the obtain sources and the owned count both
									// use the id as given.
									realItemId = itemId;

									if (ChipsManager.Instance.myDecomposeItems.ContainsKey (itemId)) {
											lblitemCount.text = ChipsManager.Instance.myDecomposeItems [itemId].iCount.ToString ();
									} else {
											lblitemCount.text = "0";
									}
								}
						

								ItemFallAddressDetail detail = ItemFallAddress.Instance.getItemFallAddress (realItemId);

						// No source: either no detail exists, or all three values are zero and
						// slot 1 is not a shop. Row 1 then shows NOT_VALID with both icons hidden.
						if (detail == null || ( detail.fall_value1 == 0 && detail.fall_type1 != 4
						                      && detail.fall_value2 == 0
						                      && detail.fall_value3 == 0)) {
										missName1.text = AssetSysTextManager.Inst.GetText ("NOT_VALID");
										missbg1.SetActive (true);
										missIcon1.gameObject.SetActive (false);
								if(mainIcon1 != null)
									mainIcon1.gameObject.SetActive(false);
										missDiff1.text = string.Empty;
								} else if (detail.fall_type1 == 4)//商店
								{
									// Type 4 in slot 1 marks a shop. Row 1 shows fall_desc and
									// fall_icon, and rows 2 and 3 stay hidden and keep the zeros
									// Init stored in mapids and subids.
									missName1.text = detail.fall_desc;					
									missbg1.SetActive(true);
									missIcon1.gameObject.SetActive(false);
									if(mainIcon1 != null)
									{
										mainIcon1.gameObject.SetActive(true);
										mainIcon1.spriteName = detail.fall_icon;
									}
									missDiff1.text = string.Empty;
								}else {
										//chips的推出里无mainIcon1
										if(mainIcon1 != null)
											mainIcon1.gameObject.SetActive(false);
					

										// A row becomes visible only when its value is nonzero.
										// Rows 1 and 2 are still filled either way, which writes
										// their ids into mapids and subids.
										if (detail.fall_value1 != 0) {
												missbg1.SetActive (true);
										}
										InitMissFall1 (detail.fall_type1, detail.fall_map1, detail.fall_value1);
										
										if (detail.fall_value2 != 0) {
												missbg2.SetActive (true);
										}
										InitMissFall2 (detail.fall_type2, detail.fall_map2, detail.fall_value2);
										
										// Row 3 is filled only when its value is nonzero.
										// Otherwise the shop button appears, but only when
										// showShop is true and fall_desc is non-empty.
										if (detail.fall_value3 != 0) {
												missbg3.SetActive (true);
												InitMissFall3 (detail.fall_type3, detail.fall_map3, detail.fall_value3);
										} else if (showShop) {										
											if (detail == null || !string.IsNullOrEmpty (detail.fall_desc)) {
													pveBtn4.SetActive (true);
											}
										}
										
								}
						}

				}

				/// <summary>
				/// Type 1 is a PVE checkpoint, looked up by map id and checkpoint id. A locked
				/// checkpoint uses the same sprite name with _grey added. Types 2 to 4 blank the
				/// row. Any other type, or type 1 with a zero id, leaves the widgets unchanged.
				/// </summary>
				private void InitMissFall (int type, ref UISprite icon, ref UILabel name, ref UILabel diff, int id, int subid)
				{
						if (type == 1) {
								if (id != 0 && subid != 0) {
										check_point checkp = pve_map_config.Instance.get_map (id).get_check_point (subid);
										icon.spriteName = checkp.pveIcon;
										icon.gameObject.SetActive (true);
										name.text = checkp.pveName;
										
										if(checkp.islock)
										{
											icon.spriteName = checkp.pveIcon + "_grey";
										}
										
										PVE_DIFFICULTY difcult = PVE_DIFFICULTY.NORMAL;
										difcult = (PVE_DIFFICULTY)checkp.diff;
										diff.text = GetDiffcult (id, difcult);
								}
						} else if (type == 2) {
								icon.spriteName = string.Empty;
								name.text = string.Empty;
								diff.text = string.Empty;
						} else if (type == 3) {
								icon.spriteName = string.Empty;
								name.text = string.Empty;
								diff.text = string.Empty;
					} else if (type == 4)//商店
					{
						icon.spriteName = string.Empty;
						name.text = string.Empty;
						diff.text = string.Empty;						
				}
				}
		
		/// <summary>
		/// Fills row 1 and records its ids in slot 0 for OnPve1; the other two wrappers do the same
		/// for slots 1 and 2.
		/// </summary>
		private void InitMissFall1(int type, int id, int subid)
		{				
			InitMissFall (type, ref missIcon1, ref missName1, ref missDiff1, id, subid);
			mapids [0] = id;
			subids [0] = subid;
		}
		
		private void InitMissFall2(int type, int id, int subid)
		{
			InitMissFall (type, ref missIcon2, ref missName2, ref missDiff2, id, subid);
			mapids[1] = id;
			subids [1] = subid;
		}
		
		private void InitMissFall3(int type, int id, int subid)
		{
			InitMissFall(type, ref missIcon3, ref missName3, ref missDiff3, id, subid);
			mapids[2] = id;
			subids[2] = subid;
		}

				private void NewerTutorToClose ()
				{
			// Raises tutor step 1011 and passes the top close button and its parent as the flow
			// objects.
			GameObject[] flowObjs = { topClose, topClose.transform.parent.gameObject };
						Core.EventSystem.RaiseShowNewerTutor ("1011", null, false, flowObjs);
				}

				private void OnClose (GameObject obj)
				{
						// Hides the popup. The first time a parent with a KartGarage is found, it
						// also calls newerTutorShow. The flag then stays set, so later closes skip
						// that call.
						gameObject.SetActive (false);

						if (!newerTutorCloseFlg && transform.parent.GetComponent<KartGarage> () != null) {
								transform.parent.GetComponent<KartGarage> ().newerTutorShow ();
								newerTutorCloseFlg = true;
						}
				}

				private void OnPve1 (GameObject obj)
				{
						//依次使用3个跳转
						if (mapids[0] != 0 && subids[0] != 0 && !pve_map_config.Instance.get_map(mapids[0]).get_check_point(subids[0]).islock) {
						pve_map.isBackformGame = true;
						Core.EventSystem.RaiseWindowVisible (UISTATE.PVE_MAP, true);
						Core.EventSystem.RaiseGainPveFall (mapids [0], subids [0]);
						OnClose (gameObject);
						if (mclose != null) {
								mclose ();
						}
					}
				}

				private void OnPve2 (GameObject obj)
				{
					//依次使用3个跳转
					if (mapids[1] != 0 && subids[1] != 0 && !pve_map_config.Instance.get_map(mapids[1]).get_check_point(subids[1]).islock) {
						pve_map.isBackformGame = true;
						Core.EventSystem.RaiseWindowVisible (UISTATE.PVE_MAP, true);
						Core.EventSystem.RaiseGainPveFall (mapids [1], subids [1]);
						OnClose (gameObject);
						if (mclose != null) {
								mclose ();
						}			
					}
				}

				private void OnPve3 (GameObject obj)
				{
					//依次使用3个跳转
					if (mapids[2] != 0 && subids[2] != 0 && !pve_map_config.Instance.get_map(mapids[2]).get_check_point(subids[2]).islock) {
						pve_map.isBackformGame = true;
						Core.EventSystem.RaiseWindowVisible (UISTATE.PVE_MAP, true);
						Core.EventSystem.RaiseGainPveFall (mapids [2], subids [2]);
						OnClose (gameObject);
						if (mclose != null) {
								mclose ();
						}
					}
				}

				private void OnShop (GameObject obj)
				{
			// With a shop object, the item's source text is read as a mall id. Without one, or
			// when parsing fails, it shows the network loading indicator and sends the rush shop
			// request instead.
			if (shopShowObj != null) {
				ItemFallAddressDetail detail = ItemFallAddress.Instance.getItemFallAddress (curidx);
				int mallid=-1;
				// Text such as 12 opens mall 12, while non-numeric text falls back to -1 and takes
				// the request branch.
				if(!int.TryParse(detail.fall_desc,out mallid))
					mallid=-1;
				if(mallid!=-1){
				KartMallConfig.MALL_TYPE mType = (KartMallConfig.MALL_TYPE)KartMallConfig.Instance.GetMallById(mallid).GetMall_type();
					shopShowObj.GetComponent<ShopBuyComfirm>().SetCurIdx(mallid, mType);
				shopShowObj.SetActive(true);
				OnClose (gameObject);
				}else{
					    
						Logic_Manager.Instance.showNetLoading (true);
						KartPacketRequest.RushShopSaleItem ();
						OnClose (gameObject);

				}
			}
			else
			{
				Logic_Manager.Instance.showNetLoading (true);
				KartPacketRequest.RushShopSaleItem ();
				OnClose (gameObject);
			}
				}

				private void OnTreasure (GameObject obj)
				{
						// Wired to the close button: it resets the lotto flags, requests lotto
						// info and hides the popup directly. Because it skips OnClose, the garage
						// tutor call does not run, and the parent callback is not called.
						KartLottoConfig.Instance.bRefresh = false;
						KartLottoConfig.Instance.StartGet = false;
						KartPacketRequest.RushGetLottoInfo ();
						Core.EventSystem.RaiseNeedTreasureCloseMask (false);
						gameObject.SetActive (false);
				}

				private void SetSystemRank (KART_RANK rank, ref UISprite sprite)
				{
							// Picks the frame sprite for the rank, with NONE using hui; any other
							// rank value leaves the sprite unchanged.
							switch (rank) {
							case KART_RANK.NONE:
									sprite.spriteName = "hui";
									break;
							case KART_RANK.C:
									sprite.spriteName = "C";
									break;
							case KART_RANK.B:
									sprite.spriteName = "B";
									break;
							case KART_RANK.A:
									sprite.spriteName = "A";
									break;
							case KART_RANK.S:
									sprite.spriteName = "S";
									break;
							}
				}

				void Start ()
				{
					
						// Start runs once per component, so each handler is attached only once
						// even if Init is called many times.
						UIEventListener.Get (close).onClick += OnTreasure;
						UIEventListener.Get (topClose).onClick += OnClose;

						UIEventListener.Get (pveBtn1).onClick += OnPve1;

						UIEventListener.Get (pveBtn2).onClick += OnPve2;

						UIEventListener.Get (pveBtn3).onClick += OnPve3;

						UIEventListener.Get (pveBtn4).onClick += OnShop;
			
				}

				void Update ()
				{

				}

		/// <summary>
		/// Callback with no arguments that Init receives and stores in mclose, and that is called
		/// after a successful PVE jump.
		/// </summary>
		public delegate void closeParent();
}
