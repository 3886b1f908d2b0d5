/// <summary>
/// Plain data holder for one PvP player's ids, rank, name, record, kart, character and team.
/// </summary>
public class PVPUser
    {
        public long userIdx;
        public int userRank;
		public string userName;
        public int userRecord;
		public int kartItemIdx;
		public int kartStar;
		public int charItemIdx;
		public int team;
		public string userSN;
    }
