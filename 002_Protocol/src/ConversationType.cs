/// <summary>
/// The in-race conversations of a PVE boss level, in the order of InGameConversation's table:
/// the boss appears (player and boss speak), then the boss's two later lines.
/// </summary>
public enum ConversationType
{
	BOSS_APPEAR = 0,
	BOSS_RAGE,
	BOSS_DEFEATED
};
