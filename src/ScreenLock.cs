/*
 * Full-screen, borderless form shown during remote operation. It goes topmost when loaded and
 * stays until the user confirms release in a Yes/No box, after which it closes itself.
 */
using System;
using System.Windows.Forms;

namespace MultiChAnemo1
{
    //==============================================================================================================================================================
    /* 遠隔操作中の画面ロック用Form *///=======================================================================================
    public class ScreenLock : Form
    {
        private System.ComponentModel.IContainer components;    /* 必須。コンポーネントの初期化を行うＩＣｏｎｔａｉｎｅｒ */
        private MainMenu mainMenu1;
        private Label label1;
        private Button button1;
        /* 使用中のリソースをすべてクリーンアップします。 */
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /*//======================================================================*/
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenLock));
            mainMenu1 = new MainMenu();
            label1 = new Label();
            button1 = new Button();
            SuspendLayout();
            resources.ApplyResources(label1, "label1");
            label1.ForeColor = System.Drawing.Color.White;
            label1.Name = "label1";
            resources.ApplyResources(button1, "button1");
            button1.Name = "button1";
            button1.Click += new System.EventHandler(button1_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.MidnightBlue;
            resources.ApplyResources(this, "$this");
            ControlBox = false;
            Controls.Add(button1);
            Controls.Add(label1);
            ForeColor = System.Drawing.Color.White;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            KeyPreview = true;
            MinimizeBox = false;
            Name = "ScreenLock";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Load += new System.EventHandler(ScreenLock_Load);
            ResumeLayout(false);
        }

        public ScreenLock()
        {
            InitializeComponent();
        }
        //==============================================
        private void ScreenLock_Load(object sender, EventArgs e)
        {
            // Set in Load rather than InitializeComponent, so the form becomes topmost once it is
            // actually shown.
            this.TopMost = true;
            label1.Text = Properties.Resources.Remote_Screen;
            button1.Text = Properties.Resources.Remote_Btn;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            FormMbox2 MboxObj = new FormMbox2(Properties.Resources.Remote_Msg, MBOX_KEY_Enum.YES, MBOX_KEY_Enum.NO);
            MboxObj.ShowDialog();
            MBOX_KEY_Enum ret = MboxObj.Mbox_GetValue();
            MboxObj.Dispose();
            // Any answer other than YES leaves the lock screen in place.
            if (ret == MBOX_KEY_Enum.YES)
            {
                this.Close();
                this.Dispose();
            }
        }
    }
}
