/*
 * Wraps one PVP event packet inside a RushPacket, so several event kinds travel under a single
 * outer packet. On the wire the outer packet's base fields come first, then a zero byte, then a
 * one-byte stamp, then the inner packet's own fields. The stamp is the inner type's index in
 * EventTypes_. Two static dictionaries, built lazily on first lookup, map between stamps and
 * types. BinaryWriter/BinaryReader and DataStreamWriter/DataStreamReader paths write and read the
 * same layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Log;
using SelriRex;
using Pvp;

public class RushPVPEventPacket : RushPacket
{
    public RushPacket packet_;

    private static Dictionary<int, Type> stampToTypeMap_;

    private static Dictionary<Type, int> typeToStampMap_;

    /// <summary>
    /// Index here is the wire stamp: RushDriftPacket at index 4 is sent as byte 4. Reordering or
    /// inserting entries changes the numbers; appending keeps existing ones.
    /// </summary>
    private static Type[] EventTypes_ = new Type[]
    {
        typeof (RushMonkeyFallenPacket),
        typeof (RushTeamBonusEngagePacket),
        typeof (RushTeamBonusDeployPacket),
        typeof (RushTeamWorkSuccessPacket),
        typeof (RushDriftPacket),
        typeof (RushCharacterAnimationPacket),
        typeof (RushKartAnimationPacket),
        typeof (RushTeleportPacket),
        typeof (RushExpressionPacket)
    };

    public RushPVPEventPacket()
    {
    }

    public RushPVPEventPacket(RushPacket packet)
    {
        packet_ = packet;
    }

    private static void Initialize()
    {
        stampToTypeMap_ = new Dictionary<int, Type>();
        typeToStampMap_ = new Dictionary<Type, int>();
        for (var i = 0; i < EventTypes_.Length; i++)
        {
            stampToTypeMap_.Add(i, EventTypes_[i]);
            typeToStampMap_.Add(EventTypes_[i], i);
        }
    }

    public override void ReadFrom(BinaryReader reader)
    {
        base.ReadFrom(reader);
        // Skips the zero byte written by WriteTo.
        reader.ReadByte();
        var b = reader.ReadByte();
        Logger.Info("{0}", new object[] { "PVPEVTTYPE=======================================" + b });
        // The type needs a public parameterless constructor for Activator; a stamp of 9 or more
        // has no entry and the dictionary lookup throws.
        packet_ = (RushPacket) Activator.CreateInstance(StampToType(b));
        packet_.ReadFrom(reader);
        Logger.Info("{0}", new object[] { "RECEIVE PVP EVENT " + packet_.GetType() });
    }

    private static Type StampToType(int stamp)
    {
        if (stampToTypeMap_ == null)
        {
            Initialize();
        }

        return stampToTypeMap_[stamp];
    }

    public override string ToString()
    {
        return $"<RushPVPEventPacket>  param_={packet_}";
    }

    private static int TypeToStamp(Type type)
    {
        if (typeToStampMap_ == null)
        {
            Initialize();
        }

        if (typeToStampMap_.ContainsKey(type))
        {
            return typeToStampMap_[type];
        }

        // Unlisted types get stamp 0, the same as RushMonkeyFallenPacket, so they are read back as
        // that type.
        return 0;
    }

    public override void WriteTo(BinaryWriter writer)
    {
        base.WriteTo(writer);
        writer.Write((byte) 0);
        writer.Write((byte) TypeToStamp(packet_.GetType()));
        packet_.WriteTo(writer);
        Logger.Info("{0}", new object[] { "SEND PVP EVENT " + packet_.GetType() });
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        base.WriteTo(writer);
        writer.Write((byte) 0);
        writer.Write((byte) TypeToStamp(packet_.GetType()));
        packet_.WriteTo(writer);
        Logger.Info("{0}", new object[]
        {
            "TYPE: " + TypeToStamp(packet_.GetType()) + " SEND PVP EVENT " + packet_.ToString()
        });
    }

    public override void ReadFrom(DataStreamReader reader)
    {
        base.ReadFrom(reader);
        reader.ReadByte();
        var b = reader.ReadByte();
        Logger.Info("{0}", new object[] { "PVPEVTTYPE=======================================" + b });
        packet_ = (RushPacket) Activator.CreateInstance(StampToType(b));
        packet_.ReadFrom(reader);
        Logger.Info("{0}", new object[] { "RECEIVE PVP EVENT " + packet_.GetType() });
    }
}
