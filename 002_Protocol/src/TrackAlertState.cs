/*
 * An AlertState subclass that only forwards its initial states, event map and cache to the base
 * constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrackAlertState : AlertState
{         
    public TrackAlertState(Dictionary<string, StateEnum> inits, Dictionary<string, EventType> events, AlertStateCache cache)
        : base(inits, events, cache)
    {

    }

}
