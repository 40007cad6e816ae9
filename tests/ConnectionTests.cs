using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MultiChAnemo1.Tests
{
    // With the device stand-in on COM5: the probes of a hub (tab 5), a probe's detail (tab 7), and the maintenance
    // mode from the logo: the unit tree (tab 8) and the Modbus serial number (FormMbox7).
    [Collection("Program")]
    public class ConnectionTests
    {
        readonly ProgramFixture P;

        public ConnectionTests(ProgramFixture Fixture)
        {
            P = Fixture;
        }

        [Fact]
        public void Tab5ShowsTheStatusOfEachProbeAndTab7AProbesDetailAsTheDeviceSentThem()
        {
            // A measurement brings the values, hub 2 CH3's velocity over range among them
            MeasurementTests.StartStop(P, true);
            MeasurementTests.StartStop(P, false);

            P.ClickTabKey(TAB_KIND_Enum.SETUZOKU);
            P.Press("PBUP1301");
            try
            {
                // Hub numbers count from 0 here: one press of PBUP1301 selects hub 2.
                Assert.Equal(1, BaseForm.Msr.SelectHubNo);
                string[] Log = File.ReadAllLines(P.DeviceLog);
                string Values = Log.Last(l => l.Contains("TX 0x48 hub2 "));
                // For each CH1 to CH12 the expected label is "NA" when the device never sent a
                // 0x41 record for that hub 2 channel, "NG" when the last hub 2 0x48 reply carried
                // V=ERR for it, and "OK" otherwise. label1351 to label1362 are CH1 to CH12.
                Assert.Equal(Enumerable.Range(1, 12).Select(Ch => !Log.Any(l => l.Contains("TX 0x41 hub2 ch" + Ch + " ")) ? "NA" : Values.Contains(" ch" + Ch + " V=ERR") ? "NG" : "OK"),
                             Enumerable.Range(1, 12).Select(Ch => P.Ui(() => P.Ctl("label" + (1350 + Ch)).Text)));

                // Its CH3: model, serial number and calibration date of the 0x41 record
                P.Click("pictureBox1313");
                Match Sent = Regex.Match(Log.Last(l => l.Contains("TX 0x41 hub2 ch3 ")), "sn=(\\d+) model=(\\S+) date=(\\d+)");
                Assert.Equal(7, P.Ui(() => P.Form.tabControl1.SelectedIndex));
                // The serial number is shown zero-padded to seven digits, so sn=1234 shows as
                // "0001234".
                Assert.Equal(int.Parse(Sent.Groups[1].Value).ToString("D07"), P.Ui(() => P.Ctl("label322").Text));
                Assert.Equal(Sent.Groups[2].Value, P.Ui(() => P.Ctl("label321").Text));
                // The date label is parsed in the culture of the program's current language, since
                // the shown date format follows it.
                Assert.Equal(DateTime.ParseExact(Sent.Groups[3].Value, "yyyyMMdd", null), DateTime.Parse(P.Ui(() => P.Ctl("label323").Text), new CultureInfo(P.Form.LanguageKindGetCurStr())));
            }
            finally
            {
                // Tab 7's back key, hub 1 again
                P.Click("pictureBox300");
                // Back to hub 1, because later tests in the collection share this running program
                // and expect hub 1.
                P.Press("PBDN1301");
            }
            Assert.Equal(5, P.Ui(() => P.Form.tabControl1.SelectedIndex));
        }

        [Fact]
        public void MaintenanceModeFromTheLogoListsTheUnitsAndTakesTheModbusSerialNumber()
        {
            // This waits for the first unit scan to finish, so the registers copied below hold its
            // results and the unit tree is complete.
            Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.FirstScanFlg, 30));
            int Old = BaseForm.BaseUnit1.Modbus_MySerialNoGet();
            // This is a copy of the contents, because the array itself is written back in place in
            // the finally block.
            ushort[] Scanned = (ushort[])BaseForm.BaseUnit1.Modbus_Register_1000.Clone();
            try
            {
                // Three taps on the logo within 5 s, then Yes: tab 5 shows the group-tree key
                P.ClickTabKey(TAB_KIND_Enum.SETUZOKU);
                P.Click("pictureBoxLogo");
                P.Click("pictureBoxLogo");
                // The third tap has to come within the 5 s of the first. The answer 1 is the Yes
                // of the confirmation.
                P.ClickAnswering("pictureBoxLogo", 1);
                Assert.True(P.Ui(() => P.Ctl("GroupTreeDispBtn1").Visible));

                // Tab 8 lists the units the device reported, then its back key
                P.Click("GroupTreeDispBtn1");
                Assert.Equal(8, P.Ui(() => P.Form.tabControl1.SelectedIndex));
                // Only the second level of the tree is read: the units under each group node.
                string Tree = P.Ui(() => string.Join("\n", ((TreeView)P.Ctl("treeView1")).Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).Select(n => n.Text)));
                foreach (Match Unit in Regex.Matches(File.ReadAllText(P.DeviceLog), "TX 0x40 unit .* sn=0x(\\w+)"))
                {
                    // The device logs the serial number in hex and the tree shows it in decimal,
                    // so sn=0x1A appears as "[SN:26]".
                    Assert.Contains("[SN:" + Convert.ToInt32(Unit.Groups[1].Value, 16) + "]", Tree);
                }
                P.Click("button392");
                Assert.Equal(5, P.Ui(() => P.Form.tabControl1.SelectedIndex));

                // Each next tap opens FormMbox7: the number entered (then OK) lands in Set.Xml, and Modbus registers 2-3
                // answer it once Modbus_Init has run (BaseForm_Load runs it at the next start). The old number goes back.
                foreach (int No in new[] { Old + 0x10001, Old })
                {
                    bool Done = false;
                    // The logo tap blocks while FormMbox7 is open, so this thread fills and
                    // confirms the dialog through the UI thread, polling every 100 ms.
                    var Enter = new Thread(() =>
                    {
                        while (!Done)
                        {
                            Thread.Sleep(100);
                            P.Ui(() =>
                            {
                                Form Box = Application.OpenForms.OfType<FormMbox7>().FirstOrDefault(f => f.Visible);
                                // Until the dialog is shown there is nothing to fill in, and the
                                // thread polls again.
                                if (Box == null) return;
                                Box.Controls.Find("textBox1", true)[0].Text = No.ToString();
                                ProgramFixture.Raise(Box.Controls.Find("pictureBox2", true)[0], "OnClick", EventArgs.Empty);
                            });
                        }
                    });
                    Enter.Start();
                    P.Click("pictureBoxLogo");
                    // Done is set only after the click has returned, that is, once the dialog has
                    // closed.
                    Done = true;
                    // Joined before the next number, so two filling threads never run at the same
                    // time.
                    Enter.Join();
                    Assert.Contains("<ModbusMySerialNo>" + No + "</ModbusMySerialNo>", File.ReadAllText(CONST.DATA_SAVE_XML_FULL_PATH_FILE_NAME));
                    P.Ui(() => BaseForm.BaseUnit1.Modbus_Init());
                    // This is the standard Modbus read-holding-registers reply: address, function
                    // 3, byte count 4, then the number big-endian. For example 0x00012345 gives 00
                    // 01 23 45.
                    Assert.Equal(new byte[] { (byte)BaseForm.BaseUnit1.Modbus_MyAddrGet(), 3, 4, (byte)(No >> 24), (byte)(No >> 16), (byte)(No >> 8), (byte)No },
                                 ModbusTests.Request(CONST.MODBUS_TCP_PORT_NO, 0x1401, 3, 1, 2));
                }
            }
            finally
            {
                // Only a start leaves the maintenance mode: as BaseForm_Load does; the registers of the unit scan back
                BaseForm.BaseUnit1.BackModeTransitionInit();
                lock (BaseForm.BaseUnit1.Lock_Modbus_Register)
                {
                    // Copied in place, so the program keeps the same array object it already
                    // holds.
                    Scanned.CopyTo(BaseForm.BaseUnit1.Modbus_Register_1000, 0);
                }
            }
        }
    }
}
