/*
 * Handles the form's input hooks for screen-saver resets and key sounds, debug text output, the
 * six-row connection info list, the twelve-channel connection panel, probe details, control
 * disabling, and the copy of environment settings between controls and the XML settings object. A
 * background thread started by BaseTimer2_Init runs BaseTimer2_DoWork1 and refreshes the clock,
 * the measure time and the measurement panel about every 100 ms, marshalling each UI change with
 * Invoke. The thread blocks on its AutoEvent slot while its suspend flag is set.
 * SettingAutoResetEvent_UnitScan and SettingAutoResetEvent_Msr set that flag from tables indexed
 * by connection info, and Thread1WaitExit clears BaseTimer2_DoFlag and signals the event so the
 * loop can reach its exit check. TextDisp1 is the thread-safe entry for appending timestamped
 * lines to listView2, and those lines can also be forwarded to a PC through DebugMsgToPc.
 */
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Collections.Concurrent;
using System.Linq;
using System.Xml.Serialization;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.IO.Ports;
using System.Media;
using System.Runtime;
using System.Net.Mail;








namespace MultiChAnemo1
{
    public partial class BaseForm : Form
    {
        #region 汎用メソッド区間
        /// <summary>
        /// A mouse press resets the screen-saver state. The key, value and column handlers below
        /// call ScreenSaverKeyClickSoundBase instead.
        /// </summary>
        protected void ScreenSaverEvent_MouseDown(object sender, MouseEventArgs e)
        {
            ScreenSaverReset();
        }

        protected void ScreenSaverEvent_NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            ScreenSaverKeyClickSoundBase();
        }


