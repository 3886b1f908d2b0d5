/*
 * Runs a chat window with a world channel and a private channel. Received packets arrive through
 * Core.EventSystem.onReciveChatMassage. Each message fills the next slot of a per-channel ring of
 * MaxContent reused rows, and then both grids are relaid and scrolled to the bottom. Clicking a
 * row raises showChatPopMenu, which stores the sender as the selection that private sends and
 * friend requests then use. Outgoing text goes to ServerNodeMgr as ChatPacketProtocolReq, and the
 * dialog logs in to chat on enable and out on disable. Quick messages are kept URL-escaped in
 * PlayerPrefs, with localized text as the fallback.
 */
using UnityEngine;
using System.Collections;
using Protocol;
using System;
using System.Collections.Generic;
using System.Text;

public class ChatDialog : MonoBehaviour {

    //单实例
    public static ChatDialog instance;

    //发送消息按钮
    public GameObject sendBtn;
    public GameObject sendBtn2;

    //关闭按钮
    public GameObject closeBtn;
    public GameObject closeBtn2;

    //单条信息实例
    public ChatMessage worldMessageItem;
    public ChatMessage privateMessageItem;

    //最大记录数
    public int MaxContent = 100;

    //信息列表
    private ChatMessage[] chatMessagesWorld;
    private ChatMessage[] chatMessagesPrivate;
    //信息计数
    private int currentCountWorld;
    private int currentCountPrivate;

    //聊天记录列表
    public UIGrid wordChat;
    public UIGrid privateChat;

    //聊天记录滚动条
    public UIScrollBar wordChatScrollBar;
    public UIScrollBar privateChatScrollBar;

    //各个聊天输入框
    public UIInput wordInput;
    public UIInput privateInput;

    //气泡菜单
    public GameObject popMenu;

    //气泡菜单添加好友按钮
    public GameObject addFriendBtn;

    //气泡菜单发送私聊
    public GameObject sendPrivateMessageBtn;

    /// <summary>
    /// Current selection, written by showChatPopMenu or toSendPrivateMessage and read by the
    /// private send and friend request handlers. close sets selectedIdx to -1, which
    /// sendPrivateChatMessage treats as having no target.
    /// </summary>
    private ChatMessage selectedItem;
    private string selectedName;
    private int selectexp;
    private int selectedIdx;

    //世界 私密tab
    public UIToggle worldTab;
    public UIToggle privateTab;

    //当前私聊对象
    public UILabel targetName;

    //可自行设置的快捷消息界面
    public GameObject quickMessagePanel;

    //聊天框主界面
    public GameObject DialogBox;

    //打开快捷聊天框的按钮
    public GameObject showQuickMessagePanelBtn;

    //关闭快捷聊天界面
    public GameObject quickMessagePanelCloseBtn;

    //确认保存快捷聊天消息
    public GameObject quickMessagePanelOkBtn;

    //快捷聊天按钮组
    public GameObject[] quickMessageBtn;

    //快捷聊天消息输入框
    public UIInput[] quickMessageInput;

    //快捷聊天消息最大长度
    public int MAX_QUICK_MESSAGE_LENGHT = 30;

    public UIScrollView wordChatScrollView;

    public UIScrollView privateChatScrollView;

    /// <summary>
    /// Set when a private message arrives while the dialog is inactive; Update consumes it to
    /// switch to the private tab.
    /// </summary>
    private bool toPrivate;

    /// <summary>
    /// loading is shown for five seconds after a world send. isNew marks unread private messages
    /// that arrived while the world tab was showing.
    /// </summary>
    public GameObject loading;
    public GameObject isNew;

