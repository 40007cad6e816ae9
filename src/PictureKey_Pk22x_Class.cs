/*
 * Sets one analog output channel's signal kind. The sender is matched against six up-buttons, its
 * row plus the page offset gives the channel, and Cnt is cast to OUT_DATA_KIND_Enum.
 */
using System;
using System.Windows.Forms;


namespace MultiChAnemo1
{
    public class PictureKey_Pk22x_Class : PictureKey_Class
    {
        /// <summary>
        /// PictureKey_ClassのDispRefExternal関数を書き換え
        /// 押されたボタンのチャンネルのアナログ出力信号の種類を設定する
        /// </summary>
        public override void DispRefExternal(UInt32 Cnt, object sender)
        {
            // A sender that is not a PictureBox makes this cast throw.
            PictureBox pic1 = (PictureBox)sender;

            for (int i = 0; i <= 5; i++)
            {
                if ((object)pic1 == BaseForm.AnalogIV_Select_PictureBoxUpList[i])
                {
                    // The row is added to the page offset and wrapped by 12. For example, offset 6
                    // and row 3 give channel 9.
                    int index = (BaseForm.DispAnalogOffset + i) % 12;

                    int AnalogNo = BaseForm.DispAnalogNo;

                    //アナログ出力信号の種類
                    BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].OutKind[index] = (OUT_DATA_KIND_Enum)Cnt;
                    break;
                }
            }
        }
    }
}
