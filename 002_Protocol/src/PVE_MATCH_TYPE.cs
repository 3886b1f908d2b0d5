/// <summary>
/// match_type of a PVE check point; TEAM (2) is raced in teams, with a partner (LevelTrace, pve_result_player).
/// </summary>
public enum PVE_MATCH_TYPE
{
	TEAM = 2
};
