/*
 * Base item-use parameter that holds only the sending player's id, set in the constructor.
 */
using UnityEngine;
using Core;

public class ApplyItemParam
{
    public int senderId_;

    public ApplyItemParam( int senderId)
    {
        senderId_ = senderId;
    }
}
