using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;

using MultiChAnemo1.Properties;

namespace MultiChAnemo1
{
	///' <summary>
	///' マルチチャンネルアネモフォーム
	///' </summary>
	public class HubChart_Class : Form
	{
		///' <summary>
		///' 風速測定数値のマーキングラインの初期値
		///' </summary>
		///' <remarks></remarks>
		public const int RadioButton_V_MarkPos_Default = 0;

		///' <summary>
		///' 温度測定数値のマーキングラインの初期値
		///' </summary>
		///' <remarks></remarks>
		public const int RadioButton_T_MarkPos_Default = 0;

		/// <summary>
		/// Pb3200 is placed at (200,10) inside Panel3000, and both Pb3200 and Canvas2 are sized
		/// 572x297 from the two width constants.
		/// </summary>
		public const int CHART2_AXES_BASE_X = 200;
		public const int CHART2_AXES_BASE_Y = 10;
		public const int CHART2_WIDTH_X = 572;
		public const int CHART2_WIDTH_Y = 297;

		/// <summary>
		/// Origin of the plot rectangle inside Canvas2. Points are drawn from X = 151 and upward
		/// from the bottom edge at Y = 30 + 248 = 278.
		/// </summary>
		public const int CHART2_APP_BASE_OFFSET_X = 150;
		public const int CHART2_APP_BASE_OFFSET_Y = 30;
		public const int CHART2_APP_RIGHT_OFFSET_X = 10;
		public const int CHART2_APP_UP_OFFSET_Y = 19;

		/// <summary>
		/// Plot rectangle size in pixels. The 412 width also caps every history list
		/// (ListChartData1, DispData, DispTime), so each stored sample maps to one horizontal
		/// pixel.
		/// </summary>
		public const int APP_FRAME_WIDTH_X = 412;
		public const int APP_FRAME_WIDTH_Y = 248;

		/// <summary>
		/// The plot is split into 6 time columns and 8 value rows. With a height of 248, each value
		/// row is 31 pixels, which is the step used in Frame2_BlockDivAxesCalcY.
		/// </summary>
		public const int FRAME_BLOCK_DIV_VOL_X = 6;
		public const int FRAME_BLOCK_DIV_VOL_Y = 8;

		/// <summary>
		/// Frame2Draw_LabelX_All stops placing time grid lines once their offset from the plot
		/// origin reaches 410.
		/// </summary>
		public const int FRAME_DOT_VOL_X = 410;
		public const int FRAME_DOT_VOL_Y = 246;

		/// <summary>
		/// BoxSizeDotX (60) is the spacing between time grid lines. BoxSizeDotY (20) is the
		/// starting offset of the first time line, the left shift of time labels and the x position
		/// of the legend title.
		/// </summary>
		public const int BoxSizeDotX = 60;
		public const int BoxSizeDotY = 20;
		public const int BoxSizeValY = 10;

		/// <summary>
		/// The 68-pixel column width feeds FrameBlockDivAxesX and ChartDotWideSec.
		/// </summary>
		public const int FRAME_BLOCK_DOT_DIV_VOL_X = 68;
		public const int FRAME_BLOCK_DOT_DIV_VOL_Y = 30;

		/// <summary>
		/// Pb3100 (the legend) sits at (200,30) inside Panel3000 and is 99x277, which is also the
		/// size of Canvas1.
		/// </summary>
		public const int CHART1_AXES_BASE_X = 200;
		public const int CHART1_AXES_BASE_Y = 30;
		public const int CHART1_WIDTH_X = 99;
		public const int CHART1_WIDTH_Y = 277;
		public const int CHART1_APP_BASE_OFFSET_X = 10;
		public const int CHART1_APP_BASE_OFFSET_Y = 10;

		///' <summary>
		///' グラフピクチャーボックス１
		///' </summary>
		///' <remarks></remarks>
		public PictureBox Pb3100;

		///' <summary>
		///' グラフピクチャーボックス２
		///' </summary>
		///' <remarks></remarks>
		public PictureBox Pb3200;

		///' <summary>
		///' グラフ表示情報
		///' </summary>
		///' <remarks></remarks>
		public StructChartSet_Class[] ChartSet1;

		///' <summary>
		///' 入力データ種類
		///' </summary>
		///' <remarks></remarks>
		public IN_DATA_KIND_Enum ChartInKind;

		///' <summary>
		///' 表示を行うか
		///' </summary>
		///' <remarks></remarks>
		public bool[] VTH_DispEnableFlag;

		///' <summary>
		///' Frame1用キャンバス
		///' </summary>
		///' <remarks></remarks>
		public Bitmap Canvas1;

		///' <summary>
		///' Frame2用キャンバス
		///' </summary>
		///' <remarks></remarks>
		public Bitmap Canvas2;

		///' <summary>
		///' Frame1用描写オブジェクト
		///' </summary>
		///' <remarks></remarks>
		public Graphics Graphics1;

		///' <summary>
		///' Frame2用描写オブジェクト
		///' </summary>
		///' <remarks></remarks>
		public Graphics Graphics2;

		///' <summary>
		///' レンジ調整の設定と状態のフラグ
		///' </summary>
		///' <remarks></remarks>
		public RangeSetting_Enum RangeSetting;

		///' <summary>
		///' 風速用ラジオボタンのパネル
		///' </summary>
		///' <remarks></remarks>
		public Panel Panel3410;

		///' <summary>
		///' 風速用ラジオボタンのタイトル
		///' </summary>
		///' <remarks></remarks>
		public Label label3410;

		///' <summary>
		///' 風速用ラジオボタン0
		///' </summary>
		///' <remarks></remarks>
		public RadioButton radioButton3410;

		///' <summary>
		///' 風速用ラジオボタン1
		///' </summary>
		///' <remarks></remarks>
		public RadioButton radioButton3411;

		///' <summary>
		///' 風速用ラジオボタン2
		///' </summary>
		///' <remarks></remarks>
		public RadioButton radioButton3412;

		///' <summary>
		///' 風速用ラジオボタン3
		///' </summary>
		///' <remarks></remarks>
		public RadioButton radioButton3413;

		///' <summary>
		///' 風速用ラジオボタン4
		///' </summary>
		///' <remarks></remarks>
		public RadioButton radioButton3414;

		///' <summary>
		///' 温度用ラジオボタンのパネル
		///' </summary>
		///' <remarks></remarks>
		public Panel Panel3420;

		///' <summary>
		///' 温度用ラジオボタンのタイトル
		///' </summary>
		///' <remarks></remarks>
		public Label label3420;

		///' <summary>
		///' 温度用ラジオボタン0
		///' </summary>
		///' <remarks></remarks>
		public RadioButton radioButton3420;

		///' <summary>
		///' 温度用ラジオボタン1
		///' </summary>
		///' <remarks></remarks>
		public RadioButton radioButton3421;

		///' <summary>
		///' 温度用ラジオボタン2
		///' </summary>
		///' <remarks></remarks>
		public RadioButton radioButton3422;

		///' <summary>
		///' 温度用ラジオボタン3
		///' </summary>
		///' <remarks></remarks>
		public RadioButton radioButton3423;

		///' <summary>
		///' チャート線情報
		///' </summary>
		///' <remarks></remarks>
		public List<Color> ChartLineColor;

		///' <summary>
		///' チャートキーラベル
		///' </summary>
		///' <remarks></remarks>
		public List<string> ChartVTH_KeyStr;

		///' <summary>
		///' チャート用パネル
		///' </summary>
		///' <remarks></remarks>
		public Panel Panel3000;

		///' <summary>
		///' グラフキー用Lock
		///' </summary>
		///' <remarks></remarks>
		public object ChKey_EachLock;

		///' <summary>
		///' グラフキー用パネルのLock
		///' </summary>
		///' <remarks></remarks>
		public object Key3430EachLock;

		///' <summary>
		///' グラフ描画用データ
		///' </summary>
		///' <remarks></remarks>
		public List<StructChartData_Class>[] ListChartData1;

		///' <summary>
		///' スレッド動作フラグ
		///' </summary>
		///' <remarks></remarks>
		public bool DoFlag1;

		///' <summary>
		///' ユニット動作用スレッド情報
		///' </summary>
		///' <remarks></remarks>
		public Thread Thread1;

		///' <summary>
		///' スレッド１・ＩＤ
		///' </summary>
		///' <remarks></remarks>
		public int Thread1_ID;

		///' <summary>
		///' スレッド１・ステータス
		///' </summary>
		///' <remarks></remarks>
		public ThreadInfoEnum ThreadState;

		///' <summary>
		///' Stopwatch for control Update Interval
		///' </summary>
		///' <remarks></remarks>
		public Stopwatch ChartSw;

		///' <summary>
		///' 再描画フラグ 
		///' </summary>
		///' <remarks></remarks>
		public bool ReDrawFlag;

		///' <summary>
		///' 開始か中止かのフラグ
		///' </summary>
		///' <remarks></remarks>
		public bool StartStopFlag;

		///' <summary>
		///' 上下限値風速1
		///' </summary>
		///' <remarks></remarks>
		public readonly List<UpperLowerLimit_Class> V_Limit_mps;

		///' <summary>
		///' 上下限値風速1
		///' </summary>
		///' <remarks></remarks>
		public readonly List<UpperLowerLimit_Class> V_Limit_FPM;

		///' <summary>
		///' 上下限値温度1
		///' </summary>
		///' <remarks></remarks>
		public readonly List<UpperLowerLimit_Class> T_Limit_C;

		///' <summary>
		///' 上下限値温度1
		///' </summary>
		///' <remarks></remarks>
		public readonly List<UpperLowerLimit_Class> T_Limit_F;

		///' <summary>
		///' 上下限値湿度1
		///' </summary>
		///' <remarks></remarks>
		public readonly List<UpperLowerLimit_Class> H_Limit;

		///' <summary>
		///' グラフ更新用Lock
		///' </summary>
		///' <remarks></remarks>
		public object ChartDrawLock;

		///' <summary>
		///' 再入防止フラグ
		///' </summary>
		///' <remarks></remarks>
		private bool PreventReEntryFlag = false;
		///' <summary>
		///' データ作成一時用
		///' </summary>
		///' <remarks></remarks>
		private StructChartData_Class UnitChartData;

		///' <summary>
		///' 親情報
		///' </summary>
		///' <remarks></remarks>
		public BaseForm Form1Obj;

		///' <summary>
		///' Chart2Framの値軸基準のドットＸ
		///' </summary>
		///' <remarks></remarks>
		public List<int> FrameBlockDivAxesX;

		///' <summary>
		///' Chart2Framの値軸基準のドットＹ
		///' </summary>
		///' <remarks></remarks>
		public List<int> FrameBlockDivAxesY;

		///' <summary>
		///' Chart2Framの時間軸
		///' </summary>
		///' <remarks></remarks>
		public List<DateTime> FrameBlockDivTimeX;

		///' <summary>
		///' 横の描写開始位置
		///' </summary>
		///' <remarks></remarks>
		public int HorizontalFlowCnt = 0;

		///' <summary>
		///' FrameBlockDivSpan
		///' </summary>
		///' <remarks></remarks>
		public int FrameBlockDivSpan;

		///' <summary>
		///' チャート１更新処理
		///' </summary>
		///' <remarks></remarks>
		public void Frame1Ref()
		{
			// ------------描画値クリア
			Graphics1.Clear(Color.AliceBlue);
			// --------------フレームの描写
			Frame1Drawing();
			// --------------イメージを画面に反映（前のイメージは解放）
			Image OldImage = Pb3100.Image;
			// The new Canvas1 goes into the picture box before the old image is disposed.
			// GdiImageClear deliberately skips disposing the bitmap currently on screen, so it is
			// released here once it has been replaced.
			Pb3100.Image = Canvas1;
			// The reference check keeps a repeat call with the same Canvas1 from disposing the
			// bitmap that was just assigned.
			if (OldImage != null && OldImage != Canvas1) {
				OldImage.Dispose();
			}
		}

		///' <summary>
		///' チャート２更新処理
		///' </summary>
		///' <remarks></remarks>
		public void Frame2Draw()
		{
			// ------------イメージ全体をクリアする
			GdiImageClear();
			///' -----------縦軸と横軸を描く。
			SolidBrush B1 = new SolidBrush(Color.White);
			// GdiImageClear has just created fresh bitmaps for both frames. Here the plot interior
			// is filled white, inset by one pixel so the black border drawn at the end sits on the
			// AliceBlue background.
			Graphics2.FillRectangle(
				B1,
				CHART2_APP_BASE_OFFSET_X + 1,
				CHART2_APP_BASE_OFFSET_Y + 1,
				APP_FRAME_WIDTH_X - 1,
				APP_FRAME_WIDTH_Y - 1
			);
			///' ------------縦軸のラベル
			Frame2Draw_LabelY(
				CHART2_APP_BASE_OFFSET_X,
				CHART2_APP_BASE_OFFSET_Y,
				APP_FRAME_WIDTH_X,
				APP_FRAME_WIDTH_Y
			);
			///' ------------補助線の描写
			Frame2Draw_SubLineY_All(
				CHART2_APP_BASE_OFFSET_X,
				CHART2_APP_BASE_OFFSET_Y,
				APP_FRAME_WIDTH_X,
				APP_FRAME_WIDTH_Y
			);
			///' -----------時間軸のラベルと補助線を描く
			Frame2Draw_LabelX_All(
				CHART2_APP_BASE_OFFSET_X,
				CHART2_APP_BASE_OFFSET_Y,
				APP_FRAME_WIDTH_X,
				APP_FRAME_WIDTH_Y
			);

			///' ------------グラフを描写する測定結果保存している変数からデータを取り出し描写対象フラグ
			///' -------------を認識してデータを取り出す。
			Frame2Draw_DataDraw();
			///' ピクチャーボックスイメージを取得した描写イメージから更新する。
			Pen P1 = new Pen(Color.Black, 1.0F);

			// The border is drawn after the data lines, so lines touching the plot edge cannot
			// cover it.
			Graphics2.DrawRectangle(
				P1,
				CHART2_APP_BASE_OFFSET_X,
				CHART2_APP_BASE_OFFSET_Y,
				APP_FRAME_WIDTH_X,
				APP_FRAME_WIDTH_Y
			);
			///' イメージを画面に反映（前のイメージは解放）
			Image OldImage = Pb3200.Image;
			// Only Pb3200 is updated here. Because GdiImageClear also allocated a new Canvas1,
			// Pb3100 keeps showing its previous bitmap until Frame1Ref assigns the new one.
			Pb3200.Image = Canvas2;
			if (OldImage != null && OldImage != Canvas2) {
				OldImage.Dispose();
			}
			// The brush and pen are disposed only on this normal path. An exception thrown while
			// drawing skips these lines and is swallowed by OnTickTimer_ChartForms.
			B1.Dispose();
			P1.Dispose();
		}

		///' <summary>
		///' ラジオボタンが押された時
		///' </summary>
		///' <param name="sender"></param>
		///' <param name="e"></param>
		///' <remarks></remarks>
		private void radioButton341N_CheckedChanged(Object sender, EventArgs e)
		{
			// Changes made before BaseForm.FormLoadCompleted reaches 2 do not request a redraw.
			// This includes the Checked changes made while the controls are being set up.
			if (BaseForm.FormLoadCompleted < 2) {
				return;
			}
			// CheckedChanged fires both for the button that loses the check and for the one that
			// gains it. Only the newly checked button gets past this test, so each switch produces
			// a single request.
			RadioButton RadioBtnTmp = (RadioButton)sender;
			if (!RadioBtnTmp.Checked) {
				return;
			}
			// While the chart is running, DoWork1 redraws on its own timing. When stopped, the
			// flag is picked up on the loop's next 200 ms poll and cleared after the redraw.
			if (!StartStopFlag) {
				ReDrawFlag = true;
			}
		}

		///' <summary>
		///' ラジオボタンが押された時
		///' </summary>
		///' <param name="sender"></param>
		///' <param name="e"></param>
		///' <remarks></remarks>
		private void radioButton342N_CheckedChanged(Object sender, EventArgs e)
		{
			// Same gating as the wind-speed handler, for the temperature scale buttons.
			if (BaseForm.FormLoadCompleted < 2) {
				return;
			}
			RadioButton RadioBtnTmp = (RadioButton)sender;
			if (!RadioBtnTmp.Checked) {
				return;
			}
			if (!StartStopFlag) {
				ReDrawFlag = true;
			}
		}

		///' <summary>
		///' グラフを描画するパネルを指定色で塗る
		///' </summary>
		///' <param name="ClearColor"></param>
		///' <remarks></remarks>
		public void Chart2Clear(Color ClearColor)
		{
			// Uses literal coordinates rather than the CHART2 constants, painting a 441x259 block
			// whose top-left is (131,284) on Canvas2.
			SolidBrush B1 = new SolidBrush(ClearColor);
			Graphics2.FillRectangle(
				B1,
				131,
				284,
				441,
				259
			);
			B1.Dispose();
		}

