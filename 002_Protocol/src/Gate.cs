/*
 * Cycles a gate forever: a coroutine started in Start plays the "open" animation after openGap
 * seconds, then "close" after closeGap more seconds, and repeats.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Gate : MonoBehaviour {

    public float openGap = 3.0f;
    public float closeGap = 3.0f;

    IEnumerator Action()
    {
        while (true)
        {
            float t = 0.0f;
            while (t < this.openGap)
            {
                // Yielding before adding deltaTime counts whole frames, so each wait lasts at
                // least its gap.
                yield return null;
                t += Time.deltaTime;
            }

            this.animation.Play("open");

            float t2 = 0;
            while (t2 < this.closeGap)
            {
                yield return null;
                t2 += Time.deltaTime;
            }

            this.animation.Play("close");
        }
    }

    void Start()
    {
        StartCoroutine(this.Action());
    }

    // Update is called once per frame
    void Update()
    {

    }
}
