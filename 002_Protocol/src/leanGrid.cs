/*
 * Lays out this object's children once each time bSort is ticked, in the editor or in play mode,
 * and then clears the flag.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 调整Grid中物体之间的偏移为偏移源的X/Y某个倍数. 挂到需要排序的Grid上
/// </summary>
[ExecuteInEditMode]
public class leanGrid : MonoBehaviour
{
    public bool bSort;

    List<Transform> transLst = new List<Transform>();

    public Vector2 Offset = Vector2.zero;
    public Vector2 OffsetSrc = Vector2.zero;
    public int rowCount = 2;

    Vector2 m_CurOffset = Vector2.zero;

    // Update is called once per frame
    void Update()
    {
        if (bSort)
        {
            bSort = false;

            transLst.Clear();

            // Y is negated so that positive offsets move later items downward.
            Vector2 finalSpaceOffset = new Vector2(Offset.x, -Offset.y);
            Vector3 finalRowOffset_ = new Vector3(OffsetSrc.x, -OffsetSrc.y, 0);
            

            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                transLst.Add(gameObject.transform.GetChild(i));
            }

            // The first child keeps its position and anchors all the others.
            Vector3 lastPos = transLst[0].localPosition;

            for (int i = 1; i < transLst.Count; ++i)
            {
                // The start of each new row moves the anchor by OffsetSrc, and these steps add up.
                // A rowCount of 1 skips this, so children form one column spaced by Offset.y.
                if (rowCount != 1 && (i % rowCount == 0))
                {
                    lastPos += finalRowOffset_;
                }

                // With rowCount 2, child 3 lands at column 1, row 1: lastPos, already moved one
                // OffsetSrc step at child 2, plus (Offset.x, -Offset.y).
                transLst[i].localPosition = lastPos + new Vector3(finalSpaceOffset.x * (i % rowCount), finalSpaceOffset.y * (i / rowCount), 0f);
            }
        }
    }
}
