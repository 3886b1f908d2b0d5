/*
 * Animates one warning icon slot. InGameWarn calls Set once to give the slot a width and an
 * animation time. PopUp then scales the icon in at a row position, Move slides it half a width,
 * and Vanish scales it out. Each animation is a coroutine started by name so that Stop can cancel
 * it by name, and Vanish clears the sprite and inAction, which is how InGameWarn sees the slot as
 * free again.
 */
using UnityEngine;
using System.Collections;

public class InGameWarnItem : MonoBehaviour
{
    private int width;
    private float time;
    public UISprite sign;
    public UISprite back;
    private bool scaling = false;
    private bool inAction;
    private bool isLeft;
    private float targetX;

    private IEnumerator _Blink()
    {
        // t grows by deltaTime/time, so the loop lasts time seconds. Alpha follows a cosine from
        // 1, through 0.5 at the halfway point, down to 0, and then snaps back to 1.
        for (float t = 0; t < 1.0f; t += Time.deltaTime / time)
        {
            float alpha = Mathf.Cos(t * Mathf.PI) / 2 + 0.5f;
            sign.alpha = alpha;
            back.alpha = alpha;
            yield return null;
        }
        sign.alpha = 1.0f;
        back.alpha = 1.0f;
    }

    private IEnumerator _Move()
    {
        // The slide starts from targetX rather than from the current position, so a Move called
        // during a slide adds to the earlier destination. With width 100 and targetX 50,
        // Move(true) ends at 0.
        float oriX = targetX;
        float tarX = oriX + (isLeft == true ? -1 : 1) * width / 2.0f;
        targetX = tarX;
        for (float t = 0; t < 1.0f; t += Time.deltaTime / time)
        {
            transform.localPosition = Vector3.right * Mathf.Lerp(oriX, tarX, t);
            yield return null;
        }
        transform.localPosition = Vector3.right * tarX;
    }

    private IEnumerator _PopUp()
    {
        for (float t = 0; t < 1.0f; t += Time.deltaTime / time)
        {
            transform.localScale = Vector3.one * Mathf.Lerp(0.0f, 1.0f, t);
            yield return null;
        }
        transform.localScale = Vector3.one;
    }

    private IEnumerator _Vanish()
    {
        scaling = true;
        for (float t = 0; t < 1.0f; t += Time.deltaTime / time)
        {
            transform.localScale = Vector3.one * Mathf.Lerp(1.0f, 0.0f, t);
            yield return null;
        }
        transform.localScale = Vector3.zero;
        scaling = false;
        sign.spriteName = string.Empty;
        inAction = false;
        Stop();
    }

    public bool IsInAction()
    {
        return inAction;
    }

    public void Move(bool isLeft)
    {
        this.isLeft = isLeft;
        StopCoroutine("_Move");
        StartCoroutine("_Move");
    }

    public void PopUp(string spriteName, int actionCount)
    {
        gameObject.SetActive(true);
        float defValue = 1.0f;

        sign.alpha = defValue;
        back.alpha = defValue;

        // Places the new icon at the right end of a centred row, so with width 100 the third icon
        // goes to x = 100.
        float newX = (actionCount - 1) * width / 2.0f;
        inAction = true;

        sign.spriteName = spriteName;

        transform.localPosition = Vector3.right * newX;
        targetX = newX;

        StartCoroutine("_PopUp");
    }

    public void Set(int width, float time)
    {
        this.width = width;
        this.time = time;
        gameObject.SetActive(false);
        sign.spriteName = string.Empty;
    }

    void Start()
    {

    }

    public void StartBlink()
    {
 
    }

    public void Stop()
    {
        StopCoroutine("_PopUp");
        StopCoroutine("_Move");
        StopCoroutine("_Vanish");
        StopCoroutine("_Blink");

        gameObject.SetActive(false);
    }

    void Update()
    {

    }

    public void Vanish()
    {
        StopCoroutine("_Blink");
        StartCoroutine("_Vanish");
    }
}
