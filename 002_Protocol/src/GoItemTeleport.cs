/*
 * Places a teleport gate that plays a jump animation, settles into a looping idle and hides itself
 * after hideTime seconds. Initialize positions the gate and starts the two timers. OnTriggerEnter
 * teleports the karts that IsCanUseTelePort allows by checking srcUserId, and flashes an effect
 * that TurnOffEffect hides later.
 */
using UnityEngine;
using Core;

using System.Collections;
public class GoItemTeleport : ItemBasicController
{
    Animation anim_;

    public ParticleSystem effect;
    public GameObject doorEffect;

    /// <summary>
    /// Seconds from Initialize until the gate deactivates.
    /// </summary>
    public float hideTime = 5.0f;
    public float CrossDistance = 50.0f;

	public string jumpAnim = "jump";
    public string idleAnim = "idle";

    /// <summary>
    /// Owner kart index; a negative value opens the gate to every kart.
    /// </summary>
    public int srcUserId = -1;

    public static int DefaultPassCount = 4;

	/// <summary>
	/// Sets the idle clip to loop so it keeps playing after DoIdle starts it.
	/// </summary>
	void Awake()
	{
		anim_ = GetComponentInChildren<Animation>();
		if (anim_ != null) {
            AnimationState animState = anim_[idleAnim];
            if (animState != null)
            {
                animState.wrapMode = WrapMode.Loop;
            }
        }
	}

    IEnumerator DoHide (float time)
    {
        yield return new WaitForSeconds (time);
		gameObject.SetActive(false);
 	}
	
	IEnumerator DoIdle (float time)
	{
		yield return new WaitForSeconds (time);
        anim_.Play(idleAnim);
	}

    public override void Initialize(ItemParam param)
    {
        ItemTeleportParam teleportParam = (ItemTeleportParam)param;

        srcUserId = teleportParam.srcUserId_;

		if (teleportParam != null && anim_ != null)
		{
            base.Initialize(param);

			transform.position = teleportParam.pos_;
			// The gate faces the opposite way to the given forward direction.
			transform.localRotation = Quaternion.LookRotation (-teleportParam.forward_);
			transform.localScale = Vector3.one;

            AnimationState launch = anim_ [jumpAnim];
            {
				if (launch != null)
				{
					launch.wrapMode = WrapMode.Once;
					anim_.Play (jumpAnim);
					// Idle starts once the one-shot jump clip has run its length; hiding runs on
					// its own timer.
					StartCoroutine (DoIdle (launch.length));
                    StartCoroutine(DoHide(hideTime));
                    // The use sound plays only for the local player's gate or an ownerless one.
                    if (srcUserId == KartManager.PLAYER_KART_IDX || srcUserId < 0)
                    {
                        EventSystem.RaiseSoundPlayed(SoundController.FxType.TRANSPORT_USE, true);
                    }
                    
                    if (null != effect)
                    {
                        effect.gameObject.SetActive(false);
                    }

                    if (null != doorEffect)
                    {
                        // The door effect shows only when the local player may pass through.
                        if (IsCanUseTelePort(KartManager.PLAYER_KART_IDX))
                        {
                            doorEffect.SetActive(true);
                        }
                        else
                        {
                            doorEffect.SetActive(false);
                        }
                    }
				}
			}
		}
	}

    /// <summary>
    /// True when the gate has no owner or kartId is the owner; e.g. srcUserId -1 admits any kart,
    /// and srcUserId 2 admits only kart 2.
    /// </summary>
    public bool IsCanUseTelePort(int kartId)
    {
        return srcUserId < 0 || srcUserId == kartId;
    }

    protected override void ObjectSetting()
    {
    }

    void OnTriggerEnter(Collider collider)
    {
        KartBasicController controller = collider.gameObject.GetComponent<KartBasicController>();

        if(controller != null)
        {
            if (IsCanUseTelePort(controller.kartIndex_))
            {
                if (effect != null)
                {
                    effect.gameObject.SetActive(true);
                    effect.time = 0.0f;
                    effect.Play ();

                    // Cancelling the pending call restarts the timer, so a second kart entering
                    // keeps the effect on for a full duration.
                    CancelInvoke("TurnOffEffect");
                    Invoke("TurnOffEffect", effect.duration);

                    controller.TeleportEffect();
                }

                // Karts with a NetController are skipped here; only other controllers that have a
                // KartWalker are moved.
                if (!(controller is NetController))
                {
                    KartWalker kartWalker = controller.GetComponent<KartWalker>();
                    if (null != kartWalker)
                    {
                        kartWalker.ItemTeleport(300, DefaultPassCount);
                        if (controller is RigidbodyFPSWalker)
                        {
                            // After the local move, a RigidbodyFPSWalker kart reports its new
                            // position and heading over the network.
                            KartNetEvent.TriggerTeleport(controller.kartIndex_, controller.transform.position, controller.transform.forward);
                        }

                        if (controller.kartIndex_ == KartManager.PLAYER_KART_IDX)
                        {
                            EventSystem.RaiseSoundPlayed(SoundController.FxType.TRANSPORT_CROSS, true);
                        }
                    }
                }
            }
        }
    }

    private void TurnOffEffect()
    {
        effect.gameObject.SetActive(false);
    }
}
