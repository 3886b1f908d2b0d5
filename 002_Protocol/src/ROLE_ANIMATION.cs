/*
 * Numbers character animations in declaration order from IDLE at 0, so any code that stores or
 * indexes them by number depends on this order staying fixed.
 */
using UnityEngine;

public enum ROLE_ANIMATION
{
    IDLE,
    TURN_LEFT,
    TUNR_RIGHT,
    TURN_BACK_LEFT,
    TUNN_BACK_RIGHT,
    LOOK_BACK_LEFT,
    LOOK_BACK_RIGHT,
    BESELECT,
    /// <summary>
    /// FIGHT_*_A run from 8 to 11 and FIGHT_*_B from 12 to 15, so each B member equals its A member
    /// plus 4.
    /// </summary>
    FIGHT_CARRY_A,
    FIGHT_KICK_A,
    FIGHT_HAPPY_A,
    FIGHT_WIN_A,
    FIGHT_CARRY_B,
    FIGHT_KICK_B,
    FIGHT_HAPPY_B,
    FIGHT_WIN_B,
    BECK_ON,
    STAND_IDLE1,
    STAND_IDLE2,
    STAND_IDLE3,
    STRENGTHEN,
    DRIFT_LEFT_IN,
    DRIFT_LEFT_HOLD,
    DRIRT_LEFT_OUT,
    /// <summary>
    /// The right-drift members, 24 to 26, are the left-drift members, 21 to 23, plus 3.
    /// </summary>
    DRIFT_RIGHT_IN,
    DRIFT_RIGHT_HOLD,
    DRIFT_RIGHT_OUT,
    IDLE_SHAKE,
    IDLE_LOOKAROUND,
    IDLE_STRETCH,
    IDLE_WAVE,
    IDLE_GYMNASTICS,
    WIN_GAME,
    LOSE_GAME,
    BOSS_DIE,
    RESULT_WIN_CUP,
    RESULT_WIN_OTHER,
    RESULT_LOSE,
    WIN_GAME2,
    WIN_GAME3,
}
