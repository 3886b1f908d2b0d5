/*
 * Shows or hides a group of effect objects together. After a show with positive showTime, Update
 * hides them again once showTime seconds have passed. Awake applies startShow only when setActive
 * has not already been called.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEffectController : MonoBehaviour
{
	public List<GameObject> effectGroup = new List<GameObject>();

	public float showTime = 1.5f;

	public bool startShow;

	private float useCutTime;

	private bool startCutFlg;

	private bool firstSetShowFlg;

	private void Awake()
	{
		if (!this.firstSetShowFlg)
		{
			this.setActive(this.startShow);
		}
	}

	/// <summary>
	/// Skips null entries and objects already in the requested state. The timer restarts only when
	/// an object actually changes, and showTime 0 or less leaves shown effects on.
	/// </summary>
	public void setActive(bool flg)
	{
		this.firstSetShowFlg = true;
		foreach (GameObject current in this.effectGroup)
		{
			if (current != null)
			{
				if (current.activeSelf != flg)
				{
					current.SetActive(flg);
					this.startCutFlg = flg;
					if (this.startCutFlg)
					{
						if (this.showTime > 0f)
						{
							this.useCutTime = 0f;
							this.startShow = true;
						}
						else
						{
							this.startCutFlg = false;
						}
					}
				}
			}
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (this.startCutFlg)
		{
			// Time.deltaTime accumulates per frame; with showTime 1.5 the group hides on the first
			// frame where the sum reaches 1.5 seconds.
			this.useCutTime += Time.deltaTime;
			if (this.useCutTime >= this.showTime)
			{
				this.setActive(false);
			}
		}
	}
}
