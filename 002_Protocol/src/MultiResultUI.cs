/*
 * Shows the end-of-race team results. ShowMultiResult passes each GameEndData entry to
 * SetPlayerIndo, which looks up the player's name and kart in userData, formats the record time,
 * finds the player's kart index in KartManager and places a row in one of two winner or two loser
 * slots. The team of the first entry that matches a kart becomes the winning team and also picks
 * the win or lose title, so the order of packet.datas decides which team is shown as winners. For
 * the local player it fills the reward labels and starts the ShowExpAddAnim coroutine, which
 * animates the experience bar.
 */
using UnityEngine;
using System;
using System.Collections;

public class MultiResultUI : MonoBehaviour {

    //my panel
    GameObject m_MyTeam1RootObj;
    GameObject m_MyTeam2RootObj;

    //other panel
    GameObject m_Other1RootObj;
    GameObject m_Other2RootObj;

    [SerializeField]
    InGameResultItem m_WinTeam1Result;
    [SerializeField]
    InGameResultItem m_WinTeam2Result;
    [SerializeField]
    InGameResultItem m_LoseTeam1Result;
    [SerializeField]
    InGameResultItem m_LoseTeam2Result;
    
    [SerializeField]
    UILabel m_LabelGold;
    [SerializeField]
    UILabel m_LabelExp;
    [SerializeField]
    UILabel m_LabelPoint;

    [SerializeField]
    UIProgressBar m_ExpProgress;

    [SerializeField]
    UILabel m_LabelWinCount1;
    [SerializeField]
    UILabel m_LabelWinCount2;

    [SerializeField]
    GameObject m_WinTitleObj;
    [SerializeField]
    GameObject m_LoseTitleObj;

    //index
    int winTeam1 = -1;
    /// <summary>
    /// Each slot field holds the kart index placed in that slot, with -1 meaning the slot is still
    /// empty. Nothing resets these fields or winTeamNum, so one instance lays out a single result
    /// screen.
    /// </summary>
    int winTeam2 = -1;
    int loseTeam1 = -1;
    int loseTeam2 = -1;

	int winTeamNum = -1;

    void Awake()
    {
        // Every result row starts hidden, so only the slots that SetPlayerIndo fills are shown.
        m_WinTeam1Result.gameObject.SetActive(false);
        m_WinTeam2Result.gameObject.SetActive(false);
        m_LoseTeam1Result.gameObject.SetActive(false);
        m_LoseTeam2Result.gameObject.SetActive(false);
    }

    public void SetPlayerIndo(GameEndData data)
    {
        //如果是本機玩家 設定錢 經驗 獎牌
        bool isSelfData = false;
        // Only the local player's entry fills the gold, experience and point labels and starts the
        // bar animation. isSelfData is also passed to a winner row's ShowInfo, while loser rows
        // always receive false.
        if (KartOptions.Instance.DefaultUserSN.Equals(data.UserID))
        {
            isSelfData = true;

            // Each label tests one field but prints another: exp gates total_exp and lucci gates
            // total_lucci. A zero exp therefore shows "+0" even when total_exp is positive.
            m_LabelExp.text = data.exp <= 0 ? "+0" : "+" + data.total_exp;
            m_LabelGold.text = data.lucci <= 0 ? "+0" : "+" + data.total_lucci;
            m_LabelPoint.text = data.total_rush_point <= 0 ? "+0" : "+" + data.total_rush_point;

            //計算經驗值累計
            StartCoroutine(ShowExpAddAnim(data.total_exp));
        }

        int kart = 0;
        string name = string.Empty;
        string time = string.Empty;
        //顯示玩家資料
        foreach (MultiUserData item in userData.Instance.mUserDataDict.Values)
        {
            if (item.UserID.Equals(data.UserID))
            {
                name = item.Name;
                kart = item.Kart;
                // record counts hundredths of a second, and each part is zero-padded and then cut
                // to its last two digits. For record 12345 there are 123 whole seconds, giving
                // minute "02", second "03" and remainder "045" cut to "45", so the time reads "02
                // : 03 : 45".
                string minute = "0" + Convert.ToString(data.record / 100 / 60);
                string second = "0" + Convert.ToString(data.record / 100 % 60);
                string msecond = "0" + Convert.ToString(data.record % 100);
                time = string.Format("{0} : {1} : {2}",
                    minute.Substring(minute.Length - 2), second.Substring(second.Length - 2),
                    msecond.Substring(msecond.Length - 2));

                // The position of the matching kart in kart_ is the index passed to GetTeamNo and
                // stored in the slot fields.
                for (int i = 0; i < KartManager.Instance.parameter_.kart_.Length; i++)
                {
                    KartParameter ks = KartManager.Instance.parameter_.kart_[i];
                    if ( ks!= null && ks.userid_.Equals(data.UserID))
                    {
						int teamNo = KartManager.Instance.goCourse_.GetTeamNo(i);
						// Only the first placed entry sets winTeamNum. The local player has won
						// when their own kart at PLAYER_KART_IDX is on that team, and that result
						// drives both the result animation event and the title.
						if(winTeamNum<0)
						{
							winTeamNum = teamNo;
							bool isWin = KartManager.Instance.goCourse_.GetTeamNo(KartManager.PLAYER_KART_IDX) == teamNo;
							Core.EventSystem.RaiseRefreshResultAnim(isWin);
							ShowTitle(isWin);
						}

						if (teamNo == winTeamNum)//1P
						{
							// The first winner fills slot one along with its win streak. Any later
							// winner goes to slot two and overwrites it if more than two arrive.
							if (winTeam1 < 0)
							{
								m_LabelWinCount1.text = data.winStreak.ToString();
								//Team 1 1P
								winTeam1 = i;
								this.m_WinTeam1Result.gameObject.SetActive(true);
								this.m_WinTeam1Result.ShowInfo(isSelfData, name, time, kart, teamNo);
							}
							else
							{
								//Team1 2P
								m_LabelWinCount2.text = data.winStreak.ToString();
								winTeam2 = i;
								this.m_WinTeam2Result.gameObject.SetActive(true);
								this.m_WinTeam2Result.ShowInfo(isSelfData, name, time, kart, teamNo);
							}
						}
						else if (teamNo != winTeamNum)//2P
						{
							// Losers fill the two lose slots in the order they arrive, and no win
							// streak is shown for them.
							if (loseTeam1 < 0)
							{
								//Team 2 1P
								loseTeam1 = i;
								this.m_LoseTeam1Result.gameObject.SetActive(true);
								this.m_LoseTeam1Result.ShowInfo(false, name, time, kart, teamNo);
							}
							else
							{
								//Team 2 2P
								loseTeam2 = i;
								this.m_LoseTeam2Result.gameObject.SetActive(true);
								this.m_LoseTeam2Result.ShowInfo(false, name, time, kart, teamNo);
							}
						}
                        
                    }
                }
            }
        }
    }

