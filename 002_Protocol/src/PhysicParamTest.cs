/*
 * Inspector tuning panel for kart physics: on Start it copies the spec of the GoPlayKart reached
 * through KartBasicController into these public fields, and ticking UpdateNow later writes the
 * edited fields back into that spec.
 */
using UnityEngine;

public class PhysicParamTest : MonoBehaviour {
    public bool UpdateNow = false;
    public float mass = 100f;
    public float airFriction = 3f;
    public float dragFactor = 0.74f;
	public float forwardAccel = 2000f;
	public float twistForce = 0.5f;
	public float speedDebuffTime = 1f;
    public float BoostChangeForce = 2.5f;

    private void Set() { 
        // The as cast yields null when the kart is not a GoPlayKart, so nothing is written in that
        // case.
        GoPlayKart playerKart = gameObject.GetComponent<KartBasicController>().GetGoKart() as GoPlayKart;
        if (playerKart != null) {
            playerKart.m_spec.mass = mass;
            playerKart.m_spec.airFriction = airFriction;
            playerKart.m_spec.dragFactor = dragFactor;
            playerKart.m_spec.forwardAccel = forwardAccel;
            playerKart.m_spec.twistForce = twistForce;
            playerKart.m_spec.speedDebuffTime = speedDebuffTime;
            playerKart.m_spec.BoostChangeForce = BoostChangeForce;
        }
    }

	void Start () {
        // For a kart that is not a GoPlayKart, the fields keep their inspector defaults and are
        // never applied.
        GoPlayKart playerKart = gameObject.GetComponent<KartBasicController>().GetGoKart() as GoPlayKart;
        if (playerKart != null) {
            mass = playerKart.m_spec.mass;
            airFriction = playerKart.m_spec.airFriction;
            dragFactor = playerKart.m_spec.dragFactor;
            forwardAccel = playerKart.m_spec.forwardAccel;
            twistForce = playerKart.m_spec.twistForce;
            speedDebuffTime = playerKart.m_spec.speedDebuffTime;
            BoostChangeForce = playerKart.m_spec.BoostChangeForce;
            Set();
        }
	}

	void Update () {
	    if (UpdateNow) {
            Set();
            // Clearing the flag applies the values once per tick of the checkbox rather than every
            // frame.
            UpdateNow = false;
        }
	}
}
