using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The on-screen keyboard form for one text box: the KeyBorad control in a borderless window
    /// under the box, moved by x and y; it closes on Esc. IsShow is true while one is open.
    /// </summary>
    public class FrmKeyboard : Form
    {
        public static bool IsShow = false;

        private KeyBorad keyBorad;

        public FrmKeyboard(TextBox txtbox)
            : this(txtbox, 0, 0)
        {
        }

        public FrmKeyboard(TextBox txtbox, int x, int y)
        {
            this.keyBorad = new KeyBorad();
            this.keyBorad.SetTxtBox = txtbox;
            this.keyBorad.Dock = DockStyle.Fill;
            this.keyBorad.backRet += (ret) => this.Close();
            this.Name = "FrmKeyboard";
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = this.keyBorad.Size;
            this.Controls.Add(this.keyBorad);
            if (txtbox != null)
            {
                Point p = txtbox.PointToScreen(new Point(x, txtbox.Height + y));
                this.Location = p;
            }
            this.keyBorad.ShowEx(true);
        }

        protected override void OnShown(EventArgs e)
        {
            IsShow = true;
            base.OnShown(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IsShow = false;
            base.OnFormClosed(e);
        }
    }
}
