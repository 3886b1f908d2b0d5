/*
 * Holds one UISprite reference set in the editor and has no logic.
 */
using UnityEngine;

public class Activity_toggle : MonoBehaviour
{
	public UISprite selete;
}
