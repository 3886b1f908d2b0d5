/*
 * Numbers skills in bands. The small values run from 2 to 7, ANTI_ members start at 101 and MULTI_
 * members start at 151.
 */
using Invar;
using SelriRex;

public enum SkillType
{
	PERCENT_ADD_GOLD = 6,
	PERCENT_ADD_EXP,

    ADD_GUARD_TIME = 2,

    IGNORE_COLLIDE = 3,

	MULTI_BOOSTER_TIME = 4,

	ANTI_BANANA = 101,
	ANTI_ROCKET,
	ANTI_WATER_BOMB,
	ANTI_WATER_FLY,
	ANTI_WATER_MISSILE,

	MULTI_BANANA = 151,
	MULTI_TRACE_ROCKET,
	MULTI_WATER_BOMB,
	MULTI_WATER_FLY,
	MULTI_WATER_MISSILE,
}
