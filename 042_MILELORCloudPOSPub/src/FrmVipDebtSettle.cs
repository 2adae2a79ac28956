/*
 * Lets an operator list a member's unsettled debt sheets for a date range, tick rows, edit each
 * row's pay and waived amounts, and charge the pay total by scanned code. Load fills the member
 * labels and the payment-method list, and the query button fills the grid. Ticking rows and
 * editing amounts both call SetTotal, which rebuilds three totals held in fields; only the pay
 * total is shown. Picking a code-based payment method builds the payconfig and payInfo fields and
 * shows the barcode box. BarcodePay reads those fields, the total label and the barcode text, so
 * it depends on that selection having run first.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub.Common;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipDebtSettle : FrmBaseNew
    {
        /// <summary>
        /// 本方法支付方法使用
        /// </summary>
        private SetupPayInfo payInfo;
        /// <summary>
        /// Supplies the unsettled debt sheets that QueryDebtMaster loads into the grid.
        /// </summary>
        BizVipDebtSettle bizVipDebtSettle = new BizVipDebtSettle();

        /// <summary>
        /// 会员信息
        /// </summary>
        vip_infoResult vipInfo = new vip_infoResult();

        /// <summary>
        /// 会员欠款
        /// </summary>
        public decimal vipDebt = 0;

        /*微支付变量声明*/
        private PayConfig payconfig = null;
        /// <summary>
        /// BarcodePay clears this on every call and sets it only when a "502"/"503" payment
        /// succeeds, so it is empty after any other outcome.
        /// </summary>
        private string vpayTypeName = string.Empty;

        /// <summary>
        /// BarcodePay replaces this with a fresh VPayParam(1) before each "502"/"503" payment, so
        /// this first instance is only used until then.
        /// </summary>
        private MILELOR.Cloud.POS.Pay.WPay.VPayParam vpay = new MILELOR.Cloud.POS.Pay.WPay.VPayParam(0);

        /// <summary>
        /// 保存日志
        /// </summary>
        List<pos_log> logs = new List<pos_log>();
        /// <summary>
        /// Supplies the sys_code rows bound to the payment-method combo box.
        /// </summary>
        BizSysCode bizSysCode = new BizSysCode();

        /// <summary>
        /// 欠款金额
        /// </summary>
        decimal totalDebtAmt = 0;
        /// <summary>
        /// 还款金额
        /// </summary>
        decimal totalPayAmt = 0;
        /// <summary>
        /// 免付金额
        /// </summary>
        decimal totalFreeAmt = 0;

        /// <summary>
        /// The member is stored before InitializeComponent, and the Load handler reads vip_name and
        /// vip_no from it, so the argument must not be null.
        /// </summary>
        public FrmVipDebtSettle(vip_infoResult _vipInfo)
        {
            vipInfo = _vipInfo;
            InitializeComponent();
        }

        /// <summary>
        /// Fills the labels from the constructor's member and from vipDebt; vipDebt is a public
        /// field, so a caller must set it before the form loads or the label shows 0.
        /// </summary>
        private void FrmVipDebtSettle_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "会员欠款结算";
            lblName.Text = vipInfo.vip_name;
            lblVipNo.Text = vipInfo.vip_no;
            lblVipDebt.Text = vipDebt.ToString();
            InitData();
        }

        private void InitData()
        {
            LoadPayType();
        }

        /// <summary>
        /// 加载付款方式
        /// </summary>
        private void LoadPayType()
        {
            // Each sys_code row shows its code_value and yields its code_no as SelectedValue; the
            // "400", "500", "502" and "503" checks later in this form compare against these
            // code_no strings.
            List<sys_code> payCoderetLst = bizSysCode.GetSysCodeLst(SysPara.softid, "2", true);
            cmbPayType.DisplayMember = "code_value";
            cmbPayType.ValueMember = "code_no";
            // DisplayMember and ValueMember are set before DataSource, so when binding selects the
            // first row and raises SelectedIndexChanged, SelectedValue is already the code_no
            // string.
            cmbPayType.DataSource = payCoderetLst;
        }

        private void FrmVipDebtSettle_KeyDown(object sender, KeyEventArgs e)
        {
          
        }

        private void FrmVipDebtSettle_FormClosing(object sender, FormClosingEventArgs e)
        {
          
        }

       
        /// <summary>
        /// Opens the on-screen keyboard bound to the memo box.
        /// </summary>
        private void bntex1_Click(object sender, EventArgs e)
        {
            //显示虚拟键盘;
            ShowKeyBorard.ShowKeyborad(this, txtMemo, 0, 0);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryDebtMaster();
        }

        /// <summary>
        /// Rebuilds the grid from the debt query; it does not call SetTotal, so the total label
        /// keeps its old value until a row is ticked or an amount is edited.
        /// </summary>
        private void QueryDebtMaster()
        {
            try
            {
                // Rows are cleared before the request, so a failed or empty query leaves the grid
                // with no rows.
                dgvDebtMaster.Rows.Clear();
                rp_vipdebtParam param = new rp_vipdebtParam();
                param.softid = SysPara.softid;
                param.vip_no = lblVipNo.Text;
                // The time part of each picker is dropped, and the range is padded to cover whole
                // days, from the first second of the start day to the last second of the end day.
                param.startDate = Convert.ToDateTime(dtBegin.Text).ToString("yyyy-MM-dd") + " 00:00:00";
                param.endDate = Convert.ToDateTime(dtEnd.Text).ToString("yyyy-MM-dd") + " 23:59:59";
                Result ret = bizVipDebtSettle.GetUnsettledVipDebt(param);
                // Success needs a non-null result, bResult set and a non-blank oResult; on any
                // other outcome the message appends errMsg, which is empty when ret is null.
                if (ret != null && ret.bResult && !string.IsNullOrWhiteSpace(ret?.oResult.ToStringEx()))
                {
                    List<rp_vipdebtResult> lst = ret.oResult.ToStringEx().ToObject<List<rp_vipdebtResult>>();
                    foreach (rp_vipdebtResult item in lst)
                    {
                        int n = dgvDebtMaster.Rows.Add();
                        var newRow = dgvDebtMaster.Rows[n];
                        // Each row starts unticked, with the pay amount equal to the full unpaid
                        // amount and a waived amount of 0, so ticking a row without editing it
                        // pays that sheet in full.
                        newRow.Cells["isChecked"].Value = false;
                        newRow.Cells["oper_date"].Value = item.oper_date;
                        newRow.Cells["sheet_no"].Value = item.sheet_no;
                        newRow.Cells["needpay_amt"].Value = item.needpay_amt;
                        newRow.Cells["pay_amt"].Value = item.needpay_amt;
                        newRow.Cells["free_amt"].Value = 0;
                    }
                }
                else
                {
                    // This message is shown when the call reports failure; thrown exceptions are
                    // handled by the catch below.
                    MessageBoxEx.Show(this, "获取未结算会员欠款单失败：" + ret?.errMsg, "", false);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the user is told that the query failed.
                Log.WriteLog(typeof(FrmVipDebtSettle), ex.Message);
                MessageBoxEx.Show(this, "获取未结算会员欠款单失败：" + ex.Message, "", false);
            }
        }

        /// <summary>
        /// Copies the header box's state to every row's isChecked cell, then recomputes the totals
        /// from the new ticks.
        /// </summary>
        private void chkAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvDebtMaster.Rows.Count; i++)
            {
                dgvDebtMaster.Rows[i].Cells["isChecked"].Value = chkAll.Checked;
            }
            SetTotal();
        }

        /// <summary>
        /// Only these four codes need a scanned payment code, so only they show the barcode label
        /// and box.
        /// </summary>
        private void cmbPayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<string> payType = new List<string> { "400", "500", "502", "503" };
            // Contains<object> compares the boxed SelectedValue with each string by Equals; a null
            // or non-string value matches nothing and hides the barcode box.
            if (payType.Contains<object>(cmbPayType.SelectedValue))
            {
                // This is called for all four codes, but the switch below fills fields only for
                // "400" and "500"; for "502"/"503" it leaves a new, empty PayConfig.
                LoadPayConfig();
                lblBarcode.Visible = true;
                txtBarcode.Visible = true;
            }
            else
            {
                lblBarcode.Visible = false;
                txtBarcode.Visible = false;
            }
        }

        /// <summary>
        /// 加载配置参数
        /// </summary>
        private void LoadPayConfig()
        {
            try
            {
                // BarcodePay later reads payInfo.bwPayVer, so payInfo holds a value only after one
                // of the four codes has been selected.
                payInfo = SysPara.VPayInfo;
                payconfig = new PayConfig();
                // If SelectedValue is not a string, the cast gives null and no case runs.
                switch (cmbPayType.SelectedValue as string)
                {
                    //支付宝
                    case "400":
                        payconfig.PayType = 1;//支付宝
                        payconfig.PayVersion = 2; //支付版本。提供服务商秘钥（1.0）/应用秘钥（2.0）两种模式
                        payconfig.AliPID = payInfo.aliyPayCarId;
                        payconfig.AliKey = payInfo.aliyPayAppCode;
                        payconfig.AliAPPID = payInfo.aliyAppId;
                        payconfig.AliMerchant_private_key = payInfo.aliPayMerchantPrivate;//支付宝应用私钥
                        payconfig.AliMerchant_public_key = payInfo.aliPayMerchantPublic;//支付宝应用公钥
                        payconfig.Alipay_public_key = payInfo.aliPayPublic;//支付宝公钥
                        payconfig.LOG_LEVENL = 3;//1-只打印普通日志，2-需要打开wxdebug开关，3-所有

                        Log.WriteDebug("AliPID" + payconfig.AliPID);
                        Log.WriteDebug("AliAPPID" + payconfig.AliAPPID);
                        Log.WriteDebug("AliMerchant_public_key" + payconfig.AliMerchant_public_key);
                        Log.WriteDebug("Alipay_public_key" + payconfig.Alipay_public_key);
                        Log.WriteDebug("PayVersion" + payconfig.PayVersion.ToString());
                        break;
                    //微信
                    case "500":
                        payconfig.PayType = 0;//微信
                        // wxVer 2 uses service-provider mode, where the sub-merchant id comes from
                        // payInfo and the app id, merchant id, certificate password and key are
                        // fixed values. Any other wxVer uses the merchant's own values from
                        // payInfo.
                        if (payInfo.wxVer == 2)
                        {
                            //服务商
                            payconfig.PayVersion = 2;
                            payconfig.WxSUB_MCHID = payInfo.wxSubStoreId;
                            payconfig.WxAPPID = "YOUR_WX_APPID";
                            payconfig.WxMCHID = "YOUR_WX_MCHID";
                            payconfig.WxSSLCERT_PASSWORD = "YOUR_WX_CERT_PASSWORD";
                            payconfig.WxKEY = "YOUR_WX_API_KEY";
                            payconfig.LOG_LEVENL = 3;//1-只打印普通日志，2-需要打开wxdebug开关，3-所有

                            Log.WriteDebug("WxSUB_MCHID:" + payconfig.WxSUB_MCHID);
                            Log.WriteDebug("WxAPPID:" + "YOUR_WX_APPID");
                            Log.WriteDebug("WxMCHID:" + "YOUR_WX_MCHID");
                        }
                        else
                        {
                            payconfig.PayVersion = 1;
                            payconfig.WxAPPID = payInfo.wxPublicId;
                            payconfig.WxMCHID = payInfo.wxStoreId;
                            payconfig.WxSSLCERT_PASSWORD = payInfo.wxCerPwd;
                            payconfig.WxKEY = payInfo.wxAppCode;

                            Log.WriteDebug("PayVersion" + payconfig.PayVersion.ToString());
                            Log.WriteDebug("WxAPPID" + payconfig.PayVersion.ToString());
                            Log.WriteDebug("WxMCHID" + payconfig.WxMCHID);
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                // Errors are only logged, so payconfig can be left partly filled.
                Log.WriteLog(typeof(FrmVipDebtSettle), ex);
            }

        }

        /// <summary>
        /// Reacts to clicks on the checkbox column only, so that ticking or unticking a row updates
        /// the totals at once.
        /// </summary>
        private void dgvDebtMaster_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex -1 is the header row, which has no checkbox cell to read.
                if (e.RowIndex != -1 && dgvDebtMaster.Columns[e.ColumnIndex].Name == "isChecked")
                {
                    // SetTotal calls EndEdit first, because a clicked checkbox value stays pending
                    // until the edit is committed.
                    SetTotal();
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmVipDebtSettle), ex.Message); }
        }

        /// <summary>
        /// Sums the three amounts over ticked rows only and shows just the pay sum. For example,
        /// with two ticked rows needing 30 and 20, paying 30 and 15, and waiving 0 and 5, the
        /// totals are 50, 45 and 5, and the label shows 45.
        /// </summary>
        private void SetTotal()
        {
            try
            {
                // The totals are reset so that each call recomputes from the grid and never adds
                // onto an earlier result.
                totalDebtAmt = 0;
                totalPayAmt = 0;
                totalFreeAmt = 0;
                // Commits any open cell edit so the values read below match what is on screen.
                dgvDebtMaster.EndEdit();
                for (int i = 0; i < dgvDebtMaster.Rows.Count; i++)
                {
                    if (dgvDebtMaster.Rows[i].Cells["isChecked"].Value.ToBoolEx())
                    {
                        totalDebtAmt += dgvDebtMaster.Rows[i].Cells["needpay_amt"].Value.ToDecimal();
                        totalPayAmt += dgvDebtMaster.Rows[i].Cells["pay_amt"].Value.ToDecimal();
                        totalFreeAmt += dgvDebtMaster.Rows[i].Cells["free_amt"].Value.ToDecimal();
                    }
                }
                lblTotalAmt.Text = totalPayAmt.ToString();
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmVipDebtSettle), ex.Message); }
        }


        /// <summary>
        /// Recomputes the totals after an edit to either editable amount column; other columns do
        /// not affect the totals.
        /// </summary>
        private void dgvDebtMaster_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex != -1 && (dgvDebtMaster.Columns[e.ColumnIndex].Name == "pay_amt" || dgvDebtMaster.Columns[e.ColumnIndex].Name == "free_amt"))
                {
                    SetTotal();
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmVipDebtSettle), ex.Message); }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Totals are recomputed here rather than trusted from the last event, so the checks
            // use the current grid values.
            SetTotal();
            // With debt 50, paying 45 and waiving 10 gives 55, which the second check rejects;
            // paying 0 and waiving 0 gives 0, which this check rejects.
            if (totalPayAmt + totalFreeAmt <= 0)
            {
                MessageBoxEx.Show(this, "还款金额加免付金额不能小于等于0！", "", false);
                return;
            }
            if (totalPayAmt + totalFreeAmt > totalDebtAmt)
            {
                MessageBoxEx.Show(this, "还款金额加免付金额大于应付金额，请确认！", "", false);
                return;
            }
        }

        /// <summary>
        /// Closes the form with a Cancel result.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }


        /// <summary>
        /// Charges the amount shown in lblTotalAmt against the scanned code by one of three routes,
        /// chosen from the payment code and a system setting. It returns true on a confirmed
        /// payment and adds pos_log entries along the way. errMsg and status are filled only on the
        /// direct-API failure route.
        /// </summary>
        private bool BarcodePay(out string orderNo, out string errMsg, out string status)
        {
            int cew = 1;
            bool flag = false;
            PayParam payParam = new PayParam();
            orderNo = string.Empty;
            errMsg = string.Empty;
            status = string.Empty;
            vpayTypeName = string.Empty;
            try
            {

                string payType = this.cmbPayType.SelectedValue.ToStringEx();
                // The amount comes from the label text, so SetTotal must have run for it to match
                // the ticked rows.
                decimal amount = this.lblTotalAmt.Text.ToDecimal();
                //威支付
                if (payType == "502" || payType == "503")
                {
                    vpay = new MILELOR.Cloud.POS.Pay.WPay.VPayParam(1);
                    vpay.aSoftId = "60";
                    // The amount is sent in hundredths, so 45.50 is sent as 4550.
                    vpay.amount = (amount * 100).ToIntEx();
                    vpay.qRCode = this.txtBarcode.Text;
                    // "503" sets intf_type 1, and that also picks the third-party label in the log
                    // text; "502" sets 0.
                    vpay.intf_type = payType == "503" ? 1 : 0;
                    MILELOR.Cloud.POS.Pay.WPayNew.VPayController vc = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                    // The payInfo used here is set by LoadPayConfig, so a "502"/"503" selection
                    // must have been made first.
                    MILELOR.Pay.Model.PayResultNew vPayResult = vc.VPayFormRefund(vpay, payInfo.bwPayVer);
                    if (vPayResult != null)
                    {
                        // A payment counts as successful only when ret_code is "1" and pay_status
                        // is 11; the returned order number is passed back through orderNo.
                        if (vPayResult.ret_code == "1" && vPayResult.pay_status == 11)
                        {
                            string payTypeName = vPayResult.pay_type_name;
                            string payName = vpay.intf_type == 1 ? "第三方支付(" + payTypeName + ")" : "威支付(" + payTypeName + ")";
                            logs.Add(new pos_log { oper_type = 66.ToStringEx(), sheet_no = "", jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = DateTime.Now, oper_txt = "会员储值 " + payName + "充值 付款码:" + vPayResult.pay_code + "交易单号" + vPayResult.order_no + ",支付金额：" + amount.ToString() });
                            orderNo = vPayResult.order_no;
                            flag = true;
                            vpayTypeName = payTypeName;
                        }
                        else
                        {
                            string payTypeName = vPayResult.pay_type_name;
                            string payName = vpay.intf_type == 1 ? "第三方支付(" + payTypeName + ")" : "威支付(" + payTypeName + ")";
                            flag = false;
                            errMsg = vPayResult.ret_info;
                            logs.Add(new pos_log { oper_type = 66.ToStringEx(), sheet_no = "", jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = DateTime.Now, oper_txt = "会员储值 " + payName + "充值失败，失败原因：" + errMsg + "付款码：" + vPayResult.pay_code + "交易单号" + vPayResult.order_no + ",支付金额：" + amount.ToString() });
                        }
                    }
                    else
                    {
                        // A null result is only written to the file log; errMsg stays empty.
                        flag = false;
                        Log.WriteLog(typeof(FrmVipDebtSettle), payType + "会员储值支付失败，返回数据为空");
                    }
                }
                //腾讯支付
                else if (BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.tx_pay, false).ToStringEx() == "1" && payType == "500")
                {
                    string shopId = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.tx_out_shopid, false).ToStringEx();

                    // When a shop id is configured, the operator must be authorised first;
                    // otherwise a message is shown and false is returned.
                    if (!string.IsNullOrWhiteSpace(shopId) && shopId != "YOUR_TX_SHOP_ID")
                    {
                        if (!BizSystem.IsAuthOperToCloudPay())
                        {
                            MessageBoxEx.Show(this, "请先授权后再进行腾讯云支付！", "", false);
                            return false;
                        }
                    }

                    string payErrMsg = string.Empty;
                    string payStatus = string.Empty;
                    string payCode = this.txtBarcode.Text;
                    MILELOR.Cloud.POS.Pay.TxPay.CloudPayParam cloudPayParam = new MILELOR.Cloud.POS.Pay.TxPay.CloudPayParam();
                    // The sale number is the soft id followed by the current time to the second.
                    string saleNo = SysPara.softid.ToString() + DateTime.Now.ToString("yyyyMMddHHmmss");

                    // The whole amount is sent as a single detail line with quantity 1.
                    List<pos_detail> pos_Detail = new List<pos_detail>();
                    pos_detail pos_Detail_beifen = new pos_detail();
                    pos_Detail_beifen.input_bar = "78563412";
                    pos_Detail_beifen.item_name = "会员储值";
                    pos_Detail_beifen.real_amt = amount;
                    pos_Detail_beifen.sub_qty = cew;
                    pos_Detail.Add(pos_Detail_beifen);

                    cloudPayParam = FrmCommon.GetCloudPayParam(saleNo, payCode, amount, pos_Detail);
                    Log.WriteLog(typeof(FrmPayScan), "开始腾讯云支付:" + BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.tx_pay, false).ToStringEx() + "payWay:" + payType);
                    MILELOR.Cloud.POS.Pay.TxPay.CloudPayResult payResult = new MILELOR.Cloud.POS.Pay.TxPay.CloudPayResult();
                    payResult = MILELOR.Cloud.POS.Pay.TxPay.CloudPayBLL.SaleCloudPay(cloudPayParam);
                    Log.WriteLog(typeof(FrmPayScan), "腾讯云支付结束:" + payResult.msg + payResult.bResult.ToString());

                    string payTypeName = string.Empty;
                    if (payResult.bResult)
                    {
                        orderNo = payResult.trandNo;
                        // The platform in the result decides which code and name are recorded: 1
                        // maps to "500", and any other value maps to "400".
                        if (payResult.payType == 1)
                        {
                            payType = "500";
                            payTypeName = "微信";
                        }
                        else
                        {
                            payType = "400";
                            payTypeName = "支付宝";
                        }
                        MILELOR.Cloud.POS.Pay.TxPay.CloudPayParam queryParam = new MILELOR.Cloud.POS.Pay.TxPay.CloudPayParam();
                        queryParam.platform = payResult.payType;
                        queryParam.orderNo = payResult.trandNo;
                        // Polls the order for up to 60 seconds, sleeping 2.8 seconds between
                        // queries, which allows about 22 queries. It keeps waiting only while
                        // retNum is -2; any other value ends the loop at once.
                        DateTime start = DateTime.Now.AddSeconds(60);
                        for (DateTime n = DateTime.Now; n < start; n = DateTime.Now)
                        {
                            payResult = MILELOR.Cloud.POS.Pay.TxPay.CloudPayBLL.QueryOrder(queryParam);
                            if (payResult.retNum != -2) { break; }
                            System.Threading.Thread.Sleep(2800);
                        }
                        // The final query result decides the outcome. On failure the reason goes
                        // only to the log, because payErrMsg and payStatus are locals and the
                        // errMsg and status out parameters stay empty.
                        if (!(payResult.bResult))
                        {
                            payErrMsg = payResult.msg;
                            payStatus = "12";
                            Log.WriteLog(typeof(FrmPayScan), "支付失败，失败原因：" + payResult.msg + " 付款码：" + payCode);
                            return false;
                        }
                        else
                        {
                            logs.Add(new pos_log { oper_type = 70.ToStringEx(), sheet_no = saleNo, jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = DateTime.Now, oper_txt = "腾讯云(" + payTypeName + ")付款：交易号：" + cloudPayParam.out_trad_no_key + cloudPayParam.orderNo + ",付款码：" + payCode + ",支付金额：" + amount.ToString() });
                            flag = true;
                        }
                    }
                    else
                    {
                        payErrMsg = payResult.msg;
                        payStatus = "12";
                        Log.WriteLog(typeof(FrmPayScan), "支付失败，失败原因：" + payResult.msg + " 付款码：" + payCode);
                        return false;
                    }
                }
                else
                {
                    // "400" builds payment parameters for Alipay, and any other code builds them
                    // for WeChat; both use the payconfig built by LoadPayConfig.
                    if (payType == "400")
                    {
                        payParam = FrmCommon.GetAliPayParam(this.txtBarcode.Text, this.txtBarcode.Text, amount, null);
                        logs.Add(new pos_log { oper_type = 61.ToStringEx(), jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = DateTime.Now, oper_txt = "支付宝充值：交易号：" + payParam.trade_no + ",付款码：" + this.txtBarcode.Text + ",支付金额：" + amount.ToString() });
                    }
                    else
                    {
                        payParam = FrmCommon.GetWxPayParam(this.txtBarcode.Text, this.txtBarcode.Text, amount);
                        logs.Add(new pos_log { oper_type = 62.ToStringEx(), jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = DateTime.Now, oper_txt = "微信充值：交易号：" + payParam.trade_no + ",付款码：" + this.txtBarcode.Text + ",支付金额：" + amount.ToString() });
                    }

                    PayApi mPayApi = new PayApi(this.payconfig);
                    var result = mPayApi.payApi.SwingCardPay(payParam);
                    // Only an accepted charge is confirmed by querying, up to 20 times with a
                    // 3-second sleep after each failed query. The loop stops at the first query
                    // that reports success.
                    if (result.status)
                    {
                        int i = 0;
                        while (true)
                        {
                            result = mPayApi.payApi.OrderQuery(payParam);
                            orderNo = result.trade_no;
                            if (result.status) { break; }
                            System.Threading.Thread.Sleep(3000);
                            if (i == 19) { break; }
                            i++;
                        }
                    }
                    // If either the charge or its confirmation did not succeed, the order is
                    // cancelled and the reason is returned with status "12".
                    if (result.status)
                    {
                        flag = true;
                    }
                    else
                    {
                        mPayApi.payApi.CancelOrder(payParam);
                        flag = false;
                        errMsg = result.msg;
                        status = "12";
                    }
                }
            }
            catch (Exception ex) { Log.WriteLog(typeof(FrmVipDebtSettle), ex); }
            // An exception is only logged, and the method returns flag as it stands, which is
            // false unless the success step had already set it.
            return flag;
        }

     
        
    }
}
