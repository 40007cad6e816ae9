/*
 * Handles display setup and small state helpers for the main form, working through shared static
 * objects: the base unit (BaseUnit1), the settings file (FileXml1), the sub-panel array, the
 * analog data array and the event arrays. The save handler writes the settings, checks that an
 * analog unit exists and then raises the analog-output request flags, during which the tabs are
 * locked. DispInit1 picks the common font by language first, then runs each area's init routine,
 * and only then copies stored XML values into the controls so that they replace the init defaults.
 * Other helpers report the unit sequence state, lay out up to 12 measurement sub-panels and detect
 * changes in the connected-unit list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MultiChAnemo1
{
	public partial class BaseForm : Form
	{
		/// <summary>
		/// Does nothing while AnaSaveFlg is already set, so repeated taps during a pending save are
		/// ignored, and also nothing until the base unit reports its first update after leaving the
		/// connect sequence. The flag is raised before the dialog opens and is cleared again only
		/// when the user answers NO.
		/// </summary>
		private void pictureBox206_Click(Object sender, EventArgs e)
		{
			if (!BaseForm.AnaSaveFlg)
			{
				if (BaseForm.BaseUnit1.UnitConnectSeq_EXIT_FirstUpDateFlag)
				{
					BaseForm.AnaSaveFlg = true;
					this.ScreenSaverKeyClickSoundBase();
					// The {0} placeholder appears twice, so the resource text is wrapped as
					// newline, text, newline.
					string message_NEW2 = String.Format("{0}{1}{0}", '\n', Properties.Resources.MessageBox_Hozon1);
					FormMbox2 formMbox2 = new FormMbox2(message_NEW2, MBOX_KEY_Enum.YES, MBOX_KEY_Enum.NO);
					formMbox2.ShowDialog();
					// The answer is read before Dispose, because the dialog object is not used
					// after disposal.
					MBOX_KEY_Enum mbox_ANSWER = formMbox2.Mbox_GetValue();
					formMbox2.Dispose();
					// Every answer other than NO is handled as a yes.
					if (mbox_ANSWER != MBOX_KEY_Enum.NO)
					{
						// The settings are written to Set.Xml before the analog-unit check, so
						// they are saved even when the start is refused.
						BaseForm.FileXml1.Save1("\\Storage_Card\\DATA1\\Set.Xml");
						if (this.AnalogOutSetting_StartMgt())
						{
							// After a start is accepted, the tabs are disabled and the wait cursor
							// is shown, and the base unit gets DisableOcnBaseUnitRequestFlag.
							this.tabControl1.Enabled = false;
							Cursor.Current = Cursors.WaitCursor;
							Cursor.Show();
							this.OcnStartMgt_PartsClear();
							this.TabVisibleOther(TAB_KIND_Enum.ANALOG_SETTEI, false);
							BaseForm.BaseUnit1.DisableOcnBaseUnitRequestFlag = true;
						}
					}
					else
					{
						BaseForm.AnaSaveFlg = false;
					}
				}
			}
		}

		/// <summary>
		/// Returns false and leaves the tree font unchanged when CreateConnectTree fails. On
		/// success it enlarges the font to 12 points, keeping its name and style, and expands every
		/// node.
		/// </summary>
		public bool ConnectTreeDispExpand()
		{
			bool result;
			if (!this.CreateConnectTree())
			{
				result = false;
			}
			else
			{
				this.treeView1.Font = new Font(this.treeView1.Font.Name, 12f, this.treeView1.Font.Style);
				this.treeView1.ExpandAll();
				result = true;
			}
			return result;
		}

		/// <summary>
		/// True only while the base unit sequence is in one of the two analog-setting states,
		/// either waiting for hub data for the analog unit or sending the analog settings.
		/// </summary>
		public bool AnalogOutSettingDuringInfo()
		{
			bool result = false;
			switch (BaseForm.BaseUnit1.BaseUnitSeqGet())
			{
			case UNIT_SEQ_Enum.HUB_DATA_TO_ANALOG_UNIT_RECV_WAIT:
			case UNIT_SEQ_Enum.ANALOG_UNIT_SETTING_SEND:
				result = true;
				break;
			default:
				result = false;
				break;
			}
			return result;
		}

		/// <summary>
		/// True while the sequence is in any of the six send or receive-wait steps of unit search,
		/// output power or probe info; every other state gives false.
		/// </summary>
		public bool UnitConnectScanDuringInfo()
		{
			bool result = false;
			switch (BaseForm.BaseUnit1.BaseUnitSeqGet())
			{
			case UNIT_SEQ_Enum.UNIT_INFO_SEARCH_SEND:
				result = true;
				break;
			case UNIT_SEQ_Enum.UNIT_INFO_SEARCH_RECV_WAIT:
				result = true;
				break;
			case UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_SEND:
				result = true;
				break;
			case UNIT_SEQ_Enum.UNIT_OUTPUT_POWER_RECV_WAIT:
				result = true;
				break;
			case UNIT_SEQ_Enum.PROBE_INFO_GET_SEND:
				result = true;
				break;
			case UNIT_SEQ_Enum.PROBE_INFO_GET_RECV_WAIT:
				result = true;
				break;
			default:
				result = false;
				break;
			}
			return result;
		}

		/// <summary>
		/// Plain getters and setters for the operation and start-up operation flags; they apply no
		/// checks.
		/// </summary>
		public bool OperationInfo()
		{
			return this.OperationFlag;
		}

		public bool StartUpOperationInfo()
		{
			return this.StartUpOperationFlag;
		}

		public void OperationInfoSet(bool Flag)
		{
			this.OperationFlag = Flag;
		}

		public void StartUpOperationSet(bool Flag)
		{
			this.StartUpOperationFlag = Flag;
		}

		/// <summary>
		/// Copies the on-screen measurement settings into the XML settings object: nine counters
		/// from the Pk controls, three checkbox values, one count and two durations stored as
		/// seconds.
		/// </summary>
		public void GUIdataToXmlVal_KeisokuSettei()
		{
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk501Cnt = BaseForm.Pk501.GlobalCntGet();
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk502Cnt = BaseForm.Pk502.GlobalCntGet();
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk503Cnt = BaseForm.Pk503.GlobalCntGet();
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt = BaseForm.Pk504.GlobalCntGet();
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt = BaseForm.Pk505.GlobalCntGet();
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk511Cnt = BaseForm.Pk511.GlobalCntGet();
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk512Cnt = BaseForm.Pk512.GlobalCntGet();
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk513Cnt = BaseForm.Pk513.GlobalCntGet();
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk514Cnt = BaseForm.Pk514.GlobalCntGet();
			BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox506_Value = this.DispCheckBox506_Value;
			BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value = this.DispCheckBox507_Value;
			BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox540_Value = this.DispCheckBox540_Value;
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk541Second = this.Pk541TsDisp.TotalSeconds;
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk542Cnt = this.Pk542CntDisp;
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk543Second = this.Pk543TsDisp.TotalSeconds;
			// The TimeSpan fields are rebuilt from the seconds just stored, so both forms of each
			// duration agree; for example, 90.5 seconds becomes 00:01:30.5.
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk541Ts = TimeSpan.FromSeconds(BaseForm.FileXml1.Set1.KeisokuSettei.Pk541Second);
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk543Ts = TimeSpan.FromSeconds(BaseForm.FileXml1.Set1.KeisokuSettei.Pk543Second);
		}

		/// <summary>
		/// Reverse of GUIdataToXmlVal_KeisokuSettei for the counters and checkboxes. The Pk541,
		/// Pk542 and Pk543 values are not pushed into the display fields here; only the settings'
		/// own TimeSpan fields are rebuilt from their seconds.
		/// </summary>
		public void XmlValToGUIdata_KeisokuSettei()
		{
			BaseForm.Pk501.GlobalCntSet(BaseForm.FileXml1.Set1.KeisokuSettei.Pk501Cnt);
			BaseForm.Pk502.GlobalCntSet(BaseForm.FileXml1.Set1.KeisokuSettei.Pk502Cnt);
			BaseForm.Pk503.GlobalCntSet(BaseForm.FileXml1.Set1.KeisokuSettei.Pk503Cnt);
			BaseForm.Pk504.GlobalCntSet(BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt);
			BaseForm.Pk505.GlobalCntSet(BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt);
			BaseForm.Pk511.GlobalCntSet(BaseForm.FileXml1.Set1.KeisokuSettei.Pk511Cnt);
			BaseForm.Pk512.GlobalCntSet(BaseForm.FileXml1.Set1.KeisokuSettei.Pk512Cnt);
			BaseForm.Pk513.GlobalCntSet(BaseForm.FileXml1.Set1.KeisokuSettei.Pk513Cnt);
			BaseForm.Pk514.GlobalCntSet(BaseForm.FileXml1.Set1.KeisokuSettei.Pk514Cnt);
			this.DispCheckBox506_Value = BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox506_Value;
			this.DispCheckBox507_Value = BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value;
			this.DispCheckBox540_Value = BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox540_Value;
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk541Ts = TimeSpan.FromSeconds(BaseForm.FileXml1.Set1.KeisokuSettei.Pk541Second);
			BaseForm.FileXml1.Set1.KeisokuSettei.Pk543Ts = TimeSpan.FromSeconds(BaseForm.FileXml1.Set1.KeisokuSettei.Pk543Second);
		}

		/// <summary>
		/// Draws the text straight onto the given bitmap and returns that same bitmap through the
		/// ref parameter, so repeated calls on one bitmap add text onto it. The font comes from
		/// CommonFontName, which DispInit1 sets. The Graphics, Font and brush are released after
		/// drawing, and the result is always true.
		/// </summary>
		private bool GUI_OnOffKeyImageMake(ref Image MakeImage, string Str1, Bitmap BitmapName, int PosX, int PosY, float StrFontSize, FontStyle StrFontStyle, Color StrColor)
		{
			Graphics graphics = Graphics.FromImage(BitmapName);
			Font font = new Font(BaseForm.BaseUnit1.CommonFontName, StrFontSize, StrFontStyle);
			SolidBrush brush = new SolidBrush(StrColor);
			graphics.DrawString(Str1, font, brush, (float)PosX, (float)PosY);
			graphics.Dispose();
			font.Dispose();
			brush.Dispose();
			MakeImage = BitmapName;
			return true;
		}

		/// <summary>
		/// Renders the label text onto the bitmap and puts that image on the picture box; the
		/// result is always true.
		/// </summary>
		private bool GUI_FuncKey1Init(ref PictureBox InPB, string Str1, Bitmap BitmapName, int PosX, int PosY, float StrFontSize, FontStyle StrFontStyle, Color StrColor)
		{
			Image initImage = null;
			this.GUI_OnOffKeyImageMake(ref initImage, Str1, BitmapName, PosX, PosY, StrFontSize, StrFontStyle, StrColor);
			InPB.Image = initImage;
			return true;
		}

		/// <summary>
		/// Runs the label, key and key-event setup for the chart area in that order.
		/// </summary>
		public void ChartInit()
		{
			this.label3031_Init();
			this.ChartKeyInit();
			this.ChartKeyEventsInit();
		}

		public void DispInit1()
		{
			// Only ZH_CN selects SimSun; EN_US and every other language use tahoma.
			switch (this.LangKind)
			{
			case LANGUAGE_KIND_Enum.EN_US:
				BaseForm.BaseUnit1.CommonFontName = "tahoma";
				break;
			case LANGUAGE_KIND_Enum.ZH_CN:
				BaseForm.BaseUnit1.CommonFontName = "SimSun";
				break;
			default:
				BaseForm.BaseUnit1.CommonFontName = "tahoma";
				break;
			}
			this.AutoScroll = false;
			this.ForeColor = CONST.COMPANY_COLOR_MIDDLE1;
			this.BackColor = CONST.COMPANY_COLOR_MIDDLE1;
			this.labelTitle1.BackColor = CONST.COMPANY_COLOR_MIDDLE1;
			this.Label_DateTime.BackColor = CONST.COMPANY_COLOR_MIDDLE1;
			this.labelMsr1.BackColor = CONST.COMPANY_COLOR_MIDDLE1;
			this.labelTitle1.Text = Properties.Resources.STR_APL_NAME;
			// The title font is fixed and does not follow the language choice.
			this.labelTitle1.Font = new Font("MS UI Gothic", 14f, FontStyle.Bold);
			this.labelTitle1.TextAlign = ContentAlignment.TopCenter;
			this.pictureBoxLogo.Image = Properties.Resources.logo;
			this.labelMsr1.Visible = false;
			this.KeisokuSokuteiInit();
			this.SetsuzokuInit();
			this.FileInit();
			this.KankyoSetteiInit();
			this.AnalogSetteiInit();
			this.SokuteiInit();
			// The measurement panel is rebuilt for the currently selected hub before the stored
			// values are applied.
			this.KeisokuPanelDispReStruct(BaseForm.Msr.SelectHubNo);
			// Stored values are loaded after all the init routines, so they replace any defaults
			// those routines set.
			this.XmlValToGUIdata_KeisokuSettei();
			this.XmlValToGUIdata_KankyouSettei();
			this.KeisokuSokutei_GUI_ChkBoxDispRef();
			this.KeisokuSokutei_DispRef_541();
			this.KeisokuSokutei_DispRef_542();
			// Finally shows the tab layout starting from index 0.
			this.TabDispInit(0);
		}

		/// <summary>
		/// Returns false when the start check fails. On success it clears the exit flag before
		/// raising the request flag.
		/// </summary>
		public bool AnalogOutSetting_StartMgt()
		{
			bool result;
			if (!this.AnalogOutSetting_StartChk())
			{
				result = false;
			}
			else
			{
				this.AnalogOutSettingExitFlag = false;
				this.AnalogOutSettingRequestFlag = true;
				result = true;
			}
			return result;
		}

		/// <summary>
		/// An AnalogUnitVol below 1, which includes zero and negative values, shows an OK-only
		/// notice and returns false.
		/// </summary>
		public bool AnalogOutSetting_StartChk()
		{
			bool result;
			if (BaseForm.BaseUnit1.AnalogUnitVol < 1)
			{
				FormMbox2 formMbox = new FormMbox2(Properties.Resources.ANALOG_UNIT_NONE, MBOX_KEY_Enum.OK, MBOX_KEY_Enum.NOT_APPLICABLE);
				formMbox.ShowDialog();
				formMbox.Dispose();
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Always walks all 12 panels, showing those whose index is below DispVol. For example,
		/// DispVol 5 shows panels 0 to 4 and hides 5 to 11; a value of 0 or less hides all of them,
		/// and a value of 12 or more shows all of them.
		/// </summary>
		private void KeisokuPanelSubPanelDispONOFF(int DispVol)
		{
			for (int i = 0; i < 12; i++)
			{
				bool dispONOFF;
				if (i < DispVol)
				{
					dispONOFF = true;
				}
				else
				{
					dispONOFF = false;
				}
				this.KeisokuPanelSubPanelDispONOFF_Each(i, dispONOFF);
			}
		}

		private void KeisokuPanelSubPanelDispONOFF_Each(int idNo, bool DispONOFF)
		{
			if (DispONOFF)
			{
				BaseForm.SubPanel[idNo].Land.Visible = true;
			}
			else
			{
				BaseForm.SubPanel[idNo].Land.Visible = false;
			}
		}

		/// <summary>
		/// Restyles only the first DispVol panels, so DispVol must not exceed the length of
		/// SubPanel.
		/// </summary>
		private void KeisokuPanelSubPanelReStruct(int DispVol, EnumPanelKindKeisoku PanelKind)
		{
			for (int i = 0; i < DispVol; i++)
			{
				this.KeisokuPanelSubPanelReStructEach(i, PanelKind);
			}
		}

		/// <summary>
		/// The panel size depends on the pattern for PanelKind and the position on the panel index.
		/// Each of the ten child labels always uses its own fixed pattern slot (0 to 9) for
		/// position, size, font size and color, so every panel has the same inner layout. A new
		/// Font is created for each label on every call, and only ChName and V_Square get centered
		/// text.
		/// </summary>
		private void KeisokuPanelSubPanelReStructEach(int idNo, EnumPanelKindKeisoku PanelKind)
		{
			BaseForm.SubPanel[idNo].Land.Size = new Size(this.Ptn_PanelSize[(int)PanelKind].Width, this.Ptn_PanelSize[(int)PanelKind].Height);
			BaseForm.SubPanel[idNo].Land.Location = new Point(this.Ptn_PanelPos[idNo].x, this.Ptn_PanelPos[idNo].y);
			BaseForm.SubPanel[idNo].Land.BackColor = Color.FromArgb(166, 174, 191);
			BaseForm.SubPanel[idNo].ChName.Location = new Point(this.Ptn_UnitPos[0].x, this.Ptn_UnitPos[0].y);
			BaseForm.SubPanel[idNo].ChName.Size = new Size(this.Ptn_UnitSize[0].Width, this.Ptn_UnitSize[0].Height);
			BaseForm.SubPanel[idNo].ChName.Font = new Font("tahoma", (float)this.Ptn_UnitFontSize[0], FontStyle.Bold);
			BaseForm.SubPanel[idNo].ChName.ForeColor = this.Ptn_UnitColor[0];
			BaseForm.SubPanel[idNo].ChName.BackColor = Color.White;
			BaseForm.SubPanel[idNo].ChName.TextAlign = ContentAlignment.TopCenter;
			BaseForm.SubPanel[idNo].V_Square.Location = new Point(this.Ptn_UnitPos[1].x, this.Ptn_UnitPos[1].y);
			BaseForm.SubPanel[idNo].V_Square.Size = new Size(this.Ptn_UnitSize[1].Width, this.Ptn_UnitSize[1].Height);
			BaseForm.SubPanel[idNo].V_Square.Font = new Font("tahoma", (float)this.Ptn_UnitFontSize[1], FontStyle.Bold);
			BaseForm.SubPanel[idNo].V_Square.ForeColor = this.Ptn_UnitColor[1];
			BaseForm.SubPanel[idNo].V_Square.BackColor = Color.White;
			BaseForm.SubPanel[idNo].V_Square.TextAlign = ContentAlignment.TopCenter;
			BaseForm.SubPanel[idNo].V_Value.Location = new Point(this.Ptn_UnitPos[2].x, this.Ptn_UnitPos[2].y);
			BaseForm.SubPanel[idNo].V_Value.Size = new Size(this.Ptn_UnitSize[2].Width, this.Ptn_UnitSize[2].Height);
			BaseForm.SubPanel[idNo].V_Value.Font = new Font("tahoma", (float)this.Ptn_UnitFontSize[2], FontStyle.Bold);
			BaseForm.SubPanel[idNo].V_Value.ForeColor = this.Ptn_UnitColor[2];
			BaseForm.SubPanel[idNo].V_Value.BackColor = Color.White;
			BaseForm.SubPanel[idNo].V_Str1.Location = new Point(this.Ptn_UnitPos[3].x, this.Ptn_UnitPos[3].y);
			BaseForm.SubPanel[idNo].V_Str1.Size = new Size(this.Ptn_UnitSize[3].Width, this.Ptn_UnitSize[3].Height);
			BaseForm.SubPanel[idNo].V_Str1.Font = new Font("tahoma", (float)this.Ptn_UnitFontSize[3], FontStyle.Bold);
			BaseForm.SubPanel[idNo].V_Str1.ForeColor = this.Ptn_UnitColor[3];
			BaseForm.SubPanel[idNo].V_Str1.BackColor = Color.White;
			BaseForm.SubPanel[idNo].T_Square.Location = new Point(this.Ptn_UnitPos[4].x, this.Ptn_UnitPos[4].y);
			BaseForm.SubPanel[idNo].T_Square.Size = new Size(this.Ptn_UnitSize[4].Width, this.Ptn_UnitSize[4].Height);
			BaseForm.SubPanel[idNo].T_Square.Font = new Font("tahoma", (float)this.Ptn_UnitFontSize[4], FontStyle.Bold);
			BaseForm.SubPanel[idNo].T_Square.ForeColor = this.Ptn_UnitColor[4];
			BaseForm.SubPanel[idNo].T_Square.BackColor = Color.White;
			BaseForm.SubPanel[idNo].T_Value.Location = new Point(this.Ptn_UnitPos[5].x, this.Ptn_UnitPos[5].y);
			BaseForm.SubPanel[idNo].T_Value.Size = new Size(this.Ptn_UnitSize[5].Width, this.Ptn_UnitSize[5].Height);
			BaseForm.SubPanel[idNo].T_Value.Font = new Font("tahoma", (float)this.Ptn_UnitFontSize[5], FontStyle.Bold);
			BaseForm.SubPanel[idNo].T_Value.ForeColor = this.Ptn_UnitColor[5];
			BaseForm.SubPanel[idNo].T_Value.BackColor = Color.White;
			BaseForm.SubPanel[idNo].T_Str1.Location = new Point(this.Ptn_UnitPos[6].x, this.Ptn_UnitPos[6].y);
			BaseForm.SubPanel[idNo].T_Str1.Size = new Size(this.Ptn_UnitSize[6].Width, this.Ptn_UnitSize[6].Height);
			BaseForm.SubPanel[idNo].T_Str1.Font = new Font("tahoma", (float)this.Ptn_UnitFontSize[6], FontStyle.Bold);
			BaseForm.SubPanel[idNo].T_Str1.ForeColor = this.Ptn_UnitColor[6];
			BaseForm.SubPanel[idNo].T_Str1.BackColor = Color.White;
			BaseForm.SubPanel[idNo].H_Square.Location = new Point(this.Ptn_UnitPos[7].x, this.Ptn_UnitPos[7].y);
			BaseForm.SubPanel[idNo].H_Square.Size = new Size(this.Ptn_UnitSize[7].Width, this.Ptn_UnitSize[7].Height);
			BaseForm.SubPanel[idNo].H_Square.Font = new Font("tahoma", (float)this.Ptn_UnitFontSize[7], FontStyle.Bold);
			BaseForm.SubPanel[idNo].H_Square.ForeColor = this.Ptn_UnitColor[7];
			BaseForm.SubPanel[idNo].H_Square.BackColor = Color.White;
			BaseForm.SubPanel[idNo].H_Value.Location = new Point(this.Ptn_UnitPos[8].x, this.Ptn_UnitPos[8].y);
			BaseForm.SubPanel[idNo].H_Value.Size = new Size(this.Ptn_UnitSize[8].Width, this.Ptn_UnitSize[8].Height);
			BaseForm.SubPanel[idNo].H_Value.Font = new Font("tahoma", (float)this.Ptn_UnitFontSize[8], FontStyle.Bold);
			BaseForm.SubPanel[idNo].H_Value.ForeColor = this.Ptn_UnitColor[8];
			BaseForm.SubPanel[idNo].H_Value.BackColor = Color.White;
			BaseForm.SubPanel[idNo].H_Str1.Location = new Point(this.Ptn_UnitPos[9].x, this.Ptn_UnitPos[9].y);
			BaseForm.SubPanel[idNo].H_Str1.Size = new Size(this.Ptn_UnitSize[9].Width, this.Ptn_UnitSize[9].Height);
			BaseForm.SubPanel[idNo].H_Str1.Font = new Font("tahoma", (float)this.Ptn_UnitFontSize[9], FontStyle.Bold);
			BaseForm.SubPanel[idNo].H_Str1.ForeColor = this.Ptn_UnitColor[9];
			BaseForm.SubPanel[idNo].H_Str1.BackColor = Color.White;
		}

		/// <summary>
		/// Sets up the rename panel hidden and behind the other controls, with a CSV-extension
		/// label.
		/// </summary>
		public void File_ReNameInit()
		{
			this.panel810.Visible = false;
			this.panel810.SendToBack();
			this.panel810.BackColor = Color.DeepSkyBlue;
			switch (this.LangKind)
			{
			case LANGUAGE_KIND_Enum.ZH_CN:
				// The chained assignment gives one Font object to both controls; ZH_CN uses
				// Tahoma, and every other language uses MS UI Gothic.
				this.textBox810.Font = (this.listView800.Font = new Font("Tahoma", 14f, FontStyle.Bold));
				break;
			default:
				this.textBox810.Font = (this.listView800.Font = new Font("MS UI Gothic", 14f, FontStyle.Bold));
				break;
			}
			this.textBox810.Multiline = false;
			switch (this.LangKind)
			{
			case LANGUAGE_KIND_Enum.ZH_CN:
				// listView800 is assigned again here with the same settings, so its font ends up
				// shared with label810.
				this.label810.Font = (this.listView800.Font = new Font("Tahoma", 14f, FontStyle.Bold));
				break;
			default:
				this.label810.Font = (this.listView800.Font = new Font("MS UI Gothic", 14f, FontStyle.Bold));
				break;
			}
			this.label810.Text = ".CSV";
			this.label810.ForeColor = Color.White;
		}

		public bool ClearTree()
		{
			this.treeView1.Nodes.Clear();
			return true;
		}

		/// <summary>
		/// Returns true when both lists are empty, or when they have the same count and equal
		/// RecvSerialNo in the same order. On any difference, the current list is copied into
		/// UnitListPrevious, so an unchanged list returns true on the next call. For example,
		/// previous [A,B] against current [A,C] returns false and previous becomes [A,C]; [B,A]
		/// against [A,B] also counts as a change.
		/// </summary>
		public bool ComparePreviousUnitList()
		{
			bool SameListFlag = false;
			if (BaseForm.BaseUnit1.UnitList.Count < 1 && BaseForm.BaseUnit1.UnitListPrevious.Count < 1)
			{
				SameListFlag = true;
			}
			else
			{
				if (BaseForm.BaseUnit1.UnitList.Count == BaseForm.BaseUnit1.UnitListPrevious.Count)
				{
					for (int i = 0; i < BaseForm.BaseUnit1.UnitList.Count; i++)
					{
						if (!BaseForm.BaseUnit1.UnitList[i].RecvSerialNo.Equals(BaseForm.BaseUnit1.UnitListPrevious[i].RecvSerialNo))
						{
							SameListFlag = false;
							break;
						}
						// Reaching the last index without a mismatch marks the lists as the same.
						if (i >= BaseForm.BaseUnit1.UnitList.Count - 1)
						{
							SameListFlag = true;
							break;
						}
					}
				}
				else
				{
					SameListFlag = false;
				}
			}
			bool result;
			if (SameListFlag)
			{
				result = true;
			}
			else
			{
				BaseForm.BaseUnit1.UnitListPrevious = new List<StructUnit>(BaseForm.BaseUnit1.UnitList);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Creates one unsignaled AutoResetEvent for each ThreadEnum entry below ENUM_MAX, and
		/// every suspend flag ends up true.
		/// </summary>
		public void InitAutoResetEvent()
		{
			for (int i = 0; i < (int)ThreadEnum.ENUM_MAX; i++)
			{
				BaseForm.AutoEvent[i] = new AutoResetEvent(false);
				BaseForm.AutoEventSuspendFlag[i] = false;
				BaseForm.AutoEventSuspendFlag[i] = true;
			}
		}

		/// <summary>
		/// Sets the two heading labels and runs the analog, hub and key setup, then resets the 12
		/// analog data entries.
		/// </summary>
		public void AnalogSetteiInit()
		{
			this.label208.Text = Properties.Resources.AN_OUTPUT_CH_SETTING;
			this.label208.ForeColor = Color.FromArgb(70, 93, 144);
			this.label208.BackColor = Color.FromArgb(208, 223, 255);
			this.label207.Text = Properties.Resources.AN_INPUT_CH_SETTING;
			this.label207.ForeColor = Color.FromArgb(70, 93, 144);
			this.label207.BackColor = Color.FromArgb(208, 223, 255);
			this.AnalogSettei_AnalogInit();
			this.AnalogSettei_HubInit(true);
			this.AnalogSetteiKeyInit();
			// Each entry ends with ID 0, both response codes at -1 and ValOut as 12 zeros.
			for (int i = 0; i < 12; i++)
			{
				BaseForm.AnalogData[i] = new StructAnalogUnit();
				BaseForm.AnalogData[i].ID_No = 0;
				BaseForm.AnalogData[i].ID_No = 0;
				BaseForm.AnalogData[i].ResponseCode_OutSend = 0;
				BaseForm.AnalogData[i].ResponseCode_OutSend = -1;
				BaseForm.AnalogData[i].ResponseCode_OutSetting = 0;
				BaseForm.AnalogData[i].ResponseCode_OutSetting = -1;
				BaseForm.AnalogData[i].ValOut = new short[12];
				for (int j = 0; j < 12; j++)
				{
					BaseForm.AnalogData[i].ValOut[j] = 0;
					BaseForm.AnalogData[i].ValOut[j] = 0;
				}
			}
		}

		/// <summary>
		/// These three methods only forward to their display routines; no thread switching happens
		/// inside them.
		/// </summary>
		private void DispDateTime_Invoke()
		{
			this.DispDateTime();
		}

		private void DispMsrTime_Invoke()
		{
			this.DispMsrTime();
		}

		private void KankyoSettei_DateTimePickerDisp_Invoke()
		{
			this.KankyoSettei_DateTimePickerDisp();
		}

		/// <summary>
		/// Both strings start empty and are filled by reference through Tcp1, so a field the call
		/// does not fill shows as blank.
		/// </summary>
		private void DispIpMacAddress()
		{
			string IpAddrStr = "";
			string MacAddrStr = "";
			BaseForm.Tcp1.Get_IP_MAC_addr(ref IpAddrStr, ref MacAddrStr);
			this.label763.Text = IpAddrStr;
			this.label765.Text = MacAddrStr;
		}
	}
}
