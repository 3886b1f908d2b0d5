using UnityEngine;

namespace FiaCS
{
	/// <summary>
	/// Plays the driver animations by ROLE_ANIMATION, each clip named after the member in lower
	/// case (e.g. "idle", "fight_win_a").
	/// </summary>
	public class AnimResManager
	{
		private static AnimResManager instance_;

		public static AnimResManager Instance
		{
			get
			{
				if (instance_ == null)
				{
					instance_ = new AnimResManager();
				}
				return instance_;
			}
		}

		/// <summary>
		/// now cuts to the clip at once, otherwise it follows the clip playing; loop repeats it.
		/// </summary>
		public void PlayRoleAnimation(Animation animation, ROLE_ANIMATION anim, bool loop, bool now)
		{
			if (animation == null)
			{
				return;
			}
			string clip = anim.ToString().ToLower();
			animation[clip].wrapMode = loop ? WrapMode.Loop : WrapMode.Once;
			if (now)
			{
				animation.Play(clip);
			}
			else
			{
				animation.CrossFadeQueued(clip, 0.3f);
			}
		}
	}
}
