/*
 * Opens, reads, writes and closes three serial ports that are kept in parallel lists. The
 * SerialPort objects, names and baud rates for one port share the same index. Init opens each port
 * through PortOpen and records per-port success in Ocn1.DoFlags. It attaches
 * SerialPort_DataReceived only to the ports that opened. The receive handler copies the waiting
 * bytes into Ocn1.RecvPacketQue at that port's index, under the matching per-port lock. DataSend
 * writes raw bytes by index, and Exit closes every slot and clears the flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;
using static MultiChAnemo1.BaseForm;
namespace MultiChAnemo1
{
    public class CommSERIAL_Class
    {
        /// <summary>
        /// Form whose OperationInfo() gates reception; the constructor sets it once.
        /// </summary>
        public BaseForm Form1Obj;                  //インスタンスの取得

        /// <summary>
        /// The constructor copies these static fields into ListSerialPorts, but PortOpen overwrites
        /// each list slot with a newly created port. After Init the list, not these fields, holds
        /// the ports in use.
        /// </summary>
        public static SerialPort SerialPort1;
        public static SerialPort SerialPort2;
        public static SerialPort SerialPort3;
        /// <summary>
        /// Index i here matches index i in ListSerialPortName and ListSerialPortBaudRate, and slot
        /// i of Ocn1's queue, lock and flag arrays.
        /// </summary>
        public List<SerialPort> ListSerialPorts;  //リスト化 SendRecv

        public List<string> ListSerialPortName;   //リスト化 SendRecv
        public List<int> ListSerialPortBaudRate;  //リスト化 SendRecv

        /// <summary>
        /// Init sets this true at its end and Exit sets it false. While it is false, the receive
        /// handler returns without reading.
        /// </summary>
        public bool DoFlag;



        /// <summary>
        /// Writes the whole buffer to the port at index (int)spn. Any exception from Write is
        /// swallowed and reported as false, including a TimeoutException after the 100 ms
        /// WriteTimeout set in PortOpen.
        /// </summary>
        public bool DataSend(OcnPortNoEnum spn, Byte[] SendBuff)
        {
            bool ret = true;


            try
            {
                //データ送信
                ListSerialPorts[(int)spn].Write(SendBuff, 0, SendBuff.Length);
            }
            catch (Exception e)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// SerialPort raises DataReceived on a secondary thread, not the UI thread, so the queue is
        /// reached under a lock. A guard that returns before Read leaves the bytes in the driver
        /// buffer until a later event reads them or PortClear discards them.
        /// </summary>
        public void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {

            // Data is ignored until the form's load stage is 2 or later.
            if (FormLoadCompleted < 2)
                return;




            //イベント送信元のSerialPortを取得する
            SerialPort spSender = (SerialPort)sender;


            SerialPortNoEnum DstSerialPortNo;

            //イベント送信元のSerialPortの設定インデックスをリターン
            DstSerialPortNo = SerialPortNoEnum.ENUM_MAX;    //限度値を初期値に


            // Finds the list slot that raised the event by reference comparison. A sender that
            // matches no slot leaves ENUM_MAX, and the event is dropped.
            for (int i = 0; i < (int)SerialPortNoEnum.ENUM_MAX; i++)
            {

                if (spSender == ListSerialPorts[i])
                {
                    DstSerialPortNo = (SerialPortNoEnum)i;  //i番目からだった
                    break;
                }

            }

            if (DstSerialPortNo == SerialPortNoEnum.ENUM_MAX)
                return;




            if (DoFlag == false)
                return;



            Int32 rcvLength = -1;


            // While OperationInfo() is true, nothing is read.
            if (Form1Obj.OperationInfo() == true)
            {
                return;
            }

            try
            {
                // The byte count is taken once, so bytes that arrive after this point are left for
                // the next event.
                rcvLength = spSender.BytesToRead;     //受信バイト数を格納
            }
            catch (Exception exception)
            {
                return;
            }

            if (rcvLength < 1)
            {
                return;
            }

            byte[] rcvData = new byte[rcvLength];

            try
            {
                spSender.Read(rcvData, 0, rcvLength);
            }
            catch (Exception exception)
            {
                return;
            }


            //-------------------------------------------
            List<Byte> ListSrcRecvPacket = new List<byte>(rcvData);
            // Each chunk is queued as its own List<byte>, so a message may be split across several
            // queue entries. The lock object at the same index guards that queue.
            lock (Ocn1.RecvPacketQueLock[(int)DstSerialPortNo])
            {
                Ocn1.RecvPacketQue[(int)DstSerialPortNo].Enqueue(ListSrcRecvPacket);
            }
            //-------------------------------------------



        }

        //コンストラクタ
        public CommSERIAL_Class(BaseForm Form1_OrgObj)
        {
            // The order of the three Add calls in each list fixes the mapping: index 0, 1 and 2
            // pair a port slot with its name and baud-rate constant.
            ListSerialPorts = new List<SerialPort>();
            ListSerialPorts.Add(SerialPort1);
            ListSerialPorts.Add(SerialPort2);
            ListSerialPorts.Add(SerialPort3);


            ListSerialPortName = new List<string>();
            ListSerialPortName.Add(CONST.SERIAL_PORT_NAME_PIC);
            ListSerialPortName.Add(CONST.SERIAL_PORT_NAME_USB_HOST);
            ListSerialPortName.Add(CONST.SERIAL_PORT_NAME_WIFI);

            ListSerialPortBaudRate = new List<int>();
            ListSerialPortBaudRate.Add(CONST.SERIAL_PORT_BAUD_RATE_PIC);
            ListSerialPortBaudRate.Add(CONST.SERIAL_PORT_BAUD_RATE_USB);
            ListSerialPortBaudRate.Add(CONST.SERIAL_PORT_BAUD_RATE_WIFI);


            Form1Obj = Form1_OrgObj;

        }
        //デストラクタ
        ~CommSERIAL_Class()
        {
        }


        public void Init()
        {
            for (int i = 0; i < (int)SerialPortNoEnum.ENUM_MAX; i++)
            {
                // Flg true makes PortOpen take the receive buffer size from
                // CONST.SERIAL_PORT_RECV_BYTE_MAX, so the 0 is not used.
                Ocn1.DoFlags[i] = PortOpen(i, true, 0);

                if (Ocn1.DoFlags[i] == true)
                {
                    // Only ports that opened get the handler. DoFlag below is set true even if
                    // none opened.
                    ListSerialPorts[i].DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);
                }
            }

            DoFlag = true;

        }
        public void Exit()
        {
            // Every slot is closed and its flag cleared, whatever PortClose returns.
            for (int i = 0; i < (int)SerialPortNoEnum.ENUM_MAX; i++)
            {
                PortClose(i);
                Ocn1.DoFlags[i] = false;
            }

            DoFlag = false;

        }

        /// <summary>
        /// Builds a new SerialPort for slot spn from its name and applies 8-N-1 framing, timeouts
        /// and buffer sizes. It then opens the port and drains any waiting input. It returns false
        /// if Open or the drain throws. With Flg true the receive buffer comes from CONST; with Flg
        /// false it uses BufferSize.
        /// </summary>
        public bool PortOpen(int spn, bool Flg, int BufferSize)
        {

            ListSerialPorts[spn] = new SerialPort(ListSerialPortName[spn]);       //シリアルポート生成


            SerialPort sp = ListSerialPorts[spn];
            if (sp.IsOpen)
            {
                sp.Close();
                System.Windows.Forms.Application.DoEvents();
            }



            sp.BaudRate = ListSerialPortBaudRate[spn];     //ボーレート設定
            sp.DataBits = 8;                                //データビット
            sp.Parity = System.IO.Ports.Parity.None;        //パリティ
            sp.StopBits = StopBits.One;                     //ストップビット
            sp.Encoding = System.Text.Encoding.GetEncoding("UTF-8");    //文字コード

            sp.DtrEnable = false;                    //DTR設定 (リセット用)
            sp.RtsEnable = false;                    //RTS設定

            // The 10 ms ReadTimeout makes a blocking Read give up quickly, and the 100 ms
            // WriteTimeout bounds how long DataSend can block.
            sp.ReadTimeout = 10;                   //受信タイムアウト　送信したのに受け取れないとき
            sp.WriteTimeout = 100;                   //送信タイムアウト　送信バッファからパケットが消失する時の制御


            if (Flg == true)
            {
                sp.ReadBufferSize = CONST.SERIAL_PORT_RECV_BYTE_MAX;     //受信バッファ

            }
            else
            {
                sp.ReadBufferSize = BufferSize;     //受信バッファ
            }
            sp.WriteBufferSize = CONST.SERIAL_PORT_SEND_BYTE_MAX;           //送信バッファ




            try
            {
                sp.Open();
            }
            catch (Exception exception)
            {
                return false;
            }

            //文中初期化
            {
                // Reads and discards whatever is already buffered right after opening. Bytes that
                // arrived before Init attaches the handler are therefore never queued. DoEvents
                // keeps the UI pumping between reads.
                try
                {
                    while (true)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        int readBufferSize = sp.BytesToRead;
                        if (readBufferSize < 1)
                        {
                            break;
                        }

                        if (readBufferSize > 1024)
                        {
                            readBufferSize = 824;
                        }
                        byte[] _byte_read = new byte[readBufferSize];

                        sp.Read(_byte_read, 0, readBufferSize);
                    }
                }
                catch (Exception e)
                {
                    return false;
                }

            }

            return true;
        }

        /// <summary>
        /// Returns false when the port is not open or when Close or Dispose throws, and true after
        /// both succeed. The slot keeps the disposed object, so reopening goes through PortOpen.
        /// </summary>
        public bool PortClose(int spn)
        {
            SerialPort sp = ListSerialPorts[spn];

            if (sp.IsOpen == false)
            {
                return false;
            }

            /*SerialPortクラスの終了処理*/
            try
            {

                sp.Close();
                sp.Dispose();
            }
            catch (IOException exception)
            {
                return false;
            }
            catch (Exception exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// PortClear's results are ignored, so closed ports are simply skipped.
        /// </summary>
        public void PortClearAll()
        {
            for (int i = 0; i < (int)SerialPortNoEnum.ENUM_MAX; i++)
            {
                PortClear(i);
            }

        }


        /// <summary>
        /// Only the receive side is discarded; pending outgoing bytes are kept. Returns false for a
        /// closed port or when the discard throws.
        /// </summary>
        public bool PortClear(int spn)
        {
            SerialPort sp = ListSerialPorts[spn];

            if (sp.IsOpen == false)
            {
                return false;
            }

            try
            {
                //送受信バッファを初期化（クリアー）する
                sp.DiscardInBuffer();

            }
            catch (Exception exception)
            {
                return false;
            }

            return true;
        }













    }
}
