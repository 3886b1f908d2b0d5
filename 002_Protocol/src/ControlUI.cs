/*
 * Turns on-screen kart controls into shared input and shows drift state on screen. Steering
 * buttons and arrow keys write to InputController. Left and Right hold the press time and fall to
 * 0 on release. The drift button or Right Shift sets Drift. Awake wires the button handlers and
 * subscribes to EventSystem events, which OnDestroy removes. OnDriftChanged sets canPress, which
 * gates every drift input, and starts the drift signs blinking; Update animates them until drift
 * is pressed. speedFlag, fixed in Awake, chooses between a half-visible slider with an effect at
 * full charge and the direction signs.
 */
using System.Collections;
using UnityEngine;
using Core;

public class ControlUI : MonoBehaviour
{
    public static ControlUI instace;

    public GameObject RightButton;
    public GameObject DriftButton;
    public GameObject DriftButtonSprite;
    public GameObject LeftButton;
    public GameObject TeamWorkButton;
    public GameObject LeftDriftSign;
    public GameObject RightDriftSign;

    public UISlider drift_slider;
    public UISlider drift_slider_alpha;

    public GameObject RightButtonGlow;
    public GameObject DriftButtonGlow;
    public GameObject LeftButtonGlow;
    public GameObject ItemButtonGlow;

    public GameObject driftEffect;
    public Animator driftAnimator;

    UISprite lds;
    UISprite rds;
    /// <summary>
    /// Last value passed to OnDriftChanged. Drift input is accepted only while it is true, and the
    /// idle drift sprite shows while it is false.
    /// </summary>
    bool canPress;
    /// <summary>
    /// Set when drift availability flips and cleared once drift is pressed. While it is true,
    /// Update advances time and blinks the signs.
    /// </summary>
    bool beforePress = false;
    float time = 0;

    /// <summary>
    /// True only outside PVE when the selected race type is Person_Speed_Model. It keeps an empty
    /// slider half visible instead of hidden, drives driftEffect from the slider and suppresses the
    /// direction signs.
    /// </summary>
    bool speedFlag;

