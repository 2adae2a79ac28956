/*
 * Runs a modal member stored-value payment dialog for two back ends chosen by payWay: 111 uses
 * ZDUnitiy and a cached local member list, 112 uses BWCloudUnitiy. Load fills the amount due and
 * the amount to pay, and for 111 can attach card/phone autocomplete to the card box. Enter in the
 * card box looks the member up and shows the balance. The pay button validates the amounts, then a
 * worker thread rechecks card, password, expiry and usable balance behind a wait dialog, while a
 * watchdog thread enforces a time limit. On success the form closes with OK, leaving the member in
 * vipInfo or bwCloudvipInfo, vip_no and payAmt.
 */
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model.BWCloud;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Food.POS.Base;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Helper;
/// <summary>
/// 智鼎支付扫码界面
/// </summary>
namespace MILELOR.Food.POS
{
    public partial class FrmZDPayScan : FormBase
    {
        /// <summary>
        /// 会员支付实体
        /// </summary>
        public ZDVipInfo vipInfo;
        /// <summary>
        /// Cloud member record from a successful payWay 112 check. It is set on the worker thread
        /// in Pay, before the usable-balance rule runs, together with vip_no.
        /// </summary>
        public vip_infoApiResult bwCloudvipInfo;
        /// <summary>
        /// Card or member number of the member last found. It is filled by the Enter lookup and by
        /// the checks, and set back to empty whenever a lookup finds nothing or the member is not
        /// active.
        /// </summary>
        public string vip_no = string.Empty;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string payWay
        {
            // Selects the back end: 111 uses ZDUnitiy and the local card list, 112 uses
            // BWCloudUnitiy. Load, validate, the Enter lookup and both Pay methods branch on it.
            // With any other value, Load and the Enter lookup do nothing and the pay button gets
            // no further than validation.
            get;
            set;
        }
        public string sheetNo
        {
            get;
            set;
        }
        public decimal payAmt
        {
            // Preset by the caller and shown in txtPay on Load. Pay overwrites it from the txtPay
            // text, so after an OK close it holds the amount actually entered.
            get;
            set;
        }
        public decimal Payable
        {
            // Amount due, shown in the read-only lblpay box. validate rejects any entered amount
            // above that box's value.
            get;
            set;
        }
        /// <summary>
        /// 会员余额
        /// </summary>
        public decimal spare_cash
        {
            // Balance of the member last looked up, parsed with ToDecimal. It is reset to 0
            // whenever a lookup fails.
            get;
            set;
        }
        public List<PayInfo> payDetail
        {
            // Payments already recorded for the bill. The worker in Pay sums the Paid of entries
            // whose CardNo equals the card box text, so one card is held to its usable balance
            // across several payments. Null skips that sum.
            get;
            set;
        }

        /// <summary>
        /// Used only in Load, to reload the cached local member list when that cache is null or
        /// empty.
        /// </summary>
        BizLastingData bizLastingData = new BizLastingData();

        /// <summary>
        /// Shared between the worker and watchdog threads of Pay. Once it is true, the watchdog
        /// closes the wait dialog and exits. The worker sets it when it rejects a found member, and
        /// the watchdog sets it on timeout.
        /// </summary>
        bool finish = false;

        /// <summary>
        /// Modal wait dialog of the current payment attempt. It is replaced on each Pay and closed
        /// through CloseWait by the worker or the watchdog.
        /// </summary>
        FrmWait frmwait = null;
        /// <summary>
        /// Opens with an empty card box; the operator types the card or phone number and presses
        /// Enter.
        /// </summary>
        public FrmZDPayScan()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Prefills the card box, so the operator only needs to press Enter to look the member up.
        /// </summary>
        public FrmZDPayScan(string cardNo)
        {
            InitializeComponent();
            this.txtCard.Text = cardNo;
        }
        /// <summary>
        /// Autocomplete entries built in Load, each being the card id padded with spaces, then "| "
        /// and the mobile or fallback telephone. AutoCompleted splits them back on '|'.
        /// </summary>
        private List<string> Source = new List<string>();
        private Thread thdFind = null;

