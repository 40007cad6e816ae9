/*
 * Drives the running program through the ProgramFixture shared by the "Program" collection: it
 * presses and clicks the program's controls, then checks what the program shows, stores in CSV and
 * XML files, or sends, against the device log file (P.DeviceLog), whose lines record frames as
 * "TX" (to the program) or "RX" (from it). Tests that measure start and stop through StartStop,
 * and several tests undo their setting changes afterwards so the next test finds the same
 * settings. Values are compared as text, so the program's formatting has to match the logged one
 * digit for digit.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MultiChAnemo1.Tests
{
    // With the device stand-in on COM5: the measuring time (tab 0), the unit scan, a measurement, the live panel,
    // the averages, the CSV at the stop (tab 1), the chart (tab 2), the analog-output mapping (tab 6) and the analog
    // outputs while measuring.
    [Collection("Program")]
    public class MeasurementTests
    {
        /// <summary>
        /// Gives the tests the program's form and the helpers Ctl, Click, Press, Ui, WaitFor and
        /// ClickTabKey.
        /// </summary>
        readonly ProgramFixture P;

        public MeasurementTests(ProgramFixture Fixture)
        {
            P = Fixture;
        }

        /// <summary>
        /// Reads BaseForm's non-public static field SubPanel by reflection; GetValue gets null
        /// because the field is static.
        /// </summary>
        static BaseForm.SubPanel_Class[] Panels()
        {
            return (BaseForm.SubPanel_Class[])typeof(BaseForm).GetField("SubPanel", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        // The start/stop key takes a press only 5 s after the last one: a user presses again
        internal static void StartStop(ProgramFixture P, bool Start)
        {
            // The key is only searched for on the measurement tab.
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU);
            Assert.True(P.WaitFor(() => P.Ctl("pictureBox433").Visible, 30));
            // Presses until OperationInfo reports the wanted state, at most 10 times; a press
            // ignored inside the 5 s lock is simply followed by another one after 1 s.
            for (int i = 0; i < 10 && P.Ui(() => P.Form.OperationInfo()) != Start; i++)
            {
                P.Click("pictureBox433");
                P.WaitFor(() => P.Form.OperationInfo() == Start, 1);
            }
            // A press accepted late still has up to 30 s to change the state.
            Assert.True(P.WaitFor(() => P.Form.OperationInfo() == Start, 30));
        }

        [Fact]
        public void LivePanelShowsWhatTheHubsSentAndAFaultAsItsText()
        {
            StartStop(P, true);
            // The unit scan must have found 2 hub units for the panels below to be filled.
            Assert.Equal(2, BaseForm.BaseUnit1.HubUnitVol);
            // The panel shows "---" until a value arrives.
            Assert.True(P.WaitFor(() => Panels()[0].V_Value.Text != "---", 15));
            string Ch1V = P.Ui(() => Panels()[0].V_Value.Text);
            // The panel's text must appear as CH1 V in a logged 0x48 reply of hub 1, so the panel
            // shows the sent value with the same decimals.
            Assert.Contains(File.ReadAllLines(P.DeviceLog), l => l.Contains("TX 0x48 hub1 ") && l.Contains(" ch1 V=" + Ch1V + " "));

            // Hub 2: its CH3 reports velocity over range
            P.Press("PBUP401");
            // An error replaces the number with its PROBE_STATUS_STRING text.
            Assert.True(P.WaitFor(() => Panels()[2].V_Value.Text == CONST.PROBE_STATUS_STRING[(int)ProbeStatusEnum.ERR_MEAS_OVER], 10));
            // Released before stopping, so later tests get values in range.
            P.Press("PBDN401");
            StartStop(P, false);
        }

        [Fact]
        public void MeasurementWithSaveOnEndsInACsvOfTheSentValues()
        {
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU_SETTEI);
            // Clicking toggles the box, so it is clicked only when saving is off.
            if (!BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value)
            {
                P.Click("pictureBox507");
            }
            P.ClickAnswering("pictureBox522", 1);
            // Read after pictureBox522 is answered, to check the setting took.
            Assert.True(BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value);
            // The new CSV is the one file not in this list.
            string[] Before = Directory.GetFiles(CONST.CSV_DIR_NAME1);

            StartStop(P, true);
            // Three seconds of measuring so the file has at least two rows.
            Thread.Sleep(3000);
            StartStop(P, false);

            string Csv = null;
            // The lambda stores the found path in Csv as a side effect.
            Assert.True(P.WaitFor(() => (Csv = Directory.GetFiles(CONST.CSV_DIR_NAME1).Except(Before).FirstOrDefault()) != null, 30));
            string[] Log = File.ReadAllLines(P.DeviceLog);
            // Data rows follow the header that starts with "No.,".
            string[] Rows = File.ReadAllLines(Csv).SkipWhile(l => !l.StartsWith("No.,")).Skip(1).ToArray();
            Assert.True(Rows.Length >= 2);
            foreach (string Row in Rows)
            {
                string[] Col = Row.Split(',');
                // Column 0 is the sample number and columns 2 to 4 are V, T and H; column 1 is not
                // compared. The closing "," stops an H of 45.6 from matching a logged 45.67.
                Assert.Contains(Log, l => l.Contains("TX 0x48 hub1 num=" + Col[0] + " ch1 V=" + Col[2] + " T=" + Col[3] + " H=" + Col[4] + ","));
            }
            File.Delete(Csv);

            // Save off again, as it was at the first start
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU_SETTEI);
            P.Click("pictureBox507");
            P.ClickAnswering("pictureBox522", 1);
        }

        [Fact]
        public void WithMovingAverageOnTheStoredAndShownValuesAreTheMeansOfTheLastSamples()
        {
            // Tab 0: moving average on, its size 4, save on
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU_SETTEI);
            // Remembered so the save setting can be put back as it was.
            bool Saved = BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value;
            P.Click("pictureBox506");
            if (!Saved) P.Click("pictureBox507");
            // Three presses must bring Pk514Cnt to 4, the window size.
            for (int i = 0; i < 3; i++) P.Press("PBUP514");
            P.ClickAnswering("pictureBox522", 1);
            Assert.True(BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox506_Value && BaseForm.FileXml1.Set1.KeisokuSettei.Pk514Cnt == 4);
            string[] Before = Directory.GetFiles(CONST.CSV_DIR_NAME1);
            // Only log lines written after this count belong to this measurement.
            int From = File.ReadAllLines(P.DeviceLog).Length;

            StartStop(P, true);
            // Six operations give rows beyond the first three, whose windows are full.
            Assert.True(P.WaitFor(() => BaseForm.BaseUnit1.GetOperationCnt() >= 6, 30));
            string Shown = P.Ui(() => Panels()[0].V_Value.Text);
            StartStop(P, false);
            // Same clicks and presses again, in reverse, to restore the settings.
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU_SETTEI);
            P.Click("pictureBox506");
            if (!Saved) P.Click("pictureBox507");
            for (int i = 0; i < 3; i++) P.Press("PBDN514");
            P.ClickAnswering("pictureBox522", 1);

            // Hub 1 CH1's values as the device sent them (V in 0.01 m/s, T and H in 0.1), by sample number
            var Sent = File.ReadAllLines(P.DeviceLog).Skip(From).Select(l => Regex.Match(l, @"TX 0x48 hub1 num=(\d+) ch1 V=([\d.]+) T=([\d.]+) H=([\d.]+),")).Where(m => m.Success)
                .GroupBy(m => int.Parse(m.Groups[1].Value)).ToDictionary(g => g.Key, g => new[] { 100, 10, 10 }.Select((Scale, i) => (int)Math.Round(double.Parse(g.Last().Groups[i + 2].Value) * Scale)).ToArray());
            // Mean of sample Num and the three before it, using integer division as a truncation:
            // V 1.23, 1.24, 1.25, 1.27 gives 499 / 4 = 124, so "1.24". A sample missing from the
            // log throws KeyNotFoundException.
            Func<int, string[]> Mean = Num => new[] { "F2", "F1", "F1" }.Select((Format, i) => (Enumerable.Range(Num - 3, 4).Sum(n => Sent[n][i]) / 4 / (i == 0 ? 100.0 : 10.0)).ToString(Format)).ToArray();

            string Csv = null;
            Assert.True(P.WaitFor(() => (Csv = Directory.GetFiles(CONST.CSV_DIR_NAME1).Except(Before).FirstOrDefault()) != null, 30));
            string[][] Rows = File.ReadAllLines(Csv).SkipWhile(l => !l.StartsWith("No.,")).Skip(1).Select(l => l.Split(',')).ToArray();
            File.Delete(Csv);
            Assert.True(Rows.Length >= 6);
            // The first three rows have fewer than four samples behind them, so they are skipped.
            foreach (string[] Col in Rows.Skip(3))
            {
                Assert.Equal(Mean(int.Parse(Col[0])), Col.Skip(2).Take(3));
            }
            // The panel's value must equal the V mean of some sample with a full window.
            Assert.Contains(Sent.Keys.Where(n => n >= Sent.Keys.Min() + 3), n => Mean(n)[0] == Shown);
        }

        [Fact]
        public void TheAnalogOutputMappingIsSentToTheAnalogUnit()
        {
            // A false FirstScanFlg marks the unit scan as done, so the analog unit is known.
            Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.FirstScanFlg, 30));
            P.ClickTabKey(TAB_KIND_Enum.ANALOG_SETTEI);
            // A live reference: later reads see the key presses' changes.
            AnalogSettings_Class Unit1 = BaseForm.FileXml1.Set1.ListAnalog[0];
            P.Press("PBUP221");
            string Kind = Unit1.OutKind[0] == OUT_DATA_KIND_Enum.KIND_V ? "V" : "I";

            // AnaSaveFlg is cleared once the setting has gone out; the 0x50 frame to id=3 then has
            // to carry CH1's kind.
            P.ClickAnswering("pictureBox206", 1);
            Assert.True(P.WaitFor(() => !BaseForm.AnaSaveFlg, 30));
            Assert.Contains(File.ReadAllLines(P.DeviceLog), l => l.Contains("RX 0x50 analog setting id=3 ") && l.Contains("(ch1:" + Kind + " "));
            // A separate reader checks that the kind was also written to the XML file.
            FileXml_Class Saved = new FileXml_Class(null);
            Assert.True(Saved.Read1(CONST.DATA_SAVE_XML_FULL_PATH_FILE_NAME));
            Assert.Equal(Unit1.OutKind[0], Saved.Set1.ListAnalog[0].OutKind[0]);
        }

        [Fact]
        public void IntervalAndCountKeysSetTheTotalTimeToTheirProduct()
        {
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU_SETTEI);
            foreach (string Key in new[] { "PBUP501", "PBUP502", "PBDN502", "PBDN501" })
            {
                P.Press(Key);
                // label541 and label542 carry units, so only their first number is parsed.
                double Interval = double.Parse(Regex.Match(P.Ui(() => P.Ctl("label541").Text), @"[\d.]+").Value);
                int Count = int.Parse(Regex.Match(P.Ui(() => P.Ctl("label542").Text), @"\d+").Value);
                // For example, 0.5 s times 120 must read 00:01:00.
                Assert.Equal(TimeSpan.FromSeconds(Interval * Count), TimeSpan.Parse(P.Ui(() => P.Ctl("label543").Text)));
            }

            // Count 1 x10 (10 samples), then the total time one interval shorter: 9 samples, the count 9 x1
            string Count502 = P.Ui(() => P.Ctl("label502").Text), Unit512 = P.Ui(() => P.Ctl("label512").Text);
            while (P.Ui(() => P.Ctl("label512").Text) != CONST.ListPk512Str[1]) P.Press("PBUP512");
            while (P.Ui(() => P.Ctl("label502").Text) != "1") P.Press("PBDN502");
            // One interval less than 10 samples at x10 must become 9 samples at x1.
            P.Press("PBDN503");
            Assert.Equal(new[] { "9", CONST.ListPk512Str[0], "9" }, P.Ui(() => new[] { P.Ctl("label502").Text, P.Ctl("label512").Text, Regex.Match(P.Ctl("label542").Text, @"\d+").Value }));
            while (P.Ui(() => P.Ctl("label512").Text) != Unit512) P.Press("PBUP512");
            while (P.Ui(() => P.Ctl("label502").Text) != Count502) P.Press(int.Parse(P.Ui(() => P.Ctl("label502").Text)) < int.Parse(Count502) ? "PBUP502" : "PBDN502");
        }

        [Fact]
        public void UpAndDownKeysCountOnlyWhilePressed()
        {
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU_SETTEI);
            string Before = P.Ui(() => P.Ctl("label502").Text);
            foreach (string Key in new[] { "PBUP502", "PBDN502" })
            {
                // Held past the repeat delay without moving, released, then the pointer passes over the key
                var E = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
                // The On methods are called directly on the UI thread, so no real pointer is
                // involved.
                P.Ui(() => ProgramFixture.Raise(P.Ctl(Key), "OnMouseDown", E));
                // 1.2 s is longer than the repeat delay, so the count keeps repeating while the
                // key is held.
                Thread.Sleep(1200);
                P.Ui(() => ProgramFixture.Raise(P.Ctl(Key), "OnMouseUp", E));
                string Held = P.Ui(() => P.Ctl("label502").Text);
                P.Ui(() => ProgramFixture.Raise(P.Ctl(Key), "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0)));
                // A move with no button down after release must not change the count.
                Assert.Equal(Held, P.Ui(() => P.Ctl("label502").Text));
            }
            // UP and DN were held equally long, so the count has to come back to its start.
            Assert.Equal(Before, P.Ui(() => P.Ctl("label502").Text));
        }

        [Fact]
        public void AverageKeyShowsTheMeanOfTheHubsChannelsWithoutTheProbeInError()
        {
            int From = File.ReadAllLines(P.DeviceLog).Length;
            StartStop(P, true);
            P.Press("PBUP401");
            Assert.True(P.WaitFor(() => BaseForm.BaseUnit1.GetOperationCnt() >= 3, 30));
            // The click runs on its own thread and is joined only after the dialog's button is
            // pressed, since it doesn't return while the dialog is open.
            var Tap = new Thread(() => P.Click("pictureBox432"));
            Tap.Start();
            AverageForm Avg = null;
            Assert.True(P.WaitFor(() => (Avg = Application.OpenForms.OfType<AverageForm>().FirstOrDefault(f => f.Visible)) != null, 10));
            // The handheld's shell activates the dialog (openbox under stubs/start.sh; the test command has no window manager),
            // and again when the user switches to another window and back
            for (int i = 0; i < 2; i++)
            {
                // Activated twice, so the tick check below also covers a dialog activated more
                // than once.
                P.Ui(() => typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Avg, new object[] { EventArgs.Empty }));
            }
            double Shown = P.Ui(() => double.Parse(Avg.Controls["label8012"].Text));
            P.Ui(() => ((Button)Avg.Controls["button8001"]).PerformClick());
            Tap.Join();
            // Closed, it refreshes no more
            ushort Ticks = P.Ui(() => Avg.TimerFreeCnt);
            Thread.Sleep(2000);
            // TimerFreeCnt has to stay unchanged for 2 s after closing.
            Assert.Equal(Ticks, P.Ui(() => Avg.TimerFreeCnt));
            P.Press("PBDN401");
            StartStop(P, false);

            // Hub 2 sends CH1, CH2 and CH3, whose velocity is over range: the mean of CH1 and CH2 of one of its replies
            var Means = File.ReadAllLines(P.DeviceLog).Skip(From).Select(l => Regex.Match(l, @"TX 0x48 hub2 num=\d+ ch1 V=([\d.]+) .* ch2 V=([\d.]+) "))
                .Where(m => m.Success).Select(m => (double.Parse(m.Groups[1].Value) + double.Parse(m.Groups[2].Value)) / 2);
            // The mean of two 0.01 steps can end in 0.005, for example (1.23+1.26)/2 = 1.245,
            // shown as 1.24 or 1.25, so the allowed difference is just over 0.005.
            Assert.Contains(Means, M => Math.Abs(M - Shown) < 0.006);
        }

        [Fact]
        public void ChartKeyStopsAndStartsPlottingTheSelectedHubsValuesAsTheDeviceSentThem()
        {
            // The measurement starts the chart (interval 1 s); its key stops it and starts it again
            StartStop(P, true);
            Assert.True(P.WaitFor(() => BaseForm.BaseUnit1.GetOperationCnt() >= 1, 30));
            P.ClickTabKey(TAB_KIND_Enum.GRAPH);
            P.Press("PBUP3031");
            HubChart_Class Chart = BaseForm.HubChart1;
            // The first click stops plotting: data keeps coming into ListChartData1[1], but
            // DispData[0] may grow by at most one point.
            P.Click("pictureBox_ChartStartStop");
            int Stopped = P.Ui(() => Chart.ListChartData1[1].Count);
            Assert.True(P.WaitFor(() => Chart.ListChartData1[1].Count >= Stopped + 4, 10));
            Assert.InRange(P.Ui(() => Chart.ChartSet1[1].DispData[0].Count), 0, Stopped + 1);

            // START: hub 2's CH1 is plotted again, from the values its replies carried
            string Start = DateTime.Now.ToString("HH:mm:ss");
            P.Click("pictureBox_ChartStartStop");
            Assert.True(P.WaitFor(() => Chart.ChartSet1[1].DispData[0].Count >= 2 && Chart.ChartSet1[1].DispTime.Count(t => t.CompareTo(Start) >= 0) >= 2, 6));
            double[] Plotted = P.Ui(() => Chart.ListChartData1[1].Select(d => d.Val_V[0]).ToArray());
            string[] Log = File.ReadAllLines(P.DeviceLog);
            // Every collected CH1 value, formatted with two decimals, must be found in a logged
            // reply of hub 2.
            Assert.All(Plotted, V => Assert.Contains(Log, l => Regex.IsMatch(l, @"TX 0x48 hub2 num=\d+ ch1 V=" + V.ToString("F2") + " ")));
            P.Press("PBDN3031");
            StartStop(P, false);
        }

        [Fact]
        public void TheChartFreesTheImageOfAPlotWhenItShowsTheNext()
        {
            StartStop(P, true);
            P.ClickTabKey(TAB_KIND_Enum.GRAPH);
            HubChart_Class Chart = BaseForm.HubChart1;
            System.Drawing.Image Plot = null;
            System.Drawing.Graphics Drawn = null;
            // Keeps the plot's image and its Graphics, which must be Canvas2 and Graphics2.
            Assert.True(P.WaitFor(() => (Plot = Chart.Pb3200.Image) != null && Plot == Chart.Canvas2 && (Drawn = Chart.Graphics2) != null, 10));
            Assert.True(P.WaitFor(() => Chart.Pb3200.Image != Plot, 10));
            StartStop(P, false);
            // GDI+ throws ArgumentException on a disposed Image or Graphics, so the old plot must
            // have been disposed.
            Assert.Throws<ArgumentException>(() => Plot.Width);
            Assert.Throws<ArgumentException>(() => Drawn.DpiX);
        }

        [Fact]
        public void WhileMeasuringTheAnalogUnitGetsTheMappedHubValueScaledToItsCurrentRange()
        {
            P.ClickTabKey(TAB_KIND_Enum.ANALOG_SETTEI);
            AnalogSettings_Class Unit1 = BaseForm.FileXml1.Set1.ListAnalog[0];
            // Remembered so that CH1 can be switched back to V afterwards.
            bool WasV = Unit1.OutKind[0] == OUT_DATA_KIND_Enum.KIND_V;
            // CH1 on, 4-20 mA, from hub 1 CH1 V (the default source)
            P.Click("pictureBox211");
            if (WasV) P.Press("PBUP221");
            Assert.True(Unit1.OutEnableFlag[0] && Unit1.OutKind[0] == OUT_DATA_KIND_Enum.KIND_I && Unit1.InKind[0] == IN_DATA_KIND_Enum.KIND_VR);
            // Source indexes are zero-based: hub 0, channel 0 is hub 1 CH1.
            Assert.Equal(new[] { 0, 0 }, new[] { Unit1.HubUnitNo[0], Unit1.HubChNo[0] });
            int From = File.ReadAllLines(P.DeviceLog).Length;

            StartStop(P, true);
            Assert.True(P.WaitFor(() => BaseForm.BaseUnit1.GetOperationCnt() >= 4, 30));
            StartStop(P, false);
            P.ClickTabKey(TAB_KIND_Enum.ANALOG_SETTEI);
            P.Click("pictureBox211");
            if (WasV) P.Press("PBUP221");

            // 0x3333 + the value's share of the 50 m/s range of 0x9999 (52428)
            string[] Log = File.ReadAllLines(P.DeviceLog);
            // All sent values are taken, not only those after From, since an output may carry a
            // value sent earlier.
            double[] Sent = Log.Select(l => Regex.Match(l, @"TX 0x48 hub1 num=\d+ ch1 V=([\d.]+) ")).Where(m => m.Success).Select(m => double.Parse(m.Groups[1].Value)).ToArray();
            int[] Out = Log.Skip(From).Select(l => Regex.Match(l, @"RX 0x30 analog values id=3 ch1=(\d+)")).Where(m => m.Success).Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            Assert.NotEmpty(Out);
            // For example, 12.50 m/s gives 12.5 * 52428 / 50 + 13107 = 26214; the difference may
            // be 1 for rounding.
            Assert.All(Out, o => Assert.Contains(Sent, V => Math.Abs(o - (V * 52428 / 50 + 13107)) <= 1));
        }
    }
}
