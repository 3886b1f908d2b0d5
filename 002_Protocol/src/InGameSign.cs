/*
 * Drives the in-race overlay signs. Awake hooks six handlers onto Core.EventSystem events and
 * hides every sign object, and OnDestroy removes the same six handlers, so the two lists must stay
 * in step. The handlers toggle objects such as the wrong-way sign, the wait hint, the click button
 * and the red aiming mark, or they play a one-shot "sign" animation. The ActionCam coroutine keeps
 * a second camera on a kart for two seconds, and both the click button and the Space key raise the
 * same item click count event.
 */
using UnityEngine;
using System.Collections;
public class InGameSign : MonoBehaviour
{

    /// <summary>
    /// Number of seconds the action camera stays on its target; ActionCam adds Time.deltaTime each
    /// frame until the total reaches this value.
    /// </summary>
    private const float actionTime = 2f;                        //拍摄时间

    public Animation Banana;                                    //出现香蕉 动效 香蕉皮
    public Animation Boom;                                      //出现雷
    public Animation Siren;                                     //出现警报灯
    public Animation Ufo;                                       //出现 飞碟
    public Animation Water;                                     //出现水
    public Animation Weight;                                    //出现砝码
    public Animation Shit;                                      //出现圣防护牌 金身               无
    public Animation Octopus;                                   //出现章鱼
    public Animation Shield;                                    //出现白色护盾
    public Animation BlackShield;                               //出现黑色护盾
    public Animation WaterFly;                                  //出现会飞的水壶
    public GameObject Warning;
    public UISprite ItemIcon;

    public UIButton ClickBtn;                                   //出现点点点     半屏出现 点击射击

    public GameObject Click;                                    //点击

    public GameObject RedAiming;                                //红色瞄准镜

    public GameObject WaitHint;                                 //等待其他玩家切换激活状态

    public GameObject actionCamera;                             //拍摄相机
    public GameObject actionSign;                               //黑边
    public GameObject wrongWaySign;                             //逆行
    public GameObject getCoin;                                  //获得金币

    /// <summary>
    /// Filled once in Awake from Warning's children, inactive ones included, so OnItemWarning can
    /// play all of them without searching again.
    /// </summary>
    private Animation[] warnAnimations;                         //道具警报动画播放

    /// <summary>
    /// Set by OnActionCam just before ActionCam restarts. The coroutine reads it on every frame, so
    /// a new event moves the camera to the new kart.
    /// </summary>
    private GameObject targetKart;                              //赛车碰撞对象

    private IEnumerator ActionCam()                             //拍摄赛车
    {
        if (targetKart != null)
        {
            // The black-bar animation plays only when the camera was idle, so switching to a new
            // target in the middle of a shot does not play it again.
            if (actionCamera.activeSelf == false)
            {
                actionSign.animation.Play("sign");              //中间黑条滚动
            }
            actionCamera.gameObject.SetActive(true);
            Vector3 direction = targetKart.transform.forward;   //赛车前进的角度
            // Removing the vertical part of the kart's facing means the shot height comes only
            // from the fixed 0.577 below. A kart facing straight up or down leaves a zero vector,
            // which falls back to world forward.
            direction.y = 0;
            if (direction == Vector3.zero)
            {
                direction = Vector3.forward;
            }
            else
            {
                direction.Normalize();
                // Worked numbers: a flat unit vector with y set to 0.577 has a length of about
                // 1.155, so after normalizing it points about 0.866 ahead and 0.5 up. Multiplied
                // by 7.5, this places the camera about 6.5 units in front of the kart and about
                // 3.75 units above it.
                direction.y = 0.577f;
                direction.Normalize();
            }

            float t = 0;
            while (t < actionTime)                              //2秒
            {
                // The position follows the kart's current position on every frame, but the
                // direction stays fixed from the start of the shot.
                actionCamera.transform.position = targetKart.transform.position + direction * 7.5f;             //从前方拍摄赛车
                actionCamera.transform.LookAt(targetKart.transform);
                yield return null;

                t += Time.deltaTime;
            }
            actionCamera.gameObject.SetActive(false);
        }
    }

    void Awake()                                                //设置事件并隐藏组件
    {
        Core.EventSystem.ActionCamEvent += OnActionCam;         //拍摄镜头
        Core.EventSystem.ClickSignEvent += OnClickSign;         //激活半屏点击
        Core.EventSystem.RedAimingEvent += OnRedAiming;         //出现红色瞄准镜
        Core.EventSystem.WaitHintEvent += OnWaitHint;           //等待玩家切换状态
        Core.EventSystem.WrongWayEvent += OnWrongWay;           //逆行
        Core.EventSystem.UIGoldChangeEvent += OnGetCoin;        //获得金币改变
        // The true argument includes inactive children, which matters because Warning is
        // deactivated on the next line.
        warnAnimations = Warning.gameObject.GetComponentsInChildren<Animation>(true);
        Warning.gameObject.SetActive(false);

        Water.gameObject.SetActive(false);
        Ufo.gameObject.SetActive(false);
        Siren.gameObject.SetActive(false);
        Banana.gameObject.SetActive(false);
        Boom.gameObject.SetActive(false);
        Weight.gameObject.SetActive(false);
        Octopus.gameObject.SetActive(false);
        Shit.gameObject.SetActive(false);
        Shield.gameObject.SetActive(false);
        BlackShield.gameObject.SetActive(false);
        WaterFly.gameObject.SetActive(false);
        wrongWaySign.SetActive(false);

        RedAiming.SetActive(false);

        Click.SetActive(false);
        ClickBtn.gameObject.SetActive(false);

        EventDelegate.Add(ClickBtn.onClick, OnButtonClick);

        WaitHint.gameObject.SetActive(false);

        UITexture sign = actionSign.GetComponent<UITexture>();
        if (sign!= null)
        {
            // Matches the camera's aspect ratio to the black-bar texture, so a 1280 by 320 texture
            // gives 4.0. The float casts stop this from being integer division.
            actionCamera.camera.aspect = (float)(sign.width) / (float)(sign.height);
        }

        actionCamera.SetActive(false);
    }

