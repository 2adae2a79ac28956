using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 礼券发行: scan gift vouchers by barcode (GetGiftTokenList) and issue the listed ones to a
    /// member (UpdateTokenInfo, updateType 0 = 领用, card_ids as a quoted list as FrmVipGift sends
    /// them). Written from its callers (FrmVipInfo, FrmVipInfoNew with the member number; the
    /// main forms of 003/019/055/064 without one, behind right "AY"); the Food edition's
    /// btnToken opens its 礼券发行 screen the same way.
    /// </summary>
    public partial class FrmGiftToken : FrmBase
    {
        private List<vip_tokenResult> tokens = new List<vip_tokenResult>();

        public FrmGiftToken()
        {
            InitializeComponent();
        }

        public FrmGiftToken(string vip_no)
            : this()
        {
            txtVipNo.Text = vip_no;
        }

        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            try
            {
                string barcode = txtBarcode.Text.Trim();
                if (string.IsNullOrEmpty(barcode)) return;
                vip_tokenParam param = new vip_tokenParam();
                param.softid = SysPara.softid;
                param.cp_barcode = barcode;
                Result result = new BizGiftToken().GetGiftTokenList(param);
                List<vip_tokenResult> list = result.bResult ? JsonHelp.ToObject<List<vip_tokenResult>>(result.oResult.ToStringEx()) : null;
                if (list == null || list.Count == 0)
                {
                    MessageBoxEx.Show(this, "没有找到礼券：" + barcode, result.errMsg, false);
                    txtBarcode.SelectAll();
                    return;
                }
                foreach (vip_tokenResult token in list)
                {
                    if (tokens.Any(t => t.card_id == token.card_id)) continue;
                    tokens.Add(token);
                    dgvToken.Rows.Add(token.card_id, token.cp_name, token.cp_barcode, token.cp_value, token.end_date);
                }
                txtBarcode.Clear();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmGiftToken), ex);
            }
        }

        private void btnIssue_Click(object sender, EventArgs e)
        {
            try
            {
                string vipNo = txtVipNo.Text.Trim();
                if (string.IsNullOrEmpty(vipNo))
                {
                    MessageBoxEx.Show(this, "请输入会员编号", "", false);
                    txtVipNo.Focus();
                    return;
                }
                if (tokens.Count == 0)
                {
                    MessageBoxEx.Show(this, "请扫描要发行的礼券", "", false);
                    txtBarcode.Focus();
                    return;
                }
                vip_tokenParam param = new vip_tokenParam();
                param.softid = SysPara.softid;
                param.updateType = 0;
                param.vip_no = vipNo;
                param.card_ids = string.Join(",", tokens.Select(t => "'" + t.card_id + "'"));
                param.pub_man = SysPara.operId;
                param.publish_branch = SysPara.BranchNo;
                param.pub_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Result result = new BizGiftToken().UpdateTokenInfo(param);
                if (!result.bResult)
                {
                    MessageBoxEx.Show(this, "礼券发行失败,可能服务保存失败!", "错误代码:" + result.errMsg, false);
                    return;
                }
                MessageBoxEx.Show(this, "礼券发行成功", "", false);
                tokens.Clear();
                dgvToken.Rows.Clear();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmGiftToken), ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void KeyEsc()
        {
            btnClose_Click(null, null);
        }
    }
}
