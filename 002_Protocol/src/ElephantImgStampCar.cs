/*
 * Holds drift gauge state and parses whitespace-separated integers into two alternating lists.
 */
using UnityEngine;
using Core;

public struct DriftGauge
{
    public float gauge;
    public bool progressOn;
    public float progressTime;
    public float progress;
    public float lastProgress;

    /// <summary>
    /// Resets the gauge and progress values; progressTime is left unchanged.
    /// </summary>
    public void Initialize()
    {
        gauge = 0f;
        progressOn = false;
        progress = 0f;
        lastProgress = 0f;
    }
}

public class DriftPlane
{
    public System.Collections.Generic.List<int> inDrift = new System.Collections.Generic.List<int>();
    public System.Collections.Generic.List<int> outDrift = new System.Collections.Generic.List<int>();

    public DriftPlane(string str)
    {
        inDrift.Clear();
        outDrift.Clear();

        char[] delimiter = new char[] { ' ', '\t' };
        string[] words = str.Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);
        // The index counts unparsable tokens too, so in "10 x 20" token 10 goes to inDrift, x is
        // skipped, and 20 (index 2) also goes to inDrift.
        for (int i = 0; i < words.Length; i++)
        {
            int res = 0;
            if (int.TryParse(words[i], out res))
            {
                if (i % 2 == 0)
                    inDrift.Add(res);
                else
                    outDrift.Add(res);
            }
        }
    }
};