		///' <summary>
		///' グラフキーの表示を更新
		///' </summary>
		///' <param name="HubNo"></param>
		///' <param name="ChNo"></param>
		///' <remarks></remarks>
		public void ChKey_DispRefEach(int HubNo, int ChNo)
		{
			// Reads the per-channel display flag of the given hub and hands it to BaseForm to
			// paint that channel's key. HubNo must index an entry that GdiImageDrawInit has
			// already created.
			bool DispFlag = ChartSet1[HubNo].DispEnableFlag[ChNo];
			Form1Obj.ChartKeyImageSetChEach(ChNo, DispFlag);
		}

		///' <summary>
		///' グラフキーの表示更新 
		///' </summary>
		///' <param name="InternalUnitNo"></param>
		///' <remarks></remarks>
		public void ChKey_DispRef(int InternalUnitNo)
		{
			// The lock is taken separately for each channel, so other key updates can interleave
			// between channels rather than waiting for the whole row.
			for (int ChNo = 0; ChNo < CONST.EACH_HUB_CH_MAX_VOL; ChNo++) {
				lock (ChKey_EachLock) {
					ChKey_DispRefEach(InternalUnitNo, ChNo);
				}
			}
		}

		///' <summary>
		///' V/T/H グラフ描写更新 
		///' </summary>
		///' <remarks></remarks>
		public void VTH_PictureBox_DispRef()
		{
			// Walks the kinds from VTH_Enum.KIND_V while the integer value stays below
			// EACH_VTH_MAX_VOL, using that value as the index into VTH_DispEnableFlag and as the
			// key number passed to BaseForm.
			for (VTH_Enum ChNo = VTH_Enum.KIND_V; (int)ChNo < CONST.EACH_VTH_MAX_VOL; ChNo++) {
				bool DispFlag = VTH_DispEnableFlag[(int)ChNo];
				lock (Key3430EachLock) {
					Form1Obj.ChartKeyImageSetVTH_Each((int)ChNo, DispFlag);
				}
			}
		}

		///' <summary>
		///' レンジ設定キーが押された時
		///' </summary>
		///' <remarks></remarks>
		public void RangeSetKey_Click()
		{
			///' 音を鳴らす
			Form1Obj.ScreenSaverKeyClickSoundBase();

			// The confirmation text depends on the current mode: one resource string for automatic
			// and another for manual.
			String MsgBoxStr = "";
			RangeSetting_Enum DispRangeSetting = RangeSetting;
			switch (DispRangeSetting) {
				///'自動
				case RangeSetting_Enum.AUTOMATIC:
					MsgBoxStr = Properties.Resources.CHART_RENGE_STR1;
					break;
				//'手動
				case RangeSetting_Enum.MANUAL:
					MsgBoxStr = Properties.Resources.CHART_RENGE_STR2;
					break;
			}

			///' チャートのレンジ設定を変更すると現在のタイミングでデータを書き直すので
			///' 確認を出す
			var F1 = new FormMbox2(
				MsgBoxStr,
				MBOX_KEY_Enum.YES,
				MBOX_KEY_Enum.NO
			);
			// ShowDialog blocks until the user answers. The answer is read before Dispose, because
			// the dialog object is released afterwards.
			F1.ShowDialog();
			MBOX_KEY_Enum msgBoxRetVal = F1.Mbox_GetValue();
			F1.Dispose();

			///' "いいえ"なら何もしない
			if (msgBoxRetVal == MBOX_KEY_Enum.NO) {
				// Only an explicit NO cancels. Any other returned value goes on to switch the
				// mode.
				return;
			}

			///' "はい"なら書き換える
			RangeSetting_Enum NowRange = DispRangeSetting == RangeSetting_Enum.MANUAL
				? RangeSetting_Enum.AUTOMATIC : RangeSetting_Enum.MANUAL;
			// Toggles the mode: MANUAL becomes AUTOMATIC, and any other value becomes MANUAL.
			// RangeSetKey1 then enables or disables the scale buttons to match.
			RangeSetKey1(NowRange);
		}

		///' <summary>
		///' データ描写直前にデータ作成
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <remarks></remarks>
		public void DataMake(int UnitNo)
		{
			///' データをクリアする
			for (int ChNo = 0; ChNo < CONST.EACH_HUB_CH_MAX_VOL; ChNo++) {
				// The display lists are rebuilt from scratch on every call. Every stored sample is
				// therefore rescaled with the current axis limits, so a scale change applies to
				// the whole visible history at once.
				ChartSet1[UnitNo].DispData[ChNo].Clear();
				ChartSet1[UnitNo].DispTime.Clear();
			}

			///' ボリュームのサンプリング
			int LastScanCh = -1;
			// The enabled-channel count always comes from the selected hub, whatever UnitNo was
			// passed. OnTickTimer_ChartForms passes that same hub.
			int HubNo = BaseForm.Msr.SelectHubNo;
			int ChVol = HubKey_ChVolGet(HubNo, ref LastScanCh);
			///' ボリュームが無い場合
			if (ChVol < 1) {
				return;
			}

			///' 2以上の場合 
			IN_DATA_KIND_Enum NowChartInKind;
			RangeSetting_Enum NowRangeSetting;
			// Automatic rescaling runs only with two or more enabled channels. In single-channel
			// mode each of V/T/H uses the scale chosen by its own radio buttons.
			if (ChVol != 1) {
				NowChartInKind = ChartInKind;
				NowRangeSetting = RangeSetting;
				///' 自動レンジ設定の場合
				if (NowRangeSetting == RangeSetting_Enum.AUTOMATIC) {
					///' データ取り出しごとにスケーリングを行う
					RangeAuto(UnitNo, NowChartInKind);
				}
			}

			// DispTime was cleared above and nothing in between adds to it, so this equality holds
			// when the unit has no stored samples. In that case the method returns with empty
			// lists.
			int DataVol = ListChartData1[UnitNo].Count;
			if (DataVol == ChartSet1[UnitNo].DispTime.Count) {
				///' データがすでに保存されている場合は他のユニットと表示を
				///' 隔離するために新しいデータは作成しない
				return;
			}

			///' データを時系列にユニットデータの順番に作る際には
			///' 表示時間列に同時刻のものを並べる
			///' 表示が１データ分遅れるが意図的にそうする
			///' 
			///' 格納されたデータの数だけ順次取り出し時系列で追加していく
			int DataListVol = ListChartData1[UnitNo].Count;
			// Each stored sample is copied into the shared UnitChartData field before
			// DataMakeCycle runs. DataMakeEach and DataMakeAddTime read that field rather than a
			// parameter, so this assignment must come first.
			for (int DataIndex = 0; DataIndex < DataListVol; DataIndex++) {
				///' 表示用データ作成
				UnitChartData = ListChartData1[UnitNo][DataIndex];

				///' 計算して時系列に並べる
				DataMakeCycle(UnitNo);
			}
		}

		///' <summary>
		///' CHART2DRAWの描く内容を読込、更新
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <remarks></remarks>
		public void DataMakeCycle(int UnitNo)
		{
			// The mode is recomputed for every stored sample. One enabled channel feeds series
			// slots 0 to 2 with its V, T and H values; otherwise each enabled channel feeds its
			// own series. One time label is then appended per sample.
			int LastScanCh = -1;
			int HubNo = BaseForm.Msr.SelectHubNo;
			int ChVol = HubKey_ChVolGet(HubNo, ref LastScanCh);
			///' ボリュームが１か
			if (ChVol == 1) {
				DataMakeMultiVTH(UnitNo, LastScanCh);
			} else {
				DataMakeStandard(UnitNo);
			}
			DataMakeAddTime(UnitNo);
		}

		///' <summary>
		///' データリスト初期化 
		///' </summary>
		///' <remarks></remarks>
		public void GdiChartDataInit()
		{
			// Replaces every hub's list with a new empty one, discarding all stored history.
			for (int HubNo = 0; HubNo < CONST.HUB_UNIT_MAX_VOL; HubNo++) {
				///' リスト初期化
				ListChartData1[HubNo] = new List<StructChartData_Class>();
				///' リストクリア
				ListChartData1[HubNo].Clear();
			}
		}

		///' <summary>
		///' データリスト初期化クリアのみ
		///' </summary>
		///' <remarks></remarks>
		public void GdiChartDataClear()
		{
			// Empties the existing lists without replacing them. GdiChartDataInit must have
			// created them first.
			for (int HubNo = 0; HubNo < CONST.HUB_UNIT_MAX_VOL; HubNo++) {
				ListChartData1[HubNo].Clear();
			}
		}

		///' <summary>
		///' データセーブ 
		///' </summary>
		///' <param name="HubNo"></param>
		///' <param name="SaveData"></param>
		///' <remarks></remarks>
		public void GdiChartDataSave(int HubNo, StructChartData_Class SaveData)
		{
			///' データ保存
			ListChartData1[HubNo].Add(SaveData);
			///' 長さが描写点数を超える場合は切る
			while (ListChartData1[HubNo].Count > APP_FRAME_WIDTH_X) {
				// Keeps at most 412 samples per hub. For example, the 413th Add removes the oldest
				// sample, so the plot scrolls left by one pixel per new sample.
				ListChartData1[HubNo].RemoveAt(0);
			}
		}

		///' <summary>
		///' スレッド処理 
		///' </summary>
		///' <remarks></remarks>
		public void DoWork1()
		{
			///' スレッドの状態をセットする
			ThreadState = ThreadInfoEnum.RUNNING;
			// The thread id and RUNNING state are recorded so that Thread1WaitExitChk can tell a
			// running loop from a finished one.
			Thread1_ID = Thread.CurrentThread.ManagedThreadId;
			ChartSw.Reset();
			ChartSw.Start();
			// Starting at -1 guarantees a draw on the first running pass. Elapsed.Seconds is only
			// the 0 to 59 seconds component, so the comparison fires whenever the displayed second
			// changes.
			int NowElapsedSec = -1;
			int Flag_500ms = 0;
			///' 停止信号チェック
			while (true) {
				// The loop ends when DoFlag1 is cleared or when BaseForm.FormLoadCompleted drops
				// below 1. The 200 ms sleep means a change of second is noticed within about 200
				// ms.
				if (BaseForm.FormLoadCompleted < 1 || !DoFlag1) {
					break;
				}
				///' CPU解放
				Thread.Sleep(200);

				///' 正常にシステムが起動した場合
				if (BaseForm.FormLoadCompleted >= 2) {
					///' 停止している場合
					if (!StartStopFlag) {

						///' 外部から操作があった場合
						if (ReDrawFlag) {
							///' 更新
							Form1Obj.Invoke(
								new Action(
									() => {
										// Drawing touches controls and GDI objects owned by the UI
										// thread, so it runs there through Invoke. Invoke waits
										// until the redraw has finished.
										OnTickTimer_ChartForms();
									}
								)
							);
							// The flag is reset only after the Invoke returns. A request raised
							// during that redraw, such as one from RangeAuto through
							// DataMakeReDrawManual, is cleared here too.
							ReDrawFlag = false;
						}
					}
					///' チャート描画中である場合
					else if (Form1Obj.OperationInfo()) {
						// Running branch: OperationInfo reports that a measurement operation is
						// active, so the chart follows the clock.
						int NowTimerSec = ChartSw.Elapsed.Seconds;

						///' 1秒間に1回の描画処理
						if (NowElapsedSec != NowTimerSec) {
							NowElapsedSec = NowTimerSec;

							///' チャートのマルチVTH同期表示の場合
							if (Form1Obj.OperationMsrIntervalLimitChk()) {
								///' 描画処理を実行する
								Form1Obj.Invoke(
									new Action(
										() => {
											OnTickTimer_ChartForms();
										}
									)
								);
							}

							///' チャートのマルチVTH同期表示でない場合
							else {
								// Otherwise Flag_500ms, toggled once per second change, allows
								// only every other change to draw. For example, seconds 0, 1, 2
								// and 3 see the flag at 0, 1, 0 and 1, so draws happen at 0 and 2.
								if (!Form1Obj.OperationMsrIntervalLimitChk()) {
									///' 2回に1回の判定
									if (Flag_500ms == 0) {
										///' 描画処理を実行する
										Form1Obj.Invoke(
											new Action(
												() => {
													OnTickTimer_ChartForms();
												}
											)
										);
									}
								}
							}

							///' 判定フラグ切り替え
							Flag_500ms ^= 1;
						}
					}

					///' チャート描画中でない場合
					else {
						///' ストップ
						StartStopFlag = false;
						// When the measurement operation has ended while the chart was running,
						// the chart stops itself. The start/stop key is repainted on the UI
						// thread, and a pending redraw request is still honoured.
						Form1Obj.Invoke(
							new Action(
								() => StartStopKey_DispRef(StartStopFlag)
							)
						);

						///' 外部から操作があった場合
						if (ReDrawFlag) {
							///' 更新
							Form1Obj.Invoke(
								new Action(
									() => {
										OnTickTimer_ChartForms();
									}
								)
							);
							ReDrawFlag = false;
						}
					}
				}
			}
			///' スレッド状況をセット
			DoFlag1 = false;
			// STOPPED is what lets Thread1WaitExitChk join the thread. DoFlag1 is forced false so
			// a later Thread1Start is required to run the loop again.
			ThreadState = ThreadInfoEnum.STOPPED;
			ChartSw.Stop();
		}

		///' <summary>
		///' スレッドを作る 
		///' </summary>
		///' <remarks></remarks>
		public void Thread1Start()
		{
			///' 動作フラグ
			ThreadState = ThreadInfoEnum.UNSTARTED;
			// DoFlag1 must be true before Start, or DoWork1 would exit on its first check.
			DoFlag1 = true;
			///' スレッド作成
			Thread1 = new Thread(new ThreadStart(this.DoWork1));
			// As a background thread, it does not keep the process alive on exit. BelowNormal
			// priority lets it yield to UI work.
			Thread1.IsBackground = true;
			///' スレッド優先順位の設定
			Thread1.Priority = ThreadPriority.BelowNormal;
			Thread1.Name = "Chart1";
			Thread1.Start();
		}

		///' <summary>
		///' スレッド終了確認
		///' </summary>
		///' <returns></returns>
		///' <remarks></remarks>
		public bool Thread1WaitExitChk()
		{
			// Returns true once there is nothing left to wait for: no thread was ever created, or
			// the loop has reported STOPPED or is still marked UNSTARTED.
			bool RetBool = false;
			///' なにもしていない場合
			if (Thread1 == null) {
				ThreadState = ThreadInfoEnum.UNSTARTED;
				RetBool = true;
			}

			///' 停止したていた場合
			else if (ThreadState == ThreadInfoEnum.STOPPED || ThreadState == ThreadInfoEnum.UNSTARTED) {
				// Join blocks until DoWork1 returns, which needs DoFlag1 false or
				// FormLoadCompleted below 1. Abort is then called on the finished thread, and the
				// state goes back to UNSTARTED.
				Thread1.Join();
				Thread1.Abort();
				ThreadState = ThreadInfoEnum.UNSTARTED;
				RetBool = true;
			}

			///' 動作中の場合
			else {
				// The loop is still running, so the caller must poll again.
				RetBool = false;
			}
			return RetBool;
		}

		///' <summary>
		///' スレッド終了待ち
		///' </summary>
		///' <remarks></remarks>
		public void Thread1WaitExit()
		{
			// Polls every 100 ms and pumps messages with DoEvents. When called on the UI thread
			// this lets a pending Form1Obj.Invoke from DoWork1 complete, so the loop can reach its
			// exit check. The caller must clear DoFlag1 first, because this method does not.
			while (true) {
				///' スレッドが停止しているか
				bool ChkStop = Thread1WaitExitChk();
				///' 停止確認ならループを抜ける
				if (ChkStop) {
					break;
				}

				///' 少し待つ
				Thread.Sleep(100);
				///' メッセージループキック
				Application.DoEvents();
			}
		}

		///' <summary>
		///' スタートストップを切り替える
		///' </summary>
		///' <remarks></remarks>
		public bool StartStopMgt()
		{
			// Start is attempted only when stopped and stop only when running. The returned value
			// is the flag after the attempt, which stays false if StartMgt refuses.
			if (!StartStopFlag) {
				///' スタートさせる
				StartMgt();
			} else {
				///' ストップさせる
				StopMgt();
			}
			///' キー表示更新
			StartStopKey_DispRef(StartStopFlag);

			return StartStopFlag;
		}

