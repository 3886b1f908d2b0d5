/*
 * Shows one row of the invite popup. Set stores the friend, and Select toggles the row's
 * highlight. Set writes the absolute list index into midx, which InviteFriend uses to find the
 * invited friend.
 */
using UnityEngine;
using Protocol;
using Common;

public class InviteFriendDetail : MonoBehaviour
{
    public UISprite head;
    public UILabel name;
    public UISprite itemicon;
    public UILabel level;
    public UISprite vip;
    public UISprite viplevel;
    public UISprite bgSelect;
    public UILabel online;
    public UISprite[] stars;

    [HideInInspector]
    public int mfriendidx;

    [HideInInspector]
    public int midx;
    public FriendInfo info;

    public void Select(bool state)
    {
        bgSelect.gameObject.SetActive(state);
    }

    public void Set(FriendInfo info,int mIndex)
    {
        // The friend's name is logged at error level on every Set.
        Log.Logger.Error("{0}", info.GetName());
        this.info = info;
        midx = mIndex;
        
        name.text = info.GetName();
        AtlasManager.Instance.SetSprite(ref this.itemicon, info.GetKartItemIdx());
        int star = info.GetKartStar();
        // Shows the first `star` stars and hides the rest up to three. A value of 2 shows stars[0]
        // and stars[1] and hides stars[2]. This needs at least three stars and a value of no more
        // than 3.
        for (int i = 0; i < star; i++)
        {
            stars[i].gameObject.SetActive(true);
        }
        for (int i = star; i < 3;i++)
        {
            stars[i].gameObject.SetActive(false);
        }

        level.text = "LV." + UserLevelManager.Instance.GetLevelByExp(info.GetRushPoint()).ToString();
        if (info.GetVip() > 0)
        {
            viplevel.spriteName = "VIP_" + info.GetVip();
            vip.gameObject.SetActive(true);
        }
        else
        {
            vip.gameObject.SetActive(false);
        }
        if (info.GetIsOnline())
        {
            online.text = AssetSysTextManager.Inst.GetText("ONLINE");
            online.color = Color.green;
        }
        else
        {
            online.text = AssetSysTextManager.Inst.GetText("OFFLINE");
            online.color = Color.red;
        }
        // Unlike FriendDetail there is no ContainsKey check, so the friend's face key must exist
        // in the face table.
        head.spriteName = KartHeadIconConfig.Instance.GetFaces()[info.GetFace()].GetIcon();
    }

}
