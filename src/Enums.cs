/*
 * Declares the enums and value structs shared across the program: connection and thread state
 * machines, unit and probe kinds, Modbus function codes, display and language choices, and the
 * byte layouts of unit frames. Most enums number from 0 in declaration order and end in ENUM_MAX,
 * which then equals the number of members before it. UNIT_KIND_Enum, ThreadStateEnum,
 * MODBUS_FUNCTION_CODE_Enum and the frame layout enums use explicit values instead. The structs
 * are value types, so assigning one copies its fields, but array and object fields inside them are
 * still shared between the copies.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;                         // Threadを扱うために必要
using System.Net;                               // IPAddress.Parse()を用いるのに必要
using System.IO.Ports;                          // SerialPortを扱うために必要
using System.Collections;                       // ArrayListを使用するのに必要
using System.Net.Sockets;
using System.Runtime.InteropServices;           // DllImport定数の表示に使用

namespace MultiChAnemo1
{
//==============================================================================================================================================================
/* Socket共通定義（プロトコル種別） */ //======================================================================================================================
public enum AP_CONNECT_InfoEnum
{
    /// <summary>
    /// Members after UNSTARTED take the next integer in order, 1 through 4, so ENUM_MAX is 5 and
    /// equals the number of states before it.
    /// </summary>
    UNSTARTED = 0,
    SETTING_AT_MIDDLE,        /* ATモードで設定中 */
    SETTING_CONNECT_MIDDLE,    /* 接続設定中 */
    RUNNING,                   /* 稼働中 */
    STOPPED,                   /* 停止 */
    ENUM_MAX,
}
public enum AT_COMM_StatusEnum
{
    NON_EXISTENT = 0,              // đệm : 名前のみ存在する状態（データ0byte・・・等で利用） 
    SEND_REQUEST,	                // mới bắt đầu gửi cmd: コマンド送信開始 
    RECV_WAITING,			        // đang gửi data : データ送信途中 
    RECV_COMPLETE,   	            // gửi xong tất cả data : データ送信完了 
    PROCESS_COMPLETE,              // hoàn thành xử lý cmd : コマンド処理完了
    DORMANT,                       // không tồn tại : 実体は存在しているが機能フラグで無視している状態（データ更新時は利用する）
    ENUM_MAX,
}
public enum ClientEnum
{
    DISCONNECT = 0,            /* Ｔｃｐ未接続 */
    CONNECT,                   /* Ｔｃｐ接続 */
    ENUM_MAX,
}
public enum ExConnectInfoEnum
{
    RS485_BuiltInWiFi_Mountain = 0,    //ＲＳ４８５－内蔵無線ＬＡＮ－子機 
    RS485_BuiltInWiFi_Router,          //ＲＳ４８５－内蔵無線ＬＡＮ－親機（上位側采用品）
    RS485_Wire_Router,                 //ＲＳ４８５－内蔵無線ＬＡＮ利用なし－親機（上位側采用品）
    RS485_Only,                        //ＲＳ４８５のみ
    ENUM_MAX,
}
public enum OcnPC_MethodKindEnum
{
    USB_HOST = 0,
    NETWORK,
    ENUM_MAX,
}
public enum OcnPortNoEnum
{
    /// <summary>
    /// PIC is 0 and USB_HOST is 1, the same values they have in SerialPortNoEnum, so an int index
    /// for those two ports means the same in both enums. LAN_HOST (2) and LAN_MODBUS (3) have no
    /// serial counterpart.
    /// </summary>
    PIC = 0,
    USB_HOST,
    LAN_HOST,
    LAN_MODBUS,
    ENUM_MAX,
}
public enum RouterWireConnectInfoEnum
{
    /// <summary>
    /// Has the same members and values as WiFiConnectInfoEnum, but the two are separate types.
    /// Moving a state from one to the other needs an explicit cast, which keeps the numeric value.
    /// </summary>
    UNSTARTED = 0,
    CONNECT_WAIT_AP,           // APの接続待ち 
    CONNECT_WAIT_TCP,	        // TCPの接続待ち
    SCANNING,	                // SCAN中 
    SCANNING_IDLE,	            // SCAN中・維持 
    EXIT,   	                // 接続を中断 
    COMPLETE,                  // 接続完了「＆」が到達してから送信開始指示まで 
    CUT_TCP,
    ENUM_MAX,
}
public enum SerialPortNoEnum
{
    PIC = 0,                /* ＰＩＣ基板の通信に使用するシリアルポートの番号 */
    USB_HOST,               /* ＵＳＢホストに接続されたアダプタの通信に使用するシリアルポートの番号 */
    ENUM_MAX,
}
public struct StructInfoCID
{
    /// <summary>
    /// In a default StructInfoCID, RemoteIp and the three strings are null and the int fields are 0
    /// until assigned.
    /// </summary>
    public int NoCID;
    public string Type;
    public string Mode;
    public int LocalPort;
    public int RemotePort;
    public IPAddress RemoteIp;
    public string MacAddr_Str;
}
public struct StructInfoIP
{
    /// <summary>
    /// Since StructInfoCID is a struct, this field holds its own copy. Changing it leaves the
    /// source value untouched, except through the IPAddress reference that both copies share.
    /// </summary>
    public StructInfoCID CID;
    public ClientEnum ConnectFlag;
    public IPAddress AddressIP;
}
public enum ThreadInfoEnum
{
    UNSTARTED = 0,             // ... つねに待機（スレッドとして認識するのに必要）
    RUNNING,	                // ... スレッド動作中 
    WAIT_SLEEP_JOIN,	        // ... スレッドがアクセス権（Lock）を取得していない or sleepした or ジョインすることにより、つねに待機中 
    STOPPED,   	                // ... スレッド終了 
    ENUM_MAX,
}
public enum ThreadEnum
{
    /// <summary>
    /// No member has an explicit value, so BaseFormThread is 0 and each later member is one higher.
    /// ENUM_MAX is 13, the number of thread kinds. Inserting a member shifts every value after it.
    /// </summary>
    BaseFormThread,		                // BaseForm.cs の重量処理向け別スレッド用（注：無線スレッドではない）
    BaseTimer2,	                // BaseForm.cs のBaseTimer2処理用 
    BaseUnitSend,     	            // BaseFormのUnit送信スレッド
    Chart1,      	                // Graph1 のChartを描画用のスレッド
    Direct1,		                // ｐｉｃとの通信制御Callbackスレッド
    Lcd01,                    // 表示情報関連のタイマイベントスレッド
    OCN1Send,                  // SerialPortで送信を担当するスレッド
    OCN2Recv,                  // Socketで受信を担当するスレッド
    RouterWire1,               // ＣＩＤ２の処理のスレッド
    RouterWire2,               // 即送信するアクノリッジの処理のスレッド
    Tcp01,
    UnitSeq1,                  // ユニットとの通信制御スレッド  
    WiFiConnect1,		            // 無線処理スレッド生成の支援
    ENUM_MAX,
};

