using System.IO;
using SelriRex;

/// <summary>
/// Parameters of a used race item. They go to the other racers through the relay, so every
/// subclass reads in exactly the order it writes, once for BinaryReader/Writer and once for the
/// SelriRex streams.
/// </summary>
public abstract class ItemParam : LtSerializable, RushSerializable
{
    public abstract void ReadFrom(BinaryReader reader);
    public abstract void WriteTo(BinaryWriter writer);
    public abstract void ReadFrom(DataStreamReader reader);
    public abstract void WriteTo(DataStreamWriter writer);

    /// <summary>
    /// An empty parameter of the class that the item uses, for reading it off the wire; null for
    /// an item that carries none (booster, guard, siren).
    /// </summary>
    public static ItemParam Create(GameItem item)
    {
        switch (item)
        {
            case GameItem.BANANA: return new ItemBananaParam();
            case GameItem.TRI_BANANA: return new ItemTriBananaParam();
            case GameItem.WATER_FLY: return new ItemWaterFlyParam();
            case GameItem.TRI_WATER_FLY: return new ItemTriWaterFlyParam();
            case GameItem.WATER_BOMB:
            case GameItem.POISON_WATER_BOMB: return new ItemWaterBombParam();
            case GameItem.WATER_MISSILE: return new ItemWaterMissileParam();
            case GameItem.ROCKET:
            case GameItem.TRACE_ROCKET:
            case GameItem.GOLDEN_ROCKET:
            case GameItem.UFO:
            case GameItem.GIANT_UFO: return new ItemRocketParam();
            case GameItem.TRI_ROCKET: return new ItemTriRocketParam();
            case GameItem.BOMB: return new ItemBombParam();
            case GameItem.SHIT: return new ItemCloudParam();
            case GameItem.EMP: return new ItemEmpParam();
            case GameItem.DEVIL: return new ItemDevilParam();
            case GameItem.BLACK_ANGEL: return new ItemBlackAngelParam();
            case GameItem.WEIGHT: return new ItemWeightParam();
            case GameItem.TEAMWORK_WEIGHT: return new ItemTeamWorkWeightParam();
            case GameItem.MAGNET: return new ItemMagnetParam();
            case GameItem.OCTOPUS: return new ItemOctoPusParam();
            case GameItem.TELEPORT: return new ItemTeleportParam();
        }
        return null;
    }
}
