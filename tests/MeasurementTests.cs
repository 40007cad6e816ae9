using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace MultiChAnemo1.Tests
{
    // With the device stand-in on COM5: the unit scan, a measurement, the live panel, the CSV at the stop (tab 1),
    // the analog-output mapping (tab 6).
    [Collection("Program")]
    public class MeasurementTests
    {
        readonly ProgramFixture P;

        public MeasurementTests(ProgramFixture Fixture)
        {
            P = Fixture;
        }

        static BaseForm.SubPanel_Class[] Panels()
        {
            return (BaseForm.SubPanel_Class[])typeof(BaseForm).GetField("SubPanel", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        // The start/stop key takes a press only 5 s after the last one: a user presses again
        void StartStop(bool Start)
        {
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU);
            Assert.True(P.WaitFor(() => P.Ctl("pictureBox433").Visible, 30));
            for (int i = 0; i < 10 && P.Ui(() => P.Form.OperationInfo()) != Start; i++)
            {
                P.Click("pictureBox433");
                P.WaitFor(() => P.Form.OperationInfo() == Start, 1);
            }
            Assert.True(P.WaitFor(() => P.Form.OperationInfo() == Start, 30));
        }

        [Fact]
        public void LivePanelShowsWhatTheHubsSentAndAFaultAsItsText()
        {
            StartStop(true);
            Assert.Equal(2, BaseForm.BaseUnit1.HubUnitVol);
            Assert.True(P.WaitFor(() => Panels()[0].V_Value.Text != "---", 15));
            string Ch1V = P.Ui(() => Panels()[0].V_Value.Text);
            Assert.Contains(File.ReadAllLines(P.DeviceLog), l => l.Contains("TX 0x48 hub1 ") && l.Contains(" ch1 V=" + Ch1V + " "));

            // Hub 2: its CH3 reports velocity over range
            P.Press("PBUP401");
            Assert.True(P.WaitFor(() => Panels()[2].V_Value.Text == CONST.PROBE_STATUS_STRING[(int)ProbeStatusEnum.ERR_MEAS_OVER], 10));
            P.Press("PBDN401");
            StartStop(false);
        }

        [Fact]
        public void MeasurementWithSaveOnEndsInACsvOfTheSentValues()
        {
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU_SETTEI);
            if (!BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value)
            {
                P.Click("pictureBox507");
            }
            P.ClickAnswering("pictureBox522", 1);
            Assert.True(BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value);
            string[] Before = Directory.GetFiles(CONST.CSV_DIR_NAME1);

            StartStop(true);
            System.Threading.Thread.Sleep(3000);
            StartStop(false);

            string Csv = null;
            Assert.True(P.WaitFor(() => (Csv = Directory.GetFiles(CONST.CSV_DIR_NAME1).Except(Before).FirstOrDefault()) != null, 30));
            string[] Log = File.ReadAllLines(P.DeviceLog);
            string[] Rows = File.ReadAllLines(Csv).SkipWhile(l => !l.StartsWith("No.,")).Skip(1).ToArray();
            Assert.True(Rows.Length >= 2);
            foreach (string Row in Rows)
            {
                string[] Col = Row.Split(',');
                Assert.Contains(Log, l => l.Contains("TX 0x48 hub1 num=" + Col[0] + " ch1 V=" + Col[2] + " T=" + Col[3] + " H=" + Col[4] + ","));
            }
            File.Delete(Csv);

            // Save off again, as it was at the first start
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU_SETTEI);
            P.Click("pictureBox507");
            P.ClickAnswering("pictureBox522", 1);
        }

        [Fact]
        public void TheAnalogOutputMappingIsSentToTheAnalogUnit()
        {
            Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.FirstScanFlg, 30));
            P.ClickTabKey(TAB_KIND_Enum.ANALOG_SETTEI);
            AnalogSettings_Class Unit1 = BaseForm.FileXml1.Set1.ListAnalog[0];
            P.Press("PBUP221");
            string Kind = Unit1.OutKind[0] == OUT_DATA_KIND_Enum.KIND_V ? "V" : "I";

            P.ClickAnswering("pictureBox206", 1);
            Assert.True(P.WaitFor(() => !BaseForm.AnaSaveFlg, 30));
            Assert.Contains(File.ReadAllLines(P.DeviceLog), l => l.Contains("RX 0x50 analog setting id=3 ") && l.Contains("(ch1:" + Kind + " "));
            FileXml_Class Saved = new FileXml_Class(null);
            Assert.True(Saved.Read1(CONST.DATA_SAVE_XML_FULL_PATH_FILE_NAME));
            Assert.Equal(Unit1.OutKind[0], Saved.Set1.ListAnalog[0].OutKind[0]);
        }
    }
}
