/*
 * Holds drift flags and timers. Initialize clears all five fields, and ToString joins them in
 * declaration order, separated by spaces.
 */
using UnityEngine;

public struct DriftControl
{
	public bool slipMode;
	public float slipTime;
	public bool forceSlip;
	
	public bool trigger;
	public float triggerTime;
	
	public void Initialize()
	{
		slipMode = false;
		slipTime = 0.0f;
		forceSlip = false;
		
		trigger = false;
		triggerTime = 0.0f;
	}

    public override string ToString()
    {
        // After Initialize this gives "False 0 False False 0".
        return slipMode.ToString() + " " + slipTime.ToString() + " " + forceSlip.ToString() + " " + trigger.ToString() + " " + triggerTime.ToString();
    }    	
}