//==============================================================================================================================================================
/* ProductByComKindイベントスレッド共通設定 */ //===============================================================================================================
public enum UnitMsrSeq_Enum
{
    /// <summary>
    /// Values follow declaration order. WIFI_PRE_START is 5, one above WIFI_START, and COMPLETE (9)
    /// lies below the CONNECT_ steps (10 to 12), so comparing steps by value follows this listing,
    /// not the names.
    /// </summary>
    UNSTARTED = 0,
    PIC_START,
    PIC_MID,
    PIC_EXIT,
    WIFI_START,
    WIFI_PRE_START,
    WIFI_MID,
    WIFI_EXIT,
    EXIT_MGT,
    COMPLETE,
    CONNECT_START,
    CONNECT_MID,
    CONNECT_EXIT,
    ENUM_MAX,
}
public enum CmdMsrSeq_Enum
{
    UNSTARTED = 0,
    SEND_WAIT,
    SEND_DURING,
    RECV_DURING,
    COMPLETE,
    ENUM_MAX,
}
public enum WiFiRecvResultEnum
{
    /// <summary>
    /// SUCCESS is 0, so a zero-initialized or default result reads as SUCCESS until it is set to
    /// another value.
    /// </summary>
    SUCCESS = 0,
    MISTAKE,
    TIMEOUT,
    MID_STOP,
    STANDBY,
    ENUM_MAX,
}

public enum DataHandlingMarkCOF_Enum
{
    /// <summary>
    /// StructWiFiInfo keeps a separate bool for each of the C, O and F marks, plus a fourth for Z,
    /// which has no member here.
    /// </summary>
    ESC_C = 0,
    ESC_O,
    ESC_F,
    NOT_APPLICABLE,
    ENUM_MAX,
}

