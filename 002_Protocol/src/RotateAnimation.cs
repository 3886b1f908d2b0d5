/*
 * Spins the object about its local x, y or z axis, picked by type, at Speed degrees per second
 * plus a fresh random jitter each frame.
 */
using UnityEngine;

public class RotateAnimation : MonoBehaviour
{
		public float Speed;
		public float randomRange;
		public RotateType type;
		public enum RotateType
		{
				x, y, z
		}
		private Vector3 rotatePointToZero;
	
		// Use this for initialization
		void Start ()
		{
				switch (type) {
				case RotateType.x:
						this.rotatePointToZero = Vector3.right;
						break;
				case RotateType.y:
						this.rotatePointToZero = Vector3.up;
						break;
				case RotateType.z:
						this.rotatePointToZero = Vector3.forward;
						break;
				default:
						this.rotatePointToZero = Vector3.zero;
						break;
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
				// With Speed 90, randomRange 10 and a 0.02 s frame, each step turns between 1.6
				// and 2.0 degrees.
				this.transform.Rotate (                        
					rotatePointToZero, Time.deltaTime * (Speed + Random.Range (-randomRange, randomRange)));
		}
}
