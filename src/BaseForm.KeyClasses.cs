/*
 * Nested helper types of BaseForm. The picture-key subclasses override DispRefExternal to run a
 * display refresh on Form1Obj's UI thread through Invoke, and Pk503 also overrides CntPlus and
 * CntMinus to step a count by an amount taken from Form1Obj.Pk541TsDisp and the global counts of
 * Pk511 and Pk513. The file also holds settings classes with their default values, a holder for
 * one channel's panel and labels, a wrapper over two coredll power functions, and an interop
 * struct laid out for an IP net table row.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
namespace MultiChAnemo1
{
	  public partial class BaseForm : System.Windows.Forms.Form
	  {
		    /// <summary>
		    /// Control.Invoke is synchronous, so the caller blocks until the refresh has run on the
		    /// UI thread. Any exception thrown by the refresh is caught and discarded, so it never
		    /// reaches the caller. Cnt and sender are not read.
		    /// </summary>
		    public class PictureKey_Pk501_Class : PictureKey_Class
		    {
			      public override void DispRefExternal(uint Cnt, object sender)
			      {
				        Form1Obj.Invoke(new Action(() =>
                {
					          try
					          {
						            Form1Obj.KeisokuSokutei_DispRef_541();
					          }
					          catch
					          {
					          }
				        }));
			      }
		    }


		    public class PictureKey_Pk502_Class : PictureKey_Class
		    {
			      public override void DispRefExternal(uint Cnt, object sender)
			      {
				        // Taking and at once releasing CntLock makes this call wait for any thread
				        // that is inside a section holding CntLock, so the refresh starts only
				        // after that section ends.
				        lock (CntLock)
				        {
				        }
				        Form1Obj.Invoke(new Action(() =>
				        {
					          try
					          {
						            Form1Obj.KeisokuSokutei_DispRef_542();
					          }
					          catch
					          {
					          }
				        }));
			      }
		    }


		    public class PictureKey_Pk503_Class : PictureKey_Class
		    {
			      public override void DispRefExternal(uint Cnt, object sender)
			      {
				        lock (CntLock)
				        {
				        }
				        Form1Obj.Invoke(new Action(() =>
                {
					          try
					          {
						            Form1Obj.KeisokuSokutei_DispRef_543();
					          }
					          catch
					          {
					          }
				        }));
			      }

			      /// <summary>
			      /// The step is a whole number of tenths. When Pk513's count is 0 it is seconds
			      /// times 10, so 1.5 s gives 15. When Pk513's count is 1 and Pk511's count is at
			      /// least 2 it is minutes times 10, so 90 s gives 1.5 times 10, which is 15. Every
			      /// other case uses seconds times 10. "F0" rounds to an integer string, and
			      /// uint.Parse throws if that string is negative. DispCntMin and Vol are not read.
			      /// </summary>
			      public override void CntPlus(ref uint DispCnt, uint DispCntMin, uint DispCntMax, uint Vol)
			      {
				        uint Pk501Cnt = BaseForm.Pk501.GlobalCntGet();
				        uint Pk511Cnt = BaseForm.Pk511.GlobalCntGet();
				        uint Pk513Cnt = BaseForm.Pk513.GlobalCntGet();
				        uint AddValue = 0u;
				        TimeSpan Pk541Ts = Form1Obj.Pk541TsDisp;
				        double Pk541TsSecond = Pk541Ts.TotalSeconds;
				        if (Pk513Cnt == 0u)
				        {
					          double t = Pk541TsSecond * 10.0;
					          AddValue = uint.Parse(t.ToString("F0"));
				        }
				        else if (Pk513Cnt == 1u && Pk511Cnt >= 2u)
				        {
					          double t = Pk541TsSecond / 60.0;
					          t *= 10.0;
					          AddValue = uint.Parse(t.ToString("F0"));
				        }
				        else
				        {
					          AddValue = uint.Parse((Pk541TsSecond * 10.0).ToString("F0"));
				        }

				        // The upper bound is exclusive. A sum that reaches or passes DispCntMax
				        // stops at DispCntMax - 1, so with DispCnt 590, a step of 15 and a max of
				        // 600 the result is 599.
				        if (DispCnt + AddValue >= DispCntMax)
				        {
					          DispCnt = DispCntMax - 1u;
				        }
				        else
				        {
					          DispCnt += AddValue;
				        }
			      }

			      /// <summary>
			      /// Computes the same tenths step as CntPlus, using the same three cases, but
			      /// subtracts it.
			      /// </summary>
			      public override void CntMinus(ref uint DispCnt, uint DispCntMin, uint DispCntMax, uint Vol)
			      {
				        uint AddValue = 0u;
				        uint Pk501Cnt = BaseForm.Pk501.GlobalCntGet();
				        uint Pk511Cnt = BaseForm.Pk511.GlobalCntGet();
				        uint Pk513Cnt = BaseForm.Pk513.GlobalCntGet();
				        TimeSpan Pk541Ts = Form1Obj.Pk541TsDisp;
				        double Pk541TsSecond = Pk541Ts.TotalSeconds;
				        if (Pk513Cnt == 0u)
				        {
					          double t = Pk541TsSecond * 10.0;
					          AddValue = uint.Parse(t.ToString("F0"));
				        }
				        else if (Pk513Cnt == 1u && Pk511Cnt >= 2u)
				        {
					          double t = Pk541TsSecond / 60.0;
					          t *= 10.0;
					          AddValue = uint.Parse(t.ToString("F0"));
				        }
				        else
				        {
					          AddValue = uint.Parse((Pk541TsSecond * 10.0).ToString("F0"));
				        }

				        // The floor is the DispCntMinObj field, not the DispCntMin parameter, and
				        // a count equal to the step also drops to that floor. With a step of 15,
				        // DispCnt 10 becomes DispCntMinObj and DispCnt 40 becomes 25.
				        if (DispCnt <= AddValue)
				        {
					          DispCnt = DispCntMinObj;
				        }
				        else
				        {
					          DispCnt -= AddValue;
				        }
			      }
		    }


		    public class PictureKey_Pk504_Class : PictureKey_Class
		    {
			      public override void DispRefExternal(uint Cnt, object sender)
			      {
				        lock (CntLock)
				        {
				        }
				        // Pk504 and Pk505 both re-initialise the measurement panel's unit text.
				        // They do not refresh a count display.
				        Form1Obj.Invoke(new Action(() =>
                {
					          try
					          {
						            Form1Obj.KeisokuPanelDispInit_TextInit_Tani();
					          }
					          catch
					          {
					          }
				        }));
			      }
		    }


		    public class PictureKey_Pk505_Class : PictureKey_Class
		    {
			      public override void DispRefExternal(uint Cnt, object sender)
			      {
				        lock (CntLock)
				        {
				        }
				        Form1Obj.Invoke(new Action(() =>
				        {
					          try
					          {
						            Form1Obj.KeisokuPanelDispInit_TextInit_Tani();
					          }
					          catch
					          {
					          }
				        }));
			      }
		    }


		    public class PictureKey_Pk511_Class : PictureKey_Class
		    {
			      public override void DispRefExternal(uint Cnt, object sender)
			      {
				        lock (CntLock)
				        {
				        }
				        // Pk511, Pk512 and Pk513 run the same refreshes as Pk501, Pk502 and Pk503,
				        // in that order.
				        Form1Obj.Invoke(new Action(() =>
				        {
					          try
					          {
						            Form1Obj.KeisokuSokutei_DispRef_541();
					          }
					          catch
					          {
					          }
				        }));
			      }
		    }

		    public class PictureKey_Pk512_Class : PictureKey_Class
		    {
			      public override void DispRefExternal(uint Cnt, object sender)
			      {
				        lock (CntLock)
				        {
				        }
				        Form1Obj.Invoke(new Action(() =>
                {
					          try
					          {
						            Form1Obj.KeisokuSokutei_DispRef_542();
					          }
					          catch
					          {
					          }
				        }));
			      }
		    }


		    public class PictureKey_Pk513_Class : PictureKey_Class
		    {
			      public override void DispRefExternal(uint Cnt, object sender)
			      {
				        lock (CntLock)
				        {
				        }
				        Form1Obj.Invoke(new Action(() =>
				        {
					          try
					          {
						            Form1Obj.KeisokuSokutei_DispRef_543();
					          }
					          catch
					          {
					          }
				        }));
			      }
		    }


		    public class PictureKey_Pk514_Class : PictureKey_Class
		    {
			      /// <summary>
			      /// Only waits on CntLock and starts no UI refresh.
			      /// </summary>
			      public override void DispRefExternal(uint Cnt, object sender)
			      {
				        lock (CntLock)
				        {
				        }
			      }
		    }

		    /// <summary>
		    /// Wraps two Windows CE coredll entry points.
		    /// </summary>
		    private class Poweroff
		    {
			      [DllImport("coredll.dll", EntryPoint = "FileSystemPowerFunction")]
			      private static extern void FileSystemPowerFunction(short dwflags);

			      [DllImport("coredll.dll", EntryPoint = "PowerOffSystem")]
			      private static extern void PowerOffSystem();

			      /// <summary>
			      /// The file-system power notification is issued before PowerOffSystem, and the
			      /// two calls always run in that order.
			      /// </summary>
			      public void poweroff()
			      {
                FileSystemPowerFunction(FSNOTIFY_POWER_OFF);
                PowerOffSystem();
			      }

			      private short FSNOTIFY_POWER_OFF = 1;
		    }

		    /// <summary>
		    /// Pairs a position with a name.
		    /// </summary>
		    public struct SwitchKeyStruct
		    {
			      public int PosX;

			      public int PosY;

			      public string Name;
		    }



        /// <summary>
        /// Groups one channel's display. Land is the container panel, and the labels come in three
        /// sets, V, T and H, each with a square, a value and a string label. IdNo and ChNo stay -1
        /// until a caller assigns them.
        /// </summary>
        public class SubPanel_Class
				{
					  public int IdNo = -1;

					  public int ChNo = -1;

					  public Panel Land = new Panel();

					  public Label ChName = new Label();

					  public Label V_Square = new Label();

					  public Label V_Value = new Label();

					  public Label V_Str1 = new Label();

					  public Label T_Square = new Label();

					  public Label T_Value = new Label();

					  public Label T_Str1 = new Label();

					  public Label H_Square = new Label();

					  public Label H_Value = new Label();

					  public Label H_Str1 = new Label();

					  ~SubPanel_Class()
					  {
					  }
				}

				/// <summary>
				/// Measurement settings held as public fields with their defaults. Pk501 to Pk503
				/// start at 10, 60 and 600. Pk541Ts and Pk543Ts start at zero, while Pk541Second
				/// and Pk543Second start at 1 and 60 seconds, so the TimeSpan and second values are
				/// not kept in step by this class. Pk514Cnt starts at 1, and the other counts and
				/// check boxes start at zero or false.
				/// </summary>
				public class KeisokuSettings_Class
        {
                    public uint Pk501Cnt = 10u;

					  public uint Pk502Cnt = 60u;

					  public uint Pk503Cnt = 600u;

					  public uint Pk504Cnt;

					  public uint Pk505Cnt;

					  public uint Pk511Cnt;

					  public uint Pk512Cnt;

					  public uint Pk513Cnt;

					  public uint Pk514Cnt = 1u;

					  public TimeSpan Pk541Ts = new TimeSpan(0, 0, 0, 0);

					  public double Pk541Second = 1.0;

					  public uint Pk542Cnt = 60u;

					  public TimeSpan Pk543Ts = new TimeSpan(0, 0, 0, 0);

					  public double Pk543Second = 60.0;

					  public bool CheckBox506_Value;

					  public bool CheckBox507_Value;

					  public bool CheckBox540_Value;
				}

		    /// <summary>
		    /// Environment settings with their defaults: Japanese is selected, the beep is on, the
		    /// LAN link is chosen over USB, the Wi-Fi channel is 1 and the mountain volume is 1.
		    /// The three language flags and the two link flags are separate booleans, so this class
		    /// does not keep them mutually exclusive.
		    /// </summary>
		    public class KankyouSettings_Class
				{
					  public bool radioButton_Japanese_Checked = true;

					  public bool radioButton_English_Checked;

					  public bool radioButton_Chinese_Checked;

					  public int LcdBackLightOffTimeDef = 0;

					  public bool checkBox_Beep_Checked = true;

					  public bool checkBox_LcdBackLightOff_Checked;

					  public bool checkBox_DemoMode_Checked;


					  public bool radioButton_USB_PC_CP210x_Checked;

					  public bool radioButton_LAN_RJ45_PC_Checked = true;

					  public bool checkBox_WiFi_Use_Checked;

					  public int numericUpDown_WiFi_CH = 1;

					  public bool checkBox_AP_Use_Checked;

					  public string textBox_SSID_Text = "M-ANEMO";

					  public string textBox_PASS_Text = "012345678";


					  public int numericUpDown_Mountain_Vol = 1;
				}

		    /// <summary>
		    /// Sequential layout with four-byte index, length, address and type fields around eight
		    /// single-byte physical address fields. This places the hardware address inline, and
		    /// dwPhysAddrLen gives how many of the eight bytes are valid.
		    /// </summary>
		    [StructLayout(LayoutKind.Sequential)]
		    private struct MIB_IPNETROW
		    {
                [MarshalAs(UnmanagedType.U4)]
                public int dwIndex;

                [MarshalAs(UnmanagedType.U4)]
                public int dwPhysAddrLen;

                [MarshalAs(UnmanagedType.U1)]
                public byte mac0;

                [MarshalAs(UnmanagedType.U1)]
                public byte mac1;

                [MarshalAs(UnmanagedType.U1)]
                public byte mac2;

                [MarshalAs(UnmanagedType.U1)]
                public byte mac3;

                [MarshalAs(UnmanagedType.U1)]
                public byte mac4;

                [MarshalAs(UnmanagedType.U1)]
                public byte mac5;

                [MarshalAs(UnmanagedType.U1)]
                public byte mac6;

                [MarshalAs(UnmanagedType.U1)]
                public byte mac7;

            [MarshalAs(UnmanagedType.U4)]
                public int dwAddr;

                [MarshalAs(UnmanagedType.U4)]
                public int dwType;
            }
	  }

}
