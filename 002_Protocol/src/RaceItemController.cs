/*
 * Shows one race item in a list. SetRaceItemInfo looks the item up by id and fills the icon, price
 * and name, then clears the check mark; OnSelect toggles the mark, while Select and UnSelect set
 * it outright.
 */
using UnityEngine;

public class RaceItemController : MonoBehaviour
{
	private RaceitemManager.RaceItemInfo itemInfo;
	public UISprite m_SpriteIcon;
    public UILabel m_LabelPrice;
    public UILabel m_LabelName;
	public UISprite m_SpriteCheck;

	private AtlasManager m_AtlasMgr
	{
		get{ return AtlasManager.Instance; }
	}
	
	void OnSelect(GameObject obj)
	{
		m_SpriteCheck.enabled = !m_SpriteCheck.enabled;
	}
	
	public void Select()
	{
		m_SpriteCheck.enabled = true;
	}
	
	public void SetRaceItemInfo(int id)
	{
		// GetItemInfoById returns null for an unknown id, and the next lines use the result
		// directly, so the id must be registered in the manager.
		itemInfo = RaceitemManager.Instance.GetItemInfoById(id);
        m_SpriteIcon.spriteName = itemInfo.icon ;
        m_LabelPrice.text = itemInfo.price.ToString() ;
        m_LabelName.text = itemInfo.name;
        m_AtlasMgr.SetSprite(ref m_SpriteIcon, id);
		m_SpriteCheck.enabled = false;
	}
	
	public void UnSelect()
	{
		m_SpriteCheck.enabled = false;
	}
}
