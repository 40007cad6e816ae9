/*
 * Stores measurement records on disk and builds a CSV from them. During sampling,
 * MsrDataSaveBinEmptyAll first writes a missing-data record for every Hub unit at the current
 * count, and MsrDataSaveBin overwrites it when that unit's values arrive. Each Hub unit has its
 * own binary file of fixed-size records placed by count. When measurement stops,
 * MsrBinFileChk_CsvMake reads every record and asks the Hub unit for each still-missing one
 * through SendSRAMdataReqFlag and BaseUnit1.RecvSRAMflag. It writes recovered records back, then
 * writes one UTF-8 CSV. LockMsrDataBin serializes all record file access.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace MultiChAnemo1
{
    /// <summary>
    /// 測定データ保存クラス（SDカードの作業ファイル(.bin)とCSVファイル、USBメモリ）
    /// </summary>
    public class Storage_Class
    {
        /// <summary>
        /// オリジナルのフォーム クラスのオブジェクト
        /// </summary>
        public BaseForm Form1Obj;

        /// <summary>
        /// 測定データ１回分（Hubユニット一つ分）。作業ファイルの１レコード
        /// </summary>
        public class StructStream
        {
            /// <summary>
            /// One binary record: HubNo, flag and count are stored as 4-byte ints and OperationTs
            /// as 8 ticks.
            /// </summary>
            public int HubNo;                   //Hubユニットの番号（ListHubの要素番号）
            public int MissingOperationFlag;    //欠測フラグ（1:欠測、0:データあり）
            public UInt16 OperationCnt;         //測定回数（データ要求のNUM）
            public TimeSpan OperationTs;        //測定開始からの経過時間
            /// <summary>
            /// The three value arrays each hold one 16-bit raw value per channel and are written
            /// and read in V, T, H order.
            /// </summary>
            public UInt16[] Val_V_16 = new UInt16[CONST.EACH_HUB_CH_MAX_VOL];
            public UInt16[] Val_T_16 = new UInt16[CONST.EACH_HUB_CH_MAX_VOL];
            public UInt16[] Val_H_16 = new UInt16[CONST.EACH_HUB_CH_MAX_VOL];
        }

        /// <summary>
        /// 作業ファイル１レコードのバイト数（HubNo 4 + 欠測 4 + 回数 4 + 経過時間 8 + V,T,H 各12×2）
        /// </summary>
        private const int BIN_RECORD_SIZE = 4 + 4 + 4 + 8 + (CONST.EACH_HUB_CH_MAX_VOL * 2 * 3);

        /// <summary>
        /// ２KSRAMデータの応答待ち時間（msec）
        /// </summary>
        private const int SRAM_RESPONSE_TIMEOUT_MSEC = 1000;

        //２KSRAMデータ要求（BaseUnitSeqOtherで送信する）
        public object LockSendSRAMdataReq = new object();
        /// <summary>
        /// MsrSRAMdataGet sets the unit number and count before the flag, all under
        /// LockSendSRAMdataReq, and clears the flag again on timeout.
        /// </summary>
        public bool SendSRAMdataReqFlag;
        public int GlobalSendPrmUnitNo;
        public int GlobalSendPrmNUM;

        //作業ファイルのチェックとCSV作成中（この間0x48の受信データは捨てる）
        public object MsrBinFileChkDuring = new object();
        /// <summary>
        /// Read through GetMsrBinFileChkDuringFlag; MsrBinFileChk_CsvMake sets it at the start and
        /// clears it after the CSV is written.
        /// </summary>
        public bool MsrBinFileChkDuringFlag;

        //測定停止待ちの間にデータを受信した
        public bool WaitMakingCSVFlg;

        //作業ファイルの読み書きを行う時は、ロックを掛けるために使用
        public object LockMsrDataBin = new object();

        //見つかったUSBメモリのフォルダ
        public string UsbDeviceName = "";

        /// <summary>
        /// 測定データ保存クラスの初期化
        /// </summary>
        /// <param name="Form1_OrgObj">オリジナルのフォーム クラスのオブジェクト</param>
        public Storage_Class(BaseForm Form1_OrgObj)
        {
            //オリジナルのフォーム クラスのオブジェクト
            Form1Obj = Form1_OrgObj;
        }

        /// <summary>
        /// 初期化（保存フォルダの作成）
        /// </summary>
        public void Init()
        {
            // CreateDirectory does nothing when the folder already exists, so calling Init again
            // is harmless.
            Directory.CreateDirectory(CONST.CSV_DIR_NAME1);
            Directory.CreateDirectory(CONST.CSV_DIR_WORK_NAME1);
        }

        //====================================================================
        // SDカードの空き容量
        //====================================================================

        /// <summary>
        /// SDカードの空き容量(Gbyte)を計測設定画面に表示する
        /// </summary>
        public void SD_Drive_FreeGbyteDisp()
        {
            // The -1 "no card" value passes through unchanged; otherwise, for example, 2048 MB is
            // shown as 2.0 GB.
            double Mbyte = SD_Drive_FreeMbyte();
            double Gbyte = -1;
            if (Mbyte >= 0)
            {
                Gbyte = Mbyte / 1024d;
            }
            Form1Obj.DriveVolDisp1(Gbyte);
        }

        /// <summary>
        /// SDカードの空き容量(Mbyte)。SDカードが無い時は-1
        /// </summary>
        public double SD_Drive_FreeMbyte()
        {
            DirectoryInfo di = new DirectoryInfo(CONST.SD_DEVICE_NAME);
            if (di.Exists == false)
            {
                return -1;
            }

            //SDカードのフォルダを含むドライブ（マウント位置の一番長いもの）
            string FullPath = di.FullName;
            DriveInfo SdDrive = null;
            // Several drives can match the path prefix, such as a root and a deeper mount. The
            // longest matching name wins because it is the most specific mount holding the folder.
            foreach (DriveInfo Drive in DriveInfo.GetDrives())
            {
                if (FullPath.StartsWith(Drive.Name, StringComparison.OrdinalIgnoreCase) == false)
                {
                    continue;
                }
                if (SdDrive == null || Drive.Name.Length > SdDrive.Name.Length)
                {
                    SdDrive = Drive;
                }
            }
            if (SdDrive == null)
            {
                return -1;
            }

            // AvailableFreeSpace is in bytes, and two divisions by 1024 turn it into megabytes.
            return SdDrive.AvailableFreeSpace / 1024d / 1024d;
        }

        //====================================================================
        // USBメモリ
        //====================================================================

        /// <summary>
        /// USBメモリがあるかチェックして、あればUsbDeviceNameにセットする
        /// </summary>
        public bool UsbDrivePresenceChk()
        {
            // The first existing folder in LIST_USB_DEVICE_NAME wins, so the list order sets
            // priority.
            foreach (string Name in CONST.LIST_USB_DEVICE_NAME)
            {
                if (Directory.Exists(Name) == true)
                {
                    UsbDeviceName = Name;
                    return true;
                }
            }

            UsbDeviceName = "";
            return false;
        }

        //====================================================================
        // 作業ファイル（Hubユニット毎　CSV_WORK1\DEFAULTnn.bin、測定回数の位置に１レコード）
        //====================================================================

        /// <summary>
        /// 作業ファイル名
        /// </summary>
        private string MsrBinFileName(int HubNo)
        {
            // One work file per Hub unit, named by CSV_TMP_FILE_NAME at index HubNo, so HubNo must
            // be a valid index into that list.
            return Path.Combine(CONST.CSV_DIR_WORK_NAME1, CONST.CSV_TMP_FILE_NAME[HubNo] + CONST.BIN_EXTENSION);
        }

        /// <summary>
        /// 測定開始時に作業ファイルをすべて削除する
        /// </summary>
        public void MsrTempFileAllDel()
        {
            lock (LockMsrDataBin)
            {
                // Creating the folder first stops GetFiles from throwing when the work folder is
                // absent.
                Directory.CreateDirectory(CONST.CSV_DIR_WORK_NAME1);
                foreach (string FileName in Directory.GetFiles(CONST.CSV_DIR_WORK_NAME1, "*" + CONST.BIN_EXTENSION))
                {
                    File.Delete(FileName);
                }
            }
        }

        /// <summary>
        /// 空のレコード（欠測）を作る
        /// </summary>
        public void MsrDataSaveBinCreateEmpty(int HubNo, ref StructStream Ssw, int OperationCnt, TimeSpan OperationTs)
        {
            // Reuses the caller's object when there is one, but always replaces its arrays, so no
            // values from an earlier record survive.
            if (Ssw == null)
            {
                Ssw = new StructStream();
            }

            Ssw.HubNo = HubNo;
            Ssw.MissingOperationFlag = 1;
            // Counts are kept to 16 bits, the same mask used for the record position. For example,
            // count 65537 is stored as 1.
            Ssw.OperationCnt = (UInt16)(OperationCnt & 0xFFFF);
            Ssw.OperationTs = OperationTs;
            Ssw.Val_V_16 = new UInt16[CONST.EACH_HUB_CH_MAX_VOL];
            Ssw.Val_T_16 = new UInt16[CONST.EACH_HUB_CH_MAX_VOL];
            Ssw.Val_H_16 = new UInt16[CONST.EACH_HUB_CH_MAX_VOL];
        }

        /// <summary>
        /// サンプリング毎に、全Hubユニットの今回の測定回数のレコードを欠測として書いておく
        /// </summary>
        public void MsrDataSaveBinEmptyAll(UInt16 OperationCnt)
        {
            // The time and Hub count are read once, so every unit's placeholder for this count
            // gets the same timestamp.
            TimeSpan Ts = BaseForm.Ocn1.GetOperationTs();
            int HubVol = BaseForm.BaseUnit1.HubUnitVol;

            // The whole loop runs under one lock, so a reader never sees only some units'
            // placeholders for this count.
            lock (LockMsrDataBin)
            {
                for (int HubNo = 0; HubNo < HubVol; HubNo++)
                {
                    StructStream Ssw = null;
                    MsrDataSaveBinCreateEmpty(HubNo, ref Ssw, OperationCnt, Ts);
                    MsrBinRecordWrite(Ssw);
                }
            }
        }

        /// <summary>
        /// 受信したHubユニットの値を作業ファイルの測定回数の位置に書く（LockMsrDataBinの中で呼ぶ）
        /// </summary>
        public void MsrDataSaveBin(int HubCnt, int OperationCnt)
        {
            // The values are copied from Hub.ListHub at call time, and OperationTs is read now,
            // not at sampling time.
            StructStream Ssw = new StructStream();
            Ssw.HubNo = HubCnt;
            Ssw.MissingOperationFlag = 0;
            Ssw.OperationCnt = (UInt16)(OperationCnt & 0xFFFF);
            Ssw.OperationTs = BaseForm.Ocn1.GetOperationTs();
            Array.Copy(BaseForm.Hub.ListHub[HubCnt].Val_V_16, Ssw.Val_V_16, CONST.EACH_HUB_CH_MAX_VOL);
            Array.Copy(BaseForm.Hub.ListHub[HubCnt].Val_T_16, Ssw.Val_T_16, CONST.EACH_HUB_CH_MAX_VOL);
            Array.Copy(BaseForm.Hub.ListHub[HubCnt].Val_H_16, Ssw.Val_H_16, CONST.EACH_HUB_CH_MAX_VOL);

            MsrBinRecordWrite(Ssw);
        }

        /// <summary>
        /// 作業ファイルに１レコード書く（位置は測定回数）
        /// </summary>
        private void MsrBinRecordWrite(StructStream Ssw)
        {
            Directory.CreateDirectory(CONST.CSV_DIR_WORK_NAME1);
            // OpenOrCreate without truncation keeps the other records. Writing past the end grows
            // the file, and the skipped region is later read as a gap.
            using (FileStream fs = new FileStream(MsrBinFileName(Ssw.HubNo), FileMode.OpenOrCreate, FileAccess.Write))
            using (BinaryWriter bw = new BinaryWriter(fs))
            {
                // Position equals count times record size. With a 92-byte record, count 3 is
                // written at offset 276.
                fs.Seek((long)Ssw.OperationCnt * BIN_RECORD_SIZE, SeekOrigin.Begin);
                bw.Write(Ssw.HubNo);
                bw.Write(Ssw.MissingOperationFlag);
                // The count is widened to Int32 so that the field takes the 4 bytes assumed by
                // BIN_RECORD_SIZE and MsrBinRecordRead.
                bw.Write((Int32)Ssw.OperationCnt);
                bw.Write(Ssw.OperationTs.Ticks);
                for (int Ch = 0; Ch < CONST.EACH_HUB_CH_MAX_VOL; Ch++)
                {
                    bw.Write(Ssw.Val_V_16[Ch]);
                }
                for (int Ch = 0; Ch < CONST.EACH_HUB_CH_MAX_VOL; Ch++)
                {
                    bw.Write(Ssw.Val_T_16[Ch]);
                }
                for (int Ch = 0; Ch < CONST.EACH_HUB_CH_MAX_VOL; Ch++)
                {
                    bw.Write(Ssw.Val_H_16[Ch]);
                }
            }
        }

        /// <summary>
        /// 作業ファイルから１レコード読む。書かれていない位置（ファイルの外、途中の空き）は欠測のレコードを返す
        /// </summary>
        private StructStream MsrBinRecordRead(int HubNo, int OperationCnt)
        {
            // The default result is a missing record with a zero time; each early return below
            // hands it back unchanged.
            StructStream Ssw = null;
            MsrDataSaveBinCreateEmpty(HubNo, ref Ssw, OperationCnt, new TimeSpan(0));

            string FileName = MsrBinFileName(HubNo);
            if (File.Exists(FileName) == false)
            {
                return Ssw;
            }

            using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
            using (BinaryReader br = new BinaryReader(fs))
            {
                // Uses the same 16-bit mask as the write, so both sides agree on the position.
                long Pos = (long)(OperationCnt & 0xFFFF) * BIN_RECORD_SIZE;
                // A record that lies wholly or partly past the end of the file was never written
                // and counts as missing.
                if (Pos + BIN_RECORD_SIZE > fs.Length)
                {
                    return Ssw;
                }
                fs.Seek(Pos, SeekOrigin.Begin);

                int RecHubNo = br.ReadInt32();
                int RecMissingOperationFlag = br.ReadInt32();
                int RecOperationCnt = br.ReadInt32();
                long RecTicks = br.ReadInt64();

                //途中の空き（0で埋まった所）は回数が合わない
                if (RecOperationCnt != (OperationCnt & 0xFFFF))
                {
                    return Ssw;
                }

                // OperationCnt keeps the value set by MsrDataSaveBinCreateEmpty, which matches the
                // stored count after the check above.
                Ssw.HubNo = RecHubNo;
                Ssw.MissingOperationFlag = RecMissingOperationFlag;
                Ssw.OperationTs = new TimeSpan(RecTicks);
                for (int Ch = 0; Ch < CONST.EACH_HUB_CH_MAX_VOL; Ch++)
                {
                    Ssw.Val_V_16[Ch] = br.ReadUInt16();
                }
                for (int Ch = 0; Ch < CONST.EACH_HUB_CH_MAX_VOL; Ch++)
                {
                    Ssw.Val_T_16[Ch] = br.ReadUInt16();
                }
                for (int Ch = 0; Ch < CONST.EACH_HUB_CH_MAX_VOL; Ch++)
                {
                    Ssw.Val_H_16[Ch] = br.ReadUInt16();
                }
            }

            return Ssw;
        }

        //====================================================================
        // 測定停止時　作業ファイルのチェック（欠測はHubユニットの２KSRAMから再取得）とCSV作成
        //====================================================================

        /// <summary>
        /// 作業ファイルのチェック・CSV作成中か
        /// </summary>
        public bool GetMsrBinFileChkDuringFlag()
        {
            bool Ret;
            lock (MsrBinFileChkDuring)
            {
                Ret = MsrBinFileChkDuringFlag;
            }
            return Ret;
        }

        /// <summary>
        /// 作業ファイルをチェックして、欠測をHubユニットの２KSRAMから取り直し、CSVファイルを作る
        /// </summary>
        public void MsrBinFileChk_CsvMake()
        {
            lock (MsrBinFileChkDuring)
            {
                // Raised before reading starts, so the flag covers the whole check and CSV phase.
                MsrBinFileChkDuringFlag = true;
            }

            int HubVol = BaseForm.BaseUnit1.HubUnitVol;
            int OperationVol = BaseForm.BaseUnit1.GetOperationCnt();

            //測定回数は1から
            StructStream[,] ListSsw = new StructStream[HubVol, OperationVol + 1];
            for (int HubNo = 0; HubNo < HubVol; HubNo++)
            {
                for (int Cnt = 1; Cnt <= OperationVol; Cnt++)
                {
                    StructStream Ssw;
                    // The lock is taken per read and per write instead of across the loop, because
                    // MsrSRAMdataGet may wait up to SRAM_RESPONSE_TIMEOUT_MSEC between them.
                    lock (LockMsrDataBin)
                    {
                        Ssw = MsrBinRecordRead(HubNo, Cnt);
                    }

                    if (Ssw.MissingOperationFlag != 0)
                    {
                        //欠測は２KSRAMデータを要求
                        StructStream SramSsw = MsrSRAMdataGet(HubNo, Cnt);
                        // On null the missing record stays as it is and later prints as the
                        // missing marker in the CSV.
                        if (SramSsw != null)
                        {
                            SramSsw.OperationTs = Ssw.OperationTs;     //経過時間は欠測として書いた時のもの
                            Ssw = SramSsw;
                            lock (LockMsrDataBin)
                            {
                                MsrBinRecordWrite(Ssw);
                            }
                        }
                    }

                    ListSsw[HubNo, Cnt] = Ssw;
                }
            }

            // Every slot from count 1 to OperationVol is filled above, so the CSV step never reads
            // a null record.
            MsrCsvMake(ListSsw, HubVol, OperationVol);

            lock (MsrBinFileChkDuring)
            {
                MsrBinFileChkDuringFlag = false;
            }
        }

        /// <summary>
        /// Hubユニットの２KSRAMから測定回数のデータを取る。取れなければnull
        /// </summary>
        private StructStream MsrSRAMdataGet(int HubNo, int OperationCnt)
        {
            lock (BaseForm.BaseUnit1.LockRecvSRAMssw)
            {
                // The reply flag is reset before the request goes out, so a reply left from an
                // earlier request is not taken as this one.
                BaseForm.BaseUnit1.RecvSRAMflag = (int)CONST.Fix.FIX_MINUS1;
            }

            //BaseUnitSeqOtherで送信する
            lock (LockSendSRAMdataReq)
            {
                // The request parameters are written before the flag, under the same lock, so the
                // sender never sees the flag with stale parameters.
                GlobalSendPrmUnitNo = HubNo;
                GlobalSendPrmNUM = OperationCnt;
                SendSRAMdataReqFlag = true;
            }

            Stopwatch Sw = new Stopwatch();
            Sw.Start();
            // Polls every 10 ms for up to SRAM_RESPONSE_TIMEOUT_MSEC, about 100 checks at 1000 ms.
            while (Sw.ElapsedMilliseconds < SRAM_RESPONSE_TIMEOUT_MSEC)
            {
                Thread.Sleep(10);

                lock (BaseForm.BaseUnit1.LockRecvSRAMssw)
                {
                    if (BaseForm.BaseUnit1.RecvSRAMflag != 1)
                    {
                        // Leaving the lock block on continue releases the lock before the next
                        // sleep.
                        continue;
                    }

                    StructStream RecvSsw = BaseForm.BaseUnit1.RecvSRAMssw;
                    // A reply that is itself missing, or is for another unit or count, ends the
                    // wait at once with null and no retry.
                    if (RecvSsw.MissingOperationFlag != 0 || RecvSsw.HubNo != HubNo || RecvSsw.OperationCnt != (OperationCnt & 0xFFFF))
                    {
                        return null;
                    }

                    // OperationTs is left at its default; the caller copies in the time from the
                    // missing record.
                    StructStream Ssw = new StructStream();
                    Ssw.HubNo = HubNo;
                    Ssw.MissingOperationFlag = 0;
                    Ssw.OperationCnt = RecvSsw.OperationCnt;
                    Array.Copy(RecvSsw.Val_V_16, Ssw.Val_V_16, CONST.EACH_HUB_CH_MAX_VOL);
                    Array.Copy(RecvSsw.Val_T_16, Ssw.Val_T_16, CONST.EACH_HUB_CH_MAX_VOL);
                    Array.Copy(RecvSsw.Val_H_16, Ssw.Val_H_16, CONST.EACH_HUB_CH_MAX_VOL);
                    return Ssw;
                }
            }

            //応答なし（送られていない要求は取り消す）
            lock (LockSendSRAMdataReq)
            {
                SendSRAMdataReqFlag = false;
            }
            return null;
        }

        /// <summary>
        /// CSVファイルを作る（測定条件、接続状態、測定データ）
        /// </summary>
        private void MsrCsvMake(StructStream[,] ListSsw, int HubVol, int OperationVol)
        {
            // The settings, start and stop times are read once, so every row uses the same units
            // and times.
            BaseForm.KeisokuSettings_Class Settei = BaseForm.FileXml1.Set1.KeisokuSettei;
            int Pk504Cnt = (int)Settei.Pk504Cnt;
            int Pk505Cnt = (int)Settei.Pk505Cnt;
            DateTime StartTime = Form1Obj.OcnStartTime;
            DateTime StopTime = Form1Obj.OcnStopTime;
            string Sep = ",";

            StringBuilder Sb = new StringBuilder();

            //測定条件
            Sb.AppendLine(Properties.Resources.CSV_STR_conditions);
            Sb.AppendLine("Start" + Sep + StartTime.ToString(CONST.TIME_FORMAT9));
            Sb.AppendLine("Stop" + Sep + StopTime.ToString(CONST.TIME_FORMAT9));
            Sb.AppendLine("Interval" + Sep + Settei.Pk541Ts.TotalSeconds.ToString() + Properties.Resources.STR_SEC);
            Sb.AppendLine("Count" + Sep + OperationVol.ToString());
            // Writes 0 when the moving-average check box is off, whatever Pk514Cnt holds.
            Sb.AppendLine("Moving average" + Sep + (Settei.CheckBox506_Value ? Settei.Pk514Cnt.ToString() : "0"));
            Sb.AppendLine();

            //接続状態
            Sb.AppendLine(Properties.Resources.CSV_STR_Connection_Status);
            Sb.Append(Properties.Resources.CSV_STR_Hub_No + Sep + "ID");
            for (int Ch = 0; Ch < CONST.EACH_HUB_CH_MAX_VOL; Ch++)
            {
                Sb.Append(Sep + CONST.ListChStr[Ch]);
            }
            Sb.AppendLine();

            // The Hub list is read once under ListHubLock, and the header and data rows then share
            // the local list, so their column sets agree.
            List<StructHubUnit> ListHubLocal = new List<StructHubUnit>();
            lock (BaseForm.Hub.ListHubLock)
            {
                for (int HubNo = 0; HubNo < HubVol; HubNo++)
                {
                    ListHubLocal.Add(BaseForm.Hub.ListHub[HubNo]);
                }
            }

            for (int HubNo = 0; HubNo < HubVol; HubNo++)
            {
                StructHubUnit HubUnit = ListHubLocal[HubNo];
                Sb.Append((HubNo + 1).ToString() + Sep + HubUnit.ID_No.ToString());
                for (int Ch = 0; Ch < CONST.EACH_HUB_CH_MAX_VOL; Ch++)
                {
                    // The probe model and serial number are shown when the channel can deliver any
                    // of V, T or H; otherwise the missing marker is written.
                    if (HubUnit.ProbeVRpossible[Ch] || HubUnit.ProbeTRpossible[Ch] || HubUnit.ProbeHRpossible[Ch])
                    {
                        Sb.Append(Sep + HubUnit.ProbeMN[Ch] + " " + HubUnit.ProbeSN[Ch].ToString());
                    }
                    else
                    {
                        Sb.Append(Sep + CONST.CSV_BAR_BAR_BAR_STR);
                    }
                }
                Sb.AppendLine();
            }
            Sb.AppendLine();

            //測定データ
            Sb.AppendLine(Properties.Resources.CSV_STR_Data);
            Sb.Append("No." + Sep + Properties.Resources.CSV_STR_Data_header);
            for (int HubNo = 0; HubNo < HubVol; HubNo++)
            {
                for (int Ch = 0; Ch < CONST.EACH_HUB_CH_MAX_VOL; Ch++)
                {
                    // A channel is skipped in both the header and the rows when DispEnableFlag is
                    // false, so every row has three cells per enabled channel.
                    if (ListHubLocal[HubNo].DispEnableFlag[Ch] == false)
                    {
                        continue;
                    }
                    string ChName = Properties.Resources.CSV_STR_Hub_No + (HubNo + 1).ToString() + " " + CONST.ListChStr[Ch];
                    Sb.Append(Sep + string.Format(Properties.Resources.CSV_STR_item_name, ChName + " V(" + CONST.ListPk504Str[Pk504Cnt] + ")"));
                    Sb.Append(Sep + string.Format(Properties.Resources.CSV_STR_item_name, ChName + " T(" + CONST.ListPk505Str[Pk505Cnt] + ")"));
                    Sb.Append(Sep + string.Format(Properties.Resources.CSV_STR_item_name, ChName + " H(" + CONST.ListPk506Str[0] + ")"));
                }
            }
            Sb.AppendLine();

            for (int Cnt = 1; Cnt <= OperationVol; Cnt++)
            {
                // The row time comes from the configured interval, not from the stored
                // OperationTs. With a 10 s interval, row 3 shows the start time plus 30 s.
                DateTime Time = StartTime + TimeSpan.FromTicks(Settei.Pk541Ts.Ticks * Cnt);
                Sb.Append(Cnt.ToString() + Sep + Time.ToString(CONST.TIME_FORMAT9));
                for (int HubNo = 0; HubNo < HubVol; HubNo++)
                {
                    StructHubUnit HubUnit = ListHubLocal[HubNo];
                    StructStream Ssw = ListSsw[HubNo, Cnt];
                    bool Missing = (Ssw.MissingOperationFlag != 0);
                    for (int Ch = 0; Ch < CONST.EACH_HUB_CH_MAX_VOL; Ch++)
                    {
                        if (HubUnit.DispEnableFlag[Ch] == false)
                        {
                            continue;
                        }

                        //計測画面の表示と同じ判定と書式（KeisokuPanelDispDataEach）
                        ProbeStatusEnum V_Sts = MsrProbeStatus(HubUnit.ProbeVRpossible[Ch], Ssw.Val_V_16[Ch], (UInt16)(HubUnit.ProbeVR_HighLimit_16[Ch] + 500));
                        ProbeStatusEnum T_Sts = MsrProbeStatus(HubUnit.ProbeTRpossible[Ch], Ssw.Val_T_16[Ch], (UInt16)(HubUnit.ProbeTR_HighLimit_16[Ch] + 50));
                        ProbeStatusEnum H_Sts = MsrProbeStatus(HubUnit.ProbeHRpossible[Ch], Ssw.Val_H_16[Ch], HubUnit.ProbeHR_HighLimit_16[Ch]);

                        double V = BaseForm.Hub.ValV16ToFloat(Ssw.Val_V_16[Ch]);
                        // Any nonzero Pk504 selection scales V by the fixed factor; the unit text
                        // comes from ListPk504Str.
                        if (Pk504Cnt > 0)
                        {
                            V = V * 196.85039370079;
                        }
                        double T = BaseForm.Hub.ValT16ToFloat(Ssw.Val_T_16[Ch]);
                        if (Pk505Cnt > 0)
                        {
                            // Any nonzero Pk505 selection applies the Celsius-to-Fahrenheit
                            // formula; for example, 20.0 becomes 68.0.
                            T = 1.8 * T + 32.0;
                        }
                        double H = BaseForm.Hub.ValH16ToFloat(Ssw.Val_H_16[Ch]);

                        Sb.Append(Sep + MsrCsvValStr(Missing, V_Sts, V, "F2", Ssw.Val_V_16[Ch]));
                        Sb.Append(Sep + MsrCsvValStr(Missing, T_Sts, T, "F1", Ssw.Val_T_16[Ch]));
                        Sb.Append(Sep + MsrCsvValStr(Missing, H_Sts, H, "F1", Ssw.Val_H_16[Ch]));
                    }
                }
                Sb.AppendLine();
            }

            Directory.CreateDirectory(CONST.CSV_DIR_NAME1);
            // The name comes from the start time, so a run with the same formatted start time
            // replaces the earlier CSV.
            string CsvFileName = Path.Combine(CONST.CSV_DIR_NAME1, StartTime.ToString(CONST.TIME_FORMAT_CSV1) + CONST.CSV_EXTENSION);
            // The UTF8Encoding(true) argument writes a byte-order mark at the start of the CSV.
            File.WriteAllText(CsvFileName, Sb.ToString(), new UTF8Encoding(true));
        }

        /// <summary>
        /// プローブ状態（Hub_Class.UnitDataChkEachと同じ判定）
        /// </summary>
        private ProbeStatusEnum MsrProbeStatus(bool PossibleFlag, UInt16 ProbeData, UInt16 MaxAlphaLimit)
        {
            // A channel that cannot deliver this value is reported as unconnected without its data
            // being checked.
            if (!PossibleFlag)
            {
                //つなげていないプローブ
                return ProbeStatusEnum.NONE_CONNECT;
            }
            return BaseForm.Hub.UnitDataChkEachProbe(ProbeData, MaxAlphaLimit);
        }

        /// <summary>
        /// CSVの値の文字列（欠測、未接続は"---"、異常はプローブ状態）
        /// </summary>
        private string MsrCsvValStr(bool Missing, ProbeStatusEnum Sts, double Val, string Format, UInt16 Val16)
        {
            // A missing record takes precedence, so every value in a missing row prints as the
            // missing marker, whatever the probe status.
            if ((Missing == true) || (Sts == ProbeStatusEnum.NONE_CONNECT))
            {
                return CONST.CSV_BAR_BAR_BAR_STR;
            }
            else if (Sts == ProbeStatusEnum.NORMAL)
            {
                return Val.ToString(Format);
            }
            else if (Sts == ProbeStatusEnum.ERR_OTHER1)
            {
                // The raw 16-bit value is shown as four hex digits; for example, 0x1A2B becomes
                // "ER1A2B".
                return string.Format("ER{0:X04}", Val16);
            }
            // Other statuses index PROBE_STATUS_STRING by the enum's integer value, so that table
            // must follow the enum's order.
            return CONST.PROBE_STATUS_STRING[(int)Sts];
        }
    }
}
