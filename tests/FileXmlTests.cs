using System;
using System.IO;
using Xunit;

namespace MultiChAnemo1.Tests
{
    // FileXml_Class (issue 4): the settings in Set.Xml.
    // With MONO_IOMAP=all (the test command's run settings) the CE path \Storage_Card\DATA1\Set.Xml is this machine's
    // /Storage_Card/DATA1/Set.Xml: the tests run beside the program, whose fixture puts the machine's file back.
    [Collection("Program")]
    public class FileXmlTests
    {
        [Fact]
        public void SavedSettingsComeBackWithTheirTimeSpans()
        {
            string PathFile = Path.GetTempFileName();
            try
            {
                FileXml_Class Saved = new FileXml_Class(null);
                Saved.Set1 = new FileXml_Class.SetXml_Class();
                Saved.Set1.KeisokuSettei.Pk501Cnt = 13;
                Saved.Set1.KeisokuSettei.Pk504Cnt = 1;
                Saved.Set1.KeisokuSettei.Pk541Second = 130.0;
                Saved.Set1.KeisokuSettei.Pk541Ts = TimeSpan.FromSeconds(130.0);
                Saved.Set1.KeisokuSettei.Pk542Cnt = 64;
                Saved.Set1.KeisokuSettei.Pk543Second = 8320.0;
                Saved.Set1.KeisokuSettei.Pk543Ts = TimeSpan.FromSeconds(8320.0);
                Saved.Set1.KankyouSettei.checkBox_LcdBackLightOff_Checked = true;
                Saved.Set1.KankyouSettei.LcdBackLightOffTimeDef = 5;
                Saved.Set1.KankyouSettei.checkBox_Beep_Checked = false;
                Saved.Set1.ListAnalog[2].OutEnableFlag[1] = true;
                Saved.Set1.ListAnalog[2].OutKind[1] = OUT_DATA_KIND_Enum.KIND_I;
                Saved.Set1.ListAnalog[2].HubUnitNo[1] = 1;
                Saved.Set1.ListAnalog[2].HubChNo[1] = 3;
                Saved.Set1.ListAnalog[2].InKind[1] = IN_DATA_KIND_Enum.KIND_T;
                Saved.Set1.ModbusMyAddr = 7;
                Saved.Set1.ModbusMySerialNo = 12345;
                Assert.True(Saved.Save1(PathFile));

                FileXml_Class Read = new FileXml_Class(null);
                Assert.True(Read.Read1(PathFile));
                BaseForm.KeisokuSettings_Class K = Read.Set1.KeisokuSettei;
                Assert.Equal(new uint[] { 13, 1, 64 }, new uint[] { K.Pk501Cnt, K.Pk504Cnt, K.Pk542Cnt });
                Assert.Equal(TimeSpan.FromSeconds(130.0), K.Pk541Ts);
                Assert.Equal(TimeSpan.FromSeconds(8320.0), K.Pk543Ts);
                Assert.True(Read.Set1.KankyouSettei.checkBox_LcdBackLightOff_Checked);
                Assert.Equal(5, Read.Set1.KankyouSettei.LcdBackLightOffTimeDef);
                Assert.False(Read.Set1.KankyouSettei.checkBox_Beep_Checked);
                Assert.Equal(12, Read.Set1.ListAnalog.Length);
                Assert.True(Read.Set1.ListAnalog[2].OutEnableFlag[1]);
                Assert.Equal(OUT_DATA_KIND_Enum.KIND_I, Read.Set1.ListAnalog[2].OutKind[1]);
                Assert.Equal(1, Read.Set1.ListAnalog[2].HubUnitNo[1]);
                Assert.Equal(3, Read.Set1.ListAnalog[2].HubChNo[1]);
                Assert.Equal(IN_DATA_KIND_Enum.KIND_T, Read.Set1.ListAnalog[2].InKind[1]);
                Assert.Equal(7, Read.Set1.ModbusMyAddr);
                Assert.Equal(12345, Read.Set1.ModbusMySerialNo);
            }
            finally
            {
                File.Delete(PathFile);
            }
        }

        [Fact]
        public void StartUpLoadsSetXmlWhenThereElseDefaultsAndFactoryResetGivesDefaults()
        {
            string PathFile = CONST.DATA_SAVE_XML_FULL_PATH_FILE_NAME;
            int LoadStage = BaseForm.FormLoadCompleted;
            try
            {
                FileXml_Class FileXml = new FileXml_Class(null);

                // First start: no Set.Xml
                File.Delete(PathFile);
                BaseForm.FormLoadCompleted = 1;
                FileXml.Init();
                Assert.Equal(10u, FileXml.Set1.KeisokuSettei.Pk501Cnt);
                Assert.Equal(TimeSpan.FromSeconds(1.0), FileXml.Set1.KeisokuSettei.Pk541Ts);
                Assert.Equal(TimeSpan.FromSeconds(60.0), FileXml.Set1.KeisokuSettei.Pk543Ts);
                Assert.Equal(12, FileXml.Set1.ListAnalog.Length);
                Assert.Equal(CONST.MODBUS_MY_ADDR_DEFAULT, FileXml.Set1.ModbusMyAddr);

                // Saved, then the next start brings it back
                FileXml.Set1.KeisokuSettei.Pk501Cnt = 25;
                FileXml.Set1.KeisokuSettei.Pk541Second = 2.5;
                Assert.True(FileXml.Save1(PathFile));
                FileXml = new FileXml_Class(null);
                FileXml.Init();
                Assert.Equal(25u, FileXml.Set1.KeisokuSettei.Pk501Cnt);
                Assert.Equal(TimeSpan.FromSeconds(2.5), FileXml.Set1.KeisokuSettei.Pk541Ts);

                // Factory settings (button797) once the program runs
                BaseForm.FormLoadCompleted = 2;
                FileXml.Init();
                Assert.Equal(10u, FileXml.Set1.KeisokuSettei.Pk501Cnt);
                Assert.Equal(TimeSpan.FromSeconds(1.0), FileXml.Set1.KeisokuSettei.Pk541Ts);
            }
            finally
            {
                BaseForm.FormLoadCompleted = LoadStage;
                File.Delete(PathFile);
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
            P.Press("PBUP501");
            P.Press("PBUP502");
            string Interval = P.Ui(() => P.Ctl("label541").Text);
            string Count = P.Ui(() => P.Ctl("label542").Text);
            P.ClickAnswering("pictureBox522", 1);
            uint Pk501Saved = BaseForm.FileXml1.Set1.KeisokuSettei.Pk501Cnt;
            Assert.Contains("<Pk501Cnt>" + Pk501Saved + "</Pk501Cnt>", File.ReadAllText(CONST.DATA_SAVE_XML_FULL_PATH_FILE_NAME));

            P.Press("PBUP501");
            P.Press("PBUP502");
            Assert.NotEqual(Interval, P.Ui(() => P.Ctl("label541").Text));

            P.ClickAnswering("pictureBox521", 1);
            Assert.Equal(Interval, P.Ui(() => P.Ctl("label541").Text));
            Assert.Equal(Count, P.Ui(() => P.Ctl("label542").Text));
        }
    }
}
