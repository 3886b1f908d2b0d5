using System.Collections.Generic;

/// <summary>
/// The "new" marks of one kind of thing (karts, drivers, tracks...), by key: each starts as the
/// cache saved it, else as given; an event on a key moves its mark as the event's type says, and
/// the marks are saved again.
/// </summary>
public abstract class AlertState
{
	public enum StateEnum
	{
		NONE = 0,
		NEW,
		SEEN
	}

	/// <summary>
	/// What an event does to its key's mark: a thing became available (marked new) or was looked
	/// at (marked seen).
	/// </summary>
	public enum EventType
	{
		GOT,
		SHOWN
	}

	private Dictionary<string, StateEnum> states_;
	private Dictionary<string, EventType> events_;
	private AlertStateCache cache_;

	protected AlertState(Dictionary<string, StateEnum> inits, Dictionary<string, EventType> events, AlertStateCache cache)
	{
		cache_ = cache;
		events_ = events;
		states_ = cache.Load() ?? new Dictionary<string, StateEnum>(inits);
	}

	public StateEnum GetState(string key)
	{
		StateEnum state;
		return states_.TryGetValue(key, out state) ? state : StateEnum.NONE;
	}

	/// <summary>
	/// An event named in the events table; other names change nothing.
	/// </summary>
	public void OnEvent(string name, string key)
	{
		EventType type;
		if (!events_.TryGetValue(name, out type))
		{
			return;
		}
		states_[key] = type == EventType.GOT ? StateEnum.NEW : StateEnum.SEEN;
		cache_.Save(states_);
	}
}
