/*
 * Parses a batch of chat messages from the server and raises the chat-received event with the
 * whole packet. Both ReadFrom overloads read a count and then, for each message, three ints, a
 * length-prefixed UTF-8 sender name, an int, a length-prefixed UTF-8 message and an int64
 * timestamp. The DataStreamReader form also passes each message text through CheckWords before
 * storing it. Neither write method puts any bytes on the wire.
 */
using SelriRex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ForbiddenKey;

public class ReciveChatMessagePacket : RushPacket
{
    public List<ChatMessage> chatMessageList;

    public ReciveChatMessagePacket()
    {
    }

    public override void ReadFrom(BinaryReader reader)
    {
        // A fresh list on each read means messages from an earlier packet do not carry over.
        this.chatMessageList = new List<ChatMessage>();
        // A count of zero or less skips the loop, and the empty list is still raised as an event.
        int num = reader.ReadInt32();
        for (int i = 0; i < num; i++)
        {
            ChatMessage item = new ChatMessage();
            item.chat = reader.ReadInt32();
            item.icon = reader.ReadInt32();
            item.senderId = reader.ReadInt32();
            // Each string's prefix is its byte count rather than its character count, so multibyte
            // UTF-8 names are read whole.
            int count = reader.ReadInt32();
            item.senderName = Encoding.UTF8.GetString(reader.ReadBytes(count));
            item.senderExp = reader.ReadInt32();
            count = reader.ReadInt32();
            item.message = Encoding.UTF8.GetString(reader.ReadBytes(count));
            item.timestamp = reader.ReadInt64();
            this.chatMessageList.Add(item);
        }
        Core.EventSystem.RaiseOnReciveChatMassage(this);
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override void ReadFrom(DataStreamReader reader)
    {
        this.chatMessageList = new List<ChatMessage>();
        int num = reader.ReadInt32();
        for (int i = 0; i < num; i++)
        {
            ChatMessage item = new ChatMessage();
            item.chat = reader.ReadInt32();
            item.icon = reader.ReadInt32();
            item.senderId = reader.ReadInt32();
            int count = reader.ReadInt32();
            item.senderName = Encoding.UTF8.GetString(reader.ReadBytes(count));
            item.senderExp = reader.ReadInt32();
            count = reader.ReadInt32();
            // The raw text stays in this local only; the stored message is the result returned by
            // CheckWords.
            string orginWords = Encoding.UTF8.GetString(reader.ReadBytes(count));
            // The time CheckWords takes is measured here and logged, with the checked message
            // appended, only when it exceeds one millisecond.
            DateTime now = DateTime.Now;
            item.message = CheckWords.instance.Check(orginWords);
            double num4 = (DateTime.Now - now).TotalMilliseconds;
            if (num4 > 1.0)
            {
                Log.Logger.Info("{0}", new object[] { "转换用了" + num4 + "毫秒" + item.message });
            }
            item.timestamp = reader.ReadInt64();
            this.chatMessageList.Add(item);
        }
        // The event fires only after all messages are read, so handlers see the complete list.
        Core.EventSystem.RaiseOnReciveChatMassage(this);
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    /// <summary>
    /// Each message's fields are printed inside a "&lt;v1 ... &lt;/&gt;" group. Call this only
    /// after a read has set chatMessageList, because foreach over a null list throws.
    /// </summary>
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("{ ");
        builder.Append("<chatMessageList>");
        foreach (ChatMessage message in this.chatMessageList)
        {
            builder.Append("<v1 ");
            builder.Append("chat=");
            builder.Append(message.chat + " ");
            builder.Append("icon=");
            builder.Append(message.icon + " ");
            builder.Append("senderId=");
            builder.Append(message.senderId + " ");
            builder.Append("senderName=");
            builder.Append(message.senderName + " ");
            builder.Append("senderExp=");
            builder.Append(message.senderExp + " ");
            builder.Append("message=");
            builder.Append(message.message + " ");
            builder.Append("timestamp=");
            builder.Append(message.timestamp + " ");
            builder.Append("</>");
        }
        builder.Append(" </>");
        builder.Append(" }");
        return builder.ToString();
    }

    /// <summary>
    /// Sending writes no payload, only a log entry.
    /// </summary>
    public override void WriteTo(BinaryWriter writer)
    {
        WriteLogToFile.Instance.SendMessage(this);
    }

    public override void WriteTo(DataStreamWriter writer)
    {
    }

    public struct ChatMessage
    {
        public int chat;
        public int icon;
        public int senderId;
        public string senderName;
        public int senderExp;
        public string message;
        public long timestamp;
    }
}
