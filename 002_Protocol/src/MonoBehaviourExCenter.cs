using System.Collections.Generic;

/// <summary>
/// Delivers MonoBehaviourMessages to the MonoBehaviourEx objects registered under a receiver id
/// (1024 is the network controller, karts are 24 plus their index).
/// </summary>
public class MonoBehaviourExCenter
{
	private static MonoBehaviourExCenter instance_;

	private Dictionary<int, List<MonoBehaviourEx>> receivers_ = new Dictionary<int, List<MonoBehaviourEx>>();

	public static MonoBehaviourExCenter Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new MonoBehaviourExCenter();
			}
			return instance_;
		}
	}

	public void Register(int id, MonoBehaviourEx receiver)
	{
		if (!receivers_.ContainsKey(id))
		{
			receivers_.Add(id, new List<MonoBehaviourEx>());
		}
		if (!receivers_[id].Contains(receiver))
		{
			receivers_[id].Add(receiver);
		}
	}

	public void Unregister(int id, MonoBehaviourEx receiver)
	{
		if (receivers_.ContainsKey(id))
		{
			receivers_[id].Remove(receiver);
		}
	}

	/// <summary>
	/// A message to an id nobody holds is dropped.
	/// </summary>
	public void SendMessage(int senderId, int receiverId, MonoBehaviourMessage msg)
	{
		List<MonoBehaviourEx> list;
		if (!receivers_.TryGetValue(receiverId, out list))
		{
			return;
		}
		foreach (MonoBehaviourEx receiver in list.ToArray())
		{
			receiver.ReceiveMessage(senderId, msg);
		}
	}
}
