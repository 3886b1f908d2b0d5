using Protocol;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists the achievements of the last stored response as pages of cells, unclaimed first, then
/// by achievement index, paged by the buttons; the companion of MissionPanel.
/// </summary>
public class AchievementPanel : MonoBehaviour
{
	/// <summary>
	/// Last achievement list response; the layout redraws from it.
	/// </summary>
	public static AchievementRep resp;

	[SerializeField]
	private GameObject btnClose;
	[SerializeField]
	private GameObject btnPagePrev;
	[SerializeField]
	private GameObject btnPageNext;
	[SerializeField]
	private UILabel btnPageLabel;
	[SerializeField]
	private AchievementPanelCell[] cells;

	private List<AchievementInfo> infos = new List<AchievementInfo>();
	private int pageTotal;
	private int pageCurrent;

	void Awake()
	{
		UIEventListener.Get(btnClose).onClick = delegate
		{
			Core.EventSystem.RaiseShowMask(false);
			gameObject.SetActive(false);
		};
		UIEventListener.Get(btnPagePrev).onClick = delegate { ChangeCurrentPage(-1); };
		UIEventListener.Get(btnPageNext).onClick = delegate { ChangeCurrentPage(1); };
	}

	void OnEnable()
	{
		DoLayout();
	}

	/// <summary>
	/// Also the cells' after-claim callback, so a claim re-sorts the list.
	/// </summary>
	void DoLayout()
	{
		infos.Clear();
		if (resp != null)
		{
			infos.AddRange(resp.GetAchievementDic().Values);
		}
		infos.Sort(delegate(AchievementInfo x, AchievementInfo y)
		{
			int status = x.GetAwardStatus().CompareTo(y.GetAwardStatus());
			return status != 0 ? status : x.GetAchievementIdx().CompareTo(y.GetAchievementIdx());
		});
		pageTotal = (infos.Count + cells.Length - 1) / cells.Length;
		pageCurrent = 0;
		ChangeCurrentPage(0);
	}

	private void ChangeCurrentPage(int delta)
	{
		int last = pageCurrent;
		pageCurrent = Mathf.Clamp(pageCurrent + delta, 0, Mathf.Max(0, pageTotal - 1));
		if (last != pageCurrent)
		{
			UITools.SlideAnimation(cells[0].transform.parent, delta > 0);
		}
		for (int i = 0; i < cells.Length; i++)
		{
			int index = i + pageCurrent * cells.Length;
			cells[i].gameObject.SetActive(index < infos.Count);
			if (index < infos.Count)
			{
				cells[i].Reset(infos[index], DoLayout);
			}
		}
		btnPageLabel.text = Mathf.Min(1 + pageCurrent, pageTotal) + "/" + pageTotal;
	}
}