public enum UnitConnectSeq_Enum
{
    SCAN_UNSTARTED = 0,
    SCAN_START,
    SCAN_DURING,
    SCAN_EXIT,
    SCAN_EXIT_MGT,
    SCAN_COMPLETE,
    SCAN_MODBUS_MSR_DURING,
    SCAN_NON_STANDARD1,
    SCAN_NON_STANDARD2,
    ENUM_MAX,
}

public enum WiFiConnectInfoEnum
{
    UNSTARTED = 0,
    CONNECT_WAIT_AP,           // APの接続待ち 
    CONNECT_WAIT_TCP,	        // TCPの接続待ち
    SCANNING,	                // SCAN中 
    SCANNING_IDLE,	            // SCAN中・維持 
    EXIT,   	                // 接続を中断 
    COMPLETE,                  // 接続完了「＆」が到達してから送信開始指示まで 
    CUT_TCP,
    ENUM_MAX,
}

//==============================================================================================================================================================
/* ユニットの接続情報・測定情報の共通情報定義（無線イベントをBaseFormに置いた関係でヘッダをMainFormLoad.csから移動した） */ //=========================================
public enum UnitInfoEnum
{
    UNSTARTED = 0,		/* ユニットとの接続状態（動作中／停止中）状態 */
    RUNNING,
    STOPPED,
    ENUM_MAX,
}

/*==============================================================================================================*/
/* 画面表示処理で使用する共通情報定義 */ //=========================================================================================================
public enum EnumPanelKindKeisoku
{
    PTN_1x1 = 0,    /* 表示パネルパターン*/
    PTN_1x2,
    PTN_2x2,
    PTN_3x2,
    PTN_3x3,
    PTN_4x3,
    ENUM_MAX,
}

public enum TAB_KIND_Enum
{
    /// <summary>
    /// ENUM_MAX is 10, the number of tabs listed. Because values follow declaration order,
    /// reordering members changes every later value.
    /// </summary>
    KEISOKU_SETTEI = 0,
    KEISOKU,
    GRAPH,
    FILE,
    KANKYOU_SETTEI,
    SETUZOKU,
    ANALOG_SETTEI,
    SETUZOKU_SUB,
    INFO1,
    TEST1,
    ENUM_MAX,
}

public enum FILE_MOVE_COPY_Enum
{
    MOVE = 0,
    COPY,
    ENUM_MAX,
}

public enum Side1Enum
{
    Front = 0,
    Back,
    ENUM_MAX,
}

//==============================================================================================================================================================
/* ユニットの結線情報（有線／無線、ハブユニット／アナログユニット）共通定義 */ //=====================================================================================
public enum UNIT_KIND_Enum
{
    /// <summary>
    /// The first five members are single bits: 1, 2, 4, 8 and 16.
    /// </summary>
    HUB_UNIT		    = 1 << 0,
    ANALOG_UNIT         = 1 << 1,
    PIC_UNIT            = 1 << 2,
    HIGHHUB_UNIT        = 1 << 3,
    WINCE_UNIT          = 1 << 4,
    /// <summary>
    /// NON_EXISTENT is 17, the same bits as HUB_UNIT | WINCE_UNIT. An &amp; test for either of
    /// those bits therefore also matches NON_EXISTENT.
    /// </summary>
    NON_EXISTENT        = (1 << 0) | (1 << 4),
    /// <summary>
    /// GROUP takes the next value after 17, which is 18, the same bits as ANALOG_UNIT | WINCE_UNIT.
    /// ENUM_MAX follows at 19, so neither value is a member count.
    /// </summary>
    GROUP,
    ENUM_MAX,
}

public enum GROUP_KIND_Enum
{
    WIRE = 0,               /* 有線 */
    WIFI,                   /* 無線 */
    ENUM_MAX,
}

