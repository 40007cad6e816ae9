/*
 * Fills the connection tree from BaseUnit1.GroupList and keeps the settings screens in step with
 * the settings held in FileXml1. For the tree, it also totals a current figure for each group,
 * writes it back to the group and marks groups at or over the limit in pink. The file and reset
 * buttons move settings between Set.Xml, FileXml1 and the on-screen controls, always in the same
 * order: file into FileXml1, FileXml1 into the controls, then a redraw. The init methods fill
 * index-aligned lists of picture boxes and labels and bind key objects to them. Later handlers and
 * refresh methods depend on those lists being filled first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Drawing.Imaging;

using MultiChAnemo1.Properties;

namespace MultiChAnemo1
{
    public partial class BaseForm : System.Windows.Forms.Form
    {
        //----------------------------------------------------------------------
        //ツリービューに接続URI情報を作成する
        //----------------------------------------------------------------------
        public bool CreateConnectTree()
        {
            // Clearing first means the tree is emptied even when the method returns false because
            // there are no groups.
            treeView1.Nodes.Clear();

            // A null or empty GroupList leaves an empty tree and returns false. No group data is
            // touched in that case.
            if (BaseUnit1.GroupList == null || BaseUnit1.GroupList.Count < 1)
            {
                return false;
            }

            // Each group becomes one top-level node, added in GroupList order. The colouring loop
            // below relies on that order: tree node i matches group i.
            for (int i = 0; i < BaseUnit1.GroupList.Count; i++)
            {
                //基幹
                string ip_addr = "";
                string mac_addr = "";
                string keikan_name = "";
                // Only group 0 gets IP and MAC text, from Tcp1. Every other group shows empty
                // brackets in those two places.
                if (i == 0)
                {
                    Tcp1.Get_IP_MAC_addr(ref ip_addr, ref mac_addr);
                    keikan_name = "LAN-BASE";
                }
                else if (i == 1)
                {
                    keikan_name = "WiFi-BASE";
                }
                else if (i >= 2)
                {
                    // Groups from index 2 on are numbered from 1. Index 2 gives "WiFi-1" and index
                    // 3 gives "WiFi-2".
                    int ex_idx = i - 2;
                    keikan_name = "WiFi-" + (ex_idx + 1).ToString();
                }

                // The node text is the group resource string, then the 1-based group number, then
                // [ip][mac] and (name). Group 1 therefore shows as resource + "2[][](WiFi-BASE)".
                string stu = string.Format("{0}{1}[{2}][{3}]({4})",
                    Properties.Resources.SETUZOKU_GROUP_STR,
                    (i + 1).ToString(),
                    ip_addr,
                    mac_addr,
                    keikan_name);
                System.Windows.Forms.TreeNode k = new System.Windows.Forms.TreeNode(stu);

                // These counters start again for each group, so the totals never carry over from
                // one group to the next.
                int hub_cnt = 0;
                int ana_cnt = 0;
                int total_mA = 0;
                // Every unit gets its own child node, whatever its kind. Only the switch below
                // decides whether the unit adds to the current total.
                for (int j = 0; j < BaseUnit1.GroupList[i].UnitList.Count; j++)
                {
                    int unit_vol = BaseUnit1.GroupList[i].UnitList[j].Group_JI_Code;
                    UNIT_KIND_Enum unit_kind = BaseUnit1.GroupList[i].UnitList[j].UnitKind;
                    int id_no = BaseUnit1.GroupList[i].UnitList[j].ID_No;

                    string unit_str = string.Format("[{0}]-[SN:{1}]", BaseUnit1.GroupList[i].UnitList[j].Name, BaseUnit1.GroupList[i].UnitList[j].RecvSerialNo);
                    k.Nodes.Add(unit_str);
                     
                    // HUB and HIGHHUB units each add 2050 and ANALOG units add 400. WINCE, PIC and
                    // any other kind add nothing. For example, 3 hubs and 5 analog units give 6150
                    // + 2000 = 8150.
                    switch (unit_kind)
                    {
                        case UNIT_KIND_Enum.WINCE_UNIT:
                            break;
                        case UNIT_KIND_Enum.PIC_UNIT:
                            break;
                        case UNIT_KIND_Enum.HUB_UNIT:
                        case UNIT_KIND_Enum.HIGHHUB_UNIT:
                            hub_cnt += 1;
                            total_mA += 2050;
                            break;
                        case UNIT_KIND_Enum.ANALOG_UNIT:
                            ana_cnt += 1;
                            total_mA += 400;
                            break;
                        default:
                            break;
                    }
                }
                // The counts and the total are written back to the shared group object. Other code
                // can read them there without rebuilding the tree.
                BaseUnit1.GroupList[i].HubUnitVol = hub_cnt;
                BaseUnit1.GroupList[i].AnalogUnitVol = ana_cnt;
                BaseUnit1.GroupList[i].Total_mA = total_mA;

                string legiti_str = "";
                // The check is inclusive, so a total of exactly 9500 is NG. Four hubs and four
                // analog units give 8200 + 1600 = 9800, which sets Legitimate_mA to false. The
                // 8150 case above stays OK.
                if (total_mA >= 9500)
                {
                    legiti_str = "mA-NG";
                    BaseUnit1.GroupList[i].Legitimate_mA = false;
                }
                else
                {
                    legiti_str = "mA-OK";
                    BaseUnit1.GroupList[i].Legitimate_mA = true;
                }
                // This total line is the last child added to the group node. The colouring loop
                // finds it by that position.
                string total_mA_str = string.Format("[Total-mA = {0}{1}]", total_mA, legiti_str);
                k.Nodes.Add(total_mA_str);

                treeView1.Nodes.Add(k);
            }

            //mA制限以上はNGにし、赤くする
            for(int i = 0; i < treeView1.Nodes.Count; i++)
            {
                // Tree node i is read against GroupList[i]. This holds because the loop above
                // added exactly one node per group, in order, after clearing the tree.
                if (BaseUnit1.GroupList[i].Legitimate_mA == false)
                {
                    treeView1.Nodes[i].BackColor = Color.HotPink;

                    // The last child is always the Total-mA line, since it is added after all unit
                    // nodes. A group with no units still has that one child, so this index is
                    // never below zero.
                    int j = treeView1.Nodes[i].Nodes.Count - 1;
                    treeView1.Nodes[i].Nodes[j].BackColor = Color.HotPink;

                }
            }

            // True only means the tree was rebuilt. Some groups may still be over the current
            // limit.
            return true;
        }

        //*************************************************************************

       

        //-----------------------------------------------------------------------
        //ファイル操作　画面　読み込み
        //-----------------------------------------------------------------------
        private void pictureBox521_Click(object sender, EventArgs e)
        {
            // The click sound plays before the guard check, so even a refused read gives audible
            // feedback.
            ScreenSaverKeyClickSoundBase();

            //書き込みに失敗したものがあった場合は中止させる。
            if (OperationBtn_Click_Flag || OperationInfo())
            {
                // When the guard trips, only an OK notice is shown and the handler returns.
                // Nothing is read.
                FormMbox2 frm = new FormMbox2(Properties.Resources.MessageBox_NotRead1, MBOX_KEY_Enum.OK, MBOX_KEY_Enum.NOT_APPLICABLE);
                frm.ShowDialog();
                frm.Dispose();
                return;
            }

            // Only a NO answer stops the read. Any other value returned by Mbox_GetValue goes on
            // to load the file.
            FormMbox2 frm2 = new FormMbox2(Properties.Resources.MessageBox_Ymikomi1, MBOX_KEY_Enum.YES, MBOX_KEY_Enum.NO);
            frm2.ShowDialog();
            MBOX_KEY_Enum key1 = frm2.Mbox_GetValue();
            frm2.Dispose();

            if (key1 == MBOX_KEY_Enum.NO)
            {
                return;
            }

            //現場側環境設定
            FileXml1.Read1("\\Storage_Card\\DATA1\\Set.Xml");

            // The file is first loaded into FileXml1. Then only the measurement settings section
            // is copied into the controls. The environment settings on screen stay as they are
            // here.
            XmlValToGUIdata_KeisokuSettei();

            // The three custom checkboxes are redrawn from their stored values. The values were
            // just reloaded, but the images would otherwise still show the old state.
            KeisokuSokutei_GUI_ChkBoxDispRef();

            //計算設定
            KeisokuSokutei_DispRef_541();

            //測定対象
            KeisokuSokutei_DispRef_542();
        }

        //-----------------------------------------------------------------------
        //ファイル操作　画面　保存
        //-----------------------------------------------------------------------
        private void pictureBox522_Click(object sender, EventArgs e)
        {
            // The same guard and confirm pattern is used as for reading, so a refused or cancelled
            // save writes nothing.
            ScreenSaverKeyClickSoundBase();

            //書き込みに失敗したものがあった場合は中止させる。
            if (OperationBtn_Click_Flag || OperationInfo())
            {
                FormMbox2 frm = new FormMbox2(Properties.Resources.MessageBox_NotSave1, MBOX_KEY_Enum.OK, MBOX_KEY_Enum.NOT_APPLICABLE);
                frm.ShowDialog();
                frm.Dispose();
                return;
            }

            // As with reading, only NO cancels. Any other dialog result leads to the save.
            FormMbox2 frm2 = new FormMbox2(Properties.Resources.MessageBox_Hozon1, MBOX_KEY_Enum.YES, MBOX_KEY_Enum.NO);
            frm2.ShowDialog();
            MBOX_KEY_Enum key1 = frm2.Mbox_GetValue();
            frm2.Dispose();

            if (key1 == MBOX_KEY_Enum.NO)
            {
                return;
            }

            // The controls must be copied into FileXml1 before Save1. Otherwise the file would get
            // the values held in memory before the user's edits.
            GUIdataToXmlVal_KeisokuSettei();
            FileXml1.Save1("\\Storage_Card\\DATA1\\Set.Xml");

            //-----------------------------------------------
            //最新情報をセットする

            HubChart1.Frame1Ref();
            HubChart1.Frame2_BlockDivAxesCalcY();
            // The chart frame and Y axes are recomputed before redrawing. The redraw uses the hub
            // currently picked in Msr.SelectHubNo, so the saved settings show up at once.
            int disp = Msr.SelectHubNo;
            HubChart1.DataMakeReDrawManual(disp);

            // The panel text is re-initialised last, after the chart has taken the new settings.
            KeisokuPanelDispInit_TextInit();
        }



        //***********************************************************************

        //-----------------------------------------------------------------------
        //542　チェックボックス　センサー　使用可　クリック
        //-----------------------------------------------------------------------
        private void pictureBox506_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.PictureBox z = (System.Windows.Forms.PictureBox)sender;

            // Each checkbox handler flips its own stored bool and redraws one image. Index 0, 1
            // and 2 match the order of ListKeisokuSokutei_GUI_ChkBox built in
            // KeisokuSokutei_GUI_ChkBoxInit.
            DispCheckBox506_Value = !DispCheckBox506_Value;
            KeisokuSokutei_GUI_ChkBoxDispRefEach(0, DispCheckBox506_Value);
        }

        //-----------------------------------------------------------------------
        //542　チェックボックス　センサー　断線検知
        //-----------------------------------------------------------------------
        private void pictureBox507_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.PictureBox z = (System.Windows.Forms.PictureBox)sender;

            DispCheckBox507_Value = !DispCheckBox507_Value;
            KeisokuSokutei_GUI_ChkBoxDispRefEach(1, DispCheckBox507_Value);
        }

        //-----------------------------------------------------------------------
        //542　チェックボックス　グラフ使用可
        //-----------------------------------------------------------------------
        private void pictureBox540_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.PictureBox z = (System.Windows.Forms.PictureBox)sender;

            DispCheckBox540_Value = !DispCheckBox540_Value;
            KeisokuSokutei_GUI_ChkBoxDispRefEach(2, DispCheckBox540_Value);
        }

        //-----------------------------------------------------------------------
        //542　チェックボックス　画面更新
        //-----------------------------------------------------------------------
        void KeisokuSokutei_GUI_ChkBoxDispRefEach(int ChkBoxNo, bool OnOff)
        {
            // The stored value is only shown through an image swap. false shows ImageChkBoxOFF and
            // true shows ImageChkBoxON.
            if (OnOff == false)
            {
                ListKeisokuSokutei_GUI_ChkBox[ChkBoxNo].Image = ImageChkBoxOFF;
            }
            else
            {
                ListKeisokuSokutei_GUI_ChkBox[ChkBoxNo].Image = ImageChkBoxON;
            }

            // Every redraw also re-applies centering, front z-order and visibility. A box hidden
            // or covered by other controls comes back when its value is shown.
            ListKeisokuSokutei_GUI_ChkBox[ChkBoxNo].SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            ListKeisokuSokutei_GUI_ChkBox[ChkBoxNo].BringToFront();
            ListKeisokuSokutei_GUI_ChkBox[ChkBoxNo].Visible = true;
        }

        //-----------------------------------------------------------------------
        //542　チェックボックス　値を参照し、画面に反映する
        //-----------------------------------------------------------------------
        private void KeisokuSokutei_GUI_ChkBoxDispRef()
        {
            // The stored values are redrawn in list order 0, 1, 2. This is called after the stored
            // values change from outside, such as a file read or a reset.
            KeisokuSokutei_GUI_ChkBoxDispRefEach(0, DispCheckBox506_Value);
            KeisokuSokutei_GUI_ChkBoxDispRefEach(1, DispCheckBox507_Value);
            KeisokuSokutei_GUI_ChkBoxDispRefEach(2, DispCheckBox540_Value);
        }

        //-----------------------------------------------------------------------
        //542　チェックボックス 初期化
        //-----------------------------------------------------------------------
        private void KeisokuSokutei_GUI_ChkBoxInit()
        {
            // Handlers are attached here rather than in the designer. The list below must be
            // filled in this order for the fixed indices in the handlers to match.
            this.pictureBox506.Click += new EventHandler(this.pictureBox506_Click);
            this.pictureBox507.Click += new EventHandler(this.pictureBox507_Click);
            this.pictureBox540.Click += new EventHandler(this.pictureBox540_Click);

            //ListKeisokuSokutei_GUI_ChkBox[]を生成する。
            ListKeisokuSokutei_GUI_ChkBox.Clear();
            // Clearing first keeps the list at exactly three entries, so index 0–2 lines up with
            // boxes 506, 507 and 540.
            ListKeisokuSokutei_GUI_ChkBox.Add(pictureBox506);
            ListKeisokuSokutei_GUI_ChkBox.Add(pictureBox507);
            ListKeisokuSokutei_GUI_ChkBox.Add(pictureBox540);

        }

        //***********************************************************************

        public static long GetTime()
        {
            // Returns the Windows performance counter converted to milliseconds. On failure it
            // returns 0.
            long cnt = 0;
            long frequency = 0;
            long ret_ms = 0;

            //パフォーマンスカウンタを取得
            if (QueryPerformanceCounter(ref cnt) == 0)
            {
                // A zero return from either query means it failed. The 0 returned then cannot be
                // told apart from a genuine zero reading.
                return 0;
            }

            //パフォーマンスカウンタの単位を取得(単位はHz)
            if (QueryPerformanceFrequency(ref frequency) == 0)
            {
                return 0;
            }

            //単位を調整（ミリ秒に変換）
            ret_ms = cnt / (frequency / 1000L);

            // The count is divided by ticks per millisecond. With a frequency of 10,000,000 Hz the
            // divisor is 10,000, so a count of 25,000,000 gives 2500 ms. Integer division drops
            // any fraction.
            return ret_ms;
        }

        //-----------------------------------------------------------------------
        //チャンネル　キーイメージ設定　個別
        //-----------------------------------------------------------------------
        public void ChartKeyImageSetChEach(int Ch, bool ImageCnt)
        {
            // ListChartChKey, ImageListChartChKeyON and ImageListChartChKeyOFF are parallel lists
            // indexed by Ch. All three must hold at least Ch + 1 entries.
            if (ImageCnt == true)
            {
                ListChartChKey[Ch].Image = ImageListChartChKeyON[Ch];
            }
            else
            {
                ListChartChKey[Ch].Image = ImageListChartChKeyOFF[Ch];
            }
        }

        //-----------------------------------------------------------------------
        //VTH　キーイメージ設定　個別
        //-----------------------------------------------------------------------
        public void ChartKeyImageSetVTH_Each(int Ch, bool ImageCnt)
        {
            // This is the same parallel-list pattern as the channel keys, using the VTH key and
            // image lists.
            if (ImageCnt == true)
            {
                ListChartVTH_Key[Ch].Image = ImageListChartVTH_KeyON[Ch];
            }
            else
            {
                ListChartVTH_Key[Ch].Image = ImageListChartVTH_KeyOFF[Ch];
            }
        }

        //-----------------------------------------------------------------------
        //開始／中止　キーイメージ設定　個別
        //-----------------------------------------------------------------------
        public void ChartKeyImageSetStartStop(bool ImageCnt)
        {
            // Only the image changes. The start or stop state itself is kept elsewhere.
            if (ImageCnt == true)
            {
                pictureBox_ChartStartStop.Image = ImageChartStartStopON;
            }
            else
            {
                pictureBox_ChartStartStop.Image = ImageChartStartStopOFF;
            }
        }

        //-----------------------------------------------------------------------
        //ハブ設定　for()
        //-----------------------------------------------------------------------
        public void AnalogSettei_HubInit(bool Flg)
        {
            // With Flg false nothing is done at all. The lists and key objects keep whatever they
            // held before.
            if (Flg == true)
            {
                label207.Text = Properties.Resources.INPUT_CH_SETTING;

                //*************************************************
                //UNIT/CH/VTH　処理用リストを用意する。
                //*************************************************

                //リストを用意する。
                //--- 1/4 画面上部から

                //UNIT選択
                HubUnitSelect_LabelList.Clear();

                //CH選択
                HubChSelect_LabelList.Clear();

                //V_TH選択
                Hub_VTH_Select_LabelList.Clear();

                //--- 2/4 ハブUNIT
                //ハブユニット入力　ラベル
                HubUnitSelect_LabelList.Add(label251);
                // Six labels, six up buttons and six down buttons are added in matching order.
                // Index i across the three lists belongs to the same hub unit row, and the key
                // loop below pairs them by that index.
                HubUnitSelect_LabelList.Add(label252);
                HubUnitSelect_LabelList.Add(label253);
                HubUnitSelect_LabelList.Add(label254);
                HubUnitSelect_LabelList.Add(label255);
                HubUnitSelect_LabelList.Add(label256);

                //ハブユニット入力　UPボタン
                HubUnitSelect_PictureBoxUpList.Clear();
                HubUnitSelect_PictureBoxUpList.Add(PBUP251);
                HubUnitSelect_PictureBoxUpList.Add(PBUP252);
                HubUnitSelect_PictureBoxUpList.Add(PBUP253);
                HubUnitSelect_PictureBoxUpList.Add(PBUP254);
                HubUnitSelect_PictureBoxUpList.Add(PBUP255);
                HubUnitSelect_PictureBoxUpList.Add(PBUP256);

                //ハブユニット入力　DNボタン
                HubUnitSelect_PictureBoxDownList.Clear();
                HubUnitSelect_PictureBoxDownList.Add(PBDN251);
                HubUnitSelect_PictureBoxDownList.Add(PBDN252);
                HubUnitSelect_PictureBoxDownList.Add(PBDN253);
                HubUnitSelect_PictureBoxDownList.Add(PBDN254);
                HubUnitSelect_PictureBoxDownList.Add(PBDN255);
                HubUnitSelect_PictureBoxDownList.Add(PBDN256);

                //--- 3/4 ハブCH

                //CH選択　ラベル
                HubChSelect_LabelList.Add(label261);
                HubChSelect_LabelList.Add(label262);
                HubChSelect_LabelList.Add(label263);
                HubChSelect_LabelList.Add(label264);
                HubChSelect_LabelList.Add(label265);
                HubChSelect_LabelList.Add(label266);

                //CH選択　UPボタン
                HubChSelect_PictureBoxUpList.Clear();
                HubChSelect_PictureBoxUpList.Add(PBUP261);
                HubChSelect_PictureBoxUpList.Add(PBUP262);
                HubChSelect_PictureBoxUpList.Add(PBUP263);
                HubChSelect_PictureBoxUpList.Add(PBUP264);
                HubChSelect_PictureBoxUpList.Add(PBUP265);
                HubChSelect_PictureBoxUpList.Add(PBUP266);

                //CH選択　DNボタン
                HubChSelect_PictureBoxDownList.Clear();
                HubChSelect_PictureBoxDownList.Add(PBDN261);
                HubChSelect_PictureBoxDownList.Add(PBDN262);
                HubChSelect_PictureBoxDownList.Add(PBDN263);
                HubChSelect_PictureBoxDownList.Add(PBDN264);
                HubChSelect_PictureBoxDownList.Add(PBDN265);
                HubChSelect_PictureBoxDownList.Add(PBDN266);


                //--- 4/4 ハブV_TH

                //V_TH選択　ラベル
                Hub_VTH_Select_LabelList.Add(label271);
                Hub_VTH_Select_LabelList.Add(label272);
                Hub_VTH_Select_LabelList.Add(label273);
                Hub_VTH_Select_LabelList.Add(label274);
                Hub_VTH_Select_LabelList.Add(label275);
                Hub_VTH_Select_LabelList.Add(label276);

                //V_TH選択　UPボタン
                Hub_VTH_Select_PictureBoxUpList.Clear();
                Hub_VTH_Select_PictureBoxUpList.Add(PBUP271);
                Hub_VTH_Select_PictureBoxUpList.Add(PBUP272);
                Hub_VTH_Select_PictureBoxUpList.Add(PBUP273);
                Hub_VTH_Select_PictureBoxUpList.Add(PBUP274);
                Hub_VTH_Select_PictureBoxUpList.Add(PBUP275);
                Hub_VTH_Select_PictureBoxUpList.Add(PBUP276);

                //--------------------------------------------------------------------------
                //pk25x（１220しきい値設定を処理する。
                //--------------------------------------------------------------------------
                for (int i = 0; i < 6; i++)
                {
                    // A new key object replaces whatever was in slot i. Its starting position
                    // comes from Pk25x_Cnt[i], cast to uint, and the unit names come from
                    // CONST.ListHubUnitStrSpace.
                    Pk25x[i] = new PictureKey_Pk25x_Class();
                    Pk25x[i].PictureKey_ClassInit(
                        this,
                        HubUnitSelect_PictureBoxUpList[i],
                        HubUnitSelect_PictureBoxDownList[i],
                        HubUnitSelect_LabelList[i],
                        CONST.ListHubUnitStrSpace,
                        (uint)Pk25x_Cnt[i],
                        12u,
                        0,
                        1,
                        1000,
                        200,
                        true);
                    HubUnitSelect_PictureBoxUpList[i].Image = Properties.Resources.icon_combo_up_1_5x;
                    HubUnitSelect_PictureBoxDownList[i].Image = Properties.Resources.icon_combo_down_1_5x;
                }
                //--------------------------------------------------------------------------
                //pk26x（１220しきい値設定を処理する。
                //--------------------------------------------------------------------------
                for (int i = 0; i < 6; i++)
                {
                    // The channel selectors follow the same pattern. They use CONST.ListChStr and
                    // start from Pk26x_Cnt[i].
                    Pk26x[i] = new PictureKey_Pk26x_Class();
                    Pk26x[i].PictureKey_ClassInit(
                        this,
                       HubChSelect_PictureBoxUpList[i],
                       HubChSelect_PictureBoxDownList[i],
                       HubChSelect_LabelList[i],
                       CONST.ListChStr,
                       (uint)Pk26x_Cnt[i],
                       12u,
                       0,
                       1,
                       1000,
                       200,
                       true);
                    HubChSelect_PictureBoxUpList[i].Image = Properties.Resources.icon_combo_up_1_5x;
                    HubChSelect_PictureBoxDownList[i].Image = Properties.Resources.icon_combo_down_1_5x;
                }
                //--------------------------------------------------------------------------
                //pk27x（１220しきい値設定を処理する。
                //--------------------------------------------------------------------------
                for (int i = 0; i < 6; i++)
                {
                    // The VTH selectors get null in place of a down button, so each has only an up
                    // key. Their upper bound is the size of CONST.ListHub_VTH_Str rather than a
                    // fixed 12.
                    Pk27x[i] = new PictureKey_Pk27x_Class();
                    Pk27x[i].PictureKey_ClassInit(
                        this,
                       Hub_VTH_Select_PictureBoxUpList[i],
                       null,
                       Hub_VTH_Select_LabelList[i],
                       CONST.ListHub_VTH_Str,
                       (uint)Pk27x_Cnt[i],
                       (uint)CONST.ListHub_VTH_Str.Count,
                       0,
                       1,
                       1000,
                       200,
                       true);
                    // Only the up image is set, since no down button is bound for the VTH rows.
                    Hub_VTH_Select_PictureBoxUpList[i].Image = Properties.Resources.icon_combo_up_1_5x;
                }
            }
        }

        //-----------------------------------------------------------------------
        //2016.03.07
        //過去の計測結果システムからの流用
        //計測設定画面の変更
        //オーバーライド初期化
        //-----------------------------------------------------------------------
        public void KeisokuSokutei_OverrideInit()
        {
            //--------------------------------------------------------------------------
            //pk501（年）
            //--------------------------------------------------------------------------
            Pk501 = new PictureKey_Pk501_Class();
            // Each Pk50x/Pk51x key object is rebuilt from its counter in
            // FileXml1.Set1.KeisokuSettei. This method has to run after those settings are loaded,
            // or the keys start from stale counts.
            Pk501.PictureKey_ClassInit(
                this,
                PBUP501,
                PBDN501,
                label501,
                null,
                FileXml1.Set1.KeisokuSettei.Pk501Cnt,
                65536u,
                1,
                8194,
                1000,
                200,
                true);

            //--------------------------------------------------------------------------
            //pk502（月）
            //--------------------------------------------------------------------------
            Pk502 = new PictureKey_Pk502_Class();
            Pk502.PictureKey_ClassInit(
                this,
                PBUP502,
                PBDN502,
                label502,
                null,
                FileXml1.Set1.KeisokuSettei.Pk502Cnt,
                65536u,
                1,
                8192,
                1000,
                200,
                true);

            //--------------------------------------------------------------------------
            //pk503（日）
            //--------------------------------------------------------------------------
            Pk503 = new PictureKey_Pk503_Class();
            // The day key is the only one here whose bound comes from Pk503CntMAX rather than a
            // literal or a list length.
            Pk503.PictureKey_ClassInit(
                this,
                PBUP503,
                PBDN503,
                label503,
                null,
                FileXml1.Set1.KeisokuSettei.Pk503Cnt,
                Pk503CntMAX,
                1,
                8194,
                1000,
                200,
                true);

            //--------------------------------------------------------------------------
            //pk504（測定日時　最後の日時を表示する）
            //--------------------------------------------------------------------------
            Pk504 = new PictureKey_Pk504_Class();
            // Pk504 and Pk505 pass null for the down button and use their string list size as the
            // bound, so each has only an up key.
            Pk504.PictureKey_ClassInit(
                this,
                PBUP504,
                null,
                label504,
                CONST.ListPk504Str,
                FileXml1.Set1.KeisokuSettei.Pk504Cnt,
                (uint)CONST.ListPk504Str.Count,
                0,
                1,
                1000,
                200,
                true);

            //--------------------------------------------------------------------------
            //pk505（充放電開始　最後の日時を表示する）
            //--------------------------------------------------------------------------
            Pk505 = new PictureKey_Pk505_Class();
            Pk505.PictureKey_ClassInit(
                this,
                PBUP505,
                null,
                label505,
                CONST.ListPk505Str,
                FileXml1.Set1.KeisokuSettei.Pk505Cnt,
                (uint)CONST.ListPk505Str.Count,
                0,
                1,
                1000,
                200,
                true);

            //--------------------------------------------------------------------------
            //pk511（時）
            //--------------------------------------------------------------------------
            Pk511 = new PictureKey_Pk511_Class();
            // The hour, minute and second keys display from CONST string lists, with the list
            // length as the bound.
            Pk511.PictureKey_ClassInit(
                this,
                PBUP511,
                PBDN511,
                label511,
                CONST.ListPk511Str,
                FileXml1.Set1.KeisokuSettei.Pk511Cnt,
                (uint)CONST.ListPk511Str.Count,
                0,
                1,
                1000,
                200,
                true);

            //--------------------------------------------------------------------------
            //pk512（分）
            //--------------------------------------------------------------------------
            Pk512 = new PictureKey_Pk512_Class();
            Pk512.PictureKey_ClassInit(
                this,
                PBUP512,
                PBDN512,
                label512,
                CONST.ListPk512Str,
                FileXml1.Set1.KeisokuSettei.Pk512Cnt,
                (uint)CONST.ListPk512Str.Count,
                0,
                1,
                1000,
                200,
                true);

            //--------------------------------------------------------------------------
            //pk513（秒）
            //--------------------------------------------------------------------------
            Pk513 = new PictureKey_Pk513_Class();
            Pk513.PictureKey_ClassInit(
                this,
                PBUP513,
                PBDN513,
                label513,
                CONST.ListPk513Str,
                FileXml1.Set1.KeisokuSettei.Pk513Cnt,
                (uint)CONST.ListPk513Str.Count,
                0,
                1,
                1000,
                200,
                true);

            //-------------------------------------------------------------------------
            //最大到達予想時刻（＋何分かを追加する）
            //-------------------------------------------------------------------------
            Pk514 = new PictureKey_Pk514_Class();
            // Pk514 passes no string list and a bound of 100u, so its label shows the counter
            // itself.
            Pk514.PictureKey_ClassInit(
                this,
                PBUP514,
                PBDN514,
                label514,
                null,
                FileXml1.Set1.KeisokuSettei.Pk514Cnt,
                100u,
                1,
                1,
                1000,
                200,
                true);

        }

        //-----------------------------------------------------------------------
        //2016.03.07
        //計測設定画面の変更
        //チャンネルキー初期化
        //-----------------------------------------------------------------------
        public void SokuteiChKeyInit()
        {
            // The 15 buttons are added in a fixed order. Twelve channel buttons come first,
            // followed by previous, all and next, and the loop below depends on this count of 15.
            ListHubEnableChBtn.Clear();
            ListHubEnableChBtn.Add(pictureBox411);  //CH1
            ListHubEnableChBtn.Add(pictureBox412);  //CH2
            ListHubEnableChBtn.Add(pictureBox413);  //CH3
            ListHubEnableChBtn.Add(pictureBox414);  //CH4
            ListHubEnableChBtn.Add(pictureBox415);  //CH5
            ListHubEnableChBtn.Add(pictureBox416);  //CH6
            ListHubEnableChBtn.Add(pictureBox417);  //CH7
            ListHubEnableChBtn.Add(pictureBox418);  //CH8
            ListHubEnableChBtn.Add(pictureBox419);  //CH9
            ListHubEnableChBtn.Add(pictureBox420);  //CH10
            ListHubEnableChBtn.Add(pictureBox421);  //CH11
            ListHubEnableChBtn.Add(pictureBox422);  //CH12
            ListHubEnableChBtn.Add(pictureBox431);  //前ch
            ListHubEnableChBtn.Add(pictureBox432);  //全部
            ListHubEnableChBtn.Add(pictureBox433);  //次ch

            //チャンネルキーの処理関数を作成する。
            for (int i = 0; i < 15; i++)
            {
                // The same SokuteiChKey_Click handler serves every button.
                // SokuteiChKeyPictureBoxMake(i) is given the index so each button gets its own
                // set-up.
                ListHubEnableChBtn[i].Click += new EventHandler(this.SokuteiChKey_Click);
                SokuteiChKeyPictureBoxMake(i);
                ListHubEnableChBtn[i].BackColor = CONST.COMPANY_COLOR_DARK1;

                ListHubEnableChBtn[i].SizeMode = PictureBoxSizeMode.CenterImage;
            }

            // The channel keys are first drawn for the hub currently picked in Msr.SelectHubNo.
            int disp = Msr.SelectHubNo;
            SokuteiChKeyDispRef(disp);

            // Three special keys are then drawn by CONST index from their own flags. The AVERAGE
            // key is always drawn on, and the START_STOP key is drawn from OperationFlag and then
            // hidden.
            SokuteiChKeyDispRefEach(CONST.EX_TRIGGER_KEY_NO, ExTriggerEnableFlag, true);     //トリガモード
            SokuteiChKeyDispRefEach(CONST.AVERAGE_KEY_NO, true, true);                    //ズーム
            SokuteiChKeyDispRefEach(CONST.START_STOP_KEY_NO, OperationFlag, true);           //ロック
            SokuteiChKeyVisibleEach(CONST.START_STOP_KEY_NO, false);                         //ロックは非表示
        }

        //-----------------------------------------------------------------------
        //タブ　テクスト　ON/OFF表示切り分け　個別
        //-----------------------------------------------------------------------
        public void TabDispEach(int TabNo, bool OnOff)
        {

            // Each tab has an ON and an OFF picture box at the same index. Showing one state only
            // changes which of the two sits on top.
            System.Windows.Forms.PictureBox ListPictureBox_ON = ListPictureBoxON[TabNo];
            System.Windows.Forms.PictureBox ListPictureBox_OFF = ListPictureBoxOFF[TabNo];

            // The other image is sent back before this one is brought forward, so the chosen image
            // ends up topmost.
            if (OnOff == true)
            {
                ListPictureBox_OFF.SendToBack();
                ListPictureBox_ON.BringToFront();
            }
            else
            {
                ListPictureBox_ON.SendToBack();
                ListPictureBox_OFF.BringToFront();
            }
        }

        //-----------------------------------------------------------------------
        //タブ　テクスト　ON/OFF表示切り分け　指定クリアのみ
        //-----------------------------------------------------------------------
        public void TabVisibleEach(TAB_KIND_Enum TabNo, bool OnOff)
        {
            // Unlike TabDispEach, this shows or hides both images of the tab together.
            System.Windows.Forms.PictureBox ListPictureBox_ON = ListPictureBoxON[(int)TabNo];
            System.Windows.Forms.PictureBox ListPictureBox_OFF = ListPictureBoxOFF[(int)TabNo];

            if (OnOff == true)
            {
                ListPictureBox_OFF.Visible = true;
                ListPictureBox_ON.Visible = true;
            }
            else
            {
                ListPictureBox_OFF.Visible = false;
                ListPictureBox_ON.Visible = false;
            }

        }

        //-----------------------------------------------------------------------
        //タブ　テクスト　ON/OFF表示切り分け　指定クリア以外
        //-----------------------------------------------------------------------
        public void TabVisibleOther(TAB_KIND_Enum OwnTabNo, bool OnOff)
        {
            // This loops over enum values from KEISOKU_SETTEI up to integer value 6. The tab
            // passed as OwnTabNo is always made visible, and every other tab gets OnOff.
            for (TAB_KIND_Enum j = TAB_KIND_Enum.KEISOKU_SETTEI; (int)j < 7; j++)
            {

                if (j == OwnTabNo)
                {
                    TabVisibleEach(j, true);
                }
                else
                {
                    TabVisibleEach(j, OnOff);
                }
            }
        }

        //-----------------------------------------------------------------------
        //開始管理　画面　再表示
        //-----------------------------------------------------------------------
        public void OcnStartMgt_PartsReDisp()
        {
            // Re-enables every settings control on the screen. The picture-box lists used in the
            // loops at the end must already hold six entries.
            pictureBox521.Enabled = true;
            pictureBox522.Enabled = true;

            PBUP501.Enabled = true;
            PBDN501.Enabled = true;
            PBUP511.Enabled = true;
            PBDN511.Enabled = true;

            PBUP502.Enabled = true;
            PBDN502.Enabled = true;
            PBUP512.Enabled = true;
            PBDN512.Enabled = true;

            PBUP503.Enabled = true;
            PBDN503.Enabled = true;
            PBUP513.Enabled = true;
            PBDN513.Enabled = true;

            PBUP504.Enabled = true;
            PBUP505.Enabled = true;

            PBUP514.Enabled = true;
            PBDN514.Enabled = true;

            pictureBox506.Enabled = true;
            pictureBox507.Enabled = true;

            checkBox770.Enabled = true;
            textBox770.Enabled = true;
            dateTimePicker740.Enabled = true;
            dateTimePicker741.Enabled = true;

            //画面下部ツているやつ
            pictureBox790.Enabled = true;
            pictureBox793.Enabled = true;
            pictureBox792.Enabled = true;

            radioButton710.Enabled = true;
            radioButton711.Enabled = true;
            radioButton712.Enabled = true;

            //2016.06.29
            checkBox720.Enabled = true;
            numericUpDown720.Enabled = true;
            checkBox730.Enabled = true;
            radioButton760.Enabled = true;
            radioButton761.Enabled = true;
            textBox775.Enabled = true;
            checkBox770.Enabled = true;
            textBox770.Enabled = true;
            numericUpDown772.Enabled = true;
            pictureBox770.Enabled = true;

            //2016.06.29
            checkBox775.Enabled = true;
            // textBox775 was enabled unconditionally above. This check then sets it to follow
            // checkBox775, so it ends up enabled only while the box is checked.
            if (checkBox775.Checked == true)
            {
                textBox775.Enabled = true;
            }
            else
            {
                textBox775.Enabled = false;
            }
            numericUpDown776.Enabled = true;
            button391.Enabled = true;
            button393.Enabled = true;

            pictureBox800.Enabled = true;
            pictureBox801.Enabled = true;
            pictureBox802.Enabled = true;
            pictureBox803.Enabled = true;
            pictureBox804.Enabled = true;
            listView800.Enabled = true;
            pictureBox820.Enabled = true;

            PBUP209.Enabled = true;
            PBDN209.Enabled = true;
            pictureBox206.Enabled = true;

            // Both loops index entries 0–5, so each list used must hold at least six entries. For
            // the hub lists, AnalogSettei_HubInit(true) fills them.
            for (int Ch = 0; Ch < 6; Ch++)
            {
                OutEnableChBtnList[Ch].Enabled = true;
                AnalogIV_Select_PictureBoxUpList[Ch].Enabled = true;
            }

            // The VTH row has only an up button to enable, matching the null down button passed in
            // AnalogSettei_HubInit.
            for (int Ch = 0; Ch < 6; Ch++)
            {
                //1216 pk25x〜pk27x
                HubUnitSelect_PictureBoxUpList[Ch].Enabled = true;
                HubUnitSelect_PictureBoxDownList[Ch].Enabled = true;

                HubChSelect_PictureBoxUpList[Ch].Enabled = true;
                HubChSelect_PictureBoxDownList[Ch].Enabled = true;

                Hub_VTH_Select_PictureBoxUpList[Ch].Enabled = true;
            }
        }

        //-----------------------------------------------------------------------
        //フォーカスを取る
        //-----------------------------------------------------------------------
        private void pictureBox791_Click(object sender, EventArgs e)
        {
             //エラーチェック
            if (FormLoadCompleted < 2) return;

            // Moves input focus onto checkBox770. The handler ignores clicks until
            // FormLoadCompleted reaches 2.
            checkBox770.Focus();
        }

        private void pictureBox792_Click(object sender, EventArgs e)
        {
            //エラーチェック
            if (FormLoadCompleted < 2) return;

            // The environment settings are saved after a YES/NO prompt. Only NO cancels.
            ScreenSaverKeyClickSoundBase();

            FormMbox2 frm = new FormMbox2(Properties.Resources.MessageBox_Hozon1, MBOX_KEY_Enum.YES, MBOX_KEY_Enum.NO);
            frm.ShowDialog();
            MBOX_KEY_Enum key1 = frm.Mbox_GetValue();
            frm.Dispose();

            if (key1 == MBOX_KEY_Enum.NO)
                return;

            // Only the environment settings section is copied from the controls before the XML
            // file is written.
            GUIdataToXmlVal_KankyouSettei();
            FileXml1.Save1("\\Storage_Card\\DATA1\\Set.Xml");

            // A date or time request is sent only if either picker took focus since the last save.
            // Both picker values are sent together, whichever one was touched.
            if (DateTimePicker740GotFocusFlag == true || DateTimePicker741GotFocusFlag == true)
            {
                DateTime xxDateTime = dateTimePicker740.Value;
                DateTime xxTimeDateTime = dateTimePicker741.Value;

                string DateStr = null;
                string TimeStr = null;

                try
                {
                    // The date goes out as an eight-digit yyyyMMdd string and the time as a
                    // six-digit HHmmss string, both in the ToString format strings shown.
                    DateStr = xxDateTime.ToString("yyyyMMdd");
                    TimeStr = xxTimeDateTime.ToString("HHmmss");
                }
                catch (Exception)
                {
                    // If formatting throws, the handler returns here. The request is not sent, the
                    // focus flags stay set and ChangeLanguage is skipped. The XML file has already
                    // been saved at this point.
                    return;
                }
                //基幹系統にGRWより日時変更要求を送る。
                BaseUnit1.SendDateTimeSet_Request(DateStr, TimeStr);
            }

            // Each picker's set routine runs and its focus flag is cleared, so the next save only
            // resends after the picker is focused again.
            if (DateTimePicker740GotFocusFlag == true)
            {
                dateTimePicker740_DateSet();
                DateTimePicker740GotFocusFlag = false;
            }
            if (DateTimePicker741GotFocusFlag == true)
            {
                dateTimePicker741_TimeSet();
                DateTimePicker741GotFocusFlag = false;
            }

            // The language is re-applied at the end of every save that gets past the prompt and
            // date formatting.
            ChangeLanguage();
        }

        //-----------------------------------------------------------------------
        //タッチパネル設定へ
        //-----------------------------------------------------------------------
        private void pictureBox790_Click(object sender, EventArgs e)
        {
            ScreenSaverKeyClickSoundBase();

            // The calibration form is shown modeless, and then this form is brought to the front.
            Form Frm2 = new FormTouchPanelCalib();
            Frm2.Show();
            this.BringToFront();
        }

        private void pictureBox793_Click(object sender, EventArgs e)
        {
            ScreenSaverKeyClickSoundBase();

            // The text starts with a newline, and each further part comes after another newline:
            // the title resource, a Version line and the company name resource.
            string stu = string.Format("{0}{1}{0}Version {2}{0}{3}", '\n', Resources.MessageBox_Title1, "1.0.6.0", Resources.STR_COMPANY_NAME);
            FormMbox2 frm = new FormMbox2(stu, MBOX_KEY_Enum.OK, MBOX_KEY_Enum.NOT_APPLICABLE);
            frm.ShowDialog();
            frm.Dispose();
        }

        //-----------------------------------------------------------------------
        //AP設定
        //-----------------------------------------------------------------------
        private void radioButton760_CheckedChanged(object sender, EventArgs e)
        {
            // Checking this button clears the other one. Unchecking it does nothing, so both can
            // be unchecked at once.
            if (FormLoadCompleted < 2) return;

            System.Windows.Forms.RadioButton z = (System.Windows.Forms.RadioButton)sender;
            if (z.Checked == true)
            {
                //右下部のチェックボックス
                radioButton761.Checked = false;
            }
        }

        //-----------------------------------------------------------------------
        //STA設定
        //-----------------------------------------------------------------------
        private void radioButton761_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors the AP handler. Checking STA clears AP.
            if (FormLoadCompleted < 2) return;

            System.Windows.Forms.RadioButton z = (System.Windows.Forms.RadioButton)sender;
            if (z.Checked == true)
            {
                //右下部のチェックボックス
                radioButton760.Checked = false;
            }
        }

        private void pictureBox770_Click(object sender, EventArgs e)
        {
            //エラーチェック
            if (FormLoadCompleted < 2) return;

            //SSID取得
            string SSID_Text = FileXml1.Set1.KankyouSettei.textBox_SSID_Text;
            // The SSID and password come from FileXml1.Set1.KankyouSettei, not from the text
            // boxes. Values edited on screen are only used after they have been saved into
            // FileXml1.
            int length = SSID_Text.Length;
            for (int j = 0; j < 32; j++)
            {
                if (j < SSID_Text.Length)
                {
                    // Each char is cast to byte, which keeps only its low 8 bits. Characters past
                    // the 32nd are dropped, and unused slots are set to zero, so SSID "abc" fills
                    // bytes 0–2 and zeroes bytes 3–31.
                    SSID_Byte[j] = (byte)SSID_Text[j];
                }
                else
                {
                    SSID_Byte[j] = 0;
                }
            }

            //PASS取得
            string PASS_Text = FileXml1.Set1.KankyouSettei.textBox_PASS_Text;
            int length2 = PASS_Text.Length;
            // The password is copied the same way into 64 bytes. A password longer than 64 chars
            // is cut to its first 64.
            for (int j = 0; j < 64; j++)
            {
                if (j < PASS_Text.Length)
                {
                    PASS_Byte[j] = (byte)PASS_Text[j];
                }
                else
                {
                    PASS_Byte[j] = 0;
                }
            }

            // Both buffers are filled before either flag is raised. checkBox775 picks which
            // request flag on BaseUnit1 is set, and only one of the two is set per click.
            if (checkBox775.Checked == true)
            {
                BaseUnit1.SendExAP_SSID_PASS_ReqFlag = true;
            }
            else
            {
                BaseUnit1.SendSSID_ReqFlag = true;
            }
        }

        private void checkBox775_CheckStateChanged(object sender, EventArgs e)
        {
            //エラーチェック
            if (FormLoadCompleted < 2) return;

            // The text box is enabled only while the checkbox is checked. OcnStartMgt_PartsReDisp
            // applies the same rule.
            if (checkBox775.Checked == true)
            {
                textBox775.Enabled = true;
            }
            else
            {
                textBox775.Enabled = false;
            }
        }

        //-----------------------------------------------------------------------
        //2016.06.29
        //日付表示をフォーカスを取って、表示しやすくなった
        //-----------------------------------------------------------------------
        private void dateTimePicker740_GotFocus(object sender, EventArgs e)
        {
            //エラーチェック
            if (FormLoadCompleted < 2) return;

            // The flag is set once per focus and only cleared by a save that sends the date and
            // time request. Later focus events are ignored until then.
            if (DateTimePicker740GotFocusFlag == true) return;

            DateTimePicker740GotFocusFlag = true;
        }

        //-----------------------------------------------------------------------
        //2016.06.29
        //日付表示をフォーカスを取って、表示しやすくなった
        //-----------------------------------------------------------------------
        private void dateTimePicker741_GotFocus(object sender, EventArgs e)
        {
            //エラーチェック
            if (FormLoadCompleted < 2) return;

            // This matches the date picker, using the time picker's own flag.
            if (DateTimePicker741GotFocusFlag == true) return;

            DateTimePicker741GotFocusFlag = true;
        }

        //-----------------------------------------------------------------------
        //工場出荷時に戻す
        //2017.09.12
        //-----------------------------------------------------------------------
        private void button797_Click(object sender, EventArgs e)
        {
            //工場出荷設定よみこみ
            FileXml1.Init();
            // FileXml1.Init resets the values held in memory. Both sections and all the
            // measurement displays are then refreshed from them, with nothing written to Set.Xml
            // until a save runs.
            XmlValToGUIdata_KeisokuSettei();
            XmlValToGUIdata_KankyouSettei();
            KeisokuSokutei_GUI_ChkBoxDispRef();
            KeisokuSokutei_DispRef_541();
            KeisokuSokutei_DispRef_542();
        }

        //-----------------------------------------------------------------------
        //前回設定よみこみ
        //2017.09.12
        //-----------------------------------------------------------------------
        private void button798_Click(object sender, EventArgs e)
        {
            // This reloads both settings sections from Set.Xml. Unlike pictureBox521_Click, there
            // is no guard check and no confirmation, and the environment section is refreshed too.
            FileXml1.Read1("\\Storage_Card\\DATA1\\Set.Xml");
            XmlValToGUIdata_KeisokuSettei();
            XmlValToGUIdata_KankyouSettei();
            KeisokuSokutei_GUI_ChkBoxDispRef();
            KeisokuSokutei_DispRef_541();
            KeisokuSokutei_DispRef_542();
        }
    }
}
