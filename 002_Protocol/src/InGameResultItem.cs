/*
 * Fills one row of the race result list. ShowInfo writes the name and time labels, picks the
 * colours and background for the player's own row or for another player's row, and sets the kart
 * sprite from an item id. The team overload first shows the blue or red name background and then
 * runs the plain ShowInfo.
 */
using UnityEngine;

public class InGameResultItem : MonoBehaviour 
{
    [SerializeField]
    private UILabel       m_LabelName;
    [SerializeField]
    private UILabel       m_LabelTime;
    [SerializeField]
    private UISprite      m_SpriteMySelfBg;
    [SerializeField]
    private UISprite      m_SpriteOtherBg;
    [SerializeField]
    private Color         m_MyselfTimeColor;
    [SerializeField]
    private Color         m_MyselfNameColor;
    [SerializeField]
    private Color         m_OtherTimeColor;
    [SerializeField]
    private Color         m_OtherNameColor;

    [SerializeField]
    private UISprite      m_SpriteBlueNameBg;
    [SerializeField]
    private UISprite      m_SpriteRedNameBg;
    
    [SerializeField]
    private UISprite      m_SpriteKart;

    private int           m_BlueNum = 0;

    void ActiveMyselfBg(bool active)                        //激活背景
    {
        // The two backgrounds are always set to opposite states, so when both are assigned exactly
        // one of them shows.
        if (null != m_SpriteMySelfBg)
            m_SpriteMySelfBg.enabled = active;

        if (null != m_SpriteOtherBg)
            m_SpriteOtherBg.enabled = !active;
    }

    void SetNameBgByTeam(int teamNum)                       //设置背景
    {
        // m_BlueNum is never changed from 0 in this class, so team 0 gets the blue name background
        // and any other team number gets the red one.
        bool isBlue = (teamNum == m_BlueNum);               //是否是蓝色阵营

        m_SpriteBlueNameBg.enabled = isBlue;
        m_SpriteRedNameBg.enabled = !isBlue;
    }

    public void ShowInfo(bool bMyself, string name, string time, int kartItemId)        //显示参赛者姓名、时间
    {
        if (bMyself)
        {
            m_LabelName.color = m_MyselfNameColor;
            m_LabelTime.color = m_MyselfTimeColor;

            ActiveMyselfBg(true);
        }
        else
        {
            m_LabelName.color = m_OtherNameColor;
            m_LabelTime.color = m_OtherTimeColor;
            ActiveMyselfBg(false);
        }

        m_LabelName.text = name;
        m_LabelTime.text = time;

        // The sprite field is passed by ref, so this call may replace the reference the field
        // holds.
        AtlasManager.Instance.SetSprite(ref m_SpriteKart,kartItemId);
    }

    public void ShowInfo(bool bMyself, string name, string time, int kartItemId,int teamNum)//用于组队模式显示赛车名字、时间
    {                                                                                   //给赛车名字 制定背景
        SetNameBgByTeam(teamNum);

        ShowInfo(bMyself, name, time, kartItemId);
    }
}
