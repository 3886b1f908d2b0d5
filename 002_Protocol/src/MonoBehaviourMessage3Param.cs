/// <summary>
/// Message with three parameters; rparam_ is the request code, as in the two-parameter message.
/// </summary>
public class MonoBehaviourMessage3Param<T0, T1, T2> : MonoBehaviourMessage
{
	public T0 lparam_;
	public T1 mparam_;
	public T2 rparam_;

	public MonoBehaviourMessage3Param(MonoBehaviourMessageType type) : base(type)
	{
	}

	public void Initialize(T0 lparam, T1 mparam, T2 rparam)
	{
		lparam_ = lparam;
		mparam_ = mparam;
		rparam_ = rparam;
	}
}
