using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("MultiChAnemo1.Tests.RebootLast", "MultiChAnemo1.Tests")]

namespace MultiChAnemo1.Tests
{
    // Tab 4 (environment) of the running program: the saved settings and what they switch (the PC link, the key
    // click, the backlight), this machine's address.
    [Collection("Program")]
    public class KankyouSetteiTests
    {
        readonly ProgramFixture P;

        public KankyouSetteiTests(ProgramFixture Fixture)
        {
            P = Fixture;
        }

        [Fact]
        public void SavedBeepBacklightAndPcLinkGoToSetXmlAndSwitchTheKeyClickAndPort9000()
        {
            // The reply on port 9000 lists the units, so this waits for the unit scan to finish
            // first.
            Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.FirstScanFlg, 30));
            // A PC asks port 9000 for the units: does the program answer (AA 0D 40 ..)?
            Func<bool> Port9000Answers = () =>
            {
                using (TcpClient Client = new TcpClient("127.0.0.1", 9000))
                {
                    NetworkStream Stream = Client.GetStream();
                    // The CRC is added by the program's own encoder, so the request is framed
                    // exactly as the program frames it.
                    byte[] Req = BaseForm.Ocn1.DataAddCRC_ConvAA(new byte[] { 0xAA, 5, 0x40, 0, 0, 0, 0 });
                    Stream.Write(Req, 0, Req.Length);
                    List<byte> Got = new List<byte>();
                    // DataAvailable is polled instead of a blocking read, so a port that stays
                    // silent ends in false after 3 s.
                    for (Stopwatch Sw = Stopwatch.StartNew(); Sw.ElapsedMilliseconds < 3000;)
                    {
                        if (Stream.DataAvailable) Got.Add((byte)Stream.ReadByte());
                        else System.Threading.Thread.Sleep(50);
                        int N = Got.Count;
                        // The reply's leading bytes are looked for at the end of what has arrived,
                        // so any earlier bytes are skipped.
                        if (N >= 3 && Got[N - 3] == 0xAA && Got[N - 2] == 0x0D && Got[N - 1] == 0x40) return true;
                    }
                    return false;
                }
            };
            Func<int> Beeps = () => File.ReadAllLines(P.DeviceLog).Count(l => l.Contains("RX cmd=0xA0 "));
            Func<string, bool> Checked = Name => P.Ui(() => ((CheckBox)P.Ctl(Name)).Checked);

