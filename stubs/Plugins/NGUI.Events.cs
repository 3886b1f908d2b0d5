// Stand-in for NGUI: events (UIEventListener, EventDelegate) and UICamera, whose static Click/Press/Drag are the Player's way to touch a widget.
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;
    public bool oneShot;

    public EventDelegate(Callback call) { mCallback = call; }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        EventDelegate del = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(del);
        return del;
    }

    /// <summary>Calls each delegate in order; a one-shot one is removed after its call.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del.oneShot) list.Remove(del);
            if (del.mCallback != null) del.mCallback();
        }
    }
}

/// <summary>
/// NGUI's event camera. Headless there is no touch: the Player calls Click/Press/Drag with the
/// object the touch would hit, and they notify it the way NGUI does.
/// </summary>
public class UICamera : MonoBehaviour
{
    static readonly List<UICamera> list = new List<UICamera>();
    public static Camera currentCamera;

    public static Camera mainCamera
    {
        get
        {
            foreach (UICamera cam in list)
                if (cam != null && cam.enabled && cam.GetComponent<Camera>() != null) return cam.GetComponent<Camera>();
            return Camera.main;
        }
    }

    void Awake() { list.Add(this); }
    void OnDestroy() { list.Remove(this); }

    /// <summary>An object takes touches when it is active, its buttons are enabled and, if it has colliders, one is enabled.</summary>
    public static bool CanTouch(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        UIButtonColor button = go.Own<UIButtonColor>();
        if (button != null && !button.isEnabled) return false;
        UIImageButton image = go.Own<UIImageButton>();
        if (image != null && !image.isEnabled) return false;
        Collider[] colliders = go.GetComponents<Collider>();
        if (colliders.Length == 0) return true;
        foreach (Collider c in colliders) if (c.enabled) return true;
        return false;
    }

    /// <summary>A tap: press, release, then the click (listener, button, toggle, then OnClick to every script). False if the object takes no touch.</summary>
    public static bool Click(GameObject go)
    {
        if (!CanTouch(go)) return false;
        Press(go, true);
        Press(go, false);
        if (!go.activeInHierarchy) return true;
        currentCamera = mainCamera;
        UIEventListener listener = go.Own<UIEventListener>();
        if (listener != null && listener.onClick != null) listener.onClick(go);
        UIButton button = go.Own<UIButton>();
        if (button != null) EventDelegate.Execute(button.onClick);
        UIToggle toggle = go.Own<UIToggle>();
        if (toggle != null) toggle.Clicked();
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>A press (true) or its release (false): the listener's onPress, then OnPress to every script.</summary>
    public static bool Press(GameObject go, bool pressed)
    {
        if (pressed && !CanTouch(go)) return false;
        currentCamera = mainCamera;
        UIEventListener listener = go.Own<UIEventListener>();
        if (listener != null && listener.onPress != null) listener.onPress(go, pressed);
        go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    /// <summary>A drag by delta: press, the listener's onDrag and OnDrag, the scroll view it drags moved, then release.</summary>
    public static bool Drag(GameObject go, Vector2 delta)
    {
        if (!Press(go, true)) return false;
        UIDragScrollView drag = go.Own<UIDragScrollView>();
        UIScrollView view = drag != null && drag.scrollView != null ? drag.scrollView : go.GetComponentInParent<UIScrollView>();
        if (view != null && view.onDragBegin != null) view.onDragBegin();
        UIEventListener listener = go.Own<UIEventListener>();
        if (listener != null && listener.onDrag != null) listener.onDrag(go, delta);
        go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        if (view != null) view.MoveRelative(new Vector3(delta.x, delta.y, 0f));
        Press(go, false);
        if (view != null && view.onDragFinished != null) view.onDragFinished();
        if (view != null && view.onScollfinished != null) view.onScollfinished();
        return true;
    }
}
