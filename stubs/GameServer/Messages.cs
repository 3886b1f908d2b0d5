// Stand-in for the game's servers: each request answered with its paired reply, through the client's own message classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json.Nodes;
using SelriRex;

namespace GameServer
{
    /// A game message of the server's own: the client's header, then a result byte and the body
    /// (or, on failure, an error text).
    public class Reply : AbstrGameProtocol
    {
        public byte Result;
        public string Error = "";
        public Action<DataStreamWriter> Body = w => { };
        public Reply() { }
        public Reply(int messageId) : base(messageId) { }
        protected override void ReadFromEntity(DataStreamReader reader) { }
        protected override void WriteToEntity(DataStreamWriter writer)
        {
            writer.Write(Result);
            if (Result == 0) Body(writer); else writer.WriteString16(Error);
        }
    }

    class RelayReply : AbstrRelayProtocol
    {
        readonly Action<DataStreamWriter> body;
        public RelayReply(int messageId, Action<DataStreamWriter> body) : base(messageId) { this.body = body; }
        protected override void ReadFromEntity(DataStreamReader reader) { }
        protected override void WriteToEntity(DataStreamWriter writer) { writer.Write((byte)0); body(writer); }
    }

    /// The client's request and response classes by message id; a request's reply is the next id.
    class Messages
    {
        const BindingFlags Own = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        readonly Dictionary<int, List<Type>> requests = new Dictionary<int, List<Type>>(), responses = new Dictionary<int, List<Type>>();

        public Messages()
        {
            Type[] types;
            try { types = typeof(AbstrProtocol).Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            foreach (Type t in types)
            {
                if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null || !typeof(AbstrGameProtocol).IsAssignableFrom(t)) continue;
                AbstrGameProtocol p;
                try { p = (AbstrGameProtocol)Activator.CreateInstance(t); } catch (Exception) { continue; }
                var map = p is AbstrGameRequest ? requests : p is AbstrGameResponse ? responses : null;
                if (map == null) continue;
                if (!map.ContainsKey(p.MessageId)) map[p.MessageId] = new List<Type>();
                map[p.MessageId].Add(t);
            }
        }

        /// The Invar payload (a Protocol.* class) that a message class carries as Packet, or null.
        static Type Payload(Type message)
        {
            Type t = message?.GetProperty("Packet")?.PropertyType;
            return t != null && t.Namespace == "Protocol" ? t : null;
        }
        static List<Type> Of(Dictionary<int, List<Type>> map, int id) { List<Type> l; return map.TryGetValue(id, out l) ? l : new List<Type>(); }

        /// Reads the request's body and writes its reply into reply: the request's payload echoed with
        /// its rep filled from the record, or the response's own fields from the record.
        public void Answer(int id, byte[] entity, Reply reply, Record record, List<string> unpaid)
        {
            Type resp = Of(responses, id + 1).OrderBy(t => Payload(t) == null).FirstOrDefault();
            Type p = Payload(resp);
            Type req = Of(requests, id).OrderBy(t => Payload(t) != p).FirstOrDefault();
            if (req != null && unpaid.Contains(req.Name)) { reply.Result = 1; reply.Error = "unpaid"; return; }
            if (p != null)
            {
                object packet = Activator.CreateInstance(p);
                // The request's body is its payload, or else (the login) its own fields in order.
                if (!ReadAll(packet, entity) && req != null)
                {
                    var body = new DataStreamReader(new MemoryStream(entity), true);
                    foreach (PropertyInfo f in req.GetProperties(Own).Where(f => f.CanWrite && f.Name != "Packet"))
                        p.GetMethod("Set" + f.Name)?.Invoke(packet, new[] { Read(body, f.PropertyType) });
                }
                MethodInfo setRep = p.GetMethod("SetRep");
                var when = setRep == null ? null : record.When(packet, setRep.GetParameters()[0].ParameterType.Name);
                // A request the seed refuses (a "when" row, else its reply's section, with a code) changes nothing.
                JsonNode code = when?["code"] ?? (setRep == null ? null : (record.Data[setRep.GetParameters()[0].ParameterType.Name] as JsonObject)?["code"]);
                if (code == null || code.ToString() == "0") { record.Apply(packet); record.Merge(record.Player, when?["player"] as JsonObject); }
                if (setRep != null)
                {
                    object rep = Activator.CreateInstance(setRep.GetParameters()[0].ParameterType);
                    // The rep's fields that the request names (e.g. the claimed row's index) echo the request, unless the seed says.
                    foreach (MethodInfo get in p.GetMethods().Where(m => m.Name.StartsWith("Get") && m.Name != "GetRep" && m.GetParameters().Length == 0 && m.DeclaringType == p))
                    {
                        MethodInfo set = rep.GetType().GetMethod("S" + get.Name.Substring(1));
                        object v = get.Invoke(packet, null);
                        if (set != null && v != null) try { set.Invoke(rep, new[] { Convert.ChangeType(v, set.GetParameters()[0].ParameterType) }); } catch (Exception) { }
                    }
                    record.Fill(rep, rep.GetType().Name);
                    if (when != null) record.Fill(rep, when);
                    setRep.Invoke(packet, new[] { rep });
                }
                reply.Body = w => WritePacket(w, packet);
            }
            else if (resp != null)
            {
                var values = resp.GetFields(Own | BindingFlags.Static).Where(f => !f.IsLiteral).Select(f => record.Value(f.Name, f.FieldType, resp.Name)).ToList();
                reply.Body = w => { foreach (object v in values) Write(w, v); };
            }
        }

