/*
 * Holds one dialog's sprite name and timings; the four-argument constructor uses one speed for
 * both the slide in and the slide out.
 */
using UnityEngine;

public class ConversationParam 
{
	public string spriteName;
	public float delay;
	public float last;
	public float speedIn;
	public float speedOut;
	
	public ConversationParam(string spriteName, float delay, float last, float speed = 2)  
	{
		this.spriteName = spriteName;
		this.delay = delay;
		this.last = last;
		this.speedIn = speed;
		this.speedOut = speed;
	}
	
	public ConversationParam(string spriteName, float delay, float last, float speedIn, float speedOut)  
	{
		this.spriteName = spriteName;
		this.delay = delay;
		this.last = last;
		this.speedIn = speedIn;
		this.speedOut = speedOut;
	}
	
	public float GetTime()
	{
		// Each slide takes about 1/speed seconds, so ("PlayerCon1", 0, 3, 2) gives 0 + 3 + 0.5 +
		// 0.5 = 4.
		return delay + last + (1/speedIn) + (1/speedOut);
	}
}
