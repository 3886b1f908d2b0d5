/*
 * Persists a string-to-AlertState.StateEnum map in PlayerPrefs under one key per AlertStateType.
 * Save writes it as text such as "a:1,b:2" and Load parses it back.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class AlertStateCache
{
    private const string KEY_TEMPLATE = "{0}_STATE";
    private string key_;

    public AlertStateCache(AlertStateType type)
    {
        key_ = string.Format(KEY_TEMPLATE, type.ToString());
    }

    public Dictionary<string, AlertState.StateEnum> Load()
    {
        string data = PlayerPrefs.GetString(key_, null);
        if (string.IsNullOrEmpty(data))
        {
            // A missing saved value returns null rather than an empty dictionary, and so does an
            // empty one, which is what Save writes for an empty map.
            return null;
        }

        Dictionary<string, AlertState.StateEnum> state = new Dictionary<string, AlertState.StateEnum>();
        foreach (var value in data.Split(','))
        {
            // Keys must contain no ',' or ':' to round-trip; a duplicate key makes Add throw, and
            // a non-number after ':' makes int.Parse throw.
            string[] t = value.Split(':');
            string key = t[0];
            AlertState.StateEnum v = (AlertState.StateEnum)int.Parse(t[1]);
            state.Add(key, v);
        }
        return state;
    }

    public void Save(Dictionary<string, AlertState.StateEnum> state)
    {
        StringBuilder buf = null;
        foreach (var key in state.Keys)
        {
            if (buf == null)
            {
                buf = new StringBuilder();
            }
            else
            {
                buf.Append(",");
            }
            buf.Append(key);
            buf.Append(":");
            buf.Append((int)state[key]);
        }
        PlayerPrefs.SetString(key_, buf == null ? string.Empty : buf.ToString());
    }
}
