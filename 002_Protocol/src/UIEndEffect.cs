/*
 * When enabled, hides all pictures, shows each for one second starting at index 10 minus count,
 * then deactivates its own object.
 */
using UnityEngine;
using System.Collections;


public class UIEndEffect : MonoBehaviour
{	
	public GameObject[] EndPics;
	public int count = 10;//Show number pic
	
	void Awake () 
	{
		if (EndPics.Length != 9)
		{}
	}
	
	IEnumerator DoShow (int start)
	{
		for ( int i = start; i < EndPics.Length; ++i)
		{
			EndPics[i].SetActive(true);
			yield return new WaitForSeconds(1);
			EndPics[i].SetActive(false);
		}
		gameObject.SetActive(false);
	}
	
	void OnEnable () 
	{
		Show();
	}
	
	void Show()
	{
		foreach(GameObject thing in EndPics)
		{
			thing.SetActive(false);
		}
		
		
		// For example, count 3 starts at index 7; count 10 starts at 0.
		StartCoroutine (DoShow(10-count));
	}
}
