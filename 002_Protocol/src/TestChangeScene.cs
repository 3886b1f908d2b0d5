/*
 * Debug hotkeys: pressing F1 or F2 asynchronously loads the scene of that name, unless that scene
 * is already loaded.
 */
using UnityEngine;

public class TestChangeScene : MonoBehaviour
{
	void Update()
	{
		// test
		if (Input.GetKeyDown(KeyCode.F1))
		{
			string name = "F1";
			if (!name.Equals(Application.loadedLevelName))
			{
				// Asset's agents and loaders are stopped before the scene switch starts.
				Asset.Instance.KillAgents();
				Asset.Instance.KillLoaders();
				Application.LoadLevelAsync(name);
			}
		}
		else if (Input.GetKeyDown(KeyCode.F2))
		{
			string name = "F2";
			if (!name.Equals(Application.loadedLevelName))
			{
				Asset.Instance.KillAgents();
				Asset.Instance.KillLoaders();
				Application.LoadLevelAsync(name);
			}
		}
	}
}
