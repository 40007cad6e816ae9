/*
 * One chart sample: the display time text plus V, T and H values and a missing/operation flag for
 * each of CONST.EACH_HUB_CH_MAX_VOL channels.
 */
namespace MultiChAnemo1
{
    public class StructChartData_Class
    {
        /// <summary>
        /// チャート画面に表示する時刻
        /// </summary>
        public string DispTime;

        /// <summary>
        /// 測定データ
        /// </summary>
        public double[] Val_V = new double[CONST.EACH_HUB_CH_MAX_VOL];
        public double[] Val_T = new double[CONST.EACH_HUB_CH_MAX_VOL];
        public double[] Val_H = new double[CONST.EACH_HUB_CH_MAX_VOL];

        /// <summary>
        /// 欠測、運転状態フラグ
        /// </summary>
        public bool[] MissingOperationFlag = new bool[CONST.EACH_HUB_CH_MAX_VOL];
    }
}