            // USB link with beep off and the backlight timer on, then back to the first start's LAN link with beep on
            foreach (bool Usb in new[] { true, false })
            {
                P.ClickTabKey(TAB_KIND_Enum.KANKYOU_SETTEI);
                // checkBox730 is the beep setting, wanted on only for LAN. A click toggles it, so
                // it is clicked only when it is in the wrong state.
                if (Checked("checkBox730") == Usb) P.Click("checkBox730");
                // checkBox720 is the backlight timer, wanted on only for USB.
                if (Checked("checkBox720") != Usb) P.Click("checkBox720");
                P.Click(Usb ? "radioButton760" : "radioButton761");
                P.ClickAnswering("pictureBox792", 1);

                // A new reader, so the check is against the file and not the program's settings in
                // memory.
                FileXml_Class Saved = new FileXml_Class(null);
                Assert.True(Saved.Read1(CONST.DATA_SAVE_XML_FULL_PATH_FILE_NAME));
                Assert.Equal(!Usb, Saved.Set1.KankyouSettei.checkBox_Beep_Checked);
                Assert.Equal(Usb, Saved.Set1.KankyouSettei.checkBox_LcdBackLightOff_Checked);
                Assert.Equal(Usb, Saved.Set1.KankyouSettei.radioButton_USB_PC_CP210x_Checked);
                Assert.Equal(!Usb, Saved.Set1.KankyouSettei.radioButton_LAN_RJ45_PC_Checked);

                // A tap sends the buzzer frame to the base unit with beep on only (the taps above have beeped by now)
                System.Threading.Thread.Sleep(1000);
                int Before = Beeps();
                P.Press("pictureBox791");
                // With beep off, WaitFor has to run out its 3 s without a new frame.
                Assert.Equal(!Usb, P.WaitFor(() => Beeps() > Before, 3));

                Assert.Equal(!Usb, Port9000Answers());
            }
        }

        [Fact]
        public void TheIpAndMacLabelsShowThisMachinesAddress()
        {
            // As the program gets it: the first IPv4 address of the host name that is not a loopback one (" --- " when
            // there is none), the MAC of the interface that has it ("" when none has it)
            IPAddress Ip = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            // The MAC comes from Linux's sysfs, uppercased: "aa:bb:…" becomes "AA:BB:…".
            string Mac = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.GetIPProperties().UnicastAddresses.Any(u => u.Address.Equals(Ip)))
                .Select(n => File.ReadAllText("/sys/class/net/" + n.Name + "/address").Trim().ToUpper()).FirstOrDefault() ?? "";

            P.ClickTabKey(TAB_KIND_Enum.KANKYOU_SETTEI);
            // WaitFor is used because the labels may be filled only after the tab has opened. The
            // message shows both the shown and the expected values.
            Assert.True(P.WaitFor(() => P.Ctl("label763").Text == (Ip == null ? " --- " : Ip.ToString()) && P.Ctl("label765").Text == Mac, 5),
                "IP " + P.Ui(() => P.Ctl("label763").Text) + " MAC " + P.Ui(() => P.Ctl("label765").Text) + ", expected " + Ip + " " + Mac);
        }

        [Fact]
        public void BacklightOffAfterOneMinuteHidesTheTabPagesAfterAMinuteWithoutATapUntilATap()
        {
            NumericUpDown Minutes = (NumericUpDown)P.Ctl("numericUpDown720");
            P.ClickTabKey(TAB_KIND_Enum.KANKYOU_SETTEI);
            P.Click("checkBox720");
            // From 0 up to 1 minute, which the first assert confirms.
            P.Ui(() => Minutes.UpButton());
            P.ClickAnswering("pictureBox792", 1);
            // Timed from the save that starts the timer.
            Stopwatch Sw = Stopwatch.StartNew();
            try
            {
                Assert.Equal(1, P.Ui(() => Minutes.Value));
                // The wait is up to 70 s for a one-minute timeout. The 55 to 65 s range below
                // allows for the timer's granularity.
                Assert.True(P.WaitFor(() => !P.Form.tabControl1.Visible, 70));
                Assert.InRange(Sw.Elapsed.TotalSeconds, 55, 65);

                // A tap on the screen (the form, where the tab pages were)
                P.Ui(() => ProgramFixture.Raise(P.Form, "OnClick", EventArgs.Empty));
                Assert.True(P.Ui(() => P.Form.tabControl1.Visible));
            }
            finally
            {
                // Off again, as at the first start
                P.ClickTabKey(TAB_KIND_Enum.KANKYOU_SETTEI);
                P.Click("checkBox720");
                // Back to 0, then saved, so later tests start with the backlight on.
                P.Ui(() => Minutes.DownButton());
                P.ClickAnswering("pictureBox792", 1);
            }
        }
    }

    // Choosing another language reboots the handheld, which closes the program: the case has its own start, after the
    // collection of the other tests (RebootLast)
    [CollectionDefinition("Reboot")]
    public class RebootCollection : ICollectionFixture<ProgramFixture>
    {
    }

    public class RebootLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> Collections)
        {
            // False sorts before true, and OrderBy is stable: the "Reboot" collection runs last
            // and the others keep their order.
            return Collections.OrderBy(c => c.DisplayName == "Reboot");
        }
    }

    [Collection("Reboot")]
    public class LanguageChangeTests
    {
        readonly ProgramFixture P;

        public LanguageChangeTests(ProgramFixture Fixture)
        {
            P = Fixture;
        }

        [Fact]
        public void SavingEnglishRunsLanguageExeWith1033AndClosesTheProgramForTheReboot()
        {
            P.ClickTabKey(TAB_KIND_Enum.KANKYOU_SETTEI);
            // radioButton711 is English, whose culture id is 1033.
            P.Click("radioButton711");
            // Mono keeps the registry in memory and writes it a while after a change: the fixture's CurLang goes to the
            // file now, not over what Language.exe writes
            Registry.CurrentUser.OpenSubKey("MUI").Flush();
            P.ClickAnswering("pictureBox792", 1);

            Assert.True(P.Form.IsDisposed);
            // CurLang as the next start reads it (this process keeps the registry it has read)
            Assert.Contains(">1033<", File.ReadAllText(Environment.GetEnvironmentVariable("HOME") + "/.mono/registry/CurrentUser/mui/values.xml"));
        }
    }
}
