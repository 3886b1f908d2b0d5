/// <summary>
/// Fixed game definitions.
/// </summary>
public static class KartDefine
{
	/// <summary>
	/// The scene of each stage, indexed by StageType: the start, the main menu, a race, an online
	/// race, and the loading scene that brings a race or the menu in.
	/// </summary>
	public static readonly string[] STAGE_SCNE_NAME = new string[]
	{
		"track_init",
		"track_mainmenu",
		"track_game",
		"track_multiplay",
		"track_resource_load",
		"track_resource_load"
	};
}
