/*
 * Runs the payment form's startup sequence and its pay-type buttons, and posts tendered amounts
 * for scan-code payments, gift tokens and no-number tokens. Pay-type buttons are built from the
 * configured pay-type list: each button takes its pay-way code as its Name, and clicks and hotkeys
 * are routed by that Name to per-type handlers. Each handler fills the shared fields payWay,
 * tmpPayable, payId, cardNo and tokenNo, then calls Pay(false), then resets payWay to "100" and
 * clears the card and token fields. Vpay builds a scan-code request, records a successful reply in
 * the vpay sheet and the operation log, and hands back the amount and a payment description
 * through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Device;
using System.Diagnostics;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay;
using MILELOR.Pay.Model;
using MILELOR.Cloud.POS.Pay.WPayNew;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// Runs once when the form is shown, in a fixed order: pay buttons are laid out, exchange
        /// and preset payments are posted, a scanned barcode is routed to a handler, and
        /// member-based payments are applied last. Any exception is only logged, so a failure
        /// part-way leaves the earlier steps in place.
        /// </summary>
        private void FrmPay_Shown(object sender, EventArgs e)
        {
            try
            {
                // A member with a vip number turns isSync off before anything is posted.
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                {
                    isSync = false;
                }
                GetGridStyle();

                // For an exchange, the original purchase amount totalAmt is posted first as a
                // pay-way "100" line.
                if (sellWay == SellWay.Exchange && totalAmt > 0)
                {
                    // If totalAmt is greater than payable (for example 120 against 100), the
                    // cashier must confirm the refund; answering No closes the form with Cancel.
                    if (totalAmt > this.payable)
                    {
                        DialogResult dr = MessageBoxEx.Show(this, "换购金额小于原购货金额，确认给客户退款吗?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dr == System.Windows.Forms.DialogResult.No)
                        {
                            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                            return;
                        }
                    }
                    payWay = "100";
                    this.tmpPayable = this.totalAmt;
                    this.Pay(false);
                    payWay = "100";
                }
                // Replays every preset pos_pay entry through Pay(false), copying its way, amount,
                // memo, card number and type into the shared fields before each call.
                if (PosPay != null && PosPay.Count > 0)
                {
                    foreach (pos_pay item in PosPay)
                    {
                        payWay = item.pay_way;
                        this.tmpPayable = item.pay_amt.ToDecimal();
                        this.payId = item.pay_memo;
                        this.cardNo = item.card_no;
                        this.paytype = item.pay_type;
                        this.Pay(false);
                    }
                    // Resets the shared fields after the loop so that later payments don't reuse
                    // the last preset's card number or type.
                    payWay = "100";
                    cardNo = string.Empty;
                    this.paytype = string.Empty;
                }
                // A barcode already scanned before the form opened picks its handler from
                // configuration.
                if (!string.IsNullOrWhiteSpace(ScanBarcode))
                {
                    bool IsPayHq = false;
                    // IsPayHq is passed to BizSystem.GetValue when reading IsScanPay; when
                    // IsUseBwPayLocal is set, the branch value IsScanPay_Local is read instead.
                    if (BizSystem.GetValue("IsPayHq", false) == "1") IsPayHq = true;
                    string dr = "";
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal == true)
                        dr = BizSystem.GetBranchValueNew("IsScanPay_Local");
                    else dr = BizSystem.GetValue("IsScanPay", IsPayHq);
                    // The scan-pay route needs both the setting equal to "1" and pay way "502"
                    // enabled; SysPara.IsFastPay then chooses between the two scan handlers.
                    if (dr == "1" && BizCommon.GetPosPayWayIsUse("502"))
                    {
                        if (SysPara.IsFastPay)
                        {

                            btnSFPay_Click(sender, e);
                        }
                        else
                        {
                            btnBWPay_Click(sender, e);
                        }
                    }
                    else if (MILELOR.Utility.UtilityHandler.ToStringEx(BizSystem.GetValue("tx_pay", false)) == "1"
                        && BizCommon.GetPosPayWayIsUse("500"))
                    {
                        // Both this branch and the final else call btnBank_Click; only this one
                        // clears ScanBarcode afterwards.
                        btnBank_Click(sender, e);
                        ScanBarcode = null;
                    }
                    else
                        btnBank_Click(sender, e);
                }
                // Recharges are excluded from every member-based payment below.
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && BizCommon.GetPosPayWayIsUse("101") && sellWay != SellWay.Rechange)
                {//有会员时默认有会员礼券的获取礼券付款
                    TokenPay();
                }
                // At most one of the three member balances is applied, checked in the order
                // retu_amt, chg_amt, stored value; the stored-value case needs spare_amt minus
                // least_amt above zero (for example 100 - 20 = 80), or a recharge.
                if (vipInfo != null && vipInfo.retu_amt > 0 && sellWay != SellWay.Rechange && BizCommon.GetPosPayWayIsUse("203"))
                {
                    btnRetuPay();
                }
                else
                    if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.Rechange && BizCommon.GetPosPayWayIsUse("202"))
                    {//有会员时默认有零币的获取零币付款
                        btnChangePay();
                    }
                    else if ((vipInfo != null && vipInfo.is_spare == "1" && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.Rechange))
                        && BizCommon.GetPosPayWayIsUse("200"))
                    {//有会员时默认有会员储值卡的获取储值卡付款
                        bntVipPay_Click(sender, e);
                    }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Central router for pay-type clicks: payName may hold a pay-way code or an old button
        /// name, and both forms of the same type reach the same handler.
        /// </summary>
        private void PayTypeALLPay(object sender, EventArgs e)
        {
            // Practice mode blocks every pay type before routing.
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                return;
            }
            // Any payName not listed here does nothing.
            switch (payName)
            {
                case "400":
                case "btnZhifb":
                    btnZhifb_Click(sender, e);
                    break;
                case "500":
                case "btnWeiXin":
                    btnBank_Click(sender, e);
                    break;
                case "502":
                case "btnBWPay":
                    btnBWPay_Click(sender, e);
                    break;
                case "503":
                case "btnSFPay":
                    btnSFPay_Click(sender, e);
                    break;
                case "200":
                case "bntVipPay":
                    bntVipPay_Click(sender, e);
                    break;
                case "300":
                case "btnBank":
                    btnBank_Click_1(sender, e);
                    break;
                case "101":
                case "btnToken":
                    btnToken_Click(sender, e);
                    break;
                case "102":
                case "btnvipDebt":
                    btnvipDebt_Click(sender, e);
                    break;
                case "103":
                    btnNoNumToken_Click(sender, e);
                    break;
                // btnPayType_Click maps codes of 800 and above to this name, so every custom pay
                // type shares one handler.
                case "SelfPayType":
                    btnSelfPayType_Click(sender, e);
                    break;
                case "105":
                    bntCouponVerify_Click(sender, e);
                    break;
            }
        }

        #region 支付类型
        /// <summary>
        /// Shows one button in pnlPayType for each configured pay type, matching a button's Tag to
        /// the pay type's Sort value, then sizes the side panels around the total button width. If
        /// the list is null or empty, nothing changes.
        /// </summary>
        private void GetGridStyle()
        {
            List<PayTypeSetUpEx> payTypeList = BizPay.GetPayCardNew(false, false);
            if (payTypeList != null && payTypeList.Count > 0)
            {
                // Hides the old fixed buttons and clears the type flags before the loop sets flags
                // only for the types that are configured.
                HidenOldPayType();
                foreach (Control ctrl in pnlPayType.Controls)
                {
                    if (ctrl is Bntex)
                    {
                        var sortedList = payTypeList.OrderBy(k => k.Sort);
                        foreach (var sort in sortedList)
                        {
                            // The first pay type whose Sort equals the button's Tag configures it;
                            // a button with no match is left as it was.
                            if (ctrl.Tag.ToIntEx() == sort.Sort)
                            {
                                ctrl.Visible = true;
                                (ctrl as Bntex).ButtonText = sort.CardName;
                                // The button's Name becomes the pay-way code, which
                                // btnPayType_Click and SetHotKey later read to route clicks.
                                ctrl.Name = sort.CardNo;
                                (ctrl as Bntex).IsPay = sort.IsPay;
                                ctrl.Width = sort.Weight;
                                (ctrl as Bntex).HotKey = sort.HotKey;
                                if (sort.CardNo == "400")
                                    zhifubKey = true;
                                else if (sort.CardNo == "500")
                                    weiXinKey = true;
                                else if (sort.CardNo == "502")
                                    bwPayKwy = true;
                                else if (sort.CardNo == "503")
                                    sfPayKey = true;
                                else if (sort.CardNo == "200")
                                    vipPayKey = true;
                                else if (sort.CardNo == "300")
                                    bankPayKey = true;
                                else if (sort.CardNo == "101")
                                    giftTokeKey = true;
                                else if (sort.CardNo == "102")
                                    vipQianKey = true;
                                //免扣券
                                else if (sort.CardNo == "105")
                                    couponVerify = true;
                                // allWidth is a field that adds up the widths of the shown buttons
                                // and feeds the layout below.
                                allWidth += sort.Weight;
                                break;
                            }
                        }
                    }
                }

                // Example: allWidth 500 gives distance 257 and tmp 128, so the left panel is 122
                // wide, the right 133, and pnlPayType 259.
                int distance = 768 - 11 - allWidth;
                int tmp = distance / 2;
                pnlLeft.Size = new System.Drawing.Size(tmp - 6, 77);
                pnlRight.Size = new System.Drawing.Size(tmp + 5, 77);
                pnlPayType.Size = new System.Drawing.Size(distance + 2, 77);
            }
        }
        // 付款类型被点击
        private void btnPayType_Click(object sender, EventArgs e)
        {
            // The clicked button's Name is the pay-way code set in GetGridStyle.
            payName = ((Bntex)sender).Name;
            // Example: a Name of "801" parses to 801, which is at least 800, so it routes to
            // SelfPayType; "400" routes as itself.
            if (payName.ToIntEx() >= 800)
                payName = "SelfPayType";
            PayTypeALLPay(sender, e);
        }
        // 自定义付款类型被点击
        private void btnSelfPayType_Click(object sender, EventArgs e)
        {
            // Clears the selection image on every pay-type button and unchecks every bank card
            // before marking the sender.
            foreach (Control ctrl in this.pnlPayType.Controls)
            {
                if (ctrl is Bntex)
                {
                    ctrl.BackgroundImage = null;
                }
            }
            foreach (Control ctrl in this.pnlBankCard.Controls)
            {
                (ctrl as UBankCard).Checked = false;
            }
            if (((Bntex)sender).BackgroundImage == null)
            {
                ((Bntex)sender).BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.choice;
                // The selected custom button's code becomes payWay; "100" is restored when it is
                // shown without the image.
                payWay = ((Bntex)sender).Name;
            }
            else
            {
                ((Bntex)sender).BackgroundImage = null;
                payWay = "100";
            }
        }
        /// <summary>
        /// Selects the pay-type button whose hotkey matches, ignoring case, and clears the image on
        /// every other button. A match on button "103" opens the no-number token dialog instead of
        /// toggling a selection.
        /// </summary>
        private void SetHotKey(string hotKey)
        {
            foreach (Control ctrl in this.pnlPayType.Controls)
            {
                if (ctrl is Bntex)
                {
                    string tmpHotKey = ((Bntex)ctrl).HotKey;
                    string tmpPayName = ((Bntex)ctrl).Name;
                    if (tmpPayName == "103" && tmpHotKey.ToUpper() == hotKey.ToUpper())
                        btnNoNumToken_Click(null, null);
                    else
                    {
                        // A matching button toggles: without an image it becomes selected and sets
                        // payWay to its Name; with an image it is deselected and payWay goes back
                        // to "100". If several buttons share a hotkey, the last one in control
                        // order sets payWay.
                        if (tmpHotKey.ToUpper() == hotKey.ToUpper())
                        {
                            if (((Bntex)ctrl).BackgroundImage == null)
                            {
                                ((Bntex)ctrl).BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.choice;
                                payWay = ((Bntex)ctrl).Name;
                            }
                            else
                            {
                                ((Bntex)ctrl).BackgroundImage = null;
                                payWay = "100";
                            }
                        }
                        else
                        {
                            ((Bntex)ctrl).BackgroundImage = null;
                        }
                    }
                }
            }
            // Bank-card selections are cleared on every hotkey press, whichever button matched.
            foreach (Control ctrl in this.pnlBankCard.Controls)
            {
                (ctrl as UBankCard).Checked = false;
            }
        }
        // 让老系统的付款按钮不显示
        private void HidenOldPayType()
        {
            // Resets the type flags together with hiding the buttons; GetGridStyle relies on this
            // so that flags from an earlier layout don't survive.
            this.btnBank.Visible = false;
            this.btnBWPay.Visible = false;
            this.btnZhifb.Visible = false;
            this.btnvipDebt.Visible = false;
            this.btnWeiXin.Visible = false;
            this.btnToken.Visible = false;
            this.bntVipPay.Visible = false;
            zhifubKey = false;
            weiXinKey = false;
            bwPayKwy = false;
            vipPayKey = false;
            vipQianKey = false;
            giftTokeKey = false;
            bankPayKey = false;
            sfPayKey = false;
        }
        #endregion
        #region 无卷礼券支付
        /// <summary>
        /// Pays with a token that has no number: the amount due is checked, FrmNoNumToken is
        /// opened, and the amount it returns is posted with a memo built from the token value and
        /// type.
        /// </summary>
        private void btnNoNumToken_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (Control ctrl in this.pnlPayType.Controls)
                {
                    if (ctrl is Bntex)
                    {
                        ctrl.BackgroundImage = null;
                    }
                }
                foreach (Control ctrl in this.pnlBankCard.Controls)
                {
                    (ctrl as UBankCard).Checked = false;
                }
                // isListen is off while the dialog is open; the cancel and exception paths turn it
                // back on.
                isListen = false;
                // The amount due comes from the label text, falling back to payable; for example,
                // an empty or zero label with payable 50 gives 50.
                decimal orderAmt = lblDais.Text.ToDecimal();
                if (orderAmt <= 0) orderAmt = payable;
                if (orderAmt <= 0)
                {
                    payWay = "100";
                    payId = string.Empty;
                    MessageBoxEx.Show(this, "无券号礼券支付，付款金额必须大于零！", "", false); return;
                }
                // The token pay-way code is set before the dialog opens, so every exit path below
                // resets it to "100".
                payWay = "103";
                using (FrmNoNumToken frmToken = new FrmNoNumToken())
                {
                    frmToken.orderAmt = orderAmt;
                    if (frmToken.ShowDialog() == DialogResult.OK)
                    {
                        this.tmpPayable = frmToken.chgAmt;
                        isSync = false;
                        // The memo records the token's face value and type number, not a card
                        // number; it is cleared again right after Pay(false).
                        this.payId = "礼券面值:" + frmToken.tokenValue.ToStringEx() + " 礼券类型编号:" + frmToken.cpType;
                        this.Pay(false);
                        payWay = "100";
                        this.payId = string.Empty;
                    }
                    else
                    {
                        payWay = "100";
                        cardNo = string.Empty; tokenNo = string.Empty;
                        isListen = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception cancels the token payment and resets the pay state to the default
                // way "100".
                isListen = true;
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！", "", false);
                cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        #endregion
        #region 威支付、支付宝、微信、第三方支付
        /// <summary>
        /// Sends one scan-code charge for vpayAmt and returns a Result whose bResult is true only
        /// on a confirmed reply. The parameters tmpPayable and payId hide the form fields of the
        /// same names, so on success the amount and description reach the caller's variables and
        /// not the fields.
        /// </summary>
        private Result Vpay(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            // Starts out as a failure, so a null reply or an exception returns this default
            // message.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "第三方支付支付失败";

            try
            {
                //威支付类
                SetupPayInfo payInfo = BizPay.GetPayInfo();
                VpayBLL vpaybll = new MILELOR.Cloud.POS.Pay.WPay.VpayBLL();
                //威支付接口类 
                VPayController rpc = new VPayController();
                Random rnd = new Random();
                //威支付请求类
                VPayParam rp = new VPayParam();
                //设置威支付请求类
                rp.aSoftId = SysPara.softid.ToStringEx();
                rp.aVPayId = payInfo.bwPayNo;
                MILELOR.Utility.Log.WriteDebug("payInfo.bwPayNo" + payInfo.bwPayNo);
                // The request key is the MD5 of a fixed prefix, the configured bwPayPwd and a
                // fixed suffix, computed by DEncrypt.GetMD5.
                string str = string.Format("{0}{1}{2}", "MILELOR", payInfo.bwPayPwd, "PAY_KEY_SALT_PLACEHOLDER");
                rp.aVPayKey = DEncrypt.GetMD5(str);
                rp.branchNo = SysPara.BranchNo;
                rp.branchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                rp.posNo = SysPara.Jh;
                rp.aUISkinName = "";
                rp.aUILayoutStyle = "";
                int platid = vpaybll.VpayGetPlatID();
                // The order number joins the platform id, GetVer(), the pay account, branch
                // number, a yyMMddHHmmss timestamp and a random number from 10000 to 99998, since
                // Random.Next excludes its upper bound.
                rp.orderNo = platid.ToString() + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + DateTime.Now.ToString("yyMMddHHmmss") + rnd.Next(10000, 99999).ToString();
                // The amount is sent in hundredths: 12.34 becomes 1234.
                rp.amount = (vpayAmt * 100).ToIntEx();
                rp.qRCode = ScanBarcode;
                rp.operId = SysPara.operId;
                rp.operName = SysPara.operName;
                rp.item_id = GetVer();//微收款
                rp.Type = 0; //1 货款结算 0 结账
                rp.operDate = operDate;
                // A recharge switches Type from 0 to 1.
                if (sellWay == SellWay.Rechange)
                    rp.Type = 1;

                // intf_type also chooses which of the two name prefixes the logs and payId use.
                rp.intf_type = payWay == "503" ? 1 : 0;  //"502 借记卡、信用卡（含跨行扫码）快钱 503 第三方支付"
                //商品清单
                if (payInfo.isItemSaleFunc == "1")
                {
                    // A goods list is attached only when isItemSaleFunc is "1".
                    List<goods_detail> goods_detailList = new List<goods_detail>();
                    foreach (var item in SaleDetail)
                    {
                        goods_detail detail = new goods_detail();
                        // Each goods id falls back in turn: input barcode, then item_subno, then
                        // item_id, used when the earlier value is empty or blank.
                        var goodsID = string.IsNullOrEmpty(item.input_bar) ? "" : item.input_bar;
                        if (goodsID.Trim() == "")
                        {
                            goodsID = string.IsNullOrEmpty(item.item_subno) ? "" : item.item_subno;
                        }
                        if (goodsID.Trim() == "")
                        {
                            goodsID = string.IsNullOrEmpty(item.item_id.Value.ToString()) ? "" : item.item_id.Value.ToString();
                        }
                        detail.goods_id = goodsID;
                        detail.goods_name = item.item_name;
                        // Unit price is sent in hundredths like the amount: 5.5 becomes 550.
                        detail.price = (decimal)(item.real_prc.ToDecimal() * 100).ToIntEx();
                        // Quantity passes through a two-decimal string format before being parsed
                        // back, so 2.5 is sent as 2.50.
                        detail.quantity = item.sub_qty.ToDecimal().ToDecimal().ToString("F2").ToDecimal();
                        goods_detailList.Add(detail);
                    }
                    rp.goods_detail = JsonHelp.ToString(goods_detailList);
                }
                //退款
                PayResultNew payrt = rpc.VPayFormRefund(rp);//退货
                // A null reply skips every branch and returns the default failure.
                if (payrt != null)
                {
                    string pname = payrt.pay_type_name;
                    string payname = rp.intf_type == 1 ? "第三方支付(" + pname + ")" : "威支付(" + pname + ")";
                    // Only ret_code "1" with pay_status 11 counts as paid and is written to the
                    // vpay sheet; ret_code "1" with any other status goes to the generic failure
                    // branch below.
                    if (payrt.ret_code == "1" && payrt.pay_status == 11)
                    {
                        if (payrt.pay_status == 11)
                        {
                            // The sheet row links the sale's SheetNo to the platform order and pay
                            // numbers so that the payment can be traced later.
                            pos_t_vpay_sheet vpay = new pos_t_vpay_sheet();
                            vpay.softid = SysPara.softid;
                            vpay.flow_no = SheetNo;//销售流水号
                            vpay.order_no = payrt.order_no;//流水号
                            vpay.platorderno = payrt.pay_no;//威支付平台流水号
                            vpay.status_flag = payrt.pay_status.ToStringEx();
                            vpay.pay_amt = vpayAmt;
                            vpay.oper_date = DateTimeEx.GetNowLongDate;
                            vpay.pay_way = payrt.pay_type.ToStringEx();
                            vpay.tpc_no = payrt.tpc_no;
                            BizSale biz = new BizSale();
                            biz.AddVPayInfo(vpay);
                            // Passes the charged amount and payment description back to the caller
                            // through the ref parameters.
                            tmpPayable = vpayAmt;
                            result.bResult = true;
                            pos_log log = new pos_log();
                            log.oper_type = ((int)LogType.Pay).ToStringEx();
                            log.sheet_no = SheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = payname + " 付款码:" + payrt.pay_code + "交易单号" + payrt.order_no + ",支付金额：" + vpayAmt.ToString();
                            BizLog.AddLog(log);
                            payId = payname + "交易单号" + payrt.order_no;
                        }
                        else
                        {
                            result.bResult = false;
                            result.errMsg = payrt.ret_info;

                            pos_log log = new pos_log();
                            log.oper_type = ((int)LogType.Pay).ToStringEx();
                            log.sheet_no = SheetNo;
                            log.jh_no = SysPara.Jh;
                            log.oper_id = SysPara.operId;
                            log.oper_date = DateTime.Now;
                            log.oper_txt = payname + "付款失败:" + payrt.ret_info + " 付款码:" + payrt.pay_code + "交易单号" + payrt.order_no + ",支付金额：" + vpayAmt.ToString();
                            BizLog.AddLog(log);
                        }
                    }
                    else if (payrt.ret_code == "2")//收银员确认成功
                    {
                        // A cashier-confirmed success is treated as paid but, unlike the status-11
                        // case, writes no vpay sheet row.
                        tmpPayable = vpayAmt;
                        payId = payname + "交易单号" + payrt.order_no;
                        result.bResult = true;
                        result.errMsg = "收银员人工确认成功";
                        pos_log log = new pos_log();
                        log.oper_type = ((int)LogType.Pay).ToStringEx();
                        log.sheet_no = SheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认成功：交易单号：" + payrt.order_no + ",付款码：" + payrt.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else if (payrt.ret_code == "3")//收银员确认失败
                    {
                        result.bResult = false;
                        result.errMsg = "收银员人工确认失败";
                        pos_log log = new pos_log();
                        log.oper_type = ((int)LogType.Pay).ToStringEx();
                        log.sheet_no = SheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = "收银员人工确认失败：交易单号：" + payrt.order_no + ",付款码：" + payrt.pay_code + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }
                    else
                    {
                        result.bResult = false;
                        result.errMsg = payrt.ret_info;

                        pos_log log = new pos_log();
                        log.oper_type = ((int)LogType.Pay).ToStringEx();
                        log.sheet_no = SheetNo;
                        log.jh_no = SysPara.Jh;
                        log.oper_id = SysPara.operId;
                        log.oper_date = DateTime.Now;
                        log.oper_txt = payname + "付款失败:" + payrt.ret_info + " 付款码:" + payrt.pay_code + "交易单号" + payrt.order_no + ",支付金额：" + vpayAmt.ToString();
                        BizLog.AddLog(log);
                    }


                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged with the message only, and the default failure result is
                // returned.
                Log.WriteLog(typeof(FrmPayScan), ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns "71" only when the trade is WeiShouKuan and an empty string otherwise, and this
        /// value appears both in the order number and as item_id.
        /// </summary>
        private static string GetVer()
        {
            string item_id = string.Empty;
            switch (SysPara.Trade)
            {
                case PosTrade.WeiShouKuan:
                    item_id = "71";
                    break;
            }

            return item_id;
        }

        #endregion
        #region 礼券付款
        /// <summary>
        /// Loads the gift tokens available at this branch into tList, keeps only the member's own
        /// tokens when a member is present, and removes any card id already in tokenList. Returns
        /// true only if at least one token is left, so a successful query that finds nothing also
        /// returns false.
        /// </summary>
        private bool GetVipTokenList(ref List<vip_tokenResult> tList)
        {
            bool result = false;
            Stopwatch sw = null;
            try
            {
                sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                // tList is replaced by an empty list before the query, so a failed query leaves it
                // empty and the finally block sees zero tokens.
                tList = new List<vip_tokenResult>();
                BizGiftToken biz = new BizGiftToken();
                vip_tokenParam vipToken = new vip_tokenParam();
                vipToken.softid = SysPara.softid;
                // The status filter is passed as one string holding a quoted list.
                vipToken.card_status = "'4','5','6'";
                vipToken.branch_jg = SysPara.BranchNo.ToStringEx();
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                    vipToken.vip_no = vipInfo.vip_no;
                Result ret = biz.GetGiftTokenList(vipToken);
                if (ret.bResult)
                {
                    tList = JsonHelp.ToObject<List<vip_tokenResult>>(ret.oResult.ToStringEx());
                    // The second vip_no filter is applied to the returned list in memory.
                    if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && tList.Count > 0)
                        tList = tList.Where(t => t.vip_no == vipInfo.vip_no).ToList();
                    sw.Stop();
                    Log.WriteDebug("运行时间:" + sw.Elapsed.TotalMilliseconds.ToString());
                }
                else
                {
                    MessageBoxEx.Show("查询礼券失败:可能服务查询失败", "错误代码" + ret.errMsg, false);
                    result = false;
                }

            }
            catch (Exception ex)
            {
                result = false;
                Log.WriteLog(typeof(FrmPay), ex.Message);
            }
            finally
            {
                // Runs on every path: card ids in tokenList are removed from the result, so a
                // token already listed there isn't offered again.
                if (tokenList.Count > 0 && tList != null && tList.Count > 0)
                {
                    foreach (var cardid in tokenList)
                    {
                        vip_tokenResult item = tList.Where(t => t.card_id == cardid).FirstOrDefault();
                        if (item != null)
                        {
                            tList.Remove(item);
                        }
                    }
                }
                // The return value is decided here from the filtered count alone, not from whether
                // the query succeeded.
                if (tList.Count > 0)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Gift-token payment: loads the usable tokens into retlist, checks the amount due, lets
        /// the cashier pick one in FrmShoppingToken, then posts its usable amount with the token
        /// number as cardNo.
        /// </summary>
        void TokenPay()
        {
            try
            {
                // Returns quietly when there are no tokens, so FrmPay_Shown can call this for
                // every member without showing an empty dialog.
                if (!GetVipTokenList(ref retlist))
                {
                    return;
                }
                // Same amount rule as the no-number token: the label amount, falling back to
                // payable, must be above zero.
                decimal orderAmt = lblDais.Text.ToDecimal();
                if (orderAmt <= 0) orderAmt = payable;
                if (orderAmt <= 0)
                {
                    MessageBoxEx.Show(this, "礼券支付，付款金额必须大于零！", "", false); return;
                }
                payWay = "101";
                // The dialog gets the loaded tokens, tokenList and the tokens already chosen in
                // checkTokenList, so it can account for tokens used earlier in this sale.
                FrmShoppingToken frmToken = new FrmShoppingToken(vipInfo, retlist, tokenList, null);
                frmToken.orderAmt = orderAmt;
                frmToken.checkTokenList = checkTokenList;
                if (frmToken.ShowDialog() == DialogResult.OK)
                {
                    this.tokenNo = frmToken.tokenNo;
                    // 可用礼券支付金额
                    this.tmpPayable = frmToken.chgAmt;
                    cardNo = this.tokenNo;
                    isSync = false;
                    // The chosen token is added to checkTokenList before posting, so later token
                    // dialogs in this sale receive it among the tokens already chosen.
                    checkTokenList.Add(retlist.Find(t => t.card_id == this.tokenNo));
                    this.Pay(false);
                    payWay = "100";
                    cardNo = string.Empty;
                    tokenNo = string.Empty;
                }
                else
                {
                    payWay = "100";
                    cardNo = string.Empty; tokenNo = string.Empty;
                    isListen = true;
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！", "", false);
                cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        #endregion
    }
}
