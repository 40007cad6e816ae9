/*
 * Switches the analog settings display page when its key is pressed: Cnt 0 selects the first page
 * at offset 0, and any other Cnt selects the next page at offset 6. The previous offset is saved
 * before the display is redrawn.
 */
using System;
using System.Windows.Forms;

namespace MultiChAnemo1
{
    public class PictureKey_Pk201_Class : PictureKey_Class
    {
        /// <summary>
        /// PictureKey_ClassのDispRefExternal関数を書き換え
        /// 左下の下段のボタンでアナログ出力の表示ページの切り替えを行うのでその処理
        /// </summary>
        public override void DispRefExternal(UInt32 Cnt, object sender)
        {
            int DAO;

            //切り換えボタン クリックで処理
            if (Cnt == 0)
            {
                //先頭ページ
                DAO = 0;
            }
            else
            {
                //次ページ
                DAO = 6;
            }

            // The lock covers only the two offset writes, and the redraw runs after it is
            // released.
            lock (CntLock)
            {
                BaseForm.DispAnalogOffset1s = BaseForm.DispAnalogOffset;	//前回表示ページ保存
                BaseForm.DispAnalogOffset = DAO;
            }
            BaseForm.AnalogSettei_DispRef();	//表示ページの再描画
        }
    }
}
