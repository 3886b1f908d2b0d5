/*
 * Fills a UISprite from empty to full over seconds of physics time each time the component is
 * enabled, then empties it and stops until the next enable.
 */
using UnityEngine;

public class AmountEffect : MonoBehaviour
{	
     public UISprite sprite;
	 public float seconds;
	 private bool state = false;
	 private double step = 0.0;
	 private float pasttime;
	 // Use this for initialization
	 void Start ()
	{
		 sprite = sprite.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}
	
	void FixedUpdate()
	{
		 if(state)
		 {
				 pasttime += Time.fixedDeltaTime;
		         // Clamping makes step reach exactly 1, so the equality check below ends the fill;
		         // with seconds 2 and a 0.02 s fixed step, that takes 100 ticks.
		         if(pasttime>seconds)
		         pasttime = seconds;
		         step = pasttime / seconds;     
	             sprite.fillAmount = (float)step;
	             if(sprite.fillAmount==1)
	             {
		            sprite.fillAmount = 0;
		            state = false;
		 	        pasttime = 0;
	              }
	     }
	}
	
	void OnEnable()
	{
		state = true;
	}
}
