/// <summary>
/// Star level of a kart (iItemStarLevel); each star raises its level cap.
/// </summary>
public enum StarLevel
{
	One = 1,
	Two,
	Three
};
