/*
 * Runs a settings panel. Start binds each button to a handler and decides which optional controls
 * appear. OnEnable plays the opening tween and copies the live music, sound-effect, auto-drive,
 * steering and graphics state into the toggles' starting states. Each handler writes a PlayerPrefs
 * flag and updates the matching singleton. Every handler first calls closeNewerTutor, which ends
 * the tutorial step "1033" that OnEnable raises, so touching any option dismisses it. close plays
 * the tween in reverse and hooks onTweenFinish so the panel deactivates itself, and OnEnable
 * clears that hook before the next opening.
 */
using UnityEngine;
using System;

public class setting : MonoBehaviour
{

    public UIButton setting_btn;

    public UIButton code_btn;

    /// <summary>
    /// Options come as on/off button pairs, and each pair carries UIToggle components whose
    /// starting states OnEnable sets from the current setting.
    /// </summary>
    public UIButton music_on_btn;

    public UIButton music_off_btn;

    public UIButton sound_on_btn;

    public UIButton sound_off_btn;

    public UIButton auto_on_btn;

    public UIButton auto_off_btn;

    public UIButton graphic_high_btn;

    public UIButton graphic_mid_btn;

    public UIButton graphic_low_btn;

    public UIButton game_off_btn;

    public UIButton  gravity_on_btn;

    public UIButton  gravity_off_btn;

    public UIButton  usercenter_btn;

    public UIButton  bindaccount_btn;


    public UIInput  codeField;
    public UIButton submitBtn;
    public UILabel  codeLabel;

    public UILabel  titlelabel;
    public UIButton close_btn;


    public TweenScale tp;

    public GameObject callcenterObj;


    public UILabel labelvs;


    void Start()
    {

        // The version label is optional, so it is filled only when assigned.
        if (labelvs != null)
        {
            labelvs.text = "Ver "+iOSEvent.GetVersionName();
        }

        EventDelegate.Add(sound_on_btn.onClick, OpenSound);

        EventDelegate.Add(sound_off_btn.onClick, CloseSound);

        EventDelegate.Add(music_on_btn.onClick, OpenMusic);

        EventDelegate.Add(music_off_btn.onClick, CloseMusic);

        EventDelegate.Add(auto_on_btn.onClick, OpenAutoDrive);

        EventDelegate.Add(auto_off_btn.onClick, CloseAutoDrive);

        EventDelegate.Add(gravity_on_btn.onClick, OpenGravity);

        EventDelegate.Add(gravity_off_btn.onClick, CloseGravity);

        // Only graphic_high_btn is null-checked here, so mid and low must also be assigned
        // whenever high is.
        if (graphic_high_btn != null)
        {
            EventDelegate.Add(graphic_high_btn.onClick, HighGraphic);

            EventDelegate.Add(graphic_mid_btn.onClick, MidGraphic);

            EventDelegate.Add(graphic_low_btn.onClick, LowGraphic);
		}

        EventDelegate.Add(close_btn.onClick, close);

        EventDelegate.Add(game_off_btn.onClick, offGame);



        // UIEventListener.onClick is assigned with "=", replacing any earlier handler on that
        // object, whereas EventDelegate.Add appends to the button's list.
        UIEventListener.Get(usercenter_btn.gameObject).onClick = toUserCenter;


        UIEventListener.Get(bindaccount_btn.gameObject).onClick = delegate(GameObject obj) {

            iOSEvent.bindAccount();

        };

        // A value of 0 hides the input field, its label and the submit button together; any other
        // value shows all three.
        if (GameParamManager.Instance.GetParam(CONFIG_PARAM.IS_SHOW_CODE) == 0)
        {
            submitBtn.gameObject.SetActive(false);
            codeField.gameObject.SetActive(false);
            codeLabel.gameObject.SetActive(false);
        }
        else{
            submitBtn.gameObject.SetActive(true);
            codeField.gameObject.SetActive(true);
            codeLabel.gameObject.SetActive(true);
        }

        UIEventListener.Get(submitBtn.gameObject).onClick = delegate(GameObject obj) {


            // An empty field sends nothing, while text made only of spaces is still sent. The
            // loading indicator is switched on before the coupon request goes out.
            if(!codeField.value.Equals(string.Empty)){

                Logic_Manager.Instance.showNetLoading(true);
                KartPacketRequest.CouponUsingReq(codeField.value);
            }
            
        };


        if (!iOSEvent.getIsVisitor())
        {
            bindaccount_btn.gameObject.SetActive(false);
        }
        else
        {
            bindaccount_btn.gameObject.SetActive(false);
        }

        // The user-center button is only considered when it is already active, and the Android SDK
        // then decides whether it stays visible.
        if (usercenter_btn.gameObject.activeSelf)
        {
            if (iOSEvent.Androidsdk.haveUserCenter() == false)
            {
                usercenter_btn.gameObject.SetActive(false);

            }
            else
            {
                usercenter_btn.gameObject.SetActive(true);
            }
        }



        // Without a call center, callcenterObj is destroyed rather than hidden, and the title is
        // swapped for localized text.
        if (iOSEvent.Androidsdk.showCallCenter() == false)
        {
            titlelabel.GetComponent<UILabel>().text = AssetSysTextManager.Inst.GetText("ENOUGH_TICKET");

            GameObject.Destroy(callcenterObj);
        }
    }


