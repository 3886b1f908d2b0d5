/*
 * Lists press phases and the hit-test, priority and enabled queries that a notifier answers.
 */
using UnityEngine;

public enum MouseAction
{
    PUSH,
    PRESSING_,
    OUT_OF_RANGE,
    RELEASE,
}

public interface MouseNotifier
{
    bool Contains(Vector3 pos);
    int GetPriority();
    bool IsEnabled();
}
