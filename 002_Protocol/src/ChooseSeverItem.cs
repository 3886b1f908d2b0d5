/*
 * One row of the server list: initme fills both name labels, both order labels, the status icon
 * named from the type, and the last-used marker, while chooseMe shows or hides the selection
 * highlight.
 */
using UnityEngine;

public class ChooseSeverItem : MonoBehaviour
{
	public int myidx;

	public GameObject chooseObj;

	public GameObject lastUseObj;

	public UILabel namelabel;

	public UILabel namelabel2;

	public UISprite typeSp;

	public UILabel orderlb;

	public UILabel orderlb2;

	public void chooseMe(bool flg)
	{
		this.chooseObj.SetActive(flg);
	}

	public void initme(string idx, string type, string name, string order, bool lasetUseflg)
	{
		// int.Parse throws if idx is not an integer string.
		this.myidx = int.Parse(idx);
		this.namelabel.text = name;
		this.namelabel2.text = name;
		this.typeSp.spriteName = "icon_status" + type;
		this.orderlb.text = order.ToString();
		this.orderlb2.text = order.ToString();
		this.lastUseObj.SetActive(lasetUseflg);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
