/*
 * Packet that makes a kart play a body animation. Handle passes it to
 * KartNetEvent.RecieveKartAnimation. Each value is cast to a byte on write, so kart and source
 * indices above 255 lose their high bits, and reads widen them back to ints in 0–255.
 */
using System;
using System.IO;
using SelriRex;

/// <summary>
/// Both the BinaryReader/Writer and SelriRex stream forms use the same three-byte body: kart index,
/// animation, source index.
/// </summary>
public class RushKartAnimationPacket : RushPacket
{
    public int kartIndex;
    public KartBodyAnimation kartAnim;
    public int srcIndex;

    public RushKartAnimationPacket()
    {
    }

    public RushKartAnimationPacket(int kartIndex, KartBodyAnimation kartAnim,int srcIndex)
	{
        this.kartIndex = kartIndex;
        this.kartAnim = kartAnim;
        this.srcIndex = srcIndex;
	}

    public override void Handle()
    {
        KartNetEvent.RecieveKartAnimation(this);
    }

    /// <summary>
    /// None of the four read or write methods calls the base class, so only these three bytes are
    /// read or written. This differs from the heartbeat packets, which call the base first.
    /// </summary>
    public override void ReadFrom(BinaryReader reader)
    {
        kartIndex = reader.ReadByte();
        // The enum cast does not check the byte, so an unknown value becomes an unnamed
        // KartBodyAnimation instead of failing.
        kartAnim = (KartBodyAnimation)reader.ReadByte();
        srcIndex = reader.ReadByte();

    }

    public override void WriteTo(BinaryWriter writer)
    {
        writer.Write((Byte)kartIndex);
        writer.Write((Byte)kartAnim);
        writer.Write((Byte)srcIndex);
    }
    //====================Selrirex=====================
    public override void ReadFrom(DataStreamReader reader)
    {
        kartIndex = reader.ReadByte();
        kartAnim = (KartBodyAnimation)reader.ReadByte();
        srcIndex = reader.ReadByte();

    }

    public override void WriteTo(DataStreamWriter writer)
    {
        writer.Write((Byte)kartIndex);
        writer.Write((Byte)kartAnim);
        writer.Write((Byte)srcIndex);
    }
}
