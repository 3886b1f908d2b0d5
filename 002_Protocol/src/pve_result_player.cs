/*
 * Fills one row of a race result list. Each init overload formats a finish time and sets the name,
 * portrait and kart detail widget. It also turns on at most one of the self, blue or red
 * backgrounds and stores the kart slot the row stands for. The PVPUser overload finds that slot by
 * matching the user serial against KartManager's kart parameters; the RaceResultElem overloads
 * take it from the element. Awake subscribes to ShowKartExpressionEvent and OnDestroy
 * unsubscribes. OnShowExpression shows the expression sprite only for a matching slot and hides it
 * two seconds later.
 */
using System;
using Core;
using UnityEngine;
using System.Collections.Generic;
using Protocol;
public class pve_result_player : MonoBehaviour
{
    /// <summary>
    /// User index of the row's player, set by the PVPUser init and sent by addfriend.
    /// </summary>
    private int pvpuid;

    /// <summary>
    /// KartManager slot this row follows for expression events. The PVPUser path sets it to -1 when
    /// no slot matches.
    /// </summary>
    private int kartIndex;
    public KartDetailSmall detail;
    public UISprite roleIcon;
    public UILabel name;
    public UILabel useTime;
    public GameObject winning;
    public UILabel winningLabel;
    public UISprite backGround;
    public GameObject redback;
    public GameObject blueback;
    public GameObject selefback;
    public GameObject addfriendbtn;
    public UISprite expression;
    /// <summary>
    /// Sends the friend application and its notification for pvpuid, then shows the success tip at
    /// once without waiting for any reply.
    /// </summary>
    private void addfriend(GameObject obj)
    {
        KartPacketRequest.RushApplyFriend(pvpuid);
        KartPacketRequest.RushNotifyApplyFriendRequest(pvpuid);
        MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("SUCCESS_APPLY_FRIEND"), POPUP_MSG_TYPE.Tip, 0, null);
    }

    void Awake()
    {
        EventSystem.ShowKartExpressionEvent += OnShowExpression;
        // The expression sprite is optional. Every access is null-checked except in
        // HideExpression, which only runs through the Invoke scheduled after such a check.
        if (expression != null)
        {
            expression.gameObject.SetActive(false);
        }
    }

    private void HideExpression()
    {
        expression.gameObject.SetActive(false);
    }

    public void init(PVPUser user)
    {
        // userRecord counts hundredths of a second. For example, 7523.4 rounds to 7523, which is
        // 75 seconds (1 min, 15 s) and 23 hundredths. The "0" prefix and the last-two-characters
        // cut pad each part, giving "01 : 15 : 23".
        string min = "0" + Convert.ToString((Mathf.RoundToInt(user.userRecord) / 100) / 60);
        string sec = "0" + Convert.ToString((Mathf.RoundToInt(user.userRecord) / 100) % 60);
        string mSec = "0" + Convert.ToString(Mathf.RoundToInt(user.userRecord) % 100);
        useTime.text = string.Format("{0} : {1} : {2}", min.Substring(min.Length - 2), sec.Substring(sec.Length - 2), mSec.Substring(mSec.Length - 2));
        name.text = user.userName;
        // Every optional element is switched off first, so only the branches below turn on the
        // ones that apply to this user.
        addfriendbtn.SetActive(false);
        selefback.SetActive(false);
        blueback.SetActive(false);
        redback.SetActive(false);
        pvpuid = (int)user.userIdx;
        Item faceItem = ItemManager.Instance.GetItemById(user.charItemIdx);
        Item kartBodyItem = ItemManager.Instance.GetItemById(user.kartItemIdx);
        roleIcon.spriteName = faceItem.asset;
        List<RushItemInfo> rushItemBodyList = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.BODY);
        detail.Init(null,kartBodyItem.item_name, kartBodyItem.attri_desc, kartBodyItem.m_Rank,kartBodyItem.asset,user.kartStar, kartBodyItem.idx, 0, 0);      
        // The local player's row gets the self background and no add-friend button. Every other
        // row gets the button wired to addfriend.
        if (user.userIdx == KartOptions.Instance.CharID)
        {
            selefback.SetActive(true);
        }
        else
        {
            selefback.SetActive(false);
            addfriendbtn.SetActive(true);
            UIEventListener.Get(addfriendbtn).onClick = addfriend;

        }
        // Team 0 leaves both team backgrounds off, team 1 shows blue, and any other value shows
        // red.
        if (user.team != 0)
        {
            if (user.team == 1)
            {
                blueback.SetActive(true);
            }
            else
            {
                redback.SetActive(true);
            }
        }


        winning.SetActive(false);
        // Finds this user's kart slot by matching user serial, skipping empty slots, so
        // expressions raised for that slot reach this row; -1 when no slot matches.
        kartIndex = -1;
        for (int i = 0; i < KartManager.MAX_KART; i++)
        {
            if (KartManager.Instance.goKart_[i] == null
                 || (KartManager.Instance.goKart_[i].controller_ == null)) continue;
            if (user.userSN == KartManager.Instance.parameter_.kart_[i].userid_)
            {
                kartIndex = i;
                break;
            }
        }
        // A user with no kart slot (one who left) keeps the row's own atlas.
        if (expression != null && kartIndex >= 0)
        {
            expression.atlas = KartManager.Instance.goKart_[kartIndex].controller_.ExpressionSprite.atlas;
        }
    }

    public void init(RaceResultElem elem, DataBot bot)
    {
        // raceTime_ is scaled from seconds to milliseconds before formatting. For example, 75.236
        // becomes 75236, giving 1 minute, 15 seconds and 236 ms.
        elem.raceTime_ *= 1000;
        String min = "0" + Convert.ToString((Mathf.RoundToInt(elem.raceTime_) / 1000) / 60);
        String sec = "0" + Convert.ToString((Mathf.RoundToInt(elem.raceTime_) / 1000) % 60);
        String mSec = "00" + Convert.ToString(Mathf.RoundToInt(elem.raceTime_) % 1000);
        // "00" + "236" is "00236". Taking two characters starting three from the end gives "23",
        // so hundredths are shown and the last millisecond digit is dropped, not rounded. 5 ms
        // gives "005", which shows as "00".
        useTime.text = string.Format("{0} : {1} : {2}", min.Substring(min.Length - 2), sec.Substring(sec.Length - 2), mSec.Substring(mSec.Length - 3, 2));
        name.text = elem.name_;
        selefback.SetActive(false);
        blueback.SetActive(false);
        redback.SetActive(false);
        addfriendbtn.SetActive(false);
        // A non-null bot makes this an AI row. Otherwise, a name different from DefaultUserName
        // makes it a friend row, and the default name makes it the local player's row.
        if (bot != null)
        {         
            Item faceItem = ItemManager.Instance.GetItemById(bot.characterItemId);
            roleIcon.spriteName = faceItem.asset;
            Item kartBodyItem = ItemManager.Instance.GetItemById(bot.bodyItemId);
            int stagenum = 0;
            // In normal PvE the star level comes from whichever of the check point's three AI ids
            // equals the bot's body id. If none match it stays 0. Friend PvE uses friendKartLevel
            // instead.
            if (!KartManager.Instance.parameter_.IsFriendPve)
            {
                int level = pve_map_config.Instance.current_map.current_check_point;
                check_point ptoints = pve_map_config.Instance.current_map.current_points[level];
                if (ptoints.Ai1_id == bot.bodyItemId)
                {
                    stagenum = ptoints.Ai1_star_level;
                }
                else if (ptoints.Ai2_id == bot.bodyItemId)
                {
                    stagenum = ptoints.Ai2_star_level;
                }
                else if (ptoints.Ai3_id == bot.bodyItemId)
                {
                    stagenum = ptoints.Ai3_star_level;
                }
            }
            else
            {
                stagenum = KartManager.Instance.parameter_.friendKartLevel;
            }

            detail.Init(null, kartBodyItem.item_name, kartBodyItem.attri_desc, kartBodyItem.m_Rank, kartBodyItem.asset, stagenum, kartBodyItem.idx, 0, 0);
            pve_map_data map = pve_map_config.Instance.current_map;
            // AI rows are red only in normal PvE on a check point whose match_type is 2; otherwise
            // they are blue.
            if (!KartManager.Instance.parameter_.IsFriendPve && map.current_points[map.current_check_point].match_type == 2)
            {
                redback.SetActive(true);
            }
            else
            {
                blueback.SetActive(true);
            }
        }
        else if (!elem.name_.Equals(KartOptions.Instance.DefaultUserName))
        {
            // The kart and its star level come from info_panel.firendInfo. The portrait is looked
            // up by the local KartFace and stays unchanged when that key has no configured face.
            Item kartBodyItem = ItemManager.Instance.GetItemById(info_panel.firendInfo.GetKartItemIdx());
            if(KartHeadIconConfig.Instance.GetFaces().ContainsKey(KartOptions.Instance.KartFace))
            {
                roleIcon.spriteName = KartHeadIconConfig.Instance.GetFaces()[KartOptions.Instance.KartFace].GetIcon();
            }
            detail.Init(null,kartBodyItem.item_name, kartBodyItem.attri_desc, kartBodyItem.m_Rank,kartBodyItem.asset,info_panel.firendInfo.GetKartStar(), kartBodyItem.idx, 0, 0);
        }
        else
        {
            int bodyId = KartOptions.Instance.KartBodyItemId;
            // On the level keyed "pve_level_001", the row shows firstLevelFakeBodyId in place of
            // the player's selected body.
            if ("pve_level_001".Equals(PveManager.Instance.levelKey))
            {
                bodyId = PveManager.Instance.firstLevelFakeBodyId;
            }
            Item kartBodyItem = ItemManager.Instance.GetItemById(bodyId);
            if (KartHeadIconConfig.Instance.GetFaces().ContainsKey(KartOptions.Instance.KartFace))
            {
                roleIcon.spriteName = KartHeadIconConfig.Instance.GetFaces()[KartOptions.Instance.KartFace].GetIcon();
            }
            List<RushItemInfo> rushItemBodyList = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.BODY);
            int starNum = 0;
            // The star level is taken from the garage body entry with the same item id, and stays
            // 0 when no entry matches.
            for (int i = 0; i < rushItemBodyList.Count; i++)
            {
                if (rushItemBodyList[i].iItemId == kartBodyItem.idx)
                {
                    starNum = rushItemBodyList[i].iItemStarLevel;
                    break;
                }
            }
            selefback.SetActive(true);
            detail.Init(null, kartBodyItem.item_name, kartBodyItem.attri_desc, kartBodyItem.m_Rank, kartBodyItem.asset, starNum, kartBodyItem.idx, 0, 0);  
        }

        winning.SetActive(false);
        if (expression != null)
        {
            // Unlike the PVPUser path, elem.kartIndex_ is used without checking for an empty slot,
            // so that slot's kart and controller must exist.
            expression.atlas = KartManager.Instance.goKart_[elem.kartIndex_].controller_.ExpressionSprite.atlas;
        }
        kartIndex = elem.kartIndex_;
    }

    /// <summary>
    /// Team variant. A nonzero team marks a red AI opponent and needs a non-null bot. Team 0 rows
    /// are blue and show a teammate AI, a friend or the local player, chosen as in the two-argument
    /// overload.
    /// </summary>
    public void init(RaceResultElem elem, DataBot bot, int team)
    {
        elem.raceTime_ *= 1000;
        String min = "0" + Convert.ToString((Mathf.RoundToInt(elem.raceTime_) / 1000) / 60);
        String sec = "0" + Convert.ToString((Mathf.RoundToInt(elem.raceTime_) / 1000) % 60);
        String mSec = "00" + Convert.ToString(Mathf.RoundToInt(elem.raceTime_) % 1000);
        useTime.text = string.Format("{0} : {1} : {2}", min.Substring(min.Length - 2), sec.Substring(sec.Length - 2), mSec.Substring(mSec.Length - 3, 2));
        name.text = elem.name_;
        selefback.SetActive(false);
        blueback.SetActive(false);
        redback.SetActive(false);
        // This branch reads bot fields with no null check. The star level is chosen from the check
        // point's AI ids whether or not the race is friend PvE.
        if (team != 0)
        {
            Item faceItem = ItemManager.Instance.GetItemById(bot.characterItemId);
            roleIcon.spriteName = faceItem.asset;
            int level = pve_map_config.Instance.current_map.current_check_point;
            check_point ptoints = pve_map_config.Instance.current_map.current_points[level];
            int stagenum = 0;
            Item kartBodyItem = ItemManager.Instance.GetItemById(bot.bodyItemId);
            if (ptoints.Ai1_id == bot.bodyItemId)
            {
                stagenum = ptoints.Ai1_star_level;
            }
            else if (ptoints.Ai2_id == bot.bodyItemId)
            {
                stagenum = ptoints.Ai2_star_level;
            }
            else if (ptoints.Ai3_id == bot.bodyItemId)
            {
                stagenum = ptoints.Ai3_star_level;
            }
            detail.Init(null,kartBodyItem.item_name, kartBodyItem.attri_desc,kartBodyItem.m_Rank,kartBodyItem.asset,stagenum, kartBodyItem.idx, 0, 0);
            pve_map_data map = pve_map_config.Instance.current_map;
            redback.SetActive(true);
        }
        else
        {
            if (!elem.name_.Equals(KartOptions.Instance.DefaultUserName))
            {
                // A teammate with a bot gets the same AI star lookup as above.
                if (bot != null)
                {
                    Item faceItem = ItemManager.Instance.GetItemById(bot.characterItemId);
                    roleIcon.spriteName = faceItem.asset;
                    int level = pve_map_config.Instance.current_map.current_check_point;
                    check_point ptoints = pve_map_config.Instance.current_map.current_points[level];
                    int stagenum = 0;
                    Item kartBodyItem = ItemManager.Instance.GetItemById(bot.bodyItemId);
                    if (ptoints.Ai1_id == bot.bodyItemId)
                    {
                        stagenum = ptoints.Ai1_star_level;
                    }
                    else if (ptoints.Ai2_id == bot.bodyItemId)
                    {
                        stagenum = ptoints.Ai2_star_level;
                    }
                    else if (ptoints.Ai3_id == bot.bodyItemId)
                    {
                        stagenum = ptoints.Ai3_star_level;
                    }
                    detail.Init(null,kartBodyItem.item_name, kartBodyItem.attri_desc, kartBodyItem.m_Rank,kartBodyItem.asset, stagenum, kartBodyItem.idx, 0, 0);
                    detail.Init(null,kartBodyItem.item_name, kartBodyItem.attri_desc, kartBodyItem.m_Rank,kartBodyItem.asset,stagenum, kartBodyItem.idx, 0, 0);
                    pve_map_data map = pve_map_config.Instance.current_map;
                }
                else
                {
                    // This friend branch takes the portrait from firendInfo.GetFace. The
                    // two-argument overload uses the local KartFace instead.
                    Item faceItem = ItemManager.Instance.GetItemById(info_panel.firendInfo.GetFace());
                    Item kartBodyItem = ItemManager.Instance.GetItemById(info_panel.firendInfo.GetKartItemIdx());
                    roleIcon.spriteName = faceItem.asset;
                    detail.Init(null,kartBodyItem.item_name, kartBodyItem.attri_desc,kartBodyItem.m_Rank,kartBodyItem.asset,info_panel.firendInfo.GetKartStar(), kartBodyItem.idx, 0, 0);
                }
            }
            else
            {
                Item kartBodyItem = ItemManager.Instance.GetItemById(KartOptions.Instance.KartBodyItemId);
                if (KartHeadIconConfig.Instance.GetFaces().ContainsKey(KartOptions.Instance.KartFace))
                {
                    roleIcon.spriteName = KartHeadIconConfig.Instance.GetFaces()[KartOptions.Instance.KartFace].GetIcon();
                }
                List<RushItemInfo> rushItemBodyList = GarageManager.Instance.GetRushItemListByType(ITEM_TYPE.BODY);
                int starNum = 0;
                for (int i = 0; i < rushItemBodyList.Count; i++)
                {
                    if (rushItemBodyList[i].iItemId == kartBodyItem.idx)
                    {
                        starNum = rushItemBodyList[i].iItemStarLevel;
                        break;
                    }
                }
                selefback.SetActive(true);
                detail.Init(null, kartBodyItem.item_name, kartBodyItem.attri_desc, kartBodyItem.m_Rank, kartBodyItem.asset, starNum, kartBodyItem.idx, 0, 0);
            }
            // Every team-0 row turns on blue, including the local player's row, which also has the
            // self background on.
            blueback.SetActive(true);
        }

        winning.SetActive(false);
        if (expression != null)
        {
            expression.atlas = KartManager.Instance.goKart_[elem.kartIndex_].controller_.ExpressionSprite.atlas;
        }
        kartIndex = elem.kartIndex_;
    }

    void OnDestroy()
    {
        EventSystem.ShowKartExpressionEvent -= OnShowExpression;
    }

    /// <summary>
    /// CancelInvoke before Invoke restarts the two-second timer, so repeated expressions stay
    /// visible until two seconds after the latest one.
    /// </summary>
    void OnShowExpression(int kartIndex_, int id)
    {
        if (expression != null && kartIndex == kartIndex_)
        {
            // The sprite name is the expression id as a decimal string; for example, id 3 selects
            // sprite "3".
            expression.spriteName = id.ToString();
            expression.gameObject.SetActive(true);
            CancelInvoke("HideExpression");
            Invoke("HideExpression", 2.0f);
        }
    }

}
