/*
 * Reads an incoming match invitation: the inviter's name as a short byte count plus UTF-8 bytes,
 * then a long room key and an int invite id. It has no WriteTo override and does not call
 * base.ReadFrom.
 */
using System.Text;
using System.IO;

	public class ReceiveMatchInvitePacket : RushPacket
	{
		public string m_UserName;
		public long m_RoomKey;
		public int invite_Id;
		
		public ReceiveMatchInvitePacket()
		{
		}
		
		public override void ReadFrom(BinaryReader reader)
		{
      
			int size = reader.ReadInt16();
			this.m_UserName = Encoding.UTF8.GetString(reader.ReadBytes(size));
			m_RoomKey = reader.ReadInt64();
			invite_Id = reader.ReadInt32();

            WriteLogToFile.Instance.ReceiveMessage(this);			
		}

        public override string ToString()
        {
            return string.Format("<ReceiveMatchInvitePacket> m_UserName={0}, m_RoomKey={1}, invite_Id={2}",
                new object[] { m_UserName, m_RoomKey, invite_Id });
        }
    }
