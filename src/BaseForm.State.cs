/*
 * Holds the fields and platform-call declarations of the main form, shared by the form's other
 * partial parts. The per-instance fields keep screen layout tables, key images, language and
 * operation flags, counters and timers. The public static fields hold the service objects and
 * per-thread events that other classes reach through the BaseForm type; Storage_Class does this
 * with Ocn1, BaseUnit1, Hub and FileXml1. Storage_Class also reads OcnStartTime and OcnStopTime
 * from the form instance for its CSV header. Several groups of lists and arrays here are
 * index-aligned, so they must keep the same length and order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MultiChAnemo1.Properties;

namespace MultiChAnemo1
{
	public partial class BaseForm
	{
		private List<PictureBox> ListKeisokuSokutei_GUI_ChkBox;
		private bool[,] SET_AUTO_RESET_UNIT_SCAN;
		private bool[,] SET_AUTO_RESET_MSR;
		private int[] Pk25x_Cnt;
		private int[] Pk26x_Cnt;
		private int[] Pk27x_Cnt;
		private List<Label> HubUnitSelect_LabelList;
		private List<Label> HubChSelect_LabelList;
		private List<Label> Hub_VTH_Select_LabelList;
		public byte[] SSID_Byte;
		public byte[] PASS_Byte;
		private Image ImageChkBoxON;
		private Image ImageChkBoxOFF;
		/// <summary>
		/// Parallel layout lists: entry i of the panel position, unit position, size, font size and
		/// color lists describes the same unit, so all of them must be filled in the same order.
		/// </summary>
		private List<Pos_Class> Ptn_PanelPos;
		private List<Pos_Class> Ptn_UnitPos;
		private List<Size_Class> Ptn_UnitSize;
		private List<int> Ptn_UnitFontSize;
		private List<Color> Ptn_UnitColor;
		private int RenameListIndexNo;
		private Image[] ImageListChartChKeyON;
		private Image[] ImageListChartChKeyOFF;
		private Image[] ImageListChartVTH_KeyON;
		private Image[] ImageListChartVTH_KeyOFF;
		private object LockListView2;
		private int TEXT1_DISP_LINE_MAX;
		public int ThreadBaseFormFlg;
		public object LcdBackLightOffTimeLock;
		private int[] Pk22x_Cnt;
		private List<PictureBox> OutEnableChPictureBoxList;
		private Image[] ImageSokuteiChKeyON;
		private Image[] ImageSokuteiChKeyOFF;
		/// <summary>
		/// The SokuteiSwitchKey lists are indexed per key in parallel. Separate en-US and zh-CN
		/// string-position lists sit beside the general SokuteiSwitchKeyStrPos.
		/// </summary>
		private List<KeyColor_Class> SokuteiSwitchKeyColor;
		private List<Bitmap> SokuteiSwitchKeyBitmapNameON;
		private List<Bitmap> SokuteiSwitchKeyBitmapNameOFF;
		private List<Pos_Class> SokuteiSwitchKeyStrPosEN_US;
		private List<Pos_Class> SokuteiSwitchKeyStrPosZH_CN;
		private List<Pos_Class> SokuteiSwitchKeyStrPos;
		private List<string> SokuteiSwitchKeyStrMark;
		private List<float> SokuteiSwitchKeyStrFontSize;
		private Stopwatch OperationBtnSw;
		private Stopwatch TextDisp1Sw;
		private int PanelDispVolPrevious;
		private EnumPanelKindKeisoku PanelKindPrevious;
		private List<int> Ptn_EachPanelMaxVol;
		private List<Size_Class> Ptn_PanelSize;
		private int AvrCnt;
		private int AvrCntDef;
		/// <summary>
		/// Start and stop instants of the measurement run. Storage_Class writes them as the Start
		/// and Stop rows of the CSV, and it computes each data row's time from OcnStartTime.
		/// </summary>
		public DateTime OcnStartTime;
		public DateTime OcnStopTime;
		public Stopwatch OcnSw;
		public object OcnSwLock;
		public object OcnCntLock;
		public TimeSpan Pk541TsDisp;
		private TimeSpan Pk543TsDisp;
		private List<PictureBox> ListSetsuzokuBtn;
		private object LockOperationStopRequest;
		private List<StructArpInfo> AANetMountainArpTable;
		private bool DispCheckBox540_Value;
		public bool AnalogOutSettingExitFlag;
		/// <summary>
		/// One five-list layout set per grid pattern, 1x1 through 4x3, each built like the
		/// unsuffixed Ptn_ set above; the lists of one pattern share their indexing.
		/// </summary>
		private List<Pos_Class> Ptn_1x1_PanelPos;
		private List<Pos_Class> Ptn_1x1_UnitPos;
		private List<Size_Class> Ptn_1x1_UnitSize;
		private List<int> Ptn_1x1_UnitFontSize;
		private List<Color> Ptn_1x1_UnitColor;
		private List<Pos_Class> Ptn_1x2_PanelPos;
		private List<Pos_Class> Ptn_1x2_UnitPos;
		private List<Size_Class> Ptn_1x2_UnitSize;
		private List<int> Ptn_1x2_UnitFontSize;
		private List<Color> Ptn_1x2_UnitColor;
		private List<Pos_Class> Ptn_2x2_PanelPos;
		private List<Pos_Class> Ptn_2x2_UnitPos;
		private List<Size_Class> Ptn_2x2_UnitSize;
		private List<int> Ptn_2x2_UnitFontSize;
		private List<Color> Ptn_2x2_UnitColor;
		private List<Pos_Class> Ptn_3x2_PanelPos;
		private List<Pos_Class> Ptn_3x2_UnitPos;
		private List<Size_Class> Ptn_3x2_UnitSize;
		private List<int> Ptn_3x2_UnitFontSize;
		private List<Color> Ptn_3x2_UnitColor;
		private List<Pos_Class> Ptn_3x3_PanelPos;
		private List<Pos_Class> Ptn_3x3_UnitPos;
		private List<Size_Class> Ptn_3x3_UnitSize;
		private List<int> Ptn_3x3_UnitFontSize;
		private List<Color> Ptn_3x3_UnitColor;
		private List<Pos_Class> Ptn_4x3_PanelPos;
		private List<Pos_Class> Ptn_4x3_UnitPos;
		private List<Size_Class> Ptn_4x3_UnitSize;
		private List<int> Ptn_4x3_UnitFontSize;
		private List<Color> Ptn_4x3_UnitColor;
		/// <summary>
		/// Service objects kept in static fields so that other classes reach one shared instance
		/// through the BaseForm type without a form reference; they are null until assigned.
		/// </summary>
		public static Msr_Class Msr;
		public static Ocn_Class Ocn1;
		public static CommSERIAL_Class CommSERIAL;
		public static Hub_Class Hub;
		public static FileXml_Class FileXml1;
		public static Tcp_Class Tcp1;
		public static MODBUS_Tcp_Class MODBUS_Tcp1;
		public static Storage_Class Storage1;
		private Lcd_Class Lcd_Bl;
		public static BaseUnit_Class BaseUnit1;
		public static HubChart_Class HubChart1;
		private Direct_Class Direct1;
		private Thread BaseFormThread;
		/// <summary>
		/// Declared volatile so that a thread polling it sees a write made by another thread
		/// without taking a lock.
		/// </summary>
		public static volatile int FormLoadCompleted;
		/// <summary>
		/// One AutoResetEvent slot and one suspend flag per ThreadEnum value, indexed by
		/// (int)ThreadEnum, with ENUM_MAX giving the length; the event slots start null.
		/// </summary>
		public static AutoResetEvent[] AutoEvent = new AutoResetEvent[(int)ThreadEnum.ENUM_MAX];
		public static bool[] AutoEventSuspendFlag = new bool[(int)ThreadEnum.ENUM_MAX];
		private bool BaseTimer2_DoFlag;
		private Thread BaseTimer2_Thread1;
		private int BaseTimer2_Thread1_ID;
		private ThreadInfoEnum BaseTimer2_ThreadInfo;
		private int TimerFreeCnt;
		/// <summary>
		/// Static and readonly, so every instance and thread that locks on it shares the same
		/// monitor.
		/// </summary>
		public static readonly object LockThinCnt = new object();
		private object SamplingIntervalCntLock = new object();
		private bool OperationFlag;
		private bool StartUpOperationFlag;
		public bool OperationBtn_Click_Flag;
		public bool OperationAutoStopFlag;
		private bool OperationStopRequestFlag;
		public bool AnalogOutSettingRequestFlag;
		private bool ExTriggerEnableFlag;
		public ushort OcnCnt;
		private int SamplingIntervalCnt;
		public static uint SamplingIntervalCntDef;
		public static Stopwatch SamplingIntervalSw = new Stopwatch();
		public static TimeSpan SamplingIntervalTimeDef;
		private uint Pk542CntDisp;
		private TimeSpan IntervalLimit = TimeSpan.FromSeconds(1);           // これ以上の計測間隔ならチャートを同時に描画する
		private TimeSpan Pk541TsMAX = CONST.MSR_SEC_MAX_TS;
		private uint Pk542CntMAX = 14533u;                                    // ﾁｬﾝﾈﾙ当たりの計測ﾃﾞｰﾀ最大数 (Sampling_OverCount1)
		private TimeSpan Pk543TsMAX = CONST.MSR_SEC_MAX_TS;
		public bool ScanIPadrExitFlag;
		public LANGUAGE_KIND_Enum LangKind;
		public CultureInfo LanguageKind_ci;
		private List<Control> AllControls;
		private bool CheckAllInvFlag;
		private bool CheckBox391Checkd;
		private bool DateTimePicker740GotFocusFlag;
		private bool DateTimePicker741GotFocusFlag;
		private bool DispCheckBox506_Value;
		private bool DispCheckBox507_Value;
		private bool KankyouSettei_ReBootFlag;
		public static bool AnaSaveFlg;
		/// <summary>
		/// Twelve analog unit records shared statically; ImageListAnalogChKeyON,
		/// ImageListAnalogChKeyOFF and SubPanel use the same length of 12.
		/// </summary>
		public static StructAnalogUnit[] AnalogData = new StructAnalogUnit[12];
		public static int DispAnalogNo;
		public static int DispAnalogOffset;
		public static int DispAnalogOffset1s;
		/// <summary>
		/// All six display slots start at -1 instead of the array default 0, so an unset slot
		/// cannot be read as index 0. AnalogSettei_DispONOFF_Flag is the matching six-entry on/off
		/// array.
		/// </summary>
		private static int[] AnalogSettei_DispChNo = new int[6] { -1, -1, -1, -1, -1, -1 };
		private static bool[] AnalogSettei_DispONOFF_Flag = new bool[6];
		private static List<PictureBox> OutEnableChBtnList = new List<PictureBox>();
		private static Image[] ImageListAnalogChKeyON = new Image[12];
		private static Image[] ImageListAnalogChKeyOFF = new Image[12];
		private List<Label> AnalogIV_Select_LabelList = new List<Label>();
		public static List<PictureBox> AnalogIV_Select_PictureBoxUpList = new List<PictureBox>();
		public static List<PictureBox> HubUnitSelect_PictureBoxUpList = new List<PictureBox>();
		public static List<PictureBox> HubUnitSelect_PictureBoxDownList = new List<PictureBox>();
		public static List<PictureBox> HubChSelect_PictureBoxUpList = new List<PictureBox>();
		public static List<PictureBox> HubChSelect_PictureBoxDownList = new List<PictureBox>();
		public static List<PictureBox> Hub_VTH_Select_PictureBoxUpList = new List<PictureBox>();
		private PictureKey_Pk201_Class Pk201;
		private static PictureKey_Pk209_Class Pk209;
		private PictureKey_Pk401_Class Pk401;
		public PictureKey_Pk1301_Class Pk1301;
		private PictureKey_Pk3031_Class Pk3031;
		/// <summary>
		/// Four static groups of six key objects each; the slots start null.
		/// </summary>
		private static PictureKey_Pk22x_Class[] Pk22x = new PictureKey_Pk22x_Class[6];
		private static PictureKey_Pk25x_Class[] Pk25x = new PictureKey_Pk25x_Class[6];
		private static PictureKey_Pk26x_Class[] Pk26x = new PictureKey_Pk26x_Class[6];
		private static PictureKey_Pk27x_Class[] Pk27x = new PictureKey_Pk27x_Class[6];
		private static PictureKey_Pk501_Class Pk501;
		private static PictureKey_Pk502_Class Pk502;
		private static PictureKey_Pk503_Class Pk503;
		private static PictureKey_Pk504_Class Pk504;
		private static PictureKey_Pk505_Class Pk505;
		private static PictureKey_Pk511_Class Pk511;
		private static PictureKey_Pk512_Class Pk512;
		private static PictureKey_Pk513_Class Pk513;
		private static PictureKey_Pk514_Class Pk514;
		private uint Pk503CntMAX = 65536u;
		public static List<PictureBox> ListChartChKey = new List<PictureBox>();
		public static List<PictureBox> ListChartVTH_Key = new List<PictureBox>();
		private List<PictureBox> ListHubEnableChBtn = new List<PictureBox>();
		private Image ImageChartStartStopON;
		private Image ImageChartStartStopOFF;
		private static SubPanel_Class[] SubPanel = new SubPanel_Class[12];
		/// <summary>
		/// Seven tab keys share one index across ListPictureBoxON, ListPictureBoxOFF, the two
		/// bitmap lists and SwitchKeyPos, so adding a tab means extending all five.
		/// </summary>
		private List<PictureBox> ListPictureBoxON = new List<PictureBox> { new PictureBox(), new PictureBox(), new PictureBox(), new PictureBox(), new PictureBox(), new PictureBox(), new PictureBox() };
		private List<PictureBox> ListPictureBoxOFF = new List<PictureBox> { new PictureBox(), new PictureBox(), new PictureBox(), new PictureBox(), new PictureBox(), new PictureBox(), new PictureBox() };
		private List<Bitmap> ListPictureBoxBitmapNameON = new List<Bitmap> { Resources.tab_measurementSet_s, Resources.tab_measurement_s, Resources.tab_graph_s, Resources.tab_file_s, Resources.tab_environment_s, Resources.tab_connection_s, Resources.tab_analogue_s };
		private List<Bitmap> ListPictureBoxBitmapNameOFF = new List<Bitmap> { Resources.tab_measurementSet, Resources.tab_measurement, Resources.tab_graph, Resources.tab_file, Resources.tab_environment, Resources.tab_connection, Resources.tab_analogue };
		/// <summary>
		/// Top-left corner {x, y} per tab key. x steps by 112 and y stays at 33, so key 3 sits at
		/// (336, 33).
		/// </summary>
		private int[,] SwitchKeyPos = new int[7, 2] { { 0, 33 }, { 112, 33 }, { 224, 33 }, { 336, 33 }, { 448, 33 }, { 560, 33 }, { 672, 33 } };
		private List<PictureBox> ListSetsuzokuMark = new List<PictureBox>();
		private List<Label> ListSetsuzokuLabel_ChNo = new List<Label>();
		private List<Label> ListSetsuzokuLabel_OKNGNA = new List<Label>();
		public int SetsuzokuSub_DispUnitNo;
		public int SetsuzokuSub_DispChNo;
		/// <summary>
		/// Column header texts for list views: two two-column sets and one six-column info set.
		/// </summary>
		private List<string> LIST_CLMN_STR1 = new List<string> { "Item", "Value" };
		private List<string> LIST_CLMN_STR2 = new List<string> { "Message", "Time" };
		private List<string> LIST_CLMN_INFO_STR = new List<string> { "ExConnectInfo", "Mountain Vol", "Mountain No", "Unit Vol", "Hub Vol", "Analog Vol" };

		/// <summary>
		/// P/Invoke binds on first call, so on a system without coredll.dll this call, not form
		/// loading, throws DllNotFoundException.
		/// </summary>
		[DllImport("coredll.dll")]
		private static extern bool KernelIoControl(int dwIoControlCode, IntPtr lpInBuf, int nInBufSize, IntPtr lpOutBuf, int nOutBufSize, ref int lpBytesReturned);

		[DllImport("user32.dll")]
		private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

		/// <summary>
		/// Special hWndInsertAfter value that makes SetWindowPos place the window above all
		/// non-topmost windows.
		/// </summary>
		private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

		[DllImport("user32.dll")]
		private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll")]
		private static extern bool UpdateWindow(IntPtr hWnd);

		/// <summary>
		/// High-resolution counter pair. Elapsed seconds equal the difference between two counter
		/// readings divided by the frequency; both calls return nonzero on success.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern int QueryPerformanceCounter(ref long lpPerformanceCount);

		[DllImport("kernel32.dll")]
		private static extern int QueryPerformanceFrequency(ref long lpFrequency);

		/// <summary>
		/// Resolves an IPv4 address into pMacAddr. PhyAddrLen carries the buffer length in and the
		/// written length out, and both addresses are passed as IPv4 values packed into an int.
		/// </summary>
		[DllImport("iphlpapi.dll")]
		private static extern int SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref int PhyAddrLen);

		/// <summary>
		/// Called once with a size to learn the needed buffer; when the buffer is too small it
		/// returns ERROR_INSUFFICIENT_BUFFER and writes the required size into pdwSize.
		/// </summary>
		[DllImport("iphlpapi.dll")]
		private static extern int GetIpNetTable(IntPtr pIpNetTable, ref int pdwSize, bool bOrder);

		[DllImport("iphlpapi.dll")]
		private static extern void FreeMibTable(IntPtr Memory);

		/// <summary>
		/// Win32 error code for a too-small buffer.
		/// </summary>
		private const int ERROR_INSUFFICIENT_BUFFER = 122;
	}
}
