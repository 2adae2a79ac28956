using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Window of the on-screen keyboard (KeyBorad) typing into txtbox. It opens under the box,
    /// moved by x and y, and closes on Enter or Esc. IsShow tells whether one is open.
    /// </summary>
    public class FrmKeyBorad : Form
    {
        public static bool IsShow;

        private readonly KeyBorad keyBorad = new KeyBorad();

        public FrmKeyBorad(TextBox txtbox, int x, int y)
        {
            this.Name = "FrmKeyBorad";
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = keyBorad.Size;
            keyBorad.Dock = DockStyle.Fill;
            keyBorad.SetTxtBox = txtbox;
            keyBorad.backRet += (key) => this.Close();
            this.Controls.Add(keyBorad);
            Point p = txtbox.PointToScreen(new Point(0, txtbox.Height));
            this.Location = new Point(p.X + x, p.Y + y);
            keyBorad.ShowEx();
            IsShow = true;
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IsShow = false;
            base.OnFormClosed(e);
        }
    }
}
