/// <summary>
/// The chat channels, as the chat messages carry them: the world channel everyone reads, and
/// private messages between two players.
/// </summary>
public static class KartChatConfig
{
	public const int WORLD_CHANNEL = 1;
	public const int PRIVATE_CHANNEL = 2;
}
