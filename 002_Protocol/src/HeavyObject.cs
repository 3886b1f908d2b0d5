using UnityEngine;

public class HeavyObject : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter (Collider collider)
	{	

		// Only colliders that carry a KartBasicController react; any other collider is ignored.
		KartBasicController controller = collider.GetComponent <KartBasicController>();
		
		if(null!=controller )
		{			
			controller.CollideHeavyObject();
		}

	}
}
