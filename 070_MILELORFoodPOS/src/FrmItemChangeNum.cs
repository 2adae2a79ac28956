/*
 * Modal dialog for editing a numeric quantity, with plus and minus buttons, a digits-only text box
 * and confirm/cancel buttons. On confirm, the entered value is checked to be above 0 and at most
 * 1000. It is then stored in Result and the dialog closes with DialogResult.Yes. Cancel closes
 * without touching Result, which stays 0. Pressing on the header panel or its title label drags
 * the borderless window.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    public partial class FrmItemChangeNum : Form
    {
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// 输入作废数量为返回值
        /// </summary>
        public decimal Result = 0;
        /// <summary>
        /// The text box starts at iNum, which is 1 by default.
        /// </summary>
        public FrmItemChangeNum(string Item_Name, int iNum = 1)
        {
            InitializeComponent();
            this.txtnum.Text =  Convert.ToString(iNum);
        }
        private void panelEx1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Pen arcPen = new Pen(Color.FromArgb(234, 234, 234)))
            {
                // Draws a light separator along the bottom pixel row of the 45-pixel-high header
                // panel.
                g.DrawLine(arcPen, new Point(0, 44), new Point(300, 44));
            }
        }
        private void panelEx1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // The press gives the control mouse capture, so capture is released first. That
                // lets the system move message take over and drag the whole form.
                ReleaseCapture();//释放鼠标捕获
                SendMessage(this.Handle, 0x112, 0xF012, 0);//移动窗体
 
            }
            catch
            {
            }
        }

        private void labelEx4_Click(object sender, EventArgs e)
        {

            if (string.IsNullOrWhiteSpace(this.txtnum.Text.Trim()))
            {
                this.txtnum.Text = "1";
            }
            else
            {
                // Works on decimals, so "2.5" becomes "3.5".
                this.txtnum.Text = (Utility.Utils.TryDecimal(this.txtnum.Text) + 1).ToString();
            }
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void labelEx5_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtnum.Text.Trim()))
            {
                this.txtnum.Text = "0";
            }
            else
            {
                // The value is never taken below zero. "0.5" would give -0.5, so the click is
                // ignored.
                if (Utility.Utils.TryDecimal(this.txtnum.Text) - 1 < 0)
                    return;
                this.txtnum.Text = (Utility.Utils.TryDecimal(this.txtnum.Text) - 1).ToString();
            }
        }

        private void btnQD_Click(object sender, EventArgs e)
        {
            // The range check goes through ToIntEx, while Result below is taken through
            // TryDecimal.
            if (!(Utility.Utils.ToIntEx(this.txtnum.Text.Trim()) > 0))
            {
                ControlEx.MessageBoxEx.Show("数量不能为负数或等于0！");
                return;
            }
            else if (Utility.Utils.ToIntEx(this.txtnum.Text.Trim()) > 1000)
            {
                ControlEx.MessageBoxEx.Show("数量不能大于1000！");
                this.txtnum.SelectAll();
                this.txtnum.Focus();
                return;
            }

            Result = Utility.Utils.TryDecimal(this.txtnum.Text);
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void txtnum_KeyPress(object sender, KeyPressEventArgs e)
        {
            int c = e.KeyChar;
            // Only digits (48–57), the decimal point (46) and backspace (8) are accepted.
            if (c != 46 && (c < 48 || c > 57) && c != 8)
            {
                e.Handled = true;
            }
            // A second decimal point is rejected when the text already has one.
            if (c == 46 && this.txtnum.Text.IndexOf(".") > -1)
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
