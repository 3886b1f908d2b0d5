/// <summary>
/// Render layers the code puts objects on: the chat window's kart preview has its own camera.
/// </summary>
public enum Layer
{
	ChatKartModel = 12
};