    void OnEnable()
    {
        // Clears the onTweenFinish hook that close adds, so finishing the forward tween does not
        // deactivate the panel that is just opening.
        tp.onFinished.Clear();

        tp.PlayForward();

        UIToggle music_on_toggle = music_on_btn.GetComponent<UIToggle>();

        UIToggle music_off_toggle = music_off_btn.GetComponent<UIToggle>();

        UIToggle effect_on_toggle = sound_on_btn.GetComponent<UIToggle>();

        UIToggle effect_off_toggle = sound_off_btn.GetComponent<UIToggle>();

        UIToggle auto_on_toggle = auto_on_btn.GetComponent<UIToggle>();

        UIToggle auto_off_toggle = auto_off_btn.GetComponent<UIToggle>();

        UIToggle gravity_on_toggle = gravity_on_btn.GetComponent<UIToggle>();

        UIToggle gravity_off_toggle = gravity_off_btn.GetComponent<UIToggle>();

        // Music toggles follow SoundController.SOUND_ON, and sound-effect toggles follow
        // effect_on.
        if (SoundController.Instance.SOUND_ON)
        {

            music_on_toggle.startsActive = true;
            music_off_toggle.startsActive = false;
        }
        else
        {
            music_on_toggle.startsActive = false;
            music_off_toggle.startsActive = true;
        }

        if (SoundController.Instance.effect_on)
        {

            effect_on_toggle.startsActive = true;
            effect_off_toggle.startsActive = false;
        }
        else
        {
            effect_on_toggle.startsActive = false;
            effect_off_toggle.startsActive = true;
        }

        if (Logic_Manager.Instance.DirectorSwitch)
        {

            auto_on_toggle.startsActive = true;
            auto_off_toggle.startsActive = false;
        }
        else
        {
            auto_on_toggle.startsActive = false;
            auto_off_toggle.startsActive = true;
        }

        if (InputController.Instance.AnalogSteer)
        {
            gravity_on_toggle.startsActive = true;
            gravity_off_toggle.startsActive = false;
        }
        else
        {
            gravity_on_toggle.startsActive = false;
            gravity_off_toggle.startsActive = true;
        }

        if (graphic_high_btn != null && graphic_mid_btn != null && graphic_low_btn != null)
        {

            UIToggle high_toggle = graphic_high_btn.GetComponent<UIToggle>();

            UIToggle mid_toggle = graphic_mid_btn.GetComponent<UIToggle>();

            UIToggle low_toggle = graphic_low_btn.GetComponent<UIToggle>();

            // A missing key yields 1, so a player who never chose a quality sees the middle toggle
            // selected.
            int screenQuality = PlayerPrefs.GetInt("exFixedScreenDPIstate", 1);

            // Stored 2 selects high and 1 selects mid. Both 0 and any other value, such as 5, fall
            // to default and select low.
            switch (screenQuality)
            {
                case 2:

                    high_toggle.startsActive = true;

                    mid_toggle.startsActive = false;

                    low_toggle.startsActive = false;

                    break;
                case 1:

                    high_toggle.startsActive = false;

                    mid_toggle.startsActive = true;

                    low_toggle.startsActive = false;

                    break;
                default:
                    high_toggle.startsActive = false;

                    mid_toggle.startsActive = false;

                    low_toggle.startsActive = true;

                    break;
            }

        }
        // The tutorial step is raised on every enable, and OnDisable closes whatever tutorial is
        // current.
        newerTutorShowInfo();
    }

    /// <summary>
    /// Runs when the reverse tween ends, once close has added it to tp.onFinished.
    /// </summary>
    void onTweenFinish()
    {
        this.gameObject.SetActive(false);
    }

    void OnDisable()
    {
        Core.EventSystem.closeCurNewerTutor();
    }

    private void newerTutorShowInfo() {        

        Core.EventSystem.RaiseShowNewerTutor("1033");

    }

    /// <summary>
    /// Acts only when step "1033" is the one showing. It then saves that step as done and closes
    /// it, so calling it again does nothing further for that step.
    /// </summary>
    private static void closeNewerTutor() {
        if (NewerTurorMonitor.getCurShowState().Equals("1033"))
        {
            NewerTurorMonitor.toSaveStateDone("1033");
            Core.EventSystem.closeCurNewerTutor();
        }
    }

    /// <summary>
    /// The quality values 2, 1 and 0 match the cases OnEnable reads from "exFixedScreenDPIstate".
    /// </summary>
    public void SwitchGraphic(int quality)
    {
        closeNewerTutor();
        GUIManager.setFixedScreenDPI(quality);
    }

    private void HighGraphic()
    {
        closeNewerTutor();
        SwitchGraphic(2);
    }

    private void MidGraphic()
    {
        closeNewerTutor();
        SwitchGraphic(1);
    }

    private void LowGraphic()
    {
        closeNewerTutor();
        SwitchGraphic(0);
    }

