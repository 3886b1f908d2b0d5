/*
 * Carries a character animation for one kart, encoded as three bytes: kart index, animation and
 * wrap mode. The BinaryReader/Writer and DataStreamReader/Writer overloads use the same layout,
 * and none calls the base implementation, so no base header is read or written. Handle passes a
 * received packet to KartNetEvent.RecieveCharacterAnimation.
 */
using System.Text;
using System.IO;
using SelriRex;

public class RushCharacterAnimationPacket : RushPacket
{
    public int kartIndex;
    public CharacterAnimation characterAnim;
    public UnityEngine.WrapMode characterMode;

    public RushCharacterAnimationPacket() { }
    public RushCharacterAnimationPacket(int kartIndex, CharacterAnimation characterAnim, UnityEngine.WrapMode characterMode)
    {
        this.kartIndex = kartIndex;
        this.characterAnim = characterAnim;
        this.characterMode = characterMode;
    }

    public override void Handle()
    {
        KartNetEvent.RecieveCharacterAnimation(this);
    }

    public override void ReadFrom(System.IO.BinaryReader reader)
    {
        kartIndex = reader.ReadByte();
        // The enum values are cast from single bytes, so CharacterAnimation and WrapMode values
        // must lie in 0 through 255 to round-trip.
        characterAnim = (CharacterAnimation)reader.ReadByte();
        characterMode = (UnityEngine.WrapMode)reader.ReadByte();
    }

    public override void WriteTo(System.IO.BinaryWriter writer)
    {
        // In the default unchecked context, the cast keeps only the low 8 bits, so a kartIndex of
        // 300 is sent as 44.
        writer.Write((byte)kartIndex);
        writer.Write((byte)characterAnim);
        writer.Write((byte)characterMode);
    }

    public override void ReadFrom(DataStreamReader reader)
    {
        kartIndex = reader.ReadByte();
        characterAnim = (CharacterAnimation)reader.ReadByte();
        characterMode = (UnityEngine.WrapMode)reader.ReadByte();
    }

    public override void WriteTo(DataStreamWriter writer)
    {
        writer.Write((byte)kartIndex);
        writer.Write((byte)characterAnim);
        writer.Write((byte)characterMode);
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("<RushCharacterAnimationPacket>\n");
        builder.Append("kartIndex=");
        builder.Append(kartIndex + "\t");
        builder.Append("characterAnim=");
        builder.Append(characterAnim + "\t");
        builder.Append("characterMode=");
        builder.Append(characterMode + "\t");
        builder.Append("</>");
        return builder.ToString();
    }
}