		///' <summary>
		///' 開始
		///' </summary>
		///' <remarks></remarks>
		public bool StartMgt()
		{
			///' 他に自動測定かブザー測定している場合は動作してはならない
			if (!Form1Obj.OperationInfo() && !Form1Obj.OperationBtn_Click_Flag) {
				// No measurement operation is active and the operation button flag is not set. The
				// user is told the chart cannot start, and the unchanged flag is returned.
				FormMbox2 Dlg_Obj = new FormMbox2(
					Properties.Resources.MessageBox_NotStart1,
					MBOX_KEY_Enum.OK,
					MBOX_KEY_Enum.NOT_APPLICABLE
				);
				Dlg_Obj.ShowDialog();

				Dlg_Obj.Dispose();
				return StartStopFlag;
			}

			///' チャート側の描画を開始する
			StartStopFlag = true;

			///' 同期表示またはチャートを表示している場合
			if (!Form1Obj.OperationMsrIntervalLimitChk()) {
				// Outside the interval-limited mode, starting the chart switches BaseForm to
				// standard priority. StopMgt reverses this with SetPriority_Msr.
				Form1Obj.OperationPriority_Standard();
			}

			///' チャートをスタートする
			GdiImageDrawInit();

			///' 横軸時間データを取る
			string NowTimeStr = DateTime.Now.ToString("HH:mm:ss");
			// GdiImageDrawInit has just reset ChartSet1 and discarded all history. Each unit is
			// seeded with one shared time label and a zero point per channel, so every list starts
			// with one entry.
			for (int UnitNo = 0; UnitNo < CONST.HUB_UNIT_MAX_VOL; UnitNo++) {
				///' 時刻用配列に時刻を格納
				ChartSet1[UnitNo].DispTime.Add(NowTimeStr);
				///' ＶＴＨ用保存データ領域の確保
				for (int VTH_No = 0; VTH_No < CONST.EACH_HUB_CH_MAX_VOL; VTH_No++) {
					ChartSet1[UnitNo].DispData[VTH_No].Add(0);
				}
			}

			///' ユニット数分ループして、候補をしらべる
			for (int UnitNo = 0; UnitNo < CONST.HUB_UNIT_MAX_VOL; UnitNo++) {
				for (int ChNo = 0; ChNo < CONST.EACH_HUB_CH_MAX_VOL; ChNo++) {
					bool VpossibleFlag = false;
					bool TpossibleFlag = false;
					bool HpossibleFlag = false;

					// A channel qualifies for wind speed only when its status is NORMAL or
					// ERR_MEAS_OVER and its possible flag is true. The temperature and humidity
					// tests below follow the same rule.
					if (BaseForm.Hub.ListHub[UnitNo].ProbeVR_Status[ChNo] ==
						ProbeStatusEnum.NORMAL ||
						ProbeStatusEnum.ERR_MEAS_OVER ==
						BaseForm.Hub.ListHub[UnitNo].ProbeVR_Status[ChNo]
					) {
						if (BaseForm.Hub.ListHub[UnitNo].ProbeVRpossible[ChNo] == true) {
							VpossibleFlag = true;
						}
					}
					if (BaseForm.Hub.ListHub[UnitNo].ProbeTR_Status[ChNo] ==
						ProbeStatusEnum.NORMAL ||
						ProbeStatusEnum.ERR_MEAS_OVER ==
						BaseForm.Hub.ListHub[UnitNo].ProbeTR_Status[ChNo]
					) {
						if (BaseForm.Hub.ListHub[UnitNo].ProbeTRpossible[ChNo] == true) {
							TpossibleFlag = true;
						}
					}
					if (BaseForm.Hub.ListHub[UnitNo].ProbeHR_Status[ChNo] ==
						ProbeStatusEnum.NORMAL ||
						ProbeStatusEnum.ERR_MEAS_OVER ==
						BaseForm.Hub.ListHub[UnitNo].ProbeHR_Status[ChNo]
					) {
						if (BaseForm.Hub.ListHub[UnitNo].ProbeHRpossible[ChNo] == true) {
							HpossibleFlag = true;
						}
					}

					// These eligibility flags are what DataMakeStandard and RangeAutoMaxScanning
					// use to skip channels for the current kind.
					ChartSet1[UnitNo].Vpossible[ChNo] = VpossibleFlag;
					ChartSet1[UnitNo].Tpossible[ChNo] = TpossibleFlag;
					ChartSet1[UnitNo].Hpossible[ChNo] = HpossibleFlag;

					///' 描画更新
					if (ChNo >= 0) {
						// Each channel key is repainted under the same per-channel lock used by
						// ChKey_DispRef.
						lock (ChKey_EachLock) {
							ChKey_DispRefEach(UnitNo, ChNo);
						}
					}
				}
			}

			///' チャート１更新処理
			Frame1Ref();

			///' チャートの標準測定をセットする
			VTH_StandardSet(ChartInKind);
			// GdiImageDrawInit cleared all V/T/H flags. This call restores exactly one of them
			// from ChartInKind and requests a redraw.
			return StartStopFlag;
		}

		///' <summary>
		///' 終了  
		///' </summary>
		///' <remarks></remarks>
		public bool StopMgt()
		{
			///' チャート側の描画を終了する
			StartStopFlag = false;

			///' 同期表示で無い場合は _
			///' メイン画面で指定されている通信時間間隔設定を有効にする
			if (!Form1Obj.OperationMsrIntervalLimitChk()) {
				// Outside the interval-limited mode, the communication interval chosen on the main
				// screen takes effect again.
				Form1Obj.SetPriority_Msr();
			}
			return StartStopFlag;
		}

		///' <summary>
		///' 開始停止キーの描写更新
		///' </summary>
		///' <param name="StartStopFlag"></param>
		///' <remarks></remarks>
		public void StartStopKey_DispRef(bool StartStopFlag)
		{
			// The parameter shadows the field of the same name, so callers decide which state is
			// painted.
			Form1Obj.ChartKeyImageSetStartStop(StartStopFlag);
		}

		///' 始め
		public void Init()
		{
			///' レンジ設定
			RangeSetting = RangeSetting_Enum.AUTOMATIC;

			///' 部品作成
			GdiPartsInit();
			///' イメージ初期化
			GdiImageDrawInit();

			///' グラフキー更新
			ChKey_DispRef(BaseForm.Msr.SelectHubNo);

			///' 開始停止キー更新
			StartStopKey_DispRef(false);

			///' マーキングラインを最初に位置するようにする
			RadioButton_V_MarkPosSet(RadioButton_V_MarkPos_Default);
			// GdiPartsInit must already have created the radio buttons. These calls start both
			// scales at their smallest range, position 0.
			RadioButton_T_MarkPosSet(RadioButton_T_MarkPos_Default);

			///' V/T/H標準設定
			ChartInKind = IN_DATA_KIND_Enum.KIND_VR;
			// The chart always starts on wind speed. VTH_StandardSet also repaints the legend,
			// recomputes the value grid positions and requests data. RangeSetKey1 then applies
			// automatic mode, and the thread is started last so it sees fully built state.
			VTH_StandardSet(ChartInKind);

			///' レンジ設定更新 
			RangeSetKey1(RangeSetting);

			///' チャート１更新処理
			Frame1Ref();

			///' スレッド作成
			Thread1Start();
		}

		///' <summary>
		///' Yの左右を取得する 
		///' </summary>
		///' <param name="MinY"></param>
		///' <param name="MaxY"></param>
		///' <remarks></remarks>
		public void RangeAuto_AxisMinMaxGetY(
			IN_DATA_KIND_Enum ChartKindLocal,
			ref double MinY,
			ref double MaxY
		)
		{
			// The default label falls into the wind-speed branch, so any unlisted kind uses
			// wind-speed limits.
			int Pk504CntLocal;
			int Pk505CntLocal;

			///'風速
			switch (ChartKindLocal) {
				case IN_DATA_KIND_Enum.KIND_VR:
				default:
					int MarkPos = RadioButton_V_MarkPosGet();
					// Pk504Cnt 0 selects the m/s table and any other value selects FPM. The scale
					// index comes from the checked wind-speed button, 0 to 4.
					Pk504CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt;
					///' m/s
					if (Pk504CntLocal == 0) {
						MaxY = V_Limit_mps[MarkPos].Upper;
						MinY = V_Limit_mps[MarkPos].Lower;
					}
					///' FPM
					else {
						MaxY = V_Limit_FPM[MarkPos].Upper;
						MinY = V_Limit_FPM[MarkPos].Lower;
					}
					break;
				///'温度
				case IN_DATA_KIND_Enum.KIND_T:
					// Temperature positions come back as 0 to 2, so only the first three
					// temperature table entries are read here.
					MarkPos = RadioButton_T_MarkPosGet();
					// Pk505Cnt 0 selects °C and any other value selects °F.
					Pk505CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt;
					///' ℃
					if (Pk505CntLocal == 0) {
						MaxY = T_Limit_C[MarkPos].Upper;
						MinY = T_Limit_C[MarkPos].Lower;
					}
					///' ゜F
					else {
						MaxY = T_Limit_F[MarkPos].Upper;
						MinY = T_Limit_F[MarkPos].Lower;
					}
					break;
				///'湿度
				case IN_DATA_KIND_Enum.KIND_H:
					// Humidity always uses its single fixed range of 0 to 100.
					MaxY = H_Limit[0].Upper;
					MinY = H_Limit[0].Lower;
					break;
			}
		}

		///' <summary>
		///' Yの左右を取得する 
		///' </summary>
		///' <param name="MinY"></param>
		///' <param name="MaxY"></param>
		///' <remarks></remarks>
		public void Frame2_AxisMinMaxGetY(
			IN_DATA_KIND_Enum ChartKindLocal,
			ref double MinY,
			ref double MaxY
		)
		{
			int HubNo = BaseForm.Msr.SelectHubNo;
			int Pk504CntLocal;
			int Pk505CntLocal;

			///' 風速
			switch (ChartKindLocal) {
				case IN_DATA_KIND_Enum.KIND_VR:
				default:
					// Reads the same tables and button positions as RangeAuto_AxisMinMaxGetY. This
					// version serves the data-scaling and label-drawing paths.
					int MarkPos = RadioButton_V_MarkPosGet();
					Pk504CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt;

					///' m/s
					if (Pk504CntLocal == 0) {
						MaxY = V_Limit_mps[MarkPos].Upper;
						MinY = V_Limit_mps[MarkPos].Lower;
					}
					///' FPM
					else {
						MaxY = V_Limit_FPM[MarkPos].Upper;
						MinY = V_Limit_FPM[MarkPos].Lower;
					}
					break;
				///' 温度
				case IN_DATA_KIND_Enum.KIND_T:
					Pk505CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt;
					MarkPos = RadioButton_T_MarkPosGet();
					///' ℃
					if (Pk505CntLocal == 0) {
						MaxY = T_Limit_C[MarkPos].Upper;
						MinY = T_Limit_C[MarkPos].Lower;
					}
					///' ゜F
					else {
						MaxY = T_Limit_F[MarkPos].Upper;
						MinY = T_Limit_F[MarkPos].Lower;
					}
					break;
				///' 湿度
				case IN_DATA_KIND_Enum.KIND_H:
					MaxY = H_Limit[0].Upper;
					MinY = H_Limit[0].Lower;
					break;
			}
		}

		///' <summary>
		///' 表示更新処理
		///' </summary>
		///' <remarks></remarks>
		public void OnTickTimer_ChartForms()
		{
			// PreventReEntryFlag is a plain bool, so it guards only against nested calls on the
			// same thread. Because DoWork1 reaches this method through Invoke, that thread is the
			// UI thread.
			if (PreventReEntryFlag == true) {
				return;
			}

			///' 基準メインフォームのタブページのチャートページを選択している時だけ描く
			if (Form1Obj.tabControl1.SelectedIndex != (int)TAB_KIND_Enum.GRAPH) {
				return;
			}

			///' タイマー割り込みの再入を避けるため固定コード（これをしないと処理が重くなる）
			PreventReEntryFlag = true;

			///' ストップウオッチスタート
			Stopwatch TimeCounter = new Stopwatch();
			TimeCounter.Reset();
			TimeCounter.Start();

			// Every exception is caught and discarded. Execution continues, PreventReEntryFlag is
			// reset, and the next tick tries again; a failure before the image swap leaves the
			// previous picture on screen.
			try {
				///' データ作成
				lock (BaseForm.Hub.ListHubLock) {
					int HubNo = BaseForm.Msr.SelectHubNo;
					DataMake(HubNo);
				}

				///' チャート２更新処理
				lock (ChartDrawLock) {
					Frame2Draw();
				}
			}
			///'実行時エラー
			catch (Exception) {
			}

			///' ストップウオッチ終了求める答えはTimeCounter.Elapsed.TotalSeconds　（秒数）
			TimeCounter.Stop();

			///' タイマー割り込みの再入を避けるため固定コード
			PreventReEntryFlag = false;
		}

		///' <summary>
		///' 描写の最新点数と履歴保存数をチェックして調整する関数
		///' </summary>
		///' <remarks></remarks>
		public void DataMakeCapacityChk()
		{
			// Trims only the first HubUnitVol hubs, using BaseUnit1's configured count rather than
			// HUB_UNIT_MAX_VOL, down to the 412 pixel width.
			int HubVol = BaseForm.BaseUnit1.HubUnitVol;
			///' ユニット数分
			for (int UnitNo = 0; UnitNo < HubVol; UnitNo++) {
				///' 格納しているデータの数が描写点数を超える場合は古いデータから消す
				while (ListChartData1[UnitNo].Count > APP_FRAME_WIDTH_X) {
					ListChartData1[UnitNo].RemoveAt(0);
				}
			}
		}

		///' <summary>
		///' 横軸時間データを更新
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <remarks></remarks>
		public void DataMakeAddTime(int UnitNo)
		{
			///' グラフに時刻を表示するためデータを格納する
			string NowTimeStr = UnitChartData.DispTime;
			///' 時刻用配列に時刻を格納
			ChartSet1[UnitNo].DispTime.Add(NowTimeStr);
			///' データ格納後
			///' 描写に必要な数以上の要素が格納されていたら時間の小さい方から消去
			while (ChartSet1[UnitNo].DispTime.Count > APP_FRAME_WIDTH_X) {
				// The label comes from the stored sample's own DispTime, so time labels reflect
				// when each sample was recorded, not when it is drawn. The list is capped at 412
				// like the data.
				ChartSet1[UnitNo].DispTime.RemoveAt(0);
			}
		}

		///' <summary>
		///' 手動で更新する場合
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <remarks></remarks>
		public void DataMakeReDrawManual(int UnitNo)
		{
			// Only raises the flag. DoWork1 performs the redraw when the chart is stopped or no
			// measurement operation is active. UnitNo is not used.
			ReDrawFlag = true;
		}

		///' <summary>
		///' 手動で更新する場合でスレッドから実行する場合
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <remarks></remarks>
		public void DataMakeReDrawManuals1(int UnitNo)
		{
			///' フラグチェック
			if (StartStopFlag) {
				// While running, the timed redraw in DoWork1 takes care of refreshing, so the
				// method returns.
				return;
			}

			// This direct redraw uses the same lock order as OnTickTimer_ChartForms, but it skips
			// that method's tab check and re-entry flag.
			lock (BaseForm.Hub.ListHubLock) {
				///' 再描画
				DataMake(UnitNo);
			}
			lock (ChartDrawLock) {
				Frame2Draw();
			}
		}

		///' <summary>
		///' Range(レンジ設定)が自動の場合の処理（チャート）
		///' </summary>
		///' <remarks></remarks>
		public void RangeAuto(int SpecifyUnitNo, IN_DATA_KIND_Enum ChartKindLocal)
		{
			// With no stored samples there is nothing to fit.
			int DataVol = ListChartData1[SpecifyUnitNo].Count;
			///' データ数が０以下は調整不要
			if (DataVol < 1) {
				return;
			}

			///' 表示ユニット数，表示チャンネルに限定した
			///' 各チャートで表示できるデータの内最大の数値を取り出す
			double MaxY = RangeAutoMaxScanning(SpecifyUnitNo, ChartKindLocal);

			///' 変数初期化
			double MinAxisY = 0.0;
			// Picks the first scale step whose upper limit is strictly above the largest visible
			// value and switches to it unless it is already selected. For example, with m/s and a
			// maximum of 7.3, the steps 2 and 5 fail and 10 at index 2 is chosen. A maximum above
			// every step changes nothing.
			double MaxAxisY = 0.0;

			///' 現在のＹ軸の左右の値を取得する
			RangeAuto_AxisMinMaxGetY(ChartKindLocal, ref MinAxisY, ref MaxAxisY);

			///' 風速の場合
			if (ChartKindLocal == IN_DATA_KIND_Enum.KIND_VR) {

				///' 選択された単位取り出し
				int UnitMarkPos = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt;

				// The table must be in ascending order for the first match to be the tightest fit.
				// If no channel qualified, MaxY is double.MinValue and index 0 is chosen.
				for (int MarkIndex = 0; MarkIndex < V_Limit_mps.Count; MarkIndex++) {
					double MarkPointMaxLimit = 0.0;
					double MarkPointMinLimit = 0.0;

					///' m/s
					if (UnitMarkPos == 0) {
						MarkPointMaxLimit = V_Limit_mps[MarkIndex].Upper;
						MarkPointMinLimit = V_Limit_mps[MarkIndex].Lower;
					}

					///' FPM
					else {
						MarkPointMaxLimit = V_Limit_FPM[MarkIndex].Upper;
						MarkPointMinLimit = V_Limit_FPM[MarkIndex].Lower;
					}

					///' 基準位置より上の場合は位置を変更する目盛上限値＞測定Graph最大値
					if (MarkPointMaxLimit > MaxY) {
						///' 現在の位置と同一の場合は何もしない
						int NowMarkPos = RadioButton_V_MarkPosGet();
						if (MarkIndex == NowMarkPos) {
							///' 選択位置が正しいので移動しない
							break;
						}

						///' 位置を目盛上限値に変更して再表示
						RangeAutoMaxChange(SpecifyUnitNo, ChartKindLocal, MarkPointMaxLimit);
						// The step's own upper limit is passed on, so RangeAutoMaxChange, which
						// tests with >=, lands on the same index. Example: 10.0 selects index 2.
						DataMakeReDrawManual(SpecifyUnitNo);
						return;
					}
				}
			}

			///' 温度の場合
			else if (ChartKindLocal == IN_DATA_KIND_Enum.KIND_T) {
				///' 摂氏，華氏の切り替え
				int UnitMarkPos = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt;

				// Temperature uses the same search over the four-entry tables.
				// RadioButton_T_MarkPosGet reports at most 2, so a match at index 3 always differs
				// from the current position.
				for (int MarkIndex = 0; MarkIndex < T_Limit_C.Count; MarkIndex++) {
					double T_NowMarkMaxLimit = 0.0;
					double T_NowMarkMinLimit = 0.0;

					///' ℃
					if (UnitMarkPos == 0) {
						T_NowMarkMaxLimit = T_Limit_C[MarkIndex].Upper;
						T_NowMarkMinLimit = T_Limit_C[MarkIndex].Lower;
					}
					///' ℉
					else {
						T_NowMarkMaxLimit = T_Limit_F[MarkIndex].Upper;
						T_NowMarkMinLimit = T_Limit_F[MarkIndex].Lower;
					}

					///' 基準位置より上の場合は位置を変更する
					///' 目盛上限値＞測定Graph最大値
					if (T_NowMarkMaxLimit > MaxY) {
						///' 現在の位置と同一の場合は何もしない
						int NowMarkPos = RadioButton_T_MarkPosGet();
						if (MarkIndex == NowMarkPos) {
							///' 選択位置が正しいので移動しない
							break;
						}

						///' 位置を目盛上限値に変更して再表示
						RangeAutoMaxChange(SpecifyUnitNo, ChartKindLocal, T_NowMarkMaxLimit);
						// The mark is moved and a redraw is requested. The data built in the
						// current pass still used the old limits.
						DataMakeReDrawManual(SpecifyUnitNo);
						return;
					}
				}
			}
		}

