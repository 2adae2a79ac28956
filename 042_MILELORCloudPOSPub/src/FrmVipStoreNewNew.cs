/*
 * A dialog that adds to or takes from a member's stored-value balance, with optional scanned
 * payment, a gift amount, gift points, a transfer target for the gift and a printed receipt. Load
 * reads settings and member data, builds the payment buttons and selects the first one; Shown
 * loads recharge plans in the background into the right-hand panel and, when the amount is
 * restricted, into a combo box. Typing or picking an amount sets txtStore, and GetGiveAmt asks the
 * server for the matching gift amount. btnOper_Click validates and dispatches to AddStore or
 * SubStore; AddStore may first collect money through BarcodePay, then OpStore sends the encrypted
 * balance change and NetResut, on the UI thread, records pay lines, opens the cash drawer, repays
 * debt, prints and closes with OK. Fields such as selectPayType, barCodeNo, errMsg and retFlag
 * carry state between these steps, and the collected log entries and the print-count setting are
 * saved in FormClosing.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.TxPay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ResourcesEx.Properties;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipStoreNewNew : FrmBaseNew
    {
        /// <summary>
        /// Upper limit for one recharge, read in Load from the VIPCZTopAmt setting; a blank setting
        /// becomes 0, and every check only applies the cap when it is greater than 0, so 0 means no
        /// limit.
        /// </summary>
        public decimal VIPCZTopAmt { get; private set; }
        /// <summary>
        /// 会员现有储值
        /// </summary>
        public decimal vip_store = 0;
        /// <summary>
        /// Balance before the operation, parsed from lbloldStore in AddStore and SubStore; OpStore
        /// adds or subtracts the change from it to get the balance printed on the receipt.
        /// </summary>
        decimal vipOldInteg = 0;//原储值
        /// <summary>
        /// Written only by SubStore, where it feeds the log text; AddStore declares locals with the
        /// same names, so these fields are not updated on the add path.
        /// </summary>
        decimal fullAmt = 0;//充值金额
        decimal giveAmt = 0;//赠送金额
        /// <summary>
        /// Minimum balance that must remain after a subtraction, parsed from lblLeastAmt in
        /// SubStore.
        /// </summary>
        decimal leastAmt = 0;//保底金额
        /// <summary>
        /// Last amount committed by txtStore_Leave; comparing the box against it tells whether the
        /// amount changed and a new gift lookup is needed.
        /// </summary>
        decimal txt_Store = 0;

        /// <summary>
        /// Modal wait dialog shown while a 400/500 payment runs on a worker thread; it is closed
        /// through CloseWait by the worker or by CancelPay.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.FrmWait frmwait;
        /// <summary>
        /// Settings loaded from Config.xml in Load; they supply the receipt print count and the
        /// cash drawer setup, and are written back in FormClosing so a changed print count
        /// persists.
        /// </summary>
        SetupSet setupSet = null;
        /// <summary>
        /// Member passed to the constructor; the source for the header labels, the wx_openid sent
        /// with the balance change and the receipt's card number and name.
        /// </summary>
        vip_infoResult vipInfo = null;
        bool isBarcodePay = false;//是否是扫码支付
        /// <summary>
        /// Cleared when an add or subtract starts and set again when it ends or the user declines
        /// the confirmation.
        /// </summary>
        private bool isFinish = true;
        /// <summary>
        /// Payment account settings built by LoadPayConfig for codes 400 and 500; BarcodePay hands
        /// it to PayApi on the direct scan-payment path.
        /// </summary>
        PayConfig payconfig = null;
        /// <summary>
        /// Currently chosen payment method; its code_no drives every payment branch, and
        /// BarcodePay's cloud path rewrites it to 500 or 400 according to the wallet the customer
        /// actually used.
        /// </summary>
        sys_code selectPayType = new sys_code();//已选择的支付方式
        /// <summary>
        /// Every payment method built in Load, cash first; the first four get their own buttons and
        /// entries from index 4 onward go to the "more" dialog.
        /// </summary>
        List<sys_code> AllSysCodes = new List<sys_code>();//支持用的支付方式
        /// <summary>
        /// 条码
        /// </summary>
        private string barCodeNo = string.Empty;
        /// <summary>
        /// Error text from the last payment attempt; when it is non-empty after BarcodePay,
        /// AddStore offers the forced-recharge dialog.
        /// </summary>
        private string errMsg = string.Empty;
        /// <summary>
        /// Outcome of the payment step; AddStore only calls OpStore when it is true, and CancelPay
        /// sets it false.
        /// </summary>
        private bool retFlag = true;
        /// <summary>
        /// Set to "12" by BarcodePay when a payment fails.
        /// </summary>
        private string status = string.Empty;
        /// <summary>
        /// Number of receipt copies; Load takes it from the saved settings and the number picker
        /// updates it.
        /// </summary>
        int vipstorePrintNum = 1;
        /// <summary>
        /// Payment account data taken from SysPara.VPayInfo by LoadPayConfig; validate refuses scan
        /// payments while it is null, and the 502/503/105 calls read bwPayVer from it.
        /// </summary>
        SetupPayInfo payInfo = null;
        /// <summary>
        /// Request for the 502/503 channel; BarcodePay replaces it with the amount and payment
        /// code, and CancelPay sends the same object to cancel.
        /// </summary>
        VPayParam vpay = new VPayParam(0);

        /// <summary>
        /// Pay lines for the deal, filled in NetResut after a successful balance change and passed
        /// to AddVipPay.
        /// </summary>
        List<vip_pay> pays = new List<vip_pay>();
        BizPay bizVip = new BizPay();
        /// <summary>
        /// Operation log entries gathered during the dialog's life; they are written in one batch
        /// by FrmVipStoreNewNew_FormClosing.
        /// </summary>
        List<pos_log> logs = new List<pos_log>();
        BizVipInfo bizVipinfo = new BizVipInfo();
        BizSysCode bizSysCode = new BizSysCode();
        /// <summary>
        /// Value of the IsVipFullGive setting; the gift amount box is editable only when it is "1".
        /// </summary>
        string isEditFullGive = string.Empty;
        /// <summary>
        /// "1" allows a recharge or subtraction of zero; Load sets it from the CanVIPCZAmtZero
        /// setting and uses "0" when the setting is empty.
        /// </summary>
        public string CanVIPCZAmtZero { get; private set; } = "0";
        /// <summary>
        /// Member who receives the gift amount instead of the card holder; chosen through
        /// FrmQueryGiveVip, sent as giveVipNo by OpStore, and when set the gift is left out of the
        /// holder's printed balance.
        /// </summary>
        public vip_infoResult GiveVipinfo = new vip_infoResult();
        /// <summary>
        /// Actual wallet name returned by the 502/503/105 channel; Print may show it instead of the
        /// payment method name.
        /// </summary>
        private string vpayTypeName = string.Empty;
        string IsVipFullGivePlan = string.Empty;

        /// <summary>
        /// True when the amount came from a recharge plan rather than typing; while set, the Leave
        /// handler skips the cap check and the gift lookup, and typing in txtStore clears it.
        /// </summary>
        private bool isSelect = false;

        /// <summary>
        /// Recharge plans fetched in Shown and filtered by the cap in LoadExChangePro; the first
        /// three become tiles and the rest are offered through the "more" tile.
        /// </summary>
        List<vip_fullgiveResult> lst = new List<vip_fullgiveResult>();

        /// <summary>
        /// True when the VipAmtControl setting is "0"; the amount is then chosen from a combo box
        /// of plan amounts instead of typed.
        /// </summary>
        bool VipAmtControl = false;

        /// <summary>
        /// Takes the member whose balance is changed; the member must be non-null because Load and
        /// OpStore read it directly.
        /// </summary>
        public FrmVipStoreNewNew(vip_infoResult _vipInfo)
        {
            // Read before InitializeComponent so the visibility switch below can run as soon as
            // the controls exist.
            VipAmtControl = BizSystem.GetValue(SysIds.VipAmtControl, false) == "0";
            vipInfo = _vipInfo;
            InitializeComponent();
            if (VipAmtControl)
            {
                // In restricted mode the free-text box and its keypad are hidden and the combo
                // box, filled in Shown, takes their place; txtStore stays the value the rest of
                // the code reads.
                txtStore.Visible = btnKeyBrod.Visible = false;
                cboStore.Visible=true;
            }
            else
            {
                cboStore.Visible = false;
                txtStore.Visible = btnKeyBrod.Visible = true;
            }
        }

        /// <summary>
        /// Wired to btnKeyBrod in the designer; opens the on-screen numeric keypad for the recharge
        /// amount.
        /// </summary>
        private void btnVipName_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtStore);
        }

        /// <summary>
        /// Subtracts the entered amount and gift from the balance after confirmation and a
        /// minimum-balance check, then runs OpStore on a background task; NetResut later reports
        /// the result on the UI thread.
        /// </summary>
        private void SubStore()
        {
            fullAmt = Utils.ToDecimal(txtStore.Text);
            giveAmt = Utils.ToDecimal(txtGive.Text);
            string vipno = lblVipNo.Text;
            string strRemark = txtRemark.Text;

            // The display name of the method, not its code; NetResut compares it with "现金" to
            // decide whether to open the cash drawer.
            string payWay = MILELOR.Cloud.POS.BLL.BizPay.GetPayName(new List<string> { selectPayType.code_no });
            // The chosen salesperson's code is kept in the text box's Tag by btnSaleMan_Click; the
            // box only shows the name.
            string saleman = txtSaleMan.Tag != null ? txtSaleMan.Tag.ToString() : "";
            try
            {
                // This local shadows the vip_store field; the field is set later by OpStore with
                // the resulting balance.
                decimal vip_store = Utils.ToDecimal(txtStore.Text);
                vipOldInteg = Utils.ToDecimal(lbloldStore.Text);
                leastAmt = Utils.ToDecimal(lblLeastAmt.Text);
                isFinish = false;
                // Zero or negative amounts are refused unless zero recharges are allowed by
                // setting.
                if (vip_store > 0 || CanVIPCZAmtZero == "1")
                {
                    DialogResult result = DialogResult.None;
                    // Amounts above 100000 get an extra confirmation instead of the usual one
                    // naming the member and amount.
                    if (vip_store > 100000)
                        result = MessageBoxEx.Show(this, string.Format("金额大于10W是否继续？ "), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1, false);
                    else
                        result = MessageBoxEx.Show(this, string.Format("您确定给会员{0} 减 {1}储值吗？", vipno, vip_store), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1, false);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The subtraction plus gift must leave at least the minimum balance: with
                        // a balance of 500 and a minimum of 100, subtracting 350 with a gift of 60
                        // gives 410 > 400 and is refused.
                        if (vip_store + giveAmt > vipOldInteg - leastAmt)
                        {
                            MessageBoxEx.Show(this, "您减少储值后的余额，不能小于保底金额", "", false);
                            return;
                        }

                        // The server call runs off the UI thread; OpStore reaches NetResut, which
                        // marshals back with Invoke for the dialogs and printing.
                        new System.Threading.Tasks.Task(() =>
                        {
                            // Amounts are negated and oper_type 1 marks a subtraction; OpStore
                            // uses Math.Abs on the total so the sign still reduces the balance.
                            OpStore(vipno, -vip_store, -giveAmt, 1, payWay, strRemark, saleman);
                            isFinish = true;
                        }).Start();

                        // The log entry is added as soon as the task starts, whatever the server
                        // answers.
                        this.logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                        {
                            oper_type = Utils.ToStringEx(BLL.PosLogType.OP_VipFull),
                            oper_txt = string.Format("会员编号：{0}，储值减：-{1}", vipno, fullAmt),
                            oper_date = DateTime.Now
                        });

                    }
                    else
                    {
                        isFinish = true;
                    }
                }
                else
                {
                    // Reached for a non-positive amount when zero is not allowed; the text is
                    // selected so the cashier can retype.
                    MessageBoxEx.Show(this, "储值输入范围>0", "", false);
                    txtStore.SelectAll();
                }

            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Adds to the balance: checks the payment code and amount, confirms, collects money for
        /// scan-based methods through BarcodePay, offers a forced recharge if payment reported an
        /// error, then calls OpStore synchronously on the UI thread.
        /// </summary>
        private void AddStore()
        {
            decimal fullAmt = Utils.ToDecimal(txtStore.Text);
            decimal giveAmt = Utils.ToDecimal(txtGive.Text);
            decimal giveIntegral = Utils.ToDecimal(txtGiveIntegral.Text);
            string vipno = lblVipNo.Text;
            string strRemark = txtRemark.Text;
            string payWay = MILELOR.Cloud.POS.BLL.BizPay.GetPayName(new List<string> { selectPayType.code_no });
            string saleman = txtSaleMan.Tag != null ? txtSaleMan.Tag.ToString() : "";
            // errMsg and retFlag are reset here so a previous attempt's failure cannot trigger the
            // retry prompt or block this one.
            isFinish = false;
            errMsg = string.Empty;
            retFlag = true;
            try
            {
                // Codes 400, 500, 502, 503 and 105 all need a payment code from the barcode box
                // before anything else is done.
                if ((selectPayType.code_no == "400" || selectPayType.code_no == "500" || selectPayType.code_no == "502" || selectPayType.code_no == "503" || selectPayType.code_no == "105") && string.IsNullOrWhiteSpace(txtBarcode.Text))
                {
                    MessageBoxEx.Show(this, "支付码不能为空", "", false);
                    return;
                }
                // The displayed balance is the base that OpStore adds to when it computes the
                // balance for the receipt.
                vipOldInteg = Utils.ToDecimal(lbloldStore.Text);
                // Zero is refused only when CanVIPCZAmtZero is "0"; with "1" a pure gift or points
                // recharge can go through.
                if (fullAmt <= 0 && CanVIPCZAmtZero =="0")
                {
                    MessageBoxEx.Show(this, "储值输入范围>0", "", false);
                    txtStore.SelectAll();
                    return;

                }
                DialogResult result = DialogResult.None;
                // Above 100000 the cashier always confirms; below it, codes 400/500/502/503 skip
                // the dialog because scanning the customer's code already signals intent, while
                // code 105 and others ask.
                if (fullAmt > 100000)
                {
                    result = MessageBoxEx.Show(this, string.Format("金额大于10W是否继续？"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                }
                else
                {
                    if (selectPayType.code_no == "400" || selectPayType.code_no == "500" || selectPayType.code_no == "502" || selectPayType.code_no == "503")
                    {
                        result = DialogResult.Yes;
                    }
                    else
                    {
                        result = MessageBoxEx.Show(this, string.Format("您确定给会员{0} 增加 {1}储值吗？", vipno, fullAmt), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    }
                }
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    Thread thread = null;
                    // The wait dialog is created for every method but shown only on the 400/500
                    // path below.
                    frmwait = new ControlEx.FrmWait(false, "支付中，请稍等...");
                    //选择的是扫码支付
                    if ((selectPayType.code_no == "400" || selectPayType.code_no == "500") && rbtAdd.Checked)
                    {
                        //线程启动扫码支付
                        thread = new Thread(() =>
                        {
                            // BarcodePay fills the barCodeNo, errMsg and status fields through its
                            // out parameters, then the worker marks the operation finished and
                            // closes the wait dialog, which lets ShowDialog below return.
                            retFlag = BarcodePay(out barCodeNo, out errMsg, out status);
                            isFinish = true;
                            CloseWait(frmwait);
                        });
                        // A background thread does not keep the process alive if the application
                        // exits during a long payment poll.
                        thread.IsBackground = true;
                        thread.Start();
                        if (frmwait != null)
                        {
                            // Blocks the UI thread until the worker's CloseWait call, so the
                            // following code sees the payment result.
                            frmwait.ShowDialog();
                        }
                    }
                    else if ((selectPayType.code_no == "502" || selectPayType.code_no == "503" ||selectPayType.code_no=="105") && rbtAdd.Checked)
                    {
                        // Codes 502, 503 and 105 call BarcodePay directly on the UI thread without
                        // the wait dialog.
                        retFlag = BarcodePay(out barCodeNo, out errMsg, out status);
                    }
                    // Any error text from payment, including an exception message, lets the
                    // cashier either force the recharge (logged with trade number, code and
                    // amount) or give up.
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        MILELOR.Cloud.POS.Pub.FrmPayAgain frmPayAgain = new MILELOR.Cloud.POS.Pub.FrmPayAgain();
                        frmPayAgain.errorMsg = errMsg;
                        if (frmPayAgain.ShowDialog() == DialogResult.OK)
                        {
                            retFlag = true;
                            logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                            {
                                oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.IS_WxOrAliPayAgain),
                                jh_no = SysPara.Jh,
                                oper_id = SysPara.operId,
                                oper_date = DateTime.Now,
                                oper_txt = string.Format("强制充值：交易号：{0},付款码：{1},支付金额：{2}", barCodeNo, txtBarcode.Text, fullAmt)
                            });
                        }
                        else
                        {
                            retFlag = false;
                        }
                        frmPayAgain.Dispose();
                    }

                    // With no scan payment retFlag stays true from the reset above, so cash and
                    // card methods go straight to the balance change.
                    if (retFlag)
                    {
                        // oper_type 0 marks an addition; giveIntegral is only passed on this path.
                        OpStore(vipno, fullAmt, giveAmt, 0, payWay, strRemark, saleman, giveIntegral);
                    }
                    string tmpMemo = string.Format("会员编号：{0}，储值加：+{1}", vipno, fullAmt);
                    // For failed 400/500/502 payments the log text is extended with the method
                    // name, trade number and payment code so the failure can be traced.
                    if ((selectPayType.code_no == "400" || selectPayType.code_no == "500" || selectPayType.code_no == "502") && rbtAdd.Checked && (!retFlag))
                    {
                        string tmpPayName = BizCommon.GetPos_PayWayName(selectPayType.code_no, "");
                        tmpMemo = string.Format("会员编号：{0}，储值加：+{1}，{2}支付失败！", vipno, fullAmt, tmpPayName) + "交易号：" + barCodeNo + ",付款码：" + txtBarcode.Text;
                    }
                    logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                    {
                        oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.OP_VipStore),
                        oper_txt = tmpMemo,
                        oper_date = DateTime.Now
                    });
                }
                else
                {
                    // The cashier declined the confirmation, so the operation ends without
                    // contacting the server.
                    isFinish = true;
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Closes the given wait dialog if there is one; any exception from FormClose is only
        /// logged so a worker thread finishing a payment does not throw.
        /// </summary>
        public void CloseWait(MILELOR.Cloud.POS.ControlEx.FrmWait frmwait)
        {
            if (frmwait == null)
            {
                return;
            }
            try
            {
                frmwait?.FormClose();
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }

        }

        #region 威支付功能 2020.05.06新增
        /// <summary>
        /// 威支付取消支付  2020.05.06新增
        /// </summary>
        /// 
        private void CancelPay(object sender, EventArgs e)
        {

            try
            {
                // Marks the payment as failed before cancelling, so AddStore will not apply the
                // balance change once the wait dialog closes.
                retFlag = false;
                isFinish = true;
                var vpaybll = new VpayBLL();
                // Sends the same vpay request that BarcodePay built, so the cancellation refers to
                // the amount and payment code of the pending payment.
                WPayResult pr = vpaybll.VpayCancel(vpay);
                logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                {
                    oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.IS_WxOrAliPayAgain),
                    jh_no = SysPara.Jh,
                    oper_id = SysPara.operId,
                    oper_date = DateTime.Now,
                    oper_txt = "会员取消威支付充值"
                });
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Closing the wait dialog here releases AddStore, which is blocked in ShowDialog.
                CloseWait(frmwait);
            }

        }
        #endregion

        /// <summary>
        /// Builds the balance-change record, encrypts it, sends it to the server and computes the
        /// new balance for the receipt; it runs on the UI thread for additions and on a task for
        /// subtractions, and hands the server's answer to NetResut.
        /// </summary>
        public void OpStore(string vipno, decimal fullAmt, decimal giveAmt, int oper_type, string payWay, string strRemark, string saleman, decimal giveIntegral = 0)
        {
            Result result = null;
            try
            {
                Thread.Sleep(50);
                vip_infoResult vip = new vip_infoResult();
                vip.softid = SysPara.softid;
                vip.vip_no = vipno;
                vip.branch_no = vip.pub_branch = SysPara.BranchNo;
                vip.oper_id = SysPara.operId;
                vip.jiajian_type = oper_type;                              // 加项 0-加 1-减
                // For subtractions SubStore passes fullAmt and giveAmt already negated.
                vip.add_cash = fullAmt;
                // 当前认为存款人与会员为同一个人微信ID相同
                vip.wx_openid = vipInfo.wx_openid;

                vip.jh_no = MILELOR.Cloud.POS.Model.SysPara.Jh;
                vip.give_amt = giveAmt;
                // Uses the payment code as it stands now, which BarcodePay's cloud path may have
                // switched between 500 and 400.
                vip.pay_way = selectPayType.code_no;
                vip.pay_way_name = MILELOR.Cloud.POS.BLL.BizPay.GetPayName(new List<string> { selectPayType.code_no });
                vip.vip_integral = giveIntegral;
                vip.lgCompanyId = SysPara.LGCompanyId;

                // Empty when no transfer member is chosen; the null-conditional keeps a missing
                // object from throwing.
                vip.giveVipNo = GiveVipinfo?.vip_no;



                // The memo always names the member and amount, adds the remark when one was typed,
                // and appends the payment order number whenever a scan payment produced one.
                if (!string.IsNullOrWhiteSpace(strRemark))
                {
                    vip.add_memo = string.Format("会员{0}储值加减{1},备注:{2}", vipno, fullAmt, strRemark);
                    if (!string.IsNullOrEmpty(barCodeNo))
                        vip.add_memo = vip.add_memo + ";支付单号" + barCodeNo;
                }
                else
                {
                    vip.add_memo = string.Format("会员{0}储值加减{1}", vipno, fullAmt);
                    if (!string.IsNullOrEmpty(barCodeNo))
                        vip.add_memo = vip.add_memo + ";支付单号" + barCodeNo;
                }
                vip.deal_no = MILELOR.Cloud.POS.Model.SysPara.DealNo;
                vip.yyy_man = saleman;
                vip.operDate = DateTime.Now;

                //加密处理
                string securityVal = MILELOR.Cloud.POS.Model.SysPara.Key;
                string sVals = JsonHelp.ToString(vip);
                // The first 8 characters of SysPara.Key are the encryption key, so the key must be
                // at least 8 characters; a shorter one throws, the catch logs it and NetResut is
                // never reached.
                string encrypt = MILELOR.Utility.IOEDString.Request(sVals, securityVal.Substring(0, 8));
                // The MD5 is taken over the encrypted text and sent alongside it.
                string sMD5 = MILELOR.Utility.HashEncode.GetMD5(encrypt);
                result = PosProxy.NetRequest(Condition.insert_upd_vip_info_pay, encrypt, sMD5, securityVal);
                // When the gift goes to another member it does not raise this member's balance, so
                // it is left out of the computed balance.
                decimal newGiveAmt = giveAmt;
                if (!string.IsNullOrWhiteSpace(GiveVipinfo?.vip_no))
                {
                    newGiveAmt = 0;
                }
                // Addition example: balance 200, recharge 100, gift 20 gives 320, or 300 when the
                // gift is transferred; for a subtraction of 100 with gift 20 the values arrive
                // negated, Math.Abs(-120) is 120, and 200 becomes 80.
                if (oper_type == 0)
                    vip_store = vipOldInteg + Math.Abs(fullAmt + newGiveAmt);

                else
                    vip_store = vipOldInteg - Math.Abs(fullAmt + newGiveAmt);

                // The computed balance is passed as spareAmt and ends up on the receipt.
                NetResut(result, vipno, fullAmt, giveAmt, vip_store, payWay, saleman, strRemark, giveIntegral, oper_type);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

        }
        /// <summary>
        /// Interprets the server answer on the UI thread: shows errors, or on success records pay
        /// lines, opens the cash drawer for cash, repays outstanding debt, prints the receipt and
        /// closes the dialog with OK.
        /// </summary>
        private void NetResut(Result ret, string vipno, decimal fullAmt, decimal giveAmt, decimal spareAmt, string payWay, string saleman, string strRemark = "", decimal giveIntegral = 0, int oper_type = 0 )
        {
            try
            {
                // No result means OpStore's request produced nothing; the dialog stays open with
                // no message.
                if (ret == null) return;
                // Invoke moves everything below to the UI thread because SubStore reaches here
                // from a task; when called from AddStore on the UI thread it simply runs inline.
                this.Invoke(new System.Threading.ThreadStart(() =>
                {
                    // The outer bResult reports the request itself; the business result is a
                    // second Result serialized inside oResult.
                    if (!ret.bResult)
                    {
                        Log.WriteLog("充值失败，" + ret.errMsg);
                        MessageBoxEx.Show(this, ret.errMsg, "", false);
                    }
                    else
                    {
                        Result tmpResult = MILELOR.Utility.JsonHelp.ToObject<Result>(Utils.ToStringEx(ret.oResult));
                        if (!tmpResult.bResult)
                        {
                            MessageBoxEx.Show(this, tmpResult.errMsg, "", false);
                        }
                        else
                        {
                            // Pay lines take their amounts from the text boxes again, not from the
                            // parameters.
                            decimal vip_store = Utils.ToDecimal(txtStore.Text);
                            decimal give_amt = Utils.ToDecimal(txtGive.Text);
                            // An addition records the stored amount as type "01" and, when
                            // positive, the gift as "02".
                            if (rbtAdd.Checked)
                            {
                                vip_pay item = new vip_pay();
                                item.pay_way = selectPayType.code_no;
                                item.pay_amt = vip_store;
                                item.pay_type = "01"; //储值
                                item.pay_name = MILELOR.Cloud.POS.BLL.BizPay.GetPayName(new List<string> { item.pay_way });
                                pays.Add(item);
                                if (give_amt > 0)
                                {
                                    item = new vip_pay();
                                    item.pay_way = selectPayType.code_no;
                                    item.pay_amt = give_amt;
                                    item.pay_type = "02"; //赠送储值
                                    item.pay_name = MILELOR.Cloud.POS.BLL.BizPay.GetPayName(new List<string> { selectPayType.code_no });
                                    pays.Add(item);
                                }
                                // pays belongs to the form, so the lines are saved under the
                                // current SysPara.DealNo.
                                bizVip.AddVipPay(SysPara.softid, SysPara.DealNo, pays);
                            }
                            else if (rbtSub.Checked)
                            {
                                // A subtraction records the same line types with negative amounts.
                                vip_pay item = new vip_pay();
                                item.pay_way = selectPayType.code_no;
                                item.pay_amt = -vip_store;
                                item.pay_type = "01"; //储值
                                item.pay_name = MILELOR.Cloud.POS.BLL.BizPay.GetPayName(new List<string> { item.pay_way });
                                pays.Add(item);
                                if (give_amt > 0)
                                {
                                    item = new vip_pay();
                                    item.pay_way = selectPayType.code_no;
                                    item.pay_amt = -give_amt;
                                    item.pay_type = "02"; //赠送储值
                                    item.pay_name = MILELOR.Cloud.POS.BLL.BizPay.GetPayName(new List<string> { selectPayType.code_no });
                                    pays.Add(item);
                                }
                                bizVip.AddVipPay(SysPara.softid, SysPara.DealNo, pays);
                            }
                            // payWay is the method's display name, so only the method named "现金"
                            // opens the drawer.
                            if (payWay == "现金")// 收银方式
                            {
                                DoOpenCashbox();
                            }

                            decimal backAmt = 0;
                            decimal repayAmt = 0;
                            // Automatic debt repayment runs only when the IsVIPCZAutoSetQK setting
                            // is "1" and the operation is an addition.
                            string tmp1 = BizSystem.GetValue(SysIds.IsVIPCZAutoSetQK, false);
                            if (Utils.ToStringEx(tmp1, true) == "1" && oper_type == 0)
                            {
                                //判定会员是否有欠款，如有则自动还款
                                try
                                {
                                    rp_vipdebtParam p = new rp_vipdebtParam();
                                    p.softid = SysPara.softid;
                                    p.vip_no = vipno;
                                    Result debtResult = bizVipinfo.SelectVipDebt(p);
                                    decimal vipDebtAmt = Utils.ToDecimal(debtResult.oResult);
                                    if (vipDebtAmt > 0)
                                    {
                                        decimal tmpAmt = 0;
                                        // The repayment is the smaller of the recharge and the
                                        // debt: with debt 80 and a recharge of 50, 50 is repaid;
                                        // with a recharge of 120, the full 80 is.
                                        if (fullAmt >= vipDebtAmt)
                                        {
                                            tmpAmt = vipDebtAmt;
                                        }
                                        else
                                        {
                                            tmpAmt = fullAmt;
                                        }
                                        rp_vipdebtParam p2 = new rp_vipdebtParam();
                                        p2.softid = SysPara.softid;
                                        p2.settle_amt = tmpAmt;
                                        p2.vip_no = vipno;

                                        Result tmpResult2 = bizVipinfo.VipRePayment(p2);
                                        // backAmt and repayAmt reach the receipt only if the
                                        // repayment call reports success; a failure is logged and
                                        // the recharge still counts.
                                        if (tmpResult2?.bResult == true)
                                        {
                                            backAmt = tmpAmt;
                                            repayAmt = vipDebtAmt;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(this.GetType(), ex);
                                }
                            }

                            // Printing happens before the success message; print errors are shown
                            // by Print itself and do not stop the dialog from closing.
                            Print(fullAmt, giveAmt, spareAmt, payWay, saleman, strRemark, giveIntegral,backAmt, repayAmt);
                            MessageBoxEx.Show(this, "加减储值成功！", "", false);
                            // The OK result tells the caller the balance changed.
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            this.Close();
                        }
                    }

                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Prepares the dialog: reads the zero-amount and cap settings, fills the member labels,
        /// builds the payment method list and buttons, sets gift and points editability, and loads
        /// the print-count settings.
        /// </summary>
        private void FrmVipStoreNewNew_Load(object sender, EventArgs e)
        {
            try
            {
                // Empty settings become "0"; the value is trimmed because it is compared with "0"
                // and "1" as strings.
                CanVIPCZAmtZero = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.CanVIPCZAmtZero, false);
                CanVIPCZAmtZero = string.IsNullOrEmpty(CanVIPCZAmtZero) ? "0" : CanVIPCZAmtZero.Trim();

                // A blank cap setting becomes "0", which disables the cap checks.
                string tmp = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.VIPCZTopAmt, false);
                tmp = (Utils.ToStringEx(tmp, true) == "") ? "0" : Utils.ToStringEx(tmp, true);
                VIPCZTopAmt = Utils.ToDecimal(tmp);
                this.Title = "会员储值加减";
                lblVipNo.Text = vipInfo.vip_no;
                lblName.Text = vipInfo.vip_name;
                // spare_amt is read with .Value, so a member without a balance throws here and the
                // catch skips the rest of Load.
                vip_store = vipInfo.spare_amt.Value;
                lbloldStore.Text = Utils.ToStringAmtEx(vipInfo.spare_amt);
                lblLeastAmt.Text = Utils.ToStringAmtEx(vipInfo.least_amt);

                // Draws the transfer-member area, showing the prompt while no member is chosen.
                LoadGiveVipInfo();

                List<sys_code> codes = new List<sys_code>();
                // Cash is added first only when the card lookup returns something; an empty lookup
                // leaves the list empty and Load stops after the message below.
                var ret = MILELOR.Cloud.POS.BLL.BizPay.GetPayCardNew(true, false);
                if (ret != null && ret.Count > 0)
                {
                    codes.Add(new sys_code { code_no = "100", code_value = "现金" });

                    // These card numbers are removed from the list before it is shown.
                    string[] excludeCarNos = new string[] { "101", "102", "103", "200" };
                    ret = ret.Where(p => !excludeCarNos.Any(c => c == p.CardNo)).ToList();
                    // When third-party reconciliation is enabled, only methods flagged Show are
                    // kept.
                    if (SysPara.Instance.setupOpSet.IsUseDZPayType)
                    {
                        //如果启用第三方对账设置
                        ret = ret.Where(x => x.Show).ToList();
                    }
                    //排序
                    ret = ret.OrderBy(k => k.Sort).ToList();
                    foreach (var tmpPay in ret)
                    {
                        MILELOR.Cloud.POS.Model.sys_code tmpCode = new MILELOR.Cloud.POS.Model.sys_code();
                        tmpCode.code_no = tmpPay.CardNo;
                        // Only the text before the first "(" of the card name is shown on the
                        // button.
                        tmpCode.code_value = tmpPay.CardName.Split('(')[0];
                        codes.Add(tmpCode);
                    }
                    
                }
                if (codes.Count == 0)
                {
                    MessageBoxEx.Show("未查询到可用的支付方式！", "", false);
                    return;
                }
                this.AllSysCodes = codes;
                InitPayList(codes);
                // The first entry, cash when the list is non-empty, is preselected so
                // btnOper_Click always has a method.
                selectPayType = codes[0];
                btnPay1.Checked = true;


                isEditFullGive = BizSystem.GetValue(SysIds.IsVipFullGive, false);
                // The gift amount can be typed only when IsVipFullGive is "1"; otherwise it comes
                // from GetGiveAmt.
                txtGive.Enabled = isEditFullGive == "1";
                txtStore.Focus();
                txtStore.SelectAll();

                // A missing file or missing operation section falls back to defaults so the print
                // count can still be read.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                {
                    setupSet = new SetupSet();
                }
                if (setupSet.setupOpSet == null)
                {
                    setupSet.setupOpSet = new SetupOpSet();
                }

                vipstorePrintNum = setupSet.setupOpSet.VipStorePNum;

                ndExprintset_pagenum.Value = this.vipstorePrintNum;
                // Both click and leave update the print count, so a typed value counts even
                // without using the arrows.
                ndExprintset_pagenum.NumerClick += ndExprintset_pagenum_NumerClick;
                ndExprintset_pagenum.NumerLeave += ndExprintset_pagenum_NumerClick;
                // Gift points may be entered only by operators whose grant string contains "ak" or
                // by operator "1001".
                if (!SysPara.sGrant.ToLower().Contains("ak") && SysPara.operId != "1001")
                {
                    txtGiveIntegral.Enabled = false;
                }
                else
                {
                    txtGiveIntegral.Enabled = true;
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
        /// <summary>
        /// 显示支付方式列表
        /// </summary>
        private void InitPayList(List<sys_code> sysCodes)
        {
            try
            {
                // Only four fixed buttons exist; their index i maps to hotkey F(i+2), so the first
                // method gets F2 and the fourth F5.
                BtnEx[] btns = new BtnEx[] { btnPay1, btnPay2, btnPay3, btnPay4 };
                for (int i = 0; i < sysCodes.Count; i++)
                {
                    // Always true for the first four entries; a fifth entry turns on the "more"
                    // button and ends the loop.
                    if (i >= 0 && i <= 3)
                    {
                        BtnEx ex = btns[i];
                        ex.Visible = true;
                        // FrmVipStoreNewNew_KeyDown finds a button by this "(F2)"…"(F5)" suffix,
                        // so the text format must stay as is.
                        ex.ButtonText = sysCodes[i].code_value + "(F" + Utils.ToStringEx(i + 2) + ")";
                        ex.ForeFont = new System.Drawing.Font("微软雅黑", 9f);
                        ex.Tag = sysCodes[i].code_no;
                        LoadPayImg(ex, sysCodes[i].code_no);
                        // Removing the handler before adding it keeps repeated calls from
                        // attaching it twice.
                        ex.Click -= btnPayAll_Click;
                        ex.Click += btnPayAll_Click;

                    }
                    else if (i == 4)
                    {
                        // The "more" button appears only when there are five or more methods; its
                        // tag "-1" tells btnPayAll_Click to open the list of the remaining
                        // methods.
                        btnPayMore.Visible = true;
                        btnPayMore.ButtonText = "更多(F9)";
                        btnPayMore.ForeFont = new System.Drawing.Font("微软雅黑", 9f);
                        btnPayMore.Tag = "-1"; //更多标识
                        // NoChecked stops the "more" button from staying highlighted as the
                        // selected method.
                        btnPayMore.NoChecked = true;
                        LoadPayImg(btnPayMore, "-1");
                        btnPayMore.Click -= btnPayAll_Click;
                        btnPayMore.Click += btnPayAll_Click;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(ex);
            }
        }
        /// <summary>
        /// 加载支付方式图片
        /// </summary>
        private void LoadPayImg(BtnEx btn, string payWay)
        {
            try
            {
                // Cash, bank card, the 502 channel and "more" have their own images; every other
                // code uses the generic one.
                if (payWay == "100")
                {
                    btn.BackImage = Resources.现金5;
                }
                else if (payWay == "300")
                {
                    btn.BackImage = Resources.银联卡5;
                }
                else if (payWay == "502")
                {
                    btn.BackImage = Resources.威支付5;
                }
                else if (payWay == "-1")
                {
                    btn.BackImage = Resources.更多5;
                }
                else
                {
                    btn.BackImage = Resources.通用5;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }


        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Form-level hotkeys: F10 submits, Esc closes, F7 chooses the transfer member, F6 focuses
        /// the first plan tile, Up and Down move between plans, F2–F5 and F9 pick payment methods,
        /// F8 picks the salesperson, F11 and F12 switch between adding and subtracting.
        /// </summary>
        private void FrmVipStoreNewNew_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)//确定
            {
                btnOper_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
            else if(e.KeyCode==Keys.F7)
            {
                btnQueryGiveVip_Click(null, null);
            }
            else if (e.KeyCode == Keys.F6)
            {
                // Plan tiles are only present after LoadExChangePro has run.
                if (pnlExchangeInfo.Controls.Count > 0)
                {
                    var o = pnlExchangeInfo.Controls.OfType<VipExchangeItem>().FirstOrDefault();
                    o?.Focus();
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (pnlExchangeInfo.Controls.Count > 0)
                {
                    // i becomes 1 once the checked tile is passed, and the next unchecked tile is
                    // selected; with no tile checked, Down does nothing.
                    int i = 0;
                    foreach (VipExchangeItem item in pnlExchangeInfo.Controls.OfType<VipExchangeItem>())
                    {
                        if (item.Checked)
                        {
                            i = 1;
                        }
                        else
                        {
                            if (i == 1)
                            {
                                item.OnSelect();
                                i = 0;
                                break;
                            }
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (pnlExchangeInfo.Controls.Count > 0)
                {
                    // i counts the tiles before the checked one; if none is checked it ends equal
                    // to the tile count.
                    int i = 0;
                    foreach (VipExchangeItem item in pnlExchangeInfo.Controls.OfType<VipExchangeItem>())
                    {
                        if (item.Checked)
                        {
                            break;
                        }
                        i++;
                    }
                    // The tile at i−1 is selected, so with no tile checked Up selects the last
                    // tile, and on the first tile it does nothing.
                    if (i > 0)
                    {
                        int j = i - 1;
                        i = 0;
                        foreach (VipExchangeItem item in pnlExchangeInfo.Controls.OfType<VipExchangeItem>())
                        {
                            if (j == i)
                            {
                                item.OnSelect();
                                break;
                            }
                            i++;
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.F3 || e.KeyCode == Keys.F4 || e.KeyCode == Keys.F5)
            {
                // Keys.F2 turns into "F2", which is matched against the "(F2)" suffix written by
                // InitPayList; a hotkey for a hidden button finds no match.
                BtnEx[] btns = new BtnEx[] { btnPay1, btnPay2, btnPay3, btnPay4 };
                var key = Utils.ToStringEx(e.KeyCode);
                foreach (BtnEx btn in btns)
                {
                    if (btn.ButtonText.EndsWith("(" + key + ")"))
                    {
                        btn.Checked = true;
                        btnPayAll_Click(btn, null);
                        break;
                    }
                }
            }
            else if (e.KeyCode == Keys.F9)
            {
                // F9 acts even if the "more" button is hidden.
                btnPayMore.Checked = true;
                btnPayAll_Click(btnPayMore, null);//更多
            }
            else if (e.KeyCode == Keys.F8)
            {
                btnSaleMan_Click(btnSaleMan, null);
            }
            else if (e.KeyCode == Keys.F11)
            {
                // Setting Checked raises the change handlers; the explicit call applies the
                // add-mode settings again.
                rbtAdd.Checked = true;
                rbtAdd_CheckedChanged(null, null);
            }
            else if (e.KeyCode == Keys.F12)
            {
                rbtSub.Checked = true;
                rbtSub_CheckedChanged(null, null);
            }
        }

        /// <summary>
        /// The remaining keypad buttons each open the full on-screen keyboard for their text box.
        /// </summary>
        private void bntex1_Click(object sender, EventArgs e)
        {
            MILELOR.Cloud.POS.ControlEx.ShowKeyBorard.ShowKeyborad(this, txtRemark, 0, 0);
        }

        private void btnBarcode_Click(object sender, EventArgs e)
        {
            MILELOR.Cloud.POS.ControlEx.ShowKeyBorard.ShowKeyborad(this, txtBarcode, 0, 0);
        }

        private void bntex4_Click(object sender, EventArgs e)
        {
            MILELOR.Cloud.POS.ControlEx.ShowKeyBorard.ShowKeyborad(this, txtGiveIntegral, 0, 0);
        }

        private void btnGiveKb_Click(object sender, EventArgs e)
        {
            MILELOR.Cloud.POS.ControlEx.ShowKeyBorard.ShowKeyborad(this, txtGive, 0, 0);
        }

        /// <summary>
        /// Filters the amount box to digits, one decimal point and backspace (8), limits it to two
        /// decimal places, and clears isSelect so a typed amount is treated as manual input.
        /// </summary>
        private void txtStore_KeyPress(object sender, KeyPressEventArgs e)
        {
            int asciiCode = e.KeyChar;

            // Character 46 is the point; a second one is refused.
            if (asciiCode == 46 && txtStore.Text.IndexOf(".") > -1)
            {
                e.Handled = true;
                isSelect = false;
            }

            // Characters outside '0'–'9', other than point and backspace, are refused; Enter (13)
            // is refused too but keeps isSelect as it is.
            if (asciiCode != 46 && (asciiCode < 48 || asciiCode > 57) && asciiCode != 8)
            {
                e.Handled = true;
                if (asciiCode != 13) isSelect = false;
            }
            if (txtStore.Text.Contains(".") && (asciiCode >= 48 || asciiCode <= 57) && asciiCode != 8)
            {
                string[] str = txtStore.Text.Split('.');
                if (!string.IsNullOrWhiteSpace(str[1]))
                {
                    // With two decimals already present and the caret after the point, further
                    // input is refused unless text is selected to be replaced.
                    if (str[1].Length >= 2 && txtStore.SelectionStart > txtStore.Text.IndexOf(".") && txtStore.SelectionLength == 0)
                    {
                        e.Handled = true;
                        if (asciiCode != 13) isSelect = false;
                    }
                }
            }
            if (txtStore.Text.Contains(".") || asciiCode >= 48 || asciiCode <= 57)
            {
                isSelect = false;
            }

        }
        /// <summary>
        /// 会员充值打印
        /// </summary>
        /// <param name="fullAmt"></param>
        /// <param name="giveAmt"></param>
        /// <param name="spareAmt"></param>
        /// <param name="payWay"></param>
        /// <param name="saleman"></param>
        /// <param name="strRemark"></param>
        /// <param name="backAmt">本次还款金额</param>
        /// <param name="yjbackAmt">累计还款金额</param>
        private void Print(decimal fullAmt, decimal giveAmt, decimal spareAmt, string payWay, string saleman, string strRemark = "", decimal giveIntegral = 0,decimal backAmt=0m, decimal yjbackAmt =0m)
        {
            string info = string.Empty;
            System.Text.StringBuilder tmpSB = new System.Text.StringBuilder();
            try
            {
                // The transfer member's number is shown after the gift amount; it is masked in the
                // same branch that masks the card number.
                string givevipNo = string.Empty;
                if (!string.IsNullOrWhiteSpace(GiveVipinfo?.vip_no))
                {
                    givevipNo = GiveVipinfo.vip_no;
                }

                // IsPrintPartVipNo chooses between the full card number and the GetVipNo mask.
                if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                    tmpSB.AppendFormat("储值卡号：{0}\n", vipInfo.vip_no);
                else
                {
                    string vipno = GetVipNo(vipInfo.vip_no);
                    givevipNo = GetVipNo(givevipNo);
                    tmpSB.AppendFormat("储值卡号：{0}\n", vipno);
                }

                // Name masking keeps the first character and pads with '*' to the original length,
                // so a three-character name prints as its first character plus "**"; one-character
                // names print as they are.
                if (vipInfo?.vip_name!=null && vipInfo.vip_name.Length > 1 && SysPara.Instance.setupPrintPageSet.IsPrintPartVipName)
                {
                    tmpSB.AppendFormat("会员名称：{0}\n", vipInfo.vip_name.Substring(0, 1).PadRight(vipInfo.vip_name.Length, '*'));
                }
                else
                {
                    tmpSB.AppendFormat("会员名称：{0}\n", vipInfo.vip_name);
                }
                tmpSB.AppendFormat("充值金额：{0}\n", fullAmt);
                // When a transfer member is chosen, the gift line names the receiving card.
                tmpSB.AppendFormat("赠送金额：{0}\n", string.IsNullOrWhiteSpace(GiveVipinfo?.vip_no) ? giveAmt.ToString() : $"{giveAmt}(转入会员{givevipNo})");
                
                tmpSB.AppendFormat("赠送积分：{0}\n", giveIntegral);
                // After an automatic repayment the printed balance is the computed balance minus
                // the repaid amount, e.g. 320 − 50 = 270.
                if(backAmt > 0m)
                {
                    tmpSB.AppendFormat("自动还款：{0}\n", backAmt);
                    tmpSB.AppendFormat("    余额：{0}\n", spareAmt- backAmt);
                }
                else
                {
                    tmpSB.AppendFormat("    余额：{0}\n", spareAmt);
                }

                string tmpPayName = payWay;
                // For 502, 503 and 105 the wallet actually used can replace the method name when
                // IsVpayPrintActualPayType is set.
                if ((selectPayType.code_no == "502" || selectPayType.code_no == "503"||selectPayType.code_no=="105") && !string.IsNullOrWhiteSpace(vpayTypeName) && SysPara.Instance.setupPrintPageSet.IsVpayPrintActualPayType)
                {
                    tmpPayName = vpayTypeName;
                }
                tmpSB.AppendFormat("付款方式：{0}\n", tmpPayName);
                // barCodeNo is set only by a scan payment, so this section prints only then.
                if (!string.IsNullOrEmpty(barCodeNo)) //使用扫码支付 并非撤销
                {
                    StringBuilder tmpsb2 = new StringBuilder();
                    string tmpOrderNo = "支付单号：" + barCodeNo + "      ";
                    int pageNum = 1;
                    // Usable line width is the page width minus 12, in the units returned by
                    // Print.GetSubString.
                    int width = SysPara.Instance.setupPrintPageSet.PageWidth - 12;
                    // The line count is the ceiling of length / width: a length of 45 with width
                    // 20 gives 3 lines.
                    if (MILELOR.Utility.Print.GetSubString(tmpOrderNo) > width)
                    {
                        if (MILELOR.Utility.Print.GetSubString(tmpOrderNo) % width == 0)
                        {
                            pageNum = MILELOR.Utility.Print.GetSubString(tmpOrderNo) / width;
                        }
                        else
                        {
                            pageNum = MILELOR.Utility.Print.GetSubString(tmpOrderNo) / width + 1;
                        }
                        // Each line takes width characters from offset i × width; on the last line
                        // width shrinks to the remainder, e.g. 45 − 2 × 20 = 5.
                        for (int i = 0; i < pageNum; i++)
                        {
                            if (width * (1 + i) > MILELOR.Utility.Print.GetSubString(tmpOrderNo))
                            {
                                width = MILELOR.Utility.Print.GetSubString(tmpOrderNo) - width * i;
                            }
                            else
                            {
                                width = SysPara.Instance.setupPrintPageSet.PageWidth - 12;
                            }

                            tmpsb2.AppendFormat("{0}\n", MILELOR.Utility.Print.GetSubString(tmpOrderNo, i * (SysPara.Instance.setupPrintPageSet.PageWidth - 12), width));
                        }
                    }
                    else
                    {
                        // A number that fits on one line is printed without the "支付单号" label.
                        tmpsb2.AppendFormat("{0}\n", barCodeNo);
                    }
                    tmpSB.AppendFormat("{0}", Utils.ToStringEx(tmpsb2));
                }
                if (!string.IsNullOrWhiteSpace(saleman))
                    tmpSB.AppendFormat("营业员：{0}\n", MILELOR.Cloud.POS.BLL.BizSysOper.GetSaleManName(saleman));
                // The remark uses the same wrapping as the order number, but a short remark keeps
                // its label.
                if (!string.IsNullOrWhiteSpace(strRemark))
                {
                    StringBuilder tmpsb2 = new StringBuilder();
                    string tmpRemark = "备注：" + strRemark + "      ";
                    int pageNum = 1;
                    int width = SysPara.Instance.setupPrintPageSet.PageWidth - 12;
                    if (MILELOR.Utility.Print.GetSubString(tmpRemark) > width)
                    {
                        if (MILELOR.Utility.Print.GetSubString(tmpRemark) % width == 0)
                        {
                            pageNum = MILELOR.Utility.Print.GetSubString(tmpRemark) / width;
                        }
                        else
                        {
                            pageNum = MILELOR.Utility.Print.GetSubString(tmpRemark) / width + 1;
                        }
                        for (int i = 0; i < pageNum; i++)
                        {
                            if (width * (1 + i) > MILELOR.Utility.Print.GetSubString(tmpRemark))
                            {
                                width = MILELOR.Utility.Print.GetSubString(tmpRemark) - width * i;
                            }
                            else
                            {
                                width = SysPara.Instance.setupPrintPageSet.PageWidth - 12;
                            }

                            tmpsb2.AppendFormat("{0}\n", MILELOR.Utility.Print.GetSubString(tmpRemark, i * (SysPara.Instance.setupPrintPageSet.PageWidth - 12), width));
                        }
                    }
                    else
                    {
                        tmpsb2.AppendFormat("{0}\n", tmpRemark);
                    }
                    tmpSB.AppendFormat("{0}", Utils.ToStringEx(tmpsb2));
                }

                tmpSB.AppendFormat("操作员：{0}\n", MILELOR.Cloud.POS.Model.SysPara.operId);
                tmpSB.AppendFormat("时间：{0}\n", Utility.DateTimeEx.GetNowLongDate);
                tmpSB.AppendFormat("操作机构：{0}\n", MILELOR.Cloud.POS.BLL.BizBranchInfo.GetBranch_name(MILELOR.Cloud.POS.Model.SysPara.BranchNo));
                tmpSB.AppendFormat("签名： \n");
                // PrintLine blank dot lines pad the end of the receipt.
                for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintLine; i++)
                {
                    tmpSB.Append(".\n");
                }
                // The same text is printed once per configured copy; a failure shows its message
                // and the next copy is still tried.
                for (int i = 0; i < vipstorePrintNum; i++)
                {
                    if (!MILELOR.Cloud.POS.Device.Printer.Print("会员充值", Utils.ToStringEx(tmpSB), null, ref info))
                    {
                        if (!string.IsNullOrWhiteSpace(info)) MessageBoxEx.Show(this, info, "", false);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }


        }
        /// <summary>
        /// 部分显示隐藏特殊需求
        /// </summary>
        /// <param name="vipNo"></param>
        /// <returns></returns>
        private string GetVipNo(string vipNo)
        {
            string tmpVipNo = string.Empty;
            try
            {
                // A null number throws here; the empty catch turns that into an empty result.
                int len = vipNo.Length;
                // Lengths 4–7 keep the first three characters and star the rest: "1234567" →
                // "123****".
                if (len > 3 && len <= 7)
                {
                    tmpVipNo = vipNo.Substring(0, 3);
                    for (int i = 3; i < len; i++)
                        tmpVipNo = tmpVipNo + "*";

                }
                else if (len > 7)
                    tmpVipNo = vipNo.Substring(0, 3) + "****" + vipNo.Substring(7, (len - 7));
                else if (len >= 1 && len <= 3)
                    tmpVipNo = vipNo.Substring(0, 1) + "**";
            }
            catch (Exception)
            {

            }

            // Longer numbers keep three characters, four stars and the tail from index 7
            // ("1234567890" → "123****890"); 1–3 characters give the first character plus "**"; an
            // empty number gives an empty string.
            return tmpVipNo;
        }
        /// <summary>
        /// Runs both when subtract mode is checked and when it is unchecked; checking it requires
        /// authorization "BK".
        /// </summary>
        private void rbtSub_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtSub.Checked)
            {
                // Authorization is asked each time the handler sees rbtSub checked.
                bool ret = AuthOper.Authorized("BK", "", "");
                if (!ret)
                {
                    // Undoing the choice raises the change events of both radio buttons, so their
                    // handlers run again before this return.
                    rbtSub.Checked = false;
                    rbtAdd.Checked = true;
                    return;
                }
            }
            txtGive.Enabled = btnGiveKb.Enabled = true;
            // The line above enables both controls; this one then limits the gift box to the
            // IsVipFullGive setting, leaving only the keypad always enabled.
            txtGive.Enabled= isEditFullGive=="1";
            pnlBarcode.Visible = false;
            // Subtractions take no scanned payment and no gift points.
            txtGiveIntegral.Enabled = false;

        }

        /// <summary>
        /// Restores add-mode state: gift points follow the operator rule used in Load, and the
        /// payment code box appears for scan-based methods.
        /// </summary>
        private void rbtAdd_CheckedChanged(object sender, EventArgs e)
        {
            txtGive.Enabled = btnGiveKb.Enabled = true;
            if (!SysPara.sGrant.ToLower().Contains("ak") && SysPara.operId != "1001")
            {
                txtGiveIntegral.Enabled = false;
            }
            else
            {
                txtGiveIntegral.Enabled = true;
            }

            txtGive.Enabled = isEditFullGive == "1";
            // Account settings are reloaded here because the method may have been chosen while
            // subtract mode hid the code box.
            if (selectPayType.code_no == "400" || selectPayType.code_no == "500" || selectPayType.code_no == "502"|| selectPayType.code_no=="503" || selectPayType.code_no =="105")
            {
                LoadPayConfig();
                pnlBarcode.Visible = true;
            }
            else
            {
                pnlBarcode.Visible = false;
            }
        }

        /// <summary>
        /// Central submit used by the button, F10 and Enter in the code box: rejects practice mode,
        /// a missing method, amounts over the cap, a negative gift and both amounts zero, then runs
        /// AddStore or SubStore.
        /// </summary>
        private void btnOper_Click(object sender, EventArgs e)
        {

            // In practice mode no balance change is allowed.
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                return;
            }
            if (string.IsNullOrEmpty(selectPayType?.code_no))
            {
                MessageBoxEx.Show("请选择支付方式！", "", false);
                return;
            }
            // The cap is checked again here because a plan selection skips the checks in
            // txtStore_Leave and txtStore_KeyDown.
            if (VIPCZTopAmt > 0)
            {
                string tmp = Utils.ToStringEx(txtStore.Text, true) == "" ? "0" : txtStore.Text;
                decimal amt = 0;
                decimal.TryParse(tmp, out amt);
                if (amt > VIPCZTopAmt)
                {
                    MessageBoxEx.Show(this, string.Format("充值金额超过最高金额:{0}", VIPCZTopAmt), "", false);
                    return;
                }
            }
            if (Utils.ToDecimal(txtGive.Text) < 0)
            {
                MessageBoxEx.Show(this, "赠送金额不能小于0", "", false);
                return;
            }
            // A pure gift with zero recharge passes this check; AddStore then refuses it unless
            // zero recharges are allowed.
            if (Utils.ToDecimal(txtStore.Text) == 0 && Utils.ToDecimal(txtGive.Text) == 0)
            {
                MessageBoxEx.Show(this, "充值或赠送金额不能同时为0", "", false);
                return;
            }
            // With a plan-selected amount, txtStore_Leave only records the amount as committed;
            // its cap check and gift lookup are skipped while isSelect is set.
            if(Utils.ToDecimal(txtStore.Text).Equals(txt_Store) == false && isSelect)
            {
                txtStore_Leave(sender,e);
            }
                
            // Only additions go through validate, because only they take scan payments.
            if (rbtAdd.Checked) //加项
            {
                string info = validate();
                if (!string.IsNullOrWhiteSpace(info))
                {
                    MessageBoxEx.Show(this, "支付出错，错误信息为：" + info + "!", "", false);
                }
                else
                    AddStore();
            }
            else if (rbtSub.Checked)
                SubStore();

        }

        /// <summary>
        /// Same digit, point and two-decimal filter as the amount box, without the isSelect
        /// handling.
        /// </summary>
        private void txtGive_KeyPress(object sender, KeyPressEventArgs e)
        {
            int asciiCode = e.KeyChar;

            if (asciiCode == 46 && txtGive.Text.IndexOf(".") > -1)
                e.Handled = true;

            if (asciiCode != 46 && (asciiCode < 48 || asciiCode > 57) && asciiCode != 8)
            {
                e.Handled = true;
            }
            if (txtGive.Text.Contains(".") && (asciiCode >= 48 || asciiCode <= 57) && asciiCode != 8)
            {
                string[] str = txtGive.Text.Split('.');
                if (!string.IsNullOrWhiteSpace(str[1]))
                {
                    if (str[1].Length >= 2 && txtGive.SelectionStart > txtGive.Text.IndexOf(".") && txtGive.SelectionLength == 0)
                        e.Handled = true;
                }
            }

        }

        /// <summary>
        /// Enter moves on to the payment code box when it is shown, otherwise to the remark.
        /// </summary>
        private void txtGive_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (pnlBarcode.Visible)
                {
                    txtBarcode.Focus();
                    txtBarcode.SelectAll();
                }
                else
                {
                    txtRemark.Focus();
                    txtRemark.SelectAll();
                }
            }
        }

        /// <summary>
        /// Enter in the code box submits at once, so a code scanned or typed and followed by Enter
        /// completes the recharge.
        /// </summary>
        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnOper_Click(null, null);
            }
        }

        /// <summary>
        /// Payment codes are numeric: only digits and backspace are accepted.
        /// </summary>
        private void txtBarcode_KeyPress(object sender, KeyPressEventArgs e)
        {
            int asciiCode = e.KeyChar;
            if ((asciiCode < 48 || asciiCode > 57) && asciiCode != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds payconfig for direct scan payments from SysPara.VPayInfo; only codes 400 and 500
        /// set fields, and a missing payInfo throws and is logged.
        /// </summary>
        private void LoadPayConfig()
        {
            try
            {
                //获取微支付配置信息
                payInfo = SysPara.VPayInfo;
                payconfig = new PayConfig();
                // Code 400 uses version 2 with the merchant and key fields from payInfo.
                switch (selectPayType.code_no)
                {
                    case "400"://支付宝
                        payconfig.PayType = 1;
                        payconfig.PayVersion = 2;//2.0
                        payconfig.AliPID = payInfo.aliyPayCarId;
                        payconfig.AliKey = payInfo.aliyPayAppCode;
                        payconfig.AliAPPID = payInfo.aliyAppId;
                        payconfig.AliMerchant_private_key = payInfo.aliPayMerchantPrivate;
                        payconfig.AliMerchant_public_key = payInfo.aliPayMerchantPublic;
                        payconfig.Alipay_public_key = payInfo.aliPayPublic;
                        payconfig.LOG_LEVENL = 3;
                        break;
                    case "500"://微信
                        payconfig.PayType = 0;
                        // wxVer 2 selects version 2, where only the sub-merchant id comes from
                        // payInfo and the other fields are set directly here; any other value uses
                        // the version 1 fields from payInfo.
                        if (payInfo.wxVer == 2)
                        {
                            payconfig.PayVersion = 2;//2.0
                            payconfig.WxSUB_MCHID = payInfo.wxSubStoreId;
                            payconfig.WxAPPID = "YOUR_WX_APPID";
                            payconfig.WxMCHID = "YOUR_WX_MCHID";
                            payconfig.WxSSLCERT_PASSWORD = "YOUR_WX_CERT_PASSWORD";
                            payconfig.WxKEY = "YOUR_WX_API_KEY";
                            payconfig.LOG_LEVENL = 3;
                        }
                        else
                        {
                            payconfig.PayVersion = 1;//1.0
                            payconfig.WxAPPID = payInfo.wxPublicId;
                            payconfig.WxMCHID = payInfo.wxStoreId;
                            payconfig.WxSSLCERT_PASSWORD = payInfo.wxCerPwd;
                            payconfig.WxKEY = payInfo.wxAppCode;
                        }
                        break;
                    // Other codes keep a default PayConfig; they use other payment calls in
                    // BarcodePay.
                    default:
                        break;
                }
                Utility.Log.WriteDebug(string.Format("PayType:{0},PayVersion:{1}", payconfig.PayType, payconfig.PayVersion));
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Logs are written in one batch at close, and the settings are saved so a changed print
        /// count is kept for the next time.
        /// </summary>
        private void FrmVipStoreNewNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.logs != null && this.logs.Count > 0)
                    MILELOR.Cloud.POS.BLL.BizLog.AddLogs(this.logs);
                if (this.setupSet != null)
                {
                     
                    Xml.SaveConfig<SetupSet>(this.setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 扫码支付
        /// </summary>
        /// <returns></returns>
        private bool BarcodePay(out string orderNo, out string errMsg, out string status)
        {
            // Quantity of the single line sent with a cloud payment.
            int cft = 1;
            bool retFlag = false;
            PayParam param = new PayParam();
            orderNo = string.Empty;
            errMsg = string.Empty;
            status = string.Empty;
            // Cleared first so a failed or non-502/503/105 payment never prints a stale wallet
            // name.
            vpayTypeName = string.Empty;

            try
            {
                // The amount comes from the text box; the channels below take whole cents, so
                // 12.34 becomes 1234.
                decimal amt = Utils.ToDecimal(txtStore.Text);
                //如果是威支付
                if (selectPayType.code_no == "502" || selectPayType.code_no == "503")
                {
                    //威支付 参数
                    //威支付传递过来是分
                    vpay = new VPayParam(1)
                    {
                        amount = Utils.ToIntEx(amt * 100),
                        qRCode = txtBarcode.Text,
                        intf_type = selectPayType.code_no == "503" ? 1 : 0
                    };
                    // Success for the 502/503 channel requires both ret_code "1" and pay_status
                    // 11; the order number and wallet name are kept for the memo and receipt.
                    MILELOR.Cloud.POS.Pay.WPayNew.VPayController controller = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                    MILELOR.Pay.Model.PayResultNew result = controller.VPayFormRefund(vpay, payInfo.bwPayVer);
                    if (result != null)
                    {
                        if (result.ret_code == "1" && result.pay_status == 11)
                        {
                            var tname = result.pay_type_name;
                            var qudaoName = vpay.intf_type == 1 ? "第三方支付(" + tname + ")" : "威支付(" + tname + ")";
                            this.logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                            {
                                oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.IS_WxOrAliPayAgain),
                                sheet_no = "",
                                jh_no = SysPara.Jh,
                                oper_id = SysPara.operId,
                                oper_date = DateTime.Now,
                                oper_txt = string.Format("会员储值 {0}充值 付款码:{1}交易单号{2},支付金额：{3}", qudaoName, result.pay_code, result.order_no, amt)
                            });
                            orderNo = result.order_no;
                            retFlag = true;
                            vpayTypeName = tname;
                        }
                        else
                        {
                            // On failure the channel's ret_info becomes errMsg, which leads
                            // AddStore to the forced-recharge prompt.
                            var tname = result.pay_type_name;
                            var qudaoName = vpay.intf_type == 1 ? "第三方支付(" + tname + ")" : "威支付(" + tname + ")";
                            retFlag = false;
                            errMsg = result.ret_info;
                            this.logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                            {
                                oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.IS_WxOrAliPayAgain),
                                sheet_no = "",
                                jh_no = SysPara.Jh,
                                oper_id = SysPara.operId,
                                oper_date = DateTime.Now,
                                oper_txt = string.Format("会员储值 {0}充值失败，失败原因：{1}付款码：{2}交易单号{3},支付金额：{4}", qudaoName,errMsg, result.pay_code, result.order_no, amt)
                            });
                        }
                    }
                    else
                    {
                        // A null response fails without error text, so no forced-recharge prompt
                        // follows.
                        retFlag = false;
                        Log.WriteLog(selectPayType.code_no + "会员储值支付失败，返回数据为空");
                    }
                }
                else if(selectPayType.code_no == "105")
                {
                    //威支付 参数
                    var controller = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
                    var pay = new VPayParam(0)
                    {
                        amount = Utils.ToIntEx(amt * 100),
                        qRCode = txtBarcode.Text,
                        intf_type = 0,
                        isOnlySel=true
                    };
                    //先核销
                    MILELOR.Pay.Model.PayResultNew result = controller.VCouponVerifyORCancel(pay, payInfo.bwPayVer);
                    if (result != null)
                    {
                        // Code 105 first checks the coupon without using it (isOnlySel); status 11
                        // means it is valid and pay_amt holds its face value in cents.
                        if (result.pay_status == 11)
                        {
                            // Face value in currency units, used only in the log text.
                            decimal mzAmt = Convert.ToDecimal(result.pay_amt)/100m;
                            // The coupon must cover the recharge: a recharge of 50.00 (5000 cents)
                            // with a 30.00 coupon (3000 cents) fails with both amounts in the
                            // message.
                            if (pay.amount>result.pay_amt)
                            {
                                retFlag = false;
                                errMsg= string.Format("会员储值支付失败，应付金额{0}大于面值{1}", (decimal)pay.amount / 100m, (decimal)result.pay_amt / 100m);
                                Log.WriteLog(selectPayType.code_no + string.Format("会员储值支付失败，应付金额{0}大于面值{1}",(decimal)pay.amount / 100m, (decimal)result.pay_amt / 100m));
                                this.logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                                {
                                    oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.IS_WxOrAliPayAgain),
                                    sheet_no = "",
                                    jh_no = SysPara.Jh,
                                    oper_id = SysPara.operId,
                                    oper_date = DateTime.Now,
                                    oper_txt = string.Format("会员储值 充值失败，失败原因：应付金额{0}大于面值{1}付款码：{2}交易单号{3},支付金额：{4}",(decimal)pay.amount / 100m, (decimal)result.pay_amt / 100m, result.pay_code, result.order_no, amt)
                                });
                                return false;
                            }
                            //核销
                            var conpon = new MILELOR.Pay.Model.VPayRequest()
                            {
                                order_no = result.order_no,
                                pay_type = result.pay_type,
                                pay_amt = pay.amount,
                                pay_code = result.pay_code
                            };
                            // The second call consumes the coupon for the recharge amount, using
                            // the order number and payment code returned by the check.
                            var ret = controller.VCouponUse(pay, conpon, payInfo.bwPayVer);
                            if (ret != null)
                            {
                                if (ret.pay_status == 11)
                                {
                                    var mzAmtStr = "面值:" + Utils.ToStringEx(mzAmt, false);
                                    var tname = result.pay_type_name;
                                    var qudaoName = "团购券核销(" + tname + ")" + mzAmtStr;
                                    this.logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                                    {
                                        oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.IS_WxOrAliPayAgain),
                                        sheet_no = "",
                                        jh_no = SysPara.Jh,
                                        oper_id = SysPara.operId,
                                        oper_date = DateTime.Now,
                                        oper_txt = string.Format("会员储值 {0}充值 付款码:{1}交易单号{2},支付金额：{3}", qudaoName, ret.pay_code, ret.order_no, amt)
                                    });
                                    orderNo = ret.order_no;
                                    retFlag = true;
                                    vpayTypeName = tname;
                                }
                                else
                                {
                                    var tname = result.pay_type_name;
                                    var qudaoName = "团购券核销(" + tname + ")" ;
                                    retFlag = false;
                                    errMsg = ret.ret_info;
                                    this.logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                                    {
                                        oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.IS_WxOrAliPayAgain),
                                        sheet_no = "",
                                        jh_no = SysPara.Jh,
                                        oper_id = SysPara.operId,
                                        oper_date = DateTime.Now,
                                        oper_txt = string.Format("会员储值 {0}充值失败，失败原因：{1}付款码：{2}交易单号{3},支付金额：{4}", qudaoName, errMsg, result.pay_code, result.order_no, amt)
                                    });
                                }
                            }
                            else
                            {
                                retFlag = false;
                                Log.WriteLog(selectPayType.code_no + "会员储值支付失败，返回数据为空");
                            }
                        }
                        else
                        {
                            // An invalid coupon fails with the channel's ret_info as the error
                            // text.
                            var tname = result.pay_type_name;
                            var qudaoName = "团购券核销(" + tname + ")";
                            retFlag = false;
                            errMsg = result.ret_info;
                        }
                    }
                    else
                    {
                        retFlag = false;
                        Log.WriteLog(selectPayType.code_no + "会员储值支付失败，返回数据为空");
                    }

                }
                else
                {
                    // Code 500 goes through the cloud payment path when the tx_pay setting is "1";
                    // all other codes fall through to the direct payment below.
                    if (Utils.ToStringEx(BizSystem.GetValue(SysIds.tx_pay, false), false) == "1" && selectPayType.code_no == "500")
                    {
                        string tx_out_shopid = Utils.ToStringEx(BizSystem.GetValue(SysIds.tx_out_shopid, false), false);
                        // When a shop id is configured, the operator must hold cloud payment
                        // authorization.
                        if (!string.IsNullOrWhiteSpace(tx_out_shopid) && tx_out_shopid != "YOUR_TX_OUT_SHOP_ID")
                        {
                            //如果未授权才弹框  否则直接使用腾讯云支付
                            if (!BizSystem.IsAuthOperToCloudPay())
                            {
                                MessageBoxEx.Show(this, "请先授权后再进行腾讯云支付！", "", false);
                                return false;
                            }
                        }
                        string errInfo = string.Empty;
                        string status2 = string.Empty;
                        string tradeNo = txtBarcode.Text;
                        CloudPayParam cloudPayParam = new CloudPayParam();
                        // The outside trade key is the soft id followed by the current time to the
                        // second.
                        var out_trad_no_key = SysPara.softid.ToString() + DateTime.Now.ToString("yyyyMMddHHmmss");
                        List<pos_detail> pos_Details = new List<pos_detail>();
                        // The cloud payment needs item lines, so the recharge is sent as one line
                        // with the full amount.
                        var pos_d = new MILELOR.Cloud.POS.Model.pos_detail { input_bar = "78563412", item_name = "会员储值", real_amt = amt, sub_qty = cft };
                        pos_Details.Add(pos_d);
                        cloudPayParam = MILELOR.Cloud.POS.Pub.FrmCommon.GetCloudPayParam(out_trad_no_key, tradeNo, amt, pos_Details);
                        Utility.Log.WriteLog("开始腾讯云支付:" + Utils.ToStringEx(BizSystem.GetValue(SysIds.tx_pay, false), false) + "payWay:" + selectPayType.code_no);
                        CloudPayResult payResult = new CloudPayResult();
                        payResult = CloudPayBLL.SaleCloudPay(cloudPayParam);
                        Utility.Log.WriteLog("腾讯云支付结束:" + payResult.msg + payResult.bResult.ToString());

                        string pay_name = string.Empty;
                        if (payResult.bResult)
                        {
                            orderNo = payResult.trandNo;
                            // payType 1 means the customer paid by WeChat, anything else Alipay;
                            // selectPayType is rewritten so OpStore, the log and the receipt use
                            // the wallet actually used.
                            if (payResult.payType == 1)
                            {
                                selectPayType.code_no = "500";
                                pay_name = "微信";

                            }
                            else
                            {
                                selectPayType.code_no = "400";
                                pay_name = "支付宝";
                            }

                            //如果云支付 首次返回 -2 则轮训查询 最多60秒
                            CloudPayParam queryParam = new CloudPayParam();
                            queryParam.platform = payResult.payType;
                            queryParam.orderNo = payResult.trandNo;
                            // The order is queried again every 2.8 seconds while it reports -2,
                            // for at most 60 seconds; the last answer decides the result.
                            DateTime endTime = DateTime.Now.AddSeconds(60);
                            for (DateTime now = DateTime.Now; now < endTime; now = DateTime.Now)
                            {
                                payResult = CloudPayBLL.QueryOrder(queryParam);
                                if (payResult.retNum != -2)
                                {
                                    break;
                                }
                                Thread.Sleep(2800);
                            }
                            // A failed final query sets the error text and status "12" and returns
                            // at once.
                            if (!payResult.bResult)
                            {
                                errInfo = payResult.msg;
                                errMsg = payResult.msg;
                                status = "12";
                                status2 = "12";
                                Utility.Log.WriteLog("支付失败，失败原因：" + payResult.msg + " 付款码：" + tradeNo);
                                return false;
                            }
                            else
                            {
                                this.logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                                {
                                    oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.TxPay_CloudPay),
                                    sheet_no = out_trad_no_key,
                                    jh_no = SysPara.Jh,
                                    oper_id = SysPara.operId,
                                    oper_date = System.DateTime.Now,
                                    oper_txt = "腾讯云(" + pay_name + ")付款：交易号：" + cloudPayParam.out_trad_no_key + cloudPayParam.orderNo + ",付款码：" + tradeNo + ",支付金额：" + amt.ToString()
                                });

                                retFlag = true;
                            }

                        }
                        else
                        {
                            errInfo = payResult.msg;
                            errMsg = payResult.msg;
                            status = "12";
                            status2 = "12";
                            Utility.Log.WriteLog("支付失败，失败原因：" + payResult.msg + " 付款码：" + tradeNo);
                            return false;
                        }
                    }
                    else
                    {
                        // Direct payments use Alipay parameters for 400 and WeChat parameters
                        // otherwise; the code box text serves as both payment code and trade
                        // number.
                        if (selectPayType.code_no == "400")
                        {
                            param = FrmCommon.GetAliPayParam(txtBarcode.Text, txtBarcode.Text, amt);
                            logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                            {
                                oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.Pay_AliPay),
                                jh_no = SysPara.Jh,
                                oper_id = SysPara.operId,
                                oper_date = DateTime.Now,
                                oper_txt = string.Format("支付宝充值：交易号：{0},付款码：{1},支付金额：{2}", param.trade_no, txtBarcode.Text, amt)
                            });
                        }
                        else if (selectPayType.code_no != "105")
                        {
                            param = FrmCommon.GetWxPayParam(txtBarcode.Text, txtBarcode.Text, amt);
                            logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                            {
                                oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.Pay_WXPay),
                                jh_no = SysPara.Jh,
                                oper_id = SysPara.operId,
                                oper_date = DateTime.Now,
                                oper_txt = string.Format("微信充值：交易号：{0},付款码：{1},支付金额：{2}", param.trade_no, txtBarcode.Text, amt)
                            });
                        }

                        // payconfig must have been built by LoadPayConfig for the current method.
                        PayApi payApi = new PayApi(payconfig);
                        PayResult result = payApi.payApi.SwingCardPay(param);
                        if (result.status)
                        {
                            // After an accepted charge the order is queried until it reports
                            // success, every 3 seconds and at most 20 times, about 60 seconds in
                            // total.
                            int i = 0;
                            while (true)
                            {
                                result = payApi.payApi.OrderQuery(param);
                                orderNo = result.trade_no;
                                if (result.status == true)
                                {
                                    break;
                                }
                                Thread.Sleep(3000);
                                if (i == 19)//等待60秒
                                {
                                    break;
                                }
                                i++;
                            }
                        }
                        if (result.status)
                        {
                            retFlag = true;
                        }
                        else
                        {
                            // Any charge not confirmed is cancelled, so a payment cannot stay open
                            // after the recharge is refused.
                            payApi.payApi.CancelOrder(param);
                            retFlag = false;
                            errMsg = result.msg;
                            status = "12";
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // An exception's message becomes the error text, so AddStore still offers the
                // forced-recharge prompt.
                errMsg = ex.Message;
            }
            return retFlag;
        }

        /// <summary>
        /// Runs when the amount box loses focus and from btnOper_Click: applies the cap to a typed
        /// amount, fetches the gift amount when the amount changed, and records the amount as
        /// committed.
        /// </summary>
        private void txtStore_Leave(object sender, EventArgs e)
        {
            // Plan-selected amounts skip the cap check; btnOper_Click checks them before
            // submitting.
            if (!isSelect)
            {
                if (((Control)sender).Name == "txtStore")
                {
                    if (VIPCZTopAmt > 0)
                    {
                        string tmp = Utils.ToStringEx(txtStore.Text, true) == "" ? "0" : txtStore.Text;
                        decimal amt = 0;
                        decimal.TryParse(tmp, out amt);
                        if (amt > VIPCZTopAmt)
                        {
                            MessageBoxEx.Show(this, string.Format("充值金额超过最高金额:{0}", VIPCZTopAmt), "", false);
                            // An amount over the cap clears both boxes and returns before the
                            // committed value is updated.
                            txtStore.Text = "";
                            txtGive.Text = "";
                            return;
                        }
                    }
                }
            }
            
            // The lookup runs only for a typed amount that differs from a non-zero earlier one;
            // for the first amount txt_Store is still 0, so only the Enter path in
            // txtStore_KeyDown fetches its gift.
            if (Utils.ToDecimal(txtStore.Text) != txt_Store && txt_Store != 0 && !isSelect)
            {
                GetGiveAmt(Utils.ToDecimal(txtStore.Text));
            }
            // Remembers the current amount for the next comparison here and in btnOper_Click.
            txt_Store = Utils.ToDecimal(txtStore.Text);
        }
        /// <summary>
        ///  打开钱箱
        /// </summary>
        private void DoOpenCashbox()
        {
            string msg = string.Empty;
            try
            {
                // The drawer is skipped when it is wired through a printer but no printer is
                // named, or when its port is "NONE" and it is not wired through a printer; every
                // other setup tries to open it.
                bool isRead = false;
                if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.PrinterName) && setupSet.setupMoneyBox.IsConPrinter)
                    isRead = false;
                else if (setupSet.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !setupSet.setupMoneyBox.IsConPrinter)
                    isRead = false;
                else
                {
                    isRead = true;
                }
                if (isRead)
                {
                    if (!Cashbox.Open(ref msg))
                    {
                        // A failure with no message is silent; one with a message is shown and
                        // logged.
                        if (!string.IsNullOrWhiteSpace(msg))
                        {
                            MessageBoxEx.Show(this, "无法打开钱箱，错误信息:" + msg, "", false);
                            this.logs.Add(new MILELOR.Cloud.POS.Model.pos_log
                            {
                                oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.Other_ConBox),
                                oper_txt = "无法打开钱箱，错误信息:" + msg,
                                oper_date = DateTime.Now
                            });
                            return;
                        }
                    }
                    else
                    {
                        logs.Add(
                            new MILELOR.Cloud.POS.Model.pos_log
                            {
                                oper_type = Utils.ToStringEx(MILELOR.Cloud.POS.BLL.PosLogType.Other_ConBox), //打开钱箱
                                oper_txt = "打开钱箱成功",
                                oper_date = DateTime.Now
                            });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }


        }

        /// <summary>
        /// Keeps the receipt copy count in both the field used by Print and the settings saved in
        /// FormClosing.
        /// </summary>
        private void ndExprintset_pagenum_NumerClick()
        {
            try
            {
                vipstorePrintNum = ndExprintset_pagenum.Value;
                setupSet.setupOpSet.VipStorePNum = vipstorePrintNum;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 检查扫码支付方式的账号配置
        /// </summary>
        /// <returns></returns>
        private string validate()
        {
            try
            {
                // Only codes 400, 500, 502 and 105 are checked; an empty result means everything
                // needed is present.
                if (selectPayType.code_no == "400" || selectPayType.code_no == "500" || selectPayType.code_no == "502"||selectPayType.code_no=="105")//支付宝 或者微信支付
                {
                    if (payInfo == null)
                    {
                        return "请设置账号信息";
                    }
                    // WeChat needs either a public account id or a sub-store id, unless cloud
                    // payment (tx_pay "1") is used.
                    if (selectPayType.code_no == "500" && string.IsNullOrWhiteSpace(payInfo.wxPublicId) && string.IsNullOrWhiteSpace(payInfo.wxSubStoreId) && Utils.ToStringEx(BizSystem.GetValue(SysIds.tx_pay, false), false) != "1")
                    {
                        return "请设置微信支付账号信息";
                    }
                    if (selectPayType.code_no == "400" && string.IsNullOrWhiteSpace(payInfo.aliyAppId))//支付宝
                    {
                        return "请设置支付宝账号信息";
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            // Exceptions are only logged, so a failing check also lets the payment proceed.
            return string.Empty;
        }

        /// <summary>
        /// Opens salesperson selection after authorization; the authorization code is the
        /// lowercased Tag of the selection form.
        /// </summary>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            try
            {
                using (FrmSaleMan frm = new FrmSaleMan("", ""))
                {
                    bool isAuth = AuthOper.Authorized(Utils.ToStringEx(frm.Tag).ToLower(), "", "");
                    if (!isAuth)
                    {
                        return;
                    }
                    frm.TopMost = true;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The name is shown and the code kept in Tag, which AddStore and SubStore
                        // send as the salesperson.
                        txtSaleMan.Text = frm.saleManName;
                        txtSaleMan.Tag = frm.saleMan;
                    }
                }
                // Shows this dialog again after the selection form closes.
                this.Show();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Allows digits, one point and backspace, then passes the event on to the form's
        /// OnKeyPress.
        /// </summary>
        private void txtGiveIntegral_KeyPress(object sender, KeyPressEventArgs e)
        {
            int asciiCode = e.KeyChar;

            if (asciiCode == 46 && txtGiveIntegral.Text.IndexOf(".") > -1)
                e.Handled = true;

            if (asciiCode != 46 && (asciiCode < 48 || asciiCode > 57) && asciiCode != 8)
            {
                e.Handled = true;
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Lets the cashier pick or clear the member who receives the gift; the dialog starts from
        /// the current choice and its result replaces GiveVipinfo before the panel is redrawn.
        /// </summary>
        private void btnQueryGiveVip_Click(object sender, EventArgs e)
        {
            FrmQueryGiveVip frmQueryGiveVip = new FrmQueryGiveVip();
            frmQueryGiveVip.GiveVipinfo = GiveVipinfo;
            frmQueryGiveVip.ShowDialog();
            GiveVipinfo = frmQueryGiveVip.GiveVipinfo;
            frmQueryGiveVip.Dispose();
            LoadGiveVipInfo();
        }

        /// <summary>
        /// Rebuilds the transfer area: a prompt while no member is chosen, otherwise labels with
        /// the member's number, name and balance.
        /// </summary>
        private void LoadGiveVipInfo()
        {
            try
            {
                var ft10 = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular);
                // A null GiveVipinfo or an empty number both count as no transfer member.
                if (string.IsNullOrWhiteSpace(GiveVipinfo?.vip_no))
                {
                    pnlGiveVipInfo.Controls.Clear();
                    LabelEx lblVipno = new LabelEx();
                    lblVipno.Font = ft10;
                    lblVipno.Text = "赠送金额是否转入指定会员卡：";
                    lblVipno.Location = new System.Drawing.Point(28, 8);
                 
                    pnlGiveVipInfo.Controls.Add(lblVipno);
                }
                else
                {
                    pnlGiveVipInfo.Controls.Clear();
                    LabelEx lblV = new LabelEx();
                    lblV.Width = 110;
                    lblV.Font = ft10;
                    lblV.Text = "转入会员信息：";
                    lblV.Location = new System.Drawing.Point(0, 8);
                    
                    pnlGiveVipInfo.Controls.Add(lblV);


                    LabelEx lblVipno = new LabelEx();
                    lblVipno.AutoSize = true;
                    lblVipno.Font = ft10;
                    lblVipno.Text = "会员号：" + GiveVipinfo.vip_no;
                    lblVipno.Location = new System.Drawing.Point(110, 8);
                    pnlGiveVipInfo.Controls.Add(lblVipno);

                    // The name label starts 5 pixels after the number label, whose auto-sized
                    // width depends on the number's length.
                    var vipnoLeft = lblVipno.Left + lblVipno.Width + 5;

                    LabelEx lblVipname = new LabelEx();
                    lblVipname.AutoSize = true;
                    lblVipname.Font = ft10;
                    lblVipname.Text = "姓名：" + Utils.ToStringEx(GiveVipinfo.vip_name);
                    lblVipname.Location = new System.Drawing.Point(vipnoLeft, 8);
                  
                    pnlGiveVipInfo.Controls.Add(lblVipname);

                    LabelEx lblVipAmt = new LabelEx();
                    lblVipAmt.Width = 120;
                    lblVipAmt.Font = ft10;
                    lblVipAmt.Text = "余额："+ Utils.ToDecimal(GiveVipinfo.spare_amt).ToString("0.00");
                    lblVipAmt.Location = new System.Drawing.Point(370, 8);
                   
                    pnlGiveVipInfo.Controls.Add(lblVipAmt);
                }
            }catch(Exception ex)
            {
                Utility.Log.WriteLog(ex);
            }

        }
        /// <summary>
        /// 支付方式选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPayAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Handles both the fixed method buttons and "more"; afterwards the code box is
                // shown for scan-based methods in add mode.
                var btn = ((BtnEx)sender);
                // "-1" is the tag InitPayList gives the "more" button.
                if (Utils.ToStringEx(btn.Tag) == "-1") //更多
                {
                    var frm = new FrmStoreMorePay();
                    // The methods from index 4 onward, the ones without a fixed button, are
                    // offered in the dialog.
                    frm.sysCodes = AllSysCodes.GetRange(4, AllSysCodes.Count - 4);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        btnOther.Visible = true;
                        btnOther.Checked = true;
                        // The chosen method is shown on the extra btnOther button; a cancelled
                        // dialog leaves the previous method selected.
                        this.selectPayType = frm.selectCode;
                        btnOther.ButtonText = frm.selectCode.code_value;
                        btnOther.Tag = frm.selectCode.code_no;//选择的支付方式
                        LoadPayImg(btnOther, selectPayType.code_no);
                    }
                    frm.Dispose();
                }
                else
                {
                    // The tag holds the method code; code_value takes the button text, hotkey
                    // suffix included.
                    this.selectPayType = new sys_code { code_no = Utils.ToStringEx(btn.Tag), code_value = btn.ButtonText };
                }
                var v = selectPayType.code_no;
                // Codes 400, 500, 502, 503 and 105 need a payment code, so account settings are
                // loaded and the code box is shown and focused.
                if ((v == "400" || v == "500" || v == "502" || v == "503"|| v=="105") && rbtAdd.Checked)
                {
                    LoadPayConfig();
                    pnlBarcode.Visible = true;
                    txtBarcode.Focus();
                }
                else
                {
                    pnlBarcode.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

        }

        private void FrmVipStoreNewNew_Shown(object sender, EventArgs e)
        {
            // Plans are fetched off the UI thread and the tiles are built back on it through
            // Invoke.
            Task.Factory.StartNew(() =>
            {
                //获取所有充值套餐数据
                this.lst = bizVipinfo.GetExChangePro();
                this.Invoke(new Action(LoadExChangePro));
            });

            // In restricted mode a second fetch fills the combo box with plan amounts up to the
            // cap.
            if (VipAmtControl)
            {
                Task.Factory.StartNew(()=>
                {
                    //获取所有充值套餐数据
                    List<vip_fullgiveResult> list = bizVipinfo.GetExChangePro();
                    if (list?.Count > 0)
                    {
                        if (VIPCZTopAmt > 0)
                        {
                            list = list.FindAll(p => p.full_amt <= VIPCZTopAmt);
                        }
                        this.Invoke(new Action(() =>
                        {
                            foreach (var item in list)
                            {
                                MILELOR.Utility.UtilityHandler.CboAddItem(cboStore, Utils.ToStringEx(item.full_amt));
                            }

                            // Setting SelectedIndex from code does not raise
                            // SelectionChangeCommitted, so txtStore is filled only when the
                            // cashier picks an entry.
                            cboStore.SelectedIndex = 0;
                        }));

                    }
                });
            }
            else
            {
                // In free-entry mode the cursor goes to the amount box.
                txtStore.Focus();
                txtStore.SelectAll();
            }
        }
        /// <summary>
        /// 加载充值方案数据
        /// </summary>
        private void LoadExChangePro()
        {
            try
            {
                // Three plan tiles are shown; the fourth slot holds the "more" tile.
                int column = 3;
                int space = 5;
                int margin = 5;

                int y = margin;

                // Tiles span the panel width minus two spacings, e.g. 177 − 10 = 167 pixels.
                int include = pnlExchangeInfo.ClientSize.Width - space - space;
                // The height is split into four slots: with a 436-pixel client height each tile is
                // (436 − 5) / 4 − 5 = 102 pixels.
                int inheight = (pnlExchangeInfo.ClientSize.Height - space) / (column + 1) - space;

                // Clearing first lets the method rebuild the tiles without leaving old ones.
                pnlExchangeInfo.Controls.Clear();
                pnlExchangeInfo.Update();

                // Plans above the cap are removed so neither the tiles nor the "more" dialog offer
                // them.
                if (lst?.Count > 0 && VIPCZTopAmt >0)
                {
                    lst = lst.FindAll(p => p.full_amt <= VIPCZTopAmt);
                }

                // With more than three plans, the first three get tiles and the "more" tile opens
                // the rest.
                if (lst.Count > column)//有更多按钮
                {
                    var currLst = lst.Take(3).ToList();
                    //显示3个
                    foreach (var item in currLst)
                    {
                        var con = new VipExchangeItem(item, false);
                        con.Location = new System.Drawing.Point(margin, y);
                        con.Width = include;
                        con.Height = inheight;
                        con.Click += vipExchangeItem_Click;
                        con.Update();
                        AddPro(con);
                        y += inheight + space;
                    }

                    var conm = new VipExchangeItem(null, true);
                    conm.Location = new System.Drawing.Point(margin, y);
                    conm.Width = include;
                    conm.Height = inheight;
                    conm.Click += vipExchangeItem_Click;
                    conm.Update();
                    AddPro(conm);
                    y += inheight + space;
                }
                else
                {
                    foreach (var item in lst)
                    {
                        var con = new VipExchangeItem(item, false);
                        con.Location = new System.Drawing.Point(margin, y);
                        con.Width = include;
                        con.Height = inheight;
                        con.Click += vipExchangeItem_Click;
                        con.Update();
                        AddPro(con);
                        y += inheight + space;
                    }
                }
                pnlExchangeInfo.Update();
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(ex);
                MessageBoxEx.Show(this, ex.Message, "", false);
            }

        }

        /// <summary>
        /// Adds a tile to the plan panel, going through Invoke when called from a thread that does
        /// not own the panel.
        /// </summary>
        private void AddPro(VipExchangeItem item)
        {
            if (pnlExchangeInfo.InvokeRequired)
            {
                pnlExchangeInfo.Invoke(new ThreadStart(() =>
                {
                    pnlExchangeInfo.Controls.Add(item);
                }));
            }
            else
            {
                pnlExchangeInfo.Controls.Add(item);
            }
        }

        /// <summary>
        /// 充值方案选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vipExchangeItem_Click(object sender, EventArgs e)
        {
            // Fills the amount and gift boxes from the clicked plan, or from the plan chosen in
            // the "more" dialog, and marks the amount as plan-selected.
            VipExchangeItem item = sender as VipExchangeItem;
            if (item == null) return;

            // The "more" tile offers the plans after the first three, the same ones that have no
            // tile.
            if (item.IsMore && lst.Count > 3)//更多需要弹出页面选择
            {
                var currLst = lst.Skip(3).ToList();
                using (FrmMoreVipExchangeProject frmMore = new FrmMoreVipExchangeProject(currLst))
                {
                    if (frmMore.ShowDialog() == DialogResult.OK)
                    {
                        if (frmMore.CurrProject == null)
                        {
                            MessageBoxEx.Show("未选择充值方案", "", false);
                        }
                        else
                        {
                            // The plan's gift amount is written directly, so no server gift lookup
                            // is needed.
                            txtStore.Text = Utils.ToStringEx(frmMore.CurrProject.full_amt);

                            txtGive.Text = Utils.ToStringEx(frmMore.CurrProject.give_amt);
                           
                            if (VipAmtControl)
                            {
                                // In a drop-down list, setting Text selects the matching amount
                                // when it is in the list.
                                cboStore.Text = txtStore.Text;
                                isSelect = true;
                            }
                        }
                    }

                }
            }
            else
            {
                txtStore.Text = Utils.ToStringEx(item.Amt);

                txtGive.Text = Utils.ToStringEx(item.GiveAmt);
                if (VipAmtControl)
                {
                    cboStore.Text = txtStore.Text;
                }

            }
            // Set for every click, including a cancelled "more" dialog, so the next Leave does not
            // overwrite a gift amount.
            isSelect=true;
        }

        /// <summary>
        /// Enter commits the amount: applies the cap to typed amounts, fetches the gift amount,
        /// then moves focus to the gift box, the code box or the remark.
        /// </summary>
        private void txtStore_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // As in txtStore_Leave, plan-selected amounts skip the cap check.
                if (!isSelect)
                {
                    if (((Control)sender).Name == "txtStore")
                    {
                        if (VIPCZTopAmt > 0)
                        {
                            string tmp = Utils.ToStringEx(txtStore.Text, true) == "" ? "0" : txtStore.Text;
                            decimal amt = 0;
                            decimal.TryParse(tmp, out amt);
                            if (amt > VIPCZTopAmt)
                            {
                                MessageBoxEx.Show(this, string.Format("充值金额超过最高金额:{0}", VIPCZTopAmt), "", false);
                                txtStore.Text = "";
                                txtGive.Text = "";
                                return;
                            }
                        }
                    }
                }
                // Unlike the Leave handler, Enter always asks for the gift amount, even for the
                // first amount and for plan-selected amounts.
                GetGiveAmt(Utils.ToDecimal(txtStore.Text));
                // Focus goes to the gift box only when it is editable.
                if (txtGive.Enabled)
                {
                    txtGive.Focus();
                    txtGive.SelectAll();
                }
                else
                {
                    if (pnlBarcode.Visible)
                    {
                        txtBarcode.Focus();
                        txtBarcode.SelectAll();
                    }
                    else
                    {
                        txtRemark.Focus();
                        txtRemark.SelectAll();
                    }
                }
            }
        }


        /// <summary>
        /// 输入充值金额 会优先取套餐 给赠送金额 没有则取附近的会员卡充值的比例
        /// </summary>
        /// <param name="amt"></param>
        private void GetGiveAmt(decimal amt)
        {

            // The amount is read from the box again; the amt argument is not used.
            decimal vip_store = Utils.ToDecimal(txtStore.Text);
            // Non-positive amounts are refused here unless zero recharges are allowed, before any
            // request is made.
            if (vip_store <= 0 && CanVIPCZAmtZero == "0")
            {
                MessageBoxEx.Show(this, "储值输入范围>0", "", false);
                txtStore.Focus();
                txtStore.SelectAll();
                return;
            }
            // Above 100000 the lookup runs only after the cashier confirms.
            if (vip_store > 100000)
            {
                if (MessageBoxEx.Show(this, string.Format("充值金额大于10W是否继续？"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false) != DialogResult.Yes)
                    return;
            }
            // The gift rule request runs on a task so the form stays responsive; the result is
            // written back to txtGive on the UI thread.
            new System.Threading.Tasks.Task(() =>
            {
                try
                {
                    VipStoreGiveParam p = new VipStoreGiveParam();
                    p.softId = SysPara.softid;
                    p.fullAmt = vip_store;
                    p.branch_no = SysPara.BranchNo;
                    //加密处理
                    string securityVal = MILELOR.Cloud.POS.Model.SysPara.Key;
                    string sVals = JsonHelp.ToString(p);
                    // Encrypted and signed in the same way as the balance change in OpStore, so
                    // the key must also be at least 8 characters.
                    string encrypt = MILELOR.Utility.IOEDString.Request(sVals, securityVal.Substring(0, 8));
                    string sMD5 = MILELOR.Utility.HashEncode.GetMD5(encrypt);
                    Result ret = PosProxy.NetRequest(Condition.GetVipStoreGiveRule, encrypt, sMD5, securityVal);
                    // A transport failure leaves the gift box unchanged with no message; a
                    // business failure shows the server's error text.
                    if (ret.bResult)
                    {
                        Result tmpResult = MILELOR.Utility.JsonHelp.ToObject<Result>(Utils.ToStringEx(ret.oResult));
                        if (tmpResult.bResult)
                        {
                            if (txtGive.InvokeRequired)
                            {
                                txtGive.Invoke(new ThreadStart(() =>
                                {
                                    txtGive.Text = Utils.ToStringEx(tmpResult.oResult);
                                }));
                            }
                            else
                                txtGive.Text = Utils.ToStringEx(tmpResult.oResult);
                        }
                        else
                        {
                            MessageBoxEx.Show(this,tmpResult.errMsg, "", false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.Log.WriteLog(this.GetType(), ex);
                }
            }).Start();
        }

        private void cboStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// In restricted mode a user's choice copies the amount into txtStore and simulates Enter,
        /// so the cap check, the gift lookup and the focus move run as if the amount had been
        /// typed.
        /// </summary>
        private void cboStore_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (VipAmtControl)
            {
                if (txtStore.Text != cboStore.Text)
                {
                    txtStore.Text = cboStore.Text;
                    // The choice is handled only when it differs from the current amount, so
                    // choosing the same value again does not repeat the gift lookup.
                    KeyEventArgs eventArgs = new KeyEventArgs(Keys.Enter);
                    txtStore_KeyDown(sender, eventArgs);
                }
            }


        }
    }
}
