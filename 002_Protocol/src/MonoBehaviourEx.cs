using UnityEngine;

/// <summary>
/// A MonoBehaviour that MonoBehaviourExCenter can address: while enabled it is registered under
/// receiverId_ (set on the object, e.g. 1024 for the network controller).
/// </summary>
public class MonoBehaviourEx : MonoBehaviour
{
	public int receiverId_ = -1;

	protected virtual void OnEnable()
	{
		MonoBehaviourExCenter.Instance.Register(receiverId_, this);
	}

	protected virtual void OnDisable()
	{
		MonoBehaviourExCenter.Instance.Unregister(receiverId_, this);
	}

	public virtual void ReceiveMessage(int senderId, MonoBehaviourMessage msg)
	{
	}
}
