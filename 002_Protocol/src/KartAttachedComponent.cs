/*
 * A component base class whose GetComponentName returns an empty string unless a subclass
 * overrides it.
 */
using System;

using UnityEngine;
using Common;

/// <summary>
/// 赛车元素攻击组件，挂在iskart上
/// </summary>
public class KartAttachedComponent : MonoBehaviour
{
    public virtual string GetComponentName()
    {
        return String.Empty;
    }
}
