/*
 * Declares the packet-handling and serialization contracts, plus enums for send mode, server node,
 * server and session state, and time-sync progress. PacketHandler takes a packet either as raw
 * bytes or as a Packet. NetStage keeps only the Packet overload and the connection-failure call.
 */
using System;
using System.IO;
using Invar;
using SelriRex;

public interface PacketHandler
{
    bool ProcessPacket(byte[] packet, string senderID);
    bool ProcessPacket(Packet packet, string senderID);
    void ConnectionFailed(String serverID);
    void TerminationEvent();
}

public interface NetStage
{
    bool ProcessPacket(Packet packet, string senderID);
    void ConnectionFailed(String serverID);
}

public interface Serializable
{
    /// <summary>
    /// For a value to survive a round trip, ReadFrom has to consume fields in the same order
    /// WriteTo wrote them.
    /// </summary>
    void ReadFrom(BinaryReader reader);
    void WriteTo(BinaryWriter writer);
}

public enum SendDataMode
{
    RELIABLE,
    UNRELIABLE
}

public enum ServerNode
{
    GATEWAY,
    CONN,
    RELAY,
    GATEWAY_RELAY
}

public enum ServerState
{
    LOADING,
    READY
}

public enum SessionMode
{
    SERVER,
    CLIENT
}

public enum SessionState
{
    AVAILABLE,
    CONNECTING,
    CONNECTED
}

public enum TimeSyncState
{
    WAITING_FOR_SERVER,
    READY_TO_SYNC,
    SYNCING,
    SYNCED
}
