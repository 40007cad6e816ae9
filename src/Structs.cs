/*
 * Declares mutable holder classes for unit wiring counts, wireless link bookkeeping, group trees,
 * ARP entries and Modbus request state. Although the names begin with Struct, each type is a
 * class, so instances are passed by reference and a change made through any reference is seen by
 * all of them. StructMasterGroup holds StructGroup entries, which in turn hold StructUnit entries.
 * Counts and CID numbers start at -1, so an unset value can be told apart from zero.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Diagnostics;

namespace MultiChAnemo1
{
    //==============================================================================================================================================================
    /* 結線情報保持用Struct（ FormPreAppStart.cs で使用） *///===========================================================================================
    public class StructUnitConnectInfo
    {
        public int HubUnitVol = -1;
        public int AnalogUnitVol = -1;
        public List<int> HubID_NoList = new List<int>();
        public List<int> AnalogID_NoList = new List<int>();
    }

    //==============================================================================================================================================================
    /* 無線通信情報保持用Struct（ MainSerial.cs で使用） *///=============================================================================================
    public class StructWiFiInfo
    {
        /// <summary>
        /// The four mark flags are independent bools that start false, so more than one can be true
        /// at the same time.
        /// </summary>
        public bool                     RecvDataHandlingMarkC;            /* データ受信処理の結果マーク */
        public bool                     RecvDataHandlingMarkO;
        public bool                     RecvDataHandlingMarkF;
        public bool                     RecvDataHandlingMarkZ;
        /// <summary>
        /// SeqCnt starts at WiFiConnectInfoEnum.UNSTARTED, the value 0.
        /// </summary>
        public WiFiConnectInfoEnum      SeqCnt;                 
        public int                      SendBulkCidNo = -1;             
        public int                      RecvBulkCidNo = -1;             
        public int                      RecvDataHandlingMarkZ_CID_NO = -1;
        public int                      ConnectVolTCP = -1;             /* 接続数（TCP） */
        public int                      MemoryVolTCP = -1;              /* 管理情報格納数（TCP） */
        public int                      ConnectVolAP = -1;              /* 接続数（AP） */
        public int                      MemoryVolAP = -1;               /* 管理情報格納数（AP） */
        /// <summary>
        /// The Stopwatch is created stopped. Elapsed stays zero until Start or Restart is called.
        /// </summary>
        public Stopwatch                RunningIntervalTimeSw = new Stopwatch();
    }

    //==============================================================================================================================================================
    /* グループ管理用Struct（ MainFormLoad.cs で使用） *///===============================================================================================
    public class StructGroup
    {
        public int                      Total_mA;
        public bool                     Legitimate_mA;
        public OcnPortNoEnum            spn;
        public GROUP_KIND_Enum          GroupKind;
        /// <summary>
        /// UnitList is created by its initializer, so it is never null on a new StructGroup, and
        /// the constructor leaves it as created.
        /// </summary>
        public List<StructUnit>         UnitList = new List<StructUnit>();
        public int                      HubUnitVol = -1;
        public int                      AnalogUnitVol = -1;
        /// <summary>
        /// Name starts as an empty string rather than null.
        /// </summary>
        public string					Name = "";
        public StructGroup()
        {
            List<StructUnit> us;
            us = new List<StructUnit>();
        }
    }

    //==============================================================================================================================================================
    /* グループ管理用Struct（ MainFormLoad.cs で使用） *///===============================================================================================
    public class StructMasterGroup
    {
        public OcnPortNoEnum            spn;
        public GROUP_KIND_Enum          GroupKind;
        public bool                     RecvEndPointFlag;
        public List<StructGroup>        SubGroupList = new List<StructGroup>();
    }

    //==============================================================================================================================================================
    /* ARP管理用Struct（ＦｏｒｍＰｒｅＡｐｐＳｔａｒｔ．cs で使用） *///========================================================================================
    public class StructArpInfo
    {
        public IPAddress IpAddr;
        /// <summary>
        /// The array holds 6 bytes, the length of an Ethernet MAC address. IpAddr starts null.
        /// </summary>
        public byte[] MacAddr = new byte[6];
    }

    //==============================================================================================================================================================
    /* Modbus用詳細情報保持用Struct( Modbus_PackData.cs で使用 )*///====================================================================================
    public class StructModbusInfo

    {
        /// <summary>
        /// MyAddr starts at 1. In Modbus, slave address 0 is the broadcast address.
        /// </summary>
        public int MyAddr = 1;          /* 自機器のアドレス */
        public int MySerialNo;          /* 自機器のシリアル番号 */
        /// <summary>
        /// RecvSpn starts at ENUM_MAX, which matches none of PIC, USB_HOST, LAN_HOST or LAN_MODBUS
        /// until a port is recorded.
        /// </summary>
        public OcnPortNoEnum RecvSpn = OcnPortNoEnum.ENUM_MAX;   /* 受信したOcnPortNo */
        public bool OperationFlag;                  /* 本機で測定結果を実行したときにＴｒｕｅ */
        //========================
        public int TcpTransaction_Ident;            /* ＴＣＰ伝送時に使用する伝送識別子 */
        public int TcpProtocol_Ident;               /* ＴＣＰ伝送時に使用する伝送プロトコル識別子 */
        //========================
        public bool SendCmdSwitch4148Flag;          /* ＲＳ４８５で計測開始・計測終了コマンド(A～F)を受けた時Ｔｒｕｅにする */
        //========================
        public int RecvSlaveAddr;               /* 受信したスレーブアドレス */
        public int RecvFuncCode;                /* 受信したファンクションコード */
        public int RecvStartAddr;               /* 受信したスタートアドレス */
    }
}
