using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 识别键盘: the search keyboard of the weighing sale screen's recognition panel (055 FrmMain).
    /// textBox1 holds the code typed on the virtual keyboard below it (KeyBorad, bound to
    /// textBox1); the screen searches as it changes. BtnAI asks for the recognition again,
    /// btnClose closes the keyboard (the screen hooks their Click) and ChangeMode is raised by
    /// the mode key, on which the screen clears its suggestions.
    /// </summary>
    public class KeyBoardCommonNew : UserControl
    {
        public TextBox textBox1;
        public Button BtnAI;
        public Button btnClose;
        public event Action ChangeMode;

        private Button btnChange;
        private Panel pnlTop;
        private KeyBorad keyBorad;

        public KeyBoardCommonNew()
        {
            this.textBox1 = new TextBox();
            this.BtnAI = new Button();
            this.btnClose = new Button();
            this.btnChange = new Button();
            this.pnlTop = new Panel();
            this.keyBorad = new KeyBorad();

            this.textBox1.Font = new Font("微软雅黑", 14F);
            this.textBox1.Location = new Point(6, 6);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(220, 32);

            this.BtnAI.Location = new Point(236, 6);
            this.BtnAI.Name = "BtnAI";
            this.BtnAI.Size = new Size(80, 32);
            this.BtnAI.Text = "重新识别";

            this.btnChange.Location = new Point(326, 6);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new Size(80, 32);
            this.btnChange.Text = "切换";
            this.btnChange.Click += delegate { if (ChangeMode != null) ChangeMode(); };

            this.btnClose.Location = new Point(416, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(56, 32);
            this.btnClose.Text = "关闭";

            this.pnlTop.Controls.Add(this.textBox1);
            this.pnlTop.Controls.Add(this.BtnAI);
            this.pnlTop.Controls.Add(this.btnChange);
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Height = 44;
            this.pnlTop.Name = "pnlTop";

            this.keyBorad.Dock = DockStyle.Fill;
            this.keyBorad.Name = "keyBorad";
            this.keyBorad.SetTxtBox = this.textBox1;

            this.Controls.Add(this.keyBorad);
            this.Controls.Add(this.pnlTop);
            this.Name = "KeyBoardCommonNew";
            this.Size = new Size(683, 285);
        }

        /// <summary>
        /// 显示字母键盘
        /// </summary>
        public void ShowEx()
        {
            this.keyBorad.ShowEx();
        }
    }
}
