/*
 * Shows up to five oil icons with a count label, and counts down to the next oil recovery.
 * Enabling the object draws the oil and subscribes to main-menu refreshes, and disabling it
 * unsubscribes. Each draw arms the timer. Update then subtracts elapsed milliseconds from the
 * shared nextrecoveryoiltime, and once the oil is under 5 and the timer reaches zero it sends one
 * LoopGetOilPacket and disarms until the next draw.
 */
using UnityEngine;

public class top_oil : MonoBehaviour {

    public GameObject oil_group;
    public UILabel oilnum;

    private bool isupdateing;



    /// <summary>
    /// Uses the same label rule as the purchase panel: hidden below 5, shown with unchanged text at
    /// exactly 5, and "+N" above 5.
    /// </summary>
    void main_menu_top_oil_rushOil(int oil)
    {
        int nowoil = oil;
        // show count text 
        if (nowoil < 5)
        {
            if (oilnum != null)
            {
                oilnum.gameObject.SetActive(false);
            }
        }
        else if (nowoil == 5)
        {
            if (oilnum != null)
            {
                oilnum.gameObject.SetActive(true);
            }
        }
        else if (nowoil > 5)
        {
            if (oilnum != null)
            {
                oilnum.gameObject.SetActive(true);
                oilnum.text = "+" + nowoil;
            }
        }


        for (int i = 1; i <= 5; i++)
        {
            // Children must be named "1" to "5". Child i is enabled when the oil is at least i, so
            // an oil of 2 enables "1" and "2" only.
            UISprite sprite = oil_group.transform.FindChild("" + i).GetComponent<UISprite>();
            if (nowoil > 0)
            {
                sprite.enabled = true;
            }
            else
            {
                sprite.enabled = false;
            }

            nowoil--;
        }
        // Arms the recovery countdown; from here it runs every frame until a packet is sent.
        isupdateing = true;
    }

    void OnDisable()
    {
        Core.EventSystem.EventMainMenu -= refresh;
    }

    void OnEnable()
    {
        main_menu_top_oil_rushOil((int)KartOptions.Instance.CurrnetOil);

        Core.EventSystem.EventMainMenu += refresh;
    }

    void refresh(MenuScene.REFRESH_CONTENT sta)
    {
        if (sta == MenuScene.REFRESH_CONTENT.TOP_OIL)
        {
            main_menu_top_oil_rushOil((int)KartOptions.Instance.CurrnetOil);
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (isupdateing)
        {
            // deltaTime is in seconds, so it is multiplied by 1000 to get milliseconds. Every
            // armed instance subtracts from the same shared value.
            KartOptions.Instance.nextrecoveryoiltime -= Time.deltaTime * 1000;
            // At 5 oil or more, the countdown keeps falling below zero without sending anything.
            if ((int)KartOptions.Instance.CurrnetOil < 5 && KartOptions.Instance.nextrecoveryoiltime <= 0)
            {
                LoopGetOilPacket packet = new LoopGetOilPacket();
                RushNetworkManager.Inst.SendPacket(RushServerType.TYPE_GAME, packet, RushSendDataMode.RELIABLE, RushSendDataType.UNINGAME);
                // Disarming means each draw sends at most one packet; a later TOP_OIL refresh or
                // re-enable arms the countdown again.
                isupdateing = false;
            }
        }
    }
}
