/*
 * Shows one reusable popup in several forms: a timed box with no buttons, boxes with an OK button
 * or a pair of confirm/cancel buttons, a fading text tip, and a small tip placed next to a given
 * UI element. Awake hooks up the buttons and EventSystem events, registers the component with
 * MessageBoxManager and hides the box. Each show call overwrites the stored callbacks, resets
 * every button and tip, then turns on the pieces its POPUP_MSG_TYPE needs. Opening plays a scale
 * tween; when it ends, Update counts the optional timeout down and, if armed, runs the tick
 * callback and then the cancel path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core;
using UnityEngine;

/// <summary>
/// 消息框可能需要处理的几种情况，(以下功能是MessageBoxManager类功能）
/// 1.单例MessageBoxManager，不需要拖到场景里面去
/// 2.显示一个没有按钮的消息框，可以输入显示消息，显示时间
/// 3.消息框只有一个ok按钮点击，关闭消息框，输入的回调成执行
/// 4.消息框是ok|cancle按钮，点ok按钮，关闭消息框，输入的回调成执行，
///  点cancle按钮，关闭消息框，输入的回调成执行
/// </summary>
public class MessageBox : UIMobile
{
    /// <summary>
    /// Static, so texts suppressed through HideNextMsg stay suppressed for whichever instance shows
    /// the next message; Awake clears it, so it lasts only until the next MessageBox awakes.
    /// </summary>
    public static List<string> m_lstHideMsg = new List<string>();
    public UILabel message;
    public UILabel lbltime;
    public GameObject timepanel;
    private POPUP_MSG_TYPE m_type;
    private MessageCallBack m_ok_cal;
    private MessageCallBack m_cancle_cal;
    private MessageCallBack m_tick;
    public UIButton bt_ok;
    public UIButton bt_cancel;
    public UIButton bty_ok;
    public UIButton bty_cancel;
    public UIButton only_ok;
    public UIButton only_cancel;
    public GameObject tip;
    public GameObject dynamicTip;
    public GameObject hideNextMsgObj;
    public GameObject obj;
    public TweenScale ts;
    /// <summary>
    /// msgBox_time is the delay before a NOCONFIRM box closes itself; left_time is the countdown
    /// Update shows, in seconds.
    /// </summary>
    private float msgBox_time = 0f;
    private float left_time;
    /// <summary>
    /// Set only when the opening scale tween finishes, so the countdown does not run during the
    /// animation.
    /// </summary>
    private bool start_tick = false;
    private GameObject target;
    private float time;
    /// <summary>
    /// Arms the timeout: true means reaching zero runs m_tick and the cancel path; show calls with
    /// time 0 and ShowDynamicTip clear it.
    /// </summary>
    private bool active_tickend = true;

    // Use this for initialization
    private void Awake()
    {
        m_lstHideMsg.Clear();
        if (bt_ok != null)
        {
            UIEventListener.Get(bt_ok.gameObject).onClick = Ok_Btn;
        }
        if (only_ok != null)
        {
            UIEventListener.Get(only_ok.gameObject).onClick = Ok_Btn;
        }
        if (bty_ok != null)
        {
            UIEventListener.Get(bty_ok.gameObject).onClick = Ok_Btn;
        }
        if (bty_cancel != null)
        {
            UIEventListener.Get(bty_cancel.gameObject).onClick = Cancle_Btn;
        }
        if (bt_cancel != null)
        {
            UIEventListener.Get(bt_cancel.gameObject).onClick = Cancle_Btn;
        }
        if (only_cancel != null)
        {
            UIEventListener.Get(only_cancel.gameObject).onClick = Cancle_Btn;
        }
        if (bt_cancel != null)
        {
            EventDelegate.Add(bt_cancel.onClick, def_handle);
        }
        // Registering here is what lets MessageBoxManager.ShowMessage reach this box.
        MessageBoxManager.Instance.msg = this;
        EventSystem.Message_Box_Event += ShowMessage;
        EventSystem.Message_Box_HideNextMsg_Event += ShowMessageNextHide;
        EventSystem.MessageBoxDynamicEvent += ShowDynamicTip;
        // m_cancle_cal is still null at this point, so this only deactivates the box until a show
        // call.
        bt_close_();
    }

    private void bt_close_()
    {
        if (m_cancle_cal != null)
        {
            m_cancle_cal();
        }
        gameObject.SetActive(false);
    }

    private void bt_ok_()
    {
        if (m_ok_cal != null)
        {
            m_ok_cal();
        }
        gameObject.SetActive(false);
    }

    private void Cancle_Btn(GameObject obj)
    {
        // Hides before running the callback, so a callback that opens another message through
        // show_msgbox reactivates the box instead of having it hidden afterwards.
        if (this != null && gameObject != null)
        {
            gameObject.SetActive(false);
        }
        if (m_cancle_cal != null)
        {
            m_cancle_cal();
        }
    }

    /// <summary>
    /// Restarts the scale tween and sets from and to with equal x and y so the box scales
    /// uniformly; OnEnable grows it with 0 to 1, showCloseAni shrinks it with 1 to 0.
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

    private void closeRequest_Btn(GameObject obj)
    {
        gameObject.SetActive(false);
    }

    private void def_handle()
    {
    }

    private void DynamicFinish()
    {
        // Fades the dynamic tip to alpha 0 over 0.2 seconds and hides it when the fade ends; the
        // handler is added as one-shot.
        EventDelegate.Add(TweenAlpha.Begin(dynamicTip, 0.2f, 0).onFinished, OnDynamicFinish, true);
    }

    /// <summary>
    /// Time only accumulates while the target stays active; a destroyed or inactive target hides
    /// the tip at once without a fade. With time 2 the loop yields about 2 seconds of frames, then
    /// DynamicFinish fades out over 0.2 seconds.
    /// </summary>
    private IEnumerator DynamicInspect()
    {
        float t = 0f;
        while (t < time)
        {
            if (target != null && target.activeInHierarchy)
            {
                t += Time.deltaTime;
                yield return null;
            }
            else
            {
                OnDynamicFinish();
                yield break;
            }
        }
        DynamicFinish();
    }

    private void HideNextMsg(GameObject obj)
    {
        // Remembers the current text so a later ShowMessageNextHide with the same text skips the
        // box; only one callback runs, the OK one when set, otherwise the cancel one.
        m_lstHideMsg.Add(message.text);
        if (this != null && gameObject != null)
        {
            gameObject.SetActive(false);
        }
        if (m_ok_cal != null)
        {
            m_ok_cal();
        }
        else if (m_cancle_cal != null)
        {
            m_cancle_cal();
        }
    }

    private void Ok_Btn(GameObject obj)
    {
        if (this != null && gameObject != null)
        {
            gameObject.SetActive(false);
        }
        if (m_ok_cal != null)
        {
            m_ok_cal();
        }
    }

    public void OnDestroy()
    {
        EventSystem.Message_Box_Event -= ShowMessage;
        EventSystem.Message_Box_HideNextMsg_Event -= ShowMessageNextHide;
        EventSystem.MessageBoxDynamicEvent -= ShowDynamicTip;
    }

    private void OnDisable()
    {
    }

    private void OnDynamicFinish()
    {
        dynamicTip.SetActive(false);
    }

    private void OnEnable()
    {
        changeTweenModel(0f, 1f);
        // Each activation replays the grow-in tween; the finish handler is one-shot so repeated
        // opens don't stack handlers.
        EventDelegate.Add(ts.onFinished, OnFinished, true);

        var pic = tip.GetComponent<UITexture>();
        var tw = tip.GetComponent<TweenAlpha>();
    }

    private void OnFinished()
    {
        start_tick = true;
    }

    private void OnFinishedAlpha()
    {
        // Closes the whole tip group once the tip's own fade ends.
        tip.transform.parent.gameObject.SetActive(false);
    }

    private void Only_Ok_Btn(GameObject obj)
    {
        gameObject.SetActive(false);
        if (m_ok_cal != null)
            m_ok_cal();
    }

    private void removeMsgBox()
    {
        // Runs after the NOCONFIRM delay scheduled in show_msgbox and treats the timeout as OK.
        if (this != null && gameObject != null)
        {
            gameObject.SetActive(false);
        }
        if (m_ok_cal != null)
        {
            m_ok_cal();
        }
        CancelInvoke("removeMsgBox");
    }

    public void show_msgbox(string message, POPUP_MSG_TYPE type, float time, MessageCallBack ok,
        MessageCallBack cancle, MessageCallBack timetick)
    {
        ts.gameObject.SetActive(true);
        tip.SetActive(false);
        dynamicTip.SetActive(false);
        // Every button group is turned off first so only the set chosen below remains across
        // consecutive calls with different types.
        bt_ok.gameObject.SetActive(false);
        bt_cancel.gameObject.SetActive(false);
        bty_ok.gameObject.SetActive(false);
        bty_cancel.gameObject.SetActive(false);
        only_ok.gameObject.SetActive(false);
        only_cancel.gameObject.SetActive(false);
        m_type = type;
        m_ok_cal = ok;
        m_cancle_cal = cancle;
        m_tick = timetick;
        this.message.text = message;
        m_type = type;
        msgBox_time = time;
        left_time = time;
        // Shows whole seconds, so a time of 5.7 displays 5.
        this.lbltime.text = ((int)left_time).ToString();
        gameObject.SetActive(true);
        // Cancels any pending removeMsgBox from an earlier NOCONFIRM box so it cannot close this
        // one early.
        CancelInvoke("removeMsgBox");
        if (m_type == POPUP_MSG_TYPE.NOCONFIRM)
        {
            Invoke("removeMsgBox", msgBox_time);
        }
        if (type != POPUP_MSG_TYPE.NOCONFIRM)
        {
            if (type == POPUP_MSG_TYPE.OK)
            {
                only_ok.gameObject.SetActive(true);
            }
            else if (type == POPUP_MSG_TYPE.OKORCANCEL)
            {
                bty_ok.gameObject.SetActive(true);
                bty_cancel.gameObject.SetActive(true);
            }
            else if (type == POPUP_MSG_TYPE.YESORNO)
            {
                bt_ok.gameObject.SetActive(true);
                bt_cancel.gameObject.SetActive(true);
            }
            else if (type == POPUP_MSG_TYPE.Tip)
            {
                // A Tip hides the scale panel and shows the fading tip instead; both alpha tweens
                // are reset and replayed, and the texture's tween closes the group when done.
                ts.gameObject.SetActive(false);
                tip.SetActive(true);
                tip.transform.parent.gameObject.SetActive(true);
                var pic = tip.GetComponent<UITexture>();
                var tw = tip.GetComponent<TweenAlpha>();
                var lab = tip.GetComponentInChildren<UILabel>();
                var labtw = lab.GetComponent<TweenAlpha>();
                lab.text = message;
                // left_time is forced to 3 for a Tip whatever time was passed in.
                this.left_time = 3;
                labtw.Reset();
                tw.Reset();
                EventDelegate.Add(tw.onFinished, OnFinishedAlpha, true);
                labtw.Play();
                tw.Play();
            }
        }
    }

    private IEnumerator showCloseAni()
    {
        changeTweenModel(1, 0);
        yield return new WaitForSeconds(ts.duration * 0.5f);
        gameObject.SetActive(false);
    }

    public void ShowDynamicTip(string message, float time, Transform target)
    {
        // Places a small tip just above the target, moves it below when it would leave the top of
        // the screen, and keeps it while the target stays active.
        TweenAlpha alpha = dynamicTip.GetComponent<TweenAlpha>();
        if (alpha != null)
        {
            alpha.enabled = false;
            alpha.Reset();
        }
        // The coroutine is started by name at the end, so stopping by name cancels a previous
        // tip's timer.
        StopCoroutine("DynamicInspect");
        ts.gameObject.SetActive(false);
        dynamicTip.SetActive(true);
        dynamicTip.transform.parent.gameObject.SetActive(true);
        UILabel lb = dynamicTip.GetComponentInChildren<UILabel>();
        UISprite spr = dynamicTip.GetComponentInChildren<UISprite>();
        Transform parent = dynamicTip.transform.parent;
        // Clearing this keeps Update from running the timeout path for this tip.
        active_tickend = false;
        gameObject.SetActive(true);
        float StartY = target.localPosition.y;
        float EndY = target.localPosition.y;
        float startX = target.localPosition.x;
        UIWidget[] widget = target.GetComponentsInChildren<UIWidget>();
        if (widget != null && widget.Length > 0)
        {
            // Moves StartY to the top edge of the first widget and EndY to its bottom edge: y 0,
            // height 40 and pivotOffset.y 0.5 give StartY 20 and EndY -20.
            StartY += widget[0].height * (1 - widget[0].pivotOffset.y);
            EndY = StartY - widget[0].height;
            startX += widget[0].width * (0 - widget[0].pivotOffset.x);
        }
        // Reparenting keeps the world position, so the tip is placed in the target's parent space
        // here and re-expressed in camera space for clamping.
        dynamicTip.transform.parent = target.parent;
        lb.text = message;
        // The background is the label's printed size plus 10 units of padding.
        spr.width = Mathf.RoundToInt(lb.printedSize.x) + 10;
        spr.height = Mathf.RoundToInt(lb.printedSize.y) + 10;
        float x = target.localPosition.x;
        // Puts the tip's bottom edge 10 units above the target's top edge.
        float y = StartY + 10 + spr.height / 2f;
        dynamicTip.transform.localPosition = new Vector3(x, y, 0);
        dynamicTip.transform.parent = UICamera.currentCamera.transform;
        UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
        int activeHeight = Screen.height;
        int activeWidth = Screen.width;
        if (root != null)
        {
            activeHeight = root.activeHeight;
            // Width is the UIRoot's active height times the camera aspect, the virtual screen size
            // used for clamping.
            activeWidth = Mathf.RoundToInt(activeHeight * UICamera.currentCamera.aspect);
        }
        // Keeps the tip horizontally on screen: activeWidth 1280 and sprite width 200 allow x from
        // -540 to 540.
        x = Mathf.Clamp(dynamicTip.transform.localPosition.x, (spr.width - activeWidth) / 2f,
            (activeWidth - spr.width) / 2f);
        y = dynamicTip.transform.localPosition.y;
        // If the tip's top would pass the top of the screen, it goes 10 units below the target's
        // bottom edge instead, converted from the target's parent space into camera space.
        if (dynamicTip.transform.localPosition.y + spr.height / 2f > (activeHeight / 2f))
        {
            y = UICamera.currentCamera.transform.InverseTransformPoint(
                                    target.parent.TransformPoint(Vector3.up * (EndY - 10 - spr.height / 2f))).y;
        }
        dynamicTip.transform.localPosition = new Vector3(x, y, 0);
        // Back under its own parent; the world position set above is kept.
        dynamicTip.transform.parent = parent;
        // Starts transparent and fades in over 0.2 seconds.
        dynamicTip.GetComponent<UIPanel>().alpha = 0;
        TweenAlpha.Begin(dynamicTip, 0.2f, 1);
        this.time = time;
        this.target = target.gameObject;
        StartCoroutine("DynamicInspect");
    }

    public void ShowMessage(string message, POPUP_MSG_TYPE type, float time, MessageCallBack ok, MessageCallBack cancle)
    {
        ShowMessage(message, type, time, ok, cancle, null);
    }

    public void ShowMessage(string message, POPUP_MSG_TYPE type, float time, MessageCallBack ok, MessageCallBack cancle,
        MessageCallBack timetick)
    {
        // A nonzero time shows the countdown and arms the timeout; zero hides and disarms it.
        if (time != 0)
        {
            timepanel.SetActive(true);
            active_tickend = true;
        }
        else
        {
            timepanel.SetActive(false);

            active_tickend = false;
        }
        // The don't-show-again control is hidden on this path.
        hideNextMsgObj.SetActive(false);
        show_msgbox(message, type, time, ok, cancle, timetick);
    }

    public void ShowMessageNextHide(string message, POPUP_MSG_TYPE type, float time, MessageCallBack ok,
        MessageCallBack cancle)
    {
        ShowMessageNextHide(message, type, time, ok, cancle, null);
    }

    public void ShowMessageNextHide(string message, POPUP_MSG_TYPE type, float time, MessageCallBack ok,
        MessageCallBack cancle, MessageCallBack timetick)
    {
        // Same as ShowMessage, but also shows the control that lets the user suppress this text
        // for later calls.
        m_ok_cal = ok;
        m_cancle_cal = cancle;
        if (time != 0)
        {
            timepanel.SetActive(true);
            active_tickend = true;
        }
        else
        {
            timepanel.SetActive(false);
            active_tickend = false;
        }
        // A suppressed text never shows: the OK callback runs, or the cancel one when OK is null,
        // and the box stays hidden.
        if (m_lstHideMsg.Contains(message))
        {
            if (m_ok_cal != null)
            {
                m_ok_cal();
            }
            else if (m_cancle_cal != null)
            {
                m_cancle_cal();
            }
            gameObject.SetActive(false);
        }
        else
        {
            hideNextMsgObj.SetActive(true);
            show_msgbox(message, type, time, ok, cancle, timetick);
        }
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Only counts after the open tween finishes.
        if (start_tick)
        {
            // Shows integer seconds each frame until left_time drops below zero; with time 3 the
            // label reads 3, 2, 1, 0 over about three seconds.
            if (left_time >= 0 && active_tickend)
            {
                lbltime.text = ((int)left_time).ToString();
                timepanel.SetActive(true);
            }
            else
            {
                // Countdown over or not armed: stop ticking and hide the timer.
                left_time = 0;
                lbltime.text = "0";
                timepanel.SetActive(false);
                start_tick = false;
                // Only an armed timeout fires: m_tick runs once and is cleared, then the box
                // closes through the cancel path.
                if (active_tickend)
                {
                    if (m_tick != null)
                    {
                        m_tick();
                        m_tick = null;
                    }
                    Cancle_Btn(gameObject);
                    active_tickend = false;
                }
            }
            left_time -= Time.deltaTime;
        }
    }
}