		///' <summary>
		///' V/Tのキーの切り替え
		///' </summary>
		///' <remarks></remarks>
		public IN_DATA_KIND_Enum VTH_KeyChange(IN_DATA_KIND_Enum NowKind)
		{
			// Cycles the kind: wind speed to temperature, temperature to humidity, humidity back
			// to wind speed. Any other value goes to temperature.
			IN_DATA_KIND_Enum RetKind;
			switch (NowKind) {
				/// ' 風速
				case IN_DATA_KIND_Enum.KIND_VR:
					RetKind = IN_DATA_KIND_Enum.KIND_T;
					break;

				/// ' 温度
				case IN_DATA_KIND_Enum.KIND_T:
					RetKind = IN_DATA_KIND_Enum.KIND_H;
					break;

				/// ' 湿度
				case IN_DATA_KIND_Enum.KIND_H:
					RetKind = IN_DATA_KIND_Enum.KIND_VR;
					break;

				default:
					RetKind = IN_DATA_KIND_Enum.KIND_T;
					break;
			}

			///' 再描画
			VTH_StandardSet(RetKind);
			// The new kind is applied and redrawn before it is returned to the caller.
			return RetKind;
		}

		///' <summary>
		///' V/Tのキーの標準設定
		///' </summary>
		///' <remarks></remarks>
		public void VTH_StandardSet(IN_DATA_KIND_Enum SetKind)
		{
			// Turns on exactly one of the V/T/H flags. An unlisted kind gets the wind-speed
			// pattern, but ChartInKind still stores the value passed in.
			switch (SetKind) {
				case IN_DATA_KIND_Enum.KIND_VR:
				default:
					///' V/T/Hの使用有無フラグ
					VTH_DispEnableFlag[0] = true;
					VTH_DispEnableFlag[1] = false;
					VTH_DispEnableFlag[2] = false;
					break;
				case IN_DATA_KIND_Enum.KIND_T:
					///' V/T/Hの使用有無フラグ
					VTH_DispEnableFlag[0] = false;
					VTH_DispEnableFlag[1] = true;
					VTH_DispEnableFlag[2] = false;
					break;
				case IN_DATA_KIND_Enum.KIND_H:
					///' V/T/Hの使用有無フラグ
					VTH_DispEnableFlag[0] = false;
					VTH_DispEnableFlag[1] = false;
					VTH_DispEnableFlag[2] = true;
					break;
			}
			///' グラフのＹの表示を更新する
			ChartInKind = SetKind;

			///' 風速温度の選択ピクチャーボックスの表示更新
			VTH_PictureBox_DispRef();

			///' フレーム１とフレーム２の更新
			Frame1Ref();
			// The value grid positions must exist before Frame2Draw, since the label and grid code
			// index FrameBlockDivAxesY.
			Frame2_BlockDivAxesCalcY();

			int NowHubNo = BaseForm.Msr.SelectHubNo;

			///' データを更新する
			DataMakeReDrawManual(NowHubNo);
		}

		///' <summary>
		///' V/Tのキーの切り替え
		///' </summary>
		///' <remarks></remarks>
		public void VTH_MultiSet(IN_DATA_KIND_Enum SetKind)
		{
			// Toggles a single kind without clearing the others, so any combination, including
			// none, can result. ChartInKind is not changed. In the single-channel mode each
			// enabled kind gets its own series.
			bool VFlag;
			bool TFlag;
			bool HFlag;

			switch (SetKind) {
				/// ' 風速
				case IN_DATA_KIND_Enum.KIND_VR:
				default:
					VFlag = VTH_DispEnableFlag[0];
					///' V/T/Hの使用有無フラグ
					VTH_DispEnableFlag[0] = !VFlag;
					break;

				/// ' 温度
				case IN_DATA_KIND_Enum.KIND_T:
					TFlag = VTH_DispEnableFlag[1];
					VTH_DispEnableFlag[1] = !TFlag;
					break;

				/// ' 湿度
				case IN_DATA_KIND_Enum.KIND_H:
					HFlag = VTH_DispEnableFlag[2];
					VTH_DispEnableFlag[2] = !HFlag;
					break;
			}

			///' 風速温度の選択ピクチャーボックスの表示更新
			VTH_PictureBox_DispRef();

			///' フレーム１とフレーム２の更新
			Frame1Ref();

			///' 値の幅
			Frame2_BlockDivAxesCalcY();

			///' 選択されているハブ
			int NowHubNo = BaseForm.Msr.SelectHubNo;

			///' データを更新する
			DataMakeReDrawManual(NowHubNo);
		}

		///' <summary>
		///' 上限スケール更新処理
		///' </summary>
		///' <param name="SpecifyUnitNo"></param>
		///' <param name="ChartKindLocal"></param>
		///' <param name="MsrDataMax"></param>
		///' <remarks></remarks>
		public void RangeAutoMaxChange(int SpecifyUnitNo,
			IN_DATA_KIND_Enum ChartKindLocal,
			double MsrDataMax)
		{
			// Scale buttons are moved automatically only in automatic mode. RangeSetKey1 stores
			// AUTOMATIC before calling RangeAuto so this check passes.
			if (RangeSetting != RangeSetting_Enum.AUTOMATIC) {
				return;
			}

			// The loop bound is the five-entry wind-speed table even for temperature, whose tables
			// have four entries. Callers pass a value taken from the same table, so the match is
			// found and the method returns before index 4.
			int MaxUpperLowerLimitVol = V_Limit_mps.Count;
			///' データ数分ループ
			for (int LimitIndex = 0; LimitIndex < MaxUpperLowerLimitVol; LimitIndex++) {
				double MarkPointMaxLimit = 0.0;
				switch (ChartKindLocal) {
					/// ' 風速
					case IN_DATA_KIND_Enum.KIND_VR:
					default:
						int Pk504CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt;
						///' m/s
						if (Pk504CntLocal == 0) {
							MarkPointMaxLimit = V_Limit_mps[LimitIndex].Upper;
						}
						///' FPM
						else {
							MarkPointMaxLimit = V_Limit_FPM[LimitIndex].Upper;
						}

						///' マーキング上限値が測定値より大きいか
						if (MarkPointMaxLimit >= MsrDataMax) {
							///' マーキング位置変更
							RadioButton_V_MarkPosSet(LimitIndex);
							///' 抜ける
							return;
						}
						// This break leaves only the switch. The loop then tries the next larger
						// step.
						break;

					case IN_DATA_KIND_Enum.KIND_T:
						int Pk505CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt;
						///' ℃
						if (Pk505CntLocal == 0) {
							MarkPointMaxLimit = T_Limit_C[LimitIndex].Upper;
						}
						///' ゜F
						else {
							MarkPointMaxLimit = T_Limit_F[LimitIndex].Upper;
						}
						///' マーキング上限値が測定値より大きいか
						if (MarkPointMaxLimit >= MsrDataMax) {
							///' マーキング位置変更
							RadioButton_T_MarkPosSet(LimitIndex);
							///' 抜ける
							return;
						}
						break;

					// Humidity has a single fixed range, so nothing is moved and the loop runs out
					// without a change.
					case IN_DATA_KIND_Enum.KIND_H:
						break;
				}
			}
		}

		///' Initialize
		public HubChart_Class(BaseForm Form1_OrgObj)
		{
			///' グラフ描写用の線の色
			ChartLineColor = new List<Color>() { 
				Color.Brown,
				Color.Red,
				Color.Orange,
				Color.Gold,
				Color.MediumAquamarine,
				Color.DeepSkyBlue,
				Color.BlueViolet,
				Color.Gray,
				Color.Khaki,
				Color.Black,
				Color.Violet,
				Color.MediumAquamarine
			};
			///' ＶＴＨグラフキー用のラベル文字列 
			ChartVTH_KeyStr = new List<string>() {
				Properties.Resources.CHART_VTH_Str1,
				Properties.Resources.CHART_VTH_Str2,
				Properties.Resources.CHART_VTH_Str3,
				"----"
			};

			///' グラフキー用Lock
			ChKey_EachLock = new object();

			///' グラフキー用パネルのLock
			Key3430EachLock = new object();

			///' グラフ描画用データを初期化
			ListChartData1 = new List<StructChartData_Class>[CONST.HUB_UNIT_MAX_VOL];

			///' Stopwatch for control Update Interval
			ChartSw = new Stopwatch();

			///' 上下限値風速1
			V_Limit_mps = new List<UpperLowerLimit_Class>() { 
				new UpperLowerLimit_Class() { 
					// Wind-speed steps in m/s, all starting at 0, with upper limits 2, 5, 10, 25
					// and 60. Index n matches radio button n, and the ascending order is what
					// RangeAuto's first-fit search needs.
					Lower = 0.0,
					Upper = 2.0
				},
				new UpperLowerLimit_Class() { 
					Lower = 0.0,
					Upper = 5.0
				},
				new UpperLowerLimit_Class() { 
					Lower = 0.0,
					Upper = 10.0
				},
				new UpperLowerLimit_Class() { 
					Lower = 0.0,
					Upper = 25.0
				},
				new UpperLowerLimit_Class() { 
					Lower = 0.0,
					Upper = 60.0
				}
			};

			///' 上下限値風速1
			V_Limit_FPM = new List<UpperLowerLimit_Class>() { 
				new UpperLowerLimit_Class() { 
					// The FPM steps (400, 1000, 2000, 5000, 12000) share indexes with the m/s
					// table. Measured values are converted by the factor 196.85039370079, feet per
					// minute per m/s.
					Lower = 0.0,
					Upper = 400.0
				},
				new UpperLowerLimit_Class() { 
					Lower = 0.0,
					Upper = 1000.0
				},
				new UpperLowerLimit_Class() { 
					Lower = 0.0,
					Upper = 2000.0
				},
				new UpperLowerLimit_Class() { 
					Lower = 0.0,
					Upper = 5000.0
				},
				new UpperLowerLimit_Class() { 
					Lower = 0.0,
					Upper = 12000.0
				}
			};

			///' 上下限値温度1
			T_Limit_C = new List<UpperLowerLimit_Class>() {
				new UpperLowerLimit_Class() {
					// Celsius steps of 50, 100, 150 and 500, all from 0.
					Lower = 0.0,
					Upper = 50.0
				},
				new UpperLowerLimit_Class() {
					Lower = 0.0,
					Upper = 100.0
				},
				new UpperLowerLimit_Class() {
					Lower = 0.0,
					Upper = 150.0
				},
				new UpperLowerLimit_Class() {
					Lower = 0.0,
					Upper = 500.0
				}
			};

			///' 上下限値温度1
			T_Limit_F = new List<UpperLowerLimit_Class>() {
				new UpperLowerLimit_Class() {
					// Fahrenheit steps start at 32. The scaling code subtracts MinY after
					// converting, so 32 °F maps to the bottom. Example: 20 °C becomes 68 °F, then
					// 36 after the shift, and 36 × 248 / (120 − 32) gives 101 pixels.
					Lower = 32.0,
					Upper = 120.0
				},
				new UpperLowerLimit_Class() {
					Lower = 32.0,
					Upper = 210.0
				},
				new UpperLowerLimit_Class() {
					Lower = 32.0,
					Upper = 300.0
				},
				new UpperLowerLimit_Class() {
					Lower = 32.0,
					Upper = 930.0
				}
			};

			///' 上下限値湿度1
			H_Limit = new List<UpperLowerLimit_Class>() {
				new UpperLowerLimit_Class() { Lower = 0.0, Upper = 100.0 }
			};

			///' グラフ更新用Lock
			ChartDrawLock = new object();

			///' データ作成一時用 
			UnitChartData = new StructChartData_Class();

			///' Chart2Framの値軸基準のドットＸ
			FrameBlockDivAxesX = new List<int>();

			///' Chart2Framの値軸基準のドットＹ
			FrameBlockDivAxesY = new List<int>();

			///' Chart2Framの時間軸
			FrameBlockDivTimeX = new List<DateTime>();

			///' FrameBlockDivSpan
			FrameBlockDivSpan = 10;

			///' 縦軸ラベル
			ListFrame2LabelY = new List<string>();

			///' 親フォームの情報
			Form1Obj = Form1_OrgObj;
		}
		/// <summary>
		/// The integer constant 68 is divided by a double, so ChartDotWideSec is 6.8, not a
		/// truncated integer.
		/// </summary>
		public static double ChartBlockWideSec = 10.0;
		public static double ChartDotWideSec = FRAME_BLOCK_DOT_DIV_VOL_X / ChartBlockWideSec;

		///' Finalize
		~HubChart_Class()
		{
		}

		/// <summary>
		/// Filled by Frame2Draw_LabelY_Each with nine strings per scale. It is shared by every
		/// scale drawn in a frame, so it holds the last scale's labels. Frame2Draw_SubLineY_All
		/// relies only on its count.
		/// </summary>
		private List<string> ListFrame2LabelY;

		///' <summary>
		///' フレーム２のブロックラベルの基準ドットを計算
		///' </summary>
		///' <remarks></remarks>
		public void Frame2_BlockDivAxesCalcY()
		{
			///' ブロックラベルの基準ドットをリストに書く
			FrameBlockDivAxesY.Clear();
			// The row height of 31 is 248 / 8. The nine positions run upward from the bottom edge
			// at 278 to the top edge at 30: 278, 247, …, 30.
			int BoxWidthY = 31;
			for (int VolCnt = 0; VolCnt < FRAME_BLOCK_DIV_VOL_Y + 1; VolCnt++) {
				int ValY = (CHART2_APP_BASE_OFFSET_Y + APP_FRAME_WIDTH_Y) - VolCnt * BoxWidthY;
				FrameBlockDivAxesY.Add(ValY);
			}

			///' ブロックラベルの基準ドットをリストに書く
			FrameBlockDivAxesX.Clear();
			// Six column positions, 40 pixels in from the plot origin and 68 apart: 190, 258, 326,
			// 394, 462 and 530.
			int WidthX = FRAME_BLOCK_DOT_DIV_VOL_X;
			for (int VolCnt = 0; VolCnt < FRAME_BLOCK_DIV_VOL_X; VolCnt++) {
				int ValX = CHART2_APP_BASE_OFFSET_X + VolCnt * WidthX + 40;
				FrameBlockDivAxesX.Add(ValX);
			}
		}

		///' <summary>
		///' グラフフレーム２に値をプロットする
		///' </summary>
		///' <remarks></remarks>
		private void Frame2Draw_DataDraw()
		{
			///' ボリュームのサンプリング
			int ChNo = -1;
			// The drawing mode follows the same enabled-channel count as the data-building mode,
			// so series slots mean the same thing in both.
			int HubNo = BaseForm.Msr.SelectHubNo;
			int ChVol = HubKey_ChVolGet(HubNo, ref ChNo);
			///' ボリュームが１か
			if (ChVol == 1) {
				Frame2Draw_DataDrawMultiVTH(HubNo);
			} else {
				Frame2Draw_DataDrawStandard(HubNo);
			}
		}