    void Awake()
    {
        // Subscribed here and removed only in OnDestroy, so messages are still stored while the
        // dialog is hidden.
        instance = this;
        Core.EventSystem.onReciveChatMassage += onReciveChatMassage;
        Core.EventSystem.showChatPopMenu += showChatPopMenu;

        //private消息源没有启用
        Core.EventSystem.RaiseSetPrivateMessageActive(false);
        toPrivate = false;
        chatMessagesWorld = new ChatMessage[MaxContent];
        chatMessagesPrivate = new ChatMessage[MaxContent];
        currentCountPrivate = currentCountWorld = 0;
    }

	// Use this for initialization
    void Start()
    {
        //发送按钮
        UIEventListener.Get(sendBtn).onClick = sendWorldChatMessage;
        UIEventListener.Get(sendBtn2).onClick = sendPrivateChatMessage;

        //关闭按钮
        UIEventListener.Get(closeBtn).onClick = close;
        UIEventListener.Get(closeBtn2).onClick = close;

        //发送私聊按钮
        UIEventListener.Get(sendPrivateMessageBtn).onClick = sendPrivateMessage;

        UIEventListener.Get(showQuickMessagePanelBtn).onClick = showQuickMessagePanel;

        UIEventListener.Get(quickMessagePanelCloseBtn).onClick = closequickMessagePanel;

        UIEventListener.Get(quickMessagePanelOkBtn).onClick = saveQuickMessage;

        UIEventListener.Get(addFriendBtn).onClick = addFriendBtnClick;

        // Each quick button first gets its click handler by assignment, and then hidePopMenu is
        // appended.
        for(int i = 0; i < quickMessageBtn.Length; i++)
        {
            UIEventListener.Get(quickMessageBtn[i]).onClick = onQucikMessageClick;
            UIEventListener.Get(quickMessageBtn[i]).onClick += hidePopMenu;
        }

        // These += lines must stay after the = assignments above, because an assignment replaces
        // the whole delegate and would drop hidePopMenu.
        UIEventListener.Get(sendBtn).onClick += hidePopMenu;
        UIEventListener.Get(sendBtn2).onClick += hidePopMenu;
        UIEventListener.Get(sendPrivateMessageBtn).onClick += hidePopMenu;
        UIEventListener.Get(showQuickMessagePanelBtn).onClick += hidePopMenu;
        UIEventListener.Get(quickMessagePanelCloseBtn).onClick += hidePopMenu;
        UIEventListener.Get(quickMessagePanelOkBtn).onClick +=  hidePopMenu;
        UIEventListener.Get(addFriendBtn).onClick += hidePopMenu;

        // A tab click relays the grid that the tab shows.
        UIEventListener.Get(privateTab.gameObject).onClick = reposition;
        UIEventListener.Get(worldTab.gameObject).onClick = reposition;

        // Only the world scroll view hides the menu on drag, because showChatPopMenu opens the
        // menu only for world rows.
        wordChatScrollView.onDragBegin += hidePopMenu;

        targetName.text = string.Empty;

        initDefaultMessage();
    }

    void Update()
    {
        if (toPrivate)
        {
            // Update runs only while the dialog is active, so a tab switch requested while hidden
            // happens on the first frame after the dialog is shown again.
            privateTab.value = true;
            toPrivate = false;
        }
    }

    /// <summary>
    /// 初始化自定义快捷消息
    /// </summary>
    private void initDefaultMessage()
    {
        for (int i = 0; i < quickMessageBtn.Length; i++)
        {
            // Keys run DEFAULT_MESSAGE1 upward, one per button. PlayerPrefs.GetString returns an
            // empty string for a missing key, and an empty saved value also falls back to the
            // localized text stored under the same key.
            string key = "DEFAULT_MESSAGE" + (i + 1);
            string value = WWW.UnEscapeURL(PlayerPrefs.GetString(key));
            UILabel import = quickMessageBtn[i].transform.FindChild("Label").GetComponent<UILabel>();
            if (value != null && !value.Equals(string.Empty))
            {
                import.text = value;
            }
            else
            {
                import.text = AssetSysTextManager.Inst.GetText(key);
            }
        }
    }

