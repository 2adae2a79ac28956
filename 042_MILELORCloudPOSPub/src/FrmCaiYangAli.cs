// FrmCaiYangAli (Cloud POS): 支付宝充值, the CaiYang Alipay recharge that the sale screens open from
// their menu (064 FrmMain family and FrmMoreControll, ChildrenFrm.AliRecharge; 003 FrmMain).
// Written from its callers and the CaiYang client (079 CYPayApi, CYPayType.CYAlipay): the cashier
// enters the customer's mobile number and the amount; the recharge goes to the CaiYang service with
// the shop's CaiYang settings (BizPay.GetPayInfo) and its answer is shown.
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.CaiYang;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public class FrmCaiYangAli : FrmBase
    {
        private TextBox txtMobile;
        private TextBox txtAmount;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmCaiYangAli()
        {
            txtMobile = new TextBox() { Location = new Point(90, 12), Size = new Size(200, 24), MaxLength = 11 };
            txtAmount = new TextBox() { Location = new Point(90, 46), Size = new Size(200, 24) };
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "充值", Location = new Point(80, 86), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "取消", Location = new Point(190, 86), Size = new Size(100, 40) };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] {
                new Label() { Text = "手机号", Location = new Point(10, 14), Size = new Size(75, 24) }, txtMobile,
                new Label() { Text = "充值金额", Location = new Point(10, 48), Size = new Size(75, 24) }, txtAmount,
                btnOk, btnCancel });
            this.ClientSize = new Size(300, 136);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmCaiYangAli";
            this.Text = "支付宝充值";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal amount = Utils.ToDecimal(txtAmount.Text.Trim());
            if (txtMobile.Text.Trim() == string.Empty || amount <= 0)
            {
                MessageBoxEx.Show(this, "请输入手机号和充值金额！");
                return;
            }
            SetupPayInfo payinfo = BizPay.GetPayInfo();
            CYPayConfig payConfig = new CYPayConfig()
            {
                AppId = payinfo.CYAppId,
                storeCode = payinfo.CYStoreCode,
                macAddr = payinfo.CYMacAddr,
                AppKey = payinfo.CYAppKey,
                uid = Guid.NewGuid().ToString().Replace("-", "").ToLower(),
                orderNo = Guid.NewGuid().ToString().Replace("-", "").ToLower(),
                amount = amount,
                mobile = txtMobile.Text.Trim(),
                payType = CYPayType.CYAlipay
            };
            this.Cursor = Cursors.WaitCursor;
            PayResult result = new CYPayApi(payConfig).GetPayResult(payConfig);
            this.Cursor = Cursors.Default;
            if (!result.status)
            {
                MessageBoxEx.Show(this, "充值失败：" + result.msg);
                return;
            }
            MessageBoxEx.Show(this, "充值成功！" + result.msg);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
