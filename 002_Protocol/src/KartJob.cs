/// <summary>
/// 处理远程消息的job
/// </summary>
public class KartJob
{
    /// <summary>
    /// Kind of job; the queue stores jobs without ever reading this.
    /// </summary>
    public KartJobType type_;

}
