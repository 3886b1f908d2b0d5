/*
 * Declares three parameterless void callbacks that an implementing class must supply.
 */
using UnityEngine;

public interface MessageBoxCallBack
{
    void OkcallBack();

    void CancelcallBack();

    void TickCallBack();
}
