using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using MultiChAnemo1;
using Xunit;

// Storage_Class (issue 5): measurement work files -> CSV, SRAM re-read of missing samples, card and USB folders.
// With MONO_IOMAP=all (the test command's run settings) the CE paths (\Storage_Card\...) are this machine's /Storage_Card.
[Collection("BaseForm")]
public class StorageTests
{
    // The objects BaseForm_Load makes for a measurement with hubs of one probe (V, T, H) on CH1, without the window
    static BaseForm NewProgram(int HubVol)
    {
        BaseForm Form = (BaseForm)FormatterServices.GetUninitializedObject(typeof(BaseForm));
        GC.SuppressFinalize(Form);
        Form.OcnSw = new Stopwatch();
        Form.OcnSwLock = new object();
        Form.OcnCntLock = new object();
        BaseForm.Ocn1 = new Ocn_Class(Form);
        BaseForm.FileXml1 = new FileXml_Class(Form);
        BaseForm.FileXml1.Set1 = new FileXml_Class.SetXml_Class();
        BaseForm.FileXml1.Set1.KeisokuSettei.CheckBox507_Value = true;
        BaseForm.FileXml1.Set1.KeisokuSettei.Pk541Ts = TimeSpan.FromSeconds(1);
        BaseForm.Hub = new Hub_Class(Form);
        BaseForm.BaseUnit1 = new BaseUnit_Class(Form);
        BaseForm.BaseUnit1.HubUnitVol = HubVol;
        for (int HubNo = 0; HubNo < HubVol; HubNo++)
        {
            BaseForm.Hub.ValInit(HubNo);
            BaseForm.Hub.ListHub[HubNo].ID_No = HubNo + 1;
            BaseForm.Hub.ListHub[HubNo].ProbeVRpossible[0] = true;
            BaseForm.Hub.ListHub[HubNo].ProbeTRpossible[0] = true;
            BaseForm.Hub.ListHub[HubNo].ProbeHRpossible[0] = true;
            BaseForm.Hub.ListHub[HubNo].ProbeVR_HighLimit_16[0] = 5000;
            BaseForm.Hub.ListHub[HubNo].ProbeTR_HighLimit_16[0] = 700;
            BaseForm.Hub.ListHub[HubNo].ProbeHR_HighLimit_16[0] = 1000;
            BaseForm.BaseUnit1.HubID_NoList.Add(HubNo + 1);
        }
        BaseForm.Storage1 = new Storage_Class(Form);
        BaseForm.Storage1.Init();
        return Form;
    }

    // Measurement start (OcnStartMgt)
    static void Start(BaseForm Form, DateTime StartTime)
    {
        BaseForm.Storage1.MsrTempFileAllDel();
        Form.OcnStartTime = StartTime;
        Form.OcnCnt = 0;
    }

    // One sampling cycle: placeholders for every hub, then the 0x48 replies that arrived (as DataRequestRecvMgtEach)
    static void Sample(BaseForm Form, ushort Cnt, params int[] RecvHubs)
    {
        Form.OcnCnt = Cnt;
        BaseForm.Storage1.MsrDataSaveBinEmptyAll(Cnt);
        foreach (int HubNo in RecvHubs)
        {
            BaseForm.Hub.ListHub[HubNo].Val_V_16[0] = (ushort)(1000 + Cnt);
            BaseForm.Hub.ListHub[HubNo].Val_T_16[0] = (ushort)(200 + Cnt);
            BaseForm.Hub.ListHub[HubNo].Val_H_16[0] = (ushort)(400 + Cnt);
            lock (BaseForm.Storage1.LockMsrDataBin)
            {
                BaseForm.Storage1.MsrDataSaveBin(HubNo, Cnt);
            }
        }
    }

