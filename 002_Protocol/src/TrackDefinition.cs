/// <summary>
/// Holds one track's settings, including the match type the track is meant for.
/// </summary>
public class TrackDefinition
{
	public int Id;
	public string Asset;
	public int Maxlap;
	public string Medaltime;
	public string MapName;
	public TRACK_THEME mapTheme;
	public string cubeConfigName;

	public MATCH_TYPE matchType;
	public bool TypeCompare(MATCH_TYPE type)
	{
		// A track with ALL suits every requested type except SPEED, so ALL with SPEED gives false,
		// while SPEED with SPEED gives true through the next branch.
		if (matchType == MATCH_TYPE.ALL && type != MATCH_TYPE.SPEED)
		{
			return true;
		}
		else if (type == matchType)
		{
			return true;
		}
		return false;
	}
}
