/// <summary>
/// Message with two parameters. For the RUSHCLIENT and RUSHSERVER messages lparam_ is the
/// argument and rparam_ the request code (Initialize(0, 89) asks for the oil loop).
/// </summary>
public class MonoBehaviourMessage2Param<T0, T1> : MonoBehaviourMessage
{
	public T0 lparam_;
	public T1 rparam_;

	public MonoBehaviourMessage2Param(MonoBehaviourMessageType type) : base(type)
	{
	}

	public void Initialize(T0 lparam, T1 rparam)
	{
		lparam_ = lparam;
		rparam_ = rparam;
	}
}
