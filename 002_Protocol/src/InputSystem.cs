/*
 * Holds a single public integer constant, _MAXNUM, set to 21.
 */
using UnityEngine;

public class InputSystem
{
    public const int _MAXNUM = 21;
}
