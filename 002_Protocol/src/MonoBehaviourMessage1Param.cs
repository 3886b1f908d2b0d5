/// <summary>
/// Message with one parameter, such as the stage of a CHANGE_SCENE message.
/// </summary>
public class MonoBehaviourMessage1Param<T0> : MonoBehaviourMessage
{
	public T0 param_;

	public MonoBehaviourMessage1Param(MonoBehaviourMessageType type) : base(type)
	{
	}

	public void Initialize(T0 param)
	{
		param_ = param;
	}
}