    /// <summary>
    /// Moves the experience bar over m_ExpAnimTime seconds, advancing one frame per yield. When exp
    /// is zero or negative, nothing happens.
    /// </summary>
    public IEnumerator ShowExpAddAnim(int exp)
    {
        if (exp > 0)
        {
            float m_ExpAnimElapseTime = 0;
            float m_ExpAnimTime = 3;

            // Both levels come from RushPoint, one computed with exp removed and one with it
            // included.
            int levelBefore = UserLevelManager.Instance.GetLevelByExp(KartOptions.Instance.RushPoint - exp);
            int levelAfter = UserLevelManager.Instance.GetLevelByExp(KartOptions.Instance.RushPoint);
            int point = KartOptions.Instance.RushPoint;

            // RushPoint is lowered by exp for the first pair of reads and restored before the
            // second pair. progressFrom and progressTo are taken at those two totals, and the
            // restore is what leaves RushPoint at its original value.
            KartOptions.Instance.RushPoint -= exp;
            float have = UserLevelManager.Instance.getUpdateHavedExp();
            float need = UserLevelManager.Instance.getUpdateNeedExp();
            float progressFrom = have / need;

            KartOptions.Instance.RushPoint += exp;

            have = UserLevelManager.Instance.getUpdateHavedExp();
            need = UserLevelManager.Instance.getUpdateNeedExp();
            float progressTo = have / need;

            // do/while(false) runs the body exactly once, and break simply leaves it.
            do
            {
                // When the level rises, the bar fills from progressFrom to 1 in half the time and
                // the level-up effect plays. The bar then grows from 0 to progressTo in the
                // remaining half.
                if (levelAfter > levelBefore)
                {
                    while ((m_ExpAnimElapseTime += Time.deltaTime) <= m_ExpAnimTime/2)
                    {
                        m_ExpProgress.value = Mathf.Lerp(progressFrom, 1, m_ExpAnimElapseTime / (m_ExpAnimTime / 2));
                        yield return null;
                    }

                    UserLevelManager.Instance.PlayUpdateAni(transform);
                    m_ExpAnimElapseTime = 0;

                    while ((m_ExpAnimElapseTime += Time.deltaTime) <= m_ExpAnimTime/2)
                    {
                        m_ExpProgress.value = Mathf.Lerp(0, progressTo, m_ExpAnimElapseTime / (m_ExpAnimTime / 2));
                        yield return null;
                    }

                }
				else
				{
                    // Without a level change the bar moves directly over 3 seconds. With
                    // progressFrom 0.2 and progressTo 0.6, it reads 0.4 after 1.5 seconds.
                    while ((m_ExpAnimElapseTime += Time.deltaTime) <= m_ExpAnimTime)
                    {
                        m_ExpProgress.value = Mathf.Lerp(progressFrom, progressTo, m_ExpAnimElapseTime / m_ExpAnimTime);
                        yield return null;
                    }
					break;
                }
            } while (false);
        }
    }

    
    public void ShowModels()
    {
    }

    public void ShowMultiResult(GameEndPacket packet)
    {
        int endDataCount = packet.datas.Count;
        if (endDataCount < 4)
        {
        }

		// Entries are handled in packet order. That order matters because the first matched entry
		// decides the winning team.
		for(int i=0; i< endDataCount; i++)
        {
            GameEndData data = packet.datas[i];
            SetPlayerIndo(data);
        }

    }

    void ShowTitle(bool win)
    {
        // The win and lose titles are always set to opposite states.
        m_WinTitleObj.SetActive(win);
        m_LoseTitleObj.SetActive(!win);
    }
}
