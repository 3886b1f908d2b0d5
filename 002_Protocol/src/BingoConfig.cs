/*
 * Keeps one lazily created, shared table of bingo templates keyed by id; Destoryme drops it, so
 * the next Instance read starts with an empty table.
 */
using System.Collections.Generic;
using UnityEngine;

public class BingoConfig
{
	private static BingoConfig instance;

	private Dictionary<int, BingoTemplate> bingo_templates = new Dictionary<int, BingoTemplate>();

	private BingoConfig()
	{
	}

	public void addTemplate(BingoTemplate template)
	{
		// Duplicate ids are ignored, so the first template stored for an id wins.
		if (!bingo_templates.ContainsKey(template.id))
		{
			bingo_templates.Add(template.id, template);
		}
	}

	public static void Destoryme()
	{
		instance = null;
	}

	public static BingoConfig Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new BingoConfig();
			}
			return instance;
		}
	}

	public BingoTemplate getBingoTemplateById(int id)
	{
		// Unknown ids throw KeyNotFoundException.
		return bingo_templates[id];
	}
}
