/*
 * Chart settings and history for each channel. The DispData array is created with the object, but
 * each List<int> in it is null until assigned. DispTime starts as an empty list.
 */
using System.Collections.Generic;

namespace MultiChAnemo1
{
    public class StructChartSet_Class
    {
        /// <summary>
        /// チャンネルを無効とする？
        /// </summary>
        public bool[] DispEnableFlag = new bool[CONST.EACH_HUB_CH_MAX_VOL];

        /// <summary>
        /// 測定データ等を保存するリスト
        /// </summary>
        public List<int>[] DispData = new List<int>[CONST.EACH_HUB_CH_MAX_VOL];

        /// <summary>
        /// チャート画面に表示する時刻
        /// </summary>
        public List<string> DispTime = new List<string>();

        /// <summary>
        /// These flags are set per channel, one for each of the V, T and H measurements.
        /// </summary>
        public bool[] Vpossible = new bool[CONST.EACH_HUB_CH_MAX_VOL];
        public bool[] Tpossible = new bool[CONST.EACH_HUB_CH_MAX_VOL];
        public bool[] Hpossible = new bool[CONST.EACH_HUB_CH_MAX_VOL];
    }
}
