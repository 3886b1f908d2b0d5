using System.Net;
using System.Net.Sockets;

namespace SelriRex
{
    public static class NetUtil
    {
        /// <summary>
        /// Domain name or dotted address to an IPv4 address (the sessions open IPv4 sockets).
        /// </summary>
        public static IPAddress Don2Ip(string address)
        {
            IPAddress ip;
            if (IPAddress.TryParse(address, out ip)) return ip;
            foreach (IPAddress a in Dns.GetHostAddresses(address))
            {
                if (a.AddressFamily == AddressFamily.InterNetwork) return a;
            }
            throw new SocketException((int)SocketError.HostNotFound);
        }
    }
}
