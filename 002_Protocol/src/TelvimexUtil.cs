using System.IO;
using UnityEngine;

/// <summary>
/// Where the game keeps its own records, and the clearing of garbage before a race.
/// </summary>
public static class TelvimexUtil
{
	public static string recordPath
	{
		get
		{
			string path = Path.Combine(Application.persistentDataPath, "record");
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			return path;
		}
	}

	public static void ClearResourcesCache()
	{
		System.GC.Collect();
	}
}
