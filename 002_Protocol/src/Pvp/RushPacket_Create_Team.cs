/*
 * Serializes a create-team request and decodes its reply. WriteTo sends type as one byte, then
 * userId as a BinaryWriter length-prefixed string. ReadFrom expects result and then teamId as
 * Int32s, and raises the reply event before logging it.
 */
using SelriRex;

namespace Pvp{
	/**
	 * CreateTeam
	 */
	public class RushPacket_Create_Team : RushPacket{
		
		
		private string userId;
		
		private RaceType type;
		
		public RushPacket_Create_Team(string _userId, RaceType type){
			this.userId = _userId;
			this.type = type;
		}
		
		public override void ReadFrom(System.IO.BinaryReader reader)
		{
			base.ReadFrom (reader);
			int result  = reader.ReadInt32() ;
			int teamId = reader.ReadInt32 ();
			Res_Create_Team_Data data = new Res_Create_Team_Data(){result = result,teamId=teamId};
			//返回
			Core.EventSystem.RaiseResCreateTeam(data);
			WriteLogToFile.Instance.ReceiveMessage(this);
		}
		
		public override void WriteTo(System.IO.BinaryWriter writer)
		{
			base.WriteTo (writer);
			writer.Write ((byte)type);
			writer.Write(userId);
			WriteLogToFile.Instance.SendMessage(this);
		}
		

	}
}
