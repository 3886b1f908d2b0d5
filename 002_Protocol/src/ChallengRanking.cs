/*
 * Searches for players by name, whatever the ranking-style class name suggests. The request sends
 * FindName as an Int16 length followed by UTF-8 bytes. The reply lists each match with its ID,
 * name and photo bytes, and both directions are logged through WriteLogToFile.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using SelriRex;

public class ChallengRanking : RushPacket
{
    public string FindName;                              // 你搜索的目标Name
    public List<findFriendInfo> FindFriendInfo;          // 搜索Name(可能多个) 对应的用户信息：得id去找朋友，获得头像等

    [StructLayout(LayoutKind.Sequential)]
    public struct findFriendInfo
    {
        public int UserId { get; set; }

        public string UserName { get; set; }

        public byte[] UserPhoto { get; set; }
    }

    public ChallengRanking()
    {
        FindFriendInfo = new List<findFriendInfo>();
    }

    public ChallengRanking(string _findName)
    {
        FindFriendInfo = new List<findFriendInfo>();

        FindName = _findName;
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);

        //返回游戏中找的朋友相关信息：
        Int16 FriendCount = reader.ReadInt16();                   // 朋友的数量

        // A count of zero or less skips the loop; each entry is an Int32 ID, an Int16-prefixed
        // UTF-8 name and Int16-prefixed photo bytes.
        for (int i = 0; i < FriendCount; i++)                     // 遍历朋友数量
        {
            findFriendInfo newFriendInfo = new findFriendInfo();

            newFriendInfo.UserId = reader.ReadInt32();

            Int16 UserNamelen = reader.ReadInt16();
            newFriendInfo.UserName = Encoding.UTF8.GetString(reader.ReadBytes(UserNamelen));

            Int16 UserPhotoLen = reader.ReadInt16();
            newFriendInfo.UserPhoto = reader.ReadBytes(UserPhotoLen);

            // Entries are appended, so reading twice into one instance keeps the earlier results.
            FindFriendInfo.Add(newFriendInfo);
        }

		WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<FindFriendPacket>");
    }
    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);

        // FindName must be set first: the parameterless constructor leaves it null, and
        // Encoding.GetBytes throws on null.
        byte[] name = Encoding.UTF8.GetBytes(FindName);
        writer.Write((Int16)name.Length);
        writer.Write(name, 0, name.Length);

		WriteLogToFile.Instance.SendMessage(this);
    }
}
