/*
 * Sets up one group of controls on BaseForm and saves the shared settings object.
 * KeisokuSokutei_DispInit fills label texts from Resources and clears and aligns two labels. Only
 * when LangKind is EN_US does it call KeisokuSokutei_DispReInit_EN to reduce the font sizes of
 * thirteen labels. It then loads up, down and arrow images into picture boxes. The click handler
 * writes the static BaseForm.FileXml1 object to Set.Xml.
 */
namespace MultiChAnemo1
{
    using Properties;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class BaseForm : Form
    {
        /// <summary>
        /// Because FileXml1 is static, this saves whatever any BaseForm code has last stored in it,
        /// to a fixed absolute path under \Storage_Card\DATA1.
        /// </summary>
        private void button799_Click(object sender, EventArgs e)
        {
            BaseForm.FileXml1.Save1("\\Storage_Card\\DATA1\\Set.Xml");
        }

        /// <summary>
        /// Called only from KeisokuSokutei_DispInit when LangKind is EN_US. It passes negative
        /// deltas of 1 to 3 to LabelFontSizeChange; for example, label582, label538 and label539
        /// each get -3f, the largest reduction in this list.
        /// </summary>
        private void KeisokuSokutei_DispReInit_EN()
        {
            this.LabelFontSizeChange(this.label580, -1f);
            this.LabelFontSizeChange(this.label581, -2f);
            this.LabelFontSizeChange(this.label582, -3f);
            this.LabelFontSizeChange(this.label583, -2f);
            this.LabelFontSizeChange(this.label584, -2f);
            this.LabelFontSizeChange(this.label585, -2f);
            this.LabelFontSizeChange(this.label538, -3f);
            this.LabelFontSizeChange(this.label539, -3f);
            this.LabelFontSizeChange(this.label540, -2f);
            this.LabelFontSizeChange(this.label506, -1f);
            this.LabelFontSizeChange(this.label507, -1f);
            this.LabelFontSizeChange(this.label534, -1f);
            this.LabelFontSizeChange(this.label535, -1f);
        }

        /// <summary>
        /// Texts are assigned before the EN_US font reduction, so each label already holds its
        /// resource text when its size changes.
        /// </summary>
        private void KeisokuSokutei_DispInit()
        {
            this.label580.Text = Resources.KEISOKU_SETTEI_LABEL580;
            this.label581.Text = Resources.KEISOKU_SETTEI_LABEL581;
            this.label582.Text = Resources.KEISOKU_SETTEI_LABEL582;
            this.label583.Text = Resources.KEISOKU_SETTEI_LABEL583;
            this.label584.Text = Resources.KEISOKU_SETTEI_LABEL584;
            this.label585.Text = Resources.KEISOKU_SETTEI_LABEL585;
            this.label506.Text = Resources.KEISOKU_SETTEI_CHK506;
            this.label507.Text = Resources.KEISOKU_SETTEI_CHK507;
            this.label540.Text = Resources.KEISOKU_SETTEI_CHK540;
            this.label534.Text = Resources.KEISOKU_SETTEI_LABEL534;
            this.label535.Text = Resources.KEISOKU_SETTEI_LABEL535;
            this.label538.Text = Resources.KEISOKU_SETTEI_LABEL538;
            this.label539.Text = Resources.KEISOKU_SETTEI_LABEL539;
            // label531 and label532 are emptied and centered, while label538 and label539 are
            // left-aligned.
            this.label531.TextAlign = ContentAlignment.TopCenter;
            this.label531.Text = "";
            this.label538.TextAlign = ContentAlignment.TopLeft;
            this.label532.TextAlign = ContentAlignment.TopCenter;
            this.label532.Text = "";
            this.label539.TextAlign = ContentAlignment.TopLeft;
            // For any other LangKind, the labels keep their current font sizes.
            if (this.LangKind == LANGUAGE_KIND_Enum.EN_US)
            {
                this.KeisokuSokutei_DispReInit_EN();
            }
            // Nine PBUP boxes get the up icon, seven PBDN boxes get the down icon, and three
            // pictureBox55x boxes get Arrow.
            this.PBUP501.Image = Resources.icon_combo_up_1_5x;
            this.PBUP502.Image = Resources.icon_combo_up_1_5x;
            this.PBUP503.Image = Resources.icon_combo_up_1_5x;
            this.PBUP504.Image = Resources.icon_combo_up_1_5x;
            this.PBUP505.Image = Resources.icon_combo_up_1_5x;

            this.PBUP511.Image = Resources.icon_combo_up_1_5x;
            this.PBUP512.Image = Resources.icon_combo_up_1_5x;
            this.PBUP513.Image = Resources.icon_combo_up_1_5x;
            this.PBUP514.Image = Resources.icon_combo_up_1_5x;

            this.PBDN501.Image = Resources.icon_combo_down_1_5x;
            this.PBDN502.Image = Resources.icon_combo_down_1_5x;
            this.PBDN503.Image = Resources.icon_combo_down_1_5x;

            this.PBDN511.Image = Resources.icon_combo_down_1_5x;
            this.PBDN512.Image = Resources.icon_combo_down_1_5x;
            this.PBDN513.Image = Resources.icon_combo_down_1_5x;
            this.PBDN514.Image = Resources.icon_combo_down_1_5x;
            this.pictureBox551.Image = Resources.Arrow;
            this.pictureBox552.Image = Resources.Arrow;
            this.pictureBox553.Image = Resources.Arrow;
        }
    }
}
