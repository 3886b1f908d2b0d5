/*
 * MonoBehaviour singleton that runs delayed callbacks as coroutines. The last instance to wake
 * becomes Instance. Instance stays null until some object with this component has run Awake.
 */
using System.Collections;
using UnityEngine;

class BackgroundWorker : MonoBehaviour {
    private static BackgroundWorker instance = null;

    public static BackgroundWorker Instance {
        get {
            return instance;
        }
    }

    void Awake() {
        // Any earlier instance is simply replaced by the newest one; the old one is not destroyed.
        if (instance != null) {
            instance = null;
        }

        instance = this;
    }

    public IEnumerator WaitForSeconds(float waitSeconds) {
        yield return new WaitForSeconds(waitSeconds);
    }

    public delegate void DelayRunMethod();
    /// <summary>
    /// Returns at once. The method runs after delay seconds of scaled time on this object's
    /// coroutine.
    /// </summary>
    public void Play(float delay, DelayRunMethod method) {
        StartCoroutine(IEPlay(delay, method));
    }

    public IEnumerator IEPlay(float delay, DelayRunMethod method) {
        yield return new WaitForSeconds(delay);

        // A null delegate is skipped, so the wait then does nothing.
        if (method != null) {
            method();
        }

        yield return null;
    }
}