    void Awake()
    {
        speedFlag = KartManager.Instance.parameter_.gameType_ != GameType.PVE && Pvp.LogicManage.getLogicManage.selectType == Pvp.RaceType.Person_Speed_Model;
        driftEffect.SetActive(false);
        instace = this;

        if (RightButton != null)
        {
            // With analog steering the steer buttons are hidden and get no handler;
            // updateRightLeftBtn or delayShow can bring them back.
            if (InputController.Instance.AnalogSteer)
            {
                RightButton.SetActive(false);
            }
            else
            {
                UIEventListener.Get(RightButton).onPress = OnRightPress;
            }
        }

        if (LeftButton != null)
        {
            if (InputController.Instance.AnalogSteer)
            {
                LeftButton.SetActive(false);
            }
            else
            {
                UIEventListener.Get(LeftButton).onPress = OnLeftPress;
            }
        }
        if (DriftButton != null)
        {
            UIEventListener.Get(DriftButton).onPress = OnDriftClick;
            DriftButton.SetActive(false);
        }


        if (TeamWorkButton != null)
        {
            UIEventListener.Get(TeamWorkButton).onPress = OnTeamWorkClick;
            TeamWorkButton.SetActive(false);
        }

        if (LeftDriftSign != null)
        {
            lds = LeftDriftSign.transform.GetChild(0).GetComponent<UISprite>();
            LeftDriftSign.SetActive(false);
        }
        if (RightDriftSign != null)
        {
            rds = RightDriftSign.transform.GetChild(0).GetComponent<UISprite>();
            RightDriftSign.SetActive(false);
        }
        // These handlers sit on static events, so OnDestroy must remove them or the events keep
        // calling into a destroyed component.
        EventSystem.DriftChangedEvent += new EventSystem.DriftChangedHandle(OnDriftChanged);
        EventSystem.NextDriftChangedEvent += new EventSystem.NextDriftChangedHandle(OnNextDriftChanged);
        EventSystem.DriftSliderEvent += new EventSystem.DriftSliderHandle(DiftSlider);

        EventSystem.EnableItemHandleEvent += new EventSystem.EnableItemHandle(ShowTutor);

        // Clears steering and drift in the shared controller so no input is held when these
        // controls appear.
        InputController.Instance.Right = 0f;
        InputController.Instance.Left = 0f;
        InputController.Instance.Drift = false;

        if (drift_slider != null && drift_slider_alpha != null)
        {
            drift_slider.gameObject.SetActive(true);
            sprite = drift_slider.transform.FindChild("itemSprite1").GetComponent<UISprite>();

            drift_slider.value = 0;
            // Idle look for an empty slider: half visible in speed mode, fully transparent
            // otherwise. DiftSlider uses the same rule when the value returns to 0.
            if (speedFlag)
            {
                drift_slider.alpha = 0.5f;
                sprite.alpha = 0.5f;
            }
            else
            {
                drift_slider.alpha = 0;
                sprite.alpha = 0;
            }
            
            drift_slider_alpha.gameObject.SetActive(false);
            drift_slider_alpha.value = 0;
        }

        if (RightButtonGlow != null)
        {
            RightButtonGlow.SetActive(false);
        }
        if (LeftButtonGlow != null)
        {
            LeftButtonGlow.SetActive(false);
        }
        if (ItemButtonGlow != null)
        {
            ItemButtonGlow.SetActive(false);
        }
        if (DriftButtonGlow != null)
        {
            DriftButtonGlow.SetActive(false);
        }
        if (DriftButtonSprite != null)
        {
            DriftButtonSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Waits delay seconds, then asks EventSystem to show the tutorial step. Only if that returns
    /// true does it disable gravity through setting and force both steer buttons visible with
    /// handlers, even if Awake hid them for analog steering. For key 2002 both glows show and are
    /// hidden after 3 seconds.
    /// </summary>
    IEnumerator delayShow(float delay, string tutorKey, GameObject btn, UIEventListener.VoidDelegate onClick)
    {
        yield return new WaitForSeconds(delay);
        if (Core.EventSystem.RaiseShowNewerTutorInGame(tutorKey, btn, onClick))
        {
            setting.SwitchGravity(false);
            RightButton.SetActive(true);
            LeftButton.SetActive(true);
            UIEventListener.Get(RightButton).onPress = OnRightPress;
            UIEventListener.Get(LeftButton).onPress = OnLeftPress;
            if ("2002".Equals(tutorKey))
            {
                LeftButtonGlow.SetActive(true);
                StartCoroutine(laterHide(3, LeftButtonGlow));

                RightButtonGlow.SetActive(true);
                StartCoroutine(laterHide(3, RightButtonGlow));
            }
        }
    }

    /// <summary>
    /// In speed mode driftEffect follows crossings of 1, judged against the slider's old value, so
    /// this check must run before the value is overwritten. For example, 0.8 then 1.0 starts the
    /// effect, 1.0 then 1.0 does nothing, and 1.0 then 0.4 hides it.
    /// </summary>
    void DiftSlider(float value)
    {
        if (drift_slider != null && drift_slider_alpha != null)
        {
            if (speedFlag)
            {
                if (drift_slider.value < 1 && value >= 1)
                {
                    driftEffect.SetActive(true);
                    driftAnimator.Play(string.Empty);
                }
                else if (drift_slider.value >= 1 && value < 1)
                {
                    driftEffect.SetActive(false);
                }
            }

            // Any non-zero charge makes the slider and its sprite fully opaque; exactly 0 returns
            // to the idle alpha chosen by speedFlag.
            if (value != 0)
            {
                drift_slider.value = value;
                drift_slider.alpha = 1f;
                sprite.alpha = 1f;
            }
            else
            {
                drift_slider.value = value;
                if (speedFlag)
                {
                    drift_slider.alpha = 0.5f;
                    sprite.alpha = 0.5f;
                }
                else
                {
                    drift_slider.alpha = 0;
                    sprite.alpha = 0;
                }
            }
        }
    }

    IEnumerator laterHide(float delay, GameObject o)
    {
        yield return new WaitForSeconds(delay);
        o.SetActive(false);
    }

    void OnDestroy()
    {
        // A newly built delegate still removes the one added in Awake, because delegate equality
        // compares target and method.
        EventSystem.DriftChangedEvent -= new EventSystem.DriftChangedHandle(OnDriftChanged);
        EventSystem.NextDriftChangedEvent -= new EventSystem.NextDriftChangedHandle(OnNextDriftChanged);
        EventSystem.DriftSliderEvent -= new EventSystem.DriftSliderHandle(DiftSlider);
        EventSystem.EnableItemHandleEvent -= new EventSystem.EnableItemHandle(ShowTutor);
        
    }

    /// <summary>
    /// The blink restart compares enable with the button's state before SetActive, so a repeated
    /// value leaves time and beforePress alone. On pve_level_001, the first enable shows tutorial
    /// 2003 with a glow, and the next disable shows 2004 once. A sign, chosen by
    /// KartManager.DriftLeft, appears only on enable with DirectorSwitch on, outside speed mode and
    /// before drift is pressed; every other case hides both.
    /// </summary>
    void OnDriftChanged(bool enable)
    {
        if (DriftButton != null)
        {
            if (enable != DriftButton.activeInHierarchy)
            {
                time = 0f;
                beforePress = true;
            }
            DriftButton.SetActive(enable);

            if ("pve_level_001".Equals(PveManager.Instance.levelKey))
            {
                if (enable && !tutorDriftFinish)
                {
                    EventSystem.RaiseShowNewerTutorInGame("2003", DriftButton);
                    tutorDriftFinish = true;
                    if (DriftButtonGlow != null)
                    {
                        DriftButtonGlow.SetActive(true);
                    }
                }
                if (!enable && tutorDriftFinish && !tutorDriftEndFinish)
                {
                    EventSystem.RaiseShowNewerTutorInGame("2004", null);
                    tutorDriftEndFinish = true;
                    if (DriftButtonGlow != null)
                    {
                        DriftButtonGlow.SetActive(false);
                    }
                }
            }
        }
        if (enable && Logic_Manager.Instance.DirectorSwitch && !speedFlag)
        {
            if (beforePress)
            {
                if (KartManager.Instance.DriftLeft)
                {
                    LeftDriftSign.SetActive(true);
                    RightDriftSign.SetActive(false);
                }
                else
                {
                    RightDriftSign.SetActive(true);
                    LeftDriftSign.SetActive(false);
                }
            }
        }
        else
        {
            LeftDriftSign.SetActive(false);
            RightDriftSign.SetActive(false);
        }
        canPress = enable;
    }

    bool tutorDriftFinish = false;
    bool tutorDriftEndFinish = false;

    /// <summary>
    /// Acts on press-down only. Any touch hides the glow, but Drift is set only while canPress is
    /// true and the button is active. This class resets Drift to false only in Awake.
    /// </summary>
    void OnDriftClick(GameObject obj, bool state) {
        if (state)
        {
            if (DriftButtonGlow != null)
            {
                DriftButtonGlow.SetActive(false);
            }
            if (canPress && DriftButton.activeInHierarchy)
            {

                InputController.Instance.Drift = true;

                beforePress = false;
                LeftDriftSign.SetActive(false);
                RightDriftSign.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Left holds the Time.time of the press rather than a flag, so a held button reads non-zero
    /// and a later press carries a larger value; release writes 0.
    /// </summary>
    void OnLeftPress(GameObject obj, bool isPressed)
    {
        if (isPressed)
        {
            InputController.Instance.Left = Time.time;
        }
        else
        {
            InputController.Instance.Left = 0f;
        }
        if (LeftButtonGlow != null)
        {
            LeftButtonGlow.SetActive(false);
        }
    }

    void OnNextDriftChanged(bool enable)
    {
    }

    /// <summary>
    /// Stops and starts by name, because StopCoroutine with a string only stops coroutines that
    /// were started with that string.
    /// </summary>
    void OnRaiseTeamWorkButton(GameItem item)
    {
        StopCoroutine("TeamWork");
        TeamWorkButton.SetActive(true);
        StartCoroutine("TeamWork");
    }

    void OnRightPress(GameObject obj, bool isPressed)
    {
        if (isPressed)
        {
            InputController.Instance.Right = Time.time;

        }
        else
        {
            InputController.Instance.Right = 0;

        }
        if (RightButtonGlow != null)
        {
            RightButtonGlow.SetActive(false);
        }
    }

    void OnTeamWorkClick(GameObject go, bool state)
    {
		if(state){
			TeamWorkButton.SetActive(false);
        	StopCoroutine("TeamWork");
		}
    }

    /// <summary>
    /// Removes itself from the event first, so the steering tutorial is scheduled at most once,
    /// whatever the argument.
    /// </summary>
    void ShowTutor(bool active)
    {
        EventSystem.EnableItemHandleEvent -= new EventSystem.EnableItemHandle(ShowTutor);
        StartCoroutine(delayShow(0.3f, "2002", RightButton,null));

    }

    /// <summary>
    /// x = 1 + cos(7πt)·(t−3)²/90 swings around 1 inside an envelope that shrinks to 0 at t = 3,
    /// and y = 1/x keeps x·y at 1. At t = 0, x = 1.1 and y ≈ 0.909. The local time shadows the
    /// field.
    /// </summary>
    IEnumerator TeamWork()
    {
        float time = 0f;
        float halfRate = 7f;
        while (time < 3f)
        {
            var x = 1f + Mathf.Cos(time * Mathf.PI * halfRate) * (time - 3f) * (time - 3f) / 90f;
            var y = 1f / x;
            TeamWorkButton.transform.localScale = new Vector3(x, y, 1f);
            yield return null;
            time += Time.deltaTime;
        }
        TeamWorkButton.SetActive(false);
    }

    UISprite sprite;

    void Update()
    {
        // Uses the same canPress gate as the button, but does not check that the button is active
        // or hide the signs.
        if (canPress && Input.GetKeyDown(KeyCode.RightShift))
        {
            InputController.Instance.Drift = true;
            beforePress = false;
        }
        if (beforePress)
        {
            // Alpha swings between 0.1 and 1.0 every 0.5 seconds: 1.0 at time 0 and 0.1 at time
            // 0.25.
            float a = Mathf.Cos(4f * Mathf.PI * time) * 0.45f + 0.55f;
            rds.alpha = a;
            lds.alpha = a;
            time += Time.deltaTime;
        }
        if (DriftButtonSprite != null)
        {
            // The idle drift sprite shows exactly when drift cannot be pressed.
            DriftButtonSprite.SetActive(!canPress);
        }
        
        DebugControl();
    }

    /// <summary>
    /// Because the four checks form an else-if chain, only the first matching key transition counts
    /// in a frame; pressing both arrows together registers only Left.
    /// </summary>
    void DebugControl()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            InputController.Instance.Left = Time.time;
        }
        else if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            InputController.Instance.Left = 0;
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            InputController.Instance.Right = Time.time;
        }
        else if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            InputController.Instance.Right = 0;
        }
    }

    /// <summary>
    /// Re-applies the analog steering choice at runtime. Unlike Awake, it also activates each
    /// button when steering is not analog, undoing an earlier hide.
    /// </summary>
    public void updateRightLeftBtn()
    {
		if (RightButton != null)
		{
			if (InputController.Instance.AnalogSteer)
			{
				RightButton.SetActive(false);
			}
			else
			{
				RightButton.SetActive(true);
                UIEventListener.Get(RightButton).onPress = OnRightPress;
			}
		}
		
		if (LeftButton != null)
		{
			if (InputController.Instance.AnalogSteer)
			{
				LeftButton.SetActive(false);
			}
			else
			{
				LeftButton.SetActive(true);
                UIEventListener.Get(LeftButton).onPress = OnLeftPress;
			}
		}
    }
}
