/*
 * Carries a racer's kart state over the network in a fixed binary layout. Each transport has its
 * own ReadFrom and WriteTo pair: one over .NET BinaryReader and BinaryWriter, one over the
 * SelriRex streams. Both pairs hold the same fields in the same order, so a change to one method
 * has to be made in all four, or the receiver will misread every later field.
 */
using System.IO;
using UnityEngine;
using SelriRex;

/// <summary>
/// One racer's kart state, sent through the relay several times a second (payload 2). Wire: slot
/// byte, tick float (the sender's race time), position, velocity (3 floats each), rotation (4),
/// angular velocity (3), latest and last correct gate (int16 each), lap byte, lap time float,
/// sideways offset float; ReadFrom reads in that order.
/// </summary>
public class RushGameKartPacket : RushPacket
{
    /// <summary>
    /// slot_ and lap are ints here but travel as one byte each, and the two plane fields travel as
    /// 16 bits. With the default unchecked cast, a slot of 256 is written as 0.
    /// </summary>
    public int slot_;
    public float tick_;
    public Vector3 position_;
    public Vector3 velocity_;
    /// <summary>
    /// Starts as identity, so a packet written before any rotation is set still sends a valid
    /// rotation rather than all zeros.
    /// </summary>
    public Quaternion rotation_ = Quaternion.identity;
    public Vector3 angularVelocity_;
    public int lastplane_;
    public int lastCorrectDirectionplane_;
    public int lap;
    public float time;
    public float nextDistance_;

    public RushGameKartPacket()
    {
    }

    /// <summary>
    /// None of the four overloads calls the base method, unlike TrackRankingPacket and
    /// TreasureSavePacket, so the payload starts directly with the slot byte. With BinaryReader the
    /// layout is 70 bytes: 1 + 4 + 12 + 12 + 16 + 12 + 2 + 2 + 1 + 4 + 4.
    /// </summary>
    public override void ReadFrom(BinaryReader reader)
    {
        slot_ = reader.ReadByte();
        tick_ = reader.ReadSingle();
        position_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        velocity_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        rotation_ = new Quaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        angularVelocity_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        lastplane_ = reader.ReadInt16();
        lastCorrectDirectionplane_ = reader.ReadInt16();
        lap = reader.ReadByte();
        time = reader.ReadSingle();
        nextDistance_ = reader.ReadSingle();
    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((byte)slot_);
        writer.Write(tick_);
        writer.Write(position_.x); writer.Write(position_.y); writer.Write(position_.z);
        writer.Write(velocity_.x); writer.Write(velocity_.y); writer.Write(velocity_.z);
        writer.Write(rotation_.x); writer.Write(rotation_.y); writer.Write(rotation_.z); writer.Write(rotation_.w);
        writer.Write(angularVelocity_.x); writer.Write(angularVelocity_.y); writer.Write(angularVelocity_.z);
        writer.Write((short)lastplane_);
        writer.Write((short)lastCorrectDirectionplane_);
        writer.Write((byte)lap);
        writer.Write(time);
        writer.Write(nextDistance_);
    }

    public override void ReadFrom(DataStreamReader reader)
    {
        slot_ = reader.ReadByte();
        tick_ = reader.ReadSingle();
        position_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        velocity_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        rotation_ = new Quaternion(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        angularVelocity_ = new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        lastplane_ = reader.ReadInt16();
        lastCorrectDirectionplane_ = reader.ReadInt16();
        lap = reader.ReadByte();
        time = reader.ReadSingle();
        nextDistance_ = reader.ReadSingle();
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        writer.Write((byte)slot_);
        writer.Write(tick_);
        writer.Write(position_.x); writer.Write(position_.y); writer.Write(position_.z);
        writer.Write(velocity_.x); writer.Write(velocity_.y); writer.Write(velocity_.z);
        writer.Write(rotation_.x); writer.Write(rotation_.y); writer.Write(rotation_.z); writer.Write(rotation_.w);
        writer.Write(angularVelocity_.x); writer.Write(angularVelocity_.y); writer.Write(angularVelocity_.z);
        writer.Write((short)lastplane_);
        writer.Write((short)lastCorrectDirectionplane_);
        writer.Write((byte)lap);
        writer.Write(time);
        writer.Write(nextDistance_);
    }

    public override string ToString()
    {
        // Logs only slot, tick, position, latest plane and lap; velocity, rotation and the timings
        // are left out.
        return string.Format("<RushGameKartPacket> slot={0}, tick={1}, pos={2}, plane={3}, lap={4}", slot_, tick_, position_, lastplane_, lap);
    }
}
