/*
 * Slides a panel horizontally between a shown x, taken from its position at Awake, and a hidden x
 * offset by moveWith. An optional close button hides the panel, or toggles it when btnControlopen
 * is set, and its child arrow is rotated to match.
 */
using System;
using UnityEngine;

public class UIMove : MonoBehaviour
{
    public GameObject closeBtn;
    public bool isStartShow = false;
    public float moveWith;
    public bool btnControlopen = false;

    private float showX, unshowX;
    private bool curShowFlg = true;
    private void Awake()
    {
        showX = transform.localPosition.x;
        // Awake runs before OnEnable, so unshowX is ready when OnEnable snaps the panel to it.
        unshowX = showX + moveWith;

        if (closeBtn != null)
            UIEventListener.Get(closeBtn).onClick = closeOnClick;
    }

    private void changeBtnSprite()
    {
        if (btnControlopen)
        {
            UISprite closeBtnUisprite = closeBtn.GetComponent<UISprite>();
            if (closeBtnUisprite != null && closeBtnUisprite.spriteName.Contains("Label_3"))
            {
                if (curShowFlg)
                {
                    closeBtnUisprite.transform.FindChild("Child").transform.localEulerAngles = new Vector3(0, 0, 0);
                }
                else
                {
                    closeBtnUisprite.transform.FindChild("Child").localEulerAngles = new Vector3(0, 0, -180);
                }
            }
        }
    }
    public void setMyActive(bool showflg)
    {
        if (curShowFlg != showflg)
        {
            // This is the x the panel would reach. With showX 0 and moveWith 300, a hidden panel
            // at 300 gives 300 − 300 = 0 when shown.
            float showXFlg = transform.localPosition.x + (showflg ? -moveWith : moveWith);
            // The exact match means only a panel resting at one of the two positions starts a
            // slide, so calls made mid-slide are ignored.
            if (showXFlg == showX || showXFlg == unshowX)
            {
                curShowFlg = showflg;
                UITools.SlideRightAnimation(gameObject, moveWith, showflg);
                changeBtnSprite();
            }
        }
    }
    private void closeOnClick(GameObject obj)
    {
        if (btnControlopen)
            setMyActive(!curShowFlg);
        else
            setMyActive(false);
    }

    void OnEnable()
    {
        if (!isStartShow)
        {
            // Unless it starts shown, each enable places the panel at the hidden x with no
            // animation.
            transform.localPosition = new Vector3(unshowX, transform.localPosition.y, transform.localPosition.z);
            curShowFlg = false;
        }
        changeBtnSprite();
    }
}
