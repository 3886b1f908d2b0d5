/// <summary>
/// What an alert state marks as new; each type keeps its states under its own PlayerPrefs key.
/// </summary>
public enum AlertStateType
{
    KART,
    CHARACTER,
    TRACK,
    BUNDLE,
    ITEM,
}
