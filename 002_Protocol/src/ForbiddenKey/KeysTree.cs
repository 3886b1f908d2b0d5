/*
 * Trie node. AddKeys takes a word that starts with this node's character and marks a word end when
 * nothing follows. Otherwise it hands the rest to the child for the next character, creating that
 * child on first use.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ForbiddenKey
{
	public class KeysTree
	{
		public string data = string.Empty;
		public bool isEndKey = false;
		public bool isEndChild = true;
		public Dictionary<string,KeysTree> childKeys;

		public void AddKeys(string _value)
		{
			if(string.IsNullOrEmpty(data))
			{
				data = _value.Substring(0,1);
			}
			if (IsSingle(_value))
			{
				//单个词尾
				isEndKey = true;
			}
			else
			{
				//有子节点
				isEndChild = false;
				// For "abc" on node 'a', the child 'b' gets "bc", and its child 'c' gets "c" and
				// becomes an end.
				AddNewKeyTree(_value.Remove(0,1).Substring(0,1),_value.Remove(0,1));
			}
		}

		private bool IsSingle(string _value)
		{
			if (_value.Length > 1)
			{
				return false;
			}
			return true;
		}

		private void AddNewKeyTree(string _key,string _value)
		{
			if(childKeys == null)
			{
				childKeys = new Dictionary<string, KeysTree>();
			}
			KeysTree _keysTree;
			if (childKeys.TryGetValue(_key, out _keysTree))
			{
				_keysTree.AddKeys(_value);
			}
			else
			{
				_keysTree = new KeysTree();
				_keysTree.AddKeys(_value);
				childKeys.Add(_key,_keysTree);
			}
		}
	}
}
