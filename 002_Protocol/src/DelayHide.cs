/*
 * Deactivates its GameObject after a delay, either started from Awake when m_bRunAwake is set or
 * requested later through HideAfterSeconds.
 */
using UnityEngine;
using System.Collections;

public class DelayHide : MonoBehaviour
{
    [SerializeField]
    bool m_bRunAwake = false;
    [SerializeField]
    float m_fDelay = 1f;

    void Awake()
    {
        if (m_bRunAwake)
        {
            HideAfterSeconds(m_fDelay);
        }
}

    IEnumerator Hide(float hideTime)
    {
        // Polls once per frame until scaled time reaches the absolute deadline.
        while (Time.time < hideTime)
        {
            yield return null;
        }
        gameObject.SetActive(false);
    }

    public void HideAfterSeconds(float delay)
    {
        // Converts the relative delay to an absolute time: 1 second requested at time 10 hides at
        // 11.
        StartCoroutine(Hide( delay + Time.time));
    }

}
