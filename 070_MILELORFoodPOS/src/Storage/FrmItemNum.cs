/*
 * Shows a small borderless dialog that asks for a quantity of one item, either for storing it
 * (find false) or for collecting stored stock (find true). The caller sets num before showing the
 * form. Load copies num into the box and puts the item name in the header. The plus and minus
 * labels step the value by 1. Confirm checks the value against num, copies it to Result and closes
 * with DialogResult.Yes.
 */
using MILELOR.Food.ControlEx;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Storage
{
    public partial class FrmItemNum : Form
    {
        /// <summary>
        /// Holds the quantity the user confirmed; the caller should read it only after
        /// DialogResult.Yes, because on cancel it keeps its default of 0.
        /// </summary>
        public decimal Result = 0;
        /// <summary>
        /// Sets the upper limit for the entry; it must be set before the form loads, because Load
        /// shows it and confirm rejects any larger value.
        /// </summary>
        public decimal num = 0;
        private bool find = false;//true代表是取货
        private string Item_Name = string.Empty;
        public FrmItemNum(string Item_Name,bool find=false)
        {
            InitializeComponent();
            this.find = find;
            this.Item_Name = Item_Name;

        }
        private void panelEx1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Pen p = new Pen(Color.FromArgb(234, 234, 234)))
            {
                g.DrawLine(p, new Point(0, 44), new Point(300, 44));
            }
        }
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        private void panelEx1_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                ReleaseCapture();
                // 0x112 is WM_SYSCOMMAND and 0xF010 is SC_MOVE, so releasing mouse capture and
                // sending this lets a drag on the header move the borderless window.
                SendMessage(this.Handle, 0x112, 0xF010 + 0x2, 0);
            }
            catch
            {
            }

        }

        private void labelEx4_Click(object sender, EventArgs e)
        {
            txtnum.Text = (txtnum.Text.TryDecimal() + 1).ToString();
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void labelEx5_Click(object sender, EventArgs e)
        {
            // Minus never goes below zero: with "0.5", 0.5 - 1 is negative, so the text stays as
            // it is.
            if (txtnum.Text.TryDecimal() - 1 < 0)
            {
                
            }
            else
            {
                txtnum.Text = (txtnum.Text.TryDecimal() - 1).ToString();
            }
        }

        private void btnQD_Click(object sender, EventArgs e)
        {

           
            if (txtnum.Text.Trim().TryDecimal() < 0)
            {
                MessageBoxEx.Show("数量不能为负数！");
                return;
            }
           
            // For example, with num 3 an entry of 4 is rejected, and the message depends on the
            // mode.
            if (txtnum.Text.Trim().TryDecimal() > num)
            {
                if (find)
                {
                    MessageBoxEx.Show("取货数量不能超过剩余数量！");
                }
                else
                {
                    MessageBoxEx.Show("存储数量不能超过销售数量！");

                }

                return;
            }
            // Only collection demands more than 0; storage accepts 0.
            if (find)
            {
                if (!(txtnum.Text.Trim().TryDecimal() > 0))
                {//是否大于0
                    MessageBoxEx.Show("取货数量不能小于1！");
                    return;
                }
            }
      


            Result = txtnum.Text.TryDecimal();

            // Confirm closes with Yes rather than OK, so callers must test for Yes.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();

        }

        private void txtnum_KeyPress(object sender, KeyPressEventArgs e)
        {
            int asciiCode = (int)e.KeyChar;
            // 只允许数字、小数点和退格
            if ((asciiCode != 46) && (asciiCode < 48 || asciiCode > 57) && (asciiCode != 8))
            {
                e.Handled = true;
            }
            //.后只允许输入一个
            if (asciiCode == 46 && this.txtnum.Text.IndexOf(".") > -1)
                e.Handled = true;
            base.OnKeyPress(e);

        }

        private void FrmItemNum_Load(object sender, EventArgs e)
        {
            if (find)
            {
                labelEx1.Text = "取货：    "+Item_Name;
            }
            else
            {
                labelEx1.Text = "酒水暂存：    " + Item_Name;

            }
            // Replaces the designer's default "1", so the dialog opens at the full available
            // amount.
            txtnum.Text = num.ToStringEx();
        }
    }
}
