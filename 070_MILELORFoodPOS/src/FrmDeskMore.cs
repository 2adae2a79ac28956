/*
 * Presents a panel of buttons whose Click handlers, wired in the designer part, open other forms
 * as modal dialogs. Because ShowDialog blocks, any step after it in a handler runs only once that
 * dialog has closed. The title bar, close button and title label come from FormBase.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS
{
    public partial class FrmDeskMore : FormBase
    {
        public FrmDeskMore()
            : base()
        {
            // Must run after base construction, because InitializeComponent resizes pnlTitle,
            // btnClose and lblTitle, which FormBase provides.
            InitializeComponent();
        }

        /// <summary>
        /// 参数设置
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            FrmSetupNew dialog = new FrmSetupNew();
            dialog.ShowDialog();
            // Runs only after the settings dialog has closed, so LocalConfig is reloaded once any
            // changes made there are finished.
            LocalConfig.Refresh();
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {

        }

        private void buttonEx2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 销售查询
        /// </summary>
        private void btnSaleQuery_Click(object sender, EventArgs e)
        {
            // Hides this menu before the sale query opens, and nothing in this handler shows it
            // again.
            this.Hide();
            FrmSaleQuery dialog = new FrmSaleQuery();
            dialog.ShowDialog();
        }

        /// <summary>
        /// 品项沽清
        /// </summary>
        private void btnItemNothing_Click(object sender, EventArgs e)
        {
            FrmOutOfStock dialog = new FrmOutOfStock();
            dialog.ShowDialog();
        }

        /// <summary>
        /// 品项称重
        /// </summary>
        private void btnScaleItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 挂账公司设置
        /// </summary>
        private void btnCmpy_Click(object sender, EventArgs e)
        {
            FrmCmpy dialog = new FrmCmpy();
            dialog.ShowDialog();
        }

        private void buttonEx3_Click(object sender, EventArgs e)
        {
            FrmUnBusine dialog = new FrmUnBusine();
            dialog.ShowDialog();
        }

        private void btnVipQuery_Click(object sender, EventArgs e)
        {

            FrmVipQuery dialog = new FrmVipQuery(false);
            dialog.ShowDialog();
        }

        /// <summary>
        /// The designer attaches this handler to buttonEx1's Click, so it, not buttonEx1_Click,
        /// opens the member info form.
        /// </summary>
        private void buttonEx1_Click_1(object sender, EventArgs e)
        {
            FrmVipInfo dialog = new FrmVipInfo();
            dialog.ShowDialog();
        }
    }
}