public enum UNIT_SEQ_Enum
{
    /// <summary>
    /// Most steps come in SEND and RECV_WAIT pairs with consecutive values, for example
    /// UNIT_INFO_SEARCH_SEND at 1 and UNIT_INFO_SEARCH_RECV_WAIT at 2. PROBE_INFO_GET adds a
    /// COMPLETE step (7), the HUB_UNIT_DATA_REUQEST steps add a SEND_WAIT (8, 9, 10), and the two
    /// AP_USE_SETTING steps (19, 20) have no wait step. ENUM_MAX is 21.
    /// </summary>
    UNSTARTED = 0,
    UNIT_INFO_SEARCH_SEND,                //ユニット固有情報要求
    UNIT_INFO_SEARCH_RECV_WAIT,           //同上（送信）。
    UNIT_OUTPUT_POWER_SEND,               //出力電圧測定指令
    UNIT_OUTPUT_POWER_RECV_WAIT,          //出力電圧測定。
    PROBE_INFO_GET_SEND,                  //プローブ情報読込指令
    PROBE_INFO_GET_RECV_WAIT,             //プローブ情報読込。
    PROBE_INFO_GET_COMPLETE,              //プローブ情報読込。
    HUB_UNIT_DATA_REUQEST_SEND,           //ハブユニットデータ要求
    HUB_UNIT_DATA_REUQEST_SEND_WAIT,      //ハブユニットデータ要求（送信待ち）。
    HUB_UNIT_DATA_REUQEST_RECV_WAIT,      //ハブユニットデータ要求（受信＆処理待ち）。
    HUB_DATA_TO_ANALOG_UNIT_SEND,         //ハブデータをアナログＵＮＩＴに送信
    HUB_DATA_TO_ANALOG_UNIT_RECV_WAIT,    //ハブデータをアナログＵＮＩＴに送信
    ANALOG_UNIT_SETTING_SEND,             //アナログＵＮＩＴ設定
    ANALOG_UNIT_SETTING_RECV_WAIT,        //アナログＵＮＩＴ設定
    RSSI_REQUEST_SEND,                    //ＲＳＳＩ（電波強度）検出
    RSSI_RESPONSE_RECV_WAIT,              //同上（処理完了）。
    SRAM_DATA_REQUEST_SEND,               //ＳＲＡＭ読出し
    SRAM_DATA_RESPONSE_RECV_WAIT,         //同上（処理完了）。
    AP_USE_SETTING_WIRE,                  //ＡＰ利用設定（タグ領域のみアクセス）
    AP_USE_SETTING_WIFI,                  //ＡＰ利用設定（タグ領域のみアクセス）
    ENUM_MAX,
}

//==============================================================================================================================================================
/* 構造体 */
public struct StructHubUnit
{
    /* ハブユニットとアナログユニットで使用する構造体 */
    public int              ID_No;		                /* ハブユニットのＩＤ番号（コマンダーパネルのＩＤ番号表示に連動する） */
    /// <summary>
    /// Every array field here is null in a default StructHubUnit and must be allocated before it is
    /// indexed. The struct holds only references to these arrays, so copying a StructHubUnit makes
    /// both copies share the same arrays.
    /// </summary>
    public IN_DATA_KIND_Enum[]     InKind;		                /* プローブ入力の種類（ＶＲ、Ｖｔ、Ｔｒ、Ｈｒは排他使用で混在はしない） */
    public int[]            ProbeSN;                            /* プローブのシリアルナンバー */
    /// <summary>
    /// The _16 limits hold raw 16-bit values. The double limits of the same names, declared at the
    /// end of the struct, are separate arrays, so each set must be filled on its own.
    /// </summary>
    public ushort[]         ProbeVR_LowLimit_16;
    public ushort[]         ProbeVR_HighLimit_16;
    public int[]            ProbeVR_Digit;                     /* ＶＲ小数点位置 */
    public ProbeStatusEnum[]       ProbeVR_Status;              /* ＶＲプローブの状態 */
    public ushort[]         ProbeVT_LowLimit_16;
    public ushort[]         ProbeVT_HighLimit_16;
    public int[]            ProbeVT_Digit;                     /* ＶＴ小数点位置 */
    public ProbeStatusEnum[]       ProbeVT_Status;              /* ＶＴプローブの状態 */
    public ushort[]         ProbeTR_LowLimit_16;
    public ushort[]         ProbeTR_HighLimit_16;
    public int[]            ProbeTR_Digit;                     /* ＴＲ小数点位置 */
    public ProbeStatusEnum[]       ProbeTR_Status;              /* ＴＲプローブの状態 */
    public ushort[]         ProbeHR_LowLimit_16;
    public ushort[]         ProbeHR_HighLimit_16;
    public int[]            ProbeHR_Digit;                     /* ＨＲ小数点位置 */
    public ProbeStatusEnum[]       ProbeHR_Status;              /* ＨＲプローブの状態 */
    public bool[]           ProbeVRpossible;
    public bool[]           ProbeVTpossible;
    public bool[]           ProbeTRpossible;
    public bool[]           ProbeHRpossible;
    public int[]            ProbeFW;
    public string[]         ProbeMN;
    public string[]         ProbeDE;
    //============================
    public ushort[]         Val_V_16;		                /* ＬＣＤ表示向けのＶ値（4桁、小数点進める前）*/
    public ushort[]         Val_T_16;		                /* ＬＣＤ表示向けのＴ値（4桁、小数点進める前）*/
    public ushort[]         Val_H_16;		                /* ＬＣＤ表示向けのＨ値（4桁、小数点進める前）*/
    //============================
    public ushort           NumData;                            /* ハブで更新したデータ個数 */
    public bool[]           DispEnableFlag;                     /* コマパネの各チャンネル表示ＮＧ／ＯＫ */
    public bool             MissingOperationFlag;               /* 送信命令を抜け落ちなく送付（送信処理発生毎にＴｒｕｅにして、送信処理直後にＦａｌｓｅにする） */
    public bool[]           SokuteiMsrFlag;                     /* 測定値のＯＫ／ＮＧ（測定値に組み込めたらＯＫ） */
    public int              OperationCnt;                        /* 親機からの読み出し要求カウンタ */
    //============================
    public TimeSpan         OperationTs;                        /* 親機からの読み出し要求タイムスタンプ */
    //============================
    public DateTime[]       LastCalibrationDate;
    /// <summary>
    /// Val_V, Val_T and Val_H are separate double arrays beside Val_V_16, Val_T_16 and Val_H_16.
    /// Writing to one set does not update the other.
    /// </summary>
    public double[]         Val_V;                              /* ハブユニット取込測定値(物理量かつ移動平均後) */
    public double[]         Val_T;
    public double[]         Val_H;
    public double[]         ProbeVR_LowLimit;
    public double[]         ProbeVR_HighLimit;
    public double[]         ProbeVT_LowLimit;
    public double[]         ProbeVT_HighLimit;
    public double[]         ProbeTR_LowLimit;
    public double[]         ProbeTR_HighLimit;
    public double[]         ProbeHR_LowLimit;
    public double[]         ProbeHR_HighLimit;
}

