/*
 * Adds no behaviour of its own to AlertState and passes the initial states, event types and cache
 * straight to the base constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class BundleAlertState : AlertState
{
    public BundleAlertState(Dictionary<string, AlertState.StateEnum> inits, Dictionary<string, AlertState.EventType> events, AlertStateCache cache)
        : base(inits, events, cache)
    {

    }
}
