/*
 * Sets up the starting state of the form before its designer controls exist. It allocates
 * fixed-size arrays, empty lists and lock objects, and gives scalar fields their start values. It
 * also fills read-only lookup tables that come in three shapes: 15-entry lists for the switch
 * keys, 6-entry lists with one entry per panel pattern, and 10-entry lists describing the units
 * inside one panel of a given pattern. Every assignment runs before the closing
 * InitializeComponent call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;
using System.Net.Sockets;
using System.ComponentModel.Design;
using MultiChAnemo1.Properties;


namespace MultiChAnemo1
{
	public partial class BaseForm : Form
	{
		/// <summary>
		/// Field setup comes first and InitializeComponent comes last. Anything InitializeComponent
		/// reaches, such as an event raised while controls are built, therefore already sees these
		/// fields assigned rather than null, zero or false.
		/// </summary>
		public BaseForm()
		{
			this.ListKeisokuSokutei_GUI_ChkBox = new List<PictureBox>();
			// A rectangular 4 by 13 array with every element true, so GetLength(0) is 4 and
			// GetLength(1) is 13. Valid indexes run from [0,0] to [3,12]; anything outside throws
			// IndexOutOfRangeException.
			this.SET_AUTO_RESET_UNIT_SCAN = new bool[,]
			{
				{
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true
				},
				{
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true
				},
				{
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true
				},
				{
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true
				}
			};
			// Same shape and contents as SET_AUTO_RESET_UNIT_SCAN, but a separate array instance,
			// so writing an element of one leaves the other unchanged.
			this.SET_AUTO_RESET_MSR = new bool[,]
			{
				{
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true
				},
				{
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true
				},
				{
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true
				},
				{
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true,
					true
				}
			};
			// Zero-filled counters of length 6, the same length as Pk22x_Cnt below. Indexes 0 to 5
			// are valid.
			this.Pk25x_Cnt = new int[6];
			this.Pk26x_Cnt = new int[6];
			this.Pk27x_Cnt = new int[6];
			this.HubUnitSelect_LabelList = new List<Label>();
			this.HubChSelect_LabelList = new List<Label>();
			this.Hub_VTH_Select_LabelList = new List<Label>();
			// Fixed-length buffers, 32 and 64 bytes, starting all zero. Any copy into them must
			// stay within Length, because arrays do not grow.
			this.SSID_Byte = new byte[32];
			this.PASS_Byte = new byte[64];
			// Both check-box images are read once here and kept in fields, so later code can
			// switch between them without going back to Resources.
			this.ImageChkBoxON = Resources.check_on;
			this.ImageChkBoxOFF = Resources.check_off;
			// These Ptn_ lists start empty and are separate objects from the per-pattern tables
			// filled further down.
			this.Ptn_PanelPos = new List<Pos_Class>();
			this.Ptn_UnitPos = new List<Pos_Class>();
			this.Ptn_UnitSize = new List<Size_Class>();
			this.Ptn_UnitFontSize = new List<int>();
			this.Ptn_UnitColor = new List<Color>();
			// Starts at -1, which lies outside the index range of any list.
			this.RenameListIndexNo = -1;
			// Image arrays of 12 and 3 slots. Every slot is null until something assigns it, so
			// reading a slot before that yields null.
			this.ImageListChartChKeyON = new Image[12];
			this.ImageListChartChKeyOFF = new Image[12];
			this.ImageListChartVTH_KeyON = new Image[3];
			this.ImageListChartVTH_KeyOFF = new Image[3];
			// A dedicated lock object, created once for the life of the form. Replacing it later
			// would let two threads lock different instances, and they would then no longer
			// exclude each other.
			this.LockListView2 = new object();
			this.TEXT1_DISP_LINE_MAX = 100;
			// Starts at -1 rather than the int default of 0.
			this.ThreadBaseFormFlg = -1;
			this.LcdBackLightOffTimeLock = new object();
			this.Pk22x_Cnt = new int[6];
			this.OutEnableChPictureBoxList = new List<PictureBox>();
			// 15 slots, matching the 15 entries in each SokuteiSwitchKey list below.
			this.ImageSokuteiChKeyON = new Image[15];
			this.ImageSokuteiChKeyOFF = new Image[15];
			// One entry per switch key, 15 in all. Entries 0 to 13 are identical. Entry 14 differs
			// only in OFF_Key, which is Color.HotPink instead of CONST.BTN_COLOR_FALSE1.
			this.SokuteiSwitchKeyColor = new List<KeyColor_Class>
			{
				new KeyColor_Class
				{
					// ON_Str and OFF_Str are Color.White in all 15 entries, so only the key colour
					// differs between the two states.
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = CONST.BTN_COLOR_FALSE1
				},
				new KeyColor_Class
				{
					ON_Str = Color.White,
					ON_Key = CONST.BTN_COLOR_TRUE1,
					OFF_Str = Color.White,
					OFF_Key = Color.HotPink
				}
			};
			// Entries 0 to 13 use switch_on. Entry 14 uses btn_stop here and btn_start in the OFF
			// list, so that key shows different artwork from the rest.
			this.SokuteiSwitchKeyBitmapNameON = new List<Bitmap>
			{
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.switch_on,
				Resources.btn_stop
			};
			// Must stay in the same order and count as the ON list: index i in both lists refers
			// to the same key.
			this.SokuteiSwitchKeyBitmapNameOFF = new List<Bitmap>
			{
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.switch_off,
				Resources.btn_start
			};
			// One of three 15-entry position tables. Entries 0 to 11 share x = 12, y = 2, entries
			// 12 and 13 have their own values, and entry 14 is x = 0, y = 0.
			this.SokuteiSwitchKeyStrPosEN_US = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 7,
					y = 9
				},
				new Pos_Class
				{
					x = 17,
					y = 3
				},
				new Pos_Class
				{
					x = 0,
					y = 0
				}
			};
			// Compared with the EN_US table, the first twelve entries move from y = 2 to y = 5,
			// entry 12 is x = 7, y = 7 instead of 9, and entry 13 is y = 6 instead of 3.
			this.SokuteiSwitchKeyStrPosZH_CN = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 7,
					y = 7
				},
				new Pos_Class
				{
					x = 17,
					y = 6
				},
				new Pos_Class
				{
					x = 0,
					y = 0
				}
			};
			// Matches SokuteiSwitchKeyStrPosEN_US at every index except 13, where y is 4 here and
			// 3 there. Its Pos_Class objects are separate instances, so editing one table does not
			// change the other.
			this.SokuteiSwitchKeyStrPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 12,
					y = 2
				},
				new Pos_Class
				{
					x = 7,
					y = 9
				},
				new Pos_Class
				{
					x = 17,
					y = 4
				},
				new Pos_Class
				{
					x = 0,
					y = 0
				}
			};
			// Label text in key order. Indexes 0 to 11 take CONST.ListChStr[0] to [11], so
			// ListChStr needs at least 12 entries. Indexes 12, 13 and 14 are the trigger, average
			// and start/stop strings.
			this.SokuteiSwitchKeyStrMark = new List<string>
			{
				CONST.ListChStr[0],
				CONST.ListChStr[1],
				CONST.ListChStr[2],
				CONST.ListChStr[3],
				CONST.ListChStr[4],
				CONST.ListChStr[5],
				CONST.ListChStr[6],
				CONST.ListChStr[7],
				CONST.ListChStr[8],
				CONST.ListChStr[9],
				CONST.ListChStr[10],
				CONST.ListChStr[11],
				Resources.EX_TRIGGER_KEY_STRING,
				Resources.EX_AVERAGE_KEY_STRING,
				Resources.EX_START_STOP_KEY_STRING
			};
			// Font size per key in the same order: 14 for the twelve ListChStr keys, 10 for the
			// trigger key, 12 for the average key and 14 for start/stop.
			this.SokuteiSwitchKeyStrFontSize = new List<float>
			{
				14f,
				14f,
				14f,
				14f,
				14f,
				14f,
				14f,
				14f,
				14f,
				14f,
				14f,
				14f,
				10f,
				12f,
				14f
			};
			// A new Stopwatch is not running and reads zero elapsed time until Start is called on
			// it.
			this.OperationBtnSw = new Stopwatch();
			this.TextDisp1Sw = new Stopwatch();
			// These start values agree with each other: PTN_4x3 is the pattern whose position
			// table has 12 entries, and 12 is also the last value in Ptn_EachPanelMaxVol.
			this.PanelDispVolPrevious = 12;
			this.PanelKindPrevious = EnumPanelKindKeisoku.PTN_4x3;
			// Ordered 1x1, 1x2, 2x2, 3x2, 3x3, 4x3. Each value equals the entry count of the
			// matching Ptn_*_PanelPos list, for example 3x3 gives 9, so changing a position list
			// means changing this count too.
			this.Ptn_EachPanelMaxVol = new List<int>
			{
				1,
				2,
				4,
				6,
				9,
				12
			};
			// Panel size per pattern, in the same six-pattern order as Ptn_EachPanelMaxVol.
			this.Ptn_PanelSize = new List<Size_Class>
			{
				new Size_Class
				{
					// For 1x1 the single panel is 553 by 333; the other five patterns follow in
					// order.
					Width = 553,
					Height = 333
				},
				new Size_Class
				{
					Width = 612,
					Height = 193
				},
				new Size_Class
				{
					Width = 297,
					Height = 193
				},
				new Size_Class
				{
					Width = 197,
					Height = 193
				},
				new Size_Class
				{
					Width = 197,
					Height = 129
				},
				new Size_Class
				{
					Width = 151,
					Height = 129
				}
			};
			// The only 1x1 position.
			this.Ptn_1x1_PanelPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 43,
					y = 38
				}
			};
			// Both entries share x = 10; their y values differ by 198, which is the 193 Height of
			// a 1x2 panel plus 5.
			this.Ptn_1x2_PanelPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 10,
					y = 5
				},
				new Pos_Class
				{
					x = 10,
					y = 203
				}
			};
			// The x values 12 and 323 differ by 311, which is the 297 Width plus 14.
			this.Ptn_2x2_PanelPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 12,
					y = 5
				},
				new Pos_Class
				{
					x = 323,
					y = 5
				},
				new Pos_Class
				{
					x = 12,
					y = 203
				},
				new Pos_Class
				{
					x = 323,
					y = 203
				}
			};
			// The x values step by 207, which is the 197 Width plus 10. The y values step by 199,
			// which is the 193 Height plus 6.
			this.Ptn_3x2_PanelPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 10,
					y = 6
				},
				new Pos_Class
				{
					x = 217,
					y = 6
				},
				new Pos_Class
				{
					x = 424,
					y = 6
				},
				new Pos_Class
				{
					x = 10,
					y = 205
				},
				new Pos_Class
				{
					x = 217,
					y = 205
				},
				new Pos_Class
				{
					x = 424,
					y = 205
				}
			};
			// The x values step by 206, which is the 197 Width plus 9. The y values step by 132,
			// which is the 129 Height plus 3.
			this.Ptn_3x3_PanelPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 11,
					y = 3
				},
				new Pos_Class
				{
					x = 217,
					y = 3
				},
				new Pos_Class
				{
					x = 423,
					y = 3
				},
				new Pos_Class
				{
					x = 11,
					y = 135
				},
				new Pos_Class
				{
					x = 217,
					y = 135
				},
				new Pos_Class
				{
					x = 423,
					y = 135
				},
				new Pos_Class
				{
					x = 11,
					y = 267
				},
				new Pos_Class
				{
					x = 217,
					y = 267
				},
				new Pos_Class
				{
					x = 423,
					y = 267
				}
			};
			// Worked example: the x values 5, 162, 319 and 476 step by 157, which is the 151 Width
			// plus 6. The y values 4, 137 and 270 step by 133, which is the 129 Height plus 4. The
			// last panel's Width then ends at 476 + 151 = 627.
			this.Ptn_4x3_PanelPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 5,
					y = 4
				},
				new Pos_Class
				{
					x = 162,
					y = 4
				},
				new Pos_Class
				{
					x = 319,
					y = 4
				},
				new Pos_Class
				{
					x = 476,
					y = 4
				},
				new Pos_Class
				{
					x = 5,
					y = 137
				},
				new Pos_Class
				{
					x = 162,
					y = 137
				},
				new Pos_Class
				{
					x = 319,
					y = 137
				},
				new Pos_Class
				{
					x = 476,
					y = 137
				},
				new Pos_Class
				{
					x = 5,
					y = 270
				},
				new Pos_Class
				{
					x = 162,
					y = 270
				},
				new Pos_Class
				{
					x = 319,
					y = 270
				},
				new Pos_Class
				{
					x = 476,
					y = 270
				}
			};
			// Ten unit entries per pattern: entry 0 on its own, then three rows of three (1 to 3,
			// 4 to 6, 7 to 9), each row sharing one y value. The y values step by the unit Height
			// plus 1: here 1 + 82 + 1 = 84, and the last row ends at 250 + 82 = 332, one below the
			// 333 panel Height.
			this.Ptn_1x1_UnitPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 1,
					y = 1
				},
				new Pos_Class
				{
					x = 1,
					y = 84
				},
				new Pos_Class
				{
					x = 84,
					y = 84
				},
				new Pos_Class
				{
					x = 415,
					y = 84
				},
				new Pos_Class
				{
					x = 1,
					y = 167
				},
				new Pos_Class
				{
					x = 84,
					y = 167
				},
				new Pos_Class
				{
					x = 415,
					y = 167
				},
				new Pos_Class
				{
					x = 1,
					y = 250
				},
				new Pos_Class
				{
					x = 84,
					y = 250
				},
				new Pos_Class
				{
					x = 415,
					y = 250
				}
			};
			// Rows step by 48, which is the 47 Height plus 1. The last row ends at 145 + 47 = 192,
			// inside the 193 panel Height.
			this.Ptn_1x2_UnitPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 1,
					y = 1
				},
				new Pos_Class
				{
					x = 1,
					y = 49
				},
				new Pos_Class
				{
					x = 41,
					y = 49
				},
				new Pos_Class
				{
					x = 529,
					y = 49
				},
				new Pos_Class
				{
					x = 1,
					y = 97
				},
				new Pos_Class
				{
					x = 41,
					y = 97
				},
				new Pos_Class
				{
					x = 529,
					y = 97
				},
				new Pos_Class
				{
					x = 1,
					y = 145
				},
				new Pos_Class
				{
					x = 41,
					y = 145
				},
				new Pos_Class
				{
					x = 529,
					y = 145
				}
			};
			// Same row spacing as 1x2. Only the third-column x value changes, to 214.
			this.Ptn_2x2_UnitPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 1,
					y = 1
				},
				new Pos_Class
				{
					x = 1,
					y = 49
				},
				new Pos_Class
				{
					x = 41,
					y = 49
				},
				new Pos_Class
				{
					x = 214,
					y = 49
				},
				new Pos_Class
				{
					x = 1,
					y = 97
				},
				new Pos_Class
				{
					x = 41,
					y = 97
				},
				new Pos_Class
				{
					x = 214,
					y = 97
				},
				new Pos_Class
				{
					x = 1,
					y = 145
				},
				new Pos_Class
				{
					x = 41,
					y = 145
				},
				new Pos_Class
				{
					x = 214,
					y = 145
				}
			};
			// Entry 9 differs from entries 3 and 6: it has x = 119 instead of 129.
			this.Ptn_3x2_UnitPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 1,
					y = 1
				},
				new Pos_Class
				{
					x = 1,
					y = 49
				},
				new Pos_Class
				{
					x = 41,
					y = 49
				},
				new Pos_Class
				{
					x = 129,
					y = 49
				},
				new Pos_Class
				{
					x = 1,
					y = 97
				},
				new Pos_Class
				{
					x = 41,
					y = 97
				},
				new Pos_Class
				{
					x = 129,
					y = 97
				},
				new Pos_Class
				{
					x = 1,
					y = 145
				},
				new Pos_Class
				{
					x = 41,
					y = 145
				},
				new Pos_Class
				{
					x = 119,
					y = 145
				}
			};
			// Rows step by 32, which is the 31 Height plus 1. The last row ends at 97 + 31 = 128,
			// one below the 129 panel Height.
			this.Ptn_3x3_UnitPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 1,
					y = 1
				},
				new Pos_Class
				{
					x = 1,
					y = 33
				},
				new Pos_Class
				{
					x = 40,
					y = 33
				},
				new Pos_Class
				{
					x = 129,
					y = 33
				},
				new Pos_Class
				{
					x = 1,
					y = 65
				},
				new Pos_Class
				{
					x = 40,
					y = 65
				},
				new Pos_Class
				{
					x = 129,
					y = 65
				},
				new Pos_Class
				{
					x = 1,
					y = 97
				},
				new Pos_Class
				{
					x = 40,
					y = 97
				},
				new Pos_Class
				{
					x = 119,
					y = 97
				}
			};
			// Entry 9 is x = 90, while entries 3 and 6 are x = 100.
			this.Ptn_4x3_UnitPos = new List<Pos_Class>
			{
				new Pos_Class
				{
					x = 1,
					y = 1
				},
				new Pos_Class
				{
					x = 1,
					y = 33
				},
				new Pos_Class
				{
					x = 28,
					y = 33
				},
				new Pos_Class
				{
					x = 100,
					y = 33
				},
				new Pos_Class
				{
					x = 1,
					y = 65
				},
				new Pos_Class
				{
					x = 28,
					y = 65
				},
				new Pos_Class
				{
					x = 100,
					y = 65
				},
				new Pos_Class
				{
					x = 1,
					y = 97
				},
				new Pos_Class
				{
					x = 28,
					y = 97
				},
				new Pos_Class
				{
					x = 90,
					y = 97
				}
			};
			// Entry 0 is always the panel Width minus 2. Placed at x = 1, it therefore ends one
			// short of the panel edge: 553 - 2 = 551 here.
			this.Ptn_1x1_UnitSize = new List<Size_Class>
			{
				new Size_Class
				{
					Width = 551,
					Height = 82
				},
				new Size_Class
				{
					Width = 82,
					Height = 82
				},
				new Size_Class
				{
					Width = 363,
					Height = 82
				},
				new Size_Class
				{
					Width = 137,
					Height = 82
				},
				new Size_Class
				{
					Width = 82,
					Height = 82
				},
				new Size_Class
				{
					Width = 363,
					Height = 82
				},
				new Size_Class
				{
					Width = 137,
					Height = 82
				},
				new Size_Class
				{
					Width = 82,
					Height = 82
				},
				new Size_Class
				{
					Width = 363,
					Height = 82
				},
				new Size_Class
				{
					Width = 137,
					Height = 82
				}
			};
			// Entry 0 is 612 - 2 = 610. The third column ends at 529 + 82 = 611.
			this.Ptn_1x2_UnitSize = new List<Size_Class>
			{
				new Size_Class
				{
					Width = 610,
					Height = 47
				},
				new Size_Class
				{
					Width = 39,
					Height = 47
				},
				new Size_Class
				{
					Width = 488,
					Height = 47
				},
				new Size_Class
				{
					Width = 82,
					Height = 47
				},
				new Size_Class
				{
					Width = 39,
					Height = 47
				},
				new Size_Class
				{
					Width = 488,
					Height = 47
				},
				new Size_Class
				{
					Width = 82,
					Height = 47
				},
				new Size_Class
				{
					Width = 39,
					Height = 47
				},
				new Size_Class
				{
					Width = 488,
					Height = 47
				},
				new Size_Class
				{
					Width = 82,
					Height = 47
				}
			};
			// Entry 0 is 297 - 2 = 295. The third column ends at 214 + 82 = 296.
			this.Ptn_2x2_UnitSize = new List<Size_Class>
			{
				new Size_Class
				{
					Width = 295,
					Height = 47
				},
				new Size_Class
				{
					Width = 39,
					Height = 47
				},
				new Size_Class
				{
					Width = 174,
					Height = 47
				},
				new Size_Class
				{
					Width = 82,
					Height = 47
				},
				new Size_Class
				{
					Width = 39,
					Height = 47
				},
				new Size_Class
				{
					Width = 174,
					Height = 47
				},
				new Size_Class
				{
					Width = 82,
					Height = 47
				},
				new Size_Class
				{
					Width = 39,
					Height = 47
				},
				new Size_Class
				{
					Width = 174,
					Height = 47
				},
				new Size_Class
				{
					Width = 82,
					Height = 47
				}
			};
			// Entry 9 is 10 wider than entries 3 and 6 and starts 10 further left. Both therefore
			// end at the same point: 129 + 67 = 119 + 77 = 196, the 197 panel Width minus 1.
			this.Ptn_3x2_UnitSize = new List<Size_Class>
			{
				new Size_Class
				{
					Width = 195,
					Height = 47
				},
				new Size_Class
				{
					Width = 39,
					Height = 47
				},
				new Size_Class
				{
					Width = 94,
					Height = 47
				},
				new Size_Class
				{
					Width = 67,
					Height = 47
				},
				new Size_Class
				{
					Width = 39,
					Height = 47
				},
				new Size_Class
				{
					Width = 94,
					Height = 47
				},
				new Size_Class
				{
					Width = 67,
					Height = 47
				},
				new Size_Class
				{
					Width = 39,
					Height = 47
				},
				new Size_Class
				{
					Width = 94,
					Height = 47
				},
				new Size_Class
				{
					Width = 77,
					Height = 47
				}
			};
			// Same right-edge rule as 3x2: 129 + 67 and 119 + 77 both give 196.
			this.Ptn_3x3_UnitSize = new List<Size_Class>
			{
				new Size_Class
				{
					Width = 195,
					Height = 31
				},
				new Size_Class
				{
					Width = 38,
					Height = 31
				},
				new Size_Class
				{
					Width = 95,
					Height = 31
				},
				new Size_Class
				{
					Width = 67,
					Height = 31
				},
				new Size_Class
				{
					Width = 38,
					Height = 31
				},
				new Size_Class
				{
					Width = 95,
					Height = 31
				},
				new Size_Class
				{
					Width = 67,
					Height = 31
				},
				new Size_Class
				{
					Width = 38,
					Height = 31
				},
				new Size_Class
				{
					Width = 95,
					Height = 31
				},
				new Size_Class
				{
					Width = 77,
					Height = 31
				}
			};
			// Worked example: 100 + 50 = 90 + 60 = 150, and entry 0 is 151 - 2 = 149. In every
			// pattern the third column and entry 0 end at the panel Width minus 1.
			this.Ptn_4x3_UnitSize = new List<Size_Class>
			{
				new Size_Class
				{
					Width = 149,
					Height = 31
				},
				new Size_Class
				{
					Width = 26,
					Height = 31
				},
				new Size_Class
				{
					Width = 74,
					Height = 31
				},
				new Size_Class
				{
					Width = 50,
					Height = 31
				},
				new Size_Class
				{
					Width = 26,
					Height = 31
				},
				new Size_Class
				{
					Width = 74,
					Height = 31
				},
				new Size_Class
				{
					Width = 50,
					Height = 31
				},
				new Size_Class
				{
					Width = 26,
					Height = 31
				},
				new Size_Class
				{
					Width = 74,
					Height = 31
				},
				new Size_Class
				{
					Width = 60,
					Height = 31
				}
			};
			// Font size per unit entry, in the same 10-entry order as the position and size
			// tables. The size shrinks as panels get smaller: 42, 26, 24, 22, 16 and 14 across the
			// six patterns.
			this.Ptn_1x1_UnitFontSize = new List<int>
			{
				42,
				42,
				42,
				42,
				42,
				42,
				42,
				42,
				42,
				42
			};
			this.Ptn_1x2_UnitFontSize = new List<int>
			{
				26,
				26,
				26,
				26,
				26,
				26,
				26,
				26,
				26,
				26
			};
			this.Ptn_2x2_UnitFontSize = new List<int>
			{
				24,
				24,
				24,
				24,
				24,
				24,
				24,
				24,
				24,
				24
			};
			// The only pattern whose entry 0 differs from its other entries: 18 against 22.
			this.Ptn_3x2_UnitFontSize = new List<int>
			{
				18,
				22,
				22,
				22,
				22,
				22,
				22,
				22,
				22,
				22
			};
			this.Ptn_3x3_UnitFontSize = new List<int>
			{
				16,
				16,
				16,
				16,
				16,
				16,
				16,
				16,
				16,
				16
			};
			this.Ptn_4x3_UnitFontSize = new List<int>
			{
				14,
				14,
				14,
				14,
				14,
				14,
				14,
				14,
				14,
				14
			};
			// Colour pattern shared by all six patterns: entries 0, 1, 4 and 7 use RGB 106, 123,
			// 164; entries 2, 5 and 8 are Black; entries 3, 6 and 9 are LightGray.
			this.Ptn_1x1_UnitColor = new List<Color>
			{
				Color.FromArgb(106, 123, 164),
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray
			};
			// Same contents as the 1x1 list but a separate list object, so a change to one
			// pattern's colours does not carry over to the others.
			this.Ptn_1x2_UnitColor = new List<Color>
			{
				Color.FromArgb(106, 123, 164),
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray
			};
			this.Ptn_2x2_UnitColor = new List<Color>
			{
				Color.FromArgb(106, 123, 164),
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray
			};
			this.Ptn_3x2_UnitColor = new List<Color>
			{
				Color.FromArgb(106, 123, 164),
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray
			};
			this.Ptn_3x3_UnitColor = new List<Color>
			{
				Color.FromArgb(106, 123, 164),
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray
			};
			this.Ptn_4x3_UnitColor = new List<Color>
			{
				Color.FromArgb(106, 123, 164),
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray,
				Color.FromArgb(106, 123, 164),
				Color.Black,
				Color.LightGray
			};
			// Both counters start at -1, not 0.
			this.AvrCnt = -1;
			this.AvrCntDef = -1;
			// default(DateTime) is the same value as DateTime.MinValue, so both times hold that
			// value until assigned.
			this.OcnStartTime = default(DateTime);
			this.OcnStopTime = default(DateTime);
			// One stopwatch with two separate lock objects. Code that takes both locks needs a
			// consistent order.
			this.OcnSw = new Stopwatch();
			this.OcnSwLock = new object();
			this.OcnCntLock = new object();
			// Zero length, equal to TimeSpan.Zero.
			this.Pk541TsDisp = new TimeSpan(0, 0, 0, 0);
			this.Pk543TsDisp = new TimeSpan(0, 0, 0, 0);
			this.ListSetsuzokuBtn = new List<PictureBox>();
			this.LockOperationStopRequest = new object();
			// Starts empty.
			this.AANetMountainArpTable = new List<StructArpInfo>();
			// Both flags start true instead of the bool default of false.
			this.DispCheckBox540_Value = true;
			this.AnalogOutSettingExitFlag = true;
			// Runs last, so the designer-built controls are created only after every field above
			// already holds its start value.
			this.InitializeComponent();
		}
	}
}
