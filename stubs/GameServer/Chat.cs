// Stand-in for the game server's chat: the chat login and each message answered, and the message relayed back to its sender.
using System;
using System.IO;
using System.Text;
using SelriRex;

namespace GameServer
{
    /// Chat messages are raw (not Invar payloads): a result code, and the message pushed back as
    /// the one received (world when it names no receiver, else private), from the player.
    class Chat
    {
        /// The relayed message, sent after the reply.
        public Reply Push;

        public bool Answer(int id, byte[] entity, Reply reply, Record record)
        {
            if (id != 2304 && id != 2306) return false;
            reply.Body = w => w.Write(0);
            if (id == 2306)
            {
                var r = new DataStreamReader(new MemoryStream(entity), true);
                int receiver = r.ReadInt32();
                string text = Encoding.UTF8.GetString(r.ReadBytes(r.ReadInt32()));
                Func<string, int> p = k => (int)record.Value(k, typeof(int), "GetInfoRep");
                Push = Message(receiver == 0 ? 1 : 2, p("face"), p("userIdx"), record.Player["name"].ToString(), p("rushPoint"), text);
            }
            return true;
        }

        /// A chat message as the server sends it: world (1) or private (2), from the player named.
        public static Reply Message(int kind, int face, int userIdx, string name, int point, string text)
        {
            byte[] n = Encoding.UTF8.GetBytes(name), t = Encoding.UTF8.GetBytes(text);
            return new Reply(2308)
            {
                Body = w =>
                {
                    w.Write(1); w.Write(kind); w.Write(face); w.Write(userIdx);
                    w.Write(n.Length); w.Write(n); w.Write(point);
                    w.Write(t.Length); w.Write(t); w.Write(DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                }
            };
        }
    }
}
