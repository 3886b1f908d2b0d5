/*
 * Shows an in-game dialog on each InGameConversationEvent, passing the chosen pair of params to
 * the left and right items and running the supplied callbacks shortly before the dialog ends.
 */
using UnityEngine;

public class InGameConversation : MonoBehaviour 
{
	public ConversationItem left;
	public ConversationItem right;

	private ConversationEnd endCall;
	
	/// <summary>
	/// Indexed by the int value of ConversationType, so the enum order must match these three
	/// entries.
	/// </summary>
	ConversationManner[] conversationManners = new ConversationManner[]
	{
		new ConversationManner(new ConversationParam("PlayerCon1", 0, 3, 2), new ConversationParam("BossCon1", 1, 2, 2)),
		new ConversationManner(null, new ConversationParam("BossCon2", 0, 3, 2)),
		new ConversationManner(null, new ConversationParam("BossCon3", 0, 3, 2))
	};
	
	private void Awake()
	{
		Core.EventSystem.InGameConversationEvent += OnShowDialog;
	}
	
	private void OnDestroy()
	{
		Core.EventSystem.InGameConversationEvent -= OnShowDialog;
	}
	
	private void OnShowDialog(ConversationType type, ConversationEnd call)
	{
		gameObject.SetActive(true);
		
		left.SetConversation(conversationManners[(int)type].left);
		right.SetConversation(conversationManners[(int)type].right);
		
		if(call != null)
		{
			endCall += call;
		}
		
		CancelInvoke("CompleteCall");
		// Callbacks run half a second early: entry 0 lasts max(4, 4) = 4, so CompleteCall fires at
		// 3.5 seconds.
		Invoke("CompleteCall", conversationManners[(int)type].GetTime() - 0.5f);
	}
	
	private void CompleteCall()
	{
		if(endCall != null)
		{
			endCall();
			endCall = null;
		}
	}
}
