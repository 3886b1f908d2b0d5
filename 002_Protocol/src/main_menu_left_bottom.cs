/*
 * Wires the bottom-left main menu buttons. Awake assigns click handlers that raise EventSystem
 * events to open the shop, rank list or friend list, and hides the chat line. The garage handler
 * has an empty body.
 */
using UnityEngine;
using Core;

public class main_menu_left_bottom : UIMobile {
    public GameObject shop_btn;
    public GameObject garage_btn;
    public GameObject friend_list_btn;
    public GameObject rank_list_btn;

    public GameObject chat_line;

    void Awake()
    {
        // Assignment replaces any existing click handler on each button.
        UIEventListener.Get(shop_btn).onClick = OnShowShop;
        UIEventListener.Get(rank_list_btn).onClick = OnShowRankList;
        UIEventListener.Get(friend_list_btn).onClick = OnShowFriendList;
        UIEventListener.Get(garage_btn).onClick = OnShowGarage;
        chat_line.SetActive(false);
    }

    void OnShowFriendList(GameObject obj)
    {
        EventSystem.RaiseShowFriendList();
    }

    void OnShowShop(GameObject obj)
    {
        EventSystem.RaiseShowShop(true);
    }

    void OnShowRankList(GameObject obj)
    {
        EventSystem.RaiseShowRankList();
    }

    void OnShowGarage(GameObject obj)
    {

    }
}
