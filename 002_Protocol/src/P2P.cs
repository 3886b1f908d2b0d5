/*
 * Unity component that finds or hosts a peer-to-peer session through the master server and relays
 * game packets as RPCs. Each frame, Update repeats the NAT test until it settles. Until a session
 * is joined or launched, Update also requests and polls the host list, connecting to the first
 * acceptable host. The Join flag stops that search once LaunchServer runs or a connection is
 * attempted. Outgoing packets become comma-separated decimal text, which PacketSend turns back
 * into bytes for RushNetworkManager.
 */
using System;
using UnityEngine;

public class P2P : MonoBehaviour
{
    // Fields
    private bool doneTesting;
    private string gameName = "KartRider";
    private string gamTypeName = "Kart";
    /// <summary>
    /// Static flag set true when this peer connects to a server or when a player connects to this
    /// host.
    /// </summary>
    public static bool conneteds = false;
    private bool filterNATHosts;
    private HostData[] hostData;
    private static P2P inst_ = null;
    private string comment = "Test";
    /// <summary>
    /// Once true, Update no longer requests or polls the host list.
    /// </summary>
    private bool Join = false;
    private double lastHostListRequest = -1000.0;
    private ConnectionTesterStatus natCapable = ConnectionTesterStatus.Undetermined;
	
	private UnityEngine.Object[] objArray;
	
    /// <summary>
    /// Static view that PacketToAll sends its RPCs through; it must be assigned before any packet
    /// is sent.
    /// </summary>
    public static NetworkView nView;
    private bool probingPublicIP;
    private int serverPort = 31313;
    private double timer;
    private string testMessage = "Undetermined NAT capabilities";
    private int PlayerCount = 4;
    private bool useNat;

    // Methods
    private void Awake()
    {
    }

    public void Disconnect()
    {
        Network.Disconnect();
        MasterServer.UnregisterHost();
    }

    public void HostList()
    {
        // Hosts are copied only when the poll is non-empty, so an empty poll keeps the previous
        // list.
        if (MasterServer.PollHostList().Length != 0)
        {
            this.hostData = MasterServer.PollHostList();
            MasterServer.ClearHostList();
        }
        if (this.hostData != null)
        {
            for (int i = 0; i < this.hostData.Length; i++)
            {
                // With filterNATHosts false, as by default, every host passes; Join becomes true
                // at the first passing host, so only that host is connected to.
                if (!this.filterNATHosts || !this.hostData[i].useNat)
                {
                    if (!this.Join)
                    {
                        Network.Connect(this.hostData[i]);
                    }
                    this.Join = true;
                }
            }
        }
    }

    public void LaunchServer()
    {
        if (Network.peerType == NetworkPeerType.Disconnected)
        {
            // Setting Join first stops Update from searching for other hosts while this peer is
            // hosting.
            this.Join = true;
            // NAT punchthrough is requested only when the machine has no public address.
            bool useNat = !Network.HavePublicAddress();
            Network.InitializeServer(this.PlayerCount, this.serverPort, useNat);
            MasterServer.RegisterHost(this.gamTypeName, this.gameName, this.comment);
        }
    }

    private void OnConnectedToServer()
    {
        conneteds = true;
    }

    private void OnFailedToConnect(NetworkConnectionError error)
    {
    }

    private void OnFailedToConnectToMasterServer(NetworkConnectionError info)
    {
    }

    private void OnPlayerConnected()
    {
        conneteds = true;
    }

    /// <summary>
    /// Remote end of PacketToAll: values is the decimal text and userID is the sender's
    /// DefaultUserName.
    /// </summary>
    [RPC]
    private void PacketSend(string values, string userID)
    {
        RushNetworkManager.Inst.ProcessPacket(this.ToBytes(values), userID);
    }

    public void PacketToAll(byte[] packet)
    {
        string str = this.ToHex(packet);
        // The break means the body runs at most once: a non-empty packet goes out as one RPC and
        // an empty one sends nothing.
        foreach (byte num in packet)
        {
            object[] args = new object[] { str, KartOptions.Instance.DefaultUserName };
            // OthersBuffered delivers to every other peer and buffers the call so peers connecting
            // later also receive it.
            P2P.nView.networkView.RPC("PacketSend", RPCMode.OthersBuffered, args);
            break;
        }
    }

    public void RefreashHosts()
    {
        if (Network.peerType == NetworkPeerType.Disconnected)
        {
            // Requested on every call while disconnected, and Update calls this each frame until
            // Join is set.
            MasterServer.RequestHostList(this.gamTypeName);
            this.lastHostListRequest = Time.realtimeSinceStartup;
        }
    }