    private void reposition(GameObject obj)
    {
        // Opening the private tab also clears the unread marker.
        if(obj == privateTab.gameObject)
        {
            privateChat.Reposition();
            isNew.SetActive(false);
        }
        else
        {
            wordChat.Reposition();
        }
    }

    private void showQuickMessagePanel(GameObject obj)
    {
        // Fills the editor with the same saved-or-default text that the buttons show, then swaps
        // the dialog for the editor panel.
        for (int i = 0; i < quickMessageInput.Length; i++)
        {
            string key = "DEFAULT_MESSAGE" + (i+1);
            string value = WWW.UnEscapeURL(PlayerPrefs.GetString(key));
            if (value != null && !value.Equals(string.Empty))
            {
                quickMessageInput[i].text = value;
            }
            else
            {
                quickMessageInput[i].text = AssetSysTextManager.Inst.GetText(key);
            }
        }
        quickMessagePanel.SetActive(true);
        DialogBox.SetActive(false);
    }

    /// <summary>
    /// 保存自定义快捷消息
    /// </summary>
    /// <param name="obj"></param>
    private void saveQuickMessage(GameObject obj)
    {
        // Every input is checked before anything is written, so a single entry longer than
        // MAX_QUICK_MESSAGE_LENGHT blocks the whole save and leaves the panel open.
        for (int i = 0; i < quickMessageInput.Length; i++)
        {
            if (quickMessageInput[i].text.Length > MAX_QUICK_MESSAGE_LENGHT)
            {
                string str = AssetSysTextManager.Inst.GetText("CHAT_ERROR5");
                MessageBoxManager.Instance.ShowMessage(str, POPUP_MSG_TYPE.Tip);
                return;
            }
        }

        // Writes exactly four keys from inputs 0 to 3, so quickMessageInput needs at least four
        // entries. The text is URL-escaped here because the readers unescape it.
        PlayerPrefs.SetString("DEFAULT_MESSAGE1", WWW.EscapeURL(quickMessageInput[0].text));
        PlayerPrefs.SetString("DEFAULT_MESSAGE2", WWW.EscapeURL(quickMessageInput[1].text));
        PlayerPrefs.SetString("DEFAULT_MESSAGE3", WWW.EscapeURL(quickMessageInput[2].text));
        PlayerPrefs.SetString("DEFAULT_MESSAGE4", WWW.EscapeURL(quickMessageInput[3].text));

        PlayerPrefs.Save();
        // Refreshes the button labels from what was just saved.
        initDefaultMessage();

        quickMessagePanel.SetActive(false);
        DialogBox.SetActive(true);
    }

    private void closequickMessagePanel(GameObject obj)
    {
        quickMessagePanel.SetActive(false);
        DialogBox.SetActive(true);
    }

    private void close(GameObject obj)
    {
        // Deactivating runs OnDisable, which logs out of chat. The selection is cleared so a
        // reopened dialog starts without a private target.
        this.gameObject.SetActive(false);
        targetName.text = string.Empty;
        selectedItem = null;
        selectedIdx = -1;
    }

    private void onQucikMessageClick(GameObject obj)
    {
        // Copies the button label into the input of whichever tab is on. It does not send; the
        // user still presses send.
        UILabel import = obj.transform.FindChild("Label").GetComponent<UILabel>();
        if (worldTab.value)
        {
            wordInput.value = import.text;
        }
        else if (privateTab.value)
        {
            privateInput.value = import.text;
        }
        StartCoroutine(scrollToBottom());

    }

    /// <summary>
    /// Two overloads let the method fit both parameterless callbacks and the click delegates that
    /// pass a GameObject.
    /// </summary>
    private void hidePopMenu()
    {
        popMenu.SetActive(false);
    }

    private void hidePopMenu(GameObject obj)
    {
        popMenu.SetActive(false);
    }

