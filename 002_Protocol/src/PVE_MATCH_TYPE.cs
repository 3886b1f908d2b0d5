/// <summary>
/// match_type of a PVE check point; TEAM (1) is raced with partners.
/// </summary>
public enum PVE_MATCH_TYPE
{
	TEAM = 1
};
