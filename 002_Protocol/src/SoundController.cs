using UnityEngine;

/// <summary>
/// The game's sound: the music (SOUND_ON, the "MUSIC" setting) and the effects (effect_on, the
/// "SOUND" setting), both on unless switched off. It follows the sound events: the background
/// music asked for (BgMusic) plays while the music is on, and an effect is played (LastFx) only
/// while effects are on.
/// </summary>
public class SoundController
{
	/// <summary>
	/// The race effects.
	/// </summary>
	public enum FxType
	{
		BANANA_TRAPPED,
		BLACK_ANGEL,
		BOMB_RELEASE,
		BOOST_GROUND,
		BOSS_APPEAR,
		BOSS_NEAR,
		BOXDOWN,
		DISABLE_UPDATE_PLAYER_SOUND,
		ENABLE_UPDATE_PLAYER_SOUND,
		LIGHT,
		LIGHT_FINISH,
		OCTOPUS_USE,
		ROCKET_HIT,
		ROCKET_SHOOT,
		SHIELD,
		SHIELD_SIGN,
		TEAM_WEIGHT,
		TRANSPORT_CROSS,
		TRANSPORT_USE,
		UFO_HIT,
		WATERBOMB_TRAPPED,
		WATERFLY_TRAPPED,
		WEIGHT_HIT,
		WEIGHT_SHOOT
	}

	/// <summary>
	/// The menu effects.
	/// </summary>
	public enum FxUiType
	{
		BUTTON
	}

	private static SoundController instance_;

	public bool SOUND_ON;
	public bool effect_on;

	// What plays now: the background music ("main", "race"), and the last effect.
	public string BgMusic = string.Empty;
	public bool BgPlaying;
	public FxType LastFx;

	public static SoundController Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new SoundController();
			}
			return instance_;
		}
	}

	private SoundController()
	{
		SOUND_ON = PlayerPrefs.GetInt("MUSIC", 1) != 0;
		effect_on = PlayerPrefs.GetInt("SOUND", 1) != 0;
		Core.EventSystem.BgSoundPlayedEvent += OnBgSound;
		Core.EventSystem.PlayBgSoundPlayedEvent += OnPlayBgSound;
		Core.EventSystem.SoundPlayedEvent += OnSound;
	}

	/// <summary>
	/// Switches the effects on or off.
	/// </summary>
	public void setSoundPlay(bool on)
	{
		effect_on = on;
	}

	private void OnBgSound(string sound)
	{
		BgMusic = sound;
		BgPlaying = SOUND_ON;
	}

	private void OnPlayBgSound(bool play)
	{
		BgPlaying = play && SOUND_ON;
	}

	private void OnSound(FxType fx, bool addable)
	{
		if (effect_on)
		{
			LastFx = fx;
		}
	}
}
