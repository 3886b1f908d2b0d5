/*
 * Holds the seven-day login panel, its per-day item view and the reward record that DayAwardMain
 * and the popups read from SevenDayLoginConfig. The panel subscribes to showSevenDayLoginPanel in
 * Awake and unsubscribes in OnDestroy. The subscription therefore lasts for the object's lifetime
 * rather than only while it is active. The close button only deactivates the panel.
 */
using UnityEngine;

public class SevenDayLogin : MonoBehaviour {
	public GameObject close_btn;
	public GameObject[] items;

	static int day;

	void Awake () {
		Core.EventSystem.showSevenDayLoginPanel += show_panel;
	}
	void close(GameObject obj)
	{
		gameObject.SetActive(false);
	}
	void OnDestroy()
	{
		Core.EventSystem.showSevenDayLoginPanel -= show_panel;
	}
	/// <summary>
	/// Uses the item id's sprite when an id is set; otherwise it uses the first non-zero amount
	/// among gold, gem and oil, in that order. If all are zero, the icon and count are left
	/// unchanged.
	/// </summary>
	void setIcon(SevenDayLoginReward reward, ref UISprite icon, UILabel count)
	{
		if (reward.item_id != 0) {
			AtlasManager.Instance.SetSprite (ref icon, reward.item_id);
			count.text = string.Empty + reward.item_num;
		} else {
			if(reward.gold != 0)
			{
				icon.spriteName = "zjm_jb";
				count.text = string.Empty + reward.gold;
			}
			else if(reward.gem != 0)
			{
				icon.spriteName = "zjm_zs";
				count.text = string.Empty + reward.gem;
			}
			else if(reward.oil != 0)
			{
				icon.spriteName = "zjm_qy";
				count.text = string.Empty + reward.oil;
			}
		}
	}
	void show_panel(SevenDayLoginPacket packet)
	{
	}
	void Start ()
	{
		UIEventListener.Get (close_btn).onClick = close;
	}
}

public class SevenDayLoginItem : MonoBehaviour
{
	public UISprite icon1;
	public UISprite icon2;
	public UISprite icon3;
	public GameObject counts;
	public UILabel count1;
	public UILabel count2;
	public UILabel count3;
	public GameObject bg1;	
	public GameObject bg2;
	public GameObject rewarded1;	
	public GameObject rewarded2;
	public UISprite selected;
	public UISprite success;

	/// <summary>
	/// Switches the cell to its claimed look: the counts are hidden and the second background and
	/// reward marks are shown.
	/// </summary>
	public void setSelected()
	{
		counts.SetActive (false);
		selected.gameObject.SetActive (true);
		success.gameObject.SetActive (true);
		bg1.SetActive (false);
		bg2.SetActive (true);
		rewarded1.SetActive (false);
		rewarded2.SetActive (true);
	}
}

public class SevenDayLoginReward
{
	public int id;
	public int day;
	public byte item_type;
	public int item_num;
	public int item_id;
	public string desc;
	public int oil;
	public int gem;
	public int gold;
	public int doubleviplevel;
}
