/*
 * Decodes one incoming direct message and files it into the shared KartOptions chat stores.
 * ReadFrom reads the base part and then a MessageInfo, marks it unread, and checks whether the
 * sender appears in FriendsInfo. A friend's message goes to DicChatInfos and any other message
 * goes to StrangerChatInfos, both keyed by sender id. For a non-friend it may also queue the
 * sender id in GetMessagesPacket.tempIds, and it always requests stranger info. WriteTo writes
 * only the base part.
 */
using System;
using System.Collections.Generic;
using System.IO;
public class ReceiveMessagePacket : RushPacket
{
    public MessageInfo messagesinfo;

    public ReceiveMessagePacket()
    {
        this.messagesinfo = default(MessageInfo);
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        MessageInfo item = new MessageInfo();
        item.ReadFrom(reader);
        item.isRead = false;
        // flag becomes true if any FriendsInfo entry has the sender's UserID. The loop does not
        // stop at the first match, but extra matches do not change the result.
        bool flag = false;
        for (int i = 0; i < KartOptions.Instance.FriendsInfo.Count; i++)
        {
            GLoginPacket.SFriendsInfo info2 = KartOptions.Instance.FriendsInfo[i];
            if (info2.UserID == item.UserId)
            {
                flag = true;
            }
        }
        if (flag)
        {
            // The first message from a sender creates that sender's list, and later ones are
            // appended. Each list keeps messages in the order their packets were read.
            if (!KartOptions.Instance.DicChatInfos.ContainsKey(item.UserId))
            {
                List<MessageInfo> list = new List<MessageInfo> {
                    item
                };
                List<MessageInfo> list2 = list;
                KartOptions.Instance.DicChatInfos.Add(item.UserId, list2);
            }
            else
            {
                KartOptions.Instance.DicChatInfos[item.UserId].Add(item);
            }
        }
        else
        {
            if (!KartOptions.Instance.StrangerChatInfos.ContainsKey(item.UserId))
            {
                List<MessageInfo> list3 = new List<MessageInfo> {
                    item
                };
                List<MessageInfo> list4 = list3;
                KartOptions.Instance.StrangerChatInfos.Add(item.UserId, list4);
            }
            else
            {
                KartOptions.Instance.StrangerChatInfos[item.UserId].Add(item);
            }
            // An id is queued only if no stranger info is cached for it and tempIds does not
            // already hold it, so this path adds each id at most once.
            if (!KartOptions.Instance.StrangersInfos.ContainsKey(item.UserId) && !GetMessagesPacket.tempIds.Contains(item.UserId))
            {
                GetMessagesPacket.tempIds.Add(item.UserId);
            }
            // The request is issued for every stranger message, even when the sender's id was
            // already cached or queued.
            RushNetworkController.RushGetStrangerInfoRequest();
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<GetChatMessagePacket>", new object[0]);
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        WriteLogToFile.Instance.SendMessage(this);
    }
}