        static bool Declares(object o)
        {
            return o == null || o.GetType().GetMethod("Write", new[] { typeof(DataStreamWriter) })?.DeclaringType == o.GetType();
        }
        /// A payload written the way it writes itself to a DataStreamWriter; a reply part the client
        /// only ever reads has no such Write, so then its BinaryWriter twin writes it, in the same order.
        static void WritePacket(DataStreamWriter w, object packet)
        {
            Type t = packet.GetType();
            if (Declares(packet) && Declares(t.GetMethod("GetRep")?.Invoke(packet, null)))
            {
                t.GetMethod("Write", new[] { typeof(DataStreamWriter) }).Invoke(packet, new object[] { w });
                return;
            }
            var m = new MemoryStream();
            t.GetMethod("Write", new[] { typeof(BinaryWriter) })?.Invoke(packet, new object[] { new NetworkOrderWriter(m) });
            w.Write(m.ToArray());
        }

        static bool ReadAll(object packet, byte[] entity)
        {
            var m = new MemoryStream(entity);
            try { packet.GetType().GetMethod("Read", new[] { typeof(DataStreamReader) }).Invoke(packet, new object[] { new DataStreamReader(m, true) }); }
            catch (TargetInvocationException) { return false; }
            return m.Position == m.Length;
        }

        static object Read(DataStreamReader r, Type t)
        {
            if (t == typeof(string)) return r.ReadString16();
            if (t == typeof(byte)) return r.ReadByte();
            if (t == typeof(bool)) return r.ReadBoolean();
            if (t == typeof(short)) return r.ReadInt16();
            if (t == typeof(long)) return r.ReadInt64();
            if (t == typeof(ulong)) return r.ReadUInt64();
            if (t == typeof(float)) return r.ReadSingle();
            return r.ReadInt32();
        }
        static void Write(DataStreamWriter w, object v)
        {
            switch (v)
            {
                case string s: w.WriteString16(s); break;
                case byte b: w.Write(b); break;
                case bool b: w.Write(b); break;
                case short s: w.Write(s); break;
                case int i: w.Write(i); break;
                case long l: w.Write(l); break;
                case float f: w.Write(f); break;
                case IDictionary d: w.Write(d.Count); foreach (DictionaryEntry e in d) { Write(w, e.Key); Write(w, e.Value); } break;
                case IList l: w.Write(l.Count); foreach (object e in l) Write(w, e); break;
                case object o: WritePacket(w, o); break;
            }
        }
    }

    /// A BinaryWriter in network byte order, the order of DataStreamWriter.
    class NetworkOrderWriter : BinaryWriter
    {
        public NetworkOrderWriter(Stream s) : base(s) { }
        void Put(byte[] b) { if (BitConverter.IsLittleEndian) Array.Reverse(b); base.Write(b); }
        public override void Write(short value) { Put(BitConverter.GetBytes(value)); }
        public override void Write(ushort value) { Put(BitConverter.GetBytes(value)); }
        public override void Write(int value) { Put(BitConverter.GetBytes(value)); }
        public override void Write(uint value) { Put(BitConverter.GetBytes(value)); }
        public override void Write(long value) { Put(BitConverter.GetBytes(value)); }
        public override void Write(ulong value) { Put(BitConverter.GetBytes(value)); }
        public override void Write(float value) { Put(BitConverter.GetBytes(value)); }
        public override void Write(double value) { Put(BitConverter.GetBytes(value)); }
    }
}
