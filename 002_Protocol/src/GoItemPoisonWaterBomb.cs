/*
 * Component whose constructor, Start and Update are all empty, adding no behavior.
 */
using UnityEngine;

public class GoItemPoisonWaterBomb : MonoBehaviour
{
	public GoItemPoisonWaterBomb()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