		///' <summary>
		///' グラフフレーム２に値をプロットする
		///' </summary>
		///' <remarks></remarks>
		private void Frame2Draw_DataDrawStandard(int HubNo)
		{
			// In standard mode the series index equals the channel number, which also picks the
			// line colour.
			for (int ChNo = 0; ChNo < CONST.EACH_HUB_CH_MAX_VOL; ChNo++) {
				Frame2Draw_DataDrawEach(HubNo, ChNo, false);
			}
		}

		///' <summary>
		///' グラフフレーム２に値をプロットする
		///' </summary>
		///' <remarks></remarks>
		private void Frame2Draw_DataDrawMultiVTH(int HubNo)
		{
			// Enabled kinds take consecutive slots in V, T, H order. For example, with V off and T
			// and H on, T is slot 0 and H is slot 1. This matches DataMakeMultiVTH's numbering and
			// the coloured titles in Frame2Draw_LabelY.
			int ChNo = 0;
			///' 風速表示
			if (VTH_DispEnableFlag[0]) {
				Frame2Draw_DataDrawEach(HubNo, ChNo, true);
				ChNo++;
			}

			///' 温度表示
			if (VTH_DispEnableFlag[1]) {
				Frame2Draw_DataDrawEach(HubNo, ChNo, true);
				ChNo++;
			}

			///' 湿度表示
			if (VTH_DispEnableFlag[2]) {
				Frame2Draw_DataDrawEach(HubNo, ChNo, true);
				ChNo++;
			}
		}

		///' <summary>
		///' グラフフレーム２に値をプロットする
		///' </summary>
		///' <remarks></remarks>
		private void Frame2Draw_DataDrawEach(int HubNo, int ChNo, bool MultiVTH_Flag)
		{
			///' マルチVTHでは残ってしまうので例外
			if (ChartSet1[HubNo].DispEnableFlag[ChNo] == false && MultiVTH_Flag == false) {
				// In standard mode a disabled channel is skipped. In the single-channel mode the
				// index is a series slot rather than a channel, so the channel's display flag is
				// not consulted.
				return;
			}
			///' 格納されているデータ数
			int DataVol = ChartSet1[HubNo].DispData[ChNo].Count;
			///' データが無ければ外す
			if (DataVol < 1) {
				return;
			}

			List<Point> PointList = new List<Point>();
			PointList.Clear();
			///' グラフに描写するデータ領域がユニットに確保されていたら順次取り出す
			int FrameBlockDivMax = APP_FRAME_WIDTH_X - 1;
			///' 描写データ点数
			for (int StackCnt = 0; StackCnt < FrameBlockDivMax; StackCnt++) {
				// At most 411 points are drawn, at X from 151 to 561, even though the lists may
				// hold 412.
				if (StackCnt >= ChartSet1[HubNo].DispData[ChNo].Count) {
					break;
				}

				///' 横位置計算
				int XPt = CHART2_APP_BASE_OFFSET_X + 1;
				XPt = XPt + StackCnt;

				// Stored heights are clamped to 1 through 247, so Y runs from 277 up to 31. Every
				// point stays strictly inside the border at 30 and 278.
				int YPt = (ChartSet1[HubNo].DispData[ChNo][StackCnt]);
				///' グラフの値０は一番下
				YPt = (CHART2_APP_BASE_OFFSET_Y + APP_FRAME_WIDTH_Y) - YPt;
				///' グラフの一つの場所として表示する点を記録
				PointList.Add(new Point() { X = XPt, Y = YPt });
			}
			int PointVol = PointList.Count;
			// Points are joined with a single polyline in the series colour. ChNo, the series
			// index, must be below the 12 entries of ChartLineColor.
			if (PointVol > 0) {
				Point[] DrawPoint = PointList.ToArray();
				Pen DrawPen = new Pen(ChartLineColor[ChNo], 1.0F);
				Graphics2.DrawLines(DrawPen, DrawPoint);
				DrawPen.Dispose();
			}
		}

		///' <summary>
		///' イメージ表示初期化 
		///' </summary>
		///' <remarks></remarks>
		private void GdiImageDrawInit()
		{
			///' リスト初期化
			GdiChartDataInit();

			///' 時間を記録する変数
			///' 今回はユニット数分配列を使用
			ChartSet1 = new StructChartSet_Class[CONST.HUB_UNIT_MAX_VOL];
			// Rebuilds every unit's display state. Display flags are set to true for all channels,
			// lists are emptied and eligibility flags are cleared. Together with GdiChartDataInit
			// above, this discards all stored history.
			for (int UnitNo = 0; UnitNo < CONST.HUB_UNIT_MAX_VOL; UnitNo++) {
				///' 構造体初期化
				ChartSet1[UnitNo] = new StructChartSet_Class();
				///' チャートの表示ON.OFF
				ChartSet1[UnitNo].DispEnableFlag = new bool[CONST.EACH_HUB_CH_MAX_VOL];
				///' チャートの表示データ
				ChartSet1[UnitNo].DispData = new List<int>[CONST.EACH_HUB_CH_MAX_VOL];
				///' チャートの時刻格納用領域
				ChartSet1[UnitNo].DispTime = new List<string>();
				ChartSet1[UnitNo].DispTime.Clear();

				///' チャートの表示対象になるか
				ChartSet1[UnitNo].Vpossible = new bool[CONST.EACH_HUB_CH_MAX_VOL];
				ChartSet1[UnitNo].Tpossible = new bool[CONST.EACH_HUB_CH_MAX_VOL];
				ChartSet1[UnitNo].Hpossible = new bool[CONST.EACH_HUB_CH_MAX_VOL];

				// The false-then-true writes leave each channel enabled. The eligibility flags are
				// set false until StartMgt evaluates the probes.
				for (int ChNo = 0; ChNo < CONST.EACH_HUB_CH_MAX_VOL; ChNo++) {
					///' チャートの表示ON.OFF
					ChartSet1[UnitNo].DispEnableFlag[ChNo] = false;
					///' チャートの表示ON.OFF初期設定
					ChartSet1[UnitNo].DispEnableFlag[ChNo] = true;
					///' チャートの表示データ
					ChartSet1[UnitNo].DispData[ChNo] = new List<int>();
					ChartSet1[UnitNo].DispData[ChNo].Clear();
					///' チャートの表示対象になるか
					ChartSet1[UnitNo].Vpossible[ChNo] = false;
					ChartSet1[UnitNo].Vpossible[ChNo] = false;
					ChartSet1[UnitNo].Tpossible[ChNo] = false;
					ChartSet1[UnitNo].Tpossible[ChNo] = false;
					ChartSet1[UnitNo].Hpossible[ChNo] = false;
					ChartSet1[UnitNo].Hpossible[ChNo] = false;
				}
			}

			///' V/T/Hの使用有無フラグ
			VTH_DispEnableFlag = new bool[CONST.EACH_VTH_MAX_VOL];
			// All three V/T/H flags start off. Callers follow this with VTH_StandardSet to turn
			// one on.
			for (int VTH_No = 0; VTH_No < CONST.EACH_VTH_MAX_VOL; VTH_No++) {
				VTH_DispEnableFlag[VTH_No] = false;
			}

			///' チャートをクリアする
			GdiImageClear();
		}

		///' <summary>
		///' データだけクリアする 
		///' </summary>
		///' <remarks></remarks>
		public void GdiImageDrawDataClear()
		{
			///' 表示データをクリア描画情報はクリアしない
			for (int UnitNo = 0; UnitNo < CONST.HUB_UNIT_MAX_VOL; UnitNo++) {
				// Empties only the time and value lists. Display and eligibility flags are kept.
				ChartSet1[UnitNo].DispTime.Clear();
				for (int ChNo = 0; ChNo < CONST.EACH_HUB_CH_MAX_VOL; ChNo++) {
					ChartSet1[UnitNo].DispData[ChNo].Clear();
				}
			}
		}

		///' <summary>
		///' イメージ表示初期化 
		///' </summary>
		///' <remarks></remarks>
		public void GdiImageClear()
		{
			///' 横の値
			HorizontalFlowCnt = BoxSizeDotY;

			///' 前のバッファを解放（表示中のイメージは差し替えた時に解放する）
			if (Graphics1 != null) {
				// Graphics objects are released before their bitmaps. Graphics2 is disposed
				// whenever Graphics1 exists, since both are always created together below.
				Graphics1.Dispose();
				Graphics2.Dispose();
			}
			// A bitmap still shown in a picture box is not disposed here. Frame1Ref and Frame2Draw
			// dispose it after swapping in the new one.
			if (Canvas1 != null && Canvas1 != Pb3100.Image) {
				Canvas1.Dispose();
			}
			if (Canvas2 != null && Canvas2 != Pb3200.Image) {
				Canvas2.Dispose();
			}

			///' バッファメモリ作成
			Canvas1 = new Bitmap(CHART1_WIDTH_X, CHART1_WIDTH_Y);
			// Canvas2 covers the whole of Pb3200, and Canvas1 covers the whole of Pb3100.
			// HorizontalFlowCnt is reset to 20 each time, so the time grid always starts 20 pixels
			// in.
			Canvas2 = new Bitmap(CHART2_WIDTH_X, CHART2_WIDTH_Y);

			///' バッファに描く準備
			Graphics1 = Graphics.FromImage(Canvas1);
			Graphics2 = Graphics.FromImage(Canvas2);

			///' ------------描画値クリア
			Graphics1.Clear(Color.AliceBlue);
			Graphics2.Clear(Color.AliceBlue);
		}

		///' <summary>
		///' チャンネルキーを押下した時の処理
		///' </summary>
		///' <param name="ChNo"></param>
		///' <remarks></remarks>
		public void ChKey_Click(int ChNo)
		{
			// Toggles the pressed channel on the selected hub and then recounts the enabled
			// channels.
			int NowHubNo = BaseForm.Msr.SelectHubNo;
			///' データを反転
			if (ChNo >= 0) {
				bool CurValue = ChartSet1[NowHubNo].DispEnableFlag[ChNo];
				bool NextValue = !CurValue;
				ChartSet1[NowHubNo].DispEnableFlag[ChNo] = NextValue;
			}
			var LastChNo = -1;
			///' ボリュームのサンプリング
			int ChVol = HubKey_ChVolGet(NowHubNo, ref LastChNo);
			///' 表示チャンネルが無くなる場合
			if (ChVol <= 0) {
				///' もう一回反転
				ChartSet1[NowHubNo].DispEnableFlag[ChNo] = !ChartSet1[NowHubNo].DispEnableFlag[ChNo];
				// The change is undone if it would leave no channel enabled, so at least one
				// channel always stays on.
				return;
			} else if (ChVol != 1) {
				///' VTH選択の表示があるか
				int BoolVolVTH = 0;
				// With two or more channels only one kind can be shown. If several V/T/H flags are
				// set, the first in V, T, H order is kept. Example: T and H on keeps T.
				if (VTH_DispEnableFlag[0]) {
					BoolVolVTH++;
				}
				if (VTH_DispEnableFlag[1]) {
					BoolVolVTH++;
				}
				if (VTH_DispEnableFlag[2]) {
					BoolVolVTH++;
				}
				///' V/T/H選択表示が２つ以上有効な場合＋チャンネル数が２以上の場合
				///' どれかを１つにする
				IN_DATA_KIND_Enum Identi = IN_DATA_KIND_Enum.KIND_VR;
				if (BoolVolVTH > 1) {
					if (VTH_DispEnableFlag[0]) {
						VTH_DispEnableFlag[1] = false;
						VTH_DispEnableFlag[2] = false;
						Identi = IN_DATA_KIND_Enum.KIND_VR;
					} else if (VTH_DispEnableFlag[1]) {
						VTH_DispEnableFlag[0] = false;
						VTH_DispEnableFlag[2] = false;
						Identi = IN_DATA_KIND_Enum.KIND_T;
					} else if (VTH_DispEnableFlag[2]) {
						VTH_DispEnableFlag[0] = false;
						VTH_DispEnableFlag[1] = false;
						Identi = IN_DATA_KIND_Enum.KIND_H;
					}
					ChartInKind = Identi;
					///' V/T/H選択表示を更新
					VTH_PictureBox_DispRef();
				}
			}

			///' グラフキー更新
			if (ChNo >= 0) {
				// The key repaint uses the same per-channel lock as the other key updates.
				lock (ChKey_EachLock) {
					ChKey_DispRefEach(NowHubNo, ChNo);
				}
			}

			///' チャート表示を更新
			Frame1Ref();

			///' 描画のリフレッシュ
			BaseForm.HubChart1.DataMakeReDrawManual(NowHubNo);
		}

		///' <summary>
		///' グラフ枠組（矩形）を描画 
		///' </summary>
		///' <param name="BaseX"></param>
		///' <param name="BaseY"></param>
		///' <param name="WidthX"></param>
		///' <param name="WidthY"></param>
		///' <remarks></remarks>
		public void Frame1Drawing_Square(int BaseX, int BaseY, int WidthX, int WidthY)
		{
			// Fills the legend box white, inset by one pixel so the brown outline drawn next stays
			// visible.
			SolidBrush B1 = new SolidBrush(Color.White);
			Graphics1.FillRectangle(B1,
				BaseX + 1,
				BaseY + 1,
				WidthX - 1,
				WidthY - 1
			);

			///' 枠の描写
			Pen P1 = new Pen(Color.Brown, 1.0F);
			Graphics1.DrawRectangle(P1,
				BaseX,
				BaseY,
				WidthX,
				WidthY
			);

			B1.Dispose();
			P1.Dispose();
		}

		///' <summary>
		///' 標題を描く
		///' </summary>
		///' <param name="AxesX"></param>
		///' <param name="AxesY"></param>
		///' <remarks></remarks>
		public void Frame1Drawing_Str1(int AxesX, int AxesY)
		{
			// The title is a resource string followed by the unit for the current kind. Pk504Cnt
			// and Pk505Cnt are used as indexes into the unit string lists.
			string StrTmp = Properties.Resources.MeasureStrBase + " ";
			if (ChartInKind == IN_DATA_KIND_Enum.KIND_VR) {
				int Pk504CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt;
				StrTmp = StrTmp + CONST.ListPk504Str[Pk504CntLocal];
			} else if (ChartInKind == IN_DATA_KIND_Enum.KIND_T) {
				int Pk505CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt;
				StrTmp = StrTmp + CONST.ListPk505Str[Pk505CntLocal];
			} else {
				StrTmp = StrTmp + CONST.ListPk506Str[0];
			}

			// Font size 10 bold, in the parent form's font family.
			float Sizef = 10;
			Font F1 = new Font(
				Form1Obj.Font.Name,
				Sizef,
				FontStyle.Bold
			);
			SolidBrush BlackBrush = new SolidBrush(Color.Black);

			Graphics1.DrawString(
				StrTmp,
				F1,
				BlackBrush,
				AxesX,
				AxesY
			);

			F1.Dispose();
			BlackBrush.Dispose();
		}

		///' <summary>
		///' キーに付属する線を描く
		///' </summary>
		///' <param name="BaseX"></param>
		///' <param name="BaseY"></param>
		///' <param name="WidthX"></param>
		///' <param name="WidthY"></param>
		///' <param name="ChNo"></param>
		///' <param name="IndexNo"></param>
		///' <remarks></remarks>
		public void Frame1Drawing_Line1(int BaseX, int BaseY,
			int WidthX, int WidthY,
			int ChNo, int IndexNo)
		{
			///' ベースY位置
			int Yval = BaseY + 30;
			///' 行ごとにズラス
			Yval = Yval + (IndexNo * 15);

			///' 線
			Pen P1 = new Pen(ChartLineColor[ChNo], 1.0F);
			// Each legend row is 15 pixels below the previous one, starting 30 below BaseY. With
			// BaseX 10 and WidthX 79, the line runs from x 15 to 54 at y 40, 55, 70 and so on.
			Graphics1.DrawLine(P1,
				BaseX + 5,     ///'始点X座標
				Yval,          ///' 始点Y座標
				BaseX + WidthX - 35, ///' 終点X座標
				Yval           ///' 終点Y座標
			);
			P1.Dispose();
		}

		///' <summary>
		///' キーに付属する文字を書く
		///' </summary>
		///' <remarks></remarks>
		public void Frame1Drawing_Str2(int BaseX, int BaseY,
			int WidthX, int WidthY,
			int ChNo, int IndexNo)
		{
			///' ベースX位置
			int XVal = BaseX + WidthX - 31;
			///' ベースY位置
			int Yval = BaseY + 24;
			///' 行ごとにズラス
			Yval = Yval + (IndexNo * 15);

			// The label sits at x = BaseX + WidthX − 31 (58 with the legend's values), with its
			// top 6 pixels above its row's line.
			float Sizef = 10;
			Font F1 = new Font(
				Form1Obj.Font.Name,
				Sizef, FontStyle.Regular);
			SolidBrush BlackBrush = new SolidBrush(Color.Black);

			///' 文字
			string DispStr = CONST.ListChStr[ChNo];

			Graphics1.DrawString(
				DispStr,
				F1,
				BlackBrush,
				XVal,
				Yval
			);
			F1.Dispose();
			BlackBrush.Dispose();
		}

