using UnityEngine;

/// <summary>
/// A racer on another device. The relay's kart packets arrive in SetPacket; subclasses steer the
/// kart toward what the latest packet reports.
/// </summary>
public class GoNetKart : GoKart
{
	protected RushGameKartPacket currPacket_;
	protected bool newPacket_;
	protected float lastReceiveTime_;
	protected Quaternion Net_rotation_ = Quaternion.identity;
	protected bool apply_;
	protected Vector3 velocity_;

	public void SetPacket(RushGameKartPacket packet)
	{
		currPacket_ = packet;
		newPacket_ = true;
		lastReceiveTime_ = Time.time;
	}

	public Quaternion Rotation
	{
		get { return Net_rotation_; }
	}

	public override void ResetForRestarting()
	{
		base.ResetForRestarting();
		currPacket_ = null;
		newPacket_ = false;
		apply_ = false;
		velocity_ = Vector3.zero;
	}
}
