/*
 * Collects the fixed values the rest of the program reads: storage paths and file extensions,
 * date-time formats, serial and TCP port settings and timeouts, unit and channel counts, protocol
 * command codes and frame offsets, and user-interface colors and texts. Apart from the nested
 * enums, every member is either const or static readonly. A const value is compiled into each
 * caller, so a change only takes effect once those callers are rebuilt. The static readonly values
 * are built once, when the class's static fields are first initialized. Most lists are read by a
 * zero-based position that stands for a unit, channel, packet kind or option, so the order of
 * entries is part of their meaning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MultiChAnemo1 {

    public class CONST {

        public const string VER_NO_STR = "1.0.6.0";

        //  ==================================================================

        public const string Mount_DEVICE_NAME = @"\Mounted_Volume"; //　マウントされたフォルダ
        /// <summary>
        /// Every data path below begins with this same folder text, but each path repeats it as a
        /// literal instead of combining with this constant, so changing it does not move them.
        /// </summary>
        public const string SD_DEVICE_NAME = @"\Storage_Card"; //　マウントされたフォルダ

        /// <summary>
        /// The CSV, work and measurement-setting folders are written out in full under this folder;
        /// ENV_SETTING_DIR_NAME1 and ANALOG_SETTING_DIR_NAME1 hold this exact text again as
        /// separate literals.
        /// </summary>
        public const string DATA_SAVE_DIR_NAME = @"\Storage_Card\DATA1";
        public const string CSV_DIR_NAME1 = @"\Storage_Card\DATA1\CSV1";

        /// <summary>
        /// The work folder sits beside CSV1 under DATA1, not inside it.
        /// </summary>
        public const string CSV_DIR_WORK_NAME1 = @"\Storage_Card\DATA1\CSV_WORK1";
        public const string CSV_EXTENSION = ".CSV";
        /// <summary>
        /// The LARGE and SMALL spellings differ only in letter case, and default .NET string
        /// equality is case-sensitive, so they do not compare equal; CSV_EXTENSION matches only the
        /// upper-case one.
        /// </summary>
        public const string CSV_EXTENSION_LARGE = ".CSV";
        public const string CSV_EXTENSION_SMALL = ".csv";
        public const string XML_EXTENSION = ".Xml";
        public const string BIN_EXTENSION = ".bin";
        /// <summary>
        /// Carries no extension; the entries of CSV_TMP_FILE_NAME are this text followed by a
        /// two-digit number.
        /// </summary>
        public const string CSV_FILE_DEFAULT_NAME = "DEFAULT";

        public const string MSR_SETTING_DIR_NAME1 = @"\Storage_Card\DATA1\MSR_SET1";
        public const string MSR_SETTING_EXTENSION = ".Xml";
        /// <summary>
        /// Unlike CSV_FILE_DEFAULT_NAME, this default name already ends with the extension held in
        /// MSR_SETTING_EXTENSION, so appending that extension again would double it.
        /// </summary>
        public const string MSR_SETTING_FILE_DEFAULT_NAME = "DEFAULT.Xml";
        public const string ENV_SETTING_DIR_NAME1 = @"\Storage_Card\DATA1";
        public const string ENV_SETTING_EXTENSION = ".Xml";
        public const string ENV_FILE_DEFAULT_NAME = "ENV1.Xml";
        public const string ANALOG_SETTING_DIR_NAME1 = @"\Storage_Card\DATA1";
        public const string ANALOG_SETTING_EXTENSION = ".Xml";
        public const string ANALOG_FILE_DEFAULT_NAME = "ANALOG1.Xml";
        public const string SET_XML_FILE_NAME = "Set.Xml";
        /// <summary>
        /// Equals DATA_SAVE_DIR_NAME, a backslash and SET_XML_FILE_NAME joined together, but is
        /// written as its own literal, so all three must be kept in step by hand.
        /// </summary>
        public const string DATA_SAVE_XML_FULL_PATH_FILE_NAME = @"\Storage_Card\DATA1\Set.Xml";

        /// <summary>
        /// In .NET custom formats "HH" is a zero-padded 24-hour value, and ':' is replaced by the
        /// time separator of the formatting culture rather than copied as written.
        /// </summary>
        public const string TIME_FORMAT1 = "yyyy-MM-dd HH:mm:ss";
        public const string TIME_FORMAT2 = "HH:mm";
        public const string TIME_FORMAT3 = "yyyy-MM-dd";
        public const string TIME_FORMAT4 = "yyyy-MM-dd HH:mm";
        public const string TIME_FORMAT5 = "HH:mm:ss";
        public const string TIME_FORMAT6 = "dd/MM/yyyy";
        /// <summary>
        /// In a custom format '/' is the formatting culture's date separator, not a literal slash,
        /// so under a culture that uses '.' this layout prints dots; TIME_FORMAT9 behaves the same
        /// way.
        /// </summary>
        public const string TIME_FORMAT7 = "yyyy/MM/dd";
        /// <summary>
        /// "fff" gives milliseconds as three digits; TIME_FORMAT8 and TIME_FORMAT_MSEC hold
        /// identical text.
        /// </summary>
        public const string TIME_FORMAT8 = "HH:mm:ss:fff";
        public const string TIME_FORMAT_MSEC = "HH:mm:ss:fff";
        public const string TIME_FORMAT9 = "yyyy/MM/dd HH:mm:ss";
        /// <summary>
        /// Digits only, 14 characters in year-to-second order, so text built from it contains no
        /// culture separator and sorts alphabetically in time order.
        /// </summary>
        public const string TIME_FORMAT_CSV1 = "yyyyMMddHHmmss";

        //  ==================================================================

        //	USB HOST I/Fのバッファ数
        public const int BATCH_CNT_MAX = 12;
        //	LANコネクションの最大数
        public const int CONNECT_CNT_MAX = 5;
        /// <summary>
        /// STANDARD_PORT_NO, TCP1_PORT_NO and MASTER_SIDE_PORT_NO each hold 9000 as a separate
        /// literal; changing one leaves the others unchanged.
        /// </summary>
        public const Int32 STANDARD_PORT_NO = 9000;

        //  ==================================================================

        public const string COMMON_FONT = "tahoma";
        public const string CHINESE_FONT = "SimSun";
        public const string STRING_CR = "\r";
        public const string STRING_LF = "\n";
        public const string STRING_CRLF = "\r\n";
        /// <summary>
        /// The same two characters as STRING_CRLF in reverse order, LF first.
        /// </summary>
        public const string STRING_LFCR = "\n\r";
        public const string STRING_ESC = "\u001B";
        public const string STRING_TAB = "\t";
        public const char CHAR_CR = '\r';
        public const char CHAR_LF = '\n';
        /// <summary>
        /// The same character as the single character of STRING_ESC, written here as a char cast
        /// from 0x1B.
        /// </summary>
        public const char CHAR_ESC = (char)0x1B;
        public const char CHAR_E = 'E';
        public const char CHAR_TAB = '\t';
        /// <summary>
        /// Each MARK_STR_ value is a readable angle-bracket name for one control character above:
        /// CR, LF, ESC or TAB.
        /// </summary>
        public const string MARK_STR_CR = "<CR>";
        public const string MARK_STR_LF = "<LF>";
        public const string MARK_STR_ESC = "<ESC>";
        public const string MARK_STR_TAB = "<TAB>";

        //  ==================================================================

        public const int WIFI_ESC_O_TIMEOUT_MSEC = 3500;
        public const int AT_COMM_TIMEOUT_MSEC = 3500;
        public const int AT_COMM_GAP_MSEC = 100;
        /// <summary>
        /// Each of the three links has a fixed port name; all four baud-rate constants below hold
        /// 115200.
        /// </summary>
        public const string SERIAL_PORT_NAME_PIC = "COM5";
        public const string SERIAL_PORT_NAME_USB_HOST = "COM1";
        public const string SERIAL_PORT_NAME_WIFI = "COM2";
        public const int SERIAL_PORT_BAUD_RATE_WIFI = 115200;
        public const int SERIAL_PORT_BAUD_RATE_PIC_Old = 115200;
        public const int SERIAL_PORT_BAUD_RATE_PIC = 115200;
        public const int SERIAL_PORT_BAUD_RATE_USB = 115200;
        /// <summary>
        /// The send limit is twice the receive limit, 2048 bytes against 1024.
        /// </summary>
        public const int SERIAL_PORT_SEND_BYTE_MAX = 2048;
        public const int SERIAL_PORT_RECV_BYTE_MAX = 1024;

        //  ==================================================================

        public const int HUB_UNIT_MAX_VOL = 12;
        /// <summary>
        /// UNIT_MAX_VOL equals HUB_UNIT_MAX_VOL plus ANALOG_UNIT_MAX_VOL, 12 + 12 = 24, but it is
        /// its own literal and does not follow changes to either.
        /// </summary>
        public const int ANALOG_UNIT_MAX_VOL = 12;
        public const int EACH_HUB_CH_MAX_VOL = 12;
        public const int EACH_ANALOG_CH_MAX_VOL = 12;
        public const int UNIT_MAX_VOL = 24;	// 旧4+4=8 従来の24台=48ChによるHub-Hubやハブアナログ構成に連動する
        /// <summary>
        /// Values in milliamperes by name; for scale, 9500 covers four of 2050 (8200) but not five
        /// (10250), and 23 of 400 (9200) but not 24 (9600).
        /// </summary>
        public const int UNIT_HUB_mA = 2050;
        public const int UNIT_ANALOG_mA = 400;
        public const int Group_MAX_mA = 9500;

        //  ==================================================================

        // デバッグLOG出力する場合はtrue
        public const bool DEBUG_LOG1 = false;
        /// <summary>
        /// These are const bool values, so a branch guarded by one set to false is unreachable to
        /// the compiler and its code is left out until the value is set to true and the code is
        /// recompiled.
        /// </summary>
        public const bool DEBUG_LOG2 = false;
        public const bool DEBUG_LOG3 = false;
        public const bool COMMUNICATION_LOG1 = false;
        public const bool COMMUNICATION_LOG2 = false;
        public const bool COMMUNICATION_LOG3 = false;

        //  ==================================================================

        public const int HARD_TUB_DISP_VOL = 7;
        /// <summary>
        /// HARD_TUB_ALL_VOL is exactly twice HARD_TUB_DISP_VOL, 7 x 2 = 14.
        /// </summary>
        public const int HARD_TUB_ALL_VOL = 14;

        //  RIのみの専用ボタン
        public const int EX_TRIGGER_KEY_NO = 12;    // HR_ChartForm
        public const int AVERAGE_KEY_NO = 13;       // HR_ChartForm
        public const int START_STOP_KEY_NO = 14;    // HR_ChartForm

        /// <summary>
        /// The PROBE_*_ALPHA constants are UInt16, so they widen to int without a cast; the HR one
        /// is 0 while the other three are 5.
        /// </summary>
        public const UInt16 PROBE_VR_ALPHA = 5;
        public const UInt16 PROBE_VT_ALPHA = 5;
        public const UInt16 PROBE_TR_ALPHA = 5;
        public const UInt16 PROBE_HR_ALPHA = 0;

        public const int TCP1_PORT_NO = 9000;
        public const int TCP_RECV_BYTE_MAX = 4096;

        /// <summary>
        /// The startup timeout is twice the measurement timeout, 2000 ms against 1000 ms.
        /// </summary>
        public const int PIC_COMM_TIMEOUT_STARTUP_MSEC = 2000;
        public const int PIC_COMM_TIMEOUT_MSR_MSEC = 1000;
        public const int WIFI_COMM_TIMEOUT_MSEC = 5000;
        public const int USB_HOST_COMM_TIMEOUT_MSEC = 3000;
        public const int NETWORK1_COMM_TIMEOUT_MSEC = 3000;
        public const int WIFI_SEQ1_TIMEOUT_MSEC = 5000;
        public const int WIFI_RECV_BYTE_MAX = 1400;

        public const int SEND_ERR_CNT_MAX = 5;

        /// <summary>
        /// SEND_ERR_CNT_MAX and RECV_ERR_CNT_MAX hold the same 5 as every entry of
        /// COMM_SEND_ERR_MAX and COMM_RECV_ERR_MAX, but the lists are separate literals and do not
        /// follow these constants.
        /// </summary>
        public const int RECV_ERR_CNT_MAX = 5;

        public const int SCAN_MOUNTAIN_LAN_MAX = 15;

        /// <summary>
        /// Holds the same calendar day as DEFAULT_CALIBRATION_DATE in TIME_FORMAT7 layout, yet
        /// formatting that DateTime with TIME_FORMAT7 reproduces this text only under a culture
        /// whose date separator is '/'.
        /// </summary>
        public const string DEFAULT_CALIBRATION_DATE_STR = "2000/01/01";

        //  ==================================================================

        public const string MASTER_SIDE_IPADDR_STR = "192.168.1.1";
        public const string MASTER_SIDE_SSID_STR = "M-ANEMO";
        /// <summary>
        /// 32 is the largest SSID length, in bytes, that IEEE 802.11 allows.
        /// </summary>
        public const int MASTER_SIDE_SSID_LENGTH = 32;
        public const int MASTER_SIDE_PASS_LENGTH = 64;
        public const string MASTER_SIDE_PASS_STR = "012345678";
        public const int MASTER_SIDE_PORT_NO = 9000;
        /// <summary>
        /// 502 is the port registered for Modbus TCP; MODBUS_TCP_PORT_NO holds the same value as a
        /// separate constant.
        /// </summary>
        public const int UNIT_SIDE_PORT_NO = 502;

        //  ==================================================================

        public const double SD_CAPACITY_LIMIT_MBYTE = 10;
        public const double MSR_SEC_MAX_F = 4.294967295e+08;

        public const int MULTI_VTH_DRAW_CH_VOL = 1; // CH０固定	

        public const string KEISOKU_PANEL_BAR_BAR_BAR_STR = "---";
        /// <summary>
        /// KEISOKU_PANEL_BAR_BAR_BAR_STR and CSV_BAR_BAR_BAR_STR hold the same "---" placeholder
        /// but are separate constants.
        /// </summary>
        public const string CSV_BAR_BAR_BAR_STR = "---";
        public const int EACH_VTH_MAX_VOL = 3;
        public const int HUB_DATA_STORE_MAX_VOL = 900;

        //  ==================================================================

        public const int MODBUS_REGISTER_ADR_001_HEAD = 1;
        public const int MODBUS_REGISTER_ADR_001_TAIL = 13;
        public const int MODBUS_REGISTER_ADR_1000_HEAD = 1000;
        /// <summary>
        /// For the 1000 and 3000 blocks the register count is TAIL - HEAD + 1: 2007 - 1000 + 1 =
        /// 1008 and 3431 - 3000 + 1 = 432, matching MODBUS_REGISTER_VOL_1000 and
        /// MODBUS_REGISTER_VOL_3000.
        /// </summary>
        public const int MODBUS_REGISTER_ADR_1000_TAIL = 2007;
        public const int MODBUS_REGISTER_ADR_3000_HEAD = 3000;
        public const int MODBUS_REGISTER_ADR_3000_TAIL = 3431;
        public const int MODBUS_REGISTER_VOL_001 = 14;
        public const int MODBUS_REGISTER_VOL_1000 = 1008;
        public const int MODBUS_REGISTER_VOL_3000 = 432;
        public const int MODBUS_MODEL_NAME = 1590;
        /// <summary>
        /// The default address 1 sits at the lower bound MODBUS_MYADDR_MIN.
        /// </summary>
        public const int MODBUS_MY_ADDR_DEFAULT = 1;
        public const int MODBUS_MY_SERIAL_NO_DEFAULT = 0;
        public const int MODBUS_TCP_PORT_NO = 502;

        //  ==================================================================

        public static readonly List<String> ListHubUnitStr = new List<String>
        {
              Properties.Resources.HUB_NAME01, Properties.Resources.HUB_NAME02
            , Properties.Resources.HUB_NAME03, Properties.Resources.HUB_NAME04
            , Properties.Resources.HUB_NAME05, Properties.Resources.HUB_NAME06
            , Properties.Resources.HUB_NAME07, Properties.Resources.HUB_NAME08
            , Properties.Resources.HUB_NAME09, Properties.Resources.HUB_NAME10
            , Properties.Resources.HUB_NAME11, Properties.Resources.HUB_NAME12
        };

        /// <summary>
        /// Like ListHubUnitStr, holds 12 entries in unit order, with index 0 for the first unit;
        /// the text is read from the resources once, when the static fields are initialized, so a
        /// later change of UI culture does not alter it.
        /// </summary>
        public static readonly List<String> ListHubUnitStrSpace = new List<String>
        {
              Properties.Resources.HUB_NAME01_SPACE, Properties.Resources.HUB_NAME02_SPACE
            , Properties.Resources.HUB_NAME03_SPACE, Properties.Resources.HUB_NAME04_SPACE
            , Properties.Resources.HUB_NAME05_SPACE, Properties.Resources.HUB_NAME06_SPACE
            , Properties.Resources.HUB_NAME07_SPACE, Properties.Resources.HUB_NAME08_SPACE
            , Properties.Resources.HUB_NAME09_SPACE, Properties.Resources.HUB_NAME10_SPACE
            , Properties.Resources.HUB_NAME11_SPACE, Properties.Resources.HUB_NAME12_SPACE
        };

        /// <summary>
        /// Twelve entries, the same count as ANALOG_UNIT_MAX_VOL, but the count comes from the
        /// initializer and not from that constant, so changing the constant does not resize the
        /// list.
        /// </summary>
        public static readonly List<String> ListAnalogUnitStr = new List<String>
        {
              Properties.Resources.HUB_NAME01_ANALOG, Properties.Resources.HUB_NAME02_ANALOG
            , Properties.Resources.HUB_NAME03_ANALOG, Properties.Resources.HUB_NAME04_ANALOG
            , Properties.Resources.HUB_NAME05_ANALOG, Properties.Resources.HUB_NAME06_ANALOG

            , Properties.Resources.HUB_NAME07_ANALOG, Properties.Resources.HUB_NAME08_ANALOG
            , Properties.Resources.HUB_NAME09_ANALOG, Properties.Resources.HUB_NAME10_ANALOG
            , Properties.Resources.HUB_NAME11_ANALOG, Properties.Resources.HUB_NAME12_ANALOG
        };

        /// <summary>
        /// Fills the same 12 unit positions as ListAnalogUnitStr, using the spaced resource
        /// variants.
        /// </summary>
        public static readonly List<String> 
            ListAnalogUnitStrSpace = new List<String>
        {
              Properties.Resources.HUB_NAME01_SPACE_ANALOG, Properties.Resources.HUB_NAME02_SPACE_ANALOG
            , Properties.Resources.HUB_NAME03_SPACE_ANALOG, Properties.Resources.HUB_NAME04_SPACE_ANALOG
            , Properties.Resources.HUB_NAME05_SPACE_ANALOG, Properties.Resources.HUB_NAME06_SPACE_ANALOG
            , Properties.Resources.HUB_NAME07_SPACE_ANALOG, Properties.Resources.HUB_NAME08_SPACE_ANALOG
            , Properties.Resources.HUB_NAME09_SPACE_ANALOG, Properties.Resources.HUB_NAME10_SPACE_ANALOG
            , Properties.Resources.HUB_NAME11_SPACE_ANALOG, Properties.Resources.HUB_NAME12_SPACE_ANALOG
        };

        /// <summary>
        /// Position i holds channel name number i + 1, for 12 channels, matching
        /// EACH_HUB_CH_MAX_VOL.
        /// </summary>
        public static readonly List<String> ListChStr = new List<String>
        {
              Properties.Resources.CH_NAME01, Properties.Resources.CH_NAME02
            , Properties.Resources.CH_NAME03, Properties.Resources.CH_NAME04
            , Properties.Resources.CH_NAME05, Properties.Resources.CH_NAME06
            , Properties.Resources.CH_NAME07, Properties.Resources.CH_NAME08
            , Properties.Resources.CH_NAME09, Properties.Resources.CH_NAME10
            , Properties.Resources.CH_NAME11, Properties.Resources.CH_NAME12

        };

        /// <summary>
        /// The first six channel names appear twice, so position i holds name number i % 6 + 1; for
        /// example, index 7 gives CH_NAME02, the same as index 1.
        /// </summary>
        public static readonly List<String> ListChStr6 = new List<String>
        {
              Properties.Resources.CH_NAME01, Properties.Resources.CH_NAME02
            , Properties.Resources.CH_NAME03, Properties.Resources.CH_NAME04
            , Properties.Resources.CH_NAME05, Properties.Resources.CH_NAME06

            , Properties.Resources.CH_NAME01, Properties.Resources.CH_NAME02
            , Properties.Resources.CH_NAME03, Properties.Resources.CH_NAME04
            , Properties.Resources.CH_NAME05, Properties.Resources.CH_NAME06

        };

        /// <summary>
        /// The spaced channel names in the same 12 positions as ListChStr, so one index selects the
        /// matching name in either list.
        /// </summary>
        public static readonly List<String> ListChStrSpace = new List<String>
        {
              Properties.Resources.CH_NAME01_SPACE, Properties.Resources.CH_NAME02_SPACE
            , Properties.Resources.CH_NAME03_SPACE, Properties.Resources.CH_NAME04_SPACE
            , Properties.Resources.CH_NAME05_SPACE, Properties.Resources.CH_NAME06_SPACE
            , Properties.Resources.CH_NAME07_SPACE, Properties.Resources.CH_NAME08_SPACE
            , Properties.Resources.CH_NAME09_SPACE, Properties.Resources.CH_NAME10_SPACE
            , Properties.Resources.CH_NAME11_SPACE, Properties.Resources.CH_NAME12_SPACE

        };

        /// <summary>
        /// Three entries, matching EACH_VTH_MAX_VOL = 3.
        /// </summary>
        public static readonly List<String> ListHub_VTH_Str = new List<String>
        {
              Properties.Resources.HUB_VTH_STRING1, Properties.Resources.HUB_VTH_STRING2, Properties.Resources.HUB_VTH_STRING3
        };

        /// <summary>
        /// Holds only the first two of the three strings in ListHub_VTH_Str, so index 2 is outside
        /// this list and the List indexer throws ArgumentOutOfRangeException for it.
        /// </summary>
        public static readonly List<String> ListHub_VTH_Str6 = new List<String>
        {
              Properties.Resources.HUB_VTH_STRING1, Properties.Resources.HUB_VTH_STRING2,
        };

        /// <summary>
        /// Two entries, read by index 0 or 1.
        /// </summary>
        public static readonly List<String> ListAnalog_IV_Str = new List<String>
        {
              Properties.Resources.ANALOG_IV_STRING1, Properties.Resources.ANALOG_IV_STRING2
        };

        /// <summary>
        /// Nine tab names at positions 0 to 8.
        /// </summary>
        public static readonly List<string> TAB_KIND_STRING = new List<string>
        {
              Properties.Resources.TAB_KIND_STRING1, Properties.Resources.TAB_KIND_STRING2
            , Properties.Resources.TAB_KIND_STRING3, Properties.Resources.TAB_KIND_STRING4
            , Properties.Resources.TAB_KIND_STRING5, Properties.Resources.TAB_KIND_STRING6
            , Properties.Resources.TAB_KIND_STRING7, Properties.Resources.TAB_KIND_STRING8
            , Properties.Resources.TAB_KIND_STRING9
        };

        /// <summary>
        /// Ten entries: positions 0 to 4 are the five plain statuses and positions 5 to 9 are the
        /// OTH variants numbered 1 to 5, so entry i + 5 is the OTH form of entry i.
        /// </summary>
        public static readonly List<string> PROBE_STATUS_STRING = new List<string>
        {
              Properties.Resources.PROBE_STATUS_STRING1, Properties.Resources.PROBE_STATUS_STRING2
            , Properties.Resources.PROBE_STATUS_STRING3, Properties.Resources.PROBE_STATUS_STRING4
            , Properties.Resources.PROBE_STATUS_STRING5
            , Properties.Resources.PROBE_STATUS_STRING_OTH1, Properties.Resources.PROBE_STATUS_STRING_OTH2
            , Properties.Resources.PROBE_STATUS_STRING_OTH3, Properties.Resources.PROBE_STATUS_STRING_OTH4
            , Properties.Resources.PROBE_STATUS_STRING_OTH5
        };

        /// <summary>
        /// Three int values (500, 500, 0), kept apart from the UInt16 PROBE_*_ALPHA constants
        /// above; neither set is derived from the other.
        /// </summary>
        public static readonly List<int> PROBE_ALPHA = new List<int>
        {
              500, 500, 0
        };

        /// <summary>
        /// One timeout in milliseconds for each packet kind, in the order of the trailing names:
        /// index 0 gives 1000, index 2 (PK_STATUS) gives 5000, and the rest give 3000; an index of
        /// 8 or more throws ArgumentOutOfRangeException.
        /// </summary>
        public static readonly List<int> COMM_TIMEOUT_MSEC = new List<int>
        {
              1000    //PK_INIT
            , 3000    //PK_BOOT
            , 5000    //PK_STATUS
            , 3000    //PK_V1
            , 3000    //PK_V3
            , 3000    //PK_V4
            , 3000    //PK_V5
            , 3000    //PK_V6
        };

        // 各種表示文字列
        public static readonly List<string> ListPk504Str = new List<string>
        {
            Properties.Resources.MeasureStrV11
            , Properties.Resources.MeasureStrV12
        };
        public static readonly List<string> ListPk505Str = new List<string>
        {
            Properties.Resources.MeasureStrT11
            , Properties.Resources.MeasureStrT12
        };
        public static readonly List<string> ListPk506Str = new List<string>
        {
            Properties.Resources.MeasureStrH
        };

        /// <summary>
        /// Position i carries a factor of 10 to the power i, so index 0 is the bare unit and index
        /// 3 is "x1000" followed by the unit; only the unit text is localized, and the multiplier
        /// prefix is fixed ASCII.
        /// </summary>
        public static readonly List<string> ListPk511Str = new List<string>
        {
              Properties.Resources.STR_SEC
            , "x10" + Properties.Resources.STR_SEC
            , "x100" + Properties.Resources.STR_SEC
            , "x1000" + Properties.Resources.STR_SEC
        };
        /// <summary>
        /// The same four-step scale as ListPk511Str, applied to the count unit instead of seconds.
        /// </summary>
        public static readonly List<string> ListPk512Str = new List<string>
        {
              Properties.Resources.STR_COUNT
            , "x10" + Properties.Resources.STR_COUNT
            , "x100" + Properties.Resources.STR_COUNT
            , "x1000" + Properties.Resources.STR_COUNT
        };
        /// <summary>
        /// Time units from smallest to largest, seconds at index 0 and days at index 3.
        /// </summary>
        public static readonly List<string> ListPk513Str = new List<string>
        {
              Properties.Resources.STR_SEC
            , Properties.Resources.STR_MIN
            , Properties.Resources.STR_HOUR
            , Properties.Resources.STR_DAY
        };

        //　全ユニット共通　各PICが帰すファイル形式　ワーク用LIST
        // csv1-1へ移行時に、File_ptr_Of_HUB_AnaUnit[].FORMAT_REVISIONを利用
        public static readonly byte[] BYTE_FW_VER = { 0x12, 0x34, 0x56, 0x78 };

        //  CSVファイルの名称設定
        public static readonly List<string> CSV_TMP_FILE_NAME = new List<string>
        {
            "DEFAULT01","DEFAULT02","DEFAULT03"
            ,"DEFAULT04","DEFAULT05","DEFAULT06"
            ,"DEFAULT07","DEFAULT08","DEFAULT09"
            ,"DEFAULT10","DEFAULT11","DEFAULT12"
        };

        //  言語選択時のアンサーバックで想定されるLIST
        public static readonly List<string> LIST_LANGUAGE_SET_STRING = new List<string>
        {
            "1041",   //Modbus Client日本語 
            "1033",   //Modbus Client英語 
            "2052"    //Modbus Client簡体中文
        };

        /// <summary>
        /// Five labels; the FPM list below uses the same five positions, so one index picks the
        /// matching label from either list.
        /// </summary>
        public static readonly List<string> LIST_RADIO_BUTTON341N_STR = new List<string>
        {
            Properties.Resources.CHART_radioButton3410, Properties.Resources.CHART_radioButton3411,
            Properties.Resources.CHART_radioButton3412, Properties.Resources.CHART_radioButton3413,
            Properties.Resources.CHART_radioButton3414
        };

        public static readonly List<string> LIST_RADIO_BUTTON341N_FPM_STR = new List<string>
        {
            Properties.Resources.CHART_radioButton3410FPM, Properties.Resources.CHART_radioButton3411FPM,
            Properties.Resources.CHART_radioButton3412FPM, Properties.Resources.CHART_radioButton3413FPM,
            Properties.Resources.CHART_radioButton3414FPM
        };

        /// <summary>
        /// Four labels, paired by position with the four entries of LIST_RADIO_BUTTON342N_F_STR.
        /// </summary>
        public static readonly List<string> LIST_RADIO_BUTTON342N_STR = new List<string>
        {
            Properties.Resources.CHART_radioButton3420, Properties.Resources.CHART_radioButton3421,
            Properties.Resources.CHART_radioButton3422, Properties.Resources.CHART_radioButton3423
        };

        public static readonly List<string> LIST_RADIO_BUTTON342N_F_STR = new List<string>
        {
            Properties.Resources.CHART_radioButton3420F, Properties.Resources.CHART_radioButton3421F,
            Properties.Resources.CHART_radioButton3422F, Properties.Resources.CHART_radioButton3423F
        };


        /// <summary>
        /// Six folder names, two per language, each beginning with a backslash like the path
        /// constants above.
        /// </summary>
        public static readonly List<string> LIST_USB_DEVICE_NAME = new List<string>
        {
            @"\ハード ディスク",@"\ハード ディスク２",
			@"\硬盘",@"\硬盘２",
			@"\Hard Disk",@"\Hard Disk2"
        };


        //  TeraTermによるユーザーインターフェースでは半角英数のカラー表示時に利用
        public static readonly List<string> TERA_TERM_COLOR_STR = new List<string>
        {
            "\x1b[30m" + "\x1b[40m" //  黒文字　黒背景
            ,"\x1b[30m" + "\x1b[41m" //  黒文字　赤背景
            ,"\x1b[30m" + "\x1b[42m" //  黒文字　緑背景
            ,"\x1b[30m" + "\x1b[43m" //  黒文字　黄背景
            ,"\x1b[30m" + "\x1b[44m" //  黒文字　紺背景
            ,"\x1b[30m" + "\x1b[45m" //  黒文字　臙脂背景
            ,"\x1b[30m" + "\x1b[46m" //  黒文字　青背景
            ,"\x1b[30m" + "\x1b[47m" //  黒文字　白背景
            ,"\x1b[39m" + "\x1b[49m" //  既定文字色　既定背景色
        };

        public static readonly byte[] DeltaElectronicsMAC = { 0x20, 0xF8, 0x5E };
        //
        // CH毎にERR CNT MAXを設定する-> COMM MAXに変更
        //
        public static readonly List<int> COMM_SEND_ERR_MAX = new List<int>
        {
              5,5,5,5,5,5,5,5
        };

        public static readonly List<int> COMM_RECV_ERR_MAX = new List<int>
        {
              5,5,5,5,5,5,5,5
        };

        /// <summary>
        /// Color.FromArgb with three arguments gives a fully opaque color, with alpha 255.
        /// </summary>
        public static readonly Color SCREEN_BACK_COLOR_LIGHT1 = Color.FromArgb(234, 241, 255);    // メイン画面背景色 淡い青色

        public static readonly Color SCREEN_BACK_COLOR_LIGHT2 = Color.LightBlue;                    // メイン画面背景色 淡い青色

        public static readonly Color COMPANY_COLOR_LIGHT1 = Color.FromArgb(53, 95, 192);          // 会社色 

        public static readonly Color COMPANY_COLOR_DARK1 = Color.FromArgb(31, 66, 146);         // 会社色 

        public static readonly Color COMPANY_COLOR_MIDDLE1 = Color.FromArgb(0, 18, 59);

        public static readonly Color BTN_COLOR_TRUE1 = Color.DeepSkyBlue;       //　ボタン有効　青色
        public static readonly Color BTN_COLOR_FALSE1 = Color.DarkGray;         //　ボタン無効　灰色

        public static readonly Color BTN_COLOR_FALSE2 = Color.Gainsboro;         //　ボタン無効　灰色

        public static readonly Color BTN_FORE_COLOR_TRUE1 = Color.Black;
        public static readonly Color BTN_FORE_COLOR_FALSE1 = Color.White;       //　背景色灰色
        public static readonly Color BTN_BACK_COLOR_TRUE1 = Color.Lavender;     // ボタン有効 薄紫
        public static readonly Color BTN_BACK_COLOR_FALSE1 = Color.HotPink;     // ビビットピンク

        public static readonly Color LABEL_COLOR_TRUE1 = Color.DodgerBlue;       //　ラベル有効　青色
        public static readonly Color LABEL_COLOR_FALSE1 = Color.DarkGray;     //　ラベル無効　灰色

        public static readonly Color LABEL_COLOR_FALSE2 = Color.LightBlue;

        public static readonly Color LABEL_FORE_COLOR_TRUE1 = Color.Black;
        public static readonly Color LABEL_FORE_COLOR_FALSE1 = Color.White;       // 前景色白

        public static readonly Color LABEL_BACK_COLOR_TRUE1 = Color.Lavender;     //　ラベル有効時背景色 薄紫
        public static readonly Color LABEL_BACK_COLOR_FALSE1 = Color.HotPink;     //　ラベル無効時背景色 ビビットピンク

        /// <summary>
        /// The DateTime constructor used here leaves Kind as Unspecified, so the value carries no
        /// time zone.
        /// </summary>
        public static readonly DateTime DEFAULT_CALIBRATION_DATE = new DateTime(2000, 1, 1);

        /// <summary>
        /// Exactly one day after DEFAULT_CALIBRATION_DATE, but written as its own literal rather
        /// than derived from it.
        /// </summary>
        public static readonly DateTime DEFAULT_CALIBRATION_DATE_PLUS1DAY = new DateTime(2000, 1, 2);

        /// <summary>
        /// TimeSpan.FromSeconds turns 4.294967295e+08 seconds into about 4971 days, 38 minutes and
        /// 49.5 seconds; it reads a const, so its value does not depend on the order in which
        /// static fields are initialized.
        /// </summary>
        public static readonly TimeSpan MSR_SEC_MAX_TS = TimeSpan.FromSeconds(MSR_SEC_MAX_F);


        //  ==================================================================
        //  ユニットとの通信コマンド（名前の末尾はコマンドの10進値）

        public enum CW_UNIT_LIST
        {
            /// <summary>
            /// Each hex value equals the decimal number at the end of its name; for example, 0x48 =
            /// 72 and 0xB6 = 182.
            /// </summary>
            GET_UNIT_CNF_64 = 0x40,
            GET_SRAM_DATA_65 = 0x41,
            HUB_UNIT_DATA_REQUEST_72 = 0x48,
            ANALOG_OUT_80 = 0x50,
            /// <summary>
            /// Has the same value 0x50 as ANALOG_OUT_80, so the two compare equal, and
            /// Enum.ToString on 0x50 may return either name.
            /// </summary>
            MODIFY_Ofs_Ocn_Out_Settings80 = 0x50,
            DATETIME_94 = 0x5E,
            OUTPUT_POWER_95 = 0x5F,
            BUZZER_FQ_SET_160 = 0xA0,
            SCREEN_SAVER_161 = 0xA1,
            RSSI_RESPONSE_176 = 0xB0,
            /// <summary>
            /// Shares 0xB0 with RSSI_RESPONSE_176, so the two cannot be told apart by value.
            /// </summary>
            SEND_EXT_AP_SSID_PASM_176 = 0xB0,
            GET_SRAM_RES_179 = 0xB3,
            SEND_EXT_AP_SSID_PASM_182 = 0xB6,
            /// <summary>
            /// Has no decimal suffix; 0xE0 is 224.
            /// </summary>
            DISABLE_OCN_START_REQUEST_PC = 0xE0,
        }

        public enum CW_Dev_ID { LED_EN = 0, BUZ_EN = 1, SSID_NAME = 2, }    // 指示灯／ブザー／SSID 制御対象
        public enum Mode_BUZ_EN { BEEP = 1, }
        public enum Fix { FIX_MINUS1 = -1, }                                 // 未受信
        public enum PRJT_COMMON { LastCalibrationDatePOS = 8, ProbeMN = 10, } // 校正日 yyyyMMdd ／ 型式文字数
        /// <summary>
        /// Counting frame bytes from zero, AA is at 0, LEN at 1 and the command byte at 2.
        /// </summary>
        public enum REC_Byte_posNum { BUFF_POS = 2, }                        // AA LEN CMD
        /// <summary>
        /// In the longer frame a zero byte and two length bytes (high, then low) come before the
        /// command, which therefore sits at position 4.
        /// </summary>
        public enum REC_Byte_posNumEP { BUFF_POS = 4, }                      // AA 00 LH LL CMD

        /// <summary>
        /// 0x20 (space) to 0x7E ('~'), both inclusive, is the printable ASCII range; DEC_0 and
        /// DEC_9 bound the decimal digit characters in the same inclusive way.
        /// </summary>
        public const byte ASCII_CODE_TOP = 0x20;
        public const byte ASCII_CODE_END = 0x7E;
        public const char DEC_0 = '0';
        public const char DEC_9 = '9';

        /// <summary>
        /// The 4 header bytes plus 12 x 7 = 84 data bytes make 88, which leaves 2 of the 90 bytes
        /// for the CRC.
        /// </summary>
        public const int MSR_RES_CMD_LEN = 90;          // 0x48応答 AA LEN CMD ID + 12ch x 7byte + CRC
        /// <summary>
        /// The 4 header bytes plus 46 data bytes make 50, which again leaves 2 of the 52 bytes for
        /// the CRC.
        /// </summary>
        public const int PROB_INFO_RES_CMD_LEN = 52;    // 0x41応答 AA LEN CMD ID + 1ch 46byte + CRC

        /// <summary>
        /// 1 to 247 is the range of individual device addresses that the Modbus standard allows; 0
        /// is its broadcast address.
        /// </summary>
        public const int MODBUS_MYADDR_MIN = 1;
        public const int MODBUS_MYADDR_MAX = 247;

        /// <summary>
        /// DEBUG_FLAG and ELEASE_FLAG currently hold opposite values, but each is set on its own,
        /// so nothing keeps them opposite.
        /// </summary>
        public const bool DEBUG_FLAG = false;   // 開発中 Debug_Flag()などで利用している
        public const bool ELEASE_FLAG = true;    // リリース用			

    }
}
