/*
 * One light of a team checkpoint. A kart entering its trigger while it is unlit is passed with
 * this light's index to the callback set in Init. SetColor marks the light as on and plays the
 * team's particles, and Reset turns it off again and shows the white object. While isOn is true,
 * further karts are ignored.
 */
using UnityEngine;



public class TeamBonusSpotSingleLight : MonoBehaviour
{
	public ParticleSystem bluePS;
	public ParticleSystem redPS;
	public GameObject white;
	public GameObject red;
	public GameObject blue;
	
	private EngageDelegate callback;
	private int index;
	private bool isOn = false;
	
	public bool IsOn { get { return isOn; } }
	
	public void Init(int id, EngageDelegate call)
	{
		index = id;
		callback = call;
		isOn = false;
		
		red.SetActive(false);
		blue.SetActive(false);
	}
	
	/// <summary>
	/// Colliders without a KartBasicController, or entries before Init has set a callback, are
	/// ignored.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(!isOn)
		{
			KartBasicController kart = other.GetComponent<KartBasicController>();
			if(kart != null && callback != null)
			{
				callback(kart, index);
			}
		}
	}
	
	public void Reset()
	{
		isOn = false;
		red.SetActive(false);
		blue.SetActive(false);
		
		white.SetActive(true);
	}
	
	public void SetColor(bool isBlue)
	{
		isOn = true;
		if(isBlue)
		{
			white.SetActive(false);
			red.SetActive(false);
			blue.SetActive(false);
			bluePS.Play();
		}
		else
		{
			white.SetActive(false);
			blue.SetActive(false);
			red.SetActive(false);
			redPS.Play();
		}
	}
}
