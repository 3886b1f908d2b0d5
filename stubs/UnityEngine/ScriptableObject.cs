// Stand-in for the Unity engine: ScriptableObject.
namespace UnityEngine
{
    public class ScriptableObject : Object { }
}
