// Stand-in for the Unity engine: legacy networking with no network host here (always disconnected).
namespace UnityEngine
{
    public static class Network
    {
        public static NetworkPeerType peerType { get { return NetworkPeerType.Disconnected; } }
        public static bool isServer { get { return false; } }
        public static bool isClient { get { return false; } }
        public static NetworkPlayer[] connections { get { return new NetworkPlayer[0]; } }
        public static NetworkConnectionError Connect(HostData hostData) { return NetworkConnectionError.ConnectionFailed; }
        public static NetworkConnectionError Connect(string IP, int remotePort) { return NetworkConnectionError.ConnectionFailed; }
        public static void Disconnect() { }
        public static void Disconnect(int timeout) { }
        public static bool HavePublicAddress() { return false; }
        public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat) { return NetworkConnectionError.CreateSocketOrThreadFailure; }
        public static ConnectionTesterStatus TestConnection() { return ConnectionTesterStatus.Error; }
        public static ConnectionTesterStatus TestConnection(bool forceTest) { return ConnectionTesterStatus.Error; }
        public static ConnectionTesterStatus TestConnectionNAT() { return ConnectionTesterStatus.Error; }
    }

    public static class MasterServer
    {
        public static string ipAddress { get; set; } = "";
        public static int port { get; set; }
        public static void RegisterHost(string gameTypeName, string gameName) { }
        public static void RegisterHost(string gameTypeName, string gameName, string comment) { }
        public static void UnregisterHost() { }
        public static void RequestHostList(string gameTypeName) { }
        public static HostData[] PollHostList() { return new HostData[0]; }
        public static void ClearHostList() { }
    }

    public sealed class HostData
    {
        public bool useNat { get; set; }
        public string gameType { get; set; }
        public string gameName { get; set; }
        public int connectedPlayers { get; set; }
        public int playerLimit { get; set; }
        public string[] ip { get; set; } = new string[0];
        public int port { get; set; }
        public string comment { get; set; }
    }

    public struct NetworkPlayer
    {
        public string ipAddress { get { return ""; } }
        public int port { get { return 0; } }
    }

    public sealed class NetworkView : Behaviour
    {
        public void RPC(string name, RPCMode mode, params object[] args) { }
        public void RPC(string name, NetworkPlayer target, params object[] args) { }
    }
}

namespace UnityEngine
{
    public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }
    public enum RPCMode { Server = 0, Others = 1, OthersBuffered = 5, All = 2, AllBuffered = 6 }
    public enum NetworkConnectionError
    {
        NoError = 0, RSAPublicKeyMismatch = 21, InvalidPassword = 23, ConnectionFailed = 15, TooManyConnectedPlayers = 18,
        ConnectionBanned = 22, AlreadyConnectedToServer = 16, AlreadyConnectedToAnotherServer = -1,
        CreateSocketOrThreadFailure = -2, IncorrectParameters = -3, EmptyConnectTarget = -4, InternalDirectConnectFailed = -5,
        NATTargetNotConnected = 69, NATTargetConnectionLost = 71, NATPunchthroughFailed = 73
    }
    public enum ConnectionTesterStatus
    {
        Error = -2, Undetermined = -1, PrivateIPNoNATPunchthrough = 0, PrivateIPHasNATPunchThrough = 1,
        PublicIPIsConnectable = 2, PublicIPPortBlocked = 3, PublicIPNoServerStarted = 4,
        LimitedNATPunchthroughPortRestricted = 5, LimitedNATPunchthroughSymmetric = 6,
        NATpunchthroughFullCone = 7, NATpunchthroughAddressRestrictedCone = 8
    }
}
