/*
 * Modal dialog that charges a member card. It takes a card number or phone number and a password,
 * looks the member up, and checks the card's status, password, expiry and balance. Pressing Enter
 * in the card box looks the member up, shows the balance panel, and stores vipinfo and spare_cash
 * for later handlers. Pay() validates the amounts and decides whether the password must be
 * checked. It then runs the check on a background thread while a wait dialog blocks. On success
 * with payDetail set, that thread fills vip_no, payId and vipin_id, may reduce payAmt to the
 * usable balance, logs the payment and closes with OK, so callers read these members afterwards.
 */
using System;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using System.Threading;
using MILELOR.Cloud.Repository;
using MILELOR.Cloud.POS.DAL;

using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.Service;
using MILELOR.Cloud.POS.BLL.ShopMall;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 智鼎会员支付界面
    /// </summary>
    public class FrmZDPayScan : FrmBaseNew
    {
        private SetupPayInfo payInfo = null;
        private PanelLine plPwd;
        private Bntex btnKeyBrod;
        private TextBox txtVipPwd;
        private Label label3;
        private PanelLine panelLine3;
        private Bntex bntex1;
        private TextBox txtbarcode;
        private Label label1;
        private PanelLine panelLine2;
        private Bntex btnInput;
        private UserAmt uPayAmt;
        private Label label2;
        private PanelLine panelLine1;
        private UserAmt uTotalAmt;
        private Label lblDealNo;
        private Bntex btnPay;
        private Bntex btnCancel;
        private PanelLine panelLine4;
        private Label lblMsg;
        private Panel pnlVipmoenyMain;
        private Label label4;
        private Label lblVipType;
        private Label lblVipmoenyTitile;
        private Label lblVipMoeny;
        #region 记录支付过程使用到当前会员卡号和密码信息
        /// <summary>
        /// 原始会员卡号
        /// </summary>
        public string orgvip_no = string.Empty;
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
        ///支付类型
        /// </summary>
        public payType paytype { get; set; }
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
        /// 智鼎会员信息
        /// </summary>
        public ZDVipInfo vipinfo { get; set; }
        /// <summary>
        /// 支付明细列表
        /// </summary>
        public List<PayInfo> payDetail { get; set; }
        /// <summary>
        /// 销售方式
        /// </summary>
        public SellWay sellWay { get; set; }
        /// <summary>
        /// 扫描二维码
        /// </summary>
        public string ScanBarcode { get; set; }
        /// <summary>
        /// 销售明细
        /// </summary>
        public List<pos_detail> SaleDetail { get; set; }
        /// <summary>
        /// 会员余额
        /// </summary>
        public decimal spare_cash { get; set; }

        /// <summary>
        /// Calling form passed to the second constructor; btnCancel_Click closes it together with
        /// this dialog.
        /// </summary>
        FrmBase frmBase = null;

        PayConfig payconfig = null;

        /// <summary>
        /// 是否联网
        /// </summary>
        private bool isConn = false;
        /// <summary>
        /// 网络连接监听线程
        /// </summary>
        private Thread thdFind = null;

        /// <summary>
        /// Wait dialog shown modally while the payment thread runs; Pay() disposes and recreates it
        /// on each call, and the worker closes it through CloseWait.
        /// </summary>
        private FrmWait frmwait = new FrmWait("支付中，请稍等...");

        public List<string> HadPayVipInfo = new List<string>();

        private bool isSearchRate = false;

        /// <summary>
        /// When true, Load skips the scan-only restriction on the card box and starts payment at
        /// once through btnPay_Click.
        /// </summary>
        public bool isFastVipPay = false;

        /// <summary>
        /// Operation log entries added by the payment thread each time a member check succeeds and
        /// the dialog closes with OK.
        /// </summary>
        private List<pos_log> logs = new List<pos_log>();

        /// <summary>
        /// Set true by the payment thread when it finishes handling a result or stops early for a
        /// lookup or balance problem.
        /// </summary>
        private bool finish = false;

        private PayParam param = null;

        private System.ComponentModel.IContainer components = null;

        #endregion
        /// <summary>
        /// orgvip_no and vip_no both start from the passed card number, so txtbarcode_TextChanged
        /// can tell whether the box still holds the caller's card and its preset password.
        /// </summary>
        public FrmZDPayScan(string _vip_no = "", string _vip_pass = "")
        {
            try
            {
                // Turns off WinForms cross-thread checks; the payment thread in Pay() sets
                // DialogResult, lblMsg and calls Close directly from a non-UI thread.
                CheckForIllegalCrossThreadCalls = false;
                InitializeComponent();
                orgvip_no = _vip_no;
                vip_no = _vip_no;
                vip_pass = _vip_pass;
                spare_cash = 0;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmZDPayScan), ex.Message);
            }
        }
        /// <summary>
        /// Same setup as the other constructor, but also keeps the calling form so a cancel closes
        /// both.
        /// </summary>
        public FrmZDPayScan(FrmBase from, string _vip_no = "", string _vip_pass = "")
        {
            try
            {
                CheckForIllegalCrossThreadCalls = false;
                InitializeComponent();
                orgvip_no = _vip_no;
                vip_no = _vip_no;
                vip_pass = _vip_pass;
                spare_cash = 0;
                frmBase = from;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmZDPayScan), ex.Message);
            }
        }

        /// <summary>
        /// Cancel path: reports Cancel to the caller, closes this dialog and any calling form, and
        /// clears the looked-up balance.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();

            if (this.frmBase != null)
            {
                frmBase.Close();
            }
            spare_cash = 0;
        }
        /// <summary>
        /// 关闭提示
        /// </summary>
        /// <param name="frmwait"></param>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                if (frmwait == null)
                    return;
                frmwait?.FormClose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayScan), ex);
            }
        }
        /// <summary>
        /// Load fills both amount displays from payAmt, so the caller must set payAmt before
        /// showing the dialog. A preset password fills and disables the password box. That disabled
        /// state later makes Enter in the card box pay directly instead of looking the member up.
        /// </summary>
        private void FrmZDPayScan_Load(object sender, EventArgs e)
        {
            try
            {
                this.pnlVipmoenyMain.Visible = false;
                // Clears any balance left over from an earlier lookup so the balance check in
                // Pay() cannot use a stale value.
                spare_cash = 0;//不能注释掉
                // Pay and total start equal, e.g. payAmt 12.5 shows "12.50" in both; validate()
                // later rejects a pay amount above this total.
                this.uTotalAmt.sale_amt = this.uPayAmt.sale_amt = payAmt.ToStrForMat("0.00");
                if (!string.IsNullOrWhiteSpace(this.vip_pass))
                {
                    this.txtVipPwd.Text = this.vip_pass;

                    this.txtVipPwd.Enabled = false;
                }
                else
                {
                    lblMsg.Text = "请输入会员编号和密码";
                    lblMsg.Visible = true;
                }
                if (!isFastVipPay)
                {
                    // With the IsScanVipNo setting at "1", the card box becomes read-only so the
                    // number can only come from a card reader, except in fast-pay mode.
                    string value = BizSystem.GetValue(SysIds.IsScanVipNo, false);
                    if (value == "1")
                    {
                        try
                        {
                            if (txtbarcode.InvokeRequired)
                            {
                                this.txtbarcode.Invoke(new ThreadStart(() =>
                                {
                                    txtbarcode.ReadOnly = true;
                                }));
                            }
                            else
                            {
                                txtbarcode.ReadOnly = true;
                            }
                            if (lblMsg.InvokeRequired)
                            {
                                this.lblMsg.Invoke(new ThreadStart(() =>
                                {
                                    lblMsg.Text = "会员必须刷卡，不能键盘录入";
                                    lblMsg.Visible = true;
                                }));
                            }
                            else
                            {
                                lblMsg.Text = "会员必须刷卡，不能键盘录入";
                                lblMsg.Visible = true;
                            }
                        }
                        catch { }
                    }
                }
                Log.WriteDebug("用户正在使用智鼎会员方式付款！");
                // A barcode passed in by the caller is placed in the card box and selected so a
                // following scan replaces it.
                if (!string.IsNullOrWhiteSpace(this.ScanBarcode))
                {
                    this.txtbarcode.Text = this.ScanBarcode;
                }
                this.txtbarcode.SelectAll();
                txtbarcode.Focus();



                // Fast-pay mode starts the payment immediately; btnPay_Click returns early if the
                // window handle does not exist yet.
                if (isFastVipPay)
                {
                    this.btnPay_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a window handle the wait dialog and Invoke calls in Pay() cannot work,
                // so the click is ignored.
                if (!this.IsHandleCreated) { return; }
                this.Pay();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmZDPayScan), ex);
            }
        }

        private void bntex1_Click(object sender, EventArgs e)
        {
            // Opens the on-screen numeric keyboard bound to the card number box.
            ShowKeyBorard.ShowNum(this, this.txtbarcode);
        }

        private void btnInput_Click(object sender, EventArgs e)
        {
            // Lets the operator type a different pay amount; only a Yes result replaces it, and
            // validate() still caps it at the total.
            using (FrmItemEdit frm = new FrmItemEdit(OperType.手工输入, null, ""))
            {
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    uPayAmt.sale_amt = frm.Result.ToStringEx();

                    lblMsg.Text = $"{"当前付款金额："}{uPayAmt.sale_amt}";
                }
            }
        }

        private void btnKeyBrod_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowKeyborad(this, this.txtVipPwd, 0, 0);
        }

        /// <summary>
        /// Focuses the card box while no card is known, otherwise the password box.
        /// </summary>
        private void FrmZDPayScan_Activated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.vip_no))
            {
                this.txtbarcode.Focus();
            }
            else
            {
                this.txtVipPwd.Focus();
            }
        }
        /// <summary>
        /// 获取会员信息并显示余额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtbarcode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                this.ShowlblTip(lblMsg, "");
                if (e.KeyCode == Keys.Return)
                {
                    if (!txtVipPwd.Enabled)
                    {
                        this.Pay();
                    }
                    else
                    {
                        string value = BizSystem.GetValue(SysIds.IsScanVipNo, false);
                        // In scan-only mode an empty box does nothing, so a stray Enter does not
                        // run a lookup.
                        if (value == "1" && string.IsNullOrEmpty(txtbarcode.Text))
                            return;
                        vipinfo = null;
                        var vipinfoNew = ZDUnitiy.GetVipInfoForVipOrTEL(this.txtbarcode.Text.Trim());
                        if (vipinfoNew != null)
                        {
                            if (vipinfoNew.card_status == "0")
                            {
                                pnlVipmoenyMain.Visible = true;
                                vipinfo = vipinfoNew;
                                vip_no = vipinfoNew.card_id;
                                string cardTypeId = vipinfoNew.card_type;
                                var resultType = ZDUnitiy.GetVipTypeInfo(cardTypeId, "");
                                if (resultType.bResult)
                                {
                                    var typeInfo = resultType.Lst;
                                    if (typeInfo != null && typeInfo.Count > 0)
                                    {
                                        lblVipType.Text = typeInfo.FirstOrDefault().type_name;
                                    }
                                }
                                spare_cash = vipinfoNew.spare_cash.ToDecimal();
                                // Assigning Text here raises txtbarcode_TextChanged when the value
                                // changes. Unless the new text equals orgvip_no, that handler
                                // clears the password box and resets the balance fields and
                                // spare_cash.
                                this.ShowTxtTip(txtbarcode, this.vip_no);
                                this.txtVipPwd.Focus();
                                this.txtVipPwd.SelectAll();
                            }
                            else
                            {
                                this.ShowlblTip(lblMsg, "没有找到卡号/手机号：" + this.txtbarcode.Text.Trim());
                                vip_no = string.Empty;
                                spare_cash = 0;
                                pnlVipmoenyMain.Visible = false;
                            }
                        }
                        else
                        {
                            this.ShowlblTip(lblMsg, "未找到当前会员信息");
                            lblVipType.Text = "";
                            lblVipMoeny.Text = "";
                            spare_cash = 0;
                            pnlVipmoenyMain.Visible = false;
                        }
                    }

                    // Balance is shown with three decimals, e.g. 25.5 becomes "25.500"; Pay()
                    // reads this label back as the balance when IsAllowVipPay is off.
                    this.ShowlblTip(lblVipMoeny, spare_cash.ToString("0.000"));
                }
            }
            catch (Exception ex)
            {
                // Any lookup error leaves no usable balance and shows the exception text to the
                // operator.
                spare_cash = 0;
                this.ShowlblTip(lblMsg, "错误：" + ex.Message);
                Log.WriteLog(typeof(FrmZDPayScan), ex);
            }
        }
        /// <summary>
        /// Sets a text box from any thread, using Invoke when the call comes from off the UI
        /// thread.
        /// </summary>
        private void ShowTxtTip(TextBox txt, string msg)
        {
            if (txt.InvokeRequired)
            {
                txt.Invoke(new ThreadStart(() =>
                {
                    txt.Text = msg;
                }));
            }
            else
            {
                txt.Text = msg;
            }
        }
        /// <summary>
        /// Sets a label from any thread, using Invoke when the call comes from off the UI thread;
        /// the payment thread uses it for error text.
        /// </summary>
        private void ShowlblTip(Label lbl, string msg)
        {
            if (lbl.InvokeRequired)
            {
                lbl.Invoke(new ThreadStart(() =>
                {
                    lbl.Text = msg;
                }));
            }
            else
            {
                lbl.Text = msg;
            }
        }
        /// <summary>
        /// Typing the original card number again restores and locks the preset password. Any other
        /// text unlocks the password box and hides the balance. It also resets spare_cash and
        /// restores the pay amount to the total, which discards an amount entered through btnInput.
        /// </summary>
        private void txtbarcode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.lblMsg.Text = "";
                if (this.txtbarcode.Text == this.orgvip_no)
                {
                    if (!string.IsNullOrWhiteSpace(vip_pass))
                    {
                        this.txtVipPwd.Text = this.vip_pass;

                        this.txtVipPwd.Enabled = false;
                    }
                }
                else
                {
                    this.txtVipPwd.Text = "";

                    this.txtVipPwd.Enabled = true;
                    isSearchRate = false;
                    pnlVipmoenyMain.Visible = false;
                    lblVipType.Text = "";
                    lblVipMoeny.Text = ""; spare_cash = 0;
                    uPayAmt.sale_amt = uTotalAmt.sale_amt;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmZDPayScan), ex);
            }
        }

        private void txtVipPwd_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.lblMsg.Text = "";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmZDPayScan), ex);
            }
        }

        private void txtVipPwd_Click(object sender, EventArgs e)
        {
            this.txtVipPwd.SelectAll();
        }

        private void txtbarcode_Click(object sender, EventArgs e)
        {
            this.txtbarcode.SelectAll();
        }

        /// <summary>
        /// Enter in the password box starts payment with whatever card number and password are
        /// currently entered.
        /// </summary>
        private void txtVipPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.Pay();
            }
        }
        /// <summary>
        /// 支付操作
        /// </summary>
        private void Pay()
        {
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！", "");
                return;
            }
            BizResult result = null;
            string errMsg = String.Empty;
            this.Cursor = Cursors.WaitCursor;
            param = new PayParam();
            try
            {
                // payAmt is refreshed from the on-screen amount so any manual entry from btnInput
                // is charged.
                payAmt = uPayAmt.sale_amt.ToDecimal();
                // The inner check runs only when IsAllowVipPay is off and a member was looked up.
                // For example, a label of "30.000" against payAmt 45 gives -15, so payment stops
                // with a message.
                if (!SysPara.Instance.setupOpSet.IsAllowVipPay)
                    if (vipinfo != null && !string.IsNullOrWhiteSpace(vipinfo.card_id))
                    {
                        decimal current_vip_amt = lblVipMoeny.Text.ToDecimal();
                        if (current_vip_amt - payAmt < 0)
                        {
                            MessageBoxEx.Show($"会员余额不足本次支付，付款金额为：{payAmt.ToString("0.00")}余额为：{current_vip_amt}", "");
                            return;
                        }
                    }

                // validate() returns only the last failing rule's message; an empty string means
                // every rule passed.
                errMsg = this.validate();
                if (!string.IsNullOrWhiteSpace(errMsg))
                {

                    this.lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                    this.lblMsg.Visible = true;
                    this.lblMsg.Text = $"{"支付出错，错误信息为："}{errMsg}";
                    return;
                }
                Thread thd = null;
                // isPass true means GetVipInfo checks the password. It becomes false when the card
                // box still holds vip_no and a password came from the caller.
                bool isPass = true;
                if (this.txtbarcode.Text.TrimEnd() == vip_no && !string.IsNullOrWhiteSpace(vip_pass))
                {
                    isPass = false;
                }

                //查询密码强制标记是否开启  
                string vippayNoPass = BizSystem.GetBranchValue(SysIds.VIPPayNotPass);
                // The branch value of VIPPayNotPass is used first; when it is not 1, the
                // system-wide value is read instead. For example, branch "0" and system "1" turns
                // password checking off.
                if (vippayNoPass.ToIntEx() != 1)
                {
                    vippayNoPass = BizSystem.GetValue(SysIds.VIPPayNotPass, false);
                }
                if (vippayNoPass == "1") isPass = false;

                // A new wait dialog is created each time because the previous one is closed by
                // CloseWait and cannot be shown again.
                frmwait?.Dispose();
                frmwait = new FrmWait($"{"加载中，请稍等..."}");
                //验证会员
                string barcode = this.txtbarcode.Text;
                string pwdText = this.txtVipPwd.Text;
                thd = new Thread(() =>
                {
                    result = this.Pay(barcode, pwdText, isPass, payAmt, vipinfo);
                    this.CloseWait(frmwait);
                    if (result.bResult)
                    {
                        // vip_no takes the typed text here, and the lines below replace it with
                        // the card id from the returned record.
                        vip_no = barcode;
                        vipinfo = (ZDVipInfo)result.oResult;
                        // samtTotal adds up earlier payments in this sale made with the same card,
                        // matched by CardNo "ZD"+barcode and PayType "200". For example, two
                        // entries of 10 and 5 for that card give 15.
                        if (this.payDetail != null)
                        {
                            decimal samtTotal;
                            samtTotal = 0.0M;
                            foreach (PayInfo item in this.payDetail)
                            {
                                if (("ZD" + barcode) == item.CardNo && item.PayType == "200")
                                {
                                    samtTotal = samtTotal + item.Paid;
                                }
                            }
                            if (vipinfo == null)
                            {
                                if (this.lblMsg.InvokeRequired)
                                {
                                    this.lblMsg.Invoke(new ThreadStart(() =>
                                    {
                                        this.lblMsg.Visible = true;
                                        this.lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                        this.lblMsg.Text = "会员号错误，请重新输入会员号";
                                        this.finish = true;
                                    }));
                                }
                                else
                                {
                                    this.lblMsg.Visible = true;
                                    this.lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                    this.lblMsg.Text = "会员号错误，请重新输入会员号";
                                    this.finish = true;
                                    return;
                                }
                            }
                            else
                            {
                                // Usable balance is spare_cash minus least_cash. For example,
                                // spare 100, least 20, earlier 15 and payAmt 80 gives 80 < 95, so
                                // payAmt becomes 65. A result of zero or less stops payment
                                // without closing.
                                if ((vipinfo.spare_cash.ToDecimal() - vipinfo.least_cash.ToDecimal()) < (payAmt + (samtTotal)))
                                {
                                    payAmt = vipinfo.spare_cash.ToDecimal() - vipinfo.least_cash.ToDecimal() - samtTotal;
                                    if (payAmt <= 0)
                                    {
                                        this.ShowlblTip(lblMsg, "会员可用余额不足");
                                        this.finish = true;
                                        return;
                                    }
                                    // Results the caller reads after OK: vip_no and payId hold the
                                    // card id, vipin_id the record's card_inid.
                                    this.vip_no = vipinfo.card_id;
                                    this.payId = this.vip_no;
                                    this.vipin_id = vipinfo.card_inid;
                                    this.logs.Add(new pos_log
                                    {
                                        oper_type = 63.ToStringEx(),
                                        jh_no = SysPara.Jh,
                                        sheet_no = this.sheetNo,
                                        oper_id = SysPara.operId,
                                        oper_date = DateTime.Now,
                                        oper_txt = $"{"智鼎储值卡付款：会员卡号："}{this.txtbarcode.Text},{"支付金额："}{payAmt.ToString()}"
                                    });
                                    this.finish = true;
                                    // Closing from the worker thread relies on the cross-thread
                                    // check disabled in the constructor; the caller's ShowDialog
                                    // then returns OK.
                                    DialogResult = DialogResult.OK;
                                    Close();
                                }
                                else
                                {

                                    // Whole amount fits within the usable balance, so payAmt is
                                    // kept unchanged and the same results and log entry are
                                    // recorded.
                                    this.vip_no = vipinfo.card_id;
                                    this.payId = this.vip_no;
                                    this.vipin_id = vipinfo.card_inid;
                                    this.logs.Add(new pos_log
                                    {
                                        oper_type = 63.ToStringEx(),
                                        jh_no = SysPara.Jh,
                                        sheet_no = this.sheetNo,
                                        oper_id = SysPara.operId,
                                        oper_date = DateTime.Now,
                                        oper_txt = $"{"智鼎储值卡付款：会员卡号："}{this.txtbarcode.Text},{"支付金额："}{payAmt.ToString()}"
                                    });
                                    this.finish = true;
                                    DialogResult = DialogResult.OK;
                                    Close();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Failure text from GetVipInfo, such as a wrong password or expired card,
                        // is marshalled to the UI thread and shown in orange.
                        this.Invoke(new ThreadStart(() =>
                        {
                            try
                            {
                                this.lblMsg.Visible = true;
                                this.lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                this.lblMsg.Text = result.errMsg;
                            }
                            catch (Exception ex)
                            {
                                this.lblMsg.Visible = true;
                                this.lblMsg.Text = ex.Message;
                                Log.WriteLog(typeof(FrmPayScan), ex);
                            }
                        }));
                    }
                    this.finish = true;
                });
                // A background thread does not keep the process alive if the application exits
                // while a payment check is running.
                thd.IsBackground = true;
                thd.Start();
                if (frmwait != null)
                    frmwait.ShowDialog();

            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmPayScan), ex);
            }
            finally
            {
                // Runs after the wait dialog closes or after an early return, so the wait cursor
                // is always cleared.
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// 智鼎会员支付
        /// </summary>
        /// <param name="vipNo">会员号卡号</param>
        /// <param name="pwd">会员密码</param>
        /// <param name="isPass">是否检查会员密码</param>
        /// <param name="payAmt">支付金额</param>
        /// <returns>支付结果</returns>
        public BizResult Pay(string vipNo, string pwd, bool isPass, decimal payAmt, ZDVipInfo vipinfo)
        {
            var result = new BizResult() { bResult = false, errMsg = "会员支付失败" };
            try
            {
                return GetVipInfo(vipNo, pwd, isPass, payAmt);

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                result.errMsg = "异常错误";
            }
            return result;
        }
        /// <summary>
        /// 获取会员、扣费
        /// </summary>
        /// <param name="vipNo">会员号</param>
        /// <param name="pwd">会员密码</param>
        /// <param name="isPass">是否密码</param>
        /// <param name="payAmt">支付金额</param>
        /// <returns></returns>
        private BizResult GetVipInfo(string vipNo, string pwd, bool isPass, decimal payAmt)
        {
            var result = new BizResult() { bResult = false, errMsg = "会员支付失败" };
            try
            {
                //获取会员信息
                var _vipinfo = ZDUnitiy.GetVipInfoForVipOrTEL(vipNo);

                if (_vipinfo != null)
                {
                    if (_vipinfo.card_status == "0")
                    {
                        vip_no = _vipinfo.card_id;
                        spare_cash = _vipinfo.spare_cash.ToDecimal();
                        // A null password is treated as empty and surrounding spaces are ignored
                        // before comparing.
                        pwd = string.IsNullOrEmpty(pwd) ? "" : pwd.Trim();

                        if (_vipinfo.vip_pass != "" & isPass)
                        {
                            if (pwd != "")
                            {
                                if (_vipinfo.vip_pass == pwd)
                                {
                                    
                                }
                                else
                                {
                                    string str1 = DEncrypt.GetMD5(pwd);

                                    if (_vipinfo.vip_pass.ToLower() != str1.ToLower())
                                    {
                                        result.bResult = false;
                                        result.errMsg = "密码错误";
                                        return result;
                                    }
                                    
                                }
                            }
                            else
                            {
                                result.bResult = false;
                                result.errMsg = "请输入密码";
                                return result;
                            }
                        }
                        else if (pwd != "" & isPass)
                        {
                            result.bResult = false;
                            result.errMsg = "密码错误";
                            return result;
                        }
                        if (_vipinfo.valid_control == "1")
                        {
                            // A date string that cannot be parsed throws, and the catch below
                            // returns the exception message as errMsg.
                            DateTime date = DateTime.Parse(_vipinfo.vip_end_date);

                            if (date < DateTime.Now)
                            {
                                result.bResult = false;
                                result.errMsg = "会员已过期";
                                return result;
                            }
                        }

                        // Balance equal to the amount succeeds, e.g. spare 50 and payAmt 50. A
                        // failure returns oResult as the decimal balance rather than the member
                        // record.
                        if (spare_cash >= payAmt)
                        {
                            result.bResult = true;
                            result.oResult = _vipinfo;
                            result.errMsg = "支付成功";
                        }
                        else
                        {
                            result.errMsg = $"{"会员余额不足本次支付，付款金额为："}{payAmt.ToString("0.00")}{"余额为："}{spare_cash.ToString("0.00")}";
                            result.oResult = spare_cash;
                        }
                    }
                    else
                    {
                        vip_no = string.Empty;
                        spare_cash = 0;
                        result.errMsg = "会员不存在或已挂失";
                        result.bResult = false;
                    }
                }
                else
                {
                    vip_no = string.Empty;
                    spare_cash = 0;
                    result.errMsg = "没有查找到此会员";
                    result.bResult = false;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                return result;
            }

            return result;
        }

        /// <summary>
        /// 检查输入的信息
        /// </summary>
        /// <param name="isScan"></param>
        /// <returns></returns>
        private string validate(bool isScan = false)
        {
            string errormsg = string.Empty;
            if (string.IsNullOrWhiteSpace(this.txtbarcode.Text)) errormsg = "请输入会员号";
            if (this.uPayAmt.sale_amt.ToDecimal() > this.uTotalAmt.sale_amt.ToDecimal())
            {
                errormsg = "付款金额，不能大于应付金额！";
            }
            if (this.uPayAmt.sale_amt.ToDecimal() <= 0 && sellWay != SellWay.支付退款)
            {
                errormsg = "付款金额必须大于零";
            }
            // Checks the payAmt field, which Pay() has just loaded from the pay amount display.
            if (this.payAmt <= 0 && sellWay != SellWay.支付退款) errormsg = "付款金额必须大于零!";
            return errormsg;
        }

        /// <summary>
        /// F2 starts payment and Escape cancels, the same as the two buttons.
        /// </summary>
        private void FrmZDPayScan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.btnPay_Click(sender, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.btnCancel_Click(sender, null);
            }
        }

        /// <summary>
        /// Releases the components container created in InitializeComponent, then lets the base
        /// form dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: four input rows and a message row docked to the top, with the pay and
        /// cancel buttons below. It wires the Enter, TextChanged and Click handlers used above,
        /// plus the form's Load, Activated and KeyDown. SetChildIndex decides the stacking order of
        /// the docked rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmZDPayScan));
            this.plPwd = new PanelLine(this.components);
            this.btnKeyBrod = new Bntex();
            this.txtVipPwd = new TextBox();
            this.label3 = new Label();
            this.panelLine3 = new PanelLine(this.components);
            this.bntex1 = new Bntex();
            this.txtbarcode = new TextBox();
            this.label1 = new Label();
            this.panelLine2 = new PanelLine(this.components);
            this.btnInput = new Bntex();
            this.uPayAmt = new UserAmt();
            this.label2 = new Label();
            this.panelLine1 = new PanelLine(this.components);
            this.uTotalAmt = new UserAmt();
            this.lblDealNo = new Label();
            this.btnPay = new Bntex();
            this.btnCancel = new Bntex();
            this.panelLine4 = new PanelLine(this.components);
            this.pnlVipmoenyMain = new Panel();
            this.label4 = new Label();
            this.lblVipType = new Label();
            this.lblVipmoenyTitile = new Label();
            this.lblVipMoeny = new Label();
            this.lblMsg = new Label();
            this.plPwd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnKeyBrod)).BeginInit();
            this.panelLine3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInput)).BeginInit();
            this.panelLine1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            this.panelLine4.SuspendLayout();
            this.pnlVipmoenyMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // plPwd
            // 
            this.plPwd.BorderColor = Color.FromArgb(78, 78, 78);
            this.plPwd.BorderType = DockStyle.Bottom;
            this.plPwd.Controls.Add(this.btnKeyBrod);
            this.plPwd.Controls.Add(this.txtVipPwd);
            this.plPwd.Controls.Add(this.label3);
            this.plPwd.CornerRadius = 8;
            this.plPwd.Dock = DockStyle.Top;
            this.plPwd.GotColor = Color.Transparent;
            this.plPwd.Grp = 5;
            this.plPwd.Location = new Point(2, 229);
            this.plPwd.LostColor = Color.Transparent;
            this.plPwd.Name = "plPwd";
            this.plPwd.Size = new Size(392, 59);
            this.plPwd.TabIndex = 50;
            // 
            // btnKeyBrod
            // 
            this.btnKeyBrod.BackgroundImage = ((Image)(resources.GetObject("btnKeyBrod.BackgroundImage")));
            this.btnKeyBrod.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnKeyBrod.BorderColor = Color.Transparent;
            this.btnKeyBrod.BorderType = DockStyle.None;
            this.btnKeyBrod.BtnStyle = Bntex.ButtonStyle.Custom;
            this.btnKeyBrod.ButtonGotColor = Color.FromArgb(153, 147, 145);
            this.btnKeyBrod.ButtonLostColor = Color.FromArgb(128, 128, 128);
            this.btnKeyBrod.ButtonText = null;
            this.btnKeyBrod.CornerRadius = 8;
            this.btnKeyBrod.EnterColor = Color.Green;
            this.btnKeyBrod.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnKeyBrod.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnKeyBrod.ForeFont = new Font("微软雅黑", 9F);
            this.btnKeyBrod.Grp = 2;
            this.btnKeyBrod.HotKey = "";
            this.btnKeyBrod.IsPay = "0";
            this.btnKeyBrod.Location = new Point(336, 15);
            this.btnKeyBrod.Margin = new Padding(3, 4, 3, 4);
            this.btnKeyBrod.Name = "btnKeyBrod";
            this.btnKeyBrod.Size = new Size(36, 29);
            this.btnKeyBrod.TabIndex = 9;
            this.btnKeyBrod.TabStop = false;
            this.btnKeyBrod.Text = "键盘";
            this.btnKeyBrod.TextAlign = ContentAlignment.MiddleCenter;
            this.btnKeyBrod.Click += new EventHandler(this.btnKeyBrod_Click);
            // 
            // txtVipPwd
            // 
            this.txtVipPwd.Font = new Font("微软雅黑", 15F, FontStyle.Bold);
            this.txtVipPwd.Location = new Point(105, 12);
            this.txtVipPwd.Name = "txtVipPwd";
            this.txtVipPwd.PasswordChar = '*';
            this.txtVipPwd.Size = new Size(225, 34);
            this.txtVipPwd.TabIndex = 4;
            this.txtVipPwd.Click += new EventHandler(this.txtVipPwd_Click);
            this.txtVipPwd.TextChanged += new EventHandler(this.txtVipPwd_TextChanged);
            this.txtVipPwd.KeyDown += new KeyEventHandler(this.txtVipPwd_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(20, 18);
            this.label3.Name = "label3";
            this.label3.Size = new Size(79, 22);
            this.label3.TabIndex = 7;
            this.label3.Text = "会员密码:";
            // 
            // panelLine3
            // 
            this.panelLine3.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine3.BorderType = DockStyle.Bottom;
            this.panelLine3.Controls.Add(this.bntex1);
            this.panelLine3.Controls.Add(this.txtbarcode);
            this.panelLine3.Controls.Add(this.label1);
            this.panelLine3.CornerRadius = 8;
            this.panelLine3.Dock = DockStyle.Top;
            this.panelLine3.GotColor = Color.Transparent;
            this.panelLine3.Grp = 5;
            this.panelLine3.Location = new Point(2, 170);
            this.panelLine3.LostColor = Color.Transparent;
            this.panelLine3.Name = "panelLine3";
            this.panelLine3.Size = new Size(392, 59);
            this.panelLine3.TabIndex = 48;
            // 
            // bntex1
            // 
            this.bntex1.BackgroundImage = ((Image)(resources.GetObject("bntex1.BackgroundImage")));
            this.bntex1.BackgroundImageLayout = ImageLayout.Zoom;
            this.bntex1.BorderColor = Color.Transparent;
            this.bntex1.BorderType = DockStyle.None;
            this.bntex1.BtnStyle = Bntex.ButtonStyle.Custom;
            this.bntex1.ButtonGotColor = Color.FromArgb(153, 147, 145);
            this.bntex1.ButtonLostColor = Color.FromArgb(128, 128, 128);
            this.bntex1.ButtonText = null;
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = Color.Green;
            this.bntex1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = Color.FromArgb(255, 255, 255);
            this.bntex1.ForeFont = new Font("微软雅黑", 9F);
            this.bntex1.Grp = 2;
            this.bntex1.HotKey = "";
            this.bntex1.IsPay = "0";
            this.bntex1.Location = new Point(336, 14);
            this.bntex1.Margin = new Padding(3, 4, 3, 4);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new Size(36, 29);
            this.bntex1.TabIndex = 9;
            this.bntex1.TabStop = false;
            this.bntex1.Text = "键盘";
            this.bntex1.TextAlign = ContentAlignment.MiddleCenter;
            this.bntex1.Click += new EventHandler(this.bntex1_Click);
            // 
            // txtbarcode
            // 
            this.txtbarcode.Font = new Font("微软雅黑", 15F, FontStyle.Bold);
            this.txtbarcode.Location = new Point(105, 12);
            this.txtbarcode.Name = "txtbarcode";
            this.txtbarcode.Size = new Size(225, 34);
            this.txtbarcode.TabIndex = 3;
            this.txtbarcode.Click += new EventHandler(this.txtbarcode_Click);
            this.txtbarcode.TextChanged += new EventHandler(this.txtbarcode_TextChanged);
            this.txtbarcode.KeyDown += new KeyEventHandler(this.txtbarcode_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(20, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(79, 22);
            this.label1.TabIndex = 7;
            this.label1.Text = "会员卡号:";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine2.BorderType = DockStyle.Bottom;
            this.panelLine2.Controls.Add(this.btnInput);
            this.panelLine2.Controls.Add(this.uPayAmt);
            this.panelLine2.Controls.Add(this.label2);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = DockStyle.Top;
            this.panelLine2.GotColor = Color.Transparent;
            this.panelLine2.Grp = 5;
            this.panelLine2.Location = new Point(2, 111);
            this.panelLine2.LostColor = Color.Transparent;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new Size(392, 59);
            this.panelLine2.TabIndex = 51;
            // 
            // btnInput
            // 
            this.btnInput.BorderColor = Color.Transparent;
            this.btnInput.BorderType = DockStyle.None;
            this.btnInput.BtnStyle = Bntex.ButtonStyle.Custom;
            this.btnInput.ButtonGotColor = Color.FromArgb(255, 122, 122);
            this.btnInput.ButtonLostColor = Color.FromArgb(249, 79, 79);
            this.btnInput.ButtonText = "输入(F5)";
            this.btnInput.CornerRadius = 8;
            this.btnInput.EnterColor = Color.Green;
            this.btnInput.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnInput.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnInput.ForeFont = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnInput.Grp = 2;
            this.btnInput.HotKey = "";
            this.btnInput.IsPay = "0";
            this.btnInput.Location = new Point(336, 5);
            this.btnInput.Margin = new Padding(3, 6, 3, 6);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new Size(54, 45);
            this.btnInput.TabIndex = 48;
            this.btnInput.TabStop = false;
            this.btnInput.Text = "查询(F5)";
            this.btnInput.TextAlign = ContentAlignment.MiddleCenter;
            this.btnInput.Click += new EventHandler(this.btnInput_Click);
            // 
            // uPayAmt
            // 
            this.uPayAmt.AmtFont = new Font("微软雅黑", 15F, FontStyle.Bold);
            this.uPayAmt.BackColor = Color.White;
            this.uPayAmt.BakAmt = SystemColors.ControlText;
            this.uPayAmt.BorderStyle = BorderStyle.FixedSingle;
            this.uPayAmt.ButtonBackColor = Color.Transparent;
            this.uPayAmt.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.uPayAmt.LineColor = Color.Black;
            this.uPayAmt.LineQty = 3;
            this.uPayAmt.LineStyle = UserAmt.LineStyles.Solid;
            this.uPayAmt.LineWidth = 4;
            this.uPayAmt.Location = new Point(105, 12);
            this.uPayAmt.Name = "uPayAmt";
            this.uPayAmt.NumHeight = 50;
            this.uPayAmt.NumWidth = 25;
            this.uPayAmt.sale_amt = "0.00";
            this.uPayAmt.Size = new Size(225, 34);
            this.uPayAmt.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(20, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(79, 22);
            this.label2.TabIndex = 5;
            this.label2.Text = "付款金额:";
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine1.BorderType = DockStyle.Bottom;
            this.panelLine1.Controls.Add(this.uTotalAmt);
            this.panelLine1.Controls.Add(this.lblDealNo);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = DockStyle.Top;
            this.panelLine1.GotColor = Color.Transparent;
            this.panelLine1.Grp = 5;
            this.panelLine1.Location = new Point(2, 52);
            this.panelLine1.LostColor = Color.Transparent;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new Size(392, 59);
            this.panelLine1.TabIndex = 49;
            // 
            // uTotalAmt
            // 
            this.uTotalAmt.AmtFont = new Font("微软雅黑", 15F, FontStyle.Bold);
            this.uTotalAmt.BackColor = Color.White;
            this.uTotalAmt.BakAmt = SystemColors.ControlText;
            this.uTotalAmt.BorderStyle = BorderStyle.FixedSingle;
            this.uTotalAmt.ButtonBackColor = Color.Transparent;
            this.uTotalAmt.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.uTotalAmt.LineColor = Color.Black;
            this.uTotalAmt.LineQty = 3;
            this.uTotalAmt.LineStyle = UserAmt.LineStyles.Solid;
            this.uTotalAmt.LineWidth = 4;
            this.uTotalAmt.Location = new Point(105, 13);
            this.uTotalAmt.Name = "uTotalAmt";
            this.uTotalAmt.NumHeight = 50;
            this.uTotalAmt.NumWidth = 25;
            this.uTotalAmt.sale_amt = "0.00";
            this.uTotalAmt.Size = new Size(225, 34);
            this.uTotalAmt.TabIndex = 12;
            // 
            // lblDealNo
            // 
            this.lblDealNo.AutoSize = true;
            this.lblDealNo.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblDealNo.ForeColor = Color.Black;
            this.lblDealNo.Location = new Point(20, 15);
            this.lblDealNo.Name = "lblDealNo";
            this.lblDealNo.Size = new Size(79, 22);
            this.lblDealNo.TabIndex = 4;
            this.lblDealNo.Text = "应付金额:";
            // 
            // btnPay
            // 
            this.btnPay.BorderColor = Color.Transparent;
            this.btnPay.BorderType = DockStyle.None;
            this.btnPay.BtnStyle = Bntex.ButtonStyle.Custom;
            this.btnPay.ButtonGotColor = Color.FromArgb(255, 122, 122);
            this.btnPay.ButtonLostColor = Color.FromArgb(249, 79, 79);
            this.btnPay.ButtonText = "支付(F2)";
            this.btnPay.CornerRadius = 8;
            this.btnPay.EnterColor = Color.Green;
            this.btnPay.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnPay.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnPay.ForeFont = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnPay.Grp = 2;
            this.btnPay.HotKey = "";
            this.btnPay.IsPay = "0";
            this.btnPay.Location = new Point(96, 368);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new Size(90, 48);
            this.btnPay.TabIndex = 53;
            this.btnPay.TabStop = false;
            this.btnPay.Text = "查询(F5)";
            this.btnPay.TextAlign = ContentAlignment.MiddleCenter;
            this.btnPay.Click += new EventHandler(this.btnPay_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = Color.Transparent;
            this.btnCancel.BorderType = DockStyle.None;
            this.btnCancel.BtnStyle = Bntex.ButtonStyle.Custom;
            this.btnCancel.ButtonGotColor = Color.FromArgb(204, 245, 2);
            this.btnCancel.ButtonLostColor = Color.FromArgb(168, 202, 2);
            this.btnCancel.ButtonText = "取消(Esc)";
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.EnterColor = Color.Green;
            this.btnCancel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnCancel.Grp = 2;
            this.btnCancel.HotKey = "";
            this.btnCancel.IsPay = "0";
            this.btnCancel.Location = new Point(196, 368);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 48);
            this.btnCancel.TabIndex = 54;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panelLine4
            // 
            this.panelLine4.BorderColor = Color.FromArgb(78, 78, 78);
            this.panelLine4.BorderType = DockStyle.None;
            this.panelLine4.Controls.Add(this.pnlVipmoenyMain);
            this.panelLine4.Controls.Add(this.lblMsg);
            this.panelLine4.CornerRadius = 8;
            this.panelLine4.Dock = DockStyle.Top;
            this.panelLine4.GotColor = Color.Transparent;
            this.panelLine4.Grp = 5;
            this.panelLine4.Location = new Point(2, 288);
            this.panelLine4.LostColor = Color.Transparent;
            this.panelLine4.Name = "panelLine4";
            this.panelLine4.Size = new Size(392, 66);
            this.panelLine4.TabIndex = 55;
            // 
            // pnlVipmoenyMain
            // 
            this.pnlVipmoenyMain.BackColor = Color.Transparent;
            this.pnlVipmoenyMain.Controls.Add(this.label4);
            this.pnlVipmoenyMain.Controls.Add(this.lblVipType);
            this.pnlVipmoenyMain.Controls.Add(this.lblVipmoenyTitile);
            this.pnlVipmoenyMain.Controls.Add(this.lblVipMoeny);
            this.pnlVipmoenyMain.Dock = DockStyle.Top;
            this.pnlVipmoenyMain.Location = new Point(0, 0);
            this.pnlVipmoenyMain.Name = "pnlVipmoenyMain";
            this.pnlVipmoenyMain.Size = new Size(392, 38);
            this.pnlVipmoenyMain.TabIndex = 48;
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(166, 10);
            this.label4.Name = "label4";
            this.label4.Size = new Size(68, 20);
            this.label4.TabIndex = 3;
            this.label4.Text = "会员类别:";
            // 
            // lblVipType
            // 
            this.lblVipType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblVipType.AutoSize = true;
            this.lblVipType.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblVipType.ForeColor = Color.FromArgb(255, 128, 0);
            this.lblVipType.Location = new Point(240, 10);
            this.lblVipType.Name = "lblVipType";
            this.lblVipType.Size = new Size(93, 20);
            this.lblVipType.TabIndex = 4;
            this.lblVipType.Text = "预置会员分类";
            // 
            // lblVipmoenyTitile
            // 
            this.lblVipmoenyTitile.AutoSize = true;
            this.lblVipmoenyTitile.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblVipmoenyTitile.ForeColor = Color.Black;
            this.lblVipmoenyTitile.Location = new Point(20, 10);
            this.lblVipmoenyTitile.Name = "lblVipmoenyTitile";
            this.lblVipmoenyTitile.Size = new Size(40, 20);
            this.lblVipmoenyTitile.TabIndex = 1;
            this.lblVipmoenyTitile.Text = "余额:";
            // 
            // lblVipMoeny
            // 
            this.lblVipMoeny.AutoSize = true;
            this.lblVipMoeny.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblVipMoeny.ForeColor = Color.FromArgb(255, 128, 0);
            this.lblVipMoeny.Location = new Point(66, 10);
            this.lblVipMoeny.Name = "lblVipMoeny";
            this.lblVipMoeny.Size = new Size(17, 20);
            this.lblVipMoeny.TabIndex = 2;
            this.lblVipMoeny.Text = "0";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.ForeColor = Color.Black;
            this.lblMsg.Location = new Point(21, 40);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(116, 17);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "请输入智鼎会员卡号";
            // 
            // FrmZDPayScan
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(396, 450);
            this.Controls.Add(this.panelLine4);
            this.Controls.Add(this.btnPay);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.plPwd);
            this.Controls.Add(this.panelLine3);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine1);
            this.Name = "FrmZDPayScan";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "智鼎会员";
            this.Activated += new EventHandler(this.FrmZDPayScan_Activated);
            this.Load += new EventHandler(this.FrmZDPayScan_Load);
            this.KeyDown += new KeyEventHandler(this.FrmZDPayScan_KeyDown);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.panelLine2, 0);
            this.Controls.SetChildIndex(this.panelLine3, 0);
            this.Controls.SetChildIndex(this.plPwd, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnPay, 0);
            this.Controls.SetChildIndex(this.panelLine4, 0);
            this.plPwd.ResumeLayout(false);
            this.plPwd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnKeyBrod)).EndInit();
            this.panelLine3.ResumeLayout(false);
            this.panelLine3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            this.panelLine2.ResumeLayout(false);
            this.panelLine2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnInput)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            this.panelLine4.ResumeLayout(false);
            this.panelLine4.PerformLayout();
            this.pnlVipmoenyMain.ResumeLayout(false);
            this.pnlVipmoenyMain.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
