/*
 * MainMenu has no behavior. The back component's button clears the shop models, shows the player
 * model and raises the show-main-menu event.
 */
using UnityEngine;
using Core;
public class MainMenu:MonoBehaviour {
	
}

public class back:MonoBehaviour
{
    public GameObject back_btn;

	// Use this for initialization
	void Start ()
	{
	    UIEventListener.Get(back_btn).onClick = back_to_main_menu;	    	        
	}

    void back_to_main_menu(GameObject obj)
    {
        ShopModelManager.Instance.ClearShopModels();
        ShopModelManager.Instance.ShowPlayer();
        EventSystem.RaiseShowMainMenu();        
    }

}
