/*
 * A StateButton tagged with a rank set in the inspector; it passes on/off handling to the base
 * unchanged and returns the rank through GetRank.
 */
using UISystem;
using UnityEngine;

public class StateRankButton : StateButton
{
	[SerializeField]
	public KART_RANK m_Rank;

	public override void ButtonOff()
	{
		base.ButtonOff();
	}

	public override void ButtonOn()
	{
		base.ButtonOn();
	}

	public override void ChangeStateONOFF()
	{
		base.ChangeStateONOFF();
	}

	public KART_RANK GetRank()
	{
		return m_Rank;
	}

	public void GetTag<KART_RANK>(ref KART_RANK rank) where KART_RANK : struct
	{
	}
}