		///' <summary>
		///' ラジオボタンの選択位置を返す
		///' </summary>
		///' <returns></returns>
		///' <remarks></remarks>
		public int RadioButton_V_MarkPosGet()
		{
			// Buttons are checked in order. If none of the first four is checked, the result is 4,
			// even when no button is checked at all.
			int RetPos = 0;
			if (radioButton3410.Checked) {
				RetPos = 0;
			} else if (radioButton3411.Checked) {
				RetPos = 1;
			} else if (radioButton3412.Checked) {
				RetPos = 2;
			} else if (radioButton3413.Checked) {
				RetPos = 3;
			} else {
				RetPos = 4;
			}
			return RetPos;
		}

		///' <summary>
		///' ラジオボタンの選択位置をセットする 
		///' </summary>
		///' <param name="Pos"></param>
		///' <remarks></remarks>
		public void RadioButton_V_MarkPosSet(int Pos)
		{
			// Any position outside 0 to 3 selects the last button. Setting Checked raises
			// CheckedChanged, which can request a redraw when the chart is stopped.
			switch (Pos) {
				case 0:
					radioButton3410.Checked = true;
					radioButton3411.Checked = false;
					radioButton3412.Checked = false;
					radioButton3413.Checked = false;
					radioButton3414.Checked = false;
					break;
				case 1:
					radioButton3410.Checked = false;
					radioButton3411.Checked = true;
					radioButton3412.Checked = false;
					radioButton3413.Checked = false;
					radioButton3414.Checked = false;
					break;
				case 2:
					radioButton3410.Checked = false;
					radioButton3411.Checked = false;
					radioButton3412.Checked = true;
					radioButton3413.Checked = false;
					radioButton3414.Checked = false;
					break;
				case 3:
					radioButton3410.Checked = false;
					radioButton3411.Checked = false;
					radioButton3412.Checked = false;
					radioButton3413.Checked = true;
					radioButton3414.Checked = false;
					break;
				default:
					radioButton3410.Checked = false;
					radioButton3411.Checked = false;
					radioButton3412.Checked = false;
					radioButton3413.Checked = false;
					radioButton3414.Checked = true;
					break;
			}
		}

		///' <summary>
		///' ラジオボタンの選択位置を返す
		///' </summary>
		///' <returns></returns>
		///' <remarks></remarks>
		public int RadioButton_T_MarkPosGet()
		{
			// If none of the three buttons is checked, the result is 0.
			int RetPos = 0;
			if (radioButton3420.Checked) {
				RetPos = 0;
			} else if (radioButton3421.Checked) {
				RetPos = 1;
			} else if (radioButton3422.Checked) {
				RetPos = 2;
			}
			return RetPos;
		}

		///' <summary>
		///' ラジオボタンの選択位置をセットする 
		///' </summary>
		///' <param name="Pos"></param>
		///' <remarks></remarks>
		public void RadioButton_T_MarkPosSet(int Pos)
		{
			// Any value other than 0 or 1, including 3 from RangeAutoMaxChange, checks the third
			// button.
			switch (Pos) {
				case 0:
					radioButton3420.Checked = true;
					radioButton3421.Checked = false;
					radioButton3422.Checked = false;
					break;
				case 1:
					radioButton3420.Checked = false;
					radioButton3421.Checked = true;
					radioButton3422.Checked = false;
					break;
				default:
					radioButton3420.Checked = false;
					radioButton3421.Checked = false;
					radioButton3422.Checked = true;
					break;
			}
		}

		///' <summary>
		///' グラフフレーム２データを更新
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <remarks></remarks>
		public void Frame2Draw_DataMake(int UnitNo)
		{
			///' ボリュームのサンプリング
			int LastScanCh = -1;
			// Follows the same mode split as DataMakeCycle, but reads live values from
			// BaseForm.Hub.ListHub and stamps the current clock time instead of a stored sample's.
			int HubNo = BaseForm.Msr.SelectHubNo;
			int ChVol = HubKey_ChVolGet(HubNo, ref LastScanCh);
			///' ボリュームが１か
			if (ChVol == 1) {
				Frame2Draw_DataMakeSyncVTH(UnitNo, LastScanCh);
			} else {
				Frame2Draw_DataMakeStandard(UnitNo);
			}
			Frame2Draw_DataMakeAddTime(UnitNo);
		}

		///' <summary>
		///' グラフフレーム２データを更新
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <remarks></remarks>
		public void Frame2Draw_DataMakeStandard(int UnitNo)
		{
			///' V/T/H分繰り返すデータ作成
			IN_DATA_KIND_Enum DataKind = IN_DATA_KIND_Enum.KIND_VR;
			// Unlike DataMakeStandard, this version adds a point for every channel, without
			// checking display or eligibility flags.
			DataKind = ChartInKind;

			///' 現在のＹ軸の左右の値を取得する
			double MinY = 0.0;
			double MaxY = 0.0;
			Frame2_AxisMinMaxGetY(ChartInKind, ref MinY, ref MaxY);
			///' ＣＨデータをサンプリング
			for (int ChNo = 0; ChNo < CONST.EACH_HUB_CH_MAX_VOL; ChNo++) {
				///' ハブデータ
				lock (BaseForm.Hub.ListHubLock) {
					// The hub list is read under its lock for each channel.
					Frame2Draw_DataMakeEach(UnitNo, ChNo, ChNo, DataKind, MinY, MaxY);
				}
			}
		}

		///' <summary>
		///' グラフフレーム２データを時間軸を作る
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <remarks></remarks>
		public void Frame2Draw_DataMakeAddTime(int UnitNo)
		{
			///' グラフに時刻を表示するためデータを格納する
			string NowTimeStr = DateTime.Now.ToString("HH:mm:ss");
			///' 時刻用配列に時刻を格納
			ChartSet1[UnitNo].DispTime.Add(NowTimeStr);
			///' データ格納後
			///' 描写に必要な数以上の要素が格納されていたら時間の小さい方から消去
			while (ChartSet1[UnitNo].DispTime.Count > APP_FRAME_WIDTH_X) {
				// Time labels are capped at the 412 pixel width, with the oldest dropped first.
				ChartSet1[UnitNo].DispTime.RemoveAt(0);
			}
		}

		///' <summary>
		///' グラフフレーム２データを更新
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <remarks></remarks>
		public void Frame2Draw_DataMakeSyncVTH(int UnitNo, int ChNo)
		{
			// Enabled kinds are stored in consecutive slots, with CntVTH counting the slots. All
			// of them read the same hub channel ChNo.
			int CntVTH = 0;

			///' 値取得チャンネルは変わらないが保存先に注目する
			///' ＣＨデータを風速（風向）にサンプリング保存（保存ＣＨ０）
			///' 保存先は加算されないが風速固定にはしない
			if (VTH_DispEnableFlag[0]) {
				///' 現在のＹ軸の左右の値を取得する
				double MinY_V = 0.0;
				double MaxY_V = 0.0;
				// Each kind is scaled with its own axis limits, since each has its own value scale
				// in this mode.
				Frame2_AxisMinMaxGetY(IN_DATA_KIND_Enum.KIND_VR, ref MinY_V, ref MaxY_V);
				///' ハブデータ
				lock (BaseForm.Hub.ListHubLock) {
					Frame2Draw_DataMakeEach(UnitNo, ChNo, CntVTH,
					IN_DATA_KIND_Enum.KIND_VR, MinY_V, MaxY_V);
				}
				CntVTH++;
			}
			///' ＣＨデータを温度にサンプリング保存（保存ＣＨ１）
			if (VTH_DispEnableFlag[1]) {
				///' 現在のＹ軸の左右の値を取得する
				double MinY_T = 0.0;
				double MaxY_T = 0.0;
				Frame2_AxisMinMaxGetY(IN_DATA_KIND_Enum.KIND_T, ref MinY_T, ref MaxY_T);
				///' ハブデータ
				lock (BaseForm.Hub.ListHubLock) {
					Frame2Draw_DataMakeEach(UnitNo, ChNo, CntVTH, IN_DATA_KIND_Enum.KIND_T, MinY_T, MaxY_T);
				}
				CntVTH++;
			}

			///' ＣＨデータを湿度にサンプリング保存する（保存ＣＨ２）
			if (VTH_DispEnableFlag[2]) {
				///' 現在のＹ軸の左右の値を取得する
				double MinY_H = 0.0;
				double MaxY_H = 0.0;
				Frame2_AxisMinMaxGetY(IN_DATA_KIND_Enum.KIND_H, ref MinY_H, ref MaxY_H);
				///' ハブデータ
				lock (BaseForm.Hub.ListHubLock) {
					Frame2Draw_DataMakeEach(UnitNo, ChNo, CntVTH, IN_DATA_KIND_Enum.KIND_H, MinY_H, MaxY_H);
				}
				CntVTH++;
			}
		}

		///' <summary>
		///' グラフフレーム２のデータを更新する
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <param name="DataChNo"></param>
		///' <param name="MakeChNo"></param>
		///' <remarks></remarks>
		public void Frame2Draw_DataMakeEach(int UnitNo, int DataChNo, int MakeChNo,
			IN_DATA_KIND_Enum ChartKind, double MinY, double MaxY)
		{
			///' 測定値を代入する変数
			double MsrVal = 0;
			// Scales one live reading into a pixel height. Example: 3.1 m/s on a 0 to 5 scale
			// gives 3.1 × 248 / 5 = 153.76, which rounds to 154.
			int Pk504CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt;
			int Pk505CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt;

			///' 風速表示
			if (ChartKind == IN_DATA_KIND_Enum.KIND_VR) {
				MsrVal = BaseForm.Hub.ListHub[UnitNo].Val_V[DataChNo];

				///' FPMの場合は換算
				if (Pk504CntLocal > 0) {
					// Stored wind speed is in m/s and is converted here when FPM is selected.
					MsrVal = MsrVal * 196.85039370079;
				}
			}

			///' 温度表示
			else if (ChartKind == IN_DATA_KIND_Enum.KIND_T) {
				MsrVal = BaseForm.Hub.ListHub[UnitNo].Val_T[DataChNo];

				///' 単位系の変更処理
				///' ℉の場合はMinYを基準にする
				if (Pk505CntLocal > 0) {
					// Converts Celsius to Fahrenheit and shifts by MinY, which is 32 in every °F
					// table. The other tables start at 0, so no shift is needed there.
					MsrVal = 1.8 * MsrVal + 32 - MinY;
				}
			}

			///' 湿度表示
			else {
				MsrVal = BaseForm.Hub.ListHub[UnitNo].Val_H[DataChNo];
			}

			///' 値変換　0～APP_FRAME_WIDTH_Yの範囲
			double Val_d = MsrVal * APP_FRAME_WIDTH_Y / (MaxY - MinY);

			///' グラフを超えた場合は上端に収める
			if (Val_d >= APP_FRAME_WIDTH_Y) {
				// Values at or above full height are pinned to 247, one pixel below the top.
				Val_d = APP_FRAME_WIDTH_Y - 1;
			}

			///' グラフを下回った場合は下端に収める
			if (Val_d <= 0) {
				// Zero or negative values are lifted to 1, so they remain visible just above the
				// bottom edge.
				Val_d = 1;
			}

			// The F0 format rounds to the nearest whole number, and the string is parsed back to
			// an int. After clamping, the result lies between 1 and 247.
			int Val_i = int.Parse(Val_d.ToString("F0"));

			///' データを格納する
			ChartSet1[UnitNo].DispData[MakeChNo].Add(Val_i);
			///' データの格納数が
			///' グラフ描写領域数(APP_FRAME_WIDTH_X)を越えている場合は
			///' 古いデータから破棄
			while (ChartSet1[UnitNo].DispData[MakeChNo].Count > APP_FRAME_WIDTH_X) {
				// Keeps at most 412 points per series, matching the plot width.
				ChartSet1[UnitNo].DispData[MakeChNo].RemoveAt(0);
			}
		}

		///' <summary>
		///' データを作る
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <param name="DataChNo"></param>
		///' <param name="MakeChNo"></param>
		///' <remarks></remarks>
		public void DataMakeEach(int UnitNo, int DataChNo, int MakeChNo,
			IN_DATA_KIND_Enum ChartKind, double MinY, double MaxY)
		{
			///' 測定値を代入する変数
			double MsrVal = 0;
			// Same scaling as Frame2Draw_DataMakeEach, but it reads the sample that DataMake last
			// loaded into UnitChartData.
			int Pk504CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt;
			int Pk505CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt;

			///' 風速表示
			if (ChartKind == IN_DATA_KIND_Enum.KIND_VR) {
				// Stored samples hold wind speed in m/s, so FPM display converts with the same
				// factor.
				MsrVal = UnitChartData.Val_V[DataChNo];

				///' FPMの場合は換算
				if (Pk504CntLocal > 0) {
					MsrVal = MsrVal * 196.85039370079;
				}
			}

			///' 温度表示
			else if (ChartKind == IN_DATA_KIND_Enum.KIND_T) {
				MsrVal = UnitChartData.Val_T[DataChNo];

				///' 単位系の変更処理
				///' ℉の場合はMinYを基準にする
				if (Pk505CntLocal > 0) {
					// Same Celsius to Fahrenheit conversion and MinY shift as the live-data
					// version.
					MsrVal = 1.8 * MsrVal + 32 - MinY;
				}
			}

			///' 湿度表示
			else {
				MsrVal = UnitChartData.Val_H[DataChNo];
			}

			///' 値変換　0～APP_FRAME_WIDTH_Yの範囲
			double Val_d = MsrVal * APP_FRAME_WIDTH_Y / (MaxY - MinY);

			///' グラフを超えた場合は上端に収める
			if (Val_d >= APP_FRAME_WIDTH_Y) {
				// The same clamps keep every height between 1 and 247.
				Val_d = APP_FRAME_WIDTH_Y - 1;
			}

			///' グラフを下回った場合は下端に収める
			if (Val_d <= 0) {
				Val_d = 1;
			}

			// The F0 format rounds to the nearest whole number before the string is parsed back to
			// an int.
			int Val_i = int.Parse(Val_d.ToString("F0"));

			///' データを格納する
			ChartSet1[UnitNo].DispData[MakeChNo].Add(Val_i);
			///' データの格納数が
			///' グラフ描写領域数(APP_FRAME_WIDTH_X)を越えている場合は
			///' 古いデータから破棄
			while (ChartSet1[UnitNo].DispData[MakeChNo].Count > APP_FRAME_WIDTH_X) {
				// Each series is capped at the 412 pixel width.
				ChartSet1[UnitNo].DispData[MakeChNo].RemoveAt(0);
			}
		}

		///' <summary>
		///' グラフ枠組（矩形）を描画 
		///' </summary>
		///' <param name="BaseX"></param>
		///' <param name="BaseY"></param>
		///' <param name="WidthX"></param>
		///' <param name="WidthY"></param>
		///' <remarks></remarks>
		public void Frame2Draw_Square(int BaseX, int BaseY,
			int WidthX, int WidthY)
		{
			// Paints a white interior with a black outline on Canvas2, using the same one-pixel
			// inset as the plot background in Frame2Draw.
			SolidBrush B1 = new SolidBrush(Color.White);
			Graphics2.FillRectangle(B1,
				BaseX + 1,
				BaseY + 1,
				WidthX - 1,
				WidthY - 1
			);

			///' 枠の描写
			Pen P1 = new Pen(Color.Black, 1.0F);
			Graphics2.DrawRectangle(P1,
				BaseX,
				BaseY,
				WidthX,
				WidthY
			);
			B1.Dispose();
			P1.Dispose();
		}

		///' <summary>
		///' グラフ設定を描く
		///' </summary>
		///' <param name="DrawStr"></param>
		///' <param name="AxesX"></param>
		///' <param name="AxesY"></param>
		///' <remarks></remarks>
		public void Frame2Draw_Str1(string DrawStr, int AxesX, int AxesY)
		{
			// Size 10 bold black text, used for the value and time labels.
			float Sizef = 10;
			Font F1 = new Font(
				Form1Obj.Font.Name,
				Sizef,
				FontStyle.Bold
			);
			SolidBrush BlackBrush = new SolidBrush(Color.Black);

			Graphics2.DrawString(
				DrawStr,
				F1,
				BlackBrush,
				AxesX,
				AxesY
			);

			F1.Dispose();
			BlackBrush.Dispose();
		}

		///' <summary>
		///' グラフ設定を描く
		///' </summary>
		///' <param name="DrawStr"></param>
		///' <param name="AxesX"></param>
		///' <param name="AxesY"></param>
		///' <remarks></remarks>
		public void Frame2Draw_Str2(string DrawStr, int AxesX, int AxesY, Color StrColor)
		{
			// Size 11 bold in a caller-chosen colour, used for the kind-and-unit titles above each
			// value scale.
			float Sizef = 11;
			Font F1 = new Font(
				Form1Obj.Font.Name,
				Sizef, FontStyle.Bold);
			SolidBrush BlackBrush = new SolidBrush(StrColor);

			Graphics2.DrawString(
				DrawStr,
				F1,
				BlackBrush,
				AxesX,
				AxesY
			);

			F1.Dispose();
			BlackBrush.Dispose();
		}

