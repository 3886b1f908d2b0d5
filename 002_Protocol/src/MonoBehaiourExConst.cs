/// <summary>
/// Receiver ids of MonoBehaviourExCenter. The player's kart has its own id; the other karts are
/// addressed as 24 plus their kart index.
/// </summary>
public static class MonoBehaiourExConst
{
	public const int PLAYER_KART = 23;
}