    private void showChatPopMenu(ChatMessage messageItem, int target)
    {
        //世界频道显示气泡
        if (target == KartChatConfig.WORLD_CHANNEL)
        {
            // Clicking the row whose menu is already open closes the menu and returns without
            // changing the selection.
            if (selectedItem == messageItem && popMenu.activeSelf)
            {
                hidePopMenu(null);
                return;
            }
            popMenu.SetActive(true);
            // Parenting the menu to the row keeps it beside that row while the grid moves or
            // scrolls, at offset (10, 15) in the row's space.
            popMenu.transform.parent = messageItem.transform;
            popMenu.transform.localPosition = new Vector3(10.0f,15.0f,0.0f);
        }
        else
        {//私密频道指定对象
            // Private rows open no menu. They set the target to the other party: the sender when
            // someone else sent the row, and the row's recorded target name when the local user
            // did.
            if(messageItem.privateSenderName != KartOptions.Instance.DefaultUserName)
            {
                targetName.text = messageItem.privateSenderName;
            }
            else
            {
                targetName.text = messageItem.privateTargetName;
            }
            
        }

        // Sender id, name and experience always come from the packet, even for the local user's
        // own rows. sendPrivateChatMessage compares selectedName to the local name to decide which
        // id to send to.
        selectedItem = messageItem;
        selectedIdx = selectedItem.packet.senderId;
        selectedName = selectedItem.packet.senderName;
        selectexp = selectedItem.packet.senderExp;
    }

    private void addFriend(GameObject obj)
    {
    }

    public void onReciveChatMassage(ReciveChatMessagePacket packet)
    {
        hidePopMenu();
        // Messages on channels other than world and private are skipped.
        foreach(ReciveChatMessagePacket.ChatMessage c in packet.chatMessageList)
        {
            
            switch (c.chat)
            {
                case KartChatConfig.WORLD_CHANNEL:
                    // The slot is taken before the increment, so the first message (count 0) lands
                    // in slot 0.
                    int i = currentCountWorld % MaxContent;
                    currentCountWorld++;

                    ChatMessage cm;
                    if (chatMessagesWorld[i] == null)
                    {
                        cm = Instantiate(worldMessageItem) as ChatMessage;
                        chatMessagesWorld[i] = cm;
                    }
                    else
                    {
                        cm = chatMessagesWorld[i];
                    }
                   
                    cm.init(c, KartChatConfig.WORLD_CHANNEL, string.Empty);
                    // Parented anew, so a reused row moves to the end of the grid.
                    cm.transform.parent = null;
                    cm.transform.parent = wordChat.transform;
                    // Setting transform.parent keeps the world scale, so the local scale is reset
                    // to one under the grid.
                    cm.transform.localScale = Vector3.one;
                    wordInput.GetComponent<UIInput>().enabled = true;
                    // The input is cleared only on the echo of our own send, so unsent text
                    // survives messages from others.
                    if (cm.packet.senderName == KartOptions.Instance.DefaultUserName)
                    {
                        wordInput.value = string.Empty;
                    }
                    break;

                case KartChatConfig.PRIVATE_CHANNEL:
                    int j = currentCountPrivate % MaxContent;
                    currentCountPrivate++;
                    if (chatMessagesPrivate[j] == null)
                    {
                        cm = Instantiate(privateMessageItem) as ChatMessage;
                        chatMessagesPrivate[j] = cm;
                    }
                    else
                    {
                        cm = chatMessagesPrivate[j];
                    }
                    
                    // The current private target name is stored in the row so that it can label
                    // the local user's own messages.
                    cm.init(c, KartChatConfig.PRIVATE_CHANNEL, targetName.text);
                    cm.transform.parent = null;
                    cm.transform.parent = privateChat.transform;
                    cm.transform.localScale = Vector3.one;
                    privateInput.GetComponent<UIInput>().enabled = true;
                    if (cm.packet.senderName == KartOptions.Instance.DefaultUserName)
                    {
                        privateInput.value = string.Empty;
                    }
                    //显示私聊消息源
                    if (!this.gameObject.activeSelf)
                    {
                        Core.EventSystem.RaiseSetPrivateMessageActive(true);
                        toPrivate = true;
                    }

                    // While the dialog is shown on the world tab, mark that a private message is
                    // unread.
                    if (this.gameObject.activeSelf && worldTab.value)
                    {
                        isNew.SetActive(true);
                    }
                    break;
            }

        }

        // Both grids are relaid after every batch, whichever channels it contained.
        wordChat.Reposition();
        wordChatScrollBar.value = 1;

        privateChat.Reposition();
        privateChatScrollBar.value = 1;
        // StartCoroutine cannot run on an inactive object, so the delayed scroll starts only while
        // the dialog is active; otherwise OnEnable starts it on the next show.
        if (this.gameObject.activeSelf)
        {
            StartCoroutine(scrollToBottom());
        }
    }
    
