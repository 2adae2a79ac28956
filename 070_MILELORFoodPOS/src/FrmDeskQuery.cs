/*
 * Borderless picker for how desks are queried: each of its three buttons stores its mode in
 * posQueryType, sets DialogResult to OK and closes, so a caller reads posQueryType after
 * ShowDialog returns OK.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    /// <summary>
    ///开台 选择桌台类型 或营业分区
    /// </summary>
    public partial class FrmDeskQuery : Form
    {
        /// <summary>
        /// Stays DeskType when no button was clicked, so callers must check DialogResult before
        /// trusting it.
        /// </summary>
        public PosQueryType posQueryType = PosQueryType.DeskType;

        public FrmDeskQuery()
        {
            InitializeComponent();
        }

        private void FrmDeskQuery_Load(object sender, EventArgs e)
        {

        }

        private void btnDeskType_Click(object sender, EventArgs e)
        {
            posQueryType = PosQueryType.DeskType;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnEmptyDesk_Click(object sender, EventArgs e)
        {
            posQueryType = PosQueryType.EmptyDesk;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnSaleArea_Click(object sender, EventArgs e)
        {
            posQueryType = PosQueryType.SaleArea;
            DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
