/*
 * Adds nothing to its base class; the constructor passes the initial states, events and cache
 * straight through.
 */
using System.Collections.Generic;

public class KartAlertState : BaseKartCharacterAlertState
{
    public KartAlertState(Dictionary<string, AlertState.StateEnum> inits, Dictionary<string, AlertState.EventType> events, AlertStateCache cache)
          : base(inits, events, cache)
    {

    }
}
