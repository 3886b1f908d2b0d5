/*
 * Slides a dialog sprite in from one side, holds it, then slides it back out, using the
 * ConversationParam passed to SetConversation; Update starts the coroutine a frame later.
 */
using UnityEngine;
using System.Collections;

public class ConversationItem : MonoBehaviour 
{
	public UISprite sprite;
	
	private bool needToShow = false;
	
	public enum Direction
	{
		LEFT,
		RIGHT,
	}
	
	public Direction direction;
	
	private ConversationParam param;
	
	public void SetConversation(ConversationParam param)
	{
		// A null param is ignored, so any dialog already running is left untouched.
		if(param != null)
		{
			this.param = param;
			needToShow = true;
		}
	}
	
	private IEnumerator ShowDialog()
	{
		sprite.spriteName = param.spriteName;
		sprite.MakePixelPerfect();
		
		Vector3 targetPos;
		// The start and exit point is one sprite width plus 10 units to the left or right of
		// centre, depending on direction.
		sprite.transform.localPosition = targetPos = Vector3.right * ((direction == Direction.LEFT)? -1 : 1) * (sprite.width + 10);
		
		float t = 0;
		yield return new WaitForSeconds(param.delay);
		
		// Move In
		while(t < 1)
		{
			sprite.transform.localPosition = Vector3.Lerp(sprite.transform.localPosition, Vector3.zero, t);
			// t grows by deltaTime times speedIn, so a speed of 2 ends the slide after about 0.5
			// seconds.
			t += Time.deltaTime * param.speedIn;
			yield return null;
		}
		sprite.transform.localPosition = Vector3.zero;
		
		yield return new WaitForSeconds(param.last);
		
		// Move Out
		t = 0;
		while(t < 1)
		{
			sprite.transform.localPosition = Vector3.Lerp(sprite.transform.localPosition, targetPos, t);
			t += Time.deltaTime * param.speedOut;
			yield return null;
		}
	}
	
	void Update()
	{
		if(needToShow)
		{
			StopCoroutine("ShowDialog");
			StartCoroutine("ShowDialog");
			needToShow = false;
		}
	}
}
