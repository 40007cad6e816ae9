/*
 * Builds and drives several screens of the main form: it lays out localized function keys, keeps
 * the selected hub in step with two hub spinners, and reshapes the measurement panel to the number
 * of enabled channels. It also recalculates linked sampling settings, runs the file list with
 * rename and move/copy to USB storage, switches thread priority profiles, and resets the backlight
 * timeout on key presses. Both hub spinners write the same Msr.SelectHubNo. Hub.ListHub is read
 * and rebuilt under Hub.ListHubLock. File_RenamePre hands the chosen row to File_RenameExec
 * through RenameListIndexNo. The layout and font choices depend on LangKind, so it must be set
 * before the init methods run.
 */
#region USING

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using MultiChAnemo1.Properties;

#endregion //USING

namespace MultiChAnemo1
{
    partial class BaseForm
    {
        /// <summary>
        /// Picks a caption x/y offset and font size for each of five function keys by language,
        /// draws each key through GUI_FuncKey1Init, then hooks up their click handlers. The y
        /// values and the first two font sizes have no initializer, so any new language case must
        /// assign all of them or the method will not compile. The initial x values and fonts are
        /// overwritten in every branch.
        /// </summary>
        private void KankyoSetteiInitFuncKey()
        {
            Int32 k1x = 8;
            Int32 k1y;
            float k1Fon;
            Int32 k2x = 6;
            Int32 k2y;
            float k2Fon;
            Int32 k3x = 16;
            Int32 k3y;
            float k3Fon = 11;
            Int32 k4x = 35;
            Int32 k4y;
            float k4Fon = 11;
            Int32 k5x = 15;
            Int32 k5y;
            float k5Fon = 11;
            // Any language value not listed here, ENUM_MAX included, takes the default branch,
            // whose numbers repeat the JA_JP case.
            switch (LangKind)
            {
                case LANGUAGE_KIND_Enum.JA_JP:
                    k1x = 2;
                    k1y = 9;
                    k1Fon = 13;
                    k2x = 2;
                    k2y = 9;
                    k2Fon = 13;
                    k3x = 23;
                    // In this case the third and fourth keys copy the first key's y and font size,
                    // so editing k1y or k1Fon here moves those keys as well.
                    k3y = k1y;
                    k3Fon = k1Fon;
                    k4x = 25;
                    k4y = k1y;
                    k4Fon = k1Fon;
                    k5x = 15;
                    k5y = 9;
                    k5Fon = 13;
                    break;
                // English uses a smaller 10 pt font with y 11 for the first two keys, and the
                // fifth key moves left to x 2.
                case LANGUAGE_KIND_Enum.EN_US:
                    k1x = 8;
                    k1y = 11;
                    k1Fon = 10;
                    k2x = 6;
                    k2y = 11;
                    k2Fon = 10;
                    k3x = 16;
                    k3y = 10;
                    k3Fon = 11;
                    k4x = 35;
                    k4y = 10;
                    k4Fon = 11;
                    k5x = 2;
                    k5y = 10;
                    k5Fon = 11;
                    break;
                // For Chinese the third to fifth keys all take the first key's y of 10 and font
                // size of 14, while the second key stays at 13.
                case LANGUAGE_KIND_Enum.ZH_CN:
                    k1x = 13;
                    k1y = 10;
                    k1Fon = 14;
                    k2x = 5;
                    k2y = 10;
                    k2Fon = 13;
                    k3x = 20;
                    k3y = k1y;
                    k3Fon = k1Fon;
                    k4x = 21;
                    k4y = k1y;
                    k4Fon = k1Fon;
                    k5x = 15;
                    k5y = k1y;
                    k5Fon = k1Fon;
                    break;
                default:
                    k1x = 2;
                    k1y = 9;
                    k1Fon = 13;
                    k2x = 2;
                    k2y = 9;
                    k2Fon = 13;
                    k3x = 23;
                    k3y = k1y;
                    k3Fon = k1Fon;
                    k4x = 25;
                    k4y = k1y;
                    k4Fon = k1Fon;
                    k5x = 15;
                    k5y = 9;
                    k5Fon = 13;
                    break;
            }

            // 共通機能キー初期設定
            GUI_FuncKey1Init(
                ref pictureBox790,
                Resources.KANKYOU_SETTEI_KEY791,
                Resources.btn_n,
                k1x, k1y, k1Fon, FontStyle.Bold, Color.White);
            // Each call passes the picture box by ref, a caption resource, the shared button
            // background and the layout chosen above. The second key's caption is the panel-off
            // string, not a settings-key string.
            GUI_FuncKey1Init(
                ref pictureBox791,
                Resources.PANEL_OFF_BTN_STR,
               Resources.btn_n,
                k2x, k2y, k2Fon, FontStyle.Bold, Color.White);
            GUI_FuncKey1Init(
                ref pictureBox792,
                Resources.KANKYOU_SETTEI_KEY796,
               Resources.btn_n,
                k3x, k3y, k3Fon, FontStyle.Bold, Color.White);
            GUI_FuncKey1Init(
                ref pictureBox793,
                Resources.KANKYOU_SETTEI_KEY792,
               Resources.btn_n,
                k4x, k4y, k4Fon, FontStyle.Bold, Color.White);
            GUI_FuncKey1Init(
                ref pictureBox770,
                Resources.KANKYOU_SETTEI_KEY770,
               Resources.btn_n,
                k5x, k5y, k5Fon, FontStyle.Bold, Color.White);
            // 共通機能キークリックイベント
            pictureBox790.Click += new EventHandler(pictureBox790_Click);
            // The handlers are added with +=, so this method must run only once per form; a second
            // call would make each tap run its handler twice.
            pictureBox791.Click += new EventHandler(pictureBox791_Click);
            pictureBox792.Click += new EventHandler(pictureBox792_Click);
            pictureBox793.Click += new EventHandler(pictureBox793_Click);
            pictureBox770.Click += new EventHandler(pictureBox770_Click);
        }

        #region SETSUZOKU TAB

