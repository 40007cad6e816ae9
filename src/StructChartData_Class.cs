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
        public double[] Val_V = new double[CONST.HUB_UNIT_CH_VOL];
        public double[] Val_T = new double[CONST.HUB_UNIT_CH_VOL];
        public double[] Val_H = new double[CONST.HUB_UNIT_CH_VOL];

        /// <summary>
        /// 欠測、運転状態フラグ
        /// </summary>
        public bool[] MissingOperationFlag = new bool[CONST.HUB_UNIT_CH_VOL];
    }
}
