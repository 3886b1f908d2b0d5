using UnityEngine;

/// <summary>
/// An item put on the track when a kart uses it. Initialize starts it with the parameters of the
/// use (showing it, and the first time finding its parts with ObjectSetting); Update runs it;
/// the item hides itself when it is done. OnUserDefinedTriggerEnter gets what touches its
/// trigger parts (TriggerEventController); Cancel stops what it is doing.
/// </summary>
public class ItemBasicController : MonoBehaviour
{
	private bool objectSet_;

	public virtual void Initialize(ItemParam param)
	{
		gameObject.SetActive(true);
		if (!objectSet_)
		{
			objectSet_ = true;
			ObjectSetting();
		}
	}

	/// <summary>
	/// Finds the item's parts among its children.
	/// </summary>
	protected virtual void ObjectSetting()
	{
	}

	public virtual void Cancel()
	{
	}

	public virtual void OnUserDefinedTriggerEnter(Collider hit)
	{
	}

	/// <summary>
	/// A trigger part under path (made when the item has none) that reports to this item.
	/// </summary>
	protected void MakeTrigger(string path, float size)
	{
		Transform parent = transform;
		foreach (string name in path.Split('/'))
		{
			Transform child = parent.Find(name);
			if (child == null)
			{
				child = new GameObject(name).transform;
				child.parent = parent;
				child.localPosition = Vector3.zero;
			}
			parent = child;
		}
		BoxCollider box = parent.GetComponent<BoxCollider>();
		if (box == null)
		{
			box = parent.gameObject.AddComponent<BoxCollider>();
			box.size = Vector3.one * size;
		}
		box.isTrigger = true;
		parent.gameObject.layer = (int)Layers.APC;
		TriggerEventController trigger = parent.GetComponent<TriggerEventController>();
		if (trigger == null)
		{
			trigger = parent.gameObject.AddComponent<TriggerEventController>();
		}
		trigger.RegisterItemController(this);
	}
}
