/*
 * Shows one row of the partner list. Reset fills the row from a FriendInfo, select switches its
 * highlight on or off, and UserId gives the key that ChoosePartner stores when the row is
 * selected.
 */
using UnityEngine;
using Protocol;

public class ChoosePartnerCell: MonoBehaviour {
	
	[SerializeField]
	private UILabel nameLabel;
	[SerializeField]
	private UILabel userLevelLabel;
	[SerializeField]
	private UILabel onlineLabel;
	[SerializeField]
	private UISprite vipLevel;
	[SerializeField]
	private UISprite backSprite;
	[SerializeField]
	private UISprite seletSprite;
	[SerializeField]
	private UISprite iconSprite;
    [SerializeField]
    private KartDetailSmall detail;
    [HideInInspector]
    public FriendInfo info;
    private int userId=-1;
	public void Reset( FriendInfo info )
	{
        // userId and the highlight are reset before the nameLabel check, so UserId is correct even
        // when no labels are assigned, though info is then left unset.
        userId = info.GetKey();

        select(false);

		if( nameLabel != null )
		{
			nameLabel.text = info.GetName( );	
			// The level shown is worked out from the rush point value through UserLevelManager.
			userLevelLabel.text = "LV." + UserLevelManager.Instance.GetLevelByExp( info.GetRushPoint( ) );
			onlineLabel.text = string.Empty;

            this.info = info;
            Item item = ItemManager.Instance.GetItemById(info.GetKartItemIdx());
            // The kart item index passed here is also what KartDetailSmall uses to look up the
            // kart's definition.
            detail.Init(null, item.item_name, item.attri_desc,(byte)item.m_Rank, item.asset, info.GetKartStar(), item.idx, 0, 0);

            // If the face key is not found, the icon keeps the sprite set by an earlier Reset.
            if (KartHeadIconConfig.Instance.GetFaces().ContainsKey(info.GetFace()))
            {
                iconSprite.spriteName = KartHeadIconConfig.Instance.GetFaces()[info.GetFace()].GetIcon();
            }      
		}
	}

    public void select(bool b)
    {
        if (seletSprite != null)
            seletSprite.gameObject.SetActive(b);
    }

    public int UserId
    {
        get { return userId;}
    }

}