	/// <summary>
    /// 滚动到底 依赖延时
    /// </summary>
    /// <returns></returns>
    IEnumerator scrollToBottom()
    {
        // After the wait, both bars are set, whichever tab is visible.
        yield return new WaitForSeconds(0.05f);
        privateChatScrollBar.value = 1;
        wordChatScrollBar.value = 1;
    }

    /// <summary>
    /// 发送世界频道消息
    /// </summary>
    /// <param name="obj"></param>
    void sendWorldChatMessage(GameObject obj)
    {
        // Empty input sends nothing. The input is not cleared here; it is cleared when the server
        // echoes the message back under the local user's name.
        if (wordInput.value != string.Empty)
        {
            ChatPacket p = new ChatPacket();
            p.sendMessage = wordInput.value;
            ChatPacketProtocolReq req = new ChatPacketProtocolReq();
            req.Packet = p;
            ServerNodeMgr.Instance.SendTo(ServerNode.CONN, req);
            // The indicator stays up for the full five seconds, whether or not the echo arrives
            // sooner.
            StartCoroutine(Loading());
        }
    }

    /// <summary>
    /// 发送私聊信息
    /// </summary>
    /// <param name="obj"></param>
    void sendPrivateChatMessage(GameObject obj)
    {
        // A message is sent only when there is text, a target name and a selected id.
        if (privateInput.value != string.Empty && targetName.text != string.Empty && selectedIdx != -1)
        {
            ChatPacket p = new ChatPacket();
            // When the selection came from another user, the selected id is the recipient. When it
            // came from the local user's own private row, the row's privateTargetId is used, which
            // needs selectedItem to be set.
            if (!KartOptions.Instance.DefaultUserName.Equals(selectedName))
            {
                p.reciverName = selectedIdx;
            }
            else
            {
                p.reciverName = selectedItem.privateTargetId;
            }
            p.sendMessage = privateInput.value;
            ChatPacketProtocolReq req = new ChatPacketProtocolReq();
            req.Packet = p;
            ServerNodeMgr.Instance.SendTo(ServerNode.CONN, req);
        }

        // The prompt is shown whenever the target is missing, even if the input is empty. With a
        // target but no text, nothing happens.
        if(selectedIdx == -1 || targetName.text == string.Empty)
        {
            MessageBoxManager.Instance.ShowMessage(AssetSysTextManager.Inst.GetText("CHAT_OBJECT_NEEDED"), POPUP_MSG_TYPE.Tip);
        }
    }

    void sendPrivateMessage(GameObject obj)
    {
        // The pop menu has already stored the selection, so this only opens the private tab and
        // names the sender as target.
        if (selectedItem != null)
        {
            privateTab.value = true;
            targetName.text = selectedItem.packet.senderName;
        }

    }

