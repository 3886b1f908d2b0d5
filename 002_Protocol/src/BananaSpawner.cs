/*
 * Keeps a pool of banana objects under this transform. Spawn can tell the server first, then
 * scatters and drops every pooled banana, and hides them all again 30 seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 바나나 떨어지는것 관리
/// </summary>
public class BananaSpawner : MonoBehaviour
{
	public GameObject Prefab;
	private List<BananaFall> bananas = new List<BananaFall>();
	public int BananaCount = 5;
	
	void Awake()
	{
		for (int i = 0; i < BananaCount; ++i)
		{
			GameObject newBanana = Instantiate(Prefab) as GameObject;
			BananaFall bananaFall = newBanana.GetComponent<BananaFall>();
			if (null != bananaFall)
			{
				bananas.Add(bananaFall);
				newBanana.transform.parent = transform;
				newBanana.transform.localPosition = Vector3.zero;
				newBanana.SetActive(false);
			}
		}
	}

	IEnumerator DoHide()
	{
		yield return new WaitForSeconds(30);
		Hide();
	}

	public void Hide()
	{
		foreach (BananaFall banana in bananas)
		{
			banana.transform.localPosition = Vector3.zero;
			banana.gameObject.SetActive(false);
		}
	}

	public void Spawn(bool sendServer, int slot)
	{
		if (sendServer)
		{
			KartPacketRequest.RushMonkeyFallenRequest(slot);
		}

		foreach (BananaFall banana in bananas)
		{
			// Each banana starts within half a unit of the spawner on every axis.
			float dx = Random.Range(-0.5f, 0.5f);
			float dz = Random.Range(-0.5f, 0.5f);
			float dy = Random.Range(-0.5f, 0.5f);
			banana.transform.localPosition = new Vector3(dx, dy, dz);
			banana.Fall();
		}

		// Every call starts a separate 30-second hide timer, and Hide resets all bananas,
		// including ones dropped by a later Spawn.
		StartCoroutine(DoHide());
	}
}
