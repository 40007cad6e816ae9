/*
 * Describes one network client: its IP address as an object and as text, its MAC text, whether it
 * talks over TCP, and connection numbers that start at -1.
 */
using System.Net;

namespace MultiChAnemo1
{
    public class Struct_ClientInfo
    {
        /// <summary>
        /// IPアドレスのオブジェクト
        /// </summary>
        public IPAddress IpAddr = null;

        public bool ConnectTCP = false;     //TCPで通信しているかどうか

        public int ConnectNo = -1;
        public int BulkCidNo = -1;

        public string ConnectNo_Str = "";

        public string MacAddr_Str = "";
        public string IP_Str = "";
    }
}
