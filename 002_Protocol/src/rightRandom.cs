using UnityEngine;

public class rightRandom : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Raises FreshRandomPlayerDeatil and does nothing else.
    /// </summary>
    public void playOver()
    {
        Core.EventSystem.RaiseFreshRandomPlayerDeatil();
    }

}