    // Measurement stop: the CSV, its rows by sample number (V, T, H of CH1 of each hub)
    static Dictionary<int, string[]> StopAndReadCsv(BaseForm Form)
    {
        Form.OcnStopTime = Form.OcnStartTime.AddMinutes(1);
        BaseForm.Storage1.MsrBinFileChk_CsvMake();
        string CsvFile = Path.Combine(CONST.CSV_DIR_NAME1, Form.OcnStartTime.ToString(CONST.TIME_FORMAT_CSV1) + CONST.CSV_EXTENSION);
        string[] Lines = File.ReadAllLines(CsvFile);
        File.Delete(CsvFile);
        Assert.False(BaseForm.Storage1.GetMsrBinFileChkDuringFlag());

        Dictionary<int, string[]> Rows = new Dictionary<int, string[]>();
        int DataTop = Array.FindIndex(Lines, l => l.StartsWith("No.,")) + 1;
        foreach (string Line in Lines.Skip(DataTop).Where(l => l.Length > 0))
        {
            string[] Cols = Line.Split(',');
            Assert.Equal(2 + BaseForm.BaseUnit1.HubUnitVol * 12 * 3, Cols.Length);
            Rows.Add(int.Parse(Cols[0]), Enumerable.Range(0, BaseForm.BaseUnit1.HubUnitVol).SelectMany(h => Cols.Skip(2 + h * 36).Take(3)).ToArray());
        }
        return Rows;
    }

    [Fact]
    public void MeasurementEndsInCsvWithMissingSampleAsMissingValueText()
    {
        BaseForm Form = NewProgram(2);
        Start(Form, new DateTime(2001, 1, 1, 10, 0, 0));
        Sample(Form, 1, 0, 1);
        Sample(Form, 2, 1);         // hub 1 did not answer sample 2 (and its memory has nothing)
        Sample(Form, 3, 0, 1);

        Dictionary<int, string[]> Rows = StopAndReadCsv(Form);

        Assert.Equal(new[] { 1, 2, 3 }, Rows.Keys.OrderBy(k => k));
        // CH1 of hub 1 and hub 2: V (m/s, 2 decimals), T (°C), H; as the live panel shows them
        Assert.Equal(new[] { "10.01", "20.1", "40.1", "10.01", "20.1", "40.1" }, Rows[1]);
        Assert.Equal(new[] { CONST.CSV_BAR_BAR_BAR_STR, CONST.CSV_BAR_BAR_BAR_STR, CONST.CSV_BAR_BAR_BAR_STR, "10.02", "20.2", "40.2" }, Rows[2]);
        Assert.Equal(new[] { "10.03", "20.3", "40.3", "10.03", "20.3", "40.3" }, Rows[3]);
    }

    [Fact]
    public void CsvUsesTheChosenUnitsAndShowsProbeErrors()
    {
        BaseForm Form = NewProgram(1);
        BaseForm.FileXml1.Set1.KeisokuSettei.Pk504Cnt = 1;     // fpm
        BaseForm.FileXml1.Set1.KeisokuSettei.Pk505Cnt = 1;     // °F
        Start(Form, new DateTime(2001, 1, 1, 10, 1, 0));
        Sample(Form, 1, 0);
        BaseForm.Hub.ListHub[0].Val_V_16[0] = 5000 + 500 + 2;  // limit + alpha + 2: cut off
        BaseForm.Hub.ListHub[0].Val_T_16[0] = 700 + 50 + 9;    // past the error codes: ER + raw value
        BaseForm.Hub.ListHub[0].Val_H_16[0] = 400;
        lock (BaseForm.Storage1.LockMsrDataBin)
        {
            BaseForm.Storage1.MsrDataSaveBin(0, 2);
        }
        Form.OcnCnt = 2;

        Dictionary<int, string[]> Rows = StopAndReadCsv(Form);

        Assert.Equal(new[] { (10.01 * 196.85039370079).ToString("F2"), (1.8 * 20.1 + 32.0).ToString("F1"), "40.1" }, Rows[1]);
        Assert.Equal(new[] { CONST.PROBE_STATUS_STRING[(int)ProbeStatusEnum.ERR_CUT_OFF], "ER02F7", "40.0" }, Rows[2]);
    }

