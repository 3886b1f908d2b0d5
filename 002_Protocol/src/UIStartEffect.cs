/*
 * Plays a start sequence. On enable it hides every StartPics object and requests several in-game
 * newcomer tutorials by id. It then shows each picture for one second in array order, and finally
 * deactivates itself and re-enables the item buttons.
 */
using UnityEngine;
using System.Collections;

public class UIStartEffect : MonoBehaviour {

    public GameObject[] StartPics;

	void Awake()
	{
		if (StartPics.Length != 4)
		{
		}
	}
	
	/// <summary>
	/// Deactivating the GameObject mid-sequence stops this coroutine, and the picture shown at that
	/// moment stays active until OnEnable hides it.
	/// </summary>
	IEnumerator DoShow()
	{
		for (int i = 0; i < StartPics.Length; ++i)
		{
			StartPics[i].SetActive(true);

			yield return new WaitForSeconds(1.0f);

			StartPics[i].SetActive(false);
		}      
		
		gameObject.SetActive(false);
		Core.EventSystem.EnableItemButton(true);
	}

	void OnEnable()
	{
		// Hide all StartPics
		foreach (GameObject o in StartPics)
		{
			o.SetActive(false);
		}
		bool has = false;
		
		UIEventListener.VoidDelegate exit = (GameObject o) =>
		{
			// Do nothing
		};
  
		if (Core.EventSystem.RaiseShowNewerTutorInGame("2001", null, exit)) has = true;
		
		if (Core.EventSystem.RaiseShowNewerTutorInGame("2008", null, exit)) has = true;
		if (Core.EventSystem.RaiseShowNewerTutorInGame("2010", null, exit)) has = true;
		if (Core.EventSystem.RaiseShowNewerTutorInGame("2012", null, exit)) has = true;
		if (Core.EventSystem.RaiseShowNewerTutorInGame("2013", null, exit)) has = true;
		if (Core.EventSystem.RaiseShowNewerTutorInGame("2014", null, exit)) has = true;
		
		Show();
	}

	void Show() 
	{
		StartCoroutine(DoShow());
	}
}
