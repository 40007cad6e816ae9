/*
 * Stores a picture-key value as the hub unit number of one displayed channel of the current analog
 * setting, choosing the channel by which up or down picture box raised the event.
 */
using System;
using System.Windows.Forms;

#pragma warning disable IDE1006       //これがないと下記の warning CS8618, warning CS0169の警告 が5つも出てしまう。 ({ get; set; }も上記warningが出ないように追加した。)

namespace MultiChAnemo1
{
    public class PictureKey_Pk25x_Class : PictureKey_Class
    {
        public override void DispRefExternal(UInt32 Cnt, Object sender)
        {
            PictureBox pic = (PictureBox)sender;
            int ChNo = -1;
            for (int i = 0; i < 6; i++)
            {
                if (pic == BaseForm.HubUnitSelect_PictureBoxUpList[i] || 
                    pic == BaseForm.HubUnitSelect_PictureBoxDownList[i])
                {
                    // Six boxes map onto twelve channels starting at the display offset and
                    // wrapping at 12; offset 9 with box 4 gives channel 1.
                    ChNo = (BaseForm.DispAnalogOffset + i) % 12;
                    int AnalogNo = BaseForm.DispAnalogNo;
                    BaseForm.FileXml1.Set1.ListAnalog[AnalogNo].HubUnitNo[ChNo] = (int)Cnt;
                    break;
                }
            }
        }
    }
}
