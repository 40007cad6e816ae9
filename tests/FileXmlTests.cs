using System;
using System.IO;
using System.Linq;
using Xunit;

namespace MultiChAnemo1.Tests
{
    // FileXml_Class (issue 4): the settings in Set.Xml.
    // With MONO_IOMAP=all (the test command's run settings) the CE path \Storage_Card\DATA1\Set.Xml is this machine's
    // /Storage_Card/DATA1/Set.Xml: the tests run beside the program, whose fixture puts the machine's file back.
    [Collection("Program")]
    public class FileXmlTests
    {
        readonly ProgramFixture P;

        public FileXmlTests(ProgramFixture Fixture)
        {
            P = Fixture;
        }

        [Fact]
        public void StartUpLoadsSetXmlWhenThereElseTakesTheDefaults()
        {
            // BaseForm_Load makes FileXml1 and runs its Init at load stage 1. Only a start reads Set.Xml, so the running
            // program is set back to that stage for it, after its unit scan (then nothing it waits for comes in).
            Assert.True(P.WaitFor(() => !BaseForm.BaseUnit1.FirstScanFlg, 30));
            string PathFile = CONST.DATA_SAVE_XML_FULL_PATH_FILE_NAME;
            // Kept is null when there was no file. In that case the finally block leaves none.
            byte[] Kept = File.Exists(PathFile) ? File.ReadAllBytes(PathFile) : null;
            // The program's load stage is kept so it can be restored after the test.
            int LoadStage = BaseForm.FormLoadCompleted;
            try
            {
                BaseForm.FormLoadCompleted = 1;

                // First start: no Set.Xml
                File.Delete(PathFile);
                FileXml_Class FileXml = new FileXml_Class(null);
                FileXml.Init();
                Assert.Equal(10u, FileXml.Set1.KeisokuSettei.Pk501Cnt);
                Assert.Equal(TimeSpan.FromSeconds(1.0), FileXml.Set1.KeisokuSettei.Pk541Ts);
                Assert.Equal(TimeSpan.FromSeconds(60.0), FileXml.Set1.KeisokuSettei.Pk543Ts);
                Assert.Equal(12, FileXml.Set1.ListAnalog.Length);
                Assert.Equal(CONST.MODBUS_MY_ADDR_DEFAULT, FileXml.Set1.ModbusMyAddr);

                // Saved, then the next start brings it back
                FileXml.Set1.KeisokuSettei.Pk501Cnt = 25;
                // Pk541Second and Pk541Ts are the same setting, so 2.5 here must come back as a
                // TimeSpan of 2.5 s.
                FileXml.Set1.KeisokuSettei.Pk541Second = 2.5;
                // Save1 returns true only when the file was written.
                Assert.True(FileXml.Save1(PathFile));
                // A fresh instance, so the values can only come from the file and not from memory.
                FileXml = new FileXml_Class(null);
                FileXml.Init();
                Assert.Equal(25u, FileXml.Set1.KeisokuSettei.Pk501Cnt);
                Assert.Equal(TimeSpan.FromSeconds(2.5), FileXml.Set1.KeisokuSettei.Pk541Ts);
            }
            finally
            {
                // The load stage is restored before the file, and the file is written back byte
                // for byte when it existed before the test.
                BaseForm.FormLoadCompleted = LoadStage;
                File.Delete(PathFile);
                if (Kept != null) File.WriteAllBytes(PathFile, Kept);
            }
        }
    }
}

namespace MultiChAnemo1.Tests
{
    // Tab 0 (measurement conditions) of the running program: save key, then load key.
    [Collection("Program")]
    public class KeisokuSetteiTests
    {
        readonly ProgramFixture P;

        public KeisokuSetteiTests(ProgramFixture Fixture)
        {
            P = Fixture;
        }

        [Fact]
        public void SavedConditionsComeBackWithTheLoadKey()
        {
            // One step up each for interval and count, so what gets saved differs from the start
            // values.
            P.Press("PBUP501");
            P.Press("PBUP502");
            // These are the texts as saved. The load key has to bring them back.
            string Interval = P.Ui(() => P.Ctl("label541").Text);
            string Count = P.Ui(() => P.Ctl("label542").Text);
            P.ClickAnswering("pictureBox522", 1);
            // The sample count on the screen (its number, then the unit) is in the file
            Assert.Contains("<Pk542Cnt>" + new string(Count.TakeWhile(char.IsDigit).ToArray()) + "</Pk542Cnt>", File.ReadAllText(CONST.DATA_SAVE_XML_FULL_PATH_FILE_NAME));

            // A second step up, so the screen no longer matches the file.
            P.Press("PBUP501");
            P.Press("PBUP502");
            Assert.NotEqual(Interval, P.Ui(() => P.Ctl("label541").Text));

            P.ClickAnswering("pictureBox521", 1);
            // The load returns to the saved state, which is one step up from the start.
            Assert.Equal(Interval, P.Ui(() => P.Ctl("label541").Text));
            Assert.Equal(Count, P.Ui(() => P.Ctl("label542").Text));

            // The conditions as they were, saved again
            P.Press("PBDN501");
            P.Press("PBDN502");
            P.ClickAnswering("pictureBox522", 1);
        }
    }
}
