/*
 * Shows a paged list of missions built from the static response `resp`, sorted and spread over a
 * fixed set of cells per page. On enable it plays an opening scale tween, lays the list out
 * through DoLayout and returns to the first page. Pages change through ChangeCurrentPage, called
 * by the prev and next buttons or by vertical drags over the cells or the background. Each cell
 * gets DoLayout as its callback, so a claimed reward re-sorts and redraws the whole list. Closing
 * plays the tween in reverse and deactivates the panel after half its duration.
 */
using Protocol;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public class MissionPanel : MonoBehaviour
{
    /// <summary>
    /// Shared with MissionPanelCell, which reads the month card time from it. If it is null on a
    /// first enable, DoLayout does nothing, pageTotal stays 0, the clamp in ChangeCurrentPage gives
    /// -1 and ResetCurrentPage draws nothing.
    /// </summary>
    public static MissionRep resp;

    [SerializeField 
    ] private GameObject btnClose;
    [SerializeField 
    ] private GameObject btnPagePrev;
    [SerializeField 
    ] private GameObject btnPageNext;
    [SerializeField 
    ] private UILabel btnPageLabel;
    [SerializeField 
    ] private MissionPanelCell[] cells;
    [SerializeField 
    ] private GameObject cellBackGround;


    [SerializeField 
    ] private TweenScale ts;


    private int pageTotal;
    /// <summary>
    /// Zero-based page index, while the label shows it one-based.
    /// </summary>
    private int pageCurrent;

    /// <summary>
    /// Vertical drag total since the last press, whose sign fixes the direction. slided allows only
    /// one page change per press.
    /// </summary>
    private float deltaDetect;
    private bool slided;

    private ReadOnlyCollection<MissionInfo> infos;

    void Awake()
    {
        // Closing hides the mask, requests the mail count and starts the close animation.
        UIEventListener.VoidDelegate onClick = delegate
        {
            Core.EventSystem.RaiseShowMask(false);
            KartPacketRequest.RushGetMailCount();
            StartCoroutine(showCloseAni());
        };
        UIEventListener.Get(btnClose).onClick = onClick;
        UIEventListener.Get(btnPagePrev).onClick = delegate
        {
            ChangeCurrentPage(-1);
        };
        UIEventListener.Get(btnPageNext).onClick = delegate
        {
            ChangeCurrentPage(1);
        };

        InitCells();
    }

    /// <summary>
    /// Clamps the new page to 0..pageTotal-1 and slides only if the page really changed, but always
    /// redraws. With pageTotal 3 on page 2, a delta of +1 stays on page 2 with no slide. A delta of
    /// 0 just refreshes.
    /// </summary>
    private void ChangeCurrentPage(int delta)
    {
        int last = pageCurrent;

        pageCurrent = Mathf.Clamp(pageCurrent + delta, 0, pageTotal - 1);

        if (last != pageCurrent)
        {
            UITools.SlideAnimation(cells[0].transform.parent, delta > 0);
        }

        ResetCurrentPage();
    }

    /// <summary>
    /// Sets a uniform scale tween from froma to toa on both axes.
    /// </summary>
    private void changeTweenModel(float froma, float toa)
    {
        ts.Reset();
        ts.PlayForward();
        ts.from.x = froma;
        ts.from.y = froma;
        ts.to.x = toa;
        ts.to.y = toa;
    }

    /// <summary>
    /// Hides the prev arrow on the first page and the next arrow on the last. The clamp in
    /// ChangeCurrentPage keeps further clicks in range.
    /// </summary>
    void CheckPage()
    {
        if (pageCurrent == 0)
        {
            btnPagePrev.GetComponent<UISprite>().alpha = 0f;
        }
        else
        {
            btnPagePrev.GetComponent<UISprite>().alpha = 1f;
        }
        if (pageCurrent == pageTotal - 1)
        {
            btnPageNext.GetComponent<UISprite>().alpha = 0f;
        }
        else
        {
            btnPageNext.GetComponent<UISprite>().alpha = 1f;
        }

    }

    void DoLayout()
    {
        if (resp != null)
        {
            EventSystem_MissionListResp(resp);
        }
    }

    /// <summary>
    /// Collects only missions whose keys fall in 1..Count+1. Keys {1,2,5} give max 4, so mission 5
    /// is not listed.
    /// </summary>
    void EventSystem_MissionListResp(MissionRep resp)
    {
        Dictionary<int, MissionInfo> data = resp.GetMissionDic();
        int max = data.Count + 1;
        List<MissionInfo> list = new List<MissionInfo>(data.Count);
        for (int i = 1; i <= max; i++)
        {
            if (data.ContainsKey(i))
            {
                list.Add(data[i]);
            }
        }
        // Order: lower award status first, then higher progress ratio, then higher serial id.
        // Pairs where either mission lacks a config compare equal.
        list.Sort((MissionInfo x, MissionInfo y) =>
        {
            if (x.GetAwardStatus() > y.GetAwardStatus())
            {
                return 1;
            }

            if (x.GetAwardStatus() < y.GetAwardStatus())
            {
                return -1;
            }

            if (MissionPanelCell.Configs.ContainsKey(x.GetMissionIdx()) && MissionPanelCell.Configs.ContainsKey(y.GetMissionIdx()))
            {
                t_conf_mission mx = MissionPanelCell.Configs[x.GetMissionIdx()];
                t_conf_mission my = MissionPanelCell.Configs[y.GetMissionIdx()];


                // Max(1, ...) keeps a zero goal from dividing by zero.
                float progressx = (float)x.GetSchedule() / Mathf.Max(1,mx.GetMission_cond_num());
                float progressy = (float)y.GetSchedule() / Mathf.Max(1, my.GetMission_cond_num());
                if (progressx > progressy)
                {
                    return -1;
                }
                else if (progressx < progressy)
                {
                    return 1;
                }
                else
                {                
                    if (mx.GetSerial_id() > my.GetSerial_id())
                    {
                        return -1;
                    }
                    else if (mx.GetSerial_id() < my.GetSerial_id())
                    {
                        return 1;
                    }
                }
            }

            return 0;
        });

        infos = list.AsReadOnly();

        // Rounds up: 7 missions over 5 cells give rem 2 and 2 pages. An empty list gives 0 pages.
        int rem = infos.Count % cells.Length;
        pageTotal = rem == 0 ? infos.Count / cells.Length : infos.Count / cells.Length + 1;
        pageCurrent = 0;
        ChangeCurrentPage(0);
    }

    /// <summary>
    /// After 0.1 seconds, deactivates every non-null cell.
    /// </summary>
    IEnumerator hideDefaults()
    {
        yield return new WaitForSeconds(0.1f);

        int len = cells.Length;
        for (int i = 0; i < len; i++)
        {
            if (cells[i] != null)
            {
                cells[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Clones the template into each null slot under the same parent. Setting parent keeps the
    /// world scale, so localScale is reset to one.
    /// </summary>
    void InitCells()
    {
        int len = cells.Length;
        if (len > 0)
        {
            MissionPanelCell tpl = cells[0];
            if (tpl != null)
            {
                for (int i = 1; i < len; i++)
                {
                    if (cells[i] == null)
                    {
                        cells[i] = (Instantiate(tpl.gameObject) as GameObject).GetComponent<MissionPanelCell>();
                        cells[i].transform.parent = tpl.transform.parent;
                    }

                    cells[i].transform.localScale = Vector3.one;
                }
            }
        }
    }


    /// <summary>
    /// The first nonzero drag sets the direction. Later motion the same way adds up, and past 200
    /// one page change happens. Drags of -80, -70 and -60 reach -210 and go back a page. Motion the
    /// other way is ignored.
    /// </summary>
    void OnCellDrag(GameObject go, Vector2 delta)
    {
        if (slided)
        {
            return;
        }

        if (deltaDetect < 0)
        {
            if (delta.y < 0)
            {
                deltaDetect += delta.y;
                if (deltaDetect < -200)
                {
                    slided = true;
                    ChangeCurrentPage(-1);
                }

            }
        }
        else if (deltaDetect > 0)
        {
            if (delta.y > 0)
            {
                deltaDetect += delta.y;
                if (deltaDetect > 200)
                {
                    slided = true;
                    ChangeCurrentPage(1);
                }
            }
        }
        else
        {
            deltaDetect = delta.y;
        }
    }

    /// <summary>
    /// A new press starts a fresh gesture.
    /// </summary>
    void OnCellPress(GameObject go, bool state)
    {
        if (state)
        {
            deltaDetect = 0f;
            slided = false;
        }
    }

    void OnEnable()
    {
        changeTweenModel(0f, 1f);

        DoLayout();

        pageCurrent = 0;
        ChangeCurrentPage(0);
    }

    /// <summary>
    /// Cell i shows item i + pageCurrent * cells.Length. With 5 cells, page 1 shows items 5..9.
    /// Cells past the end are hidden with no click handler.
    /// </summary>
    void ResetCurrentPage()
    {
        if (pageCurrent < pageTotal && pageCurrent >= 0)
        {
            CheckPage();

            for (int i = 0; i < cells.Length; i++)
            {
                int index = i + pageCurrent * cells.Length;

                if (index >= infos.Count)
                {
                    cells[i].gameObject.SetActive(false);

                    UIEventListener.Get(cells[i].gameObject).onClick = null;
                }
                else
                {
                    MissionInfo info = infos[index];
                    cells[i].gameObject.SetActive(true);
                    cells[i].Reset(info, DoLayout);
                    UIEventListener.Get(cells[i].gameObject).onClick = delegate(GameObject x) { select(x); };
                }



                // Drag and press handlers are reassigned on every redraw, on cells and the
                // background alike.
                UIEventListener.Get(cells[i].gameObject).onDrag = OnCellDrag;
                UIEventListener.Get(cells[i].gameObject).onPress = OnCellPress;

            }

            UIEventListener.Get(cellBackGround).onDrag = OnCellDrag;
            UIEventListener.Get(cellBackGround).onPress = OnCellPress;

            btnPageLabel.text = 1 + pageCurrent + "/" + pageTotal;
        }
    }

    void select(GameObject selected)
    {
    }

    /// <summary>
    /// 显示关闭前播放的动画
    /// </summary>
    IEnumerator showCloseAni()
    {
        changeTweenModel(1f, 0f);
        // Deactivates at half the tween duration, before the shrink finishes.
        yield return new WaitForSeconds(ts.duration * 0.5f);
        gameObject.SetActive(false);
    }

    void Start()
    {
    }
}
