using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 交班查询: the closed shifts of this terminal (upper grid) and the payment totals of the
    /// selected one (lower grid). Opened from the handover screen and the main screens' menus.
    /// </summary>
    public partial class FrmDealOffList : FrmBase
    {
        BizDeal bizDeal = new BizDeal();

        public FrmDealOffList()
        {
            InitializeComponent();
        }

        private void FrmDealOffList_Load(object sender, EventArgs e)
        {
            try
            {
                List<pos_deal> deals = bizDeal.GetDealOffList();
                foreach (pos_deal deal in deals)
                {
                    dgvDeal.Rows.Add(deal.deal_no, deal.oper_id, deal.start_date, deal.end_date);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOffList), ex);
            }
        }

        private void dgvDeal_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                dgvPay.Rows.Clear();
                if (dgvDeal.CurrentRow == null) return;
                string dealNo = Utils.ToStringEx(dgvDeal.CurrentRow.Cells[0].Value);
                if (string.IsNullOrWhiteSpace(dealNo)) return;
                foreach (pos_v_dealpay_sum pay in bizDeal.GetDealOffPaySum(dealNo))
                {
                    dgvPay.Rows.Add(pay.pay_name, BizCommon.FormatPrice(pay.paysum));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmDealOffList), ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            Close();
        }
    }
}