/// <summary>
/// NORMAL is 0, so every entry of a newly allocated ProbeStatusEnum array, such as ProbeVR_Status,
/// starts as NORMAL.
/// </summary>
public enum ProbeStatusEnum
{
    NORMAL = 0,
    ERR_MEAS_OVER,
    ERR_CUT_OFF,
    ERR_HARDWARE,
    ERR_POWER_DROP,
    ERR_OTHER1,
    NONE_CONNECT,
    ENUM_MAX,
}

public enum IN_DATA_KIND_Enum
{
    /// <summary>
    /// Values are explicit, and KIND_VT is 3, after KIND_T and KIND_H. So the enum order differs
    /// from the VR, VT, TR, HR order of the probe fields in StructHubUnit. Every entry of a new
    /// InKind array starts at KIND_VR.
    /// </summary>
    KIND_VR     = 0,
    KIND_T      = 1,
    KIND_H      = 2,
    KIND_VT     = 3,
    KIND_F      = 4,
    ENUM_MAX,
}

public enum OUT_DATA_KIND_Enum
{
    KIND_V      = 0,
    KIND_I      = 1,
    ENUM_MAX,
}

/// <summary>
/// ファンクションコードの値を定義します
/// </summary>
public enum MODBUS_FUNCTION_CODE_Enum
{
    /// <summary>
    /// Values are the standard Modbus function codes. An exception response sets the 0x80 bit on
    /// the code of the request it answers.
    /// </summary>
    READ_COIL_STATUS    = 0x01,
    READ_INPUT_STATUS   = 0x02,
    READ_HOLDING_REGISTER   = 0x03,
    READ_INPUT_REGISTER = 0x04,
    FORCE_SINGLE_COIL   = 0x05,
    PRESET_SINGLE_REGISTER  = 0x06,
    FORCE_MULTIPLE_COILS    = 0x0F,
    FORCE_MULTIPLE_REGISTERS = 0x10,
    /// <summary>
    /// 0x84 is 0x04 | 0x80, which is only the exception form of READ_INPUT_REGISTER. Exceptions to
    /// other codes, such as 0x83 for READ_HOLDING_REGISTER, have no member.
    /// </summary>
    EXCEPTION_RESPONSE  = 0x84,  // FUNCTION_ + 0x80
    /// <summary>
    /// ENUM_MAX is 0x85, one above EXCEPTION_RESPONSE, and is not a member count.
    /// </summary>
    ENUM_MAX            = 0x85,
}