    void OnActionCam(GameObject targetKart)                     //开启一段时间 拍摄相机
    {
        // Stopping by name works here because ActionCam is also started by name. It cancels any
        // shot in progress, so each event restarts the full two seconds on the new target.
        StopCoroutine("ActionCam");
        this.targetKart = targetKart;
        StartCoroutine("ActionCam");
    }

    void OnBananaSign()
    {
        // The sign is skipped while a boss is present in PvE, and it always plays when there is no
        // PveManager instance.
        if (PveManager.Instance == null || false == PveManager.Instance.HasBoss())
        {
            float num = Random.Range(0, 1.0f);
            {
                Banana.gameObject.SetActive(true);
                Banana.Play("sign");
            }
        }
    }

    void OnBoomSign()
    {
        if (PveManager.Instance == null || false == PveManager.Instance.HasBoss())
        {
            float num = Random.Range(0, 1.0f);
            {
                Boom.gameObject.SetActive(true);
                Boom.Play("sign");
            }
        }
    } 

    void OnButtonClick()
    {
        Core.EventSystem.RaiseItemClickCount();
    }

    void OnClickSign(bool active)
    {
        Click.SetActive(active);
        ClickBtn.gameObject.SetActive(active);
    }

    void OnDestroy()
    {
        Core.EventSystem.ActionCamEvent -= OnActionCam;
        Core.EventSystem.ClickSignEvent -= OnClickSign;
        Core.EventSystem.RedAimingEvent -= OnRedAiming;
        Core.EventSystem.WaitHintEvent -= OnWaitHint;
        Core.EventSystem.WrongWayEvent -= OnWrongWay;
        Core.EventSystem.UIGoldChangeEvent -= OnGetCoin;
    }

    void OnGetCoin(int gold)
    {
        // Every UITweener on the coin object is reset and played from its start, so repeated gold
        // changes restart the effect. The gold amount itself is not used.
        var components = getCoin.GetComponents<UITweener>();

        foreach (var item in components)
        {
            item.Reset();
            item.PlayForward();
        }
    }

    void OnItemHitSign(GameItem item)
    {
        float num = Random.Range(0, 1.0f);
    }

    void OnItemWarning(GameItem item)
    {
        Warning.gameObject.SetActive(true);
        // The sprite name is built from the enum's integer value, so a value of 7 gives "icon7".
        // InGameWarn uses the same naming.
        ItemIcon.spriteName = "icon" + (int)item;
        foreach (var warn in warnAnimations)
        {
            warn.Play("warning");
        }
    }

    public void OnRedAiming(bool active, Vector3 position)
    {
        RedAiming.SetActive(active);

        if (active == true)
        {
            // The world point is projected through the main camera to screen pixels and its depth
            // is cleared. The pixels are then mapped back through the UI camera, so the mark sits
            // over the target on the overlay.
            Vector3 screenPoint = Camera.main.WorldToScreenPoint(position);
            screenPoint.z = 0;
            RedAiming.transform.position = UICamera.currentCamera.ScreenToWorldPoint(screenPoint);
        }
    }

    void OnShieldSign(bool isShield)
    {
        // The sound plays for both kinds of shield; the flag only chooses between the white and
        // the black animation.
        Core.EventSystem.RaiseSoundPlayed(SoundController.FxType.SHIELD_SIGN, false);
        if (isShield == true)
        {
            Shield.gameObject.SetActive(true);
            Shield.Play("sign");
        }
        else
        {
            BlackShield.gameObject.SetActive(true);
            BlackShield.Play("sign");
        }
    }

    void OnSirenSign()
    {
        if (PveManager.Instance == null || false == PveManager.Instance.HasBoss())
        {
            Siren.gameObject.SetActive(true);
            Siren.Play("sign");
        }
    }

    void OnUfoSign()
    {
        if (PveManager.Instance == null || false == PveManager.Instance.HasBoss())
        {
            Ufo.gameObject.SetActive(true);
            Ufo.Play("sign");
        }
    }

    void OnWaitHint(bool active)
    {
        WaitHint.gameObject.SetActive(active);
    }

    void OnWaterSign()
    {
        if (PveManager.Instance == null || false == PveManager.Instance.HasBoss())
        {
            float num = Random.Range(0, 1.0f);
            {
                Water.gameObject.SetActive(true);
                Water.Play("sign");
            }
        }
    }

    void OnWrongWay(bool isWrongWay)
    {
        wrongWaySign.SetActive(isWrongWay);
    }

    public void Update()
    {
        // Space counts only while the click button is showing, which is between OnClickSign(true)
        // and OnClickSign(false).
        if(ClickBtn.gameObject.activeSelf == true)
        {
            if(Input.GetKeyDown(KeyCode.Space))
            {
                Core.EventSystem.RaiseItemClickCount();
            }
        }
    }
}
