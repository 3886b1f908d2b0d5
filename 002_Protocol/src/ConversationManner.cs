/*
 * Pairs the left and right dialog params; GetTime returns the longer total duration and counts a
 * null side as zero.
 */
using UnityEngine;

public class ConversationManner
{
	public ConversationParam left;
	public ConversationParam right;
	
	public ConversationManner(ConversationParam left, ConversationParam right)
	{
		this.left = left;
		this.right = right;
	}
	
	public float GetTime()
	{
		return Mathf.Max(((left != null) ? left.GetTime() : 0), ((right != null) ? right.GetTime() : 0));
	}
}
