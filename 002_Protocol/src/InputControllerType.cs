/// <summary>
/// How the player steers: buttons on the screen or tilting the device.
/// </summary>
public enum InputControllerType
{
    BUTTON,
    GRAVITY,
}
