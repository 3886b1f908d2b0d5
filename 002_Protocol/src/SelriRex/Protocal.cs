/*
 * Declares the session contracts. A session holds a service, a decoder and an encoder through
 * get/set pairs. The decoder takes incoming bytes and carries a dispatcher that accepts
 * AbstrProtocol messages, and the encoder turns a protocol into a byte array. The service is told
 * when a session opens, closes or throws.
 */
using System;
using System.Net.Sockets;

namespace SelriRex
{
    public interface IProtocolDispatcher
    {
        void Dispatch(AbstrProtocol message);
    }

    public interface IProtocolHandler
    {
        void handle(AbstrGameResponse message);
    }

    public interface ISession
    {
        void SetService(ISessionService service);
        ISessionService GetService();
        void SetDecoder(ISessionDecoder decoder);
        ISessionDecoder GetDecoder();
        void SetEncoder(ISessionEncoder encoder);
        ISessionEncoder GetEncoder();
        void Open();
        void Close();
        bool isClosed();
        bool IsAvailable();
        void Update();
        // packet encode 후 전송
        bool Send(AbstrProtocol protocol);
        string GetAddress();
        int GetPort();
    }

    public interface ISessionDecoder
    {
        /// <summary>
        /// Returns nothing, so any decoded result can leave only through the dispatcher or other
        /// state.
        /// </summary>
        void Decode(byte[] data, int len);
        IProtocolDispatcher GetDispatcher();
        void SetDispatcher(IProtocolDispatcher dispatcher);
    }

    public interface ISessionEncoder
    {
        byte[] Encode(AbstrProtocol message);
    }

    public interface ISessionService
    {
        void SessionOpened(ISession session);
        void SessionClosed(ISession session);
        void SessionException(ISession session, Exception e);
    }

    public enum SessionState
    {
        /// <summary>
        /// This enum shares its name with the global SessionState but not its members, and code
        /// inside SelriRex resolves to this one.
        /// </summary>
        CLOSED,
        CONNECTING,
        CONNECTED,
    }


    public interface LtSerializable
    {
        void ReadFrom(DataStreamReader reader);
        void WriteTo(DataStreamWriter writer);
    }
}
