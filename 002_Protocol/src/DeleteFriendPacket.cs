/*
 * Asks the server to remove a friend by user id; the reply carries a status code and the affected
 * user id.
 */
using System.IO;

public class DeleteFriendPacket : RushPacket
{
    public int userId;
    public int isSuccess;

    public DeleteFriendPacket()
    {

    }
    public DeleteFriendPacket(int _userId) //发送到服务器上请求删除好友
    {
        userId = _userId;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        // The reply order is status first, then user id, and the server's id replaces the one that
        // was sent.
        isSuccess = reader.ReadInt32();
        userId = reader.ReadInt32();
    }

    public override string ToString()
    {
        return string.Format("<DeleteFriendPacket>");
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write(userId);
    }
}
