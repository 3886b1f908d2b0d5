/*
 * Stretches this object vertically by the 2D camera's x-to-y scale ratio at start.
 */
using UnityEngine;

public class PanelEx : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Vector3 s = GUIManager.Instance.Camera2d.transform.localScale ;	
        float scale = s.x /s.y ;
        transform.localScale = new Vector3(1, scale, 1);
	}
}
