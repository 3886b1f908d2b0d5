/*
 * Keeps the monkey in a looping idle animation and plays a throw that ends by spawning bananas
 * through BSpawner. A throw starts either from PlayThrow with sendServer true or from a
 * MonkeyFallenEvent for this monkey's slot with false. The flag is passed through to Spawn. The
 * throw is on layer 100 so it overrides the layer-0 idle. Idle is stopped and restarted by
 * coroutine name, so it must be started by name too.
 */
using UnityEngine;
using System.Collections;

public class Monkey : MonoBehaviour
{
	public	BananaSpawner		BSpawner;
	public	int					Slot;
	
	private	Animation			anim;

	private string[]			idleAnims	= new string[1] { "idle1" };
	private float[]				idleTimes	= new float[1];

	private string				throwAnim	= "idle2";
	private float				throwTime;
	
	void Awake()
	{
		this.anim = this.GetComponent<Animation>();
		
		AnimationState state;
		
		for (int i = 0; i < idleAnims.Length; ++i)
		{
			state = this.anim[idleAnims[i]];
			if (state != null)
			{
				state.wrapMode = WrapMode.Loop;
				state.layer = 0;
				// If a clip is missing, its time stays 0 and the idle loop yields a zero-second
				// wait every pass.
				idleTimes[i] = state.length;
			}
		}
		
		state = this.anim[this.throwAnim];
		if (state != null)
		{
			state.wrapMode = WrapMode.Default;
			state.layer = 100;
			throwTime = state.length;
		}
		
		Core.EventSystem.MonkeyFallenEvent += OnMonkeyFallen;
	}
	
	void Start()
	{
		StartCoroutine("DoPlayIdle");
	}

	void OnDestroy()
	{
		Core.EventSystem.MonkeyFallenEvent -= OnMonkeyFallen;
	}
	
	void OnMonkeyFallen(int slot)
	{
		if (slot == this.Slot) PlayThrow(false);
	}
	
	IEnumerator DoPlayIdle()
	{
		const int index = 0;
		while (true)
		{
			this.anim.CrossFade(this.idleAnims[index]);
			yield return new WaitForSeconds(this.idleTimes[index]);
		}
	}
	
	public void PlayThrow(bool sendServer)
	{
		StartCoroutine(DoPlayThrow(sendServer));
	}

	IEnumerator DoPlayThrow(bool sendServer)
	{
		// A call while the throw clip is still playing does nothing, so overlapping throws are
		// dropped.
		if (!this.anim.IsPlaying(this.throwAnim)) 
		{
			this.StopCoroutine("DoPlayIdle");
			this.BSpawner.Hide();
			this.anim.CrossFade(this.throwAnim);
			yield return new WaitForSeconds(this.throwTime);
			this.BSpawner.Spawn(sendServer, Slot);
			this.StartCoroutine("DoPlayIdle");
		}
	}
}
