/// <summary>
/// Where a UIMobile panel is anchored on the screen.
/// </summary>
public enum DIRECTION
{
	CENTER = 0,
	TOP,
	LEFTTOP,
	LEFT,
	RIGHT
};