    void toSendPrivateMessage(FriendInfo info)
    {
        // Called through chatWithFriend, which is subscribed only while the dialog is enabled. It
        // sets the selection from friend data without any chat row and leaves selectedItem as it
        // was.
        selectedIdx = info.GetKey();
        selectedName = info.GetName();
        selectexp = info.GetRushPoint();
        privateTab.value = true;
        targetName.text = info.GetName();
        hidePopMenu(null);
    }

    void addFriendBtnClick(GameObject obj)
    {
        string tip = string.Format(AssetSysTextManager.Inst.GetText("CHAT_TIP1"), selectedName);
        // The lambda reads selectedIdx when the user confirms, not when the box is shown, so a
        // selection made in between changes the recipient.
        MessageBoxManager.Instance.ShowMessage(tip, POPUP_MSG_TYPE.YESORNO, 0, () =>
        {
            KartFriendConfig.Instance.AskType = KartFriendConfig.ASK_FRIEND_TYPE.AFT_FRIRND;
            KartPacketRequest.RushApplyFriend(selectedIdx);
            KartPacketRequest.RushNotifyApplyFriendRequest(selectedIdx);
        }, null);
    }

    IEnumerator Loading()
    {
        loading.SetActive(true);
        yield return new WaitForSeconds(5f);
        loading.SetActive(false);
    }

    void resetUIscrollView(UIScrollView scroll)
    {
        // Resets the scroll view, then moves it by a zero offset.
        scroll.ResetPosition();
        scroll.MoveRelative(new Vector3(0f,0f,0f));
    }

    string base64ToString(string base64)
    {
        // Throws FormatException when the input is not valid Base64. The bytes are read with
        // Encoding.Default, while string64ToBase writes UTF-8.
        byte[] out_put = Convert.FromBase64String(@base64);
        string out_string = System.Text.Encoding.Default.GetString(out_put);
        return out_string;
    }

    /// 将string转化为base64编码格式
    string string64ToBase(string source)
    {

        byte[] bytes = Encoding.UTF8.GetBytes(source);
        return Convert.ToBase64String(bytes, 0, bytes.Length);

    }



    void LoginChat()
    {
        // The true flag logs in; LogoutChat sends the same request with false.
        NLoginChat loginChatPack = new NLoginChat(true);
        ChatNLoginChatProtocolReq loginChatReq = new ChatNLoginChatProtocolReq()
        {
            Packet = loginChatPack
        };
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, loginChatReq);

    }

    void LogoutChat()
    {
        NLoginChat loginChatPack = new NLoginChat(false);
        ChatNLoginChatProtocolReq loginChatReq = new ChatNLoginChatProtocolReq()
        {
            Packet = loginChatPack
        };
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, loginChatReq);
    }

    void OnEnable()
    {
        // All of this is skipped until RushMainMenu.mainLoaded is set. OnDisable uses the same
        // guard, so login, logout and the chatWithFriend subscription stay paired while the flag
        // holds.
        if (RushMainMenu.mainLoaded)
        {
            loading.SetActive(false);
            popMenu.SetActive(false);
            Core.EventSystem.RaiseSetPrivateMessageActive(false);
            Core.EventSystem.chatWithFriend += toSendPrivateMessage;
            // Asks both grids to lay out again, since rows may have been added while the dialog
            // was hidden.
            privateChat.repositionNow = true;
            wordChat.repositionNow = true;
            if (isNew != null)
            {
                isNew.SetActive(false);
            }
            StartCoroutine(scrollToBottom());
            LoginChat();
        }
    }

    void OnDisable()
    {
        if (RushMainMenu.mainLoaded)
        {
            Core.EventSystem.chatWithFriend -= toSendPrivateMessage;
            LogoutChat();
        }
    }

    void OnDestroy()
    {
        // Removes the two handlers added in Awake.
        Core.EventSystem.onReciveChatMassage -= onReciveChatMassage;
        Core.EventSystem.showChatPopMenu -= showChatPopMenu;
    }
}
