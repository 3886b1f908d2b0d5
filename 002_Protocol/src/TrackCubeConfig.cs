/*
 * A component that holds one TextAsset reference, set in the Inspector.
 */
using UnityEngine;

public class TrackCubeConfig : MonoBehaviour {
    public TextAsset config;
}
