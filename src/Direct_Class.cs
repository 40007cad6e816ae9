/*
 * Relays byte frames between the host PC link and the serial PIC link on a background worker
 * started by Init. Each worker pass calls Direct_RecvPc, which takes at most one host frame and
 * either handles its command here or forwards it to the PIC. It then calls Direct_RecvPic, which
 * sends at most one PIC frame back to the host port that last delivered data. USB and PIC bytes
 * arrive as chunks in Ocn1's per-port packet queues, and DirectRecvSendChk cuts them into frames,
 * keeping one carry-over buffer per port.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

#pragma warning disable IDE1006       //これがないと下記の warning CS8618, warning CS0169の警告 が5つも出てしまう。 ({ get; set; }も上記warningが出ないように追加した。)

namespace MultiChAnemo1
{
    public class Direct_Class
    {
        public BaseForm Form1Obj;

        public ScreenLock screenlock;

        /// <summary>
        /// Run flag: DoWork1 leaves its loop once this is false, and Thread1Start refuses to start
        /// while it is true.
        /// </summary>
        public bool DoFlag;
        public Thread Thread1;
        public int Thread1_ID;
        /// <summary>
        /// The worker itself sets RUNNING, and STOPPED when its loop ends; Thread1WaitExit polls
        /// this to know the loop has finished.
        /// </summary>
        public ThreadInfoEnum ThreadInfo;

        public Stopwatch TimeOutSw;

        public object TimeOutSwLock = new object();

        /// <summary>
        /// Holds bytes from the PIC queue that do not yet form a complete frame; they carry over
        /// between calls.
        /// </summary>
        private List<byte> ListRecvBuffPic = new List<byte>();   //( == DisableOcnBaseUnit)
        private List<byte> ListRecvBuffUsb = new List<byte>();   //( == DisableOcnBaseUnit)

        private bool RecvFlagNET;
        private bool RecvFlagUSB;

        /// <summary>
        /// Reply to command 0xE0; only its first six bytes are handed to Ocn1.DataSend.
        /// </summary>
        private readonly byte[] Reply0xE0_CmdData = new byte[]{
                        170,      //Start-Code
                        0x04,     //Packet Length
                        0xE0,     //CMD
                        1,        //status
                        0xDA,    //Check Sum
                        0x4E,    //Check Sum
                        171,      //End-Code
        };

        /// <summary>
        /// Returns one complete USB host frame per call in PassingBuf, or false and leaves
        /// PassingBuf untouched. Only one queued chunk is appended per call, so a frame split over
        /// several chunks is returned only after several calls, and bytes after the frame stay
        /// buffered.
        /// </summary>
        public bool Direct_RecvUsbChk(ref byte[] PassingBuf)
        {
            int que_cnt = -1;

            lock (BaseForm.Ocn1.RecvPacketQueLock[(int)OcnPortNoEnum.USB_HOST])
            {
                que_cnt = BaseForm.Ocn1.RecvPacketQue[(int)OcnPortNoEnum.USB_HOST].Count;
            }

            if (que_cnt > 0)
            {
                List<byte> BuffLS = new List<byte>();
                // The count is checked again under a second lock because the queue may have been
                // emptied after the first check; in that case an empty list is appended.
                lock (BaseForm.Ocn1.RecvPacketQueLock[(int)OcnPortNoEnum.USB_HOST])
                {
                    if (BaseForm.Ocn1.RecvPacketQue[(int)OcnPortNoEnum.USB_HOST].Count > 0)   //送信スレッドが先に取り出していることがある
                    {
                        BuffLS = (BaseForm.Ocn1.RecvPacketQue[(int)OcnPortNoEnum.USB_HOST]).Dequeue();
                    }
                }
                ListRecvBuffUsb.AddRange(BuffLS);
            }

            List<byte> ListTransferBuff = new List<byte>();

            bool ret = DirectRecvSendChk(ref ListRecvBuffUsb, ref ListTransferBuff);

            if (!ret || ListTransferBuff.Count < 1)
            {
                return false;
            }

            PassingBuf = ListTransferBuff.ToArray();

            return true;
        }

        /// <summary>
        /// Cuts the first frame, from start byte 170 to the first 171 after it, out of ListRecvBuff
        /// and returns it in ListTransferBuff. Example: [5,170,1,2,171,9] drops the 5, yields
        /// [170,1,2,171] and leaves [9]. With fewer than four bytes, or a start byte with no end
        /// byte yet, the buffer is left as is so later calls can add bytes.
        /// </summary>
        private bool DirectRecvSendChk(ref List<byte> ListRecvBuff, ref List<byte> ListTransferBuff)
        {
            if (ListRecvBuff.Count < 4)
            {
                return false;
            }

            bool isStartCodeExist = ListRecvBuff.Contains(170);
            bool isEndCodeExist = ListRecvBuff.Contains(171);
            int StartIndex = ListRecvBuff.IndexOf(170);
            int EndIndex = ListRecvBuff.IndexOf(171);

            // With no start byte, nothing in the buffer can begin a frame, so the whole buffer is
            // discarded.
            if (!isStartCodeExist)
            {
                ListRecvBuff.Clear();
                return false;
            }

            if (isStartCodeExist && !isEndCodeExist)
            {
                 return false; // 受信継続
            }

            if (isStartCodeExist)
            {
                // Example: [171,9,170,3] has its start at 2 and its end at 0, so the two bytes
                // before the start are removed, and no frame is cut until a 171 follows the start.
                if (isEndCodeExist && StartIndex > EndIndex)
                {
                    // Endが先に来たら、Start前を除去
                    ListRecvBuff.RemoveRange(0, StartIndex);
                    return false;
                }
            }
            
            if (isStartCodeExist)
            {
                if (isEndCodeExist && StartIndex < EndIndex)
                {
                    if (StartIndex > 0)
                    {
                        ListRecvBuff.RemoveRange(0, StartIndex); //StartIndex以前を除去  
                        // Recomputed because removing the prefix shifted every position.
                        EndIndex = ListRecvBuff.IndexOf(171);
                    }
                    ListTransferBuff = ListRecvBuff.GetRange(0, EndIndex + 1);
                    ListRecvBuff.RemoveRange(0, EndIndex + 1);     //EndIndex以前を除去  
                    return true;
                }
            }
            return false; // それ以前
        }




        /// <summary>
        /// Sends at most one complete PIC frame to the port held in RecvDestinationPC. True means a
        /// frame was taken from the buffer, even if that port is neither LAN_HOST nor USB_HOST and
        /// nothing was sent; send results are ignored.
        /// </summary>
        public bool Direct_RecvPic()
        {
            byte[] PassingBuf = new byte[0];

            bool ret = Direct_RecvPicChk(ref PassingBuf);

            if (!ret) {
                return false;
            }

            OcnPortNoEnum SendPortNo = BaseForm.BaseUnit1.RecvDestinationPC;

            if (SendPortNo == OcnPortNoEnum.LAN_HOST)
            {
                //<<== Ethernet
                BaseForm.Tcp1.DataSend(PassingBuf);
            }
            if (SendPortNo == OcnPortNoEnum.USB_HOST)
            {
                //<<== USB
                BaseForm.CommSERIAL.DataSend(SendPortNo, PassingBuf);
            }

            return true;
        }



        /// <summary>コンストラクタ </summary>
        public Direct_Class(BaseForm Form1_OrgObj)
        {
            Form1Obj = Form1_OrgObj;
        }
        public Direct_Class() { }   //<--ビルド警告回避用に追記。
        ~Direct_Class() { }         //<--ビルド警告回避用に追記。

        public void Init()
        {
            Thread1Start();

            ListRecvBuffPic = new List<byte>();
            ListRecvBuffPic.Clear();

            ListRecvBuffUsb = new List<byte>();
            ListRecvBuffUsb.Clear();
        }

        /// <summary>
        /// Each pass waits on the suspend event when suspension is requested, sleeps 5 ms, and
        /// exits when the load stage drops below 1 or DoFlag is cleared. From stage 2 it sleeps a
        /// second per pass, whatever OperationInfo returns, until BaseUnitInfoSendFlag is set.
        /// After that it relays one host frame and one PIC frame per pass.
        /// </summary>
        public void DoWork1()
        {
            ThreadInfo = ThreadInfoEnum.RUNNING;
            Thread1_ID = Thread.CurrentThread.ManagedThreadId;
            while (true)
            {
                // for Suspend()
                if (BaseForm.AutoEventSuspendFlag[(int)ThreadEnum.Direct1] == true)
                {
                    BaseForm.AutoEvent[(int)ThreadEnum.Direct1].WaitOne();
                }

                Thread.Sleep(5);
                if (!(BaseForm.FormLoadCompleted >= 1) || !(DoFlag))
                {
                    break;
                }

                if (BaseForm.FormLoadCompleted >= 2)
                {
                    if (!BaseForm.BaseUnit1.BaseUnitInfoSendFlag)
                    {
                        if (!Form1Obj.OperationInfo())
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                        Thread.Sleep(1000);
                        continue;
                    }
                    Direct_RecvPc();
                    Direct_RecvPic();
                    continue;
                }
            }
            DoFlag = false;
            ThreadInfo = ThreadInfoEnum.STOPPED;
        }

        public void Thread1Start()
        {
            // A call while the worker is RUNNING, or while DoFlag is still set, does nothing.
            if ((ThreadInfo != ThreadInfoEnum.RUNNING) && !DoFlag)
            {
                ThreadInfo = ThreadInfoEnum.UNSTARTED;
                DoFlag = true;
                Thread1 = new Thread(DoWork1);
                Thread1.IsBackground = true;
                Thread1.Priority = ThreadPriority.BelowNormal;
                Thread1.Name = "Direct1";
                Thread1.Start();
                return;
            }
        }

        /// <summary>
        /// Setting the auto event wakes a worker parked in WaitOne so it sees DoFlag false. The
        /// wait loop pumps Windows messages, which lets the worker's Form1Obj.Invoke calls finish
        /// if this runs on the UI thread. Setting UNSTARTED at the end lets Thread1Start run again.
        /// </summary>
        public void Thread1WaitExit()
        {
            if (Thread1 != null)
            {
                DoFlag = false;
                BaseForm.AutoEvent[(int)ThreadEnum.Direct1].Set();
                while ((ThreadInfo != ThreadInfoEnum.STOPPED) && (ThreadInfo != ThreadInfoEnum.UNSTARTED))
                {
                    Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                }
                Thread1.Join();
                Thread1.Abort();
            }
            ThreadInfo = ThreadInfoEnum.UNSTARTED;
        }

        // ポートからのデータ受信処理(取り込んだバイトデータがnullの場合はfalse)
        public bool Direct_RecvPc()
        {
            // Takes at most one host chunk: in USB_HOST mode a complete frame from the USB queue,
            // otherwise a raw TCP read from Tcp1.Direct_RecvNetChk. The port that supplied it goes
            // into RecvDestinationPC so PIC replies return there. The result is that of the
            // handler or the forward; for 0xE0 and 0xE1 it stays false even when the command is
            // handled.
            Byte[] PassData = new Byte[0];

            OcnPortNoEnum PortNo = BaseForm.BaseUnit1.RecvDestinationPC;

            if (BaseForm.Ocn1.OcnPC_MethodKind == OcnPC_MethodKindEnum.USB_HOST)
            {
                RecvFlagNET = false;
                RecvFlagUSB = Direct_RecvUsbChk(ref PassData);
                if (RecvFlagUSB)
                {
                    BaseForm.BaseUnit1.RecvDestinationPC = OcnPortNoEnum.USB_HOST;
                    PortNo = OcnPortNoEnum.USB_HOST;
                }
            }
            else
            {
                RecvFlagUSB = false;
                RecvFlagNET = BaseForm.Tcp1.Direct_RecvNetChk(ref PassData);
                if (RecvFlagNET)
                {
                    BaseForm.BaseUnit1.RecvDestinationPC = OcnPortNoEnum.LAN_HOST;
                    PortNo = OcnPortNoEnum.LAN_HOST;
                }
            }

            if (!RecvFlagNET && !RecvFlagUSB)
            {
                return false; // 受信なし
            }

            // Without at least a start byte, a length byte and a command byte there is nothing to
            // dispatch, so the data is dropped.
            if (PassData.Length < 3 || PassData[0] != 170)
            {
                return false; // 受信継続（CMDまで無い電文は捨てる）
            }

            bool ret = false;

            // pass to BaseUnit class
            int CMD = PassData[2];
            switch (CMD)
            {
                case 0x20: // CMD_GET_BASE_UNIT_INFO
                    ret = BaseForm.BaseUnit1.RecvBaseUnitInfoGet(PortNo, PassData);
                    break;

                case 0x40: // CMD_GET_UNIT_INFO
                    ret = BaseForm.BaseUnit1.RecvUnitInfoGetPC(0x40, PortNo, PassData);
                    break;
                case 0x41: // PROBE INFO
                    ret = BaseForm.BaseUnit1.ProbeInfoRequestRecvPC(0x41, PortNo, PassData);
                    break;

                // A seven-byte 0x5F frame goes to the handler without an ID; any other length goes
                // to the one with an ID.
                case 0x5F:
                    if (PassData.Length == 7)
                    {
                        ret = BaseForm.BaseUnit1.UnitOutputPowerSendPC_NoneID(0x5F, PortNo, PassData);
                    }
                    else
                    {
                        ret = BaseForm.BaseUnit1.UnitOutputPowerSendPC_WithID(0x5F, PortNo, PassData);
                    }
                    break;

                case 0xE0:
                    // The byte after the command is stored, and the request flag tells BaseUnit1
                    // to apply it.
                    BaseForm.BaseUnit1.DisableOcnBaseUnitRecvData = PassData[3]; //0:disable 1:enable
                    BaseForm.BaseUnit1.DisableOcnBaseUnitRequestFlag = true;

                    BaseForm.Ocn1.DataSend(PortNo, Reply0xE0_CmdData.Take(6).ToArray()); // DataSendがCRCとABを付ける
                    // Invoke waits until the lock screen has closed on the UI thread.
                    if (screenlock != null)
                    {
                        Form1Obj.Invoke((Action)(() => screenlock.Close()));   //表示中のロック画面は閉じてから手放す
                        screenlock = null;
                    }
                    break;
                case 0xE1:
                    int PassInt = PassData[3];
                    if (PassInt == 1)
                    {
                        // Runs on the UI thread; a missing or disposed lock screen is replaced
                        // before Show is called.
                        Form1Obj.Invoke((Action)(() =>
                        {
                            if (screenlock == null || screenlock.IsDisposed)
                            {
                                screenlock = new ScreenLock();
                            }
                            screenlock.Show();
                        }));
                    }
                    else
                    {
                        Form1Obj.Invoke((Action)(() =>
                        {
                            // Errors from closing, such as when no lock screen exists, are ignored
                            // so the flag updates below still run.
                            try
                            {
                                screenlock.Close();
                                screenlock.Dispose();
                                screenlock = null;
                            }
                            catch
                            { }

                            BaseForm.BaseUnit1.DisableOcnBaseUnitRecvData = 0; //0:disable 1:enable
                            BaseForm.BaseUnit1.DisableOcnBaseUnitRequestFlag = true;

                            BaseForm.BaseUnit1.ScanSeq_Flg = false;
                            BaseForm.BaseUnit1.ModbusSeq_Flg = false;
                        }));
                    }
                    break;

                default:
                    {
                        OcnPortNoEnum SendPortNo = OcnPortNoEnum.PIC;
                        // Any other command is forwarded unchanged to the PIC.
                        ret = BaseForm.CommSERIAL.DataSend(SendPortNo, PassData);
                    }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// PIC counterpart of Direct_RecvUsbChk, using the PIC queue and ListRecvBuffPic in the
        /// same way.
        /// </summary>
        public bool Direct_RecvPicChk(ref byte[] PassingBuf)
        {
            int que_cnt = -1;

            lock (BaseForm.Ocn1.RecvPacketQueLock[(int)OcnPortNoEnum.PIC])
            {
                que_cnt = BaseForm.Ocn1.RecvPacketQue[(int)OcnPortNoEnum.PIC].Count;
            }

            if (que_cnt > 0)
            {
                List<byte> BuffLS = new List<byte>();
                lock (BaseForm.Ocn1.RecvPacketQueLock[(int)OcnPortNoEnum.PIC])
                {

                    if (BaseForm.Ocn1.RecvPacketQue[(int)OcnPortNoEnum.PIC].Count > 0)   //送信スレッドが先に取り出していることがある
                    {
                        BuffLS = (BaseForm.Ocn1.RecvPacketQue[(int)OcnPortNoEnum.PIC]).Dequeue();
                    }
                }
                ListRecvBuffPic.AddRange(BuffLS);
            }

            List<byte> ListTransferBuff = new List<byte>();
            bool ret = DirectRecvSendChk(ref ListRecvBuffPic, ref ListTransferBuff);
            if (!ret || ListTransferBuff.Count < 1)
            {
                return false;
            }
            PassingBuf = ListTransferBuff.ToArray();
            return true;
        }
    }
}