		///' <summary>
		///' グラフ補助線を描く
		///' </summary>
		///' <remarks></remarks>
		public void Frame2Draw_SubLineY_All(int BaseX, int BaseY,
			int WidthX, int WidthY)
		{
			///' ベースX位置
			int XVal = BaseX;

			// Horizontal grid lines are drawn only on even interior rows. With nine labels this
			// means rows 2, 4 and 6, at Y 216, 154 and 92. The border already covers the top and
			// bottom rows.
			Pen P1 = new Pen(Color.Black, 1.0F);
			Pen P2 = new Pen(Color.LightGray, 1.0F);

			// FrameBlockDivAxesY must hold at least as many entries as ListFrame2LabelY, so
			// Frame2_BlockDivAxesCalcY has to have run first.
			for (int RowCnt = 0; RowCnt < ListFrame2LabelY.Count; RowCnt++) {
				///' Block線のY軸位置
				int ValY = FrameBlockDivAxesY[RowCnt];

				if (RowCnt == 0) {
					continue;
				}

				if (RowCnt == ListFrame2LabelY.Count - 1) {
					continue;
				}

				if (RowCnt % 2 == 1) {
					continue;
				}
				///' 差分2の補助線
				Graphics2.DrawLine(P2,
					XVal + 1,
					ValY,
					XVal + WidthX - 1,
					ValY
				);
			}
			P1.Dispose();
			P2.Dispose();
		}


		///' <summary>
		///' グラフ補助線を描く
		///' </summary>
		///' <remarks></remarks>
		public void Frame2Draw_LabelX_All(
			int BaseX,
			int BaseY,
			int WidthX,
			int WidthY
		)
		{
			// Vertical time lines sit at offsets 20, 80, 140 and so on from the plot origin. A
			// line appears only while its offset is below 410 and below the number of time labels.
			// Example: with 100 samples, lines are drawn at X 170 and 230.
			Pen P2 = new Pen(Color.LightGray, 1.0F);

			///' BoxSizeDotXドットずつ進み、それを６回行う
			for (int Cnt = 0; Cnt <= FRAME_BLOCK_DIV_VOL_X; Cnt++) {
				///' 0から順に描画を行う
				int DrawDotVal = Cnt * BoxSizeDotX;
				///' 横をずらして調整
				DrawDotVal += HorizontalFlowCnt;

				///' グラフに描写する時刻リストの数
				int ChartSetDataTimeVol = ChartSet1[BaseForm.Msr.SelectHubNo].DispTime.Count;
				///' データが終わったら終了
				if (DrawDotVal >= FRAME_DOT_VOL_X || DrawDotVal >= ChartSetDataTimeVol) {
					// The offset doubles as an index into DispTime. The label shown is therefore
					// the time of the sample plotted one pixel to the right of the line.
					break;
				}

				int XVal = CHART2_APP_BASE_OFFSET_X + DrawDotVal;

				Graphics2.DrawLine(P2,
					XVal,
					BaseY + 1,
					XVal,
					BaseY + WidthY - 1
				);

				// The label comes from the selected hub's time list, which matches the hub whose
				// data is plotted.
				string DispStr = ChartSet1[BaseForm.Msr.SelectHubNo].DispTime[DrawDotVal];
				Frame2Draw_LabelX(XVal, DispStr, BaseX, BaseY, WidthX, WidthY);
			}
			P2.Dispose();
		}


		///' <summary>
		///' 時間軸のラベルを描く
		///' </summary>
		///' <param name="AxesX"></param>
		///' <param name="DispStr"></param>
		///' <param name="BaseX"></param>
		///' <param name="BaseY"></param>
		///' <param name="WidthX"></param>
		///' <param name="WidthY"></param>
		///' <remarks></remarks>
		public void Frame2Draw_LabelX(int AxesX, string DispStr,
			int BaseX, int BaseY,
			int WidthX, int WidthY)
		{
			///' ベースY位置
			int YVal = BaseY + WidthY + 5;
			// A short black tick runs 5 pixels below the bottom edge at Y 278. The time text
			// starts at the tick's lower end and is shifted 20 pixels left.
			int LineBaseY = BaseY + WidthY;

			Pen P1 = new Pen(Color.Black, 1.0F);
			Pen P2 = new Pen(Color.LightGray, 1.0F);
			///' 表示軸の下線短いもの
			Graphics2.DrawLine(P1,
				AxesX,
				LineBaseY,
				AxesX,
				LineBaseY + 5
			);

			///' 補助線
			Graphics2.DrawLine(P2,
				AxesX,
				BaseY + 1,
				AxesX,
				BaseY + WidthY - 1
			);

			///' 文字が無ければ描かない
			///' 文字（時間）
			if (!string.IsNullOrEmpty(DispStr)) {
				// An empty or null string draws the tick and grid line without text.
				Frame2Draw_Str1(DispStr, AxesX - BoxSizeDotY, YVal);
			}

			P1.Dispose();
			P2.Dispose();
		}

		/// <summary>
		/// Draws one value scale per enabled kind, in V, T, H order, each 50 pixels further left
		/// than the previous one. With V and T on, V's ticks are at x 150 with labels at 110, and
		/// T's ticks are at x 100 with labels at 60.
		/// </summary>
		public void Frame2Draw_LabelY(int BaseX, int BaseY, int WidthX, int WidthY)
		{
			///' V/T/Hチェック
			IN_DATA_KIND_Enum[] KindArray =
			{
				IN_DATA_KIND_Enum.KIND_VR,
				IN_DATA_KIND_Enum.KIND_T,
				IN_DATA_KIND_Enum.KIND_H
			};
			double MinY;
			double MaxY;

			MinY = 0.0;
			MaxY = 0.0;
			int CntVTH = 0;
			for (int Cnt = 0; Cnt < KindArray.Length; Cnt++) {
				///' 表示TRUEのものの数だけ表示する
				if (
					(Cnt == 0 && VTH_DispEnableFlag[0] == true)
					|| (Cnt == 1 && VTH_DispEnableFlag[1] == true)
					|| (Cnt == 2 && VTH_DispEnableFlag[2] == true)
				) {
				} else {
					continue;
				}

				///' 現在のＹ軸の左右の値を取得する
				Frame2_AxisMinMaxGetY(KindArray[Cnt], ref MinY, ref MaxY);

				///' 最大最小の基準位置
				int BaseDrawPt = 50 * CntVTH;

				///' 2つ目以降は値軸のラインを描く
				bool YlineDrawFlag = CntVTH > 0 ? true : false;

				///' ラベル更新
				string ValFormatStr = "";

				// All labels are right-aligned in a width of 6. m/s shows two decimals, FPM none,
				// and temperature and humidity one.
				int IntDispPk504 = 0;
				int IntDispPk505 = 0;

				///' 風速
				if (Cnt == 0) {
					IntDispPk504 = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt;
					///' m/s(小数点2桁6桁数字で表示)
					if (IntDispPk504 == 0) {
						ValFormatStr = "{0,6:F2}";
					}
					///' FPM(小数点なし6桁数字で表示)
					else {
						ValFormatStr = "{0,6:F0}";
					}
				}
				///' 温度
				else if (Cnt == 1) {
					IntDispPk505 = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt;
					///' ℃
					if (IntDispPk505 == 0) {
						ValFormatStr = "{0,6:F1}";
					}
					///' ゜F
					else {
						ValFormatStr = "{0,6:F1}";
					}
				}
				///' 湿度
				else {
					ValFormatStr = "{0,6:F1}";
				}

				Frame2Draw_LabelY_Each(
					CHART2_APP_BASE_OFFSET_X - BaseDrawPt,
					CHART2_APP_BASE_OFFSET_Y,
					APP_FRAME_WIDTH_X,
					APP_FRAME_WIDTH_Y,
					MinY,
					MaxY,
					YlineDrawFlag,
					ValFormatStr);

				///' V/T/H同期表示か判定
				int LastChNo = -1;
				int UnitNo = BaseForm.Msr.SelectHubNo;
				int ChVol = HubKey_ChVolGet(UnitNo, ref LastChNo);
				Color lblColor;
				// In the single-channel mode the title takes the colour of series slot CntVTH, so
				// each scale matches its line. In standard mode titles are black.
				if (ChVol == 1) {
					lblColor = ChartLineColor[CntVTH];
				} else {
					lblColor = Color.Black;
				}

				///' 単位文字
				string ChUnitStr = "";
				int XposNow = 0;
				///' 風速
				if (Cnt == 0) {
					if (BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt == 0) {
						// The unit follows the same Pk504Cnt and Pk505Cnt settings used for
						// scaling, so the titles match the plotted values.
						ChUnitStr = "(m/s)";
					} else {
						ChUnitStr = "(FPM)";
					}
					XposNow = 15;
				}
				///' 温度
				else if (Cnt == 1) {
					if (BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt == 0) {
						ChUnitStr = "(℃)";
					} else {
						ChUnitStr = "(゜F)";
					}
					XposNow = 10;
				}
				///' 湿度
				else {
					ChUnitStr = "(%RH)";
					XposNow = 15;
				}
				///' 種類と単位の文字を描く
				Frame2Draw_Str2(
					CONST.ListHub_VTH_Str[Cnt] + ChUnitStr,
					130 - BaseDrawPt - XposNow,
					5,
					lblColor);

				// The slot counter advances only for drawn scales, which keeps label colours and
				// offsets aligned with the data slots.
				CntVTH++;
			}
		}

		///' <summary>
		///' V/T/H同期表示用のデータを作る
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <param name="ChNo"></param>
		///' <remarks></remarks>
		public void DataMakeMultiVTH(int UnitNo, int ChNo)
		{
			// Builds one point per enabled kind from the sample in UnitChartData, for the single
			// enabled channel ChNo. Points go into consecutive slots starting at 0, the same
			// numbering used by Frame2Draw_DataDrawMultiVTH.
			int CntVTH = 0;

			///' 値取得チャンネルは変わらないが保存先に注目する
			///' ＣＨデータを風速（風向）にサンプリング保存（保存ＣＨ０）
			///' 保存先は加算されないが風速固定にはしない
			if (VTH_DispEnableFlag[0]) {
				///' 現在のＹ軸の左右の値を取得する
				double MinY_V = 0.0;
				double MaxY_V = 0.0;
				// Each kind is scaled with its own axis limits, read from its own radio buttons.
				Frame2_AxisMinMaxGetY(IN_DATA_KIND_Enum.KIND_VR, ref MinY_V, ref MaxY_V);
				///' ハブデータ
				lock (BaseForm.Hub.ListHubLock) {
					DataMakeEach(UnitNo, ChNo, CntVTH,
					IN_DATA_KIND_Enum.KIND_VR, MinY_V, MaxY_V);
				}
				CntVTH++;
			}
			///' ＣＨデータを温度にサンプリング保存（保存ＣＨ１）
			if (VTH_DispEnableFlag[1]) {
				///' 現在のＹ軸の左右の値を取得する
				double MinY_T = 0.0;
				double MaxY_T = 0.0;
				Frame2_AxisMinMaxGetY(IN_DATA_KIND_Enum.KIND_T, ref MinY_T, ref MaxY_T);
				///' ハブデータ
				lock (BaseForm.Hub.ListHubLock) {
					DataMakeEach(UnitNo, ChNo, CntVTH,
					IN_DATA_KIND_Enum.KIND_T, MinY_T, MaxY_T);
				}
				CntVTH++;
			}

			///' ＣＨデータを湿度にサンプリング保存する（保存ＣＨ２）
			if (VTH_DispEnableFlag[2]) {
				///' 現在のＹ軸の左右の値を取得する
				double MinY_H = 0.0;
				double MaxY_H = 0.0;
				Frame2_AxisMinMaxGetY(IN_DATA_KIND_Enum.KIND_H, ref MinY_H, ref MaxY_H);
				///' ハブデータ
				lock (BaseForm.Hub.ListHubLock) {
					DataMakeEach(UnitNo, ChNo, CntVTH, IN_DATA_KIND_Enum.KIND_H, MinY_H, MaxY_H);
				}
				CntVTH++;
			}
		}

		///' <summary>
		///' ラジオボタン341文字列を最初に初期化する
		///' </summary>
		///' <remarks></remarks>
		public void InitStrRadioButton341N()
		{
			// Button captions follow the wind-speed unit setting. The m/s and FPM caption lists
			// are indexed alike, matching the two limit tables.
			int Pk504CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt;
			///' m/s
			if (Pk504CntLocal == 0) {
				///' ラジオボタンのテキストを初期化
				radioButton3410.Text = CONST.LIST_RADIO_BUTTON341N_STR[0];
				radioButton3411.Text = CONST.LIST_RADIO_BUTTON341N_STR[1];
				radioButton3412.Text = CONST.LIST_RADIO_BUTTON341N_STR[2];
				radioButton3413.Text = CONST.LIST_RADIO_BUTTON341N_STR[3];
				radioButton3414.Text = CONST.LIST_RADIO_BUTTON341N_STR[4];
			}
			///' FPM
			else {
				radioButton3410.Text = CONST.LIST_RADIO_BUTTON341N_FPM_STR[0];
				radioButton3411.Text = CONST.LIST_RADIO_BUTTON341N_FPM_STR[1];
				radioButton3412.Text = CONST.LIST_RADIO_BUTTON341N_FPM_STR[2];
				radioButton3413.Text = CONST.LIST_RADIO_BUTTON341N_FPM_STR[3];
				radioButton3414.Text = CONST.LIST_RADIO_BUTTON341N_FPM_STR[4];
			}
		}

		///' <summary>
		///' ラジオボタン342文字列を最初に初期化する
		///' </summary>
		///' <remarks></remarks>
		public void InitStrRadioButton342N()
		{
			// Temperature captions follow the °C or °F setting. Only three buttons exist, so three
			// captions are set.
			int Pk505CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt;
			///' ℃
			if (Pk505CntLocal == 0) {
				///' ラジオボタンのテキストを初期化
				radioButton3420.Text = CONST.LIST_RADIO_BUTTON342N_STR[0];
				radioButton3421.Text = CONST.LIST_RADIO_BUTTON342N_STR[1];
				radioButton3422.Text = CONST.LIST_RADIO_BUTTON342N_STR[2];
			}
			///' ゜F
			else {
				radioButton3420.Text = CONST.LIST_RADIO_BUTTON342N_F_STR[0];
				radioButton3421.Text = CONST.LIST_RADIO_BUTTON342N_F_STR[1];
				radioButton3422.Text = CONST.LIST_RADIO_BUTTON342N_F_STR[2];
			}
		}

		///' <summary>
		///' Frame1Drawing
		///' </summary>
		///' <remarks></remarks>
		public void Frame1Drawing()
		{
			///' ボリュームのサンプリング
			int LastScanCh = -1;
			// In the single-channel mode the legend picture box is hidden, and the coloured scale
			// titles drawn in Frame2Draw_LabelY name the series instead.
			int HubNo = BaseForm.Msr.SelectHubNo;
			int ChVol = HubKey_ChVolGet(HubNo, ref LastScanCh);
			///' ボリュームが１か
			if (ChVol == 1) {
				if (Pb3100.Visible) {
					Pb3100.Hide();
				}
			} else {
				if (!Pb3100.Visible) {
					Pb3100.Show();
				}
				///' 描写開始位置
				int XVal = 10;
				// The frame height of 25 + 15 × ChVol leaves one 15-pixel row per enabled channel.
				// Example: 3 channels give a box from y 10 to 80, with lines at 40, 55 and 70.
				int YVal = 10;

				///' フレーム枠幅Ｘ（凡例描くため）
				int FrameWidthX = 79;

				///' フレーム枠幅Ｙ（文字２５＋１５*チャンネル数)
				int FrameWidthY = (ChVol * 15) + 25;

				///' フレームの描写
				Frame1Drawing_Square(XVal, YVal, FrameWidthX, FrameWidthY);
				///' 標題を描く
				Frame1Drawing_Str1(BoxSizeDotY, 15);

				///' キーに付随する線文字を描く
				int LineMark = 0;
				// LineMark counts only enabled channels, so legend rows stay contiguous while each
				// keeps its channel's colour and label.
				int HubNoLocal = BaseForm.Msr.SelectHubNo;
				for (int ChNo = 0; ChNo < CONST.EACH_HUB_CH_MAX_VOL; ChNo++) {
					///' 描写がONの場合は描く
					bool CheckBox = ChartSet1[HubNoLocal].DispEnableFlag[ChNo];
					if (CheckBox) {
						///' 線を描く
						Frame1Drawing_Line1(XVal, YVal, FrameWidthX, YVal, ChNo, LineMark);
						///' キーに付随する文字を描く
						Frame1Drawing_Str2(XVal, YVal, FrameWidthX, YVal, ChNo, LineMark);
						LineMark++;
					}
				}
			}
		}

