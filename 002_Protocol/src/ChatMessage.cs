/*
 * Displays one chat row. init copies a received message and its channel into the labels, and a
 * click on the row raises the pop-menu event that ChatDialog handles. ChatDialog pools these rows,
 * so init runs again each time a row is reused.
 */
using UnityEngine;
using Protocol;
using System;

public class ChatMessage : MonoBehaviour {

    public UILabel lv;
    public UILabel name;
    public UILabel time;
    public UILabel message;

    private int target;
    public ReciveChatMessagePacket.ChatMessage packet;

    public string privateSenderName;
    public string privateTargetName;
    public int privateTargetId;

    /// <summary>
    /// Shared by all rows. Each init names its row with the next value, so the first row is named
    /// 10000000 and later rows get larger numbers.
    /// </summary>
    private static int index = 9999999;
    public void init(ReciveChatMessagePacket.ChatMessage packet, int target,string targetName)
    {
        this.packet = packet;
        this.target = target;

        // Private rows record the sender id and name plus the target name passed in by the dialog.
        // World rows leave these fields as they were.
        if(target == KartChatConfig.PRIVATE_CHANNEL)
        {
            privateTargetId = packet.senderId;
            privateSenderName = packet.senderName;
            privateTargetName = targetName;
        }

        message.text = packet.message;
        gameObject.name = string.Empty + (++index);
        DateTime time1 = packet.timestamp.ToDate();
        time.text = ( time1.ToShortTimeString()).ToString();
        lv.text = "LV." + UserLevelManager.Instance.GetLevelByExp(packet.senderExp);
        if (target == KartChatConfig.WORLD_CHANNEL)
        {
            name.text = packet.senderName;
        }
        else if (target == KartChatConfig.PRIVATE_CHANNEL)
        {
            // Compares the sender name to DefaultUserName, marking rows the local
            // user sent.
            if (packet.senderName == KartOptions.Instance.DefaultUserName)
            {
                // The local user's own private messages read as sent to the target and replace the
                // level text with a fixed label.
                name.text = string.Format(AssetSysTextManager.Inst.GetText("SEND_MESSAGE_TO"), targetName);
                lv.text = AssetSysTextManager.Inst.GetText("SEND_MESSAGE_TO2");
            }
            else
            {
                name.text = string.Format(AssetSysTextManager.Inst.GetText("RECIVE_MESSAGE_FROM"), packet.senderName);
            }
            
        }
        gameObject.SetActive(true);
    }

    private void showPopMenu(GameObject obj)
    {
        // The local user's own world messages open no menu; private rows always raise the event.
        if (packet.senderName.ToString() != KartOptions.Instance.DefaultUserName || target == KartChatConfig.PRIVATE_CHANNEL)
        {
            Core.EventSystem.RaiseShowChatPopMenu(this, target);
        }
    }

	// Use this for initialization
    void Start()
    {
        UIEventListener.Get(gameObject).onClick = showPopMenu;
    }

}
