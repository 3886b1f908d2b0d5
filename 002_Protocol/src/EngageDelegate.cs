/// <summary>
/// Called when a kart drives through one light of a team bonus spot.
/// </summary>
public delegate void EngageDelegate(KartBasicController kart, int id);
