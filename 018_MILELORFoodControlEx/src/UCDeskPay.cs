using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.Model;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// One row of a joined table to pay: a check box with the table's name and the amount due.
    /// CheckedChanged is raised with the row when the box is ticked or cleared.
    /// </summary>
    public class UCDeskPay : UserControl
    {
        private readonly CheckBox chkDesk = new CheckBox();
        private readonly Label lblAmt = new Label();
        private string drName;
        private decimal amt;

        public event Action<UCDeskPay> CheckedChanged;

        public UCDeskPay()
        {
            this.Height = 40;
            lblAmt.Dock = DockStyle.Right;
            lblAmt.Width = 120;
            lblAmt.TextAlign = ContentAlignment.MiddleRight;
            chkDesk.Dock = DockStyle.Fill;
            chkDesk.CheckedChanged += (s, e) => CheckedChanged?.Invoke(this);
            this.Controls.Add(chkDesk);
            this.Controls.Add(lblAmt);
        }

        public PosSaleParam posSaleParam { get; set; }

        public bi_deskroom_statusParam DeskInfo { get; set; }

        public string DrName
        {
            get { return drName; }
            set { drName = value; chkDesk.Text = value; }
        }

        public decimal Amt
        {
            get { return amt; }
            set { amt = value; lblAmt.Text = value.ToString("0.00"); }
        }

        public bool IsChecked
        {
            get { return chkDesk.Checked; }
            set { chkDesk.Checked = value; }
        }

        public decimal service_amt { get; set; }

        public decimal cover_amt { get; set; }

        public decimal mincons_amt { get; set; }

        public decimal overmoney_amt { get; set; }
    }
}