        /// <summary>
        /// ［接続情報］キークリックイベント
        /// </summary>
        private void Setsuzoku1Btn_Click(object sender, EventArgs e)
        {
            // The handler expects to be wired only to PictureBox controls; any other sender throws
            // InvalidCastException at this cast.
            PictureBox s = (PictureBox)sender;
            // Finds the tapped button by reference in ListSetsuzokuBtn, and its list index i
            // becomes the connection slot shown on the sub tab. A sender that is not in the list
            // does nothing.
            for (int i = 0; i < ListSetsuzokuBtn.Count; i++)
            {
                if (ListSetsuzokuBtn[i] == s)      // 見つかったおー
                {
                    // The sub tab is selected first, and then SetsuzokuSubDisp1 fills it for the
                    // currently selected hub and the found slot.
                    tabControl1.SelectedIndex = (int)TAB_KIND_Enum.SETUZOKU_SUB;
                    int HubNo = Msr.SelectHubNo;
                    SetsuzokuSubDisp1(HubNo, i);
                    break;
                }
            }
        }

        /// <summary>
        /// 「ＨＵＢ／テスタＩＤ」 無限ループ ビューの初期設定
        /// 「SETSUZOKU」
        /// </summary>
        private void SetsuzokuInitPk1301()
        {
            // ピクチャーキー初期化
            Pk1301 = new PictureKey_Pk1301_Class();
            // The spinner starts on the current Msr.SelectHubNo, cast to UInt32, so it opens on
            // the hub already selected; the hub string list and the remaining numbers are passed
            // to the key class as they are.
            Pk1301.PictureKey_ClassInit(
                                this,
                                PBUP1301,
                                PBDN1301,
                                label1301,
                                CONST.ListHubUnitStrSpace,
                                (UInt32)Msr.SelectHubNo,
                                12,
                                0,
                                1,
                                1000,
                                200,
                                true);

            // From here on, every change of the label text writes the spinner count back into
            // Msr.SelectHubNo and refreshes the connection view.
            label1301.TextChanged += new EventHandler(label1301_TextChanged);
            PBUP1301.Image = Properties.Resources.btn_right_n;
            PBDN1301.Image = Properties.Resources.btn_left_n;
        }
        /// <summary>
        /// 「ＨＵＢ／テスタＩＤ」 無限ループ
        /// </summary>
        private void label1301_TextChanged(object sender, EventArgs e)
        {
            Int32 Ret1;
            // The count is read under the key class's own CntLock, so the read is serialized with
            // any other code that holds the same lock.
            lock (Pk1301.CntLock)
            {
                Ret1 = (int)Pk1301.GlobalCntGet();
            }
            // The measurement-tab spinner writes this same field, so choosing a hub on either tab
            // changes the hub the other tab works on.
            Msr.SelectHubNo = Ret1;
            SetsuzokuDispRef();
        }
        #endregion //SETSUZOKU TAB

        #region SOKUTEI TAB

        /// <summary>
        /// ＨＵＢチャネル 初期化
        /// </summary>
        public void SokuteiInit()
        {
            // Resets the measurement screen: it clears the operation state, drops the external
            // trigger, rebuilds all hub entries, then redraws keys and panels for the selected
            // hub.
            OperationInfoSet(false);
            ExTriggerEnableFlag = false;
            // BaseUnitのリストの初期化
            lock (Hub.ListHubLock)
            {
                // All 12 entries are replaced by a fresh StructHubUnit and reinitialized inside
                // one lock, so no reader holding ListHubLock sees a half-reset list. ListHub must
                // have at least 12 slots.
                for (int i = 0; i < 12; i++)
                {
                    Hub.ListHub[i] = new StructHubUnit();
                    Hub.ValInit(i);
                }
            }
            // The order matters: the channel keys, the hub spinner and the panel layout are set up
            // before any data is drawn. Only the data drawing needs ListHubLock, because it reads
            // ListHub.
            SokuteiChKeyInit();
            label401_Init();
            KeisokuPanelDispInit();
            Int32 HubNo = Msr.SelectHubNo;
            lock (Hub.ListHubLock)
            {
                KeisokuPanelDisp_Data(HubNo);
            }
            KeisokuPanelDisp_Info1(HubNo);
            // Both overlay panels start hidden, and OperationBtnSw is restarted from zero so its
            // elapsed time counts from this reset.
            Panel770_OnOff(false);
            Panel780_OnOff(false);
            OperationBtnSw.Reset();
            OperationBtnSw.Start();
        }
        /// <summary>
        /// 「ＨＵＢ／テスタＩＤ」 無限ループ ビューの初期設定
        /// 「SOKUTEI」
        /// </summary>
        private void label401_Init()
        {
            // ピクチャーキー初期化
            Pk401 = new PictureKey_Pk401_Class();
            // Same setup as the connection-tab spinner, but bound to the measurement-tab label and
            // buttons. It also starts on Msr.SelectHubNo, so the two tabs open on the same hub.
            Pk401.PictureKey_ClassInit(
                                this,
                                PBUP401,
                                PBDN401,
                                label401,
                                CONST.ListHubUnitStrSpace,
                                (UInt32)Msr.SelectHubNo,
                                12,
                                0,
                                1,
                                1000,
                                200,
                                true);

            label401.TextChanged += new EventHandler(label401_TextChanged);
            PBUP401.Image = Properties.Resources.btn_right_n;
            PBDN401.Image = Properties.Resources.btn_left_n;
        }

        /// <summary>
        /// 「ＨＵＢ／テスタＩＤ」 無限ループ
        /// SOKUTEI
        /// </summary>
        private void label401_TextChanged(object sender, EventArgs e)
        {
            Int32 HubNo;
            // Reads the new hub number under the spinner's lock and stores it as the shared
            // selection. It then redraws the data under ListHubLock, draws the info area, and
            // finally rebuilds the channel keys and panel layout for that hub.
            lock (Pk401.CntLock)
            {
                HubNo = (int)Pk401.GlobalCntGet();
            }
            Msr.SelectHubNo = HubNo;
            lock (Hub.ListHubLock)
            {
                KeisokuPanelDisp_Data(HubNo);
            }
            KeisokuPanelDisp_Info1(HubNo);
            SokuteiHubChangeDispRef(HubNo);
        }
		
        /// <summary>
        /// Redraws the channel keys first, then restructures the panel, which sizes itself from the
        /// count of enabled channels of the same hub.
        /// </summary>
        public void SokuteiHubChangeDispRef(Int32 HubNo)
        {
            SokuteiChKeyDispRef(HubNo);
            KeisokuPanelDispReStruct(HubNo);
        }