		///' <summary>
		///' 表示対象データの最大値を求める
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <param name="ChartKindLocal"></param>
		///' <remarks></remarks>
		public double RangeAutoMaxScanning(
			int UnitNo,
			IN_DATA_KIND_Enum ChartKindLocal
		)
		{
			// Returns double.MinValue when no stored sample or channel qualifies, which RangeAuto
			// then treats as fitting the smallest step.
			int DataVol = ListChartData1[UnitNo].Count;
			double RetMaxY = double.MinValue;

			///' 候補になっているチャンネルや表示無効データは除く
			for (int ChNo = 0; ChNo < CONST.EACH_HUB_CH_MAX_VOL; ChNo++) {
				///' 候補かどうか
				if (ChartSet1[UnitNo].DispEnableFlag[ChNo] == false) {
					// Channels are filtered by ChartInKind, while values are read by
					// ChartKindLocal. The callers shown pass ChartInKind, so the two agree.
					continue;
				}

				///' 風速温度湿度
				if (ChartInKind == IN_DATA_KIND_Enum.KIND_VR
					&& ChartSet1[UnitNo].Vpossible[ChNo] == false) {
					continue;
				}

				if (ChartInKind == IN_DATA_KIND_Enum.KIND_T
					&& ChartSet1[UnitNo].Tpossible[ChNo] == false) {
					continue;
				}
				if (ChartInKind == IN_DATA_KIND_Enum.KIND_H
					&& ChartSet1[UnitNo].Hpossible[ChNo] == false) {
					continue;
				}

				///' 無効データなら除く
				if (UnitChartData.MissingOperationFlag[ChNo]) {
					// This check reads UnitChartData, the sample DataMake loaded last, not the
					// sample at DataIndex. One flag therefore decides for all of a channel's
					// history.
					continue;
				}

				///' 格納されているデータの個数だけ
				///' 最大値を求める
				for (int DataIndex = 0; DataIndex < DataVol; DataIndex++) {
					///' 表示する縦軸のデータ
					double MsrData = 0.0;
					switch (ChartKindLocal) {
						///' 風速の場合
						case IN_DATA_KIND_Enum.KIND_VR:
						default:
							// Values are converted to the displayed unit so they compare directly
							// with the table limits. For °F there is no MinY shift, because the
							// comparison is against the °F uppers.
							MsrData = ListChartData1[UnitNo][DataIndex].Val_V[ChNo];
							///' 単位はｍ／ｓ固定
							int Pk504CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt;
							if (Pk504CntLocal > 0) {
								///' FPM
								MsrData *= 196.85039370079;
							}
							break;

						///' 温度の場合
						case IN_DATA_KIND_Enum.KIND_T:
							MsrData = ListChartData1[UnitNo][DataIndex].Val_T[ChNo];
							///' 単位は摂氏が固定
							int Pk505CntLocal = (int)BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt;
							if (Pk505CntLocal > 0) {
								///' 華氏
								MsrData = (1.8 * MsrData + 32.0);
							}
							break;
						///' 湿度の場合
						case IN_DATA_KIND_Enum.KIND_H:
							MsrData = ListChartData1[UnitNo][DataIndex].Val_H[ChNo];
							///' 単位処理は何もしていない
							break;
					}

					///' この値が更新したら更新
					if (MsrData > RetMaxY) {
						RetMaxY = MsrData;
					}
				}
			}
			return RetMaxY;
		}

		///' <summary>
		///' ハブ番号と描画している本数を返す関数
		///' </summary>
		///' <param name="HubNo"></param>
		///' <param name="LastScanCh"></param>
		///' <returns></returns>
		///' <remarks></remarks>
		public int HubKey_ChVolGet(int HubNo, ref int LastScanCh)
		{
			// Scans the fixed channel range 0 to 11. LastScanCh ends on the highest enabled
			// channel and is left untouched when none is enabled. When the count is 1 it names the
			// only enabled channel.
			int ChVol = 0;
			///' ボリュームのサンプリング
			for (int ChNo = 0; ChNo <= 11; ChNo++) {
				bool DispCheck = ChartSet1[HubNo].DispEnableFlag[ChNo];
				if (DispCheck) {
					ChVol++;
					LastScanCh = ChNo;
				}
			}
			return ChVol;
		}

		///' <summary>
		///' グラフフレーム２の値軸ラベルを描く
		///' </summary>
		///' <remarks></remarks>
		public void Frame2Draw_LabelY_Each(int BaseX, int BaseY,
			int WidthX, int WidthY,
			double MinY, double MaxY, bool YlineDrawFlag,
			string FormatStr)
		{
			///' リストクリア
			ListFrame2LabelY.Clear();

			///' 最大値最小値をブロック数で割った値
			///' 描写は数値が表示される間隔
			double NextMinY = (MaxY - MinY) / FRAME_BLOCK_DIV_VOL_Y;

			///' 現在の値を確保
			double NowMinY = MinY;

			///' ラベル内容作成
			for (int ValBoxCnt = 0; ValBoxCnt < FRAME_BLOCK_DIV_VOL_Y + 1; ValBoxCnt++) {
				///' 奇数は空欄
				if (ValBoxCnt % 2 == 1) {
					ListFrame2LabelY.Add("");
				} else {
					///' 数字をフォーマット化して記録 
					string ValStr = string.Format(FormatStr, NowMinY);
					ListFrame2LabelY.Add(ValStr);
				}
				// Nine labels run from MinY upward in steps of (MaxY − MinY) / 8, and odd
				// positions stay blank. Example: 0 to 10 m/s gives 0.00, blank, 2.50, blank, 5.00,
				// blank, 7.50, blank, 10.00.
				NowMinY += NextMinY;
			}

			///' ベースX位置
			int LabelXBase = BaseX - 40;

			///' 左側参考線
			int ValLineXBase = BaseX;

			///' 値ブロックの幅を求める
			int ValueBlockWideY = WidthY / FRAME_BLOCK_DIV_VOL_Y;

			Pen P1 = new Pen(Color.Black, 1.0F);
			Pen P2 = new Pen(Color.LightGray, 1.0F);

			///' 描く数の数だけループ
			for (int StrNo = 0; StrNo < ListFrame2LabelY.Count; StrNo++) {
				// Labels are placed at the precomputed grid positions, from the bottom up. The
				// text is raised 7 pixels and followed by a 5-pixel tick left of BaseX.
				int YVal = FrameBlockDivAxesY[StrNo];

				///' 文字列を取得
				string StrTemp = ListFrame2LabelY[StrNo];

				///' 文字を描く（目盛マーキング含む）
				///' ずれるので-7
				Frame2Draw_Str1(StrTemp, LabelXBase, YVal - 7);
				///' 左側目盛
				Graphics2.DrawLine(P1,
					ValLineXBase - 5,
					YVal,
					ValLineXBase,
					YVal
				);
			}

			///' メモリの間にラインを引く
			if (YlineDrawFlag == true) {
				///' 左側参考線
				Graphics2.DrawLine(P1,
					ValLineXBase,
					BaseY,
					ValLineXBase,
					BaseY + WidthY
				);
			}

			P1.Dispose();
			P2.Dispose();
		}

		///' <summary>
		///' 標準表示用のデータを作る
		///' </summary>
		///' <param name="UnitNo"></param>
		///' <remarks></remarks>
		public void DataMakeStandard(int UnitNo)
		{
			///' V/T/H分繰り返すデータ作成
			IN_DATA_KIND_Enum DataKind = IN_DATA_KIND_Enum.KIND_VR;
			// In standard mode every enabled, eligible channel gets a series at its own channel
			// index, all scaled with the limits of the current kind.
			DataKind = ChartInKind;

			///' 現在のＹ軸の左右の値を取得する
			double MinY = 0.0;
			double MaxY = 0.0;
			Frame2_AxisMinMaxGetY(ChartInKind, ref MinY, ref MaxY);
			///' 格納されているデータの内、フラグの立っている
			///' ＣＨデータをサンプリング
			for (int ChNo = 0; ChNo < CONST.EACH_HUB_CH_MAX_VOL; ChNo++) {
				///' 候補かどうか
				if (ChartSet1[UnitNo].DispEnableFlag[ChNo] == false) {
					continue;
				}

				///' 表示対象かどうか
				if (ChartInKind == IN_DATA_KIND_Enum.KIND_VR
					&& ChartSet1[UnitNo].Vpossible[ChNo] == false) {
					continue;
				}

				if (ChartInKind == IN_DATA_KIND_Enum.KIND_T
					&& ChartSet1[UnitNo].Tpossible[ChNo] == false) {
					continue;
				}
				if (ChartInKind == IN_DATA_KIND_Enum.KIND_H
					&& ChartSet1[UnitNo].Hpossible[ChNo] == false) {
					continue;
				}

				///' 無効データなら除く
				if (UnitChartData.MissingOperationFlag[ChNo] == true) {
					// Channels marked missing in the current sample get no point for it, so their
					// series can be shorter than the time list.
					continue;
				}

				///' ハブデータ
				lock (BaseForm.Hub.ListHubLock) {
					// The hub lock is re-entered here, since DataMake is already called under it
					// from OnTickTimer_ChartForms.
					DataMakeEach(UnitNo, ChNo, ChNo, DataKind, MinY, MaxY);
				}
			}
		}

		///' <summary>
		///' レンジ設定キーがクリックされた時の共通ルーチン
		///' </summary>
		///' <remarks></remarks>
		private void RangeSetKey1(RangeSetting_Enum NowSetting)
		{
			///' 自動に変更されたら即時に値を変更する 
			if (NowSetting == RangeSetting_Enum.AUTOMATIC) {
				///' 表示測定位置を自動で調整する
				RadioButton_V_MarkPosSet(0);
				RadioButton_T_MarkPosSet(0);
				///' ラジオボタン無効化
				Panel3410.Enabled = false;
				Panel3420.Enabled = false;
				int HubNo = BaseForm.Msr.SelectHubNo;
				IN_DATA_KIND_Enum NowKind = ChartInKind;
				RangeSetting = NowSetting;
				RangeAuto(HubNo, NowKind);
			} else {
				///' ラジオボタン有効化
				Panel3410.Enabled = true;
				Panel3420.Enabled = true;
			}
			// Manual mode re-enables the buttons and keeps whatever steps are selected, then
			// records the mode.
			RangeSetting = NowSetting;
		}

		///' <summary>
		///' チャート用のパネル、ピクチャーボックス、ラジオボタンを作成する
		///' </summary>
		///' <remarks></remarks>
		private void GdiPartsInit()
		{
			///' チャート用パネル
			Panel3000 = new Panel() {
				Name = "Panel3000",
				Location = new Point(0, 3),
				Size = new Size(787, 404),
				BackColor = Color.AliceBlue,
				ForeColor = Color.Black,
				Visible = true
			};
			///' タブページ２にパネルを置く
			Form1Obj.tabControl1.TabPages[(int)TAB_KIND_Enum.GRAPH].Controls.Add(Panel3000);

			///' グラフ表示用FRAME1ピクチャーボックスの作成
			Pb3100 = new PictureBox() {
				Name = "Pb3100",
				Location = new Point(CHART1_AXES_BASE_X, CHART1_AXES_BASE_Y),
				///' サイズ
				Size = new Size(CHART1_WIDTH_X, CHART1_WIDTH_Y),
				BackColor = Color.White,
				ForeColor = Color.Black,
				Visible = true
			};
			// Pb3100 is added before Pb3200, so it sits in front of the left part of Pb3200 where
			// the two overlap. That is the area used by the extra value scales when the legend is
			// hidden.
			Panel3000.Controls.Add(Pb3100);

			///' グラフ表示用FRAME2ピクチャーボックスの作成
			Pb3200 = new PictureBox() {
				Name = "Pb3200",
				Location = new Point(CHART2_AXES_BASE_X, CHART2_AXES_BASE_Y),
				Size = new Size(CHART2_WIDTH_X, CHART2_WIDTH_Y),
				BackColor = Color.White,
				ForeColor = Color.Black,
				Visible = true
			};
			// Pb3200 spans panel x 200 to 771 and y 10 to 306. Its plot area starts 150 pixels in.
			Panel3000.Controls.Add(Pb3200);

			/// ' 1 風速用ラジオボタンのタイトル
			label3410 = new Label() {
				Font = new Font("MS UI Gothic", 12, FontStyle.Bold),
				Location = new Point(10, 3),
				Name = "label3410",
				Size = new Size(30, 22),
				Text = "V"
			};

			///' 風速用ラジオボタン0
			radioButton3410 = new RadioButton() {
				Location = new Point(49, 4),
				Name = "radioButton3410",
				Size = new Size(90, 22),
				Text = CONST.LIST_RADIO_BUTTON341N_STR[0],
				Checked = false
			};

			///' 風速用ラジオボタン1
			radioButton3411 = new RadioButton() {
				Location = new Point(149, 4),
				Name = "radioButton3411",
				Size = new Size(90, 22),
				Text = CONST.LIST_RADIO_BUTTON341N_STR[1],
				Checked = false
			};

			///' 風速用ラジオボタン2
			radioButton3412 = new RadioButton() {
				Location = new Point(245, 4),
				Name = "radioButton3412",
				Size = new Size(90, 22),
				Text = CONST.LIST_RADIO_BUTTON341N_STR[2],
				Checked = false
			};

			///' 風速用ラジオボタン3
			radioButton3413 = new RadioButton() {
				Location = new Point(346, 4),
				Name = "radioButton3413",
				Size = new Size(90, 22),
				Text = CONST.LIST_RADIO_BUTTON341N_STR[3],
				Checked = false
			};

			///' 風速用ラジオボタン4
			radioButton3414 = new RadioButton() {
				Location = new Point(441, 4),
				Name = "radioButton3414",
				Size = new Size(90, 22),
				Text = CONST.LIST_RADIO_BUTTON341N_STR[4],
				Checked = true
			};
			// The handlers are attached after the initial Checked values are set in the
			// initializers, so those values do not request a redraw. Init later moves the check to
			// position 0.
			radioButton3410.CheckedChanged += radioButton341N_CheckedChanged;
			radioButton3411.CheckedChanged += radioButton341N_CheckedChanged;
			radioButton3412.CheckedChanged += radioButton341N_CheckedChanged;
			radioButton3413.CheckedChanged += radioButton341N_CheckedChanged;
			radioButton3414.CheckedChanged += radioButton341N_CheckedChanged;

			///' ---------------------------------------------------
			///' 風速用ラジオボタンのパネル
			Panel3410 = new Panel() {
				Name = "Panel3410",
				Location = new Point(205 + 8, 300 + 8),
				Size = new Size(550, 30),
				BackColor = Color.Lavender,
				Visible = true
			};
			// The wind-speed button row sits at (213,308), just below Pb3200, which ends at y 306.
			Panel3410.Controls.Add(label3410);
			Panel3410.Controls.Add(radioButton3410);
			Panel3410.Controls.Add(radioButton3411);
			Panel3410.Controls.Add(radioButton3412);
			Panel3410.Controls.Add(radioButton3413);
			Panel3410.Controls.Add(radioButton3414);
			Panel3000.Controls.Add(Panel3410);

			///' 温度用ラジオボタンのタイトル
			label3420 = new Label() {
				Font = new Font("MS UI Gothic", 12, FontStyle.Bold),
				Location = new Point(10, 3),
				Name = "label3420",
				Size = new Size(30, 22),
				Text = "T"
			};

			///' 温度用ラジオボタン0
			radioButton3420 = new RadioButton() {
				Location = new Point(49, 4),
				Name = "radioButton3420",
				Size = new Size(90, 22),
				Text = CONST.LIST_RADIO_BUTTON342N_STR[0],
				Checked = true
			};

			///' 温度用ラジオボタン1
			radioButton3421 = new RadioButton() {
				Location = new Point(149, 4),
				Name = "radioButton3421",
				Size = new Size(90, 22),
				Text = CONST.LIST_RADIO_BUTTON342N_STR[1],
				Checked = false
			};

			///' 温度用ラジオボタン2
			radioButton3422 = new RadioButton() {
				Location = new Point(245, 4),
				Name = "radioButton3422",
				Size = new Size(90, 22),
				Text = CONST.LIST_RADIO_BUTTON342N_STR[2],
				Checked = false
			};
			// Temperature handlers are attached the same way, after the initial check on the first
			// button.
			radioButton3420.CheckedChanged += radioButton342N_CheckedChanged;
			radioButton3421.CheckedChanged += radioButton342N_CheckedChanged;
			radioButton3422.CheckedChanged += radioButton342N_CheckedChanged;

			///' ---------------------------------------------------
			///' 温度用ラジオボタンのパネル
			Panel3420 = new Panel() {
				Name = "Panel3420",
				Location = new Point(205 + 8, 330 + 9),
				Size = new Size(400, 30),
				BackColor = Color.Lavender,
				Visible = true,
				Enabled = true
			};
			// The temperature row sits at (213,339), one row below the wind-speed buttons.
			Panel3420.Controls.Add(label3420);
			Panel3420.Controls.Add(radioButton3420);
			Panel3420.Controls.Add(radioButton3421);
			Panel3420.Controls.Add(radioButton3422);
			Panel3000.Controls.Add(Panel3420);
		}
	}
}
