/*
 * Places the object at StartPoint_W on start. Each frame it moves forward by the Vertical axis at
 * speed and turns about y by the Horizontal axis at angelSpeed, both scaled by frame time.
 */
using UnityEngine;

public class TestCar : MonoBehaviour {
	public float speed = 30;
	public float angelSpeed = 60;
	// Use this for initialization
	void Start () {
		Transform t=GameObject.Find("StartPoint_W").transform;
		this.gameObject.transform.position=t.position;

	}
	
	// Update is called once per frame
	void Update () {
		float dir=Input.GetAxis("Horizontal");
		float distance=Input.GetAxis("Vertical");
		if(dir!=0||distance!=0)
		{
			rigidbody.transform.Translate(0,0,distance*Time.deltaTime*speed);
			rigidbody.transform.Rotate(0,dir*Time.deltaTime*angelSpeed,0);
		}
	}
}
