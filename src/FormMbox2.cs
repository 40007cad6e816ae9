/*
 * Shows a borderless, topmost dialog with a message and one or two image keys. Each key image is
 * picked from a shared list by its enum value. Clicking a key records that key and closes the
 * form. The caller then reads it with Mbox_GetValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MultiChAnemo1
{
    /// <summary>
    /// メッセージボックス（キー２個：OK/CANCEL/YES/NO、NOT_APPLICABLEのキーは表示しない）
    /// </summary>
    public class FormMbox2 : Form
    {
        private Panel panel1;
        private Label label1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;

        MBOX_KEY_Enum Key1;
        MBOX_KEY_Enum Key2;
        MBOX_KEY_Enum RetKey;       //フォームの戻り値

        public FormMbox2(string s1, MBOX_KEY_Enum Key1_OrgObj, MBOX_KEY_Enum Key2_OrgObj)
        {
            Key1 = Key1_OrgObj;
            Key2 = Key2_OrgObj;
            // Closing without a click returns the right-hand key. When only one key is shown (Key2
            // is NOT_APPLICABLE), it returns Key1.
            RetKey = (Key2 != MBOX_KEY_Enum.NOT_APPLICABLE) ? Key2 : Key1;

            // label1 is created here, so its text can only be set afterwards.
            InitializeComponent();

            this.label1.Text = s1;
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();

            this.panel1.BackColor = Color.FromArgb(235, 241, 255);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(3, 3);
            this.panel1.Size = new Size(379, 171);

            this.label1.Font = new Font(BaseForm.BaseUnit1.CommonFontName, 16F, FontStyle.Bold);
            this.label1.ForeColor = Color.Blue;
            this.label1.Location = new Point(10, 10);
            this.label1.Size = new Size(359, 151);

            this.pictureBox1.Location = new Point(58, 180);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(109, 46);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);

            this.pictureBox2.Location = new Point(226, 180);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(109, 46);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);

            this.BackColor = Color.FromArgb(0, 18, 59);
            this.ClientSize = new Size(385, 231);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FormMbox2";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormMbox2_Load);
        }

        private void FormMbox2_Load(object sender, EventArgs e)
        {
            //キー画像（BaseUnit_Class.MsgBoxInit で作成、並びは MBOX_KEY_Enum の OK,CANCEL,YES,NO）
            pictureBox1.Image = BaseForm.BaseUnit1.ListPictureBoxMboxKey[(int)Key1].Image;

            if (Key2 == MBOX_KEY_Enum.NOT_APPLICABLE)
            {
                pictureBox2.Visible = false;
                // Centers the single key: (385 - 109) / 2 = 138.
                pictureBox1.Left = (this.ClientSize.Width - pictureBox1.Width) / 2;
            }
            else
            {
                pictureBox2.Image = BaseForm.BaseUnit1.ListPictureBoxMboxKey[(int)Key2].Image;
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            RetKey = Key1;
            this.Close();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            RetKey = Key2;
            this.Close();
        }

        /// <summary>
        /// 押されたキーを返す
        /// </summary>
        public MBOX_KEY_Enum Mbox_GetValue()
        {
            return RetKey;
        }
    }
}
