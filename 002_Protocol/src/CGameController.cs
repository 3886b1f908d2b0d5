using UnityEngine;
using System.Net.Sockets;
using Invar;
using SelriRex;



/// <summary>
/// COMPLETED has its own value, distinct from WAITING.
/// </summary>
public enum StartableState
{
    COMPLETED = 3,
    FAILED = 2,
    RUNNING = 1,
    WAITING = 0,
}




public enum StageControllerState
{
	/// <summary>
	/// The fade steps run in order: in, in-end, out, out-end.
	/// </summary>
	NO_FADE = 0,
	FADE_IN,
	FADE_IN_END,
	FADE_OUT,
	FADE_OUT_END
};




public enum StageType
{
    NONE = 0,
    MAIN,
    GAME,
    GAME_WIFI,
    LOADING_GAME,
    LOADING_DEFAULT
};
