using UnityEngine;

public class shop_right : UIMobile 
{
    public shop_right()
	{
	}
    /// <summary>
    /// Anchors this panel to the right screen edge.
    /// </summary>
    public override DIRECTION GetAnchor()
    {
        return DIRECTION.RIGHT;
    }

	// Use this for initialization
	void Start ()
	{
       
	}
	
	// Update is called once per frame
	void Update () {
	   
	}
}
