/*
 * Drives a track-side elephant that, once triggered by a kart's lap or by a network event, fades
 * in, walks from its local origin to an end point over `time` seconds, and then fades out. A local
 * trigger sends a packet carrying the elephant's slot number, which Serialize assigns. Kart
 * collisions make the elephant stamp, and this pauses the walk.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Core;

public class Elephant : MonoBehaviour
{
    public Transform elephant;
    public Transform endPoint;
    /// <summary>
    /// Slot index that Serialize assigns. It stays -1 until then and is compared against incoming
    /// network slots.
    /// </summary>
    public int serializeNo = -1;
    public float time = 10.0f;
    SkinnedMeshRenderer elephantRenderer;
    Animation anim;
    /// <summary>
    /// stamping freezes Walk's progress, and onTrack blocks a second walk while one is running.
    /// </summary>
    bool stamping = false, onTrack = false;
    /// <summary>
    /// Highest lap that has started a walk locally; starting at -1 lets lap 0 trigger.
    /// </summary>
    int lap = -1;

    /// <summary>
    /// Lerps the shader _Alpha one way or the other, ten times faster than the walk: with time 10
    /// the fade lasts one second. The final SetFloat pins the exact target, because the loop exits
    /// slightly past it.
    /// </summary>
    private IEnumerator AlphaControl(bool isShow) {
        float oriA = isShow ? 0 : 1;
        float targetA = isShow ? 1 : 0;
        float t = 0;

        while (t < 1) {
			elephantRenderer.material.SetFloat ("_Alpha", Mathf.Lerp(oriA, targetA, t));
			t += Time.deltaTime * 10.0f / this.time;
            yield return null;
        }
		elephantRenderer.material.SetFloat("_Alpha", targetA);
    }

    void Awake() {
        elephantRenderer = elephant.GetComponentInChildren<SkinnedMeshRenderer>();
        // Starts invisible until Walk fades the elephant in.
        elephantRenderer.material.SetFloat("_Alpha", 0f);
        anim = elephant.GetComponentInChildren<Animation>();

        // Unsubscribed in OnDestroy so a destroyed elephant no longer receives events.
        EventSystem.ElephantTriggerEvent += OnNetTrigger;
    }

    void OnDestroy() {
        EventSystem.ElephantTriggerEvent -= OnNetTrigger;
    }

    public void OnHurt() {
        if (!stamping) {
            stamping = true;
            anim.CrossFade("stamp", 0.2f);
            // ReWalk clears stamping after the stamp clip's length, and Walk then resumes.
            Invoke("ReWalk", anim["stamp"].length);
            anim.CrossFadeQueued("walk", 0.2f);
        }
    }

    void OnNetTrigger(int slot)
    {
        if (slot == serializeNo && !onTrack)
        {
            StartCoroutine("Walk");
        }
    }

    public void OnTrigger(int lap)
    {
        // Only a lap higher than any that triggered before starts a walk, so repeated crossings in
        // the same lap do nothing.
        if (this.lap < lap && !onTrack) {
            this.lap = lap;
            StartCoroutine(Walk());
			// Tells other peers which slot to start, through OnNetTrigger.
			RushNetworkManager.Inst.SendPacketToServer (new RushPVPEventPacket (new RushElephantTriggerPacket (serializeNo)), RushSendDataMode.UNRELIABLE);

        }

    }

    void ReWalk() {
        stamping = false;
    }

    public static int Serialize() {
        // Numbers elephants by their index in FindObjectsOfType. It gives each child collider an
        // ElephantCollider that points back here, adding one where missing, and returns the count.
        Elephant[] elephants = FindObjectsOfType(typeof(Elephant)) as Elephant[];
        for (int i = 0; i < elephants.Length; i++)
        {
            elephants[i].serializeNo = i;
	        if(elephants[i].elephant != null){
	    	    Collider[] colliders = elephants[i].elephant.GetComponentsInChildren<Collider>();

	    	    foreach (var collider in colliders) {
	    		    ElephantCollider elephantCollider = collider.GetComponent<ElephantCollider>();
	    		    if (elephantCollider == null) {
	    			    elephantCollider = collider.gameObject.AddComponent<ElephantCollider>();
	    		    }
                    elephantCollider.elephant = elephants[i];
	    	    }
	        }
        }
        return elephants.Length;
    }

    void Update() {
        // The T key runs the network-trigger path for this elephant without sending a packet.
        if (Input.GetKeyDown(KeyCode.T))
        {
            OnNetTrigger(serializeNo);
        }
    }

    IEnumerator Walk() {
        onTrack = true;
        float t = 0.0f;
        Vector3 oriPos = Vector3.zero, tempPos = Vector3.zero, targetPos = endPoint.localPosition;
        StartCoroutine(AlphaControl(true));

        while (t < 1) {
            // Stamping frames do not advance t, so the walk takes `time` seconds of non-stamping
            // frames.
            if (stamping) {
                yield return null;
            }
            else{
			    // Applies the position computed on the previous frame, then faces the next point
			    // converted to world space through this transform.
			    elephant.localPosition = tempPos;
			    t += Time.deltaTime / time;

			    tempPos = Vector3.Lerp(oriPos, targetPos, t);
			    elephant.LookAt(transform.TransformPoint(tempPos));
			    yield return null;
            }
        }
        // Fades out and snaps the elephant exactly to the end point.
        StartCoroutine(AlphaControl(false));
        elephant.localPosition = targetPos;
        onTrack = false;
    }
}
