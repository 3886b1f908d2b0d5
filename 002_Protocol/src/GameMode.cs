/// <summary>
/// Race rules: with items or speed only.
/// </summary>
public enum GameMode
{
    SPEED_MODE,
    ITEM_MODE,
}
