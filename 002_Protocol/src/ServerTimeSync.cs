/// <summary>
/// A TimeSync that starts out SYNCED and whose Sync does nothing.
/// </summary>
public class ServerTimeSync : TimeSync
{
    public ServerTimeSync()
    {
        state_ = TimeSyncState.SYNCED;
    }

    public override void Sync()
    {
    }
}
