/*
 * Anchors the shop's top-left panel and wires its return button, which asks for the main menu and
 * hides the item shop window.
 */
using UnityEngine;
using Core;

public class shop_left_top : UIMobile
{
    public UIImageButton return_btn;
    public shop_left_top()
	{
	}
    public override DIRECTION GetAnchor()
    {
        return DIRECTION.LEFTTOP;
    }

	private void Return_To_Main(GameObject obj)
    {
        EventSystem.RaiseMainMenuShow(MAIN_MANU.NO);
        EventSystem.RaiseWindowVisible(UISTATE.ITEM_SHOP, false);
    }

	void Start ()
	{
	    UIEventListener.Get(return_btn.gameObject).onClick = Return_To_Main;
	}
	
	// Update is called once per frame
	private void Update ()
	{
	   
	}
}