    public void OpenMusic()
    {
        closeNewerTutor();
        SwitchMusic(true);
    }

    public void CloseMusic()
    {
        closeNewerTutor();
        SwitchMusic(false);
    }

    public void OpenSound()
    {
        closeNewerTutor();
        SwitchSound(true);
    }

    public void CloseSound()
    {
        closeNewerTutor();
        SwitchSound(false);
    }

    private void OpenAutoDrive()
    {
        closeNewerTutor();
        SwitchAutoDrive(true);
    }

    private void CloseAutoDrive()
    {
        closeNewerTutor();
        SwitchAutoDrive(false);
    }

    private void OpenGravity() {
        closeNewerTutor();
        SwitchGravity(true);
    }

    private void CloseGravity() {
        closeNewerTutor();
        SwitchGravity(false);
    }

    /// <summary>
    /// Static, so it can be called without a panel instance. The key is prefixed with the character
    /// id, so each character keeps its own value; with CharID 7 the key is "7GRAVITY".
    /// </summary>
    public static void SwitchGravity(bool on_off_gravity) { 
        closeNewerTutor();
        if (on_off_gravity)
        {
            PlayerPrefs.SetInt(KartOptions.Instance.CharID + "GRAVITY", 1);

            InputController.Instance.AnalogSteer = true;

        }
        else {
            PlayerPrefs.SetInt(KartOptions.Instance.CharID + "GRAVITY", 0);

            InputController.Instance.AnalogSteer = false;
        
        }

        // The control UI may not exist outside a race, so the left/right buttons are refreshed
        // only when an instance is present.
        if (ControlUI.instace != null)
        {
            ControlUI.instace.updateRightLeftBtn();
        }
    }

    private void SwitchAutoDrive(bool on_off_auto)
    {
        closeNewerTutor();
        if (on_off_auto)
        {
            PlayerPrefs.SetInt("DIRECTOR", 1);
            Logic_Manager.Instance.DirectorSwitch = true;

        }
        else
        {
            PlayerPrefs.SetInt("DIRECTOR", 0);
            Logic_Manager.Instance.DirectorSwitch = false;
        }

        // Each link of the kart chain is null-checked, so toggling outside a race only stores the
        // flag. In a race, the player's KartWalker rereads its settings at once.
        if (KartManager.Instance != null && KartManager.Instance.goPlayKart_ != null && KartManager.Instance.goPlayKart_.controller_ != null)
        {
            KartManager.Instance.goPlayKart_.controller_.gameObject.GetComponent<KartWalker>().readInfoAgain();
        }
    }

    /// <summary>
    /// Besides storing "MUSIC" and the flag, this raises the background-sound event so currently
    /// playing music starts or stops.
    /// </summary>
    public void SwitchMusic(bool on_off_music)
    {
        closeNewerTutor();
        if (on_off_music)
        {
            PlayerPrefs.SetInt("MUSIC", 1);
            SoundController.Instance.SOUND_ON = true;
            Core.EventSystem.RaisePlayBgSoundPlayed(true);
        }
        else
        {
            PlayerPrefs.SetInt("MUSIC", 0);
            SoundController.Instance.SOUND_ON = false;
            Core.EventSystem.RaisePlayBgSoundPlayed(false);
        }
    }


    /// <summary>
    /// Sound effects only store "SOUND" and set effect_on, with no event raised.
    /// </summary>
    public void SwitchSound(bool on_off_sound)
    {
        closeNewerTutor();
        if (on_off_sound)
        {
            PlayerPrefs.SetInt("SOUND", 1);
            SoundController.Instance.effect_on = true;
        }
        else
        {
            PlayerPrefs.SetInt("SOUND", 0);
            SoundController.Instance.effect_on = false;
        }
    }

    /// <summary>
    /// The mask is hidden immediately, while the panel itself deactivates only after the reverse
    /// tween finishes.
    /// </summary>
    public void close()
    {

        closeNewerTutor();

        tp.PlayReverse();

        EventDelegate.Add(tp.onFinished, this.onTweenFinish);

        Core.EventSystem.RaiseShowMask(false);
    }

    /// <summary>
    /// Subscribes close to CloseSettingEvent. Each call adds another subscription, so it must be
    /// matched by UnRegisterEvents.
    /// </summary>
    void RegisterEvents()
    {
        Core.EventSystem.CloseSettingEvent += close;
    }

    /// <summary>
    /// Same SDK call as offGame, which is the one bound to game_off_btn in Start.
    /// </summary>
    public void quitGame()
    {
        iOSEvent.Androidsdk.quiteGame();
    }

    public void offGame()
    {
       iOSEvent.Androidsdk.quiteGame();
    }

    void UnRegisterEvents()
    {
        Core.EventSystem.CloseSettingEvent -= close;
    }


    /// <summary>
    /// Takes a GameObject so it fits the UIEventListener.onClick delegate it is assigned to in
    /// Start.
    /// </summary>
    public void toUserCenter(GameObject obj)
    {
        closeNewerTutor();

        iOSEvent.toUserCenter();
    }

}
