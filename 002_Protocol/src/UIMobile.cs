using UnityEngine;

/// <summary>
/// A window of the game's screens. GUIManager puts it under the anchor it asks for (the centre
/// unless a panel says otherwise).
/// </summary>
public class UIMobile : MonoBehaviour
{
	public virtual DIRECTION GetAnchor()
	{
		return DIRECTION.CENTER;
	}
}
