/*
 * Adds nothing to BaseKartCharacterAlertState; the constructor forwards the initial states, event
 * types and cache to the base unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterAlertState : BaseKartCharacterAlertState
{
    public CharacterAlertState(Dictionary<string, AlertState.StateEnum> inits, Dictionary<string, AlertState.EventType> events, AlertStateCache cache)
        : base(inits, events, cache)
    {

    }
}
