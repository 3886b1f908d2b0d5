// Stand-in for the Unity engine: legacy networking with no network host here (always disconnected).
namespace UnityEngine
{
    public static class Network
    {
        public static NetworkPeerType peerType { get { return NetworkPeerType.Disconnected; } }
        public static NetworkConnectionError Connect(HostData hostData) { return NetworkConnectionError.ConnectionFailed; }
        public static void Disconnect() { }
        public static bool HavePublicAddress() { return false; }
        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat) { return NetworkConnectionError.CreateSocketOrThreadFailure; }
        public static ConnectionTesterStatus TestConnection() { return ConnectionTesterStatus.Error; }
        public static ConnectionTesterStatus TestConnectionNAT() { return ConnectionTesterStatus.Error; }
    }

    public static class MasterServer
    {
        public static void RegisterHost(string gameTypeName, string gameName, string comment) { }
        public static void UnregisterHost() { }
        public static void RequestHostList(string gameTypeName) { }
        public static HostData[] PollHostList() { return new HostData[0]; }
        public static void ClearHostList() { }
    }

    public sealed class HostData
    {
        public bool useNat { get; set; }
    }

    public sealed class NetworkView : Behaviour
    {
        /// <summary>
        /// Nothing is sent or run. That holds even for RPCMode.All, where Unity would also call the
        /// method on this peer.
        /// </summary>
        public void RPC(string name, RPCMode mode, params object[] args) { }
    }

    public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }
    public enum RPCMode { Server = 0, Others = 1, OthersBuffered = 5, All = 2, AllBuffered = 6 }
    public enum NetworkConnectionError { NoError = 0, ConnectionFailed = 15, CreateSocketOrThreadFailure = -2 }
    public enum ConnectionTesterStatus
    {
        Error = -2, Undetermined = -1, PublicIPIsConnectable = 2, PublicIPPortBlocked = 3, PublicIPNoServerStarted = 4,
        LimitedNATPunchthroughPortRestricted = 5, LimitedNATPunchthroughSymmetric = 6,
        NATpunchthroughFullCone = 7, NATpunchthroughAddressRestrictedCone = 8
    }
}
