/*
 * Abstract base holding a private key and an empty, overridable UpdateGenKey hook.
 */
using UnityEngine;

public abstract class RushData
{
	private long _key;

	protected RushData()
	{
	}

	private void Update()
	{
	}

	public virtual void UpdateGenKey()
	{
	}
}
