using UnityEngine;

namespace UISystem
{
	/// <summary>
	/// A button that stays on or off, showing its on or off sprite.
	/// </summary>
	public class StateButton : MonoBehaviour
	{
		public UISprite m_Sprite;
		public string m_OnSprite;
		public string m_OffSprite;

		public STATE_BUTTON_STATE m_State = STATE_BUTTON_STATE.OFF;

		public virtual void ButtonOn()
		{
			m_State = STATE_BUTTON_STATE.ON;
			m_Sprite.spriteName = m_OnSprite;
		}

		public virtual void ButtonOff()
		{
			m_State = STATE_BUTTON_STATE.OFF;
			m_Sprite.spriteName = m_OffSprite;
		}

		public virtual void ChangeStateONOFF()
		{
			if (m_State == STATE_BUTTON_STATE.ON)
			{
				ButtonOff();
			}
			else
			{
				ButtonOn();
			}
		}
	}
}
