/// <summary>
/// How strong the phone is; None until DeviceLevelManager has measured it.
/// </summary>
public enum DeviceLevel
{
	None = 0,
	Low,
	High
};
