/*
 * Starts hidden, then on request shows its object at a saved start position, waits, and tweens it
 * toward a target. When the tween finishes, the object is hidden again. Requires a TweenPosition
 * on the same object.
 */
using UnityEngine;
using System.Collections;

public class DelayShow : MonoBehaviour
{
    Vector3 m_StartPos;
    Vector3 m_EndPos;

    TweenPosition m_move;

    void Awake()
    {
        if (gameObject != null)
        {
            gameObject.SetActive(false);
            // The local position at wake is the start point reused by every show.
            m_StartPos = gameObject.transform.localPosition;
            m_move = gameObject.GetComponent<TweenPosition>();
            m_move.enabled = false;
        }
    }

    void changeTweenModel(TweenPosition move, Vector3 from, Vector3 to)
    {
        move.Reset();
        move.from.x = from.x;
        move.from.y = from.y;
        move.to.x = to.x;
        // Only x and y are set, and the target's y is negated. The tween's z values are left as
        // they were.
        move.to.y = to.y * -1;
        move.Play();
    }

    void OnTweenFinish()
    {
        if (this != null)
        {
            gameObject.SetActive(false);
            // Clears the handler that is added on every show, so repeated shows do not stack
            // callbacks.
            gameObject.GetComponent<TweenPosition>().onFinished.Clear();
        }
    }

    public void ShowAfterSeconds(float showTime, Vector3 targetPos)
    {
        // The target is the parent's world position minus targetPos.
        m_EndPos = gameObject.transform.parent.transform.position - targetPos;

        gameObject.transform.localPosition = m_StartPos;

        // Activation must come before StartCoroutine, which cannot run on an inactive object.
        gameObject.SetActive(true);

        StartCoroutine ( ShowItem( showTime));
    }

    IEnumerator ShowItem(float showTime)
    {
        yield return new WaitForSeconds(showTime);

        m_move.enabled = true;
        changeTweenModel(m_move, m_StartPos, m_EndPos);
        // The finish callback is registered only after the tween starts; OnTweenFinish removes it
        // again.
        EventDelegate.Add(m_move.onFinished, OnTweenFinish);
    }
}
