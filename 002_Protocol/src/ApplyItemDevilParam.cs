/*
 * Carries the sending player's id for an item use, plus a flag for the devil start that is set
 * once in the constructor.
 */
using UnityEngine;
using Core;
public class ApplyItemDevilParam : ApplyItemParam
{
    public bool isDevilStart_ = false;

    public ApplyItemDevilParam(int senderId, bool devilStart)
        : base(senderId)
    {
        isDevilStart_ = devilStart;
    }
} 
