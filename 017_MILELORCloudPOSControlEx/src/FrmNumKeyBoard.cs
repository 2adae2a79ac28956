using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The number pad form for one text box: it opens under the box and closes on 确定 or cancel.
    /// Callers find an open one by its Name, "FrmNumKeyBoard".
    /// </summary>
    public class FrmNumKeyBoard : Form
    {
        private NumerKeyBoard numerKeyBoard;

        public FrmNumKeyBoard(TextBox txtbox)
        {
            this.numerKeyBoard = new NumerKeyBoard();
            this.numerKeyBoard.txtbox = txtbox;
            this.numerKeyBoard.Dock = DockStyle.Fill;
            this.numerKeyBoard.backRet += (ret) => this.Close();
            this.Name = "FrmNumKeyBoard";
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
    }
}
