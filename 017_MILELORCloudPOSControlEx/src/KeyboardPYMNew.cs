using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 拼音码键盘: the on-screen search keyboard of the sale screens. textBox1 holds the pinyin
    /// code or barcode typed on the virtual keyboard below it (KeyBorad, bound to textBox1); the
    /// screens search as it changes (chkRealTimeQuery), close the keyboard after an item is
    /// added (chkIsAutoClose) and clear the code after a search (chkIsClear). btnClose and
    /// btnCloseNum are the close keys of the top bar and of the keyboard; the screens hook
    /// their Click.
    /// </summary>
    public class KeyboardPYMNew : UserControl
    {
        public TextBox textBox1;
        public CheckBox chkRealTimeQuery;
        public CheckBox chkIsAutoClose;
        public CheckBox chkIsClear;
        public Button btnClose;
        public Button btnCloseNum;

        private Panel pnlTop;
        private KeyBorad keyBorad;

        public KeyboardPYMNew()
        {
            this.textBox1 = new TextBox();
            this.chkRealTimeQuery = new CheckBox();
            this.chkIsAutoClose = new CheckBox();
            this.chkIsClear = new CheckBox();
            this.btnClose = new Button();
            this.btnCloseNum = new Button();
            this.pnlTop = new Panel();
            this.keyBorad = new KeyBorad();

            this.textBox1.Font = new Font("微软雅黑", 14F);
            this.textBox1.Location = new Point(6, 6);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(220, 32);

            this.chkRealTimeQuery.AutoSize = true;
            this.chkRealTimeQuery.Checked = true;
            this.chkRealTimeQuery.Location = new Point(236, 12);
            this.chkRealTimeQuery.Name = "chkRealTimeQuery";
            this.chkRealTimeQuery.Text = "实时查询";

            this.chkIsAutoClose.AutoSize = true;
            this.chkIsAutoClose.Location = new Point(326, 12);
            this.chkIsAutoClose.Name = "chkIsAutoClose";
            this.chkIsAutoClose.Text = "自动关闭";

            this.chkIsClear.AutoSize = true;
            this.chkIsClear.Location = new Point(416, 12);
            this.chkIsClear.Name = "chkIsClear";
            this.chkIsClear.Text = "自动清空";

            this.btnClose.Location = new Point(506, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(56, 32);
            this.btnClose.Text = "关闭";

            this.btnCloseNum.Dock = DockStyle.Right;
            this.btnCloseNum.Name = "btnCloseNum";
            this.btnCloseNum.Width = 56;
            this.btnCloseNum.Text = "关闭";

            this.pnlTop.Controls.Add(this.textBox1);
            this.pnlTop.Controls.Add(this.chkRealTimeQuery);
            this.pnlTop.Controls.Add(this.chkIsAutoClose);
            this.pnlTop.Controls.Add(this.chkIsClear);
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Height = 44;
            this.pnlTop.Name = "pnlTop";

            this.keyBorad.Dock = DockStyle.Fill;
            this.keyBorad.Name = "keyBorad";
            this.keyBorad.SetTxtBox = this.textBox1;

            this.Controls.Add(this.keyBorad);
            this.Controls.Add(this.btnCloseNum);
            this.Controls.Add(this.pnlTop);
            this.Name = "KeyboardPYMNew";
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
