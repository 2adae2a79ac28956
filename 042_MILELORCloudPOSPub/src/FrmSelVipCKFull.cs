using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 功能描述：次卡充值方案选择
    /// Written for FrmCKRefund: lists the recharge plans (vip_ckfull) of one count-card type for
    /// the member's type; OK hands the chosen plan back in ckfull.
    /// </summary>
    public partial class FrmSelVipCKFull : FrmBaseNew
    {
        string ck_type;//次卡类型
        string viptype_no;//会员类型
        BizVipCK bizVipCK = new BizVipCK();

        /// <summary>
        /// 选中的充值方案; set only when OK finds a selected row.
        /// </summary>
        public vip_ckfullResult ckfull = null;

        public FrmSelVipCKFull(string _ck_type, string _ck_name, string _viptype_no)
        {
            InitializeComponent();
            ck_type = _ck_type;
            viptype_no = _viptype_no;
            this.Text = "次卡充值方案选择 " + _ck_name;
        }

        private void FrmSelVipCKFull_Load(object sender, EventArgs e)
        {
            try
            {
                vip_ckfullParam sechparam = new vip_ckfullParam();
                sechparam.softid = SysPara.softid;
                sechparam.ck_type = ck_type;
                sechparam.viptype_no = viptype_no;
                Result rs = bizVipCK.SelectVipCKFull(sechparam);
                if (!rs.bResult || rs.oResult == null)
                {
                    MessageBoxEx.Show(this, rs.errMsg.ToStringEx());
                    return;
                }
                List<vip_ckfullResult> lstData = JsonHelp.ToObject<List<vip_ckfullResult>>(rs.oResult.ToStringEx());
                if (lstData == null || !lstData.Any())
                {
                    MessageBoxEx.Show(this, "没有次卡充值方案");
                    return;
                }
                ShowData(lstData);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void ShowData(List<vip_ckfullResult> listObj)
        {
            dgvCKFull.Rows.Clear();
            foreach (vip_ckfullResult rspInfo in listObj)
            {
                int idx = dgvCKFull.Rows.Add();
                DataGridViewRow row = dgvCKFull.Rows[idx];
                row.Cells["colBuyNum"].Value = rspInfo.buy_nums;
                row.Cells["colGiveNum"].Value = rspInfo.give_nums;
                row.Cells["colGiveIntegral"].Value = rspInfo.give_integral;
                row.Cells["colPayAmt"].Value = rspInfo.pay_amt;
                row.Cells["colCKFull"].Value = rspInfo;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvCKFull.SelectedRows.Count > 0)
            {
                ckfull = (vip_ckfullResult)dgvCKFull["colCKFull", dgvCKFull.SelectedRows[0].Index].Value;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmSelVipCKFull_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    btnOk_Click(sender, e);
                    break;
            }
        }
    }
}
