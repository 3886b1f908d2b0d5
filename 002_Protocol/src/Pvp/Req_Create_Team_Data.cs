/*
 * Carries the user id and race type for a create-team request.
 */
namespace Pvp{
	public class Req_Create_Team_Data{
		public string userId;
		public RaceType type;
		
		public Req_Create_Team_Data(string userId, RaceType type){
			this.userId = userId;
			this.type = type;
		}
	}
}
