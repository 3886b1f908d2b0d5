/*
 * Spins a kart model's two fan children in opposite directions at a rate tied to the kart's speed.
 * Setup waits for the first Update, which looks for the fans and the parent's KartBasicController.
 * If either fan or the controller is missing, the component stays idle from then on.
 */
using UnityEngine;

public class ChiwooController : KartAttachedComponent
{
	
	private enum InitializeState
	{
		NOT_YET,
		FAIL,
		SUCCESS
	}
	
	private InitializeState initializeState_ = InitializeState.NOT_YET;
	
	private Transform fan1_ = null;
	private Transform fan2_ = null;
	
	private KartBasicController controller_ = null;
	private GoPlayKart goKart_ = null;
	
	private float rotation_ = 0f;
	
	public override string GetComponentName()
	{
		return "ChiwooController";
	}
	
	protected void Initialize()
	{
		foreach (Transform child in transform)
		{
			if (child.name == "fan0")
			{
				fan1_ = child;
			}
			else if (child.name == "fan1")
			{
				fan2_ = child;
			}
		}
		controller_ = transform.parent.gameObject.GetComponent<KartBasicController>();
		if (controller_ != null)
		{
			goKart_ = controller_.GetGoKart() as GoPlayKart;
		}
		// goKart_ may stay null; Update then falls back to the rigidbody's velocity.
		if (fan1_ == null || fan2_ == null || controller_ == null)
		{
			initializeState_ = InitializeState.FAIL;
		}
		else
		{
			initializeState_ = InitializeState.SUCCESS;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (initializeState_ == InitializeState.NOT_YET)
		{
			Initialize();
		}
		if (initializeState_ != InitializeState.FAIL)
		{
			float speed = 0f;
			bool isForward = true;
			if (goKart_ != null)
			{
				speed = goKart_.GetKartRealSpeed();
				isForward = goKart_.IsMovingForward();
			}
			else
			{
				Vector3 vel = controller_.rigidbody.velocity;
				vel.y = 0f;
				speed = vel.magnitude * 3.6f; // m/s to km/h
				isForward = Vector3.Dot(vel, controller_.transform.forward) > 0f;
			}
			// Degrees per frame grow linearly and stop at 90: 77.5 km/h gives 45, and 155 km/h or
			// more gives 90.
			float goalRotation = Mathf.Min(90f, speed * 90f / 155f);
			// Moving backward flips the spin direction.
			rotation_ = goalRotation * (isForward ? 1 : -1);
			fan1_.localRotation *= Quaternion.Euler(0f, rotation_, 0f);
			fan2_.localRotation *= Quaternion.Euler(0f, -rotation_, 0f);
		}
	}
}