        /// <summary>
        /// Sets the title and the two amount boxes from Payable and payAmt according to payWay.
        /// Exceptions are only logged, so the form still opens.
        /// </summary>
        private void FrmZDPayScan_Load(object sender, EventArgs e)
        {
            try
            {
                switch (payWay)
                {
                    case "111":
                        lblTitle.Text = this.Text = "智鼎会员支付";
                        lblpay.Text = Payable.ToString();
                        txtPay.Text = payAmt.ToString();
                        this.Source.Clear();
                        // Autocomplete over the local member list is built only for payWay 111,
                        // and only when the IsVipAutoFinsh setting is on.
                        if (LocalConfig.IsVipAutoFinsh)
                        {
                            var aZDVipInfoList = MILELOR.Food.Model.LastingData.AllZDVIPINFO;
                            // A missing or empty cache triggers one reload through bizLastingData,
                            // and then the list is read again. If it is still null, no
                            // autocomplete is attached.
                            if (aZDVipInfoList == null || aZDVipInfoList.Count <= 0)
                            {
                                bizLastingData.LoadZDAllVIPInfo();
                                aZDVipInfoList = MILELOR.Food.Model.LastingData.AllZDVIPINFO;
                            }
                            if (aZDVipInfoList != null)
                            {
                                string Value = "";
                                string vipmobiletel = "";
                                System.Drawing.Font f = txtCard.Font;
                                // The width of one '-' in the card box font is measured on this
                                // form's handle and sizes the padding of the card ids below.
                                Graphics g = Graphics.FromHwnd(this.Handle);
                                float h = g.MeasureString("-", f).Width;
                                g.Dispose();
                                // Example: with the box 230 pixels wide and the dash width
                                // converting to 10, onerowmax is 23. Each card id is then padded
                                // to (23 - 1) / 2 = 11 characters before the separator and the
                                // phone.
                                int onerowmax = txtCard.Width / h.ToIntEx();//文本框一行最大个数    
                                foreach (ZDVipInfo vipmodel in aZDVipInfoList)
                                {
                                    Value = vipmodel.card_id.PadRight((onerowmax - 1) / 2, ' ');
                                    // The mobile number is preferred; the telephone field is used
                                    // only when the mobile is empty.
                                    vipmobiletel = string.IsNullOrEmpty(vipmodel.vip_mobile) ? "" : vipmodel.vip_mobile.Trim();
                                    if (vipmobiletel == "")
                                    {
                                        vipmobiletel = string.IsNullOrEmpty(vipmodel.vip_tel) ? "" : vipmodel.vip_tel.Trim();
                                    }
                                    Source.Add(Value + "| " + vipmobiletel);
                                }

                                // The list shows the part before '|' (index 0), and AutoCompleted
                                // decides which entries match the text typed in txtCard.
                                this.autoCompleteBox1.SplitChar = '|';
                                this.autoCompleteBox1.ShowIndex = 0;
                                // The direct branch runs when Load is already on the list box's
                                // thread; otherwise Invoke attaches the handler on that thread.
                                if (autoCompleteBox1.InvokeRequired)
                                {
                                    autoCompleteBox1.Invoke(new ThreadStart(() =>
                                    {
                                        this.autoCompleteBox1.AutoComplete(this.txtCard, text => AutoCompleted(text));
                                    }));
                                }
                                else
                                    this.autoCompleteBox1.AutoComplete(this.txtCard, text => AutoCompleted(text));
                            }

                    }
                        break;
                    // For the cloud back end only the title and amounts are set; members are found
                    // by pressing Enter in the card box.
                    case "112":
                        lblTitle.Text = this.Text = "威云会员支付";
                        lblpay.Text = Payable.ToString();
                        txtPay.Text = payAmt.ToString();
                        break;
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Returns every Source entry whose card part contains the typed text, or whose phone has
        /// at least four characters and whose last four equal the typed text exactly. Example:
        /// phone 13800001234 matches input 1234 by its tail, while input 0001 matches only if the
        /// card part contains it.
        /// </summary>
        private string[] AutoCompleted(string txt)
        {
            List<string> result = new List<string>();
            string value = string.Empty;
            string mobiletel = string.Empty;
            foreach (string s in Source)
            {
                // Every entry built in Load holds one '|', so index 1 exists. Both parts are
                // trimmed to drop the padding and the space after the separator.
                string[] shortValue = s.Split('|');
                value = string.IsNullOrEmpty(shortValue[0]) ? "" : shortValue[0].Trim();
                mobiletel = string.IsNullOrEmpty(shortValue[1]) ? "" : shortValue[1].Trim();
                // A phone shorter than four characters cannot be matched by its tail, so such
                // entries match on the card part alone.
                if (mobiletel == "" || mobiletel.Length < 4)
                {
                    if (value.Contains(txt))
                    {
                        result.Add(s);
                    }
                }
                else
                {
                    if (value.Contains(txt)|| mobiletel.Substring(mobiletel.Length-4)==txt)
                    {
                        result.Add(s);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Opens the on-screen numeric keyboard bound to the pay amount box.
        /// </summary>
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, this.txtPay);
        }

        /// <summary>
        /// Looks the key up first as a cloud card number and, only if that finds nothing, as a
        /// mobile number. A failure or exception in either query is logged, and the first returned
        /// record wins. Returns null when neither query yields a record.
        /// </summary>
        private vip_infoApiResult GetBWCloudVipInfo(string key)
        {
            vip_infoApiResult vipInfo = null;
            try
            {
                try
                {
                    //按卡号查询
                    var result = BWCloudUnitiy.Selectvip(key);
                    if (result.bResult)
                    {
                        // oResult is converted to text and parsed as a JSON list of member
                        // records. A null or empty list leaves vipInfo null, so the mobile lookup
                        // runs next.
                        var json = Utils.ToStringEx(result.oResult);
                        var vipinfos = MILELOR.Utility.JsonHelp.ToObject<List<vip_infoApiResult>>(json);
                        if (vipinfos?.Count > 0)
                            vipInfo = vipinfos.FirstOrDefault();
                    }
                    else
                    {
                        Log.WriteLog(GetType(), $"按卡号：【{key}】查询失败，原因：{result.errMsg}");
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);
                }
                if (vipInfo == null)
                {
                    try
                    {
                        //按手机号查询
                        GetBwApiResult result = BWCloudUnitiy.SelectvipMobile(key);
                        if (result.bResult)
                        {
                            var json = Utils.ToStringEx(result.oResult);
                            var vipinfos = MILELOR.Utility.JsonHelp.ToObject<List<vip_infoApiResult>>(json);
                            if (vipinfos?.Count > 0)
                                vipInfo = vipinfos.FirstOrDefault();
                        }
                        else
                        {
                            Log.WriteLog(GetType(), $"按手机号：【{key}】查询失败，原因：{result.errMsg}");
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return vipInfo;
        }
        /// <summary>
        /// 根据输入的会员号码进行实现响应事件去获取会员信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCard_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers a lookup, and a blank card box is ignored.
            if (e.KeyCode == Keys.Enter)
            {
                if (this.txtCard.Text.Trim() == "")
                    return;
                try
                {
                    // On the local back end a card counts as usable only with card_status 0. The
                    // id and balance are stored and shown in the tip, and focus moves to the
                    // password box for the next entry.
                    if (payWay == "111")
                    {
                        var vipInfo = ZDUnitiy.GetVipInfoForVipOrTEL(this.txtCard.Text.Trim());
                        if (vipInfo != null)
                        {
                            if (vipInfo.card_status == "0")
                            {
                                vip_no = vipInfo.card_id;
                                spare_cash = vipInfo.spare_cash.ToDecimal();
                                ShowlblTip("卡号/手机号：" + vip_no + ",余额：" + spare_cash.ToString("0.00"));
                                txtPwd.Focus();
                            }
                            else
                            {
                                ShowlblTip("没有找到卡号/手机号：" + txtCard.Text.Trim());
                                vip_no = string.Empty;
                                spare_cash = 0;
                            }
                        }
                        else
                        {
                            ShowlblTip("没有找到卡号/手机号：" + txtCard.Text.Trim());
                            vip_no = string.Empty;
                            spare_cash = 0;
                        }
                    }
                    else if (payWay == "112")
                    {
                        var vipInfo = GetBWCloudVipInfo(this.txtCard.Text.Trim());
                        if (vipInfo != null)
                        {
                            // The cloud back end treats vip_status 01 as active. Any other status
                            // is reported as not found, the same way as a missing record.
                            if (vipInfo.vip_status == "01")
                            {
                                vip_no = vipInfo.vip_no;
                                spare_cash = vipInfo.spare_amt.ToDecimal();
                                ShowlblTip("卡号/手机号：" + vip_no + ",余额：" + spare_cash.ToString("0.00"));
                                txtPwd.Focus();
                            }
                            else
                            {
                                ShowlblTip("没有找到卡号/手机号：" + txtCard.Text.Trim());
                                vip_no = string.Empty;
                                spare_cash = 0;
                            }
                        }
                        else
                        {
                            ShowlblTip("没有找到卡号/手机号：" + txtCard.Text.Trim());
                            vip_no = string.Empty;
                            spare_cash = 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A lookup exception is logged, shown both in the tip label and in a message
                    // box, and clears the member state.
                    Log.WriteLog(GetType(), ex);
                    ShowlblTip(ex.Message);
                    vip_no = string.Empty;
                    spare_cash = 0;
                    MessageBoxEx.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Sets the tip text on the UI thread, marshalling through Invoke when called from the
        /// worker or watchdog threads of Pay.
        /// </summary>
        private void ShowlblTip(string msg)
        {
            if (this.lblTip.InvokeRequired)
            {
                this.lblTip.Invoke(new ThreadStart(() =>
                {
                    this.lblTip.Text = msg;
                }));
            }
            else
            {
                this.lblTip.Text = msg;
            }
        }

        /// <summary>
        /// Closes without setting DialogResult, so a modal caller gets Cancel rather than OK.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPay_Click(object sender, EventArgs e)
        {
            this.Pay();
        }

        /// <summary>
        /// Validates input on the UI thread, then runs the member check on a worker thread while a
        /// modal wait dialog blocks the form. A watchdog thread closes that dialog when finish is
        /// raised or the time limit passes. The form closes with OK only from the worker, through
        /// CloseOK.
        /// </summary>
        private void Pay()
        {
            string validateStr = string.Empty;
            try
            {
                // payAmt is read from the box before validate runs, because validate's last check
                // reads payAmt rather than the text.
                payAmt = Utils.ToDecimal(this.txtPay.Text);
                validateStr = this.validate();
                if (!string.IsNullOrWhiteSpace(validateStr))
                { 
                    // A validation error is shown in orange, and nothing further runs.
                    lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                    lblTip.Text = "支付出错，错误信息为：" + validateStr;
                    return;
                }
                // Amounts above 100000 are refused before any thread is started.
                if (payAmt > 100000)
                {
                    this.lblTip.Text = "会员付款不能大于10万";
                    return;
                }
                // Reset so the new watchdog does not see the previous attempt's true value and
                // close the new wait dialog at once.
                finish = false;
                Thread threadQuery = null;
                // The watchdog notes its start time and then polls until finish is raised or the
                // limit passes, closing the wait dialog either way.
                Thread threadTimeOut = new Thread(
                    new ThreadStart(() =>
                    {
                        DateTime dtStart = DateTime.Now;
                        while (true)
                        {
                            // Polled once a second.
                            if (finish)
                            {
                                CloseWait(frmwait);
                                return;
                            }
                            // Minutes is the minutes component of the elapsed TimeSpan, so this
                            // fires once eleven whole minutes have passed: at 11:00 elapsed, but
                            // not at 10:59.
                            if ((DateTime.Now - dtStart).Minutes > 10)
                            {
                                try
                                {
                                    this.ShowlblTip("查询会员信息超时,请检查网络状况");
                                    if (threadQuery != null)
                                    {
                                        try
                                        {
                                            // Abort is tried on the worker; any exception it
                                            // raises is only logged, and finish is still set.
                                            threadQuery.Abort();
                                        }
                                        catch (Exception ex)
                                        {
                                            Log.WriteLog(this.GetType(), ex);
                                        }
                                    }
                                    finish = true;
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(this.GetType(), ex);
                                }
                                finally
                                {
                                    // The wait dialog is closed in finally, so it closes even if
                                    // the timeout handling threw.
                                    this.CloseWait(frmwait);
                                }
                                return;
                            }
                            Thread.Sleep(1000);
                        }
                    }
                    )
                );
                switch (payWay)
                {
                    case "111"://密码付款
                        // Both helper threads are background threads, so they do not keep the
                        // process alive once the foreground threads end.
                        threadTimeOut.IsBackground = true;
                        threadTimeOut.Start();
                        frmwait = new FrmWait("");
                        // The worker repeats the full lookup with password, expiry and balance
                        // checks through the three-argument Pay, then applies the usable-balance
                        // rule below.
                        threadQuery = new Thread(new ThreadStart(() =>
                        {
                            BizResult v = Pay(this.txtCard.Text, this.txtPwd.Text, payAmt);
                            // The wait dialog is closed before the result is examined. This lets
                            // Pay return on the UI thread while this worker goes on deciding.
                            this.CloseWait(frmwait);
                            if (v.bResult)
                            {
                                vipInfo = (ZDVipInfo)v.oResult;
                                vip_no = vipInfo.card_id;
                                // When there are earlier payments, the usable balance must cover
                                // this amount plus everything already paid with the same card
                                // text.
                                if (payDetail != null)
                                {
                                    decimal tmpPaid = 0.00m;
                                    // Example: payDetail holds 150 and 80 for this card and 60 for
                                    // another, giving tmpPaid 230. CardNo is compared with the
                                    // raw, untrimmed card box text.
                                    foreach (var item in payDetail)
                                    {
                                        if (txtCard.Text == item.CardNo)
                                        {
                                            tmpPaid += item.Paid;
                                        }
                                    }
                                    if (vipInfo == null)
                                    {
                                        if (this.lblTip.InvokeRequired)
                                        {
                                            this.lblTip.Invoke(new ThreadStart(() =>
                                            {
                                                this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                                this.lblTip.Text = "会员号错误，请重新输入会员号";
                                                finish = true;
                                            }));
                                        }
                                        else
                                        {
                                            this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                            this.lblTip.Text = "会员号错误，请重新输入会员号";
                                            finish = true;
                                        }
                                    }
                                    else
                                    {
                                        // Usable balance is spare_cash minus least_cash. Example:
                                        // spare 500 and least 100 give 400. With tmpPaid 150,
                                        // paying 300 needs 450 and is refused, while paying 250
                                        // needs exactly 400 and passes, because the test is
                                        // strictly less-than.
                                        if (Convert.ToDecimal(vipInfo.spare_cash) - Convert.ToDecimal(vipInfo.least_cash) < payAmt + tmpPaid)
                                        {
                                            if (this.lblTip.InvokeRequired)
                                            {
                                                this.lblTip.Invoke(new ThreadStart(() =>
                                                {
                                                    this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                                    this.lblTip.Text = "会员可用余额不足本次付款，会员累计付款金额为：" + Utils.ToDecimal((payAmt + tmpPaid)).ToString() + "\r\n余额为：" + vipInfo.spare_cash + ",保底金额为：" + vipInfo.least_cash + ",可用余额为：" + (Convert.ToDecimal(vipInfo.spare_cash) - Convert.ToDecimal(vipInfo.least_cash));
                                                    finish = true;
                                                }));
                                            }
                                            else
                                            {
                                                this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                                this.lblTip.Text = "会员可用余额不足本次付款，会员累计付款金额为：" + Utils.ToDecimal((payAmt + tmpPaid)).ToString() + "\r\n余额为：" + vipInfo.spare_cash + ",保底金额为：" + vipInfo.least_cash + ",可用余额为：" + (Convert.ToDecimal(vipInfo.spare_cash) - Convert.ToDecimal(vipInfo.least_cash));
                                                finish = true;
                                            }
                                        }
                                        else
                                        {
                                            // Accepted: the card id is kept and the form closes
                                            // with OK on the UI thread.
                                            vip_no = vipInfo.card_id;
                                            this.CloseOK();
                                        }
                                    }
                                }
                                else
                                {
                                    // Without earlier payments, only this amount is compared with
                                    // spare_cash minus least_cash. The three-argument Pay checked
                                    // against the full spare_cash, so the reserve is enforced
                                    // here.
                                    if (Convert.ToDecimal(vipInfo.spare_cash) - Convert.ToDecimal(vipInfo.least_cash) < payAmt)
                                    {
                                        if (this.lblTip.InvokeRequired)
                                        {
                                            this.lblTip.Invoke(new ThreadStart(() =>
                                            {
                                                this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                                this.lblTip.Text = "会员可用余额不足本次付款，会员付款金额为：" + Utils.ToDecimal(payAmt).ToString() + "\r\n余额为：" + vipInfo.spare_cash + ",保底金额为：" + vipInfo.least_cash + ",可用余额为：" + (Convert.ToDecimal(vipInfo.spare_cash) - Convert.ToDecimal(vipInfo.least_cash));
                                                finish = true;
                                            }));
                                        }
                                        else
                                        {
                                            this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                            this.lblTip.Text = "会员可用余额不足本次付款，会员付款金额为：" + Utils.ToDecimal(payAmt).ToString() + "\r\n余额为：" + vipInfo.spare_cash + ",保底金额为：" + vipInfo.least_cash + ",可用余额为：" + (Convert.ToDecimal(vipInfo.spare_cash) - Convert.ToDecimal(vipInfo.least_cash));
                                            finish = true;
                                        }
                                    }
                                    else
                                    {
                                        vip_no = vipInfo.card_id;
                                        this.CloseOK();
                                    }
                                }
                            }
                            else
                            {
                                // A failed check (wrong or missing password, expired, not found,
                                // inactive, or balance below the amount) shows the message built
                                // by the three-argument Pay.
                                this.ShowlblTip(v.errMsg);
                            }
                        }));
                        threadQuery.IsBackground = true;
                        // The worker starts from the dialog's Shown event, so the dialog is on
                        // screen before the worker can close it. ShowDialog then blocks this
                        // method until CloseWait closes the dialog.
                        frmwait.Shown += (s, ev) => threadQuery.Start();
                        if (frmwait != null)
                        {
                            frmwait.ShowDialog();
                        }
                        break;
                    // Same flow as 111, but for cloud members, using spare_amt and least_amt.
                    case "112"://威云会员
                        threadTimeOut.IsBackground = true;
                        threadTimeOut.Start();
                        frmwait = new FrmWait("");
                        threadQuery = new Thread(new ThreadStart(() =>
                        {
                            BizResult v = Pay(this.txtCard.Text, this.txtPwd.Text, payAmt);
                            this.CloseWait(frmwait);
                            if (v.bResult)
                            {
                                // bwCloudvipInfo and vip_no are filled before the usable-balance
                                // rule, so after a refusal they still hold the member just found.
                                bwCloudvipInfo = (vip_infoApiResult)v.oResult;
                                vip_no = bwCloudvipInfo.vip_no;
                                if (payDetail != null)
                                {
                                    decimal tmpPaid = 0;
                                    foreach (var item in payDetail)
                                    {
                                        if (txtCard.Text == item.CardNo)
                                        {
                                            tmpPaid += item.Paid;
                                        }
                                    }
                                    if (bwCloudvipInfo == null)
                                    {
                                        if (this.lblTip.InvokeRequired)
                                        {
                                            this.lblTip.Invoke(new ThreadStart(() =>
                                            {
                                                this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                                this.lblTip.Text = "会员号错误，请重新输入会员号";
                                                finish = true;
                                            }));
                                        }
                                        else
                                        {
                                            this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                            this.lblTip.Text = "会员号错误，请重新输入会员号";
                                            finish = true;
                                        }
                                    }
                                    else
                                    {
                                        // Same rule as for 111: spare_amt minus least_amt must
                                        // cover payAmt plus the earlier payments on this card.
                                        if (Convert.ToDecimal(bwCloudvipInfo.spare_amt) - Convert.ToDecimal(bwCloudvipInfo.least_amt) < payAmt + tmpPaid)
                                        {
                                            if (this.lblTip.InvokeRequired)
                                            {
                                                this.lblTip.Invoke(new ThreadStart(() =>
                                                {
                                                    this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                                    this.lblTip.Text = "会员可用余额不足本次付款，会员累计付款金额为：" + Utils.ToDecimal((payAmt + tmpPaid)).ToString() + "\r\n余额为：" + bwCloudvipInfo.spare_amt.ToString() + ",保底金额为：" + bwCloudvipInfo.least_amt.ToString() + ",可用余额为：" + (Convert.ToDecimal(bwCloudvipInfo.spare_amt) - Convert.ToDecimal(bwCloudvipInfo.least_amt));
                                                    finish = true;
                                                }));
                                            }
                                            else
                                            {
                                                this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                                this.lblTip.Text = "会员可用余额不足本次付款，会员累计付款金额为：" + Utils.ToDecimal((payAmt + tmpPaid)).ToString() + "\r\n余额为：" + bwCloudvipInfo.spare_amt.ToString() + ",保底金额为：" + bwCloudvipInfo.least_amt.ToString() + ",可用余额为：" + (Convert.ToDecimal(bwCloudvipInfo.spare_amt) - Convert.ToDecimal(bwCloudvipInfo.least_amt));
                                                finish = true;
                                            }
                                        }
                                        else
                                        {
                                            vip_no = bwCloudvipInfo.vip_no;
                                            this.CloseOK();
                                        }
                                    }
                                }
                                else
                                {
                                    // Without earlier payments, spare_amt minus least_amt must
                                    // cover payAmt alone.
                                    if (Convert.ToDecimal(bwCloudvipInfo.spare_amt) - Convert.ToDecimal(bwCloudvipInfo.least_amt) < payAmt)
                                    {
                                        if (this.lblTip.InvokeRequired)
                                        {
                                            this.lblTip.Invoke(new ThreadStart(() =>
                                            {
                                                this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                                this.lblTip.Text = "会员可用余额不足本次付款，会员付款金额为：" + Utils.ToDecimal(payAmt).ToString() + "\r\n余额为：" + bwCloudvipInfo.spare_amt.ToString() + ",保底金额为：" + bwCloudvipInfo.least_amt.ToString() + ",可用余额为：" + (Convert.ToDecimal(bwCloudvipInfo.spare_amt) - Convert.ToDecimal(bwCloudvipInfo.least_amt));
                                                finish = true;
                                            }));
                                        }
                                        else
                                        {
                                            this.lblTip.ForeColor = Color.FromArgb(255, 128, 0);
                                            this.lblTip.Text = "会员可用余额不足本次付款，会员付款金额为：" + Utils.ToDecimal(payAmt).ToString() + "\r\n余额为：" + bwCloudvipInfo.spare_amt.ToString() + ",保底金额为：" + bwCloudvipInfo.least_amt.ToString() + ",可用余额为：" + (Convert.ToDecimal(bwCloudvipInfo.spare_amt) - Convert.ToDecimal(bwCloudvipInfo.least_amt));
                                            finish = true;
                                        }
                                    }
                                    else
                                    {
                                        vip_no = bwCloudvipInfo.vip_no;
                                        this.CloseOK();
                                    }
                                }
                            }
                            else
                            {
                                this.ShowlblTip(v.errMsg);
                            }
                        }));
                        threadQuery.IsBackground = true;
                        frmwait.Shown += (s, ev) => threadQuery.Start();
                        if (frmwait != null)
                        {
                            frmwait.ShowDialog();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowlblTip(ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                // Reached as soon as the wait dialog closes, which can be before the worker has
                // finished its decision.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns the first broken rule as a message, or an empty string when the input passes:
        /// for 111 a card must be entered, and the entered amount may not exceed lblpay and must be
        /// above zero. Example: with 200.00 due, entering 250 returns the too-large message and
        /// entering 0 returns the must-be-above-zero one.
        /// </summary>
        private string validate()
        {
            string strResult = string.Empty;
            try
            {
                switch (payWay)
                {
                    case "111":
                        if (string.IsNullOrWhiteSpace(txtCard.Text)) return ("请输入会员号");
                        break;
                }
                // Compared against the lblpay text, which Load set from Payable, so paying part of
                // the amount is allowed but paying more is not.
                if (Utils.ToDecimal(this.txtPay.Text) > Utils.ToDecimal(this.lblpay.Text))
                {
                    return ("付款金额，不能大于应付金额！");
                }
                if (Utils.ToDecimal(this.txtPay.Text) <= 0)
                {
                    return ("付款金额必须大于零");
                }
                if (payAmt <= 0)
                    return ("付款金额必须大于零!");
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

            return string.Empty;
        }
        /// <summary>
        /// 线程里以OK关闭本窗体
        /// </summary>
        private void CloseOK()
        {
            try
            {
                // Invoke runs the block on the UI thread and waits for it. DialogResult is set
                // before Close, so ShowDialog returns OK to the caller.
                this.Invoke(new ThreadStart(() =>
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 线程里关闭等待窗体
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // Off the UI thread the close is marshalled through this form's Invoke; any
                // exception is only logged.
                if (frmwait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        if (frmwait != null)
                        {
                            frmwait.Close();
                        }
                    }));
                }
                else
                {
                    if (frmwait != null)
                    {
                        frmwait.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Dispatches to the back end chosen by payWay. Any other payWay returns the default
        /// failure result, and an exception becomes a generic error message.
        /// </summary>
        public BizResult Pay(string vipNo, string pwd, decimal payAmt)
        {
            BizResult v = new BizResult() { bResult = false, errMsg = "会员支付失败" };
            try
            {
                //支付方式（储值卡：111  威云会员：112）
                if (payWay == "111")
                    return GetVipInfo(vipNo, pwd, payAmt);
                else if (payWay == "112")
                    return GetBWCloudVipInfo(vipNo, pwd, payAmt);

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                v.errMsg = "异常错误";
            }
            return v;
        }
        /// <summary>
        /// Checks a cloud member for active status 01, then password, then expiry, then balance; on
        /// success oResult holds the member record. It also updates vip_no and spare_cash as it
        /// goes, on whichever thread calls it.
        /// </summary>
        private BizResult GetBWCloudVipInfo(string vipNo, string pwd, decimal payAmt)
        {
            BizResult v = new BizResult() { bResult = false, errMsg = "会员支付失败" };
            try
            {
                var vipInfo = GetBWCloudVipInfo(vipNo);
                if (vipInfo != null)
                {
                    if (vipInfo.vip_status == "01")
                    {
                        vip_no = vipInfo.vip_no;
                        spare_cash = vipInfo.spare_amt.ToDecimal();
                        // Both passwords are trimmed. A non-empty stored value requires a typed
                        // password whose MD5 matches it, ignoring case; an empty stored value
                        // requires an empty entry.
                        pwd = string.IsNullOrEmpty(pwd) ? "" : pwd.Trim();
                        var vipPassword = string.IsNullOrEmpty(vipInfo.vip_pass) ? "" : vipInfo.vip_pass.Trim();

                        if (vipPassword != "")
                        {
                            if (pwd != "")
                            {
                                var password = DEncrypt.GetMD5(pwd);
                                if (vipPassword.ToLower() != password.ToLower())
                                {
                                    v.bResult = false;
                                    v.errMsg = "密码错误";
                                    return v;
                                }
                            }
                            else
                            {
                                v.bResult = false;
                                v.errMsg = "请输入密码";
                                return v;
                            }
                        }
                        else
                        {
                            if (pwd != "")
                            {
                                v.bResult = false;
                                v.errMsg = "密码错误";
                                return v;
                            }
                        }
                        // Expiry is enforced only when valid_flag is 1. end_date is parsed with
                        // DateTime.Parse and compared with the local clock; a parse exception
                        // lands in the catch and becomes the error message.
                        if (vipInfo.valid_flag == "1")
                        {
                            DateTime endDate = DateTime.Parse(vipInfo.end_date);
                            if (endDate < DateTime.Now)
                            {
                                v.bResult = false;
                                v.errMsg = "会员已过期";
                                return v;
                            }
                        }
                        // This compares with the full balance; the worker in Pay then subtracts
                        // the reserve. On a shortfall oResult carries the balance and bResult
                        // stays false.
                        if (spare_cash >= payAmt)
                        {
                            v.bResult = true;
                            v.oResult = vipInfo;
                            v.errMsg = "支付成功";
                        }
                        else
                        {
                            v.errMsg = string.Format("会员余额不足本次支付，付款金额为：{0}余额为：{1}", payAmt.ToString("0.00"), spare_cash.ToString("0.00"));
                            v.oResult = spare_cash;
                        }
                    }
                    else
                    {
                        vip_no = string.Empty;
                        spare_cash = 0;
                        v.errMsg = "会员不存在或已挂失";
                        v.bResult = false;
                    }
                }
                else
                {
                    vip_no = string.Empty;
                    spare_cash = 0;
                    v.errMsg = "没有查找到此会员";
                    v.bResult = false;
                }

            }
            catch (Exception ex)
            {
                v.bResult = false;
                v.errMsg = ex.Message;
                return v;
            }
            return v;
        }
        /// <summary>
        /// Local counterpart of the cloud check: card_status 0 means usable, and a non-empty stored
        /// password is accepted either as the typed text itself or as its MD5, ignoring case.
        /// </summary>
        private BizResult GetVipInfo(string vipNo, string pwd, decimal payAmt)
        {
            BizResult v = new BizResult() { bResult = false, errMsg = "会员支付失败" };
            try
            {
                var vipInfo = MILELOR.Food.Model.ShopMall.ZDUnitiy.GetVipInfoForVipOrTEL(vipNo);
                if (vipInfo != null)
                {
                    if (vipInfo.card_status == "0")
                    {
                        vip_no = vipInfo.card_id;
                        spare_cash = vipInfo.spare_cash.ToDecimal();
                        pwd = string.IsNullOrEmpty(pwd) ? "" : pwd.Trim();
                        // Example: a stored value abc123 accepts the entry abc123 directly, and a
                        // stored MD5 hex string accepts any entry whose MD5 equals it. An empty
                        // stored value requires an empty entry.
                        if (vipInfo.vip_pass != "")
                        {
                            if (pwd != "")
                            {
                                if (vipInfo.vip_pass == pwd)
                                {
                                }
                                else
                                {
                                    var password = DEncrypt.GetMD5(pwd);
                                    if (vipInfo.vip_pass.ToLower() != password.ToLower())
                                    {
                                        v.bResult = false;
                                        v.errMsg = "密码错误";
                                        return v;
                                    }
                                }
                            }
                            else
                            {
                                v.bResult = false;
                                v.errMsg = "请输入密码";
                                return v;
                            }
                        }
                        else
                        {
                            if (pwd != "")
                            {
                                v.bResult = false;
                                v.errMsg = "密码错误";
                                return v;
                            }
                        }
                        // Expiry is checked only when valid_control is 1, against vip_end_date
                        // parsed with DateTime.Parse.
                        if (vipInfo.valid_control == "1")
                        {
                            DateTime endDate = DateTime.Parse(vipInfo.vip_end_date);
                            if (endDate < DateTime.Now)
                            {
                                v.bResult = false;
                                v.errMsg = "会员已过期";
                                return v;
                            }
                        }
                        if (spare_cash >= payAmt)
                        {
                            v.bResult = true;
                            v.oResult = vipInfo;
                            v.errMsg = "支付成功";
                        }
                        else
                        {
                            v.errMsg = string.Format("会员余额不足本次支付，付款金额为：{0}余额为：{1}", payAmt.ToString("0.00"), spare_cash.ToString("0.00"));
                            v.oResult = spare_cash;
                        }
                    }
                    else
                    {
                        vip_no = string.Empty;
                        spare_cash = 0;
                        v.errMsg = "会员不存在或已挂失";
                        v.bResult = false;
                    }
                }
                else
                {
                    vip_no = string.Empty;
                    spare_cash = 0;
                    v.errMsg = "没有查找到此会员";
                    v.bResult = false;
                }

            }
            catch (Exception ex)
            {
                v.bResult = false;
                v.errMsg = ex.Message;
                return v;
            }
            return v;
        }

        private void txtPay_TextChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter only moves focus to the pay button; the payment still needs a click.
        /// </summary>
        private void txtPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                this.btnPay.Focus();
            }
        }

        /// <summary>
        /// Focus goes to the card box once the form is visible, so the first input lands there.
        /// </summary>
        private void FrmZDPayScan_Shown(object sender, EventArgs e)
        {
            this.txtCard.Focus();
        }
    }
}
