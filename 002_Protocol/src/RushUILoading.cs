/*
 * Runs a countdown with a one-second tick on a MonoBehaviour. StartLoading schedules
 * CheckLoadingTimer through InvokeRepeating. The countdown reaching zero reports type 1 through
 * the stop delegate, and StopLoading reports type 0 if a countdown is running. Both paths cancel
 * the tick and clear the tag, and the delegate must be set before either fires.
 */
using UnityEngine;

public class RushUILoading : MonoBehaviour {
    private bool IsCheckLoading;
    private short max_check_time;
    public delegate void StopEventDelegate(int type, string tag);
    private string tagString;
    private StopEventDelegate delegStopEvent;
    public StopEventDelegate DelegateStopEvent
    {
        set { delegStopEvent = value; }
    }

    /// <summary>
    /// Decrements once per tick; at zero or below it ends the countdown and reports a timeout with
    /// the saved tag.
    /// </summary>
    private void CheckLoadingTimer()
    {
        max_check_time--;
        if (max_check_time <= 0)
        {
            IsCheckLoading = false;
            CancelInvoke("CheckLoadingTimer");
            max_check_time = -1;
            delegStopEvent(1, tagString);
            tagString = null;
        }
    }
    /// <summary>
    /// The first tick runs at once. A time of 3 counts 2, 1, 0 and times out about 2 seconds after
    /// the call. Calling again while running only resets the count and keeps the original tag.
    /// </summary>
    public void StartLoading(string tag,short time)
    {
        max_check_time = time;
        if (!IsCheckLoading)
        {
            IsCheckLoading = true;
            tagString = tag;
            InvokeRepeating("CheckLoadingTimer", 0, 1);
        }
    }
    /// <summary>
    /// Does nothing unless a countdown is running, so the delegate fires at most once per
    /// countdown.
    /// </summary>
    public void StopLoading()
    {
        if (IsCheckLoading == true)
        {
            IsCheckLoading = false;
            CancelInvoke("CheckLoadingTimer");
            max_check_time = -1;
            delegStopEvent(0, tagString);
            tagString = null;
        }
    }

}
