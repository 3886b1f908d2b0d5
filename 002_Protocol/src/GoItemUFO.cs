using UnityEngine;

/// <summary>
/// A UFO sent to a kart (the leader): it flies there in FLY_TIME, then holds the kart (UFO hits
/// it) for HOLD_TIME, during which the kart is bUFO and its EMP can drive the UFO off. A kart
/// already protected by an EMP (bAntiUFO) sends it away.
/// </summary>
public class GoItemUFO : ItemBasicController
{
	public const float FLY_TIME = 1f;
	public const float HOLD_TIME = 3f;

	private int srcKartIndex_;
	private int targetKartIndex_;
	private float srcAttack_;
	private bool giant_;
	private float tick_;
	private bool holding_;

	public override void Initialize(ItemParam param)
	{
		ItemRocketParam info = param as ItemRocketParam;
		if (info == null || !KartManager.Instance.IsValidKart(info.targetKartIndex_))
		{
			gameObject.SetActive(false);
			return;
		}
		base.Initialize(param);
		srcKartIndex_ = info.srcKartIndex_;
		targetKartIndex_ = info.targetKartIndex_;
		srcAttack_ = info.srcAttack_;
		giant_ = info.golden;
		tick_ = 0f;
		holding_ = false;
		KartManager.Instance.goKart_[targetKartIndex_].controller_.WillBeHitted(GameItem.UFO);
	}

	void Update()
	{
		if (!KartManager.Instance.IsValidKart(targetKartIndex_))
		{
			gameObject.SetActive(false);
			return;
		}
		GoKart target = KartManager.Instance.goKart_[targetKartIndex_];
		tick_ += Time.deltaTime;
		transform.position = target.m_kart.transform.position + Vector3.up * (holding_ ? 3f : 3f + 20f * (1f - tick_ / FLY_TIME));
		if (!holding_ && tick_ >= FLY_TIME)
		{
			if (target.bAntiUFO)
			{
				gameObject.SetActive(false);
				return;
			}
			holding_ = true;
			tick_ = 0f;
			target.bUFO = true;
			target.controller_.ItemAdd(this);
			Core.EventSystem.RaiseItemApplyed(srcKartIndex_, targetKartIndex_, giant_ ? GameItem.GIANT_UFO : GameItem.UFO, srcAttack_);
		}
		else if (holding_ && (tick_ >= HOLD_TIME || target.bAntiUFO))
		{
			Cancel();
		}
	}

	public override void Cancel()
	{
		if (holding_ && KartManager.Instance.IsValidKart(targetKartIndex_))
		{
			GoKart target = KartManager.Instance.goKart_[targetKartIndex_];
			target.bUFO = false;
			target.controller_.ItemRemove(this);
		}
		holding_ = false;
		gameObject.SetActive(false);
	}
}