        /// <summary>
        /// 計測間隔が制限値以上か？
        /// </summary>
        public Boolean OperationMsrIntervalLimitChk()
        {
            // Returns true when the saved sampling interval is at least IntervalLimit; an interval
            // exactly equal to the limit also counts as true.
            TimeSpan Ts = FileXml1.Set1.KeisokuSettei.Pk541Ts;
            if (Ts >= IntervalLimit)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// スレッド優先度 標準
        /// </summary>
        public void OperationPriority_Standard()
        {
            // Each of the three priority profiles sets the same ten threads, so switching profiles
            // fully replaces the previous one. This standard profile keeps the form and the base
            // timer at Normal, raises Ocn1 to AboveNormal and leaves Direct1 at Lowest.
            BaseTimer2_Thread1.Priority = ThreadPriority.Normal;
            BaseUnit1.Thread1.Priority = ThreadPriority.BelowNormal;
            BaseUnit1.Thread2.Priority = ThreadPriority.BelowNormal;
            HubChart1.Thread1.Priority = ThreadPriority.BelowNormal;
            Lcd_Bl.Thread1.Priority = ThreadPriority.BelowNormal;
            Ocn1.Thread1.Priority = ThreadPriority.AboveNormal;
            Ocn1.Thread2.Priority = ThreadPriority.AboveNormal;
            Tcp1.Thread1.Priority = ThreadPriority.BelowNormal;
            Direct1.Thread1.Priority = ThreadPriority.Lowest;
            BaseFormThread.Priority = ThreadPriority.Normal;
        }

        /// <summary>
        /// スレッド優先度 計測中
        /// </summary>
        public void SetPriority_Msr()
        {
            // While measuring, BaseUnit1 and Ocn1 threads go to Highest and every other thread,
            // the form thread included, drops to Lowest.
            BaseTimer2_Thread1.Priority = ThreadPriority.Lowest;
            BaseUnit1.Thread1.Priority = ThreadPriority.Highest;
            BaseUnit1.Thread2.Priority = ThreadPriority.Highest;
            HubChart1.Thread1.Priority = ThreadPriority.Lowest;
            Lcd_Bl.Thread1.Priority = ThreadPriority.Lowest;
            Ocn1.Thread1.Priority = ThreadPriority.Highest;
            Ocn1.Thread2.Priority = ThreadPriority.Highest;
            Tcp1.Thread1.Priority = ThreadPriority.Lowest;
            Direct1.Thread1.Priority = ThreadPriority.Lowest;
            BaseFormThread.Priority = ThreadPriority.Lowest;
        }

        /// <summary>
        /// スレッド優先度 PC通信中
        /// </summary>
        public void OperationPriorityOcnPC()
        {
            // During PC communication, Direct1 is the only thread above Normal. Ocn1 and Tcp1 run
            // at Normal, and everything else, the form thread included, is Lowest.
            BaseTimer2_Thread1.Priority = ThreadPriority.Lowest;
            BaseUnit1.Thread1.Priority = ThreadPriority.Lowest;
            BaseUnit1.Thread2.Priority = ThreadPriority.Lowest;
            HubChart1.Thread1.Priority = ThreadPriority.Lowest;
            Lcd_Bl.Thread1.Priority = ThreadPriority.Lowest;
            Ocn1.Thread1.Priority = ThreadPriority.Normal;
            Ocn1.Thread2.Priority = ThreadPriority.Normal;
            Tcp1.Thread1.Priority = ThreadPriority.Normal;
            BaseFormThread.Priority = ThreadPriority.Lowest;
            Direct1.Thread1.Priority = ThreadPriority.AboveNormal;
        }

        public bool ConnectInfoDisp()
        {
            // Calls TabVisibleOther with the connection tab and false, then switches to the info
            // tab. tabControl2_Event is called directly because changing tabControl1 does not
            // raise tabControl2's SelectedIndexChanged, so its current page would not be refreshed
            // otherwise. Always returns true.
            TabVisibleOther(TAB_KIND_Enum.SETUZOKU, false);
            tabControl1.SelectedIndex = (int)TAB_KIND_Enum.INFO1;
            tabControl2_Event();
            return true;
        }


        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            tabControl2_Event();
        }

        private void tabControl2_Event()
        {
            // Page 0 expands the connection tree and page 1 refreshes the communication info; any
            // other index, including -1 when no page is selected, does nothing.
            Int32 TabKind = tabControl2.SelectedIndex;
            switch (TabKind)
            {
                case 0:
                    ConnectTreeDispExpand();
                    break;
                case 1:
                    CommunicationInfoDisplay();
                    break;
                default:
                    break;
            }
        }


        #endregion //SOKUTEI TAB

