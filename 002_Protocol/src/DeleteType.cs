namespace DataCenter
{
	/// <summary>
	/// Kind of resource ManualRelease lets go of.
	/// </summary>
	public enum DeleteType
	{
		TEXTURE = 0
	};
}
