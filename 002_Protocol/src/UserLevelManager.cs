/*
 * Lazily created singleton that holds an ordered list of level rows and uses it to turn an
 * experience total into a level, a progress figure or a glove sprite name, and to open a popup
 * text animation after level-ups, upgrades and purchases. Most lookups walk m_LevelList in the
 * order rows were added and stop at the first row whose needAllExp exceeds the given exp, so
 * results assume rows were added by ascending threshold. PlayTextAni caches the popup's "gold"
 * child in m_GoldObj, which PlayBuySucceedAni then uses with the target position and currency flag
 * set earlier by SetGoldMoveTargetObj.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserLevelManager
{
	private static UserLevelManager instance;
	
	private List<LevelItem> m_LevelList = new List<LevelItem>();
	private GameObject m_GoldObj = null;
	private Vector3 m_TargetPos = new Vector3();
	private bool m_bUseGold = false;
	private bool m_bRunGoldAction = true;

	public static UserLevelManager Instance
	{
		get {
			if (instance == null)
				instance = new UserLevelManager();
			
			return instance;
		}
	}

	public void AddLevelItem(LevelItem levelItem)
	{
		m_LevelList.Add(levelItem);
	}

	/// <summary>
	/// Gives the level being worked toward: with thresholds 100 and 250, exp 120 returns the second
	/// row's levelNum. An empty list, or exp at or past every threshold, gives 1.
	/// </summary>
	public int GetLevelByExp(int exp)
	{
		foreach(LevelItem levelItem in m_LevelList)
		{
			if(levelItem.needAllExp > exp)
			{
				return levelItem.levelNum;
			}
		}
		
		return 1;
	}

	/// <summary>
	/// The second argument is a gain added to before, so this is true only when that gain moves the
	/// player to a higher level.
	/// </summary>
	public bool IsLevelUpdate(int before, int after)
	{
		return (GetLevelByExp(before) < GetLevelByExp(before + after));
	}

	/// <summary>
	/// Returns needDidExp of the row the current RushPoint is working toward, or -1 when no row's
	/// threshold is above it.
	/// </summary>
	public int getUpdateNeedExp()
	{
		int exp = KartOptions.Instance.RushPoint;
		foreach(LevelItem levelItem in m_LevelList)
		{
			if(levelItem.needAllExp > exp)
			{
				return levelItem.needDidExp;
			}
		}
		
		return -1;
	}
	
	/// <summary>
	/// Progress inside the current level: for a levelNum 1 row, levelNum-2 is negative and exp is
	/// returned as is. Otherwise the list entry at index levelNum-2 is subtracted, e.g. previous
	/// threshold 250 and exp 300 give 50.
	/// </summary>
	public int getUpdateHavedExp()
	{
		int exp = KartOptions.Instance.RushPoint;
		foreach(LevelItem levelItem in m_LevelList)
		{
			if(levelItem.needAllExp > exp)
			{
				return (levelItem.levelNum-2) < 0 ? exp : (exp - m_LevelList[levelItem.levelNum - 2].needAllExp);
			}
		}
		
		return -1;
	}

	/// <summary>
	/// Returns 0 when no row has the requested level.
	/// </summary>
	public int getExpBylevel(int level)
	{
		foreach(LevelItem levelItem in m_LevelList)
		{
			if(levelItem.levelNum == level)
			{
				return levelItem.needAllExp;
			}
		}
		
		return 0;
	}

	/// <summary>
	/// Returns null both when no row matches and when the scan throws.
	/// </summary>
	public string GetGloveNameByExp(int exp)
	{
		try
		{
			foreach(LevelItem levelItem in m_LevelList)
			{
				if(levelItem.needAllExp > exp)
				{
					return levelItem.gloveImgName;
				}
			}
			
			return null;
		}
		catch (System.Exception)
		{
			return null;
		}
	}

	/// <summary>
	/// An unmatched lookup falls back to the "glove_b2" sprite.
	/// </summary>
	public void SetGloveImg(ref UISprite sprite)
	{
		string str = GetGoloveNameByPVPPoint(KartOptions.Instance.current_weekly_challengepoint);
		if (str != null)
		{
			sprite.spriteName = str;
		}
		else
		{
			sprite.spriteName = "glove_b2";
		}
	}

	public void SetGloveImg(ref UISprite sprite, int point)
	{
		string str = GetGoloveNameByPVPPoint(point);
		if (str != null)
		{
			sprite.spriteName = str;
		}
		else
		{
			sprite.spriteName = "glove_b2";
		}
	}

	
	/// <summary>
	/// Points are capped at 5999 and divided by 100, so every 100 points selects the next list
	/// index, e.g. 1250 picks index 12 and the cap picks index 59.
	/// </summary>
	public string GetGoloveNameByPVPPoint(int point)
	{
		if (point > 5999)
		{
			point = 5999;
		}
		int num = point / 100;
		return m_LevelList[num].gloveImgName;
	}

	/// <summary>
	/// Nothing happens if the window cannot be raised. Scale and position are reset after
	/// reparenting so the popup sits at the new parent's origin, and m_GoldObj is replaced and
	/// hidden on every call.
	/// </summary>
	private void PlayTextAni(string textName, Transform parent, bool hideBg)
	{
		GameObject g = Core.EventSystem.RaiseWindowVisible(UISTATE.LEVELUP, true);
		if (g != null)
		{
			if (null != parent)
			{
				g.transform.parent = parent;
			}
			else
			{
				g.transform.parent = UICamera.mainCamera.gameObject.transform;
			}

			if(hideBg)
			{
				g.transform.FindChild("Levelup/SpriteGray").GetComponent<UISprite>().enabled = false;
			}
			else
			{
				g.transform.FindChild("Levelup/SpriteGray").GetComponent<UISprite>().enabled = true;
			}

			g.transform.localScale = Vector3.one;
			g.transform.localPosition = Vector3.zero;

			m_GoldObj = g.transform.FindChild("gold").gameObject;
			if (m_GoldObj != null)
			{
				m_GoldObj.SetActive(false);
			}
			
			g.transform.FindChild("Levelup/Text/Label").GetComponent<UILabel>().text = AssetSysTextManager.Inst.GetText(textName);
			g.transform.FindChild("Levelup").animation.Play();
			
			if ("LEVELUP" == textName)
			{
				g.transform.FindChild("max_oil").gameObject.SetActive(true);
				g.transform.FindChild("gloves").gameObject.SetActive(true);
				UISprite sprite1 = g.transform.FindChild("gloves/gloves_front").GetComponent<UISprite>();
				UISprite sprite2 = g.transform.FindChild("gloves/gloves_current").GetComponent<UISprite>();
				// For level 4, entries 2 and 3 give the previous and current glove; below level 2
				// the sprites are left unchanged.
				int num = this.GetLevelByExp(KartOptions.Instance.RushPoint);
				int num2 = num - 1;
				if (((num > 0) && (num2 > 0)))
				{
					sprite1.spriteName = m_LevelList[num2 - 1].gloveImgName;
					sprite2.spriteName = m_LevelList[num - 1].gloveImgName;
				}
			}
			else
			{
				g.transform.FindChild("max_oil").gameObject.SetActive(false);
				g.transform.FindChild("gloves").gameObject.SetActive(false);
			}

			Animation ani = g.GetComponentInChildren<Animation>();
			if(null != ani)
			{
				ani.Play();
			}

			// The level-up popup stays 5.5 seconds, every other message 1.5 seconds.
			if ("LEVELUP" == textName)
			{
				g.GetComponent<DelayHide>().HideAfterSeconds(5.5f);
			}
			else
			{
				g.GetComponent<DelayHide>().HideAfterSeconds(1.5f);
			}
		}
	}
	
	private void PlayTextAni(string textName)
	{
		this.PlayTextAni(textName, null, false);
	}

	
	public void PlaySkillStrengthAni()
	{
		this.PlayTextAni("SKILL_STRENGTH_SUCCEED");
	}
	
	public void PlayCompoundSucceedAni(Transform parent)
	{
		this.PlayTextAni("COMPOUND_SUCCEED", parent, true);
	}
	
	public void PlayDecomposeSucceedAni(Transform parent)
	{
		this.PlayTextAni("DECOMPOSE_SUCCEED", parent, true);
	}
	
	public void PlayStrengthAni()
	{
		this.PlayTextAni("STRENGTH_SUCCEED");
	}
	
	public void PlayRankUpSucceedAni(Transform parent)
	{
		this.PlayTextAni("LEVELUP_SUCCEED", parent, true);
	}

	
	public void PlayRankUpFailedAni()
	{
		this.PlayTextAni("LEVELUP_FAILED");
	}
	
	public void PlayUpdateAni(Transform parent)
	{
		this.PlayTextAni("LEVELUP", parent, false);
	}

	public void PlayBuySucceedAni()
	{
		this.PlayTextAni("BUY_SUCCEED");
		// Relies on the PlayTextAni call above having refreshed m_GoldObj.
		if(m_bRunGoldAction)
		{
			if(m_bUseGold)
			{
				m_GoldObj.GetComponent<UISprite>().spriteName = "zjm_jb";		
			}
			else
			{
				m_GoldObj.GetComponent<UISprite>().spriteName = "zjm_zs";		
			}

			this.RunGoldMoveAction();
		}
	}

	/// <summary>
	/// Adds the local positions of obj and up to six ancestors, stopping early at the root, then
	/// shifts x by 110.
	/// </summary>
	public void SetGoldMoveTargetObj(GameObject obj, bool useGold)
	{
		Transform trans = obj.transform;
		Vector3 pos = new Vector3();
		for(int i=0; i<7; i++)
		{
			if(trans == null)
			{
				break;
			}

			pos += trans.localPosition;
			trans = trans.parent;
		}

		pos.x += 110;
		m_TargetPos = pos;
		
		m_bUseGold = useGold;

		// Re-enables the gold move, undoing an earlier NoGoldAction.
		m_bRunGoldAction = true;
	}

	public void RunGoldMoveAction()
	{
		if(m_GoldObj != null)
		{
			// After half a second the gold object is shown and sent toward the stored target.
			m_GoldObj.GetComponent<DelayShow>().ShowAfterSeconds(0.5f, m_TargetPos);
		}
	}

	public void NoGoldAction()
	{
		m_bRunGoldAction = false;
	}
	
	/// <summary>
	/// The next Instance access creates a fresh manager with an empty level list.
	/// </summary>
	public static void Destoryme()
	{
		instance = null;
	}
}
