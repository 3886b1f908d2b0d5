/*
 * Tests that message round trips through the transport come out unchanged. Frames are built the
 * way the server writes them, with a four-byte length prefix before the message, and fed to
 * decoders. The decoded messages are captured by a Recorder. Reply fills a response header and a
 * result byte inside Frame. Conn registers a Recorder with a dispatcher under a module id and
 * returns a decoder bound to that dispatcher. Other tests cover the encoder, the gateway and relay
 * decoders, and the binary and legacy packet forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Protocol;
using SelriRex;
using UnityEngine;
using Xunit;

/// <summary>
/// The SelriRex transport as ServerNodeConn joins it: its encoder, decoder and dispatcher, with a
/// recording handler in the module a reply belongs to; frames the server would send are written
/// with the project's message classes.
/// </summary>
public class TransportTests
{
    /// <summary>
    /// Appends every message it receives, whether as handler or as dispatcher, to Got in arrival
    /// order, so tests can check results by index.
    /// </summary>
    class Recorder : IProtocolHandler, IProtocolDispatcher
    {
        public List<AbstrProtocol> Got = new List<AbstrProtocol>();
        public void handle(AbstrGameResponse message) { Got.Add(message); }
        public void Dispatch(AbstrProtocol message) { Got.Add(message); }
    }

    /// <summary>A frame as the server writes it: length (not counting itself), then the message.</summary>
    static byte[] Frame(Action<DataStreamWriter> write)
    {
        MemoryStream buf = new MemoryStream();
        using (DataStreamWriter w = new DataStreamWriter(buf, true))
        {
            // The body is written first, from offset 4, because its size is known only afterwards;
            // for a 20-byte body Position ends at 24, so len is 20 and is then written at offset
            // 0.
            buf.Seek(4, SeekOrigin.Begin);
            write(w);
            int len = (int)buf.Position - 4;
            buf.Seek(0, SeekOrigin.Begin);
            w.Write(len);
        }
        // MemoryStream.ToArray copies the whole buffer whatever the current position, so rewinding
        // to write the prefix does not cut the frame short.
        return buf.ToArray();
    }

    /// <summary>A game reply: the response's header, the result, then the body or the error text.</summary>
    static byte[] Reply(AbstrGameResponse header, byte result, Action<DataStreamWriter> body)
    {
        header.SrcServerInstance = 1;
        return Frame(w => { header.WriteTo(w); w.Write(result); body(w); });
    }

    static byte[] LoginReply(string sessionKey)
    {
        // The login body is a LoginReq with a nested LoginRep carrying code 0, the session key and
        // user index 42, which the tests read back from Packet.
        LoginReq login = new LoginReq().SetId("p1").SetRep(new LoginRep().SetCode(0).SetSessionKey(sessionKey).SetUserIdx(42));
        return Reply(new LoginResponse(), 0, w => login.Write(w));
    }

    /// <summary>
    /// The decoder goes out through the parameter and the recorder is returned, so a test can feed
    /// bytes in and inspect what the module received.
    /// </summary>
    static Recorder Conn(int modId, out ISessionDecoder decoder)
    {
        Recorder rec = new Recorder();
        ServerNodeConn.Dispatcher dispatcher = new ServerNodeConn.Dispatcher();
        dispatcher.Regist(modId, rec);
        decoder = new ServerNodeConn.Decoder(dispatcher);
        return rec;
    }

    [Fact]
    public void GameRequestEncodedAndDecodedBackIsTheSame()
    {
        GetInfoRequest request = new GetInfoRequest();
        request.Packet = new GetInfoReq().SetUserIdx(7).SetSessionKey("key").SetDeviceToken("tok");
        byte[] frame = new ServerNodeConn.Encoder().Encode(request);

        DataStreamReader reader = new DataStreamReader(new MemoryStream(frame), true);
        // The first int equals the frame length minus 4, showing that the encoder's prefix leaves
        // out its own four bytes.
        Assert.Equal(frame.Length - 4, reader.ReadInt32());
        GetInfoRequest head = new GetInfoRequest();
        head.ReadFrom(reader);
        GetInfoReq body = new GetInfoReq();
        body.Read(reader);
        Assert.Equal(ProtocolList.GETINFO_REQ, head.MessageId);
        Assert.Equal(7, body.GetUserIdx());
        Assert.Equal("key", body.GetSessionKey());
        Assert.Equal("tok", body.GetDeviceToken());
        // Rep was never set on the request, so it reads back as null.
        Assert.Null(body.GetRep());
    }

    [Fact]
    public void ReplyWithResultZeroCarriesItsBodyAndAnErrorReplyItsText()
    {
        ISessionDecoder decoder;
        Recorder rec = Conn(0x0000, out decoder);
        byte[] ok = LoginReply("s-1");
        // A non-zero result means the body holds the error text, written with WriteString16,
        // instead of a login message.
        byte[] error = Reply(new LoginResponse(), 3, w => w.WriteString16("server busy"));
        decoder.Decode(ok, ok.Length);
        decoder.Decode(error, error.Length);

        LoginResponse first = (LoginResponse)rec.Got[0];
        Assert.Equal(0, first.Result);
        Assert.Equal("p1", first.Packet.GetId());
        Assert.Equal("s-1", first.Packet.GetRep().GetSessionKey());
        Assert.Equal(42, first.Packet.GetRep().GetUserIdx());
        LoginResponse second = (LoginResponse)rec.Got[1];
        Assert.Equal(3, second.Result);
        Assert.Equal("server busy", second.ErrorMsg);
        // The error reply carries only its text, so no packet is built.
        Assert.Null(second.Packet);
    }

    [Fact]
    public void FrameSplitOverTwoReadsDecodesOnceAndTwoFramesInOneReadBoth()
    {
        ISessionDecoder decoder;
        Recorder rec = Conn(0x0000, out decoder);
        byte[] frame = LoginReply("a");
        // Only the first 10 bytes arrive, less than the whole frame, so the decoder must hold them
        // and dispatch nothing yet.
        decoder.Decode(frame, 10);
        Assert.Empty(rec.Got);
        byte[] rest = new byte[frame.Length];
        Array.Copy(frame, 10, rest, 0, frame.Length - 10);
        // The remaining bytes complete the buffered frame, which yields exactly one message.
        decoder.Decode(rest, frame.Length - 10);
        Assert.Single(rec.Got);

        // The buffer has 3 spare zero bytes past the two frames, but the count passed in is
        // frame.Length * 2, so those bytes must be ignored.
        byte[] two = new byte[frame.Length * 2 + 3];
        frame.CopyTo(two, 0);
        LoginReply("b").CopyTo(two, frame.Length);
        decoder.Decode(two, frame.Length * 2);
        // One message from the split frame plus two from the joined read makes three.
        Assert.Equal(3, rec.Got.Count);
        Assert.Equal("b", ((LoginResponse)rec.Got[2]).Packet.GetRep().GetSessionKey());
    }

    [Fact]
    public void GatewayRedirectAndRelayPayloadAreDecoded()
    {
        Recorder rec = new Recorder();
        // A frame that starts with byte 255, followed by the port and the address, decodes as a
        // RedirectProtocol rather than a game reply.
        byte[] redirect = Frame(w => { w.Write((byte)255); w.Write(7001); w.Write("127.0.0.1", false); });
        new ServerNodeGateway.Decoder(rec).Decode(redirect, redirect.Length);
        RedirectProtocol to = (RedirectProtocol)rec.Got[0];
        Assert.Equal(7001, to.Port);
        Assert.Equal("127.0.0.1", to.Address);

        RushGameKartPacket kart = new RushGameKartPacket();
        kart.slot_ = 2;
        kart.position_ = new Vector3(1f, 2f, 3f);
        kart.lap = 3;
        // The relay frame holds a response header, result 0, the RELAY_PAYLOAD_SYN marker and then
        // the kart packet, which the decoder rebuilds as the payload.
        byte[] relay = Frame(w => { new RelayDispatchResponse().WriteTo(w); w.Write((byte)0); w.Write(ServerNodeRelay.RELAY_PAYLOAD_SYN); kart.WriteTo(w); });
        new ServerNodeRelay.Decoder(rec).Decode(relay, relay.Length);
        // The same recorder already holds the redirect at index 0.
        RelayDispatchResponse got = (RelayDispatchResponse)rec.Got[1];
        Assert.Equal(RelayMessageId.DISPATCH_RESP, got.MessageId);
        RushGameKartPacket back = (RushGameKartPacket)got.Payload;
        Assert.Equal(2, back.slot_);
        Assert.Equal(3f, back.position_.z);
        Assert.Equal(3, back.lap);
    }

    [Fact]
    public void ReplyGoesToTheHandlerOfItsModule()
    {
        Recorder user = new Recorder();
        Recorder other = new Recorder();
        ServerNodeConn.Dispatcher dispatcher = new ServerNodeConn.Dispatcher();
        // Two modules are registered so the test can show that a GetInfo reply reaches only the
        // handler under 0x0400.
        dispatcher.Regist(0x0400, user);
        dispatcher.Regist(0x0500, other);
        byte[] frame = Reply(new GetInfoResponse(), 0, w => new GetInfoReq().SetUserIdx(9).Write(w));
        new ServerNodeConn.Decoder(dispatcher).Decode(frame, frame.Length);
        Assert.Empty(other.Got);
        Assert.Equal(ProtocolList.GETINFO_RESP, ((GetInfoResponse)user.Got[0]).MessageId);
    }

    [Fact]
    public void ItemRequestInTheBinaryFormIsReadBackAndCopiedWhole()
    {
        ItemReq sent = new ItemReq().SetUserIdx(7).SetSessionKey("key").SetRep(new ItemRep().SetCode(0));
        MemoryStream buf = new MemoryStream();
        // This is the BinaryWriter form of the message, separate from the DataStreamWriter frames
        // above.
        sent.Write(new BinaryWriter(buf));
        MemoryStream bytes = new MemoryStream(buf.ToArray());
        ItemReq back = (ItemReq)new ItemReq().Read(new BinaryReader(bytes));
        // Position equal to Length shows that Read consumed exactly the bytes Write produced.
        Assert.Equal(bytes.Length, bytes.Position);
        Assert.Equal("key", back.GetSessionKey());
        Assert.Equal(0, back.GetRep().GetCode());
        // Copy returns a request that holds the same session key as the one it copied.
        Assert.Equal("key", new ItemReq().Copy(sent).GetSessionKey());
    }

    [Fact]
    public void LegacyPacketIsWrittenAndReadBack()
    {
        RushTeleportPacket packet = new RushTeleportPacket(3, new Vector3(1f, 2f, 3f), new Vector3(0f, 0f, 1f));
        byte[] bytes = RushPacketFactory.Inst.Serialize(packet);
        // Here the leading int counts the whole array including itself, unlike the prefix that
        // Frame writes.
        Assert.Equal(bytes.Length, BitConverter.ToInt32(bytes, 0));
        Assert.Equal(RushPacketFactory.Inst.GetPackType(packet), RushPacketFactory.Inst.GetPackType(bytes));
        RushTeleportPacket back = (RushTeleportPacket)RushPacketFactory.Inst.Deserialize(bytes, 0);
        // The packets are compared through their ToString text.
        Assert.Equal(packet.ToString(), back.ToString());
    }
}
