/*
 * Numbers button states NONE 0, ON 1, OFF 2.
 */
using UnityEngine;

public enum STATE_BUTTON_STATE
{
	NONE = 0,
	ON,
	OFF
};
