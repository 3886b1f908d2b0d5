/*
 * Keeps the top bar's currency, oil, name, level, VIP and head displays in sync with KartOptions.
 * Start fills them, subscribes to RefreshTop, onSetNameSuccess and OilUpdateResp, reports level
 * and name to the analytics account, and requests the oil state. Each oil reply sets a countdown
 * deadline while oil is below its cap. Update shows and ticks that countdown and asks the server
 * again when it runs out, so replies and requests alternate until oil is full.
 */
using UnityEngine;
using Protocol;

public class top_bar : MonoBehaviour
{
    public UILabel diamond;
    public UILabel oil;
    public UILabel money;
    public UILabel name;
    public UILabel level;
    public UISprite vip;
    public UISprite head;
    public UILabel oilCountdown;

    /// <summary>
    /// Deadline measured in realtimeSinceStartup seconds. Any value not above 0 means no countdown
    /// is running, which also hides the countdown's parent.
    /// </summary>
    float refreshOilTime = -1f;
    /// <summary>
    /// The longest countdown accepted is 18 * 10 + 1 = 181 seconds; time-left values from the
    /// server are clamped into 0..181.
    /// </summary>
    float refreshOilInterval = 18 * 10.0f + 1f;

    // Use this for initialization
    void Start()
    {
        int rushlevel = UserLevelManager.Instance.GetLevelByExp(KartOptions.Instance.RushPoint);
        // The oil cap starts at 60 and grows by 2 per level; for example, level 5 gives 70, shown
        // as "current/70".
        int oillevel = 60 + rushlevel * 2;
        oil.text = KartOptions.Instance.CurrnetOil.ToString() + "/" + oillevel;
        diamond.text = KartOptions.Instance.Silver.ToString();
        money.text = KartOptions.Instance.Lucci.ToString();
        name.text = KartOptions.Instance.DefaultUserName;
        level.text = "LV." + rushlevel;
        if (KartOptions.Instance.VipLevel > 0)
        {
            vip.enabled = true;
        }
        else
        {
            vip.enabled = false;
        }
        // An unknown face id clears the head sprite instead of throwing.
        if (KartHeadIconConfig.Instance.GetFaces().ContainsKey(KartOptions.Instance.KartFace))
        {
            head.spriteName = KartHeadIconConfig.Instance.GetFaces()[KartOptions.Instance.KartFace].GetIcon();
        }
        else
        {
            head.spriteName = string.Empty;
        }
        Core.EventSystem.RefreshTop += OnRefresh;
        Core.EventSystem.onSetNameSuccess += onSetNameSuccess;

        TDGAAccount account = iOSEvent.getAccount(KartOptions.Instance.DefaultUserSN);
        if (account != null)
        {
            account.SetLevel(rushlevel);
            account.SetAccountName(KartOptions.Instance.DefaultUserName);
            account.SetAge(0);
            account.SetGameServer("0");
            account.SetGender(Gender.UNKNOW);
            account.SetAccountType((AccountType)iOSEvent.getAccountType());
        }
        Core.EventSystem.OilUpdateResp += EventSystem_OilUpdateResp;
        KartPacketRequest.OilUpdateRequest();
    }

    void EventSystem_OilUpdateResp(OilRep resp)
    {
        int rushlevel = UserLevelManager.Instance.GetLevelByExp(KartOptions.Instance.RushPoint);
        int oillevel = 60 + rushlevel * 2;

        KartOptions.Instance.CurrnetOil = resp.GetOil();
        oil.text = KartOptions.Instance.CurrnetOil.ToString() + "/" + oillevel;

        // At or above the cap no deadline is set, and refreshOilTime keeps whatever value it
        // already had.
        if (KartOptions.Instance.CurrnetOil < oillevel)
        {
            // For example, a time left of 30 at realtime 100 gives a deadline of 130, while a time
            // left of 500 is capped to 181.
            refreshOilTime = Time.realtimeSinceStartup + Mathf.Clamp(resp.GetTimeLeft(), 0f, refreshOilInterval);
        }
    }

    void OnDestroy()
    {
        Core.EventSystem.RefreshTop -= OnRefresh;
        Core.EventSystem.onSetNameSuccess -= onSetNameSuccess;
        Core.EventSystem.OilUpdateResp -= EventSystem_OilUpdateResp;
    }

    /// <summary>
    /// Redraws from KartOptions after other code changes it. The name label is left to
    /// onSetNameSuccess.
    /// </summary>
    void OnRefresh()
    {

        int rushlevel = UserLevelManager.Instance.GetLevelByExp(KartOptions.Instance.RushPoint);
        TDGAAccount account = iOSEvent.getAccount(KartOptions.Instance.DefaultUserSN);
        if (account != null)
        {
            account.SetLevel(rushlevel);
        }
        int oillevel = 60 + rushlevel * 2;
        oil.text = KartOptions.Instance.CurrnetOil.ToString() + "/" + oillevel;
        diamond.text = KartOptions.Instance.Silver.ToString();
        money.text = KartOptions.Instance.Lucci.ToString();
        if (KartOptions.Instance.VipLevel > 0)
        {
            vip.enabled = true;
        }
        else
        {
            vip.enabled = false;
        }
        if (KartHeadIconConfig.Instance.GetFaces().ContainsKey(KartOptions.Instance.KartFace))
        {
            head.spriteName = KartHeadIconConfig.Instance.GetFaces()[KartOptions.Instance.KartFace].GetIcon();
        }
        else
        {
            head.spriteName = string.Empty;
        }
    }
    /// <summary>
    /// Besides the name, applies the reply's item to the current character's rush item and role
    /// model. The item must exist, because item.model is read without a check.
    /// </summary>
    void onSetNameSuccess(UpdateNameRep rep)
    {
        name.text = rep.GetName();
        KartOptions.Instance.DefaultUserName = rep.GetName();
        TDGAAccount account = iOSEvent.getAccount(KartOptions.Instance.DefaultUserSN);
        if (account != null)
        {
            account.SetAccountName(KartOptions.Instance.DefaultUserName);
        }
        Item item = ItemManager.Instance.GetItemById(rep.GetItemIdx());
        GarageManager.Instance.GetRushItemByUid(KartOptions.Instance.Character).iItemId = rep.GetItemIdx();
        ShopModelManager.Instance.SetRoleModel(item.model);
        Core.EventSystem.newerTutorShow((int)Core.EventSystem.TutorialIndex.CHANGE_NAME);
    }

    void Update()
    {
        if (oilCountdown != null && oilCountdown.transform.parent != null)
        {
            // The countdown is visible exactly while a deadline is pending.
            oilCountdown.transform.parent.gameObject.SetActive(refreshOilTime > 0f);
        }

        if (refreshOilTime > 0f)
        {
            if (refreshOilTime > 0f && oilCountdown != null)
            {
                float timeLeft = refreshOilTime - Time.realtimeSinceStartup;
                // On expiry a new oil request goes out and the countdown stops; the reply may
                // start a new one.
                if (timeLeft <= 0.001f)
                {
                    KartPacketRequest.OilUpdateRequest();
                    refreshOilTime = -1;
                    timeLeft = 0;

                }
                // For example, 125.7 seconds gives 2 minutes and 5 seconds, shown as "02 : 05".
                int min = (int)(timeLeft / 60);
                int second = (int)(timeLeft - 60 * min);

                string minStr = (min >= 10 ? string.Empty : "0") + min.ToString();
                string secStr = (second >= 10 ? string.Empty : "0") + second.ToString();

                oilCountdown.text = minStr + " : " + secStr;
            }
        }
    }
}
