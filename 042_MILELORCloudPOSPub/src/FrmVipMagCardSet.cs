using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 磁条卡设置: swipe or type the member's new magnetic card number; it is sent as 改磁条补卡
    /// (oper_type 81, LogType.SupplementMagVipCardNo) and on OK card_no holds the new number.
    /// Written from its callers (FrmVipInfo, FrmVipInfoNew); no Cloud part held it.
    /// </summary>
    public partial class FrmVipMagCardSet : FrmBase
    {
        private string vip_no;

        /// <summary>
        /// 磁条卡号
        /// </summary>
        public string card_no = string.Empty;

        public FrmVipMagCardSet(string _vip_no, string _card_no)
        {
            vip_no = _vip_no;
            card_no = _card_no;
            InitializeComponent();
            lblVipNo.Text = "会员编号：" + vip_no;
            txtCardNo.Text = card_no;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                string newCardNo = txtCardNo.Text.Trim();
                if (string.IsNullOrEmpty(newCardNo))
                {
                    MessageBoxEx.Show(this, "请刷卡或输入卡号", "", false);
                    return;
                }
                vip_cardParam param = new vip_cardParam();
                param.softid = SysPara.softid;
                param.branch_no = SysPara.BranchNo;
                param.oper_id = SysPara.operId;
                param.jh_no = SysPara.Jh;
                param.vip_no = vip_no;
                param.card_no = newCardNo;
                param.orgcard_no = card_no;
                param.oper_type = Utils.ToStringEx((int)LogType.SupplementMagVipCardNo);
                param.oper_txt = "磁条卡设置,新卡号：" + newCardNo;
                Result result = new BizVipInfo().SupplementMagVipCardNo(param);
                if (result == null || !result.bResult)
                {
                    MessageBoxEx.Show(this, "磁条卡设置失败！", result?.errMsg, false);
                    return;
                }
                BizLog.AddLog(new pos_log { oper_type = param.oper_type, oper_txt = string.Format("磁条卡设置:卡号 {0},会员编码 {1}", newCardNo, vip_no) });
                card_no = newCardNo;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipMagCardSet), ex);
            }
        }

        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnOk_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void KeyEsc()
        {
            btnCancel_Click(null, null);
        }
    }
}
