/*
 * Gives global access to the MessageBox that registers itself in its Awake, forwarding show
 * requests to it and optionally hiding loading indicators first.
 */
using Core;
using UnityEngine;

/// <summary>
/// 消息框可能需要处理的几种情况，
/// 1．单例MessageBoxManager，不需要拖到场景里面去
/// 2．显示一个没有按钮的消息框，可以输入显示消息，显示时间
/// 3．消息框只有一个ok按钮点击，关闭消息框，输入的回调成执行
/// 4．消息框是ok|cancle按钮，点ok按钮，关闭消息框，输入的回调成执行，
///  点cancle按钮，关闭消息框，输入的回调成执行
/// </summary>
public class MessageBoxManager
{
    private static MessageBoxManager instance;
    public MessageBox msg;

    //单例
    public static MessageBoxManager Instance
    {
        get
        {
            // Created lazily on first access, which also subscribes its ShowMessage to
            // EventSystem.Message_Box_Event.
            if (instance == null)
            {
                instance = new MessageBoxManager();
                EventSystem.Message_Box_Event += instance.ShowMessage;
            }
            return instance;
        }
    }

    //添加销毁功能
    static public void Destoryme()
    {
        // Unsubscribes and clears the instance, so the next access builds and subscribes a fresh
        // one.
        if (instance != null)
        {
            EventSystem.Message_Box_Event -= instance.ShowMessage;
        }
        instance = null;
    }

    public void ShowMessage(string message, POPUP_MSG_TYPE type, float time = 0f,
MessageCallBack ok = null, MessageCallBack cancle = null)
    {
        ShowMessage(message, type, time, ok, cancle, null, 0);
    }

    public void ShowMessage(string message, POPUP_MSG_TYPE type, float time,
        MessageCallBack ok, MessageCallBack cancle, MessageCallBack timetick)
    {
        ShowMessage(message, type, time, ok, cancle, timetick, 0);
    }

    public void ShowMessage(string message, POPUP_MSG_TYPE type, float time,
        MessageCallBack ok, MessageCallBack cancle, MessageCallBack timetick, int isHttp)
    {
        // With isHttp 0, both loading indicators are hidden before the message shows; any other
        // value leaves them as they are.
        if (Instance.msg != null && isHttp == 0)
        {
            EventSystem.RaiseLoadingVisible(false);
            EventSystem.RaiseNetLoadingHandle(false);
        }
        // Relies on msg having been set by MessageBox.Awake.
        Instance.msg.ShowMessage(message, type, time, ok, cancle, timetick);
    }
}
