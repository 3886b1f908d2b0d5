using UnityEngine;
using System;

/// <summary>
/// Builds the models of karts, drivers, worn items and expressions from the item table: an item's
/// model (karts, worn items) or asset (drivers; "&lt;asset&gt;_expression" for their faces) names the
/// prefab loaded from Resources. The Attach methods put the driver in the kart and the worn items
/// on the driver's named parts.
/// </summary>
public static class FiaUtil
{
	private static GameObject Load(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}
		GameObject prefab = Resources.Load(name, typeof(GameObject)) as GameObject;
		return prefab != null ? (GameObject)UnityEngine.Object.Instantiate(prefab) : null;
	}

	public static GameObject GetMainGameObject(string model)
	{
		return Load(model);
	}

	/// <summary>
	/// The model is loaded and handed to done.
	/// </summary>
	public static void GetMainGameObject(string model, Action<GameObject> done)
	{
		GameObject go = Load(model);
		if (go != null && done != null)
		{
			done(go);
		}
	}

	public static GameObject GenerateKartById(int kartId)
	{
		Item item = ItemManager.Instance.GetItemById(kartId);
		return item != null ? Load(item.model) : null;
	}

	public static GameObject GenerateCharacter(int characterId)
	{
		Item item = ItemManager.Instance.GetItemById(characterId);
		return item != null ? Load(item.asset) : null;
	}

	public static void GenerateCharacter(int characterId, Action<GameObject> done)
	{
		GameObject go = GenerateCharacter(characterId);
		if (go != null && done != null)
		{
			done(go);
		}
	}

	public static GameObject GenerateItem(int itemId)
	{
		Item item = ItemManager.Instance.GetItemById(itemId);
		return item != null ? Load(item.model) : null;
	}

	public static GameObject GenerateExpression(int characterId)
	{
		Item item = ItemManager.Instance.GetItemById(characterId);
		return item != null ? Load(item.asset + "_expression") : null;
	}

	private static void Attach(Transform child, Transform parent, string part)
	{
		if (child == null || parent == null)
		{
			return;
		}
		Transform at = parent.Find(part);
		child.parent = at != null ? at : parent;
		child.localPosition = Vector3.zero;
		child.localRotation = Quaternion.identity;
	}

	/// <summary>
	/// The kart under root, the driver on the kart's seat (or the kart itself).
	/// </summary>
	public static void AttachKartNCharacterEx(ref Transform root, ref Transform kart, ref Transform character)
	{
		Attach(kart, root, string.Empty);
		Attach(character, kart, "seat");
	}

	/// <summary>
	/// As AttachKartNCharacterEx, with the hand, head and face items on the driver's parts of
	/// those names, the kart gear and the balloon on the kart.
	/// </summary>
	public static void AttachKartNCharacterItemEx(ref Transform root, ref Transform kart, ref Transform character,
		ref Transform hand, ref Transform head, ref Transform face, ref Transform kartGear, string balloonName)
	{
		AttachKartNCharacterEx(ref root, ref kart, ref character);
		Attach(hand, character, "hand");
		Attach(head, character, "head");
		Attach(face, character, "face");
		Attach(kartGear, kart, "gear");
		if (!string.IsNullOrEmpty(balloonName))
		{
			GameObject balloon = Load(balloonName);
			if (balloon != null)
			{
				Attach(balloon.transform, kart, "balloon");
			}
		}
	}
}
