/*
 * Runs as a coroutine on Start: it loads resources for PVE or MULTI games, requests the chosen
 * track's "_scene" asset bundle, then loads the track scene once loading ends.
 */
using UnityEngine;
using System.Collections;

public class LevelLoad : MonoBehaviour
{
    IEnumerator Start()
    {
        if (KartManager.Instance.parameter_.gameType_ == GameType.PVE) PveManager.Instance.LoadResources();
        if (KartManager.Instance.parameter_.gameType_ == GameType.MULTI) userData.Instance.LoadResources();
        int track_id = KartManager.Instance.parameter_.track_;
        string trackAssetName = TrackDefinitionManager.Instance.getTrackDefinition(track_id).Asset;
        ResourceLoader.Instance.RequestAssetBundle(trackAssetName+"_scene", true);
        // Yields one frame per check, so the scene switch waits until the resource loader reports
        // done.
        while (!ResourceLoader.Instance.IsDone())
        {
            yield return null;
        }

        Application.LoadLevel(trackAssetName);
    }

    void Update()
    {
    }
}