    [Fact]
    public void MissingSampleIsFetchedAgainFromTheHubMemory()
    {
        BaseForm Form = NewProgram(1);
        Start(Form, new DateTime(2001, 1, 1, 10, 2, 0));
        Sample(Form, 1, 0);
        Sample(Form, 2);            // lost on the way

        // The hub side of the SRAM handshake: take the request (as BaseUnitSeqOther), answer 0xB3 with sample 2
        List<int> Asked = new List<int>();
        Thread Hub = new Thread(() =>
        {
            Stopwatch Sw = Stopwatch.StartNew();
            while (Sw.ElapsedMilliseconds < 5000 && Asked.Count == 0)
            {
                int UnitNo = -1, Num = -1;
                lock (BaseForm.Storage1.LockSendSRAMdataReq)
                {
                    if (BaseForm.Storage1.SendSRAMdataReqFlag)
                    {
                        UnitNo = BaseForm.Storage1.GlobalSendPrmUnitNo;
                        Num = BaseForm.Storage1.GlobalSendPrmNUM;
                        BaseForm.Storage1.SendSRAMdataReqFlag = false;
                    }
                }
                if (UnitNo < 0)
                {
                    Thread.Sleep(5);
                    continue;
                }
                Asked.Add(Num);
                byte[] Frame = new byte[92];
                Frame[0] = 0xAA; Frame[1] = 90; Frame[2] = 0xB3; Frame[3] = (byte)BaseForm.Hub.ListHub[UnitNo].ID_No;
                for (int Ch = 0; Ch < 12; Ch++)
                {
                    int Pos = 4 + Ch * 7;
                    Frame[Pos] = (byte)(Ch + 1);
                    Frame[Pos + 1] = 0x04; Frame[Pos + 2] = 0xD2;    // V 1234 -> 12.34
                    Frame[Pos + 3] = 0x00; Frame[Pos + 4] = 0xEB;    // T 235 -> 23.5
                    Frame[Pos + 5] = 0x01; Frame[Pos + 6] = 0xC8;    // H 456 -> 45.6
                }
                Frame[88] = (byte)(Num >> 8); Frame[89] = (byte)Num;
                BaseForm.BaseUnit1.RecvSRAMdata_Response(Frame, OcnPortNoEnum.PIC);
            }
        });
        Hub.Start();
        Dictionary<int, string[]> Rows = StopAndReadCsv(Form);
        Hub.Join();

        Assert.Equal(new[] { 2 }, Asked);
        Assert.Equal(new[] { "10.01", "20.1", "40.1" }, Rows[1]);
        Assert.Equal(new[] { "12.34", "23.5", "45.6" }, Rows[2]);
    }

    [Fact]
    public void NewMeasurementDoesNotReusePreviousWorkFiles()
    {
        BaseForm Form = NewProgram(1);
        Start(Form, new DateTime(2001, 1, 1, 10, 3, 0));
        Sample(Form, 1, 0);
        Sample(Form, 2, 0);

        Start(Form, new DateTime(2001, 1, 1, 10, 4, 0));
        Sample(Form, 1, 0);
        Form.OcnCnt = 2;            // sample 2 never came

        Dictionary<int, string[]> Rows = StopAndReadCsv(Form);

        Assert.Equal(new[] { CONST.CSV_BAR_BAR_BAR_STR, CONST.CSV_BAR_BAR_BAR_STR, CONST.CSV_BAR_BAR_BAR_STR }, Rows[2]);
    }

    [Fact]
    public void UsbStickIsFoundByItsFolder()
    {
        BaseForm Form = NewProgram(1);
        string Stick = CONST.LIST_USB_DEVICE_NAME[CONST.LIST_USB_DEVICE_NAME.Count - 1];
        bool Made = !Directory.Exists(Stick);
        Directory.CreateDirectory(Stick);
        try
        {
            Assert.True(BaseForm.Storage1.UsbDrivePresenceChk());
            Assert.True(Directory.Exists(BaseForm.Storage1.UsbDeviceName));
        }
        finally
        {
            if (Made)
            {
                Directory.Delete(Stick);
            }
        }
        if (!CONST.LIST_USB_DEVICE_NAME.Any(Directory.Exists))
        {
            Assert.False(BaseForm.Storage1.UsbDrivePresenceChk());
        }
    }

    [Fact]
    public void CardFreeSpaceIsTheFileSystemsFreeSpace()
    {
        BaseForm Form = NewProgram(1);
        Directory.CreateDirectory(CONST.SD_DEVICE_NAME);
        string Root = Path.GetPathRoot(Path.GetFullPath(CONST.SD_DEVICE_NAME));
        double Expected = new DriveInfo(Root).AvailableFreeSpace / 1024d / 1024d;

        double Mbyte = BaseForm.Storage1.SD_Drive_FreeMbyte();

        Assert.InRange(Mbyte, Expected - 256, Expected + 256);
    }
}
