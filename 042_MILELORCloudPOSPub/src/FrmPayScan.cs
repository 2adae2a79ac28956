using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.TxPay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 扫码/储值卡支付界面：400支付宝、500微信（设置tx_pay为"1"时微信走腾讯云支付）条码付款，
    /// 502/503威支付，200会员储值卡，300银行卡（在银行终端刷卡，此处只记卡号）。付款成功返回OK，payId为支付凭证号（储值卡为会员卡号，银行卡为卡号），
    /// payAmt为实付金额（储值卡余额不足时为可用余额）；退货（sellWay为退货）时储值卡、银行卡可为负数，即退款。
    /// </summary>
    public partial class FrmPayScan : Form
    {
        #region 记录支付过程使用到当前会员卡号和密码信息
        /// <summary>
        /// 当前会员卡号
        /// </summary>
        public string vip_no = string.Empty;
        /// <summary>
        /// 当前会员密码
        /// </summary>
        public string vip_pass = string.Empty;
        /// <summary>
        /// 当前会员卡内部编号
        /// </summary>
        public string vipin_id = string.Empty;
        #endregion

        #region 支付界面使用属性
        /// <summary>
        /// 支付类型
        /// </summary>
        public string payWay { get; set; }
        /// <summary>
        /// 支付名称
        /// </summary>
        public string payWayName { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheetNo { get; set; }
        /// <summary>
        /// 单据日期
        /// </summary>
        public string orderDate { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal payAmt { get; set; }
        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal Payable { get; set; }
        /// <summary>
        /// 支付凭证号
        /// </summary>
        public string payId { get; set; }
        /// <summary>
        /// 会员信息
        /// </summary>
        public vip_infoResult vipinfo { get; set; }
        /// <summary>
        /// 支付明细列表（同一储值卡已付的金额从可用余额中扣除）
        /// </summary>
        public List<PayInfo> payDetail { get; set; }
        /// <summary>
        /// 销售方式
        /// </summary>
        public SellWay sellWay { get; set; }
        /// <summary>
        /// 扫描二维码（打开时填入付款码）
        /// </summary>
        public string ScanBarcode { get; set; }
        /// <summary>
        /// 销售明细
        /// </summary>
        public List<pos_detail> SaleDetail { get; set; }
        /// <summary>
        /// 本单已用储值卡付款的会员
        /// </summary>
        public List<string> HadPayVipInfo = new List<string>();
        /// <summary>
        /// 快速会员支付（会员已验证，不再验证密码）
        /// </summary>
        public bool isFastVipPay = false;
        #endregion

        private FrmBase frmBase = null;
        private PayConfig payconfig = null;
        private SetupPayInfo payInfo = null;

        public FrmPayScan(string _vip_no, string _vip_pass)
        {
            InitializeComponent();
            vip_no = _vip_no;
            vip_pass = _vip_pass;
        }

        public FrmPayScan(FrmBase from, string _vip_no, string _vip_pass)
            : this(_vip_no, _vip_pass)
        {
            frmBase = from;
        }

        private void FrmPayScan_Load(object sender, EventArgs e)
        {
            try
            {
                lblTitle.Text = string.IsNullOrWhiteSpace(payWayName) ? GetPayTitle(payWay) : payWayName;
                lblAmt.Text = "付款金额：" + payAmt.ToString("0.00");
                bool isVip = payWay == "200";
                lblPwd.Visible = txtVipPwd.Visible = isVip;
                if (isVip)
                {
                    txtbarcode.Text = vip_no;
                    if (!string.IsNullOrWhiteSpace(vip_pass))
                    {
                        txtVipPwd.Text = vip_pass;
                        txtVipPwd.Enabled = false;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(ScanBarcode))
                {
                    txtbarcode.Text = ScanBarcode;
                }
                LoadPayConfig();
                txtbarcode.Focus();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayScan), ex);
            }
        }

        private static string GetPayTitle(string payWay)
        {
            switch (payWay)
            {
                case "400": return "支付宝支付";
                case "500": return "微信支付";
                case "502":
                case "503": return "威支付";
                case "200": return "储值卡支付";
                case "300": return "银行卡支付";
                default: return "扫码支付";
            }
        }

        /// <summary>
        /// 支付宝、微信的接口配置（同FrmTKAdd）
        /// </summary>
        private void LoadPayConfig()
        {
            payInfo = BizPay.GetPayInfo();
            payconfig = new PayConfig();
            switch (payWay)
            {
                case "400":
                    payconfig.PayType = 1;//0微信1支付宝
                    payconfig.PayVersion = 2;
                    payconfig.AliPID = payInfo.aliyPayCarId;
                    payconfig.AliKey = payInfo.aliyPayAppCode;
                    payconfig.AliAPPID = payInfo.aliyAppId;
                    payconfig.AliMerchant_private_key = payInfo.aliPayMerchantPrivate;
                    payconfig.AliMerchant_public_key = payInfo.aliPayMerchantPublic;
                    payconfig.Alipay_public_key = payInfo.aliPayPublic;
                    payconfig.LOG_LEVENL = 3;
                    break;
                case "500":
                    payconfig.PayType = 0;
                    if (payInfo.wxVer == 2)
                    {
                        payconfig.PayVersion = 2;
                        payconfig.WxSUB_MCHID = payInfo.wxSubStoreId;
                        payconfig.WxAPPID = "YOUR_WX_APPID";
                        payconfig.WxMCHID = "YOUR_WX_MCHID";
                        payconfig.WxSSLCERT_PASSWORD = "YOUR_WX_SSLCERT_PASSWORD";
                        payconfig.WxKEY = "YOUR_WX_KEY";
                        payconfig.LOG_LEVENL = 3;
                    }
                    else
                    {
                        payconfig.PayVersion = 1;
                        payconfig.WxAPPID = payInfo.wxPublicId;
                        payconfig.WxMCHID = payInfo.wxStoreId;
                        payconfig.WxSSLCERT_PASSWORD = payInfo.wxCerPwd;
                        payconfig.WxKEY = payInfo.wxAppCode;
                    }
                    break;
            }
        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            Pay();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
            if (frmBase != null)
            {
                frmBase.Close();
            }
        }

        private void FrmPayScan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) Pay();
            else if (e.KeyCode == Keys.Escape) btnCancel_Click(sender, e);
        }

        private void ShowMsg(string msg)
        {
            lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
            lblMsg.Text = msg;
        }

        private void AddLog(int operType, string txt)
        {
            BizLog.AddLog(new pos_log
            {
                oper_type = operType.ToStringEx(),
                jh_no = SysPara.Jh,
                sheet_no = sheetNo,
                oper_id = SysPara.operId,
                oper_date = DateTime.Now,
                oper_txt = txt
            });
        }

        private void Pay()
        {
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！", "");
                return;
            }
            string barcode = txtbarcode.Text.Trim();
            if (string.IsNullOrWhiteSpace(barcode))
            {
                ShowMsg(payWay == "200" ? "请输入会员号" : payWay == "300" ? "请输入银行卡号!" : "请扫描付款码");
                return;
            }
            bool isRefund = sellWay == SellWay.退货 && (payWay == "200" || payWay == "300");
            if (payAmt <= 0 && !(isRefund && payAmt < 0))
            {
                ShowMsg("付款金额不正确");
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                bool ok = false;
                switch (payWay)
                {
                    case "400":
                    case "500":
                        if (payWay == "500" && Utils.ToStringEx(BizSystem.GetValue("tx_pay", false)) == "1")
                            ok = CloudPay(barcode);
                        else
                            ok = BarcodePay(barcode);
                        break;
                    case "502":
                    case "503":
                        ok = VPay(barcode);
                        break;
                    case "200":
                        ok = VipCardPay(barcode);
                        break;
                    case "300":
                        payId = barcode;
                        ok = true;
                        break;
                    default:
                        ShowMsg("不支持的付款方式：" + payWay);
                        break;
                }
                if (ok)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                ShowMsg(ex.Message);
                Log.WriteLog(typeof(FrmPayScan), ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 支付宝/微信条码付款：下单，成功后查询，失败则撤销
        /// </summary>
        private bool BarcodePay(string barcode)
        {
            PayParam param = payWay == "400" ? FrmCommon.GetAliPayParam(barcode, barcode, payAmt, SaleDetail) : FrmCommon.GetWxPayParam(barcode, barcode, payAmt);
            PayApi api = new PayApi(payconfig);
            if (api.payApi == null)
            {
                ShowMsg("支付配置不正确，无法支付");
                return false;
            }
            PayResult ret = api.payApi.SwingCardPay(param);
            if (ret.status)
            {
                ret = api.payApi.OrderQuery(param);
            }
            if (!ret.status)
            {
                api.payApi.CancelOrder(param);
                ShowMsg("支付失败，失败原因：" + ret.msg);
                return false;
            }
            payId = barcode;
            AddLog(payWay == "400" ? (int)OperType.AliBarcodePay : (int)OperType.WxBarcodePay,
                (payWay == "400" ? "支付宝付款" : "微信付款") + "：交易号：" + ret.trade_no + ",付款码：" + barcode + ",支付金额：" + payAmt);
            return true;
        }

        /// <summary>
        /// 腾讯云支付：下单后每2.8秒查询一次，最多60秒；付款成功后payWay为平台所回的支付方式（1微信500，否则支付宝400）
        /// </summary>
        private bool CloudPay(string barcode)
        {
            if (!BizSystem.IsAuthOperToCloudPay())
            {
                ShowMsg("请先授权后再进行腾讯云支付！");
                return false;
            }
            CloudPayParam cpay = FrmCommon.GetCloudPayParam(sheetNo, barcode, payAmt, SaleDetail);
            CloudPayResult cret = CloudPayBLL.SaleCloudPay(cpay);
            if (cret.bResult)
            {
                string tradeNo = cret.trandNo;
                CloudPayParam query = new CloudPayParam();
                query.platform = cret.payType;
                query.orderNo = tradeNo;
                DateTime end = DateTime.Now.AddSeconds(60);
                while (DateTime.Now < end)
                {
                    cret = CloudPayBLL.QueryOrder(query);
                    if (cret.retNum != -2)
                        break;
                    Thread.Sleep(2800);
                }
                if (cret.bResult)
                {
                    payId = tradeNo;
                    payWay = query.platform == 1 ? "500" : "400";
                    AddLog((int)OperType.WxBarcodePay, "腾讯云付款：交易号：" + cpay.out_trad_no_key + cpay.orderNo + ",付款码：" + barcode + ",支付金额：" + payAmt);
                    return true;
                }
            }
            ShowMsg("支付失败，失败原因：" + cret.msg);
            return false;
        }

        /// <summary>
        /// 威支付：成功状态为"11"，记下威支付流水（pos_t_vpay_sheet，按单退货据此退款）
        /// </summary>
        private bool VPay(string barcode)
        {
            VPayParam vpay = new VPayParam(0);
            vpay.aSoftId = "60";
            vpay.aVPayId = payInfo.bwPayNo;
            vpay.aVPayKey = payInfo.bwPayPwd;
            vpay.branchNo = SysPara.BranchNo;
            vpay.branchName = BizBranchInfo.GetBranchName(SysPara.BranchNo);
            vpay.posNo = SysPara.Jh;
            vpay.aUISkinName = "";
            vpay.aUILayoutStyle = "";
            vpay.orderNo = "1" + payInfo.bwPayNo + SysPara.BranchNo + DateTime.Now.ToString("yyMMddHHmmss") + new Random().Next(10000, 99999);
            vpay.amount = (payAmt * 100).ToIntEx();
            vpay.qRCode = barcode;
            vpay.operId = SysPara.operId;
            vpay.operName = SysPara.operName;
            vpay.operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            WPayResult wres = new VpayBLL().VPay(vpay);
            if (wres.bResult && wres.status == "11")
            {
                payId = vpay.orderNo;
                new BizSale().AddVPayInfo(new pos_t_vpay_sheet
                {
                    softid = SysPara.softid,
                    flow_no = sheetNo,
                    order_no = payId,
                    platorderno = wres.platOrderNo,
                    status_flag = wres.status,
                    pay_amt = payAmt,
                    oper_date = DateTimeEx.GetNowLongDate,
                    pay_way = wres.payType
                });
                AddLog((int)OperType.PayAgain, "威支付付款：交易号：" + vpay.orderNo + ",付款码：" + barcode + ",支付金额：" + payAmt);
                return true;
            }
            ShowMsg("支付失败，失败原因：" + wres.msg);
            return false;
        }

        /// <summary>
        /// 储值卡付款：会员需有效、允许储值，密码正确（传入密码或快速会员支付时不再验证）；
        /// 可用余额（余额-保底金额-本单已用该卡付的金额）不足时只付可用余额；退货的负数金额退回卡内，不看余额
        /// </summary>
        private bool VipCardPay(string barcode)
        {
            if (!SysPara.VipNet)
            {
                ShowMsg("VIP服务处于离线模式，无法支付！");
                return false;
            }
            List<vip_infoResult> vipList = new BizVipInfo().GetVipInfos(barcode);
            vip_infoResult vip = vipList != null && vipList.Count > 0 ? vipList[0] : null;
            if (vip == null)
            {
                ShowMsg("会员号错误，请重新输入会员号");
                return false;
            }
            if (!vip.Is_Datevalid || vip.is_spare != "1")
            {
                ShowMsg("该会员卡已过期或不允许储值消费");
                return false;
            }
            bool isPass = !isFastVipPay && !(barcode == vip_no && !string.IsNullOrWhiteSpace(vip_pass));
            if (isPass && HashEncode.DePwd(txtVipPwd.Text) != vip.vip_pass)
            {
                ShowMsg("会员密码错误");
                return false;
            }
            decimal tmpPaid = 0;
            if (payDetail != null)
            {
                foreach (PayInfo item in payDetail)
                {
                    if (barcode == item.CardNo && item.PayType == "200")
                        tmpPaid += item.Paid;
                }
            }
            decimal usable = vip.spare_amt.ToDecimal() - vip.least_amt - tmpPaid;
            if (usable <= 0 && payAmt > 0)
            {
                ShowMsg("会员可用余额不足本次付款，余额为：" + vip.spare_amt + ",保底金额为：" + vip.least_amt);
                return false;
            }
            if (usable < payAmt)
                payAmt = usable;
            vipinfo = vip;
            vip_no = vip.vip_no;
            vipin_id = vip.vipin_id;
            payId = string.IsNullOrEmpty(vip.vipin_id) ? vip_no : vip.vipin_id;
            if (!HadPayVipInfo.Contains(vip_no))
                HadPayVipInfo.Add(vip_no);
            AddLog(63, "储值卡付款：会员卡号：" + barcode + ",支付金额：" + payAmt);
            return true;
        }
    }
}
