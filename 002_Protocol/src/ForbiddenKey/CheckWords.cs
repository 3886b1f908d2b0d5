/*
 * Masks forbidden words with '*'. Each position of the lowercased input starts a walk down the
 * KeysControl trie, and matched positions are recorded. When a node ends a word, those positions
 * are starred in the original-case sentence, which is then returned.
 */
using Object = UnityEngine.Object;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ForbiddenKey
{
	public class CheckWords
	{
		private static CheckWords _instance;
		public static CheckWords instance
		{
			get
			{
				if(_instance == null)
				{
					_instance = new CheckWords();
				}
				return _instance;
			}
		}

		private string curSentence = string.Empty;
		private List<int> checkIndexList = new List<int>();

		public string Check(string _oriString)
		{
			curSentence = _oriString;
			string _string = _oriString.ToLower();
			int len  = _string.Length;
			for (int i = 0; i < len; i++)
			{
				checkIndexList.Clear();
				KeysTree _value;
				if (KeysControl.instance.root.TryGetValue(_string.Substring(i, 1), out _value))
				{
					// For example, with the word "ab" and the input "xab", i=1 matches 'a' and the
					// walk records 1 and 2. Node 'b' ends a word, so the result is "x**".
					GetChild(_string.Substring(i + 1),_value,i);
				}
			}
			return curSentence;
		}

		private void DuiBi(KeysTree _key,int _numIndex)
		{
			checkIndexList.Add(_numIndex);
			// The list is cleared after masking, so a longer word on the same path adds only the
			// positions past the shorter one.
			if(_key.isEndKey)
			{
				char[] _charArray = curSentence.ToCharArray();
				for (int i = 0; i < checkIndexList.Count; i++)
				{
					_charArray[checkIndexList[i]] = '*';
				}
				curSentence = new string(_charArray);
				checkIndexList.Clear();
			}
		}
			
		private KeysTree GetChild(string _str,KeysTree _value,int _numIndex)
		{
			//递归结束
			if(_value == null)
			{
				return null;
			}
			DuiBi(_value,_numIndex);
			if(string.IsNullOrEmpty(_str))
			{
				return null;
			}
			KeysTree _keysTree = null;
			if(!_value.isEndChild)
			{
				_value.childKeys.TryGetValue(_str.Substring(0, 1), out _keysTree);
			}
			if (!_value.isEndChild && _str.Length > 0)
			{
				//截取词性保留下来
				GetChild(_str.Remove(0, 1), _keysTree,_numIndex + 1);
			}
			return _keysTree;
		}
	}
}
