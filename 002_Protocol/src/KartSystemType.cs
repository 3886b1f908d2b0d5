/// <summary>
/// The two kart systems that level up: handling (control) and engine.
/// </summary>
public enum KartSystemType
{
	KST_CONTROL = 0,
	KST_ENGINE
};
