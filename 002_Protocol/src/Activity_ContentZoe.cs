/*
 * Uses only the first sport entry of an activity type to show either one row or one jump button.
 * With no row template, the button's click is wired through UIButtonMessage to a base class
 * handler chosen by the entry's jump type. With a template, the row is filled instead. updateChild
 * simply runs init again.
 */
using Protocol;
using System.Collections.Generic;
using UnityEngine;

public class Activity_ContentZoe : Activity_Content
{
	public override void init(int typenum)
	{
		base.init(typenum);
		List<t_conf_sport> list = new List<t_conf_sport>(KartActivityConfig.Instance.getThisTypeSport(typenum));
		if (this.childobj == null)
		{
			this.btnLook.SetActive(true);
			// An existing UIButtonMessage is reused rather than added again, so repeated init
			// calls don't stack components.
			UIButtonMessage uibuttonMessage = this.btnLook.GetComponent<UIButtonMessage>();
			if (uibuttonMessage == null)
			{
				uibuttonMessage = this.btnLook.AddComponent<UIButtonMessage>();
			}
			uibuttonMessage.target = base.gameObject;
			// With no sport entries the button has no target and is hidden.
			if (list.Count == 0)
			{
				this.btnLook.SetActive(false);
			}
			else if (list[0].GetTurn_url_type() == 1)
			{
				uibuttonMessage.functionName = "ButtonPayOnClick";
			}
			else if (list[0].GetTurn_url_type() == 2)
			{
				uibuttonMessage.functionName = "ButtonFunctionOnClick";
			}
			else if (list[0].GetTurn_url_type() == 3)
			{
				uibuttonMessage.functionName = "ButtonShopOnClick";
			}
			else if (list[0].GetTurn_url_type() == 4)
			{
				uibuttonMessage.functionName = "ButtonAchieveOnClick";
			}
			else if (list[0].GetTurn_url_type() == 0)
			{
				this.btnLook.SetActive(false);
			}
		}
		else if (list.Count > 0)
		{
			this.childobj.GetComponent<Activity_contentOne_child>().initMe(list[0], base.gameObject);
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void updateChild(int typenum)
	{
		this.init(typenum);
	}

	public GameObject childobj;

	public GameObject btnLook;
}
