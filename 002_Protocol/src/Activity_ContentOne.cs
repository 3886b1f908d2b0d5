/*
 * Builds one list row for each sport entry of a type that has progress data. It clones a template
 * row under the same grid parent and fills it through Activity_contentOne_child.initMe. For sport
 * type 3, text in the clone's labels is swapped. updateChild later refills the existing rows in
 * the same order without cloning, so it depends on init having run first for the same type.
 */
using Core;
using Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Activity_ContentOne : Activity_Content
{
	public override void init(int typenum)
	{
		base.init(typenum);
		List<t_conf_sport> list = new List<t_conf_sport>(KartActivityConfig.Instance.getThisTypeSport(typenum));
		for (int i = 0; i < list.Count; i++)
		{
			// Entries without progress data get no row.
			if (KartActivityConfig.Instance.getThisSportfill(list[i].GetIdx()) != null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(this.childobj) as GameObject;
				gameObject.SetActive(true);
				// Clones sit beside the template so the UIGrid lays them out. The scale is reset
				// after reparenting because setting transform.parent keeps the world scale.
				gameObject.transform.parent = this.childobj.transform.parent;
				gameObject.transform.localScale = Vector3.one;
				gameObject.GetComponent<Activity_contentOne_child>().initMe(list[i], base.gameObject);
				if (list[i].GetSport_type() == 3)
				{
					string text = AssetSysTextManager.Inst.GetText("YUAN");
					// Index 1 takes the second character of the RANDOM_AGAIN text as the
					// replacement.
					string text2 = AssetSysTextManager.Inst.GetText("RANDOM_AGAIN")[1].ToString();
					UILabel[] componentsInChildren = gameObject.GetComponentsInChildren<UILabel>();
					for (int j = 0; j < componentsInChildren.Length; j++)
					{
						UILabel uilabel = componentsInChildren[j];
						string text3 = uilabel.text;
						if (text3.Contains(text))
						{
							uilabel.text = text3.Replace(text, text2);
						}
					}
				}
				this.childlist.Add(gameObject);
			}
		}
		this.childobj.transform.parent.GetComponent<UIGrid>().repositionNow = true;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public override void updateChild(int typenum)
	{
		List<t_conf_sport> list = new List<t_conf_sport>(KartActivityConfig.Instance.getThisTypeSport(typenum));
		int num = 0;
		for (int i = 0; i < list.Count; i++)
		{
			if (KartActivityConfig.Instance.getThisSportfill(list[i].GetIdx()) != null)
			{
				// Rows are matched by position. num counts only entries with progress data, which
				// is the same filter init used, and entries past the existing rows are skipped.
				if (num < this.childlist.Count)
				{
					this.childlist[num].GetComponent<Activity_contentOne_child>().initMe(list[i], base.gameObject);
				}
				num++;
			}
		}
	}

	public GameObject childobj;

	/// <summary>
	/// Clones made by init, in config order.
	/// </summary>
	private List<GameObject> childlist = new List<GameObject>();
}
