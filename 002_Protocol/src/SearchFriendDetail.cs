/*
 * Declares SearchFriendDetail, a MonoBehaviour component with no members.
 */
using UnityEngine;

public class SearchFriendDetail : MonoBehaviour
{
}
