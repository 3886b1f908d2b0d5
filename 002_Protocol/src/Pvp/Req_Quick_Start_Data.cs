/*
 * Quick-start request data: one constructor sets only reqMatching, and the other sets only userId
 * and type, leaving the remaining fields at their defaults.
 */
namespace Pvp{
	public class Req_Quick_Start_Data{
		public bool reqMatching;
		public string userId;
		public RaceType type;
		
		public Req_Quick_Start_Data(bool reqMatching){
			this.reqMatching = reqMatching;
		}
		
		public Req_Quick_Start_Data(string userId, RaceType type){
			this.userId = userId;
			this.type = type;
		}
	}
}
