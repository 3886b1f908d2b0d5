/*
 * Rebuilds the chat inboxes from a server message list. The friend and stranger dictionaries in
 * KartOptions are cleared first. Each message is then marked unread and filed under its sender's
 * UserId, in the friend map if the sender appears in FriendsInfo and in the stranger map
 * otherwise. Senders not yet in StrangersInfo are queued in tempIds, and a stranger-info request
 * is sent once the whole list has been processed.
 */
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using System;

public class GetMessagesPacket : RushPacket
{
    public List<MessageInfo> list_message = new List<MessageInfo>();
	public GetMessagesPacket() : base()
    {
    }
    /// <summary>
    /// This list is shared by all packets and is not cleared here, so ids queued by earlier replies
    /// remain; the Contains check keeps each id listed once.
    /// </summary>
    public static List<int> tempIds = new List<int>();
    override public void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        Int16 count = reader.ReadInt16();
        KartOptions.Instance.DicChatInfos.Clear();
        KartOptions.Instance.StrangerChatInfos.Clear();
        for (int i = 0; i < count; i++)
        {
            MessageInfo message_info; ;
            message_info = new MessageInfo();
            message_info.ReadFrom(reader);
            message_info.isRead = false;

            bool isFriend = false;
            // The scan does not stop at the first match; a message counts as a friend's if any
            // entry matches.
            for (int j =0; j<KartOptions.Instance.FriendsInfo.Count; j++)
            {
                GLoginPacket.SFriendsInfo tempFInfo = KartOptions.Instance.FriendsInfo[j];
                if(tempFInfo.UserID == message_info.UserId)
                {
                    isFriend = true;
                }
            }

            if (isFriend)
            {
                // A sender's first message creates its list and later ones are appended, so each
                // list keeps arrival order.
                if (!KartOptions.Instance.DicChatInfos.ContainsKey(message_info.UserId))
                {
                    List<MessageInfo> chatInfos = new List<MessageInfo>();
                    chatInfos.Add(message_info);
                    KartOptions.Instance.DicChatInfos.Add(message_info.UserId, chatInfos);
                }
                else
                {
                    KartOptions.Instance.DicChatInfos[message_info.UserId].Add(message_info);
                }
            }
            else
            {
                if (!KartOptions.Instance.StrangerChatInfos.ContainsKey(message_info.UserId))
                {
                    List<MessageInfo> chatInfos = new List<MessageInfo>();
                    chatInfos.Add(message_info);
                    KartOptions.Instance.StrangerChatInfos.Add(message_info.UserId, chatInfos);
                }
                else
                {
                    KartOptions.Instance.StrangerChatInfos[message_info.UserId].Add(message_info);
                }
                if (!KartOptions.Instance.StrangersInfos.ContainsKey(message_info.UserId) && !GetMessagesPacket.tempIds.Contains(message_info.UserId))
                {
                    GetMessagesPacket.tempIds.Add(message_info.UserId);
                }
            }
        }
        // This request is sent after every reply, even one that queued no new strangers.
        RushNetworkController.RushGetStrangerInfoRequest();
       WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<GetChatMessagePacket>");
    } // public override string ToString()


    override public void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        WriteLogToFile.Instance.SendMessage(this);
    } // override public void WriteTo( BinaryWriter writer )
}
