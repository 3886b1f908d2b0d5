/*
 * Pairs an audio clip with flags for looping and for counting as music.
 */
using UnityEngine;

public struct FxClipSetting
{
	public AudioClip clip_;

	public bool isLoop_;

	public bool isMusic_;

	public FxClipSetting(AudioClip clip, bool isLoop, bool isMusic = false)
	{
		clip_ = clip;
		isLoop_ = isLoop;
		isMusic_ = isMusic;
	}
}
