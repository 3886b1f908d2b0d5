/*
 * Shows a centred row of item warning icons using a fixed pool of InGameWarnItem slots. SetWarning
 * runs on the item warning event. It ignores an item that is already on show, takes a free slot,
 * shifts the icons already shown half a slot to the left, pops the new icon in at the right end
 * and removes it after 1.5 seconds. Remove makes one icon vanish and shifts the others half a slot
 * toward the gap, so the row stays centred.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public class InGameWarn : MonoBehaviour
{
    public InGameWarnItem[] warnings;
    /// <summary>
    /// Icons currently on show, in left-to-right order; Remove uses this order to decide which way
    /// each icon moves.
    /// </summary>
    private List<InGameWarnItem> list = new List<InGameWarnItem>();

    public int warningWidth = 100;
    public float actionTime = 0.3f;
    public float blinkRate = 0.5f;
    private bool canDrift = false;

    private IEnumerator _Remove(int itemIndex, float duration)
    {
        yield return new WaitForSeconds(duration);
        Remove(itemIndex);
    }

    void OnDestroy()
    {
        Core.EventSystem.ItemWarningSignEvent -= SetWarning;
        Core.EventSystem.DriftSignEvent -= OnDriftSign;
    }

    void OnDriftSign(bool enable)
    {

    }

    private void Remove(int itemIndex)
    {
        // Worked example with width 100: icons sit at -100, 0 and 100. Removing the middle one
        // shifts the first to -50 and the last to 50.
        if (list.Contains(warnings[itemIndex]) == true)
        {
            int i = 0;
            for (; i < list.Count; i++)
            {
                if (warnings[itemIndex] == list[i])
                {
                    break;
                }
                list[i].Move(false);
            }
            list[i].Vanish();
            for (i++; i < list.Count; i++)
            {
                list[i].Move(true);
            }
            list.Remove(warnings[itemIndex]);
        }
    }

    private void SetBlink()
    {
        foreach (var item in list)
        {
            item.StartBlink();
        }
    }

    private void SetWarning(GameItem item)
    {
        int emptyItem = -1;
        string spriteName = "icon" + (int)item;

        // emptyItem ends up as the highest-index free slot scanned. A matching sprite name means
        // that item is already on show, so nothing is added.
        for (int i = 0; i < warnings.Length - 1; i++)
        {
            if (spriteName == warnings[i].sign.spriteName)
            {
                return;
            }
            if (warnings[i].IsInAction() == false)
            {
                emptyItem = i;
            }
        }

        if (emptyItem >= 0)
        {
            foreach (var temp in list)
            {
                temp.Move(true);
            }
            list.Add(warnings[emptyItem]);
            // Row trace with width 100: the first icon sits at 0. A second icon moves the first to
            // -50 and lands at 50, and a third gives -100, 0 and 100.
            warnings[emptyItem].PopUp(spriteName, list.Count);

            StartCoroutine(_Remove(emptyItem, 1.5f));
        }
    }

    void Start()
    {
        for (int i = 0; i < warnings.Length; i++)
        {
            warnings[i].Set(warningWidth, actionTime);
        }

        InvokeRepeating("SetBlink", blinkRate, blinkRate);
 
        Core.EventSystem.ItemWarningSignEvent += SetWarning;
        Core.EventSystem.DriftSignEvent += OnDriftSign;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.J))
        {
            {
                GameItem item;
                float value = Random.value;
                if (value <= 0.2f)
                    item = GameItem.OCTOPUS;
                else if (value <= 0.4f)
                    item = GameItem.UFO;
                else if (value <= 0.6f)
                    item = GameItem.WATER_FLY;
                else if (value <= 0.8f)
                    item = GameItem.TRACE_ROCKET;
                else
                    item = GameItem.WEIGHT;

                Core.EventSystem.RaiseItemWarningSign(item);
            }
           
        }
    }
}
