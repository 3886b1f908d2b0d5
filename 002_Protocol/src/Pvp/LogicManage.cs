/*
 * Holds shared PVP lobby, team and matching state in one lazily created instance, alongside static
 * switches read by UI code. Callers reach the instance through getLogicManage and read or set its
 * public fields directly. netWaitting gates clicks through clickEnable, and dragEnable toggles a
 * scene model found by path. getNicnName builds random names from two cached text resources that
 * DeletGarbage releases.
 */
using System;
using UnityEngine;
namespace Pvp{
	public class LogicManage {
		
		 public const int TypeDes = 1;
		
		public static bool showDebugInfo =false;
		
		public Res_Create_Team_Data res_Create_Team_Data;
		
		private static LogicManage logicManage;
		
		private static GameObject m_ShopModelViewer;
		
		public bool isCreate =false;
		
		public int inviting = -1;
		
		public bool teamMember =false;
		
		public bool countDown = false;
		
		public bool gameRestart = false;
		
		public static bool netWaitting = false;
		
		public RaceType selectType = RaceType.None;
		
		public int needInviteUserid = -1;
		
		public int rejectId = -1;
		
		public bool canReturn = true;
		
		public PvpGameType gameType;
		
		public Res_Quick_Start_Data data;
		
		public GameObject model1;
		
		public GameObject model2;
		
		public bool teamAllReady = false;
		
		/// <summary>
		/// Line arrays cached by getNicnName; null means not loaded yet.
		/// </summary>
		private string[] surname;
		
		private string[] name;
		
		public bool needInvite = false;
		
		public bool noNeedRcetType = false;
		
		public byte rejectType;
		
		public long roomNo = -1;
		
		public long roomKey = -1;
		
		public bool needUpdateBtnState;
		
		public bool teamCBtnState;
		
		public bool teamMBtnState;
		
		public bool needUpdateMatchState;
		
		public bool matchStart;
		
		public bool roomIn;
		
		
		private bool _isRP;
		
		public static bool clickEnable()
		{
			return !netWaitting;
		}
		
		public void DeletGarbage()
		{
			surname = null;
			name = null;
		}
		
		public static void dragEnable(bool enable){
			// A failed Find leaves the cache null, so the lookup is retried on the next call.
			if(null==m_ShopModelViewer){
				m_ShopModelViewer =  GameObject.Find("stall/Dummy001");
			}
			if(m_ShopModelViewer !=null){
				m_ShopModelViewer.GetComponent<ItemModeMove>().enabled = enable;
				m_ShopModelViewer.SetActive(enable);
			
			}
		}
		
		public string getNicnName(){
			if(surname==null){
				char[] sep=new char[]{'\n'};
				// CRLF is turned into LF before splitting, so entries carry no stray '\r'.
				surname= ((TextAsset) Resources.Load("Xml/i18n/zh_CN/surname")).text.Replace("\r\n","\n").Split(sep);
			}
			if(name==null){
				char[] sep=new char[]{'\n'};
				name= ( (TextAsset) Resources.Load("Xml/i18n/zh_CN/name")).text.Replace("\r\n","\n").Split(sep);
			}
			// Integer Range excludes the maximum, so with 200 surnames s falls in 0..199.
			int s =UnityEngine.Random.Range(0,surname.Length);
			int n =UnityEngine.Random.Range(0,name.Length);
			return surname[s] + name[n];
			
		}
		
		public static LogicManage getLogicManage
		{
			get
			{
				if(logicManage==null)
				{
					logicManage=new LogicManage();
				}
				return logicManage;
			}
		}
		
		public void setRP(bool b)
		{
			_isRP=b;
		}
		
		public bool isRP{
			 get{ return _isRP;
			}
		}
		
	}
}
