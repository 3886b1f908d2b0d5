/*
 * Declares enums for skill triggers, skill types, how a skill value is added, and track themes.
 */
using UnityEngine;
using Invar;
using SelriRex;

public enum SKILL_TRIGGER
{
    /// <summary>
    /// Every value is set explicitly but listed out of numeric order: BEOVERTAKE is 1 and TIME is
    /// 7.
    /// </summary>
    BEHIT_BY_ROCKET = 3,
    BEHIT_BY_T_ROCKET = 2,
    BEOVERTAKE = 1,
    CANTMOVE = 6,
    ONRUSH_BY_ROCKET = 4,
    ONRUSH_BY_T_ROCKET = 5,
    TIME = 7,
}

public enum SKILL_TYPE
{
    ADDEFFECT = 8,
    ADDRESULT = 6,
    ADDTIME = 5,
    DEFENCE = 1,
    ENHANCE_BOOSTZONE = 7,
    ENHANCE_STARTBOOST = 9,
    GAINITEM = 3,
    MULTIPLE = 2,
    MUST_GOAL = 11,
    PRIVATE_TELEPORT = 13,
    ROAD_BUFF = 10,
    SAVEOIL = 12,
    SUPER_SHIELD = 14,
    USEITEM = 4,
}

public enum SKILL_ADD_FUN { NONE, VALUE, PRECENT }

public enum TRACK_THEME
{
    NONE,
    ICE,
    DESERT,
    FOREST,
    CHINA,
    DEATH,
    TOWN,
	/// <summary>
	/// OTHER takes 7, one past TOWN.
	/// </summary>
	OTHER,
};
