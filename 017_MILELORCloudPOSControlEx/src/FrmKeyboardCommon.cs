using System;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The number pad form that ShowKeyBorard.ShowKeyboradNum opens under a text box; it closes
    /// on 确定 or cancel. IsShow is true while one is open.
    /// </summary>
    public class FrmKeyboardCommon : Form
    {
        public static bool IsShow = false;

        private NumerKeyBoard numerKeyBoard;

        public FrmKeyboardCommon(TextBox txtbox)
        {
            this.numerKeyBoard = new NumerKeyBoard();
            this.numerKeyBoard.txtbox = txtbox;
            this.numerKeyBoard.Dock = DockStyle.Fill;
            this.numerKeyBoard.backRet += (ret) => this.Close();
            this.Name = "FrmKeyboardCommon";
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = this.numerKeyBoard.Size;
            this.Controls.Add(this.numerKeyBoard);
            if (txtbox != null)
            {
                Point p = txtbox.PointToScreen(new Point(0, txtbox.Height));
                this.Location = p;
            }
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
