/*
 * Awake binds only the PVE button, which raises the PVE event and shows the PVE map window.
 * show_pvp creates and shows the race-type window and hides the main menu.
 */
using UnityEngine;
using Core;
using Pvp;
public class main_menu_right_bottom : UIMobile {
    public UIImageButton pve_btn;
    public UIImageButton pvp_btn;
    void Awake()
    {
        UIEventListener.Get(pve_btn.gameObject).onClick = show_pve;
    }

    void show_bingo(GameObject obj)
    {
        EventSystem.RaiseWindowVisible(UISTATE.BINGO, true);
    }

    void show_pve(GameObject obj)
    {
        EventSystem.RaiseShowPVE();
        EventSystem.RaiseWindowVisible(UISTATE.PVE_MAP, true);
    }

    void show_pvp(GameObject obj)
    {
        //显示比赛类型（直接比赛、俱乐部比赛……）
        EventSystem.RaiseWindowCreate(UISTATE.UIRACETYPE);
        EventSystem.RaiseWindowVisible(UISTATE.UIRACETYPE, true);
        EventSystem.RaiseWindowVisible(UISTATE.MAIN_MENU, false);
    }
}
