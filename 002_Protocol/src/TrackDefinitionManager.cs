/*
 * Keeps track definitions in one shared registry keyed by id, with a list recording the order ids
 * were added so they can be fetched by position. Callers add definitions, then look them up by id
 * or position, or filter by match type to pick a track by 1-based index or at random.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrackDefinitionManager {

	Dictionary<int, TrackDefinition> dic = new Dictionary<int, TrackDefinition>();

	List<int> indexs = new List<int>();

	TrackDefinitionManager() {
	}

	static TrackDefinitionManager instance = new TrackDefinitionManager();

	public static TrackDefinitionManager Instance {
		get {
			return instance;
		}
	}

	public void addTrackDefinition(TrackDefinition trackDefinition) {
		dic[trackDefinition.Id] = trackDefinition;
		indexs.Add(trackDefinition.Id);
	}

	public int getSize() {
		return dic.Count;
	}

	public TrackDefinition getTrackDefinition(int id) {
		if (dic.ContainsKey(id)) {
			return dic[id];
		}
		return null;
	}

	public TrackDefinition getTrackDefinitionByindex(int index) {
		int id = indexs [index];
		if (dic.ContainsKey(id)) {
			return dic[id];
		}
		return null;
	}

	public int GetTrackIdByIndex(int index, MATCH_TYPE type) {
		List<TrackDefinition> result = GetTrackListByType (type);
		if (result.Count != 0) {
			// Index is 1-based here: index 1 returns the first matching track; 0 or below returns
			// 0.
			if (index > 0) {
				return result [index - 1].Id;
			}
		}
		return 0;
	}

	public List<TrackDefinition> GetTrackListByType(MATCH_TYPE type) {
		List<TrackDefinition> result = new List<TrackDefinition>();

		foreach (KeyValuePair<int, TrackDefinition> item in dic) {
			if (item.Value.TypeCompare(type)) {
				result.Add (item.Value);
			}
		}

		return result;
	}

	public int RandomTrackByType(MATCH_TYPE type) {
		List<TrackDefinition> list = GetTrackListByType (type);
		if (list.Count == 0) {
			// When no track matches the type, id 1 is returned.
			return 1;
		}
		return list[Random.Range(0, list.Count)].Id;
	}

}
