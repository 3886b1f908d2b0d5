/// <summary>
/// Keys of the game's tuning values (GameParamManager), as the config sends them: level caps by
/// star, the oil a race mode costs, the member card prices, compound and strengthen prices by
/// rank, and two switches (show the coupon code entry, store review mode).
/// </summary>
public enum CONFIG_PARAM
{
	ONE_STAR_LEVEL_LIMIT = 1,
	TWO_STAR_LEVEL_LIMIT,
	THREE_STAR_LEVEL_LIMIT,
	SOLO_ITEM_RACE_POWER,
	TEAM_ITEM_RACE_POWER,
	SPEED_RACE_POWER,
	RP_RACE_POWER,
	FRIEND_RACE_POWER,
	FRIEND_BATTLE_POWER,
	MONTHLY_MEMBER,
	LIFELONG_MEMBER,
	COMPOUND_BASE_NUMBER,
	COMPOUND_C_PARAM,
	COMPOUND_B_PARAM,
	COMPOUND_A_PARAM,
	COMPOUND_S_PARAM,
	STRENGTH_C_PARAM,
	STRENGTH_B_PARAM,
	STRENGTH_A_PARAM,
	STRENGTH_S_PARAM,
	IS_SHOW_CODE,
	IS_AUDITING
};
