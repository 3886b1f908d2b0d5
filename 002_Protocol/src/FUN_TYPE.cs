namespace telvimex.game
{
	/// <summary>
	/// Kart attribute shown in the garage; the values are the attri_type of the parts that give
	/// it (1 top speed, 2 N2O, 3 handling).
	/// </summary>
	public enum FUN_TYPE
	{
		TOPSPEED = 1,
		N2O = 2,
		HANDLING = 3
	};
}
