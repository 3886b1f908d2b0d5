/*
 * Numbers message kinds from BLACK_BAR at 0. FACEBOOK_MESSAGE is pinned to 20, the value it would
 * take anyway, and later members count on from there.
 */
using UnityEngine;
using Invar;

public enum MonoBehaviourMessageType
{
	BLACK_BAR,
	SHOW_UI,
	CHANGE_CAMERA_CONTROL,
	CHANGE_CHARACTER_ANIMATION,
	GOAL_IN,
	UPDATE_ITEMSLOTS,
	RESET,
	ENTER_USER_SECTION,
	CHANGE_KART_ANIMATION,
	ITEM,
	WARP,
    APPLY_ITEM,
	SHOW_RESULT,
    GET_ITEM,
	GAMESTAGE_COMMAND,
	PAUSE,
    RESUME,
	SIMPLE_MESSAGE,
	CHANGE_SCENE,
	NETWORK_STAT_MESSAGE,


    FACEBOOK_MESSAGE = 20,//FB on event
	
	MPNETWORK_MESSAGE,
	FB_LOGIN_POPUP_MESSAGE,
	RESTORE_PURCHASES_POPUP_MESSAGE,
	PURCHASE_CONFIRM_POPUP_MESSAGE,

    RACE_OVER,
    PLAY_SOUND,
    UPDATE_RANKING,

    RUSHCLIENT_MESSAGE,
    RUSHSERVER_MESSAGE,

	/// <summary>
	/// SIZE takes 30. ADDFRIEND is declared after it and takes 31.
	/// </summary>
	SIZE,
    ADDFRIEND
}
