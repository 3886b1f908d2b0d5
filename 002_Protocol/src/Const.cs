/// <summary>
/// Response code of the legacy game-server packets: 0 is success.
/// </summary>
public enum Const
{
	SUCCESS = 0
};
