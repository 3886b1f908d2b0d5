/*
 * Anchors this UIMobile panel to the screen center and adds nothing else.
 */
using UnityEngine;

public class main_menu_center : UIMobile {

    override public DIRECTION GetAnchor()
    {
        return DIRECTION.CENTER;
    }

    void Start()
    {
    }
}
