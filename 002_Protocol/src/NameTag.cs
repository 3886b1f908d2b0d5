/*
 * Floating name label attached to a kart's character. SetTag reparents the tag next to the
 * character and sets it 2.3 units along the parent's forward axis. It also hands the expression
 * sprite to the controller, while Start hides that sprite. The team overload colors team 0 blue
 * and any other number red.
 */
using UnityEngine;

public class NameTag : MonoBehaviour
{
	public UILabel		label;
	public UISprite		sprite;
	int depth;
	public int			Depth { get { return depth;} set { this.depth = value; } }
	private Transform	trans;
	
	public void SetTag(string Name, KartBasicController controller)
	{
		label. text				= Name;
        label.color				= Color.white;
        label.effectColor		= Color.black;

		transform.parent		= controller.Character.transform.parent;
		trans					= controller.Character.transform;
		controller.ExpressionSprite = sprite;
		
		transform.position		= trans.position + trans.parent.forward * 2.3f;
	}
	
	public void SetTag(string Name, KartBasicController controller, int teamNo)
    {
        label.text             = Name;
        label.color            = teamNo == 0 ? new Color( 0.09411765f, 0.5490196f, 1.0F ) : Color.red;
        label.effectColor      = teamNo == 0 ? new Color( 0.0f, 0.0627451f, 0.1254902f ) : new Color( 0.1019608f, 0.0F, 0.0F );
       
        transform.parent        = controller.Character.transform.parent;
        trans                   = controller.Character.transform;
        controller.ExpressionSprite = sprite;

        transform.position      = trans.position + trans.parent.forward * 2.3f;
    }
	
	void Start ()
    {
		sprite.gameObject.SetActive(false);
	}
	
	void Update ()
	{
		// Turns the tag every frame to face the same way as the main camera, so it reads flat to
		// the viewer.
		transform.LookAt(transform.position + Camera.main.transform.forward, Camera.main.transform.up);
	}
}
