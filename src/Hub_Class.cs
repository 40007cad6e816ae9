/*
 * Keeps the state of each Hub unit in ListHub and turns raw 16-bit probe readings into statuses
 * and physical values. ValInit allocates and defaults one hub's per-channel arrays, and it must
 * run before the other methods index that hub. UnitDataChkConvSave walks BaseUnit1.HubUnitVol
 * hubs. For each one, under BaseForm.Hub.ListHubLock, it classifies each probe reading, runs
 * BaseUnit1's moving average, converts readings to doubles and saves chart data, in that order.
 * UnitProbeConv_IntToFloat scales raw limit registers by their digit counts. DataConv_HubToAnalog
 * maps one channel's value into the 16-bit code written to an analog output unit.
 */
using System;
using System.Collections.Generic;

namespace MultiChAnemo1
{
    /// <summary>
    /// Hubユニットデータクラス
    /// </summary>
    public class Hub_Class
    {
        /// <summary>
        /// オリジナルのフォーム クラスのオブジェクト
        /// </summary>
        public BaseForm Form1Obj;

        /// <summary>
        /// Hubユニットデータクラスの初期化
        /// </summary>
        /// <param name="Form1_OrgObj">オリジナルのフォーム クラスのオブジェクト</param>
        public Hub_Class(BaseForm Form1_OrgObj)
        {
            //オリジナルのフォーム クラスのオブジェクト
            Form1Obj = Form1_OrgObj;
        }

        ~Hub_Class()
        {
        }

        /// <summary>
        /// HubユニットデータのListHubのデータ変換を行う。
        /// </summary>
        public void UnitDataChkConvSave()
        {
            //HubユニットのListHub[](_)の個数をセット
            int HubUnitVol = BaseForm.BaseUnit1.HubUnitVol;

            // The count comes from BaseUnit1.HubUnitVol, not from ListHub.Length. A count above
            // CONST.HUB_UNIT_MAX_VOL makes ListHub indexing throw once HubCnt reaches the array
            // length.
            for (int HubCnt = 0; HubCnt < HubUnitVol; HubCnt++)
            {
                //HubユニットのListHubのデータ変換を行う一つ分
                UnitDataChkConvSaveEach(HubCnt);
            }
        }

        /// <summary>
        /// HubユニットのListHubのデータ変換を行う一つ分
        /// </summary>
        /// <param name="HubCnt">Hubユニット個数のうちの一つ</param>
        public void UnitDataChkConvSaveEach(int HubCnt)
        {
            // The lock is held across all four steps, so other code that takes
            // BaseForm.Hub.ListHubLock never sees a hub half processed. UnitDataChk must come
            // before UnitDataConv_16ToFloat because the conversion reads the statuses it sets. The
            // chart save comes last, so Val_V, Val_T and Val_H already hold this cycle's values
            // when it runs.
            lock (BaseForm.Hub.ListHubLock)
            {
                //プローブ端子値や時刻などがおかしい値なら補正をして、データが更新されたことを判別するフラグを暫定セットして、ListHubを更新
                BaseForm.Hub.UnitDataChk(HubCnt);

                //拡張風速データ（移動平均を取る3個）を計算
                BaseForm.BaseUnit1.MovingAverageCalc(HubCnt);

                //データを16ビットから浮動小数に変換
                BaseForm.Hub.UnitDataConv_16ToFloat(HubCnt);

                //データ要求の結果のHubユニットのデータを生データも含めて、チャート用に保存する
                BaseForm.BaseUnit1.RecvDataRequestChartDataSave(HubCnt);
            }
        }

        /// <summary>
        /// One entry per Hub unit, indexed by hub number. Its per-channel arrays exist only after
        /// ValInit has run for that hub.
        /// </summary>
        public StructHubUnit[] ListHub = new StructHubUnit[CONST.HUB_UNIT_MAX_VOL];
        public StructHubUnit[] ListHub_ = new StructHubUnit[CONST.HUB_UNIT_MAX_VOL];

        /// <summary>
        /// ListHub の読み書きを行う時は、ロックを掛けるために使用
        /// </summary>
        public object ListHubLock = new object();

