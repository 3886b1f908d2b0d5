/*
 * Create-team reply holding the team id and the result code.
 */
namespace Pvp{
	//Create返回值
	public class Res_Create_Team_Data{
		public int teamId;
		//错误码, 
		public int result;
		
		public Res_Create_Team_Data(){
			
		}
		
	}
}
