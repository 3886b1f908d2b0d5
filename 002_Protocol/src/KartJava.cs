namespace DataCenter
{
	/// <summary>
	/// What the Android side of the game tells the scripts. skipCheck is set when the package
	/// already holds every asset bundle, so the start scene need not check the server's list.
	/// </summary>
	public class KartJava
	{
		private static KartJava instance_;

		public bool skipCheck = false;

		public static KartJava Instance
		{
			get
			{
				if (instance_ == null)
				{
					instance_ = new KartJava();
					instance_.skipCheck = iOSUtil.bIsLocalLoad;
				}
				return instance_;
			}
		}
	}
}
