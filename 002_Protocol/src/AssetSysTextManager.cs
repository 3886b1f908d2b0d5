/// <summary>
/// The game's texts by key (e.g. "YUAN"): the SYS rows of TextManager's TextDefinition table,
/// loaded on first use. A key with no row gives "MissingText", as TextManager.getValue does.
/// </summary>
public class AssetSysTextManager : TextManager
{
	public const string SYS_TYPE = "SYS";

	private static AssetSysTextManager inst_;

	public static AssetSysTextManager Inst
	{
		get
		{
			if (inst_ == null)
			{
				inst_ = new AssetSysTextManager();
				inst_.Initialize();
			}
			return inst_;
		}
	}

	public new string GetText(string key)
	{
		return getValue(SYS_TYPE, key, "Name");
	}
}
