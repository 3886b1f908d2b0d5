/*
 * Collects PassingLogElem records in one lazily created shared list and renders them as text, one
 * record per line after a leading newline; Clear empties the list so it can be reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class PassingLog
{
	public static  PassingLog instance_;
	public static PassingLog Instance
	{
		get {
			if (instance_ == null)
				instance_ = new PassingLog ();
			return instance_;
		}
	}
	private List<PassingLogElem> elems_ = new List<PassingLogElem>();
	
	public PassingLog()
	{
	}
	
	public void AddElem(PassingLogElem elem)
	{
		elems_.Add(elem);
	}
	
	public void Clear()
	{
		elems_.Clear();
	}
	
	public override string ToString()
	{
		string ret = string.Empty + "\n";
		foreach(var elem in elems_)
		{
			ret += elem.ToString();
			ret += "\n";
		}
		return ret;
	}
}

public class PassingLogElem
{
	public int passingIndex_;
	public int resultPassing_;
	public Vector3 pos1_ = Vector3.zero;
	public Vector3 pos2_ = Vector3.zero;
	public bool isCorrect_ = true;
	
	public override string ToString()
	{
		// Each value is followed by a space, giving index, pos1, pos2, isCorrect, then
		// resultPassing, such as "3 <pos1> <pos2> True 1 ".
		return string.Format("{0} {1} {2} {3} {4} ", 
		                     passingIndex_, Vector3Helper.ToStringVector3 (pos1_), Vector3Helper.ToStringVector3 (pos2_), isCorrect_, resultPassing_);
	}
}