/*==============================================================================================================*/
/* モニター画面情報定義 */ //=================================================================================================================
public enum VTH_Enum
{
    /// <summary>
    /// The implicit values 0, 1 and 2 match KIND_VR, KIND_T and KIND_H in IN_DATA_KIND_Enum, so a
    /// cast by value between the two enums keeps V, T and H aligned. KIND_VT and KIND_F have no
    /// counterpart here.
    /// </summary>
    KIND_V,
    KIND_T,
    KIND_H,
    ENUM_MAX,
}

public enum RangeSetting_Enum
{
    AUTOMATIC = 0,          /* 自動レンジ */
    MANUAL,                 /* マニュアルレンジ */
    ENUM_MAX,
}

/// <summary>
/// This and the other _Class types below are structs, so they are copied on assignment. A default
/// UpperLowerLimit_Class has Upper and Lower both set to 0.
/// </summary>
public struct UpperLowerLimit_Class
{
    public double Upper;
    public double Lower;
}

public enum LANGUAGE_KIND_Enum
{
    JA_JP = 0,
    EN_US,
    ZH_CN,
    ENUM_MAX,
}

/*==============================================================================================================*/
/* 環境設定で使用する共通情報 */ //=================================================================================================================
/* LED表示切替enum */
public enum LedEnum
{
    /// <summary>
    /// Unlike most enums here, LedEnum has no ENUM_MAX member. Its four values run from 0 to 3.
    /// </summary>
    ORANGE_LED = 0,
    RED_LED,
    LCD_PWM,
    BUZZER1,
}

public enum TERA_TERM_COLOR_STR_Enum
{
    GRAY = 0,
    RED,
    YELLOW_GREEN,
    YELLOW,
    BLUE_VIOLET,
    RED_VIOLET,
    LIGHT_BLUE,
    WHITE,
    DEFAULT,
    ENUM_MAX,
}

/*==============================================================================================================*/
/* スレッド管理情報 */ //=================================================================================================================
public enum TaskStatusEnum
{
    NON_EXISTENT = 0,		/* スレッドの情報資源が存在していない状態  */
    RUNNING,                /* 動作中 */
    WAITING,                /* 待機中 */
    DORMANT,                /* 待機中・維持 */
    ENUM_MAX,
}
   
public enum ThreadStateEnum
{
    /// <summary>
    /// The values match System.Threading.ThreadState member for member, so a cast from
    /// Thread.ThreadState lands on the member of the same name. Several bits can be set at once: a
    /// sleeping background thread is WaitSleepJoin | Background, which is 36.
    /// </summary>
    Aborted = 256,
    AbortRequested = 128,
    Background = 4,
    /// <summary>
    /// Running is 0 and has no bit of its own. A state is Running only when the whole value equals
    /// 0, and an &amp; test against Running always yields 0.
    /// </summary>
    Running = 0,
    Stopped = 16,
    StopRequested = 1,
    Suspended = 64,
    SuspendRequested = 2,
    Unstarted = 8,
    WaitSleepJoin = 32,
};

