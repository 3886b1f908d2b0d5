/*
 * Plays UI and race sound effects in reply to Core.EventSystem events. Start marks the object to
 * survive scene loads, subscribes every handler, then fills a map from the private Sound enum to
 * clips fetched from the "fx" group of ResourceLoader. OnDestroy removes the same subscriptions.
 * Each handler just calls Play with its Sound, and Play sounds a clip only when
 * SoundController.Instance.effect_on is set and the clip is not null.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {

    /// <summary>
    /// Assigned in the inspector; calling PlayOneShot on this one source lets several effects
    /// overlap without cutting each other off.
    /// </summary>
    [SerializeField]
    private AudioSource m_AudioSrc;
    /// <summary>
    /// Member names match the literal asset names used in Initialize; adding a member needs both a
    /// new Add line there and a handler that plays it.
    /// </summary>
    private enum Sound
    {

        ui_button,
        ui_char,
        ui_car,
        ui_engine ,
        ui_tire,
        ui_mail,
        enhancesuccess,
        levelup,
        drifting,
        item_td,
        throughtd,
        speedup,
        ui_switchmap,
        shiled,
        ui_start,
        target,
        updating,
        faild,
        succes,
        ui_switchui,
        ui_switchpage,
        monkey,
    }
    /// <summary>
    /// Filled by Initialize; a value is null when the asset is missing or is not an AudioClip,
    /// because of the as cast.
    /// </summary>
    private Dictionary<Sound, AudioClip> m_AudioClipDic = new Dictionary<Sound, AudioClip>();
    
    
    void Start()
    {
        // DontDestroyOnLoad on the component keeps its whole GameObject alive across scene loads,
        // so the subscriptions below stay valid.
        DontDestroyOnLoad(this);
        RegisterEvents();
        // The fx clips ship with the client (ResourceLoader.LoaderType.Prefab): loaded at once.
        Initialize();
    }

    void OnDestroy()
    {
        UnRegisterEvent();
    }

    // Plays the clip when effects are on (the "SOUND" setting).
    void Play(Sound sound)
    {
        // The indexer throws for a Sound that Initialize has not added, so Initialize must run
        // before any sound event arrives; a null clip is skipped silently.
        if (SoundController.Instance.effect_on && m_AudioClipDic[sound] != null)
        {
            m_AudioSrc.PlayOneShot(m_AudioClipDic[sound]);
        }
    }

    /// <summary>
    /// Adds one entry for every Sound member, each fetched by a literal asset name in the fx group.
    /// </summary>
    private void Initialize()
    {
      m_AudioClipDic.Add(Sound.ui_button, ResourceLoader.Instance.GetAsset("fx", "ui_button") as AudioClip);
      m_AudioClipDic.Add(Sound.ui_char, ResourceLoader.Instance.GetAsset("fx", "ui_char") as AudioClip);
      m_AudioClipDic.Add(Sound.ui_car, ResourceLoader.Instance.GetAsset("fx", "ui_car") as AudioClip);
      m_AudioClipDic.Add(Sound.ui_engine, ResourceLoader.Instance.GetAsset("fx", "ui_engine") as AudioClip);
      m_AudioClipDic.Add(Sound.ui_tire, ResourceLoader.Instance.GetAsset("fx", "ui_tire") as AudioClip);
      m_AudioClipDic.Add(Sound.ui_mail, ResourceLoader.Instance.GetAsset("fx", "ui_mail") as AudioClip);
      m_AudioClipDic.Add(Sound.enhancesuccess, ResourceLoader.Instance.GetAsset("fx", "enhancesuccess") as AudioClip);
      m_AudioClipDic.Add(Sound.levelup, ResourceLoader.Instance.GetAsset("fx", "levelup") as AudioClip);
      m_AudioClipDic.Add(Sound.drifting, ResourceLoader.Instance.GetAsset("fx", "drifting") as AudioClip);
      m_AudioClipDic.Add(Sound.item_td, ResourceLoader.Instance.GetAsset("fx", "item_td") as AudioClip);
      m_AudioClipDic.Add(Sound.throughtd, ResourceLoader.Instance.GetAsset("fx", "throughtd") as AudioClip);
      m_AudioClipDic.Add(Sound.speedup, ResourceLoader.Instance.GetAsset("fx", "speedup") as AudioClip);
      m_AudioClipDic.Add(Sound.ui_switchmap, ResourceLoader.Instance.GetAsset("fx", "ui_switchmap") as AudioClip);
      m_AudioClipDic.Add(Sound.shiled, ResourceLoader.Instance.GetAsset("fx", "shiled") as AudioClip);
      m_AudioClipDic.Add(Sound.ui_start, ResourceLoader.Instance.GetAsset("fx", "ui_start") as AudioClip);
      m_AudioClipDic.Add(Sound.target, ResourceLoader.Instance.GetAsset("fx", "target") as AudioClip);
      m_AudioClipDic.Add(Sound.updating, ResourceLoader.Instance.GetAsset("fx", "updating") as AudioClip);
      m_AudioClipDic.Add(Sound.faild, ResourceLoader.Instance.GetAsset("fx", "faild") as AudioClip);
      m_AudioClipDic.Add(Sound.succes, ResourceLoader.Instance.GetAsset("fx", "succes") as AudioClip);
      m_AudioClipDic.Add(Sound.ui_switchui, ResourceLoader.Instance.GetAsset("fx", "ui_switchui") as AudioClip);
      m_AudioClipDic.Add(Sound.ui_switchpage, ResourceLoader.Instance.GetAsset("fx", "ui_switchpage") as AudioClip);
      m_AudioClipDic.Add(Sound.monkey, ResourceLoader.Instance.GetAsset("fx", "monkey") as AudioClip);
    }

    #region ui sound effect
    /// <summary>
    /// Every += here has a matching -= in UnRegisterEvent; a handler added to one list but not the
    /// other would leave the event holding a delegate to a destroyed component.
    /// </summary>
    void RegisterEvents()
    {
        // Besides the call in Start, Initialize also runs whenever the fx assets report loaded.
        Core.EventSystem.OnFxLoaded += Initialize;
        
        Core.EventSystem.ButtonClickSound += ButtonClickSound;
        Core.EventSystem.PlayerClickSound += PlayerClickSound;
        Core.EventSystem.KartBodyClickSound += KartBodyClickSound;
        Core.EventSystem.KartEngineClickSound += KartEngineClickSound;
        Core.EventSystem.KartTireClickSound += KartTireClickSound;
        Core.EventSystem.ReceiveNewMailSound += ReceiveNewMailSound;
        Core.EventSystem.StrengthSucceedSound += StrengthSucceedSound;
        Core.EventSystem.PlayerLevelUpSound += PlayerLevelUpSound;
        Core.EventSystem.KartSlideSound += KartSlideSound;
        Core.EventSystem.UseDoorSound += UseDoorSound;
        Core.EventSystem.EnterDoorSound += EnterDoorSound;
        Core.EventSystem.BeginSprintSound += BeginSprintSound;
        Core.EventSystem.SelectMapSound += SelectMapSound;
        Core.EventSystem.ShieldUseSucceedSound += ShieldUseSucceedSound;
        Core.EventSystem.UsePowerSound += UsePowerSound;
        Core.EventSystem.BeAimedSound += BeAimedSound;
        Core.EventSystem.RankUpingSound += RankUpingSound;
        Core.EventSystem.RankUpSucceedSound += RankUpSucceedSound;
        Core.EventSystem.RankUpFailedSound += RankUpFailedSound;


    }
    void UnRegisterEvent()
    {
        Core.EventSystem.OnFxLoaded -= Initialize;
        Core.EventSystem.ButtonClickSound -= ButtonClickSound;
        Core.EventSystem.PlayerClickSound -= PlayerClickSound;
        Core.EventSystem.KartBodyClickSound -= KartBodyClickSound;
        Core.EventSystem.KartEngineClickSound -= KartEngineClickSound;
        Core.EventSystem.KartTireClickSound -= KartTireClickSound;
        Core.EventSystem.ReceiveNewMailSound -= ReceiveNewMailSound;
        Core.EventSystem.StrengthSucceedSound -= StrengthSucceedSound;
        Core.EventSystem.PlayerLevelUpSound -= PlayerLevelUpSound;
        Core.EventSystem.KartSlideSound -= KartSlideSound;
        Core.EventSystem.UseDoorSound -= UseDoorSound;
        Core.EventSystem.EnterDoorSound -= EnterDoorSound;
        Core.EventSystem.BeginSprintSound -= BeginSprintSound;
        Core.EventSystem.SelectMapSound -= SelectMapSound;
        Core.EventSystem.ShieldUseSucceedSound -= ShieldUseSucceedSound;
        Core.EventSystem.UsePowerSound -= UsePowerSound;
        Core.EventSystem.BeAimedSound -= BeAimedSound;
        Core.EventSystem.RankUpingSound -= RankUpingSound;
        Core.EventSystem.RankUpSucceedSound -= RankUpSucceedSound;
        Core.EventSystem.RankUpFailedSound -= RankUpFailedSound;
    
    }

    /// <summary>
    /// The handlers below map events to clips one to one. Several names differ, such as
    /// UseDoorSound to item_td, EnterDoorSound to throughtd and UsePowerSound to ui_start.
    /// </summary>
    void ButtonClickSound()
    {
        Play(Sound.ui_button);
    }

    void PlayerClickSound()
    {
        Play(Sound.ui_char);
    }

    void KartBodyClickSound()
    {
        Play(Sound.ui_car);
    }
    void KartEngineClickSound()
    {
        Play(Sound.ui_engine);
    }
    void KartTireClickSound()
    {
        Play(Sound.ui_tire);
    }
    void ReceiveNewMailSound()
    {
        Play(Sound.ui_mail);
    }
    void StrengthSucceedSound()
    {
        Play(Sound.enhancesuccess);
    }
    void PlayerLevelUpSound()
    {
        Play(Sound.levelup);
    }
    void KartSlideSound()
    {
        Play(Sound.drifting);
    }
    void UseDoorSound()
    {
        Play(Sound.item_td);
    }
    void EnterDoorSound()
    {
        Play(Sound.throughtd);
    }
    void BeginSprintSound()
    {
        Play(Sound.speedup);
    }
    void SelectMapSound()
    {
        Play(Sound.ui_switchmap);
    }
    void ShieldUseSucceedSound()
    {
        Play(Sound.shiled);
    }
    void UsePowerSound()
    {
        Play(Sound.ui_start);
    }
    void BeAimedSound()
    {
        Play(Sound.target);
    }
    /// <summary>
    /// Rank-up progress, failure and success play the updating, faild and succes clips, spelled as
    /// their asset names.
    /// </summary>
    void RankUpingSound()
    {
        Play(Sound.updating);
    }
    void RankUpFailedSound()
    {
        Play(Sound.faild);
    }
    void RankUpSucceedSound()
    {
        Play(Sound.succes);
    }
    #endregion
}
