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
                byte[] text = r.ReadBytes(r.ReadInt32()), name = Encoding.UTF8.GetBytes(record.Player["name"].ToString());
                Func<string, int> p = k => (int)record.Value(k, typeof(int), "GetInfoRep");
                Push = new Reply(2308)
                {
                    Body = w =>
                    {
                        w.Write(1); w.Write(receiver == 0 ? 1 : 2); w.Write(p("face")); w.Write(p("userIdx"));
                        w.Write(name.Length); w.Write(name); w.Write(p("rushPoint"));
                        w.Write(text.Length); w.Write(text); w.Write(DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                    }
                };
            }
            return true;
        }
    }
}
