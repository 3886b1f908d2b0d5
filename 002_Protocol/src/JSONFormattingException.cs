using UnityEngine;
using System;

/// <summary>
/// MobileService JSON Formatting에서 발생하는 Exception
/// </summary>
public class JSONFormattingException : Exception 
{
	/// <summary>
	/// Carries only a message; no inner exception is kept.
	/// </summary>
	public JSONFormattingException(string msg) : base(msg) { }
}
