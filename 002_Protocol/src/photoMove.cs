using UnityEngine;

public class photoMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Starts a new one-second iTween shake every frame.
        iTween.ShakePosition(gameObject,new Vector3(0.1f,0.1f,0.0f),1f);
	}
}