        #region KeisokuPanelExe
        /// <summary>
        /// 計測 543 から 542 を再計算
        /// </summary>
        public void KeisokuSokutei_ReWriteNum543_TO_542()
        {
            // Derives the sample count as the total time divided by the interval, clamped to
            // 1..65535. A zero interval with a non-zero total gives infinity, which clamps to
            // 65535. For example, a 2 s interval and a 600 s total give 300.
            Double Pk541Tim = Pk541TsDisp.TotalSeconds;
            Double Pk543Tim = Pk543TsDisp.TotalSeconds;
            Double TotalSample;
            TotalSample = Pk543Tim / Pk541Tim;
            if (TotalSample < 1)
            {
                TotalSample = 1;
            }
            if (TotalSample > 65535)
            {
                TotalSample = 65535;
            }
            Double Pk542Vol;
            UInt32 Pk512Vol;
            Pk512Vol = Pk512.GlobalCntGet();
            // Pk512 selects a divisor of 1, 10, 100 or 1000, and only divisors that leave at least
            // one unit are kept. Below 10 it is forced to 0. Below 100 values above 1 reset to 0,
            // and below 1000 values above 2 reset to 0. From 1000 up, any value of 3 or more
            // divides by 1000. For example, 300 samples with Pk512 = 1 give 30, while Pk512 = 3 is
            // reset to 0 and gives 300.
            if (TotalSample < 10)
            {
                Pk512.GlobalCntSet((UInt32)0);
                Pk542Vol = TotalSample;
            }
            else if (TotalSample < 100)
            {
                if (Pk512Vol == 0)
                {
                    Pk542Vol = TotalSample;
                }
                else if (Pk512Vol == 1)
                {
                    Pk542Vol = TotalSample / 10;
                }
                else
                {
                    Pk512.GlobalCntSet((UInt32)0);
                    Pk542Vol = TotalSample;
                }
            }
            else if (TotalSample < 1000)
            {
                if (Pk512Vol == 0)
                {
                    Pk542Vol = TotalSample;
                }
                else if (Pk512Vol == 1)
                {
                    Pk542Vol = TotalSample / 10;
                }
                else if (Pk512Vol == 2)
                {
                    Pk542Vol = TotalSample / 100;
                }
                else 
                {
                    Pk512.GlobalCntSet((UInt32)0);
                    Pk542Vol = TotalSample;
                }
            }
            else
            {
                if (Pk512Vol == 0)
                {
                    Pk542Vol = TotalSample;
                }
                else if (Pk512Vol == 1)
                {
                    Pk542Vol = TotalSample / 10;
                }
                else if (Pk512Vol == 2)
                {
                    Pk542Vol = TotalSample / 100;
                }
                else
                {
                    Pk542Vol = TotalSample / 1000;
                }
            }
            // The value is rounded to a whole number through "F0" and parsed back, for example
            // 30.4 becomes 30. It never exceeds 65535, so it fits the UInt32 counter.
            UInt32 Pk502Vol = UInt32.Parse(Pk542Vol.ToString("F0"));
            Pk502.GlobalCntSet(Pk502Vol);
            //542
            UInt32 Ret = KeisokuSokutei_GetPk542Cnt(Pk542Vol, Pk512.GlobalCntGet());
            KeisokuSokutei_DispRefPk542(Ret);
            Pk542CntDisp = Ret;
        }

        
        /// <summary>
        /// 「ParamaterSetting」ビューの初期設定 
        /// 「SOKUTEI」
        /// </summary>
        private void KeisokuSokuteiInit()
        {
            // Sets up the parameter view: display and override values first, then it takes the
            // saved interval as SamplingIntervalTimeDef and leaves SamplingIntervalSw reset and
            // stopped until it is started elsewhere.
            KeisokuSokutei_DispInit();
            KeisokuSokutei_OverrideInit();
            SamplingIntervalTimeDef = FileXml1.Set1.KeisokuSettei.Pk541Ts;
            SamplingIntervalSw.Reset();
            SamplingIntervalSw.Stop();
            KeisokuSokutei_GUI_ChkBoxInit();
            KeisokuSokutei_ButtonInit();
            LANGUAGE_KIND_Enum Wk1;
            Wk1 = LangKind;
            switch (Wk1)
            {
                // Only English shrinks label540 by one font step; every other language keeps the
                // designer size.
                case LANGUAGE_KIND_Enum.EN_US:
                    LabelFontSizeChange(label540, -1);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// ［ＡＶＥＲＡＧＥ］クリックイベント
        /// </summary>
        public void AverageBtn_Click()
        {
            // Opens the averaging dialog with the two saved counts cast to int. It is placed at
            // half the size difference, for example (200, 90) for an 800x480 form and a 400x300
            // dialog. It is disposed after ShowDialog returns, because a form shown modally is not
            // disposed when it closes.
            Int32 Wk1 = (int)FileXml1.Set1.KeisokuSettei.Pk504Cnt;
            Int32 Wk2 = (int)FileXml1.Set1.KeisokuSettei.Pk505Cnt;
            AverageForm f = new AverageForm(Wk1,Wk2);
            int x = (this.Width - f.Width) / 2;
            int y = (this.Height - f.Height) / 2;
            f.Location = new Point(x, y);
            f.BackColor = Color.LightBlue;
            f.ShowDialog();
            f.Dispose();
        }
        #endregion //KeisokuPanelExe


        #region FILE TAB

        /// <summary>
        /// FILE表示の初期化
        /// </summary>
        private void FileInitListview()
        {
            // The list uses Details view with check boxes, and the checked rows are what rename,
            // move and copy act on. Chinese uses Tahoma; every other language uses MS UI Gothic.
            listView800.View = View.Details;            
            listView800.CheckBoxes = true;
            switch (LangKind)
            {
                case LANGUAGE_KIND_Enum.ZH_CN:
                    listView800.Font = new Font("Tahoma", 14, FontStyle.Bold);
                    break;
                default:
                    listView800.Font = new Font("MS UI Gothic", 14, FontStyle.Bold);
                    break;
            }
            listView800.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView800.FullRowSelect = true;
            // Columns are 350, 230 and 150 pixels wide, and the third is right-aligned. After the
            // selection handler is hooked up, the list is filled at once.
            listView800.Columns.Add(Resources.FILE_ITEM_STR1, 350, HorizontalAlignment.Left);
            listView800.Columns.Add(Resources.FILE_ITEM_STR2, 230, HorizontalAlignment.Left);
            listView800.Columns.Add(Resources.FILE_ITEM_STR3 , 150, HorizontalAlignment.Right);
            listView800.SelectedIndexChanged += new EventHandler(listView800_SelectedIndexChanged);

            FileItemDispRef();
        }

        #region EVENT "FILE"MENU
        // ALL SELECT
        private void pictureBox800_Click(object sender, EventArgs e)
        {
            File_ChkAll();
        }
        // RENAME
        private void pictureBox801_Click(object sender, EventArgs e)
        {
            File_RenamePre();
        }
        // DELETE 
        private void pictureBox802_Click(object sender, EventArgs e)
        {
            File_Delete();
        }
        // MOVE
        private void pictureBox803_Click(object sender, EventArgs e)
        {
            // Move and copy share one routine; only the enum value tells it which file operation
            // to run.
            File_MoveCopy(FILE_MOVE_COPY_Enum.MOVE);
        }
        // COPY
        private void pictureBox804_Click(object sender, EventArgs e)
        {
            File_MoveCopy(FILE_MOVE_COPY_Enum.COPY);
        }
        // REFRESH
        private void pictureBox820_Click(object sender, EventArgs e)
        {
            FileItemDispRef();
        }
        #endregion //EVENT "FILE"MENU

        #endregion //FILE TAB

        #region COMMUNICATION

        /// <summary>
        /// 通信情報
        /// </summary>
        private void InitCommunicationInfo1()
        {
            // Two columns are titled from the first two entries of LIST_CLMN_STR1, which must hold
            // at least two strings, with widths of 200 and 350.
            listView1.View = View.Details;
            ColumnHeader h1 = new ColumnHeader();
            h1.Text = LIST_CLMN_STR1[0];
            ColumnHeader h2 = new ColumnHeader();
            h2.Text = LIST_CLMN_STR1[1];
            listView1.Columns.Add(h1);
            listView1.Columns.Add(h2);
            listView1.Columns[0].Width = 200;
            listView1.Columns[1].Width = 350;
        }

        // 通信情報項目
        private void InitCommunicationInfo2()
        {
            // Adds one row per info label, with an empty second column for its value.
            for (Int32 i = 0; i < LIST_CLMN_INFO_STR.Count; i++)
            {
                String Strm;
                String Strl;
                Strl = LIST_CLMN_INFO_STR[i];
                Strm = "";
                listView1.Items.Add(new ListViewItem(new[] { Strl, Strm }) { });
            }
            // 偶数行に色付け
            for (Int32 i = 0; i < LIST_CLMN_INFO_STR.Count; i++)
            {
                // Even indexes, starting with the first row, are white and odd ones light gray.
                // The list must be empty beforehand, since indexes 0..Count-1 are assumed to be
                // the rows just added.
                if ((i % 2) == 0)
                {
                    listView1.Items[i].BackColor = Color.White;
                }
                else
                {
                    listView1.Items[i].BackColor = Color.LightGray;
                }
            }
        }

        #endregion //COMMUNICATION

        #region TEXT 電流

        /// <summary>
        ///  電流タブ初期化
        /// </summary>
        /// <returns></returns>
        public Boolean TextDisp1Init()
        {
            // Clears the pause box and sets up two columns of 460 and 110 pixels titled from
            // LIST_CLMN_STR2, then restarts TextDisp1Sw from zero. The columns are added on each
            // call. Always returns true.
            checkBox390.Checked = false;
            checkBox390.Text = "Disp Pause";
            listView2.View = View.Details;
            ColumnHeader h11 = new ColumnHeader();
            h11.Text = LIST_CLMN_STR2[0];
            ColumnHeader h12 = new ColumnHeader();
            h12.Text = LIST_CLMN_STR2[1];
            listView2.Columns.Add(h11);
            listView2.Columns.Add(h12);
            listView2.Columns[0].Width = 460;
            listView2.Columns[1].Width = 110;
            {
                TextDisp1Sw.Reset();
                TextDisp1Sw.Start();
            }
            return true;
        }
        #endregion //電流タブ 初期化

        #region SETSUZOKU
        /// <summary>
        /// HUBチャネル 表示 設定
        /// </summary>
        public void SokuteiChKeyDispRef(Int32 HubNo)
        {
            Int32 ListNo = HubNo;
            try
            {
                ListNo = BaseUnit1.HubUnitListSearch[ListNo].ListNo;
            } 
            catch
            {
                ;
            }
            // For all 12 channels of the given hub, the channel button gets its ON or OFF image
            // from DispEnableFlag and is made visible.
            for (int ChNo = 0; ChNo < 12; ChNo++)
            {
                Boolean OnOff = Hub.ListHub[HubNo].DispEnableFlag[ChNo];
                SokuteiChKeyDispRefEach(ChNo, OnOff, true);
            }
        }

        /// <summary>
        /// HUBチャネル SEL ON OFF設定
        /// </summary>
        public void SokuteiChKeyDispRefEach(Int32 ChNo, Boolean OnOff, Boolean Flg)
        {
            // Each channel has its own ON and OFF image, indexed by ChNo, which must be a valid
            // index into both image lists and into ListHubEnableChBtn.
            Image ImageTmp;
            if (OnOff == false)
            {
                ImageTmp = ImageSokuteiChKeyOFF[ChNo];
            }
            else
            {
                ImageTmp = ImageSokuteiChKeyON[ChNo];
            }
            ListHubEnableChBtn[ChNo].Image = ImageTmp;
            // BringToFront keeps the button above any control that overlaps it. Flg then sets
            // whether it is visible at all.
            ListHubEnableChBtn[ChNo].BringToFront();
            SokuteiChKeyVisibleEach(ChNo, Flg);
        }
        /// <summary>
        /// HUBチャネル 表示 OFF
        /// </summary>
        public void SokuteiChKeyVisibleEach(Int32 ChNo, Boolean OnOff)
        {
            ListHubEnableChBtn[ChNo].Visible = OnOff;
        }
        /// <summary>
        /// HUBチャネル 表示 OFF
        /// </summary>
        public Boolean SokuteiChKeyVisibleInfoEach(Int32 ChNo)
        {
            // Reports the button's current Visible flag, which SokuteiChKeyVisibleEach or
            // SokuteiChKeyDispRefEach last set.
            Boolean OnOff = ListHubEnableChBtn[ChNo].Visible;
            return OnOff;
        }
        #endregion //SOKUTEI TAB

        #region KeisokuPanelExe

        /// <summary>
        /// 計測 541 ビューの更新
        /// </summary>
        public void KeisokuSokutei_DispRef_541()
        {
            // Turns the two interval spinner values into a TimeSpan, shows it and caches it in
            // Pk541TsDisp, then recomputes the total time from the interval and the sample count.
            UInt32 Pk501Vol = Pk501.GlobalCntGet();
            UInt32 Pk511Vol = Pk511.GlobalCntGet();
            TimeSpan ts = KeisokuSokutei_GetPk541Ts(Pk501Vol, Pk511Vol);
            KeisokuSokutei_DispRefPk541(ts);
            Pk541TsDisp = ts;
            KeisokuSokutei_ReWrite541_542_TO_543();
        }
        /// <summary>
        /// 計測 542 ビューの更新
        /// </summary>
        public void KeisokuSokutei_DispRef_542()
        {
            // 542 変えたら
            UInt32 Pk502Vol = Pk502.GlobalCntGet();
            // Builds the sample count from the value and the divisor selector, shows and caches
            // it, then recomputes the total time.
            UInt32 Pk512Vol = Pk512.GlobalCntGet();
            UInt32 Result = KeisokuSokutei_GetPk542Cnt(Pk502Vol, Pk512Vol);
            KeisokuSokutei_DispRefPk542(Result);
            Pk542CntDisp = Result;
            // 543 を再計算
            KeisokuSokutei_ReWrite541_542_TO_543();
        }
        /// <summary>
        /// 計測 543 ビューの更新
        /// </summary>
        public void KeisokuSokutei_DispRef_543()
        {
            // Pk543TsDisp is stored before ReWriteNum543_TO_542 runs, because that method reads it
            // to derive the sample count. The total time is then recomputed from the adjusted
            // count, so the three settings end up consistent.
            UInt32 Pk503Vol = Pk503.GlobalCntGet();
            UInt32 Pk513Vol = Pk513.GlobalCntGet();
            TimeSpan ts = KeisokuSokutei_GetPk543Ts(Pk503Vol, Pk513Vol);
            Pk543TsDisp = ts;
            KeisokuSokutei_DispRefPk543(ts);
            // 542を再計算
            KeisokuSokutei_ReWriteNum543_TO_542();
            // 543を再計算
            KeisokuSokutei_ReWrite541_542_TO_543();
        }

        #endregion //KeisokuPanelExe

        


        /// <summary>
        /// ENDボタンクリックイベント
        /// </summary>
        private void button391_Click(object sender, EventArgs e)
        {
            // Taps are ignored until FormLoadCompleted reaches 2. After that the tap resets the
            // screen saver, plays the click sound and asks for confirmation. Only YES calls
            // ReBootAPI and then closes the form; any other answer leaves everything as it is.
            if (FormLoadCompleted < 2)
            {
                return;
            }
            ScreenSaverKeyClickSoundBase();
            FormMbox2 Mbox = new FormMbox2(
                Resources.MessageBox_ReBoot1,
                MBOX_KEY_Enum.YES,
                MBOX_KEY_Enum.NO);
            Mbox.ShowDialog();
            MBOX_KEY_Enum Ret = Mbox.Mbox_GetValue();
            Mbox.Dispose();
            if (Ret == MBOX_KEY_Enum.YES)
            {
                ReBootAPI();
                {
                    Close();
                }
            }
        }

        #region SETSUTETTEI
        /// <summary>
        /// SETSUZOKU チェック、合格状態？
        /// </summary>
        /// <returns></returns>
        public Boolean TreeChk()
        {
            // Checks one group per top-level tree node and returns false at the first group whose
            // Legitimate_mA is false. An empty tree gives true. GroupList must have at least as
            // many entries as the tree has nodes.
            Boolean ChkOk = true;
            for (int iHubNo = 0; iHubNo < treeView1.Nodes.Count; iHubNo++)
            {
                if (BaseUnit1.GroupList[iHubNo].Legitimate_mA == false)
                {
                    ChkOk = false;
                    break;
                }
            }
            return ChkOk;
        }

        #endregion //SETSUTETTEI

        #region FILE
        /// <summary>
        /// FILE RENAME PRE ボタン
        /// </summary>
        /// <returns></returns>
        public void File_RenamePre()
        {
            //
            // 1ファイルのみ
            //
            Int32 RenameIndexNo = -1;
            // Counts the checked rows and remembers the last one. With none checked it returns
            // silently, and with several it shows the count in a message and stops.
            Int32 IndexNoCnt = 0;
            for (int ListIndex = 0; ListIndex < listView800.Items.Count; ListIndex++)
            {
                if (listView800.Items[ListIndex].Checked == true)
                {
                    IndexNoCnt++;
                    RenameIndexNo = ListIndex;
                }
            }
            if (IndexNoCnt < 1)
            {
                return;
            }
            else if (IndexNoCnt > 1)
            {
                String m;
                m = String.Format(Resources.MessageBox_DoubleChk1,
                    IndexNoCnt);
                FormMbox2 Mbox = new FormMbox2(
                    m,
                    MBOX_KEY_Enum.OK,
                    MBOX_KEY_Enum.NOT_APPLICABLE);
                Mbox.ShowDialog();
                Mbox.Dispose();
                return;
            }
            else
            {
                // 何もしない
            }
            // 選択したファイル取得
            if (RenameIndexNo < 0)
            {
                return;
            }
            // With exactly one row checked, the rename panel opens with the name minus its
            // extension, for example "RUN1.CSV" becomes "RUN1". The row index is stored for
            // File_RenameExec. The five file buttons are disabled and TabVisibleOther is called
            // for the file tab, and this method does not turn any of them back on.
            String Orgfn = listView800.Items[RenameIndexNo].Text;
            String RenameFn = System.IO.Path.GetFileNameWithoutExtension(Orgfn);
            textBox810.Text = RenameFn;
            panel810.Visible = true;
            panel810.BringToFront();
            RenameListIndexNo = RenameIndexNo;
            pictureBox800.Enabled = false;
            pictureBox801.Enabled = false;
            pictureBox802.Enabled = false;
            pictureBox803.Enabled = false;
            pictureBox804.Enabled = false;
            TabVisibleOther(TAB_KIND_Enum.FILE, false);
        }
        /// <summary>
        /// FILE RENAMEボタン
        /// </summary>
        /// <returns></returns>
        public void File_RenameExec()
        {
            // An empty text box leaves the file unchanged. Any other entry gets ".CSV" appended,
            // so "RUN2" becomes "RUN2.CSV", and the row comes from RenameListIndexNo saved by
            // File_RenamePre.
            String m1 = textBox810.Text;
            if (String.IsNullOrEmpty(m1) == true)
            {
                return;
            }
            String m11 = m1 + ".CSV";
            Int32 RenameIndexNo = RenameListIndexNo;
            if (RenameIndexNo < 0)
            {
                return;
            }
            try
            {
                String OldFileName = listView800.Items[RenameIndexNo].Text;
                File_CsvReName(OldFileName, m11);
            }
            catch (Exception)
            {
            }
            // The list is refreshed whether or not the rename succeeded.
            FileItemDispRef();
        }

        /// <summary>
        /// CSVファイル名の変更
        /// </summary>
        /// <param name="OrgFileName">変更前ファイル名</param>
        /// <param name="NewFileName"> 変更後ファイル名</param>
        /// <returns></returns>
        public Boolean File_CsvReName(String OrgFileName, String NewFileName)
        {
            // Both names are joined to the fixed CSV folder on the storage card. File.Move throws
            // when the source is missing or the target name already exists, and either case
            // returns false.
            String DocumentPath = "\\Storage_Card\\DATA1\\CSV1";
            String OrgPathFile = DocumentPath + "\\" + OrgFileName;
            String NewPathFile = DocumentPath + "\\" + NewFileName;
            try
            {
                System.IO.File.Move(OrgPathFile, NewPathFile);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// USBメモリ接続チェック
        /// </summary>
        /// <returns></returns>
        public Boolean File_USBmemoryConnectChk()
        {
            // When no USB drive is present the user gets an OK message; the result is returned in
            // both cases so callers can stop.
            Boolean Ret = Storage1.UsbDrivePresenceChk();
            if (Ret == false)
            {
                FormMbox2 Mbox = new FormMbox2(
                    Resources.MessageBox_NonUSBmemory1,
                    MBOX_KEY_Enum.OK,
                    MBOX_KEY_Enum.NOT_APPLICABLE);
                Mbox.ShowDialog();
                Mbox.Dispose();
            }
            return Ret;
        }

        /// <summary>
        /// FILE MOVE / COPY ボタン
        /// </summary>
        public void File_MoveCopy(FILE_MOVE_COPY_Enum Flag)
        {
            // Counts the checked rows and does nothing when none are checked. The confirmation
            // shows the count and the localized verb, and only an explicit NO cancels.
            Int32 IndexNoCnt = 0;
            for (int ListIndex = 0; ListIndex < listView800.Items.Count; ListIndex++)
            {
                if (listView800.Items[ListIndex].Checked == true)
                {
                    IndexNoCnt++;
                }
            }
            if (IndexNoCnt < 1)
            {
                return;
            }
            // KindStr stays empty for any enum value other than MOVE or COPY.
            String KindStr = "";
            if (Flag == FILE_MOVE_COPY_Enum.MOVE)
            {
                KindStr = Resources.FILE_KEY_STR4;
            }
            else if (Flag == FILE_MOVE_COPY_Enum.COPY)
            {
                KindStr = Resources.FILE_KEY_STR5;
            }
            String m = String.Format(Resources.MessageBox_FileMoveCopy1,
                IndexNoCnt, KindStr);
            FormMbox2 Mbox = new FormMbox2(
                m,
                MBOX_KEY_Enum.YES,
                MBOX_KEY_Enum.NO);
            Mbox.ShowDialog();
            MBOX_KEY_Enum Ret = Mbox.Mbox_GetValue();
            Mbox.Dispose();
            if (Ret == MBOX_KEY_Enum.NO)
            {
                return;
            }
            if (File_USBmemoryConnectChk() == false)
            {
                return;
            }
            // Tabs are disabled and a wait cursor is shown while the checked files are processed
            // in list order. The loop stops at the first failure, and files already handled stay
            // moved or copied.
            tabControl1.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            System.Diagnostics.Stopwatch Sw = new System.Diagnostics.Stopwatch();
            Sw.Reset();
            Sw.Start();
            for (int ListIndex = 0; ListIndex < listView800.Items.Count; ListIndex++)
            {
                if (listView800.Items[ListIndex].Checked == true)
                {
                    String FileName = listView800.Items[ListIndex].Text;
                    Boolean Result = File_CsvMoveCopy(FileName, Flag);
                    if (Result == false)
                    {
                        break;
                    }
                }
            }
            // 最低1.5秒待つ
            while (Sw.ElapsedMilliseconds <= 1500)
            {
                Thread.Sleep(200);
            }
            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            tabControl1.Enabled = true;
            FileItemDispRef();
        }

        /// <summary>
        /// CSVファイルをUSBメモリへ移動／コピー
        /// </summary>
        /// <param name="FileName">ファイル名</param>
        /// <param name="Flag">移動／コピー</param>
        /// <returns></returns>
        public Boolean File_CsvMoveCopy(String FileName, FILE_MOVE_COPY_Enum Flag)
        {
            // DoEvents before and after each file lets queued window messages run between files.
            // The source is the fixed CSV folder and the destination is the root of
            // Storage1.UsbDeviceName.
            Application.DoEvents();
            String SrcPathFile = "\\Storage_Card\\DATA1\\CSV1";
            SrcPathFile = SrcPathFile + "\\" + FileName;
            String DstPathFile = Storage1.UsbDeviceName;
            DstPathFile = DstPathFile + "\\" + FileName;
            try
            {
                // Copy overwrites an existing file on the USB drive. Move deletes any existing
                // target first, because File.Move will not overwrite.
                if (Flag == FILE_MOVE_COPY_Enum.COPY)
                {
                    System.IO.File.Copy(SrcPathFile, DstPathFile, true);
                }
                else
                {
                    if (System.IO.File.Exists(DstPathFile) == true)
                    {
                        System.IO.File.Delete(DstPathFile);
                    }
                    System.IO.File.Move(SrcPathFile, DstPathFile);
                }
            }
            catch (Exception)
            {
                // Any exception shows a message naming the operation and returns false, which
                // stops File_MoveCopy's loop.
                String m = String.Format(Resources.MessageBox_FailFailDel2,
                    Flag.ToString());
                FormMbox2 Mbox = new FormMbox2(
                    m,
                    MBOX_KEY_Enum.OK,
                    MBOX_KEY_Enum.NOT_APPLICABLE);
                Mbox.ShowDialog();
                Mbox.Dispose();
                return false;
            }
            Application.DoEvents();
            return true;
        }

        /// <summary>
        /// 計測パネル表示の再構築
        /// </summary>
        /// <returns></returns>
        public void KeisokuPanelDispReStruct(Int32 HubCnt)
        {
            // CHとサンプリング数の設定禁則チェック
            Int32 HubUseChCnt;
            // Counts the hub's enabled channels under the hub lock, and returns without changes
            // when the count is 0.
            lock (Hub.ListHubLock)
            {
                HubUseChCnt = KeisokuPanelChVolGet(HubCnt);
            }
            if (HubUseChCnt < 1)
            {
                return;
            }
            EnumPanelKindKeisoku WkKind = EnumPanelKindKeisoku.ENUM_MAX;
            // Takes the first panel kind whose capacity in Ptn_EachPanelMaxVol holds the count.
            // With capacities of 4 and then 8, a count of 5 picks the second kind. If no kind
            // fits, nothing is changed.
            for (EnumPanelKindKeisoku i = 0; i < EnumPanelKindKeisoku.ENUM_MAX; i++)
            {
                if (HubUseChCnt <= Ptn_EachPanelMaxVol[(Int32)i])
                {
                    WkKind = i;
                    break;
                }
            }
            if (WkKind == EnumPanelKindKeisoku.ENUM_MAX)
            {
                return;
            }
            // Sub-panels are switched on or off only when the channel count changed, and the
            // layout is rebuilt only when the panel kind changed. The cached values are updated
            // only on this path, never on an early return.
            if (PanelDispVolPrevious == HubUseChCnt)
            {
            }
            else
            {
                KeisokuPanelSubPanelDispONOFF(HubUseChCnt);
            }

            if (PanelKindPrevious == WkKind)
            {

            }
            else
            {
                KeisokuPanelDispInitInfoMake(WkKind);
                KeisokuPanelSubPanelReStruct(Ptn_PanelPos.Count, WkKind);
            }
            PanelDispVolPrevious = HubUseChCnt;
            PanelKindPrevious = WkKind;
            return;
        }
        /// <summary>
        /// 現在の使用CH数のGET
        /// </summary>
        /// <param name="HubNo"></param>
        /// <returns></returns>
        private Int32 KeisokuPanelChVolGet(Int32 HubNo)
        {
            // Counts true flags among the hub's 12 channels, so the result is 0..12. The caller
            // shown here holds ListHubLock while it runs.
            Int32 ChVol = 0;
            for (Int32 ChIndex = 0; ChIndex < 12; ChIndex++)
            {
                bool OnOff = Hub.ListHub[HubNo].DispEnableFlag[ChIndex];
                if (OnOff == true)
                {
                    ChVol++;
                }
            }
            return ChVol;
        }

        #endregion //FILE

        #region ScreenSaverExe
        /// <summary>
        /// 画面起動時の処理
        /// </summary>
        public void ScreenSaverInit()
        {
            // すべてのコントロールを取得
            AllControlGet();
            // イベント設定
            AllControlEventSet();
        }
        /// <summary>
        /// キー操作時の処理
        /// </summary>
        public void ScreenSaverKeyClickSoundBase()
        {
            // Every key press both postpones the backlight timeout and plays the click sound, in
            // that order.
            ScreenSaverReset();
            BaseUnit1.KeyClickSound();
        }
        /// <summary>
        /// スクリーンセーバー監視タイマーリセット
        /// </summary>
        private void ScreenSaverReset()
        {
            // バックライト消灯タイマー
            lock (Lcd_Bl.TimeOutSwLock)
            {
                // Stop, Reset and Start restart the timeout stopwatch from zero under the same
                // lock Lcd_Bl exposes for it. The backlight is then switched on.
                Lcd_Bl.TimeOutSw.Stop();
                Lcd_Bl.TimeOutSw.Reset();
                Lcd_Bl.TimeOutSw.Start();
            }
            // バックライト点灯
            Lcd_Bl.LcdPwmSet(true);
            // Only after UnitConnectSeq_EXIT_FirstUpDateFlag is set does a key press also call
            // UnitConnectScanPauseReset.
            if (BaseUnit1.UnitConnectSeq_EXIT_FirstUpDateFlag == true)
            {
                BaseUnit1.UnitConnectScanPauseReset();
            }
        }
        /// <summary>
        /// フォームのクリックイベント
        /// </summary>
        private void BaseForm_Click(object sender, EventArgs e)
        {
            // A tap on the bare form resets the timeout and also makes tabControl1 visible again
            // with the backlight on.
            ScreenSaverReset();
            tabControl1.Visible = true;
            Lcd_Bl.LcdPwmSet(true);
        }
        #endregion //ScreenSaverExe


        /// <summary>
        /// TreeViewの表示デバック用（不要）
        /// </summary>
        public void DispTest1()
        {
            // Replaces the info tab's tree with two fixed sample groups, colors them, expands the
            // first group and sets the tree font to 15 pt with the same name and style.
            tabControl1.SelectedIndex = (int)TAB_KIND_Enum.INFO1;
            this.treeView1.Nodes.Clear();
            // 最初のプロパティを設定する。
            TreeNode node1 = new TreeNode("グループ 1");
            node1.Nodes.Add("HUB(ID:01)");
            node1.Nodes.Add("HUB(ID:02)");
            node1.Nodes.Add("ANALOG(ID:03)");
            node1.Nodes.Add("HUB(ID:04)");
            node1.Nodes.Add("HUB(ID:05)");
            node1.Nodes.Add("ANALOG(ID:06)");
            node1.Nodes.Add("総電流:3.5A");

            TreeNode node2 = new TreeNode("グループ 2");
            node2.Nodes.Add("HUB(ID:07)");
            node2.Nodes.Add("ANALOG(ID:08)");
            node2.Nodes.Add("HUB(ID:09)");
            node2.Nodes.Add("ANALOG(ID:10)");
            node2.Nodes.Add("HUB(ID:11)");
            node2.Nodes.Add("ANALOG(ID:12)");
            node2.Nodes.Add("HUB(ID:13)");
            node2.Nodes.Add("総電流:5.0A");

            // 2 つの TreeNode オブジェクトを配列 myNodeArray に入力する。
            TreeNode[] myNodeArray = new TreeNode[] { node1, node2 };

            // myNodeArray 配列を TreeView 内で使用できるようにする。
            treeView1.Nodes.AddRange(myNodeArray);
            node1.BackColor = Color.LightPink;
            node2.BackColor = Color.LightBlue;
            // 最初のノードを展開する。
            node1.Expand();
            // Index 6 is the seventh and last child added to node1, the total-current line, so it
            // is the one highlighted pink.
            node1.Nodes[6].BackColor = Color.LightPink;
            treeView1.Font = new Font(treeView1.Font.Name, 15, treeView1.Font.Style);
        }
        /// <summary>
        /// 言語設定を読み取り
        /// </summary>
        /// <returns></returns>
        public LANGUAGE_KIND_Enum LanguageKindGet()
        {
            // Reads CurLang from HKEY_CURRENT_USER\MUI. The ?? "" turns the null returned for a
            // missing key into an empty string, and a missing value already yields the "" default.
            String LangStr = (Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\MUI",
                                      "CurLang",
                                      "") ?? "").ToString();
            LANGUAGE_KIND_Enum rt = LANGUAGE_KIND_Enum.ENUM_MAX;
            // Only entries 1 and 2 of LIST_LANGUAGE_SET_STRING map to English and Chinese.
            // Anything else, an empty string included, gives JA_JP, so ENUM_MAX is never returned.
            if (LangStr == CONST.LIST_LANGUAGE_SET_STRING[1])
            {
                rt = LANGUAGE_KIND_Enum.EN_US;
            }
            else if (LangStr == CONST.LIST_LANGUAGE_SET_STRING[2])
            {
                rt = LANGUAGE_KIND_Enum.ZH_CN;
            }
            else
            {
                rt = LANGUAGE_KIND_Enum.JA_JP;
            }

            return rt;
        }
    }
}
