using UnityEngine;

/// <summary>
/// The 3D models of the showroom behind the menus: a kart body and a driver, each the model of an
/// item (its prefab Resources/Model/&lt;model&gt;). ShowPlayer shows the player's own kart and
/// driver.
/// </summary>
public class ShopModelManager
{
	private static ShopModelManager instance_;

	private GameObject root_;
	private GameObject body_;
	private GameObject role_;

	public static ShopModelManager Instance
	{
		get
		{
			if (instance_ == null)
			{
				instance_ = new ShopModelManager();
			}
			return instance_;
		}
	}

	private GameObject Root
	{
		get
		{
			if (root_ == null)
			{
				root_ = new GameObject("ShopModels");
				Object.DontDestroyOnLoad(root_);
			}
			return root_;
		}
	}

	public void SetBodyModel(string model)
	{
		body_ = Replace(body_, model);
	}

	public void SetRoleModel(string model)
	{
		role_ = Replace(role_, model);
	}

	public void ClearShopModels()
	{
		body_ = Replace(body_, null);
		role_ = Replace(role_, null);
	}

	/// <summary>
	/// The player's equipped kart body and driver.
	/// </summary>
	public void ShowPlayer()
	{
		Item body = ItemManager.Instance.GetItemById(KartOptions.Instance.KartBodyItemId);
		Item role = ItemManager.Instance.GetItemById(KartOptions.Instance.CharacterItemId);
		SetBodyModel(body == null ? null : body.model);
		SetRoleModel(role == null ? null : role.model);
	}

	private GameObject Replace(GameObject old, string model)
	{
		if (old != null)
		{
			Object.Destroy(old);
		}
		if (string.IsNullOrEmpty(model))
		{
			return null;
		}
		GameObject go = (GameObject)Object.Instantiate(Resources.Load("Model/" + model, typeof(GameObject)));
		go.name = model;
		go.transform.parent = Root.transform;
		return go;
	}
}
