using UnityEngine;

public class shop_left : UIMobile 
{
    public shop_left()
	{
	}
    /// <summary>
    /// Tells the base class to anchor this panel to the left screen edge.
    /// </summary>
    public override DIRECTION GetAnchor()
    {
        return DIRECTION.LEFT;
    }

	// Use this for initialization
	void Start () {
	   
	}
	
	// Update is called once per frame
	void Update () {
	   
	}
}
