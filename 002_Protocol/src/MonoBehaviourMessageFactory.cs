/// <summary>
/// Makes the message that belongs to each MonoBehaviourMessageType, with the parameter types its
/// receivers cast it to.
/// </summary>
public class MonoBehaviourMessageFactory
{
	private static MonoBehaviourMessageFactory instance_;

	public static MonoBehaviourMessageFactory Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new MonoBehaviourMessageFactory();
			}
			return instance_;
		}
	}

	/// <summary>
	/// A new message each call, so a message kept by its receiver is never overwritten.
	/// </summary>
	public MonoBehaviourMessage GetMessage(MonoBehaviourMessageType type)
	{
		switch (type)
		{
			case MonoBehaviourMessageType.RUSHCLIENT_MESSAGE:
			case MonoBehaviourMessageType.RUSHSERVER_MESSAGE:
				return new MonoBehaviourMessage2Param<int, int>(type);
			case MonoBehaviourMessageType.APPLY_ITEM:
				return new MonoBehaviourMessage2Param<GameItem, ApplyItemParam>(type);
			case MonoBehaviourMessageType.CHANGE_SCENE:
				return new MonoBehaviourMessage1Param<StageType>(type);
			default:
				return new MonoBehaviourMessage(type);
		}
	}
}
