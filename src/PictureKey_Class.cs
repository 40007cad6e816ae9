/*
 * Drives a bounded counter from a pair of PictureBox up/down keys and shows it in a Label, either
 * as a number or as an entry of a string list. MouseDown steps once and starts a stopwatch. While
 * the button is held, each MouseMove whose elapsed time has reached the current threshold steps
 * again with a growing step and restarts the stopwatch, and MouseUp stops it. Every step is
 * followed by DispRefLabel and the virtual DispRefExternal hook. Other code reads and writes the
 * counter through GlobalCntGet and GlobalCntSet under CntLock. PictureKey_ClassInit must run
 * first, because it creates the stopwatch and attaches the handlers.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Diagnostics;
using static MultiChAnemo1.BaseForm;

namespace MultiChAnemo1
{
    public class PictureKey_Class
    {

        /// <summary>
        /// Only GlobalCntSet and GlobalCntGet take this lock, around DispCntObj.
        /// </summary>
        public object CntLock = new object();             //ロック用オブジェクト

        public PictureBox Pbox1UpObj;
        public PictureBox Pbox1DownObj;
        private Label LabelObj;

        public BaseForm Form1Obj;

        /// <summary>
        /// Bit flags from DISP_CNT_METHOD_Enum. MIN_MAX_STOP makes CntPlus and CntMinus clamp
        /// instead of wrap. POWER10_MINUS_1 makes DispRefLabel show one decimal place.
        /// </summary>
        public int DispCntMethodObj = 1;                    //カウンタ動作の設定フラグ

        /// <summary>
        /// Stepping keeps this value between DispCntMinObj and DispCntMaxObj - 1; the maximum
        /// itself is never reached by a step.
        /// </summary>
        private uint DispCntObj;              //Picture　KEY　のカウンタを保持
        public uint DispCntMaxObj;           //カウンタの最大値
        public uint DispCntMinObj;           //カウンタの最小値  種類参照をさせない　番兵として扱う


        /// <summary>
        /// Step sizes for the next repeat. MouseDown resets them to 1 and each repeat increments
        /// them, so holding the key accelerates.
        /// </summary>
        public uint PlusVolObj = 1;
        public uint MinusVolObj = 1;

        private List<string> ListStrObj;     //文字列のリスト

        private int StartRepeatWaitTimeObj;
        private int RepeatIntervalTimeObj;
        private Stopwatch Sw;
        /// <summary>
        /// Elapsed milliseconds the next repeat must wait for. It holds the start delay after
        /// MouseDown and the repeat interval afterwards.
        /// </summary>
        private int SwCmpIntervalTime;
        public PictureKey_Class()
        {
            //デフォルトコンストラクタ
        }

        /// <summary>
        /// Stores the controls, the string list and the counter settings, creates the stopwatch and
        /// shows the initial value. Mouse handlers are attached only when Flg is true, and only to
        /// non-null PictureBoxes, so a null down box gives an up-only key. The initial count is
        /// stored as given, without a range check.
        /// </summary>
        public void PictureKey_ClassInit(BaseForm Form1_OrgObj, PictureBox Pbox1Up_OrgObj, PictureBox Pbox1Down_OrgObj, Label Label1_OrgObj, List<string> ListStr_OrgObj, uint DispCnt_OrgObj, uint DispCntMax_OrgObj, uint DispCntMin_OrgObj, int DispCntMethod_OrgObj,int StartRepeatWaitTime_OrgObj,int RepeatIntervalTime_OrgObj,bool Flg)
        {

            Form1Obj = Form1_OrgObj;                  //インスタンスの取得
            Pbox1UpObj = Pbox1Up_OrgObj;
            Pbox1DownObj = Pbox1Down_OrgObj;
            LabelObj = Label1_OrgObj;
            ListStrObj = ListStr_OrgObj;
            DispCntObj = DispCnt_OrgObj;
            DispCntMaxObj = DispCntMax_OrgObj;
            DispCntMinObj = DispCntMin_OrgObj;


            DispCntMethodObj = DispCntMethod_OrgObj;
            StartRepeatWaitTimeObj = StartRepeatWaitTime_OrgObj;
            RepeatIntervalTimeObj = RepeatIntervalTime_OrgObj;
            Sw = new Stopwatch();
            Sw.Stop();

            DispRefLabel();                                     //ラベルの表示更新


            if (Flg == true)
            {
                if (Pbox1UpObj != null)
                {
                    this.Pbox1UpObj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbUp_MouseDown);
                    this.Pbox1UpObj.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PbUp_MouseMove);
                    this.Pbox1UpObj.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PbUp_MouseUp);

                }
                if (Pbox1DownObj != null)
                {
                    this.Pbox1DownObj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PbDown_MouseDown);
                    this.Pbox1DownObj.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PbDown_MouseMove);
                    this.Pbox1DownObj.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PbDown_MouseUp);
                }
            }

        }

        /// <summary>
        /// The first press steps by 1 at once, then arms the stopwatch with the start delay, so
        /// repeats begin only after StartRepeatWaitTimeObj ms.
        /// </summary>
        private void PbUp_MouseDown(object sender, MouseEventArgs e)
        {

            if (FormLoadCompleted < 2)
                return;


            PlusVolObj = 1;
            //カウントアップ
            CntPlus(ref DispCntObj, DispCntMinObj, DispCntMaxObj, PlusVolObj);

            DispRefLabel();                                     //ラベルの表示更新

            DispRefExternal(DispCntObj, sender);

            Sw.Stop();
            SwCmpIntervalTime = StartRepeatWaitTimeObj;
            Sw.Reset();
            Sw.Start();
        }
        /// <summary>
        /// Repeats are driven by mouse movement, not a timer, so a held but motionless mouse gives
        /// no further steps. On the listed tabs movement never repeats, although the first step
        /// from MouseDown still happens.
        /// </summary>
        private void PbUp_MouseMove(object sender, MouseEventArgs e)
        {

            switch (BaseUnit1.Form1Obj.tabControl1.SelectedIndex)
            {
                case (int)TAB_KIND_Enum.GRAPH:
                case (int)TAB_KIND_Enum.KANKYOU_SETTEI:
                case (int)TAB_KIND_Enum.SETUZOKU:
                case (int)TAB_KIND_Enum.ANALOG_SETTEI:
                    return;
            }

            if (FormLoadCompleted < 2)
                return;


            // The post-increment passes the current step and then grows it. With the step reset to
            // 1 on MouseDown, repeats add 1, 2, 3 and so on, so from 0 the counter reads 1, 2, 4,
            // 7. After each repeat the threshold becomes RepeatIntervalTimeObj.
            if (Sw.IsRunning && SwCmpIntervalTime <= Sw.ElapsedMilliseconds)
            {
                //カウントアップ

                CntPlus(ref DispCntObj, DispCntMinObj, DispCntMaxObj, PlusVolObj++);

                DispRefLabel();                                     //ラベルの表示更新

                DispRefExternal(DispCntObj, sender);

                Sw.Stop();
                SwCmpIntervalTime = RepeatIntervalTimeObj;
                Sw.Reset();
                Sw.Start();
            }
        }
        /// <summary>
        /// Stopping without a reset leaves the stopwatch idle until the next MouseDown, because
        /// repeats require IsRunning.
        /// </summary>
        private void PbUp_MouseUp(object sender, MouseEventArgs e)
        {

            if (FormLoadCompleted < 2)
                return;


            // マウスがPictureBox内から外れた、もしくは放した時に呼ばれる
            Sw.Stop();
        }

        /// <summary>
        /// Mirror of PbUp_MouseDown, using MinusVolObj and CntMinus.
        /// </summary>
        private void PbDown_MouseDown(object sender, MouseEventArgs e)
        {

            if (FormLoadCompleted < 2)
                return;

            if (Pbox1DownObj == null)
                return;


            MinusVolObj = 1;

            CntMinus(ref DispCntObj, DispCntMinObj, DispCntMaxObj, MinusVolObj);

            DispRefLabel();                                     //ラベルの表示更新

            DispRefExternal(DispCntObj, sender);

            Sw.Stop();
            SwCmpIntervalTime = StartRepeatWaitTimeObj;
            Sw.Reset();
            Sw.Start();
        }


        private void PbDown_MouseMove(object sender, MouseEventArgs e)
        {
            switch (BaseUnit1.Form1Obj.tabControl1.SelectedIndex)
            {
                case (int)TAB_KIND_Enum.GRAPH:
                case (int)TAB_KIND_Enum.KANKYOU_SETTEI:
                case (int)TAB_KIND_Enum.SETUZOKU:
                case (int)TAB_KIND_Enum.ANALOG_SETTEI:
                    return;
            }


            if (FormLoadCompleted < 2)
                return;


            if (Pbox1DownObj == null)
                return;


            // Same accelerating repeat as the up key: steps of 1, 2, 3 and so on are subtracted,
            // and CntMinus clamps or wraps at the minimum.
            if (Sw.IsRunning && SwCmpIntervalTime <= Sw.ElapsedMilliseconds)
            {
                CntMinus(ref DispCntObj, DispCntMinObj, DispCntMaxObj, MinusVolObj++);

                DispRefLabel();                                     //ラベルの表示更新

                DispRefExternal(DispCntObj, sender);

                Sw.Stop();
                SwCmpIntervalTime = RepeatIntervalTimeObj;
                Sw.Reset();
                Sw.Start();
            }
        }
        private void PbDown_MouseUp(object sender, MouseEventArgs e)
        {

            if (FormLoadCompleted < 2)
                return;


            // マウスがPictureBox内から外れた、もしくは放した時に呼ばれる
            Sw.Stop();
        }


        /// <summary>
        /// Rebuilds the display of the selected tab. Tabs without a case fall to default, and
        /// nothing happens.
        /// </summary>
        private void TabView_Reflesh()
        {
            switch (BaseUnit1.Form1Obj.tabControl1.SelectedIndex)
            {
                default:
                    break;
                case (int)TAB_KIND_Enum.KEISOKU:
                    {
                        // When OperationInfo() is true, only the panel texts and units are reset;
                        // hub data is not reloaded.
                        if (Form1Obj.OperationInfo() == false)
                        {
                            BaseUnit1.Form1Obj.SokuteiChKeyDispRef(Msr.SelectHubNo);

                            BaseUnit1.Form1Obj.KeisokuPanelDispReStruct(Msr.SelectHubNo);
                            BaseUnit1.Form1Obj.KeisokuPanelDispInit_TextInit();
                            BaseUnit1.Form1Obj.KeisokuPanelDisp_Data(Msr.SelectHubNo);
                        }
                        else
                        {
                            BaseUnit1.Form1Obj.KeisokuPanelDispInit_TextInit();
                            BaseUnit1.Form1Obj.KeisokuPanelDispInit_TextInit_Tani();
                        }

                    }
                    break;

                case (int)TAB_KIND_Enum.GRAPH:
                    {
                        int HubNo = Msr.SelectHubNo;



                        // If the lookup throws, HubListNo falls back to the hub number itself.
                        int HubListNo = HubNo;
                        try
                        {
                            HubListNo = BaseUnit1.HubUnitListSearch[HubNo].ListNo;
                        }
                        catch
                        {

                        }

                        for (int i = 0; i < CONST.EACH_HUB_CH_MAX_VOL; i++)
                        {

                            try
                            {

                                // For a hub of kind HIGHHUB_UNIT, channel keys above index 5 and
                                // VTH key 2 are hidden, so keys 0 to 5 stay visible. Any other
                                // kind, or an exception during the lookup, shows them again.
                                if (BaseUnit1.UnitListSearch[HubListNo].UnitKind == UNIT_KIND_Enum.HIGHHUB_UNIT)
                                {
                                    //ハブがHub16MKII なら6ｃｈのみ
                                    if (i > 5)
                                    {
                                        ListChartChKey[i].Visible = false;
                                    }

                                    //ハブがHub16MKII なら脈波測定 無し
                                    ListChartVTH_Key[2].Visible = false;
                                }
                                else
                                {
                                    //ハブがHub16MKII ではない場合
                                    if (i > 5)
                                    {
                                        ListChartChKey[i].Visible = true;
                                    }

                                    //ハブがHub16MKII ではない場合
                                    ListChartVTH_Key[2].Visible = true;
                                }
                            }
                            catch
                            {
                                if (i > 5)
                                {
                                    ListChartChKey[i].Visible = true;
                                }

                                ListChartVTH_Key[2].Visible = true;
                            }
                        }

                        // Chart keys and the frame are refreshed after visibility has been set.
                        HubChart1.ChKey_DispRef(Msr.SelectHubNo);
                        HubChart1.VTH_StandardSet(IN_DATA_KIND_Enum.KIND_VR);
                        BaseUnit1.Form1Obj.ChartKeyInitVTH();

                        HubChart1.Frame1Ref();
                    }
                    break;
                case (int)TAB_KIND_Enum.SETUZOKU:
                    {
                        BaseUnit1.Form1Obj.SetsuzokuDispInit();
                        {
                            //表示設定をマスターの設定内容で表示する
                            int HubNo = Msr.SelectHubNo;
                            // Moves the Pk1301 key's counter to the selected hub number, which
                            // updates its label before the connection display is refreshed.
                            BaseUnit1.Form1Obj.Pk1301.GlobalCntSet((uint)HubNo);
                            
                            BaseUnit1.Form1Obj.SetsuzokuDispRef();

                            // The group tree button's on/off state follows BackModeTransitionFlag.
                            if (BaseUnit1.BackModeTransitionFlag == true)
                            {
                                BaseUnit1.Form1Obj.GroupTreeDispBtnOnOff(true);
                            }
                            else
                            {
                                BaseUnit1.Form1Obj.GroupTreeDispBtnOnOff(false);
                            }
                        }
                    }
                    break;


                // Everything is disabled first, then AnalogSettei_DispRef redraws each page.
                case (int)TAB_KIND_Enum.ANALOG_SETTEI:
                    {
                        //すべて無効化
                        BaseUnit1.Form1Obj.AnalogSettei_HubInit(false);

                        //各ページ表示
                        AnalogSettei_DispRef();

                    }
                    break;
            }
        }


        /// <summary>
        /// Adds PlusVol while the result stays below DispCntMax. Otherwise MIN_MAX_STOP clamps to
        /// DispCntMax - 1, and without it the count wraps to DispCntMin. With Min 0 and Max 10: Cnt
        /// 8, step 1 gives 9. Cnt 9, step 1 fails the 10 &gt; 10 test, giving 9 when clamping or 0
        /// when wrapping. Cnt 7, step 5 likewise gives 9 or 0, never 12.
        /// </summary>
        public virtual void CntPlus(ref uint DispCnt, uint DispCntMin, uint DispCntMax,uint PlusVol)
        {

                        //カウントアップ
            if (DispCntMax > DispCnt + PlusVol)
            {
                DispCnt = DispCnt + PlusVol;
            }
            else
            {
                //周回動作
                if ((DispCntMethodObj & (int)DISP_CNT_METHOD_Enum.MIN_MAX_STOP) == (int)DISP_CNT_METHOD_Enum.MIN_MAX_STOP)
                {

                    DispCnt = DispCntMax - 1;

                }
                else
                {
                    DispCnt = DispCntMin;
                }

            }
        }

        /// <summary>
        /// Subtracts MinusVol only if the result stays at or above DispCntMin. The test is made
        /// before subtracting, so the unsigned value cannot go below zero. Otherwise MIN_MAX_STOP
        /// clamps to DispCntMin, and without it the count wraps to DispCntMax - 1. With Min 0 and
        /// Max 10: Cnt 3, step 2 gives 1; Cnt 1, step 2 gives 0 or 9. Nothing happens when there is
        /// no down PictureBox.
        /// </summary>
        public virtual void CntMinus(ref uint DispCnt, uint DispCntMin, uint DispCntMax, uint MinusVol)
        {

            if (Pbox1DownObj == null)
                return;        //ボタンが無い場合は実行しない


                        //カウントダウン
            if (DispCnt >= MinusVol + DispCntMin)
            {
                DispCnt = DispCnt - MinusVol;
            }
            else
            {
                //周回動作
                if ((DispCntMethodObj & (int)DISP_CNT_METHOD_Enum.MIN_MAX_STOP) == (int)DISP_CNT_METHOD_Enum.MIN_MAX_STOP)
                {

                    DispCnt = DispCntMin;
                }
                else
                {
                    DispCnt = DispCntMax - 1;
                }


            }
            // A count above the maximum, for example one stored at init or through GlobalCntSet,
            // is reset to the minimum here.
            if (DispCnt > DispCntMax)
                DispCnt = DispCntMin;
        }

        /// <summary>
        /// Formats the count and writes it to the label only when the text differs. Without a
        /// string list the count is shown as a number; with one, the count indexes the list.
        /// </summary>
        public void DispRefLabel()
        {
            if (LabelObj == null)
                return;


            string DispText = LabelObj.Text;
            string DispTextSub = "";


            if (ListStrObj == null)
            {

                // Shows the count divided by ten by inserting a point before the last digit: 5
                // becomes 0.5 and 123 becomes 12.3.
                if ((DispCntMethodObj & (int)DISP_CNT_METHOD_Enum.POWER10_MINUS_1) == (int)DISP_CNT_METHOD_Enum.POWER10_MINUS_1)
                {
                    string TmpStr = string.Format("{0}", DispCntObj);
                    if (TmpStr.Length < 2)
                    {
                        DispTextSub = "0." + TmpStr;
                    }
                    else
                    {
                        DispTextSub = TmpStr.Insert(TmpStr.Length - 1, ".");
                    }
                }
                else
                {

                    DispTextSub = DispCntObj.ToString();
                }



            }
            else
            {
                // An index outside the list falls back to the first entry.
                try
                {
                    DispTextSub = ListStrObj[(int)DispCntObj];
                }
                catch
                {
                    DispTextSub = ListStrObj[0];
                }
            }

            
            if (DispText != DispTextSub)
            {
                LabelObj.Text = DispTextSub;    //ラベルに文字列を代入

            }
        }

        /// <summary>
        /// Empty hook called after every key step with the new count and the PictureBox that raised
        /// the step. Derived classes override it to act on the change.
        /// </summary>
        public virtual void DispRefExternal(uint Cnt, object sender)
        {
        }

        /// <summary>
        /// Values at or below DispCntMinObj become DispCntMinObj. There is no upper check, so a
        /// value at or above DispCntMaxObj is stored until the next step brings it back into range.
        /// The label is refreshed outside the lock.
        /// </summary>
        public void GlobalCntSet(uint Cnt)
        {
            lock (CntLock)
            {
                if (Cnt > DispCntMinObj)
                {
                    DispCntObj = Cnt;
                }
                else
                {
                    DispCntObj = DispCntMinObj;
                }
            }

            DispRefLabel();                                     //ラベルの表示更新
        }

        /// <summary>
        /// Reading under CntLock gives callers a value consistent with GlobalCntSet.
        /// </summary>
        public uint GlobalCntGet()
        {
            uint Cnt;
            lock (CntLock)
            {
                Cnt = DispCntObj;
            }
            return Cnt;
        }

    }
}
