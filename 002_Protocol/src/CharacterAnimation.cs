/// <summary>
/// Animations of the driver; one byte on the wire (RushCharacterAnimationPacket).
/// </summary>
public enum CharacterAnimation
{
    IDLE,
    WIN_GAME,
}
