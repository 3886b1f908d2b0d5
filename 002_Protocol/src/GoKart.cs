using UnityEngine;

/// <summary>
/// A kart of the race as the race logic sees it: its object (m_kart), its controller, and the
/// flags that items set on it. Subclasses move it: GoPlayKart by its own driving model,
/// GoNetKart after the relay's packets.
/// </summary>
public class GoKart
{
	public KartBasicController controller_;
	public GameObject m_kart;
	/// <summary>
	/// An item holds the kart: the driver's controls do nothing until it is released.
	/// </summary>
	public bool Forcing;
	public bool bSiren;
	public bool bUFO;
	public bool bAntiUFO;

	/// <summary>
	/// One physics step at game time tick.
	/// </summary>
	public virtual void basicAction(float tick)
	{
	}

	public virtual void ResetForRestarting()
	{
		Forcing = false;
		bSiren = false;
		bUFO = false;
		bAntiUFO = false;
	}

	public virtual void Respawn()
	{
	}
}
