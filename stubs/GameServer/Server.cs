// Stand-in for the game's servers: gateway, game server, relay gateway, relay, legacy notify socket and the HTTP version file, on 127.0.0.1.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using SelriRex;

namespace GameServer
{
    /// The ports and files of server.json; a port of 0 takes a free one (Start fills in which).
    public class Settings
    {
        public int Http { get; set; }
        public int Gateway { get; set; }
        public int Game { get; set; }
        public int RelayGateway { get; set; }
        public int Relay { get; set; }
        public int Notify { get; set; }
        public string WebRoot { get; set; } = ".";
        public string Seed { get; set; } = "seed.json";
        /// Requests paid with real money: answered unpaid.
        public List<string> Unpaid { get; set; } = new List<string>();

        public static string Folder
        {
            get
            {
                return typeof(Settings).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "Folder").Value;
            }
        }
        public static Settings Load(string file = null)
        {
            file = file ?? Path.Combine(Folder, "server.json");
            var s = JsonSerializer.Deserialize<Settings>(File.ReadAllText(file), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
            s.WebRoot = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), s.WebRoot));
            s.Seed = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), s.Seed));
            return s;
        }
    }

    public class Server
    {
        public readonly Settings Settings;
        public readonly Record Record;
        /// Message ids of the game requests received, in order.
        public readonly ConcurrentQueue<int> Received = new ConcurrentQueue<int>();
        /// Message ids of the relay requests received, in order.
        public readonly ConcurrentQueue<int> RelayReceived = new ConcurrentQueue<int>();
        /// The latest client of each port, for what the server sends unasked.
        readonly ConcurrentDictionary<int, NetworkStream> latest = new ConcurrentDictionary<int, NetworkStream>();
        readonly List<TcpListener> listeners = new List<TcpListener>();
        readonly List<TcpClient> clients = new List<TcpClient>();
        readonly Messages messages = new Messages();
        readonly Room room = new Room();
        readonly Chat chat = new Chat();
        volatile bool running;

        public Server(Settings settings = null)
        {
            Settings = settings ?? Settings.Load();
            Record = new Record(Settings.Seed);
        }

        public void Start()
        {
            running = true;
            Settings.Game = Listen(Settings.Game, s => Frames(s, Game));
            Settings.Relay = Listen(Settings.Relay, s => Frames(s, Relay));
            Settings.Gateway = Listen(Settings.Gateway, s => Redirect(s, Settings.Game));
            Settings.RelayGateway = Listen(Settings.RelayGateway, s => Redirect(s, Settings.Relay));
            Settings.Notify = Listen(Settings.Notify, Notify);
            Settings.Http = Listen(Settings.Http, Http);
        }

        public void Stop()
        {
            running = false;
            lock (listeners) { foreach (var l in listeners) l.Stop(); foreach (var c in clients) c.Close(); }
        }

        int Listen(int port, Action<NetworkStream> serve)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            lock (listeners) listeners.Add(listener);
            int bound = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                while (running)
                {
                    TcpClient c;
                    try { c = listener.AcceptTcpClient(); } catch (SocketException) { return; } catch (ObjectDisposedException) { return; }
                    lock (listeners) clients.Add(c);
                    latest[bound] = c.GetStream();
                    new Thread(() => { try { using (c) serve(c.GetStream()); } catch (IOException) { } catch (ObjectDisposedException) { } }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return bound;
        }

        /// Sends bytes unasked (a heartbeat, a kick, a notify push) to the latest client of a port
        /// (Settings.Game, Relay or Notify); the second form frames what write writes, as Frame does.
        /// False when no client has come to that port.
        public bool Push(int port, byte[] bytes)
        {
            if (!latest.TryGetValue(port, out NetworkStream s)) return false;
            lock (s) s.Write(bytes, 0, bytes.Length);
            return true;
        }
        public bool Push(int port, Action<DataStreamWriter> write) { return Push(port, Frame(write)); }

        // What the game server says unasked (the Player's lines broadcast, chat and invite): a news line on the
        // marquee, a world chat line from another player, another player's invitation to their room on this relay.
        public bool Broadcast(string text)
        {
            var news = new BroadCastPacket();
            news.broadCastList.Add(new BroadCastPacket.BroadCast { uId = 7, broadCastType = 1, eventName = text });
            return Push(Settings.Game, new Reply(0x1001) { Body = news.WriteTo }.WriteTo);
        }
        public bool ChatFrom(string name, string text) { return Push(Settings.Game, Chat.Message(1, 1, 10007, name, 900, text).WriteTo); }
        public bool InviteFrom(string name)
        {
            return Push(Settings.Game, new Reply(288) { Body = w => { w.WriteString16(name); w.Write(4242L); w.Write(10002); w.Write(4242L); w.WriteString16("127.0.0.1"); w.Write(Settings.Relay); } }.WriteTo);
        }

        // ---- SelriRex framing: an int32 length (not counting itself), then the message ----
        static byte[] ReadExact(Stream s, int n)
        {
            var b = new byte[n];
            for (int got = 0, r; got < n; got += r) if ((r = s.Read(b, got, n - got)) <= 0) return null;
            return b;
        }
        static void Frames(NetworkStream s, Func<byte[], byte[]> handle)
        {
            byte[] len;
            while ((len = ReadExact(s, 4)) != null)
            {
                byte[] body = ReadExact(s, new DataStreamReader(new MemoryStream(len), true).ReadInt32());
                if (body == null) return;
                byte[] reply = handle(body);
                if (reply != null) lock (s) s.Write(reply, 0, reply.Length);
            }
        }
        internal static byte[] Frame(Action<DataStreamWriter> write)
        {
            var m = new MemoryStream();
            var w = new DataStreamWriter(m, true);
            w.Write(0);
            write(w);
            m.Position = 0;
            w.Write((int)m.Length - 4);
            return m.ToArray();
        }

        // Gateway and relay gateway: one redirect at once, then the client closes.
        static void Redirect(NetworkStream s, int port)
        {
            byte[] f = Frame(w => { w.Write((byte)255); w.Write(port); w.Write("127.0.0.1", false); });
            s.Write(f, 0, f.Length);
            s.ReadByte();
        }

        // Game server: the system login, then each request answered with its paired reply.
        byte[] Game(byte[] body)
        {
            var reader = new DataStreamReader(new MemoryStream(body), true);
            var request = new Reply();
            request.ReadFrom(reader);
            Received.Enqueue(request.MessageId);
            // the client's heartbeat answers the server's own (Push): nothing follows it
            if (request.MessageId == ProtocolList.HEART_REQ) return null;
            var reply = new Reply(request.MessageId + 1)
            {
                SrcServerInstance = request.DestServerInstance, DestServerInstance = request.SrcServerInstance, Reserved1 = request.Reserved1
            };
            if (request.DestServerInstance != ProtocolConstants.INST_SYS)
                lock (Record) if (!room.Answer(request.MessageId, body.Skip(41).ToArray(), reply, Record) && !chat.Answer(request.MessageId, body.Skip(41).ToArray(), reply, Record)) messages.Answer(request.MessageId, body.Skip(41).ToArray(), reply, Record, Settings.Unpaid);
            Reply push = room.Push ?? chat.Push;
            room.Push = chat.Push = null;
            if (push == null) return Frame(reply.WriteTo);
            push.SrcServerInstance = reply.SrcServerInstance; push.DestServerInstance = reply.DestServerInstance; push.Reserved1 = reply.Reserved1;
            return Frame(reply.WriteTo).Concat(Frame(push.WriteTo)).ToArray();
        }

        // Relay for one-player rooms: regist and link are answered, in-race events sent back; a heart answers the server's own (Push).
        byte[] Relay(byte[] body)
        {
            var reader = new DataStreamReader(new MemoryStream(body), true);
            reader.ReadByte();
            int id = reader.ReadInt32();
            RelayReceived.Enqueue(id);
            Action<DataStreamWriter> entity;
            if (id == AbstrRelayProtocol.RELAY_REGIST_REQ) { ulong uid = reader.ReadUInt64(); entity = w => { w.Write(8); w.Write(uid); }; }
            else if (id == AbstrRelayProtocol.RELAY_LINK_REQ) { ulong dest = reader.ReadUInt64(); entity = w => w.Write(dest); }
            // An in-race event (payload 1) comes back as the others get it; a kart's own state (payload 2) goes to the others only.
            else if (id == AbstrRelayProtocol.RELAY_DISPATCH_REQ && reader.ReadInt32() == 1) entity = w => w.Write(body.Skip(5).ToArray());
            else return null;
            return Frame(new RelayReply(id + 1, entity).WriteTo);
        }

        // The legacy notify socket: the connection is held open; what it pushes goes through Push.
        void Notify(NetworkStream s)
        {
            var buffer = new byte[4096];
            while (running && s.Read(buffer, 0, buffer.Length) > 0) { }
        }

        // HTTP: GET of a file under the web root (the version file); anything else 404.
        void Http(NetworkStream s)
        {
            var reader = new StreamReader(s, Encoding.ASCII);
            string line = reader.ReadLine() ?? "";
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            string[] parts = line.Split(' ');
            string path = parts.Length > 1 ? Uri.UnescapeDataString(parts[1].Split('?')[0].TrimStart('/')) : "";
            string file = Path.GetFullPath(Path.Combine(Settings.WebRoot, path));
            bool found = parts[0] == "GET" && file.StartsWith(Settings.WebRoot) && File.Exists(file);
            byte[] content = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
            byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") +
                "\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
            s.Write(head, 0, head.Length);
            s.Write(content, 0, content.Length);
        }
    }
}
