/*
 * Stuck timers and a flag. Initialize clears the wall and obstacle timers and the flag, but leaves
 * gndStuckTime unchanged.
 */
using UnityEngine;

public struct StuckHelper {
	public float wallStuckTime;
	public float gndStuckTime;
    public float obstStuckTime;
    public bool inStuck;
    public void Initialize() {
        wallStuckTime = 0;
        obstStuckTime = 0;
        inStuck = false;
    }
}
