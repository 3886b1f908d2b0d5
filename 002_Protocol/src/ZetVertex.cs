/*
 * Holds a Vector4 named xyz, a Color and floats tu and tv as public fields.
 */
using UnityEngine;

public struct ZetVertex
{
    public Vector4 xyz;
    public Color color;
    public float tu;
    public float tv;
}
