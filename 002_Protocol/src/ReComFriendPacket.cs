/*
 * Reads recommended friends as a short count followed by records of an int id, a short-length
 * UTF-8 name and short-length photo bytes, appending each to RecomFriendInfo. Entries use
 * FindFriendPacket.findFriendInfo, and nothing beyond the base fields is sent.
 */
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;

public class ReComFriendPacket : RushPacket
{
    [StructLayout(LayoutKind.Sequential)]
    public struct recomFriendInfo
    {
        public int UserId { get; set; }

        public string UserName { get; set; }

        public byte[] UserPhoto { get; set; }
    }

    public List<FindFriendPacket.findFriendInfo> RecomFriendInfo;
    public ReComFriendPacket()
    {
		RecomFriendInfo = new List<FindFriendPacket.findFriendInfo>();
    }

    public ReComFriendPacket(List<FindFriendPacket.findFriendInfo> friendInfo)
    {
		RecomFriendInfo = new List<FindFriendPacket.findFriendInfo>();
		// The caller's list replaces the one just created, so later reads append into the caller's
		// list.
		RecomFriendInfo = friendInfo;
    }

    public override void ReadFrom(BinaryReader reader)
    {
          // Reads append, so calling ReadFrom twice on one instance accumulates entries.
          int nCount = reader.ReadInt16();
        for (int i = 0; i < nCount; ++i)
        {
            FindFriendPacket.findFriendInfo friendInfo;
			
            friendInfo = new FindFriendPacket.findFriendInfo();
			friendInfo.UserId = reader.ReadInt32();
            short nameCount = reader.ReadInt16();			
            friendInfo.UserName = Encoding.UTF8.GetString(reader.ReadBytes(nameCount));
            short imageCount = reader.ReadInt16();			
            // Photo bytes are stored as received, without decoding.
            friendInfo.UserPhoto = reader.ReadBytes(imageCount);

            RecomFriendInfo.Add(friendInfo);
        }
    }

    public override string ToString()
    {
        return string.Format("<ReComFriendPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
    }
}
