/*
 * Drives the analog settings page, the custom tab-key strip and several device actions of the main
 * form. TabDispInit draws caption text onto ON and OFF key bitmaps for every tab, places them and
 * hooks their clicks. Clicking an OFF key goes through pictureBoxOnOff_Click to TabDispEach and
 * TabDispChange, which selects the tabControl1 page and reloads that page's data. PictureKey
 * objects step counters, and label TextChanged handlers copy each counter into Msr.SelectAnalogNo
 * or Msr.SelectHubNo, which TabDispChange reads again when a page is entered. Other methods set
 * the system date and time from pickers, start and stop operation, and call reboot, power-off and
 * window APIs.
 */
namespace MultiChAnemo1
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using MultiChAnemo1.Properties;

    public partial class BaseForm : Form
    {
        /// <summary>
        /// Builds the control lists and picture keys of the analog settings page. Index II in the
        /// enable-button, IV-label and IV-up-key lists means the same on-screen slot, and the loops
        /// below and button21x_Click depend on that.
        /// </summary>
        private void AnalogSettei_AnalogInit()
        {
            // Clearing first keeps the lists at exactly six entries, in designer order, if this
            // runs again.
            OutEnableChPictureBoxList.Clear();
            OutEnableChBtnList.Clear();
            AnalogIV_Select_LabelList.Clear();
            AnalogIV_Select_PictureBoxUpList.Clear();

            OutEnableChBtnList.Add(pictureBox211);
            OutEnableChBtnList.Add(pictureBox212);
            OutEnableChBtnList.Add(pictureBox213);
            OutEnableChBtnList.Add(pictureBox214);
            OutEnableChBtnList.Add(pictureBox215);
            OutEnableChBtnList.Add(pictureBox216);

            AnalogIV_Select_LabelList.Add(label221);
            AnalogIV_Select_LabelList.Add(label222);
            AnalogIV_Select_LabelList.Add(label223);
            AnalogIV_Select_LabelList.Add(label224);
            AnalogIV_Select_LabelList.Add(label225);
            AnalogIV_Select_LabelList.Add(label226);

            AnalogIV_Select_PictureBoxUpList.Add(PBUP221);
            AnalogIV_Select_PictureBoxUpList.Add(PBUP222);
            AnalogIV_Select_PictureBoxUpList.Add(PBUP223);
            AnalogIV_Select_PictureBoxUpList.Add(PBUP224);
            AnalogIV_Select_PictureBoxUpList.Add(PBUP225);
            AnalogIV_Select_PictureBoxUpList.Add(PBUP226);

            Pk209 = new PictureKey_Pk209_Class();
            // Both arrow keys step one counter that starts at Msr.SelectAnalogNo, and the label
            // shows entries of CONST.ListAnalogUnitStrSpace. The 12 sits in the position where the
            // Pk22x keys pass their list length.
            Pk209.PictureKey_ClassInit(this, PBUP209, PBDN209, label209, CONST.ListAnalogUnitStrSpace, (uint)Msr.SelectAnalogNo, 12, 0, 1, 1000, 200, true);
            // The key class only changes label209's text; this handler is the path by which the
            // new counter value reaches Msr and the display.
            label209.TextChanged += label209_TextChanged;
            PBUP209.Image = Resources.btn_right_n;
            PBDN209.Image = Resources.btn_left_n;

            Pk201 = new PictureKey_Pk201_Class();
            // The down key is passed first and the up key second, the reverse of Pk209. There is
            // no label or string list, and the counter starts from DispAnalogOffset.
            Pk201.PictureKey_ClassInit(this, PBDN201, PBUP201, null, null, (uint)DispAnalogOffset, 2, 0, 8192, 1000, 200, true);
            PBUP201.Image = Resources.btn_up_n;
            PBDN201.Image = Resources.btn_down_n;

            // Each of the six IV selectors has only an up key (down is null), starts at
            // Pk22x_Cnt[II] and cycles through the entries of CONST.ListAnalog_IV_Str.
            for (var II = 0; II < 6; II++)
            {
                Pk22x[II] = new PictureKey_Pk22x_Class();
                Pk22x[II].PictureKey_ClassInit(this, AnalogIV_Select_PictureBoxUpList[II], null, AnalogIV_Select_LabelList[II], CONST.ListAnalog_IV_Str, (uint)Pk22x_Cnt[II], (uint)(CONST.ListAnalog_IV_Str.Count), 0, 1, 1000, 200, true);
                AnalogIV_Select_PictureBoxUpList[II].Image = Resources.icon_combo_up_1_5x;
            }

            // Display state read by button21x_Click and AnalogSettei_DispRef: the analog unit
            // shown and the first channel shown in slot 0.
            DispAnalogNo = 0;
            DispAnalogOffset = 0;

            // All six enable buttons share one handler, which finds the slot by comparing the
            // sender with the list entries.
            for (var II = 0; II < 6; II++) OutEnableChBtnList[II].Click += button21x_Click;

            pictureBox231.Image = Resources.Arrow;
            pictureBox232.Image = Resources.Arrow;
            pictureBox233.Image = Resources.Arrow;
            pictureBox234.Image = Resources.Arrow;
            pictureBox235.Image = Resources.Arrow;
            pictureBox236.Image = Resources.Arrow;
        }

        /// <summary>
        /// Runs whenever Pk209 changes label209. The counter is read under Pk209.CntLock, the lock
        /// the key class exposes for its counter. The value is written both to Msr.SelectAnalogNo
        /// and to DispAnalogNo, so the page matches what TabDispChange copies over when
        /// ANALOG_SETTEI is entered again.
        /// </summary>
        private void label209_TextChanged(object sender, EventArgs e)
        {
            uint Dat;

            lock (Pk209.CntLock)
            {
                Dat = Pk209.GlobalCntGet();
            }

            Msr.SelectAnalogNo = (int)Dat;
            DispAnalogNo = (int)Dat;
            AnalogSettei_DispRef();
        }

        /// <summary>
        /// Toggles the output-enable flag of the channel shown in the clicked slot, then redraws
        /// the page. A sender that is not in OutEnableChBtnList changes nothing.
        /// </summary>
        private void button21x_Click(object sender, EventArgs e)
        {
            var Btn = (PictureBox)sender;

            for (var II = 0; II < 6; II++)
            {
                if (Btn == OutEnableChBtnList[II])
                {
                    {
                        // The slot is shifted by the display offset and wrapped into 12 channels.
                        // For example, offset 8 and slot 5 give 13 % 12 = 1, so channel 1 is
                        // toggled.
                        var chNo = (DispAnalogOffset + II) % 12;

                        // The flag lives in the loaded settings FileXml1.Set1 for the displayed
                        // analog unit, so the change is held there and not in the control.
                        var Flag = FileXml1.Set1.ListAnalog[DispAnalogNo].OutEnableFlag[chNo];
                        FileXml1.Set1.ListAnalog[DispAnalogNo].OutEnableFlag[chNo] = !Flag;
                    }

                    AnalogSettei_DispRef();
                    break;
                }
            }
        }

        /// <summary>
        /// Selects tab SelectTabNo and reloads the data of that page. Returning early when the tab
        /// is already selected means the reload below runs only on a real change of page.
        /// </summary>
        public void TabDispChange(int SelectTabNo)
        {
            var i = 0;

            if (tabControl1.SelectedIndex == SelectTabNo) return;

            tabControl1.SelectedIndex = SelectTabNo;
            tabControl1.Focus();

            switch (SelectTabNo)
            {
                case (int)TAB_KIND_Enum.KEISOKU_SETTEI:
                    // Entering the measurement settings page refreshes the storage free-space
                    // display, loads the XML settings into the controls and then redraws the check
                    // boxes and the 541/542 areas from them.
                    Storage1.SD_Drive_FreeGbyteDisp();
                    XmlValToGUIdata_KeisokuSettei();
                    KeisokuSokutei_GUI_ChkBoxDispRef();
                    KeisokuSokutei_DispRef_541();
                    KeisokuSokutei_DispRef_542();
                    break;
                case (int)TAB_KIND_Enum.KEISOKU:
                    i = Msr.SelectHubNo;
                    // Moves the hub selector to the hub chosen elsewhere before the panel for that
                    // hub is drawn.
                    Pk401.GlobalCntSet((uint)i);

                    lock (Hub.ListHubLock)
                    {
                        // The panel is drawn while Hub.ListHubLock is held, so the hub list cannot
                        // be changed through that lock during the draw.
                        KeisokuPanelDisp_Data(i);
                    }

                    // While this flag is set, every entry to this page shows a modal OK-only box.
                    // The flag is not cleared here.
                    if (BaseUnit1.HUBUnitConnectionMessageFlg)
                    {
                        {
                            var Mb = new FormMbox2(Resources.MessageBox_Current_OverLoad1, MBOX_KEY_Enum.OK,
                                MBOX_KEY_Enum.NOT_APPLICABLE);
                            Mb.ShowDialog();
                            Mb.Mbox_GetValue();
                            Mb.Dispose();
                        }
                    }

                    break;
                case (int)TAB_KIND_Enum.GRAPH:
                    var j = Msr.SelectHubNo;
                    if (!OperationInfo())
                    {
                        // The graph is redrawn from stored data only when OperationInfo() returns
                        // false. Otherwise the redraw is left to other code.
                        HubChart1.DataMakeReDrawManual(j);
                    }

                    Pk3031.GlobalCntSet((uint)Msr.SelectHubNo);
                    HubChart1.InitStrRadioButton341N();
                    HubChart1.InitStrRadioButton342N();
                    HubChart1.ChKey_DispRef(j);
                    break;
                case (int)TAB_KIND_Enum.FILE:
                    // The input panel is sized by language, 200x200 for Japanese and 200x250 for
                    // every other language. The object is local and is not kept.
                    var w = new InputPanel();
                    switch (LangKind)
                    {
                        case LANGUAGE_KIND_Enum.JA_JP:
                            w.SetInputPanel(200, 200);
                            break;
                        default:
                            w.SetInputPanel(200, 250);
                            break;
                    }

                    FileItemDispRef();
                    break;
                case (int)TAB_KIND_Enum.KANKYOU_SETTEI:
                    var q = new InputPanel();
                    switch (LangKind)
                    {
                        case LANGUAGE_KIND_Enum.JA_JP:
                            q.SetInputPanel(200, 200);
                            break;
                        default:
                            q.SetInputPanel(200, 250);
                            break;
                    }

                    XmlValToGUIdata_KankyouSettei();
                    // Clearing the focus flags lets KankyoSettei_DateTimePickerDisp write the
                    // current time into both pickers again.
                    DateTimePicker740GotFocusFlag = false;
                    DateTimePicker741GotFocusFlag = false;
                    checkBox770.Focus();
                    break;
                case (int)TAB_KIND_Enum.SETUZOKU:
                    Pk1301.GlobalCntSet((uint)Msr.SelectHubNo);

                    SetsuzokuDispRef();

                    //GroupTree
                    if (BaseUnit1.BackModeTransitionFlag)
                    {
                        // The group tree buttons are turned on or off to follow
                        // BaseUnit1.BackModeTransitionFlag.
                        GroupTreeDispBtnOnOff(true);
                    }
                    else
                    {
                        GroupTreeDispBtnOnOff(false);
                    }

                    break;
                case (int)TAB_KIND_Enum.ANALOG_SETTEI:

                    // Makes the analog page show the unit last chosen with Pk209.
                    DispAnalogNo = Msr.SelectAnalogNo;

                    AnalogSettei_DispRef();

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Finds the index of the clicked ON key. If the sender is not found, j ends equal to Count
        /// and the method returns. With OnOff true, pictureBoxOnOff_Click switches nothing, so
        /// clicking a tab's ON key has no effect.
        /// </summary>
        private void pictureBoxON_Click(object sender, EventArgs e)
        {
            var P = (PictureBox)sender;
            var j = -1;

            for (j = 0; j < ListPictureBoxON.Count; j++)
            {
                if (P == ListPictureBoxON[j]) break;
            }

            if (j >= ListPictureBoxON.Count) return;

            pictureBoxOnOff_Click(j, true);
        }

        /// <summary>
        /// Same lookup as pictureBoxON_Click, but in the OFF key list. The index found is the tab
        /// number, because both lists are indexed by TAB_KIND_Enum.
        /// </summary>
        private void pictureBoxOFF_Click(object sender, EventArgs e)
        {
            var P = (PictureBox)sender;
            var j = -1;

            for (j = 0; j < ListPictureBoxOFF.Count; j++)
            {
                if (P == ListPictureBoxOFF[j]) break;
            }

            if (j >= ListPictureBoxOFF.Count) return;

            pictureBoxOnOff_Click(j, false);
        }

        /// <summary>
        /// Ignores the click when the current page lies beyond ANALOG_SETTEI or is already TabNo.
        /// TabDispEach is called with false for the current tab and with true for the target, the
        /// same flags TabDispInit gives the other tabs and the start tab. Only after that is the
        /// page itself changed.
        /// </summary>
        private void pictureBoxOnOff_Click(int TabNo, bool OnOff)
        {
            if (tabControl1.SelectedIndex > (int)TAB_KIND_Enum.ANALOG_SETTEI) return;
            if (tabControl1.SelectedIndex == TabNo) return;

            if (!OnOff)
            {
                TabDispEach(tabControl1.SelectedIndex, false);
                TabDispEach(TabNo, true);

                TabDispChange(TabNo);
            }
        }

        /// <summary>
        /// Creates the 800x40 bar panel1900 at y=33 and builds both key images for every tab. It
        /// then shows each tab's keys by whether it is the start tab and selects the start page
        /// directly.
        /// </summary>
        private void TabDispInit(int StartTabNo)
        {
            panel1900.Location = new Point(0, 33);
            panel1900.Name = "panel1900";
            panel1900.Size = new Size(800, 40);
            panel1900.BackColor = CONST.COMPANY_COLOR_MIDDLE1;
            Controls.Add(panel1900);

            // Incrementing the enum assumes the values from KEISOKU_SETTEI to ANALOG_SETTEI are
            // consecutive, because each one is also used as a list index.
            for (var II = TAB_KIND_Enum.KEISOKU_SETTEI; II <= TAB_KIND_Enum.ANALOG_SETTEI; II++)
            {
                TabGUI_InitEach(II, true);
                TabGUI_InitEach(II, false);

                TabDispEachEventHandlerSet(II, true);
                TabDispEachEventHandlerSet(II, false);
            }

            panel1900.BringToFront();

            for (var II = TAB_KIND_Enum.KEISOKU_SETTEI; II <= TAB_KIND_Enum.ANALOG_SETTEI; II++)
            {
                var OnOff = false;
                if ((int)II == StartTabNo) OnOff = true;
                TabDispEach((int)II, OnOff);
            }

            tabControl1.SelectedIndex = StartTabNo;
            // With OnOff true this call switches nothing. The selection was already set on the
            // line above.
            pictureBoxOnOff_Click(StartTabNo, true);
        }

        
        /// <summary>
        /// Draws the tab caption onto the stored ON or OFF bitmap and sets up that tab's 112x40
        /// key. The font, size and position depend on language and tab. English uses 14pt at (30,8)
        /// for four tabs and 12pt wrapped in a 75x40 rectangle for the others. Japanese and Chinese
        /// use 12pt for the settings tabs and 14pt for the rest. Any other language keeps 16pt at
        /// (15,10).
        /// </summary>
        private void TabGUI_InitEach(TAB_KIND_Enum TabNo, bool OnOff)
        {
            Bitmap Image = null;
            Bitmap Image1 = null;
            Graphics Gra = null;

            PictureBox P = null;
            float FontSize = 16f;
            SolidBrush Brs1 = null;
            Font Fnt1 = null;

            if (OnOff)
            {
                Image = ListPictureBoxBitmapNameON[(int)TabNo];
                Brs1 = new SolidBrush(Color.White);
                P = ListPictureBoxON[(int)TabNo];
            }
            else
            {
                Image = ListPictureBoxBitmapNameOFF[(int)TabNo];
                Brs1 = new SolidBrush(Color.White);
                P = ListPictureBoxOFF[(int)TabNo];
            }


            Fnt1 = new Font(BaseUnit1.CommonFontName, FontSize, FontStyle.Bold);

            Image1 = Image;
            Gra = Graphics.FromImage(Image1);

            // The English and Japanese branches take the form's own Font.Name, while Chinese and
            // the default case keep BaseUnit1.CommonFontName.
            if (LangKind == LANGUAGE_KIND_Enum.EN_US)
            {
                if ((TabNo == TAB_KIND_Enum.KEISOKU) || (TabNo == TAB_KIND_Enum.GRAPH) ||
                    (TabNo == TAB_KIND_Enum.FILE) || (TabNo == TAB_KIND_Enum.SETUZOKU)
                   )
                {
                    FontSize = 14f;

                    Fnt1 = new Font(Font.Name, FontSize, FontStyle.Bold);
                    Gra.DrawString(CONST.TAB_KIND_STRING[(int)TabNo], Fnt1, Brs1, 30, 8);
                }
                else
                {
                    FontSize = 12f;

                    Fnt1 = new Font(Font.Name, FontSize, FontStyle.Bold);
                    var RectStr = new RectangleF(40, 3, 75, 40);
                    Gra.DrawString(CONST.TAB_KIND_STRING[(int)TabNo], Fnt1, Brs1, RectStr);
                }
            }
            else
            {
                switch (LangKind)
                {
                    case LANGUAGE_KIND_Enum.JA_JP:
                        if (TabNo == TAB_KIND_Enum.ANALOG_SETTEI)
                        {
                            FontSize = 12f;
                            Fnt1 = new Font(Font.Name, FontSize, FontStyle.Bold);
                            var RectStr1 = new RectangleF(37, 3, 75, 40);
                            Gra.DrawString(CONST.TAB_KIND_STRING[(int)TabNo], Fnt1, Brs1, RectStr1);
                        }
                        else if (TabNo == TAB_KIND_Enum.KEISOKU_SETTEI || TabNo == TAB_KIND_Enum.KANKYOU_SETTEI)
                        {
                            FontSize = 12f;

                            Fnt1 = new Font(Font.Name, FontSize, FontStyle.Bold);
                            Gra.DrawString(CONST.TAB_KIND_STRING[(int)TabNo], Fnt1, Brs1, 33, 12);
                        }
                        else
                        {
                            FontSize = 14f;

                            Fnt1 = new Font(Font.Name, FontSize, FontStyle.Bold);
                            Gra.DrawString(CONST.TAB_KIND_STRING[(int)TabNo], Fnt1, Brs1, 28, 10);
                        }

                        break;
                    case LANGUAGE_KIND_Enum.ZH_CN:
                        if (TabNo == TAB_KIND_Enum.ANALOG_SETTEI)
                        {
                            FontSize = 12f;
                            Fnt1 = new Font(BaseUnit1.CommonFontName, FontSize, FontStyle.Bold);
                            var RectStr1 = new RectangleF(37, 3, 75, 40);
                            Gra.DrawString(CONST.TAB_KIND_STRING[(int)TabNo], Fnt1, Brs1, RectStr1);
                        }
                        else if (TabNo == TAB_KIND_Enum.KEISOKU_SETTEI || TabNo == TAB_KIND_Enum.KANKYOU_SETTEI)
                        {
                            FontSize = 12f;

                            Fnt1 = new Font(BaseUnit1.CommonFontName, FontSize, FontStyle.Bold);
                            Gra.DrawString(CONST.TAB_KIND_STRING[(int)TabNo], Fnt1, Brs1, 33, 12);
                        }
                        else
                        {
                            FontSize = 14f;

                            Fnt1 = new Font(BaseUnit1.CommonFontName, FontSize, FontStyle.Bold);
                            Gra.DrawString(CONST.TAB_KIND_STRING[(int)TabNo], Fnt1, Brs1, 28, 10);
                        }

                        break;
                    default:
                        Gra.DrawString(CONST.TAB_KIND_STRING[(int)TabNo], Fnt1, Brs1, 15, 10);
                        break;
                }
            }

            P.Size = new Size(112, 40);
            P.BackColor = CONST.COMPANY_COLOR_DARK1;
            // SwitchKeyPos holds one row per tab: column 0 is x and column 1 is y.
            P.Location = new Point(SwitchKeyPos[(int)TabNo, 0], SwitchKeyPos[(int)TabNo, 1]);
            P.SizeMode = PictureBoxSizeMode.StretchImage;
            // The key gets a new image made from an HBITMAP copy, because Image1 is the bitmap
            // held in the list itself and is disposed below. After this method, the list entry for
            // this tab and state must not be drawn on again.
            P.Image = System.Drawing.Image.FromHbitmap(Image1.GetHbitmap());
            P.BringToFront();
            P.Visible = true;

            // Formatting an enum value gives its name, so the control is named, for example,
            // TabKeyGRAPH.
            P.Name = String.Format("TabKey{0}", TabNo);

            Controls.Add(P);
            Image1.Dispose();
            Gra.Dispose();
            Fnt1.Dispose();
            Brs1.Dispose();
        }

        /// <summary>
        /// ON keys get pictureBoxON_Click and OFF keys get pictureBoxOFF_Click. Both handlers find
        /// the tab by the key's position in its list.
        /// </summary>
        private void TabDispEachEventHandlerSet(TAB_KIND_Enum TabNo, bool OnOff)
        {
            if (OnOff)
            {
                var P = ListPictureBoxON[(int)TabNo];
                P.Click += pictureBoxON_Click;
            }
            else
            {
                var P = ListPictureBoxOFF[(int)TabNo];
                P.Click += pictureBoxOFF_Click;
            }
        }

        

        /// <summary>
        /// Writes the caption of measurement key ChNo onto its ON and OFF bitmaps, using the ON and
        /// OFF text colours of SokuteiSwitchKeyColor. The start/stop key gets no text in any
        /// language. In English, the trigger key uses 9pt wrapped in a 55x29 rectangle at x=8, and
        /// the average key uses 11pt at (4,5). In the default case, the trigger rectangle starts at
        /// x=13, the average key uses 13pt, and the other keys use regular rather than bold.
        /// </summary>
        public void SokuteiChKeyPictureBoxMake(int ChNo)
        {
            // These are the table bitmaps themselves, drawn on in place. The ImageSokuteiChKey
            // arrays end up holding the same objects, and a second call draws the caption over the
            // first.
            Bitmap Img1 = SokuteiSwitchKeyBitmapNameON[ChNo];
            Bitmap Img2 = SokuteiSwitchKeyBitmapNameOFF[ChNo];

            Graphics Gra1 = Graphics.FromImage(Img1);
            Graphics Gra2 = Graphics.FromImage(Img2);

            var FontSize = SokuteiSwitchKeyStrFontSize[ChNo];
            var Fnt1 = new Font(BaseUnit1.CommonFontName, FontSize, FontStyle.Bold);

            var Brush1 = new SolidBrush(SokuteiSwitchKeyColor[ChNo].ON_Str);
            var Brush2 = new SolidBrush(SokuteiSwitchKeyColor[ChNo].OFF_Str);

            switch (LangKind)
            {
                case LANGUAGE_KIND_Enum.EN_US:
                    {
                        var X = SokuteiSwitchKeyStrPosEN_US[ChNo].x;
                        var Y = SokuteiSwitchKeyStrPosEN_US[ChNo].y;

                        if (ChNo == CONST.EX_TRIGGER_KEY_NO)
                        {
                            var Fnt2 = new Font(BaseUnit1.CommonFontName, 9f, FontStyle.Bold);
                            var RectStr = new RectangleF(8, 0, 55, 29);

                            Gra1.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush1, RectStr);
                            Gra2.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush2, RectStr);
                        }
                        else if (ChNo == CONST.AVERAGE_KEY_NO)
                        {
                            var Fnt2 = new Font(BaseUnit1.CommonFontName, 11f, FontStyle.Bold);

                            Gra1.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush1, 4, 5);
                            Gra2.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush2, 4, 5);
                        }
                        else if (ChNo == CONST.START_STOP_KEY_NO)
                        {
                            //OCN
                        }
                        else
                        {
                            var Fnt2 = new Font(BaseUnit1.CommonFontName, FontSize, FontStyle.Bold);

                            Gra1.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush1, X, Y);
                            Gra2.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush2, X, Y);
                        }
                    }
                    break;
                // In Chinese, every key except start/stop uses the shared font Fnt1 at the
                // position from the ZH_CN table, with no special case for trigger or average.
                case LANGUAGE_KIND_Enum.ZH_CN:
                    {
                        var X = SokuteiSwitchKeyStrPosZH_CN[ChNo].x;
                        var Y = SokuteiSwitchKeyStrPosZH_CN[ChNo].y;

                        if (ChNo == CONST.START_STOP_KEY_NO)
                        {
                            //OCN
                        }
                        else
                        {
                            Gra1.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt1, Brush1, X, Y);
                            Gra2.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt1, Brush2, X, Y);
                        }
                    }
                    break;
                default:
                    {
                        var X = SokuteiSwitchKeyStrPos[ChNo].x;
                        var Y = SokuteiSwitchKeyStrPos[ChNo].y;

                        if (ChNo == CONST.EX_TRIGGER_KEY_NO)
                        {
                            var Fnt2 = new Font(BaseUnit1.CommonFontName, 9f, FontStyle.Bold);
                            var RectStr = new RectangleF(13, 0, 55, 29);

                            Gra1.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush1, RectStr);
                            Gra2.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush2, RectStr);
                        }
                        else if (ChNo == CONST.AVERAGE_KEY_NO)
                        {
                            var Fnt2 = new Font(BaseUnit1.CommonFontName, 13, FontStyle.Bold);

                            Gra1.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush1, X, Y);
                            Gra2.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush2, X, Y);
                        }
                        else if (ChNo == CONST.START_STOP_KEY_NO)
                        {
                            //OCN
                        }
                        else
                        {
                            var Fnt2 = new Font(BaseUnit1.CommonFontName, FontSize, FontStyle.Regular);

                            Gra1.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush1, X, Y);
                            Gra2.DrawString(SokuteiSwitchKeyStrMark[ChNo], Fnt2, Brush2, X, Y);
                        }
                    }
                    break;
            }

            Gra1.Dispose();
            Gra2.Dispose();
            Fnt1.Dispose();
            Brush1.Dispose();
            Brush2.Dispose();

            ImageSokuteiChKeyON[ChNo] = Img1;
            ImageSokuteiChKeyOFF[ChNo] = Img2;
        }

        /// <summary>
        /// Sets the system date from the date picker through the Visual Basic DateAndTime.Today
        /// setter. A value outside the picker's MinDate to MaxDate range is ignored. Any exception
        /// is swallowed, so the date is left unchanged without a message.
        /// </summary>
        private void dateTimePicker740_DateSet()
        {
            var DisVal = dateTimePicker740.Value;

            if (DisVal < dateTimePicker740.MinDate) return;
            if (DisVal > dateTimePicker740.MaxDate) return;

            try
            {
                DateAndTime.Today = DisVal;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets only the system time of day from the time picker. Unlike the date setter, it has no
        /// range check, and any exception is also swallowed.
        /// </summary>
        private void dateTimePicker741_TimeSet()
        {
            var DisVal = dateTimePicker741.Value;

            try
            {
                DateAndTime.TimeOfDay = DisVal;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the current date in the picker. KankyoSettei_DateTimePickerDisp calls this only
        /// while the picker's got-focus flag is false, so a value being edited is not overwritten.
        /// </summary>
        private void dateTimePicker740_Disp()
        {
            var DispVal = DateTime.Now;

            dateTimePicker740.Value = DispVal;
        }

        private void dateTimePicker741_Disp()
        {
            var DispVal = DateTime.Now;

            dateTimePicker741.Value = DispVal;
        }

        /// <summary>
        /// Handles the start/stop key with two guards. First, presses within 5000 ms of the last
        /// accepted press are ignored. Second, the press is ignored while
        /// BaseUnit1.Modbus_OperationInfo() is true. The stopwatch restarts only after both guards
        /// pass. OperationBtn_Click_Flag is set before the work, so later presses skip the block
        /// until the flag is cleared.
        /// </summary>
        private void OperationBtn_Click()
        {
            if (OperationBtnSw.ElapsedMilliseconds < 5 * 1000)
            {
                return;
            }

            if (BaseUnit1.Modbus_OperationInfo())
            {
                return;
            }

            OperationBtnSw.Reset();
            OperationBtnSw.Start();

            if (!OperationBtn_Click_Flag)
            {
                OperationBtn_Click_Flag = true;

                var RetVal = OperationInfo();

                // When OperationInfo() is false, the sub panels are blanked to "---" and the
                // start/stop key is redrawn. The scan-pause flag and the Modbus and scan sequence
                // flags are then cleared before the start parts are reset.
                if (!RetVal)
                {
                    lock (LockThinCnt)
                    {
                        GC.Collect();
                    }

                    int II;

                    for (II = 0; II < SubPanel.Count(); II++)
                    {
                        if (SubPanel[II] != null)
                        {
                            SubPanel[II].V_Value.Text = "---";
                            SubPanel[II].T_Value.Text = "---";
                            SubPanel[II].H_Value.Text = "---";
                        }
                    }

                    SokuteiChKeyDispRefEach(CONST.START_STOP_KEY_NO, true, true);

                    BaseUnit1.UnitConnectScanPauseFlagSet(false);
                    BaseUnit1.ModbusSeq_Flg = false;
                    BaseUnit1.ModbusSeqSend_Flg = false;
                    BaseUnit1.ScanSeq_Flg = false;
                    OcnStartMgt_PartsClear();
                }
                else
                {
                    // When OperationInfo() is true, the key is disabled and its handler removed.
                    // OperationBtn_Click_Actual adds the handler back in its stop branch, so the
                    // two must stay paired, or the key ends with no handler or with two.
                    ListHubEnableChBtn[CONST.START_STOP_KEY_NO].Enabled = false;
                    ListHubEnableChBtn[CONST.START_STOP_KEY_NO].Click -= SokuteiChKey_Click;
                }
            }
        }

        /// <summary>
        /// Starts operation when OperationInfo() is false. Otherwise it clears the auto-stop flag,
        /// stops operation and reattaches the start/stop key handler removed by OperationBtn_Click.
        /// </summary>
        public void OperationBtn_Click_Actual()
        {
            var RetVal = OperationInfo();

            if (!RetVal)
            {
                OperationStartMgt();
            }
            else
            {
                OperationAutoStopFlag = false;
                OcnStopMgt_FromKeisoku();
                ListHubEnableChBtn[CONST.START_STOP_KEY_NO].Click += SokuteiChKey_Click;
            }
        }

        /// <summary>
        /// Refreshes the date and time pickers with the current time only while the environment
        /// settings page is shown and OperationInfo() is false. A picker whose got-focus flag is
        /// set is skipped.
        /// </summary>
        public void KankyoSettei_DateTimePickerDisp()
        {
            var TabNo = tabControl1.SelectedIndex;

            if (TabNo != (int)TAB_KIND_Enum.KANKYOU_SETTEI) return;
            if (OperationInfo()) return;

            if (!DateTimePicker740GotFocusFlag)
            {
                dateTimePicker740_Disp();
            }

            if (!DateTimePicker741GotFocusFlag)
            {
                dateTimePicker741_Disp();
            }
        }

        /// <summary>
        /// Passes the named reboot control code to KernelIoControl with no input or output buffers.
        /// The return value and RetVal are not checked.
        /// </summary>
        public void ReBootAPI()
        {
            var IOCTL_HAL_REBOOT = 0x101003C;
            var RetVal = 0;
            KernelIoControl(IOCTL_HAL_REBOOT, IntPtr.Zero, 0, IntPtr.Zero, 0, ref RetVal);
        }

        /// <summary>
        /// Same call pattern as ReBootAPI, with the power-off control code.
        /// </summary>
        public void PowerOffAPI()
        {
            var IOCTL_HAL_POWER_OFF = 0x1012000;
            var RetVal = 0;
            KernelIoControl(IOCTL_HAL_POWER_OFF, IntPtr.Zero, 0, IntPtr.Zero, 0, ref RetVal);
        }

        /// <summary>
        /// Asks "ShutDown OK?" in a modal box and calls poweroff only when OK is chosen. The
        /// Poweroff object is created before the question in either case.
        /// </summary>
        public void PowerOffAPIs1()
        {
            var PO = new BaseForm.Poweroff();

            var MBox1 = new FormMbox2("ShutDown OK?", MBOX_KEY_Enum.OK, MBOX_KEY_Enum.CANCEL);
            MBox1.ShowDialog();
            // The result is read after ShowDialog returns and before the box is disposed.
            var MBoxKey = MBox1.Mbox_GetValue();

            MBox1.Dispose();

            if (MBoxKey == MBOX_KEY_Enum.OK)
            {
                PO.poweroff();
            }
        }

        /// <summary>
        /// Puts this form's window in the topmost z-order through SetWindowPos with HWND_TOPMOST.
        /// The position and size arguments are all zero.
        /// </summary>
        public void TopMost1()
        {
            SetWindowPos(Handle, HWND_TOPMOST, 0, 0, 0, 0, 19u);
        }

        public void ShowWindow1(IntPtr handle)
        {
            ShowWindow(handle, 0);
            UpdateWindow(handle);
        }

        /// <summary>
        /// Graph hub selector, built like Pk209. The counter starts at Msr.SelectHubNo, the label
        /// shows entries of CONST.ListHubUnitStrSpace, and the label's TextChanged carries the
        /// value onward.
        /// </summary>
        private void label3031_Init()
        {
            Pk3031 = new PictureKey_Pk3031_Class();
            Pk3031.PictureKey_ClassInit(this, PBUP3031, PBDN3031, label3031, CONST.ListHubUnitStrSpace, (uint)Msr.SelectHubNo, 12, 0, 1, 1000, 200, true);
            label3031.TextChanged += label3031_TextChanged;
            PBUP3031.Image = Resources.btn_right_n;
            PBDN3031.Image = Resources.btn_left_n;
        }

        /// <summary>
        /// Stores the newly selected hub, refreshes the channel keys and redraws the graph for it.
        /// When the hub reports a ChVol from 2 to 12, exactly one of the three V/T/H display flags
        /// is left on, and ChartInKind is set from it. For other ChVol values, the flags and
        /// ChartInKind are left as they were. CT is filled by reference but not used here.
        /// </summary>
        private void label3031_TextChanged(object sender, EventArgs e)
        {
            uint Dat;

            lock (Pk3031.CntLock)
            {
                Dat = Pk3031.GlobalCntGet();
            }

            Msr.SelectHubNo = (int)Dat;

            HubChart1.ChKey_DispRef((int)Dat);

            var Kind = IN_DATA_KIND_Enum.KIND_VR;
            var CT = -1;
            var ChVol = HubChart1.HubKey_ChVolGet((int)Dat, ref CT);

            if ((ChVol > 1) && (ChVol <= 12))
            {
                var bEnable = false;

                // The first flag that is true wins, and each later flag is cleared before it is
                // tested. For example, flags [false,true,true]: at II=1, bEnable is set and Kind
                // becomes T; at II=2, flag 2 is cleared first, so the result is [false,true,false]
                // with Kind T.
                for (int II = 0; II < 3; II++)
                {
                    if (bEnable)
                    {
                        HubChart1.VTH_DispEnableFlag[II] = false;
                    }

                    if (HubChart1.VTH_DispEnableFlag[II])
                    {
                        bEnable = true;

                        switch (II)
                        {
                            case 0:
                                Kind = IN_DATA_KIND_Enum.KIND_VR;
                                break;
                            case 1:
                                Kind = IN_DATA_KIND_Enum.KIND_T;
                                break;
                            case 2:
                                Kind = IN_DATA_KIND_Enum.KIND_H;
                                break;
                            default:
                                break;
                        }
                    }
                }

                // If no flag was on, V is switched on so the chart always has one kind to draw.
                if (!bEnable)
                {
                    HubChart1.VTH_DispEnableFlag[0] = true;
                    Kind = IN_DATA_KIND_Enum.KIND_VR;
                }

                HubChart1.ChartInKind = Kind;
            }

            HubChart1.VTH_PictureBox_DispRef();
            HubChart1.Frame1Ref();

            // Redraws from Msr.SelectHubNo, which was set above to the same hub as Dat.
            HubChart1.DataMakeReDrawManual(Msr.SelectHubNo);
        }
    }
}
