/*
 * Runs the display side of the main form. It maps the registry language setting to a culture name
 * and refreshes the clock, run timer, sampling counters, per-channel V/T/H readings and
 * connection-check status. It also handles channel key clicks, lists and deletes CSV files, and
 * wraps the Windows ARP calls. Most display setters compare the new text with the control first
 * and assign only on change. The channel panels pack a hub's enabled channels into consecutive
 * SubPanel slots, and both the value pass and the name pass walk DispEnableFlag in the same order,
 * so slots line up. Hub state in Hub.ListHub is read and changed under Hub.ListHubLock in the
 * channel key handler, and the handlers ignore input until FormLoadCompleted reaches 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;

namespace MultiChAnemo1
{
    public partial class BaseForm
    {
        /// <summary>
        /// Reads the CurLang value under HKEY_CURRENT_USER\MUI and turns it into a culture name. A
        /// missing key yields null, which the ?? turns into an empty string. Any value that matches
        /// neither the English nor the Chinese entry of LIST_LANGUAGE_SET_STRING, including empty,
        /// falls through to "ja-JP".
        /// </summary>
        public string LanguageKindGetCurStr()
        {
            var Value = (Registry.GetValue("HKEY_CURRENT_USER\\MUI", "CurLang", "") ?? "").ToString();

            string stRet = "";
            if (Value == CONST.LIST_LANGUAGE_SET_STRING[(int)LANGUAGE_KIND_Enum.EN_US])
            {
                stRet = "en-US";
            }
            else if (Value == CONST.LIST_LANGUAGE_SET_STRING[(int)LANGUAGE_KIND_Enum.ZH_CN])
            {
                stRet = "zh-CN";
            }
            else
            {
                stRet = "ja-JP";
            }
            return stRet;
        }

        /// <summary>
        /// Returns the raw CurLang registry string with no mapping, or an empty string when the key
        /// is absent.
        /// </summary>
        public string LanguageKindGetIdStr()
        {
            var Value = (Registry.GetValue("HKEY_CURRENT_USER\\MUI", "CurLang", "") ?? "").ToString();
            return (Value);
        }

        /// <summary>
        /// Tapping a row toggles its check box: each selection change flips Checked on the focused
        /// item. Events during form loading (FormLoadCompleted &lt; 2), on an empty list or with no
        /// focused item are ignored.
        /// </summary>
        private void listView800_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FormLoadCompleted < 2)
            {
                return;
            }
            ListView LV = (ListView)sender;
            if (LV.Items.Count < 1)
            {
                return;
            }
            if (LV.FocusedItem == null)
            {
                return;
            }
            int Index = LV.FocusedItem.Index;
            bool Checked = LV.Items[Index].Checked;
            LV.Items[Index].Checked = !Checked;

            return;
        }

        /// <summary>
        /// Formats the current time with the "G" pattern of LanguageKind_ci, so date and time order
        /// follow the chosen language. Always returns true.
        /// </summary>
        public bool DispDateTime()
        {
            DateTime dt = DateTime.Now;
            string Tmp = dt.ToString("G", LanguageKind_ci);
            if (Label_DateTime.Text != Tmp)
            {
                Label_DateTime.Text = Tmp;
            }
            return true;
        }

        /// <summary>
        /// Shows the run timer in labelTitle1 while OperationInfo() reports an operation, otherwise
        /// the application name. It writes only when the text differs, which avoids a redraw on
        /// every tick.
        /// </summary>
        public void DispMsrTime()
        {
            string Tmp = "";
            if (OperationInfo() == true)
            {
                Tmp = DispMsrTimeOperation();
            }
            else
            {
                Tmp = DispMsrTimeNoOperation();
            }

            if (labelTitle1.Text != Tmp)
            {
                labelTitle1.Text = Tmp;
            }
            return;
        }

        /// <summary>
        /// Builds the title-bar timer. The prefix "R:" marks remaining time when the countdown
        /// check box is on, "E:" marks elapsed time otherwise.
        /// </summary>
        public string DispMsrTimeOperation()
        {
            String Ret = "";

            bool CountDown = DispCheckBox540_Value;

            if (CountDown == true)
            {
                Ret = "R:";
            }
            else
            {
                Ret = "E:";
            }

            // Elapsed operation time kept by Ocn1; both modes start from this value.
            TimeSpan WorkBaseTS = Ocn1.GetOperationTs();

            TimeSpan WorkTS = new TimeSpan();
            if (CountDown == true)      //rem
            {
                // Remaining = configured run length Pk543Ts minus elapsed. It is clamped at zero
                // so an overrun shows 0 rather than a negative span. Example: 01:00:00 set and
                // 01:00:05 elapsed gives -5 s, which clamps to "R:0.00:00:00".
                WorkTS = FileXml1.Set1.KeisokuSettei.Pk543Ts - WorkBaseTS;
                if (WorkTS.TotalSeconds < 0)
                {
                    WorkTS = TimeSpan.Zero;
                }
            }
            else                        //経過時間
            {
                WorkTS = WorkBaseTS;
            }
            Ret = Ret + MakeDispTsStrNoneMsec(WorkTS);

            bool TmpFlag = BaseUnit1.BackModeTransitionFlag;
            return Ret;
        }

        public string DispMsrTimeNoOperation()
        {
            String Ret = "";
            // Outside an operation the title shows the application name from the resources.
            Ret = MultiChAnemo1.Properties.Resources.STR_APL_NAME;      //流速計測集録システム  Ver. 1.0.6

            bool TmpFlag = BaseUnit1.BackModeTransitionFlag;
            return Ret;
        }

        ///<summary>文字列変換マクロ(TimeSpan→msec無し)</summary>
        public string MakeDispTsStrNoneMsec(TimeSpan DispTs)
        {
            // Formats as days.hh:mm:ss with the seconds fraction dropped. Example: 1 day 2 h 3 min
            // 4.9 s gives "1.02:03:04".
            string ret = string.Format("{0:D}.{1:D02}:{2:D02}:{3:D02}",
                DispTs.Days,
                DispTs.Hours,
                DispTs.Minutes,
                DispTs.Seconds);
            return (ret);
        }

        ///<summary>文字列変換マクロ(TimeSpan→msec0.1下)#1.0.3.8</summary>
        public string MakeDispTsStr(TimeSpan DispTs)
        {
            // Keeps only the tenths digit by integer division, which truncates rather than rounds.
            // Example: 987 ms gives 9, so 4.987 s shows as "...:04.9".
            int iMsec0 = DispTs.Milliseconds;   //0-999
            iMsec0 = iMsec0 / 100;              //0.1下位
            string ret = string.Format("{0:D}.{1:D02}:{2:D02}:{3:D02}.{4:D01}",
                DispTs.Days,
                DispTs.Hours,
                DispTs.Minutes,
                DispTs.Seconds,
                iMsec0);
            return (ret);
        }

        ///<summary>文字列変換マクロ(TimeSpan→msec)</summary>
        public string MakeDispTsStrMsec(TimeSpan DispTs)
        {
            // Full three-digit milliseconds. Example: 5 ms shows as ".005", because D03 zero-pads.
            string ret = string.Format("{0:D}.{1:D02}:{2:D02}:{3:D02}.{4:D03}",
                DispTs.Days,
                DispTs.Hours,
                DispTs.Minutes,
                DispTs.Seconds,
                DispTs.Milliseconds);
            return (ret);
        }

        public void DispKeyONOFF()
        {

        }

        public void SamplingIntervalTimeDisp(TimeSpan Timer)
        {
            // Sampling interval in seconds with three decimals plus the localized unit. Example:
            // 1.5 s gives "1.500" followed by STR_SEC.
            string tmp = Timer.TotalSeconds.ToString("F03") + MultiChAnemo1.Properties.Resources.STR_SEC;  //"s" #Item5
            if (tmp.Equals(label531.Text) == false)
            {
                label531.Text = tmp;
            }
            return;
        }

        /// <summary>
        /// Shows the sampling count with the localized count suffix, writing label532 only when the
        /// text changes.
        /// </summary>
        public void SamplingIntervalCntDisp(int Cnt)
        {
            string tmp = Cnt.ToString() + MultiChAnemo1.Properties.Resources.STR_COUNT;    //"回";
            if (tmp.Equals(label532.Text) == false)
            {
                label532.Text = tmp;
            }
            return;
        }

        /// <summary>
        /// A negative size acts as "not known yet" and shows "..."; anything else shows one
        /// decimal. Example: 12.345 shows "12.3".
        /// </summary>
        public void DriveVolDisp1(double Gbyte)
        {
            string TmpStr;
            if (Gbyte < 0)
            {
                TmpStr = "...";
            }
            else
            {
                TmpStr = Gbyte.ToString("F1");
            }
            if (TmpStr.Equals(label515.Text) == false)
            {
                label515.Text = TmpStr;
            }
            return;
        }

        /// <summary>
        /// Shows or hides panel531 to match the flag.
        /// </summary>
        public void Panel531OnOff(bool Flag)
        {
            if (Flag)
            {
                panel531.Visible = true;
            }
            else
            {
                panel531.Visible = false;
            }
            return;
        }

        #region ================================ #Item3 ================================

        /// <summary>
        /// 各センサーチャンネルキー処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SokuteiChKey_Click(object sender, EventArgs e)
        {
            if (FormLoadCompleted < 2)
            {
                return;
            }

            // The sender is whichever key picture box raised the click. Its position in
            // ListHubEnableChBtn gives the key number.
            PictureBox pbox = (PictureBox)sender;

            int ChNo = -1;
            // The loop has no break, so the last matching index wins. If the sender is not in the
            // list, ChNo stays -1 and no branch runs.
            for (int i = 0; i < 15; i++)
            {
                if (pbox == ListHubEnableChBtn[i])
                {
                    ChNo = i;
                }
            }
            // Indexes 0-11 are sensor channel keys. Pressing one toggles whether that channel of
            // the selected hub is displayed.
            if ((ChNo >= 0) && (ChNo < 12))
            {
                int kind = ChNo;
                int HubCnt = Msr.SelectHubNo;
                int cnt;
                bool currFlg;
                // Reads the current value from KeisokuPanelChVolGet and the flag the toggle would
                // produce, under the hub lock so another thread cannot change them between reads.
                lock (Hub.ListHubLock)
                {
                    cnt = KeisokuPanelChVolGet(HubCnt);
                    currFlg = !Hub.ListHub[HubCnt].DispEnableFlag[kind];
                }

                // Moves the value by one in the direction of the toggle, giving what it would be
                // afterwards.
                if (currFlg == true)
                {
                    cnt = cnt + 1;
                }
                else
                {
                    cnt = cnt - 1;
                }

                // Refuses a toggle that would leave the result below 1. Example: a value of 1 with
                // the key turning off gives 0, so the click is ignored.
                if (cnt < 1)        //Add1ﾊﾌﾞ単位で編集,#FIt8
                {
                    return;
                }

                bool NowValue;
                lock (Hub.ListHubLock)
                {
                    // Re-reads the flag inside this second lock rather than reusing currFlg, so
                    // the value written is the inverse of the flag at the moment of writing.
                    NowValue = !Hub.ListHub[HubCnt].DispEnableFlag[kind];
                    Hub.ListHub[HubCnt].DispEnableFlag[kind] = NowValue;
                }

                // Redraws the key first, then rebuilds the panel layout, then refills values and
                // names for the new set of enabled channels.
                SokuteiChKeyDispRefEach(kind, NowValue, true);      //sensor ch_ｷｰ表示(状態時の色[auto-On]もあるため・・)
                KeisokuPanelDispReStruct(HubCnt);
                lock (Hub.ListHubLock)
                {
                    // KeisokuPanelDisp_Data reads Hub.ListHub fields, so it runs under the hub
                    // lock.
                    KeisokuPanelDisp_Data(HubCnt);      //各センサー計測ﾒｰﾀｰ(ﾛｰｶﾙ作業ﾌｫﾙﾀﾞには記録しない)
                }
                KeisokuPanelDisp_Info1(HubCnt);

            }
            else if (ChNo == CONST.EX_TRIGGER_KEY_NO)        //Index6.外部トリガ
            {
                // The external trigger key runs its own handler, then redraws the key from
                // ExTriggerEnableFlag as that handler left it.
                ExTriggerBtn_Click();

                bool NowValue = ExTriggerEnableFlag;
                SokuteiChKeyDispRefEach(CONST.EX_TRIGGER_KEY_NO, NowValue, true);
            }
            else if (ChNo == CONST.AVERAGE_KEY_NO)        //Index7.移動平均
            {
                // Plays the key click sound before the moving-average handler runs.
                ScreenSaverKeyClickSoundBase();
                AverageBtn_Click();
            }
            else if (ChNo == CONST.START_STOP_KEY_NO)        //Index8.運転開始
            {
                // The start/stop key hands straight to the operation handler.
                OperationBtn_Click();
            }

            return;
        }
        #endregion

        #region ================================ #Item15 ================================

        /// <summary>
        /// 「接続確認」表示更新
        /// </summary>
        public void SetsuzokuDispRef()
        {
            //チャンネル部
            int HubNo = Msr.SelectHubNo;
            // Refreshes the connection-check row of each of the 12 channels of the selected hub.
            for (int ch = 0; ch < 12; ch++)
            {
                SetsuzokuDispRefStatus(HubNo, ch);
            }
            return;
        }

        /// <summary>接続確認キー表示</summary>
        private string SetsuzokuDispRefBtn(int UnitNo, int ChNo)
        {
            // Builds the connection-check key caption: the serial number zero-padded to seven
            // digits, a space, then the trimmed model text. Example: serial 1234 and model "AB "
            // give "0001234 AB".
            string MeCode = Hub.ListHub[UnitNo].ProbeMN[ChNo].Trim();
            int id = Hub.ListHub[UnitNo].ProbeSN[ChNo];
            string strID = "";
            try
            {
                strID = id.ToString("D07");
            }
            catch
            {

            }
            string Ret = strID + " " + MeCode;
            return Ret;
        }

        /// <summary>表示対象のみ更新(OK,NG,接なし)</summary>
        private void SetsuzokuDispRefStatus(int UnitNo, int ChNo)
        {
            ProbeStatusEnum probeSts;
            bool possible;
            // Takes status and availability from the reading matching the channel's input kind. An
            // unknown kind is treated as velocity.
            switch (Hub.ListHub[UnitNo].InKind[ChNo])
            {
                case IN_DATA_KIND_Enum.KIND_VR:
                    probeSts = Hub.ListHub[UnitNo].ProbeVR_Status[ChNo];
                    possible = Hub.ListHub[UnitNo].ProbeVRpossible[ChNo];
                    break;
                case IN_DATA_KIND_Enum.KIND_H:
                    probeSts = Hub.ListHub[UnitNo].ProbeHR_Status[ChNo];
                    possible = Hub.ListHub[UnitNo].ProbeHRpossible[ChNo];
                    break;
                case IN_DATA_KIND_Enum.KIND_T:
                    probeSts = Hub.ListHub[UnitNo].ProbeTR_Status[ChNo];
                    possible = Hub.ListHub[UnitNo].ProbeTRpossible[ChNo];
                    break;
                default:
                    probeSts = Hub.ListHub[UnitNo].ProbeVR_Status[ChNo];
                    possible = Hub.ListHub[UnitNo].ProbeVRpossible[ChNo];
                    break;
            }
            // A channel whose reading is marked not possible is shown as not connected, whatever
            // its status says.
            if (possible == false)
            {
                probeSts = ProbeStatusEnum.NONE_CONNECT;
            }

            Label labelStatus = ListSetsuzokuLabel_OKNGNA[ChNo];
            string stTmp = "";
            ProbeStatusEnum WorkSts = probeSts;
            // Maps status to OK, NG or NA. A status not listed here leaves stTmp empty, so the
            // label is blank and the row takes the NA image and key style below.
            switch (WorkSts)
            {
                case ProbeStatusEnum.NORMAL:
                    stTmp = "OK";
                    break;
                case ProbeStatusEnum.ERR_MEAS_OVER:
                case ProbeStatusEnum.ERR_CUT_OFF:
                case ProbeStatusEnum.ERR_HARDWARE:
                case ProbeStatusEnum.ERR_POWER_DROP:
                    stTmp = "NG";
                    break;
                case ProbeStatusEnum.ERR_OTHER1:
                    stTmp = "NA";
                    break;
                case ProbeStatusEnum.NONE_CONNECT:
                    stTmp = "NA";
                    break;
            }

            string strBtn = SetsuzokuDispRefBtn(UnitNo, ChNo);
            labelStatus.Text = stTmp;
            int BtnKind;
            // OK and NG rows use key style 0; every other row uses style 1 with the inactive text
            // colour.
            if (stTmp == "OK")
            {
                ListSetsuzokuMark[ChNo].Image = MultiChAnemo1.Properties.Resources.light_ok;
                labelStatus.ForeColor = Color.FromArgb(11, 152, 120);
                BtnKind = 0;
            }
            else if (stTmp == "NG")
            {
                ListSetsuzokuMark[ChNo].Image = MultiChAnemo1.Properties.Resources.light_ng;
                labelStatus.ForeColor = Color.FromArgb(152, 11, 11);
                BtnKind = 0;
            }
            else
            {
                ListSetsuzokuMark[ChNo].Image = MultiChAnemo1.Properties.Resources.light_na;
                labelStatus.ForeColor = CONST.BTN_COLOR_FALSE1;
                BtnKind = 1;

            }
            int TextPos_X;
            int TextPos_Y;
            float TmpSize;
            // Caption offset and font size per language. Each language currently sets offset (5,
            // 2) and size 14.
            switch (LangKind)
            {
                case LANGUAGE_KIND_Enum.EN_US:
                    TextPos_X = 5;
                    TextPos_Y = 2;
                    TmpSize = 14;
                    break;
                case LANGUAGE_KIND_Enum.ZH_CN:
                    TextPos_X = 5;
                    TextPos_Y = 2;
                    TmpSize = 14;
                    break;
                case LANGUAGE_KIND_Enum.JA_JP:
                default:
                    TextPos_X = 5;
                    TextPos_Y = 2;
                    TmpSize = 14;
                    break;
            }
            PictureBox wkBox = ListSetsuzokuBtn[ChNo];
            // Draws the caption onto the channel's connection key picture box in white regular
            // text.
            SetsuzokuKeyGUI(ref wkBox, strBtn, BtnKind, TextPos_X, TextPos_Y, TmpSize, FontStyle.Regular, Color.White);

            return;
        }

        #endregion ================================ #Item15　Ss840接続確認機能追加 ================================

        /// <summary>
        /// group親子関係の表示ボタンON/OFF
        /// </summary>
        /// <param name="Flag"></param>
        public void GroupTreeDispBtnOnOff(bool Flag)
        {
            // Shows or hides GroupTreeDispBtn1 to match the flag.
            if (Flag)
            {
                GroupTreeDispBtn1.Visible = true;
            }
            else
            {
                GroupTreeDispBtn1.Visible = false;
            }
            return;
        }

        /// <summary>
        /// 計測開始時に関わるパラメータの再設定
        /// </summary>
        /// <param name="KindSeq"></param>
        public void OcnStartMgt(UNIT_SEQ_Enum KindSeq)
        {
            // Puts the title into its running state, left-aligned in a bold 14 pt font, before any
            // counters are reset.
            labelTitle1.Text = MultiChAnemo1.Properties.Resources.STATUS_RUN_STR;       //運転中 -<未測定@>-
            labelTitle1.Font = new Font("MS UI Gothic", 14, FontStyle.Bold);
            labelTitle1.TextAlign = ContentAlignment.TopLeft;       //2025/08/12 #Item41解析①必要な修正 右寄せを左寄せに変更

            // Data saving stays off from here until the operation state becomes Normal.
            BaseUnit1.DataSaveReqFlag = false;      //動作状態がNormalになるまでデータ保存しない
            // Copies the configured sampling interval and count, and zeroes the live count under
            // its lock because other threads read it.
            SamplingIntervalTimeDef = FileXml1.Set1.KeisokuSettei.Pk541Ts;
            SamplingIntervalCntDef = FileXml1.Set1.KeisokuSettei.Pk542Cnt;
            lock (SamplingIntervalCntLock)
            {
                SamplingIntervalCnt = 0;
            }
            label531.Text = "";
            label532.Text = "";
            // Deletes the measurement temporary files before the new sequence starts, so data from
            // the last run is not mixed in.
            Storage1.MsrTempFileAllDel();

            //移動平均初期化
            int iCnt = (int)FileXml1.Set1.KeisokuSettei.Pk514Cnt;
            bool TVflg = FileXml1.Set1.KeisokuSettei.CheckBox506_Value;
            BaseUnit1.MovingAverageInit(TVflg, iCnt);

            // Restarts unit addressing and the mountain counter from zero for the new run.
            BaseUnit1.GlobalSendUnitNo = 0;
            BaseUnit1.MountainCnt = 0;

            // Reset followed by Start restarts the sampling-interval stopwatch from zero.
            SamplingIntervalSw.Reset();
            SamplingIntervalSw.Start();

            // Switches BaseUnit1 to the requested sequence, then clears its connect-scan pause.
            BaseUnit1.BaseUnitSeqChange(KindSeq);                   //計測準備等

            BaseUnit1.UnitConnectScanPauseReset();

            // Clears the four communication error counters kept by Ocn1 for the new run.
            Ocn1.ErrCnt_A9AAAB = 0;
            Ocn1.ErrCnt_FormatChk = 0;
            Ocn1.ErrCnt_NonData = 0;
            Ocn1.ErrCnt_B3Timeout = 0;
            // Records the start time, zeroes the operation counter under its lock and clears the
            // elapsed time used by the title timer.
            OcnStartTime = DateTime.Now;
            lock (OcnCntLock)
            {
                OcnCnt = 0;
            }
            Ocn1.ClearOperationTs();
            // Sets up the synchronisation events the measurement threads wait on; this is the last
            // step, after all counters are reset.
            SettingAutoResetEvent_Msr();     //機器計測用マルチスレッド同期用
        }

        /// <summary>
        /// ｴﾘｱ１の値(V,T,H-Value)の更新
        /// </summary>
        public void KeisokuPanelDisp_Data(int HubCnt)
        {
            // Unit selections for velocity and temperature are passed on to each channel's update.
            int V_UnitCnt = (int)FileXml1.Set1.KeisokuSettei.Pk504Cnt;
            int T_UnitCnt = (int)FileXml1.Set1.KeisokuSettei.Pk505Cnt;

            int DispCnt = 0;
            // Packs enabled channels into consecutive display slots. Example: with channels 0, 3
            // and 7 enabled they fill SubPanel slots 0, 1 and 2.
            for (int ch = 0; ch < 12; ch++)
            {
                if (Hub.ListHub[HubCnt].DispEnableFlag[ch] == true)
                {
                    KeisokuPanelDispDataEach(DispCnt++, HubCnt, ch, V_UnitCnt, T_UnitCnt);
                }
            }

            return;
        }

        /// <summary>
        /// ｴﾘｱ１の値(V,T,H-Value)の更新の各ch毎
        /// </summary>
        /// <param name="DispCnt">表示位置No：0-11</param>
        /// <param name="HubCnt">HUB No:0-4</param>
        /// <param name="ChCnt">ch Index:0-11</param>
        /// <param name="Pk504Cnt">0:Vm/Sec 1:feet/min</param>
        /// <param name="Pk505Cnt">0:T℃ 1:T°F</param>
        public void KeisokuPanelDispDataEach(int DispCnt, int HubCnt, int ChCnt, int Pk504Cnt, int Pk505Cnt)
        {
            string TmpStr = "";

            //--------<Index1.V値>--------
            bool OperationFlag = Hub.ListHub[HubCnt].MissingOperationFlag;
            ProbeStatusEnum V_Sts = Hub.ListHub[HubCnt].ProbeVR_Status[ChCnt];
            bool ChFlag = Hub.ListHub[HubCnt].SokuteiMsrFlag[ChCnt];
            // Velocity shows "---" while the hub's missing-operation flag is set, the probe is not
            // connected, or the channel is not being measured. Temperature and humidity below do
            // not check the measured flag.
            if ((OperationFlag == true) || (V_Sts == ProbeStatusEnum.NONE_CONNECT) || (ChFlag == false))
            {
                TmpStr = "---";       //Fit3 2020/6/9
            }
            else if (V_Sts == ProbeStatusEnum.NORMAL)
            {
                //							#ITEM5
                double V;
                V = Hub.ListHub[HubCnt].Val_V[ChCnt];
                if (Pk504Cnt > 0)
                {
                    // Unit choice 1 is feet per minute, so the m/s reading is multiplied by the
                    // feet-per-minute factor. Example: 1.5 m/s shows "295.28".
                    V = V * 196.85039370079;
                }
                TmpStr = V.ToString("F2");        //#Item5 m/sec
            }
            else if (V_Sts == ProbeStatusEnum.ERR_OTHER1)       //BadCrcとか
            {
                //文字列："ER0xFFFF"
                ushort tmp16 = Hub.ListHub[HubCnt].Val_V_16[ChCnt];
                // For ERR_OTHER1 the raw 16-bit value is shown as "ER" plus four upper-case hex
                // digits. Example: 0x1A2B shows "ER1A2B".
                TmpStr = string.Format("ER{0:X04}", tmp16);        //0xHHHH
            }
            else
            {
                // Any other status shows its text from PROBE_STATUS_STRING, indexed by the enum's
                // integer value.
                TmpStr = CONST.PROBE_STATUS_STRING[(int)V_Sts];
            }
            if (SubPanel[DispCnt].V_Value.Text != TmpStr)
            {
                SubPanel[DispCnt].V_Value.Text = TmpStr;
            }

            //--------<Index2.T値>--------
            ProbeStatusEnum T_Sts = Hub.ListHub[HubCnt].ProbeTR_Status[ChCnt];
            if ((OperationFlag == true) || (T_Sts == ProbeStatusEnum.NONE_CONNECT))
            {
                TmpStr = "---";         //ﾌｫｰﾏｯﾄ:123.5
            }
            else if (T_Sts == ProbeStatusEnum.NORMAL)
            {
                double T = Hub.ListHub[HubCnt].Val_T[ChCnt];
                if (Pk505Cnt > 0)
                {
                    // Unit choice 1 converts Celsius to Fahrenheit. Example: 25.0 °C gives 77.0.
                    T = 1.8 * T + 32.0;
                }
                TmpStr = T.ToString("F1");          //#Item3
            }
            else if (T_Sts == ProbeStatusEnum.ERR_OTHER1)       //BadCrcとか
            {
                //文字列："ER0xFFFF"
                ushort tmp16 = Hub.ListHub[HubCnt].Val_T_16[ChCnt];
                TmpStr = string.Format("ER{0:X04}", tmp16);        //0xHHHH
            }
            else
            {
                TmpStr = CONST.PROBE_STATUS_STRING[(int)T_Sts];
            }
            if (SubPanel[DispCnt].T_Value.Text != TmpStr)
            {
                SubPanel[DispCnt].T_Value.Text = TmpStr;
            }

            //--------<Index3.H値>--------
            ProbeStatusEnum H_Sts = Hub.ListHub[HubCnt].ProbeHR_Status[ChCnt];
            if ((OperationFlag == true) || (H_Sts == ProbeStatusEnum.NONE_CONNECT))
            {
                TmpStr = "---";           //ﾌｫｰﾏｯﾄ:-35.5
            }
            else if (H_Sts == ProbeStatusEnum.NORMAL)
            {
                // Humidity has no unit choice and is shown with one decimal.
                TmpStr = Hub.ListHub[HubCnt].Val_H[ChCnt].ToString("F1");
            }
            else if (H_Sts == ProbeStatusEnum.ERR_OTHER1)       //BadCrcとか
            {
                //文字列："ER0xFFFF"
                ushort tmp16 = Hub.ListHub[HubCnt].Val_H_16[ChCnt];
                TmpStr = string.Format("ER{0:X04}", tmp16);        //0xHHHH
            }
            else
            {
                TmpStr = CONST.PROBE_STATUS_STRING[(int)H_Sts];
            }
            if (SubPanel[DispCnt].H_Value.Text != TmpStr)
            {
                SubPanel[DispCnt].H_Value.Text = TmpStr;
            }

            return;
        }

        /// <summary>
        /// ｴﾘｱ１のchKey表示、接続機器情報には計測対象有無の枠外有で表示する
        /// </summary>
        /// <param name="HubCnt"></param>
        public void KeisokuPanelDisp_Info1(int HubCnt)
        {
            int CheckCnt = 0;
            // Uses the same slot packing as KeisokuPanelDisp_Data, so each name lands on the slot
            // holding that channel's values.
            for (int ch = 0; ch < 12; ch++)
            {
                if (Hub.ListHub[HubCnt].DispEnableFlag[ch] == true)
                {
                    KeisokuPanelDispSub_Info1(CheckCnt++, HubCnt, ch);
                }
            }
            return;
        }

        /// <summary>
        /// ｴﾘｱ１のchKey表示、接続機器情報には計測対象有無の枠外有で表示する
        /// </summary>
        /// <param name="DispCnt">表示位置No：0-11</param>
        /// <param name="HubCnt">HUB No:0-4</param>
        /// <param name="ChCnt">ch Index:0-11</param>
        public void KeisokuPanelDispSub_Info1(int DispCnt, int HubCnt, int ChCnt)
        {
            //---View_Key1
            string TmpStr = string.Format("{0}:{1}", CONST.ListChStr[ChCnt], Hub.ListHub[HubCnt].ProbeMN[ChCnt]);
            // Caption is the channel label from ListChStr, a colon, then the probe model text. It
            // is written only if it differs from the current text.
            if (SubPanel[DispCnt].ChName.Text != TmpStr)
            {
                SubPanel[DispCnt].ChName.Text = TmpStr;
            }

            return;
        }

        /// <summary>
        /// 使用言語の変更
        /// </summary>
        private void ChangeLanguage()
        {
            // Does nothing unless the settings screen flagged a change that needs a restart.
            if (KankyouSettei_ReBootFlag == false)
            {
                return;     //変更無し
            }

            string ParamStr;
            // Picks the language string matching the checked radio button. Japanese is the
            // fallback when neither English nor Chinese is checked.
            if (FileXml1.Set1.KankyouSettei.radioButton_English_Checked)
            {
                ParamStr = CONST.LIST_LANGUAGE_SET_STRING[(int)LANGUAGE_KIND_Enum.EN_US];
            }
            else if (FileXml1.Set1.KankyouSettei.radioButton_Chinese_Checked)
            {
                ParamStr = CONST.LIST_LANGUAGE_SET_STRING[(int)LANGUAGE_KIND_Enum.ZH_CN];
            }
            else
            {
                ParamStr = CONST.LIST_LANGUAGE_SET_STRING[(int)LANGUAGE_KIND_Enum.JA_JP];
            }

            // Disables the tabs and shows the wait cursor while the language change runs. The tabs
            // are not re-enabled because the form closes at the end.
            tabControl1.Enabled = false;            //tabControl禁止↓
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            try
            {
                // Launches the language helper with the setting string parsed as an unsigned
                // number and waits up to 3 s for it to exit. A parse or launch failure is caught
                // and ignored, and the restart still follows.
                Process newProc = Process.Start("Language.exe", ulong.Parse(ParamStr).ToString());
                newProc.WaitForExit(3000);
                bool rc;
                if (newProc.HasExited)
                {
                    rc = true;
                }
                else
                {
                    rc = false;
                }
            }
            catch (Exception)
            {
            }

            // A fixed 3 s pause follows, then the restart request and closing this form.
            Thread.Sleep(1000 * 3);
            Cursor.Current = Cursors.Default;
            ReBootAPI();

            Close();
        }
        #region ================================ #Item5 ================================

        /// <summary>
        /// ファイル削除
        /// </summary>
        public void File_Delete()
        {
            // Counts the checked rows first. With none checked the method returns without asking
            // anything.
            int ChkCnt = 0;
            int i;
            for (i = 0; i < listView800.Items.Count; i++)
            {
                if (listView800.Items[i].Checked == true)
                {
                    ChkCnt++;
                }
            }
            if (ChkCnt < 1)
            {
                return;
            }

            string tmp = string.Format(MultiChAnemo1.Properties.Resources.MessageBox_DoubleDel1, ChkCnt);      //{0}件のファイルが選択されているがこれらのファイルを削除して良いですか？
            var fm2 = new FormMbox2(tmp, MBOX_KEY_Enum.YES, MBOX_KEY_Enum.NO);
            fm2.ShowDialog();
            MBOX_KEY_Enum flg = fm2.Mbox_GetValue();
            fm2.Dispose();
            // Only an explicit NO cancels the deletion; any other result from the dialog goes on
            // to delete.
            if (flg == MBOX_KEY_Enum.NO)
            {
                return;     //中断
            }

            tabControl1.Enabled = false;    //tabControl禁止↓
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();

            Stopwatch sw = new Stopwatch();
            sw.Reset();
            sw.Start();
            // Deletes checked files in list order and stops at the first failure. File_CsvDelete
            // has already shown the error by then, so rows after it are left untouched.
            for (i = 0; i < listView800.Items.Count; i++)
            {
                if (listView800.Items[i].Checked == true)
                {
                    //１ファイル削除する
                    string dsp_FileName = listView800.Items[i].Text;    //表記同じ
                    bool ret = File_CsvDelete(dsp_FileName);
                    if (ret == false)
                    {
                        break;
                    }
                }
            }
            // Pads the operation to at least 1.5 s from its start, polling every 200 ms, so the
            // refreshed list no longer shows the deleted files.
            while (sw.ElapsedMilliseconds <= 1500)
            {          //削除したファイルがサーバから見れなくなるまで時間がかかる
                Thread.Sleep(200);
            }

            Cursor.Current = Cursors.Default;
            Cursor.Hide();
            tabControl1.Enabled = true;  //復帰

            // Rebuilds the list from the folder, which also clears all check marks.
            FileItemDispRef();       //結果表記を更新以上。
        }

        /// <summary>
        /// CSVファイル削除
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        public bool File_CsvDelete(string FileName)
        {
            // Files are always deleted from the fixed CSV folder, with the list text used as the
            // file name. File.Delete does not throw for a file that does not exist, so that case
            // returns true.
            string WorkDelName = "\\Storage_Card\\DATA1\\CSV1" + "\\" + FileName;
            try
            {
                File.Delete(WorkDelName);

            }
            catch (Exception)
            {
                // Any exception from the delete shows an OK-only error box and returns false,
                // which makes File_Delete stop its loop.
                string tmp = string.Format(MultiChAnemo1.Properties.Resources.MessageBox_FailFailDel1);            //ファイルの削除に失敗しました。
                var fm2 = new FormMbox2(tmp, MBOX_KEY_Enum.OK, MBOX_KEY_Enum.NOT_APPLICABLE);
                fm2.ShowDialog();
                fm2.Dispose();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Clears the file list and refills it from the fixed CSV folder.
        /// </summary>
        public void FileItemDispRef()        //ﾌｧｲﾙ一覧更新
        {
            listView800.Items.Clear();

           ListView_AddFiles("\\Storage_Card\\DATA1\\CSV1");

            return;
        }

        /// <summary>
        ///  ファイル一覧表示の更新
        /// </summary>
        /// <param name="directoryPath"></param>
        public void ListView_AddFiles(string directoryPath)
        {
            var lvi = new ListViewItem();

            // Directory.GetFiles throws if the folder is missing; this method does not catch that,
            // so it reaches the caller. The sort followed by a reverse gives descending name
            // order.
            String[] files = Directory.GetFiles(directoryPath);
            Array.Sort(files);
            Array.Reverse(files);
            for (int i = 0; i < files.Length; i++)
            {
                string path = files[i];
                FileInfo fi = new FileInfo(path);
                // Skips a file that disappeared between listing and FileInfo creation.
                if (fi.Exists)
                {
                    string fileName = fi.Name;
                    string createTime = fi.CreationTime.ToString();
                    // Size in bytes with group separators. Example: 1234567 gives "1,234,567"
                    // under a culture using commas.
                    string fileSize = string.Format("{0:#,0}", fi.Length);

                    lvi = new ListViewItem();
                    lvi.Text = fileName;
                    lvi.SubItems.Add(createTime);
                    lvi.SubItems.Add(fileSize);

                    listView800.Items.Add(lvi);
                }
            }

            return;
        }

        /// <summary>
        /// Returns the focused row's index, or -1 when nothing is focused, reading the index
        /// throws, or the index is outside the current item count.
        /// </summary>
        public int File_GetSelectIndexNo()
        {
            if (listView800.FocusedItem == null)
            {
                return (-1);
            }
            int IndexNo = -1;
            try
            {
                IndexNo = listView800.FocusedItem.Index;
            }
            catch (Exception)
            {
                return (-1);
            }
            if ((IndexNo < 0) || (IndexNo >= listView800.Items.Count))
            {
                return (-1);
            }
            return (IndexNo);
        }
        #endregion


        /// <summary>macアドレス取得</summary>
        public int GetMacAddr_SendARP(IPAddress dest, ref byte[] pMacAddr)
        {
            // Packs the IPv4 address bytes into an Int32 in their existing byte order, which is
            // the form SendARP takes.
            int destAddr = BitConverter.ToInt32(dest.GetAddressBytes(), 0);

            // The caller's array is always replaced by a new 6-byte buffer, and its length is
            // passed by reference for SendARP to fill.
            pMacAddr = new byte[6];
            var i = pMacAddr.Length;

            // SendARP returns 0 on success; the result code is passed back unchanged so callers
            // can test it.
            var result = SendARP(destAddr, 0, pMacAddr, ref i);

            if (result == 0)
            {
                string sPhysicalAddress;
                sPhysicalAddress = string.Format(" MAC:{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}",
                        pMacAddr[0],
                        pMacAddr[1],
                        pMacAddr[2],
                        pMacAddr[3],
                        pMacAddr[4],
                        pMacAddr[5]);
            }
            return (result);
        }

        /// <summary>ARPテーブルを上位クラスに通知する</summary>
        public bool GetArpTable(ref List<StructArpInfo> ArgArpTable)
        {
            // Replaces the caller's list with a new empty one before querying, so the caller never
            // keeps entries from an earlier call.
            ArgArpTable = new List<StructArpInfo>();
            var bufferSize = 0;

            // First call with no buffer only asks for the needed size. Any result other than
            // ERROR_INSUFFICIENT_BUFFER throws here, outside the try, so it reaches the caller
            // instead of returning false.
            var result = GetIpNetTable(IntPtr.Zero, ref bufferSize, false);
            if (result != ERROR_INSUFFICIENT_BUFFER)
            {
                throw new Win32Exception(result);
            }

            var buffer = IntPtr.Zero;

            try
            {
                // Second call fills the buffer. It holds a 32-bit row count followed by
                // MIB_IPNETROW entries packed back to back.
                buffer = Marshal.AllocCoTaskMem(bufferSize);
                result = GetIpNetTable(buffer, ref bufferSize, false);
                if (result != 0)
                {
                    throw new Win32Exception(result);
                }

                var rowCount = Marshal.ReadInt32(buffer);
                var rowPtr = new IntPtr(buffer.ToInt64() + Marshal.SizeOf(typeof(int)));
                var ipRows = new MIB_IPNETROW[rowCount];

                for (var i = 0; i < rowCount; i++)
                {
                    // Row i starts after the count field at offset i times the row size; each row
                    // is copied out into a managed struct.
                    ipRows[i] = (MIB_IPNETROW)Marshal.PtrToStructure(new IntPtr(rowPtr.ToInt64() + (i * Marshal.SizeOf(typeof(MIB_IPNETROW)))), typeof(MIB_IPNETROW));
                }

                for (int i = 0; i < rowCount; i++)
                {
                    var row = ipRows[i];
                    // dwAddr holds the address in network byte order, so its bytes in memory order
                    // give the IPv4 address directly.
                    var ip = new IPAddress(BitConverter.GetBytes(row.dwAddr));

                    StructArpInfo ArpInfo = new StructArpInfo();
                    ArpInfo.IpAddr = ip;     //IP
                    ArpInfo.MacAddr[0] = row.mac0;
                    ArpInfo.MacAddr[1] = row.mac1;
                    ArpInfo.MacAddr[2] = row.mac2;
                    ArpInfo.MacAddr[3] = row.mac3;
                    ArpInfo.MacAddr[4] = row.mac4;
                    ArpInfo.MacAddr[5] = row.mac5;

                    ArgArpTable.Add(ArpInfo);
                }
            }
            catch (Exception)
            {
                // Any failure while reading rows returns false; the finally block still releases
                // the buffer.
                return (false);
            }
            finally
            {
                FreeMibTable(buffer);
            }
            return (true);
        }

        /// <summary>IP取得</summary>
        public static IPAddress[] getAddress()
        {
            // Resolves the local host name and returns all of its addresses.
            return Dns.Resolve(Dns.GetHostName()).AddressList;
        }

        private void KankyoSetteiInitEvent()
        {
            //non-visible↓

            button799.Visible = false;
            // Hides these environment-settings controls and attaches focus and check-state
            // handlers. += adds a new subscription on each call, so calling this more than once
            // makes the handlers fire repeatedly.
            button798.Visible = false;
            button797.Visible = false;
            dateTimePicker740.GotFocus += new EventHandler(this.dateTimePicker740_GotFocus);
            dateTimePicker741.GotFocus += new EventHandler(this.dateTimePicker741_GotFocus);
            checkBox775.CheckStateChanged += new EventHandler(this.checkBox775_CheckStateChanged);
            checkBox750.Visible = false;
        }

        private void KankyoSetteiInitStr()
        {
            // Loads the environment-settings captions from the localized resources.
            label740.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB740;
            label741.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB741;
            label742.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB742;
            checkBox720.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_CB720;
            label721.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB721;

            label710.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB710;
            radioButton710.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_RB710;
            radioButton711.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_RB711;
            radioButton712.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_RB712;

            checkBox730.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_CB730;

            label760.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB760;
            radioButton760.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_RB760;
            radioButton761.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_RB761;

            label762.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB762;
            label764.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB764;

            string StIP = "";
            string StMAC = "";
            // Fills the IP and MAC labels from Tcp1 at the time of the call; they are not
            // refreshed later by this method.
            Tcp1.Get_IP_MAC_addr(ref StIP, ref StMAC);
            label763.Text = StIP;
            label765.Text = StMAC;

            checkBox770.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_CB770;
            label770.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB770;
            label772.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB772;
            label773.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB773;

            checkBox775.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_CB775;
            label775.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB775;
            label776.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_LB776;

            checkBox750.Text = MultiChAnemo1.Properties.Resources.KANKYOU_SETTEI_CB750;
        }

        private void radioButton760_Init()
        {
            radioButton760.Enabled = true;
            radioButton761.Enabled = true;
            // Checks USB host or the other method to match Ocn1's current setting. The change
            // handlers are attached only after the Checked values are set, so this first setting
            // does not fire them; each call adds one more subscription.
            if (Ocn1.OcnPC_MethodKind == OcnPC_MethodKindEnum.USB_HOST)
            {
                radioButton760.Checked = true;
                radioButton761.Checked = false;
            }
            else
            {
                radioButton760.Checked = false;
                radioButton761.Checked = true;
            }
            radioButton760.CheckedChanged += new System.EventHandler(this.radioButton760_CheckedChanged);
            radioButton761.CheckedChanged += new System.EventHandler(this.radioButton761_CheckedChanged);
        }

        private void Box770_Init()
        {
            numericUpDown772.BackColor = Color.White;
            // Limits the number box to 1-11 and clears the companion label.
            numericUpDown772.Minimum = 1;
            numericUpDown772.Maximum = 11;
            label774.Text = "";
            ExConnectInfoEnum TmpStatus = BaseUnit1.ExConnectInfoGet();
            // The count label and box are shown only for the RS485 built-in WiFi mountain
            // connection type and hidden for any other type.
            if (TmpStatus == ExConnectInfoEnum.RS485_BuiltInWiFi_Mountain)
            {
                label772.Visible = true;
                numericUpDown772.Visible = true;
            }
            else
            {
                label772.Visible = false;
                numericUpDown772.Visible = false;
            }
        }
    }
}
