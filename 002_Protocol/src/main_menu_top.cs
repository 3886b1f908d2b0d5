/*
 * Overrides GetAnchor to report DIRECTION.TOP to the UIMobile base; Start is empty.
 */
using UnityEngine;

public class main_menu_top : UIMobile {
    public override DIRECTION GetAnchor()
    {
        return DIRECTION.TOP;
    }

    void Start()
    {
	}
}
