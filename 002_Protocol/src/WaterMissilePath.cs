/*
 * Straight path from src to dst over duration: Update adds elapsed time, and GetPath lerps by
 * tick/duration, so with duration 2 and tick 0.5 it is a quarter of the way.
 */
using UnityEngine;

public class WaterMissilePath 
{
	public Vector3 src_;
	public Vector3 dst_;
	
	public float duration_;
	public float tick_;
	
	public WaterMissilePath(Vector3 src, Vector3 dst, float t)
	{
		src_ = src;
		dst_ = dst;
		duration_ = t;
		tick_ = 0.0f;		
	}

	public Vector3 GetPath()
	{
		return Vector3.Lerp(src_, dst_, tick_ / duration_);
	}
	
	public bool IsFinish()
	{
		// Finish needs tick to pass duration strictly; Vector3.Lerp clamps at dst meanwhile.
		return duration_ < tick_;
	}
	
	public void Update(float t)
	{
		tick_ += t;
	}
}