    private void Start()
    {
        // Starts the test early; TestConnection keeps polling the result until doneTesting is set.
        this.natCapable = Network.TestConnection();
    }

    private void TestConnection()
    {
        this.natCapable = Network.TestConnection();
        // Undetermined, PublicIPNoServerStarted and unlisted statuses leave doneTesting unchanged,
        // so Update repeats the test on later frames.
        switch (this.natCapable)
        {
            case ConnectionTesterStatus.Error:
                this.testMessage = "Problem determining NAT capabilities";
                this.doneTesting = true;
                break;

            case ConnectionTesterStatus.Undetermined:
                this.testMessage = "Undetermined NAT capabilities";
                this.doneTesting = false;
                break;

            case ConnectionTesterStatus.PublicIPIsConnectable:
                this.testMessage = "Directly connectable public IP address.";
                this.useNat = false;
                this.doneTesting = true;
                break;

            case ConnectionTesterStatus.PublicIPPortBlocked:
                this.testMessage = "Non-connectble public IP address (port " + this.serverPort + " blocked), running a server is impossible.";
                this.useNat = false;
                // On first sight, start a NAT test and set a 10-second deadline; if this status is
                // still reported after the deadline, fall back to NAT and stop testing.
                if (!this.probingPublicIP)
                {
                    this.natCapable = Network.TestConnectionNAT();
                    this.probingPublicIP = true;
                    this.timer = Time.time + 10f;
                }
                else if (Time.time > this.timer)
                {
                    this.probingPublicIP = false;
                    this.useNat = true;
                    this.doneTesting = true;
                }
                break;

            case ConnectionTesterStatus.PublicIPNoServerStarted:
                this.testMessage = "Public IP address but server not initialized, it must be started to check server accessibility. Restart connection test when ready.";
                break;

            case ConnectionTesterStatus.LimitedNATPunchthroughPortRestricted:
                this.testMessage = "Limited NAT punchthrough capabilities. Cannot connect to all types of NAT servers.";
                this.useNat = true;
                this.doneTesting = true;
                break;

            case ConnectionTesterStatus.LimitedNATPunchthroughSymmetric:
                this.testMessage = "Limited NAT punchthrough capabilities. Cannot connect to all types of NAT servers. Running a server is ill adviced as not everyone can connect.";
                this.useNat = true;
                this.doneTesting = true;
                break;

            case ConnectionTesterStatus.NATpunchthroughAddressRestrictedCone:
            case ConnectionTesterStatus.NATpunchthroughFullCone:
                this.testMessage = "NAT punchthrough capable. Can connect to all servers and receive connections from all clients. Enabling NAT punchthrough functionality.";
                this.useNat = true;
                this.doneTesting = true;
                break;

            default:
                this.testMessage = "Error in test routine, got " + this.natCapable;
                break;
        }
    }

    public byte[] ToBytes(string arg)
    {
        // Sized by character count, which always covers the entry count because each entry takes
        // at least one character; it is trimmed to the parsed entries afterwards.
        byte[] buffer = new byte[arg.Length];
        int num = 0;
        char[] separator = new char[] { ',' };
        foreach (string str in arg.Split(separator))
        {
            // Empty segments, such as the one after ToHex's trailing comma, are skipped, so
            // "1,20," gives {1, 20}; a segment that is not a number from 0 to 255 makes byte.Parse
            // throw.
            if (str.Length == 0)
            {
                continue;
            }
            buffer[num] = byte.Parse(str);
            num++;
        }
        Array.Resize(ref buffer, num);
        return buffer;
    }

    public string ToHex(byte[] bin_data)
    {
        // Starting from null means an empty array returns null rather than an empty string.
        string str = null;
        foreach (byte num in bin_data)
        {
            // Each byte is written in decimal followed by a comma, e.g. {1, 20} becomes "1,20,".
            str = str + string.Format("{0:G}", num) + ',';
        }
        return str;
    }

    private void Update()
    {
        if (!this.doneTesting)
        {
            this.TestConnection();
        }
        if (!this.Join)
        {
            this.RefreashHosts();
            this.HostList();
        }
    }

    // Properties
    public static P2P Inst
    {
        get
        {
            // Finds an existing P2P in the scene, or creates a GameObject carrying one, and caches
            // it for later calls.
            if (P2P.inst_ == null)
            {
                P2P.inst_ = (P2P)UnityEngine.Object.FindObjectOfType(typeof(P2P));
                if (P2P.inst_ == null)
                {
                    P2P.inst_ = new GameObject("P2P").AddComponent<P2P>();
                }
            }
            return P2P.inst_;
        }
    }
}
