/*
 * Runs the form's one-time start-up and close sequence, and wires up the operation-start checks,
 * the chart and analog setting keys, and the click-sound hooks on every control. BaseForm_Load
 * creates each component with the form as owner, initialises it, then runs display, sequence and
 * priority set-up, and moves FormLoadCompleted from 0 through 1 to 2. BaseForm_Closing refuses to
 * close until that value is 2; it then calls the two thread wait-exit methods and CommSERIAL.Exit.
 * OperationStartMgt clears the stop request, resets the unit sequences and runs
 * OperationStartChkUnrecoverable, which may show dialogs, before resetting timeouts, choosing scan
 * priority and queueing the measurement command. The chart and analog key methods build
 * language-dependent ON/OFF images and map a clicked picture box to a channel by its list
 * position, so the key lists must be filled before those click handlers fire.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.IO;

namespace MultiChAnemo1
{
    public partial class BaseForm : Form
    {
        /// <summary>
        /// Load handler that builds and starts every component exactly once; FormLoadCompleted is 0
        /// before loading, 1 while this method runs and 2 once every step has finished.
        /// </summary>
        private void BaseForm_Load(object sender, EventArgs e)
        {
            // Any value above 0 means loading has started or finished, so a second Load event does
            // nothing and no component is created twice.
            if (FormLoadCompleted > 0) return;
            // Set to 1 before any component work, so a re-entrant Load is already blocked while
            // start-up is still running.
            FormLoadCompleted = 1;

            InitAutoResetEvent();

            LangKind = LanguageKindGet();

            // Keeps a reference to the thread that runs Load, which is the form's UI thread, and
            // names it so it can be told apart from the worker threads.
            BaseFormThread = Thread.CurrentThread;
            BaseFormThread.Name = "BaseFormThread";

            // Each component is created with the form as owner and initialised before the next
            // one. The later calls on BaseUnit1, Storage1 and HubChart1 in this method depend on
            // those objects already existing.
            Msr = new Msr_Class();
            Msr.Init();

            Ocn1 = new Ocn_Class(this);
            Ocn1.Init();

            CommSERIAL = new CommSERIAL_Class(this);
            CommSERIAL.Init();

            Hub = new Hub_Class(this);
            Hub.Init();

            FileXml1 = new FileXml_Class(this);
            FileXml1.Init();

            Tcp1 = new Tcp_Class(this);
            Tcp1.Init();

            MODBUS_Tcp1 = new MODBUS_Tcp_Class(this);
            MODBUS_Tcp1.Init();

            Storage1 = new Storage_Class(this);
            Storage1.Init();

            Lcd_Bl = new Lcd_Class(this);
            Lcd_Bl.Init();

            BaseUnit1 = new BaseUnit_Class(this);
            BaseUnit1.Init();

            // Display and chart set-up run after BaseUnit1 exists and before HubChart1 is created.
            DispInit1();
            ChartInit();

            HubChart1 = new HubChart_Class(this);
            HubChart1.Init();

            Direct1 = new Direct_Class(this);
            Direct1.Init();

            // The sequence, screen saver, mode-transition, message box and timer set-up run only
            // after all component objects above have been created and initialised.
            BaseUnit1.UnitConnectScanSeqInit();
            BaseUnit1.CmdMsrSeq_Init();
            ScreenSaverInit();
            BaseUnit1.BackModeTransitionInit();
            BaseUnit1.MsgBoxInit();
            BaseTimer2_Init();

            // Shows the storage card free space once at start-up, before any operation has begun.
            Storage1.SD_Drive_FreeGbyteDisp();   //Initial disp
            // Argument 2 drives the LED into the state the trailing comment calls stop, since no
            // operation is running yet.
            BaseUnit1.LedCntl(2);                   //stop

            OperationPriority_Standard();       // Scan Priority set

            // Runs after the standard scan priority has been set.
            SettingAutoResetEvent_UnitScan();

            BaseUnit1.Modbus_Init();


            // Set to 2 only after every step above has returned; BaseForm_Closing checks for this
            // value before it allows the form to close.
            FormLoadCompleted = 2;
        }

        /// <summary>
        /// Blocks closing until loading is complete, then shuts down the worker threads and the
        /// serial link in order.
        /// </summary>
        private void BaseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A value of 0 or 1 means Load has not finished, so shutting down now would reach
            // objects that may not exist yet. The close is cancelled instead.
            if (FormLoadCompleted < 2)
            {
                e.Cancel = true;
                return;
            }
            // Both thread wait-exit calls run before CommSERIAL.Exit.
            BaseUnit1.Thread1WaitExit();
            BaseUnit1.Thread2WaitExit();
            CommSERIAL.Exit();
            // After the reset to 0, a further Closing event is cancelled by the check above, and a
            // new Load event would pass its guard again.
            FormLoadCompleted = 0;
        }
        private void BaseForm_Closed(object sender, EventArgs e)
        {
            // Releases the form's resources once the window has closed.
            Dispose();
        }

        // 输 Full Screen
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // Calls LcdPwmSet with true and then runs the back-mode transition check for the
            // full-screen key.
            Lcd_Bl.LcdPwmSet(true);
            BaseUnit1.BackModeTransitionChk();
        }

        // Connection tab init
        public void SetsuzokuInit()
        {
            // Sets the connection tab's localised texts and colours, then runs the
            // sub-initialisers and subscribes the tab and check box handlers.
            GroupTreeDispBtn1.BackColor = CONST.COMPANY_COLOR_LIGHT1;
            GroupTreeDispBtn1.Text = Properties.Resources.SETUZOKU_GroupTreeDispBtn;
            button391.Text = Properties.Resources.SETUZOKU_KEY391;
            button392.Text = Properties.Resources.SETUZOKU_KEY392;
            label310.Text = Properties.Resources.SETUZOKU_SUB_LB310;
            label311.Text = Properties.Resources.SETUZOKU_SUB_LB311;
            label312.Text = Properties.Resources.SETUZOKU_SUB_LB312;
            label313.Text = Properties.Resources.SETUZOKU_SUB_LB313;
            label310.TextAlign = ContentAlignment.TopCenter;

            SetsuzokuDispInit();
            SetsuzokuInitPk1301();
            SetsuzokuSubInit();
            InitCommunicationInfo1();
            InitCommunicationInfo2();
            TextDisp1Init();

            // These subscriptions are added on every call, so calling this method more than once
            // attaches each handler again.
            tabControl2.SelectedIndexChanged += this.tabControl2_SelectedIndexChanged;
            checkBox391.CheckStateChanged += this.checkBox391_CheckStateChanged;

            // temporary hide (test function)
            button393.Visible  = false;
            button394.Visible  = false;
            
     }
        /// <summary>
        /// Builds the file tab's function keys, makes sure the CSV data folder exists, then fills
        /// the file list and sets up renaming.
        /// </summary>
        private void FileInit()
        {
            FileInitFuncKey();

            // make folder
            DirectoryInfo di = new DirectoryInfo("\\Storage_Card\\DATA1\\CSV1");
            // Creates the folder only when it is missing, so the list view set-up that follows has
            // a folder to read from.
            if( di.Exists == false){
                di.Create();
            }

            FileInitListview();
            File_ReNameInit();
        }

        /// <summary>
        /// Routes the picture-box key to the connection tab handler and lays out its caption and
        /// labels by display language.
        /// </summary>
        private void SetsuzokuSubInit()
        {
            pictureBox300.Click += this.button300_Click;

            int posX, posY;
            float fontSizeF;
            // Japanese and any language not listed here share the default layout; English and
            // Chinese use their own x and y offsets. The font size is 16 in every case.
            switch (LangKind)
            {
                case LANGUAGE_KIND_Enum.EN_US: // English
                    posX = 30;
                    posY = 7;
                    fontSizeF = 16;
                    break;
                case LANGUAGE_KIND_Enum.ZH_CN: // Chinese
                    posX = 38;
                    posY = 9;
                    fontSizeF = 16;
                    break;
                case LANGUAGE_KIND_Enum.JA_JP:  // Japanese
                default:
                    posX = 40;
                    posY = 7;
                    fontSizeF = 16;
                    break;
            }

            // Draws the key caption onto the btn_n image at the chosen offset, in bold white text.
            GUI_FuncKey1Init(ref pictureBox300,
                                Properties.Resources.SETUZOKU_KEY392,
                                Properties.Resources.btn_n,
                                posX, posY, fontSizeF, FontStyle.Bold, Color.White);

            label300.Text = "";
            label301.Text = "";

            label310.Text = Properties.Resources.SETUZOKU_SUB_LB310;
            label311.Text = Properties.Resources.SETUZOKU_SUB_LB311;
            label312.Text = Properties.Resources.SETUZOKU_SUB_LB312;
            label313.Text = Properties.Resources.SETUZOKU_SUB_LB313;
            label310.ForeColor = Color.FromArgb(0x6a, 0x7b, 0xa4);
            label311.ForeColor = Color.FromArgb(0x6a, 0x7b, 0xa4);
            label312.ForeColor = Color.FromArgb(0x6a, 0x7b, 0xa4);
            label313.ForeColor = Color.FromArgb(0x6a, 0x7b, 0xa4);
            // Only English switches the four labels to an 18-point bold font; every other language
            // keeps the font they already have.
            switch (LangKind)
            {
                case LANGUAGE_KIND_Enum.EN_US: // English
                    label310.Font = new Font("MS UI Gothic", 18, FontStyle.Bold);
                    label311.Font = new Font("MS UI Gothic", 18, FontStyle.Bold);
                    label312.Font = new Font("MS UI Gothic", 18, FontStyle.Bold);
                    label313.Font = new Font("MS UI Gothic", 18, FontStyle.Bold);
                    break;
                default:
                    break;
            }
            label320.Text = "";
            label321.Text = "";
            label322.Text = "";
            label323.Text = "";

            panel300.BackColor = Color.FromArgb(0xa6, 0xae, 0xbf);
        }
        /// <summary>
        /// Switches the main tab control to the connection tab.
        /// </summary>
        private void button300_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = (int)TAB_KIND_Enum.SETUZOKU;
        }

        // 朱Operation開始 management
        public bool OperationStartMgt()
        {
            // The stop-request flag is cleared under its lock, so a reader holding the same lock
            // never sees it part-way through the start.
            lock (LockOperationStopRequest)
            {
                OperationStopRequestFlag = false;
            }
            // Both the connection-scan and unit sequences are put back to their unstarted states
            // before the checks run.
            BaseUnit1.UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
            BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);

            //unrecoverable Err
            if (OperationStartChkUnrecoverable() == false)
            {
                SokuteiChKeyDispRefEach(CONST.START_STOP_KEY_NO, false, true);     // 計測CH ch14
                OcnStartMgt_PartsReDisp();  // Parts ( 外部  disp part ) 無効化

                return false;
            }

            // The receive-timeout timer is reset and started only once the checks have passed.
            BaseUnit1.RecvTimeOutSwUnit.Reset();
            BaseUnit1.RecvTimeOutSwUnit.Start();

            // Zeroes the timeout counter of every port from PIC up to, but not including,
            // ENUM_MAX, each enum value cast to int as the array index.
            for (OcnPortNoEnum pos = OcnPortNoEnum.PIC; pos < OcnPortNoEnum.ENUM_MAX; ++pos)
            {
                BaseUnit1.OperationRecvTimeOutCnt[(int)pos] = 0;
            }

            OperationInfoSet(true);
            OperationAutoStopFlag = false;


            // When the interval limit check returns true, the standard priority is kept and the
            // chart starts here. Otherwise measurement priority is set and this method does not
            // start the chart.
            if (OperationMsrIntervalLimitChk())
            {
                OperationPriority_Standard();       // Scan Priority set
                // Chart Start by Standard
                HubChart1.StartStopMgt();
            }
            else
            {
                SetPriority_Msr();                  // Scan Priority set : Msr優先
                // Chart Start by Msr ( Operation Start 信号 後 )
            }

            // Runs only after the priority and chart decision above.
            OcnStartMgt(UNIT_SEQ_Enum.UNSTARTED);

            // Queues the measurement command sequence in its send-wait state.
            BaseUnit1.SetCmdMsrSeq(CmdMsrSeq_Enum.SEND_WAIT); // Msr char FF set

            // statistics
            BaseUnit1.Modbus_OperationInfoSet(false);

            // Clears the operation timestamp held by Ocn1, last, after everything else has been
            // set.
            Ocn1.ClearOperationTs(); // ARM serial 用
            return true;
        }
        /// <summary>
        /// Returns false for a blocking condition (no hub, or too little storage-card space while
        /// the check box setting is on), or when the user answers No to an over-limit warning.
        /// </summary>
        public bool OperationStartChkUnrecoverable()
        {
            FormMbox2 p_Mbox;
            //--------- unrecoverable Err ------------
            // HUB No
            if (1 > BaseUnit1.HubUnitVol)
            {
                ScreenSaverKeyClickSoundBase();
                p_Mbox = new FormMbox2(Properties.Resources.MessageBox_NoneHUB1, MBOX_KEY_Enum.OK, MBOX_KEY_Enum.NOT_APPLICABLE);
                p_Mbox.ShowDialog();
                p_Mbox.Dispose();

                return false;
            }
            // SD Drive vol
            if (FileXml1.Set1.KeisokuSettei.CheckBox507_Value)
            {
                // Reads free space in megabytes. Anything under 10 blocks the start, for example
                // 9.5 fails and 10.0 passes.
                double SD_Dri_Free_SpaceMByte = Storage1.SD_Drive_FreeMbyte(); // Mbyte
                if (SD_Dri_Free_SpaceMByte < 10)
                {
                    ScreenSaverKeyClickSoundBase();
                    string m_str1 = Properties.Resources.MessageBox_NotMsr1;
                    // The free-space figure, a newline character and the not-measuring text are
                    // passed as the format arguments, in that order.
                    string msstr = String.Format(Properties.Resources.MessageBox_SD_VOL1, SD_Dri_Free_SpaceMByte, '\n', m_str1);
                    p_Mbox = new FormMbox2(msstr, MBOX_KEY_Enum.OK, MBOX_KEY_Enum.NOT_APPLICABLE);
                    p_Mbox.ShowDialog();
                    p_Mbox.Dispose();

                    return false;
                }
            }
            //--------- recoverable Err ------------
            bool ChkNg_Msg = false;
            string msgStr = "";
            // msr period  541 or 542 がOver
            if (FileXml1.Set1.KeisokuSettei.Pk541Ts > Pk541TsMAX)
            {
                msgStr = Properties.Resources.Sampling_OverCount1;
                ChkNg_Msg = true;
            }
            // 541 or 542 がOver
            else if (FileXml1.Set1.KeisokuSettei.Pk542Cnt > Pk542CntMAX)
            {
                msgStr = Properties.Resources.Sampling_OverCount2;
                ChkNg_Msg = true;
            }else{
                ChkNg_Msg = false;
            }

            // A Yes/No dialog lets the user go on despite the over-limit setting. Only a No answer
            // returns false; any other result falls through to true.
            if (ChkNg_Msg)
            {
                ScreenSaverKeyClickSoundBase();
                FormMbox2 p_mbox = new FormMbox2(msgStr, MBOX_KEY_Enum.YES, MBOX_KEY_Enum.NO);
                p_mbox.ShowDialog();
                MBOX_KEY_Enum T1 = p_mbox.Mbox_GetValue();
                p_mbox.Dispose();
                if (T1 == MBOX_KEY_Enum.NO)
                {
                    return false;     /* 計測期間 にて断        */
                }
            }
            return true;
        }
        /// <summary>
        /// Returns true only when both the unit sequence and the connection-scan sequence are in
        /// their unstarted states; either one being elsewhere gives false.
        /// </summary>
        public bool OperationStartChkRecoverable()
        {
            UNIT_SEQ_Enum stateSeq = BaseUnit1.BaseUnitSeqGet();
            if (stateSeq != UNIT_SEQ_Enum.UNSTARTED)
            {
                return false;
            }
            UnitConnectSeq_Enum UnitConnSeq = BaseUnit1.UnitConnectScanSeqGet();
            if (UnitConnSeq != UnitConnectSeq_Enum.SCAN_UNSTARTED)
            {
                return false;
            }
            return true;
        }
        public void KeisokuSokutei_ReWrite541_542_TO_543()
        {
            // Derives the total measurement time from the displayed period and count, then clamps
            // it to Pk543TsMAX. For example, 0.5 s × 120 gives 60 s, shown as 00:01:00 unless the
            // maximum is lower.
            double T541_sec = Pk541TsDisp.TotalSeconds;
            double T542_cnt = Pk542CntDisp;


            double total_sec = T541_sec * T542_cnt;

            TimeSpan T1_TS = TimeSpan.FromSeconds(total_sec);
            // Any total above the maximum is replaced by the maximum, so Pk543TsDisp never exceeds
            // Pk543TsMAX.
            if (T1_TS > Pk543TsMAX) T1_TS = Pk543TsMAX;
            Pk543TsDisp = T1_TS;
            KeisokuSokutei_DispRefPk543(T1_TS);     // ui self change

        }

        /// <summary>
        /// Points the five Ptn_ layout fields at the table set for the chosen panel pattern; an
        /// unlisted pattern gets the 1x1 set through the default label.
        /// </summary>
        private void KeisokuPanelDispInitInfoMake(EnumPanelKindKeisoku PanelKind)   // ChangeMonitorForm_SonotaKeisoku
        {
            switch (PanelKind)
            {
                default:
                case EnumPanelKindKeisoku.PTN_1x1:
                    Ptn_PanelPos = Ptn_1x1_PanelPos;
                    Ptn_UnitPos = Ptn_1x1_UnitPos;
                    Ptn_UnitSize = Ptn_1x1_UnitSize;
                    Ptn_UnitFontSize = Ptn_1x1_UnitFontSize;
                    Ptn_UnitColor = Ptn_1x1_UnitColor;
                    break;
                case EnumPanelKindKeisoku.PTN_1x2:
                    Ptn_PanelPos = Ptn_1x2_PanelPos;
                    Ptn_UnitPos = Ptn_1x2_UnitPos;
                    Ptn_UnitSize = Ptn_1x2_UnitSize;
                    Ptn_UnitFontSize = Ptn_1x2_UnitFontSize;
                    Ptn_UnitColor = Ptn_1x2_UnitColor;
                    break;
                case EnumPanelKindKeisoku.PTN_2x2:
                    Ptn_PanelPos = Ptn_2x2_PanelPos;
                    Ptn_UnitPos = Ptn_2x2_UnitPos;
                    Ptn_UnitSize = Ptn_2x2_UnitSize;
                    Ptn_UnitFontSize = Ptn_2x2_UnitFontSize;
                    Ptn_UnitColor = Ptn_2x2_UnitColor;
                    break;
                case EnumPanelKindKeisoku.PTN_3x2:
                    Ptn_PanelPos = Ptn_3x2_PanelPos;
                    Ptn_UnitPos = Ptn_3x2_UnitPos;
                    Ptn_UnitSize = Ptn_3x2_UnitSize;
                    Ptn_UnitFontSize = Ptn_3x2_UnitFontSize;
                    Ptn_UnitColor = Ptn_3x2_UnitColor;
                    break;
                case EnumPanelKindKeisoku.PTN_3x3:
                    Ptn_PanelPos = Ptn_3x3_PanelPos;
                    Ptn_UnitPos = Ptn_3x3_UnitPos;
                    Ptn_UnitSize = Ptn_3x3_UnitSize;
                    Ptn_UnitFontSize = Ptn_3x3_UnitFontSize;
                    Ptn_UnitColor = Ptn_3x3_UnitColor;
                    break;
                case EnumPanelKindKeisoku.PTN_4x3:
                    Ptn_PanelPos = Ptn_4x3_PanelPos;
                    Ptn_UnitPos = Ptn_4x3_UnitPos;
                    Ptn_UnitSize = Ptn_4x3_UnitSize;
                    Ptn_UnitFontSize = Ptn_4x3_UnitFontSize;
                    Ptn_UnitColor = Ptn_4x3_UnitColor;
                    break;
            }
        }

        // Name change panel
        private void pictureBox810_Click(object sender, EventArgs e)
        {
            // The rename runs first, then the same close-up steps that the cancel key uses.
            File_RenameExec();
            pictureBox810_811_Click_Finaly();
        }
        // Name cancel panel
        private void pictureBox811_Click(object sender, EventArgs e)
        {
            pictureBox810_811_Click_Finaly();
        }
        /// <summary>
        /// Hides the rename panel, re-enables the five file keys and shows the other tabs again.
        /// Both the confirm and the cancel paths end here.
        /// </summary>
        private void pictureBox810_811_Click_Finaly()
        {
            // panel hide
            panel810.Visible = false;
            panel810.SendToBack();
            // enabled
            pictureBox800.Enabled = true;
            pictureBox801.Enabled = true;
            pictureBox802.Enabled = true;
            pictureBox803.Enabled = true;
            pictureBox804.Enabled = true;

            TabVisibleOther(TAB_KIND_Enum.FILE, true);
        }

        // Chart
        // Key ClickEvent set
        public void ChartKeyEventsInit()
        {
            pictureBox_ChartStartStop.Click += this.pictureBox_ChartStartStop_Click;
            pictureBox_RangeSetKey.Click += this.pictureBox_RangeSetKey_Click;
            // CH key
            for (int i = 0; i < 12; ++i)
            {
                ListChartChKey[i].Click += this.pictureBoxChKey_Click;
            }
            // VTH key
            for (int i = 0; i < 3; ++i)
            {
                ListChartVTH_Key[i].Click += this.pictureBoxVTHKey_Click;
            }
        }

        // Each Event
        private void pictureBoxChKey_Click(object sender, EventArgs e)
        {
            // Finds the index of the clicked box in ListChartChKey, for example pictureBox3003
            // gives 2. A sender that is not in the list leaves the index at 12, which is still
            // passed on.
            PictureBox p1 = (PictureBox)sender;
            int chIndex = 0;
            for (; chIndex < 12; ++chIndex)
            {
                if (p1 == ListChartChKey[chIndex]) break;
            }
            HubChart1.ChKey_Click(chIndex);
        }
        private void pictureBox_ChartStartStop_Click(object sender, EventArgs e)
        {
            HubChart1.StartStopMgt();
        }
        private void pictureBox_RangeSetKey_Click(object sender, EventArgs e)
        {
            HubChart1.RangeSetKey_Click();
        }
        private void pictureBoxVTHKey_Click(object sender, EventArgs e)
        {
            // The key's list position picks the input kind: 0 is KIND_VR, 1 is KIND_T, 2 is
            // KIND_H. A sender not found gives 3 and falls back to KIND_VR.
            PictureBox p1 = (PictureBox)sender;
            int chIndex = 0;
            for (; chIndex < 3; ++chIndex)
            {
                if (p1 == ListChartVTH_Key[chIndex]) break;
            }
            IN_DATA_KIND_Enum T1;
            switch (chIndex)
            {
                case 0:
                    T1 = IN_DATA_KIND_Enum.KIND_VR;
                    break;
                case 1:
                    T1 = IN_DATA_KIND_Enum.KIND_T;
                    break;
                case 2:
                    T1 = IN_DATA_KIND_Enum.KIND_H;
                    break;
                default:
                    T1 = IN_DATA_KIND_Enum.KIND_VR;
                    break;
            }
            HubChart1.ChartInKind = T1;
            int retCh = -1;
            int HubNo = Msr.SelectHubNo;
            // Asks how many channels the selected hub has; retCh is filled by reference but not
            // used here.
            int HubChCnt = HubChart1.HubKey_ChVolGet(HubNo, ref retCh);
            // A hub with exactly one channel takes the multi setting path, and any other count
            // takes the standard one.
            if (HubChCnt == 1)
            {
                HubChart1.VTH_MultiSet(T1);
            }
            else
            {
                HubChart1.VTH_StandardSet(T1);
            }
        }
        // Key init
        public void ChartKeyInit()
        {
            // Builds the function key images before the channel and VTH key lists, which
            // ChartKeyEventsInit indexes later.
            ChartKeyInitFunc();
            ChartKeyInitCh();
            ChartKeyInitVTH();
        }
        // 各key selected obj create
        public void ChartKeyInitFunc()
        {
            // Japanese and any unlisted language share the default offsets. The ON and OFF
            // start/stop images differ in x offset and base image (btn_n against btn_d).
            int posX, posX2, posY, posXoff, posY2;
            float fontSizeF1, fontSizeF2;
            switch (LangKind)
            {
                case LANGUAGE_KIND_Enum.EN_US: // English
                    posX = 25;
                    posXoff = 6;
                    posX2 = 7;
                    posY = 8;
                    posY2 = 8;
                    fontSizeF1 = 11;
                    fontSizeF2 = 12;
                    break;
                case LANGUAGE_KIND_Enum.ZH_CN: // Chinese
                    posX = 8;
                    posXoff = 5;
                    posX2 = 22;
                    posY = 10;
                    posY2 = 10;
                    fontSizeF1 = 14;
                    fontSizeF2 = 14;
                    break;
                case LANGUAGE_KIND_Enum.JA_JP:  // Japanese
                default:
                    posX = 10;
                    posXoff = 10;
                    posX2 = 15;
                    posY = 5;
                    posY2 = 7;
                    fontSizeF1 = 14;
                    fontSizeF2 = 16;
                    break;
            }

            // The ON image carries text 2 on the normal button, and the OFF image below carries
            // text 1 on the btn_d button.
            GUI_OnOffKeyImageMake(ref ImageChartStartStopON,
                                  Properties.Resources.CHART_StartStopKey_Str2,
                                  Properties.Resources.btn_n,
                                  posX, posY, fontSizeF1, FontStyle.Bold, Color.White);

            GUI_OnOffKeyImageMake(ref ImageChartStartStopOFF,
                                  Properties.Resources.CHART_StartStopKey_Str1,
                                  Properties.Resources.btn_d,
                                  posXoff, posY, fontSizeF1, FontStyle.Bold, Color.White);

            /* RangeSET key */
            GUI_FuncKey1Init(ref pictureBox_RangeSetKey, Properties.Resources.CHART_RangeSetKey, Properties.Resources.btn_n,
                                posX2, posY2, fontSizeF2, FontStyle.Bold, Color.White);
        }
        // CH key
        public void ChartKeyInitCh()
        {
            // The list is cleared first so repeated calls do not grow it. The add order sets the
            // index mapping, pictureBox3001 through 3012 giving indexes 0 through 11.
            ListChartChKey.Clear();
            ListChartChKey.Add(pictureBox3001);
            ListChartChKey.Add(pictureBox3002);
            ListChartChKey.Add(pictureBox3003);
            ListChartChKey.Add(pictureBox3004);
            ListChartChKey.Add(pictureBox3005);
            ListChartChKey.Add(pictureBox3006);
            ListChartChKey.Add(pictureBox3007);
            ListChartChKey.Add(pictureBox3008);
            ListChartChKey.Add(pictureBox3009);
            ListChartChKey.Add(pictureBox3010);
            ListChartChKey.Add(pictureBox3011);
            ListChartChKey.Add(pictureBox3012);

            int posXon, posY;
            FontStyle keyFontSizeType;
            float keyFontSizeF;
            switch (LangKind)
            {
                case LANGUAGE_KIND_Enum.EN_US: // English
                    posXon = 10;
                    posY = 1;
                    keyFontSizeType = FontStyle.Bold;
                    keyFontSizeF = 14;
                    break;
                case LANGUAGE_KIND_Enum.ZH_CN: // Chinese
                    posXon = 10;
                    posY = 4;
                    keyFontSizeType = FontStyle.Bold;
                    keyFontSizeF = 14;
                    break;
                case LANGUAGE_KIND_Enum.JA_JP:  // Japanese
                default:
                    posXon = 12;
                    posY = 2;
                    keyFontSizeType = FontStyle.Regular;
                    keyFontSizeF = 14;
                    break;
            }
            // For each of the 12 channels, an ON and an OFF image with the channel label from
            // CONST.ListChStr are built at the same offset. The image arrays and the label list
            // need at least 12 entries.
            for (int i = 0; i < 12; i++)
            {
                /* Operation画面 CH 表示 key */
                GUI_OnOffKeyImageMake(ref ImageListChartChKeyON[i],
                                      CONST.ListChStr[i],
                                      Properties.Resources.switch_on, posXon, posY, keyFontSizeF, keyFontSizeType, Color.White);
                /* Operation画面 CH 表示 key */
                GUI_OnOffKeyImageMake(ref ImageListChartChKeyOFF[i],
                                      CONST.ListChStr[i],
                                      Properties.Resources.switch_off, posXon, posY, keyFontSizeF, keyFontSizeType, Color.White);
            }
        }
        // VTH key
        public void ChartKeyInitVTH()
        {
            // Cleared, then filled in the order that pictureBoxVTHKey_Click maps to VR, T and H.
            ListChartVTH_Key.Clear();
            ListChartVTH_Key.Add(pictureBox3430);
            ListChartVTH_Key.Add(pictureBox3431);
            ListChartVTH_Key.Add(pictureBox3432);       // Humi key

            int posXon, posYoff, posYon;
            FontStyle keyFontSizeType;
            float keyFontSizeF;
            switch (LangKind)
            {
                case LANGUAGE_KIND_Enum.EN_US: // English
                    posXon = 16;
                    posYon = 2;
                    posYoff = 2;
                    keyFontSizeType = FontStyle.Bold;
                    keyFontSizeF = 16;
                    break;
                case LANGUAGE_KIND_Enum.ZH_CN: // Chinese
                    posXon = 16;
                    posYon = 3;
                    posYoff = 3;
                    keyFontSizeType = FontStyle.Bold;
                    keyFontSizeF = 16;
                    break;
                case LANGUAGE_KIND_Enum.JA_JP:  // Japanese
                default:
                    posXon = 15;
                    posYon = 2;
                    posYoff = 2;
                    keyFontSizeType = FontStyle.Bold;
                    keyFontSizeF = 16;
                    break;
            }
            // Builds ON and OFF short-switch images for each of the 3 keys, labelled from
            // CONST.ListHub_VTH_Str.
            for (int i = 0; i < 3; i++)
            {
                /* VTH_key */
                GUI_OnOffKeyImageMake(ref ImageListChartVTH_KeyON[i],
                                      CONST.ListHub_VTH_Str[i],
                                      Properties.Resources.switch_short_on, posXon, posYon, keyFontSizeF, keyFontSizeType, Color.White);
                /* VTH_key */
                GUI_OnOffKeyImageMake(ref ImageListChartVTH_KeyOFF[i],
                                      CONST.ListHub_VTH_Str[i],
                                      Properties.Resources.switch_short_off, posXon, posYoff, keyFontSizeF, keyFontSizeType, Color.White);
            }
        }

        // Function Event
        // 常時 update analog setting disp
        public static void AnalogSettei_DispRef()
        {
            // Refreshes the output-channel part first, then the hub input part, for the analog
            // number currently shown.
            AnalogSettei_DispRefAN();
            AnalogSettei_DispRefHUB();
        }
        public static void AnalogSettei_DispRefAN()
        {
            // AN番号disp
            int DispAnalogNo_local = DispAnalogNo;
            Pk209.GlobalCntSet((uint)DispAnalogNo_local);
            Pk209.DispRefLabel();

            // 外部出力CH
            for (int i = 0; i < 6; ++i)
            {
                // The six visible rows show a window of the 12 channels that wraps round; for
                // example, an offset of 8 gives channels 8, 9, 10, 11, 0 and 1.
                int chNo = (DispAnalogOffset + i) % 12;
                bool ONOFF_Flag = FileXml1.Set1.ListAnalog[DispAnalogNo_local].OutEnableFlag[chNo];
                uint InChNo = (uint)FileXml1.Set1.ListAnalog[DispAnalogNo_local].OutKind[chNo];
                Pk22x[i].GlobalCntSet(InChNo);
                Pk22x[i].DispRefLabel();
                // The button image is replaced only when the row's channel or on/off state differs
                // from the cached values, and the cache is updated right after. The labels above
                // are refreshed on every pass.
                if (chNo != AnalogSettei_DispChNo[i] || ONOFF_Flag != AnalogSettei_DispONOFF_Flag[i])
                {
                    if (ONOFF_Flag)
                        OutEnableChBtnList[i].Image = ImageListAnalogChKeyON[chNo];
                    else
                        OutEnableChBtnList[i].Image = ImageListAnalogChKeyOFF[chNo];
                    AnalogSettei_DispChNo[i] = chNo;
                    AnalogSettei_DispONOFF_Flag[i] = ONOFF_Flag;
                }
            }
        }
        public static void AnalogSettei_DispRefHUB()
        {
            // AN番号disp
            int DispAnalogNo_local = DispAnalogNo;

            // inCH -- 変換元 HUBNo
            for (int i = 0; i < 6; ++i)
            {
                // Uses the same six-row wraparound window as the output-channel refresh, showing
                // the hub number, hub channel and input kind for each channel.
                int chNo = (DispAnalogOffset + i) % 12;
                // HUB 番号
                uint InHubNo = (uint)FileXml1.Set1.ListAnalog[DispAnalogNo_local].HubUnitNo[chNo];
                Pk25x[i].GlobalCntSet(InHubNo);
                Pk25x[i].DispRefLabel();
                // HUB CH 番号
                uint InChNo = (uint)FileXml1.Set1.ListAnalog[DispAnalogNo_local].HubChNo[chNo];
                Pk26x[i].GlobalCntSet(InChNo);
                Pk26x[i].DispRefLabel();
                // HUB 入力種別
                uint InkindB2 = (uint)FileXml1.Set1.ListAnalog[DispAnalogNo_local].InKind[chNo];
                Pk27x[i].GlobalCntSet(InkindB2);
                Pk27x[i].DispRefLabel();
            }
        }

        // analog setteing key init
        public void AnalogSetteiKeyInit()
        {
            // func key
            AnalogSetteiInitFuncKey();
            // CH
            AnalogSetteiIniChKey();
        }
        /// <summary>
        /// Builds the analog tab's function key with language-dependent values, then subscribes its
        /// click handler; each call adds that handler again.
        /// </summary>
        private void AnalogSetteiInitFuncKey()
        {
            // func key
            int posX, charCnt;
            float fonrSizeF;
            switch (LangKind)
            {
                case LANGUAGE_KIND_Enum.EN_US: // English
                    posX = 5;
                    charCnt = 5;
                    fonrSizeF = 14;
                    break;
                case LANGUAGE_KIND_Enum.ZH_CN: // Chinese
                    posX = 18;
                    charCnt = 9;
                    fonrSizeF = 16;
                    break;
                case LANGUAGE_KIND_Enum.JA_JP:  // Japanese
                default:
                    posX = 15;
                    charCnt = 7;
                    fonrSizeF = 16;
                    break;
            }
            GUI_FuncKey1Init(ref pictureBox206,
                                Properties.Resources.AN_KEY206,
                                Properties.Resources.btn_n,
                                posX, charCnt, fonrSizeF, FontStyle.Bold, Color.White);

            pictureBox206.Click += this.pictureBox206_Click;

        }
        /// <summary>
        /// Builds ON and OFF images for the 12 analog channel keys, with Japanese and any unlisted
        /// language using regular weight and the others bold.
        /// </summary>
        private void AnalogSetteiIniChKey()
        {
            int posXon, chCnt;
            FontStyle keyFontSizeType;
            float keyFontSizeF;
            switch (LangKind)
            {
                case LANGUAGE_KIND_Enum.EN_US: // English
                    posXon = 10;
                    chCnt = 1;
                    keyFontSizeType = FontStyle.Bold;
                    keyFontSizeF = 14;
                    break;
                case LANGUAGE_KIND_Enum.ZH_CN: // Chinese
                    posXon = 10;
                    chCnt = 5;
                    keyFontSizeType = FontStyle.Bold;
                    keyFontSizeF = 14;
                    break;
                case LANGUAGE_KIND_Enum.JA_JP:  // Japanese
                default:
                    posXon = 12;
                    chCnt = 2;
                    keyFontSizeType = FontStyle.Regular;
                    keyFontSizeF = 14;
                    break;
            }
            for (int i = 0; i < 12; i++)
            {
                /* ANALOG画面 CH 表示 ON key */
                GUI_OnOffKeyImageMake(ref ImageListAnalogChKeyON[i],
                                      CONST.ListChStr[i],
                                      Properties.Resources.switch_on,
                                      posXon, chCnt, keyFontSizeF, keyFontSizeType, Color.White);

                /* ANALOG画面 CH 表示 OFF key */
                GUI_OnOffKeyImageMake(ref ImageListAnalogChKeyOFF[i],
                                      CONST.ListChStr[i],
                                      Properties.Resources.switch_off,
                                      posXon, chCnt, keyFontSizeF, keyFontSizeType, Color.White);
            }
        }
        // ALL KEY Screen Saver
        public void AllControlGet()
        {
            // Collects every control nested under the form, at any depth, for AllControlEventSet
            // to hook.
            AllControls = GetAllControlsSub<Control>(this);
        }
        // 任意型のList対応version
        private static List<T> GetAllControlsSub<T>(Control top) where T : Control
        {
            // Walks the tree depth first: a control is added before its own children, and the
            // starting control itself is never added.
            List<T> controls = new List<T>();

            foreach (Control ctrl in top.Controls)
            {
                if (ctrl is T)
                {
                    controls.Add((T)ctrl);
                }
                controls.AddRange(GetAllControlsSub<T>(ctrl));
            }
            return controls;
        }
        public void AllControlEventSet()
        {
            // Each call adds the handlers again, so running it twice over the same list makes each
            // control fire its handler twice.
            foreach (Control ctl in AllControls)
            {
                AllControlEventSetSub(ctl);
            }
        }
        public void AllControlEventSetSub(Control ctl)
        {
            // The match is on the exact runtime type, so a class derived from Button, PictureBox
            // and so on does not match its base type here. It falls to the final branch and gets
            // the MouseDown handler.
            Type t = ctl.GetType();
            if (t == typeof(Button))
            {
                // Button, CheckBox, RadioButton and TextBox hook Click; NumericUpDown,
                // DateTimePicker and ListView hook key and value or column events; PictureBox and
                // any other type hook MouseDown.
                ctl.Click += new EventHandler(this.ScreenSaverEvent_Button);
            }
            else if (t == typeof(CheckBox))
            {
                ctl.Click += new EventHandler(this.ScreenSaverEvent_CheckBox);
            }
            else if (t == typeof(NumericUpDown))
            {
                NumericUpDown ctl2 = (NumericUpDown)ctl;
                ctl2.KeyPress += new KeyPressEventHandler(this.ScreenSaverEvent_NumericUpDown_KeyPress);
                ctl2.ValueChanged += new EventHandler(this.ScreenSaverEvent_NumericUpDown_ValueChanged);
            }
            else if (t == typeof(RadioButton))
            {
                ctl.Click += new EventHandler(this.ScreenSaverEvent_RadioButton);
            }
            else if (t == typeof(DateTimePicker))
            {
                DateTimePicker ctl2 = (DateTimePicker)ctl;
                ctl2.KeyPress += new KeyPressEventHandler(this.ScreenSaverEvent_DateTimePicker_KeyPress);
                ctl2.ValueChanged += new EventHandler(this.ScreenSaverEvent_DateTimePicker_ValueChanged);
            }
            else if (t == typeof(TextBox))
            {
                ctl.Click += new EventHandler(this.ScreenSaverEvent_TextBox);
            }
            else if (t == typeof(PictureBox))
            {
                ctl.MouseDown += new MouseEventHandler(this.ScreenSaverEvent_PictureBox);
            }
            else if (t == typeof(ListView))
            {
                ListView ctl2 = (ListView)ctl;
                ctl2.KeyPress += new KeyPressEventHandler(this.ScreenSaverEvent_ListView_KeyPress);
                ctl2.ColumnClick += new ColumnClickEventHandler(this.ScreenSaverEvent_ListView_ColumnClick);
            }
            else
            {
                ctl.MouseDown += new MouseEventHandler(this.ScreenSaverEvent_MouseDown);
            }
        }

        #region event

        /// <summary>
        /// Each handler in this region only plays the key click sound through
        /// ScreenSaverKeyClickSoundBase.
        /// </summary>
        protected void ScreenSaverEvent_Button(object sender, EventArgs e)
        {
            ScreenSaverKeyClickSoundBase();
        }
        protected void ScreenSaverEvent_CheckBox(object sender, EventArgs e)
        {
            ScreenSaverKeyClickSoundBase();
        }
        protected void ScreenSaverEvent_RadioButton(object sender, EventArgs e)
        {
            ScreenSaverKeyClickSoundBase();
        }
        protected void ScreenSaverEvent_TextBox(object sender, EventArgs e)
        {
            ScreenSaverKeyClickSoundBase();
        }
        protected void ScreenSaverEvent_PictureBox(object sender, MouseEventArgs e)
        {
            ScreenSaverKeyClickSoundBase();
        }
        #endregion
    }
}
