using UnityEngine;

/// <summary>
/// A water bomb thrown ahead: it lands at the target point and bursts after FUSE_TIME, trapping
/// every kart within its radius in a bubble (WATER_BOMB, or POISON_WATER_BOMB for a poison bomb);
/// a kart that runs into it before is trapped at once.
/// </summary>
public class GoItemWaterBomb : ItemBasicController
{
	public const float FUSE_TIME = 1f;
	public const float RADIUS = 6f;

	private int srcKartIndex_;
	private float srcAttack_;
	private GameItem item_;
	private float radius_;
	private float burstTime_;

	public override void Initialize(ItemParam param)
	{
		ItemWaterBombParam info = param as ItemWaterBombParam;
		if (info == null)
		{
			gameObject.SetActive(false);
			return;
		}
		base.Initialize(param);
		srcKartIndex_ = info.srcKartIndex_;
		srcAttack_ = info.srcAttack_;
		item_ = info.poison ? GameItem.POISON_WATER_BOMB : GameItem.WATER_BOMB;
		radius_ = RADIUS * (info.giant ? 2f : 1f);
		transform.position = info.targetPosition_;
		burstTime_ = Time.time + FUSE_TIME;
	}

	protected override void ObjectSetting()
	{
		MakeTrigger("bomb/water", 2f);
	}

	void Update()
	{
		if (Time.time < burstTime_)
		{
			return;
		}
		for (int i = 0; i < KartManager.MAX_MULTIKART; i++)
		{
			if (KartManager.Instance.IsValidKart(i) && i != srcKartIndex_ &&
				Vector3.Distance(KartManager.Instance.goKart_[i].m_kart.transform.position, transform.position) <= radius_)
			{
				Core.EventSystem.RaiseItemApplyed(srcKartIndex_, i, item_, srcAttack_);
			}
		}
		gameObject.SetActive(false);
	}

	public override void OnUserDefinedTriggerEnter(Collider hit)
	{
		int kart = KartManager.Instance.GetKartIndex(hit.gameObject);
		if (KartManager.Instance.IsValidKart(kart) && kart != srcKartIndex_)
		{
			Core.EventSystem.RaiseItemApplyed(srcKartIndex_, kart, item_, srcAttack_);
			gameObject.SetActive(false);
		}
	}
}
