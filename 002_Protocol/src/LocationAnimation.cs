/*
 * Moves the object from its starting local position toward endPosition and back once per
 * tranformTime, with curve shaping the path.
 */
using UnityEngine;

public class LocationAnimation : MonoBehaviour
{
		public Vector3 endPosition;
		public AnimationCurve curve;
		public float tranformTime;

		private Vector3 startPositon;
		private float usedTime;
		private float half_Time;
		private Vector3 range;

		// Use this for initialization
		void Start ()
		{
				this.startPositon = this.transform.localPosition;
				this.usedTime = 0;
				half_Time = tranformTime / 2;
				this.range = endPosition - startPositon;
		}
	
		// Update is called once per frame
		void Update ()
		{
				usedTime += Time.deltaTime;
				usedTime = usedTime % tranformTime;

				// t goes from 0 to 1 and back. With tranformTime 2 and usedTime 1.5, half_Time is
				// 1, so t = 2 - 1.5 = 0.5.
				float t = usedTime <= half_Time ? usedTime / half_Time : 2 - usedTime / half_Time;

				transform.localPosition = startPositon + range * curve.Evaluate (t);
		}
}
