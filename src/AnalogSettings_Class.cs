/*
 * Holds per-channel analog output settings as five parallel arrays, each sized by
 * CONST.EACH_HUB_CH_MAX_VOL, so one index describes one channel: whether it is enabled, its output
 * kind, the Hub unit and Hub channel it reads from, and that source's input kind.
 */
namespace MultiChAnemo1
{
    /// <summary>
    /// Every array is created with the object, so a new instance starts with all channels disabled
    /// and every other entry at its type's default.
    /// </summary>
    public class AnalogSettings_Class
    {
        /// <summary>
        /// 出力CHの有効/無効ﾌﾗｸﾞ
        /// </summary>
        public bool[] OutEnableFlag = new bool[CONST.EACH_HUB_CH_MAX_VOL];

        /// <summary>
        /// ｱﾅﾛｸﾞ出力種ﾌﾗｸﾞKIND型
        /// </summary>
        public OUT_DATA_KIND_Enum[] OutKind = new OUT_DATA_KIND_Enum[CONST.EACH_HUB_CH_MAX_VOL];


        /// <summary>
        /// Hubユニットのユニット番号
        /// </summary>
        public int[] HubUnitNo = new int[CONST.EACH_HUB_CH_MAX_VOL];

        /// <summary>
        /// HubユニットのCH番号
        /// </summary>
        public int[] HubChNo = new int[CONST.EACH_HUB_CH_MAX_VOL];


        /// <summary>
        /// ﾌﾟﾛｰﾌﾞ種ﾌﾗｸﾞKIND型
        /// </summary>
        public IN_DATA_KIND_Enum[] InKind = new IN_DATA_KIND_Enum[CONST.EACH_HUB_CH_MAX_VOL];
    }
}
