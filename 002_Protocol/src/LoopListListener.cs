/// <summary>
/// Told by LoopListController which entry is now the first of its rows, so the rows can show
/// the entries from there.
/// </summary>
public interface LoopListListener
{
	void OnListRefresh(int index);
}
