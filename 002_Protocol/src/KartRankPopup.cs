/*
 * Shows the reward popup with a weekly award by rank, a daily award by points, and a countdown.
 * Start reads the local player's rank text and total PvP points and passes them to initMe.
 * KartRank feeds the countdown text every frame through SetLeftTime, and Update copies it to the
 * label. The close button calls setMeBack(false), which KartRank sets in its OnEnable to its own
 * popup toggle.
 */
using UnityEngine;
using System;

public class KartRankPopup : MonoBehaviour
{
	public delegate void callback(bool flg);
	
	public GameObject close;

	public GameObject[] popupDetail;

	public UILabel lefttime;

	public KartRankPopup.callback setMeBack;

	private string strCurLeftTime = string.Empty;

	/// <summary>
	/// Uses the same day, hour and minute split as KartRank but has no update-soon replacement;
	/// 3700 seconds give 1 hour and 1 minute, with the day part omitted.
	/// </summary>
	private string GetLeftTime(float time)
	{
		string text = string.Empty;
		int num = (int)time / 86400;
		int num2 = (int)(time % 86400f) / 3600;
		int num3 = (int)(time % 86400f) % 3600 / 60;
		if (num != 0)
		{
			text = num + AssetSysTextManager.Inst.GetText("AWARD_INFO_DAY");
		}
		if (num2 != 0)
		{
			text = text + num2 + AssetSysTextManager.Inst.GetText("KART_AWARD_INFO_HOUR");
		}
		return text + num3 + AssetSysTextManager.Inst.GetText("AWARD_INFO_MINUTE");
	}

	/// <summary>
	/// Hides every detail slot first. Slot 1 shows the weekly award only when a rank text exists
	/// and an award is configured for it. Its range collapses to one number when both ends match,
	/// so 1~1 becomes 1. Slot 0 shows the daily award for the point total only when hasPvp is set
	/// and an award is found, and it keeps the full range.
	/// </summary>
	public void initMe(string curRank, int valuenum)
	{
		GameObject[] array = this.popupDetail;
		for (int i = 0; i < array.Length; i++)
		{
			GameObject gameObject = array[i];
			gameObject.SetActive(false);
		}
		if (!string.IsNullOrEmpty(curRank))
		{
			this.popupDetail[1].SetActive(true);
			Protocol.t_conf_mail weedAward = KartRankAwardConfig.Instance.getWeedAward(curRank);
			if (weedAward == null)
			{
				this.popupDetail[1].SetActive(false);
			}
			else
			{
				string text = weedAward.GetSend_value1() + "~" + weedAward.GetSend_value2();
				if (weedAward.GetSend_value1() == weedAward.GetSend_value2())
				{
					text = weedAward.GetSend_value1().ToString();
				}
                this.popupDetail[1].GetComponent<KartRankPopupDetail>().Init(weedAward.GetGem(), weedAward.GetCoin(), weedAward.GetItem_type(), weedAward.GetItem_idx(), text, weedAward.GetItem_num());
            }
		}
		if (KartRankConfig.Instance.hasPvp)
		{
			Protocol.t_conf_mail dayAward = KartRankAwardConfig.Instance.getDayAward(valuenum);
			if (dayAward != null)
			{
				this.popupDetail[0].SetActive(true);
				string text2 = dayAward.GetSend_value1() + "~" + dayAward.GetSend_value2();
				this.popupDetail[0].GetComponent<KartRankPopupDetail>().Init(dayAward.GetGem(), dayAward.GetCoin(), dayAward.GetItem_type(), dayAward.GetItem_idx(), text2, dayAward.GetItem_num());
			}
		}
	}

	public void OnClose(GameObject obj)
	{
		this.setMeBack(false);
	}

	private void OnDisable()
	{
		UIEventListener component = UIEventListener.Get(this.close);
		component.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(component.onClick, new UIEventListener.VoidDelegate(this.OnClose));
	}

	private void OnEnable()
	{
		UIEventListener component = UIEventListener.Get(this.close);
		component.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(component.onClick, new UIEventListener.VoidDelegate(this.OnClose));
	}

	public void SetLeftTime(string strLeftTime)
	{
		this.strCurLeftTime = strLeftTime;
	}

	private void Start()
	{
		// Points default to 0 when the local player is not in the list.
		int valuenum = 0;
		if (KartRankConfig.Instance.getThisUserInfo((long)KartOptions.Instance.CharID) != null)
		{
			valuenum = KartRankConfig.Instance.getThisUserInfo((long)KartOptions.Instance.CharID).GetPvpPointTotal();
		}
		this.initMe(KartRankConfig.Instance.myrank, valuenum);
	}

	private void Update()
	{
		this.lefttime.text = this.strCurLeftTime;
	}

}
