using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.TXYPay;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Pay;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 刷卡/扫码支付：输入本次支付金额(不超过应付 Payable)和卡号或付款码。
    /// 103 会员卡：按卡号查会员，核对密码和储值余额，确定后 vipinfo/vip_no 为该会员；
    /// 104 支付宝、105 微信及其它扫码方式：付款码经云支付(CloudPayBLL.SaleCloudPay)扣款，payId 为交易号；
    /// 101 银行卡：payId 为刷卡所得的卡号/凭证号。
    /// </summary>
    public class FrmPayScan : FormBase
    {
        private LabelEx lblPayable;
        private LabelEx lblAmt;
        private TextBoxEx txtAmt;
        private LabelEx lblCode;
        private TextBoxEx txtCode;
        private LabelEx lblPwd;
        private TextBoxEx txtPwd;
        private LabelEx lblTip;
        private ButtonEx btnPay;
        private ButtonEx btnEsc;

        /// <summary>
        /// 支付方式
        /// </summary>
        public string payWay = string.Empty;
        /// <summary>
        /// 单号
        /// </summary>
        public string sheetNo = string.Empty;
        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal Payable = 0;
        /// <summary>
        /// 本次支付金额
        /// </summary>
        public decimal payAmt = 0;
        /// <summary>
        /// 下单时间
        /// </summary>
        public string orderDate = string.Empty;
        /// <summary>
        /// 交易号(扫码)或卡号(银行卡)
        /// </summary>
        public string payId = string.Empty;
        /// <summary>
        /// 会员编号
        /// </summary>
        public string vip_no = string.Empty;
        /// <summary>
        /// 会员
        /// </summary>
        public vip_infoParam vipinfo = null;
        /// <summary>
        /// 本单已有的支付明细
        /// </summary>
        public List<PayInfo> payDetail = new List<PayInfo>();
        /// <summary>
        /// 本单菜品明细(扫码支付的商品描述)
        /// </summary>
        public List<pos_detail> SaleDetail = new List<pos_detail>();
        /// <summary>
        /// 卡号只读
        /// </summary>
        public bool FindReadOnly = false;
        /// <summary>
        /// 须先查到会员
        /// </summary>
        public bool FindVipInfo = false;

        public FrmPayScan(string cardNo, string pwd)
        {
            InitializeComponent();
            txtCode.Text = cardNo;
            txtPwd.Text = pwd;
        }

        private void InitializeComponent()
        {
            lblPayable = new LabelEx();
            lblAmt = new LabelEx();
            txtAmt = new TextBoxEx();
            lblCode = new LabelEx();
            txtCode = new TextBoxEx();
            lblPwd = new LabelEx();
            txtPwd = new TextBoxEx();
            lblTip = new LabelEx();
            btnPay = new ButtonEx();
            btnEsc = new ButtonEx();
            SuspendLayout();
            lblPayable.Font = new Font("微软雅黑", 12F);
            lblPayable.Location = new Point(30, 60);
            lblPayable.Size = new Size(300, 26);
            lblAmt.Text = "支付金额";
            lblAmt.Location = new Point(30, 100);
            lblAmt.Size = new Size(80, 24);
            txtAmt.Font = new Font("微软雅黑", 12F);
            txtAmt.Location = new Point(116, 96);
            txtAmt.Size = new Size(210, 29);
            txtAmt.TextType = 9;
            lblCode.Location = new Point(30, 140);
            lblCode.Size = new Size(80, 24);
            txtCode.Font = new Font("微软雅黑", 12F);
            txtCode.Location = new Point(116, 136);
            txtCode.Size = new Size(210, 29);
            txtCode.KeyDown += new KeyEventHandler(txt_KeyDown);
            lblPwd.Text = "密码";
            lblPwd.Location = new Point(30, 180);
            lblPwd.Size = new Size(80, 24);
            txtPwd.Font = new Font("微软雅黑", 12F);
            txtPwd.Location = new Point(116, 176);
            txtPwd.Size = new Size(210, 29);
            txtPwd.PasswordChar = '*';
            txtPwd.KeyDown += new KeyEventHandler(txt_KeyDown);
            lblTip.ForeColor = Color.Red;
            lblTip.Location = new Point(30, 214);
            lblTip.Size = new Size(300, 40);
            btnPay.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnPay.ButtonText = "支付";
            btnPay.Location = new Point(80, 262);
            btnPay.Size = new Size(88, 43);
            btnPay.Click += new EventHandler(btnPay_Click);
            btnEsc.BtnStyle = ButtonEx.ButtonStyle.Default;
            btnEsc.ButtonText = "取消";
            btnEsc.Location = new Point(192, 262);
            btnEsc.Size = new Size(88, 43);
            btnEsc.Click += new EventHandler(btnEsc_Click);
            ClientSize = new Size(360, 320);
            Controls.Add(lblPayable);
            Controls.Add(lblAmt);
            Controls.Add(txtAmt);
            Controls.Add(lblCode);
            Controls.Add(txtCode);
            Controls.Add(lblPwd);
            Controls.Add(txtPwd);
            Controls.Add(lblTip);
            Controls.Add(btnPay);
            Controls.Add(btnEsc);
            Name = "FrmPayScan";
            StartPosition = FormStartPosition.CenterScreen;
            Load += new EventHandler(FrmPayScan_Load);
            ResumeLayout(false);
        }

        private void FrmPayScan_Load(object sender, EventArgs e)
        {
            lblPayable.Text = "应付：" + Payable.ToString("0.00");
            txtAmt.Text = payAmt.ToString("0.00");
            bool isVip = payWay == "103";
            lblTitle.Text = isVip ? "会员卡支付" : (payWay == "101" ? "银行卡支付" : "扫码支付");
            lblCode.Text = isVip ? "会员卡号" : (payWay == "101" ? "卡号" : "付款码");
            lblPwd.Visible = txtPwd.Visible = isVip;
            txtCode.ReadOnly = FindReadOnly && !string.IsNullOrEmpty(txtCode.Text);
            txtCode.Focus();
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnPay_Click(sender, e);
        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            lblTip.Text = string.Empty;
            decimal amt = Utils.ToDecimal(txtAmt.Text.Trim());
            string code = txtCode.Text.Trim();
            if (amt <= 0 || amt > Payable)
            {
                lblTip.Text = "支付金额须大于0且不超过应付" + Payable.ToString("0.00");
                return;
            }
            if (string.IsNullOrEmpty(code))
            {
                lblTip.Text = "请输入" + lblCode.Text;
                return;
            }
            BizResult result;
            if (payWay == "103")
                result = VipPay(code, txtPwd.Text.Trim(), amt);
            else if (payWay == "101")
                result = new BizResult() { bResult = true, errMsg = code };
            else
                result = ScanPay(code, amt);
            if (!result.bResult)
            {
                lblTip.Text = result.errMsg;
                return;
            }
            payAmt = amt;
            if (payWay != "103") payId = result.errMsg;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 会员卡：查会员、核对密码和储值余额
        /// </summary>
        private BizResult VipPay(string cardNo, string pwd, decimal amt)
        {
            vip_infoParam param = new vip_infoParam();
            param.querType = "vip_no";
            param.querValue = cardNo;
            PageQueryResult<vip_infoParam> query = new BizVipInfo().Select(param);
            if (!query.bResult || query.LstResult == null || query.LstResult.Count == 0)
                return new BizResult() { bResult = false, errMsg = "会员不存在" + (string.IsNullOrEmpty(query.errMsg) ? "" : "：" + query.errMsg) };
            vip_infoParam vip = query.LstResult[0];
            if (Utils.ToStringEx(vip.vip_pass) != pwd)
                return new BizResult() { bResult = false, errMsg = "会员密码错误" };
            if ((vip.spare_cash ?? 0) < amt)
                return new BizResult() { bResult = false, errMsg = "储值余额不足，余额：" + (vip.spare_cash ?? 0).ToString("0.00") };
            vipinfo = vip;
            vip_no = vip.vip_no;
            return new BizResult() { bResult = true };
        }

        /// <summary>
        /// 扫码：付款码经云支付扣款，成功时 errMsg 带回交易号
        /// </summary>
        private BizResult ScanPay(string authCode, decimal amt)
        {
            CloudPayParam param = new CloudPayParam();
            param.author_code = authCode;
            param.orderNo = sheetNo;
            param.randNum = new Random().Next(100, 999);
            param.amount = Convert.ToInt32(amt * 100);
            param.detail = new List<goods_details>();
            CloudPayResult ret = CloudPayBLL.SaleCloudPay(param);
            if (!ret.bResult)
                return new BizResult() { bResult = false, errMsg = "支付失败：" + ret.msg };
            return new BizResult() { bResult = true, errMsg = ret.trandNo };
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
