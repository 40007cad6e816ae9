/*
 * Moves framed binary commands between the application and its ports on two background threads.
 * OCN1Send takes the packets DataSend queues for each port, adds a big-endian CRC-16, escapes
 * 0xA9/0xAA/0xAB between 0xAA and 0xAB markers and writes them out, and also reads serial input
 * into the per-port RecvPacketQue. OCN2Recv joins those chunks with leftover bytes, cuts out AA…AB
 * frames, checks them and queues good ones in RecvCmdQue, then hands them one by one to
 * BaseUnit1.BaseUnitRecvMgt. InitBuff builds the per-port buffers, queues and locks, and Init runs
 * it before starting both threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;


namespace MultiChAnemo1
{
    /// <summary>
    /// Construct this with the owning form, then call Init. Until Init runs, the per-port queue,
    /// buffer and lock arrays hold only null elements, and locking on one of them throws.
    /// </summary>
    public class Ocn_Class
    {
        #region "フォームインスタンス格納用"
        /// <summary>
        /// Owning form. Its OperationInfo() result switches several send and receive paths below.
        /// Its OcnSw stopwatch and OcnSwLock back the operation timer.
        /// </summary>
        public BaseForm Form1Obj;
        #endregion

        #region "通信スレッド(Send)関係"
        /// <summary>
        /// Run flag for DoWork2. Thread2Start sets it, Thread2WaitExit clears it, and DoWork2
        /// clears it again when it leaves its loop.
        /// </summary>
        public bool DoFlag2;
        public Thread Thread2;
        public int Thread2_ID;
        /// <summary>
        /// DoWork2 sets this to RUNNING on entry and STOPPED on exit, and Thread2WaitExit polls it
        /// to learn when the loop has ended.
        /// </summary>
        public ThreadInfoEnum Thread2Info;
        #endregion

        #region "通信スレッド(Recv)関係"
        /// <summary>
        /// Run flag for DoWork1, with the same set and clear rules as DoFlag2.
        /// </summary>
        public bool DoFlag1;
        public Thread Thread1;
        public int Thread1_ID;
        public ThreadInfoEnum Thread1Info;
        #endregion

        #region "受信データ解析用メンバ・ファンクション"
        private List<byte> DataHandlingBuff = new List<byte>();
        private List<String> ListDataHandlingMarkZ;
        private List<String> ListDataHandlingMarkCOF;
        /// <summary>
        /// Holds the latest type 0x48 frame for each slot, indexed by byte 3 of the frame with its
        /// top bit masked off. Each DataReceiveMgtWithFilterAAAB call empties every slot it acts on
        /// before returning.
        /// </summary>
        public byte[][] AnalogData = new byte[12][];
        #endregion

        #region "通信方式および通信バッファー関係 "
        public OcnPC_MethodKindEnum OcnPC_MethodKind = OcnPC_MethodKindEnum.NETWORK;
        /// <summary>
        /// Per-port leftover bytes that do not yet form a complete frame.
        /// DataReceiveMgtWithFilterAAAB prepends them to the next packet and stores the new
        /// remainder on every exit.
        /// </summary>
        public List<byte>[] RecvCmdBuff = new List<byte>[(int)OcnPortNoEnum.ENUM_MAX];
        /// <summary>
        /// Per-port queue of validated frames, decoded, with the leading 0xAA and the CRC kept and
        /// the trailing 0xAB removed. DataRecvThread2 consumes them. Guard it with the
        /// RecvCmdQueLock entry of the same index.
        /// </summary>
        public Queue<List<byte>>[] RecvCmdQue = new Queue<List<byte>>[(int)OcnPortNoEnum.ENUM_MAX];
        public object[] RecvCmdQueLock = new object[(int)OcnPortNoEnum.ENUM_MAX];
        /// <summary>
        /// Per-port enable flag. Both worker loops skip any port whose flag is false, and InitBuff
        /// sets every flag to false.
        /// </summary>
        public bool[] DoFlags = new bool[(int)OcnPortNoEnum.ENUM_MAX];
        public Queue<string> RecvCmdQueAT;
        public object RecvCmdQueLockAT;
        public object SendCmdLockWiFi;
        /// <summary>
        /// Raw byte chunks read from a port, before framing. Enqueue and dequeue happen under the
        /// matching RecvPacketQueLock entry. Framing in DataRecvThread1, DataRecvThread and
        /// DataSendThread also runs under that lock.
        /// </summary>
        public Queue<List<byte>>[] RecvPacketQue = new Queue<List<byte>>[(int)OcnPortNoEnum.ENUM_MAX];
        public object[] RecvPacketQueLock = new object[(int)OcnPortNoEnum.ENUM_MAX];
        /// <summary>
        /// Outgoing packets from DataSend. Each is a copy of the caller's array with two spare CRC
        /// bytes at the end, and DataSendThread sends them on OCN1Send.
        /// </summary>
        public Queue<List<byte>>[] SendPacketQue = new Queue<List<byte>>[(int)OcnPortNoEnum.ENUM_MAX];
        public object[] SendPacketQueLock = new object[(int)OcnPortNoEnum.ENUM_MAX];
        #endregion

        #region "通信関連エラー系"
        /// <summary>
        /// Per-port failure counts. SendErrCnt_Chk, RecvErrCnt_Chk and ErrCntChkAll compare them
        /// against the limits in CONST.
        /// </summary>
        public int[] SendErrCnt = new int[(int)OcnPortNoEnum.ENUM_MAX];
        public int[] RecvErrCnt = new int[(int)OcnPortNoEnum.ENUM_MAX];
        /// <summary>
        /// DataReceiveChk raises ErrCnt_A9AAAB for an empty frame and ErrCnt_FormatChk for a
        /// marker, length or CRC failure. These are ushort, so under unchecked arithmetic counting
        /// past 65535 wraps to 0.
        /// </summary>
        public ushort ErrCnt_A9AAAB;
        public ushort ErrCnt_FormatChk;
        public ushort ErrCnt_NonData;
        public ushort ErrCnt_B3Timeout;
        #endregion

        #region "スレッド関係"
        /// <summary>
        /// Body of the OCN2Recv thread. On each pass it blocks on its AutoEvent while the suspend
        /// flag is set, sleeps 2 ms, and leaves once FormLoadCompleted drops below 1 or DoFlag2 is
        /// cleared. It does work only when FormLoadCompleted is 2 or more. For each enabled port it
        /// frames one raw packet and then dispatches one queued command, so each port advances by
        /// at most one of each per pass.
        /// </summary>
        public void DoWork2()
        {
            Thread2Info = ThreadInfoEnum.RUNNING;
            Thread2_ID = Thread.CurrentThread.ManagedThreadId;

            while (true)
            {
                if (BaseForm.AutoEventSuspendFlag[(int)ThreadEnum.OCN2Recv] == true)
                {
                    BaseForm.AutoEvent[(int)ThreadEnum.OCN2Recv].WaitOne();
                }

                Thread.Sleep(2);
                if ((BaseForm.FormLoadCompleted < 1) || (DoFlag2 == false)) { break; } //★フォーム終了か通信スレッド終了指示

                //起動処理完了しているか
                if (BaseForm.FormLoadCompleted >= 2)
                {
                    //UNIT情報発命令送

                    if ((BaseForm.BaseUnit1.BaseUnitInfoSendFlag == true))
                    {
                        // While BaseUnitInfoSendFlag is set, nothing is dequeued. Packets stay
                        // queued and the flag is rechecked once a second.
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        for (OcnPortNoEnum PortNo = OcnPortNoEnum.PIC; PortNo < OcnPortNoEnum.ENUM_MAX; PortNo++)
                        {
                            Thread.Sleep(2);

                            if ((DoFlags[(int)PortNo] == true))
                            {
                                // Framing runs first so that a command completed by this packet
                                // can be dispatched by DataRecvThread2 in the same pass.
                                DataRecvThread1(PortNo);

                                DataRecvThread2(PortNo);
                            }
                        }
                    }
                }
            }

            DoFlag2 = false;
            Thread2Info = ThreadInfoEnum.STOPPED;
        }

        /// <summary>
        /// DoFlag2 is set before Start so the new loop does not exit on its first check. The
        /// background setting keeps this thread from holding the process open.
        /// </summary>
        public void Thread2Start()
        {
            Thread2Info = ThreadInfoEnum.UNSTARTED;
            DoFlag2 = true;
            Thread2 = new Thread(DoWork2);
            Thread2.IsBackground = true;
            Thread2.Priority = ThreadPriority.BelowNormal;
            Thread2.Name = "OCN2Recv";
            Thread2.Start();
        }


        /// <summary>
        /// Clears DoFlag2 and sets the AutoEvent so a loop blocked on suspend wakes and sees the
        /// flag. It then polls Thread2Info every 100 ms, calling Application.DoEvents so a caller
        /// on the UI thread keeps its window responsive, and finally joins the thread. If the
        /// thread was never created, only the state is reset.
        /// </summary>
        public void Thread2WaitExit()
        {
            if (Thread2 != null)
            {
                DoFlag2 = false;
                BaseForm.AutoEvent[(int)ThreadEnum.OCN2Recv].Set();

                while (true)
                {
                    if (Thread2Info == ThreadInfoEnum.STOPPED || Thread2Info == ThreadInfoEnum.UNSTARTED)
                    {
                        break;
                    }

                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                
                Thread2.Join();
                Thread2.Abort();

            }

            // Leaves the state ready for a later Thread2Start.
            Thread2Info = ThreadInfoEnum.UNSTARTED;
        }

        /// <summary>
        /// Frames one raw packet for port spn after prepending the port's leftover bytes. It
        /// repeatedly cuts from the first 0xAA to the first 0xAB, dropping any bytes before that
        /// 0xAA along with the frame. A stray 0xAB ahead of the first 0xAA is trimmed, a trailing
        /// partial frame is kept as leftover, and a buffer with no 0xAA is discarded. A failed
        /// frame check returns false and, unless OperationInfo() is true, resets unit sequencing
        /// and raises RecvErrCnt.
        /// </summary>
        public bool DataReceiveMgtWithFilterAAAB(OcnPortNoEnum spn, List<byte> RecvPacketBuff)
        {
            bool ret = false;

            // 前回受信データを先頭に付加
            List<byte> NewBuff = new List<byte>(RecvCmdBuff[(int)spn]);
            NewBuff.AddRange(RecvPacketBuff);

            while (true)
            {
                // Reached after the last frame has been consumed, and ret keeps its value from
                // that frame. On the first pass this means both the leftover and the packet were
                // empty, so false is returned.
                if (NewBuff.Count < 1)
                {
                    goto EXIT_PROC;
                }

                //ModBus解析
                if ((spn == OcnPortNoEnum.USB_HOST || spn == OcnPortNoEnum.LAN_HOST || spn == OcnPortNoEnum.LAN_MODBUS))
                {
                    // The Modbus check sees only the new packet, not the carried-over bytes. When
                    // it accepts the packet, every buffered byte for the port is discarded.
                    if (BaseForm.BaseUnit1.Modbus_DataReceiveChk(spn, RecvPacketBuff) == true)
                    {
                        NewBuff.Clear();
                        RecvCmdBuff[(int)spn].Clear();
                        goto EXIT_PROC;
                    }
                }

                // Example: NewBuff [05 AA 10 20 AB AA 30] gives start 1 and end 4, so CopySize is
                // 4 and the frame is [AA 10 20 AB], leaving [AA 30]. The next pass finds 0xAA with
                // no 0xAB and keeps [AA 30] as leftover.
                var STposition = NewBuff.IndexOf(0xAA);
                var EDposition = NewBuff.IndexOf(0xAB);
                if (STposition >= 0 && EDposition > STposition)
                {
                    int CopySize = EDposition - STposition + 1;
                    //▼▼▼▼▼▼'180629
                    List<byte> DataBuff = new List<byte>(NewBuff.GetRange(STposition, CopySize));
                    //▲▲▲▲▲▲'180629
                    int Index = EDposition + 1;
                    // Index is one past the 0xAB, so the frame and any bytes before it are dropped
                    // in one step.
                    if (NewBuff.Count == Index)
                    {
                        NewBuff.Clear();
                    }
                    else if (NewBuff.Count > Index)
                    {
                        NewBuff.RemoveRange(0, Index);
                    }
                    else
                    {
                        NewBuff.Clear();
                    }

                    // DataReceiveChk unescapes DataBuff in place and strips its trailing 0xAB. The
                    // list queued below is therefore the decoded frame with its CRC still at the
                    // end.
                    if (DataReceiveChk(ref DataBuff) == true)
                    {
                        lock (RecvCmdQueLock[(int)spn])
                        {
                            try
                            {
                                // Byte 2 selects the handling. A 0x30 frame is dropped and the
                                // loop moves to the next frame without setting ret, so if the
                                // buffer is then empty the call returns false. A 0x48 frame is not
                                // queued and is handled below. Every other type is queued for
                                // DataRecvThread2.
                                if (DataBuff[2] != 0x30 && DataBuff[2] != 0x48)
                                {
                                    RecvCmdQue[(int)spn].Enqueue(DataBuff);
                                }
                                else
                                {
                                    if (DataBuff[2] == 0x30)
                                    {
                                        continue;
                                    }
                                }
                            }
                            catch
                            {
                                RecvCmdQue[(int)spn].Enqueue(DataBuff);
                            }
                        }

                        try
                        {
                            // A 0x48 frame goes to RecvDataRequestRecv and is then stored in
                            // AnalogData at byte 3 masked with 0x7F. AnalogData has only 12 slots,
                            // so a masked value of 12 or more throws. The empty catch then leaves
                            // AnalogData unchanged after RecvDataRequestRecv has already run.
                            if (DataBuff[2] == 0x48)
                            {
                                var arr = DataBuff.ToArray();
                                BaseForm.BaseUnit1.RecvDataRequestRecv(spn, arr, 2);
                                AnalogData[(DataBuff[3] & 0x7F)] = arr;
                            }
                        }
                        catch
                        {
                        }

                        ret = true;
                    }
                    else
                    {
                        ret = false;
                    }

                    if (ret == true)
                    {
                        // A good frame loops back to search the remaining bytes for another frame.
                        continue;
                    }

                    // エラー受信なら、リモート通信を終了させる
                    if (Form1Obj.OperationInfo() == true)
                    {
                        // When OperationInfo() is true, a bad frame is simply dropped. The rest is
                        // saved as leftover and false is returned without touching unit state.
                        goto EXIT_PROC; ;
                    }

                    //カウンター初期化
                    BaseForm.BaseUnit1.MountainCnt = 0;
                    // Otherwise a bad frame restarts unit communication. The counters are zeroed,
                    // both the connect-scan and unit sequences return to their unstarted states,
                    // and the port's receive error count goes up.
                    BaseForm.BaseUnit1.GlobalSendUnitNo = 0;

                    BaseForm.BaseUnit1.UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                    BaseForm.BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                    BaseForm.Ocn1.RecvErrCnt_Up(spn); //エラーCNTカウントアップ
                    goto EXIT_PROC; ;
                }
                else if (STposition >= 0 && EDposition < 0)
                {
                    // A 0xAA with no 0xAB after it means a frame is still arriving. Everything,
                    // including any bytes before that 0xAA, is kept for the next call.
                    ret = true;
                    goto EXIT_PROC;
                }
                else if (STposition < 0)
                {
                    // With no 0xAA anywhere, no frame can start here, so the bytes are discarded.
                    NewBuff.Clear();
                    ret = true;
                    goto EXIT_PROC; ;
                }
                else
                {
                    // The first 0xAB comes before the first 0xAA. Removing everything ahead of the
                    // 0xAA drops that stray end marker, and the loop tries again.
                    if (STposition > 0 && EDposition < STposition)
                    {
                        var CopySize = STposition - 0;
                        NewBuff.RemoveRange(0, CopySize);
                    }
                    else
                    {
                        //ERROR
                        break;
                    }
                }
            }

            ret = true;

        EXIT_PROC:
            ;



            // On every exit path, whatever is left becomes the port's leftover for the next call.
            RecvCmdBuff[(int)spn] = new List<byte>(NewBuff);

            // Each stored 0x48 frame triggers one CmdMsrSeq_SendDuring_0x30 call, and its slot is
            // then cleared, so each stored frame fires only once.
            if (AnalogData.All(value => value == null) == false)
            {
                for (int i = 0; i < AnalogData.Count(); i++)
                {
                    if (AnalogData[i] != null && AnalogData[i][2] == 0x48)
                    {
                        BaseForm.BaseUnit1.CmdMsrSeq_SendDuring_0x30();
                        AnalogData[i] = null;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Takes one raw packet from the port's RecvPacketQue and frames it. Returns false when
        /// OperationInfo() is true, when the queue is empty, or when framing fails. The count is
        /// read, then checked again under the lock, because DataSendThread and DataRecvThread on
        /// OCN1Send drain the same queue and may empty it in between.
        /// </summary>
        public bool DataRecvThread1(OcnPortNoEnum RecvSpn)
        {
            if (Form1Obj.OperationInfo()) { return false; } //★終了指示あり

            //受信データをRecvPacketQueから取得
            int DataCnt = -1;
            lock (RecvPacketQueLock[(int)RecvSpn])
            {
                DataCnt = RecvPacketQue[(int)RecvSpn].Count;
            }

            if (DataCnt < 1)
            {
                return false; //★受信データなし
            }

            // Any pending data counts as port activity, so the receive timeout counter is reset
            // before parsing.
            BaseForm.BaseUnit1.OperationRecvTimeOutCnt[(int)RecvSpn] = 0;

            List<byte> RecvPacketBuff;
            bool DataReceiveRet = false;
            // Framing stays inside the packet lock because every caller of
            // DataReceiveMgtWithFilterAAAB holds it. That keeps two threads from rewriting the
            // same port's RecvCmdBuff at once.
            lock (RecvPacketQueLock[(int)RecvSpn])  //送信スレッド(DataSendThread)も同じキューを取り出して解析する
            {
                if (RecvPacketQue[(int)RecvSpn].Count < 1)
                {
                    return false; //★受信データなし
                }
                RecvPacketBuff = new List<byte>(RecvPacketQue[(int)RecvSpn].Dequeue());

                // OperationInfo() may have changed while waiting for the lock. If it is now true,
                // the dequeued packet is dropped unparsed and false is returned.
                if (Form1Obj.OperationInfo() == false)
                {
                    DataReceiveRet = DataReceiveMgtWithFilterAAAB(RecvSpn, RecvPacketBuff);
                }
            }

            if (DataReceiveRet == false)
            {
                return false; //★データ分解失敗。RecvCmdにゴミが残っている
            }

            return true;
        }

        /// <summary>
        /// Reads and frames serial input synchronously on the calling thread. First it moves every
        /// available chunk into RecvPacketQue until BytesToRead is zero or the port throws. Then it
        /// frames the queued chunks one at a time under the packet lock, swallowing exceptions.
        /// Always returns true.
        /// </summary>
        public bool DataRecvThread(OcnPortNoEnum spn)
        {
            int RecvCnt;
            byte[] ArrayBuff;
            List<byte> Buff1;
            List<byte> Buff2;

            //受信データをRecvPacketQueに入れていく
            do
            {
                RecvCnt = -1;
                try
                {
                    // Any exception here, such as from a closed port or an index outside
                    // ListSerialPorts, simply ends the read phase.
                    RecvCnt = BaseForm.CommSERIAL.ListSerialPorts[(int)spn].BytesToRead;
                }
                catch (Exception)
                {
                    break;
                }

                if (RecvCnt < 1)
                {
                    break;
                }

                ArrayBuff = new byte[RecvCnt];

                try
                {
                    BaseForm.CommSERIAL.ListSerialPorts[(int)spn].Read(ArrayBuff, 0, RecvCnt);
                }
                catch (Exception)
                {
                    break;
                }

                Buff1 = new List<byte>(ArrayBuff);
                lock (BaseForm.Ocn1.RecvPacketQueLock[(int)spn])
                {
                    BaseForm.Ocn1.RecvPacketQue[(int)spn].Enqueue(Buff1);
                }
            } while (!(RecvCnt == 0));


            //受信データをRecvPacketQueから取得
            while (!(BaseForm.Ocn1.RecvPacketQue[(int)spn].Count == 0))
            {
                try
                {
                    // The count is tested outside the lock. If OCN2Recv empties the queue first,
                    // Dequeue throws InvalidOperationException, and the catch lets the while test
                    // end the loop.
                    lock (BaseForm.Ocn1.RecvPacketQueLock[(int)spn])
                    {
                        Buff2 = new List<byte>(BaseForm.Ocn1.RecvPacketQue[(int)spn].Dequeue());
                        BaseForm.Ocn1.DataReceiveMgtWithFilterAAAB(spn, Buff2);
                    }
                }
                catch
                {
                }
            }

            return true;
        }

        #region "初期化関係メソッド"
        /// <summary>
        /// For every port index below ENUM_MAX, creates a fresh leftover buffer, fresh command and
        /// packet queues and their lock objects, and resets the enable flags and error counters. It
        /// also creates the AT queue and its lock and the WiFi send lock. It must run before either
        /// worker thread touches a port, because locking a null element throws.
        /// </summary>
        public void InitBuff()
        {
            for (var PortNo = OcnPortNoEnum.PIC; PortNo < OcnPortNoEnum.ENUM_MAX; ++PortNo)
            {
                RecvCmdBuff[(int)PortNo] = new List<byte>();
                RecvCmdBuff[(int)PortNo].Clear();

                RecvCmdQue[(int)PortNo] = new Queue<List<byte>>();
                RecvCmdQue[(int)PortNo].Clear();

                RecvCmdQueLock[(int)PortNo] = new object();

                DoFlags[(int)PortNo] = false;
                DoFlags[(int)PortNo] = false;

                RecvPacketQue[(int)PortNo] = new Queue<List<byte>>();
                RecvPacketQue[(int)PortNo].Clear();

                RecvPacketQueLock[(int)PortNo] = new object();

                SendPacketQue[(int)PortNo] = new Queue<List<byte>>();
                SendPacketQue[(int)PortNo].Clear();

                SendPacketQueLock[(int)PortNo] = new object();

                SendErrCnt[(int)PortNo] = 0;
                SendErrCnt[(int)PortNo] = 0;
                RecvErrCnt[(int)PortNo] = 0;
                RecvErrCnt[(int)PortNo] = 0;
            }

            RecvCmdQueAT = new Queue<string>();
            RecvCmdQueAT.Clear();
            RecvCmdQueLockAT = new object();

            SendCmdLockWiFi = new object();
        }
        #endregion
        #endregion

        #region "通信スレッド(Send)・メソッド"
        /// <summary>
        /// Body of the OCN1Send thread, with the same suspend, 2 ms pacing and exit rules as
        /// DoWork2. Once FormLoadCompleted reaches 2, each enabled port first sends via
        /// DataSendThread and then takes in received bytes. For PIC while OperationInfo() is true,
        /// it reads and frames directly with DataRecvThread. For other ports indexed below the
        /// serial port count, it calls the serial receive handler itself, per the note about Mono
        /// not raising DataReceived.
        /// </summary>
        public void DoWork1()
        {
            Thread1Info = ThreadInfoEnum.RUNNING;
            Thread1_ID = Thread.CurrentThread.ManagedThreadId;

            while (true)
            {
                if (BaseForm.AutoEventSuspendFlag[(int)ThreadEnum.OCN1Send] == true)
                {
                    BaseForm.AutoEvent[(int)ThreadEnum.OCN1Send].WaitOne();
                }

                Thread.Sleep(2);
                if ((BaseForm.FormLoadCompleted < 1) || (DoFlag1 == false)) { break; } //★フォーム終了か通信スレッド終了指示

                //起動処理完了しているか
                if (BaseForm.FormLoadCompleted >= 2)
                {
                    for (OcnPortNoEnum DeviceKind = OcnPortNoEnum.PIC; DeviceKind < OcnPortNoEnum.ENUM_MAX; DeviceKind++)
                    {
                        Thread.Sleep(2);

                        if ((DoFlags[(int)DeviceKind] == true))
                        {
                            DataSendThread(DeviceKind);
                            if (DeviceKind == OcnPortNoEnum.PIC && Form1Obj.OperationInfo()) { DataRecvThread(DeviceKind); } //計測中: データ要求の応答を届いた時に読む
                            else if ((int)DeviceKind < (int)SerialPortNoEnum.ENUM_MAX) { BaseForm.CommSERIAL.SerialPort_DataReceived(BaseForm.CommSERIAL.ListSerialPorts[(int)DeviceKind], null); } //Mono: DataReceivedイベントが来ないので受信をポーリング
                        }
                    }
                }
            }

            DoFlag1 = false;
            Thread1Info = ThreadInfoEnum.STOPPED;
        }

        /// <summary>
        /// Mirrors Thread2Start for the send loop. DoFlag1 must be set before Start.
        /// </summary>
        public void Thread1Start()
        {
            Thread1Info = ThreadInfoEnum.UNSTARTED;
            DoFlag1 = true;
            Thread1 = new Thread(DoWork1);
            Thread1.IsBackground = true;
            Thread1.Priority = ThreadPriority.BelowNormal;
            Thread1.Name = "OCN1Send";
            Thread1.Start();
        }

        /// <summary>
        /// Mirrors Thread2WaitExit for OCN1Send: clear the flag, wake a suspended loop, pump
        /// messages until DoWork1 reports STOPPED, then join.
        /// </summary>
        public void Thread1WaitExit()
        {
            if (Thread1 != null)
            {
                DoFlag1 = false;
                BaseForm.AutoEvent[(int)ThreadEnum.OCN1Send].Set();

                while (true)
                {
                    if (Thread1Info == ThreadInfoEnum.STOPPED || Thread1Info == ThreadInfoEnum.UNSTARTED)
                    {
                        break;
                    }

                    Thread.Sleep(100);
                    Application.DoEvents();
                }

                Thread1.Join();
                Thread1.Abort();
            }

            Thread1Info = ThreadInfoEnum.UNSTARTED;
        }
        #endregion

        #region "受信データ解析用メソッド"
        #region 受信メイン処理
        /// <summary>
        /// Byte-by-byte alternative to DataReceiveMgtWithFilterAAAB that keeps partial frames in
        /// RecvCmdBuff across calls. Every 0xAA restarts the buffer, an 0xAB with a non-empty
        /// buffer closes a frame for checking, and any other byte is appended. Bytes before the
        /// first 0xAA therefore pile up until the next 0xAA clears them. Returns the result of the
        /// last frame closed in this packet, or false if none closed.
        /// </summary>
        public bool DataReceiveMgtWithFilterAAABbyLoop(OcnPortNoEnum spn, List<byte> RecvPacketBuff)
        {
            bool ret = false;

            int STposition = RecvPacketBuff.IndexOf(0xAA);
            int EDposition = RecvPacketBuff.IndexOf(0xAB);

            if (STposition >= 0 && EDposition > 0 && STposition < EDposition)
            {
                int CopySize = EDposition - STposition + 1;
                RecvPacketBuff.GetRange(STposition, CopySize);
            }

            foreach (byte data in RecvPacketBuff)
            {
                // The size check runs before each byte is handled, so a buffer that has reached
                // 1025 bytes is emptied and collection starts over.
                if (RecvCmdBuff[(int)spn].Count > 1024)
                {
                    RecvCmdBuff[(int)spn].Clear();
                    RecvCmdBuff[(int)spn] = new List<byte>();
                }

                switch (data)
                {
                    case 0xAA:
                        RecvCmdBuff[(int)spn].Clear();
                        RecvCmdBuff[(int)spn] = new List<byte>();
                        RecvCmdBuff[(int)spn].Add(data);

                        break;
                    case 0xAB:
                        // An 0xAB with nothing buffered is ignored.
                        if (RecvCmdBuff[(int)spn].Count > 0)
                        {
                            RecvCmdBuff[(int)spn].Add(data);

                            List<byte> DataBuff = new List<byte>(RecvCmdBuff[(int)spn]);
                            RecvCmdBuff[(int)spn].Clear();
                            RecvCmdBuff[(int)spn] = new List<byte>();

                            // A frame that passes is queued under the command lock, the same as on
                            // the framing path.
                            if (DataReceiveChk(ref DataBuff) == true)
                            {
                                lock (RecvCmdQueLock[(int)spn])
                                {
                                    RecvCmdQue[(int)spn].Enqueue(DataBuff);
                                }

                                ret = true;
                            }
                            else
                            {
                                RecvCmdBuff[(int)spn].Clear(); // 不完全データのAAABまでクリアするように
                                RecvCmdBuff[(int)spn] = new List<byte>();

                                // 再送を ( 本線属性処理でなくエラー処理も考慮 ) #####
                                UNIT_SEQ_Enum BaseUnitSeqNo = BaseForm.BaseUnit1.BaseUnitSeqGet();

                                // A failed frame moves the unit sequence from its receive-wait
                                // state back to the matching send state so the request goes out
                                // again. For example, UNIT_INFO_SEARCH_RECV_WAIT returns to
                                // UNIT_INFO_SEARCH_SEND, and RSSI_RESPONSE_RECV_WAIT returns to
                                // RSSI_REQUEST_SEND. States not listed, including UNSTARTED, are
                                // left unchanged.
                                switch (BaseUnitSeqNo)
                                {
                                    case UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_RECV_WAIT: // 1SEC データ要求データ送信完了通知
                                        BaseForm.BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_SEND);
                                        break;
                                    case UNIT_SEQ_Enum.UNIT_INFO_SEARCH_RECV_WAIT: // 900SEC  ユニット情報検索要求
                                        BaseForm.BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.UNIT_INFO_SEARCH_SEND);
                                        break;
                                    
                                    case UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_RECV_WAIT:
                                        BaseForm.BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_SEND);
                                        break;

                                    case UNIT_SEQ_Enum.PROBE_INFO_GET_RECV_WAIT: // 条件変更 要求データ
                                        BaseForm.BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.PROBE_INFO_GET_SEND);
                                        break;

                                    case UNIT_SEQ_Enum.ANALOG_UNIT_SETTING_RECV_WAIT: // 条件変更 計測値取得
                                        BaseForm.BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.ANALOG_UNIT_SETTING_SEND);
                                        break;

                                    case UNIT_SEQ_Enum.RSSI_RESPONSE_RECV_WAIT: // 条件変更 計測値取得
                                        BaseForm.BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.RSSI_REQUEST_SEND);
                                        break;

                                    case UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_RECV_WAIT: // 条件変更 ハブユニット データ要求
                                        BaseForm.BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_SEND);
                                        break;

                                    case UNIT_SEQ_Enum.SRAM_DATA_RESPONSE_RECV_WAIT: // 条件変更 ２KSRAMデータ
                                        BaseForm.BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.SRAM_DATA_REQUEST_SEND);
                                        break;

                                    case UNIT_SEQ_Enum.UNSTARTED:
                                        break;

                                }

                                ret = false;
                            }
                        }

                        break;
                    // ESC is buffered like any other data byte.
                    case 0x1B:
                        RecvCmdBuff[(int)spn].Add(data);
                        break;
                    default:
                        RecvCmdBuff[(int)spn].Add(data);
                        break;
                }
            }

            return ret;
        }


        /// <summary>
        /// Sends one packet immediately. DataAddCRC_ConvAA writes the CRC into the last two bytes
        /// of SrcBuff and builds the escaped wire frame. The frame goes to Tcp1 for LAN_HOST and to
        /// CommSERIAL for every other port. A false result from the transport adds one to
        /// SendErrCnt for that port.
        /// </summary>
        public bool DataSendEach(OcnPortNoEnum spn, byte[] SrcBuff)
        {

            bool ret = false;

            byte[] DataBuff = DataAddCRC_ConvAA(SrcBuff);

            switch (spn)
            {
                case OcnPortNoEnum.LAN_HOST:

                    ret = BaseForm.Tcp1.DataSend(DataBuff);



                    break;

                case OcnPortNoEnum.USB_HOST:
                    ret = BaseForm.CommSERIAL.DataSend(spn, DataBuff);
                    break;

                default:
                    ret = BaseForm.CommSERIAL.DataSend(spn, DataBuff);
                    break;
            }

            if (ret == false) //送信エラー
            {
                SendErrCnt_Up(spn); //エラーCNTカウントアップ
            }

            return ret;
        }
        #endregion


        #region 固有処理・メソッド
        /// <summary>
        /// SrcBuff is a frame without its end marker and must be at least two bytes long, with its
        /// last two bytes reserved for the CRC. The CRC covers every byte before those two,
        /// including SrcBuff[0]. The receiver checks from the 0xAA start marker, so SrcBuff[0] is
        /// expected to be 0xAA. The CRC is written into SrcBuff itself before the buffer is escaped
        /// and framed.
        /// </summary>
        public byte[] DataAddCRC_ConvAA(byte[] SrcBuff)
        {
            //CRC計算用のバッファーを作成
            var CalcBuff = new byte[SrcBuff.Length - 2];
            //CRC計算用にコピー
            Array.Copy(SrcBuff, CalcBuff, SrcBuff.Length - 2);

            //CRC16計算
            ushort CRC16_Data = BaseForm.Ocn1.CRC16Calc(CalcBuff);
            //CRC値をバッファーに書き込む
            ushort CRC16_1 = CRC16_Data;
            // Example: a CRC of 0x1A2B gives 0x1A here and 0x2B below, written high byte first to
            // match RecvChkCRC.
            CRC16_1 = (ushort)(CRC16_1 >> 8); //上位8ビットをシフトして下位8ビットに入れる
            CRC16_1 = (ushort)(CRC16_1 & 0xFF); //0x00FF上位8ビットを切り捨て
            ushort CRC16_2 = CRC16_Data;
            CRC16_2 = (ushort)(CRC16_2 & 0xFF);

            SrcBuff[SrcBuff.Length - 2] = (byte)CRC16_1;
            SrcBuff[SrcBuff.Length - 1] = (byte)CRC16_2;

            //AA AB以外をA9 AA等に置換する
            var SendBuff = BaseForm.Ocn1.Conv_A9_AA_AB_to_A900_A901_A902(SrcBuff);

            return SendBuff;
        }

        /// <summary>
        /// The frame CRC used on both send and receive: polynomial 0x1021, initial value 0xFFFF, no
        /// reflection and no final XOR. These are the CRC-16/CCITT-FALSE parameters. An empty
        /// buffer gives 0xFFFF.
        /// </summary>
        public ushort CRC16Calc(byte[] buf)
        {
            ushort CRC16 = CRC16_CCITT(0x1021, 0xFFFF, buf);

            return CRC16;
        }

        /// <summary>
        /// MSB-first bitwise CRC. Each byte is XORed into the high byte of crc. Then, for each of
        /// eight bits, the register shifts left and is XORed with the polynomial whenever the bit
        /// shifted out was 1. The starting register comes from the crc argument, so a CRC can be
        /// continued over further buffers.
        /// </summary>
        public ushort CRC16_CCITT(ushort CRC16POLY, ushort crc, byte[] buf)
        {
            var Length = buf.Length;

            for (var i = 0; i < Length; ++i)
            {
                ushort data = buf[i];
                crc = (ushort)(crc ^ (ushort)(data << 8));
                for (var j = 0; j < 8; ++j)
                {
                    crc = (ushort)(crc & 0xFFFF);
                    if ((crc & 0x8000) == 0x8000)
                    {
                        crc = (ushort)(crc << 1);
                        crc = (ushort)(crc ^ CRC16POLY); //poly1021
                    }
                    else
                    {
                        crc = (ushort)(crc << 1);
                    }
                }
            }

            return crc;
        }

        /// <summary>
        /// LSB-first CRC with polynomial 0xA001 (0x8005 bit-reversed), initial value 0 and no final
        /// XOR, which are the CRC-16/ARC parameters. Its results do not match CRC16Calc.
        /// </summary>
        public ushort CRC16StandardType(byte[] buf)
        {
            ushort crc = 0x0;
            ushort POLYNOMIAL = 0xA001;
            var Length = buf.Length;

            for (var i = 0; i < Length; ++i)
            {
                ushort data = buf[i];
                crc = (ushort)(crc ^ data);
                for (var j = 0; j < 8; ++j)
                {
                    if ((crc & 1) == 1)
                    {
                        crc = (ushort)(crc >> 1);
                        crc = (ushort)(crc ^ POLYNOMIAL);
                    }
                    else
                    {
                        crc = (ushort)(crc >> 1);
                    }
                }
            }

            return crc;
        }

        /// <summary>
        /// LSB-first CRC with polynomial 0x8408, initial value 0xFFFF and a final complement, which
        /// are the CRC-16/X-25 parameters.
        /// </summary>
        public ushort CRC16TeraTermType(byte[] buf)
        {
            ushort crc = 0xFFFF;
            ushort POLYNOMIAL = 0x8408; // bit reverse of 0x1021
            var Length = buf.Length;

            for (var i = 0; i < Length; ++i)
            {
                ushort data = buf[i];
                crc = (ushort)(crc ^ data);
                for (var j = 0; j < 8; ++j)
                {
                    if ((crc & 1) == 1)
                    {
                        crc = (ushort)(crc >> 1);
                        crc = (ushort)(crc ^ POLYNOMIAL);
                    }
                    else
                    {
                        crc = (ushort)(crc >> 1);
                    }
                }
            }

            // Applying ~ to a ushort yields an int, so the result is masked back to 16 bits before
            // narrowing.
            uint UintCrc = (uint)~crc;

            UintCrc = UintCrc & 0xFFFF;
            crc = (ushort)UintCrc;

            return crc;
        }

        /// <summary>
        /// Checks a decoded frame whose last two bytes are its CRC, high byte first, recomputing
        /// CRC16Calc over everything before them. buf needs at least two bytes. Example: [AA 03 10
        /// hi lo] passes when CRC16Calc([AA 03 10]) equals (hi &lt;&lt; 8) | lo.
        /// </summary>
        public bool RecvChkCRC(byte[] buf)
        {
            var Length = buf.Length;

            ushort ComparisonCRC16 = buf[Length - 2];
            ComparisonCRC16 = (ushort)(ComparisonCRC16 << 8);
            ComparisonCRC16 = (ushort)(ComparisonCRC16 | (ushort)(buf[Length - 1]));

            var CalcBuff = new byte[buf.Length - 2];
            Array.Copy(buf, CalcBuff, buf.Length - 2);

            ushort CalcCRC = CRC16Calc(CalcBuff);

            if ((CalcCRC == ComparisonCRC16))
            {
                return true;
            }

            return false;
        }
        #endregion
        #region A9エスケープ
        /// <summary>
        /// Runs the escaping on a sample with 0xA9, 0xAA and 0xAB inside the payload and discards
        /// the result. Traced through, the output is AA 01 02 03 A9 00 04 F9 05 A9 01 A9 02 06 F9
        /// A9 00 07 08 AB. The first byte is replaced by the start marker, 0xF9 passes through
        /// unchanged, and the end marker is appended.
        /// </summary>
        public void ConvTest()
        {
            var deta = new byte[] {0xAA
                , 0x01
                , 0x02
                , 0x03
                , 0xA9
                , 0x04
                , 0xF9
                , 0x05
                , 0xAA
                , 0xAB
                , 0x06
                , 0xF9
                , 0xA9
                , 0x07
                , 0x08
            };

            Conv_A9_AA_AB_to_A900_A901_A902(deta);
        }

        /// <summary>
        /// Index 0 of SrcBuf is not copied but replaced by 0xAA. Every later byte is copied, with
        /// 0xA9, 0xAA and 0xAB turned into A9 00, A9 01 and A9 02, and 0xAB is appended. The last
        /// source byte is treated as data, so SrcBuf carries no end marker. Bare 0xAA and 0xAB then
        /// appear only at the frame's ends, which the receive framing relies on. An empty SrcBuf
        /// still yields AA AB.
        /// </summary>
        public byte[] Conv_A9_AA_AB_to_A900_A901_A902(byte[] SrcBuf)
        {
            // A9 → A900に変換
            // AA → A901に変換（最初～最後のAA以外は）
            // AB → A902に変換（最初～最後のAB以外は）

            List<byte> Src_list = new List<byte>(SrcBuf);
            List<byte> Dst_list = new List<byte>();

            int Count = Src_list.Count;

            //データ変換処理
            int i = 1;
            Dst_list.Add(0xAA); // 先頭
            while (i < Count)
            {
                if (Src_list[i] == 0xA9)
                {
                    Dst_list.Add(0xA9);
                    Dst_list.Add(0x00);
                    i += 1;
                }
                else if (Src_list[i] == 0xAA)
                {
                    Dst_list.Add(0xA9);
                    Dst_list.Add(0x01);
                    i += 1;
                }
                else if (Src_list[i] == 0xAB)
                {
                    Dst_list.Add(0xA9);
                    Dst_list.Add(0x02);
                    i += 1;
                }
                else
                {
                    Dst_list.Add(Src_list[i++]);
                }
            }

            Dst_list.Add(0xAB); // 最終

            //'配列に変換
            byte[] DestBuff = Dst_list.ToArray();

            return DestBuff;
        }

        /// <summary>
        /// Compares the first two bytes of ChkBuff with the first two characters of each
        /// ListDataHandlingMarkCOF entry and returns the matching list index cast to the enum. The
        /// enum order must therefore follow the order the constructor adds the marks. ChkBuff needs
        /// at least two bytes. Returns NOT_APPLICABLE when nothing matches.
        /// </summary>
        public DataHandlingMarkCOF_Enum DataReceiveChkWiFiCOF(List<byte> ChkBuff)
        {
            for (int i = 0; i < ListDataHandlingMarkCOF.Count; i++)
            {
                string Mark = ListDataHandlingMarkCOF[i];

                if (ChkBuff[0] == Convert.ToByte(Mark[0]) && ChkBuff[1] == Convert.ToByte(Mark[1]))
                {
                    return (DataHandlingMarkCOF_Enum)i;
                }
            }

            return DataHandlingMarkCOF_Enum.NOT_APPLICABLE;
        }
        #endregion

        //▼▼▼▼▼▼'180629
        public void SendErrCnt_ClearAll()
        {
            for (var PortNo = OcnPortNoEnum.PIC; PortNo < OcnPortNoEnum.ENUM_MAX; ++PortNo)
            {
                SendErrCnt_Clear(PortNo);
            }
        }
        //▲▲▲▲▲▲'180629


        //▼▼▼▼▼▼'180628
        public void SendErrCnt_Clear(OcnPortNoEnum Spn)
        {
            SendErrCnt[(int)Spn] = 0;
        }

        public void RecvErrCnt_ClearAll()
        {
            for (var PortNo = OcnPortNoEnum.PIC; PortNo < OcnPortNoEnum.ENUM_MAX; ++PortNo)
            {
                RecvErrCnt_Clear(PortNo);
            }
        }

        public void RecvErrCnt_Clear(OcnPortNoEnum Spn)
        {
            RecvErrCnt[(int)Spn] = 0;
        }

        public void SendErrCnt_Up(OcnPortNoEnum Spn)
        {
            SendErrCnt[(int)Spn]++;
        }

        public void RecvErrCnt_Up(OcnPortNoEnum Spn)
        {
            RecvErrCnt[(int)Spn]++;
        }

        /// <summary>
        /// True once the port's send error count reaches its CONST.COMM_SEND_ERR_MAX limit. A limit
        /// of 0 makes it true immediately.
        /// </summary>
        public bool SendErrCnt_Chk(OcnPortNoEnum Spn)
        {
            int Cnt = SendErrCnt[(int)Spn];
            int Max = CONST.COMM_SEND_ERR_MAX[(int)Spn];

            if ((Cnt >= Max))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same rule as SendErrCnt_Chk, against CONST.COMM_RECV_ERR_MAX.
        /// </summary>
        public bool RecvErrCnt_Chk(OcnPortNoEnum Spn)
        {
            int Cnt = RecvErrCnt[(int)Spn];
            int Max = CONST.COMM_RECV_ERR_MAX[(int)Spn];

            if ((Cnt >= Max))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True if any port has reached either limit. Checking stops at the first port found.
        /// </summary>
        public bool ErrCntChkAll()
        {
            bool ret = false;

            for (OcnPortNoEnum PortNo = OcnPortNoEnum.PIC; PortNo < OcnPortNoEnum.ENUM_MAX; PortNo++)
            {
                if (BaseForm.Ocn1.SendErrCnt_Chk(PortNo))
                {
                    ret = true;
                    break;
                }

                if (BaseForm.Ocn1.RecvErrCnt_Chk(PortNo))
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }
        //▲▲▲▲▲▲'180628
        #endregion

        #region 通信制御用のタイマーのリセットおよび取得用
        public void ClearOperationTs()
        {
            // Restarts the form's OcnSw from zero. The lock keeps Reset and Start together, so
            // GetOperationTs on another thread never reads between them.
            lock (Form1Obj.OcnSwLock)
            {
                Form1Obj.OcnSw.Reset();
                Form1Obj.OcnSw.Start();
            }
        }

        public TimeSpan GetOperationTs()
        {
            TimeSpan ts;

            // Reads Elapsed under the same lock that ClearOperationTs uses.
            lock (Form1Obj.OcnSwLock)
            {
                ts = Form1Obj.OcnSw.Elapsed;
            }

            return ts;
        }
        #endregion

        #region 受信データ解析用メソッド"
        /// <summary>
        /// Checks a raw AA…AB frame in two steps and edits it in place: unescaping first, then
        /// markers, length and CRC. Each failing step raises its own counter. On success, CmdBuff
        /// is decoded and no longer has its trailing 0xAB.
        /// </summary>
        public bool DataReceiveChk(ref List<byte> CmdBuff)
        {
            bool ret = DataReceiveChkA9AAAB(ref CmdBuff);
            if (ret == false)
            {
                ErrCnt_A9AAAB++;
                return false;
            }

            ret = DataReceiveChkFormat(CmdBuff);
            if (ret == false)
            {
                ErrCnt_FormatChk++;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reverses Conv_A9_AA_AB_to_A900_A901_A902 in place, starting after the leading 0xAA. Each
        /// recognised pair collapses to one byte and scanning resumes after it, so a restored 0xA9
        /// is never paired again. An 0xA9 followed by any other byte is left as it is. Returns
        /// false only for an empty list. Example: AA 03 A9 01 c1 c2 AB becomes AA 03 AA c1 c2 AB.
        /// </summary>
        public bool DataReceiveChkA9AAAB(ref List<byte> CmdBuff)
        {
            if (CmdBuff.Count < 1)
            {
                return false;
            }

            // A900 → A9、A901 → AA、A902 → AB に戻す
            int i = 1;
            while (true)
            {
                // Stops once fewer than two bytes remain from i. The bound is recomputed every
                // pass because removals shorten the list.
                if (i > CmdBuff.Count - 2)
                {
                    break;
                }

                byte Data1 = CmdBuff[i];
                byte Data2 = CmdBuff[i + 1];

                if (Data1 == 0xA9 && Data2 == 0x00)
                {
                    CmdBuff[i] = 0xA9;
                    CmdBuff.RemoveAt(i + 1);
                    i += 1;
                }
                else if (Data1 == 0xA9 && Data2 == 0x01)
                {
                    CmdBuff[i] = 0xAA;
                    CmdBuff.RemoveAt(i + 1);
                    i += 1;
                }
                else if (Data1 == 0xA9 && Data2 == 0x02)
                {
                    CmdBuff[i] = 0xAB;
                    CmdBuff.RemoveAt(i + 1);
                    i += 1;
                }
                else
                {
                    i += 1;
                }
            }

            return true;
        }

        /// <summary>
        /// Needs at least four bytes, with 0xAA first and 0xAB last. The 0xAB is removed from the
        /// caller's list before the length is compared, so the list is shortened even if a later
        /// check fails. A non-zero byte 1 is a one-byte length counting the bytes after it: AA 03 x
        /// c1 c2 needs 3 + 2 = 5 bytes. A zero byte 1 means a 16-bit length in bytes 2 and 3,
        /// counted after those four header bytes: AA 00 01 02 needs 0x0102 + 4 = 262 bytes. The CRC
        /// is checked last.
        /// </summary>
        public bool DataReceiveChkFormat(List<byte> CmdBuff)
        {
            if (CmdBuff.Count < 4)
            {
                return false;
            }

            if (CmdBuff[0] != 0xAA)
            {
                return false;
            }

            if (CmdBuff[CmdBuff.Count - 1] != 0xAB)
            {
                return false;
            }

            //データ長チェック
            int DataLen = -1;
            if (CmdBuff[1] == 0x00)
            {
                DataLen = CmdBuff[2];
                DataLen = DataLen << 8;
                DataLen = DataLen | CmdBuff[3];
                DataLen = DataLen + 4;
            }
            else
            {
                DataLen = CmdBuff[1];
                DataLen = DataLen + 2;
            }

            CmdBuff.RemoveAt(CmdBuff.Count - 1);

            if (DataLen != CmdBuff.Count)
            {
                return false;
            }

            //CRCチェック
            byte[] ChkBuff = CmdBuff.ToArray();
            if (RecvChkCRC(ChkBuff) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Hands one validated frame from the port's RecvCmdQue to BaseUnit1.BaseUnitRecvMgt as an
        /// array. Returns false only when the queue is empty. When OperationInfo() is true it
        /// returns true without dequeuing, so the commands stay queued.
        /// </summary>
        public bool DataRecvThread2(OcnPortNoEnum RecvSpn)
        {
            //受信コマンドをRecvCmdQueから取得
            int DataCnt = -1;
            lock (RecvCmdQueLock[(int)RecvSpn])
            {
                DataCnt = RecvCmdQue[(int)RecvSpn].Count;
            }

            if (DataCnt < 1)
            {
                return false; //★受信コマンドなし
            }

            if (Form1Obj.OperationInfo())
            {
                return true; //★終了指示あり
            }

            List<byte> RecvCmd;
            lock (RecvCmdQueLock[(int)RecvSpn])
            {
                RecvCmd = new List<byte>(RecvCmdQue[(int)RecvSpn].Dequeue());
            }

            byte[] RecvCmdArray = RecvCmd.ToArray();
            BaseForm.BaseUnit1.BaseUnitRecvMgt(RecvSpn, RecvCmdArray);

            return true;
        }

        /// <summary>
        /// Builds the fixed ESC-prefixed mark lists and stores the owning form. No buffers, locks
        /// or threads exist until Init runs.
        /// </summary>
        public Ocn_Class(BaseForm Form1_OrgObj)
        {
            ListDataHandlingMarkZ = new List<String>();
            // A C# \x escape consumes up to four hex digits. These literals stay ESC, 'Z',
            // character only because 'Z' is not a hex digit, and a hex character placed right
            // after \x1B would change the escaped value.
            ListDataHandlingMarkZ.Add("\x1BZ0"); //Normal Data
            ListDataHandlingMarkZ.Add("\x1BZ1"); //CH1
            ListDataHandlingMarkZ.Add("\x1BZ2"); //CH2
            ListDataHandlingMarkZ.Add("\x1BZ3"); //CH3
            ListDataHandlingMarkZ.Add("\x1BZ4"); //CH4
            ListDataHandlingMarkZ.Add("\x1BZ5"); //CH5
            ListDataHandlingMarkZ.Add("\x1BZ6"); //CH6
            ListDataHandlingMarkZ.Add("\x1BZ7"); //CH7
            ListDataHandlingMarkZ.Add("\x1BZ8"); //CH8
            ListDataHandlingMarkZ.Add("\x1BZ9"); //CH9
            ListDataHandlingMarkZ.Add("\x1BZA"); //CH10
            ListDataHandlingMarkZ.Add("\x1BZB"); //CH11
            ListDataHandlingMarkZ.Add("\x1BZC"); //CH12
            ListDataHandlingMarkZ.Add("\x1BZD"); //CH13
            ListDataHandlingMarkZ.Add("\x1BZE"); //CH14
            ListDataHandlingMarkZ.Add("\x1BZF"); //CH15
            

            ListDataHandlingMarkCOF = new List<String>();
            // The order of these entries defines the DataHandlingMarkCOF_Enum value that
            // DataReceiveChkWiFiCOF returns for each mark.
            ListDataHandlingMarkCOF.Add("\u001BC"); //ロード設定完了通知
            ListDataHandlingMarkCOF.Add("\x1BO"); //起動完通知
            ListDataHandlingMarkCOF.Add("\u001BF"); //異常通知
            

            //BaseFormクラスを参照したい場所では、Me.Form1_Obj.XXXで、フォームのrprivateプロパティ、メソッドが参照できる。
            this.Form1Obj = Form1_OrgObj;
        }

        ~Ocn_Class()
        {
        }

        // 初期設定
        public void Init()
        {
            // Start and stop times both begin at the moment of initialization.
            Form1Obj.OcnStartTime = DateTime.Now;
            Form1Obj.OcnStopTime = DateTime.Now;

            ClearOperationTs();
            // InitBuff must come before either thread starts, because both loops lock and read the
            // per-port arrays it fills.
            InitBuff();

            Thread1Start();

            Thread2Start();
        }


        /// <summary>
        /// Queues a copy of SrcBuff for OCN1Send and returns true at once, so a failed send shows
        /// only in SendErrCnt. The copy also keeps the caller's array from receiving the CRC bytes
        /// that DataAddCRC_ConvAA writes later.
        /// </summary>
        public bool DataSend(OcnPortNoEnum spn, byte[] SrcBuff)
        {
            var DataBuff = new List<byte>(SrcBuff);

            lock (SendPacketQueLock[(int)spn])
            {
                SendPacketQue[(int)spn].Enqueue(DataBuff);
            }

            return true;
        }

        //▼▼▼▼▼▼'180629
        public bool DataSendThread(OcnPortNoEnum spn)
        {
            // Sends queued packets for one port and returns the last send result, or false if
            // nothing was queued. Normally one packet goes out per call. When OperationInfo() is
            // true or DisableOcnBaseUnitRecvData is 1, the whole queue is drained. After each
            // send, the port's available bytes are read and framed at once, as in DataRecvThread,
            // so replies are handled in step with requests.
            int datacnt = -1;
            lock (SendPacketQueLock[(int)spn])
            {
                datacnt = SendPacketQue[(int)spn].Count;
            }

            if (datacnt < 1)
            {
                return false;
            }

            bool ret = false;

            if (Form1Obj.OperationInfo() == true || BaseForm.BaseUnit1.DisableOcnBaseUnitRecvData == 1)
            {
                // The count is read outside the lock, so packets DataSend adds while this loop
                // runs are sent in the same drain.
                while (!(SendPacketQue[(int)spn].Count == 0))
                {
                    List<byte> SrcPacket;
                    lock (SendPacketQueLock[(int)spn])
                    {
                        SrcPacket = new List<byte>(SendPacketQue[(int)spn].Dequeue());
                    }

                    var SendData = SrcPacket.ToArray();
                    ret = DataSendEach(spn, SendData);

                    int RecvCnt = -1;

                    do
                    {
                        RecvCnt = -1;
                        try
                        {
                            // The serial list is indexed by spn whatever the port's transport. Any
                            // exception ends the read phase for this packet.
                            RecvCnt = BaseForm.CommSERIAL.ListSerialPorts[(int)spn].BytesToRead;
                        }
                        catch (Exception)
                        {
                            break;
                        }

                        if (RecvCnt < 1)
                        {
                            break;
                        }

                        byte[] ArrayBuff = new byte[RecvCnt];

                        try
                        {
                            BaseForm.CommSERIAL.ListSerialPorts[(int)spn].Read(ArrayBuff, 0, RecvCnt);
                        }
                        catch (Exception)
                        {
                            break;
                        }

                        List<byte> Buff1 = new List<byte>(ArrayBuff);
                        lock (BaseForm.Ocn1.RecvPacketQueLock[(int)spn])
                        {
                            BaseForm.Ocn1.RecvPacketQue[(int)spn].Enqueue(Buff1);
                        }
                    } while (!(RecvCnt == 0));

                    //受信データをRecvPacketQueから取得

                    while (!(BaseForm.Ocn1.RecvPacketQue[(int)spn].Count == 0))
                    {
                        try
                        {
                            List<byte> Buff2;
                            lock (BaseForm.Ocn1.RecvPacketQueLock[(int)spn])
                            {
                                // The count is tested outside the lock. If OCN2Recv empties the
                                // queue first, Dequeue throws, and the empty catch lets the loop
                                // test end it.
                                Buff2 = new List<byte>(BaseForm.Ocn1.RecvPacketQue[(int)spn].Dequeue());
                                BaseForm.Ocn1.DataReceiveMgtWithFilterAAAB(spn, Buff2);
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Yields the rest of the time slice between packets.
                    Thread.Sleep(0);
                }
            }
            else
            {
                List<byte> SrcPacket;
                lock (SendPacketQueLock[(int)spn])
                {
                    // One packet per call in this mode. The rest go out on later passes of
                    // DoWork1.
                    SrcPacket = new List<byte>(SendPacketQue[(int)spn].Dequeue());
                }

                var SendData = SrcPacket.ToArray();
                ret = DataSendEach(spn, SendData);
            }

            return ret;
        }
        //▲▲▲▲▲▲'180629
        #endregion

    }

}