        protected void ScreenSaverEvent_NumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            ScreenSaverKeyClickSoundBase();
        }

        protected void ScreenSaverEvent_DateTimePicker_KeyPress(object sender, KeyPressEventArgs e)
        {
            ScreenSaverKeyClickSoundBase();
        }

        void ScreenSaverEvent_ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ScreenSaverKeyClickSoundBase();
        }

        void ScreenSaverEvent_ListView_KeyPress(object sender, KeyPressEventArgs e)
        {
            ScreenSaverKeyClickSoundBase();
        }


        /// <summary>
        /// The screen-saver state resets only when one of the two picker flags is set. A value
        /// written while both flags are false, such as one loaded from settings, leaves the state
        /// alone.
        /// </summary>
        protected void ScreenSaverEvent_DateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if ((DateTimePicker740GotFocusFlag != false) ||
                (DateTimePicker741GotFocusFlag != false))
            {
                ScreenSaverReset();
            }
        }
        #endregion

        #region DEBUG用PC送信
        /// <summary>
        /// Copies the check state into CheckBox391Checkd, which TextDisp1Win reads to decide
        /// whether each displayed line is also sent to the PC.
        /// </summary>
        private void checkBox391_CheckStateChanged(object sender, EventArgs e)
        {
            CheckBox391Checkd = checkBox391.Checked;
        }
        /// <summary>
        /// Builds one line from the elapsed time of TextDisp1Sw and the message, encodes it as
        /// UTF-8, and sends it over TCP when the PC method is NETWORK. Any other method sends it to
        /// the USB_HOST serial port. The result is whatever the chosen DataSend reports.
        /// </summary>
        public bool DebugMsgToPc(
            string Msg
            )
        {
            bool RetSts = false;

            string DispStr;
            // The line break is the third format argument, so a message "abc" becomes
            // "[<elapsed>][abc]" followed by CRLF.
            DispStr = String.Format("[{0}][{1}]{2}",
                MakeDispTsStrMsec(this.TextDisp1Sw.Elapsed),
                Msg,
                "\r\n"
                );

            // 文字列 → バイト配列
            byte[] data = Encoding.UTF8.GetBytes(DispStr);

            if (Ocn1.OcnPC_MethodKind == OcnPC_MethodKindEnum.NETWORK)
            {
                RetSts = Tcp1.DataSend(data);
            }
            else
            {
                OcnPortNoEnum targetPort = OcnPortNoEnum.USB_HOST;

                RetSts = CommSERIAL.DataSend(targetPort,data);
            }

            return RetSts;
        }
        #endregion
        #region 現場通信状況表示
        /// <summary>
        /// Writes column 1 of the first six rows of listView1 in a fixed order: connection info,
        /// mountain volume setting, MountainCnt minus one, unit count, hub ID count and analog ID
        /// count. listView1 must already hold at least six items, each with a second subitem, or
        /// the indexing throws.
        /// </summary>
        public void CommunicationInfoDisplay()
        {
            // フォームのmixInfo更新
            int DispStrIndex = 0;

            ExConnectInfoEnum eCInfoWork;
            eCInfoWork = BaseUnit1.ExConnectInfoGet();
            listView1.Items[DispStrIndex++].SubItems[1].Text = eCInfoWork.ToString();

            int Read01 = FileXml1.Set1.KankyouSettei.numericUpDown_Mountain_Vol;
            listView1.Items[DispStrIndex++].SubItems[1].Text = Read01.ToString();

            // The shown value is one less than MountainCnt, so a count of 0 shows -1.
            int Read02 = BaseUnit1.MountainCnt - 1;
            listView1.Items[DispStrIndex++].SubItems[1].Text = Read02.ToString();

            int Read03 = BaseUnit1.UnitList.Count;
            listView1.Items[DispStrIndex++].SubItems[1].Text = Read03.ToString();

            int Read04 = BaseUnit1.HubID_NoList.Count;
            listView1.Items[DispStrIndex++].SubItems[1].Text = Read04.ToString();

            int Read05 = BaseUnit1.AnalogID_NoList.Count;
            listView1.Items[DispStrIndex++].SubItems[1].Text = Read05.ToString();
        }
        /// <summary>
        /// Runs on the UI thread. If CheckBox391Checkd is set, the line is first forwarded to the
        /// PC. Unless checkBox390 is checked, the line is then appended to listView2 with its
        /// timestamp, the oldest rows are trimmed and the view scrolls to the end. It returns true
        /// only when the row was added.
        /// </summary>
        public bool TextDisp1Win(
        string s
        )
        {
            if (CheckBox391Checkd != false)
            {
                this.DebugMsgToPc(s);
            }

            // Because forwarding happens first, checking checkBox390 stops the list display but
            // not the PC output.
            if (checkBox390.Checked != false)
            {
                return false;
            }

            this.listView2.Items.Add(new System.Windows.Forms.ListViewItem(new string[] {
                s ,
                MakeDispTsStrMsec(this.TextDisp1Sw.Elapsed)
            }));
            // Removes rows from the front until the count is within TEXT1_DISP_LINE_MAX. With a
            // limit of 100 and 101 rows, only the oldest row goes.
            while(listView2.Items.Count > TEXT1_DISP_LINE_MAX)
            {
                this.listView2.Items.RemoveAt(0);
            }
            this.listView2.EnsureVisible(this.listView2.Items.Count - 1);
            return true;
        }
        /// <summary>
        /// Returns false at once when DispFlag is false. From another thread it blocks in Invoke
        /// until TextDisp1Win has run on the UI thread. On the UI thread it calls TextDisp1Win
        /// directly while holding LockListView2.
        /// </summary>
        public bool TextDisp1(
            bool DispFlag,
            string s
            )
        {
            bool RetSts = false;

            if (DispFlag == false)
            {
                return false;
            }
            if (this.InvokeRequired)
            {
                // Invoke returns only after the delegate has finished, so RetSts already holds
                // TextDisp1Win's result when it is returned below.
                this.Invoke(new Action(() => RetSts = TextDisp1Win(s)));
            }
            else
            {
                lock(LockListView2)
                {
                    RetSts = TextDisp1Win(s);
                }
            }
            return RetSts;
        }
        #endregion

        #region 計測設定状態更新
        /// <summary>
        /// Rebuilds four parallel lists of twelve controls each, where the list index is the
        /// channel number 0 to 11. It hides every control and then styles and shows each channel's
        /// mark, number label, button and status label. The Clear calls keep each list at exactly
        /// twelve entries when this runs more than once.
        /// </summary>
        public void SetsuzokuDispInit()
        {
            ListSetsuzokuMark.Clear();

            ListSetsuzokuMark.Add(this.pictureBox1351);
            ListSetsuzokuMark.Add(this.pictureBox1352);
            ListSetsuzokuMark.Add(this.pictureBox1353);
            ListSetsuzokuMark.Add(this.pictureBox1354);
            ListSetsuzokuMark.Add(this.pictureBox1355);
            ListSetsuzokuMark.Add(this.pictureBox1356);
            ListSetsuzokuMark.Add(this.pictureBox1357);
            ListSetsuzokuMark.Add(this.pictureBox1358);
            ListSetsuzokuMark.Add(this.pictureBox1359);
            ListSetsuzokuMark.Add(this.pictureBox1360);
            ListSetsuzokuMark.Add(this.pictureBox1361);
            ListSetsuzokuMark.Add(this.pictureBox1362);

            ListSetsuzokuLabel_ChNo.Clear();
            ListSetsuzokuLabel_ChNo.Add(this.label1311);
            ListSetsuzokuLabel_ChNo.Add(this.label1312);
            ListSetsuzokuLabel_ChNo.Add(this.label1313);
            ListSetsuzokuLabel_ChNo.Add(this.label1314);
            ListSetsuzokuLabel_ChNo.Add(this.label1315);
            ListSetsuzokuLabel_ChNo.Add(this.label1316);
            ListSetsuzokuLabel_ChNo.Add(this.label1317);
            ListSetsuzokuLabel_ChNo.Add(this.label1318);
            ListSetsuzokuLabel_ChNo.Add(this.label1319);
            ListSetsuzokuLabel_ChNo.Add(this.label1320);
            ListSetsuzokuLabel_ChNo.Add(this.label1321);
            ListSetsuzokuLabel_ChNo.Add(this.label1322);

            ListSetsuzokuBtn.Clear();
            ListSetsuzokuBtn.Add(this.pictureBox1311);
            ListSetsuzokuBtn.Add(this.pictureBox1312);
            ListSetsuzokuBtn.Add(this.pictureBox1313);
            ListSetsuzokuBtn.Add(this.pictureBox1314);
            ListSetsuzokuBtn.Add(this.pictureBox1315);
            ListSetsuzokuBtn.Add(this.pictureBox1316);
            ListSetsuzokuBtn.Add(this.pictureBox1317);
            ListSetsuzokuBtn.Add(this.pictureBox1318);
            ListSetsuzokuBtn.Add(this.pictureBox1319);
            ListSetsuzokuBtn.Add(this.pictureBox1320);
            ListSetsuzokuBtn.Add(this.pictureBox1321);
            ListSetsuzokuBtn.Add(this.pictureBox1322);

            ListSetsuzokuLabel_OKNGNA.Clear();
            ListSetsuzokuLabel_OKNGNA.Add(this.label1351);
            ListSetsuzokuLabel_OKNGNA.Add(this.label1352);
            ListSetsuzokuLabel_OKNGNA.Add(this.label1353);
            ListSetsuzokuLabel_OKNGNA.Add(this.label1354);
            ListSetsuzokuLabel_OKNGNA.Add(this.label1355);
            ListSetsuzokuLabel_OKNGNA.Add(this.label1356);
            ListSetsuzokuLabel_OKNGNA.Add(this.label1357);
            ListSetsuzokuLabel_OKNGNA.Add(this.label1358);
            ListSetsuzokuLabel_OKNGNA.Add(this.label1359);
            ListSetsuzokuLabel_OKNGNA.Add(this.label1360);
            ListSetsuzokuLabel_OKNGNA.Add(this.label1361);
            ListSetsuzokuLabel_OKNGNA.Add(this.label1362);

            // Both loops index positions 0 to 11 of all four lists, so every list must hold the
            // twelve controls added above.
            for (int i = 0; i < 12; ++i)
            {
                ListSetsuzokuMark[i].Visible = false;
                ListSetsuzokuLabel_ChNo[i].Visible = false;
                ListSetsuzokuBtn[i].Visible = false;
                ListSetsuzokuLabel_OKNGNA[i].Visible = false;
            }

            for (int ChNo = 0; ChNo < 12; ++ChNo)
            {
                SetsuzokuDispInitMark(ChNo);
                SetsuzokuDispInitChNo(ChNo);
                SetsuzokuDispInitBtn(ChNo);
                SetsuzokuDispInitOKNGNA(ChNo);
            }
        }

        private void SetsuzokuDispInitMark(
            int ChNo
            )
        {
            ListSetsuzokuMark[ChNo].BackColor = System.Drawing.Color.AliceBlue;
            ListSetsuzokuMark[ChNo].Visible = true;
        }
        private void SetsuzokuDispInitChNo(
            int ChNo
            )
        {
            ListSetsuzokuLabel_ChNo[ChNo].BackColor = System.Drawing.Color.AliceBlue;
            ListSetsuzokuLabel_ChNo[ChNo].Font = new System.Drawing.Font("MS UI Gothic", 16F, FontStyle.Bold);
            // The label text comes from CONST.ListChStr by channel index, so that array needs at
            // least twelve entries.
            ListSetsuzokuLabel_ChNo[ChNo].Text = CONST.ListChStr[ChNo];
            ListSetsuzokuLabel_ChNo[ChNo].ForeColor = System.Drawing.Color.Black;
            ListSetsuzokuLabel_ChNo[ChNo].Visible = true;
        }
        private void SetsuzokuDispInitBtn(
            int ChNo
            )
        {
            // The name carries the channel as two digits, so ChNo 3 becomes "BTN_Setsuzoku_03".
            // Every button shares the single Setsuzoku1Btn_Click handler.
            ListSetsuzokuBtn[ChNo].Name = "BTN_Setsuzoku_" + ChNo.ToString("D02");
            ListSetsuzokuBtn[ChNo].Click +=
                    new System.EventHandler(this.Setsuzoku1Btn_Click);
            ListSetsuzokuBtn[ChNo].BackColor = CONST.COMPANY_COLOR_LIGHT1;
            ListSetsuzokuBtn[ChNo].Visible = true;
        }
        private void SetsuzokuDispInitOKNGNA(
            int ChNo
            )
        {
            ListSetsuzokuLabel_OKNGNA[ChNo].BackColor = System.Drawing.Color.AliceBlue;
            ListSetsuzokuLabel_OKNGNA[ChNo].Font = 
                new System.Drawing.Font("MS UI Gothic", 16F, FontStyle.Bold);
            // The status label starts empty and green until another part of the form writes a
            // result into it.
            ListSetsuzokuLabel_OKNGNA[ChNo].Text = "";
            ListSetsuzokuLabel_OKNGNA[ChNo].ForeColor = System.Drawing.Color.Green;
            ListSetsuzokuLabel_OKNGNA[ChNo].Visible = true;
        }
        #endregion

        #region タイマー2スレッド区間
        /// <summary>
        /// Starting is delegated to BaseTimer2_Thread1Start, which does nothing if the thread is
        /// already running or flagged to run.
        /// </summary>
        public void BaseTimer2_Init()
        {
            this.BaseTimer2_Thread1Start();
        }
        /// <summary>
        /// Loop body of the background thread. Each pass may block on its AutoEvent, leaves the
        /// loop when FormLoadCompleted is below 1 or BaseTimer2_DoFlag is false, and sleeps 100 ms.
        /// The UI work only runs once FormLoadCompleted reaches 2, so at 1 the thread idles. Any
        /// exception in a pass is swallowed, and the loop carries on with the next pass.
        /// </summary>
        public void BaseTimer2_DoWork1()
        {
            BaseTimer2_ThreadInfo = ThreadInfoEnum.RUNNING;

            BaseTimer2_Thread1_ID   = System.Threading.Thread.CurrentThread.ManagedThreadId;
            // Declared outside the loop, so when the block that recomputes it is skipped, the
            // value from an earlier pass is kept.
            bool AnalogSetFlg = false;

            while (true)
            {
                // While the suspend flag for this slot is set, the thread waits here until
                // AutoEvent is signalled, either by the SettingAutoResetEvent methods or by
                // Thread1WaitExit.
                if (AutoEventSuspendFlag[(int)ThreadEnum.BaseTimer2] == true)
                {
                    AutoEvent[(int)ThreadEnum.BaseTimer2].WaitOne();
                }
                // This check follows the wait, so after Thread1WaitExit clears the flag and
                // signals the event, the woken thread exits instead of doing another pass.
                if ((FormLoadCompleted < 1) ||
                    (BaseTimer2_DoFlag == false))
                {
                    break;
                }
                System.Threading.Thread.Sleep(100);

                if (FormLoadCompleted >= 2)
                {
                    this.TimerFreeCnt++;

                //現在時刻
                    try
                    {
                        // Each Invoke runs the update on the UI thread and blocks until it
                        // finishes. The Sleep(0) calls then yield the rest of the time slice.
                        this.Invoke(new Action(() => this.DispDateTime()));
                        System.Threading.Thread.Sleep(0);

                        this.Invoke(new Action(() => this.DispMsrTime()));
                        System.Threading.Thread.Sleep(0);

                        // OperationInfo is called again for each block, so one pass can run some
                        // blocks and skip others if its result changes in between.
                        if (OperationInfo() == false)
                        {
                            //制限事項
                            this.Invoke(new Action(() => this.KankyoSettei_DateTimePickerDisp()));
                        }



                        System.Threading.Thread.Sleep(0);

                        if (OperationInfo() == false)
                        {
                            //通知値

                            this.Invoke(new Action(() =>
                            {
                                string Set = "";
                                string MAC = "";

                                // Fills both strings by reference, and they are written to the two
                                // labels on the UI thread.
                                Tcp1.Get_IP_MAC_addr(ref Set, ref MAC);

                                this.label763.Text = Set;
                                this.label765.Text = MAC;
                            }));


                            // Becomes true when any unit in UnitListSearch is an analog unit. An
                            // exception while reading one element is ignored, and the scan moves
                            // on to the next index.
                            AnalogSetFlg = false;
                            for (int i = 0; i < BaseUnit1.UnitListSearch.Count; i++)
                            {
                                try
                                {
                                    if (BaseUnit1.UnitListSearch[i].UnitKind == UNIT_KIND_Enum.ANALOG_UNIT)
                                    {
                                        AnalogSetFlg = true;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                        if (OperationInfo() == false)
                        {
                            // ShowDialog is called on this background thread, so the loop stops
                            // until the user closes the box. The box appears again on later passes
                            // for as long as the flag stays set.
                            if (BaseUnit1.GlobalRecvHighUnitFlg == true)
                            {
                                // メッセージ
                                FormMbox2 FormMbox2Work;
                                FormMbox2Work = new FormMbox2(
                                        MultiChAnemo1.Properties.Resources.ErrMessage0,
                                        MBOX_KEY_Enum.OK,
                                        MBOX_KEY_Enum.NOT_APPLICABLE);
                                FormMbox2Work.ShowDialog();
                                FormMbox2Work.Dispose();
                            }
                        }

                        int LocalFlg;
                        // A value of -1 means no panel update is pending. A pending value is
                        // copied out and reset to -1, so each posted value is drawn at most once.
                        if (ThreadBaseFormFlg > -1)
                        {
                            LocalFlg = ThreadBaseFormFlg;
                            ThreadBaseFormFlg = -1;

                            System.Threading.Thread.Sleep(0);
                            this.Invoke(new Action(() =>
                            {
                                if (tabControl1.SelectedIndex == (int)TAB_KIND_Enum.KEISOKU)
                                {
                                    // This reduces to "no analog unit, or Pk541Ts above 500 ms".
                                    // For example, with an analog unit present and Pk541Ts at 200
                                    // ms, the panel is not redrawn on this pass.
                                    if (((FileXml1.Set1.KeisokuSettei.Pk541Ts > TimeSpan.FromMilliseconds(500)) &&
                                        (AnalogSetFlg != false)) ||
                                        (AnalogSetFlg == false))
                                    {
                                        // Drawing holds Hub.ListHubLock, so the hub data cannot
                                        // change under code that locks on the same object.
                                        lock (Hub.ListHubLock)
                                        {
                                            KeisokuPanelDisp_Data(LocalFlg);
                                        }
                                    }
                                }
                            }));
                        }
                    }
                    catch
                    {
                    }
                }
            }


            // Thread1WaitExit polls for this STOPPED state before it joins the thread.
            BaseTimer2_DoFlag = false;
            BaseTimer2_ThreadInfo = ThreadInfoEnum.STOPPED;
        }
        /// <summary>
        /// Refuses to start while the state is RUNNING or BaseTimer2_DoFlag is already set. The
        /// thread is a background thread, so it does not keep the process alive, and it runs at
        /// AboveNormal priority.
        /// </summary>
        public void BaseTimer2_Thread1Start()
        {
            if ((BaseTimer2_ThreadInfo == ThreadInfoEnum.RUNNING) ||
                (BaseTimer2_DoFlag == true))
            {
                return;
            }
            // The state stays UNSTARTED until BaseTimer2_DoWork1 sets RUNNING on the new thread.
            BaseTimer2_ThreadInfo = ThreadInfoEnum.UNSTARTED;

            BaseTimer2_DoFlag = true;
            BaseTimer2_Thread1 = new Thread(new ThreadStart(BaseTimer2_DoWork1));
            BaseTimer2_Thread1.IsBackground = true;
            BaseTimer2_Thread1.Priority = ThreadPriority.AboveNormal;
            BaseTimer2_Thread1.Name = "BaseTimer2";
            BaseTimer2_Thread1.Start();
        }
        /// <summary>
        /// Clears BaseTimer2_DoFlag and signals the event so a suspended loop wakes and exits. It
        /// then polls every 100 ms for STOPPED or UNSTARTED before joining. The state ends as
        /// UNSTARTED, even when no thread was created.
        /// </summary>
        public void Thread1WaitExit()
        {
            if (this.BaseTimer2_Thread1 != null)
            {
                BaseTimer2_DoFlag = false;
                AutoEvent[(int)ThreadEnum.BaseTimer2].Set();
                while (true)
                {
                    // If the thread was created but has not yet set RUNNING, the poll ends at once
                    // and Join does the waiting.
                    if ((this.BaseTimer2_ThreadInfo == ThreadInfoEnum.STOPPED) ||
                        (this.BaseTimer2_ThreadInfo == ThreadInfoEnum.UNSTARTED))
                    {
                        break;
                    }
                    Thread.Sleep(100);
                    // DoEvents lets the UI thread process pending Invoke calls. Without it, a
                    // worker blocked in Invoke could never reach its exit check while this loop
                    // waits.
                    Application.DoEvents();
                }
                this.BaseTimer2_Thread1.Join();
                this.BaseTimer2_Thread1.Abort();
            }
            BaseTimer2_ThreadInfo = ThreadInfoEnum.UNSTARTED;
        }
        #region CPU使用率対応区間
        /// <summary>
        /// For each thread slot from 1 up to ENUM_MAX minus 1, reads SET_AUTO_RESET_UNIT_SCAN at
        /// the current connection info. A true entry clears the suspend flag and signals the slot
        /// so a waiting thread resumes. A false entry sets the flag so that thread blocks at its
        /// next check. Slot 0 is never changed here.
        /// </summary>
        public void SettingAutoResetEvent_UnitScan()
        {
            ExConnectInfoEnum DevInfo;
            DevInfo = BaseUnit1.ExConnectInfoGet();

            for (int i = 1; i < (int)ThreadEnum.ENUM_MAX; i++)
            {
                bool WorkFlg = SET_AUTO_RESET_UNIT_SCAN[(int)DevInfo, i];

                if (WorkFlg == true)
                {
                    AutoEventSuspendFlag[i] = false;
                    AutoEvent[i].Set();
                }
                else
                {
                    AutoEventSuspendFlag[i] = true;
                }
            }
        }
        /// <summary>
        /// Same as the unit-scan setting but driven by the SET_AUTO_RESET_MSR table.
        /// </summary>
        public void SettingAutoResetEvent_Msr()
        {
            ExConnectInfoEnum DevInfo;
            DevInfo = BaseUnit1.ExConnectInfoGet();

            for (int i = 1; i < (int)ThreadEnum.ENUM_MAX; i++)
            {
                bool WorkFlg = SET_AUTO_RESET_MSR[(int)DevInfo, i];

                if (WorkFlg == true)
                {
                    AutoEventSuspendFlag[i] = false;
                    AutoEvent[i].Set();
                }
                else
                {
                    AutoEventSuspendFlag[i] = true;
                }
            }
        }


        #endregion
        #endregion
        #region プローブ状態表示区間
        /// <summary>
        /// Remembers the unit and channel, then fills the probe labels from Hub.ListHub: unit and
        /// channel text, possible reading kinds, model, serial and last calibration date. UnitNo
        /// and ChNo must be valid indexes into the hub list and the CONST string arrays.
        /// </summary>
        public void SetsuzokuSubDisp1(
           int UnitNo,
           int ChNo
           )
        {
            SetsuzokuSub_DispUnitNo = UnitNo;
            SetsuzokuSub_DispChNo = ChNo;

            // The kind text is built in V, T, H order with a space after V and T. If only V is
            // possible, the text ends with a trailing space, and if all three are, it reads "<V>
            // <T> <H>".
            string VTH_Str = "";
            if (Hub.ListHub[UnitNo].ProbeVRpossible[ChNo] == true)
            {
                VTH_Str = VTH_Str + CONST.ListHub_VTH_Str[(int)VTH_Enum.KIND_V] + " ";
            }
            if (Hub.ListHub[UnitNo].ProbeTRpossible[ChNo] == true)
            {
                VTH_Str = VTH_Str + CONST.ListHub_VTH_Str[(int)VTH_Enum.KIND_T] + " ";
            }
            if (Hub.ListHub[UnitNo].ProbeHRpossible[ChNo] == true)
            {
                VTH_Str = VTH_Str + CONST.ListHub_VTH_Str[(int)VTH_Enum.KIND_H];
            }

            label300.Text = CONST.ListHubUnitStrSpace[UnitNo];
            label301.Text = CONST.ListChStrSpace[ChNo];
            label320.Text = VTH_Str;
            label321.Text = Hub.ListHub[UnitNo].ProbeMN[ChNo];
            int ProbeSN_Val = Hub.ListHub[UnitNo].ProbeSN[ChNo];
            string ProbeSN_Str = "";
            try
            {
                // "D07" pads to seven digits, so 1234 shows as "0001234". If the format throws,
                // the label is left empty.
                ProbeSN_Str = ProbeSN_Val.ToString("D07");
            }
            catch
            {
            }
            label322.Text = ProbeSN_Str;
            var curLang = LanguageKindGetCurStr();

            // 現在の言語のカルチャを取得
            var ci = new CultureInfo(curLang);
            DateTime Work;
            Work = Hub.ListHub[UnitNo].LastCalibrationDate[ChNo];
            // Dates up to CONST.DEFAULT_CALIBRATION_DATE_PLUS1DAY show as blank. Later dates use
            // the short date pattern of the current language's culture.
            if (Work > CONST.DEFAULT_CALIBRATION_DATE_PLUS1DAY)
            {
                label323.Text = Hub.ListHub[UnitNo].LastCalibrationDate[ChNo].ToString("d",ci);
            }
            else
            {
                label323.Text = "";
            }
        }
        #endregion
        #region Ocn関連
        /// <summary>
        /// Disables the listed controls and the first six entries of each button list, so every one
        /// of those lists must hold at least six controls.
        /// </summary>
        public void OcnStartMgt_PartsClear()
        {
            pictureBox521.Enabled = false;
            pictureBox522.Enabled = false;
            PBUP501.Enabled = false;
            PBDN501.Enabled = false;
            PBUP511.Enabled = false;
            PBDN511.Enabled = false;
            PBUP502.Enabled = false;
            PBDN502.Enabled = false;
            PBUP512.Enabled = false;
            PBDN512.Enabled = false;
            PBUP503.Enabled = false;
            PBDN503.Enabled = false;
            PBUP513.Enabled = false;
            PBDN513.Enabled = false;
            PBUP504.Enabled = false;
            PBUP505.Enabled = false;
            PBUP514.Enabled = false;
            PBDN514.Enabled = false;
            pictureBox506.Enabled = false;
            pictureBox507.Enabled = false;
            checkBox770.Enabled = false;
            textBox770.Enabled = false;
            dateTimePicker740.Enabled = false;
            dateTimePicker741.Enabled = false;
            pictureBox790.Enabled = false;
            pictureBox793.Enabled = false;
            pictureBox792.Enabled = false;

            radioButton710.Enabled = false;
            radioButton711.Enabled = false;
            radioButton712.Enabled = false;
            checkBox720.Enabled = false;
            numericUpDown720.Enabled = false;
            checkBox730.Enabled = false;

            radioButton760.Enabled = false;
            radioButton761.Enabled = false;
            checkBox770.Enabled = false;
            textBox770.Enabled = false;
            numericUpDown772.Enabled = false;
            pictureBox770.Enabled = false;
            checkBox775.Enabled = false;
            textBox775.Enabled = false;
            numericUpDown776.Enabled = false;

            button391.Enabled = false;
            button393.Enabled = false;

            pictureBox800.Enabled = false;
            pictureBox801.Enabled = false;
            pictureBox802.Enabled = false;
            pictureBox803.Enabled = false;
            pictureBox804.Enabled = false;
            listView800.Enabled = false;

            pictureBox820.Enabled = false;
            PBUP209.Enabled = false;
            PBDN209.Enabled = false;
            pictureBox206.Enabled = false;

            for (int i = 0; i < 6; i++)
            {
                OutEnableChBtnList[i].Enabled = false;
                AnalogIV_Select_PictureBoxUpList[i].Enabled = false;
            }
            for (int i = 0; i < 6; i++)
            {
                HubUnitSelect_PictureBoxUpList[i].Enabled = false;
                HubUnitSelect_PictureBoxDownList[i].Enabled = false;
                HubChSelect_PictureBoxUpList[i].Enabled = false;
                HubChSelect_PictureBoxDownList[i].Enabled = false;
                Hub_VTH_Select_PictureBoxUpList[i].Enabled = false;
            }


        }

        #endregion



        /// <summary>
        /// Copies the environment settings from the controls into FileXml1.Set1.KankyouSettei. If
        /// any of the three language radio buttons differs from the stored value, the new values
        /// are stored and KankyouSettei_ReBootFlag is set. Otherwise the flag is cleared. Ocn1's PC
        /// method is set from the same radio button choice that is stored.
        /// </summary>
        public void GUIdataToXmlVal_KankyouSettei()
        {
            if ((FileXml1.Set1.KankyouSettei.radioButton_Japanese_Checked == radioButton710.Checked) &&
                (FileXml1.Set1.KankyouSettei.radioButton_English_Checked == radioButton711.Checked) &&
                (FileXml1.Set1.KankyouSettei.radioButton_Chinese_Checked == radioButton712.Checked) 
                )
            {
                KankyouSettei_ReBootFlag = false;
            }
            else
            {
                KankyouSettei_ReBootFlag = true;
                FileXml1.Set1.KankyouSettei.radioButton_Japanese_Checked = radioButton710.Checked;
                FileXml1.Set1.KankyouSettei.radioButton_English_Checked = radioButton711.Checked;
                FileXml1.Set1.KankyouSettei.radioButton_Chinese_Checked = radioButton712.Checked;
            }

            // Both backlight values are written together under LcdBackLightOffTimeLock, so code
            // that locks on it sees them as one update.
            lock (LcdBackLightOffTimeLock)
            {
                // The cast drops any fractional part of the NumericUpDown value.
                FileXml1.Set1.KankyouSettei.LcdBackLightOffTimeDef = (int)numericUpDown720.Value;
                FileXml1.Set1.KankyouSettei.checkBox_LcdBackLightOff_Checked = checkBox720.Checked;
            }
            FileXml1.Set1.KankyouSettei.checkBox_Beep_Checked = checkBox730.Checked;

            FileXml1.Set1.KankyouSettei.checkBox_DemoMode_Checked = checkBox750.Checked;

            FileXml1.Set1.KankyouSettei.radioButton_USB_PC_CP210x_Checked = radioButton760.Checked;
            FileXml1.Set1.KankyouSettei.radioButton_LAN_RJ45_PC_Checked = radioButton761.Checked;

            // Any state other than radioButton760 being checked selects NETWORK, including neither
            // radio button being checked.
            if (radioButton760.Checked == true)
            {
                Ocn1.OcnPC_MethodKind = OcnPC_MethodKindEnum.USB_HOST;
            }
            else
            {
                Ocn1.OcnPC_MethodKind = OcnPC_MethodKindEnum.NETWORK;
            }


            FileXml1.Set1.KankyouSettei.checkBox_WiFi_Use_Checked = checkBox770.Checked;
            FileXml1.Set1.KankyouSettei.textBox_SSID_Text = textBox770.Text;
            FileXml1.Set1.KankyouSettei.numericUpDown_WiFi_CH = (int)numericUpDown772.Value;
            FileXml1.Set1.KankyouSettei.checkBox_AP_Use_Checked = checkBox775.Checked;
            FileXml1.Set1.KankyouSettei.textBox_PASS_Text = textBox775.Text;
            FileXml1.Set1.KankyouSettei.numericUpDown_Mountain_Vol = (int)numericUpDown776.Value;

        }
        /// <summary>
        /// Writes the stored environment settings back into the controls and sets Ocn1's PC method
        /// by the same rule as the save path. Each NumericUpDown assignment throws if the stored
        /// number is outside that control's Minimum to Maximum range.
        /// </summary>
        public void XmlValToGUIdata_KankyouSettei()
        {

            radioButton710.Checked = FileXml1.Set1.KankyouSettei.radioButton_Japanese_Checked;
            radioButton711.Checked = FileXml1.Set1.KankyouSettei.radioButton_English_Checked;
            radioButton712.Checked = FileXml1.Set1.KankyouSettei.radioButton_Chinese_Checked;
            numericUpDown720.Value = FileXml1.Set1.KankyouSettei.LcdBackLightOffTimeDef;
            checkBox720.Checked = FileXml1.Set1.KankyouSettei.checkBox_LcdBackLightOff_Checked;
            checkBox730.Checked = FileXml1.Set1.KankyouSettei.checkBox_Beep_Checked;
            checkBox750.Checked = FileXml1.Set1.KankyouSettei.checkBox_DemoMode_Checked;

            radioButton760.Checked = FileXml1.Set1.KankyouSettei.radioButton_USB_PC_CP210x_Checked;
            radioButton761.Checked = FileXml1.Set1.KankyouSettei.radioButton_LAN_RJ45_PC_Checked;
            if (radioButton760.Checked == true)
            {
                Ocn1.OcnPC_MethodKind = OcnPC_MethodKindEnum.USB_HOST;
            }
            else
            {
                Ocn1.OcnPC_MethodKind = OcnPC_MethodKindEnum.NETWORK;
            }


            checkBox770.Checked = FileXml1.Set1.KankyouSettei.checkBox_WiFi_Use_Checked;
            textBox770.Text = FileXml1.Set1.KankyouSettei.textBox_SSID_Text;
            numericUpDown772.Value = FileXml1.Set1.KankyouSettei.numericUpDown_WiFi_CH;
            checkBox775.Checked = FileXml1.Set1.KankyouSettei.checkBox_AP_Use_Checked;
            textBox775.Text = FileXml1.Set1.KankyouSettei.textBox_PASS_Text;
            numericUpDown776.Value = FileXml1.Set1.KankyouSettei.numericUpDown_Mountain_Vol;
        }
    }
}
