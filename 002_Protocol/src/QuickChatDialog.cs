/*
 * Shows quick-message buttons whose labels come from the same PlayerPrefs keys that ChatDialog
 * saves, reloaded each time the panel is enabled. A click sends the clicked label as a room
 * message and hides the panel.
 */
using UnityEngine;
using Protocol;
using System;

public class QuickChatDialog : MonoBehaviour
{

    //快捷聊天按钮组
    public GameObject[] quickMessageBtn;


    /// <summary>
    /// Uses the same lookup as ChatDialog: the unescaped saved text, or the localized default under
    /// the same key when nothing is saved.
    /// </summary>
    private void initDefaultMessage()
    {
        for (int i = 0; i < quickMessageBtn.Length; i++)
        {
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

    void OnEnable()
    {
        initDefaultMessage();
    }

    void onQucikMessageClick(GameObject obj)
    {
        UILabel import = obj.transform.FindChild("Label").GetComponent<UILabel>();

        SendMessageInRoomPacket p = new SendMessageInRoomPacket();
        p.sendMessage = import.text;
        RoomSendMessageRequest req = new RoomSendMessageRequest();
        req.Packet = p;
        ServerNodeMgr.Instance.SendTo(ServerNode.CONN, req);
        // Because the panel is hidden here, its labels reload from PlayerPrefs on the next
        // OnEnable.
        this.gameObject.SetActive(false);

    }

	// Use this for initialization
	void Start () {
        for (int i = 0; i < quickMessageBtn.Length; i++)
        {
            UIEventListener.Get(quickMessageBtn[i]).onClick = onQucikMessageClick;
        }
	}
}
