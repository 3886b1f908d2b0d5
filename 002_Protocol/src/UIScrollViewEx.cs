using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scroll view whose rows stand for the entries 0..count-1 of a list (e.g. the track list with
/// "random" first): Initialize makes one row per entry from the row template; SetFocus brings
/// an entry to the middle and tells onFinished which one it is.
/// </summary>
public class UIScrollViewEx : MonoBehaviour
{
	public delegate void OnFinished(int index);

	public class GridContents
	{
		public int index;
		public Transform trans;
	}

	public OnFinished onFinished;
	public GameObject itemTemplate;
	public float itemWidth = 200f;
	public LinkedList<GridContents> m_LinkedListContents = new LinkedList<GridContents>();

	private int focus_;

	public void Initialize(int count)
	{
		foreach (GridContents old in m_LinkedListContents)
		{
			if (old.trans.gameObject != itemTemplate)
			{
				Destroy(old.trans.gameObject);
			}
		}
		m_LinkedListContents.Clear();
		for (int i = 0; i < count; i++)
		{
			GameObject row = i == 0 ? itemTemplate : Instantiate(itemTemplate) as GameObject;
			row.transform.parent = transform;
			row.transform.localPosition = new Vector3(i * itemWidth, 0f, 0f);
			row.transform.localScale = Vector3.one;
			GridContents contents = new GridContents();
			contents.index = i;
			contents.trans = row.transform;
			m_LinkedListContents.AddLast(contents);
		}
		focus_ = 0;
	}

	/// <summary>
	/// Centres the row of entry index (wrapped into the list) and reports it.
	/// </summary>
	public void SetFocus(int index)
	{
		int count = Mathf.Max(1, m_LinkedListContents.Count);
		focus_ = ((index % count) + count) % count;
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(-focus_ * itemWidth, pos.y, pos.z);
		if (onFinished != null)
		{
			onFinished(focus_);
		}
	}
}
