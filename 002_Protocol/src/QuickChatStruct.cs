/// <summary>
/// Holds one chat entry: a userId string, a content string and a float time.
/// </summary>
public struct QuickChatStruct
{
    public string userId;
    public string content;
    public float time;
}
