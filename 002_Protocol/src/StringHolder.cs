/*
 * A ScriptableObject that wraps a string array given through its constructor.
 */
using UnityEngine;

public class StringHolder : ScriptableObject {
    public string[] content;
	public StringHolder(string[] content) {
        this.content = content;
    }
}
