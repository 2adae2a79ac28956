// FrmCaiYangWeiXin (Cloud POS): 微信充值, the CaiYang WeChat red-packet recharge that the sale
// screens open from their menu (064 FrmMain family and FrmMoreControll, ChildrenFrm.WeiXinRecharge;
// 003 FrmMain). Written from its callers and the CaiYang client (079 CYPayApi,
// CYPayType.CYWXRedTop): the cashier enters the customer's mobile number and the amount; the
// recharge goes to the CaiYang service with the shop's CaiYang settings (BizPay.GetPayInfo) and the
// QR code it answers with is shown for the customer to scan.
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
    public class FrmCaiYangWeiXin : FrmBase
    {
        private TextBox txtMobile;
        private TextBox txtAmount;
        private PictureBox picQRCode;
        private Bntex btnOk;
        private Bntex btnCancel;

        public FrmCaiYangWeiXin()
        {
            txtMobile = new TextBox() { Location = new Point(90, 12), Size = new Size(200, 24), MaxLength = 11 };
            txtAmount = new TextBox() { Location = new Point(90, 46), Size = new Size(200, 24) };
            btnOk = new Bntex() { Name = "btnOk", ButtonText = "充值", Location = new Point(80, 86), Size = new Size(100, 40) };
            btnCancel = new Bntex() { Name = "btnCancel", ButtonText = "关闭", Location = new Point(190, 86), Size = new Size(100, 40) };
            picQRCode = new PictureBox() { Location = new Point(50, 136), Size = new Size(200, 200), SizeMode = PictureBoxSizeMode.Zoom };
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.AddRange(new Control[] {
                new Label() { Text = "手机号", Location = new Point(10, 14), Size = new Size(75, 24) }, txtMobile,
                new Label() { Text = "充值金额", Location = new Point(10, 48), Size = new Size(75, 24) }, txtAmount,
                btnOk, btnCancel, picQRCode });
            this.ClientSize = new Size(300, 346);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmCaiYangWeiXin";
            this.Text = "微信充值";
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
                payType = CYPayType.CYWXRedTop
            };
            this.Cursor = Cursors.WaitCursor;
            PayResult result = new CYPayApi(payConfig).GetPayResult(payConfig);
            this.Cursor = Cursors.Default;
            if (!result.status)
            {
                MessageBoxEx.Show(this, "充值失败：" + result.msg);
                return;
            }
            picQRCode.Image = result.QRCode;
            btnOk.Enabled = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.DialogResult = picQRCode.Image == null ? DialogResult.Cancel : DialogResult.OK;
            this.Close();
        }
    }
}
