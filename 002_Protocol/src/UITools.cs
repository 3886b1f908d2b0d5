using UnityEngine;

/// <summary>
/// Small screen effects shared by the panels, and the free treasure draws' countdowns.
/// </summary>
public static class UITools
{
	// How far a page of a list slides when it turns.
	private const float PAGE_SLIDE = 800f;
	private const float SLIDE_TIME = 0.3f;

	// Seconds left for the free coin and diamond draws, and the time (realtimeSinceStartup) they
	// were told.
	public static float TreasureLesTime_Coin = float.MaxValue;
	public static float TreasureLesTime_Diamond = float.MaxValue;
	public static float GetTreasureLesTime_Coin;
	public static float GetTreasureLesTime_Diamond;

	/// <summary>
	/// Turns a page of a list: the items slide in from the right (next) or the left to where they
	/// stand.
	/// </summary>
	public static void SlideAnimation(Transform parent, bool next, EventDelegate.Callback onFinished = null)
	{
		Vector3 home = parent.localPosition;
		parent.localPosition = new Vector3(home.x + (next ? PAGE_SLIDE : -PAGE_SLIDE), home.y, home.z);
		TweenPosition tween = TweenPosition.Begin(parent.gameObject, SLIDE_TIME, home);
		if (onFinished != null)
		{
			EventDelegate.Add(tween.onFinished, onFinished);
		}
	}

	/// <summary>
	/// Slides a side panel in (show: to the left by width) or out (to the right).
	/// </summary>
	public static void SlideRightAnimation(GameObject go, float width, bool show)
	{
		Vector3 pos = go.transform.localPosition;
		TweenPosition.Begin(go, SLIDE_TIME, new Vector3(pos.x + (show ? -width : width), pos.y, pos.z));
	}
}
