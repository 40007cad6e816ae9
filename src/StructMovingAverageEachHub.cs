/*
 * Holds one Hub's raw 16-bit V, T and H readings and its VR, TR and HR probe statuses for each
 * channel, plus a single missing/operation flag, as input for moving averages.
 */
namespace MultiChAnemo1
{
    public class StructMovingAverageEachHub
    {
        /// <summary>
        /// 欠測、運転状態フラグ
        /// </summary>
        public bool MissingOperationFlag;

        public ushort[] Val_V_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
        public ushort[] Val_T_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];
        public ushort[] Val_H_16 = new ushort[CONST.EACH_HUB_CH_MAX_VOL];

        public ProbeStatusEnum[] ProbeVR_Status = new ProbeStatusEnum[CONST.EACH_HUB_CH_MAX_VOL];
        public ProbeStatusEnum[] ProbeTR_Status = new ProbeStatusEnum[CONST.EACH_HUB_CH_MAX_VOL];
        public ProbeStatusEnum[] ProbeHR_Status = new ProbeStatusEnum[CONST.EACH_HUB_CH_MAX_VOL];
    }
}
