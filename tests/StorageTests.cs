using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace MultiChAnemo1.Tests
{
    // The measurement data (Storage_Class, J35) of the running program: the CSV at the stop in the chosen units, with
    // the probe error of hub 2 CH3 and two replies the device stand-in did not send (COM5.drop): hub 1 kept its sample
    // and is asked again (0xB3), hub 2 lost its sample for good. Old work files are not reused.
    [Collection("Program")]
    public class StorageTests
    {
        readonly ProgramFixture P;

        public StorageTests(ProgramFixture Fixture)
        {
            P = Fixture;
        }

        [Fact]
        public void CsvHasTheChosenUnitsTheProbeErrorTheSampleReadAgainAndTheLostOneAsMissing()
        {
            // Tab 0: save on, fpm, °F
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU_SETTEI);
            P.Click("pictureBox507");
            P.Press("PBUP504");
            P.Press("PBUP505");
            P.ClickAnswering("pictureBox522", 1);
            BaseForm.KeisokuSettings_Class K = BaseForm.FileXml1.Set1.KeisokuSettei;
            Assert.True(K.CheckBox507_Value && K.Pk504Cnt == 1 && K.Pk505Cnt == 1);
            // Files already there, to tell this measurement's CSV apart.
            string[] Before = Directory.GetFiles(CONST.CSV_DIR_NAME1);

            // A work file an earlier measurement left (hub 1, samples 0-99 at 10.00 m/s): not taken for this one's
            using (var Old = new BinaryWriter(File.Create(Path.Combine(CONST.CSV_DIR_WORK_NAME1, CONST.CSV_TMP_FILE_NAME[0] + CONST.BIN_EXTENSION))))
            {
                // Each record is three ints, a long and 36 ushorts: 92 bytes.
                for (int Cnt = 0; Cnt < 100; Cnt++)
                {
                    Old.Write(0); Old.Write(0); Old.Write(Cnt); Old.Write(0L);
                    for (int i = 0; i < 36; i++) Old.Write((ushort)1000);
                }
            }
            MeasurementTests.StartStop(P, true);
            // The file is written under another name and renamed, so the device never reads a
            // partly written COM5.drop.
            File.WriteAllText("COM5.drop.new", "1 kept\n2 lost\n");
            File.Move("COM5.drop.new", "COM5.drop");
            // The device removes the file when it has taken it; 2 s more samples follow before the
            // stop.
            Assert.True(P.WaitFor(() => !File.Exists("COM5.drop"), 30));
            Thread.Sleep(2000);
            MeasurementTests.StartStop(P, false);

            string Csv = null;
            Assert.True(P.WaitFor(() => (Csv = Directory.GetFiles(CONST.CSV_DIR_NAME1).Except(Before).FirstOrDefault()) != null, 30));
            string[] Log = File.ReadAllLines(P.DeviceLog);
            // The lost sample's number is taken from the device log.
            string Lost = Regex.Match(Log.Last(l => l.Contains(" not sent (lost)")), @"num=(\d+)").Groups[1].Value;
            string[] Rows = File.ReadAllLines(Csv).SkipWhile(l => !l.StartsWith("No.,")).Skip(1).ToArray();
            Assert.Contains(Rows, r => r.StartsWith(Lost + ","));
            foreach (string Row in Rows)
            {
                // Hub 1 CH1 as sent (0x48) or as read again (0xB3), in fpm and °F; hub 2 (its 12 channels after hub 1's)
                string[] Col = Row.Split(',');
                // For the lost sample, hub 1's values come from the 0xB3 re-read line.
                string Sent = Log.Last(l => l.Contains((Col[0] == Lost ? "TX 0xB3" : "TX 0x48") + " hub1 num=" + Col[0] + " ch1 "));
                Match M = Regex.Match(Sent, @" ch1 V=([\d.]+) T=([\d.]+) H=([\d.]+)");
                // m/s to fpm: 10.00 gives 1968.50. °C to °F: 23.5 gives 74.3.
                Assert.Equal((double.Parse(M.Groups[1].Value) * 196.85039370079).ToString("F2"), Col[2]);
                Assert.Equal((1.8 * double.Parse(M.Groups[2].Value) + 32.0).ToString("F1"), Col[3]);
                Assert.Equal(M.Groups[3].Value, Col[4]);
                string[] Hub2 = Col.Skip(2 + 12 * 3).ToArray();
                // Hub2[6] is CH3's first column: the probe error, or bars for the lost sample.
                Assert.Equal(Col[0] == Lost ? CONST.CSV_BAR_BAR_BAR_STR : CONST.PROBE_STATUS_STRING[(int)ProbeStatusEnum.ERR_MEAS_OVER], Hub2[2 * 3]);
                Assert.Equal(Col[0] == Lost, Hub2.All(c => c == CONST.CSV_BAR_BAR_BAR_STR));
            }
            File.Delete(Csv);

            // Tab 0 as it was
            P.ClickTabKey(TAB_KIND_Enum.KEISOKU_SETTEI);
            P.Click("pictureBox507");
            P.Press("PBUP504");
            P.Press("PBUP505");
            // The dialog's left key confirms, as at the start.
            P.ClickAnswering("pictureBox522", 1);
        }
    }
}
