/*
 * Wraps a RushItemInfo, which SetRushItemInfo can replace; ToString gives the item level followed
 * by a semicolon, for example "3;", or null while no item info is set.
 */
using UnityEngine;

public class RushProductInfo
{
	public RushItemInfo _itemInfo;
	public RushProductInfo()
	{
	}

	public RushProductInfo(RushItemInfo itemInfo)
	{
		_itemInfo = itemInfo;
	}

	public void ReadRegistry(string key)
	{
	}
	public void SaveRegistry(string key)
	{
	}

	public void SetRushItemInfo(RushItemInfo itemInfo)
	{
		_itemInfo = itemInfo;
	}

	public override string ToString()
	{
		string textStr = null;
		if (_itemInfo != null)
		{
			textStr = string.Format("{0};", _itemInfo.iItemLvl);
		}
		return textStr;
	}
}
