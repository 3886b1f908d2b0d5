/*
 * An activation-code window. OK ignores blank input. A code that is not exactly 9 characters
 * clears the field and shows the failure panel; a 9-character code hides the window and shows the
 * loading sprite. The server's answer arrives through setActiveNumberResult. A result of 0 shows
 * success and destroys the window. Results 2029 and 2041 clear the input, show the window again
 * and set a matching failure text. Cancel switches to the track_resource_load / track_init scenes.
 */
using UnityEngine;

public class set_active_number : MonoBehaviour
{

    public GameObject ok_btn;
    public GameObject cancle_btn;

    public UILabel active_number_label;

    public GameObject res_ok;
    public GameObject res_fail;

    public UIInput input;

    private void cancle(GameObject obj)
    {
        Logic_Manager.Instance.ChangScene("track_resource_load", "track_init");
    }


    private void ok(GameObject obj)
    {
        string active_number = active_number_label.text;
        // The blank check trims the text but the length check does not, so "12345678 " (eight
        // digits and a space) passes as 9 characters.
        int active_number_length = active_number.Length;

        if (active_number.Trim().Length == 0)
        {
            return;
        }
        else if (active_number_length != 9)
        {
            active_number_label.text = string.Empty;
            input.value = string.Empty;
            res_fail.SetActive(true);
            return;
        }

        if ( active_number_label.text != null && !active_number_label.text.Equals(string.Empty) )
        {

            // setActiveNumberResult shows the window again after a 2029 or 2041 reply.
            this.gameObject.SetActive(false);
            Core.EventSystem.RaiseLoadingSpriteVisible(true);

        }
    }

    private void OnDestroy()
    {
        UIEventListener.Get(cancle_btn).onClick -= cancle;
        UIEventListener.Get(ok_btn).onClick -= ok;
        Core.EventSystem.setActiveNumberResult -= new Core.EventSystem.SetActiveNumberResult(setActiveNumberResult);
    }  

    void OnEnable()
    {
        if (this.gameObject != null)
        {
            // Each enable puts the window back at local position (0, 252, 0).
            this.gameObject.transform.localPosition = new Vector3(0, 252, 0);
        }
    }


    private void setActiveNumberResult(int result)
    {
             // Any other result code changes nothing, so the loading sprite stays in its current
             // state.
             if (result == 0)
        {
            res_fail.SetActive(false);
            res_ok.SetActive(true);
            Core.EventSystem.RaiseWindowDestroy(UISTATE.ACTIVE_NUMBER);
            Core.EventSystem.RaiseLoadingSpriteVisible(true);
            
        }
        else if (result == 2029)//INVALID_COUNT
        {
            active_number_label.text = string.Empty;
            input.value = string.Empty;
            Core.EventSystem.RaiseLoadingSpriteVisible(false);
            this.gameObject.SetActive(true);
            res_ok.SetActive(false);
            res_fail.SetActive(true);
            // Child 0 of res_fail must hold the UILabel for the message text.
            res_fail.transform.GetChild(0).GetComponent<UILabel>().text = AssetSysTextManager.Inst.GetText("WRONG_ACTIVE_NUMBER");
     
        }
        else if (result == 2041)//DUP_ACTIVE_CODE
        {
            active_number_label.text = string.Empty;
            input.value = string.Empty;
            Core.EventSystem.RaiseLoadingSpriteVisible(false);
            this.gameObject.SetActive(true);
            res_ok.SetActive(false);
            res_fail.SetActive(true);
            res_fail.transform.GetChild(0).GetComponent<UILabel>().text = AssetSysTextManager.Inst.GetText("DUP_ACTIVE_NUMBER");

        }
    }


    // Use this for initialization
    void Start()
    {
        // Both result panels start hidden. The handlers attached here are removed in OnDestroy.
        res_ok.SetActive(false);
        res_fail.SetActive(false);

        UIEventListener.Get(cancle_btn).onClick += cancle;
        UIEventListener.Get(ok_btn).onClick += ok;
        Core.EventSystem.setActiveNumberResult += new Core.EventSystem.SetActiveNumberResult(setActiveNumberResult);
       
    }
}
