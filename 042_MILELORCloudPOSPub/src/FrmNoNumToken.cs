// FrmNoNumToken (Cloud POS): the no-number voucher pay dialog (无号礼券支付) the pay screens open
// (019 FrmPay, 064 FrmPay/FrmPayNew, 003 FrmPay). Written from its callers: the voucher types
// without numbers come from the server (BizGiftToken.GetNoNumGiftTokenList); the cashier picks
// one. On OK, tokenValue is its face value, cpType its type number and chgAmt the amount it
// pays: the face value, at most the amount due (orderAmt).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmNoNumToken : FrmBase
    {
        /// <summary>应付金额</summary>
        public decimal orderAmt = 0.00M;
        /// <summary>礼券抵付金额</summary>
        public decimal chgAmt = 0.00M;
        /// <summary>礼券面值</summary>
        public decimal tokenValue = 0.00M;
        /// <summary>礼券类型编号</summary>
        public string cpType = string.Empty;

        public FrmNoNumToken()
        {
            InitializeComponent();
            dgvToken.AutoGenerateColumns = false;
        }

        private void FrmNoNumToken_Load(object sender, EventArgs e)
        {
            lblAmt.Text = "应付金额：" + orderAmt.ToString("0.00");
            try
            {
                vip_tokenParam param = new vip_tokenParam();
                param.softid = SysPara.softid;
                param.branch_jg = SysPara.BranchNo.ToStringEx();
                Result ret = new BizGiftToken().GetNoNumGiftTokenList(param);
                if (ret.bResult)
                {
                    dgvToken.DataSource = JsonHelp.ToObject<List<vip_tokenResult>>(ret.oResult.ToStringEx()) ?? new List<vip_tokenResult>();
                }
                else
                {
                    MessageBoxEx.Show("查询礼券失败", ret.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void SelectToken()
        {
            vip_tokenResult token = dgvToken.CurrentRow == null ? null : dgvToken.CurrentRow.DataBoundItem as vip_tokenResult;
            if (token == null)
            {
                MessageBoxEx.Show("请选择礼券");
                return;
            }
            tokenValue = token.cp_value;
            cpType = token.cp_type;
            chgAmt = token.cp_value > orderAmt ? orderAmt : token.cp_value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SelectToken();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        private void dgvToken_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) SelectToken();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
