/*
 * Every Interval_Time seconds advances a texture animation. Normal scrolls the main texture's U
 * offset, LED scrolls materials 1 and 2, and Arrow swaps in a texture from myPic.
 */
using UnityEngine;
using System.Collections.Generic;

public class UVIntervalAnimation : MonoBehaviour
{
		public float Interval_Time;  
		public int Period;   
		public UVAnimationType type;
		public List<Texture> myPic;
		public enum UVAnimationType
		{
				Normal, LED, Arrow
		}
		private float myInter; 
		private float start_time;
	
		// Use this for initialization
		void Start ()
		{
				// Period 4 gives steps of 0.25, so U runs 0, 0.25, 0.5, 0.75 and wraps back to 0
				// through % 1.
				myInter = 1f / Period;
		}

	
		void Update ()
		{
				start_time += Time.deltaTime;
				if (start_time > Interval_Time) {
						// Subtracting rather than resetting keeps the leftover time, so steps do
						// not drift, and at most one step happens per frame.
						start_time -= Interval_Time;
						switch (type) {
						case UVAnimationType.Normal:
							
								renderer.material.mainTextureOffset = new Vector2 ((renderer.material.mainTextureOffset.x + myInter) % 1f, 0);
								break;
						case UVAnimationType.LED:
								renderer.materials [1].mainTextureOffset = new Vector2 ((renderer.materials [1].mainTextureOffset.x + myInter) % 1f, 0);
								renderer.materials [2].mainTextureOffset = new Vector2 ((renderer.materials [2].mainTextureOffset.x + myInter) % 1f, 0);
								break;
						case UVAnimationType.Arrow:
								// The picture index changes every 0.5 s of level time, whatever
								// Interval_Time is. For example, 2.7 s with 3 pictures gives 5 % 3
								// = 2.
								renderer.material.SetTexture ("_MainTex", myPic [(int)(Time.timeSinceLevelLoad / 0.5f) % myPic.Count]);
								break;
						default:
								break;
						}
            
				}
		}
}
