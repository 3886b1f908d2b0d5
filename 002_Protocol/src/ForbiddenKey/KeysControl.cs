/*
 * Builds the forbidden-word trie once, when the singleton is first used. Each line of the
 * ForbiddenKeys text asset becomes a word, grouped under root by its first character.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace ForbiddenKey
{
	public class KeysControl
	{
		private static KeysControl _instance;
		public static KeysControl instance
		{
			get
			{
				if(_instance == null)
				{
					_instance = new KeysControl();
				}
				return _instance;
			}
		}
		public Dictionary<string,KeysTree> root = new Dictionary<string,KeysTree>(); 
		private KeysControl()
		{
			Load();
		}

		private void Load()
		{
			TextAsset txt = ResourceLoader.Instance.GetAsset<TextAsset>("MsgTips", "ForbiddenKeys");
			// Splitting on both '\n' and '\r' with empty entries removed stops CRLF line ends from
			// adding empty words.
			string[] _keys = txt.text.Split(new Char[]{ '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
			CreateMap(_keys);
		}

		private void CreateMap(string[] _keys)
		{
			for (int i = 0; i < _keys.Length; i++)
			{
				KeysTree _value;
				// Keys are stored as written, while CheckWords searches lowercased text.
				string _str = _keys[i].Substring(0,1);
				if (root.TryGetValue(_str, out _value))
				{
					_value.AddKeys(_keys[i]);
				}
				else
				{
					_value = new KeysTree ();
					_value.AddKeys (_keys [i]);
					root.Add (_str, _value);
				}
			}
		}
	}
}
