/// <summary>
/// What kind of race is set up in KartManager.parameter_: NO before one is chosen, a single race
/// against AI, recorded-AI and mission races, online multiplayer (also alone in a room), PVE
/// levels, friend challenges and the speed championship. Sent as a byte with the race result.
/// </summary>
public enum GameType
{
	NO = 0,
	SINGLE,
	RECORD_AI,
	MISSION,
	MULTI,
	MULTI_SINGLE,
	PVE,
	CHALLENGE,
	SPEED_CHAMPION
};
