using System;
using MILELOR.Food.POS.BLL;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 厨打监控：按厨房(档口)显示未出品的厨打单数量，定时刷新；bVisible 为真时(管理界面已提示有超时厨打)显示超时提示。
    /// </summary>
    public partial class FrmKitchenMonitory : MILELOR.Food.POS.Base.FormBase
    {
        private BizKitchen bizKitchen = new BizKitchen();

        /// <summary>
        /// 是否有超时厨打
        /// </summary>
        public bool bVisible = false;

        public FrmKitchenMonitory()
        {
            InitializeComponent();
        }

        private void FrmKitchenMonitory_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "厨打监控";
            lblTip.Visible = bVisible;
            bizKitchen.InitPrint(pnlPrint);
            bizKitchen.BindCookPrint(pnlPrint);
            bizKitchen.DoRefresh(pnlPrint);
            tmrRefresh.Start();
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            bizKitchen.DoRefresh(pnlPrint);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            tmrRefresh.Stop();
            this.Close();
        }
    }
}
