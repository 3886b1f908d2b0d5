/// <summary>
/// Abstract AlertState base that only passes its initial states, event map and cache through to
/// AlertState.
/// </summary>
abstract public class BaseKartCharacterAlertState : AlertState
{
    public BaseKartCharacterAlertState(System.Collections.Generic.Dictionary<string, StateEnum> inits, System.Collections.Generic.Dictionary<string, EventType> events, AlertStateCache cache)
        : base(inits, events, cache)
    { }
}
