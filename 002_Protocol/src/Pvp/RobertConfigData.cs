/*
 * Robot creation settings: three levels, an active-skill list and a finished flag. The
 * three-argument constructor clears finished; neither constructor creates skillList, so it stays
 * null.
 */
using System.Collections.Generic;
/**
 * Robot 创建数据 
 */
namespace Pvp{
	public class RobertConfigData{
		
		public int lv;
		
		public int control_lv;
		
		public int smart_lv;
		//主动技
		public List<int> skillList;
		//是否选择完毕
		public bool finished;
		
		
		public RobertConfigData(){
			
		}
		
		public RobertConfigData(int lv, int control_lv, int smart_lv){
			this.lv = lv;
			this.control_lv = control_lv;
			this.smart_lv = smart_lv;
			finished = false;
		}
		
	}
}
