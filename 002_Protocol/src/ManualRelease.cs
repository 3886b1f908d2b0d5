namespace DataCenter
{
	/// <summary>
	/// Lets go of a big resource a scene no longer shows (e.g. the start scene's background).
	/// </summary>
	public class ManualRelease
	{
		private static ManualRelease instance_;

		public static ManualRelease Instance
		{
			get
			{
				if (instance_ == null)
				{
					instance_ = new ManualRelease();
				}
				return instance_;
			}
		}

		public void Release(string name, DeleteType type)
		{
			ResourceLoader.Instance.Release(name);
			System.GC.Collect();
		}
	}
}
