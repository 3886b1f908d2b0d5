/*
 * Keeps the face icon table that the server supplies, keyed by int. It lets callers find the face
 * index set for a character. A single shared instance is created on first access through Instance
 * and dropped by Destoryme. addKartFace must run before GetFaceByChar, because faces stays null
 * until then.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;
using static ConfigPacket;

public class KartHeadIconConfig
{
	private static KartHeadIconConfig instance;
	private Dictionary<int, t_conf_face> faces;

	private KartHeadIconConfig ()
	{
	}

	public static KartHeadIconConfig Instance {
		get {
			if ( instance == null ) {
				instance = new KartHeadIconConfig();
			}
			return instance;
		}
	}
	/// <summary>
	/// add face icon by server 
	/// </summary>
	/// <param name="mfaces">Faces.</param>
	public void addKartFace(Dictionary<int ,t_conf_face> mfaces)
	{
		// Clearing the old dictionary also empties it for any caller still holding it from
		// GetFaces.
		if(this.faces != null){
			this.faces.Clear();
		}
		// The new dictionary copies the entries, so later changes to mfaces do not reach this
		// table.
		this.faces = new Dictionary<int, t_conf_face>(mfaces);
	}

	public static void Destoryme ()
	{
		instance = null;
	}

	public int GetFaceByChar(int charId)
	{
		// Returns the idx of the first entry whose char_idx matches, in dictionary enumeration
		// order, or -1 when none does.
		foreach (int key in this.faces.Keys) {
			if (this.faces [key].GetChar_idx () == charId) {
				return this.faces [key].GetIdx ();
					}
				}
		return -1;
	}
	
	public Dictionary<int, t_conf_face> GetFaces ()
	{
		return faces;
	}
}
