/*
 * Empty component that declares nothing and adds no behaviour.
 */
using UnityEngine;

public class PveBotSensor : MonoBehaviour {
}
