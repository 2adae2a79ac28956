// FrmShoppingToken (Cloud POS): the gift-voucher pay dialog (礼券支付) the pay screens open
// (019 FrmPay, 064 FrmPay/FrmPayNew, 055/003 FrmPay). Written from its callers: it is handed the
// member's usable vouchers (retlist, those already on the order taken out) and the amount still
// due (orderAmt); the cashier picks one in the list or scans its number (one not in the list, as on a sale without
// a member, is looked up through the service). On OK, tokenNo is the
// voucher's card id, token the voucher, tokenValue its face value and chgAmt the amount it pays:
// its face value, at most the amount due. Vouchers already on the order (tokenList, checkTokenList)
// are not offered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmShoppingToken : FrmBase
    {
        /// <summary>应付金额</summary>
        public decimal orderAmt = 0.00M;
        /// <summary>选中的礼券号</summary>
        public string tokenNo = string.Empty;
        /// <summary>礼券抵付金额</summary>
        public decimal chgAmt = 0.00M;
        /// <summary>本单已使用的礼券（064 FrmPayNew/FrmPay 传入；列表和扫码都不再给出）</summary>
        public List<vip_tokenResult> checkTokenList = new List<vip_tokenResult>();
        /// <summary>选中的礼券</summary>
        public vip_tokenResult token = null;
        /// <summary>选中礼券的面值</summary>
        public decimal tokenValue = 0.00M;

        private vip_infoResult vipInfo;
        private List<vip_tokenResult> retlist;
        private List<string> tokenList;

        public FrmShoppingToken(vip_infoResult vipInfo, List<vip_tokenResult> retlist, List<string> tokenList, List<pos_detail> saleDetail = null)
        {
            InitializeComponent();
            this.vipInfo = vipInfo;
            this.retlist = retlist ?? new List<vip_tokenResult>();
            this.tokenList = tokenList ?? new List<string>();
            dgvToken.AutoGenerateColumns = false;
        }

        private void FrmShoppingToken_Load(object sender, EventArgs e)
        {
            lblAmt.Text = "应付金额：" + orderAmt.ToString("0.00");
            if (vipInfo != null)
                lblVip.Text = "会员：" + vipInfo.vip_no;
            dgvToken.DataSource = retlist.Where(t => !IsUsed(t.card_id)).ToList();
            txtTokenNo.Focus();
        }

        private void txtTokenNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            string no = txtTokenNo.Text.Trim();
            if (string.IsNullOrEmpty(no))
            {
                SelectToken(CurrentToken());
                return;
            }
            // A scanned number is looked up by card id or voucher barcode, in the list or else among the usable vouchers.
            vip_tokenResult token = retlist.FirstOrDefault(t => t.card_id == no || t.cp_barcode == no) ?? FindToken(no);
            if (token == null || IsUsed(token.card_id))
            {
                MessageBoxEx.Show("礼券不存在或不可用");
                txtTokenNo.SelectAll();
                return;
            }
            SelectToken(token);
        }

        private static vip_tokenResult FindToken(string no)
        {
            Result ret = new BizGiftToken().GetGiftTokenList(new vip_tokenParam { softid = SysPara.softid, cp_barcode = no, card_status = "'4','5','6'", branch_jg = SysPara.BranchNo });
            return ret.bResult ? JsonHelp.ToObject<List<vip_tokenResult>>(Utils.ToStringEx(ret.oResult)).FirstOrDefault() : null;
        }

        private bool IsUsed(string card_id)
        {
            return tokenList.Contains(card_id) || (checkTokenList != null && checkTokenList.Any(t => t.card_id == card_id));
        }

        private vip_tokenResult CurrentToken()
        {
            if (dgvToken.CurrentRow == null) return null;
            return dgvToken.CurrentRow.DataBoundItem as vip_tokenResult;
        }

        private void SelectToken(vip_tokenResult token)
        {
            if (token == null)
            {
                MessageBoxEx.Show("请选择礼券");
                return;
            }
            this.token = token;
            tokenNo = token.card_id;
            tokenValue = token.cp_value;
            chgAmt = token.cp_value > orderAmt ? orderAmt : token.cp_value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SelectToken(CurrentToken());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        private void dgvToken_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0) SelectToken(CurrentToken());
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
