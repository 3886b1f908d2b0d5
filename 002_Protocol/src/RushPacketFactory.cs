using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The legacy packets' factory: the shared packet objects of ProtocolContextFactory, plus the wire
/// form of the socket and HTTP paths (little-endian, as RushServer reads it): an int32 length that
/// counts itself, an int32 pack type, then the packet's own BinaryWriter body. The pack type is a
/// fixed hash of the packet class's full name, so the client and the stand-in server, which share
/// these classes, agree on it without a table.
/// </summary>
internal class RushPacketFactory : ProtocolContextFactory
{
    private static RushPacketFactory inst;
    private DeleteOilPacket deleteOilPacket;
    private Dictionary<int, Type> types;

    public static RushPacketFactory Inst
    {
        get
        {
            if (inst == null)
            {
                inst = new RushPacketFactory();
            }
            return inst;
        }
    }

    public DeleteOilPacket getDeleteOilPacket
    {
        get
        {
            if (this.deleteOilPacket == null)
            {
                this.deleteOilPacket = new DeleteOilPacket();
            }
            return this.deleteOilPacket;
        }
    }

    public int GetPackType(RushPacket packet)
    {
        return TypeId(packet.GetType());
    }

    /// <summary>
    /// The pack type of a serialized packet, or -1 while fewer than 8 bytes are there.
    /// </summary>
    public int GetPackType(byte[] data)
    {
        return data.Length < 8 ? -1 : BitConverter.ToInt32(data, 4);
    }

    public byte[] Serialize(RushPacket packet)
    {
        return Frame(packet.GetType(), w => { packet.WriteTo(w); packet.Write(w); });
    }

    /// <summary>
    /// The older Packet base goes out in the same form.
    /// </summary>
    public byte[] Serialize(Packet packet, SendDataMode mode)
    {
        return Frame(packet.GetType(), packet.WriteTo);
    }

    private static byte[] Frame(Type type, Action<BinaryWriter> body)
    {
        using (MemoryStream buf = new MemoryStream())
        using (BinaryWriter writer = new BinaryWriter(buf))
        {
            writer.Write(0);
            writer.Write(TypeId(type));
            body(writer);
            writer.Seek(0, SeekOrigin.Begin);
            writer.Write((int)buf.Length);
            return buf.ToArray();
        }
    }

    /// <summary>
    /// The send mode and broadcast flag choose the socket's way of sending (RushServer), not the
    /// bytes.
    /// </summary>
    public byte[] Serialize(RushPacket packet, RushSendDataMode mode, bool bBroadCast)
    {
        return Serialize(packet);
    }

    public byte[] Serialize(RushPacket packet, RushSendDataMode mode, bool bBroadCast, int seq)
    {
        return Serialize(packet);
    }

    /// <summary>
    /// A new packet of the frame's pack type, read from the frame; null for an unknown type.
    /// httpRequest (1 for an HTTP reply) does not change the form.
    /// </summary>
    public RushPacket Deserialize(byte[] data, int httpRequest)
    {
        Type type;
        if (types == null) types = AllTypes();
        if (!types.TryGetValue(GetPackType(data), out type)) return null;
        RushPacket packet = (RushPacket)Activator.CreateInstance(type);
        using (BinaryReader reader = new BinaryReader(new MemoryStream(data, 8, data.Length - 8)))
        {
            packet.ReadFrom(reader);
            packet.Read(reader);
        }
        return packet;
    }

    public RushPacket DeserializeGame(byte[] data)
    {
        return Deserialize(data, 0);
    }

    /// <summary>
    /// FNV-1a of the full class name, kept positive.
    /// </summary>
    private static int TypeId(Type type)
    {
        uint hash = 2166136261;
        foreach (char c in type.FullName)
        {
            hash = (hash ^ c) * 16777619;
        }
        return (int)(hash & 0x7FFFFFFF);
    }

    private static Dictionary<int, Type> AllTypes()
    {
        Dictionary<int, Type> all = new Dictionary<int, Type>();
        foreach (Type t in typeof(RushPacket).Assembly.GetTypes())
        {
            if (t.IsSubclassOf(typeof(RushPacket)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
            {
                all[TypeId(t)] = t;
            }
        }
        return all;
    }
}
