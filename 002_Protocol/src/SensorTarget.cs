/*
 * Plain value holding a sensor target's validity, type, transform and score.
 */
using System;
using UnityEngine;

public struct SensorTarget
{
	public bool IsValid
	{
		get;
		set;
	}

	public SensorType Type
	{
		get;
		set;
	}

	public Transform Trans
	{
		get;
		set;
	}

	public float Score
	{
		get;
		set;
	}
}
