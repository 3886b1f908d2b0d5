// Stand-in for the Unity engine: the plain enums the code names (Unity's values).
namespace UnityEngine
{
    /// <summary>
    /// Only these keys exist, with Unity's numbers; parsing any other key's name throws here, where
    /// Unity knows it.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Tab = 9, Space = 32, J = 106, Q = 113, T = 116,
        RightArrow = 275, LeftArrow = 276, F1 = 282, F2 = 283,
        CapsLock = 301, RightShift = 303, RightControl = 305,
    }

    public enum Space { World = 0, Self = 1 }
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, WindowsPlayer = 2, Android = 11 }
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum CameraClearFlags { Skybox = 1, Depth = 3 }
    public enum DeviceOrientation { Unknown = 0, LandscapeLeft = 3 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }
    public enum RenderTextureFormat { ARGB32 = 0 }
}
