/*
 * Serves the PC's TCP link: a listener on every local interface at CONST.TCP1_PORT_NO, one client
 * at a time, and a background worker that also drives MODBUS_Tcp1. Each pass restarts a missing
 * listener, accepts a pending client or checks the current one, then reads any available bytes.
 * RecvChk queues those bytes on Ocn1's LAN_HOST packet queue, Direct_RecvNetChk hands them
 * straight to Direct_Class in direct mode, and DataSend writes to the same static stream.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

#pragma warning disable IDE1006       //これがないと下記の warning CS8618, warning CS0169の警告 が5つも出てしまう。 ({ get; set; }も上記warningが出ないように追加した。)

namespace MultiChAnemo1
{
    public class Tcp_Class
    {
        public BaseForm Form1Obj;

        public static String RecvBuff = null;
        public static List<byte> RecvByteBuff = new List<byte>();
        public static object RecvByteBuffLock = new object();

        public bool DoFlag;
        public Thread Thread1;
        public int Thread1_ID;
        public ThreadInfoEnum ThreadInfo;

        /// <summary>
        /// Windows IP Helper call that resolves an IPv4 address to a hardware address; 0 means
        /// success, with pMacAddr filled and PhyAddrLen set to the number of bytes written.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "SendARP")]
        public static extern int SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref uint PhyAddrLen);

        public TcpListener TcpServer;

        public TcpClient Client = null;

        /// <summary>
        /// Shared by every instance; null means no client, which ClientDuringChk uses to choose
        /// between accepting a client and checking the current one.
        /// </summary>
        public static NetworkStream ClientStream = null;
        public IPAddress ClientIPaddress;
        public int ClientPortNo = -1;
        

        public static bool TcpErrOccurrFlag = false;
        /// <summary>
        /// Runs while the socket polls readable with nothing available, which is how a closed peer
        /// shows up; it is stopped and reset otherwise.
        /// </summary>
        private Stopwatch DisConnectClientTimer = new Stopwatch();

        /// <summary>
        /// Reads up to CONST.TCP_RECV_BYTE_MAX bytes and enqueues them as one chunk on the LAN_HOST
        /// queue. It returns false only when there is no listener or no client; true does not mean
        /// that data arrived.
        /// </summary>
        public bool RecvChk()
        {
            //外部制御中は処理をやめる
            if (BaseForm.Ocn1.OcnPC_MethodKind == OcnPC_MethodKindEnum.NETWORK)
            {
                if (BaseForm.BaseUnit1.DisableOcnBaseUnitFlag || BaseForm.BaseUnit1.BaseUnitInfoSendFlag) // 外部制御中（整定から除外）。0x20後の直結中はDirect1が受信する
                {
                    // In network mode with BaseUnitInfoSendFlag set, the stream is left unread for
                    // Direct_RecvNetChk; DisableOcnBaseUnitFlag alone does not skip the read.
                    if (BaseForm.BaseUnit1.BaseUnitInfoSendFlag)
                    {
                        return true;
                    }
                }
            }

            if (TcpServer == null)
            {
                return false;
            }

            if (Client == null)
            {
                return false;
            }

            if (ClientStream.CanRead && ClientStream.DataAvailable)
            {
                Byte[] Recvbuf = new Byte[CONST.TCP_RECV_BYTE_MAX];
                int RecvSize = 0;

                try
                {
                    RecvSize = ClientStream.Read(Recvbuf, 0, Recvbuf.Length); //取りだせるバイナリを読み出し
                }
                catch (Exception ) {} 

                // A failed read leaves RecvSize at 0, so nothing is queued.
                if (RecvSize > 0)
                {
                    Byte[] ClaimBuf = new Byte[RecvSize];
                    Array.Copy(Recvbuf, ClaimBuf, RecvSize); //recvbuf　→　showbufとするとreadの時間だけ受
                                                             //信できなくなるため、直ぐにコピーする
                    List<byte> ByteBuff = new List<byte>(ClaimBuf);
                    lock (BaseForm.Ocn1.RecvPacketQueLock[(int)OcnPortNoEnum.LAN_HOST])
                    {
                        BaseForm.Ocn1.RecvPacketQue[(int)OcnPortNoEnum.LAN_HOST].Enqueue(ByteBuff);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Active only while either direct-mode flag is set, and returns one raw chunk with no
        /// framing. If Read throws, RecvSize stays 0 and true is still returned with an empty
        /// PassingBuf, which Direct_RecvPc then drops as too short.
        /// </summary>
        public bool Direct_RecvNetChk(ref byte[] PassingBuf)
        {
            if (!BaseForm.BaseUnit1.DisableOcnBaseUnitFlag &&
                !BaseForm.BaseUnit1.BaseUnitInfoSendFlag)
            {
                return false;
            }

            if (ClientStream == null)
            {
                return false;
            }

            if (ClientStream.CanRead && ClientStream.DataAvailable)
            {
                Byte[] Recvbuf = new Byte[CONST.TCP_RECV_BYTE_MAX];
                int RecvSize = 0;

                try
                {
                    RecvSize = ClientStream.Read(Recvbuf, 0, Recvbuf.Length); //取りだせるバイナリを読み出し
                }
                catch (Exception) { }

                PassingBuf = new Byte[RecvSize];
                Array.Copy(Recvbuf, PassingBuf, RecvSize);

                return true;
            }

            return false;
        }

        /// <summary>コンストラクタ </summary>
        public Tcp_Class(BaseForm Form1_OrgObj)
        {
            Form1Obj = Form1_OrgObj;
        }
        ~Tcp_Class() { }         //<--ビルド警告回避用に追記。　

        /// <summary>TCP通信初期化 </summary>
        public bool Init()
        {
            // Replaces the shared static buffers and their lock object and clears the error flag
            // before the worker starts.
            RecvByteBuff = new List<byte>();
            RecvBuff = "";
            RecvByteBuffLock = new object();

            TcpErrOccurrFlag = false;

            //受信処理スレッド開始
            Thread1Start();

            return true;
        }

        /// <summary>
        /// Marks the LAN_HOST and LAN_MODBUS ports active in Ocn1 while it runs. It exits when the
        /// load stage drops below 1 or DoFlag is cleared, and idles in 20 ms steps before stage 2.
        /// While OperationInfo returns true it only sleeps a second per pass; otherwise it services
        /// both servers every 20 ms or so. On exit it clears the flags and closes both servers.
        /// </summary>
        public void DoWork1()
        {
            ThreadInfo = ThreadInfoEnum.RUNNING;

            BaseForm.Ocn1.DoFlags[(int)OcnPortNoEnum.LAN_HOST] = true;  // Recv
            BaseForm.Ocn1.DoFlags[(int)OcnPortNoEnum.LAN_MODBUS] = true;  // Send

            Thread1_ID = Thread.CurrentThread.ManagedThreadId;
            while (true)
            {
                // for Suspend()
                if (BaseForm.AutoEventSuspendFlag[(int)ThreadEnum.Tcp01] == true)
                {
                    BaseForm.AutoEvent[(int)ThreadEnum.Tcp01].WaitOne();
                }

                if ((BaseForm.FormLoadCompleted < 1) || !DoFlag)
                {
                    break;
                }
                if (BaseForm.FormLoadCompleted < 2)
                {
                    Thread.Sleep(20);
                    continue;
                }
                if (BaseForm.FormLoadCompleted >= 2)
                {
                    if (!Form1Obj.OperationInfo())
                    {
                        Thread.Sleep(20);
                        if (TcpServer == null)
                        {
                            StartUpTcpServer();
                        }
                        if (BaseForm.MODBUS_Tcp1.TcpServer == null)
                        {
                            BaseForm.MODBUS_Tcp1.StartUpTcpServer();
                        }
                        if (ClientDuringChk())
                        {
                            RecvChk();
                        }
                        if (BaseForm.MODBUS_Tcp1.ClientDuringChk())
                        {
                            BaseForm.MODBUS_Tcp1.RecvChk();
                        }
                    }
                    else
                    {
                        Thread.Sleep(1000);
                        continue;
                    }
                }
            }
            //スレッド終了処理-->

            BaseForm.Ocn1.DoFlags[(int)OcnPortNoEnum.LAN_HOST] = false;  // Recv
            BaseForm.Ocn1.DoFlags[(int)OcnPortNoEnum.LAN_MODBUS] = false;  // Send

            CloseTcpServer();

            BaseForm.MODBUS_Tcp1.CloseTcpServer();

            DoFlag = false;
            ThreadInfo = ThreadInfoEnum.STOPPED;
        }

        public void Thread1Start()
        {
            // Thread開始 ->
            ThreadInfo = ThreadInfoEnum.UNSTARTED;
            // Set before Start so the loop's first check does not end the thread at once.
            DoFlag = true;
            Thread1 = new Thread(DoWork1);
            Thread1.IsBackground = true;
            Thread1.Priority = ThreadPriority.BelowNormal;
            Thread1.Name = "Tcp01";
            Thread1.Start();
        }

        /// <summary>
        /// Setting the auto event wakes a suspended loop so it sees DoFlag false; the wait then
        /// pumps Windows messages until ThreadInfo is STOPPED or UNSTARTED. Setting UNSTARTED
        /// afterwards lets Thread1Start run again.
        /// </summary>
        public void Thread1WaitExit()
        {
            if (Thread1 != null)
            {
                DoFlag = false;
                BaseForm.AutoEvent[(int)ThreadEnum.Tcp01].Set();

                while ((ThreadInfo != ThreadInfoEnum.STOPPED) &&
                       (ThreadInfo != ThreadInfoEnum.UNSTARTED))
                {
                    Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                }
                Thread1.Join(); // 終了待機
                Thread1.Abort();
            }
            ThreadInfo = ThreadInfoEnum.UNSTARTED;
        }


        /// <summary>コネクト中かどうか調査 </summary>
        public bool ConnectClient()
        {
            // Pending reports whether a connection is queued, so AcceptTcpClient is called only
            // when it will not block. Any exception, such as one from a listener that has not
            // started, gives false. On success the remote address and port are recorded and the
            // shared stream is opened.
            bool ret = false;
            try
            {
                ret = TcpServer.Pending();
            }
            catch (Exception)
            {
                return false;
            }
            if (!ret)
            {
                return false;
            }
            try
            {
                Client = TcpServer.AcceptTcpClient();
            }
            catch (Exception)
            {
                return false;
            }
            ClientIPaddress = ((System.Net.IPEndPoint)Client.Client.RemoteEndPoint).Address;
            ClientPortNo =((System.Net.IPEndPoint)Client.Client.RemoteEndPoint).Port;
            ClientStream = Client.GetStream();
            return true;
        }

        /// <summary>切断命令 </summary>
        public bool DisConnectClient()
        {
            // With no stream it reports true. The address and port are cleared before closing, so
            // they are gone even when closing throws and false is returned, which can leave Client
            // set.
            if (ClientStream == null)
            {
                return true;
            }

            ClientIPaddress = null;
            ClientPortNo = -1;

            try
            {
                ClientStream.Close();
                ClientStream.Dispose();
                ClientStream = null;

                Client.Close();
                Client = null;
            }
            catch (SocketException)
            {
                return false;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>現在の接続状態を調査 </summary>
        public bool ClientDuringChk()
        {

            // With no stream it tries to accept a client; otherwise it polls and probes the
            // socket. When the probe fails it disconnects and returns false, so a later pass can
            // accept a new client.
            if (ClientStream == null)
            {
                if (ConnectClient())
                {
                    // On a new connection the Ocn1 threads drop to BelowNormal and
                    // BaseUnit1.Thread2 rises to Highest. This thread then waits, pumping
                    // messages, until ScanSeq_Flg is set or FirstScanFlg is cleared; only the Ocn1
                    // threads are restored afterwards.
                    BaseForm.BaseUnit1.ModbusSeq_Flg = true;
                    BaseForm.Ocn1.Thread1.Priority = System.Threading.ThreadPriority.BelowNormal;
                    BaseForm.Ocn1.Thread2.Priority = System.Threading.ThreadPriority.BelowNormal;
                    BaseForm.BaseUnit1.Thread2.Priority = System.Threading.ThreadPriority.Highest;
                    while (!BaseForm.BaseUnit1.ScanSeq_Flg && BaseForm.BaseUnit1.FirstScanFlg) // 初回探知後は探知が再実行されないため待たない
                    {
                        Thread.Sleep(0);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    BaseForm.Ocn1.Thread1.Priority = System.Threading.ThreadPriority.Normal;
                    BaseForm.Ocn1.Thread2.Priority = System.Threading.ThreadPriority.Normal;
                    return true;
                }
                return false;
            }
            if (ClientStream == null)
            {
                DisConnectClientTimer.Stop();
                DisConnectClientTimer.Reset();
            }
            else
            {
                int PollWaitUsec = 0;  //待たない(待つ間はModbus(502)の受付も止まる)
                try
                {
                    // A zero timeout makes Poll return at once; readable with zero bytes available
                    // means the peer closed.
                    if (Client.Client.Connected && Client.Client.Poll(PollWaitUsec, SelectMode.SelectRead) && (Client.Client.Available == 0))
                    {
                        if (DisConnectClientTimer.IsRunning == false)
                        {
                            DisConnectClientTimer.Reset();
                            DisConnectClientTimer.Start();
                        }
                    }
                    else
                    {
                        DisConnectClientTimer.Stop();
                        DisConnectClientTimer.Reset();
                    }
                }
                catch (Exception)
                {
                    return false;
                }
                if (!(IsConnected()))
                {
                    DisConnectClient();
                    DisConnectClientTimer.Stop();
                    DisConnectClientTimer.Reset();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reports connected without touching the socket while Modbus_OperationInfo returns true.
        /// Otherwise it sends one zero byte, and only a send of exactly one byte counts as
        /// connected.
        /// </summary>
        private bool IsConnected()
        {
            //外部制御中は処理をやめる
            if (BaseForm.BaseUnit1.Modbus_OperationInfo())
            {
                return true;
            }

            try { 
                return (Client.Client.Send(new byte[1], 1, SocketFlags.None) == 1);
            }
            catch (SocketException)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Picks the first host address that has a dot after its first character and does not start
        /// with "127.", so loopback and IPv6 addresses are skipped. Returns " --- " when none
        /// matches or the lookup throws.
        /// </summary>
        public string GetIPaddr()
        {
            string IPaddrStr = " --- ";
            try
            {
                string localaddr = Dns.GetHostName();
                IPHostEntry ipinfo = Dns.GetHostByName(localaddr);
                foreach (IPAddress ipaddr in ipinfo.AddressList)
                {
                    string ipStr = ipaddr.ToString();
                    if (ipStr.IndexOf(".") > 0 && !ipStr.StartsWith("127."))
                    {
                        IPaddrStr = ipStr;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
            return IPaddrStr;
        }

        /// <summary>
        /// Performs an ARP lookup from any local source address and formats the result as two-digit
        /// uppercase hex bytes joined by colons. A parse failure, such as on the " --- " from
        /// GetIPaddr, or a non-zero SendARP result gives an empty string.
        /// </summary>
        private string GetMacUsingARP(string IPAddr)
        {
            try
            {
                // WinPcap/Npcapによる実装がロジックも含めて最も確実だが、
                // ここでは、既存のMicroSoft APIの流用とし、Windows専用として実装する
                
                IPAddress dst = IPAddress.Parse(IPAddr);

                byte[] mac = new byte[6];
                uint macLen = (uint)mac.Length;
                if (SendARP((Int32)dst.Address, 0, mac, ref macLen) != 0)
                {
                    throw new Exception("ARP command failed");
                }

                // Only the bytes SendARP reported in macLen are formatted.
                string[] str = new string[(int)macLen];
                for (int i = 0; i < macLen; i++)
                {
                    str[i] = mac[i].ToString("X02");
                }
                return string.Join(":", str);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Fills IPaddrStr from Tcp1's GetIPaddr and MACaddrStr from an ARP lookup of that address;
        /// MACaddrStr is empty when the lookup fails.
        /// </summary>
        public bool Get_IP_MAC_addr(ref string IPaddrStr, ref string MACaddrStr)
        {
            IPaddrStr = BaseForm.Tcp1.GetIPaddr();
            MACaddrStr = GetMacUsingARP(IPaddrStr);
            if (String.IsNullOrEmpty(IPaddrStr) && String.IsNullOrEmpty(MACaddrStr))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false when creating or starting the listener throws.
        /// </summary>
        public bool StartUpTcpServer()
        {
            IPAddress ip = IPAddress.Any;
            int port = CONST.TCP1_PORT_NO;
            try
            {
                TcpServer = new TcpListener(ip, port);
                TcpServer.Start();
            }
            catch (Exception)
            {
                TcpServer = null;   //次の周回で開き直す
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any client is disconnected before the listener stops; a null listener counts as already
        /// closed.
        /// </summary>
        public bool CloseTcpServer()
        {
            DisConnectClient();

            if (TcpServer == null)
            {
                return true;
            }
            try
            {
                TcpServer.Stop();
            }
            catch (SocketException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the whole buffer to the client; returns false when there is no client, the stream
        /// cannot write, or the write throws.
        /// </summary>
        public bool DataSend(byte[] SendBuff)
        {
            if (ClientStream == null)
            {
                return false;
            }
            try
            {
                if (!ClientStream.CanWrite)
                {
                    return false;
                }
                ClientStream.Write(SendBuff, 0, SendBuff.Length);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