//==============================================================================================================================================================
/* 色情報保持用Struct（ MainFormGraph.cs で使用） *///======================================================================================================
public struct KeyColor_Class
{
    /// <summary>
    /// In a default instance all four colors are Color.Empty.
    /// </summary>
    public Color ON_Str;
    public Color ON_Key;
    public Color OFF_Str;
    public Color OFF_Key;
}
//==============================================================================================================================================================
/* 文字列情報保持用Struct（ MainFormGraph.cs で使用） *///==============================================================================================
public struct OnOffStr_Class
{
    public string On;
    public string Off;
}
//==============================================================================================================================================================
/* 位置情報保持用Struct（ MainFormLCD.cs で使用） *///=========================================================================================
public struct Pos_Class
{
    public int x;
    public int y;
}
//==============================================================================================================================================================
/* サイズ保持用Struct（ MainFormLCD.cs で使用） *///===========================================================================================
public struct Size_Class
{
    public int Width;
    public int Height;
}
//==============================================================================================================================================================
/* ユニットとの通信フレーム（AA LEN CMD ... CRC）のコマンド・長さ・バイト位置 */ //==================================================================================
public enum CmdCodeLenght_Enum
{
    /// <summary>
    /// Command codes and frame lengths share one enum, so some values coincide. CMD_LED_EN_LEN and
    /// CMD_BUZ_EN_LEN are both 5, and CMD_BASE_UNIT_INFO_LEN and CMD_UNIT_LEN are both 7.
    /// Enum.ToString or Enum.GetName on such a value may return either name.
    /// </summary>
    CMD_SRAM                = 0xB3,     // SRAMデータ再送要求（応答 GET_SRAM_RES_179）
    CMD_SET_TIME            = 0x5E,     // 日時設定（応答 DATETIME_94）
    CMD_SSID_NAME           = 0x5A,
    CMD_LED_EN              = 0xA1,
    CMD_BUZ_EN              = 0xA0,     // BUZZER_FQ_SET_160
    /// <summary>
    /// Each _LEN value counts the bytes from CMD through both CRC bytes, leaving out the leading AA
    /// and LEN bytes. For example, CMD_SSID_PASS_LEN is 1 + 32 + 64 + 2 = 99, and CMD_DATETIME_LEN
    /// is 1 + 8 + 6 + 2 = 17.
    /// </summary>
    CMD_SRAM_LEN            = 6,        // CMD ID NUMh NUMl CRC CRC
    CMD_LED_EN_LEN          = 5,        // CMD SPEC ON_FLG CRC CRC
    CMD_BUZ_EN_LEN          = 5,
    CMD_SSID_NAME_LEN       = 36,       // CMD SPEC SSID[32] CRC CRC
    CMD_SSID_PASS_LEN       = 99,       // CMD SSID[32] PASS[64] CRC CRC
    CMD_DATETIME_LEN        = 17,       // CMD yyyyMMdd HHmmss CRC CRC
    CMD_DIS_BASE_UNIT_LEN   = 4,        // CMD FLAG CRC CRC
    CMD_BASE_UNIT_INFO_LEN  = 7,        // CMD FW[4] CRC CRC
    CMD_0x40_TOL_LEN        = 15,
    CMD_0x41_TOL_LEN        = 52,
    CMD_UNIT_LEN            = 7,
}
public enum Modbus_ReadReg001Offset_Info
{
    ISA_TYPE        = 1,
    LOCAL_NODE_NO   = 4,        // ノード番号
}
/// <summary>
/// These are offsets into a frame. TOP is 0 and LEN is 1, so CMD sits at 2 and command data starts
/// at 3: ID is at 3, and NUMhigh and NUMlow are at 4 and 5.
/// </summary>
public enum IN_Byte_pos_SRAM { TOP = 0, LEN, CMD, ID, NUMhigh, NUMlow, }
public enum IN_Byte_pos_LedEn { CMD = 2, SPEC, ON_FLG, }
public enum IN_Byte_pos_BuzEn { OFS_CMD = 2, OFS_SPEC, OFS_FLAG, }
/// <summary>
/// OFS_Val_0 is 4 because a SPEC byte comes before the SSID. OFS_MAX is 32, the SSID byte count
/// that matches SSID[32] in CMD_SSID_NAME_LEN, not an offset.
/// </summary>
public enum IN_Byte_pos_SSID_NAME { OFS_CMD = 2, OFS_SPEC, OFS_Val_0, OFS_MAX = 32, }
/// <summary>
/// This layout has no SPEC byte, so OFS_VAL_0 is 3. OFS_MAX is again the 32-byte field length.
/// </summary>
public enum IN_Byte_pos_SSID_PASS { OFS_TOP = 0, OFS_LEN, OFS_CMD, OFS_VAL_0, OFS_MAX = 32, }
public enum IN_Byte_pos_Set_Time { OFS_TOP = 0, OFS_LEN, OFS_CMD, OFS_D1, }
public enum IN_Byte_pos_GetUnit { UnitBuff_TOP = 0, UnitBuff_LEN, UnitBuff_CMD, UnitBuff_ID_GET, EXTERNAL, }
public enum IN_Byte_pos_BaseInfoSend { OFS_0 = 0, OFS_LEN, OFS_CMD, OFS_Val_0, }
/// <summary>
/// FLAG is 3, the byte right after CMD at 2, which matches the CMD FLAG CRC CRC layout behind
/// CMD_DIS_BASE_UNIT_LEN.
/// </summary>
public enum IN_Byte_pos_Dis_Ocn_Base { FLAG = 3, }
}
