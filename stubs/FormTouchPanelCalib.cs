// Stand-in for the Windows CE handheld's touch-panel calibration screen (the OS's TouchCalibrate), built into the
// program on this machine; not part of the product. A desktop pointer needs no calibration: the form closes once shown.
using System;
using System.Windows.Forms;

namespace MultiChAnemo1
{
    public class FormTouchPanelCalib : Form
    {
        public FormTouchPanelCalib()
        {
            this.Text = "FormTouchPanelCalib";
            this.Shown += new EventHandler((sender, e) => this.Close());
        }
    }
}
