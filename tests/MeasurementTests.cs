using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace MultiChAnemo1.Tests
{
    // Tab 1 with the device stand-in on COM5: the unit scan, a measurement, the live panel.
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

        [Fact]
        public void LivePanelShowsWhatTheHubsSentAndAFaultAsItsText()
        {
            // The start key appears once the unit scan has found the hubs
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU);
            Assert.True(P.WaitFor(() => P.Ctl("pictureBox433").Visible, 30));
            Assert.Equal(2, BaseForm.BaseUnit1.HubUnitVol);
            // Start (the key takes a press only 5 s after the last one: a user presses again)
            for (int i = 0; i < 10 && !P.Ui(() => P.Form.OperationInfo()); i++)
            {
                P.Click("pictureBox433");
                P.WaitFor(() => P.Form.OperationInfo(), 1);
            }
            Assert.True(P.WaitFor(() => Panels()[0].V_Value.Text != "---", 15));
            string Ch1V = P.Ui(() => Panels()[0].V_Value.Text);
            Assert.Contains(File.ReadAllLines(P.DeviceLog), l => l.Contains("TX 0x48 hub1 ") && l.Contains(" ch1 V=" + Ch1V + " "));

            // Hub 2: its CH3 reports velocity over range
            P.Press("PBUP401");
            Assert.True(P.WaitFor(() => Panels()[2].V_Value.Text == CONST.PROBE_STATUS_STRING[(int)ProbeStatusEnum.ERR_MEAS_OVER], 10));
            P.Press("PBDN401");

            // Stop
            for (int i = 0; i < 10 && P.Ui(() => P.Form.OperationInfo()); i++)
            {
                P.Click("pictureBox433");
                P.WaitFor(() => !P.Form.OperationInfo(), 1);
            }
            Assert.True(P.WaitFor(() => !P.Form.OperationInfo(), 30));
        }
    }
}
