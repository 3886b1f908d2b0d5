/*
 * Quick-start reply with team id, result code, mode and track, then many public lists, plus arrays
 * of short lists for item types and indexes. No constructor allocates them, so each stays null
 * until a caller assigns it.
 */
using System.Collections.Generic;
namespace Pvp{
	//快速返回值
	public class Res_Quick_Start_Data{
		public bool needParse;
		public int teamId;
		//错误码, 
		public int result;
		public byte GameMode;
		public short Track;
		public short UserCount;
		public List<string> userID;
		public List<string> Name;
		public List<int> Character;
		public List<byte> Ready;

		public List<int> RushPoint;
		public List<int> Lucci;
		public List<int> StreakCount;
		
		public List<int> Kart;
		public List<int> Kart_engine;
		public List<int> Kart_tire;
		public List<byte> Slot;
		
		public List<short> UserItemCnt;
		public List<short>[] UserItemType;
		public List<short>[] UserItemIndex;
		
	}
}
