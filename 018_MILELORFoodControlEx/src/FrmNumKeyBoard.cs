using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Window of the number pad (NumerKeyBoard) typing into txtbox. It opens under the box,
    /// moved by x and y, and closes on 确定 or 取消.
    /// </summary>
    public class FrmNumKeyBoard : Form
    {
        private readonly NumerKeyBoard numerKeyBoard = new NumerKeyBoard();

        public FrmNumKeyBoard(TextBox txtbox) : this(txtbox, 0, 0)
        {
        }

        public FrmNumKeyBoard(TextBox txtbox, int x, int y)
        {
            this.Name = "FrmNumKeyBoard";
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ClientSize = numerKeyBoard.Size;
            numerKeyBoard.Dock = DockStyle.Fill;
            numerKeyBoard.txtbox = txtbox;
            numerKeyBoard.backRet += (key) => this.Close();
            this.Controls.Add(numerKeyBoard);
            Point p = txtbox.PointToScreen(new Point(0, txtbox.Height));
            this.Location = new Point(p.X + x, p.Y + y);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
    }
}
