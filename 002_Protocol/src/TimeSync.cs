/// <summary>
/// A clock synchronisation with a server: state_ goes from waiting to synced; Sync takes the next
/// step.
/// </summary>
public abstract class TimeSync
{
	protected TimeSyncState state_ = TimeSyncState.WAITING_FOR_SERVER;

	public abstract void Sync();
}
