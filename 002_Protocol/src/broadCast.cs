/*
 * Runs a single scrolling ticker for broadcast messages received through Core.EventSystem.
 * OnBroadCast sorts each incoming entry into one of four bounded queues. The Cast coroutine
 * started in Start pulls one message at a time by priority, scrolls it across the screen, and
 * hides the label and background once every queue is empty. Start subscribes to the event and
 * OnDestroy unsubscribes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BroadCast : MonoBehaviour
{
	public UILabel label;
	public UISprite sprite;
    /// <summary>
    /// Scroll speed in UI units per second; it sets how long each message stays on screen.
    /// </summary>
    public float speed = 50;
    private UIRoot root;
    private Queue<string> broadCastQueue = new Queue<string>();
    private Queue<string> lastCastQueue = new Queue<string>();
    private Queue<string> systemCastQueue = new Queue<string>();
    private Queue<string> mySelfQueue = new Queue<string>();
    IEnumerator Cast()
    {
        while (true)
        {
            // Priority order is system messages, then messages about this player, then general
            // ones, then type 3 ones last; when all four are empty the loop waits one frame.
            if (systemCastQueue.Count > 0)
            {
                label.text = systemCastQueue.Dequeue();
            }
            else if(mySelfQueue.Count>0)
            {
                label.text = mySelfQueue.Dequeue();
            }
            else if (broadCastQueue.Count > 0)
            {
                label.text = broadCastQueue.Dequeue();
            }
            else if (lastCastQueue.Count > 0)
            {
                label.text = lastCastQueue.Dequeue();
            }
            else
            {
                yield return null;
                continue;
            }
            label.gameObject.SetActive(true);
            sprite.gameObject.SetActive(true);
            int height = root.activeHeight;
            int width = Mathf.RoundToInt(height * UICamera.currentCamera.aspect);
            // The label travels from half of (screen width + printed width) right of centre to the
            // same distance left, so duration is that total distance over speed. Example:
            // activeHeight 720 at aspect 16/9 gives width 1280; a 320-wide label starts at x 800,
            // ends at -800, and at speed 50 takes 32 seconds.
            float time = (label.printedSize.x + width) / speed;
            label.transform.localPosition = Vector3.right * (width + label.printedSize.x)*0.5f;
            TweenPosition tp = TweenPosition.Begin(label.gameObject, time, Vector3.left * (width + label.printedSize.x) * 0.5f);
            tp.style = UITweener.Style.Once;
            tp.method = UITweener.Method.Linear;
            tp.PlayForward();
            yield return new WaitForSeconds(time);
            // The ticker stays visible while another message is waiting, so the next one starts
            // without being hidden first.
            if (systemCastQueue.Count == 0 && 
                mySelfQueue.Count==0 &&  
                lastCastQueue.Count == 0 && 
                broadCastQueue.Count == 0 )
            {
                label.gameObject.SetActive(false);
                sprite.gameObject.SetActive(false);
            }
        }
    }
    void OnBroadCast(BroadCastPacket p)
    {
        if (p.broadCastList.Count > 0)
        {
            foreach (BroadCastPacket.BroadCast b in p.broadCastList)
            {
                if (b.broadCastType == 4)
                {
                    // Each queue drops its oldest entry once it holds more than 10, so it keeps at
                    // most 11 messages.
                    if (systemCastQueue.Count > 10)
                    {
                        systemCastQueue.Dequeue();
                    }
                    systemCastQueue.Enqueue(string.Format(b.eventName));
                }
                //自己被广播到
                else if (b.uId == KartOptions.Instance.CharID)
                {
                    if (mySelfQueue.Count > 10)
                    {
                        mySelfQueue.Dequeue();
                    }
                    mySelfQueue.Enqueue(string.Format(b.eventName));
                }
                else if (b.broadCastType == 3)
                {
                    if (lastCastQueue.Count > 10)
                    {
                        lastCastQueue.Dequeue();
                    }
                    lastCastQueue.Enqueue(string.Format(b.eventName));
                }
                else
                {
                    if (broadCastQueue.Count > 10)
                    {
                        broadCastQueue.Dequeue();
                    }
                    broadCastQueue.Enqueue(string.Format(b.eventName));
                }
            }
        }
    }
    void OnDestroy()
    {
        Core.EventSystem.BroadCastEvent -= OnBroadCast;
    }
	// Use this for initialization
	void Start () {
        label.gameObject.SetActive(false);
        sprite.gameObject.SetActive (false);
        // The handler is removed in OnDestroy, matching this subscription.
        Core.EventSystem.BroadCastEvent += OnBroadCast;
        StartCoroutine(Cast());
        root = NGUITools.FindInParents<UIRoot>(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
       
	}
}
