/*
 * Reads one in-room chat message from a DataStreamReader. The order is icon and sender id as ints,
 * then the user index and sender name as 16-bit-prefixed strings, then the sender's experience,
 * the message string and a timestamp. After reading it raises the in-room chat event and logs the
 * message text. It writes no payload, and ToString prints each field tab-separated.
 */
using SelriRex;
using System.Text;

public class ReciveMessageInRoomPacket : RushPacket
{
    public int icon;
    public int senderId;
    public string useridx;
    public string senderName;
    public int senderExp;
    public string message;
    public long timestamp;

    public ReciveMessageInRoomPacket()
    {
    }

    public override void ReadFrom(DataStreamReader reader)
    {
        // These reads follow wire order, so reordering any of them shifts every later field.
        this.icon = reader.ReadInt32();
        this.senderId = reader.ReadInt32();
        this.useridx = reader.ReadString16();
        this.senderName = reader.ReadString16();
        this.senderExp = reader.ReadInt32();
        this.message = reader.ReadString16();
        this.timestamp = reader.ReadInt64();
        // The event receives the packet only after every field has been set.
        Core.EventSystem.RaiseOnReciveChatMassageInRoom(this);
        Log.Logger.Error("{0}", new object[] { this.message });
    }

    public override void WriteTo(DataStreamWriter writer)
    {
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("<ReciveMessageInRoomPacket>");
        builder.Append("icon=");
        builder.Append(this.icon + "\t");
        builder.Append("senderId=");
        builder.Append(this.senderId + "\t");
        builder.Append("useridx=");
        builder.Append(this.useridx + "\t");
        builder.Append("senderName=");
        builder.Append(this.senderName + "\t");
        builder.Append("senderExp=");
        builder.Append(this.senderExp + "\t");
        builder.Append("message=");
        builder.Append(this.message + "\t");
        builder.Append("timestamp=");
        builder.Append(this.timestamp + "\t");
        builder.Append("</>");
        return builder.ToString();
    }
}
