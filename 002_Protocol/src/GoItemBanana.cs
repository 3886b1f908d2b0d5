using UnityEngine;

/// <summary>
/// A banana peel dropped on the track: the first kart that drives over it spins (BANANA hits it);
/// a peel nobody touched is gone after LIFE_TIME.
/// </summary>
public class GoItemBanana : ItemBasicController
{
	public const float LIFE_TIME = 60f;

	private int srcKartIndex_;
	private float endTime_;

	public override void Initialize(ItemParam param)
	{
		ItemBananaParam info = param as ItemBananaParam;
		if (info == null)
		{
			gameObject.SetActive(false);
			return;
		}
		base.Initialize(param);
		srcKartIndex_ = info.srcKartIndex_;
		Vector3 pos = info.pos_;
		RaycastHit hit;
		if (Physics.Raycast(pos + Vector3.up * 2f, Vector3.down, out hit, 50f, 256))
		{
			pos = hit.point;
		}
		transform.position = pos;
		transform.rotation = Quaternion.Euler(0f, info.random_ * 360f, 0f);
		transform.localScale = Vector3.one * (info.giant_ ? 3f : 1f);
		endTime_ = Time.time + LIFE_TIME;
	}

	protected override void ObjectSetting()
	{
		MakeTrigger("peel", 1.5f);
	}

	void Update()
	{
		if (Time.time >= endTime_)
		{
			gameObject.SetActive(false);
		}
	}

	public override void OnUserDefinedTriggerEnter(Collider hit)
	{
		int kart = KartManager.Instance.GetKartIndex(hit.gameObject);
		if (KartManager.Instance.IsValidKart(kart))
		{
			Core.EventSystem.RaiseItemApplyed(srcKartIndex_, kart, GameItem.BANANA);
			gameObject.SetActive(false);
		}
	}
}
