/*
 * Keeps a toggle button's sprite in step with a scale tween. When the tween finishes, the sprite
 * is "button_add" while the target's y scale is below 1 and "button_minus" once it is full, and
 * ShowMask(false) is raised if a new car exists. Start replays the button's tweens once tutorial
 * step 1031 is done, and Update shows checkNew while any watched button is active.
 */
using UnityEngine;

public class ButtonChange : MonoBehaviour
{
    public UISprite button;
    public TweenScale right;
    public GameObject[] checkNewButtons;
    public GameObject checkNew;

    void OnFinished()
    {
        if (right.transform.localScale.y < 1)
        {
            button.spriteName = "button_add";
        }
        else
        {
            if (ItemManager.haveNewCar)
            {
                Core.EventSystem.RaiseShowMask(false);
            }
            button.spriteName = "button_minus";
        }
    }
    void Start()
    {
        EventDelegate.Add(right.onFinished, OnFinished);
        if (NewerTurorMonitor.getStateDone("1031"))
        {
            foreach (UIPlayTween item in button.GetComponents<UIPlayTween>())
            {
                item.Play(true);
            }
        }
    }

    void Update()
    {
        // Despite its name, this flag becomes true when at least one watched button is active, so
        // checkNew is hidden only when every button is inactive or the array is empty.
        bool allClose = false;
        foreach (GameObject item in checkNewButtons)
        {
            if (item.activeSelf)
            {
                allClose = true;
            }
        }
        checkNew.SetActive(allClose);
    }
}
