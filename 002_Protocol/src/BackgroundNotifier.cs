/// <summary>
/// Passes the app's pause and resume on to whoever set resign_ and active_ (the network
/// controller closes its sockets when the app goes to the background).
/// </summary>
public static class BackgroundNotifier
{
	public static System.Action resign_;
	public static System.Action active_;

	public static void DidEnterBackground()
	{
		if (resign_ != null)
		{
			resign_();
		}
	}

	public static void DidBecomeActive()
	{
		if (active_ != null)
		{
			active_();
		}
	}
}
