// Stand-in for the Unity engine: the device side (SystemInfo, the Android bridge), answered as a desktop.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        /// A stable id of this machine and user (hex of a hash, as Unity's is).
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant(); }
        }
        public static string deviceModel { get { return RuntimeInformation.OSArchitecture + " PC"; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
    }

    // There is no Java VM here: calls answer as a desktop with no such service would,
    // with default values (a blank object where an object is asked for) and no error.
    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }
        public void Call(string methodName, params object[] args) { }
        // The activity's exit (onExit) ends the program, as it ends the app.
        public T Call<T>(string methodName, params object[] args) { if (methodName == "onExit") Application.Quit(); return Blank<T>(); }
        public T GetStatic<T>(string fieldName) { return Blank<T>(); }
        public void Dispose() { }
        static T Blank<T>() { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T); }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
