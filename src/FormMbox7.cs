/*
 * Borderless, topmost dialog that shows a message in a label and lets the user enter a serial
 * number, prefilled with the caller's text. On load it calls Modbus_MySerialNoGet and takes the OK
 * and Cancel images from BaseUnit1's shared list. Cancel records MBOX_KEY_Enum.CANCEL and closes.
 * OK records MBOX_KEY_Enum.OK, accepts only a digit string that fits a uint, hands it to
 * Modbus_MySerialNoSet and closes. Rejected input clears the box and leaves the dialog open. After
 * the dialog closes, callers read Mbox_GetValue_Key and Mbox_GetValue_Text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MultiChAnemo1
{
    public partial class FormMbox7 : Form
    {
        /// <summary>
        /// テキストボックスの返信値
        /// </summary>
        string RetStr = "";

        /// <summary>
        /// Holds an MBOX_KEY_Enum value as an int. Only the two click handlers set it, so it stays
        /// 0 if the form closes any other way.
        /// </summary>
        int RetKey;         //フォームの戻り値

        public FormMbox7(string s1, string s2)
        {
            InitializeComponent();

            // s1 replaces the designer's placeholder label text, and s2 becomes the editable
            // starting value.
            this.label1.Text = s1;
            this.textBox1.Text = s2;
        }

        /// <summary>
        /// ×ボタン押下（キャンセル）
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            RetKey = (int)MBOX_KEY_Enum.CANCEL;
            this.Close();
        }

        /// <summary>
        /// テキストボックスのキー入力
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 確認ボックスの送信データを返す
        /// </summary>
        public int Mbox_GetValue_Key()
        {
            return RetKey;
        }

        /// <summary>
        /// テキストボックスの送信データを返す
        /// </summary>
        public string Mbox_GetValue_Text()
        {
            return RetStr;
        }

          private void FormMbox7_Load(object sender, EventArgs e)
        {
            BaseForm.BaseUnit1.Modbus_MySerialNoGet();

            //フォームのサイズを調整
            this.ClientSize = new Size(this.ClientSize.Width - 2, this.ClientSize.Height - 25);

            //OKやキャンセルボタン
            pictureBox1.Image = BaseForm.BaseUnit1.ListPictureBoxMboxKey[(int)MBOX_KEY_Enum.CANCEL].Image;
            // Both images are looked up by MBOX_KEY_Enum index, so the order of
            // ListPictureBoxMboxKey must match that enum.
            pictureBox2.Visible = true;
            pictureBox2.Image = BaseForm.BaseUnit1.ListPictureBoxMboxKey[(int)MBOX_KEY_Enum.OK].Image;
        }

        private void FormMbox7_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// ○ボタン押下（決定）
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            RetKey = (int)MBOX_KEY_Enum.OK;

            // RetStr is captured before validation, so it keeps the last text submitted with OK,
            // even text that was rejected.
            RetStr = textBox1.Text;

            //値なし、数値以外
            if (string.IsNullOrEmpty(RetStr) || !RetStr.All(char.IsDigit))
            {
                // Returning here leaves the dialog open with RetKey already set to OK.
                this.textBox1.Text = null;
                return;
            }

            //UInt32に変換できないとき
            uint SerialNo = 0;
            try
            {
                // A digit-only string can still overflow. For example, "4294967296" makes
                // uint.Parse throw, and the catch clears the box.
                SerialNo = uint.Parse(RetStr);
            }
            catch
            {
                this.textBox1.Text = null;
                return;
            }

            // In the default unchecked context, values above int.MaxValue wrap on this cast. For
            // example, 4294967295 is passed as -1.
            BaseForm.BaseUnit1.Modbus_MySerialNoSet((int)SerialNo);


            this.Close();
        }

    }
}
