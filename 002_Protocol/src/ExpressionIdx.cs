/*
 * Stores a public integer index on a GameObject for other components.
 */
using UnityEngine;

public class ExpressionIdx : MonoBehaviour {

    public int Idx;
}
