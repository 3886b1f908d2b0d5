/// <summary>
/// A message passed between MonoBehaviourEx objects through MonoBehaviourExCenter. The factory
/// hands out the subclass that carries the parameters of each type_.
/// </summary>
public class MonoBehaviourMessage
{
	public MonoBehaviourMessageType type_;

	public MonoBehaviourMessage(MonoBehaviourMessageType type)
	{
		type_ = type;
	}
}