        /// <summary>
        /// Hubユニットの初期化
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// 値の初期化
        /// </summary>
        /// <param name="HubNo">Hubユニットの番号</param>
        public void ValInit(int HubNo)
        {
            //Hubユニットのデフォルト値

            //表示チャンネルを有効にするフラグ
            ListHub[HubNo].DispEnableFlag = new bool[CONST.EACH_HUB_CH_MAX_VOL];

            //欠測、運転状態フラグ
            ListHub[HubNo].MissingOperationFlag = false;

            //測定単位設定を測定中かどうかを表す
            ListHub[HubNo].SokuteiMsrFlag = new bool[CONST.EACH_HUB_CH_MAX_VOL];

            //H/Uのプローブ端子値
            ListHub[HubNo].Val_V_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
            // Each array is replaced with a new one, so any reference taken earlier still points
            // at the old array. MissingOperationFlag is written twice in this method, and the
            // later true is the value that remains.
            ListHub[HubNo].Val_T_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].Val_H_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];

            //H/Uの取付プローブ情報
            ListHub[HubNo].ProbeSN = new int[CONST.EACH_HUB_CH_MAX_VOL];
            // Raw limits and Digit counts start at 0, so UnitProbeConv_IntToFloat produces 0
            // limits until real probe settings are stored.
            ListHub[HubNo].ProbeVR_LowLimit_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeVR_HighLimit_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeVR_Digit = new int[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeVT_LowLimit_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeVT_HighLimit_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeVT_Digit = new int[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeTR_LowLimit_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeTR_HighLimit_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeTR_Digit = new int[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeHR_LowLimit_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeHR_HighLimit_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeHR_Digit = new int[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeFW = new int[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeMN = new string[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeDE = new string[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].LastCalibrationDate = new DateTime[CONST.EACH_HUB_CH_MAX_VOL];

            //H/Uのプローブデータ（リミット値と物理値をdoubleで）
            //プローブの物理値
            ListHub[HubNo].Val_V = new double[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].Val_T = new double[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].Val_H = new double[CONST.EACH_HUB_CH_MAX_VOL];
            //プローブのリミット値
            ListHub[HubNo].ProbeVR_LowLimit = new double[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeVR_HighLimit = new double[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeVT_LowLimit = new double[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeVT_HighLimit = new double[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeTR_LowLimit = new double[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeTR_HighLimit = new double[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeHR_LowLimit = new double[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeHR_HighLimit = new double[CONST.EACH_HUB_CH_MAX_VOL];

            //可能なプローブ
            ListHub[HubNo].ProbeVRpossible = new bool[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeVTpossible = new bool[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeTRpossible = new bool[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeHRpossible = new bool[CONST.EACH_HUB_CH_MAX_VOL];

            //プローブ状態
            ListHub[HubNo].ProbeVR_Status = new ProbeStatusEnum[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeVT_Status = new ProbeStatusEnum[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeTR_Status = new ProbeStatusEnum[CONST.EACH_HUB_CH_MAX_VOL];
            ListHub[HubNo].ProbeHR_Status = new ProbeStatusEnum[CONST.EACH_HUB_CH_MAX_VOL];

            //ﾌﾟﾛｰﾌﾞ種別
            ListHub[HubNo].InKind = new IN_DATA_KIND_Enum[CONST.EACH_HUB_CH_MAX_VOL];

            //欠測、運転状態フラグ
            ListHub[HubNo].MissingOperationFlag = true;

            //Hubユニットの各アナログchのデフォルト値
            for (int i = 0; i < CONST.EACH_HUB_CH_MAX_VOL; i++)
            {
                //表示チャンネルを有効にするフラグ
                ListHub[HubNo].DispEnableFlag[i] = true;

                //測定単位設定を測定中かどうかを表す
                ListHub[HubNo].SokuteiMsrFlag[i] = true;

                //H/Uのプローブ端子値
                ListHub[HubNo].Val_V_16[i] = 0;
                ListHub[HubNo].Val_T_16[i] = 0;
                ListHub[HubNo].Val_H_16[i] = 0;

                //H/Uの取付プローブ情報
                ListHub[HubNo].ProbeSN[i] = 0;
                ListHub[HubNo].ProbeVR_LowLimit_16[i] = 0;
                ListHub[HubNo].ProbeVR_HighLimit_16[i] = 0;
                ListHub[HubNo].ProbeVR_Digit[i] = 0;
                ListHub[HubNo].ProbeVT_LowLimit_16[i] = 0;
                ListHub[HubNo].ProbeVT_HighLimit_16[i] = 0;
                ListHub[HubNo].ProbeVT_Digit[i] = 0;
                ListHub[HubNo].ProbeTR_LowLimit_16[i] = 0;
                ListHub[HubNo].ProbeTR_HighLimit_16[i] = 0;
                ListHub[HubNo].ProbeTR_Digit[i] = 0;
                ListHub[HubNo].ProbeHR_LowLimit_16[i] = 0;
                ListHub[HubNo].ProbeHR_HighLimit_16[i] = 0;
                ListHub[HubNo].ProbeHR_Digit[i] = 0;
                ListHub[HubNo].ProbeFW[i] = 0;
                // Both numbers are one-based and padded to at least two digits. For example, HubNo
                // 0 and channel 4 give "Prb01-05".
                ListHub[HubNo].ProbeMN[i] = "Prb" + (HubNo+1).ToString("D02") + "-" + (i+1).ToString("D02") + "";
                // ProbeDE gets a fixed default text, separate from the LastCalibrationDate
                // constant set on the next line.
                ListHub[HubNo].ProbeDE[i] = "2000/01/01";
                ListHub[HubNo].LastCalibrationDate[i] = CONST.DEFAULT_CALIBRATION_DATE;

                //H/Uのプローブデータ（リミット値と物理値をdoubleで）
                //プローブの物理値
                ListHub[HubNo].Val_V[i] = 0;
                ListHub[HubNo].Val_T[i] = 0;
                ListHub[HubNo].Val_H[i] = 0;
                //プローブのリミット値
                ListHub[HubNo].ProbeVR_LowLimit[i] = 0;
                ListHub[HubNo].ProbeVR_HighLimit[i] = 0;
                ListHub[HubNo].ProbeVT_LowLimit[i] = 0;
                ListHub[HubNo].ProbeVT_HighLimit[i] = 0;
                ListHub[HubNo].ProbeTR_LowLimit[i] = 0;
                ListHub[HubNo].ProbeTR_HighLimit[i] = 0;
                ListHub[HubNo].ProbeHR_LowLimit[i] = 0;
                ListHub[HubNo].ProbeHR_HighLimit[i] = 0;

                //可能なプローブ
                ListHub[HubNo].ProbeVRpossible[i] = false;
                // With every possible flag false, UnitDataChkEach marks every probe NONE_CONNECT.
                // UnitDataConv_16ToFloatEach then writes 0 for all three values until the flags
                // are set true.
                ListHub[HubNo].ProbeVTpossible[i] = false;
                ListHub[HubNo].ProbeTRpossible[i] = false;
                ListHub[HubNo].ProbeHRpossible[i] = false;

                //プローブ状態
                ListHub[HubNo].ProbeVR_Status[i] = ProbeStatusEnum.NORMAL;
                // Statuses start at NORMAL, but the first UnitDataChkEach overwrites them from the
                // possible flags and the raw values.
                ListHub[HubNo].ProbeVT_Status[i] = ProbeStatusEnum.NORMAL;
                ListHub[HubNo].ProbeTR_Status[i] = ProbeStatusEnum.NORMAL;
                ListHub[HubNo].ProbeHR_Status[i] = ProbeStatusEnum.NORMAL;

                //ﾌﾟﾛｰﾌﾞ種別
                ListHub[HubNo].InKind[i] = IN_DATA_KIND_Enum.KIND_VR;
            }
        }

        /// <summary>
        /// データ要求の結果のHubユニットのプローブ設定変換をまとめて行う
        /// </summary>
        public void UnitProbeConv_IntToFloat(int HubNo)
        {
            List<IN_DATA_KIND_Enum> KindList;

            // Only KindList.Count, which is 4, drives the inner loop. Each j picks its register
            // set through the switch below, not through the list's contents.
            KindList = new List<IN_DATA_KIND_Enum>
            {
                IN_DATA_KIND_Enum.KIND_VR,
                IN_DATA_KIND_Enum.KIND_VT,
                IN_DATA_KIND_Enum.KIND_T,
                IN_DATA_KIND_Enum.KIND_H,
            };

            for (int i = 0; i < CONST.EACH_HUB_CH_MAX_VOL; i++)
            {
                for (int j = 0; j < KindList.Count; j++)
                {
                    ushort LowLimit_16;
                    ushort HighLimit_16;
                    int Digit;

                    // j 0 reads VR, j 1 reads TR, j 3 reads VT, and j 2 falls to default and reads
                    // HR. The write switch uses the same mapping, so each set's limits are scaled
                    // from its own registers and the two switches must be changed together.
                    switch (j)
                    {
                        case 0:
                            LowLimit_16 = ListHub[HubNo].ProbeVR_LowLimit_16[i];
                            HighLimit_16 = ListHub[HubNo].ProbeVR_HighLimit_16[i];
                            Digit = ListHub[HubNo].ProbeVR_Digit[i];
                            break;
                        case 3:
                            LowLimit_16 = ListHub[HubNo].ProbeVT_LowLimit_16[i];
                            HighLimit_16 = ListHub[HubNo].ProbeVT_HighLimit_16[i];
                            Digit = ListHub[HubNo].ProbeVT_Digit[i];
                            break;
                        case 1:
                            LowLimit_16 = ListHub[HubNo].ProbeTR_LowLimit_16[i];
                            HighLimit_16 = ListHub[HubNo].ProbeTR_HighLimit_16[i];
                            Digit = ListHub[HubNo].ProbeTR_Digit[i];
                            break;
                        default:
                            LowLimit_16 = ListHub[HubNo].ProbeHR_LowLimit_16[i];
                            HighLimit_16 = ListHub[HubNo].ProbeHR_HighLimit_16[i];
                            Digit = ListHub[HubNo].ProbeHR_Digit[i];
                            break;
                    }

                    //桁の計算
                    double DigitScale;
                    // Digit is the count of decimal places. For example, LowLimit_16 500 and
                    // HighLimit_16 3000 with Digit 2 give 5.0 and 30.0. Digits 0 to 7 use the
                    // fixed table, and any other value uses Math.Pow, so a negative Digit such as
                    // -2 multiplies by 100.
                    switch (Digit)
                    {
                        // 1 / 1 is integer division, which gives 1, and it is then widened to the
                        // double 1.0.
                        case 0: DigitScale = 1 / 1; break;
                        case 1: DigitScale = 1 / 10.0; break;
                        case 2: DigitScale = 1 / 100.0; break;
                        case 3: DigitScale = 1 / 1000.0; break;
                        case 4: DigitScale = 1 / 10000.0; break;
                        case 5: DigitScale = 1 / 100000.0; break;
                        case 6: DigitScale = 1 / 1000000.0; break;
                        case 7: DigitScale = 1 / 10000000.0; break;
                        default: DigitScale = Math.Pow(10, -Digit); break;
                    }

                    double LowLimit = LowLimit_16 * DigitScale;
                    double HighLimit = HighLimit_16 * DigitScale;

                    // This mapping must match the read switch above, or limits would be stored
                    // under the wrong probe kind.
                    switch (j)
                    {
                        case 0:
                            ListHub[HubNo].ProbeVR_LowLimit[i] = LowLimit;
                            ListHub[HubNo].ProbeVR_HighLimit[i] = HighLimit;
                            break;
                        case 3:
                            ListHub[HubNo].ProbeVT_LowLimit[i] = LowLimit;
                            ListHub[HubNo].ProbeVT_HighLimit[i] = HighLimit;
                            break;
                        case 1:
                            ListHub[HubNo].ProbeTR_LowLimit[i] = LowLimit;
                            ListHub[HubNo].ProbeTR_HighLimit[i] = HighLimit;
                            break;
                        default:
                            ListHub[HubNo].ProbeHR_LowLimit[i] = LowLimit;
                            ListHub[HubNo].ProbeHR_HighLimit[i] = HighLimit;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// HubユニットのデータをAnalogユニット出力用に変換する
        /// </summary>
        /// <param name="HubNo">Analogユニット出力で使用されているHubのうち、何番目のHubか</param>
        /// <param name="HubChNo">０～１１の、１２チャンネル中の何番目か</param>
        /// <param name="InKind">ProbeVR_HighLimitで使用されているので、HubのInKindを渡す</param>
        /// <param name="OutKind">出力種別</param>
        /// <returns>出力用のデータ</returns>
        public UInt16 DataConv_HubToAnalog(int HubNo,int HubChNo, IN_DATA_KIND_Enum InKind, OUT_DATA_KIND_Enum OutKind)
        {
            double Val;             //Hubユニットのデータ
            double ProbeLimit;      //HubのAnalogへの出力で使用しているプローブのリミット値
            ProbeStatusEnum ProbeState;     //Hubのプローブ状態

            // KIND_VR uses Val_V with the VR high limit and status, and KIND_T uses Val_T with TR.
            // Any other kind falls to default and uses Val_H with HR.
            switch (InKind)
            {
                case IN_DATA_KIND_Enum.KIND_VR:
                    Val = ListHub[HubNo].Val_V[HubChNo];
                    ProbeLimit = ListHub[HubNo].ProbeVR_HighLimit[HubChNo];
                    ProbeState = ListHub[HubNo].ProbeVR_Status[HubChNo];
                    break;
                case IN_DATA_KIND_Enum.KIND_T:
                    Val = ListHub[HubNo].Val_T[HubChNo];
                    ProbeLimit = ListHub[HubNo].ProbeTR_HighLimit[HubChNo];
                    ProbeState = ListHub[HubNo].ProbeTR_Status[HubChNo];
                    break;
                default:
                    Val = ListHub[HubNo].Val_H[HubChNo];
                    ProbeLimit = ListHub[HubNo].ProbeHR_HighLimit[HubChNo];
                    ProbeState = ListHub[HubNo].ProbeHR_Status[HubChNo];
                    break;
            }

            if (OutKind == OUT_DATA_KIND_Enum.KIND_V)
            {
                //Analogユニットは0～5Vを0～0xFFFF

                Val *= 65535d;
                // Scales the value against the probe's high limit. Val 15 with limit 30 gives
                // 32767.5, which the cast below truncates to 32767. With a limit of 0, a positive
                // Val becomes infinity and is clamped to 65535 below.
                Val /= ProbeLimit;
            }
            else if (OutKind == OUT_DATA_KIND_Enum.KIND_I)
            {
                //Analogユニットは4～20mAを0x3333～0xCCCC(0x3333は13107、0xCCCCは52428)

                Val *= 52428d;
                // Val 0 gives 13107, and Val 15 with limit 30 gives 26214 + 13107 = 39321. For any
                // other OutKind, Val reaches the clamp unscaled.
                Val /= ProbeLimit;
                Val += 13107;
            }

            // Only the upper bound is clamped. In-range values are truncated toward zero by the
            // cast.
            UInt16 OutB = 0;

            //プローブ状態
            if (ProbeState == ProbeStatusEnum.NORMAL)
            {
                //基本公差内なのでデータを収める
                if (Val > 65535d)
                    OutB = 65535;
                else
                    OutB = (UInt16)Val;
            }
            else if (ProbeState == ProbeStatusEnum.ERR_MEAS_OVER)
            {
                //基本公差を超えた状態を0xFFFFで表す
                OutB = 0xFFFF;
            }
            else
            {
                // Any other status, such as NONE_CONNECT or ERR_CUT_OFF, outputs the bottom of the
                // range: 0 for voltage and 13107 for current. For any other OutKind it keeps the 0
                // from above.
                if (OutKind == OUT_DATA_KIND_Enum.KIND_V)
                {
                    //Analogユニットは0～5Vを0～0xFFFF

                    OutB = 0;
                }
                else if (OutKind == OUT_DATA_KIND_Enum.KIND_I)
                {
                    //Analogユニットは4～20mAを0x3333～0xCCCC(0x3333は13107、0xCCCCは52428)

                    OutB = 13107;
                }
            }

            return OutB;
        }

        /// <summary>
        /// Hubユニットのデータを16ビットから浮動小数に変換するのをまとめて行う。
        /// </summary>
        public void UnitDataConv_16ToFloat(int HubNo)
        {
            for (int HubCh = 0; HubCh < CONST.EACH_HUB_CH_MAX_VOL; HubCh++)
            {
                //データをまとめて行う
                UnitDataConv_16ToFloatEach(HubNo, HubCh);
            }
        }

        /// <summary>
        /// Hubユニットのデータを16ビットから浮動小数に変換するのを一つ分
        /// </summary>
        /// <param name="ChNo">HUB_UNIT_CH_VOLのうちの一つを対象に実施する</param>
        public void UnitDataConv_16ToFloatEach(int HubNo, int ChNo)
        {
            // The defaults of 0 are written for each probe whose status is not NORMAL, replacing
            // the previous cycle's value.
            double ValV = 0;
            double ValT = 0;
            double ValH = 0;

            if (ListHub[HubNo].ProbeVR_Status[ChNo] == ProbeStatusEnum.NORMAL)
            {
                UInt16 SrcValV = ListHub[HubNo].Val_V_16[ChNo];
                // Relies on the statuses set by UnitDataChkEach during the same cycle.
                ValV = ValV16ToFloat(SrcValV);
            }
            if (ListHub[HubNo].ProbeTR_Status[ChNo] == ProbeStatusEnum.NORMAL)
            {
                UInt16 SrcValT = ListHub[HubNo].Val_T_16[ChNo];
                ValT = ValT16ToFloat(SrcValT);
            }
            if (ListHub[HubNo].ProbeHR_Status[ChNo] == ProbeStatusEnum.NORMAL)
            {
                UInt16 SrcValH = ListHub[HubNo].Val_H_16[ChNo];
                ValH = ValH16ToFloat(SrcValH);
            }

            ListHub[HubNo].Val_V[ChNo] = ValV;
            ListHub[HubNo].Val_T[ChNo] = ValT;
            ListHub[HubNo].Val_H[ChNo] = ValH;
        }

        /// <summary>
        /// H/UのValVを16ビットから浮動小数に変換
        /// </summary>
        /// <param name="SrcVal"></param>
        /// <returns></returns>
        public double ValV16ToFloat(UInt16 SrcVal)
        {
            double Val = SrcVal;

            // Two implied decimal places, so raw 1234 becomes 12.34.
            Val /= 100d;

            return Val;
        }

        /// <summary>
        /// H/UのValTを16ビットから浮動小数に変換
        /// </summary>
        /// <param name="SrcVal"></param>
        /// <returns></returns>
        public double ValT16ToFloat(UInt16 SrcVal)
        {
            double Val = SrcVal;

            // One implied decimal place, so raw 253 becomes 25.3.
            Val /= 10d;

            return Val;
        }


        /// <summary>
        /// H/UのValHを16ビットから浮動小数に変換
        /// </summary>
        /// <param name="SrcVal"></param>
        /// <returns></returns>
        public double ValH16ToFloat(UInt16 SrcVal)
        {
            double Val = SrcVal;

            // Same scale as temperature, so raw 555 becomes 55.5.
            Val /= 10d;

            return Val;
        }


        /// <summary>
        /// プローブ端子値がおかしい値なら補正をして、データが更新されたことを判別するフラグを暫定セットして、ListHubを更新。チャンネルを選択して実施
        /// </summary>
        /// <param name="HubNo">HubのListHub配列の要素数</param>
        public void UnitDataChk(int HubNo)
        {
            for (int HubCh = 0; HubCh < CONST.EACH_HUB_CH_MAX_VOL; HubCh++)
            {
                //プローブ端子値や時刻などがおかしい値なら補正をして、データが更新されたことを判別するフラグを暫定セットして、ListHubを更新。一つを対象に実施
                UnitDataChkEach(HubNo, HubCh);
            }
        }

        /// <summary>
        /// プローブ端子値がおかしい値なら補正をして、データが更新されたことを判別するフラグを暫定セットして、ListHubを更新。チャンネルを一つを対象に実施
        /// </summary>
        /// <param name="HubNo">HubのListHub配列の要素数</param>
        /// <param name="ChNo">0～11の部分から対象に実施</param>
        public void UnitDataChkEach(int HubNo, int ChNo)
        {
            ProbeStatusEnum Stat = ProbeStatusEnum.NORMAL;

            //H/Uプローブ状態チェック
            bool PossibleFlag = BaseForm.Hub.ListHub[HubNo].ProbeVRpossible[ChNo];
            if (!PossibleFlag)
            {
                //つなげていないプローブ
                Stat = ProbeStatusEnum.NONE_CONNECT;
            }
            else
            {
                UInt16 ProbeData = ListHub[HubNo].Val_V_16[ChNo];
                // VR allows a margin of 500 above its raw high limit. The sum is computed as an
                // int and then cast, so a limit of 65200 gives 65700, which wraps to 164.
                UInt16 MaxAlphaLimit = (UInt16)(ListHub[HubNo].ProbeVR_HighLimit_16[ChNo] + 500);
                Stat = UnitDataChkEachProbe(ProbeData, MaxAlphaLimit);
            }

            // Stat is reassigned in each branch, so one probe's result never carries over to the
            // next.
            ListHub[HubNo].ProbeVR_Status[ChNo] = Stat;

            PossibleFlag = BaseForm.Hub.ListHub[HubNo].ProbeTRpossible[ChNo];
            if (!PossibleFlag)
            {
                //つなげていないプローブ
                Stat = ProbeStatusEnum.NONE_CONNECT;
            }
            else
            {
                UInt16 ProbeData = ListHub[HubNo].Val_T_16[ChNo];
                // TR allows a smaller margin of 50 above its raw high limit.
                UInt16 MaxAlphaLimit = (UInt16)(ListHub[HubNo].ProbeTR_HighLimit_16[ChNo] + 50);
                Stat = UnitDataChkEachProbe(ProbeData, MaxAlphaLimit);
            }

            ListHub[HubNo].ProbeTR_Status[ChNo] = Stat;


            PossibleFlag = BaseForm.Hub.ListHub[HubNo].ProbeHRpossible[ChNo];
            if (!PossibleFlag)
            {
                //つなげていないプローブ
                Stat = ProbeStatusEnum.NONE_CONNECT;
            }
            else
            {
                UInt16 ProbeData = ListHub[HubNo].Val_H_16[ChNo];
                // HR gets no margin, so its raw high limit itself is the threshold.
                UInt16 MaxAlphaLimit = ListHub[HubNo].ProbeHR_HighLimit_16[ChNo];
                Stat = UnitDataChkEachProbe(ProbeData, MaxAlphaLimit);
            }

            ListHub[HubNo].ProbeHR_Status[ChNo] = Stat;
        }


        /// <summary>
        /// ユニットのプローブデータの値が正常化をチェックして、正常ならprobeStat_を書き込む。異常なら異常状態の値をprobeStat_に書き込む。
        /// </summary>
        /// <param name="ProbeData">チェックするプローブの値</param>
        /// <param name="MaxAlphaLimit">チェックするプローブの最大値</param>
        public ProbeStatusEnum UnitDataChkEachProbe(UInt16 ProbeData, UInt16 MaxAlphaLimit)
        {
            ProbeStatusEnum probeStat_ = ProbeStatusEnum.NORMAL;

            // Error codes sit just above the threshold. With a threshold of 3500, values up to
            // 3500 are NORMAL, 3501 is ERR_MEAS_OVER, 3502 is ERR_CUT_OFF, 3503 is ERR_HARDWARE,
            // 3504 is ERR_POWER_DROP, and 3505 or more is ERR_OTHER1. The additions are done as
            // int, so a threshold of 65535 makes every value NORMAL.
            if (ProbeData <= MaxAlphaLimit)
            {
                probeStat_ = ProbeStatusEnum.NORMAL;
            }
            else if (ProbeData == MaxAlphaLimit + 1)
            {
                probeStat_ = ProbeStatusEnum.ERR_MEAS_OVER;
            }
            else if (ProbeData == MaxAlphaLimit + 2)
            {
                probeStat_ = ProbeStatusEnum.ERR_CUT_OFF;
            }
            else if (ProbeData == MaxAlphaLimit + 3)
            {
                probeStat_ = ProbeStatusEnum.ERR_HARDWARE;
            }
            else if (ProbeData == MaxAlphaLimit + 4)
            {
                probeStat_ = ProbeStatusEnum.ERR_POWER_DROP;
            }
            else
            {
                probeStat_ = ProbeStatusEnum.ERR_OTHER1;
            }

            return probeStat_;
        }
    }
}
