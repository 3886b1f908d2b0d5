// Stand-in for NGUI: controls (buttons, UIButtonMessage, UIToggle, UIInput, UIProgressBar, UISlider, UIScrollBar) keeping the values the code sets.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    /// <summary>A disabled button takes no touch (see UICamera.CanTouch).</summary>
    public bool isEnabled = true;
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class UIImageButton : MonoBehaviour
{
    public bool isEnabled = true;
}

/// <summary>On a click, sends functionName (with the clicked object) to target, or to its own object when target is not set.</summary>
public class UIButtonMessage : MonoBehaviour
{
    [NonSerialized] public GameObject target;
    public string functionName;

    void OnClick()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        (target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIToggle : MonoBehaviour
{
    /// <summary>The value the toggle takes when it starts; before Start, value reads and writes it.</summary>
    public bool startsActive;
    /// <summary>Called when a click flips the toggle (the game's own addition).</summary>
    public Action onToggleClick;
    bool mStarted, mIsActive;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set { if (mStarted) mIsActive = value; else startsActive = value; }
    }

    void Start() { if (!mStarted) { mStarted = true; mIsActive = startsActive; } }

    /// <summary>A click turns it on or off (UICamera.Click calls this).</summary>
    public void Clicked()
    {
        value = !value;
        if (onToggleClick != null) onToggleClick();
    }
}

public class UIInput : MonoBehaviour
{
    public string value = "";
    public string text { get { return value; } set { this.value = value; } }
}

public class UIProgressBar : MonoBehaviour
{
    UIWidget mForeground;
    float mValue = 1f;

    /// <summary>A placeholder bar makes its foreground when first asked (its owner may ask before its Awake).</summary>
    public UIWidget foregroundWidget
    {
        get { return mForeground != null ? mForeground : (mForeground = StandIn.Child<UISprite>(this, "foregroundWidget")); }
        set { mForeground = value; }
    }
    public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }

    /// <summary>The alpha of the bar's widgets (its own object's and the foreground).</summary>
    public float alpha
    {
        get { UIWidget w = this.Own<UIWidget>(); return w != null ? w.alpha : foregroundWidget != null ? foregroundWidget.alpha : 1f; }
        set
        {
            foreach (UIWidget w in GetComponents<UIWidget>()) w.alpha = value;
            if (foregroundWidget != null) foregroundWidget.alpha = value;
        }
    }
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UIProgressBar
{
    float mSize = 1f;
    /// <summary>The visible share of the content, 0 to 1.</summary>
    public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}
