/*
 * Runs a polled Modbus/TCP listener on all local addresses that keeps one accepted client at a
 * time and hands received bytes to the LAN_MODBUS receive queue of Ocn1. The caller starts the
 * listener with StartUpTcpServer and then repeatedly calls ClientDuringChk, which accepts a
 * pending client or drops a dead one, and RecvChk. Replies go out through DataSend, and
 * CloseTcpServer releases both the client and the listener. Each method reports failure by
 * returning false instead of throwing. The accept and read steps wait only after Pending or
 * DataAvailable says there is something to take.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MultiChAnemo1
{
    /// <summary>Modbus/TCPサーバー(ポート502)。Tcp_Classの"Tcp01"スレッドから呼ばれる（専用スレッドなし）</summary>
    public class MODBUS_Tcp_Class
    {
        public BaseForm Form1Obj;

        public TcpListener TcpServer;

        /// <summary>
        /// Client and ClientStream are set and cleared together. Every method tests ClientStream,
        /// or Client, for null to know whether a client is attached.
        /// </summary>
        public TcpClient Client = null;

        public NetworkStream ClientStream = null;
        public IPAddress ClientIPaddress;
        public int ClientPortNo = -1;

        /// <summary>コンストラクタ </summary>
        public MODBUS_Tcp_Class(BaseForm Form1_OrgObj)
        {
            Form1Obj = Form1_OrgObj;
        }

        /// <summary>Modbus TCP通信初期化 </summary>
        public bool Init()
        {
            // Clears references only; it does not stop a listener, so StartUpTcpServer is needed
            // before any polling method returns true.
            TcpServer = null;
            Client = null;
            ClientStream = null;
            ClientIPaddress = null;
            ClientPortNo = -1;

            return true;
        }

        /// <summary>受信データをLAN_MODBUSの受信キューに入れる </summary>
        public bool RecvChk()
        {
            if (TcpServer == null)
            {
                return false;
            }

            if (Client == null || ClientStream == null)
            {
                return false;
            }

            try
            {
                if (ClientStream.CanRead && ClientStream.DataAvailable)
                {
                    // One Read returns at most TCP_RECV_BYTE_MAX bytes. A request split across two
                    // reads becomes two queue entries, so whoever parses the queue must join them.
                    Byte[] Recvbuf = new Byte[CONST.TCP_RECV_BYTE_MAX];
                    int RecvSize = 0;

                    RecvSize = ClientStream.Read(Recvbuf, 0, Recvbuf.Length); //取りだせるバイナリを読み出し

                    if (RecvSize > 0)
                    {
                        // The buffer is trimmed to the bytes actually read before it is queued.
                        // For example, 12 bytes received into the larger buffer become a
                        // 12-element list.
                        Byte[] ClaimBuf = new Byte[RecvSize];
                        Array.Copy(Recvbuf, ClaimBuf, RecvSize);
                        List<byte> ByteBuff = new List<byte>(ClaimBuf);
                        // The queue is shared with the consumer thread, so the enqueue happens
                        // under that port's own lock.
                        lock (BaseForm.Ocn1.RecvPacketQueLock[(int)OcnPortNoEnum.LAN_MODBUS])
                        {
                            BaseForm.Ocn1.RecvPacketQue[(int)OcnPortNoEnum.LAN_MODBUS].Enqueue(ByteBuff);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>クライアント接続受付 </summary>
        public bool ConnectClient()
        {
            try
            {
                // Pending keeps AcceptTcpClient from blocking the polling thread when no client is
                // waiting.
                if (!TcpServer.Pending())
                {
                    return false;
                }
                Client = TcpServer.AcceptTcpClient();
                ClientIPaddress = ((IPEndPoint)Client.Client.RemoteEndPoint).Address;
                ClientPortNo = ((IPEndPoint)Client.Client.RemoteEndPoint).Port;
                ClientStream = Client.GetStream();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>切断命令 </summary>
        public bool DisConnectClient()
        {
            // The address and port are cleared before the closes, so they are reset even if
            // closing throws.
            ClientIPaddress = null;
            ClientPortNo = -1;

            try
            {
                if (ClientStream != null)
                {
                    ClientStream.Close();
                }
                if (Client != null)
                {
                    Client.Close();
                }
            }
            catch
            {
            }
            ClientStream = null;
            Client = null;
            return true;
        }

        /// <summary>現在の接続状態を調査 </summary>
        public bool ClientDuringChk()
        {
            if (TcpServer == null)
            {
                return false;
            }

            // With no stream there is no client yet. The result is then true only when a pending
            // client was just accepted.
            if (ClientStream == null)
            {
                return ConnectClient();
            }

            try
            {
                // 読み出し可能でデータ0 = 相手から切断された
                if (!Client.Client.Connected ||
                    (Client.Client.Poll(0, SelectMode.SelectRead) && (Client.Client.Available == 0)))
                {
                    DisConnectClient();
                    return false;
                }
            }
            catch (Exception)
            {
                // A socket that throws during the check is treated like a closed one, so the next
                // poll can accept a new client.
                DisConnectClient();
                return false;
            }
            return true;
        }

        public bool StartUpTcpServer()
        {
            // Binds every local interface on the fixed Modbus TCP port.
            IPAddress ip = IPAddress.Any;
            int port = CONST.MODBUS_TCP_PORT_NO;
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

        public bool CloseTcpServer()
        {
            // The client goes first, so closing never leaves a client stream open after the
            // listener stops.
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
            TcpServer = null;

            return true;
        }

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
                // Writes the whole buffer in one call. If the peer has vanished the exception
                // turns into false, and ClientDuringChk later drops the client.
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
