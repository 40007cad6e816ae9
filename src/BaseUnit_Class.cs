/*
 * Runs the base's side of a polled link to hub and analog units, and also acts as a Modbus
 * register server for a host PC. Two worker threads share the work. The BaseUnitSend thread
 * (DoWork2) calls BaseUnitSendSwitch after a 10 ms sleep on each pass; that method sends the frame
 * for the current UnitSeqKind step and sets the matching wait step. The UnitSeq1 thread (DoWork1)
 * runs the scan state machine on UnitConnectScanSeq and the measurement timing in
 * CmdMsrSeq_SendWait after a 5 ms sleep. BaseUnitRecvMgt sends an incoming frame either to standby
 * handlers, which relay between PC and units, or to reply handlers, which fill BaseForm.Hub, the
 * Modbus banks and the published unit lists and then advance UnitSeqKind. A scan runs in three
 * phases (unit information, output power, probe information), and a measurement cycle broadcasts
 * data requests, collects the replies and pushes analog outputs, with small lock objects guarding
 * the state the threads share.
 */
using System;
using System.IO.Ports;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace MultiChAnemo1
{
    /// <summary>
    /// Per-base state and sequencing. Many methods reach shared objects through static BaseForm
    /// members (Hub, Ocn1, FileXml1, Storage1, BaseUnit1) instead of fields, so the effects of a
    /// call often land outside this instance.
    /// </summary>
    public class BaseUnit_Class
    {
        public const int SCREEN_SAVER_UNIT_SCAN_STOP_MSEC = 5000;
        public const int MAX_MOUNTAIN_VOL = 3;

        /// <summary>
        /// Raw replies to the unit-information command (0x40) collected during a scan.
        /// RecvUnitInfoGet appends to the Local list. UnitConnectSeqPrepareStart and
        /// UnitConnectSeq_EXIT_MGT_TransDataMakePC copy it into ListRecvCmd40 under
        /// LockListRecvCmd40, and RecvUnitInfoGetPC replays that copy to the PC. The list copies
        /// hold the same byte arrays, so end marks set during a replay also change the frames
        /// stored here.
        /// </summary>
        public List<byte[]> ListRecvCmd40;
        public List<byte[]> ListRecvCmd40Local;
        public Object LockListRecvCmd40;

        /// <summary>
        /// RecvRSSI_CodeSearch is the working list of one RSSI pass. SendRSSI_Request publishes a
        /// copy into RecvRSSI_Code under LockRecvRSSI_Code once MountainCnt has reached
        /// ScanResultMountainVol.
        /// </summary>
        public List<int> RecvRSSI_Code;
        public List<int> RecvRSSI_CodeSearch;
        public Object LockRecvRSSI_Code;

        /// <summary>
        /// Guards UnitConnectScanSeq. Inside this class that field is read and written only through
        /// UnitConnectScanSeqGet and UnitConnectScanSeqChange, so Thread1 and the reply handlers
        /// see a consistent scan state.
        /// </summary>
        public Object LockUnitConnectScanSeq;
        public bool ScreenSaver_UnitScanStopRequest;
        public Stopwatch ScreenSaver_UnitScanStopSw;

        /// <summary>
        /// Output-power replies (0x5F) collected by RecvOutputPowerResponse during a scan. They are
        /// published the same way as the 0x40 lists, and UnitOutputPowerSendPC_NoneID replays them
        /// to the PC.
        /// </summary>
        public List<byte[]> ListRecvCmd5f;
        public List<byte[]> ListRecvCmd5fLocal;
        public Object LockListRecvCmd5f;

        /// <summary>
        /// Counts hub data frames processed while Modbus mode is off. It is a UInt16, so after
        /// 65535 it wraps to 0.
        /// </summary>
        UInt16 KeisokuPanelDisp_DataCnt;

        /// <summary>
        /// Latest stored-data (SRAM) reply for one hub. SendSRAMdata_Request sets RecvSRAMflag to
        /// FIX_MINUS1 before sending, and RecvSRAMdata_Response sets it to 1 as its last step, both
        /// under LockRecvSRAMssw. A reader therefore polls for 1 before trusting the record.
        /// </summary>
        public Storage_Class.StructStream RecvSRAMssw;
        public Object LockRecvSRAMssw;
        public int RecvSRAMflag;

        /// <summary>
        /// Button captions drawn by MsgBoxInitEach, indexed by key number. Entry i is drawn onto
        /// ListPictureBoxMboxKey[i] at MboxKeyStrPos_*[i]. All of these lists must keep the same
        /// order and four entries each, or an index goes out of range.
        /// </summary>
        public static readonly List<String> MBOX_KEY_STRING = new List<String>
        {
            Properties.Resources.FILE_KEY_STR8,
            Properties.Resources.FILE_KEY_STR9,
            Properties.Resources.MBOX_KEY_STRING_YES,
            Properties.Resources.MBOX_KEY_STRING_NO,
        };

        /// <summary>
        /// BackModeTransitionChk opens the mode dialog on its third call inside one 5000 ms window.
        /// A call made after the window has run out first restarts both the window and the count.
        /// </summary>
        private const int BACK_MODE_TRANSITION_TIMER_MSEC_MAX = 5000;
        private const int BACK_MODE_TRANSITION_CNT_MAX = 3;

        /// <summary>
        /// The owning form. Worker-thread code touches its controls through Form1Obj.Invoke, which
        /// runs the delegate on the UI thread and blocks the caller until it finishes.
        /// </summary>
        public BaseForm Form1Obj;

        /// <summary>
        /// Screen-lock window shown by the 0xE1 PC command or by writing 1 to Modbus register 11.
        /// It is set to null after closing, so the next lock request builds a fresh window.
        /// </summary>
        public ScreenLock screenlock;

        public int cid;
        public bool DataSaveReqFlag;

        /// <summary>
        /// Hub and analog counts of the last finished scan, copied from the *Search counters in
        /// UnitInfoSearchSend. They stay FIX_MINUS1 until a scan finishes, which makes loops
        /// bounded by them (RecvDataClr) run zero times.
        /// </summary>
        public Int32 HubUnitVol;
        public Int32 AnalogUnitVol;
        /// <summary>
        /// Mountain count found by the last scan. UnitInfoSearchSend copies MountainCnt here once
        /// it has moved past 0, and DataRequestSend and SendRSSI_Request compare MountainCnt
        /// against it to decide when a pass is over.
        /// </summary>
        public Int32 ScanResultMountainVol;
        /// <summary>
        /// Cursor over mountain indices shared by the scan and measurement steps. Senders set it to
        /// the target unit's mountain before building a frame. End-point replies and timeouts
        /// increment it, and several exits reset it to 0.
        /// </summary>
        public Int32 MountainCnt;
        /// <summary>
        /// Position cursor for the step-by-step senders. AnalogOutSend and AnalogOutSettingSend
        /// treat it as the UnitList index to search from, and ProbeInfoRequestSend treats it as the
        /// lowest hub ID still to query. Depending on the phase, it is reset to 0 or 1.
        /// </summary>
        public Int32 GlobalSendUnitNo;
        public Int32 GlobalSendHubCnt;
        /// <summary>
        /// Position of the next accepted unit within the current mountain during a scan. It is
        /// stored as SendUnitNo in each StructUnit and set back to 0 when an end-point reply closes
        /// the mountain.
        /// </summary>
        public Int32 GlobalRecvUnitNo;
        /// <summary>
        /// Count of high-hub replies in the current mountain. A high hub takes a ListHub slot and a
        /// hub ID entry but is not added to UnitListSearch, so only this counter and the flag below
        /// record it.
        /// </summary>
        public Int32 GlobalRecvHighUnitNo;
        public Boolean GlobalRecvHighUnitFlg;
        /// <summary>
        /// Running counters for the current scan, reset by UnitInfoSearchInit. The value before the
        /// increment indexes ListHub or AnalogData, and the value after it becomes the 1-based
        /// UnitNo. For example, the first hub fills ListHub[0] and is named HUB01.
        /// </summary>
        public Int32 HubUnit_ConsecutiveNo;
        public Int32 AnalogUnit_ConsecutiveNo;
        /// <summary>
        /// Highest consecutive number reached for each kind. Unlike the counters above,
        /// UnitInfoSearchInit does not reset these, so they keep the maximum across scans.
        /// </summary>
        public Int32 RecvMaxID_No_HUB;
        public Int32 RecvMaxID_No_Analog;
        /// <summary>
        /// Port for the next unit frame. BaseUnitSeqSendSpnSet sets both it and
        /// RecvDestinationCommon to PIC.
        /// </summary>
        public OcnPortNoEnum SendDestination;
        /// <summary>
        /// Port whose silence RecvTimeoutChk watches. BaseUnitRecvMgt sets it to the port of each
        /// received frame, and BaseUnitSeqSendSpnSet sets it back to PIC.
        /// </summary>
        public OcnPortNoEnum RecvDestinationCommon;
        /// <summary>
        /// Port used to answer the PC. It is set from the port a PC command arrived on, and Init
        /// defaults it to USB_HOST.
        /// </summary>
        public OcnPortNoEnum RecvDestinationPC;

        /// <summary>
        /// Request flags polled by BaseUnitSeqOther on the Thread2 loop; each is cleared once its
        /// frame has gone out.
        /// </summary>
        public Boolean SendSSID_ReqFlag;
        public Boolean SendExAP_SSID_PASS_ReqFlag;

        /// <summary>
        /// Groups built from UnitList by CreateGroupList; the tree view is built from them.
        /// </summary>
        public List<StructGroup> GroupList;

        /// <summary>
        /// WiFiWaitSw restarts when DoWork1 begins. Init replaces BaseSw with a new running
        /// stopwatch.
        /// </summary>
        public Stopwatch WiFiWaitSw;
        public Stopwatch BaseSw;
        public Object LockBaseSw;

        /// <summary>
        /// Font family used for the key captions drawn in MsgBoxInitEach.
        /// </summary>
        public String CommonFontName;

        /// <summary>
        /// In RecvTimeoutChk, the fifth data-request timeout counted on one port stops the
        /// measurement through OcnStopMgt_FromKeisoku.
        /// </summary>
        private const ushort OPERATION_RECV_TIMEOUT_CNT_MAX = 5;

        /// <summary>
        /// When ScanSeq_Flg is true, UnitConnectScanSeqMgt sends SCAN_START back to SCAN_UNSTARTED
        /// and leaves the other scan states idle. It is set when SCAN_COMPLETE runs while
        /// ModbusSeq_Flg is true.
        /// </summary>
        public Boolean ModbusSeq_Flg;
        public Boolean ScanSeq_Flg;

        /// <summary>
        /// Set at construction. It is cleared when the last hub's probe reply carries the end mark,
        /// or when ProbeInfoRequestSend finds no hub left. Once it is false, SCAN_UNSTARTED no
        /// longer starts scans, and UnitConnectSeq_EXIT_MGT runs the first-update step.
        /// </summary>
        public Boolean FirstScanFlg;

        /// <summary>
        /// Set when the user answers YES in BackModeTransitionChk. While it is set, each later call
        /// only runs OperationExitChk.
        /// </summary>
        public bool BackModeTransitionFlag;
        Stopwatch BackModeTransitionTimer;
        ushort BackModeTransitionCnt;

        /// <summary>
        /// Thread2 loop control. Thread2Start sets DoFlag2 true and Thread2WaitExit clears it.
        /// DoWork2 reports RUNNING, then STOPPED through Thread2Info, which Thread2WaitExit polls.
        /// </summary>
        public bool DoFlag2;
        public System.Threading.Thread Thread2;
        public Int32 Thread2_ID;
        public ThreadInfoEnum Thread2Info;

        /// <summary>
        /// Measurement send phase (SEND_DURING, RECV_DURING, SEND_WAIT), read and written under
        /// LockCmdMsrSeq through GetCmdMsrSeq and SetCmdMsrSeq.
        /// </summary>
        public CmdMsrSeq_Enum CmdMsrSeq;
        public Object LockCmdMsrSeq;
        /// <summary>
        /// Grace time added to the set duration in CmdMsrSeq_StopTimeOutWaiting. UnitTimeOutMaxGet
        /// fills it with the largest port timeout among the known units.
        /// </summary>
        public TimeSpan UnitTimeOutMaxTs;


        public UnitMsrSeq_Enum UnitMsrSeq;

        /// <summary>
        /// Current step of the send/receive state machine. BaseUnitSendSwitch sends for a *_SEND
        /// step and the sender sets a *_RECV_WAIT step. Reply handlers accept frames only in their
        /// wait step and then choose the next step, and RecvTimeoutChk recovers waits that last too
        /// long.
        /// </summary>
        public UNIT_SEQ_Enum UnitSeqKind;
        public Object LockUnitSeqKind;

        /// <summary>
        /// Date/time reply byte. SendDateTimeSet_Request sets it to FIX_MINUS1 before sending,
        /// RecvDateTimeSet_Response stores the reply, and the sender polls for a value of 0 or
        /// more.
        /// </summary>
        public Object LockRecvDateTimeSet;
        public int RecvDateTimeSetResposeFlag;

        /// <summary>
        /// Thread1 loop control, used the same way as the Thread2 fields but for the UnitSeq1 scan
        /// and measurement thread.
        /// </summary>
        public bool DoFlag1;
        public System.Threading.Thread Thread1;
        public Int32 Thread1_ID;
        public ThreadInfoEnum Thread1Info;

        /// <summary>
        /// Manual scan pause. UnitConnectScanPauseReset sets the flag and restarts the stopwatch
        /// together under UnitConnectScanPauseSwLock, and UnitConnectScanPauseTimerChk ends the
        /// pause.
        /// </summary>
        public Stopwatch UnitConnectScanPauseSw;
        public Object UnitConnectScanPauseSwLock;
        public Boolean UnitConnectScanPauseFlag;
        /// <summary>
        /// The pause lasts until more than 10 s have passed on UnitConnectScanPauseSw, or until an
        /// operation starts.
        /// </summary>
        public readonly TimeSpan UNIT_CONNECT_SCAN_PAUSE_TIMEUP = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Per-channel sums and sample counts reused by MovingAverageCalcEach, which zeroes them on
        /// every call. UInt32 holds up to 65537 UInt16 values of 65535 (65535 × 65537 = 2^32 − 1),
        /// so no realistic window overflows.
        /// </summary>
        UInt32[] ValV_Acc;
        UInt32[] ValT_Acc;
        UInt32[] ValH_Acc;
        UInt32[] ValV_AccCnt;
        UInt32[] ValT_AccCnt;
        UInt32[] ValH_AccCnt;

        public Object Lock_Modbus_DataReceiveChk;
        /// <summary>
        /// Set by UnitConnectSeq_EXIT_MGT_FirstUpDate on the first scan end after FirstScanFlg is
        /// cleared. Combined with DisableOcnBaseUnitRequestFlag it makes the scan steps abort, and
        /// before it is set DisableOcnBaseUnitChk ignores 0xE0 requests.
        /// </summary>
        public Boolean UnitConnectSeq_EXIT_FirstUpDateFlag;
        /// <summary>
        /// Counts completed post-scan runs of UnitConnectSeq_EXIT_MGT.
        /// </summary>
        public Int32 UnitConnectSeq_FreeCnt;
        /// <summary>
        /// Time since the last unit activity. Senders and reply handlers restart it, and
        /// RecvTimeoutChk compares its elapsed milliseconds with the port's COMM_TIMEOUT_MSEC
        /// entry.
        /// </summary>
        public Stopwatch RecvTimeOutSwUnit;
        /// <summary>
        /// Timeout counts per port, indexed by (int)OcnPortNoEnum. The array length is ENUM_MAX, so
        /// every port value below ENUM_MAX has a slot.
        /// </summary>
        public UInt16[] OperationRecvTimeOutCnt;
        /// <summary>
        /// State of the 0xE0 PC request. RecvDisableOcnBaseUnit stores the flag byte and raises the
        /// request, and DisableOcnBaseUnitChk consumes it, sets DisableOcnBaseUnitFlag and answers
        /// the PC.
        /// </summary>
        public Boolean DisableOcnBaseUnitFlag;
        public Boolean DisableOcnBaseUnitRequestFlag;
        public Int32 DisableOcnBaseUnitRecvData;
        public Boolean ConnectPcDuringFlag;
        /// <summary>
        /// Set during a unit-information parse when a reply's group code has a high nibble above 2.
        /// After the scan, UnitInfoSearchSend shows the overcurrent message once (tracked by
        /// HUBUnitConnectionMessageFlg) and restarts the search.
        /// </summary>
        public Boolean HUBUnitConnectionFlg;
        public Boolean HUBUnitConnectionMessageFlg;
        /// <summary>
        /// Reply buffer shared by the Modbus handlers. Each builder clears it first, and
        /// Modbus_SendToPcByte copies it before framing, so one reply must be sent before the next
        /// is built.
        /// </summary>
        public List<Byte> Modbus_SendMakeBuff;

        /// <summary>
        /// One sliding window of value snapshots per hub index. MovingAverageInit allocates the
        /// windows. The array has EACH_HUB_CH_MAX_VOL slots, so a hub index must be below that
        /// count.
        /// </summary>
        public List<StructMovingAverageEachHub>[] ListMovingAverage;
        /// <summary>
        /// Averaging is on when the flag is true and the window size is at least 2;
        /// MovingAverageCalc returns early otherwise.
        /// </summary>
        public Boolean MovingAverageCheckBoxFlag;
        public int MovingAverageSettingSize;

        /// <summary>
        /// Beep request set by KeyClickSound or KeyClickSoundDirect and consumed by
        /// BaseUnitSeqOther on Thread2, both under LockSendBeepReq. Several clicks before the loop
        /// runs produce one beep.
        /// </summary>
        public Boolean SendBeepReqFlag;
        public Object LockSendBeepReq;

        /// <summary>
        /// UnitList is the published result of the last scan, and UnitListSearch collects the
        /// current scan. UnitInfoSearchSend copies the search list into UnitList when discovery
        /// ends, so senders never iterate a list that is still growing.
        /// </summary>
        public List<StructUnit> UnitList;
        public List<StructUnit> UnitListSearch;
        public List<StructUnit> HubUnitListSearch;
        public List<StructUnit> UnitListPrevious;
        /// <summary>
        /// Hub IDs in discovery order. IndexOf(ID) gives the hub index used for ListHub,
        /// RecvCmdCompleteFlag, ListMovingAverage and the Modbus register blocks. The Search list
        /// is filled during a scan and copied in at its end.
        /// </summary>
        public List<Int32> HubID_NoList;
        public List<Int32> HubID_NoListSearch;
        /// <summary>
        /// Analog IDs in discovery order; RecvAnalogOutSettingResponse maps a reply ID to its
        /// AnalogData index with IndexOf.
        /// </summary>
        public List<Int32> AnalogID_NoList;
        public List<Int32> AnalogID_NoListSearch;
        public Int32 HubUnitVolSearch;
        public Int32 AnalogUnitVolSearch;

        /// <summary>
        /// LED request. LedCntl stores the data and sets the flag only when no request is pending,
        /// so a second call made before the Thread2 loop sends the first one is dropped.
        /// </summary>
        public Boolean SendLedReqFlag;
        public Object LockSendLedReq;

        public Int32 SendLedReqData;

        public Object LockExAP_SSID_PASS_Set;
        public Int32 ExAP_SSID_PASS_Set_Response;

        public List<byte[]> ListRecvCmd41;
        public List<byte[]> ListRecvCmd41Local;
        public Object LockListRecvCmd41;

        /// <summary>
        /// The Modbus request being handled (port, slave address, function, 1-based start address,
        /// TCP identifiers) plus this node's address and serial number. The reply builders read
        /// these fields, so one request must be fully answered before the next is parsed.
        /// </summary>
        public StructModbusInfo ModbusInfo;
        public UInt16[] Modbus_Register_001;        //テストレジスター領域。読取/書込
        public UInt16[] Modbus_Register_1000;       //全ユニット探知時に得られた情報領域。ただし、「センサーID」は読み込み。
        public UInt16[] Modbus_Register_3000;       //ユニット検出後に現在の計測値を保持する領域。読み込みのみ。
        /// <summary>
        /// Held around register reads and writes from the Modbus handlers and the probe parser.
        /// </summary>
        public Object Lock_Modbus_Register;

        /// <summary>
        /// Set after BaseUnitInfoSend sends the base information frame, and cleared when
        /// DisableOcnBaseUnitChk handles a 0xE0 request.
        /// </summary>
        public Boolean BaseUnitInfoSendFlag;
        /// <summary>
        /// Per-hub-index flag set whenever RecvDataRequestRecv accepts a data frame for that hub.
        /// ChkRecvCmdCompleteFlag counts the flags and ClearRecvCmdCompleteFlag resets them.
        /// </summary>
        public Boolean[] RecvCmdCompleteFlag;
        /// <summary>
        /// Set true when register 11 receives 1 (screen lock on) and false when it receives 0.
        /// </summary>
        public Boolean ModbusSeqSend_Flg;
        /// <summary>
        /// Counts Thread2 passes spent in the two scan wait steps. It resets when a send step runs
        /// and gives up at 200.
        /// </summary>
        private Int32 WaitCnt;

        /// <summary>
        /// Scan state, accessed through UnitConnectScanSeqGet and UnitConnectScanSeqChange under
        /// LockUnitConnectScanSeq.
        /// </summary>
        public UnitConnectSeq_Enum UnitConnectScanSeq;

        /// <summary>
        /// Set by CmdMsrSeq_SendWait once the sample count reaches Pk542Cnt. While it is set, each
        /// pass goes to CmdMsrSeq_StopTimeOutWaiting, which clears it when measurement ends.
        /// </summary>
        Boolean StopTimeOutWaitingFlag;

        /// <summary>
        /// Static, so every instance shares the same four key images. MsgBoxInit redraws them for
        /// the current language.
        /// </summary>
        public static PictureBox pictureBoxMboxKey_Ok = new PictureBox();
        public static PictureBox pictureBoxMboxKey_Cancel = new PictureBox();
        public static PictureBox pictureBoxMboxKey_Yes = new PictureBox();
        public static PictureBox pictureBoxMboxKey_No = new PictureBox();

        /// <summary>
        /// The four key images in the order Ok, Cancel, Yes, No, matching MBOX_KEY_STRING by index.
        /// </summary>
        public List<PictureBox> ListPictureBoxMboxKey;

        /// <summary>
        /// Pixel offset of each key caption inside its button image, one list per language with one
        /// entry per key in the same order.
        /// </summary>
        public List<Pos_Class> MboxKeyStrPos_EN_US;
        public List<Pos_Class> MboxKeyStrPos_JA_JP;
        public List<Pos_Class> MboxKeyStrPos_ZH_CN;

        //---------------------------------
        //ConnectScanSeqMgt
        //---------------------------------
        public Boolean RecvUnitInfoGet(OcnPortNoEnum spn, Byte[] RecvByte)
        {
            // Parses one reply to the unit-information command during a scan. The receive timer
            // restarts before any check, so even a frame that is rejected counts as line activity
            // for RecvTimeoutChk. Frames that arrive outside UNIT_INFO_SEARCH_RECV_WAIT are
            // dropped, and so are frames shorter than 15 bytes; the parse below reads bytes 3 to
            // 12.
            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            if (BaseUnitSeqGet() != UNIT_SEQ_Enum.UNIT_INFO_SEARCH_RECV_WAIT)
            {
                return false;
            }

            if (RecvByte.Length < 15)
            {
                return false;
            }

            try
            {
                // The raw frame is kept whatever its kind, so the later PC replay repeats the
                // units exactly as they answered.
                ListRecvCmd40Local.Add(RecvByte);

                // Layout from byte 3: ID, group code, a 3-byte big-endian serial, the kind byte,
                // and a 4-byte big-endian firmware version. For example, bytes 5..7 = 01 02 03
                // give serial 0x010203 = 66051.
                Int32 Pos = 3;
                Int32 RecvID = RecvByte[Pos++];

                // This test uses the ID with its end mark still present, and the group test below
                // runs afterwards. A frame that matches both leaves the flag set.
                if ((RecvID & 0x1F) == 3)
                {
                    //出力電源ハブユニットの場合はフラグをクリアする。
                    HUBUnitConnectionFlg = false;
                }

                Int32 Group_JI_Code = RecvByte[Pos++];

                // The high nibble of the group code decides; for example, 0x30 gives 3 and sets
                // the flag, while 0x20 gives 2 and does not.
                if ((Group_JI_Code >> 4) > 2)  //過電流予告ユニットだった場合、
                {
                    HUBUnitConnectionFlg = true;    //フラグを立てる。
                }

                Int32 RecvSerialNo = RecvByte[Pos++];
                RecvSerialNo <<= 8;
                RecvSerialNo |= RecvByte[Pos++];
                RecvSerialNo <<= 8;
                RecvSerialNo |= RecvByte[Pos++];

                Int32 RecvHubVol = RecvByte[Pos++];
                Int32 RecvFirmwareVersion = RecvByte[Pos++];
                RecvFirmwareVersion <<= 8;
                RecvFirmwareVersion |= RecvByte[Pos++];
                RecvFirmwareVersion <<= 8;
                RecvFirmwareVersion |= RecvByte[Pos++];
                RecvFirmwareVersion <<= 8;
                RecvFirmwareVersion |= RecvByte[Pos++];

                Boolean RecvEndPointFlag = false;

                // Bit 7 of the ID marks the last unit of the current mountain. The ID is masked to
                // its low 5 bits only when that bit is set; other IDs are stored as received.
                if ((RecvID & 0x80) == 0x80)
                {
                    RecvEndPointFlag = true;
                    RecvID &= 0x1F;
                }

                StructUnit TmpUnit = new StructUnit();
                TmpUnit.RecvSpn = spn;

                // The kind byte picks the unit type. Hubs and high hubs share one counter: with
                // HubUnit_ConsecutiveNo at 0, the first hub writes its ID into ListHub[0], becomes
                // UnitNo 1 and is named HUB01. Kinds this switch does not know become NON_EXISTENT
                // with UNSTARTED status.
                Int32 ConsecutiveNo = -1;
                switch (RecvHubVol)
                {
                    case (Int32)UNIT_KIND_Enum.HUB_UNIT:
                        TmpUnit.UnitKind = UNIT_KIND_Enum.HUB_UNIT;
                        TmpUnit.UnitInfo = UnitInfoEnum.RUNNING;
                        ConsecutiveNo = HubUnit_ConsecutiveNo;
                        HubUnit_ConsecutiveNo++;
                        if (RecvMaxID_No_HUB < HubUnit_ConsecutiveNo) { RecvMaxID_No_HUB = HubUnit_ConsecutiveNo; }

                        TmpUnit.UnitNo = HubUnit_ConsecutiveNo;
                        TmpUnit.Name = String.Format("HUB{0:D2}", TmpUnit.UnitNo);

                        // ListHub is shared with the data parsers and display code, so the ID goes
                        // in under ListHubLock.
                        lock (BaseForm.Hub.ListHubLock)
                        {
                            BaseForm.Hub.ListHub[ConsecutiveNo].ID_No = RecvID;
                        }

                        HubUnitVolSearch++;
                        HubID_NoListSearch.Add(RecvID);
                        break;

                    case (Int32)UNIT_KIND_Enum.ANALOG_UNIT:
                        TmpUnit.UnitKind = UNIT_KIND_Enum.ANALOG_UNIT;
                        TmpUnit.UnitInfo = UnitInfoEnum.RUNNING;
                        ConsecutiveNo = AnalogUnit_ConsecutiveNo;
                        AnalogUnit_ConsecutiveNo++;
                        if (RecvMaxID_No_Analog < AnalogUnit_ConsecutiveNo) { RecvMaxID_No_Analog = AnalogUnit_ConsecutiveNo; }

                        TmpUnit.UnitNo = AnalogUnit_ConsecutiveNo;
                        TmpUnit.Name = String.Format("Analog{0:D2}", TmpUnit.UnitNo);

                        BaseForm.AnalogData[ConsecutiveNo].ID_No = RecvID;

                        AnalogUnitVolSearch++;
                        AnalogID_NoListSearch.Add(RecvID);
                        break;

                    case (Int32)UNIT_KIND_Enum.PIC_UNIT:
                        TmpUnit.UnitKind = UNIT_KIND_Enum.PIC_UNIT;
                        TmpUnit.UnitInfo = UnitInfoEnum.RUNNING;
                        TmpUnit.Name = UNIT_KIND_Enum.PIC_UNIT.ToString();
                        break;

                    case (Int32)UNIT_KIND_Enum.HIGHHUB_UNIT:
                        TmpUnit.UnitKind = UNIT_KIND_Enum.HIGHHUB_UNIT;
                        TmpUnit.UnitInfo = UnitInfoEnum.RUNNING;
                        ConsecutiveNo = HubUnit_ConsecutiveNo;
                        HubUnit_ConsecutiveNo++;
                        if (RecvMaxID_No_HUB < HubUnit_ConsecutiveNo) { RecvMaxID_No_HUB = HubUnit_ConsecutiveNo; }

                        TmpUnit.UnitNo = HubUnit_ConsecutiveNo;
                        TmpUnit.Name = String.Format("HUB{0:D2}", TmpUnit.UnitNo);

                        lock (BaseForm.Hub.ListHubLock)
                        {
                            BaseForm.Hub.ListHub[ConsecutiveNo].ID_No = RecvID;
                        }

                        HubUnitVolSearch++;
                        HubID_NoListSearch.Add(RecvID);
                        break;

                    case (Int32)UNIT_KIND_Enum.WINCE_UNIT:

                        TmpUnit.UnitKind = UNIT_KIND_Enum.WINCE_UNIT;
                        TmpUnit.UnitInfo = UnitInfoEnum.RUNNING;
                        TmpUnit.Name = UNIT_KIND_Enum.WINCE_UNIT.ToString();
                        break;

                    default:
                        TmpUnit.UnitKind = UNIT_KIND_Enum.NON_EXISTENT;
                        TmpUnit.Name = "NoneUnit";
                        TmpUnit.UnitInfo = UnitInfoEnum.UNSTARTED;
                        break;
                }

                BaseUnitSeqSendSpnSet();

                // Only PIC, hub and analog units enter UnitListSearch and advance
                // GlobalRecvUnitNo. High hubs only bump their own counter, and WinCE or unknown
                // kinds are not added to any list.
                if (TmpUnit.UnitKind == UNIT_KIND_Enum.PIC_UNIT || TmpUnit.UnitKind == UNIT_KIND_Enum.HUB_UNIT || TmpUnit.UnitKind == UNIT_KIND_Enum.ANALOG_UNIT)
                {
                    TmpUnit.ConnectFlag = true;
                    TmpUnit.ID_No = RecvID;
                    TmpUnit.Group_JI_Code = Group_JI_Code;
                    TmpUnit.RecvSerialNo = RecvSerialNo;
                    TmpUnit.RecvFirmwareVersion = RecvFirmwareVersion;
                    TmpUnit.RecvEndPointFlag = RecvEndPointFlag;
                    // Each unit records the mountain being scanned when its reply arrived; later
                    // senders use it to choose the target mountain.
                    TmpUnit.MountainCnt = BaseForm.BaseUnit1.MountainCnt;
                    TmpUnit.SendUnitNo = GlobalRecvUnitNo;

                    UnitListSearch.Add(TmpUnit);
                    GlobalRecvUnitNo++;
                }
                else if (TmpUnit.UnitKind == UNIT_KIND_Enum.HIGHHUB_UNIT)
                {
                    GlobalRecvHighUnitNo++;
                    GlobalRecvHighUnitFlg = true;
                }

                // An end-point reply closes the mountain. MountainCnt moves on, the receive
                // counters reset, and the Thread2 loop's next UnitInfoSearchSend finishes the
                // search because MountainCnt is now at least 1. Without the mark the step keeps
                // waiting for the rest of the burst.
                if (RecvEndPointFlag)
                {
                    BaseForm.BaseUnit1.MountainCnt++;
                    GlobalRecvUnitNo = 0;
                    GlobalRecvHighUnitNo = 0;
                    BaseUnitSeqChange(UNIT_SEQ_Enum.UNIT_INFO_SEARCH_SEND);
                }
                else
                {
                    BaseUnitSeqChange(UNIT_SEQ_Enum.UNIT_INFO_SEARCH_RECV_WAIT);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public Boolean TransferDataRequestRecvPC(Int32 CmdCode, OcnPortNoEnum RecvSpn, Byte[] RecvByte)
        {
            // Relays a PC data-request frame of exactly 7 bytes toward the units. Target ID 0
            // means mountain 0. Any other ID is looked up in UnitList, and if it is not found, or
            // UnitList is empty, the method returns false.
            Int32 RecvLen = RecvByte.Length;
            Int32 TargetID = RecvByte[3];

            if (RecvLen != 7)
            {
                return false;
            }

            Int32 targetMountain = 0;
            Int32 unitListPos = -1;

            if (TargetID == 0)
            {
                targetMountain = 0;
            }
            else
            {
                //送信
                for (int i = 0; i < BaseForm.BaseUnit1.UnitList.Count; i++)
                {
                    if (TargetID == BaseForm.BaseUnit1.UnitList[i].ID_No)
                    {
                        unitListPos = i;
                        break;
                    }

                    //IDがテーブル内に見つからなかった。
                    if (i + 1 >= BaseForm.BaseUnit1.UnitList.Count)
                    {
                        return false;
                    }
                }

                if (unitListPos < 0)    //ユニットが無い
                {
                    return false;
                }

                targetMountain = BaseForm.BaseUnit1.UnitList[unitListPos].MountainCnt;
            }

            //送信し終わる。
            OcnPortNoEnum sendSpn = OcnPortNoEnum.ENUM_MAX;

            // Only mountain 0 is given a concrete port here, PIC; the frame is sent unchanged.
            if (targetMountain == 0)
            {
                sendSpn = OcnPortNoEnum.PIC;
            }

            BaseForm.Ocn1.DataSend(sendSpn, RecvByte);

            return true;
        }

        public Boolean RecvRSSI_Response(Byte[] RecvByte, OcnPortNoEnum RecvSpn)
        {
            // Any RSSI reply is taken as the end of the current mountain. MountainCnt advances and
            // the request step is set again, and SendRSSI_Request then decides whether more
            // mountains remain.
            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            Int32 pos = 4;
            Int32 RecvData = RecvByte[pos];
            BaseForm.BaseUnit1.MountainCnt++;
            BaseUnitSeqChange(UNIT_SEQ_Enum.RSSI_REQUEST_SEND);

            return true;
        }

        public Boolean SendRSSI_Request()
        {
            // Ends the RSSI pass when MountainCnt reaches ScanResultMountainVol. For example, with
            // 2 mountains, requests go out for MountainCnt 0 and 1, and the third call moves the
            // scan to SCAN_EXIT, idles the send step and publishes the collected codes.
            if (BaseForm.BaseUnit1.MountainCnt >= BaseForm.BaseUnit1.ScanResultMountainVol)
            {
                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_EXIT);
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);

                lock (LockRecvRSSI_Code)
                {
                    RecvRSSI_Code = new List<Int32>(RecvRSSI_CodeSearch);
                }

                return false;
            }

            BaseUnitSeqSendSpnSet();

            // The frame is 0xAA, a length byte and command 0xB0. The length 3 counts from the
            // command byte, so the buffer is 5 bytes and bytes 3 and 4 stay 0.
            Int32 dataLen = 3;
            Int32 sendLen = dataLen + 2;
            Byte[] SendByte = new Byte[sendLen];

            OcnPortNoEnum sendSpn = BaseForm.BaseUnit1.SendDestination;
            BaseUnitSeqChange(UNIT_SEQ_Enum.RSSI_RESPONSE_RECV_WAIT);

            SendByte[0] = 0xAA;
            SendByte[1] = (Byte)dataLen;
            SendByte[2] = 0xB0;

            BaseForm.Ocn1.DataSend(sendSpn, SendByte);

            return true;
        }

        public Boolean AnalogOutSendMulti(Int32 SendID, Int32 UnitNo)
        {
            // Sends the analog output frame (command 0x30) for one analog unit during measurement.
            // The unit's configuration index AnalogNo is found by matching SendID against the
            // AnalogData IDs, within the length of ListAnalog. Nothing is sent unless
            // UnitList[UnitNo] still has its send request armed by CmdMsrSeq_SendPre.
            Int32 AnalogNo = -1;
            for (int i = 0; i < BaseForm.FileXml1.Set1.ListAnalog.Length; i++)
            {
                if (SendID == BaseForm.AnalogData[i].ID_No)
                {
                    AnalogNo = i;
                    break;
                }
            }

            // SendCh is fixed at 0, so the full-mode branch below is the one that runs: 12 values
            // of 2 bytes each.
            Int32 SendCh = 0;

            if(!UnitList[UnitNo].SendRequestFlag)
            {
                return false;
            }

            Int32 targetMountain = UnitList[UnitNo].MountainCnt;

            if(targetMountain < 0)
            {
                return false;
            }

            // The shared mountain cursor is moved to this unit's mountain before the frame is
            // built.
            BaseForm.BaseUnit1.MountainCnt = targetMountain;
            BaseUnitSeqSendSpnSet();

            Boolean ToAnalogUnitLast = false;
            if (UnitNo >= AnalogUnitVol - 1)
            {
                ToAnalogUnitLast = true;
            }

            Int32 CH_Count = -1;
            Boolean FullMode = false;

            Int32 SendRatio = -1;
            Int32 SendByteVol = -1;

            // Full mode: 12 × 2 = 24 data bytes, a 4 + 24 + 2 = 30-byte buffer and a length byte
            // of 2 + 24 + 2 = 28. That is the frame size TransferAnalogOutPC accepts from the PC.
            // Single-channel mode would instead carry a channel byte and one value, 3 data bytes.
            if (SendCh == 0)
            {
                FullMode = true;
                SendRatio = 12;
                SendByteVol = SendRatio * 2;
                CH_Count = 0;
            }
            else
            {
                FullMode = false;
                SendRatio = 1;
                SendByteVol = 1 + (SendRatio * 2);
                CH_Count = SendCh - 1;
            }

            Byte[] SendByte = new Byte[4 + SendByteVol + 2];

            Int32 BuffPos = 0;

            SendByte[BuffPos++] = 0xAA;
            SendByte[BuffPos++] = (Byte)(2 + SendByteVol + 2);
            SendByte[BuffPos++] = 0x30;
            SendByte[BuffPos++] = (Byte)SendID; //アナログユニットの識別ID

            if (FullMode == false)
            {
                SendByte[BuffPos++] = (Byte)SendCh;
            }

            Int32 SendDataCnt = 0;
            while (SendDataCnt < SendRatio)
            {
                // Wraps the channel index to 0 after 11, so a run that starts at a later channel
                // stays within the 12 slots.
                if (CH_Count >= 12)
                {
                    CH_Count = 0;
                }

                UInt16 TmpSendDataRaw = 0;

                // A disabled channel sends 0. An enabled channel converts the reading of its
                // configured hub and hub channel through DataConv_HubToAnalog, holding ListHubLock
                // so the hub values do not change mid-conversion.
                if (BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].OutEnableFlag[CH_Count] == false)
                {
                    TmpSendDataRaw = 0;
                }
                else
                {
                    Int32 ToHubUnitNo = BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].HubUnitNo[CH_Count];
                    Int32 ToHubChNo = BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].HubChNo[CH_Count];
                    IN_DATA_KIND_Enum HubInKind = BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].InKind[CH_Count];
                    OUT_DATA_KIND_Enum HubOutKind = BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].OutKind[CH_Count];

                    lock (BaseForm.Hub.ListHubLock)
                    {
                        TmpSendDataRaw = BaseForm.Hub.DataConv_HubToAnalog(ToHubUnitNo, ToHubChNo, HubInKind, HubOutKind);
                    }
                }

                // Values go out big-endian: 0x1234 is sent as 0x12 then 0x34.
                UInt16 HighByte = TmpSendDataRaw;
                HighByte >>= 8;
                UInt16 LowByte = TmpSendDataRaw;
                LowByte &= 0xFF;

                SendByte[BuffPos++] = (Byte)HighByte;
                SendByte[BuffPos++] = (Byte)LowByte;

                SendDataCnt++;
                CH_Count++;
            }

            OcnPortNoEnum sendSpn = BaseForm.BaseUnit1.SendDestination;

            BaseForm.Ocn1.DataSend(sendSpn, SendByte);

            // Marking the unit as sent lets DataSendCompleteAllChk_0x30 count it;
            // CmdMsrSeq_SendPre arms the flags again for the next cycle.
            UnitList[UnitNo].SendRequestFlag = false;
            UnitList[UnitNo].SendCompleteFlag = true;

            return true;
        }

        public Boolean DataSendCompleteAllChk_0x30()
        {
            // True when every analog unit in UnitList has SendCompleteFlag set. With no analog
            // units both counts are 0 and the result is true.
            Int32 AnalogVol = 0;
            Int32 SendCompleteVol = 0;

            Int32 UnitListVol = UnitList.Count;
            for (Int32 CntUnit = 0; CntUnit < UnitListVol; CntUnit++)
            {
                if (UnitList[CntUnit].UnitKind == UNIT_KIND_Enum.ANALOG_UNIT)
                {
                    AnalogVol++;

                    if (UnitList[CntUnit].SendCompleteFlag == true)
                    {
                        SendCompleteVol++;
                    }
                }
            }

            if (AnalogVol == SendCompleteVol)
            {
                return true;
            }

            return false;
        }

        public Boolean Modbus_SendToPcByte(List<Byte> SendBuff)
        {
            // Wraps a Modbus PDU (slave address onward) for the port the request came in on.
            // USB_HOST uses RTU framing with the CRC-16 appended low byte first. LAN_HOST and
            // LAN_MODBUS use the 6-byte MBAP header: echoed transaction ID, protocol ID and a
            // length field, all big-endian. For any other port nothing is sent and false is
            // returned.
            Boolean RetSts = false;

            if (ModbusInfo.RecvSpn == OcnPortNoEnum.USB_HOST)
            {
                // Copies the shared buffer so the CRC bytes are not appended to
                // Modbus_SendMakeBuff itself.
                List<Byte> SendBuff2 = new List<Byte>(SendBuff);
                {
                    //CRCをつける
                    UInt16 crc = ModRTU_CRC(SendBuff2, SendBuff2.Count);

                    //Little endianであること
                    Byte CRC_L = (Byte)(crc & 0xFF);
                    Byte CRC_H = (Byte)((crc >> 8) & 0xFF);

                    SendBuff2.Add(CRC_L);
                    SendBuff2.Add(CRC_H);
                }

                Byte[] SendByte = SendBuff2.ToArray();

                OcnPortNoEnum sendSpn = ModbusInfo.RecvSpn;

                RetSts = BaseForm.CommSERIAL.DataSend(sendSpn, SendByte);
            }

            if (ModbusInfo.RecvSpn == OcnPortNoEnum.LAN_HOST || ModbusInfo.RecvSpn == OcnPortNoEnum.LAN_MODBUS)
            {
                List<Byte> SendBuff2 = new List<Byte>();
                SendBuff2.Clear();
                {
                    //トランザクション識別子を入れる
                    Int32 Data = ModbusInfo.TcpTransaction_Ident;
                    Byte TmpByte = (Byte)(Data >> 8);
                    SendBuff2.Add(TmpByte);

                    TmpByte = (Byte)(Data & 0xFF);
                    SendBuff2.Add(TmpByte);

                    //プロトコル識別子を入れる
                    Data = ModbusInfo.TcpProtocol_Ident;
                    TmpByte = (Byte)(Data >> 8);
                    SendBuff2.Add(TmpByte);

                    TmpByte = (Byte)(Data & 0xFF);
                    SendBuff2.Add(TmpByte);

                    //長さを入れる
                    Data = SendBuff.Count;
                    TmpByte = (Byte)(Data >> 8);
                    SendBuff2.Add(TmpByte);

                    TmpByte = (Byte)(Data & 0xFF);
                    SendBuff2.Add(TmpByte);

                    //残りのデータを入れる
                    SendBuff2.AddRange(SendBuff);
                }

                Byte[] SendByte = SendBuff2.ToArray();

                if (ModbusInfo.RecvSpn == OcnPortNoEnum.LAN_HOST)
                {
                    RetSts = BaseForm.Tcp1.DataSend(SendByte);
                }

                if (ModbusInfo.RecvSpn == OcnPortNoEnum.LAN_MODBUS)
                {
                    RetSts = BaseForm.MODBUS_Tcp1.DataSend(SendByte);
                }
            }

            return RetSts;
        }

        public void DispSamplingIntervalTimer()
        {
            // The stopwatch is read on the calling thread, then the value is shown through Invoke,
            // which blocks until the UI thread has drawn it.
            TimeSpan IntervalTimerTs = BaseForm.SamplingIntervalSw.Elapsed;

            Form1Obj.Invoke(new Action(() =>
            {
                Form1Obj.SamplingIntervalTimeDisp(IntervalTimerTs);
            }));
        }


        //対象となるサンプリング時の、ストップウォッチ秒数を計算する。
        public TimeSpan GetOperationTs_CycleStartTimeCalc(Int32 Cnt)
        {
            //サンプリング周期時間(n秒周期）
            Double TargetTime = BaseForm.SamplingIntervalTimeDef.TotalSeconds * Cnt;

            //double → TimeSpanに変換する。
            TimeSpan TargetTimeTs = TimeSpan.FromSeconds(TargetTime);

            // Start time of sample Cnt is interval × Cnt; for example, with a 10 s interval, Cnt 3
            // gives 30 s.
            return TargetTimeTs;
        }

        //連続運転ストップウォッチが、サンプリング周期を経過しているかチェックする。
        public Boolean SamplingIntervalTimerChk()
        {
            // True once the operation time reaches the start of the next sample. For example, with
            // OcnCnt 4 and a 10 s interval it is true from 50 s. It is always false while no
            // operation runs.
            if (!Form1Obj.OperationInfo())
            {
                return false;
            }

            //今の連続運転時間（計測時間）
            TimeSpan CurTs = BaseForm.Ocn1.GetOperationTs();

            //次のサンプリング時間
            UInt16 CntData = GetOperationCnt();
            TimeSpan TargetTimeTs = GetOperationTs_CycleStartTimeCalc(CntData + 1);

            if (CurTs >= TargetTimeTs)
            {
                return true;
            }

            return false;
        }

        public Boolean UnitOutputPowerSendPC_WithID(Int32 CmdCode, OcnPortNoEnum RecvSpn, Byte[] RecvByte)
        {
            //特定のIDに流す
            Int32 TargetID = RecvByte[3];

            // Relays a PC output-power frame that names a unit ID in byte 3 to that unit. It
            // returns false when the ID is not in UnitList or the list is empty, and DataSend's
            // result otherwise.
            Int32 targetMountain = -1;
            Int32 unitListPos = -1;

            //送信
            for (int i = 0; i < BaseForm.BaseUnit1.UnitList.Count; i++)
            {
                if (TargetID == BaseForm.BaseUnit1.UnitList[i].ID_No)
                {
                    unitListPos = i;
                    break;
                }

                //IDがテーブル内に見つからなかった。
                if (i + 1 >= BaseForm.BaseUnit1.UnitList.Count)
                {
                    return false;
                }
            }

            if (unitListPos < 0)    //ユニットが無い
            {
                return false;
            }

            targetMountain = BaseForm.BaseUnit1.UnitList[unitListPos].MountainCnt;

            //送信し終わる。
            OcnPortNoEnum sendSpn = OcnPortNoEnum.ENUM_MAX;

            if (targetMountain == 0)
            {
                sendSpn = OcnPortNoEnum.PIC;
            }

            Boolean retSts = BaseForm.Ocn1.DataSend(sendSpn, RecvByte);

            return retSts;
        }

        public void RecvDataRequestChartDataSave(Int32 HubNo)
        {
            // Copies one hub's converted values into a chart record stamped with the local time
            // and hands it to HubChart1. A channel without a measurement this cycle
            // (SokuteiMsrFlag false) is marked missing. Both callers in this class hold
            // ListHubLock around this call.
            StructChartData_Class ChartData = new StructChartData_Class();
            ChartData.DispTime = DateTime.Now.ToString("HH:mm:ss");

            for (int i = 0; i < CONST.EACH_HUB_CH_MAX_VOL; i++)
            {
                Double OperationValue = BaseForm.Hub.ListHub[HubNo].Val_V[i];
                ChartData.Val_V[i] = OperationValue;

                OperationValue = BaseForm.Hub.ListHub[HubNo].Val_T[i];
                ChartData.Val_T[i] = OperationValue;

                OperationValue = BaseForm.Hub.ListHub[HubNo].Val_H[i];
                ChartData.Val_H[i] = OperationValue;

                Boolean SokuteiMsrFlag = BaseForm.Hub.ListHub[HubNo].SokuteiMsrFlag[i];
                ChartData.MissingOperationFlag[i] = !SokuteiMsrFlag;
            }

            BaseForm.HubChart1.GdiChartDataSave(HubNo, ChartData);
        }

        public Boolean RecvBaseUnitInfoGet(OcnPortNoEnum SendSpn, Byte[] RecvByte)
        {
            // Answers a PC 0x20 request with the base information frame on the same port; the
            // request bytes are not read.
            BaseUnitInfoSend(SendSpn);

            return true;
        }

        //ボタンクリックの受信SWをチェックする
        public Boolean OperationBtnClickPassive()
        {
            // Consumes the click flag set by the form. With no click pending it returns true.
            // Otherwise it clears the flag, runs OperationBtn_Click_Actual on the UI thread and
            // returns false, which tells callers a click was just handled.
            if (Form1Obj.OperationBtn_Click_Flag == false)
            {
                return true;
            }

            Form1Obj.OperationBtn_Click_Flag = false;

            //処理
            Form1Obj.Invoke((Action)(() =>
            {
                Form1Obj.OperationBtn_Click_Actual();
            }));

            return false;
        }

        public Boolean BaseUnitSeqOther()
        {
            //アナログ出力設定要求
            if (Form1Obj.AnalogOutSettingRequestFlag == true)
            {
                // Runs after BaseUnitSendSwitch on each Thread2 pass and services one-shot
                // requests raised by other threads: analog-output setup, stored-data request,
                // beep, LED, SSID, external AP settings and data save. Each flag is cleared as its
                // action runs, so each request is served once.
                Form1Obj.AnalogOutSettingRequestFlag = false;

                Form1Obj.Invoke((Action)(() =>
                {
                    Form1Obj.OcnStartMgt(UNIT_SEQ_Enum.ANALOG_UNIT_SETTING_SEND);
                }));
            }

            // The stored-data parameters are read and the flag cleared inside Storage1's lock, so
            // a request posted at the same moment cannot be split between two passes.
            lock (BaseForm.Storage1.LockSendSRAMdataReq)
            {
                if (BaseForm.Storage1.SendSRAMdataReqFlag == true)
                {
                    Int32 GlobalSendPrmUnitNo = BaseForm.Storage1.GlobalSendPrmUnitNo;
                    // NUM is cut to its low 16 bits; for example, 70000 becomes 4464.
                    UInt16 GlobalSendPrmNUM = (UInt16)(BaseForm.Storage1.GlobalSendPrmNUM & 0xFFFF);

                    SendSRAMdata_Request(GlobalSendPrmUnitNo, GlobalSendPrmNUM);
                    BaseForm.Storage1.SendSRAMdataReqFlag = false;
                }
            }

            lock (LockSendBeepReq)
            {
                if (SendBeepReqFlag == true)
                {
                    BuzFrequencySetting_Send();
                    SendBeepReqFlag = false;
                }
            }

            lock (LockSendLedReq)
            {
                if (SendLedReqFlag == true)
                {
                    Int32 Data = SendLedReqData;
                    LedSetting_Send(Data);
                    SendLedReqFlag = false;
                }
            }

            if (SendSSID_ReqFlag == true)
            {
                SSID_Setting_Send();
                SendSSID_ReqFlag = false;
            }

            if (SendExAP_SSID_PASS_ReqFlag == true)
            {
                SendExAP_SSID_PASS_Set();
                SendExAP_SSID_PASS_ReqFlag = false;
            }

            // The request is cleared first; the Invoke then reads the save checkbox setting on the
            // UI thread.
            if (DataSaveReqFlag == true)
            {
                DataSaveReqFlag = false;

                //データ保存ボタンの状態を示すチェックボックスの状態を確認する

                Form1Obj.Invoke((Action)(() =>
                {
                    Boolean checkBox = BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value;
                }));
            }

            return true;
        }

        public Boolean UnitConnectScanSeqChange(UnitConnectSeq_Enum Seq)
        {
            lock (LockUnitConnectScanSeq)
            {
                UnitConnectScanSeq = Seq;
            }

            return true;
        }

        public UnitConnectSeq_Enum UnitConnectScanSeqGet()
        {
            UnitConnectSeq_Enum TmpSeq;

            lock (LockUnitConnectScanSeq)
            {
                TmpSeq = UnitConnectScanSeq;
            }

            return TmpSeq;
        }

        public ExConnectInfoEnum ExConnectInfoGet()
        {
            // Maps the two settings checkboxes to a connection mode: WiFi only gives
            // BuiltInWiFi_Mountain, WiFi with AP gives BuiltInWiFi_Router, AP only gives
            // Wire_Router, and neither gives RS485_Only. Every combination is covered, so ENUM_MAX
            // is never returned.
            ExConnectInfoEnum RetInfo = ExConnectInfoEnum.ENUM_MAX;

            if (BaseForm.FileXml1.Set1.KankyouSettei.checkBox_WiFi_Use_Checked == true && BaseForm.FileXml1.Set1.KankyouSettei.checkBox_AP_Use_Checked == false)
            {
                RetInfo = ExConnectInfoEnum.RS485_BuiltInWiFi_Mountain;
            }
            else if (BaseForm.FileXml1.Set1.KankyouSettei.checkBox_WiFi_Use_Checked == true && BaseForm.FileXml1.Set1.KankyouSettei.checkBox_AP_Use_Checked == true)
            {
                RetInfo = ExConnectInfoEnum.RS485_BuiltInWiFi_Router;
            }
            else if (BaseForm.FileXml1.Set1.KankyouSettei.checkBox_WiFi_Use_Checked == false && BaseForm.FileXml1.Set1.KankyouSettei.checkBox_AP_Use_Checked == true)
            {
                RetInfo = ExConnectInfoEnum.RS485_Wire_Router;
            }
            else
            {
                RetInfo = ExConnectInfoEnum.RS485_Only;
            }

            return RetInfo;
        }

        public Boolean Modbus_RecvCmd03(List<Byte> RecvPacketBuff)
        {
            // Answers function 03 (read holding registers). The request must be exactly 6 bytes (8
            // on USB, where the CRC follows): slave, function, start address, count. The reply
            // holds slave, function, a byte count of 2 × count, and each register big-endian.
            Boolean RetSts = true;

            // The register count is big-endian in bytes 4–5; for example, 00 03 reads three
            // registers and gives a byte count of 6.
            Int32 ReadVol = RecvPacketBuff[4] << 8;
            ReadVol |= RecvPacketBuff[5];

            Int32 HeaderLen = 6;
            if (ModbusInfo.RecvSpn == OcnPortNoEnum.USB_HOST)
            {
                HeaderLen += 2; //CRCを含んでも連続データ
            }

            if (HeaderLen != RecvPacketBuff.Count)
            {
                return false;
            }

            Modbus_SendMakeBuff.Clear();
            Byte TmpByte;

            TmpByte = (Byte)(ModbusInfo.RecvSlaveAddr);
            Modbus_SendMakeBuff.Add(TmpByte);

            Int32 FuncCode = (Int32)MODBUS_FUNCTION_CODE_Enum.READ_HOLDING_REGISTER;
            TmpByte = (Byte)(FuncCode & 0xFF);
            Modbus_SendMakeBuff.Add(TmpByte);

            Int32 SendLenData = ReadVol * 2;
            TmpByte = (Byte)(SendLenData & 0xFF);
            Modbus_SendMakeBuff.Add(TmpByte);

            // RecvStartAddr is already 1-based (wire address + 1), as set in
            // Modbus_DataReceiveChk; each pass reads the next address.
            Int32 RecvStartAddr = ModbusInfo.RecvStartAddr;
            UInt16 Data = 0;

            for (Int32 Cnt = 0; Cnt < ReadVol; Cnt++)
            {
                lock (Lock_Modbus_Register)
                {
                    RetSts = Modbus_Read_Register(RecvStartAddr++, ref Data);
                }

                // Any unmapped address aborts the whole reply with exception code 2 (illegal data
                // address), and the registers gathered so far are discarded.
                if (RetSts == false)
                {
                    Modbus_SendException(2);
                    return false;
                }

                TmpByte = (Byte)(Data >> 8);
                Modbus_SendMakeBuff.Add(TmpByte);

                TmpByte = (Byte)(Data & 0xFF);
                Modbus_SendMakeBuff.Add(TmpByte);
            }

            Modbus_SendToPcByte(Modbus_SendMakeBuff);

            return RetSts;
        }

        public Boolean DisableOcnBaseUnitChk()
        {
            // Consumes a pending 0xE0 request, but only after the first scan update. Flag byte
            // 0x01 disables the base: it sets DisableOcnBaseUnitFlag, resets MountainCnt and gives
            // the PC priority on the form. Any other value clears the flag and restores standard
            // priority. Both cases then answer the PC.
            if (UnitConnectSeq_EXIT_FirstUpDateFlag == false)
            {
                return true;
            }

            if (DisableOcnBaseUnitRequestFlag == false)
            {
                return true;
            }

            DisableOcnBaseUnitRequestFlag = false;

            if (DisableOcnBaseUnitRecvData == 0x01)
            {
                DisableOcnBaseUnitFlag = true;
                //本体データは返さないようにする
                BaseForm.BaseUnit1.MountainCnt = 0;
                //FormBaseの状態の変化
                Form1Obj.OperationPriorityOcnPC();
            }
            else
            {
                DisableOcnBaseUnitFlag = false;
                //FormBaseの状態の変化
                Form1Obj.OperationPriority_Standard();
            }

            BaseUnitInfoSendFlag = false;
            Int32 OnOff = 1;
            // The answer carries flag 1 in both cases. When the base has just been enabled,
            // SendDisableOcnBaseUnit also waits 2 s and drops the TCP client.
            SendDisableOcnBaseUnit(OnOff);

            return true;
        }

        public Boolean RecvOutputPowerResponse(OcnPortNoEnum RecvSpn, Byte[] RecvByte)
        {
            // Handles an output-power reply during the scan, but only in
            // UNIT_OUTPUT_POWER_RECV_WAIT. The frame is kept for PC replay, and bit 7 of the ID
            // byte marks the last unit of the current mountain.
            if (BaseUnitSeqGet() != UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_RECV_WAIT)
            {
                return false;
            }

            ListRecvCmd5fLocal.Add(RecvByte);

            Int32 RecvID = RecvByte[3];
            Boolean RecvEndPointFlag = false;
            if ((RecvID & 0x80) == 0x80)
            {
                RecvEndPointFlag = true;
                // Here the end mark is removed with 0x7F, keeping bits 0–6; for example, 0x85
                // becomes 5.
                RecvID &= 0x7F; //0x80以外の下位上位をIDに変える。
            }

            Int32 CheckID = RecvID - 1;

            Int32 RecvData = RecvByte[4];

            if (RecvEndPointFlag == true)
            {
                BaseForm.BaseUnit1.MountainCnt++;

                // pos1Extra is 0, so the test below is MountainCnt ≥ 1. It holds right after the
                // increment from 0, which ends the output-power phase on the first end-point
                // reply.
                Int32 pos1Extra = 0;
                ExConnectInfoEnum ExConnFlg = ExConnectInfoGet();

                Int32 pos1 = 0 + pos1Extra;
                if (BaseForm.BaseUnit1.MountainCnt >= pos1 + 1)
                {
                    // With no hubs the scan ends here. Otherwise probe information is fetched
                    // next, starting from hub ID 1 through GlobalSendUnitNo, with the mountain
                    // cursor back at 0.
                    if (BaseForm.BaseUnit1.HubUnitVol < 1)
                    {
                        UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_EXIT);
                        BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                    }
                    else
                    {
                        BaseUnitSeqChange(UNIT_SEQ_Enum.PROBE_INFO_GET_SEND);
                    }
                    GlobalSendUnitNo = 1;

                    BaseForm.BaseUnit1.GlobalSendHubCnt = 0;
                    BaseForm.BaseUnit1.MountainCnt = 0;
                }
                else
                {
                    BaseUnitSeqChange(UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_SEND);
                    GlobalSendUnitNo = CheckID + 1;
                }
            }
            else
            {
                // A reply without the end mark keeps the step waiting for the rest of the
                // mountain's replies.
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_RECV_WAIT);
            }

            return true;
        }

        public Boolean RecvAnalogOutResponse(OcnPortNoEnum spn, Byte[] RecvByte, Int32 BuffPos)
        {
            // Only restarts the receive timer; the reply content is not read.
            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            return true;
        }

        public Boolean RecvDataRequestRecv(OcnPortNoEnum RecvSpn, Byte[] RecvByte, Int32 BuffPos)
        {
            // Parses a hub measurement reply (command 0x48) into ListHub, mirrors each channel
            // into the Modbus 3000 block, and passes the record on to storage and charts. Frames
            // are refused while Storage1 is checking the measurement file. From BuffPos the layout
            // is: command, ID, then per channel a 1-based channel number and three big-endian
            // UInt16 values (V, T, H), optionally followed by a 2-byte sample number.
            Boolean TmpMsrBinFileChkDuringFlag;
            lock (BaseForm.Storage1.MsrBinFileChkDuring)
            {
                TmpMsrBinFileChkDuringFlag = BaseForm.Storage1.MsrBinFileChkDuringFlag;
            }

            if (TmpMsrBinFileChkDuringFlag == true)
            {
                return false;
            }

            BaseForm.Storage1.WaitMakingCSVFlg = true;

            Int32 RecvID;
            // The ID is read from the byte after the command and masked to 5 bits, which drops the
            // 0x80 end mark and bits 5–6.
            RecvID = RecvByte[BuffPos + 1];
            RecvID &= 0x1F;

            Int32 CmdCode = RecvByte[BuffPos++];
            if (CmdCode != (Int32)CONST.CW_UNIT_LIST.HUB_UNIT_DATA_REQUEST_72)
            {
                return false;
            }

            // Accepts MSR_RES_CMD_LEN bytes, or two more when the frame ends with its own sample
            // number.
            if (RecvByte.Length != CONST.MSR_RES_CMD_LEN && RecvByte.Length != (CONST.MSR_RES_CMD_LEN + 2))
            {
                return false;
            }

            Int32 RecvLen = RecvByte.Length;

            Int32 SendChar = RecvByte[BuffPos++];

            if (HubID_NoList.Count < 1)
            {
                return false;
            }

            //本アプリで生成した値　グループ配下でユニークな値
            Int32 HubCnt = HubID_NoList.IndexOf(RecvID & 0x7F);
            // An ID that is not among the hubs found by the last scan is ignored.
            if (HubCnt < 0)
            {
                return false;
            }

            lock (BaseForm.Hub.ListHubLock)
            {
                // The hub is marked received and not missing before its channels are parsed, so a
                // frame with no matching channel block still counts as an answer.
                RecvCmdCompleteFlag[HubCnt] = true;     // ここに来たと言うことは明示的に「計測完了」している
                BaseForm.Hub.ListHub[HubCnt].MissingOperationFlag = false;

                for (Int32 ValNo = 0; ValNo < CONST.EACH_HUB_CH_MAX_VOL; ValNo++)
                {
                    // Parsing stops when fewer than three bytes remain from BuffPos.
                    if (BuffPos + 2 >= RecvLen)
                    {
                        break;
                    }

                    Int32 Val_byte = RecvByte[BuffPos++];
                    Int32 Val_pos = Val_byte - 1;

                    // Blocks are matched by position: block k must carry channel number k + 1,
                    // otherwise the whole 7-byte block is skipped and slot k keeps its previous
                    // value.
                    if (Val_pos != ValNo)
                    {
                        BuffPos += 6;
                        continue;
                    }

                    UInt16 Val_V_16 = RecvByte[BuffPos++];
                    Val_V_16 <<= 8;
                    Val_V_16 |= RecvByte[BuffPos++];

                    UInt16 Val_T_16 = RecvByte[BuffPos++];
                    Val_T_16 <<= 8;
                    Val_T_16 |= RecvByte[BuffPos++];

                    UInt16 Val_H_16 = RecvByte[BuffPos++];
                    Val_H_16 <<= 8;
                    Val_H_16 |= RecvByte[BuffPos++];

                    BaseForm.Hub.ListHub[HubCnt].Val_V_16[Val_pos] = Val_V_16;
                    BaseForm.Hub.ListHub[HubCnt].Val_T_16[Val_pos] = Val_T_16;
                    BaseForm.Hub.ListHub[HubCnt].Val_H_16[Val_pos] = Val_H_16;

                    BaseForm.Hub.ListHub[HubCnt].SokuteiMsrFlag[Val_pos] = true;

                    BaseForm.Hub.UnitDataChkEach(HubCnt, ValNo);

                    // Each channel owns three consecutive registers (V, T, H) in the 3000 block:
                    // (hub × channels + channel) × 3 past the head. With 12 channels per hub, hub
                    // 1 channel 2 lands at (12 + 2) × 3 = 42 past the head.
                    Int32 tmpPos = (HubCnt * CONST.EACH_HUB_CH_MAX_VOL) + ValNo;
                    Int32 ModbusAddr = (tmpPos * 3) + CONST.MODBUS_REGISTER_ADR_3000_HEAD;

                    Modbus_Write_Register(ModbusAddr++, BaseForm.Hub.ListHub[HubCnt].Val_V_16[Val_pos]);
                    Modbus_Write_Register(ModbusAddr++, BaseForm.Hub.ListHub[HubCnt].Val_T_16[Val_pos]);
                    Modbus_Write_Register(ModbusAddr++, BaseForm.Hub.ListHub[HubCnt].Val_H_16[Val_pos]);
                }

                Int32 NUMData;
                // The sample number comes from the frame when it is present, otherwise from the
                // current OcnCnt, which makes the reply count as current.
                if (RecvByte.Length == CONST.MSR_RES_CMD_LEN + 2)
                {
                    NUMData = RecvByte[BuffPos++];
                    NUMData <<= 8;
                    NUMData |= RecvByte[BuffPos++];
                }
                else
                {
                    NUMData = GetOperationCnt();
                }

                BaseForm.Hub.ListHub[HubCnt].NumData = (UInt16)(NUMData & 0xFFFF);

                BaseForm.Hub.ListHub[HubCnt].OperationCnt = GetOperationCnt();
                UInt16 TmpOperationCnt = GetOperationCnt();
                // A reply whose number matches the current count belongs to this cycle: it
                // completes the unit's receive flags and gets the moving average. A reply for
                // another cycle is saved and charted under its own number and leaves the
                // completion flags untouched.
                if (TmpOperationCnt == NUMData)
                {
                    DataRequestRecvMgtEach(HubCnt, RecvID, NUMData);
                }
                else
                {
                    DelayDataRequestRecvMgtEach(HubCnt, NUMData);
                }
            }

            if (Modbus_OperationInfo())
            {
                //Modbus動作中は計測画面は使わない。
                return true;
            }

            KeisokuPanelDisp_DataCnt++;

            // Only the hub shown on the measurement screen can request a redraw, by storing its
            // index in ThreadBaseFormFlg.
            Int32 TargetHubNo = BaseForm.Msr.SelectHubNo;
            if (TargetHubNo == HubCnt)
            {
                Boolean TargetFlag = true;
                // Redraws are thinned when the interval is under 1 s. PassedTime100msec is the
                // interval in 100 ms units, and the screen is flagged only when count × that value
                // is a multiple of 10. For example, a 200 ms interval gives 2, so counts 0, 5, 10…
                // redraw, about once a second; intervals of 1 s or longer redraw on every frame.
                TimeSpan PassedTimeTs = Form1Obj.Pk541TsDisp;

                Int32 PassedTime100msec = (Int32)PassedTimeTs.TotalMilliseconds / 100;

                Int32 UnitOutPowerWaitValTotal = 10;
                Int32 TargetTime100msec = UnitOutPowerWaitValTotal;

                if ((PassedTime100msec) < TargetTime100msec)
                {
                    UInt16 TmpSetupCntData = GetOperationCnt();

                    if (((Int32)TmpSetupCntData * PassedTime100msec) % TargetTime100msec != 0)   //%10
                    {
                        TargetFlag = false;
                    }
                }

                if (TargetFlag == true)
                {
                    lock (BaseForm.LockThinCnt)
                    {
                        Form1Obj.ThreadBaseFormFlg = HubCnt;
                    }
                }
            }

            return true;
        }

        public void DataRequestRecvMgtEach(Int32 HubCnt, Int32 RecvID, Int32 OperationCnt)
        {
            //チェック 完了フラグ
            Int32 VolUnit = UnitList.Count;
            // Completes one hub's current-cycle reply. The first hub unit with this ID and an
            // outstanding request moves from requested to received, which
            // DataRecvCompleteAllChk_0x48 counts. Then the values are checked, averaged and
            // converted, saved when saving is on, and charted.
            Int32 UnitListPos;
            for (UnitListPos = 0; UnitListPos < VolUnit; UnitListPos++)
            {
                if (UnitList[UnitListPos].UnitKind == UNIT_KIND_Enum.HUB_UNIT)
                {
                    if (UnitList[UnitListPos].ID_No == RecvID)
                    {
                        if (UnitList[UnitListPos].RecvRequestFlag == true)
                        {
                            UnitList[UnitListPos].RecvRequestFlag = false;
                            UnitList[UnitListPos].RecvCompleteFlag = true;
                            break;
                        }
                    }
                }
            }

            // MovingAverageCalc rewrites the Val_*_16 values in place, so it runs ahead of
            // UnitDataConv_16ToFloat inside the same lock.
            lock (BaseForm.Hub.ListHubLock)
            {
                BaseForm.Hub.UnitDataChk(HubCnt);

                if (MovingAverageCheckBoxFlag)
                {
                    BaseForm.BaseUnit1.MovingAverageCalc(HubCnt);
                }

                BaseForm.Hub.UnitDataConv_16ToFloat(HubCnt);
            }

            // Saving to the binary file is controlled by the save checkbox and runs under
            // Storage1's file lock.
            if (BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value)
            {
                lock (BaseForm.Storage1.LockMsrDataBin)
                {
                    BaseForm.Storage1.MsrDataSaveBin(HubCnt, OperationCnt);
                }
            }

            lock (BaseForm.Hub.ListHubLock)
            {
                BaseForm.BaseUnit1.RecvDataRequestChartDataSave(HubCnt);
            }
        }

        

        public void DebugPrint_DataRequestRecv(Int32 HubCnt)
        {
        }

        public void DelayDataRequestRecvMgtEach(Int32 HubCnt, Int32 NumData)
        {
            // Handles a reply whose sample number is not the current one. Values are checked and
            // converted, saved under the reply's own number NumData and charted, but completion
            // flags are left alone and no moving average is applied.
            if (BaseForm.Hub.ListHub[HubCnt].MissingOperationFlag == true)
            {
                DebugPrint_DataRequestRecv(HubCnt);
            }

            lock (BaseForm.Hub.ListHubLock)
            {
                BaseForm.Hub.UnitDataChk(HubCnt);
                BaseForm.Hub.UnitDataConv_16ToFloat(HubCnt);
            }

            //連続運転を同時に保存する処理→ボタンによる処理に統一
            if (BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value == true)
            {
                lock (BaseForm.Storage1.LockMsrDataBin)
                {
                    BaseForm.Storage1.MsrDataSaveBin(HubCnt, NumData);
                }
            }

            lock (BaseForm.Hub.ListHubLock)
            {
                BaseForm.BaseUnit1.RecvDataRequestChartDataSave(HubCnt);
            }
        }

        public Boolean DataRecvCompleteAllChk_0x48()
        {
            // True when every hub unit has RecvCompleteFlag set. With no hubs both counts are 0
            // and it returns true, so a cycle with no hubs counts as complete at once.
            Int32 TmpHubVol = 0;
            Int32 TmpCompletedVol = 0;

            Int32 VolUnit = UnitList.Count;
            for (Int32 CntU = 0; CntU < VolUnit; CntU++)
            {
                if (UnitList[CntU].UnitKind == UNIT_KIND_Enum.HUB_UNIT)
                {
                    TmpHubVol++;
                    if (UnitList[CntU].RecvCompleteFlag == true)
                    {
                        TmpCompletedVol++;
                    }
                }
            }

            if (TmpHubVol == TmpCompletedVol)
            {
                return true;
            }

            return false;
        }

        //ユニットから受信した直接測定データ（生データ）を保存する
        public Boolean RecvSRAMdata_Response(Byte[] RecvByte, OcnPortNoEnum RecvSpn)
        {
            // Parses a stored-data reply (GET_SRAM_RES_179) into RecvSRAMssw. Byte 1 is the length
            // of the rest, so the frame must be 2 + MsrLen bytes, and only 6 (no data) or 90
            // (data) is accepted. With 12 channels, 12 blocks of 7 bytes from byte 4 end at byte
            // 87, and bytes 88–89 hold the sample number.
            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            Int32 FuncCode = RecvByte[2];
            if (FuncCode != (Int32)CONST.CW_UNIT_LIST.GET_SRAM_RES_179)
            {
                return false;
            }

            Int32 MsrLen = RecvByte[1];
            if (RecvByte.Length != (2 + MsrLen))
            {
                return false;
            }

            if (MsrLen != 6 && MsrLen != 90)
            {
                return false;
            }

            Int32 BuffPos = 0;

            Int32 RecvID = RecvByte[3] & 0x7F;
            Int32 HubNo = HubID_NoList.IndexOf(RecvID);
            if (HubNo < 0)
            {
                return false;
            }

            RecvSRAMssw.HubNo = HubNo;
            // Starts from an empty record for this hub, then fills it.
            BaseForm.Storage1.MsrDataSaveBinCreateEmpty(HubNo, ref RecvSRAMssw, 0, Form1Obj.OcnSw.Elapsed);

            if (MsrLen == 6)
            {
                // A 6-byte reply carries no values; the record is flagged missing and published
                // straight away.
                RecvSRAMssw.MissingOperationFlag = 1;

                lock (LockRecvSRAMssw)
                {
                    RecvSRAMflag = 1;
                }

                return true;
            }

            BuffPos = 4;

            for (Int32 ValNo = 0; ValNo < CONST.EACH_HUB_CH_MAX_VOL; ValNo++)
            {
                Int32 Val_byte = RecvByte[BuffPos++];
                Int32 Val_pos = Val_byte - 1;

                if (Val_pos != ValNo)
                {
                    BuffPos += 6;
                    continue;
                }

                UInt16 Val_V_16 = RecvByte[BuffPos++];
                Val_V_16 <<= 8;
                Val_V_16 |= RecvByte[BuffPos++];

                UInt16 Val_T_16 = RecvByte[BuffPos++];
                Val_T_16 <<= 8;
                Val_T_16 |= RecvByte[BuffPos++];

                UInt16 Val_H_16 = RecvByte[BuffPos++];
                Val_H_16 <<= 8;
                Val_H_16 |= RecvByte[BuffPos++];

                RecvSRAMssw.Val_V_16[Val_pos] = Val_V_16;
                RecvSRAMssw.Val_T_16[Val_pos] = Val_T_16;
                RecvSRAMssw.Val_H_16[Val_pos] = Val_H_16;
            }

            UInt16 TargetNUM = RecvByte[BuffPos++];
            TargetNUM <<= 8;
            TargetNUM |= RecvByte[BuffPos++];

            RecvSRAMssw.OperationCnt = TargetNUM;

            RecvSRAMssw.MissingOperationFlag = 0;

            RecvSRAMssw.HubNo = HubNo;

            RecvSRAMssw.OperationTs = new TimeSpan(0, 0, 0, 0);

            // Setting the flag under the lock is the last step, so a poller that sees 1 finds the
            // record already filled.
            lock (LockRecvSRAMssw)
            {
                RecvSRAMflag = 1;
            }

            return true;
        }

        public Boolean BaseUnitRecvMgtStandbyPC(Int32 CmdCode, OcnPortNoEnum RecvSpn, Byte[] RecvByte)
        {
            // Dispatches a PC command while no operation, scan step or file check is active. Known
            // commands are answered from stored scan data or relayed to a unit. Unknown commands
            // go to the PIC port unchanged and count as handled.
            Boolean RetSts = false;
            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            if (RecvByte.Length < 1)
            {
                return false;
            }

            switch (CmdCode)
            {
                // 0x20 records the PC port and replies with the base information frame.
                case 0x20:
                    RecvDestinationPC = RecvSpn;
                    RetSts = RecvBaseUnitInfoGet(RecvSpn, RecvByte);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.GET_UNIT_CNF_64: //0x40
                    RetSts = RecvUnitInfoGetPC(CmdCode, RecvSpn, RecvByte);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.GET_SRAM_DATA_65: //0x41
                    RetSts = ProbeInfoRequestRecvPC(CmdCode, RecvSpn, RecvByte);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.OUTPUT_POWER_95: //0x5F
                    // A 7-byte 0x5F carries no ID and replays the stored output-power replies; a
                    // longer one names a unit and is relayed to it.
                    if (RecvByte.Length == 7)
                    {
                        RetSts = BaseForm.BaseUnit1.UnitOutputPowerSendPC_NoneID((Int32)CONST.CW_UNIT_LIST.OUTPUT_POWER_95, RecvSpn, RecvByte);
                    }
                    else
                    {
                        RetSts = BaseForm.BaseUnit1.UnitOutputPowerSendPC_WithID((Int32)CONST.CW_UNIT_LIST.OUTPUT_POWER_95, RecvSpn, RecvByte);
                    }
                    break;

                case (Int32)CONST.CW_UNIT_LIST.ANALOG_OUT_80: //0x50
                    RetSts = RecvAnalogOutSettingPC(CmdCode, RecvSpn, RecvByte);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.HUB_UNIT_DATA_REQUEST_72: //0x48

                    RetSts = TransferDataRequestRecvPC(CmdCode, RecvSpn, RecvByte);
                    break;

                case 0x30:

                    RetSts = TransferAnalogOutPC(CmdCode, RecvSpn, RecvByte);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.DISABLE_OCN_START_REQUEST_PC: //0xE0
                    RecvDestinationPC = RecvSpn;                        //connect時のみ受信すること。
                    RetSts = RecvDisableOcnBaseUnit(RecvByte);
                    break;

                // 0xE1 toggles the screen lock: byte 3 = 0x01 shows it and any other value closes
                // it. The window is created through Invoke on the UI thread when there is none or
                // the old one was disposed, and the field is cleared after closing so the next
                // show builds a new one.
                case 0xE1:
                    {
                        //スクリーンセーバ
                        Byte onOffFlg;

                        ScreenLock screenLock = screenlock = screenlock == null || screenlock.IsDisposed ? (ScreenLock)Form1Obj.Invoke((Func<ScreenLock>)(() => new ScreenLock())) : screenlock;    //画面はUIスレッドで作る(閉じた画面は作り直す)。解除は表示中の画面を閉じる

                        RecvDestinationPC = RecvSpn;    //connect時のみ受信すること。

                        onOffFlg = RecvByte[3];
                        if (onOffFlg == 0x01)
                        {
                            Form1Obj.Invoke((Action)(() => screenLock.Show()));
                        }
                        else
                        {
                            Form1Obj.Invoke((Action)(() => screenLock.Close()));
                            screenlock = null;
                        }
                    }
                    break;

                case (Int32)CONST.CW_UNIT_LIST.SEND_EXT_AP_SSID_PASM_176: //0xB0
                    RetSts = true;  //処理不要,ストレージから設定可能
                    break;

                default:
                    OcnPortNoEnum sendSpn = OcnPortNoEnum.PIC;
                    BaseForm.Ocn1.DataSend(sendSpn, RecvByte);
                    RetSts = true;
                    break;
            }

            return RetSts;
        }

        public Boolean AnalogOutSettingSend(Int32 SendUnitNo, Int32 SendCH)
        {
            // Sends the output-kind setting to the next analog unit at or after UnitList index
            // GlobalSendUnitNo and moves the cursor past it. When no further analog unit is found,
            // or its ID has no AnalogData entry, setup ends: both state machines go idle and the
            // form's analog-setting stop runs on the UI thread.
            Int32 AnalogID_No = -1;
            Int32 targetMountain = MountainCnt;

            //送信
            for (Int32 UnitCnt = GlobalSendUnitNo; UnitCnt < UnitList.Count; UnitCnt++)
            {
                if (UnitList[UnitCnt].UnitKind == UNIT_KIND_Enum.ANALOG_UNIT)
                {
                    targetMountain = UnitList[UnitCnt].MountainCnt;
                    AnalogID_No = UnitList[UnitCnt].ID_No;
                    GlobalSendUnitNo = UnitCnt + 1;
                    break;
                }
            }

            Int32 AnalogNo = -1;
            for (Int32 CntFX = 0; CntFX < BaseForm.FileXml1.Set1.ListAnalog.Length; CntFX++)
            {
                if (AnalogID_No == BaseForm.AnalogData[CntFX].ID_No)
                {
                    AnalogNo = CntFX;
                    break;
                }
            }

            if (targetMountain < 0 || AnalogNo < 0)
            {
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                Form1Obj.Invoke((Action)(() =>
                {
                    Form1Obj.OcnStopMgt_AnalogOutSetting();
                }));
                BaseForm.AnaSaveFlg = false;

                return false;
            }
            else if (targetMountain == 0)
            {
                BaseForm.BaseUnit1.SendDestination = OcnPortNoEnum.PIC;
                BaseForm.BaseUnit1.RecvDestinationCommon = OcnPortNoEnum.PIC;
            }

            //最後にアナログ出力設定を送る先を調べる
            Boolean Flag2_LastToAnalog = false;
            if (AnalogNo >= AnalogUnitVol - 1)
            {
                Flag2_LastToAnalog = true;
            }

            // 8-byte frame: 0xAA, length 6, command, unit ID, then the mask high and low bytes;
            // the last two bytes stay 0.
            Byte[] SendByte = new Byte[8];
            Int32 BuffPos = 0;

            SendByte[BuffPos++] = 0xAA;
            SendByte[BuffPos++] = 6;
            SendByte[BuffPos++] = (Byte)CONST.CW_UNIT_LIST.MODIFY_Ofs_Ocn_Out_Settings80;
            SendByte[BuffPos++] = (Byte)AnalogID_No;    //アナログユニットの識別ID
            UInt16 TmpCodeMode = 0;
            // Builds a bit mask with channel 0 in the highest used bit: each pass shifts left and
            // sets bit 0 for a KIND_V channel. With 12 channels where only channels 0 and 11 are
            // KIND_V, the mask is 0x801, sent as 0x08 0x01.
            for (UInt16 OfsCnt = 0; OfsCnt < CONST.EACH_HUB_CH_MAX_VOL; OfsCnt++)
            {
                TmpCodeMode <<= 1;
                switch (BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].OutKind[OfsCnt])
                {
                    case OUT_DATA_KIND_Enum.KIND_V:
                        TmpCodeMode |= 1; //0.2-1V出力させたい場合は1
                        break;
                    case OUT_DATA_KIND_Enum.KIND_I:
                        break;
                    default:
                        break;
                }
            }

            UInt16 HighByte = TmpCodeMode;
            HighByte >>= 8;
            UInt16 LowByte = TmpCodeMode;
            LowByte &= 0xFF;

            SendByte[BuffPos++] = (Byte)HighByte;
            SendByte[BuffPos++] = (Byte)LowByte;

            //送信し終わる。
            BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_RECV_WAIT);
            // The wait step is set before sending so that RecvAnalogOutSettingResponse, which
            // checks for it, accepts the reply. The frame goes to RecvDestinationCommon.
            OcnPortNoEnum sendSpn = BaseForm.BaseUnit1.RecvDestinationCommon;

            BaseForm.Ocn1.DataSend(sendSpn, SendByte);

            return true;
        }

        public Boolean SearchHubInMountain(Int32 SelectMountain)
        {
            // True if any hub unit in UnitList belongs to SelectMountain.
            Boolean FoundFlag = false;

            Int32 VolUnit = UnitList.Count;
            for (Int32 UnitListPos = 0; UnitListPos < VolUnit; UnitListPos++)
            {
                if (UnitList[UnitListPos].UnitKind == UNIT_KIND_Enum.HUB_UNIT)
                {
                    if (UnitList[UnitListPos].MountainCnt == SelectMountain)
                    {
                        FoundFlag = true;
                        break;
                    }
                }
            }

            return FoundFlag;
        }

        public Boolean CmdMsrSeq_SendDuringEach_0x48A(Int32 ArgMountainCnt) //RS485
        {
            // Variant used for BuiltInWiFi_Mountain: broadcasts the data request to one mountain.
            DataRequestSendMulti(ArgMountainCnt);

            return true;
        }

        public Boolean CmdMsrSeq_SendDuringEach_0x30A(int UnitCnt) //RS485
        {
            // Variant used for BuiltInWiFi_Mountain: sends the analog output frame for the unit at
            // UnitCnt.
            Int32 TargetMountainCnt = UnitList[UnitCnt].MountainCnt;
            Int32 TargetID_No = UnitList[UnitCnt].ID_No;

            AnalogOutSendMulti(TargetID_No, UnitCnt);

            return true;
        }

        public Boolean UnitConnectSeq_MODBUS_MSR_DURING()
        {
            // One Thread1 pass of the Modbus measurement state. When Modbus mode ends, both state
            // machines return to idle. Otherwise, each time all hubs have answered, OcnCnt
            // advances and the next broadcast goes out. There is no interval timer, so requests
            // follow each other as soon as a pass sees the last reply.
            if (Modbus_OperationInfo() == false)
            {
                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                return false;
            }

            //全センサ受信完了
            if (DataRecvCompleteAllChk_0x48())
            {
                BaseForm.BaseUnit1.GlobalSendUnitNo = 1;
                BaseForm.BaseUnit1.MountainCnt = 0;

                UInt16 cntData = GetOperationCnt();
                cntData++;
                SetOperationCnt(cntData);

                //ユニットに送る。
                CmdMsrSeq_SendDuring_0x48(1);
            }

            return true;
        }

        public Boolean Modbus_RecvCmd06(List<Byte> RecvPacketBuff)
        {
            // Answers function 06 (write single register). The request must be 6 bytes (8 on USB):
            // slave, function, address, value. After a successful write the reply echoes address
            // and value; a failed write gets exception 2.
            Int32 HeaderLen = 6;
            if (ModbusInfo.RecvSpn == OcnPortNoEnum.USB_HOST)
            {
                HeaderLen += 2; //CRCを含んでも連続データ
            }

            if (HeaderLen != RecvPacketBuff.Count)
            {
                return false;
            }

            Boolean RetSts = true;

            Int32 WriteData = RecvPacketBuff[4] << 8;
            WriteData |= RecvPacketBuff[5];

            lock (Lock_Modbus_Register)
            {
                RetSts = Modbus_Write_Register(ModbusInfo.RecvStartAddr, (UInt16)WriteData);
            }

            if (RetSts == false)
            {
                Modbus_SendException(2);
                return false;
            }

            Modbus_SendMakeBuff.Clear();
            Byte TmpByte;

            TmpByte = (Byte)(ModbusInfo.RecvSlaveAddr);
            Modbus_SendMakeBuff.Add(TmpByte);

            Int32 FuncCode = (Int32)MODBUS_FUNCTION_CODE_Enum.PRESET_SINGLE_REGISTER;
            TmpByte = (Byte)(FuncCode & 0xFF);
            Modbus_SendMakeBuff.Add(TmpByte);

            //Adr - 1
            Int32 TmpRecvStartAddr = ModbusInfo.RecvStartAddr - 1;
            // RecvStartAddr is wire address + 1, so subtracting 1 echoes the address as received;
            // for example, wire 0x000A is register 11 internally and is echoed as 0x000A.
            TmpByte = (Byte)(TmpRecvStartAddr >> 8);
            Modbus_SendMakeBuff.Add(TmpByte);

            TmpByte = (Byte)(TmpRecvStartAddr & 0xFF);
            Modbus_SendMakeBuff.Add(TmpByte);

            TmpByte = (Byte)(WriteData >> 8);
            Modbus_SendMakeBuff.Add(TmpByte);

            TmpByte = (Byte)(WriteData & 0xFF);
            Modbus_SendMakeBuff.Add(TmpByte);

            Modbus_SendToPcByte(Modbus_SendMakeBuff);

            return RetSts;
        }

        public BaseUnit_Class(BaseForm Form1_OrgObj)    //コンストラクタ
        {
            // Allocates every list, lock and buffer, and sets counters to FIX_MINUS1 so values not
            // yet filled by a scan can be told apart. No thread starts here: Init starts Thread2,
            // and UnitConnectScanSeqInit starts Thread1.
            ListRecvCmd40 = new List<Byte[]>();
            ListRecvCmd40Local = new List<Byte[]>();
            LockListRecvCmd40 = new Object();

            RecvRSSI_Code = new List<Int32>();
            RecvRSSI_CodeSearch = new List<Int32>();
            LockRecvRSSI_Code = new Object();

            //---------------------------
            LockUnitConnectScanSeq = new Object();

            ScreenSaver_UnitScanStopSw = new Stopwatch();

            //---------------------------
            ListRecvCmd5f = new List<Byte[]>();
            ListRecvCmd5fLocal = new List<Byte[]>();
            LockListRecvCmd5f = new Object();

            RecvSRAMssw = new Storage_Class.StructStream();
            LockRecvSRAMssw = new Object();
            RecvSRAMflag = (Int32)CONST.Fix.FIX_MINUS1;

            cid = (Int32)CONST.Fix.FIX_MINUS1;  //変数　初期化
            HubUnitVol = (Int32)CONST.Fix.FIX_MINUS1;  //変数　初期化
            AnalogUnitVol = (Int32)CONST.Fix.FIX_MINUS1;  //変数　初期化
            ScanResultMountainVol = (Int32)CONST.Fix.FIX_MINUS1;  //変数　初期化
            MountainCnt = (Int32)CONST.Fix.FIX_MINUS1;  //変数　初期化
            GlobalSendUnitNo = (Int32)CONST.Fix.FIX_MINUS1;  //変数　初期化
            GlobalSendHubCnt = (Int32)CONST.Fix.FIX_MINUS1;  //変数　初期化
            GlobalRecvUnitNo = (Int32)CONST.Fix.FIX_MINUS1;  //変数　初期化
            GlobalRecvHighUnitNo = (Int32)CONST.Fix.FIX_MINUS1;  //変数　初期化
            RecvMaxID_No_HUB = (Int32)CONST.Fix.FIX_MINUS1;  //変数　初期化
            RecvMaxID_No_Analog = (Int32)CONST.Fix.FIX_MINUS1;  //変数　初期化

            SendDestination = OcnPortNoEnum.ENUM_MAX;
            RecvDestinationCommon = OcnPortNoEnum.ENUM_MAX;
            RecvDestinationPC = OcnPortNoEnum.ENUM_MAX;

            WiFiWaitSw = new Stopwatch();
            BaseSw = new Stopwatch();
            LockBaseSw = new Object();

            CommonFontName = CONST.COMMON_FONT;

            FirstScanFlg = true;

            BackModeTransitionTimer = new Stopwatch();

            LockCmdMsrSeq = new Object();

            UnitTimeOutMaxTs = new TimeSpan(0, 0, 0, 0);

            LockUnitSeqKind = new Object();

            LockRecvDateTimeSet = new Object();
            RecvDateTimeSetResposeFlag = (int)CONST.Fix.FIX_MINUS1;

            //---------
            //ThreadSeq
            //---------
            UnitConnectScanPauseSw = new Stopwatch();
            UnitConnectScanPauseSwLock = new Object();

            //ユニット配下探知時の変数--------
            ValV_Acc = new UInt32[CONST.EACH_HUB_CH_MAX_VOL];
            ValT_Acc = new UInt32[CONST.EACH_HUB_CH_MAX_VOL];
            ValH_Acc = new UInt32[CONST.EACH_HUB_CH_MAX_VOL];

            ValV_AccCnt = new UInt32[CONST.EACH_HUB_CH_MAX_VOL];
            ValT_AccCnt = new UInt32[CONST.EACH_HUB_CH_MAX_VOL];
            ValH_AccCnt = new UInt32[CONST.EACH_HUB_CH_MAX_VOL];

            Lock_Modbus_DataReceiveChk = new Object();

            RecvTimeOutSwUnit = new Stopwatch();
            // One timeout counter per port value below ENUM_MAX.
            OperationRecvTimeOutCnt = new UInt16[(int)OcnPortNoEnum.ENUM_MAX];
            DisableOcnBaseUnitRecvData = (int)CONST.Fix.FIX_MINUS1;

            Modbus_SendMakeBuff = new List<Byte>();

            // Only the array is created here; the per-hub windows stay null until
            // MovingAverageInit creates them.
            ListMovingAverage = new List<StructMovingAverageEachHub>[CONST.EACH_HUB_CH_MAX_VOL];
            MovingAverageSettingSize = (int)CONST.Fix.FIX_MINUS1;

            LockSendBeepReq = new Object();

            # region 計測バックグラウンドサブスレッドの計測装置配下列挙用

            UnitList = new List<StructUnit>();
            UnitListSearch = new List<StructUnit>();
            HubUnitListSearch = new List<StructUnit>();

            UnitListPrevious = new List<StructUnit>();

            HubID_NoList = new List<Int32>();
            HubID_NoListSearch = new List<Int32>();

            AnalogID_NoList = new List<Int32>();
            AnalogID_NoListSearch = new List<Int32>();

            HubUnitVolSearch = (Int32)CONST.Fix.FIX_MINUS1;
            AnalogUnitVolSearch = (Int32)CONST.Fix.FIX_MINUS1;
            #endregion

            LockSendLedReq = new Object();

            LockExAP_SSID_PASS_Set = new Object();
            ExAP_SSID_PASS_Set_Response = (int)CONST.Fix.FIX_MINUS1;

            //---------------------------
            ListRecvCmd41 = new List<Byte[]>();
            ListRecvCmd41Local = new List<Byte[]>();
            LockListRecvCmd41 = new Object();

            //------
            //Modbus
            //------
            ModbusInfo = new StructModbusInfo();
            Modbus_Register_001 = new UInt16[CONST.MODBUS_REGISTER_VOL_001];        //テストレジスター領域。読取/書込
            Modbus_Register_1000 = new UInt16[CONST.MODBUS_REGISTER_VOL_1000];      //全ユニット探知時に得られた情報領域。ただし、「センサーID」は読み込み。
            Modbus_Register_3000 = new UInt16[CONST.MODBUS_REGISTER_VOL_3000];      //ユニット検出後に現在の計測値を保持する領域。読み込みのみ。
            Lock_Modbus_Register = new Object();
            // One completion flag per hub index, sized like ListMovingAverage.
            RecvCmdCompleteFlag = new Boolean[CONST.EACH_HUB_CH_MAX_VOL];

            List<PictureBox> TmpPictureBoxMboxKey = new List<PictureBox>();
            TmpPictureBoxMboxKey.Add(pictureBoxMboxKey_Ok);
            TmpPictureBoxMboxKey.Add(pictureBoxMboxKey_Cancel);
            TmpPictureBoxMboxKey.Add(pictureBoxMboxKey_Yes);
            TmpPictureBoxMboxKey.Add(pictureBoxMboxKey_No);
            ListPictureBoxMboxKey = TmpPictureBoxMboxKey;

            List<Pos_Class> TmpMboxKeyStrPos_EN_US = new List<Pos_Class>();

            // Caption offsets inside the button image for US English, in key order Ok, Cancel,
            // Yes, No.
            Pos_Class TmpMboxKeyStr = new Pos_Class();
            TmpMboxKeyStr.x = 40;
            TmpMboxKeyStr.y = 10;
            TmpMboxKeyStrPos_EN_US.Add(TmpMboxKeyStr);

            Pos_Class TmpMboxKeyStr1 = new Pos_Class();
            TmpMboxKeyStr1.x = 10;
            TmpMboxKeyStr1.y = 10;
            TmpMboxKeyStrPos_EN_US.Add(TmpMboxKeyStr1);

            Pos_Class TmpMboxKeyStr2 = new Pos_Class();
            TmpMboxKeyStr2.x = 35;
            TmpMboxKeyStr2.y = 10;
            TmpMboxKeyStrPos_EN_US.Add(TmpMboxKeyStr2);

            Pos_Class TmpMboxKeyStr3 = new Pos_Class();
            TmpMboxKeyStr3.x = 40;
            TmpMboxKeyStr3.y = 10;
            TmpMboxKeyStrPos_EN_US.Add(TmpMboxKeyStr3);
            MboxKeyStrPos_EN_US = TmpMboxKeyStrPos_EN_US;

            List<Pos_Class> TmpMboxKeyStrPos_JA_JP = new List<Pos_Class>();

            // Caption offsets for Japanese, in the same key order.
            Pos_Class TmpMboxKeyStr4 = new Pos_Class();
            TmpMboxKeyStr4.x = 40;
            TmpMboxKeyStr4.y = 10;
            TmpMboxKeyStrPos_JA_JP.Add(TmpMboxKeyStr4);

            Pos_Class TmpMboxKeyStr5 = new Pos_Class();
            TmpMboxKeyStr5.x = 15;
            TmpMboxKeyStr5.y = 10;
            TmpMboxKeyStrPos_JA_JP.Add(TmpMboxKeyStr5);

            Pos_Class TmpMboxKeyStr6 = new Pos_Class();
            TmpMboxKeyStr6.x = 35;
            TmpMboxKeyStr6.y = 10;
            TmpMboxKeyStrPos_JA_JP.Add(TmpMboxKeyStr6);

            Pos_Class TmpMboxKeyStr7 = new Pos_Class();
            TmpMboxKeyStr7.x = 40;
            TmpMboxKeyStr7.y = 10;
            TmpMboxKeyStrPos_JA_JP.Add(TmpMboxKeyStr7);

            MboxKeyStrPos_JA_JP = TmpMboxKeyStrPos_JA_JP;

            List<Pos_Class> TmpMboxKeyStrPos_ZH_CN = new List<Pos_Class>();

            // Caption offsets for Chinese, in the same key order; MsgBoxInitEach also uses them
            // for any language it does not list.
            Pos_Class TmpMboxKeyStr8 = new Pos_Class();
            TmpMboxKeyStr8.x = 30;
            TmpMboxKeyStr8.y = 12;
            TmpMboxKeyStrPos_ZH_CN.Add(TmpMboxKeyStr8);

            Pos_Class TmpMboxKeyStr9 = new Pos_Class();
            TmpMboxKeyStr9.x = 30;
            TmpMboxKeyStr9.y = 12;
            TmpMboxKeyStrPos_ZH_CN.Add(TmpMboxKeyStr9);

            Pos_Class TmpMboxKeyStr10 = new Pos_Class();
            TmpMboxKeyStr10.x = 40;
            TmpMboxKeyStr10.y = 12;
            TmpMboxKeyStrPos_ZH_CN.Add(TmpMboxKeyStr10);

            Pos_Class TmpMboxKeyStr11 = new Pos_Class();
            TmpMboxKeyStr11.x = 40;
            TmpMboxKeyStr11.y = 12;
            TmpMboxKeyStrPos_ZH_CN.Add(TmpMboxKeyStr11);

            MboxKeyStrPos_ZH_CN = TmpMboxKeyStrPos_ZH_CN;

            // The form is stored last; no step above depends on it.
            Form1Obj = Form1_OrgObj;
        }

        ~BaseUnit_Class() //破棄
        {
        }

        public void Init()
        {
            // Sets the form's culture from the current language, restarts BaseSw and sets the
            // default ports (unit traffic on PIC, PC replies on USB_HOST). These are set before
            // Thread2Start, so the send loop's first frames use them.
            String LangStrCurrent = Form1Obj.LanguageKindGetCurStr();
            Form1Obj.LanguageKind_ci = new System.Globalization.CultureInfo(LangStrCurrent);

            BaseForm.BaseUnit1.BaseSw = new Stopwatch();
            BaseForm.BaseUnit1.BaseSw.Reset();
            BaseForm.BaseUnit1.BaseSw.Start();

            //ユニットから受信した場合は、ユニットへ送信。
            //PCから送信されたら、PCに返す
            //共通:0x64 - 受信2:ユニット
            RecvDestinationCommon = OcnPortNoEnum.PIC;

            //PC(0x64 - 受信1）PC
            RecvDestinationPC = OcnPortNoEnum.USB_HOST;

            SendDestination = OcnPortNoEnum.PIC;

            Thread2Start();
        }

        //=====
        //探知
        //=====
        public Boolean UnitConnectSeq_START()
        {
            // Every connection mode leads to UnitConnectSeqPrepareStart; the switch only separates
            // the cases.
            Boolean RetSts = true;

            ExConnectInfoEnum UnitStatus = BaseForm.BaseUnit1.ExConnectInfoGet();

            switch (UnitStatus)
            {
                case ExConnectInfoEnum.RS485_BuiltInWiFi_Mountain:
                    RetSts = UnitConnectSeqPrepareStart();
                    break;

                case ExConnectInfoEnum.RS485_BuiltInWiFi_Router:
                case ExConnectInfoEnum.RS485_Wire_Router:
                case ExConnectInfoEnum.RS485_Only:
                default:
                    //RS485
                    RetSts = UnitConnectSeqPrepareStart();
                    break;
            }

            return RetSts;
        }

        public Boolean UnitConnectSeqPrepareStart()
        {
            // Prepares a new scan. It clears the search lists and counters, sets MountainCnt to 0,
            // and moves each reply collector into its published list before emptying the
            // collector. It then restarts the receive timer and sets UNIT_INFO_SEARCH_SEND with
            // SCAN_DURING, so Thread2's next pass sends the first info request.
            UnitInfoSearchInit();

            BaseForm.BaseUnit1.MountainCnt = 0;

            lock (LockListRecvCmd40)
            {
                ListRecvCmd40 = new List<Byte[]>(ListRecvCmd40Local);
                ListRecvCmd40Local.Clear();
            }

            lock (LockListRecvCmd41)
            {
                ListRecvCmd41 = new List<Byte[]>(ListRecvCmd41Local);
                ListRecvCmd41Local.Clear();
            }

            lock (LockListRecvCmd5f)
            {
                ListRecvCmd5f = new List<Byte[]>(ListRecvCmd5fLocal);
                ListRecvCmd5fLocal.Clear();
            }

            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            SendDestination = OcnPortNoEnum.PIC;
            BaseUnitSeqChange(UNIT_SEQ_Enum.UNIT_INFO_SEARCH_SEND);
            UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_DURING);

            return true;
        }
   
        //----------------------
        //探知 連続運転 進行中
        //----------------------
        public Boolean UnitConnectScanSeqMgtCommon()
        {
            // After a click has been handled, this blocks the Thread1 loop. It polls every 200 ms,
            // calling Application.DoEvents, and leaves only once the form reports no scan in
            // progress and AnalogOutSettingExitFlag is true.
            if (OperationBtnClickPassive() == false)
            {
                //連続運転ボタンを押された直後か、結線配下設定中
                while (true)
                {
                    //動いていた連続運転を終了させる
                    if (Form1Obj.UnitConnectScanDuringInfo() == true)
                    {
                        Thread.Sleep(200);
                        Application.DoEvents();
                        continue;
                    }

                    if (Form1Obj.AnalogOutSettingExitFlag == true)
                    {
                        break;
                    }
                    Thread.Sleep(200);
                    Application.DoEvents();
                }
            }

            return true;
        }

        public Boolean UnitConnectScanSeqMgt()
        {
            //----------------------
            //探知 連続運転 進行中
            //----------------------
            UnitConnectScanSeqMgtCommon();

            // One Thread1 pass of the scan state machine: handle a pending click, skip the pass
            // during a scan pause or a running operation, then act on UnitConnectScanSeq.
            if ( UnitConnectScanPauseTimerChk() == true)
            {
                return false;
            }

            //-----------------
            //計測中,獲得中は抜ける
            //-----------------
            if (Form1Obj.OperationInfo() == true)
            {
                return false;
            }

            ExConnectInfoEnum UnitStatus = BaseForm.BaseUnit1.ExConnectInfoGet();

            //--------------------------------
            //探知開始条件を満たしているかどうかを監視
            //--------------------------------
            UnitConnectSeq_Enum TmpUnitConnectSeq = UnitConnectScanSeqGet();

            switch (UnitStatus)
            {
                case ExConnectInfoEnum.RS485_BuiltInWiFi_Mountain:
                    break;
            }

            switch (TmpUnitConnectSeq)
            {
                // Once the first scan is over (FirstScanFlg false), SCAN_UNSTARTED starts no
                // further scans. It only starts Modbus measurement when Modbus mode is on and
                // checks for a pending 0xE0 request.
                case UnitConnectSeq_Enum.SCAN_UNSTARTED:
                    //どこかのParallelでフラグが立ったら次の処理にいく
                    if (FirstScanFlg == false)
                    {
                        if (Modbus_OperationInfo() == true)
                        {
                            //通常ユニットから次の動作へ
                            UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_MODBUS_MSR_DURING);

                            BaseForm.BaseUnit1.GlobalSendUnitNo = 1;
                            BaseForm.BaseUnit1.MountainCnt = 0;

                            UInt16 cntData = GetOperationCnt();
                            cntData++;
                            SetOperationCnt(cntData);

                            //ユニットに送る。
                            CmdMsrSeq_SendDuring_0x48(1);
                        }

                        //キャップコントロール
                        DisableOcnBaseUnitChk();

                        return true;
                    }

                    UnitConnectSeq_UNSTARTED();
                    break;

                // SCAN_START prepares a scan unless ScanSeq_Flg holds the scan states, in which
                // case it falls back to idle.
                case UnitConnectSeq_Enum.SCAN_START:
                    if (ScanSeq_Flg == false)
                    {
                        UnitConnectSeq_START();
                    }
                    else
                    {
                        UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                    }

                    break;

                case UnitConnectSeq_Enum.SCAN_DURING:
                    if (ScanSeq_Flg == false)
                    {
                        UnitConnectSeq_SCANNING();
                    }
                    break;

                case UnitConnectSeq_Enum.SCAN_EXIT:
                    if (ScanSeq_Flg == false)
                    {
                        UnitConnectSeq_EXIT();
                    }
                    break;

                case UnitConnectSeq_Enum.SCAN_EXIT_MGT:
                    if (ScanSeq_Flg == false)
                    {
                        UnitConnectSeq_EXIT_MGT();
                    }
                    break;

                case UnitConnectSeq_Enum.SCAN_COMPLETE:
                    if (ScanSeq_Flg == false)
                    {
                        UnitConnectSeq_COMPLETE();

                        if(ModbusSeq_Flg)
                        {
                            ScanSeq_Flg = true;//ユニット探知をループする
                        }
                    }
                    break;

                // Modbus measurement runs here regardless of ScanSeq_Flg.
                case UnitConnectSeq_Enum.SCAN_MODBUS_MSR_DURING:
                    //通常ユニットから次の動作へ
                    UnitConnectSeq_MODBUS_MSR_DURING();
                    break;
            }

            return true;
        }

        //-------------------
        //自動モード遷移処理
        //-------------------
        public void BackModeTransitionInit()
        {
            // Starts counting for the mode dialog and disables the group tree button and panel 531
            // on the UI thread.
            BackModeTransitionFlag = false;
            BackModeTransitionTimer.Reset();
            BackModeTransitionTimer.Start();
            BackModeTransitionCnt = 0;


            //未起動状態にする。
            Form1Obj.Invoke((Action)(() =>
            {
                Form1Obj.GroupTreeDispBtnOnOff(false);
                Form1Obj.Panel531OnOff(false);
            }));

        }

        public void BackModeTransitionChk()
        {
            // Counts calls while no operation runs, and the third call within 5 s opens a YES/NO
            // dialog. For example, calls at 0 s, 1 s and 2 s open it, while calls at 0 s, 1 s and
            // 6 s do not: the third call sees more than 5000 ms, restarts the window and counts 1.
            // YES stops the timer and enables the tree button and panel; NO restarts counting and
            // disables the tree button.
            if (BackModeTransitionFlag == true)
            {
                //数m秒毎にフラグを確認
                OperationExitChk();
                return;
            }

            // A running operation resets the window and the count on every call, so the dialog
            // cannot open during measurement.
            if (Form1Obj.OperationInfo() == true)
            {
                BackModeTransitionTimer.Reset();
                BackModeTransitionTimer.Start();
                BackModeTransitionCnt = 0;
                return;
            }

            if (BackModeTransitionTimer.ElapsedMilliseconds > BACK_MODE_TRANSITION_TIMER_MSEC_MAX)
            {
                BackModeTransitionTimer.Reset();
                BackModeTransitionTimer.Start();
                BackModeTransitionCnt = 0;
            }

            BackModeTransitionCnt++;

            if (BackModeTransitionCnt >= BACK_MODE_TRANSITION_CNT_MAX)
            {
                FormMbox2 FMB = new FormMbox2("\n" + Properties.Resources.BACK_MODE_TRANS, MBOX_KEY_Enum.YES, MBOX_KEY_Enum.NO);
                FMB.ShowDialog();
                MBOX_KEY_Enum Mbox_KeyVal = FMB.Mbox_GetValue();
                FMB.Dispose();

                if (Mbox_KeyVal == MBOX_KEY_Enum.YES)
                {
                    BackModeTransitionFlag = true;
                    BackModeTransitionTimer.Stop();

                    //ツリー展開ボタンをアクティブにする。
                    Form1Obj.Invoke((Action)(() =>
                    {
                        Form1Obj.GroupTreeDispBtnOnOff(true);
                        Form1Obj.Panel531OnOff(true);
                    }));
                }
                else
                {
                    BackModeTransitionFlag = false;

                    BackModeTransitionTimer.Reset();
                    BackModeTransitionTimer.Start();
                    BackModeTransitionCnt = 0;

                    //ツリー展開ボタンを非アクティブにする。
                    Form1Obj.Invoke((Action)(() =>
                    {
                        Form1Obj.GroupTreeDispBtnOnOff(false);
                    }));
                }
            }
        }

        //---------------
        //シリアルNo入力
        //---------------
        void SerialNoChkInput()
        {
            // Shows the serial-number dialog filled with the Modbus serial number, then plays the
            // key click sound.
            string TmpMsg = "\n" + Properties.Resources.MessageBox_SerialInput1;
            string SerNo_T = BaseForm.BaseUnit1.Modbus_MySerialNoGet().ToString();
            FormMbox7 FMB = new FormMbox7(TmpMsg, SerNo_T);
            FMB.ShowDialog();
            Int32 TmpPmpAfter = FMB.Mbox_GetValue_Key();
            FMB.Dispose();

            Form1Obj.ScreenSaverKeyClickSoundBase();
        }

        //------------------
        //動作抜け条件確認
        //------------------
        void OperationExitChk()
        {
            //シリアルNo入力ボタンクリック
            SerialNoChkInput();

            return;
        }

        public Boolean ProbeInfoRequestRecvPC(Int32 CmdCode, OcnPortNoEnum spn, Byte[] RecvByte)
        {
            // Replays the stored probe-information replies to the PC, one frame every 30 ms. Bit 7
            // of byte 5 is set on the last frame and cleared on the others, which is where
            // ProbeInfoRequestRecv also looks for the end mark. The frames are the stored arrays
            // themselves, so the marks also change the stored copies.
            Boolean RetSts = false;

            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            // A pending 0xE0 request after the first update ends the current activity instead of
            // replaying.
            if (DisableOcnBaseUnitRequestFlag == true && UnitConnectSeq_EXIT_FirstUpDateFlag == true)
            {
                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                return true;
            }

            List<Byte[]> ListRecvCmd41Local;
            lock (LockListRecvCmd41)
            {
                ListRecvCmd41Local = new List<Byte[]>(ListRecvCmd41);
            }

            Int32 Vol = ListRecvCmd41Local.Count;
            if (Vol < 1)
            {
                return true;
            }

            Byte[] SendByte = new Byte[(Int32)CmdCodeLenght_Enum.CMD_0x41_TOL_LEN];
            for (Int32 CntSend = 0; CntSend < Vol; CntSend++)
            {
                SendByte = ListRecvCmd41Local[CntSend];

                if (CntSend == Vol - 1)
                {
                    SendByte[5] |= 0x80;
                }
                else
                {
                    SendByte[5] &= 0x7F;
                }

                OcnPortNoEnum sendSpn = RecvDestinationPC;
                BaseForm.Ocn1.DataSend(sendSpn, SendByte);

                System.Threading.Thread.Sleep(30);
            }

            return RetSts;
        }

        public bool SendSRAMdata_Request(Int32 SendHubNo, UInt16 NUM)
        {
            // Asks a hub for one stored sample. The hub's ID comes from ListHub[SendHubNo] and its
            // mountain from UnitList; then the flag is cleared and ID plus the 16-bit sample
            // number are sent. A hub missing from UnitList sends nothing but still returns true;
            // only an index past the end of ListHub returns false.
            if (SendHubNo >= BaseForm.Hub.ListHub.Length)
            {
                return false;
            }

            Int32 ID = BaseForm.Hub.ListHub[SendHubNo].ID_No;

            Int32 targetMountain = -1;

            //送信
            for (Int32 i = 0; i < UnitList.Count; i++)
            {
                if (UnitList[i].UnitKind != UNIT_KIND_Enum.HUB_UNIT)
                {
                    continue;
                }
                if (UnitList[i].ID_No != ID)
                {
                    continue;
                }

                targetMountain = UnitList[i].MountainCnt;
                break;
            }

            //対象ユニットがそもそも見つからない場合は何も送らず抜ける
            if (targetMountain < 0)
            {
                return true;
            }

            BaseForm.BaseUnit1.MountainCnt = targetMountain;
            BaseUnitSeqSendSpnSet();

            Int32 DataLen = (Int32)CmdCodeLenght_Enum.CMD_SRAM_LEN;
            Int32 SendLen = DataLen + 2;
            Byte[] SendByte = new Byte[SendLen];

            OcnPortNoEnum sendSpn = BaseForm.BaseUnit1.SendDestination;

            // The sample number goes out big-endian; for example, 300 is sent as 0x01, 0x2C.
            UInt16 TmpNUMhigh = (UInt16)((NUM >> 8) & 0xff);
            UInt16 TmpNUMlow = (UInt16)((NUM) & 0xff);

            lock (LockRecvSRAMssw)
            {
                // Cleared before sending, so a poller cannot mistake the previous reply for this
                // one.
                RecvSRAMflag = (int)CONST.Fix.FIX_MINUS1;
            }

            SendByte[(Int32)IN_Byte_pos_SRAM.TOP] = 0xAA;
            SendByte[(Int32)IN_Byte_pos_SRAM.LEN] = (Byte)DataLen;
            SendByte[(Int32)IN_Byte_pos_SRAM.CMD] = (Byte)CmdCodeLenght_Enum.CMD_SRAM;
            SendByte[(Int32)IN_Byte_pos_SRAM.ID] = (Byte)ID;
            SendByte[(Int32)IN_Byte_pos_SRAM.NUMhigh] = (Byte)TmpNUMhigh;
            SendByte[(Int32)IN_Byte_pos_SRAM.NUMlow] = (Byte)TmpNUMlow;

            //送信し終わる。
            BaseForm.Ocn1.DataSend(sendSpn, SendByte);

            return true;
        }

        public Boolean UnitOutputPowerSend(Int32 SendID, Int32 FlagOnOff)
        {
            // Sends the output-power command with SendID and the on/off byte, then waits in
            // UNIT_OUTPUT_POWER_RECV_WAIT. On mountain 0, if no hub or analog unit sits there, it
            // only advances MountainCnt and returns false. The step then stays at
            // UNIT_OUTPUT_POWER_SEND, and the next Thread2 pass tries mountain 1 without this
            // check.
            if (BaseForm.BaseUnit1.MountainCnt == 0)
            {
                Int32 hubVol = 0;
                Int32 anaVol = 0;
                for (int i = 0; i < UnitList.Count; i++)
                {
                    if (UnitList[i].MountainCnt != BaseForm.BaseUnit1.MountainCnt)
                    {
                        continue;
                    }

                    if (UnitList[i].UnitKind == UNIT_KIND_Enum.HUB_UNIT)
                    {
                        hubVol++;
                    }
                    if (UnitList[i].UnitKind == UNIT_KIND_Enum.ANALOG_UNIT)
                    {
                        anaVol++;
                    }
                }
                if (hubVol == 0 && anaVol == 0)
                {
                    //カレントの計装配下に計測装置がいなかったら次に
                    BaseForm.BaseUnit1.MountainCnt++;
                    return false;
                }
            }

            BaseUnitSeqSendSpnSet();

            // 7-byte frame with length 5 from the command byte: command, ID, flag; bytes 5 and 6
            // stay 0.
            Int32 DataLen = 5;
            Int32 SendLen = DataLen + 2;
            Byte[] SendByte = new Byte[SendLen];

            SendByte[0] = 0xAA;
            SendByte[1] = (Byte)DataLen;
            SendByte[2] = (Byte)CONST.CW_UNIT_LIST.OUTPUT_POWER_95;
            SendByte[3] = (Byte)SendID;

            SendByte[4] = (Byte)FlagOnOff;

            BaseUnitSeqChange(UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_RECV_WAIT);
            OcnPortNoEnum sendSpn = BaseForm.BaseUnit1.SendDestination;

            BaseForm.Ocn1.DataSend(sendSpn, SendByte);
            GlobalSendUnitNo = 0;

            return true;
        }
        
        public void DoWork2()
        {
            // Body of the BaseUnitSend thread. Each pass may block on its AutoEvent while the
            // suspend flag is set, then sleeps 10 ms. It quits when FormLoadCompleted drops below
            // 1 or DoFlag2 is cleared. Once the form reports 2 or more it runs BaseUnitSendSwitch,
            // then BaseUnitSeqOther, and ignores their results.
            Thread2Info = ThreadInfoEnum.RUNNING;

            Thread2_ID = System.Threading.Thread.CurrentThread.ManagedThreadId;

            while (true)
            {
                if (BaseForm.AutoEventSuspendFlag[(int)ThreadEnum.BaseUnitSend] == true)
                {
                    //自らシグナル状態を非シグナル状態へ変更しつつブロック
                    BaseForm.AutoEvent[(int)ThreadEnum.BaseUnitSend].WaitOne();
                }

                System.Threading.Thread.Sleep(10); //指定したミリ秒待機

                //フォームが開かれていなければ終了
                if (BaseForm.FormLoadCompleted < 1)
                {
                    break;
                }

                if (DoFlag2 == false)
                {
                    break;
                }
                if (BaseForm.FormLoadCompleted >= 2)
                {
                    //BaseUnitSend処理
                    if (BaseUnitSendSwitch() != true)
                    {
                        //あえて何もしない
                    }

                    if (BaseUnitSeqOther() != true)
                    {
                        //あえて何もしない
                    }
                }
            }

            // STOPPED is reported last, so Thread2WaitExit knows the loop has really left.
            DoFlag2 = false;
            Thread2Info = ThreadInfoEnum.STOPPED;
        }

        public void Thread2Start()
        {
            // A background thread, so it does not keep the process alive. Its priority is
            // AboveNormal, higher than Thread1's BelowNormal.
            Thread2Info = ThreadInfoEnum.UNSTARTED;
            DoFlag2 = true;
            Thread2 = new System.Threading.Thread(new System.Threading.ThreadStart(DoWork2));
            Thread2.IsBackground = true;
            Thread2.Priority = ThreadPriority.AboveNormal;
            Thread2.Name = "BaseUnitSend";
            Thread2.Start(); //スレッドの開始
        }

        public void Thread2WaitExit()
        {
            // Stops the send thread. It clears DoFlag2 and sets the AutoEvent so a suspended loop
            // can reach its exit check. Then it waits in 100 ms steps, pumping UI messages, until
            // the thread reports STOPPED or never started, joins it, and marks it UNSTARTED.
            if (Thread2 != null) //スレッドオブジェクトが生成されているかで
            {
                DoFlag2 = false;
                BaseForm.AutoEvent[(int)ThreadEnum.BaseUnitSend].Set();

                while (true)
                {
                    if (Thread2Info == ThreadInfoEnum.STOPPED)
                    {
                        break;
                    }
                    if (Thread2Info == ThreadInfoEnum.UNSTARTED)
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                }

                Thread2.Join();
                Thread2.Abort();
            }
            Thread2Info = ThreadInfoEnum.UNSTARTED;
        }


        public Boolean CmdMsrSeq_Init() //計測シーケンス　初期化
        {
            SetCmdMsrSeq(CmdMsrSeq_Enum.UNSTARTED);

            return true;
        }

        public CmdMsrSeq_Enum GetCmdMsrSeq()
        {
            CmdMsrSeq_Enum TmpCmdMsrSeq;

            lock (LockCmdMsrSeq)
            {
                TmpCmdMsrSeq = CmdMsrSeq;
            }

            return TmpCmdMsrSeq;
        }

        public void SetCmdMsrSeq(CmdMsrSeq_Enum TmpSeq)
        {
            lock (LockCmdMsrSeq)
            {
                CmdMsrSeq = TmpSeq;
            }
        }

        public Boolean Modbus_SendException(Int32 SendErrCode)
        {
            // Builds a Modbus exception reply: slave address, the request's function code with bit
            // 7 set, and the error code. For example, function 0x03 with code 2 gives 0x83 0x02
            // after the address.
            Boolean RetSts = true;
            Modbus_SendMakeBuff.Clear();
            Byte TmpByte;

            TmpByte = (Byte)(ModbusInfo.RecvSlaveAddr);
            Modbus_SendMakeBuff.Add(TmpByte);

            Int32 FuncCode = ModbusInfo.RecvFuncCode | 0x80;   //例外応答は要求のファンクションコード + 0x80
            TmpByte = (Byte)(FuncCode & 0xFF);
            Modbus_SendMakeBuff.Add(TmpByte);

            TmpByte = (Byte)(SendErrCode & 0xFF);
            Modbus_SendMakeBuff.Add(TmpByte);

            Modbus_SendToPcByte(Modbus_SendMakeBuff);

            return RetSts;
        }

        //Little BigEndianの変換
        public static int Modbus_EndianConv16(int value)
        {
            Int32 RetInt;

            // Swaps the two low bytes: 0x1234 becomes 0x3412, and bits above 15 are dropped.
            RetInt = (value & 0xFF) << 8 | (value >> 8) & 0xFF;

            return RetInt;
        }

        public static UInt16 Modbus_Reverse16(UInt16 value)
        {
            UInt16 RetInt;

            // Same byte swap for a UInt16: 0xABCD becomes 0xCDAB.
            RetInt = (UInt16)((value & 0xFF) << 8 | (value >> 8) & 0xFF);

            return RetInt;
        }

        public static UInt32 Modbus_Reverse32(UInt32 value)
        {
            UInt32 RetInt;

            // Reverses all four bytes: 0x12345678 becomes 0x78563412.
            RetInt = (value & 0xFF) << 24 | ((value >> 8) & 0xFF) << 16 | ((value >> 16) & 0xFF) << 8 | ((value >> 24) & 0xFF);

            return RetInt;
        }

        public Boolean Modbus_OperationInfo()
        {
            // True while Modbus server mode is on. Writing 1 to register 11 sets it, and writing 0
            // or Modbus_Init_Register_001 clears it.
            return ModbusInfo.OperationFlag;
        }

        public Boolean Modbus_OperationInfoSet(Boolean Flag)
        {
            ModbusInfo.OperationFlag = Flag;

            return true;
        }

        public Int32 Modbus_MyAddrGet()
        {
            return ModbusInfo.MyAddr;
        }

        public Boolean Modbus_MyAddrSet(Int32 SetAddr)
        {
            // Keeps the node address in memory and in the settings, then saves the settings file
            // on the UI thread through Invoke.
            ModbusInfo.MyAddr = SetAddr;
            BaseForm.FileXml1.Set1.ModbusMyAddr = SetAddr;

            Form1Obj.Invoke((Action)(() =>
            {
                BaseForm.FileXml1.Save1("\\Storage_Card\\DATA1\\Set.Xml");
            }));

            return true;
        }

        public Int32 Modbus_MySerialNoGet()
        {
            return ModbusInfo.MySerialNo;
        }

        public Boolean Modbus_MySerialNoSet(Int32 SetSerialNo)
        {
            // Serial number counterpart of Modbus_MyAddrSet, saved the same way.
            ModbusInfo.MySerialNo = SetSerialNo;
            BaseForm.FileXml1.Set1.ModbusMySerialNo = SetSerialNo;

            Form1Obj.Invoke((Action)(() =>
            {
                BaseForm.FileXml1.Save1("\\Storage_Card\\DATA1\\Set.Xml");
            }));

            return true;
        }

        public UInt16 ModRTU_CRC(List<Byte> buf, Int32 len)
        {
            // CRC-16 as used by Modbus RTU, computed over the first len bytes. For example, the
            // single byte 0x01 gives 0x807E, which goes out as 7E 80.
            UInt16 crc = 0xFFFF;

            for (Int32 pos = 0; pos < len; pos++)
            {
                crc ^= (UInt16)buf[pos];    // XOR byte into least sig. byte of crc

                for (int i = 8; i != 0; i--)
                {
                    // Loop over each bit
                    if ((crc & 0x0001) != 0)
                    {
                        // If the LSB is set
                        crc >>= 1;          // Shift right and XOR 0xA001
                        crc ^= 0xA001;
                    }
                    else
                    {
                        // Else LSB is not set
                        crc >>= 1;          // Just shift right
                    }
                }
            }

            return crc;
        }

        public Boolean CmdMsrSeq_SendWait(Boolean Flg)
        {
            // Measurement timing step, run on each Thread1 pass with Flg false. Once OcnCnt
            // reaches Pk542Cnt it arms StopTimeOutWaitingFlag, and later passes then only wait for
            // the final replies or a time limit. Otherwise it sends the next broadcast when the
            // operation time reaches interval × (count + 1). Analog frames are pushed after a
            // handled click, on the stop path, and (with Flg true) once all hubs have answered.
            Boolean RetSts;

            if (Form1Obj.OperationInfo() == false)
            {
                StopTimeOutWaitingFlag = false;
                return false;
            }

            if (StopTimeOutWaitingFlag == true)
            {
                RetSts = CmdMsrSeq_StopTimeOutWaiting();

                if (RetSts == true)
                {
                    CmdMsrSeq_SendDuring_0x30();
                }

                return RetSts;
            }

            // At the sample limit, record the largest port timeout as grace time and push one last
            // analog update; the following passes go to CmdMsrSeq_StopTimeOutWaiting.
            if (CmdMsrSeq_SettingCycleOverChk() == true)
            {
                StopTimeOutWaitingFlag = true;

                UnitTimeOutMaxGet();

                CmdMsrSeq_SendDuring_0x30();
                return false;
            }

            if (OperationBtnClickPassive() == false)
            {
                CmdMsrSeq_SendDuring_0x30();
                return false;
            }

            if (Flg == true)
            {
                if (DataRecvCompleteAllChk_0x48() == true)
                {
                    if (DataSendCompleteAllChk_0x30() == false)
                    {
                        CmdMsrSeq_SendDuring_0x30();
                    }
                }
            }

            TimeSpan Ts = BaseForm.Ocn1.GetOperationTs();

            // For example, with a 10 s interval and OcnCnt 2, the next request goes out at 30 s
            // and OcnCnt becomes 3.
            Int32 CntData = GetOperationCnt();
            Boolean TimerFlag = CmdMsrSeq_IntervalTimerChk(CntData);

            if (TimerFlag == false)
            {
                return false;
            }

            UInt16 TmpCntData = GetOperationCnt();

            if (Flg == true)
            {
                if (TmpCntData > 0)
                {
                    if (DataSendCompleteAllChk_0x30() == false)
                    {
                        CmdMsrSeq_SendDuring_0x30();
                    }
                    CmdMsrSeq_SendPre(UNIT_KIND_Enum.ANALOG_UNIT);
                }
            }

            // The new count is stored before sending. The frame carries it in bytes 5–6, and
            // RecvDataRequestRecv treats a reply with the same number as current.
            TmpCntData++;
            SetOperationCnt(TmpCntData);
            CmdMsrSeq_SendDuring_0x48(TmpCntData);

            return true;
        }

        public Boolean CmdMsrSeq_IntervalTimerChk(Int32 OperationCnt)
        {
            //今の連続運転時間（計測時間）
            TimeSpan Ts = BaseForm.Ocn1.GetOperationTs();

            //次のサンプリング時間
            Double TsSec = BaseForm.FileXml1.Set1.KeisokuSettei.Pk541Ts.TotalSeconds;
            // True once operation time ≥ Pk541Ts × (count + 1); for example, with a 5 s interval
            // and count 0 it is true from 5 s.
            TsSec *= (OperationCnt + 1);
            TimeSpan TargetTs = TimeSpan.FromSeconds(TsSec);

            TimeSpan TimeRemaining = Ts - TargetTs;
            if (TimeRemaining >= TimeSpan.Zero)
            {
                return true;
            }

            return false;
        }

        public Boolean CmdMsrSeq_SettingCycleOverChk()
        {
            // True once OcnCnt has reached the configured sample total Pk542Cnt; for example, with
            // 100, right after the 100th request.
            UInt16 CntDt = GetOperationCnt();

            Int32 CntData = CntDt;
            Int32 SampleMax = (Int32)BaseForm.FileXml1.Set1.KeisokuSettei.Pk542Cnt;

            if (CntData >= SampleMax)
            {
                return true;
            }

            return false;
        }

        public Boolean CmdMsrSeq_SettingTimeOverChk()
        {
            //今の連続運転時間（計測時間）
            TimeSpan Ts = BaseForm.Ocn1.GetOperationTs();

            //いつまで計測を継続するか（指定時間）
            TimeSpan TargetTimeTs = BaseForm.FileXml1.Set1.KeisokuSettei.Pk543Ts;

            //あと何秒で音を立てるか
            TimeSpan Audio = TargetTimeTs + BaseForm.FileXml1.Set1.KeisokuSettei.Pk541Ts;
            // True once operation time reaches the set duration Pk543Ts plus one interval; for
            // example, with 60 s and 5 s it is true from 65 s.
            TimeSpan TimeRemaining = Audio - Ts;

            if (TimeRemaining > TimeSpan.Zero)
            {
                return false;
            }

            return true;
        }

        //-------------------------
        //MaxTimeOut計算
        //アクションを停止した段階の超過したTimeOutがわかる
        //-------------------------
        public Int32 UnitTimeOutMaxGet()
        {
            // Largest COMM_TIMEOUT_MSEC among the ports the known units answered on, also stored
            // as UnitTimeOutMaxTs. With an empty UnitList the result stays −1, which makes the
            // TimeSpan minus 1 ms.
            Int32 TimeOutValMax = -1;

            Int32 UnitListCnt = UnitList.Count;
            for (Int32 UnitCnt = 0; UnitCnt < UnitListCnt; UnitCnt++)
            {
                OcnPortNoEnum RecvSpn = UnitList[UnitCnt].RecvSpn;
                Int32 TimeOutVal = CONST.COMM_TIMEOUT_MSEC[(Int32)RecvSpn];

                if (TimeOutVal > TimeOutValMax)
                {
                    TimeOutValMax = TimeOutVal;
                }
            }

            UnitTimeOutMaxTs = TimeSpan.FromMilliseconds(TimeOutValMax);

            return TimeOutValMax;
        }

        //----------------------
        //-ユニット探知　未起動
        //----------------------
        public Boolean UnitConnectSeq_UNSTARTED()
        {
            // Decides how to leave SCAN_UNSTARTED before the first scan has finished. After
            // resetting the cursors it skips the pass during an operation. It starts the IP scan
            // when the AP setting is on and not yet done, and holds during a scan pause. It then
            // handles a pending 0xE0 request, staying idle while the base is disabled, and skips
            // while analog setup runs. Finally it either starts Modbus measurement or moves to
            // SCAN_START.
            BaseForm.BaseUnit1.GlobalSendUnitNo = 1;

            BaseForm.BaseUnit1.MountainCnt = 0;

            BaseForm.BaseUnit1.GlobalSendHubCnt = 0;

            if (Form1Obj.OperationInfo() == true)
            {
                return false;
            }

            //IPアドレスの取得
            if (BaseForm.FileXml1.Set1.KankyouSettei.checkBox_AP_Use_Checked == true && Form1Obj.ScanIPadrExitFlag == false)
            {
                Form1Obj.ScanIPadr();
            }

            Boolean UnitConnectScanPauseFlag = UnitConnectScanPauseFlagGet();
            if (UnitConnectScanPauseFlag == true)
            {
                // 手動でIPアドレスを探索中は
                //当該関数をコールするので
                //一時停止中は何もしない
                return true;
            }

            //最初に確認する。Exitの数が少なくなるため。
            DisableOcnBaseUnitChk();

            // A disabled base does no scanning until a later 0xE0 request enables it.
            if (DisableOcnBaseUnitFlag == true)
            {
                return true;
            }

            //アナログ出力設定中は抜ける
            if (Form1Obj.AnalogOutSettingDuringInfo() == true)
            {
                return false;
            }

            //ユニット探知　シーケンスを探知シーケンスへ状態遷移する

            if (Modbus_OperationInfo() == true)
            {
                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_MODBUS_MSR_DURING);

                BaseForm.BaseUnit1.GlobalSendUnitNo = 1;
                BaseForm.BaseUnit1.MountainCnt = 0;

                UInt16 cntData = GetOperationCnt();
                cntData++;
                SetOperationCnt(cntData);

                //ユニットに送る。
                CmdMsrSeq_SendDuring_0x48(1);
            }
            else
            {
                BaseForm.BaseUnit1.GlobalSendUnitNo = 1;
                BaseForm.BaseUnit1.MountainCnt = 0;
                BaseForm.BaseUnit1.UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_START);
            }

            return true;
        }

        public Boolean LedSetting_Send(Int32 SendData)
        {
            // LED frame built at the IN_Byte_pos_LedEn offsets, with the low byte of SendData as
            // the on/off value, sent to PIC.
            Int32 CmdLen = (Int32)CmdCodeLenght_Enum.CMD_LED_EN_LEN; //TOP LEN 指示灯制御 ON/OFF状態
            Int32 SendLen = 2 + CmdLen;
            Byte[] SendByte = new Byte[SendLen];

            SendByte[0] = 0xAA;
            SendByte[1] = (Byte)CmdLen;
            SendByte[(Int32)IN_Byte_pos_LedEn.CMD] = (Byte)CmdCodeLenght_Enum.CMD_LED_EN;
            SendByte[(Int32)IN_Byte_pos_LedEn.SPEC] = (Byte)CONST.CW_Dev_ID.LED_EN;
            SendByte[(Int32)IN_Byte_pos_LedEn.ON_FLG] = (Byte)(SendData & 0xFF);

            BaseForm.Ocn1.DataSend(OcnPortNoEnum.PIC, SendByte);

            return true;
        }

        public Boolean BuzFrequencySetting_Send()
        {
            // Beep frame with mode BEEP, sent to PIC.
            Int32 CmdLen = (Int32)CmdCodeLenght_Enum.CMD_BUZ_EN_LEN; //TOP LEN ブザー制御
            Int32 SendLen = 2 + CmdLen;
            Byte[] SendByte = new Byte[SendLen];
            SendByte[0] = 0xAA;
            SendByte[1] = (Byte)CmdLen;
            SendByte[(Int32)IN_Byte_pos_BuzEn.OFS_CMD] = (Byte)CmdCodeLenght_Enum.CMD_BUZ_EN;
            SendByte[(Int32)IN_Byte_pos_BuzEn.OFS_SPEC] = (Byte)CONST.CW_Dev_ID.BUZ_EN;
            SendByte[(Int32)IN_Byte_pos_BuzEn.OFS_FLAG] = (Byte)CONST.Mode_BUZ_EN.BEEP;
            BaseForm.Ocn1.DataSend(OcnPortNoEnum.PIC, SendByte);

            return true;
        }

        public Boolean SSID_Setting_Send()
        {
            // Copies OFS_MAX bytes of the form's SSID buffer into the frame and sends it to
            // RecvDestinationCommon.
            Int32 CmdLen = (Int32)CmdCodeLenght_Enum.CMD_SSID_NAME_LEN; //この他にLEN,TOPがある
            Int32 SendLen = 2 + (Int32)CmdCodeLenght_Enum.CMD_SSID_NAME_LEN;
            Byte[] SendByte = new Byte[SendLen];
            SendByte[0] = 0xAA;
            SendByte[1] = (Byte)CmdLen;
            SendByte[(Int32)IN_Byte_pos_SSID_NAME.OFS_CMD] = (Byte)CmdCodeLenght_Enum.CMD_SSID_NAME;
            SendByte[(Int32)IN_Byte_pos_SSID_NAME.OFS_SPEC] = (Byte)CONST.CW_Dev_ID.SSID_NAME;
            for (Int32 Cnt = 0; Cnt < (Int32)IN_Byte_pos_SSID_NAME.OFS_MAX; Cnt++)
            {
                SendByte[(Int32)IN_Byte_pos_SSID_NAME.OFS_Val_0 + Cnt] = Form1Obj.SSID_Byte[Cnt];
            }
            BaseForm.Ocn1.DataSend(RecvDestinationCommon, SendByte);
            return true;
        }

      //--------------------------------
      //計測
      //--------------------------------
        public bool DataRequestSend(Int32 InternalID, Int32 SendCH)
        {
            // Step-by-step data request for one mountain, used by the UNIT_SEQ path. On mountain 0
            // it first shows the interval timer and starts a new cycle. A mountain without hubs is
            // skipped; once MountainCnt reaches ScanResultMountainVol, the cycle moves on to
            // analog output, or back to waiting when there are no analog units.
            Int32 targetMountain = MountainCnt;

            if (targetMountain == 0)
            {
                DispSamplingIntervalTimer();

                PreDataRequestSend();
            }

            Int32 HubVol = 0;
            Int32 AnaVol = 0;

            for (Int32 UnitCnt = 0; UnitCnt < UnitList.Count; UnitCnt++)
            {
                if (UnitList[UnitCnt].MountainCnt != targetMountain)
                {
                    continue;
                }

                if (UnitList[UnitCnt].UnitKind == UNIT_KIND_Enum.HUB_UNIT)
                {
                    HubVol++;
                }
                if (UnitList[UnitCnt].UnitKind == UNIT_KIND_Enum.ANALOG_UNIT)
                {
                    AnaVol++;
                }
            }

            //対象がなければ抜ける
            if (HubVol == 0)
            {
                // For example, with ScanResultMountainVol 1: mountain 0 without hubs fails 0 ≥ 1
                // and moves to mountain 1; on the next pass 1 ≥ 1 holds and the cycle ends.
                if (BaseForm.BaseUnit1.MountainCnt >= BaseForm.BaseUnit1.ScanResultMountainVol)
                {
                    GlobalSendUnitNo = 1;
                    BaseForm.BaseUnit1.MountainCnt = 0;

                    if (AnalogUnitVol > 0)
                    {
                        BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_SEND);
                    }
                    else
                    {
                        BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_SEND_WAIT);
                    }
                }
                else
                {
                    //次のツリーをチェックしに行く
                    MountainCnt++;
                    BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_SEND);
                }

                return true;
            }

            Int32 ExternalID = 0; //InternalID

            BaseUnitSeqSendSpnSet();

            // OcnCnt fits in 16 bits, so the remainder leaves it unchanged; for example, 1000 is
            // sent as 0x03, 0xE8.
            Int32 OperationCntLocal = Form1Obj.OcnCnt % 65536;

            UInt16 OcnCntHigh = (UInt16)((OperationCntLocal >> 8) & 0xff);
            UInt16 OcnCntLow = (UInt16)((OperationCntLocal) & 0xff);

            // 9-byte buffer with length byte 7 counted from the command; bytes 7 and 8 stay 0.
            Byte[] SendByte = new Byte[9];
            SendByte[0] = 0xAA;
            SendByte[1] = 0x07;
            SendByte[2] = (Byte)CONST.CW_UNIT_LIST.HUB_UNIT_DATA_REQUEST_72;       //データリクエストコードここから
            SendByte[3] = (Byte)ExternalID;     //相対番地（サブネット配下のアドレス　①合体送信：ブロードキャスト=0、②分割送信：個別送信 list[0] = 1, list[1] = 2

            SendByte[4] = (Byte)SendCH;
            SendByte[5] = (Byte)OcnCntHigh;     //ここから
            SendByte[6] = (Byte)OcnCntLow;      //ここから

            BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_RECV_WAIT);
            OcnPortNoEnum sendSpn = BaseForm.BaseUnit1.SendDestination;

            BaseForm.Ocn1.DataSend(sendSpn, SendByte);

            return true;
        }

        public void RecvDataClr()
        {
            //'各ユニットの一本目のセンサの
            Int32 HubVol = BaseForm.BaseUnit1.HubUnitVol;
            // Clears hub slots 0 to HubUnitVol − 1; while HubUnitVol is still −1 the loop does
            // nothing.
            for (Int32 HubCnt = 0; HubCnt < HubVol; HubCnt++)
            {
                RecvDataClrEach(HubCnt);
            }
        }

        //計測配下ごとのクリア
        public void RecvDataClrEach(Int32 HubNo)
        {
            // Marks the hub missing and zeroes the raw values, converted values and measurement
            // flags of every channel under ListHubLock. A hub that does not answer then shows as
            // missing with zero values.
            lock (BaseForm.Hub.ListHubLock)
            {
                BaseForm.Hub.ListHub[HubNo].MissingOperationFlag = true; //'エラー該当アッパーを表すマーク
                for (Int32 Ofs4Cnt = 0; Ofs4Cnt < CONST.EACH_HUB_CH_MAX_VOL; Ofs4Cnt++)     //'１本目から１２本目クリアかけたいので１２回繰り返す
                {
                    BaseForm.Hub.ListHub[HubNo].SokuteiMsrFlag[Ofs4Cnt] = false;
                    BaseForm.Hub.ListHub[HubNo].Val_V_16[Ofs4Cnt] = 0;
                    BaseForm.Hub.ListHub[HubNo].Val_T_16[Ofs4Cnt] = 0;
                    BaseForm.Hub.ListHub[HubNo].Val_H_16[Ofs4Cnt] = 0;

                    BaseForm.Hub.ListHub[HubNo].Val_V[Ofs4Cnt] = 0;
                    BaseForm.Hub.ListHub[HubNo].Val_T[Ofs4Cnt] = 0;
                    BaseForm.Hub.ListHub[HubNo].Val_H[Ofs4Cnt] = 0;
                }
            }
        }

        public Boolean PreDataRequestSendChk()
        {
            // Gate before a new data-request cycle. It returns false after a handled click, and
            // when no operation runs, which also idles the step. It also returns false when the
            // count reaches SamplingIntervalCntDef; in that case it stops measurement on the UI
            // thread and idles both state machines.
            if (OperationBtnClickPassive() == false)
            {
                return false;
            }

            //連続運転　開始ボタンが押されたら、抜ける
            if (Form1Obj.OperationInfo() == false)
            {
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                return false;
            }

            //サンプリング回数チェック（設定確認）
            if (StopChk_SamplingCnt() == true)
            {
                Form1Obj.OperationAutoStopFlag = true;

                //連続運転ボタンクリック終了と同等の処理をさせる。
                Form1Obj.Invoke((Action)(() =>
                {
                    Form1Obj.OcnStopMgt_FromKeisoku();
                }));

                BaseForm.BaseUnit1.UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                BaseForm.BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);

                return false;
            }

            return true;
        }

        public bool PreDataRequestSend()
        {
            // Starts a cycle: resets the unit cursor, shows the count, prepares empty binary
            // records for all hubs under that count when saving is on, and restarts the sampling
            // stopwatch.
            UInt16 OcnCntLocal;

            //======
            //最初
            //======
            //送信するユニットを初期化する
            GlobalSendUnitNo = 0;

            //回数取得
            OcnCntLocal = GetOperationCnt();

            Form1Obj.Invoke((Action)(() =>
            {
                Form1Obj.SamplingIntervalCntDisp(OcnCntLocal);
            }));

            if (BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value == true)
            {
                BaseForm.Storage1.MsrDataSaveBinEmptyAll(OcnCntLocal);
            }

            BaseForm.SamplingIntervalSw.Reset();
            BaseForm.SamplingIntervalSw.Start();

            return true;
        }

        public bool BaseUnitMsrSeqMgt()
        {
            //検出シーケンス
            BaseUnitMsrSeqMgt1();

            //探知シーケンス
            bool RetSts = BaseUnitMsrSeqMgt2();

            return RetSts;
        }

        public bool BaseUnitMsrSeqMgt1()
        {
            UnitMsrSeq_Enum UnitMsrSeqLocal = UnitMsrSeq;

            switch (UnitMsrSeqLocal)
            {
                case UnitMsrSeq_Enum.UNSTARTED:     //未起動
                    break;

                case UnitMsrSeq_Enum.EXIT_MGT:
                    break;

                case UnitMsrSeq_Enum.COMPLETE:
                    break;

                case UnitMsrSeq_Enum.CONNECT_START:
                    break;

                case UnitMsrSeq_Enum.CONNECT_MID:
                    break;

                case UnitMsrSeq_Enum.CONNECT_EXIT:
                    break;
            }

            return true;
        }

        public bool BaseUnitMsrSeqMgt2()
        {
            return true;
        }

        //-------------------------
        //計測中
        //-------------------------
        public Boolean TransferDataRequestRecvUnit(Int32 CmdCode, OcnPortNoEnum spn, Byte[] RecvByte)
        {
            // In standby, passes a unit data reply of exactly MSR_RES_CMD_LEN bytes through to the
            // PC port unchanged.
            Int32 RecvLen = RecvByte.Length;
            Int32 RecvID = RecvByte[3];
            if (RecvLen != CONST.MSR_RES_CMD_LEN)
            {
                return false;
            }

            OcnPortNoEnum sendSpn = BaseForm.BaseUnit1.RecvDestinationPC;

            Boolean RetSts = BaseForm.Ocn1.DataSend(sendSpn, RecvByte);

            return RetSts;
        }

        public Boolean BaseUnitSeqChange(UNIT_SEQ_Enum Seq)
        {
            lock (LockUnitSeqKind)
            {
                UnitSeqKind = Seq;
            }

            return true;
        }

        public UNIT_SEQ_Enum BaseUnitSeqGet()
        {
            UNIT_SEQ_Enum TmpSeq;

            lock (LockUnitSeqKind)
            {
                TmpSeq = UnitSeqKind;
            }

            return TmpSeq;
        }

        public Boolean CmdMsrSeq_SendDuringEach_0x48B(Int32 ArgMountainCnt) //WiFiBuiltIn
        {
            Boolean RetSts;

            RetSts = DataRequestSendMulti(ArgMountainCnt);

            return RetSts;
        }

        public Boolean CmdMsrSeq_SendDuringEach_0x30B(int UnitCnt) //WiFiBuiltIn
        {
            Int32 TargetMountainCnt = UnitList[UnitCnt].MountainCnt;
            Int32 TargetID_No = UnitList[UnitCnt].ID_No;

            Boolean RetSts;

            RetSts = AnalogOutSendMulti(TargetID_No, UnitCnt);

            return RetSts;
        }

        public Boolean CmdMsrSeq_SendDuringEach_0x48(Int32 ArgMountainCnt)
        {
            // Picks the data-request variant for the connection mode. The A, B and C variants
            // broadcast to the given mountain, while the RS485-only variant refuses mountains
            // above 0. With neither WiFi nor AP set, only mountain 0 is asked.
            ExConnectInfoEnum UnitStatus = BaseForm.BaseUnit1.ExConnectInfoGet();

            switch (UnitStatus)
            {
                case ExConnectInfoEnum.RS485_BuiltInWiFi_Mountain:
                    CmdMsrSeq_SendDuringEach_0x48A(ArgMountainCnt);
                    break;

                case ExConnectInfoEnum.RS485_BuiltInWiFi_Router:
                    CmdMsrSeq_SendDuringEach_0x48B(ArgMountainCnt);
                    break;

                case ExConnectInfoEnum.RS485_Wire_Router:
                    CmdMsrSeq_SendDuringEach_0x48C(ArgMountainCnt);
                    break;

                case ExConnectInfoEnum.RS485_Only:
                default:
                    CmdMsrSeq_SendDuringEach_0x48D(ArgMountainCnt);
                    break;
            }

            return true;
        }

        public Boolean CmdMsrSeq_SendDuringEach_0x30(Int32 UnitCnt)
        {
            // Sends analog output only to units on mountain 0; units on later mountains return
            // false without a frame.
            ExConnectInfoEnum UnitStatus = BaseForm.BaseUnit1.ExConnectInfoGet();

            Int32 targetMountain = UnitList[UnitCnt].MountainCnt;

            if (targetMountain > 0)
            {
                return false;
            }

            Int32 TmpID_No = UnitList[UnitCnt].ID_No;

            AnalogOutSendMulti(TmpID_No, UnitCnt);

            return true;
        }

        public Boolean CmdMsrSeq_SendDuringEach()
        {
            //-------------------------
            //インターバル時間チェック
            //-------------------------
            UInt16 CntData = GetOperationCnt();
            // If the next sample is already due, this pass only switches CmdMsrSeq to SEND_WAIT.
            // Otherwise it broadcasts requests to mountains 0 through the configured count,
            // inclusive, and sends output to every analog unit.
            Boolean TimerFlag = CmdMsrSeq_IntervalTimerChk(CntData);

            if (TimerFlag == true)
            {
                BaseForm.BaseUnit1.SetCmdMsrSeq(CmdMsrSeq_Enum.SEND_WAIT);
                return false;
            }

            //-------------------------
            //送受信処理
            //-------------------------
            ExConnectInfoEnum UnitStatus = BaseForm.BaseUnit1.ExConnectInfoGet();
            Boolean RetSts = true;

            Int32 TmpMountainVol = BaseForm.FileXml1.Set1.KankyouSettei.numericUpDown_Mountain_Vol;

            for (Int32 MountainCnt = 0; MountainCnt < TmpMountainVol + 1; MountainCnt++)
            {
                DataRequestSendMulti(MountainCnt);
            }

            Int32 UnitListVol = UnitList.Count;
            for (Int32 UnitCnt = 0; UnitCnt < UnitListVol; UnitCnt++)
            {
                if (UnitList[UnitCnt].UnitKind != UNIT_KIND_Enum.ANALOG_UNIT)
                {
                    continue;
                }

                Int32 TargetMountainCnt = UnitList[UnitCnt].MountainCnt;
                Int32 TargetID_No = UnitList[UnitCnt].ID_No;

                AnalogOutSendMulti(TargetID_No, UnitCnt);
            }

            return true;
        }

        //---------------------------
        //ソフト側で計測命令を送る最初の処理
        //---------------------------
        public Boolean CmdMsrSeq_SendDuring_0x48(UInt16 ArgOcnCnt)
        {
            // Starts one cycle. It arms the send flags of all hubs, marks SEND_DURING while
            // requests go to every mountain, then marks RECV_DURING and restarts the sampling
            // stopwatch. The frames take their count from OcnCnt, which callers have already
            // advanced.
            CmdMsrSeq_SendPre(UNIT_KIND_Enum.HUB_UNIT);

            BaseForm.BaseUnit1.SetCmdMsrSeq(CmdMsrSeq_Enum.SEND_DURING);

            Int32 TmpMountainVol = BaseForm.FileXml1.Set1.KankyouSettei.numericUpDown_Mountain_Vol;

            // The bound is inclusive; for example, a setting of 2 asks mountains 0, 1 and 2.
            for (Int32 MountainCnt = 0; MountainCnt < TmpMountainVol + 1; MountainCnt++)
            {
                CmdMsrSeq_SendDuringEach_0x48(MountainCnt);
            }

            BaseForm.BaseUnit1.SetCmdMsrSeq(CmdMsrSeq_Enum.RECV_DURING);

            //サンプリングインターバルのスタート
            BaseForm.SamplingIntervalSw.Reset();
            BaseForm.SamplingIntervalSw.Start();

            return true;
        }

        public Boolean CmdMsrSeq_SendDuring_0x30()
        {
            // Arms every analog unit, then sends output to each; units beyond mountain 0 are
            // refused by CmdMsrSeq_SendDuringEach_0x30.
            CmdMsrSeq_SendPre(UNIT_KIND_Enum.ANALOG_UNIT);

            Int32 UnitListVol = UnitList.Count;
            for (Int32 UnitCnt = 0; UnitCnt < UnitListVol; UnitCnt++)
            {
                if (UnitList[UnitCnt].UnitKind != UNIT_KIND_Enum.ANALOG_UNIT)
                {
                    continue;
                }

                CmdMsrSeq_SendDuringEach_0x30(UnitCnt);
            }

            return true;
        }

        public Boolean CmdMsrSeq_SendPre(UNIT_KIND_Enum ArgUnitKind)
        {
            // Resets the per-cycle flags of every unit of the given kind: send requested, not
            // sent, nothing requested or received. The send methods and completion checks then
            // move each unit through these flags during the cycle.
            Int32 UnitListVol = UnitList.Count;
            for (Int32 UnitCnt = 0; UnitCnt < UnitListVol; UnitCnt++)
            {
                if (ArgUnitKind == UNIT_KIND_Enum.HUB_UNIT)
                {
                    if (UnitList[UnitCnt].UnitKind == UNIT_KIND_Enum.HUB_UNIT)
                    {
                        //送信したユニット配下の送信フラグを立てる
                        UnitList[UnitCnt].SendRequestFlag = true;
                        UnitList[UnitCnt].SendCompleteFlag = false;

                        //'受信要求、受信完了を落としておく
                        UnitList[UnitCnt].RecvRequestFlag = false;
                        UnitList[UnitCnt].RecvCompleteFlag = false;
                    }
                }

                if (ArgUnitKind == UNIT_KIND_Enum.ANALOG_UNIT)
                {
                    if (UnitList[UnitCnt].UnitKind == UNIT_KIND_Enum.ANALOG_UNIT)
                    {
                        //送信したユニット配下の送信フラグを立てる
                        UnitList[UnitCnt].SendRequestFlag = true;
                        UnitList[UnitCnt].SendCompleteFlag = false;

                        //'受信要求、受信完了を落としておく
                        UnitList[UnitCnt].RecvRequestFlag = false;
                        UnitList[UnitCnt].RecvCompleteFlag = false;
                    }
                }
            }

            return true;
        }


        public UInt16 GetOperationCnt()
        {
            UInt16 SamplingCnt;

            // OcnCnt is the sample count shared with the form; reads and writes go through
            // OcnCntLock.
            lock (Form1Obj.OcnCntLock)
            {
                SamplingCnt = Form1Obj.OcnCnt;
            }

            return SamplingCnt;
        }

        public void SetOperationCnt(UInt16 SamplingCnt)
        {
            lock (Form1Obj.OcnCntLock)
            {
                Form1Obj.OcnCnt = SamplingCnt;
            }
        }

        public Boolean StopChk_SamplingCnt()
        {
            Boolean RetSts;
            Int32 TmpOperationCnt = GetOperationCnt();
            // True once the count reaches SamplingIntervalCntDef, the limit PreDataRequestSendChk
            // stops at.
            if (TmpOperationCnt >= BaseForm.SamplingIntervalCntDef)
            {
                RetSts = true;
            }
            else
            {
                RetSts = false;
            }

            return RetSts;
        }

        //-------------------------
        //ユニットの応答処理
        //-------------------------
        public Boolean RecvDateTimeSet_Response(Byte[] RecvByte, OcnPortNoEnum RecvSpn)
        {
            // Publishes the reply byte under LockRecvDateTimeSet; SendDateTimeSet_Request polls
            // for a value of 0 or more.
            Int32 RecvResponse = RecvByte[3];

            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            lock (LockRecvDateTimeSet)
            {
                RecvDateTimeSetResposeFlag = RecvResponse;
            }

            return true;
        }

        public void DoWork1()
        {
            // Body of the UnitSeq1 thread. After an optional suspend wait and a 5 ms sleep, it
            // runs one scan pass and one measurement timing pass. It stops, like DoWork2, when the
            // form unloads or DoFlag1 is cleared.
            Thread1Info = ThreadInfoEnum.RUNNING;

            Thread1_ID = System.Threading.Thread.CurrentThread.ManagedThreadId;

            WiFiWaitSw.Reset();
            WiFiWaitSw.Start();

            while (true)
            {
                if (BaseForm.AutoEventSuspendFlag[(int)ThreadEnum.UnitSeq1] == true)
                {
                    //自らシグナル状態を非シグナル状態へ変更しつつブロック
                    BaseForm.AutoEvent[(int)ThreadEnum.UnitSeq1].WaitOne();
                }

                System.Threading.Thread.Sleep(5); //指定したミリ秒待機

                //フォームが開かれていなければ終了
                if (BaseForm.FormLoadCompleted < 1)
                {
                    break;
                }

                if (DoFlag1 == false)
                {
                    break;
                }
                if (BaseForm.FormLoadCompleted >= 2)
                {
                    //ユニット探知
                    if (UnitConnectScanSeqMgt() != true)
                    {
                        //あえて何もしない
                    }

                    //計測　TimeOutWait
                    if (CmdMsrSeq_SendWait(false) != true)
                    {
                        continue;
                    }
                }
            }

            DoFlag1 = false;
            Thread1Info = ThreadInfoEnum.STOPPED;
        }

        public void Thread1Start()
        {
            // Below-normal priority, so the scan and timing loop yields to the send loop.
            Thread1Info = ThreadInfoEnum.UNSTARTED;
            DoFlag1 = true;
            Thread1 = new System.Threading.Thread(new System.Threading.ThreadStart(DoWork1));
            Thread1.IsBackground = true;
            Thread1.Priority = ThreadPriority.BelowNormal;
            Thread1.Name = "UnitSeq1";
            Thread1.Start(); //スレッドの開始

            return;
        }

        public void Thread1WaitExit()
        {
            // Stops the scan thread the same way Thread2WaitExit stops the send thread.
            if (Thread1 != null) //スレッドオブジェクトが生成されているかで
            {
                DoFlag1 = false;
                BaseForm.AutoEvent[(int)ThreadEnum.UnitSeq1].Set();

                while (true)
                {
                    if (Thread1Info == ThreadInfoEnum.STOPPED)
                    {
                        break;
                    }
                    if (Thread1Info == ThreadInfoEnum.UNSTARTED)
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                }

                Thread1.Join();
                Thread1.Abort();
            }
            Thread1Info = ThreadInfoEnum.UNSTARTED;
        }

        public Boolean DataRequestSendMulti(Int32 ArgMountainCnt)
        {
            // Broadcasts one data request to a mountain. Hubs there whose send flag is armed move
            // to sent and receive-requested, which DataRequestRecvMgtEach later turns into
            // received. A mountain without hubs returns true without sending.
            Int32 HubVol = 0;

            for (Int32 i = 0; i < UnitList.Count; i++)
            {
                if (UnitList[i].MountainCnt == ArgMountainCnt && UnitList[i].UnitKind == UNIT_KIND_Enum.HUB_UNIT)
                {
                    HubVol++;
                }
            }

            //対象がなければ抜ける
            if (HubVol < 1)
            {
                return true;
            }

            //送受信フラグを更新する
            Int32 VolUnit = UnitList.Count;
            for (Int32 UnitListPos = 0; UnitListPos < VolUnit; UnitListPos++)
            {
                if (UnitList[UnitListPos].UnitKind == UNIT_KIND_Enum.HUB_UNIT)
                {
                    if (UnitList[UnitListPos].MountainCnt == ArgMountainCnt && UnitList[UnitListPos].SendRequestFlag == true)
                    {
                        //対象を送信済みにする
                        UnitList[UnitListPos].SendRequestFlag = false;
                        UnitList[UnitListPos].SendCompleteFlag = true;

                        //対象を受信要求にする
                        UnitList[UnitListPos].RecvRequestFlag = true;
                        UnitList[UnitListPos].RecvCompleteFlag = false;
                    }
                }
            }

            // ID 0 reaches every unit below the target, so one frame serves the whole mountain.
            Int32 ExternalID = 0;   //ゼロでもブロードキャストでも配下全部に送信される

            BaseForm.BaseUnit1.MountainCnt = ArgMountainCnt;
            BaseUnitSeqSendSpnSet();

            Int32 TmpOperationCnt = (Form1Obj.OcnCnt % 65536);

            UInt16 CntDataHigh = (UInt16)((TmpOperationCnt >> 8) & 0xff);
            UInt16 CntDataLow = (UInt16)((TmpOperationCnt) & 0xff);

            // Frame: command, ID 0, channel 0, then OcnCnt big-endian in bytes 5–6, which replies
            // echo back as their sample number.
            Byte[] SendByte = new Byte[9];
            SendByte[0] = 0xAA;
            SendByte[1] = 0x07;
            SendByte[2] = (Byte)CONST.CW_UNIT_LIST.HUB_UNIT_DATA_REQUEST_72;     //データリクエストコードここから
            SendByte[3] = (Byte)ExternalID;     //相対番地（サブネット配下のアドレス　①合体送信：ブロードキャスト=0、②分割送信：個別送信 list[0] = 1, list[1] = 2

            SendByte[4] = 0;
            SendByte[5] = (Byte)CntDataHigh;     //ここから
            SendByte[6] = (Byte)CntDataLow;      //ここから

            OcnPortNoEnum sendSpn = BaseForm.BaseUnit1.SendDestination;

            BaseForm.Ocn1.DataSend(sendSpn, SendByte);

            return true;
        }

        //---------
        //区分連動
        //---------
        public Boolean UnitConnectScanPauseFlagGet()
        {
            // Reads the pause flag under its lock.
            Boolean RetUnitConnectScanPauseFlag;
            lock (UnitConnectScanPauseSwLock)
            {
                RetUnitConnectScanPauseFlag = UnitConnectScanPauseFlag;
            }

            return RetUnitConnectScanPauseFlag;
        }

        public void UnitConnectScanPauseFlagSet(Boolean UnitConnectScanPauseFlagLocal)
        {
            lock (UnitConnectScanPauseSwLock)
            {
                UnitConnectScanPauseFlag = UnitConnectScanPauseFlagLocal;
            }
        }

        public void UnitConnectScanPauseReset()
        {
            // Starts a 10 s scan pause unless an operation is running; the flag and stopwatch
            // change together under the lock.
            if (Form1Obj.OperationInfo() == true)
            {
                return;
            }

            lock (UnitConnectScanPauseSwLock)
            {
                UnitConnectScanPauseFlag = true;
                UnitConnectScanPauseSw.Reset();
                UnitConnectScanPauseSw.Start();
            }
        }

        public Boolean UnitConnectScanPauseTimerChk()
        {
            // True while paused. The pause ends early when an operation starts, and otherwise once
            // more than 10 s have passed.
            Boolean UnitConnectScanPauseFlagLocal = UnitConnectScanPauseFlagGet();
            if (UnitConnectScanPauseFlagLocal == false)
            {
                return false;
            }

            if (Form1Obj.OperationInfo() == true)
            {
                UnitConnectScanPauseFlagSet(false);
                return false;
            }

            TimeSpan PauseTs;
            lock (UnitConnectScanPauseSwLock)
            {
                PauseTs = UnitConnectScanPauseSw.Elapsed;
            }

            if (PauseTs > UNIT_CONNECT_SCAN_PAUSE_TIMEUP)
            {
                UnitConnectScanPauseFlagSet(false);
                return false;
            }

            return true;
        }

        public Boolean AnalogOutSend(Int32 SendUnitNo, Int32 SendCH)
        {
            // Step-by-step analog output, used by the UNIT_SEQ path. It finds the next analog unit
            // from UnitList index GlobalSendUnitNo, sends its values and keeps the step at
            // HUB_DATA_TO_ANALOG_UNIT_SEND, so the next pass serves the following unit. When none
            // is left it resets the cursors and returns to waiting during an operation, or to idle
            // otherwise.
            Int32 AnalogID_No = -1;
            Int32 targetMountain = -1;


            //送信
            for (Int32 UnitCnt = GlobalSendUnitNo; UnitCnt < UnitList.Count; UnitCnt++)
            {
                if (UnitList[UnitCnt].UnitKind == UNIT_KIND_Enum.ANALOG_UNIT)
                {
                    targetMountain = UnitList[UnitCnt].MountainCnt;
                    AnalogID_No = UnitList[UnitCnt].ID_No;
                    GlobalSendUnitNo = UnitCnt + 1;
                    break;
                }
            }

            Int32 AnalogNo = -1;

            for (Int32 CntFS = 0; CntFS < BaseForm.FileXml1.Set1.ListAnalog.Length; CntFS++)
            {
                if (AnalogID_No == BaseForm.AnalogData[CntFS].ID_No)
                {
                    AnalogNo = CntFS;
                    break;
                }
            }

            if (targetMountain < 0 || AnalogNo < 0)
            {
                BaseForm.BaseUnit1.MountainCnt = 0;
                GlobalSendUnitNo = 0;
                if (Form1Obj.OperationInfo() == false)
                {
                    BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                }
                else
                {
                    BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_SEND_WAIT);
                }
                return false;
            }

            //送信する場所を決める
            BaseForm.BaseUnit1.MountainCnt = targetMountain;
            BaseUnitSeqSendSpnSet();

            //最後にアナログ出力設定を送る先を調べる
            Boolean Flag2_LastToAnalog = false;
            if (SendUnitNo >= AnalogUnitVol - 1)
            {
                Flag2_LastToAnalog = true;
            }

            Int32 SendTotal_CHcntStart = -1;
            Boolean FullMode = false;

            Int32 SendRatio = -1;
            Int32 SendByteVol = -1;
            Int32 AnalogChNo = -1;

            // Full mode gives 24 data bytes in a 30-byte frame. For SendCH = n, the channel byte n
            // and one value from slot n − 1 give 4 + 3 + 2 = 9 bytes with length byte 7.
            if (SendCH == 0)
            {
                FullMode = true;
                SendRatio = 12;
                SendByteVol = SendRatio * 2;

                SendTotal_CHcntStart = 0;
            }
            else
            {
                FullMode = false;
                SendRatio = 1;
                SendByteVol = 1 + (SendRatio * 2);

                AnalogChNo = SendCH;

                SendTotal_CHcntStart = SendCH - 1;
            }

            Byte[] SendByte = new Byte[4 + SendByteVol + 2];
            Int32 BuffPos = 0;
            SendByte[BuffPos++] = 0xAA;
            SendByte[BuffPos++] = (Byte)(2 + SendByteVol + 2);
            SendByte[BuffPos++] = 0x30;
            SendByte[BuffPos++] = (Byte)AnalogID_No; //アナログユニットの識別ID

            if (FullMode == false)
            {
                SendByte[BuffPos++] = (Byte)AnalogChNo;   //CH番号
            }

            Int32 SendDataCnt = 0;
            while (SendDataCnt < SendRatio)
            {
                if (SendTotal_CHcntStart >= 12)
                {
                    SendTotal_CHcntStart = 0;
                }

                UInt16 TmpSendDataRaw = 0;

                if (BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].OutEnableFlag[SendTotal_CHcntStart] == false)
                {
                    TmpSendDataRaw = 0;
                }
                else
                {
                    Int32 ToHubUnitNo = BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].HubUnitNo[SendTotal_CHcntStart];
                    Int32 ToHubChNo = BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].HubChNo[SendTotal_CHcntStart];
                    IN_DATA_KIND_Enum HubInKind = BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].InKind[SendTotal_CHcntStart];
                    OUT_DATA_KIND_Enum HubOutKind = BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].OutKind[SendTotal_CHcntStart];

                    lock (BaseForm.Hub.ListHubLock)
                    {
                        TmpSendDataRaw = BaseForm.Hub.DataConv_HubToAnalog(ToHubUnitNo, ToHubChNo, HubInKind, HubOutKind);
                    }
                }

                UInt16 HighByte = TmpSendDataRaw;
                HighByte >>= 8;
                UInt16 LowByte = TmpSendDataRaw;
                LowByte &= 0xFF;

                SendByte[BuffPos++] = (Byte)HighByte;
                SendByte[BuffPos++] = (Byte)LowByte;

                SendDataCnt++;
                SendTotal_CHcntStart++;
            }


            //送信し終わる。
            BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_SEND);
            OcnPortNoEnum sendSpn = BaseForm.BaseUnit1.SendDestination;

            BaseForm.Ocn1.DataSend(sendSpn, SendByte);

            return true;
        }

        //--------------
        //MovingAverage
        //--------------
        public void MovingAverageCalc(int HubNo)
        {
            // Adds a snapshot of the hub's raw values and probe states to its window, trims the
            // oldest entries down to MovingAverageSettingSize and, once two or more entries exist,
            // replaces the hub's raw values with averages. The caller in this class holds
            // ListHubLock.
            if (MovingAverageCheckBoxFlag == false)
            {
                return;
            }
            if (MovingAverageSettingSize < 2)
            {
                return;
            }

            StructMovingAverageEachHub EachHubAna = new StructMovingAverageEachHub();
            for (Int32 PowCnt = 0; PowCnt < CONST.EACH_HUB_CH_MAX_VOL; PowCnt++)
            {
                UInt16 TmpVal_V_16 = BaseForm.Hub.ListHub[HubNo].Val_V_16[PowCnt];
                UInt16 TmpVal_T_16 = BaseForm.Hub.ListHub[HubNo].Val_T_16[PowCnt];
                UInt16 TmpVal_H_16 = BaseForm.Hub.ListHub[HubNo].Val_H_16[PowCnt];
                ProbeStatusEnum TmpProbeVR_Status = BaseForm.Hub.ListHub[HubNo].ProbeVR_Status[PowCnt];
                ProbeStatusEnum TmpProbeTR_Status = BaseForm.Hub.ListHub[HubNo].ProbeTR_Status[PowCnt];
                ProbeStatusEnum TmpProbeHR_Status = BaseForm.Hub.ListHub[HubNo].ProbeHR_Status[PowCnt];

                EachHubAna.Val_V_16[PowCnt] = TmpVal_V_16;
                EachHubAna.Val_T_16[PowCnt] = TmpVal_T_16;
                EachHubAna.Val_H_16[PowCnt] = TmpVal_H_16;
                EachHubAna.ProbeVR_Status[PowCnt] = TmpProbeVR_Status;
                EachHubAna.ProbeTR_Status[PowCnt] = TmpProbeTR_Status;
                EachHubAna.ProbeHR_Status[PowCnt] = TmpProbeHR_Status;
            }

            ListMovingAverage[HubNo].Add(EachHubAna);

            // For example, with size 4 the fifth sample removes the first, so the average covers
            // the latest four.
            if (ListMovingAverage[HubNo].Count >= 2)
            {
                while (ListMovingAverage[HubNo].Count > MovingAverageSettingSize)
                {
                    //設定数を超えたらリストから溢れたものから削除する
                    ListMovingAverage[HubNo].RemoveAt(0);
                }

                MovingAverageCalcEach(HubNo);
            }

            return;
        }

        public void MovingAverageCalcEach(Int32 HubNo)
        {
            //各加算変数を0クリアする
            for (Int32 PowCnt = 0; PowCnt < CONST.EACH_HUB_CH_MAX_VOL; PowCnt++)
            {
                // Per channel and quantity, only snapshots whose probe state was NORMAL count. A
                // value is replaced only when more than one such snapshot exists; with a single
                // one the current value stays. Division truncates: 100, 101 and 103 give 304 / 3 =
                // 101.
                ValV_Acc[PowCnt] = 0;
                ValT_Acc[PowCnt] = 0;
                ValH_Acc[PowCnt] = 0;

                ValV_AccCnt[PowCnt] = 0;
                ValT_AccCnt[PowCnt] = 0;
                ValH_AccCnt[PowCnt] = 0;
            }

            for (Int32 Cnt1 = 0; Cnt1 < ListMovingAverage[HubNo].Count; Cnt1++)
            {
                for (Int32 PowCnt = 0; PowCnt < CONST.EACH_HUB_CH_MAX_VOL; PowCnt++)
                {
                    //加算
                    if (ListMovingAverage[HubNo][Cnt1].ProbeVR_Status[PowCnt] == ProbeStatusEnum.NORMAL)
                    {
                        UInt16 TmpVal_V_16 = ListMovingAverage[HubNo][Cnt1].Val_V_16[PowCnt];
                        ValV_Acc[PowCnt] += TmpVal_V_16;
                        ValV_AccCnt[PowCnt]++;
                    }
                    if (ListMovingAverage[HubNo][Cnt1].ProbeTR_Status[PowCnt] == ProbeStatusEnum.NORMAL)
                    {
                        UInt16 TmpVal_T_16 = ListMovingAverage[HubNo][Cnt1].Val_T_16[PowCnt];
                        ValT_Acc[PowCnt] += TmpVal_T_16;
                        ValT_AccCnt[PowCnt]++;
                    }
                    if (ListMovingAverage[HubNo][Cnt1].ProbeHR_Status[PowCnt] == ProbeStatusEnum.NORMAL)
                    {
                        UInt16 TmpVal_H_16 = ListMovingAverage[HubNo][Cnt1].Val_H_16[PowCnt];
                        ValH_Acc[PowCnt] += TmpVal_H_16;
                        ValH_AccCnt[PowCnt]++;
                    }
                }
            }

            //各加算変数をリストの要素数（件数）で割り戻す
            for (Int32 PowCnt = 0; PowCnt < CONST.EACH_HUB_CH_MAX_VOL; PowCnt++)
            {
                //いったんローカル変数に値を格納する
                UInt32 LocalV_AccCnt = ValV_AccCnt[PowCnt];
                // Each write takes ListHubLock. The calling path already holds it on this thread,
                // and C# locks are re-entrant, so this does not block.
                if (LocalV_AccCnt > 1)
                {
                    UInt32 TmpV = ValV_Acc[PowCnt] / LocalV_AccCnt;
                    lock (BaseForm.Hub.ListHubLock)
                    {
                        BaseForm.Hub.ListHub[HubNo].Val_V_16[PowCnt] = (UInt16)(TmpV & 0xFFFF);
                    }
                }

                //いったんローカル変数に値を格納する
                UInt32 LocalT_AccCnt = ValT_AccCnt[PowCnt];
                if (LocalT_AccCnt > 1)
                {
                    UInt32 TmpT = ValT_Acc[PowCnt] / LocalT_AccCnt;
                    lock (BaseForm.Hub.ListHubLock)
                    {
                        BaseForm.Hub.ListHub[HubNo].Val_T_16[PowCnt] = (UInt16)(TmpT & 0xFFFF);
                    }
                }

                //いったんローカル変数に値を格納する
                UInt32 LocalH_AccCnt = ValH_AccCnt[PowCnt];
                if (LocalH_AccCnt > 1)
                {
                    UInt32 TmpH = ValH_Acc[PowCnt] / LocalH_AccCnt;
                    lock (BaseForm.Hub.ListHubLock)
                    {
                        BaseForm.Hub.ListHub[HubNo].Val_H_16[PowCnt] = (UInt16)(TmpH & 0xFFFF);
                    }
                }
            }
        }

        //--------------------
        //アナログ出力設定応答
        //--------------------
        public Boolean RecvAnalogOutSettingResponse(Byte[] RecvByte)
        {
            // Stores an analog unit's reply code for the output setting and moves on to the next
            // unit through ANALOG_UNIT_SETTING_SEND. A reply outside the wait step, or shorter
            // than 7 bytes, also moves on but returns false. An unknown ID returns false and
            // leaves the step alone, and BaseUnitSendSwitch advances it on its next pass anyway.
            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            UNIT_SEQ_Enum TmpSeq = BaseUnitSeqGet();
            if (UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_RECV_WAIT != TmpSeq)
            {
                //本来来ない所に来た。
                BaseUnitSeqChange(UNIT_SEQ_Enum.ANALOG_UNIT_SETTING_SEND);

                return false;
            }

            if (RecvByte.Length < 7)
            {
                //本来来ない所に来た。
                BaseUnitSeqChange(UNIT_SEQ_Enum.ANALOG_UNIT_SETTING_SEND);

                return false;
            }

            Int32 RecvID = RecvByte[3];
            Int32 RecvCode = RecvByte[4];

            Int32 AnalogCnt = AnalogID_NoList.IndexOf(RecvID & 0x7F);
            if (AnalogCnt < 0)
            {
                return false;
            }

            BaseForm.AnalogData[AnalogCnt].ResponseCode_OutSetting = RecvCode;

            BaseUnitSeqChange(UNIT_SEQ_Enum.ANALOG_UNIT_SETTING_SEND);
            return true;
        }

        public bool SendDateTimeSet_Request(String DateStr, String TimeStr)
        {
            // Sends the date as 8 and the time as 6 characters, one byte each, to PIC. It then
            // blocks the caller for up to 50 × 100 ms = 5 s while polling for the reply, and
            // returns true once a value of 0 or more has arrived. Convert.ToByte(char) throws for
            // characters above 255.
            if (DateStr.Length != 8)
            {
                return false;
            }
            if (TimeStr.Length != 6)
            {
                return false;
            }

            Int32 sendCmdLen = (Int32)CmdCodeLenght_Enum.CMD_DATETIME_LEN;
            Int32 sendSumLen = sendCmdLen + 2;
            Byte[] SendByte = new Byte[sendSumLen];

            OcnPortNoEnum sendSpn = OcnPortNoEnum.PIC;

            lock (LockRecvDateTimeSet)
            {
                // Reset before sending, so an earlier reply is not taken for this one.
                RecvDateTimeSetResposeFlag = (int)CONST.Fix.FIX_MINUS1;
            }

            SendByte[(Int32)IN_Byte_pos_Set_Time.OFS_TOP] = 0xAA;
            SendByte[(Int32)IN_Byte_pos_Set_Time.OFS_LEN] = (Byte)sendCmdLen;
            SendByte[(Int32)IN_Byte_pos_Set_Time.OFS_CMD] = (Byte)CmdCodeLenght_Enum.CMD_SET_TIME;
            Int32 SendPos = (Int32)IN_Byte_pos_Set_Time.OFS_D1;

            for (Int32 CntDate = 0; CntDate < DateStr.Length; CntDate++)
            {
                SendByte[SendPos++] = System.Convert.ToByte(DateStr[CntDate]);
            }

            for (Int32 CntTime = 0; CntTime < TimeStr.Length; CntTime++)
            {
                SendByte[SendPos++] = System.Convert.ToByte(TimeStr[CntTime]);
            }

            BaseForm.Ocn1.DataSend(sendSpn, SendByte);

            Int32 Flag = -1;

            for (Int32 Cnt = 0; Cnt < 50; Cnt++)
            {
                System.Threading.Thread.Sleep(100);

                lock (LockRecvDateTimeSet)
                {
                    Flag = RecvDateTimeSetResposeFlag;
                }

                if (Flag >= 0)
                {
                    break;
                }
            }

            if (Flag >= 0)
            {
                return true;
            }

            return false;
        }

        public Boolean UnitConnectSeq_EXIT_MGT_CHK1()
        {
            // Mode-specific check run at the end of a scan; for Wire_Router the result stays
            // false.
            Boolean RetSts = false;

            ExConnectInfoEnum UnitStatus = BaseForm.BaseUnit1.ExConnectInfoGet();

            switch (UnitStatus)
            {
                case ExConnectInfoEnum.RS485_BuiltInWiFi_Mountain:
                    RetSts = UnitConnectSeq_EXIT_MGT_CHK_BuiltInWiFi_Mountain();
                    break;

                case ExConnectInfoEnum.RS485_BuiltInWiFi_Router:
                    RetSts = UnitConnectSeq_EXIT_MGT_CHK_BuiltInWiFi_Router();
                    break;

                case ExConnectInfoEnum.RS485_Wire_Router:
                    break;

                case ExConnectInfoEnum.RS485_Only:
                default:
                    RetSts = UnitConnectSeq_EXIT_MGT_CHK_RS485_Only();
                    break;
            }

            return RetSts;
        }

        public bool Modbus_Write_Register(Int32 Addr, UInt16 Data)
        {
            // Routes a 1-based address to one of three banks. Addresses 1 to VOL_001 − 1 go to the
            // first bank, using the address as the index. The 1000 and 3000 blocks use address −
            // head. Anything outside these ranges, including 0, returns false, which the Modbus
            // handlers answer with exception 2.
            Boolean RetSts = true;

            //テストレジスター
            if (1 <= Addr && Addr < CONST.MODBUS_REGISTER_VOL_001)
            {
                RetSts = Modbus_Write_Register_001(Addr, Data);
            }
            else
            {
                //全ユニット探知時に得られた情報領域。ただし、「センサーID」は読み込み。
                if (CONST.MODBUS_REGISTER_ADR_1000_HEAD <= Addr && Addr < CONST.MODBUS_REGISTER_ADR_1000_HEAD + CONST.MODBUS_REGISTER_VOL_1000)
                {
                    RetSts = Modbus_Write_Register_1000(Addr, Data);
                }
                else
                {
                    //ユニット検出後に現在の計測値を保持する領域。読み込みのみ。
                    if (CONST.MODBUS_REGISTER_ADR_3000_HEAD <= Addr && Addr < CONST.MODBUS_REGISTER_ADR_3000_HEAD + CONST.MODBUS_REGISTER_VOL_3000)
                    {
                        RetSts = Modbus_Write_Register_3000(Addr, Data);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return RetSts;
        }

        public bool Modbus_Write_Register_001(Int32 Addr, UInt16 Data)
        {
            Boolean RetSts;

            RetSts = true;

            // Register 11 is the mode switch. Writing 0 closes the screen lock and leaves Modbus
            // server mode. Writing 1, which is refused during an operation, shows the lock, drops
            // pending USB and LAN host packets and enters server mode. LOCAL_NODE_NO accepts only
            // MODBUS_MYADDR_MIN to MAX and saves the value. The bank keeps the written value
            // unless a check above has already returned false.
            if (Addr == 11 && Data == 0)//スクリーンロック解除
            {
                //画面ロック解除
                try
                {
                    Form1Obj.Invoke((Action)(() =>
                    {
                        screenlock.Close();
                        screenlock.Dispose();
                        screenlock = null;
                    }));
                }
                catch
                {
                    //formloadは非同期なので、Invokeが失敗する場合がある。その場合は無視しもう一度通す
                }

                ModbusSeqSend_Flg = false;
                //自動運転モード
                RetSts = Modbus_OperationInfoSet(false);
            }

            if (Addr == 11 && Data == 1)//スクリーンロック
            {
                //画面ロック
                if (Form1Obj.OperationInfo() == true)
                {
                    //連続運転中は画面ロックは効かない
                    return false;
                }
                ModbusSeqSend_Flg = true;
                try
                {
                    Form1Obj.Invoke((Action)(() =>
                    {
                        if (screenlock == null || screenlock.IsDisposed)
                        {
                            screenlock = new ScreenLock();
                        }
                        screenlock.Show();

                    }));
                }
                catch
                {
                    //formloadは非同期なので、Invokeが失敗する場合がある。その場合は無視しもう一度通す
                }

                //送受信キューをクリアしておく
                BaseForm.Ocn1.SendPacketQue[(int)OcnPortNoEnum.USB_HOST].Clear();
                BaseForm.Ocn1.RecvPacketQue[(int)OcnPortNoEnum.USB_HOST].Clear();
                BaseForm.Ocn1.RecvCmdBuff[(int)OcnPortNoEnum.USB_HOST].Clear();

                BaseForm.Ocn1.SendPacketQue[(int)OcnPortNoEnum.LAN_HOST].Clear();
                BaseForm.Ocn1.RecvPacketQue[(int)OcnPortNoEnum.LAN_HOST].Clear();

                //ModbusServerモード
                RetSts = Modbus_OperationInfoSet(true);
            }

            if (Addr == (Int32)Modbus_ReadReg001Offset_Info.LOCAL_NODE_NO)         //ノード番号
            {
                if (Data < CONST.MODBUS_MYADDR_MIN || Data > CONST.MODBUS_MYADDR_MAX)
                {
                    return false;
                }

                RetSts = Modbus_MyAddrSet(Data);
            }

            Modbus_Register_001[Addr] = Data;

            return RetSts;
        }

        public bool Modbus_Write_Register_1000(Int32 Addr, UInt16 Data)
        {
            // Index = address − head; for example, head + 5 writes slot 5.
            Int32 AddrTmp = Addr - CONST.MODBUS_REGISTER_ADR_1000_HEAD;

            Modbus_Register_1000[AddrTmp] = Data;

            return true;
        }

        public bool Modbus_Write_Register_3000(Int32 Addr, UInt16 Data)
        {
            Int32 AddrTmp = Addr - CONST.MODBUS_REGISTER_ADR_3000_HEAD;

            Modbus_Register_3000[AddrTmp] = Data;

            return true;
        }

        public bool Modbus_Read_Register(Int32 Addr, ref UInt16 Data)
        {
            //テストレジスター
            if (1 <= Addr && Addr < CONST.MODBUS_REGISTER_VOL_001)
            {
                // Read counterpart of Modbus_Write_Register with the same ranges. An unmapped
                // address yields 0xFFFF and false.
                Data = Modbus_Read_Register_001(Addr);
            }
            else
            {
                //全ユニット探知時に得られた情報領域。ただし、「センサーID」は読み込み。
                if (CONST.MODBUS_REGISTER_ADR_1000_HEAD <= Addr && Addr < CONST.MODBUS_REGISTER_ADR_1000_HEAD + CONST.MODBUS_REGISTER_VOL_1000)
                {
                    Data = Modbus_Read_Register_1000(Addr);
                }
                else
                {
                    //ユニット検出後に現在の計測値を保持する領域。読み込みのみ。
                    if (CONST.MODBUS_REGISTER_ADR_3000_HEAD <= Addr && Addr < CONST.MODBUS_REGISTER_ADR_3000_HEAD + CONST.MODBUS_REGISTER_VOL_3000)
                    {
                        Data = Modbus_Read_Register_3000(Addr);
                    }
                    else
                    {
                        Data = 0xFFFF;
                        return false;
                    }
                }
            }

            return true;
        }

        public UInt16 Modbus_Read_Register_001(Int32 Addr)
        {
            UInt16 Data = Modbus_Register_001[Addr];

            return Data;
        }

        public UInt16 Modbus_Read_Register_1000(Int32 Addr)
        {
            Int32 AddrTmp = Addr - CONST.MODBUS_REGISTER_ADR_1000_HEAD;

            UInt16 Data = Modbus_Register_1000[AddrTmp];

            return Data;
        }

        public UInt16 Modbus_Read_Register_3000(Int32 Addr)
        {
            Int32 AddrTmp = Addr - CONST.MODBUS_REGISTER_ADR_3000_HEAD;

            UInt16 Data = Modbus_Register_3000[AddrTmp];

            return Data;
        }

        //----------------
        //Modbus Protocol
        //----------------
        public Boolean Modbus_DataReceiveChk(OcnPortNoEnum RecvSpn, List<Byte> RecvPacketBuff)
        {
            // Entry point for one Modbus request. For LAN ports it checks the 6-byte MBAP header
            // and strips it: the protocol ID must be 0 and the length field must equal the
            // remaining byte count. It then records slave, function and start address, drops
            // requests meant for another node, checks the CRC on USB, and dispatches the supported
            // function codes. Any exception while reading the buffer returns false.
            ModbusInfo.RecvSpn = RecvSpn;

            if (RecvSpn == OcnPortNoEnum.LAN_HOST || RecvSpn == OcnPortNoEnum.LAN_MODBUS)
            {
                if (RecvPacketBuff.Count < 6)    //MBAPヘッダ(6バイト)に満たない
                {
                    return false;
                }

                // The transaction ID is kept so the reply can echo it.
                ModbusInfo.TcpTransaction_Ident = RecvPacketBuff[0] << 8;
                ModbusInfo.TcpTransaction_Ident |= RecvPacketBuff[1];

                ModbusInfo.TcpProtocol_Ident = RecvPacketBuff[2] << 8;
                ModbusInfo.TcpProtocol_Ident |= RecvPacketBuff[3];

                if (ModbusInfo.TcpProtocol_Ident != 0)
                {
                    return false;
                }

                Int32 recvPacketLen = RecvPacketBuff[4] << 8;
                recvPacketLen |= RecvPacketBuff[5];

                // For example, 12 bytes in total with a length field of 6 passes, since 12 − 6 =
                // 6.
                Int32 realPacketBuffLen = RecvPacketBuff.Count - 6;
                if (realPacketBuffLen != recvPacketLen)
                {
                    return false;
                }

                // RemoveRange edits the caller's list, so the caller also sees the header gone.
                RecvPacketBuff.RemoveRange(0, 6);
            }

            try
            {
                ModbusInfo.RecvSlaveAddr = RecvPacketBuff[0];
                ModbusInfo.RecvFuncCode = RecvPacketBuff[1];

                Int32 Addr = RecvPacketBuff[2] << 8;
                Addr |= RecvPacketBuff[3];
                // Wire address 0 becomes 1, so bank register 1 answers wire address 0.
                ModbusInfo.RecvStartAddr = Addr + 1;

                if (Modbus_DataReceiveChk_MyAddr() == false)
                {
                    return false;
                }

                switch (ModbusInfo.RecvFuncCode)
                {
                    case (Int32)MODBUS_FUNCTION_CODE_Enum.READ_COIL_STATUS:
                    case (Int32)MODBUS_FUNCTION_CODE_Enum.READ_INPUT_STATUS:
                    case (Int32)MODBUS_FUNCTION_CODE_Enum.READ_HOLDING_REGISTER:
                    case (Int32)MODBUS_FUNCTION_CODE_Enum.READ_INPUT_REGISTER:
                    case (Int32)MODBUS_FUNCTION_CODE_Enum.FORCE_SINGLE_COIL:
                    case (Int32)MODBUS_FUNCTION_CODE_Enum.PRESET_SINGLE_REGISTER:
                    case (Int32)MODBUS_FUNCTION_CODE_Enum.FORCE_MULTIPLE_COILS:
                    case (Int32)MODBUS_FUNCTION_CODE_Enum.FORCE_MULTIPLE_REGISTERS:
                        if (RecvSpn == OcnPortNoEnum.USB_HOST)
                        {
                            if (RecvChkCRC(RecvPacketBuff) == false)
                            {
                                //CRC値が不正
                                return false;
                            }
                        }

                        {
                            Boolean RetSts = Modbus_DataReceiveChk_Cmd(RecvPacketBuff);
                            return RetSts;
                        }
                    default:
                        return false;
                }
            }
            catch
            {
                return false;
            }
        }

        public Boolean Modbus_DataReceiveChk_MyAddr()
        {
            // Accepts requests for this node's address. Requests of function 03, 06 or
            // write-multiple aimed at the node-number register are accepted from any slave
            // address, so the node number can be read or set without knowing it.
            if (ModbusInfo.RecvSlaveAddr == Modbus_MyAddrGet())
            {
                return true;
            }

            //全アドレスで共通のレジスタに来たら通す
            if (ModbusInfo.RecvStartAddr == (Int32)Modbus_ReadReg001Offset_Info.LOCAL_NODE_NO)
            {
                switch (ModbusInfo.RecvFuncCode)
                {
                    case (Int32)MODBUS_FUNCTION_CODE_Enum.READ_HOLDING_REGISTER:
                    case (Int32)MODBUS_FUNCTION_CODE_Enum.PRESET_SINGLE_REGISTER:
                    case (Int32)MODBUS_FUNCTION_CODE_Enum.FORCE_MULTIPLE_REGISTERS:
                        return true;
                    default:
                        break;
                }
            }

            return false;
        }

        public Boolean RecvChkCRC(List<Byte> buf)
        {
            // The last two bytes are read high-then-low, while Modbus RTU sends the CRC low byte
            // first. The computed CRC is therefore byte-swapped before comparing. For example,
            // computed 0x807E against received 7E 80 compares 0x7E80 with 0x7E80.
            UInt16 CRC_ByteValue = buf[buf.Count - 2];
            CRC_ByteValue <<= 8;
            CRC_ByteValue |= buf[buf.Count - 1];

            UInt16 RealCRC_Value = ModRTU_CRC(buf, buf.Count - 2);

            //Little endian対応で変数の値と反転させてチェック

            UInt16 LittleEndian = (UInt16)((RealCRC_Value & 0xFF) << 8 | (RealCRC_Value >> 8) & 0xFF);
            if (LittleEndian == CRC_ByteValue)
            {
                return true;
            }

            return false;
        }

        //--------------
        //ユニット探知
        //--------------
        //=========
        //探知終了と等価
        //=========
        public Boolean UnitConnectSeq_COMPLETE()
        {
            // Returns the scan state to idle; FirstScanFlg then decides whether SCAN_UNSTARTED
            // starts another scan.
            UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
            return true;
        }

        //探知処理終了
        public Boolean UnitConnectSeq_EXIT_MGT()
        {
            // Finishes a scan. It counts the run, restores standard priority and, after the first
            // scan, runs the first-update step. It rebuilds groups and the tree if the unit list
            // changed, refreshes the views and runs the mode check. Finally it clears the port
            // error counters and moves to SCAN_COMPLETE with the send step idle.
            UnitConnectSeq_FreeCnt++;

            //開始ボタン
            Form1Obj.OperationPriority_Standard();

            //実結線表　再構成
            if (FirstScanFlg == false)
            {
                UnitConnectSeq_EXIT_MGT_FirstUpDate();
            }

            //ツリー表示
            UnitConnectSeq_EXIT_MGT_CreateGroupList();

            //再表示
            UnitConnectSeq_EXIT_MGT_DispRef();

            UnitConnectSeq_EXIT_MGT_CHK1();

            BaseForm.Ocn1.SendErrCnt_ClearAll();
            BaseForm.Ocn1.RecvErrCnt_ClearAll();

            UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_COMPLETE);
            BaseForm.BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);

            return true;
        }

        //------------------------------
        // タイムアウトを監視する
        //------------------------------
        //待受動作をしていない場合は当該処理をスルー
        public Boolean RecvTimeoutChk(OcnPortNoEnum RecvSpn)
        {
            // Timeout watchdog for one port. It acts only while an operation or scan runs, for the
            // port in RecvDestinationCommon, and with an active step. When RecvTimeOutSwUnit
            // exceeds the port's COMM_TIMEOUT_MSEC, it restarts the timer, counts an error and
            // recovers by step. Scan waits abort the scan, a data-request wait skips to the next
            // mountain, and an analog wait sends again. It returns false only when it has handled
            // a timeout.
            if(Form1Obj.OperationInfo() == false && Form1Obj.UnitConnectScanDuringInfo() == false)
            {
                return true;
            }

            if (RecvSpn != BaseForm.BaseUnit1.RecvDestinationCommon)
            {
                return true;
            }

            UNIT_SEQ_Enum TmpSeq = BaseUnitSeqGet();
            if (UNIT_SEQ_Enum.UNSTARTED == TmpSeq)
            {
                return true;
            }

            //対象ポートの判別
            Int32 TargetTimeOut = CONST.COMM_TIMEOUT_MSEC[(Int32)RecvSpn];

            Int32 RecvTimeOut_Msec = (Int32)RecvTimeOutSwUnit.ElapsedMilliseconds;
            if (RecvTimeOut_Msec < TargetTimeOut)
            {
                return true;
            }

            //今のシーケンス状態に応じて、変更する処理
            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            BaseForm.Ocn1.RecvErrCnt_Up(RecvSpn);

            switch (TmpSeq)
            {
                case UNIT_SEQ_Enum.UNIT_INFO_SEARCH_RECV_WAIT:
                case UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_RECV_WAIT:
                case UNIT_SEQ_Enum.PROBE_INFO_GET_RECV_WAIT:
                    UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                    BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                    break;

                case UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_RECV_WAIT:

                    DispSamplingIntervalTimer();

                    MountainCnt++;
                    BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_SEND);

                    OperationRecvTimeOutCnt[(int)RecvSpn]++;
                    // The fifth data-request timeout counted on this port stops measurement on the
                    // UI thread.
                    if (OperationRecvTimeOutCnt[(int)RecvSpn] >= OPERATION_RECV_TIMEOUT_CNT_MAX)
                    {
                        Form1Obj.Invoke((Action)(() =>
                        {
                            Form1Obj.OcnStopMgt_FromKeisoku();
                        }));
                    }
                    break;

                case UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_RECV_WAIT:
                    BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_SEND);

                    OperationRecvTimeOutCnt[(int)RecvSpn]++;
                    break;
            }

            return false;
        }

        public Boolean RecvDisableOcnBaseUnit(Byte[] RecvByte)
        {
            // Stores the 0xE0 flag byte for DisableOcnBaseUnitChk and idles both state machines,
            // so the request is handled from SCAN_UNSTARTED.
            Int32 Response = RecvByte[3];

            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            DisableOcnBaseUnitRecvData = Response;
            DisableOcnBaseUnitRequestFlag = true;

            UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
            BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);

            return true;
        }

        public Boolean CmdMsrSeq_SendDuringEach_0x48C(Int32 ArgMountainCnt) //Wire_Router
        {
            // Variant used for Wire_Router: broadcasts the data request to one mountain.
            Boolean RetSts = DataRequestSendMulti(ArgMountainCnt);

            return RetSts;
        }

        public bool CmdMsrSeq_SendDuringEach_0x30C(int UnitCnt) //Wire_Router
        {
            // Variant used for Wire_Router: sends the analog output frame for one unit.
            Int32 TargetID_No = UnitList[UnitCnt].ID_No;

            Boolean RetSts = AnalogOutSendMulti(TargetID_No, UnitCnt);

            return RetSts;
        }

        public Boolean UnitConnectSeq_EXIT_MGT_TransDataMakePC()
        {
            // Publishes copies of the reply collectors for the PC without clearing the collectors,
            // unlike UnitConnectSeqPrepareStart.
            lock (LockListRecvCmd40)
            {
                ListRecvCmd40 = new List<Byte[]>(ListRecvCmd40Local);
            }

            lock (LockListRecvCmd41)
            {
                ListRecvCmd41 = new List<Byte[]>(ListRecvCmd41Local);
            }

            lock (LockListRecvCmd5f)
            {
                ListRecvCmd5f = new List<Byte[]>(ListRecvCmd5fLocal);
            }

            return true;
        }

        public Boolean UnitConnectSeq_EXIT_MGT_CreateGroupList()
        {
            // Runs only when the form reports that the unit list changed. It then publishes the PC
            // replay data, rebuilds the groups and, if there is at least one group, rebuilds the
            // tree on the UI thread, expanding it when TreeChk passes.
            if (Form1Obj.ComparePreviousUnitList() == false)
            {
                UnitConnectSeq_EXIT_MGT_TransDataMakePC();

                CreateGroupList();

                if (GroupList.Count > 0)
                {
                    Boolean RetSts = true;
                    Form1Obj.Invoke((Action)(() =>
                    {
                        Form1Obj.CreateConnectTree();

                        RetSts = Form1Obj.TreeChk();

                        if (RetSts == true)
                        {
                            Form1Obj.ConnectTreeDispExpand();
                        }
                    }));
                }
            }

            return true;
        }


        //------------------
        //ユニット探知後処理
        //------------------
        public Boolean UnitConnectSeq_EXIT_MGT_DispRef() 
        {
            // Refreshes, on the UI thread, the panels of the selected hub under ListHubLock, and
            // also the connection tab or sub-tab if one of them is showing.
            Int32 HubNo = BaseForm.Msr.SelectHubNo;

            Form1Obj.Invoke((Action)(() =>
            {
                lock (BaseForm.Hub.ListHubLock)
                {
                    Form1Obj.KeisokuPanelDispReStruct(HubNo);
                    Form1Obj.SokuteiChKeyDispRef(HubNo);
                    Form1Obj.KeisokuPanelDisp_Info1(HubNo);
                }

                if (Form1Obj.tabControl1.SelectedIndex == (int)TAB_KIND_Enum.SETUZOKU)
                {
                    Form1Obj.SetsuzokuDispRef();
                }

                if (Form1Obj.tabControl1.SelectedIndex == (int)TAB_KIND_Enum.SETUZOKU_SUB)
                {
                    Int32 UnitNo = Form1Obj.SetsuzokuSub_DispUnitNo;
                    Int32 ChNo = Form1Obj.SetsuzokuSub_DispChNo;

                    Form1Obj.SetsuzokuSubDisp1(UnitNo, ChNo);
                }
            }));

            return true;
        }

        //全探知処理最初の１周の後処理
        public Boolean UnitConnectSeq_EXIT_MGT_FirstUpDate()
        {
            // The first call sets UnitConnectSeq_EXIT_FirstUpDateFlag and shows the start/stop
            // key. Later calls read the key's visibility on the UI thread and show it only if it
            // is hidden, so its state is not toggled twice.
            if (UnitConnectSeq_EXIT_FirstUpDateFlag == false)
            {
                UnitConnectSeq_EXIT_FirstUpDateFlag = true;

                //「探知 終了」ボタンを見えるようにする
                Form1Obj.Invoke((Action)(() =>
                {
                    Form1Obj.SokuteiChKeyVisibleEach(CONST.START_STOP_KEY_NO, true);
                }));
            }
            else
            {
                //既に「探知 終了」ボタンが見えている場合は、ダブルクリックされないように処理する
                Boolean OnOffInfo = false;
                Form1Obj.Invoke((Action)(() =>
                {
                    OnOffInfo = Form1Obj.SokuteiChKeyVisibleInfoEach(CONST.START_STOP_KEY_NO);
                }));

                Boolean OnOffInstruction = false;
                OnOffInstruction = true;
                if (OnOffInfo != OnOffInstruction)
                {
                    Form1Obj.Invoke((Action)(() =>
                    {
                        Form1Obj.SokuteiChKeyVisibleEach(CONST.START_STOP_KEY_NO, OnOffInstruction);
                    }));
                }
            }

            return true;
        }

        public Boolean Modbus_DataReceiveChk_Cmd(List<Byte> RecvPacketBuff)
        {
            // Only 03, 06 and write-multiple are served. The other listed functions get exception
            // 1 (illegal function). Any listed code returns true whatever its handler reported.
            Boolean RetSts = true;

            switch (ModbusInfo.RecvFuncCode)
            {
                case (Int32)MODBUS_FUNCTION_CODE_Enum.READ_COIL_STATUS:
                    Modbus_SendException(1);
                    break;
                case (Int32)MODBUS_FUNCTION_CODE_Enum.READ_INPUT_STATUS:
                    Modbus_SendException(1);
                    break;
                case (Int32)MODBUS_FUNCTION_CODE_Enum.READ_HOLDING_REGISTER:
                    Modbus_RecvCmd03(RecvPacketBuff);
                    break;
                case (Int32)MODBUS_FUNCTION_CODE_Enum.READ_INPUT_REGISTER:
                    Modbus_SendException(1); 
                    break;
                case (Int32)MODBUS_FUNCTION_CODE_Enum.FORCE_SINGLE_COIL:
                    Modbus_SendException(1);
                    break;
                case (Int32)MODBUS_FUNCTION_CODE_Enum.PRESET_SINGLE_REGISTER:
                    Modbus_RecvCmd06(RecvPacketBuff); 
                    break;
                case (Int32)MODBUS_FUNCTION_CODE_Enum.FORCE_MULTIPLE_COILS:
                    Modbus_SendException(1); 
                    break;
                case (Int32)MODBUS_FUNCTION_CODE_Enum.FORCE_MULTIPLE_REGISTERS:
                    Modbus_RecvCmd10(RecvPacketBuff); 
                    break;
                default:
                    RetSts = false;
                    break;
            }

            return RetSts;
        }


        //----------------------
        //ConnectScanSeqMgt()
        //----------------------
        //計装配下の作成
        public Boolean CreateGroupList()
        {
            // Splits UnitList into consecutive groups. A new group starts before a hub whose group
            // code is 16 or an analog unit whose code is 1, and the last unit closes the final
            // group. For example, hub 16, hub 17, analog 1, hub 16 give Group1 = [hub 16, hub 17],
            // Group2 = [analog 1] and Group3 = [hub 16]. An empty list clears the tree and returns
            // false.
            GroupList = new List<StructGroup>();

            if (UnitList.Count < 1)
            {
                Form1Obj.Invoke((Action)(() =>
                {
                    Form1Obj.ClearTree();
                }));

                return false;
            }

            Boolean GroupAddFlag;
            Boolean FinishFlag;
            UNIT_KIND_Enum TmpUnitKind;
            Int32 NextGroup_JI_Code;
            UNIT_KIND_Enum NextUnitKind;

            StructGroup TmpGroup = new StructGroup();
            TmpGroup.UnitList.Clear();
            TmpGroup.HubUnitVol = 0;
            TmpGroup.AnalogUnitVol = 0;

            Int32 Cnt = 0;
            do
            {
                TmpGroup.UnitList.Add(UnitList[Cnt]);

                GroupAddFlag = false;
                FinishFlag = false;

                TmpUnitKind = UnitList[Cnt].UnitKind;

                if (TmpUnitKind == UNIT_KIND_Enum.HUB_UNIT)
                {
                    TmpGroup.HubUnitVol++;
                }
                else if (TmpUnitKind == UNIT_KIND_Enum.ANALOG_UNIT)
                {
                    TmpGroup.AnalogUnitVol++;
                }

                Cnt++;

                if (Cnt >= UnitList.Count)
                {
                    FinishFlag = true;
                    GroupAddFlag = true;
                }
                else
                {
                    NextGroup_JI_Code = UnitList[Cnt].Group_JI_Code;
                    NextUnitKind = UnitList[Cnt].UnitKind;

                    if (NextUnitKind == UNIT_KIND_Enum.HUB_UNIT && NextGroup_JI_Code == 16)
                    {
                        GroupAddFlag = true;
                    }
                    else if (NextUnitKind == UNIT_KIND_Enum.ANALOG_UNIT && NextGroup_JI_Code == 1)
                    {
                        GroupAddFlag = true;
                    }
                }

                if (GroupAddFlag == true)
                {
                    TmpGroup.Name = "Group" + (GroupList.Count + 1).ToString();
                    GroupList.Add(TmpGroup);
                    TmpGroup = new StructGroup();
                    TmpGroup.UnitList.Clear();
                    TmpGroup.HubUnitVol = 0;
                    TmpGroup.AnalogUnitVol = 0;
                }
            } while (FinishFlag == false);

            return true;
        }

        public void MovingAverageInit(Boolean MovingAverageFlagLocal, Int32 MovingAverageSizeLocal)
        {
            // Sets averaging on or off and the window size, and gives every hub slot an empty
            // window. It must run before MovingAverageCalc, because the windows are null until
            // then.
            MovingAverageCheckBoxFlag = MovingAverageFlagLocal;
            MovingAverageSettingSize = MovingAverageSizeLocal;

            for (Int32 Cnt = 0; Cnt < CONST.EACH_HUB_CH_MAX_VOL; Cnt++)
            {
                ListMovingAverage[Cnt] = new List<StructMovingAverageEachHub>();
                ListMovingAverage[Cnt].Clear();
            }
        }

        public void KeyClickSound()
        {
            // Asks Thread2 for a beep if the beep setting is on; a request that is already pending
            // absorbs this one.
            if (BaseForm.FileXml1.Set1.KankyouSettei.checkBox_Beep_Checked == false)
            {
                return;
            }
            lock (LockSendBeepReq)
            {
                if (SendBeepReqFlag == false)
                {
                    SendBeepReqFlag = true;
                }
            }
        }

        public void KeyClickSoundDirect()
        {
            //Beep設定に関わらず鳴らす

            lock (LockSendBeepReq)
            {
                // Same request as KeyClickSound, but without checking the beep setting.
                if (SendBeepReqFlag == false)
                {
                    SendBeepReqFlag = true;
                }
            }
        }

        public Boolean RecvUnitInfoGetPC(Int32 CmdCode, OcnPortNoEnum spn, Byte[] RecvByte)
        {
            // Replays the stored unit-information replies to the PC port. The last frame gets bit
            // 7 set in bytes 3 and 8 as its end mark, and earlier frames are sent as stored. On
            // LAN a 50 ms pause follows each frame. A pending 0xE0 request after the first update
            // stops the replay.
            Boolean RetSts = false;

            List<Byte[]> ListRecvCmd40Local;
            lock (LockListRecvCmd40)
            {
                ListRecvCmd40Local = new List<Byte[]>(ListRecvCmd40);
            }

            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            Int32 Vol = ListRecvCmd40Local.Count;
            if (Vol < 1)
            {
                return true;
            }

            Byte[] SendByte = new Byte[(int)CmdCodeLenght_Enum.CMD_0x40_TOL_LEN];
            for (Int32 CntSend = 0; CntSend < Vol; CntSend++)
            {
                if (DisableOcnBaseUnitRequestFlag == true && UnitConnectSeq_EXIT_FirstUpDateFlag == true)
                {
                    RetSts = false;
                    break;
                }

                SendByte = ListRecvCmd40Local[CntSend];

                if (CntSend == Vol - 1)
                {
                    SendByte[3] |= 0x80;
                    SendByte[8] |= 0x80;
                }
                else
                {
                    //ENDMARKをつけない
                }

                OcnPortNoEnum sendSpn = RecvDestinationPC;
                BaseForm.Ocn1.DataSend(sendSpn, SendByte);

                //LAN送信時は待機
                if (sendSpn == OcnPortNoEnum.LAN_HOST)
                {
                    System.Threading.Thread.Sleep(50);
                }
            }

            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            return RetSts;
        }

        //------------------------------
        //計測中　計装中　再接続要求中　Modbus動作中
        //------------------------------
        public Boolean BaseUnitRecvMgtDuring(Int32 CmdCode, Int32 CmdCodeBuffPos, OcnPortNoEnum RecvSpn, Byte[] RecvByte)
        {
            // Dispatches unit replies while a scan, measurement or Modbus mode is active. Data
            // (0x48) and analog-output (0x30) replies return true here without parsing, and the
            // other known commands go to their handlers.
            Boolean ModbusBufFlag = Modbus_OperationInfo();

            Boolean RetSts = false;

            switch (CmdCode)
            {
                case (Int32)CONST.CW_UNIT_LIST.GET_UNIT_CNF_64: //0x40
                    RetSts = RecvUnitInfoGet(RecvSpn, RecvByte);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.OUTPUT_POWER_95: //0x5F
                    RetSts = RecvOutputPowerResponse(RecvSpn, RecvByte);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.GET_SRAM_DATA_65: //0x41
                    // The probe parser writes many ListHub fields, so it runs inside ListHubLock
                    // as a whole.
                    lock (BaseForm.Hub.ListHubLock)
                    {
                        RetSts = ProbeInfoRequestRecv(RecvSpn, RecvByte, CmdCodeBuffPos);
                    }
                    break;

                case (Int32)CONST.CW_UNIT_LIST.HUB_UNIT_DATA_REQUEST_72: //0x48
                    RetSts = true;
                    break;

                case 0x30:
                    RetSts = true;
                    break;

                case (Int32)CONST.CW_UNIT_LIST.ANALOG_OUT_80:    //0x50
                    RetSts = RecvAnalogOutSettingResponse(RecvByte);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.RSSI_RESPONSE_176: //0xB0
                    RetSts = RecvRSSI_Response(RecvByte, RecvSpn);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.SCREEN_SAVER_161: //0xA1
                    RetSts = true;  //処理なし
                    break;

                case (Int32)CONST.CW_UNIT_LIST.BUZZER_FQ_SET_160: //0xA0
                    RetSts = true;  //処理なし
                    break;

                case 0x5A:
                    SSID_Setting_RecvResponse(RecvByte);
                    RetSts = true;
                    break;

                case (Int32)CONST.CW_UNIT_LIST.DATETIME_94: //0x5E
                    RetSts = RecvDateTimeSet_Response(RecvByte, RecvSpn);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.DISABLE_OCN_START_REQUEST_PC: //0xE0
                    RecvDestinationPC = RecvSpn;    //connect時のみ受信すること。
                    RetSts = RecvDisableOcnBaseUnit(RecvByte);
                    break;

                case 0xE1:
                    {
                        //スクリーンセーバ
                        ScreenLock screenLock = new ScreenLock();
                    }
                    break;

                case (Int32)CONST.CW_UNIT_LIST.GET_SRAM_RES_179: //0xB3
                    RetSts = RecvSRAMdata_Response(RecvByte, RecvSpn);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.SEND_EXT_AP_SSID_PASM_182: //0xB6
                    RetSts = RecvExAP_SSID_PASS_Set_Response(RecvByte, RecvSpn);
                    break;

                default:
                    RetSts = false;
                    break;
            }

            return RetSts;
        }


        public Boolean SendDisableOcnBaseUnit(Int32 Response)
        {
            // Sends the 0xE0 answer with flag Response to the PC port. When the base is not
            // disabled, it then blocks the caller for 2 s and drops the TCP client.
            Int32 sendCmdLen = (Int32)CmdCodeLenght_Enum.CMD_DIS_BASE_UNIT_LEN;
            Int32 sendTotalLen = 2 + sendCmdLen;
            Byte[] SendByte = new Byte[sendTotalLen];
            OcnPortNoEnum sendSpn = RecvDestinationPC;

            SendByte[0] = 0xAA;
            SendByte[1] = (Byte)sendCmdLen;
            SendByte[2] = (Byte)CONST.CW_UNIT_LIST.DISABLE_OCN_START_REQUEST_PC; //0xE0
            SendByte[(Int32)IN_Byte_pos_Dis_Ocn_Base.FLAG] = (Byte)(Response & 0xFF);

            BaseForm.Ocn1.DataSend(sendSpn, SendByte);

            if (DisableOcnBaseUnitFlag == false)
            {
                System.Threading.Thread.Sleep(2000);
                BaseForm.Tcp1.DisConnectClient();
            }

            return true;
        }

        public Boolean UnitConnectSeq_EXIT_MGT_CHK_BuiltInWiFi_Mountain()
        {
            // For BuiltInWiFi_Mountain the end-of-scan check fails while an operation runs.
            if (Form1Obj.OperationInfo() == true)
            {
                return false;
            }

            return true;
        }

        public Boolean UnitConnectSeq_EXIT_MGT_CHK_BuiltInWiFi_Router()
        {
            return true;
        }

        public Boolean UnitConnectSeq_EXIT_MGT_CHK_RS485_Only()
        {
            return true;
        }

        //-----------------------------
        //探知　初期化
        //-----------------------------
        public Boolean UnitInfoSearchSend()
        {
            // Sends the unit-information request or, once MountainCnt has moved past 0, finishes
            // discovery. Finishing copies the search lists and counts into the published ones,
            // shows the communication info, and moves to output-power sending, or straight to
            // SCAN_EXIT when nothing was found. If the overcurrent flag is set, the user is told
            // once and the search restarts at once.
            Boolean RetSts;

            ExConnectInfoEnum UnitStatus;

            if (Form1Obj.OperationBtn_Click_Flag == true)
            {
                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                return true;
            }

            if (DisableOcnBaseUnitRequestFlag == true && UnitConnectSeq_EXIT_FirstUpDateFlag == true)
            {
                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                return true;
            }

            // During a scan pause each pass sleeps 1 s, holding up the Thread2 loop, unless a
            // click ends the pause.
            Boolean UnitConnectScanPauseFlag = UnitConnectScanPauseFlagGet();
            if (UnitConnectScanPauseFlag == true)
            {
                if (Form1Obj.OperationBtn_Click_Flag == true)
                {
                    //ボタンが押されたら強制解除
                    UnitConnectScanPauseFlagSet(false);
                    return false;
                }

                //接続スキャンPause中
                System.Threading.Thread.Sleep(1000);
                return true;
            }

            UnitStatus = ExConnectInfoGet();

            //探知完了
            Int32 ScanResultMountainVolForChk = 0;

            if (BaseForm.BaseUnit1.MountainCnt >= ScanResultMountainVolForChk + 1)
            {
                //結果出力
                BaseForm.BaseUnit1.ScanResultMountainVol = BaseForm.BaseUnit1.MountainCnt;

                //探知完了後、シーケンスを次へ変更するため、下記変数を変更する。
                UnitList = new List<StructUnit>(UnitListSearch);
                HubID_NoList = new List<int>(HubID_NoListSearch);
                AnalogID_NoList = new List<int>(AnalogID_NoListSearch);

                HubUnitVol = HubUnitVolSearch;
                AnalogUnitVol = AnalogUnitVolSearch;

                Form1Obj.Invoke((Action)(() =>
                {
                    Form1Obj.CommunicationInfoDisplay();
                }));

                //探知結線が一本もない場合
                if (HubUnitVol == 0 && AnalogUnitVol == 0)
                {
                    BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                    UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_EXIT);
                }
                else
                {
                    BaseUnitSeqChange(UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_SEND);
                    BaseForm.BaseUnit1.MountainCnt = 0;
                    GlobalSendUnitNo = 0;
                }

                //過電流予告ブザーメッセージ
                if (HUBUnitConnectionFlg == true)
                {
                    if (HUBUnitConnectionMessageFlg == false)
                    {
                        FormMbox2 FMB = new FormMbox2(Properties.Resources.MessageBox_Current_OverLoad1, MBOX_KEY_Enum.OK, MBOX_KEY_Enum.NOT_APPLICABLE);
                        FMB.ShowDialog();
                        MBOX_KEY_Enum Mbox_KeyVal = FMB.Mbox_GetValue();
                        FMB.Dispose();

                        HUBUnitConnectionMessageFlg = true;
                    }

                    UnitInfoSearchInit();
                    BaseUnitSeqChange(UNIT_SEQ_Enum.UNIT_INFO_SEARCH_SEND);
                }
                else
                {
                    HUBUnitConnectionMessageFlg = false;
                    return true;
                }
            }

            RetSts = BaseUnitSeqSendSpnSet();
            if (RetSts == false)
            {
                return false;
            }

            // Every mode uses ID byte 2, since the switch has only a default case.
            Int32 TmpID = 255;

            OcnPortNoEnum sendSpn = BaseForm.BaseUnit1.SendDestination;

            //ID引数は使わない
            switch (UnitStatus)
            {
                default:
                    TmpID = 2;
                    break;
            }

            // 7-byte frame with length 5. The wait step is set before sending, because
            // RecvUnitInfoGet accepts replies only in that step, and the receive counters start
            // from 0.
            Byte[] SendByte = new Byte[7];

            SendByte[(Int32)IN_Byte_pos_GetUnit.UnitBuff_TOP] = 0xAA;
            SendByte[(Int32)IN_Byte_pos_GetUnit.UnitBuff_LEN] = 5;
            SendByte[(Int32)IN_Byte_pos_GetUnit.UnitBuff_CMD] = (Byte)CONST.CW_UNIT_LIST.GET_UNIT_CNF_64;
            SendByte[(Int32)IN_Byte_pos_GetUnit.UnitBuff_ID_GET] = (Byte)(TmpID & 0xFF);
            SendByte[(Int32)IN_Byte_pos_GetUnit.EXTERNAL] = 0;

            BaseUnitSeqChange(UNIT_SEQ_Enum.UNIT_INFO_SEARCH_RECV_WAIT);

            GlobalRecvUnitNo = 0;
            GlobalRecvHighUnitNo = 0;

            OcnPortNoEnum sendSpn2 = BaseForm.BaseUnit1.SendDestination;
            BaseForm.Ocn1.DataSend(sendSpn2, SendByte);
            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            return true;
        }

        public void UnitInfoSearchInit()
        {
            // Resets the search collectors and counters; RecvMaxID_No_* and the raw reply
            // collectors keep their values.
            HubUnitVolSearch = 0;
            AnalogUnitVolSearch = 0;

            UnitListSearch.Clear();
            HubID_NoListSearch.Clear();
            AnalogID_NoListSearch.Clear();

            HubUnit_ConsecutiveNo = 0;
            AnalogUnit_ConsecutiveNo = 0;
        }

        public void LedCntl(Int32 SendData)
        {
            // Stores the LED request only when none is pending; the Thread2 loop sends it and
            // clears the flag.
            lock (LockSendLedReq)
            {
                if (SendLedReqFlag == false)
                {
                    SendLedReqData = SendData;
                    SendLedReqFlag = true;
                }
            }
        }

        public Boolean TransferAnalogOutUnit(Int32 CmdCode, OcnPortNoEnum spn, Byte[] RecvByte)
        {
            // Passes an 11-byte 0x30 unit reply through to the PC in standby.
            Int32 RecvLen = RecvByte.Length;
            Int32 RecvID = RecvByte[3];
            if (RecvLen != 11)
            {
                return false;
            }

            OcnPortNoEnum sendSpn = BaseForm.BaseUnit1.RecvDestinationPC;

            Boolean RetSts = BaseForm.Ocn1.DataSend(sendSpn, RecvByte);

            return RetSts;
        }

        public bool RecvExAP_SSID_PASS_Set_Response(Byte[] RecvByte, OcnPortNoEnum RecvSpn)
        {
            return true;
        }

        public Boolean ProbeInfoRequestRecv(OcnPortNoEnum spn, Byte[] RecvByte, Int32 BuffPos)
        {
            // Parses one hub's probe-information reply during a scan. Per channel it reads the
            // serial number; low limit, high limit and digit byte for VR, VT, TR and HR; the
            // calibration date, firmware and model text. It mirrors model and serial into the
            // 1000-block registers, clears FirstScanFlg when byte 5 carries the end mark, and
            // returns the step to PROBE_INFO_GET_SEND for the next hub.
            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            // キャップON後はここへ来ては行けない
            if (DisableOcnBaseUnitRequestFlag == true && UnitConnectSeq_EXIT_FirstUpDateFlag == true)
            {
                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                return true;
            }

            UNIT_SEQ_Enum TmpSeq = BaseUnitSeqGet();
            if (TmpSeq != UNIT_SEQ_Enum.PROBE_INFO_GET_RECV_WAIT)
            {
                return false;
            }

            Int32 RecvCmd = RecvByte[BuffPos++];
            if (RecvCmd != (Int32)CONST.CW_UNIT_LIST.GET_SRAM_DATA_65)
            {
                return false;
            }

            // A short frame makes the scan request the same step again.
            if (RecvByte.Length < CONST.PROB_INFO_RES_CMD_LEN)
            {
                //送信を更新して、最初から受信し直す
                BaseUnitSeqChange(UNIT_SEQ_Enum.PROBE_INFO_GET_SEND);

                return false;
            }

            Int32 RecvLen = RecvByte.Length;

            Int32 RecvID = RecvByte[BuffPos++];
            RecvID &= 0x1F;
            Int32 HubNo = HubID_NoList.IndexOf(RecvID & 0x7F);
            if (HubNo < 0)
            {
                return false;
            }

            // Kept for the PC replay; ProbeInfoRequestRecvPC later sends this same array.
            ListRecvCmd41Local.Add(RecvByte);

            for (Int32 ValNo = 0; ValNo < CONST.EACH_HUB_CH_MAX_VOL; ValNo++)
            {
                if (BuffPos + 2 >= RecvLen)
                {
                    break;
                }

                Int32 Val_B_byte = RecvByte[BuffPos++];
                // Here the channel number picks the slot directly: channel n goes to slot n − 1,
                // unlike data replies, which match by position.
                Int32 Val_B_pos = Val_B_byte - 1;

                Int32 TmpSN = RecvByte[BuffPos++];
                TmpSN <<= 8;
                TmpSN |= RecvByte[BuffPos++];
                TmpSN <<= 8;
                TmpSN |= RecvByte[BuffPos++];

                BaseForm.Hub.ListHub[HubNo].ProbeSN[Val_B_pos] = TmpSN;

                UInt16 TmpLimitLow = RecvByte[BuffPos++];
                TmpLimitLow <<= 8;
                TmpLimitLow |= RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeVR_LowLimit_16[Val_B_pos] = TmpLimitLow;

                UInt16 TmpLimitHigh = RecvByte[BuffPos++];
                TmpLimitHigh <<= 8;
                TmpLimitHigh |= RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeVR_HighLimit_16[Val_B_pos] = TmpLimitHigh;

                Byte Byte_ProbeDigit = RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeVR_Digit[Val_B_pos] = Byte_ProbeDigit;

                Boolean ProbePossible;
                // Both limits 0 means this quantity is not available on the probe; the same test
                // repeats for each of the four quantities.
                if (TmpLimitLow == 0 && TmpLimitHigh == 0)
                {
                    ProbePossible = false;
                }
                else
                {
                    ProbePossible = true;
                }
                BaseForm.Hub.ListHub[HubNo].ProbeVRpossible[Val_B_pos] = ProbePossible;

                TmpLimitLow = RecvByte[BuffPos++];
                TmpLimitLow <<= 8;
                TmpLimitLow |= RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeVT_LowLimit_16[Val_B_pos] = TmpLimitLow;

                TmpLimitHigh = RecvByte[BuffPos++];
                TmpLimitHigh <<= 8;
                TmpLimitHigh |= RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeVT_HighLimit_16[Val_B_pos] = TmpLimitHigh;

                Byte_ProbeDigit = RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeVT_Digit[Val_B_pos] = Byte_ProbeDigit;

                if (TmpLimitLow == 0 && TmpLimitHigh == 0)
                {
                    ProbePossible = false;
                }
                else
                {
                    ProbePossible = true;
                }
                BaseForm.Hub.ListHub[HubNo].ProbeVTpossible[Val_B_pos] = ProbePossible;

                TmpLimitLow = RecvByte[BuffPos++];
                TmpLimitLow <<= 8;
                TmpLimitLow |= RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeTR_LowLimit_16[Val_B_pos] = TmpLimitLow;

                TmpLimitHigh = RecvByte[BuffPos++];
                TmpLimitHigh <<= 8;
                TmpLimitHigh |= RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeTR_HighLimit_16[Val_B_pos] = TmpLimitHigh;

                Byte_ProbeDigit = RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeTR_Digit[Val_B_pos] = Byte_ProbeDigit;

                if (TmpLimitLow == 0 && TmpLimitHigh == 0)
                {
                    ProbePossible = false;
                }
                else
                {
                    ProbePossible = true;
                }
                BaseForm.Hub.ListHub[HubNo].ProbeTRpossible[Val_B_pos] = ProbePossible;

                TmpLimitLow = RecvByte[BuffPos++];
                TmpLimitLow <<= 8;
                TmpLimitLow |= RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeHR_LowLimit_16[Val_B_pos] = TmpLimitLow;

                TmpLimitHigh = RecvByte[BuffPos++];
                TmpLimitHigh <<= 8;
                TmpLimitHigh |= RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeHR_HighLimit_16[Val_B_pos] = TmpLimitHigh;

                Byte_ProbeDigit = RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeHR_Digit[Val_B_pos] = Byte_ProbeDigit;

                if (TmpLimitLow == 0 && TmpLimitHigh == 0)
                {
                    ProbePossible = false;
                }
                else
                {
                    ProbePossible = true;
                }
                BaseForm.Hub.ListHub[HubNo].ProbeHRpossible[Val_B_pos] = ProbePossible;

                //最終校正日
                String Date8 = "";
                // Calibration date as ASCII digits, with a slash inserted after the 4th and 6th
                // digit. A non-digit switches to DEFAULT_CALIBRATION_DATE_STR and skips the
                // remaining bytes up to byte 8 of the field. For example, digits 1–8 give
                // 1234/56/78, which fails to parse and falls back below.
                for (Int32 CntC = 0; CntC < (Int32)CONST.PRJT_COMMON.LastCalibrationDatePOS; CntC++)
                {
                    char Date8_Char = (char)RecvByte[BuffPos++];
                    if (Date8_Char < CONST.DEC_0 || Date8_Char > CONST.DEC_9)
                    {
                        Date8 = CONST.DEFAULT_CALIBRATION_DATE_STR;
                        BuffPos += (7 - CntC);
                        break;
                    }

                    Date8 += System.Convert.ToString(Date8_Char);
                    if (CntC == 3)
                    {
                        Date8 += "/";
                    }
                    if (CntC == 5)
                    {
                        Date8 += "/";
                    }
                }

                BaseForm.Hub.ListHub[HubNo].ProbeDE[Val_B_pos] = Date8;
                DateTime date8_dt = new DateTime();
                // DateTime.Parse reads with the current culture; a text it cannot read falls back
                // to DEFAULT_CALIBRATION_DATE.
                try
                {
                    date8_dt = System.DateTime.Parse(Date8);
                }
                catch (Exception)
                {
                    date8_dt = CONST.DEFAULT_CALIBRATION_DATE;
                }

                BaseForm.Hub.ListHub[HubNo].LastCalibrationDate[Val_B_pos] = date8_dt;

                //ファームバージョン
                Int32 FirmWareVer = RecvByte[BuffPos++];
                // Firmware version, 4 bytes big-endian.
                FirmWareVer <<= 8;
                FirmWareVer |= RecvByte[BuffPos++];
                FirmWareVer <<= 8;
                FirmWareVer |= RecvByte[BuffPos++];
                FirmWareVer <<= 8;
                FirmWareVer |= RecvByte[BuffPos++];
                BaseForm.Hub.ListHub[HubNo].ProbeFW[Val_B_pos] = FirmWareVer;

                //アルファベット
                String TmpModel = "";
                // Only bytes between ASCII_CODE_TOP and ASCII_CODE_END are kept; others are
                // dropped, not replaced. The text is then padded with spaces to ProbeMN characters
                // for the registers.
                for (Int32 CntModel = 0; CntModel < (Int32)CONST.PRJT_COMMON.ProbeMN; CntModel++)
                {
                    Byte TmpModelByte = RecvByte[BuffPos++];
                    if (TmpModelByte >= CONST.ASCII_CODE_TOP && TmpModelByte <= CONST.ASCII_CODE_END)
                    {
                        TmpModel += System.Convert.ToString((char)TmpModelByte);
                    }
                }
                BaseForm.Hub.ListHub[HubNo].ProbeMN[Val_B_pos] = TmpModel;
                Int32 Calc = (Int32)CONST.PRJT_COMMON.ProbeMN - TmpModel.Length;

                if (Calc > 0)
                {
                    TmpModel += new String(' ', Calc);
                }

                // Each channel owns 7 registers in the 1000 block. Five hold the model text, two
                // characters per register with the first in the high byte, and two hold the serial
                // as high then low word. With 12 channels, hub 0 channel 1 starts 7 past the head.
                // Reading ten characters needs ProbeMN ≥ 10.
                Int32 tmpPos = (HubNo * CONST.EACH_HUB_CH_MAX_VOL) + Val_B_pos;
                Int32 TmpAddr = (tmpPos * 7) + CONST.MODBUS_REGISTER_ADR_1000_HEAD;

                Int32 Pos1 = 0;
                for (Int32 TmpCnt = 0; TmpCnt < 5; TmpCnt++)
                {
                    UInt16 TmpUint16 = TmpModel[Pos1++];
                    TmpUint16 <<= 8;
                    TmpUint16 |= TmpModel[Pos1++];
                    lock (Lock_Modbus_Register)
                    {
                        Modbus_Write_Register(TmpAddr++, TmpUint16);
                    }
                }

                // For example, serial 0x012345 is written as 0x0001 then 0x2345.
                UInt16 TmpHigh = (UInt16)((TmpSN >> 16 ) & 0xFFFF);
                UInt16 TmpLow = (UInt16)((TmpSN) & 0xFFFF);

                lock (Lock_Modbus_Register)
                {
                    Modbus_Write_Register(TmpAddr++, TmpHigh);
                    Modbus_Write_Register(TmpAddr, TmpLow);
                }
            }

            BaseForm.Hub.UnitProbeConv_IntToFloat(HubNo);

            // Byte 5 is the same end-mark position that ProbeInfoRequestRecvPC sets when
            // replaying.
            if ((RecvByte[5] & 0x80) == 0x80)
            {
                //一台目以降は動かさない。
                BaseForm.BaseUnit1.FirstScanFlg = false;
            }

            BaseUnitSeqChange(UNIT_SEQ_Enum.PROBE_INFO_GET_SEND);

            return true;
        }

        public Boolean BaseUnitRecvMgtStandby(Int32 CmdCode, OcnPortNoEnum spn, Byte[] RecvByte)
        {
            // Standby routing by port. USB_HOST and LAN_HOST frames are treated as PC commands
            // only when the PC connection method matches that port, and PIC frames are unit
            // traffic. Frames from any other port are ignored.
            Boolean RetSts = false;

            RecvDestinationCommon = spn;

            switch (spn)
            {
                case OcnPortNoEnum.USB_HOST:
                    if (BaseForm.Ocn1.OcnPC_MethodKind == OcnPC_MethodKindEnum.USB_HOST)
                    {
                        RecvDestinationPC = spn;
                        RetSts = BaseUnitRecvMgtStandbyPC(CmdCode, spn, RecvByte);
                    }
                    break;

                case OcnPortNoEnum.LAN_HOST:
                    if (BaseForm.Ocn1.OcnPC_MethodKind == OcnPC_MethodKindEnum.NETWORK)
                    {
                        RecvDestinationPC = spn;
                        RetSts = BaseUnitRecvMgtStandbyPC(CmdCode, spn, RecvByte);
                    }
                    break;

                case OcnPortNoEnum.PIC:
                    RetSts = BaseUnitRecvMgtStandbyUnit(CmdCode, spn, RecvByte);
                    break;
            }

            return RetSts;
        }

        public Boolean DataRequestSendWait()
        {
            // After the gate passes, the next Thread2 pass sends the data request for the current
            // mountain.
            if (PreDataRequestSendChk() == false)
            {
                return false;
            }

            BaseUnitSeqChange(UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_SEND);
            return true;
        }

        public Boolean Modbus_Init()
        {
            // Resets all three banks under Lock_Modbus_Register.
            lock (Lock_Modbus_Register)
            {
                Modbus_Init_Register_001();
                Modbus_Init_Register_1000();
                Modbus_Init_Register_3000();
            }

            return true;
        }

        public Boolean Modbus_Init_Register_001()
        {
            // Zeroes the first bank and sets the model name. It takes the node number from the
            // settings, or the default when out of range, and mirrors it into ModbusInfo. The
            // serial number goes into registers 2 and 3, for example 100000 = 0x186A0 becomes
            // 0x0001 and 0x86A0, and server mode is switched off.
            Int32 Cnt;
            for (Cnt = 0; Cnt < CONST.MODBUS_REGISTER_VOL_001; Cnt++)
            {
                Modbus_Register_001[Cnt] = 0;
            }

            Modbus_Register_001[(Int32)Modbus_ReadReg001Offset_Info.ISA_TYPE] = CONST.MODBUS_MODEL_NAME;    //ブランク対策　ISA種別

            Int32 TmpMyAddr = BaseForm.FileXml1.Set1.ModbusMyAddr;
            if (TmpMyAddr < CONST.MODBUS_MYADDR_MIN || TmpMyAddr > CONST.MODBUS_MYADDR_MAX)
            {
                Modbus_Register_001[(Int32)Modbus_ReadReg001Offset_Info.LOCAL_NODE_NO] = CONST.MODBUS_MY_ADDR_DEFAULT;    //ブランク対策　ローカルノード番号
            }
            else
            {
                Modbus_Register_001[(Int32)Modbus_ReadReg001Offset_Info.LOCAL_NODE_NO] = (UInt16)TmpMyAddr;    //ブランク対策　ローカルノード番号
            }
            ModbusInfo.MyAddr = Modbus_Register_001[(Int32)Modbus_ReadReg001Offset_Info.LOCAL_NODE_NO];    //保存したノード番号で応答する


            //ブランク対策　シリアル番号
            UInt32 TmpMySerialNo = (UInt32)BaseForm.FileXml1.Set1.ModbusMySerialNo;
            ModbusInfo.MySerialNo = (Int32)TmpMySerialNo;

            UInt16 TmpMySerialNoH = (UInt16)((TmpMySerialNo >> 16) & 0xFFFF);
            Int32 AddrSerialNoH = 2;
            UInt16 TmpMySerialNoL = (UInt16)((TmpMySerialNo) & 0xFFFF);
            Int32 AddrSerialNoL = 3;

            lock (BaseForm.BaseUnit1.Lock_Modbus_Register)
            {
                BaseForm.BaseUnit1.Modbus_Write_Register(AddrSerialNoH, TmpMySerialNoH); //シリアル番号　上位
                BaseForm.BaseUnit1.Modbus_Write_Register(AddrSerialNoL, TmpMySerialNoL);  //シリアル番号　下位
            }

            Modbus_OperationInfoSet(false);

            return true;
        }

        public Boolean Modbus_Init_Register_1000()
        {
            Int32 Cnt;
            for (Cnt = 0; Cnt < CONST.MODBUS_REGISTER_VOL_1000; Cnt++)
            {
                Modbus_Register_1000[Cnt] = 0;
            }

            return true;
        }

        public Boolean Modbus_Init_Register_3000()
        {
            Int32 Cnt;
            for (Cnt = 0; Cnt < CONST.MODBUS_REGISTER_VOL_3000; Cnt++)
            {
                Modbus_Register_3000[Cnt] = 0;
            }

            return true;
        }

        public Boolean BaseUnitInfoSend(OcnPortNoEnum SendSpn)
        {
            // Base information frame: 0xAA, length, 0x20, then the firmware version bytes from
            // CONST.BYTE_FW_VER.
            Int32 DataLen = (Int32)CmdCodeLenght_Enum.CMD_BASE_UNIT_INFO_LEN;
            Int32 SendLen = 2 + DataLen;
            Byte[] SendByte = new Byte[SendLen];

            SendByte[(Int32)IN_Byte_pos_BaseInfoSend.OFS_0] = 0xAA;
            SendByte[(Int32)IN_Byte_pos_BaseInfoSend.OFS_LEN] = (Byte)DataLen;
            SendByte[(Int32)IN_Byte_pos_BaseInfoSend.OFS_CMD] = 0x20;
            CONST.BYTE_FW_VER.CopyTo(SendByte, (Int32)IN_Byte_pos_BaseInfoSend.OFS_Val_0);

            BaseForm.Ocn1.DataSend(SendSpn, SendByte);
            BaseUnitInfoSendFlag = true;

            return true;
        }

        public Boolean ChkRecvCmdCompleteFlag(Int32 UnitVol)
        {
            // True when at least UnitVol hub slots are flagged; UnitVol 0 or less is always met.
            Int32 TmpVol = 0;
            for (Int32 Cnt = 0; Cnt < CONST.EACH_HUB_CH_MAX_VOL; Cnt++)
            {
                if (RecvCmdCompleteFlag[Cnt] == true)
                {
                    TmpVol++;
                }
            }

            Boolean RetSts = false;
            if (TmpVol >= UnitVol)
            {
                RetSts = true;
            }

            return RetSts;
        }

        public void ClearRecvCmdCompleteFlag()
        {
            for (Int32 Cnt = 0; Cnt < CONST.EACH_HUB_CH_MAX_VOL; Cnt++)
            {
                RecvCmdCompleteFlag[Cnt] = false;
            }
        }

        public Boolean BaseUnitSendSwitch()
        {
            // One Thread2 pass of the send state machine. A *_SEND step sends its frame, and the
            // sending method sets the next wait step. Most wait steps return at once, and the two
            // scan waits count passes up to a limit. Every send case and counted wait ends by
            // restarting the receive timer.
            Boolean RetSts;

            ExConnectInfoEnum UnitStatus = BaseForm.BaseUnit1.ExConnectInfoGet();

            switch (UnitStatus)
            {
                case ExConnectInfoEnum.RS485_BuiltInWiFi_Mountain:
                    break;

                default:

                    break;
            }

            RetSts = false;

            UNIT_SEQ_Enum TmpSeq = BaseUnitSeqGet();
            switch (TmpSeq)
            {
                case UNIT_SEQ_Enum.UNSTARTED:
                    return true;

                case UNIT_SEQ_Enum.UNIT_INFO_SEARCH_SEND:
                    RetSts = UnitInfoSearchSend();
                    WaitCnt = 0;
                    break;

                case UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_SEND:
                    RetSts = UnitOutputPowerSend(0, 1);
                    WaitCnt = 0;
                    break;

                case UNIT_SEQ_Enum.PROBE_INFO_GET_SEND:
                    RetSts = ProbeInfoRequestSend(GlobalSendUnitNo, 0);
                    WaitCnt = 0;
                    break;

                case UNIT_SEQ_Enum.RSSI_REQUEST_SEND:
                    RetSts = SendRSSI_Request();
                    break;

                case UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_SEND_WAIT:
                    RetSts = DataRequestSendWait();
                    break;

                case UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_SEND:
                    RetSts = DataRequestSend(GlobalSendUnitNo, 0);
                    break;

                case UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_SEND:
                    RetSts = AnalogOutSend(GlobalSendUnitNo, 0);
                    break;

                case UNIT_SEQ_Enum.SRAM_DATA_REQUEST_SEND:
                    {
                        UInt16 TmpGlobalSendPrmNUM = (UInt16)(BaseForm.Storage1.GlobalSendPrmNUM & 0xFFFF);
                        RetSts = SendSRAMdata_Request(GlobalSendUnitNo, TmpGlobalSendPrmNUM);
                    }
                    break;

                case UNIT_SEQ_Enum.ANALOG_UNIT_SETTING_SEND:
                    RetSts = AnalogOutSettingSend(GlobalSendUnitNo, 0);
                    break;

                case UNIT_SEQ_Enum.HUB_UNIT_DATA_REUQEST_RECV_WAIT:
                case UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_RECV_WAIT:
                case UNIT_SEQ_Enum.ANALOG_UNIT_SETTING_RECV_WAIT:
                case UNIT_SEQ_Enum.SRAM_DATA_RESPONSE_RECV_WAIT:
                    // This wait is not held: the next pass moves straight to
                    // ANALOG_UNIT_SETTING_SEND.
                    if (TmpSeq == UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_RECV_WAIT)
                    {
                        BaseUnitSeqChange(UNIT_SEQ_Enum.ANALOG_UNIT_SETTING_SEND);
                    }
                    return true;

                case UNIT_SEQ_Enum.PROBE_INFO_GET_RECV_WAIT:
                case UNIT_SEQ_Enum.RSSI_RESPONSE_RECV_WAIT:
                    return true;

                case UNIT_SEQ_Enum.UNIT_INFO_SEARCH_RECV_WAIT:
                    // The limit is 200 counted passes of at least 10 ms each, i.e. roughly 2 s or
                    // more. A reply that changes the step in between ends the count.
                    if (WaitCnt == 200)
                    {
                        BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                        UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                        WaitCnt = 0;
                    }
                    else
                    {
                        WaitCnt++;
                    }
                    break;

                case UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_RECV_WAIT:
                    if (WaitCnt == 200)
                    {
                        BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                        UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                        WaitCnt = 0;
                    }
                    else
                    {
                        WaitCnt++;
                    }
                    break;
                default:
                    return false;
            }

            // Restarting here on each counted pass means RecvTimeoutChk measures only from the
            // latest pass during these waits.
            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            return RetSts;
        }

        public bool SendExAP_SSID_PASS_Set()
        {
            // Frame carrying the SSID bytes followed by 64 password bytes from the form buffers,
            // sent to PIC.
            Int32 CmdLen = (Int32)CmdCodeLenght_Enum.CMD_SSID_PASS_LEN; //この他にLEN,TOPがある
            Int32 SendLen = 2 + (Int32)CmdCodeLenght_Enum.CMD_SSID_PASS_LEN;
            Byte[] SendByte = new Byte[SendLen];

            SendByte[(Int32)IN_Byte_pos_SSID_PASS.OFS_TOP] = 0xAA;
            SendByte[(Int32)IN_Byte_pos_SSID_PASS.OFS_LEN] = (Byte)CmdLen;
            SendByte[(Int32)IN_Byte_pos_SSID_PASS.OFS_CMD] = (Byte)CONST.CW_UNIT_LIST.SEND_EXT_AP_SSID_PASM_182;

            for (Int32 Cnt = 0; Cnt < (Int32)IN_Byte_pos_SSID_PASS.OFS_MAX; Cnt++)
            {
                SendByte[(Int32)IN_Byte_pos_SSID_PASS.OFS_VAL_0 + Cnt] = Form1Obj.SSID_Byte[Cnt];
            }
            Int32 Cnt2;
            for (Cnt2 = 0; Cnt2 < 64; Cnt2++)
            {
                Int32 Pos = (Int32)IN_Byte_pos_SSID_PASS.OFS_VAL_0 + (Int32)IN_Byte_pos_SSID_PASS.OFS_MAX + Cnt2;
                SendByte[Pos] = Form1Obj.PASS_Byte[Cnt2];
            }

            OcnPortNoEnum sendSpn = OcnPortNoEnum.PIC;

            BaseForm.Ocn1.DataSend(sendSpn, SendByte);

            return true;
        }

        public Boolean CmdMsrSeq_SendDuringEach_0x48D(Int32 ArgMountainCnt) //RS485_Only
        {
            // Variant used for RS485_Only: mountains above 0 are refused and only mountain 0 gets
            // the broadcast.
            if (ArgMountainCnt > 0)
            {
                return false;
            }

            Boolean RetSts = DataRequestSendMulti(ArgMountainCnt);

            return RetSts;
        }

        public Boolean CmdMsrSeq_SendDuringEach_0x30D(int UnitCnt) //RS485_Only
        {
            // Variant used for RS485_Only: units above mountain 0 get no analog frame.
            Int32 targetMountain = UnitList[UnitCnt].MountainCnt;
            if (targetMountain > 0)
            {
                return false;
            }

            Int32 TargetID_No = UnitList[UnitCnt].ID_No;

            Boolean RetSts = AnalogOutSendMulti(TargetID_No, UnitCnt);

            return RetSts;
        }

        public void UnitConnectScanSeqInit()
        {
            // Ends any scan pause, restarting its stopwatch, re-enables the base, zeroes
            // MountainCnt and ScanResultMountainVol, and starts the Thread1 loop. The lists
            // declared below are locals that hide the fields, so the field lists are left as they
            // are.
            lock (UnitConnectScanPauseSwLock)
            {
                UnitConnectScanPauseFlag = false;
                UnitConnectScanPauseSw = new Stopwatch();
                UnitConnectScanPauseSw.Reset();
                UnitConnectScanPauseSw.Start();
            }

            DisableOcnBaseUnitFlag = false;

            //ユニット探知　ローカルリストを初期化
            List<StructUnit> UnitListSearch = new List<StructUnit>();
            List<StructUnit> HubUnitListSearch = new List<StructUnit>();
            List<StructUnit> AnalogUnitListSearch = new List<StructUnit>();
            UnitListSearch.Clear();
            HubUnitListSearch.Clear();
            AnalogUnitListSearch.Clear();

            MountainCnt = 0;
            ScanResultMountainVol = 0;

            Thread1Start();
        }

        public Boolean BaseUnitSeqSendSpnSet()
        {
            // Routes sending and reply watching to PIC in every connection mode; the mode read
            // here does not change the result.
            ExConnectInfoEnum UnitStatus = ExConnectInfoGet();

            BaseForm.BaseUnit1.SendDestination = OcnPortNoEnum.PIC;
            BaseForm.BaseUnit1.RecvDestinationCommon = OcnPortNoEnum.PIC;

            return true;
        }

        //---------
        //計測停止
        //---------

        public Boolean CmdMsrSeq_Complete()
        {
            // Marks the stop as automatic and runs the measurement stop on the UI thread.
            Form1Obj.OperationAutoStopFlag = true;

            Form1Obj.Invoke((Action)(() =>
            {
                Form1Obj.OcnStopMgt_FromKeisoku();
            }));

            return true;
        }

        public Boolean CmdMsrSeq_StopTimeOutWaiting()
        {
            // End of measurement after the sample limit. It finishes as soon as all hubs have
            // answered, or, after a 1 s pause, once operation time reaches Pk543Ts plus the
            // largest port timeout; for example, 60 s + 500 ms ends at 60.5 s. Both paths clear
            // StopTimeOutWaitingFlag.
            if (StopTimeOutWaitingFlag == false)
            {
                return false;
            }

            if (DataRecvCompleteAllChk_0x48() == true)
            {
                StopTimeOutWaitingFlag = false;
                CmdMsrSeq_Complete();
                return true;
            }

            TimeSpan Audio = BaseForm.FileXml1.Set1.KeisokuSettei.Pk543Ts;
            Audio += UnitTimeOutMaxTs;

            TimeSpan Ts = BaseForm.Ocn1.GetOperationTs();

            if (Ts >= Audio)
            {
                //正常動作だと１回しか通らないので、
                //ダブルクリック回避は不要
                System.Threading.Thread.Sleep(1000);
                StopTimeOutWaitingFlag = false;
                CmdMsrSeq_Complete();
                return true;
            }

            return false;
        }

        public void MsgBoxInit()
        {
            // Redraws every key image for the current language.
            Int32 Vol = ListPictureBoxMboxKey.Count;
            for (Int32 Cnt = 0; Cnt < Vol; Cnt++)
            {
                MsgBoxInitEach(Cnt);
            }
        }

        void MsgBoxInitEach(Int32 BtnNo)
        {
            // Draws the caption of key BtnNo in white bold 16-point text onto the gray button
            // bitmap, at the offset for the current language. Chinese and any unlisted language
            // use the ZH_CN offsets. The PictureBox then gets a 110 × 46 frame and a new image
            // made from the drawn bitmap.
            SolidBrush WhiteSorid = new SolidBrush(Color.White);

            PictureBox TmpPictureBoxMboxKey = ListPictureBoxMboxKey[BtnNo];

            Font MboxKey_Font = new Font(CommonFontName, 16F, FontStyle.Bold);

            Bitmap picMboxKey = Properties.Resources.btn_gray1;
            Graphics graph = Graphics.FromImage(picMboxKey);

            String TmpText = MBOX_KEY_STRING[BtnNo];

            Int32 x;
            Int32 y;
            switch (Form1Obj.LangKind)
            {
                case LANGUAGE_KIND_Enum.EN_US:
                    x = MboxKeyStrPos_EN_US[BtnNo].x;
                    y = MboxKeyStrPos_EN_US[BtnNo].y;
                    break;

                case LANGUAGE_KIND_Enum.JA_JP:
                    x = MboxKeyStrPos_JA_JP[BtnNo].x;
                    y = MboxKeyStrPos_JA_JP[BtnNo].y;
                    break;

                case LANGUAGE_KIND_Enum.ZH_CN:
                default:
                    x = MboxKeyStrPos_ZH_CN[BtnNo].x;
                    y = MboxKeyStrPos_ZH_CN[BtnNo].y;
                    break;
            }

            graph.DrawString(TmpText, MboxKey_Font, WhiteSorid, x, y);

            TmpPictureBoxMboxKey.Size = new Size(110, 46);
            TmpPictureBoxMboxKey.BackColor = CONST.COMPANY_COLOR_DARK1;
            TmpPictureBoxMboxKey.SizeMode = PictureBoxSizeMode.CenterImage;
            TmpPictureBoxMboxKey.Image = Image.FromHbitmap(picMboxKey.GetHbitmap());

            picMboxKey.Dispose();
            graph.Dispose();
            MboxKey_Font.Dispose();
            WhiteSorid.Dispose();

            return;
        }

        public Boolean RecvAnalogOutSettingPC(Int32 CmdCode, OcnPortNoEnum spn, Byte[] RecvByte)
        {
            // Relays a PC analog-setting frame, after a 100 ms pause, to the unit named in byte 3;
            // for a mountain-0 unit it first routes sending to PIC. The frame goes to
            // SendDestination unchanged.
            Boolean RetSts = false;
            System.Threading.Thread.Sleep(100);

            Int32 RecvID = RecvByte[3];
            Int32 UnitListPos = -1;

            for (Int32 CntUnit = 0; CntUnit < BaseForm.BaseUnit1.UnitList.Count; CntUnit++)
            {
                if (RecvID == BaseForm.BaseUnit1.UnitList[CntUnit].ID_No)
                {
                    UnitListPos = CntUnit;
                    break;
                }

                //テーブル内に存在しない。
                if (CntUnit + 1 >= BaseForm.BaseUnit1.UnitList.Count)
                {
                    return false;
                }
            }

            if (UnitListPos < 0)    //ユニットが無い
            {
                return false;
            }

            Int32 targetMountain = BaseForm.BaseUnit1.UnitList[UnitListPos].MountainCnt;

            //送信し終わる。
            if (targetMountain == 0)
            {
                BaseForm.BaseUnit1.SendDestination = OcnPortNoEnum.PIC;
                BaseForm.BaseUnit1.RecvDestinationCommon = OcnPortNoEnum.PIC;
            }

            BaseForm.Ocn1.DataSend(BaseForm.BaseUnit1.SendDestination, RecvByte);

            RetSts = true;

            return RetSts;
        }

        public Boolean TransferAnalogOutPC(Int32 CmdCode, OcnPortNoEnum spn, Byte[] RecvByte)
        {
            // Relays a 30-byte PC analog-output frame, the full-mode size AnalogOutSendMulti
            // builds, to the unit named in byte 3, by way of PIC for mountain 0.
            Int32 RecvLen = RecvByte.Length;
            Int32 RecvID = RecvByte[3];
            if (RecvLen != 30)
            {
                return false;
            }

            Int32 targetMountain = -1;
            Int32 unitListPos = -1;

            //送信
            for (Int32 i = 0; i < BaseForm.BaseUnit1.UnitList.Count; i++)
            {
                if (RecvID == BaseForm.BaseUnit1.UnitList[i].ID_No)
                {
                    unitListPos = i;
                    break;
                }

                if (i + 1 >= BaseForm.BaseUnit1.UnitList.Count)
                {
                    return false;
                }
            }

            if (unitListPos < 0)    //ユニットが無い
            {
                return false;
            }

            targetMountain = BaseForm.BaseUnit1.UnitList[unitListPos].MountainCnt;

            //送信し終わる。
            OcnPortNoEnum sendSpn = OcnPortNoEnum.ENUM_MAX;

            if (targetMountain == 0)
            {
                sendSpn = OcnPortNoEnum.PIC;
            }

            Boolean retSts = BaseForm.Ocn1.DataSend(sendSpn, RecvByte);

            return retSts;
        }

        public Boolean BaseUnitRecvMgtStandbyUnit(Int32 CmdCode, OcnPortNoEnum spn, Byte[] RecvByte)
        {
            // Standby handling of unit frames. 0x30 and 0x48 replies pass through to the PC, and a
            // few acknowledgements are consumed. Anything else goes to the PC unless an operation
            // is running or a click is pending.
            Boolean RetSts = false;

            if (RecvByte.Length < 1)
            {
                return false;
            }

            switch (CmdCode)
            {
                case 0x30:
                    RetSts = TransferAnalogOutUnit(CmdCode, spn, RecvByte);
                    break;

                case (Int32)CONST.CW_UNIT_LIST.HUB_UNIT_DATA_REQUEST_72: //0x48
                    RetSts = TransferDataRequestRecvUnit(CmdCode, spn, RecvByte);
                    break;

                case 0x5A:
                    SSID_Setting_RecvResponse(RecvByte);
                    RetSts = true;
                    break;

                case (Int32)CONST.CW_UNIT_LIST.BUZZER_FQ_SET_160: //0xA0
                    RetSts = true;
                    break;

                case (Int32)CONST.CW_UNIT_LIST.SCREEN_SAVER_161: //0xA1
                    RetSts = true;
                    break;

                case (Int32)CONST.CW_UNIT_LIST.SEND_EXT_AP_SSID_PASM_182: //0xB6
                    RetSts = RecvExAP_SSID_PASS_Set_Response(RecvByte, spn);
                    break;

                default:
                    if (Form1Obj.OperationBtn_Click_Flag == true || Form1Obj.OperationInfo() == true)
                    {
                        //連続運転中はPCに転送しない。
                        RetSts = true;
                    }
                    else
                    {
                        OcnPortNoEnum sendSpn = RecvDestinationPC;

                        BaseForm.Ocn1.DataSend(sendSpn, RecvByte);
                        RetSts = true;
                    }
                    break;
            }

            return RetSts;
        }

        public Boolean ProbeInfoRequestSend(Int32 SendUnitNo, Int32 SendCH)
        {
            // Asks the next hub for probe information: the first hub in UnitList with ID ≥
            // GlobalSendUnitNo, after which the cursor becomes that ID + 1. For example, with hub
            // IDs 3 and 5, cursor 1 picks 3, cursor 4 picks 5, and cursor 6 finds none, which
            // sends the scan to SCAN_EXIT and clears FirstScanFlg. A click at the start of a
            // round, a scan pause or a pending 0xE0 request stops or delays the step.
            if (Form1Obj.OperationBtn_Click_Flag == true && SendUnitNo == 0)
            {
                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                return true;
            }

            Boolean UnitConnectScanPauseFlag = UnitConnectScanPauseFlagGet();
            if (UnitConnectScanPauseFlag == true)
            {
                if (Form1Obj.OperationBtn_Click_Flag == true)
                {
                    //Pause状態解除
                    UnitConnectScanPauseFlagSet(false);
                    return false;
                }

                //接続スキャンPause中
                System.Threading.Thread.Sleep(1000);
                return true;
            }

            if (DisableOcnBaseUnitRequestFlag == true && UnitConnectSeq_EXIT_FirstUpDateFlag == true)
            {
                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED); //完了してしまう
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                return true;
            }

            Int32 targetMountain = -1;
            Int32 ExternalID = -1;

            //送信
            for (Int32 UnitCnt = 0; UnitCnt < UnitList.Count; UnitCnt++)
            {
                if (UnitList[UnitCnt].UnitKind == UNIT_KIND_Enum.HUB_UNIT && UnitList[UnitCnt].ID_No >= GlobalSendUnitNo)
                {
                    targetMountain = UnitList[UnitCnt].MountainCnt;
                    ExternalID = UnitList[UnitCnt].ID_No;
                    GlobalSendUnitNo = ExternalID + 1;
                    break;
                }
            }

            //対象なしの結果が確定する場合
            if (targetMountain < 0)
            {
                //終了時はシーケンスをリセットしておく。
                GlobalSendUnitNo = 1;
                BaseForm.BaseUnit1.MountainCnt = 0;

                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_EXIT);
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                BaseForm.BaseUnit1.FirstScanFlg = false;

                if (Form1Obj.OperationBtn_Click_Flag == true)
                {
                    //ボタンが押されたら強制解除
                    UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                    BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                    return true;
                }

                return false;
            }

            //送信する場所を決める
            BaseForm.BaseUnit1.MountainCnt = targetMountain;
            BaseUnitSeqSendSpnSet();

            // 7-byte frame: length 5, command, hub ID, channel. The wait step is set before
            // sending so ProbeInfoRequestRecv accepts the reply.
            int SendByteVol = 7;
            Byte[] SendByte = new Byte[SendByteVol];

            SendByte[0] = 0xAA;
            SendByte[1] = 5;
            SendByte[2] = (Byte)CONST.CW_UNIT_LIST.GET_SRAM_DATA_65;
            SendByte[3] = (Byte)ExternalID;
            SendByte[4] = (Byte)SendCH;

            BaseUnitSeqChange(UNIT_SEQ_Enum.PROBE_INFO_GET_RECV_WAIT);
            OcnPortNoEnum sendSpn;
            sendSpn = BaseForm.BaseUnit1.SendDestination;

            BaseForm.Ocn1.DataSend(sendSpn, SendByte);

            return true;
        }

        public Boolean Modbus_RecvCmd10(List<Byte> RecvPacketBuff)
        {
            // Function 16 (write multiple registers): count in bytes 4–5, byte count at byte 6,
            // values from byte 7. The request must be 7 + 2 × count bytes, plus 2 for the CRC on
            // USB; for example, count 2 gives 11, or 13 on USB. All values are parsed first and
            // then written in order. A failing address sends exception 2 and stops, leaving the
            // earlier registers written. The reply echoes the wire start address and the count.
            Boolean RetSts = true;

            Int32 ReadVol = RecvPacketBuff[4] << 8;
            ReadVol |= RecvPacketBuff[5];

            Int32 HeaderLen = 7 + (ReadVol * 2);
            if (ModbusInfo.RecvSpn == OcnPortNoEnum.USB_HOST)
            {
                HeaderLen += 2; //CRCを含んでも連続データ
            }

            if (HeaderLen != RecvPacketBuff.Count)
            {
                return false;
            }

            Byte ByteVol = RecvPacketBuff[6];

            List<Int32> WriteData = new List<Int32>();

            Int32 Pos = 7;
            for (Int32 Cnt = 0; Cnt < ReadVol; Cnt++)
            {
                Int32 WriteDataTmp = RecvPacketBuff[Pos++];
                WriteDataTmp <<= 8;
                WriteDataTmp |= RecvPacketBuff[Pos++];

                WriteData.Add(WriteDataTmp);
            }

            for (Int32 Cnt = 0; Cnt < ReadVol; Cnt++)
            {
                Int32 writeAddr = ModbusInfo.RecvStartAddr + Cnt;
                UInt16 Data = (UInt16)WriteData[Cnt];
                lock (Lock_Modbus_Register)
                {
                    RetSts = Modbus_Write_Register(writeAddr, Data);
                }

                if (RetSts == false)
                {
                    Modbus_SendException(2);
                    return false;
                }
            }

            Modbus_SendMakeBuff.Clear();
            Byte TmpByte;

            TmpByte = (Byte)(ModbusInfo.RecvSlaveAddr);
            Modbus_SendMakeBuff.Add(TmpByte);

            Int32 FuncCode = (Int32)MODBUS_FUNCTION_CODE_Enum.FORCE_MULTIPLE_REGISTERS;
            TmpByte = (Byte)(FuncCode & 0xFF);
            Modbus_SendMakeBuff.Add(TmpByte);

            //Adr - 1
            Int32 TmpRecvStartAddr = ModbusInfo.RecvStartAddr - 1;
            TmpByte = (Byte)(TmpRecvStartAddr >> 8);
            Modbus_SendMakeBuff.Add(TmpByte);

            TmpByte = (Byte)(TmpRecvStartAddr & 0xFF);
            Modbus_SendMakeBuff.Add(TmpByte);

            TmpByte = (Byte)(ReadVol >> 8);
            Modbus_SendMakeBuff.Add(TmpByte);

            TmpByte = (Byte)(ReadVol & 0xFF);
            Modbus_SendMakeBuff.Add(TmpByte);

            Modbus_SendToPcByte(Modbus_SendMakeBuff);

            return true;
        }

        //======
        //探知終了
        //======
        public Boolean UnitConnectSeq_EXIT()
        {
            // The next Thread1 pass runs the post-scan work in UnitConnectSeq_EXIT_MGT.
            UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_EXIT_MGT);
            return true;
        }

        public Boolean UnitConnectSeq_SCANNING()
        {
            // Nothing runs here while scanning; progress is driven by the Thread2 send loop and
            // the reply handlers.
            return true;
        }

        public Boolean BaseUnitRecvMgt(OcnPortNoEnum RecvSpn, Byte[] RecvByte)
        {
            // Entry point for a received unit or PC frame. It records the port as
            // RecvDestinationCommon, finds the command byte and routes the frame. A length byte of
            // 0 places the command at the REC_Byte_posNumEP position instead of the usual one.
            // Modbus mode, a running operation, an active step or a file check send the frame to
            // the during-handler; only a fully idle state uses the standby handlers.
            Boolean RetSts = false;

            if (RecvByte.Length < 1)
            {
                return false;
            }

            RecvDestinationCommon = RecvSpn;

            Int32 TmpCmd = -1;
            Int32 TmpCmdPos = -1;

            if (RecvByte[1] == 0)
            {
                TmpCmdPos = (Int32)CONST.REC_Byte_posNumEP.BUFF_POS; //2 + 2
            }
            else
            {
                TmpCmdPos = (Int32)CONST.REC_Byte_posNum.BUFF_POS; //2
            }

            TmpCmd = RecvByte[TmpCmdPos];

            Boolean RS485_OperateFlag = Form1Obj.OperationInfo();
            Boolean UnitConnectScanFlag = Form1Obj.UnitConnectScanDuringInfo();
            UNIT_SEQ_Enum TmpSeq = BaseUnitSeqGet();
            Boolean bMsrBinFileChkFlg = BaseForm.Storage1.GetMsrBinFileChkDuringFlag();

            if (Modbus_OperationInfo() == true)
            {
                BaseUnitRecvMgtDuring(TmpCmd, TmpCmdPos, RecvSpn, RecvByte);
            }
            else if (RS485_OperateFlag == false && TmpSeq == UNIT_SEQ_Enum.UNSTARTED && bMsrBinFileChkFlg == false)
            {
                BaseUnitRecvMgtStandby(TmpCmd, RecvSpn, RecvByte);
            }
            else
            {
                BaseUnitRecvMgtDuring(TmpCmd, TmpCmdPos, RecvSpn, RecvByte);
            }

            return RetSts;
        }

        public bool SSID_Setting_RecvResponse(Byte[] RecvByte)
        {
            //何もしなくていい

            return true;
        }

        public bool UnitOutputPowerSendPC_NoneID(Int32 CmdCode, OcnPortNoEnum RecvSpn, Byte[] RecvByte)
        {
            // Replays the stored output-power replies to the PC, 30 ms apart, with bit 7 of byte 3
            // set only on the last frame. Like the other replays, it changes the stored arrays in
            // place. A pending 0xE0 request after the first update idles both state machines
            // instead.
            Boolean RetSts = false;

            RecvTimeOutSwUnit.Reset();
            RecvTimeOutSwUnit.Start();

            // キャップON後はここへ来ては行けない
            if (DisableOcnBaseUnitRequestFlag == true && UnitConnectSeq_EXIT_FirstUpDateFlag == true)
            {
                UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
                BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
                return true;
            }

            List<Byte[]> ListRecvCmd5fLocal;
            lock (LockListRecvCmd5f)
            {
                ListRecvCmd5fLocal = new List<Byte[]>(ListRecvCmd5f);
            }

            Int32 Vol = ListRecvCmd5fLocal.Count;
            if (Vol < 1)
            {
                return true;
            }

            Byte[] SendByte = new Byte[(Int32)CmdCodeLenght_Enum.CMD_UNIT_LEN];
            for (Int32 CntSend = 0; CntSend < Vol; CntSend++)
            {
                SendByte = ListRecvCmd5fLocal[CntSend];

                if (CntSend == Vol - 1)
                {
                    SendByte[3] |= 0x80; //最後
                }
                else
                {
                    SendByte[3] &= 0x7F;
                }

                OcnPortNoEnum sendSpn = RecvDestinationPC;
                BaseForm.Ocn1.DataSend(sendSpn, SendByte);

                System.Threading.Thread.Sleep(30);
            }

            return RetSts;
        }
    }
}
