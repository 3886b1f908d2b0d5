/// <summary>
/// Called when an in-race conversation has been shown.
/// </summary>
public delegate void ConversationEnd();
