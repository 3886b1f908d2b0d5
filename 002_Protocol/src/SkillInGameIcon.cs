using UnityEngine;

/// <summary>
/// The race HUD icon that flashes when a skill acts: it shows the skill's icon for a moment.
/// </summary>
public class SkillInGameIcon : MonoBehaviour
{
	public UISprite icon;
	public float showTime = 1.5f;

	public void PlayEffect(string iconName)
	{
		icon.spriteName = iconName;
		gameObject.SetActive(true);
		CancelInvoke("Hide");
		Invoke("Hide", showTime);
	}

	private void Hide()
	{
		gameObject.SetActive(false);
	}
}
