/// <summary>
/// LevelTrace event: the player picked up Count gold.
/// </summary>
[System.Serializable]
class ObtainGoldEventArgs : System.EventArgs
{
	public int Count { get; set; }
}
