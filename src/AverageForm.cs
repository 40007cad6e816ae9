/*
 * Shows a small always-on-top dialog with the averages of V, T and H over the channels of the hub
 * picked by BaseForm.Msr.SelectHubNo. On every activation it resets the labels to resource strings
 * and to unit text chosen by the two indices passed to the constructor, computes the averages
 * once, then enables an 800 ms timer that repeats the computation. Calc1 reads the shared hub list
 * under BaseForm.Hub.ListHubLock and stores its results in Val_V, Val_T and Val_H, which Disp1
 * converts to the chosen units and formats. Closing stops and disposes the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MultiChAnemo1
{
    public class AverageForm : Form
    {
        /// <summary>
        /// Indices into CONST.ListPk504Str and CONST.ListPk505Str for the V and T unit text; a
        /// value above zero also makes Disp1 show converted values. They stay -1 until the
        /// constructor assigns them.
        /// </summary>
        private int Pk504Cnt = -1;
        private int Pk505Cnt = -1;

        /// <summary>
        /// Latest averages written by Calc1, in unconverted units, and 0 when no channel
        /// contributed.
        /// </summary>
        public double Val_V;
        public double Val_T;
        public double Val_H;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button8001;
        private System.Windows.Forms.Label label8001;
        private System.Windows.Forms.Label label8002;
        private System.Windows.Forms.Label label8003;
        private System.Windows.Forms.Label label8004;
        private System.Windows.Forms.Label label8014;
        private System.Windows.Forms.Label label8013;
        private System.Windows.Forms.Label label8012;
        private System.Windows.Forms.Label label8024;
        private System.Windows.Forms.Label label8023;
        private System.Windows.Forms.Label label8022;

        public AverageForm(int Pk504CntObj, int Pk505CntObj)
        {
            InitializeComponent();

            Pk504Cnt = Pk504CntObj;
            Pk505Cnt = Pk505CntObj;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button8001 = new System.Windows.Forms.Button();
            this.label8001 = new System.Windows.Forms.Label();
            this.label8002 = new System.Windows.Forms.Label();
            this.label8003 = new System.Windows.Forms.Label();
            this.label8004 = new System.Windows.Forms.Label();
            this.label8014 = new System.Windows.Forms.Label();
            this.label8013 = new System.Windows.Forms.Label();
            this.label8012 = new System.Windows.Forms.Label();
            this.label8024 = new System.Windows.Forms.Label();
            this.label8023 = new System.Windows.Forms.Label();
            this.label8022 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button8001
            // 
            this.button8001.BackColor = System.Drawing.Color.PaleTurquoise;
            this.button8001.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.button8001.Location = new System.Drawing.Point(259, 3);
            this.button8001.Name = "button8001";
            this.button8001.Size = new System.Drawing.Size(58, 30);
            this.button8001.TabIndex = 0;
            this.button8001.Text = "Close";
            // 
            // label8001
            // 
            this.label8001.BackColor = System.Drawing.Color.White;
            this.label8001.Font = new System.Drawing.Font("tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.label8001.Location = new System.Drawing.Point(16, 36);
            this.label8001.Name = "label8001";
            this.label8001.Size = new System.Drawing.Size(286, 35);
            this.label8001.Text = "平均";
            this.label8001.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8002
            // 
            this.label8002.BackColor = System.Drawing.Color.White;
            this.label8002.Font = new System.Drawing.Font("tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.label8002.Location = new System.Drawing.Point(16, 73);
            this.label8002.Name = "label8002";
            this.label8002.Size = new System.Drawing.Size(50, 35);
            this.label8002.Text = "V";
            this.label8002.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8003
            // 
            this.label8003.BackColor = System.Drawing.Color.White;
            this.label8003.Font = new System.Drawing.Font("tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.label8003.Location = new System.Drawing.Point(16, 110);
            this.label8003.Name = "label8003";
            this.label8003.Size = new System.Drawing.Size(50, 35);
            this.label8003.Text = "T";
            this.label8003.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8004
            // 
            this.label8004.BackColor = System.Drawing.Color.White;
            this.label8004.Font = new System.Drawing.Font("tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.label8004.Location = new System.Drawing.Point(16, 147);
            this.label8004.Name = "label8004";
            this.label8004.Size = new System.Drawing.Size(50, 35);
            this.label8004.Text = "H";
            this.label8004.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8014
            // 
            this.label8014.BackColor = System.Drawing.Color.White;
            this.label8014.Font = new System.Drawing.Font("tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.label8014.Location = new System.Drawing.Point(68, 147);
            this.label8014.Name = "label8014";
            this.label8014.Size = new System.Drawing.Size(160, 35);
            this.label8014.Text = "0.0";
            this.label8014.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8013
            // 
            this.label8013.BackColor = System.Drawing.Color.White;
            this.label8013.Font = new System.Drawing.Font("tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.label8013.Location = new System.Drawing.Point(68, 110);
            this.label8013.Name = "label8013";
            this.label8013.Size = new System.Drawing.Size(160, 35);
            this.label8013.Text = "0.0";
            this.label8013.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8012
            // 
            this.label8012.BackColor = System.Drawing.Color.White;
            this.label8012.Font = new System.Drawing.Font("tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.label8012.Location = new System.Drawing.Point(68, 73);
            this.label8012.Name = "label8012";
            this.label8012.Size = new System.Drawing.Size(160, 35);
            this.label8012.Text = "0.00";
            this.label8012.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8024
            // 
            this.label8024.BackColor = System.Drawing.Color.White;
            this.label8024.Font = new System.Drawing.Font("tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.label8024.ForeColor = System.Drawing.Color.Gray;
            this.label8024.Location = new System.Drawing.Point(228, 147);
            this.label8024.Name = "label8024";
            this.label8024.Size = new System.Drawing.Size(74, 35);
            this.label8024.Text = "%RH";
            this.label8024.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8023
            // 
            this.label8023.BackColor = System.Drawing.Color.White;
            this.label8023.Font = new System.Drawing.Font("tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.label8023.ForeColor = System.Drawing.Color.Gray;
            this.label8023.Location = new System.Drawing.Point(228, 110);
            this.label8023.Name = "label8023";
            this.label8023.Size = new System.Drawing.Size(74, 35);
            this.label8023.Text = "℃";
            this.label8023.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label8022
            // 
            this.label8022.BackColor = System.Drawing.Color.White;
            this.label8022.Font = new System.Drawing.Font("tahoma", 20F, System.Drawing.FontStyle.Bold);
            this.label8022.ForeColor = System.Drawing.Color.Gray;
            this.label8022.Location = new System.Drawing.Point(228, 73);
            this.label8022.Name = "label8022";
            this.label8022.Size = new System.Drawing.Size(74, 35);
            this.label8022.Text = "m/s";
            this.label8022.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // AverageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.PowderBlue;
            this.ClientSize = new System.Drawing.Size(320, 192);
            this.ControlBox = false;
            this.Controls.Add(this.label8024);
            this.Controls.Add(this.label8023);
            this.Controls.Add(this.label8022);
            this.Controls.Add(this.label8014);
            this.Controls.Add(this.label8013);
            this.Controls.Add(this.label8012);
            this.Controls.Add(this.label8004);
            this.Controls.Add(this.label8003);
            this.Controls.Add(this.label8002);
            this.Controls.Add(this.label8001);
            this.Controls.Add(this.button8001);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AverageForm";
            this.Text = "KeisokuSub01";
            this.Activated += new System.EventHandler(this.AverageForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AverageForm_Closing);
            this.ResumeLayout(false);
        }

        private void button8001_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AverageForm_Activated(object sender, EventArgs e)
        {
            TopMost = true;

            DispInit();

            var HubCnt = BaseForm.Msr.SelectHubNo;
            CalcDisp1(HubCnt);

            // The timer is created on the first activation only; later activations just re-enable
            // it.
            if (timer1 == null)
            {
                FormsTimerSetting();
            }

            timer1.Enabled = true;
        }

        private void AverageForm_Closing(object sender, CancelEventArgs e)
        {
            timer1.Enabled = false;
            timer1.Dispose();
        }

        public ushort TimerFreeCnt;
        private System.Windows.Forms.Timer timer1;
        //class FormsTimer を生成してtimer1.Tickイベントにイベントハンドラを登録
        public void FormsTimerSetting()
        {
            this.timer1 = new System.Windows.Forms.Timer();
            this.timer1.Tick += new System.EventHandler(this.OnTick_FormsTimer);
            this.timer1.Interval = 800;
        }
        //タイマ割り込み処理
        private bool PreventReEntryFlag;
        /// <summary>
        /// Skips a tick while the previous one is still running; the flag is cleared only after
        /// CalcDisp1 returns.
        /// </summary>
        private void OnTick_FormsTimer(object sender, System.EventArgs e)
        {
            if (PreventReEntryFlag == true)
            {
                //サンプリング抜け⇒アニエモ空振り⇒測定エラー
                System.Diagnostics.Debug.Print("!!Pal timer PetCont1 PreventReEntryFlag==true");

                return;//Re-Entry防止
            }
            PreventReEntryFlag = true;


            // As a ushort this counter wraps from 65535 back to 0.
            TimerFreeCnt++;

            var HubCnt = BaseForm.Msr.SelectHubNo;
            CalcDisp1(HubCnt);

            PreventReEntryFlag = false;
        }

        //初期表示
        public void DispInit()
        {
            // Removing before adding leaves exactly one Click handler, even though DispInit runs
            // on every activation.
            button8001.Click -= new System.EventHandler(this.button8001_Click);
            button8001.Click += new System.EventHandler(this.button8001_Click);
            button8001.Text = Properties.Resources.AVERAGE_SUB_STR_CLOSE;

            label8001.Text = Properties.Resources.STR_AVERAGE;
            label8002.Text = Properties.Resources.STR_V;
            label8003.Text = Properties.Resources.STR_T;
            label8004.Text = Properties.Resources.STR_H;

            label8002.TextAlign = ContentAlignment.TopCenter;
            label8003.TextAlign = ContentAlignment.TopCenter;
            label8004.TextAlign = ContentAlignment.TopCenter;

            label8012.Text = ("0.00");
            label8013.Text = ("0.0");
            label8014.Text = ("0.0");

            label8012.TextAlign = ContentAlignment.TopRight;
            label8013.TextAlign = ContentAlignment.TopRight;
            label8014.TextAlign = ContentAlignment.TopRight;

            DispInitNumUnitFrame();
        }

        public void DispInitNumUnitFrame()
        {
            string Str;

            // The constructor values are used directly as list indices.
            Str = CONST.ListPk504Str[Pk504Cnt];
            label8022.Text = (Str);
            label8022.TextAlign = ContentAlignment.TopLeft;

            Str = CONST.ListPk505Str[Pk505Cnt];
            label8023.Text = (Str);
            label8023.TextAlign = ContentAlignment.TopLeft;

            // The H unit text always comes from the first entry.
            Str = CONST.ListPk506Str[0];
            label8024.Text = (Str);
            label8024.TextAlign = ContentAlignment.TopLeft;
        }

        public void Disp1()
        {
            string Str = ("");

            double DispVal;

            //'V
            DispVal = Val_V;
            //アニエモ 単位変換

            if (Pk504Cnt > 0)
            {
                // Example: an average of 1.50 becomes 295.2756, shown as "295.28".
                DispVal = DispVal * 196.85039370079d;
            }
            Str = (DispVal.ToString("F2"));
            // The label is assigned only when the formatted text changes, so steady readings leave
            // it untouched.
            if (label8012.Text != Str)
            {
                label8012.Text = (Str);
            }

            //'T
            DispVal = Val_T;
            //アニエモ 単位変換

            if (Pk505Cnt > 0)
            {
                // Celsius to Fahrenheit: 25.0 becomes 77.0, shown as "77.0".
                DispVal = 1.8 * DispVal + 32.0d;
            }
            Str = (DispVal.ToString("F1"));
            if (label8013.Text != Str)
            {
                label8013.Text = (Str);
            }

            //'H
            Str = Val_H.ToString("F1");
            if (label8014.Text != Str)
            {
                label8014.Text = (Str);
            }
        }

        public void CalcDisp1(int HubCnt)
        {
            // The lock is held for the whole calculation, so all channel values come from one
            // consistent state of the hub list. The inner locks in Calc1 are taken again on the
            // same thread, which Monitor allows. Disp1 runs after release and touches only this
            // form.
            lock (BaseForm.Hub.ListHubLock)
            {
                Calc1(HubCnt);
            }

            Disp1();
        }

        public void Calc1(int HubCnt)
        {
            double VsumResult = 0;
            double TsumResult = 0;
            double HsumResult = 0;

            double VcntResult = 0;
            double TcntResult = 0;
            double HcntResult = 0;

            // Each quantity keeps its own sum and count. A channel adds to a quantity only if its
            // display is enabled, the hub is not flagged missing, and that probe's status is
            // NORMAL. Example: V values 1.0 and 3.0 with NORMAL status, and a third channel not
            // NORMAL, give 4.0 / 2 = 2.0.
            for (int i = 0; i <= CONST.EACH_HUB_CH_MAX_VOL - 1; i++)
            {
                bool DispEnableFlag;
                lock (BaseForm.Hub.ListHubLock)
                {
                    DispEnableFlag = BaseForm.Hub.ListHub[HubCnt].DispEnableFlag[i];
                }
                if (DispEnableFlag == true)//表示ｺﾝﾄﾛｰﾙ有効
                {
                    if (BaseForm.Hub.ListHub[HubCnt].MissingOperationFlag == false)
                    {
                        if (BaseForm.Hub.ListHub[HubCnt].ProbeVR_Status[i] == ProbeStatusEnum.NORMAL)
                        {
                            VsumResult = VsumResult + BaseForm.Hub.ListHub[HubCnt].Val_V[i];
                            VcntResult++;
                        }
                        if (BaseForm.Hub.ListHub[HubCnt].ProbeTR_Status[i] == ProbeStatusEnum.NORMAL)
                        {
                            TsumResult = TsumResult + BaseForm.Hub.ListHub[HubCnt].Val_T[i];
                            TcntResult++;
                        }
                        if (BaseForm.Hub.ListHub[HubCnt].ProbeHR_Status[i] == ProbeStatusEnum.NORMAL)
                        {
                            HsumResult = HsumResult + BaseForm.Hub.ListHub[HubCnt].Val_H[i];
                            HcntResult++;
                        }
                    }
                }
            }

            // A zero count yields 0 rather than the NaN that 0/0 would give.
            if (VcntResult > 0)
            {
                Val_V = VsumResult / VcntResult;
            }
            else
            {
                Val_V = 0;
            }
            if (TcntResult > 0)
            {
                Val_T = TsumResult / TcntResult;
            }
            else
            {
                Val_T = 0;
            }
            if (HcntResult > 0)
            {
                Val_H = HsumResult / HcntResult;
            }
            else
            {
                Val_H = 0;
            }
        }

    }
}
