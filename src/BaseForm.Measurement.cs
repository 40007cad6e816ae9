/*
 * Drives the measurement-side screens of the main form. It sets up the environment-settings
 * controls, builds the twelve channel sub-panels of the measurement view, and draws the
 * function-key buttons with text offsets chosen per language. It converts received packet values
 * into displayed durations and counts (KeisokuSokutei_GetPk541Ts, GetPk542Cnt, GetPk543Ts), and
 * KeisokuSokutei_DispRefPk543 converts a displayed span back into Pk513 and Pk503. Stopping a
 * measurement runs through OcnStopMgt_FromKeisoku: it waits for hub data, raises the stop request
 * under a lock, and waits for the base unit sequence to return to UNSTARTED. It then calls
 * OcnStopCommon and writes CSV files if that setting is on.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;

namespace MultiChAnemo1
{
    public partial class BaseForm : Form
    {
        // ※共通メソッド(タブ6)
        private void dateTimePicker740_Init()
        {
            // Limits the selectable date to the years 2000 through 2099.
            dateTimePicker740.MaxDate = new DateTime(2099, 12, 31);
            dateTimePicker740.MinDate = new DateTime(2000, 1, 1);

            // Reads the language through LanguageKindGet into a local, while the key-layout
            // methods below read the LangKind member instead.
            LANGUAGE_KIND_Enum LangKind = LanguageKindGet();
            String StrFormatDay;
            String StrFormatTime;

            // ローカライズ対応
            switch (LangKind)
            {
                // 日本語
                case LANGUAGE_KIND_Enum.JA_JP:
                    {
                        StrFormatDay = "yyyy/MM/dd";
                        StrFormatTime = "HH:mm:ss";
                        break;
                    }
                // 英語(米国)
                case LANGUAGE_KIND_Enum.EN_US:
                    {
                        StrFormatDay = "MM/dd/yyyy";
                        StrFormatTime = "HH:mm:ss";
                        break;
                    }
                // 中国
                case LANGUAGE_KIND_Enum.ZH_CN:
                    {
                        StrFormatDay = "yyyy/MM/dd";
                        StrFormatTime = "HH:mm:ss";
                        break;
                    }
                // Unknown languages fall back to the year-first date format, the same as Japanese
                // and Chinese.
                default:
                    {
                        StrFormatDay = "yyyy/MM/dd";
                        StrFormatTime = "HH:mm:ss";
                        break;
                    }
            }

            // ローカライズ対応の為「Custom」に変更
            dateTimePicker740.Format = DateTimePickerFormat.Custom;
            // Custom format is required for CustomFormat to take effect; the 740 picker shows only
            // the date and the 741 picker shows only the time.
            dateTimePicker741.Format = DateTimePickerFormat.Custom;
            dateTimePicker740.CustomFormat = StrFormatDay;
            dateTimePicker741.CustomFormat = StrFormatTime;
        }

        // ※共通メソッド(タブ6)
        private void numericUpDown720_Init()
        {
            // Setting White explicitly keeps the white background that a read-only box would
            // otherwise replace with the control colour.
            numericUpDown720.BackColor = Color.White;
            // ReadOnly stops typing into the box, so the value changes only through the spin
            // buttons or code.
            numericUpDown720.ReadOnly = true;
        }

        public void Panel780_OnOff(bool Flag)
        {
            // The panel's visibility simply follows Flag; Panel770_OnOff below does the same for
            // panel770.
            if (Flag == true)
            {
                panel780.Visible = true;
            }
            else
            {
                panel780.Visible = false;
            }
        }

        public void Panel770_OnOff(bool Flag)
        {
            if (Flag == true)
            {
                panel770.Visible = true;
            }
            else
            {
                panel770.Visible = false;
            }
        }

        //-----------------------------------------------
        // Wi-Fi:MACアドレス
        //-----------------------------------------------
        public void WiFi_MACaddr774_DispRef()
        {
            // 端末一覧画面でない場合は抜ける
            if (tabControl1.SelectedIndex != (int)TAB_KIND_Enum.KANKYOU_SETTEI) { return; }

            // 「Wi-Fi AP 使用」チェックボックスがチェックされてない場合は抜ける
            if (FileXml1.Set1.KankyouSettei.checkBox_WiFi_Use_Checked == false) { return; }
            // アドレス表示エリアが空でない場合は抜ける
            if (label774.Text.Length > 0) { return; }

            StringBuilder sb = new StringBuilder();

            String P;
            String Pstr = "";
            try
            {
                P = sb.ToString().ToUpper();
                Pstr = P;
            }
            catch (Exception)
            {

            }

            if (label774.Text != Pstr) { label774.Text = Pstr; }
        }

        /// <summary>
        /// Read-only spinner limited to 0 through 3; a value set outside that range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void numericUpDown776_Init()
        {
            numericUpDown776.BackColor = Color.White;
            numericUpDown776.ReadOnly = true;
            numericUpDown776.Minimum = 0;
            numericUpDown776.Maximum = 3;
        }

        private void checkBox775_Init()
        {
            // The text box is enabled only while the check box is ticked; this runs only when
            // called and does not follow later changes to the check box.
            if (checkBox775.Checked == true)
            {
                textBox775.Enabled = true;
            }
            else
            {
                textBox775.Enabled = false;
            }
        }

        // ※共通メソッド(メインメニュー切替関連と結合)
        //-----------------------------------------------
        // 計測中表示
        //-----------------------------------------------
        public void DispMsrLabel()
        {
            // Text for labelMsr1. A unit-connect scan in progress takes priority over the plain
            // running/stopped state.
            String Str1;

            if (UnitConnectScanDuringInfo())
            {
                // Maps the scan sequence to a fixed label; SCAN_EXIT and SCAN_EXIT_MGT share the
                // same text.
                UnitConnectSeq_Enum En = BaseUnit1.UnitConnectScanSeqGet();

                switch (En)
                {
                    // バックアップSW計測関係まとめ対応Rev2.03
                    case UnitConnectSeq_Enum.SCAN_UNSTARTED:
                        {
                            Str1 = "SCAN未動作";
                            break;
                        }

                    case UnitConnectSeq_Enum.SCAN_START:
                        {
                            Str1 = "SCAN 開始";
                            break;
                        }
                    case UnitConnectSeq_Enum.SCAN_DURING:
                        {
                            Str1 = "SCAN 作業中";
                            break;
                        }
                    case UnitConnectSeq_Enum.SCAN_EXIT:
                        {
                            Str1 = "SCAN 終了";
                            break;
                        }
                    case UnitConnectSeq_Enum.SCAN_EXIT_MGT:
                        {
                            Str1 = "SCAN 終了";
                            break;
                        }
                    case UnitConnectSeq_Enum.SCAN_COMPLETE:
                        {
                            Str1 = "SCAN停止中";
                            break;
                        }
                    // Any sequence value not listed shows the literal word default.
                    default:
                        {
                            Str1 = "default";
                            break;
                        }

                }
            }
            else
            {
                // Outside a scan, OperationInfo decides between stopped and measuring.
                bool Flg1 = OperationInfo();

                if (Flg1 == false)
                {
                    Str1 = "停止中";
                }
                else
                {
                    Str1 = "計測中";
                }
            }

            // Assigns only on change, so a caller polling this method does not reset the same text
            // each time.
            if (labelMsr1.Text != Str1)
            {
                labelMsr1.Text = Str1;
            }

        }

        public void File_ChkAll()
        {
            bool Flg;

            // Toggles the remembered state. Starting from false, the first call ticks every row,
            // the next untick them all, and so on.
            Flg = !CheckAllInvFlag;

            File_CheckAllInv(Flg);

            // The flag is stored after the list is updated, so it always records the state just
            // applied.
            CheckAllInvFlag = Flg;
        }

        public void File_CheckAllInv(bool Flag)
        {
            // Sets every row of listView800 to Flag. An empty list leaves nothing changed.
            for (int i = 0; i < listView800.Items.Count; i++)
            {
                listView800.Items[i].Checked = Flag;
            }
        }

        // ※共通メソッド(タブ2)
        //----------------------------------------
        // ファンクションキー初期化
        //----------------------------------------
        private void FileInitFuncKey()
        {
            //----------------------------------------
            // 最新に更新ボタン
            //----------------------------------------
            pictureBox820.Image = MultiChAnemo1.Properties.Resources.sync2;
            // Each call adds another handler, so this method must run once per form or each click
            // fires the handler again.
            pictureBox820.Click += new System.EventHandler(this.pictureBox820_Click);

            //----------------------------------------
            // ログデータを見る
            //----------------------------------------
            int StrDx800 = 0;
            // Per-button text X/Y offsets in pixels and font sizes. All start at zero, and the
            // switch below overwrites each of them.
            int StrDy800 = 0;
            float StrFontSize800 = 0;

            int StrDx801 = 0;
            int StrDy801 = 0;
            float StrFontSize801 = 0;

            int StrDx802 = 0;
            int StrDy802 = 0;
            float StrFontSize802 = 0;

            int StrDx803 = 0;
            int StrDy803 = 0;
            float StrFontSize803 = 0;

            int StrDx804 = 0;
            int StrDy804 = 0;
            float StrFontSize804 = 0;

            int StrDx810 = 0;
            int StrDy810 = 0;
            float StrFontSize810 = 0;

            int StrDx811 = 0;
            int StrDy811 = 0;
            float StrFontSize811 = 0;

            // ローカライズ対応
            switch (LangKind)
            {
                // 英語(米国)
                case LANGUAGE_KIND_Enum.EN_US:
                    {
                        // English labels use different left offsets. For example, the 810 key text
                        // starts 45 px in for English against 40 px for Japanese.
                        StrDx800 = 15;  StrDy800 = 7;   StrFontSize800 = 16;
                        StrDx801 = 6;   StrDy801 = 8;   StrFontSize801 = 13;
                        StrDx802 = 30;  StrDy802 = 7;   StrFontSize802 = 16;
                        StrDx803 = 35;  StrDy803 = 7;   StrFontSize803 = 16;
                        StrDx804 = 35;  StrDy804 = 7;   StrFontSize804 = 16;
                        StrDx810 = 45;  StrDy810 = 7;   StrFontSize810 = 16;
                        StrDx811 = 25;  StrDy811 = 7;   StrFontSize811 = 16;
                        break;
                    }
                // 中国
                case LANGUAGE_KIND_Enum.ZH_CN:
                    {
                        // Chinese text sits 2 px lower (Dy 9 against 7) and mostly further right.
                        StrDx800 = 18;  StrDy800 = 9;   StrFontSize800 = 16;
                        StrDx801 = 5;   StrDy801 = 10;  StrFontSize801 = 13;
                        StrDx802 = 40;  StrDy802 = 9;   StrFontSize802 = 16;
                        StrDx803 = 40;  StrDy803 = 9;   StrFontSize803 = 16;
                        StrDx804 = 40;  StrDy804 = 9;   StrFontSize804 = 16;
                        StrDx810 = 37;  StrDy810 = 9;   StrFontSize810 = 16;
                        StrDx811 = 37;  StrDy811 = 9;   StrFontSize811 = 16;
                        break;
                    }
                // 日本語
                case LANGUAGE_KIND_Enum.JA_JP:
                // Japanese and any unlisted language share this layout.
                default:
                    {
                        StrDx800 = 15;  StrDy800 = 7;   StrFontSize800 = 16;
                        StrDx801 = 5;   StrDy801 = 9;   StrFontSize801 = 13;
                        StrDx802 = 40;  StrDy802 = 7;   StrFontSize802 = 16;
                        StrDx803 = 35;  StrDy803 = 7;   StrFontSize803 = 16;
                        StrDx804 = 35;  StrDy804 = 7;   StrFontSize804 = 16;
                        StrDx810 = 40;  StrDy810 = 7;   StrFontSize810 = 16;
                        StrDx811 = 20;  StrDy811 = 7;   StrFontSize811 = 16;
                        break;
                    }
            }

            // Draws the resource string onto the normal button bitmap at the chosen offset in
            // white bold, then shows it on the picture box passed by ref.
            GUI_FuncKey1Init(ref pictureBox800,
                MultiChAnemo1.Properties.Resources.FILE_KEY_STR1,
                MultiChAnemo1.Properties.Resources.btn_n,
                StrDx800, StrDy800, StrFontSize800, FontStyle.Bold, Color.White);

            GUI_FuncKey1Init(ref pictureBox801,
                MultiChAnemo1.Properties.Resources.FILE_KEY_STR2,
                MultiChAnemo1.Properties.Resources.btn_n,
                StrDx801, StrDy801, StrFontSize801, FontStyle.Bold, Color.White);

            GUI_FuncKey1Init(ref pictureBox802,
                MultiChAnemo1.Properties.Resources.FILE_KEY_STR3,
                MultiChAnemo1.Properties.Resources.btn_n,
                StrDx802, StrDy802, StrFontSize802, FontStyle.Bold, Color.White);

            GUI_FuncKey1Init(ref pictureBox803,
                MultiChAnemo1.Properties.Resources.FILE_KEY_STR4,
                MultiChAnemo1.Properties.Resources.btn_n,
                StrDx803, StrDy803, StrFontSize803, FontStyle.Bold, Color.White);

            GUI_FuncKey1Init(ref pictureBox804,
                MultiChAnemo1.Properties.Resources.FILE_KEY_STR5,
                MultiChAnemo1.Properties.Resources.btn_n,
                StrDx804, StrDy804, StrFontSize804, FontStyle.Bold, Color.White);

            GUI_FuncKey1Init(ref pictureBox810,
                MultiChAnemo1.Properties.Resources.FILE_KEY_STR8,
                MultiChAnemo1.Properties.Resources.btn_n,
                StrDx810, StrDy810, StrFontSize810, FontStyle.Bold, Color.White);

            GUI_FuncKey1Init(ref pictureBox811,
                MultiChAnemo1.Properties.Resources.FILE_KEY_STR9,
                MultiChAnemo1.Properties.Resources.btn_n,
                StrDx811, StrDy811, StrFontSize811, FontStyle.Bold, Color.White);

            // Attached with +=, so repeated calls stack duplicate handlers on these seven keys.
            pictureBox800.Click += this.pictureBox800_Click;
            pictureBox801.Click += this.pictureBox801_Click;
            pictureBox802.Click += this.pictureBox802_Click;
            pictureBox803.Click += this.pictureBox803_Click;
            pictureBox804.Click += this.pictureBox804_Click;
            pictureBox810.Click += this.pictureBox810_Click;
            pictureBox811.Click += this.pictureBox811_Click;

        }

        //-----------------------------------------------
        // 環境設定画面初期化
        //-----------------------------------------------
        private void KankyoSetteiInit()
        {
            // ラジオボタン
            radioButton760_Init();

            // Controls are prepared first, then strings, then values from the XML settings, then
            // display refresh, function keys and the 776 spinner, and event wiring comes last.
            Box770_Init();

            //----------------------------------------
            // 日時関係
            //----------------------------------------
            // 日時
            dateTimePicker740_Init();

            numericUpDown720_Init();

            KankyoSetteiInitStr();

            // XMLを読み込んで GUI に反映
            XmlValToGUIdata_KankyouSettei();

            // Refreshes the Pk541 and Pk542 displays after the XML values have been applied.
            KeisokuSokutei_DispRef_541();

            KeisokuSokutei_DispRef_542();

            KankyoSetteiInitFuncKey();

            numericUpDown776_Init();

            // Wired after all values are loaded, so the setup above runs before any of these
            // handlers are attached.
            KankyoSetteiInitEvent();
        }

        private void GroupTreeDispBtn1_Click(Object sender, EventArgs e)
        {
            // 接続操作可能になるまでは、メッセージボックス表示を行わない
            if (BaseUnit1.UnitConnectSeq_EXIT_FirstUpDateFlag == false ) { return; }

            // Runs only once BaseUnit1 reports its first update after the connect sequence exit.
            ConnectInfoDisp();
        }

        private void button392_Click(Object sender, EventArgs e)
        {
            // 接続画面に移動
            TabVisibleOther(TAB_KIND_Enum.SETUZOKU, true);
            // The tab is made visible before it is selected.
            tabControl1.SelectedIndex = (int)TAB_KIND_Enum.SETUZOKU;
        }

        //-----------------------------------------------
        // ログ転送
        //-----------------------------------------------
        private void button393_Click(Object sender, EventArgs e)
        {
        }

        //-----------------------------------------------
        // recvpk 計測情報
        //-----------------------------------------------
        private void button394_Click(Object sender, EventArgs e)
        {
            // Shows the received measurement information by running the tabControl2 handling
            // directly.
            tabControl2_Event();
        }

        public void KeisokuSokutei_DispRefPk541(TimeSpan Pk541TsLocal)
        {
            //-------------------------------
            // 画面反映
            //-------------------------------
            String Str1 = Pk541TsLocal.TotalSeconds.ToString("F01") + MultiChAnemo1.Properties.Resources.STR_SEC;

            // Text is the total seconds with one decimal plus the seconds suffix; for example,
            // 12.34 s shows as 12.3 followed by STR_SEC.
            if (label541.Text != Str1)
            {
                label541.Text = Str1;
            }

            Color ForeColor;
            Color BackColor;

            // 表示する値が最大値を超えていたら色を変える
            if (Pk541TsLocal > Pk541TsMAX)
            {
                // Values above Pk541TsMAX use the FALSE1 colour pair; values at or below it use
                // TRUE1.
                ForeColor = CONST.LABEL_FORE_COLOR_FALSE1;
                BackColor = CONST.LABEL_BACK_COLOR_FALSE1;
            }
            else
            {
                ForeColor = CONST.LABEL_FORE_COLOR_TRUE1;
                BackColor = CONST.LABEL_BACK_COLOR_TRUE1;
            }

            // Compares only BackColor, so the fore and back colours are always written together as
            // one pair.
            if (label541.BackColor != BackColor)
            {
                label541.ForeColor = ForeColor;
                label541.BackColor = BackColor;
            }
        }

        public void KeisokuSokutei_DispRefPk542(uint Pk542CntLocal)
        {
            //-------------------------------
            // 画面反映
            //-------------------------------
            String Str1 = Pk542CntLocal.ToString() + MultiChAnemo1.Properties.Resources.STR_COUNT;

            // Text is the plain count plus the count suffix, set only when it differs.
            if (label542.Text != Str1)
            {
                label542.Text = Str1;
            }

            Color ForeColor;
            Color BackColor;

            // 表示する値が最大値を超えていたら色を変える
            if (Pk542CntLocal > Pk542CntMAX)
            {
                // Counts above Pk542CntMAX switch to the FALSE1 colours, mirroring the Pk541
                // display.
                ForeColor = CONST.LABEL_FORE_COLOR_FALSE1;
                BackColor = CONST.LABEL_BACK_COLOR_FALSE1;
            }
            else
            {
                ForeColor = CONST.LABEL_FORE_COLOR_TRUE1;
                BackColor = CONST.LABEL_BACK_COLOR_TRUE1;
            }

            if (label542.BackColor != BackColor)
            {
                label542.ForeColor = ForeColor;
                label542.BackColor = BackColor;
            }

        }

        /// <summary>
        /// Chooses the unit index Pk513 to fit the displayed span, then stores the span in that
        /// unit times ten as Pk503; KeisokuSokutei_GetPk543Ts performs the reverse conversion.
        /// </summary>
        public void KeisokuSokutei_DispRefPk543(TimeSpan Pk543TsLocal)
        {
            //-------------------------------
            // 送信バイナリのデータを画面反映値に合わせて調整
            //-------------------------------
            uint Pk513CntLocal = Pk513.GlobalCntGet();

            // Under one minute the unit is always forced to 0 (seconds).
            if (Pk543TsLocal.TotalSeconds < 60)
            {
                Pk513.GlobalCntSet(0);
                Pk513CntLocal = 0;
            }
            else if (Pk543TsLocal.TotalMinutes < 60)
            {
                if (Pk513CntLocal > 1)
                {
                    Pk513.GlobalCntSet(0);
                    Pk513CntLocal = 0;
                }
            }
            else if (Pk543TsLocal.TotalHours < 24)
            {
                // Under one day, units above 2 drop to 1. Example: 3 h with unit 3 becomes unit 1,
                // so Pk503 is 180 × 10 = 1800. At 24 h or more the unit is left unchanged.
                if (Pk513CntLocal > 2)
                {
                    Pk513.GlobalCntSet(1);
                    Pk513CntLocal = 1;
                }
            }

            // Stays 0 if Pk513 is not between 0 and 3, so Pk503 is then set to 0.
            double Pk503CntLocalF = 0;

            // 上記で変更した値によって数値を計算する(10回にひとつとか)
            if (Pk513CntLocal == 0)
            {
                // Pk503Cnt を求める
                double Pk503CntLocalF1;

                Pk503CntLocalF1 = Pk543TsLocal.TotalSeconds;
                // Multiplying by ten keeps one decimal place in an integer; 1.5 minutes becomes
                // 15.
                Pk503CntLocalF1 = Pk503CntLocalF1 * 10;

                Pk503CntLocalF = Pk503CntLocalF1;
            }
            else if (Pk513CntLocal == 1)
            {
                // Pk503Cnt を求める
                double Pk503CntLocalF1;

                Pk503CntLocalF1 = Pk543TsLocal.TotalMinutes;
                Pk503CntLocalF1 = Pk503CntLocalF1 * 10;

                Pk503CntLocalF = Pk503CntLocalF1;
            }
            else if (Pk513CntLocal == 2)
            {
                // Pk503Cnt を求める
                double Pk503CntLocalF1;

                Pk503CntLocalF1 = Pk543TsLocal.TotalHours;
                Pk503CntLocalF1 = Pk503CntLocalF1 * 10;

                Pk503CntLocalF = Pk503CntLocalF1;
            }
            else if (Pk513CntLocal == 3)
            {
                // Pk503Cnt を求める
                double Pk503CntLocalF1;

                Pk503CntLocalF1 = Pk543TsLocal.TotalDays;
                Pk503CntLocalF1 = Pk503CntLocalF1 * 10;

                Pk503CntLocalF = Pk503CntLocalF1;
            }

            // 少数を四捨五入して値をセットする
            uint Pk503CntLocal; Pk503CntLocal = uint.Parse(Pk503CntLocalF.ToString("F0"));

            // Pk503 is updated on every call, even when the unit was not changed.
            Pk503.GlobalCntSet(Pk503CntLocal);

            //-------------------------------
            // 画面反映
            //-------------------------------
            String Str1 = MakeDispTsStr(Pk543TsLocal);

            // The label text comes from MakeDispTsStr and is written only when it differs.
            if (label543.Text != Str1)
            {
                label543.Text = Str1;
            }
        }

        /// <summary>
        /// Turns the received count Pk501 and the scale index Pk511 into a span: Pk501 × 10^Pk511 /
        /// 10 seconds, capped at Pk541TsMAX.
        /// </summary>
        public TimeSpan KeisokuSokutei_GetPk541Ts(uint Pk501CntLocal, uint Pk511CntLocal)
        {
            //-------------------------------
            // 受信バイナリから画面反映値を計算する
            //-------------------------------
            //Pk541 = Pk501Cnt * Pk511计数

            double DoubleTempLocal = 1;

            // Index values outside 0 through 3 keep a multiplier of 1.
            if (Pk511CntLocal == 0)
            {
                DoubleTempLocal = 1;
            }
            else if (Pk511CntLocal == 1)
            {
                DoubleTempLocal = 10;
            }
            else if (Pk511CntLocal == 2)
            {
                DoubleTempLocal = 100;
            }
            else if (Pk511CntLocal == 3)
            {
                DoubleTempLocal = 1000;
            }

            // 0.1件数を〇件数化する
            double DoubleTemp;

            DoubleTemp = Pk501CntLocal * DoubleTempLocal;
            // The division by 10 reads the count as tenths. Example: Pk501 = 25 with index 2 gives
            // 25 × 100 / 10 = 250 s.
            DoubleTemp = DoubleTemp / 10;

            // 少数を四捨五入する
            double DoubleTemp2;

            // Rounds to one decimal by formatting with F1 and parsing the text back; both steps
            // use the current culture's decimal separator.
            DoubleTemp2 = double.Parse(DoubleTemp.ToString("F1"));

            // 時間型に変換
            TimeSpan TempTimeSpanLocal = TimeSpan.FromSeconds(DoubleTemp2);

            // 上記処理で求めた結果が、設定上限値を超えていた場合は設定上限値に代入する
            if (TempTimeSpanLocal > Pk541TsMAX)
            {
                // The result never exceeds Pk541TsMAX.
                TempTimeSpanLocal = Pk541TsMAX;
            }

            return TempTimeSpanLocal;
        }

        /// <summary>
        /// Scales Pk502 by 10^Pk512, caps it at 65535 and rounds it to a whole number.
        /// </summary>
        public uint KeisokuSokutei_GetPk542Cnt(double Pk502CntLocalF, uint Pk512CntLocal)
        {
            //-------------------------------
            // 受信バイナリから画面反映値を計算する
            //-------------------------------
            double DoubleTempLocal = 1;

            // Index values outside 0 through 3 leave the multiplier at 1.
            if (Pk512CntLocal == 0)
            {
                DoubleTempLocal = 1;
            }
            else if (Pk512CntLocal == 1)
            {
                DoubleTempLocal = 10;
            }
            else if (Pk512CntLocal == 2)
            {
                DoubleTempLocal = 100;
            }
            else if (Pk512CntLocal == 3)
            {
                DoubleTempLocal = 1000;
            }

            // Pk542Cnt = Pk502Cnt * Pk512计数
            double DoubleTemp;

            DoubleTemp = Pk502CntLocalF * DoubleTempLocal;

            // The cap is applied before rounding, so the returned count is at most 65535. Example:
            // 12.34 with index 1 gives 123.4, which becomes 123.
            if (DoubleTemp > 65535) { DoubleTemp = 65535; }

            // 少数を四捨五入する
            uint Pk542CntLocal;

            // F0 formatting performs the rounding, and the text is parsed back as a uint.
            Pk542CntLocal = uint.Parse(DoubleTemp.ToString("F0"));

            return Pk542CntLocal;
        }

        /// <summary>
        /// Inverse of the Pk503 encoding: Pk503 / 10 in the unit chosen by Pk513, capped at
        /// Pk543TsMAX.
        /// </summary>
        public TimeSpan KeisokuSokutei_GetPk543Ts(uint Pk503CntLocal, uint Pk513CntLocal)
        {
            //-------------------------------
            // 受信バイナリから画面反映値を計算する
            //-------------------------------
            double DoubleTemp;

            DoubleTemp = Pk503CntLocal;

            // 計算した値を画面反映値に代入する
            DoubleTemp = DoubleTemp / 10.0F;

            TimeSpan TempTimeSpanLocal = new TimeSpan(0, 0, 0, 0);

            // Unit 1 means minutes, 2 hours and 3 days; any other value, including 0, means
            // seconds. Example: Pk503 = 1800 with unit 1 gives 180 minutes, which is 3 hours.
            if (Pk513CntLocal == 1)
            {
                TempTimeSpanLocal = TimeSpan.FromMinutes(DoubleTemp);
            }
            else if (Pk513CntLocal == 2)
            {
                TempTimeSpanLocal = TimeSpan.FromHours(DoubleTemp);
            }
            else if (Pk513CntLocal == 3)
            {
                TempTimeSpanLocal = TimeSpan.FromDays(DoubleTemp);
            }
            else
            {
                TempTimeSpanLocal = TimeSpan.FromSeconds(DoubleTemp);
            }

            // The result never exceeds Pk543TsMAX.
            if (TempTimeSpanLocal > Pk543TsMAX)
            {
                TempTimeSpanLocal = Pk543TsMAX;
            }

            return TempTimeSpanLocal;
        }

        private void ExTriggerBtn_Click()
        {
            bool Flg;

            // Flips ExTriggerEnableFlag on each call.
            Flg = ExTriggerEnableFlag;
            ExTriggerEnableFlag = !Flg;
        }

        private void LabelFontSizeChange(Label Ctrl, float SizeOffset)
        {
            // Builds a new font with the same name and style and a size shifted by SizeOffset. A
            // negative offset shrinks the text, and a resulting size of zero or less makes the
            // Font constructor throw.
            Font Ft2 = new System.Drawing.Font(
            Ctrl.Font.Name,
            Ctrl.Font.Size + SizeOffset,
            Ctrl.Font.Style
            );
            Ctrl.Font = Ft2;
        }

        private void ChekBoxFontSizeChange(CheckBox Ctrl, float SizeOffset)
        {
            // Same size shift as LabelFontSizeChange, applied to a check box.
            Font Ft2 = new System.Drawing.Font(
            Ctrl.Font.Name,
            Ctrl.Font.Size + SizeOffset,
            Ctrl.Font.Style
            );
            Ctrl.Font = Ft2;
        }

        private void KeisokuSokutei_ButtonInit()
        {
            // Text X offsets for the OK and NO keys and their Y offsets; every branch of the
            // switch sets all four.
            int DxOK = 0;
            int DxNO = 0;
            int DyMos = 0;
            int DyMp = 0;

            // ローカライズ対応
            switch (LangKind)
            {
                // 英語(米国)
                case LANGUAGE_KIND_Enum.EN_US:
                    {
                        DxOK = 40;  DxNO = 35;  DyMos = 7;  DyMp = 7;
                        break;
                    }
                // 中国
                case LANGUAGE_KIND_Enum.ZH_CN:
                    {
                        // Chinese text sits 2 px lower than in the other languages.
                        DxOK = 40;  DxNO = 40;  DyMos = 9;  DyMp = 9;
                        break;
                    }
                // 日本語
                case LANGUAGE_KIND_Enum.JA_JP:
                // Japanese and any unlisted language share this layout.
                default :
                    {
                        DxOK = 40;  DxNO = 40;  DyMos = 7;  DyMp = 7;
                        break;
                    }
            }

            // Both keys use a fixed 16 pt bold white font; only the offsets vary by language.
            GUI_FuncKey1Init(ref pictureBox521,
                MultiChAnemo1.Properties.Resources.KEISOKU_SETTEI_KEY521,
                MultiChAnemo1.Properties.Resources.btn_n,
                DxOK, DyMos, 16, FontStyle.Bold, Color.White);

            GUI_FuncKey1Init(ref pictureBox522,
                MultiChAnemo1.Properties.Resources.KEISOKU_SETTEI_KEY522,
                MultiChAnemo1.Properties.Resources.btn_n,
                DxNO, DyMp, 16, FontStyle.Bold, Color.White);

            // Handlers are added with +=, so this method must run only once.
            pictureBox521.Click += this.pictureBox521_Click;
            pictureBox522.Click += this.pictureBox522_Click;
        }

        private void KeisokuPanelDispInit()
        {
            // Removes any existing channel panels before twelve new ones are created and added.
            panel3.Controls.Clear();

            SubPanel_Init();

            KeisokuPanelDispInit_TextInit();

            // The layout information for the 4×3 pattern is built before the twelve sub-panels are
            // rearranged to match it.
            KeisokuPanelDispInitInfoMake(EnumPanelKindKeisoku.PTN_4x3);

            KeisokuPanelSubPanelReStruct(12, EnumPanelKindKeisoku.PTN_4x3);
        }

        private void SubPanel_Init()
        {
            // 初期化
            for (int i = 0; i < 12; i++)
            {
                // Replaces each of the twelve entries with a new instance, so SubPanel must have
                // room for at least 12 entries.
                SubPanel[i] = new SubPanel_Class();

                SubPanel_InitEach(i);
            }

        }

        private void SubPanel_InitEach( int ChNo )
        {
            //SubPanel.Land // 配置管理
            //SubPanel.ChName // CH名文字
            //SubPanel.V_Square // V値記号(V)
            //SubPanel.V_Value // V値
            //SubPanel.V_Str1 // V値単位
            //SubPanel.T_Square // T値記号(T)
            //SubPanel.T_Value // T値
            //SubPanel.T_Str1 // T値単位
            //SubPanel.H_Square // H値記号(H)
            //SubPanel.H_Value // H値
            //SubPanel.H_Str1 // H値単位

            String StrCh2Digit = "_" + ChNo.ToString("D02");

            // 名称
            SubPanel[ChNo].Land.Name = "PanelSub" + StrCh2Digit;
            SubPanel[ChNo].ChName.Name = "LabelChName" + StrCh2Digit;
            SubPanel[ChNo].V_Square.Name = "LabelV_Square" + StrCh2Digit;
            SubPanel[ChNo].V_Value.Name = "LabelV_Value" + StrCh2Digit;
            SubPanel[ChNo].V_Str1.Name = "LabelV_Str1" + StrCh2Digit;
            SubPanel[ChNo].T_Square.Name = "LabelT_Square" + StrCh2Digit;
            SubPanel[ChNo].T_Value.Name = "LabelT_Value" + StrCh2Digit;
            SubPanel[ChNo].T_Str1.Name = "LabelT_Str1" + StrCh2Digit;
            SubPanel[ChNo].H_Square.Name = "LabelH_Square" + StrCh2Digit;
            SubPanel[ChNo].H_Value.Name = "LabelH_Value" + StrCh2Digit;
            SubPanel[ChNo].H_Str1.Name = "LabelH_Str1" + StrCh2Digit;

            // 配置管理
            SubPanel[ChNo].Land.Controls.Add(SubPanel[ChNo].ChName);
            SubPanel[ChNo].Land.Controls.Add(SubPanel[ChNo].V_Square);
            SubPanel[ChNo].Land.Controls.Add(SubPanel[ChNo].V_Str1);
            SubPanel[ChNo].Land.Controls.Add(SubPanel[ChNo].V_Value);
            SubPanel[ChNo].Land.Controls.Add(SubPanel[ChNo].T_Square);
            SubPanel[ChNo].Land.Controls.Add(SubPanel[ChNo].T_Str1);
            SubPanel[ChNo].Land.Controls.Add(SubPanel[ChNo].T_Value);
            SubPanel[ChNo].Land.Controls.Add(SubPanel[ChNo].H_Square);
            SubPanel[ChNo].Land.Controls.Add(SubPanel[ChNo].H_Str1);
            SubPanel[ChNo].Land.Controls.Add(SubPanel[ChNo].H_Value);

            panel3.Controls.Add(SubPanel[ChNo].Land);
        }

        public void KeisokuPanelDispInit_TextInit()
        {
            // Fills the symbols, clears the values and sets the units for all twelve channels.
            for (int i = 0; i < 12; i++)
            {
                KeisokuPanelDispInit_TextInitEachSub1(i);

                KeisokuPanelDispInit_TextInitEachSub2(i);

                KeisokuPanelDispInit_TextInitEachSub3(i);
            }
        }

        private void KeisokuPanelDispInit_TextInitEachSub1(int ChNo)
        {
            SubPanel[ChNo].V_Square.Text = MultiChAnemo1.Properties.Resources.STR_V;
            // The V symbol is aligned top-right, while T and H are centred.
            SubPanel[ChNo].V_Square.TextAlign = ContentAlignment.TopRight;
            SubPanel[ChNo].T_Square.Text = MultiChAnemo1.Properties.Resources.STR_T;
            SubPanel[ChNo].T_Square.TextAlign = ContentAlignment.TopCenter;
            SubPanel[ChNo].H_Square.Text = MultiChAnemo1.Properties.Resources.STR_H;
            SubPanel[ChNo].H_Square.TextAlign = ContentAlignment.TopCenter;
        }

        private void KeisokuPanelDispInit_TextInitEachSub2(int ChNo)
        {
            // Values start empty until measurement data arrives.
            SubPanel[ChNo].V_Value.Text = "";
            SubPanel[ChNo].T_Value.Text = "";
            SubPanel[ChNo].H_Value.Text = "";
        }

        private void KeisokuPanelDispInit_TextInitEachSub3(int ChNo)
        {
            // 風速単位
            int Pk504Local;
            // The wind-speed unit index from the settings selects the text from
            // CONST.ListPk504Str, so it must be within that list's range.
            Pk504Local = (int)FileXml1.Set1.KeisokuSettei.Pk504Cnt;
            String Pk504LocalStr = CONST.ListPk504Str[Pk504Local];

            SubPanel[ChNo].V_Str1.Text = Pk504LocalStr;

            // 温度単位
            int Pk505Local;
            // The temperature unit comes the same way from Pk505Cnt and CONST.ListPk505Str.
            Pk505Local = (int)FileXml1.Set1.KeisokuSettei.Pk505Cnt;
            String Pk505LocalStr = CONST.ListPk505Str[Pk505Local];

            SubPanel[ChNo].T_Str1.Text = Pk505LocalStr;

            // 湿度単位
            String Pk506LocalStr = CONST.ListPk506Str[0];

            SubPanel[ChNo].H_Str1.Text = Pk506LocalStr;

        }

        public void KeisokuPanelDispInit_TextInit_Tani()
        {
            // Refreshes only the unit labels of the twelve channels, leaving the symbols and
            // values as they are.
            for (int i = 0; i < 12; i++)
            {
                KeisokuPanelDispInit_TextInitEachSub3(i);
            }
        }

        // 測定停止時状態変更共通要素
        public void OcnStopCommon()
        { 
            // Clears the operation flag and returns the base unit sequence to UNSTARTED before the
            // display is reset.
            OperationInfoSet(false);

            // [Rev2.02].net高速化対応
            BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);

            //-------------------------------
            // 測定表示を初期状態に戻す
            //-------------------------------
            labelTitle1.Text = "";
            // Restores the title to empty text in a 14 pt bold font, aligned top-right.
            labelTitle1.Font = new Font("MS UI Gothic", 14, FontStyle.Bold);
            labelTitle1.TextAlign = ContentAlignment.TopRight;

            //-------------------------------
            // メイン画面の測定ボタンの動的初期化
            //-------------------------------
            OcnStartMgt_PartsReDisp();

            //-------------------------------
            // operation を停止した時間を格納する
            //-------------------------------
            OcnStopTime = DateTime.Now;
            
            //-------------------------------
            // コマンドキューを初期化する
            //-------------------------------
            lock (Ocn1.RecvCmdQueLockAT)
            {
                Ocn1.RecvCmdQueAT.Clear();
            }

            // オペレーション基本優先度順(基本順位)
            OperationPriority_Standard();

            // The final steps restore the standard operation priority and then prepare the
            // unit-scan reset event.
            SettingAutoResetEvent_UnitScan();

        }

        public void OcnStopMgt_MakeCsvFile()
        {
            //-------------------------------
            // CSVファイル作成
            //-------------------------------
            Storage1.MsrBinFileChk_CsvMake();

            //-------------------------------
            // ファイル画面の一覧を再表示する
            //-------------------------------
            FileItemDispRef();

        }

        // 測定停止処理の流れ
        public void OcnStopMgt_FromKeisoku()
        {
            //-------------------------------
            // メイン画面操作無効化
            //-------------------------------
            tabControl1.Enabled = false;

            //-------------------------------
            // 砂時計カーソル表示
            //-------------------------------
            Cursor.Current = Cursors.WaitCursor;
            // The wait cursor shown here is hidden again after the stop completes.
            Cursor.Show();

            //-------------------------------
            // 画面停止でのCHデータ回収開始までの処理
            //-------------------------------
            int Pk542CntLocal = (int)FileXml1.Set1.KeisokuSettei.Pk542Cnt;

            if (OperationAutoStopFlag == false)
            {
                Pk542CntLocal = BaseUnit1.GetOperationCnt();
            }

            Stopwatch Sw1 = new Stopwatch();

            Sw1.Reset();
            // Times the wait for data from the hub.
            Sw1.Start();

            // 10秒くらい待ってもデータが受け取れない場合はループを離脱する
            while (Sw1.ElapsedMilliseconds < 10000)
            {
                int NumDataLocal = 0;

                int HubNoLocal = BaseUnit1.HubUnitVol;

                lock (Hub.ListHubLock)
                {
                    // HubUnitVol is 1-based, hence the minus one. NumData is read under
                    // ListHubLock.
                    NumDataLocal = Hub.ListHub[HubNoLocal - 1].NumData;
                }

                if (NumDataLocal >= Pk542CntLocal)
                {
                    break;
                }

                Thread.Sleep(1000);

                // While CSV creation signals it is busy, the flag is cleared and the ten-second
                // timer restarts, which extends the wait.
                if (Storage1.WaitMakingCSVFlg == true)
                {
                    Storage1.WaitMakingCSVFlg = false;

                    Sw1.Reset();
                    Sw1.Start();
                }
            }

            //-------------------------------
            // 上記の時間待った後に、測定停止ボタンを押されたことのフラグをオンにする
            //-------------------------------
            lock (LockOperationStopRequest)
            {
                // The stop request is raised only after the data wait, and under its lock.
                OperationStopRequestFlag = true;
            }

            //-------------------------------
            // データ回収終了するまで待つ
            //-------------------------------
            while (true)
            {
                UNIT_SEQ_Enum BaseUnitSeq;

                BaseUnitSeq = BaseUnit1.BaseUnitSeqGet();

                if (BaseUnitSeq == UNIT_SEQ_Enum.UNSTARTED)
                {
                    break;
                }

                Thread.Sleep(100);
            }

            //-------------------------------
            // 画面の根幹となるフラグをすべて初期化する
            //-------------------------------
            OcnStopCommon();

            //-------------------------------
            // CSVファイルを作成する
            //-------------------------------
            if (FileXml1.Set1.KeisokuSettei.CheckBox507_Value == true)
            {
                try
                {
                    OcnStopMgt_MakeCsvFile();
                }
                catch (Exception)
                {
                    Storage1.MsrBinFileChkDuringFlag = false;
                }
            }

            //-------------------------------
            // 計測関係のフラグを初期化する
            //-------------------------------
            BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);
            Ocn1.ClearOperationTs();
            BaseUnit1.SetCmdMsrSeq(CmdMsrSeq_Enum.UNSTARTED);

            BaseUnit1.FirstScanFlg = true;

            //-------------------------------
            // 画面表示不備をその場で表示し直す
            //-------------------------------

            // 計測範囲の操作可能項目の値を変更する
            int SelectHubNoLocal = Msr.SelectHubNo;
            Pk401.GlobalCntSet((uint)SelectHubNoLocal);

            lock (Hub.ListHubLock)
            {
                KeisokuPanelDisp_Data(SelectHubNoLocal);
            }

            //-------------------------------
            // メイン画面操作有効化
            //-------------------------------
            tabControl1.Enabled = true;

            Cursor.Current = Cursors.Default;
            Cursor.Hide();

            //-------------------------------
            // GUIパーツ初期化
            //-------------------------------
            SokuteiChKeyDispRefEach(CONST.START_STOP_KEY_NO, false, true);

            ListHubEnableChBtn[CONST.START_STOP_KEY_NO].Enabled = true;
            ListHubEnableChBtn[CONST.START_STOP_KEY_NO].Visible = false;
        }

        // ※アナログ出力設定画面へ移行
        public void OcnStopMgt_AnalogOutSetting()
        {
            // Same common stop steps, followed by resetting both the scan sequence and the base
            // unit sequence.
            OcnStopCommon();

            // [Rev2.02].net高速化対応
            BaseUnit1.UnitConnectScanSeqChange(UnitConnectSeq_Enum.SCAN_UNSTARTED);
            BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.UNSTARTED);

            // Raises AnalogOutSettingExitFlag and then shows the analog output settings tab.
            AnalogOutSettingExitFlag = true;

            //-------------------------------
            // アナログ出力設定画面を表示
            //-------------------------------
            TabVisibleOther(TAB_KIND_Enum.ANALOG_SETTEI, true);

            //-------------------------------
            // 測定ボタンの動的初期化
            //-------------------------------
            OcnStartMgt_PartsReDisp();

            //-------------------------------
            // 砂時計カーソル消す
            //-------------------------------
            Cursor.Current = Cursors.Default;
            // Restores the cursor and re-enables the tab control that the stop path disabled.
            Cursor.Hide();

            //-------------------------------
            // メイン画面操作可能
            //-------------------------------
            tabControl1.Enabled = true;
        }

        // ※共通メソッド(Wi-Fi接続/有線接続関連)
        private Boolean SetsuzokuKeyGUI(
            ref PictureBox InPB,
            String Str1, int DispKind, int PosX, int PosY, float StrFontSize, FontStyle StrFontStyle, Color StrColor)
        {
            Bitmap Bmp1;

            // Kind 0 draws Str1 onto the normal number-button bitmap in Tahoma at PosX/PosY; any
            // other kind shows the disabled bitmap with no text.
            if (DispKind == 0)
            {
                Bmp1 = MultiChAnemo1.Properties.Resources.btn_number_n;
                Graphics g = Graphics.FromImage(Bmp1);

                Font ft = new Font("Tahoma" , StrFontSize, StrFontStyle);
                SolidBrush br = new SolidBrush(StrColor);

                g.DrawString(Str1, ft, br, PosX, PosY);
                // The graphics, font and brush are disposed right after drawing; the bitmap itself
                // is kept for the picture box.
                g.Dispose();
                ft.Dispose();
                br.Dispose();
            }
            else
            {
                Bmp1 = MultiChAnemo1.Properties.Resources.btn_number_d;
            }

            InPB.Image = Bmp1;

            // Returns true on every path.
            return true;
        }

        public void ScanIPadrModeChk()
        {
            // The AP-use setting decides whether the base unit moves to the Wi-Fi or the wired
            // setting sequence.
            if (FileXml1.Set1.KankyouSettei.checkBox_AP_Use_Checked == true)
            {
                BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.AP_USE_SETTING_WIFI);
            }
            else
            {
                BaseUnit1.BaseUnitSeqChange(UNIT_SEQ_Enum.AP_USE_SETTING_WIRE);
            }
        }

        public void ScanIPadr()
        {
            // Only raises ScanIPadrExitFlag.
            ScanIPadrExitFlag = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Standard form disposal: the designer components are released only when disposing is
            // true, and the base class runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
