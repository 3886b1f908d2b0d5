/*
 * Carries a variable-length list: the item byte, the source byte, a count byte and then one byte
 * per target. Only the BinaryReader and BinaryWriter forms are defined, and both log the packet.
 */
using UnityEngine;
using System.IO;

public class RushTeamWorkDeployPacket : RushPacket
{


    public GameItem item;
    public int sourceIndex;
    public int[] targetIndexArray;

   

    public RushTeamWorkDeployPacket()
    {
    }

    public RushTeamWorkDeployPacket(GameItem item, int sourceIndex, int[] targetIndexArray)
    {
        this.item = item;
        this.sourceIndex = sourceIndex;
        this.targetIndexArray = targetIndexArray;
    }

    #region 封包

    public override void ReadFrom(BinaryReader reader)
    {
        item = (GameItem)reader.ReadByte();
        sourceIndex = reader.ReadByte();
        // The count byte sizes the array before the targets are read. Example: targets [3, 5]
        // arrive as item, source, 2, 3, 5.
        int length = reader.ReadByte();
        targetIndexArray = new int[length];
        for (int i = 0; i < length; i++)
        {
            targetIndexArray[i] = reader.ReadByte();
        }
        WriteLogToFile.Instance.ReceiveMessage(this);
    }

    public override string ToString()
    {
        return string.Format("<RushTeamWorkDeployPacket>");
    }

    /// <summary>
    /// targetIndexArray must be non-null, and the one-byte count limits it to 255 entries.
    /// </summary>
    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)item);
        writer.Write((byte)sourceIndex);
        writer.Write((byte)targetIndexArray.Length);
        for (int i = 0; i < targetIndexArray.Length;i++ ){
            writer.Write((byte)targetIndexArray[i]);
        }
        Log.Logger.Error("发送RushTeamWorkDeployPacket");
        WriteLogToFile.Instance.SendMessage(this);
    }

    #endregion
}
