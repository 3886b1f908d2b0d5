/// <summary>
/// Who drives the player's kart: the device's input, or a recording run against no opponents.
/// </summary>
public enum DriveOption
{
    DEVICE,
    RECORD_AI,
}
