/*
 * Runs the sale of a member 套卡 item at the till. Load fills in the member panel, fetches the 套卡
 * list for the member's type on a worker thread, and loads the pay ways. Choosing a 套卡 fills its
 * count-card lines and amounts. Each press of the pay button or F5 records one payment. AddPay
 * checks the amount and, for the scanned-code pay ways, runs the remote payment on a worker thread
 * behind a wait dialog; Pay then turns the amount into payment-grid rows through statistics and
 * adds it to paid. When the recorded payments cover payable, Pay calls itself again to reach
 * SaveSale, which sends the header, the count-card grid rows and the payment grid rows to
 * BizVipTK.Add and may print a slip on another thread. The fields paid, payable, payWay, isOk and
 * the flow counters carry state between these calls, and SaveSale reads the grids and text boxes
 * rather than the loaded lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPay;
using System.Threading;


namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmTKAdd : FrmBaseNew
    {
        /// <summary>
        /// Wait dialog for a scanned-code payment. AddPay creates it, and the worker thread, the
        /// timeout watchdog and CancelPay all close it through CloseWait.
        /// </summary>
        private FrmWait frmwait = null;
        
        /// <summary>
        /// Sale number built once in Load. It becomes sheet_no on every log entry, on the saved
        /// header and on each saved line, so it must exist before any payment is taken.
        /// </summary>
        public string SheetNo{ get; set; }
        /// <summary>
        /// 会员信息
        /// </summary>
        private vip_infoResult objVipInfo = null;

        /// <summary>
        /// 套卡业务
        /// </summary>
        private BizVipTK bizVipTK = new BizVipTK();

        /// <summary>
        /// 套卡信息
        /// </summary>
        private vip_tkResult tkResult = new vip_tkResult();

        /// <summary>
        /// 套卡 records for the member's type, filled by QueryVipTK on a worker thread. The list is
        /// the data source of cmbVipTK and is searched on each selection and handed to the picker.
        /// </summary>
        private List<vip_tkResult> vipTKList = null;
        /// <summary>
        /// Lines of the selected 套卡 as returned by the service. ShowData copies them into
        /// dgvTKDetail, and SaveSale reads the grid, not this list.
        /// </summary>
        private List<vip_tk_detailResult> vipTKDetailList = null;
        /// <summary>
        /// Code of the pay way being used. cmbPayType sets it, IsBarcodePay and BarcodePay branch
        /// on it, and Pay resets it to "100" after every recorded payment.
        /// </summary>
        private string payWay = "100";

        /// <summary>
        /// 应收
        /// </summary>
        public decimal payable { get; set; }
        /// <summary>
        /// 已收
        /// </summary>
        private decimal paid { get; set; }
        /// <summary>
        /// 找零
        /// </summary>
        private decimal change { get; set; }

        /// <summary>
        /// 付款配置
        /// </summary>
        private SetupPayInfo payInfo = null;

        /// <summary>
        /// Created in Load; SaveSale uses it only to print the slip.
        /// </summary>
        private BizSale bizSale = null;
        Thread thdPrint = null;
        /// <summary>
        /// Built by LoadPayConfig when a scanned-code pay way is chosen, and handed to PayApi in
        /// BarcodePay.
        /// </summary>
        private PayConfig payconfig = null;
        /// <summary>
        /// Request of the latest 502 attempt. BarcodePay replaces it each time, and CancelPay sends
        /// it back to cancel that attempt.
        /// </summary>
        VPayParam vpay = new VPayParam(0);
        /// <summary>
        /// Amount of the payment being recorded. btnPay_Click reads it from txtPay, and validate
        /// and statistics consume it.
        /// </summary>
        private decimal tmpPayable = 0;
        /// <summary>
        /// Set by statistics once the recorded payments reach payable. Pay uses it to switch from
        /// recording a payment to saving the sale.
        /// </summary>
        private bool isOk = false;
        /// <summary>
        /// Row numbers for the two grids. iCKFlow restarts at 1 on each 套卡 selection. iFlow keeps
        /// counting across all payments of the sale and is saved as sheet_sort.
        /// </summary>
        private int iCKFlow = 1;
        private int iFlow = 1;
        private string cardNo = string.Empty;
        public string payId = string.Empty;
        /// <summary>
        /// This field and the four after it carry results between threads. isFinish tells the
        /// watchdog to stop. barCodeNo, errMsg, status and retFlag carry BarcodePay's outcome back
        /// to AddPay after the wait dialog closes.
        /// </summary>
        private bool isFinish = true;
        private string barCodeNo = string.Empty;
        private string errMsg = string.Empty;
        private string status = string.Empty;
        private bool retFlag = true;
        /// <summary>
        /// Id of the sales person picked through btnOper. It stays empty unless one is chosen and
        /// is written to the saved header.
        /// </summary>
        private string server_id = string.Empty;
        /// <summary>
        /// On-screen keyboard opened for the remark box, kept so the same button or form closing
        /// can close it.
        /// </summary>
        private Form keyFrom;

        /// <summary>
        /// The member record is stored before the controls are built, and Load reads its fields at
        /// once, so it must not be null.
        /// </summary>
        public FrmTKAdd(vip_infoResult _vipInfo)
        {
            objVipInfo = _vipInfo;
            InitializeComponent();
        }

        private void FrmTKAdd_Load(object sender, EventArgs e)
        {
            //加载会员信息
            lblVipNo.Text = objVipInfo.vip_no;
            lblVipName.Text = objVipInfo.vip_name;
            lblVipType.Text = objVipInfo.viptype_name;
            lblMobile.Text = objVipInfo.vip_mobile;
            lblSpareAmt.Text = objVipInfo.spare_amt.ToStringEx();
            lblIntegral.Text = objVipInfo.vip_integral.ToStringEx();
            // Sale number is "T", then the branch number, Jh, the short date followed by the time,
            // then one random digit; Next(0, 9) yields 0 to 8.
            Random rd = new Random();
            int num = rd.Next(0, 9);
            SheetNo = string.Format("{0}{1}{2}{3}{4}",
                "T", SysPara.BranchNo, SysPara.Jh, DateTimeEx.GetShortDate + DateTimeEx.GetNowTime, num);

            // The 套卡 list loads in the background, so the form shows before it arrives, while the
            // pay ways load synchronously here.
            LoadVipTKList();
            LoadPayWayList();

            bizSale = new BizSale();
            // F5 and the count box's TextChanged are attached only now, so amount recalculation on
            // count edits starts after the form has loaded.
            this.KeyDown += new KeyEventHandler(FrmTKAdd_KeyDown);
            txtTKNum.TextChanged += TxtTKNum_TextChanged;
        }

        /// <summary>
        /// Every edit to the count re-runs ChangeTKNum, which keeps the total, the amount due and
        /// the gift points in step with the count.
        /// </summary>
        private void TxtTKNum_TextChanged(object sender, EventArgs e)
        {
            ChangeTKNum();
        }

        void FrmTKAdd_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 acts as the pay button only when a pay way is selected; a SelectedIndex of -1
            // means none is.
            switch (e.KeyCode)
            {
                case Keys.F5:
                    if (cmbPayType.SelectedIndex != -1)
                    {
                        btnPay_Click(sender, e);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 套卡列表
        /// </summary>
        private void LoadVipTKList()
        {
            // The query is limited to the current branch and the member's type. The parameters are
            // built on the UI thread and the call runs on a background thread.
            vip_tkParam sechparam = new vip_tkParam();
            sechparam.branchNo = SysPara.BranchNo;
            sechparam.viptype_no = objVipInfo.viptype_no;
            Thread td = new Thread(() => 
            {
                QueryVipTK(sechparam);
            });
            td.IsBackground = true;
            td.Start();
        }

        /// <summary>
        /// Runs on the worker thread. A successful result with data is deserialised, filtered and
        /// bound. A successful result with no data, or a filter that leaves nothing, shows "no 套卡".
        /// A failed call shows the service's errMsg. Exceptions are only logged, which leaves the
        /// combo empty.
        /// </summary>
        private void QueryVipTK(vip_tkParam sechparam)
        {
            try
            {
                Result retunObj = bizVipTK.SelectVipTKList(sechparam);
                if (retunObj.bResult && retunObj.oResult != null)
                {
                    // oResult is turned into text and deserialised into the 套卡 list.
                    List<vip_tkResult> inObj = retunObj.oResult.ToStringEx().ToObject<List<vip_tkResult>>();
                    if (inObj == null || !inObj.Any())
                    {
                        MessageBoxEx.Show(this, "没有套卡", "", false);
                        return;
                    }
                    // Entries whose tk_status is "00" are dropped. If none remain, the message in
                    // the else branch below is shown instead of binding.
                    inObj = inObj.Where(x => x.tk_status != "00").ToList();
                    vipTKList = inObj;
                    if (vipTKList != null && vipTKList.Count > 0)
                    {
                        // Binding touches controls, so it must reach the UI thread; from this
                        // worker thread InvokeRequired is normally true.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new ThreadStart(delegate
                            {
                                BindVipTk();
                            }));
                        }
                        else
                        {
                            BindVipTk();
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "没有套卡", "", false);
                    }
                }
                else if (retunObj.bResult)
                {
                    MessageBoxEx.Show(this, "没有套卡!", "", false);
                }
                else
                {
                    MessageBoxEx.Show(this, "加载会员套卡失败！", "错误代码:" + retunObj.errMsg, false);

                }
            }
            catch (Exception ex)
            {

                Log.Error(ex);
            }
        }

        private void BindVipTk()
        {
            // Marshals through cmbVipTK as well, so BindVipTk works from either thread; called
            // from the UI thread, Invoke runs the delegate directly.
            cmbVipTK.Invoke(new ThreadStart(delegate
            {
                // ValueMember and DisplayMember are set before DataSource, so tk_no and tk_name
                // are used from the first binding. Setting the source and then index 0 raises
                // SelectedIndexChanged, which loads the first 套卡's amounts and lines.
                cmbVipTK.ValueMember = "tk_no";
                cmbVipTK.DisplayMember = "tk_name";
                cmbVipTK.DataSource = vipTKList;
                cmbVipTK.DropDownStyle = ComboBoxStyle.DropDownList;
                SetupComboBox(cmbVipTK);

                cmbVipTK.SelectedIndex = 0;
            }));
        }

        /// <summary>
        /// 下拉框列表按项数展开（最多10项），短列表不出滚动条
        /// </summary>
        private void SetupComboBox(ComboBox cmb)
        {
            // With IntegralHeight off, the drop-down height follows MaxDropDownItems exactly. For
            // example, 3 items give 3, 25 give 10, and an empty list gives 1; Math.Max is needed
            // because MaxDropDownItems rejects values below 1.
            cmb.IntegralHeight = false;
            cmb.MaxDropDownItems = Math.Max(1, Math.Min(cmb.Items.Count, 10));
        }

        //加载支付方式
        private void LoadPayWayList()
        {
            BizSysCode bll = new BizSysCode();
            // The same code list that btnPayTypeMore_Click offers. code_value is shown and code_no
            // becomes SelectedValue, which the selection handler copies into payWay.
            List<sys_code> list = bll.GetSysCodeLst(SysPara.softid, "2", true);
            cmbPayType.DisplayMember = "code_value";
            cmbPayType.ValueMember = "code_no";
            cmbPayType.DataSource = list;
            cmbPayType.DropDownStyle = ComboBoxStyle.DropDownList;
            SetupComboBox(cmbPayType);
        }

        /// <summary>
        /// Runs on every selection, including the one raised by binding. It refreshes the amounts
        /// from the chosen 套卡, then fetches and shows its count-card lines.
        /// </summary>
        private void cmbVipTK_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Numbering restarts so each 套卡's lines are numbered from 1.
            iCKFlow = 1;
            string tk_no = cmbVipTK.SelectedValue.ToStringEx();
            if (string.IsNullOrWhiteSpace(tk_no))
            {
                return;
            }
            // Amounts change only when exactly one record has this tk_no; otherwise tkResult keeps
            // the previous 套卡.
            List<vip_tkResult> _tkResult = vipTKList.Where(p => p.tk_no == tk_no).ToList();
            if (_tkResult.Count == 1)
            {
                tkResult = _tkResult[0];
                txtTKNum.Text = "1";
                // The count was just forced to 1, so the total and the amount due equal one sale
                // price (for example, 88 gives 88). payable is set to the same price.
                txtTotalAmt.Text = txtPay.Text = (txtTKNum.Text.ToIntEx() * tkResult.sale_prc.ToDecimal()).ToStringEx();
                txtGiveIntegral.Text = tkResult.give_integral.ToStringEx();
                payable = tkResult.sale_prc.ToDecimal();
            }

            vip_tkParam param = new vip_tkParam();
            param.tk_no = tk_no;
            // The detail query runs synchronously on the UI thread. On failure or a null result
            // the method returns and the grid keeps its current rows.
            Result retunObj = bizVipTK.SelectVipTKDetailList(param);
            if (!retunObj.bResult || retunObj.oResult == null)
            {
                return;
            }
            vipTKDetailList = retunObj.oResult.ToStringEx().ToObject<List<vip_tk_detailResult>>();
            // Only a non-empty list replaces the rows in dgvTKDetail.
            if (vipTKDetailList != null && vipTKDetailList.Count > 0)
            {
                ShowData(vipTKDetailList);
            }
        }

        /// <summary>
        /// Clears the grid and adds one numbered row per line. The hidden cCKType column must stay
        /// filled, because SaveSale saves it as ck_type.
        /// </summary>
        private void ShowData(List<vip_tk_detailResult> listObj)
        {
            try
            {
                dgvTKDetail.Rows.Clear();
                if (listObj != null && listObj.Count > 0)
                {
                    vip_tk_detailResult obj = null;
                    int iRowIndex = 0;
                    for (int i = 0; i < listObj.Count; i++)
                    {
                        obj = listObj[i];
                        iRowIndex = dgvTKDetail.Rows.Add();
                        DataGridViewRow dr = dgvTKDetail.Rows[iRowIndex];
                        dr.Cells["cFlowId"].Value = iCKFlow.ToStringEx();
                        dr.Cells["cCKName"].Value = obj.ck_name;
                        dr.Cells["cCKNum"].Value = obj.ck_nums;
                        dr.Cells["cGiveNum"].Value = obj.give_nums;
                        dr.Cells["cCKType"].Value = obj.ck_type;
                        iCKFlow++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private bool IsBarcodePay()
        {
            // The four pay-way codes that need a scanned payment code. This test decides whether
            // the barcode panel shows, whether the config loads, whether AddPay demands a code,
            // and whether a worker thread runs the payment.
            var payType = new string[] { "400", "500", "502", "503" };
            return payType.Any(x => x == payWay);
        }

        /// <summary>
        /// Each change of pay way stores the code. For scanned-code ways it reloads the provider
        /// configuration and shows the barcode panel; for any other way it hides the panel.
        /// </summary>
        private void cmbPayType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                payWay = cmbPayType.SelectedValue.ToStringEx();
                if (IsBarcodePay())
                {
                    LoadPayConfig();
                    pnlBarcode.Visible = true;
                }
                else
                {
                    pnlBarcode.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Overrides the base handler. After the user commits a combo choice while a scanned-code
        /// way is active and the panel is visible, focus moves to the barcode box so a scanner's
        /// input lands there.
        /// </summary>
        protected override void Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBox;
            if (comboBox == null)
            {
                return;
            }

            if (
                    (payWay == "400")
                    ||
                    (payWay == "500")
                    ||
                    (payWay == "502")
                    ||
                    (payWay == "503")
                )
            {
                //支付宝，微信，威支付
                if (pnlBarcode.Visible)
                {
                    txtBarcode.Focus();
                }
            }
        }

        /// <summary>
        /// Reads the store's pay settings from BizPay.GetPayInfo into payInfo, which BarcodePay's
        /// 502 branch also reads. It then fills a new PayConfig for the current code. Exceptions
        /// are logged, and payconfig keeps whatever was filled before the failure.
        /// </summary>
        private void LoadPayConfig()
        {
            try
            {
                payInfo = BizPay.GetPayInfo();
                //初始化配置
                payconfig = new PayConfig();
                switch (payWay)
                {
                    // "400" sets PayType 1 and version 2 and copies the Ali id, key and
                    // certificate fields from the settings.
                    case "400":
                        payconfig.PayType = 1;//0微信1支付宝
                        payconfig.PayVersion = 2;
                        payconfig.AliPID = payInfo.aliyPayCarId;
                        payconfig.AliKey = payInfo.aliyPayAppCode;
                        payconfig.AliAPPID = payInfo.aliyAppId;
                        payconfig.AliMerchant_private_key = payInfo.aliPayMerchantPrivate;
                        payconfig.AliMerchant_public_key = payInfo.aliPayMerchantPublic;
                        payconfig.Alipay_public_key = payInfo.aliPayPublic;
                        payconfig.LOG_LEVENL = 3;//日志记录级别

                        Log.Debug("AliPID" + payconfig.AliPID);
                        Log.Debug("AliAPPID" + payconfig.AliAPPID);
                        Log.Debug("AliMerchant_public_key" + payconfig.AliMerchant_public_key);
                        Log.Debug("Alipay_public_key" + payconfig.Alipay_public_key);
                        Log.Debug("PayVersion" + payconfig.PayVersion.ToString());
                        break;
                    case "500":
                        payconfig.PayType = 0;//0微信1支付宝
                        // For "500" the version follows payInfo.wxVer. A value of 2 selects
                        // version 2 with the sub-merchant id from the settings; any other value
                        // selects version 1 using the store's own ids, certificate password and
                        // key.
                        if (payInfo.wxVer == 2)
                        {
                            payconfig.PayVersion = 2; //微信V2版本       
                            payconfig.WxSUB_MCHID = payInfo.wxSubStoreId;
                            payconfig.WxAPPID = "YOUR_WX_APPID";
                            payconfig.WxMCHID = "YOUR_WX_MCHID";
                            payconfig.WxSSLCERT_PASSWORD = "YOUR_WX_SSLCERT_PASSWORD";
                            payconfig.WxKEY = "YOUR_WX_KEY";
                            payconfig.LOG_LEVENL = 3;//日志记录级别
                            Log.Debug("WxSUB_MCHID:" + payconfig.WxSUB_MCHID);
                            Log.Debug("WxAPPID:" + "YOUR_WX_APPID");
                            Log.Debug("WxMCHID:" + "YOUR_WX_MCHID");
                        }
                        else
                        {
                            payconfig.PayVersion = 1; //微信V1版本
                            payconfig.WxAPPID = payInfo.wxPublicId;
                            payconfig.WxMCHID = payInfo.wxStoreId;
                            payconfig.WxSSLCERT_PASSWORD = payInfo.wxCerPwd;
                            payconfig.WxKEY = payInfo.wxAppCode;
                            Log.Debug("PayVersion" + payconfig.PayVersion.ToString());
                            Log.Debug("WxAPPID" + payconfig.PayVersion.ToString());
                            Log.Debug("WxMCHID" + payconfig.WxMCHID);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// ChangeTKNum runs first so the amounts match the count. A return of -2 means the total
        /// was just recalculated; the payment is refused so the operator sees the new amounts and
        /// presses pay again. Amounts above 100000 need a Yes to continue, and Pay runs only if
        /// AddPay accepts the payment.
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            try
            {
                int tkNums = ChangeTKNum();
                if (tkNums == -1)
                {
                    MessageBoxEx.Show("输入数量有误!", "", false);
                    return;
                }
                if (tkNums == -2)
                {
                    MessageBoxEx.Show("应付金额有误!", "", false);
                    return;
                }
                // Unparsable text gives the TryDecimal result, which then meets the zero check in
                // validate.
                tmpPayable = txtPay.Text.Trim().TryDecimal();
                if (tmpPayable > 100000)
                {
                    DialogResult r1 = MessageBoxEx.Show(this, "金额过大是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (r1 == DialogResult.No)
                    {
                        return;
                    }
                }
                if (AddPay())
                {
                    Pay();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #region 付款逻辑
        /// <summary>
        /// Returns bResult false with a message to block the payment, or true with an optional
        /// question in oResult that Pay asks before continuing. An exception is logged and leaves
        /// the default result: allowed, with no text.
        /// </summary>
        private Result validate()
        {
            Result res = new Result();
            res.bResult = true;
            try
            {
                // The refundMoeny setting is read on every call. "0" refuses the payment, "1"
                // allows it silently, and "2" allows it after a Yes in Pay. Any other value falls
                // through with the default allowed result.
                string refundConfReq = BizSystem.GetValue(SysIds.refundMoeny);
                // A zero amount is refused unless the sale itself is free (payable is 0).
                if (tmpPayable == 0 && payable != 0)
                {
                    res.oResult = "请输入支付金额!";
                    res.bResult = false;
                    return res;
                }
                // Change check, for example: payable 50, paid 0, this payment 160 gives 110, which
                // is at least 100, so the setting decides. Pay way "101" skips this check.
                if (paid + tmpPayable - payable >= 100 && !payWay.Equals("101"))
                {
                    if (refundConfReq == "0")
                    {
                        res.oResult = "找零不能大于等于100";
                        res.bResult = false;
                    }
                    else if (refundConfReq == "1")
                    {
                        res.oResult = null;
                        res.bResult = true;
                    }
                    else if (refundConfReq == "2")
                    {
                        res.oResult = "找零大于等于100,是否继续？";
                        res.bResult = true;
                    }
                    return res;
                }
            }
            catch (Exception ex)
            {

                Log.Error(ex);
            }
            return res;
        }
        /// <summary>
        /// Builds the PayInfo rows for one payment and updates paid and the amount boxes. It
        /// chooses exact, partial or overpaid by comparing payable with paid plus this payment at
        /// cent precision.
        /// </summary>
        private List<PayInfo> statistics()
        {
            var rePayInfo = new List<PayInfo>();
            // The amount is formatted to two decimals and parsed back, so the three-way comparison
            // works in cents while the rows keep tmpPayable as entered.
            decimal _pay = tmpPayable.ToStrForMat("0.00").ToDecimal();
            // Exact case, for example payable 100, paid 30, this payment 70: paid becomes 100, the
            // amount due shows 0 and isOk becomes true.
            if ((payable - (_pay + paid)) == 0)//全付清
            {
                paid += _pay;
                rePayInfo.Add(new PayInfo()
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = tmpPayable,
                    Paid = tmpPayable,
                    PayType = payWay,
                    CardNo = cardNo,
                    PayMemo = payId
                });
                txtPaidAmt.Text = paid.TryMath();
                txtPay.Text = (payable - paid).TryMath();
                isOk = true;
            }
            else if ((payable - (_pay + paid)) > 0)//部分付款
            {
                rePayInfo.Add(new PayInfo()
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = payable - tmpPayable,
                    Paid = tmpPayable,
                    PayType = payWay,
                    CardNo = cardNo,
                    PayMemo = payId
                });
                paid += _pay;
                txtPaidAmt.Text = paid.TryMath();
                txtPay.Text = (payable - paid).TryMath();
                isOk = false;
            }
            else//尾款
            {
                // Overpaid case, for example payable 100, paid 0, this payment 120: paid becomes
                // 120 and change becomes 100 − 120 = −20.
                paid += _pay;
                change = payable - paid;
                rePayInfo.Add(new PayInfo()
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = tmpPayable,
                    Paid = tmpPayable,
                    PayType = payWay,
                    CardNo = cardNo,
                    PayMemo = payId
                });
                txtPaidAmt.Text = paid.TryMath();
                txtPay.Text = 0m.TryMath();
                isOk = true;
            }
            // Only the overpaid branch sets change. When it is non-zero, a second row with the
            // same pay way records it; in the example that row holds −20, so the grid rows add up
            // to the payable.
            if (Math.Abs(change) > 0)
            {
                rePayInfo.Add(new PayInfo()
                {
                    Change = 0,
                    Obligation = 0,
                    Payable = change,
                    Paid = change,
                    PayType = payWay,
                    CardNo = cardNo
                });
            }
            // The amount box is selected so the next typed amount replaces it.
            txtPay.SelectAll();
            return rePayInfo;
        }
        //添加dataGridView
        private void addDataGrid(List<PayInfo> payInfos)
        {
            // Adds one payment-grid row per PayInfo, numbered by iFlow. The hidden colpaywayid
            // holds the code that SaveSale stores. An empty pay way stops the loop, and rows
            // already added stay.
            try
            {
                foreach (var item in payInfos)
                {
                    if (string.IsNullOrWhiteSpace(item.PayType))
                    {
                        MessageBoxEx.Show("付款方式错误，请重试！","",false);
                        return;
                    }
                    int index = dgvPayDetail.Rows.Add();
                    DataGridViewRow dr = dgvPayDetail.Rows[index];
                    dr.Cells["colFlowId"].Value = iFlow.ToString();
                    dr.Cells["colpaywayname"].Value = BizCommon.GetPos_PayWayName(item.PayType);
                    dr.Cells["colpayAmt"].Value = item.Paid.ToString("0.00");
                    dr.Cells["colpaywayid"].Value = item.PayType;
                    dr.Cells["colpaymemo"].Value = item.PayMemo;
                    iFlow++;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        private void OperAddLog(List<PayInfo> payInfos)
        {
            // Writes one AddPay log entry per row under the current sheet number. When video
            // output is on, it also sends all rows as lines padded to 40 characters.
            try
            {
                List<string> txt = new List<string>();
                DJVideo obj = new DJVideo();
                foreach (var item in payInfos)
                {
                    var pman = item.Paid.ToString("0.00");
                    var oper_txt = "付款类型：" + BizCommon.GetPos_PayWayName(item.PayType) + "[" + item.PayType + "]，支付金额：" + pman;
                    //添加操作日志！
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = ((int)OperType.AddPay).ToStringEx(),
                        sheet_no = SheetNo,
                        oper_id = SysPara.operId,
                        oper_txt = oper_txt
                    });
                    txt.Add(obj.PaddingRight(oper_txt, 40));
                }
                if (setupSet.setupVideoSet.IsVideo)
                    obj.SendVideoMsg(((int)OperType.AddPay).ToStringEx(), txt);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        //付款
        private void Pay()
        {
            // Has two phases chosen by isOk: record one payment, or save the finished sale. After
            // the payment that covers payable is recorded, the method calls itself once, and that
            // second call saves.
            try
            {
                if (!isOk)
                {
                    Result res = validate();
                    if (!res.bResult)
                    {
                        MessageBoxEx.Show(this, res.oResult.ToStringEx(), "", true);
                        return;
                    }
                    // Text together with bResult true is the question for setting "2". Any answer
                    // other than Yes abandons this payment before statistics runs, so paid is
                    // unchanged.
                    if (!string.IsNullOrEmpty(res.oResult.ToStringEx()) && MessageBoxEx.Show(this, res.oResult.ToStringEx(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        return;
                    }
                    var payInfo = statistics();
                    addDataGrid(payInfo);
                    OperAddLog(payInfo);
                    // payWay returns to "100" after each recorded payment, so the completion
                    // display created in the second call receives "100".
                    payWay = "100";
                    if (isOk)
                    {
                        Pay();
                    }
                    return;
                }
                else
                {
                    // If saving fails, the reason is shown and the form stays open, with the
                    // payments already listed.
                    Result resSale = SaveSale();
                    if (!resSale.bResult)
                    {
                        MessageBoxEx.Show(this, "支付失败，原因：" + resSale.errMsg, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // The display gets the paid text and change as statistics left it: zero, or
                    // negative after an overpayment.
                    FrmPayDisplay displayFrm = new FrmPayDisplay(payWay);
                    displayFrm.pay = txtPaidAmt.Text;
                    displayFrm.zhaol = change.ToStringEx();
                    //记录日志          
                    pos_log log = new pos_log();
                    log.oper_type = ((int)OperType.StartPos).ToStringEx();
                    log.sheet_no = SheetNo;
                    log.oper_id = SysPara.operId;
                    log.oper_txt = "套卡销售完成，应收：" + txtTotalAmt.Text + "，实收：" + displayFrm.pay + "，找零：" + displayFrm.zhaol;
                    BizLog.AddLog(log);
                    if (setupSet.setupVideoSet.IsVideo)
                    {
                        DJVideo obj = new DJVideo();
                        List<string> txt = new List<string>();
                        string txt1 = "结算完成";
                        txt1 = obj.PaddingRight(txt1, 40);
                        txt.Add(txt1);
                        string txt2 = $"应收:{txtTotalAmt.Text},实收:{displayFrm.pay},找零:{displayFrm.zhaol}";
                        txt2 = obj.PaddingRight(txt2, 40);
                        txt.Add(txt2);
                        obj.SendVideoMsg(((int)OperType.StartPos).ToStringEx(), txt);
                    }
                    //付款显示页面
                    displayFrm.ShowDialog();
                    // OK tells the caller the sale was saved; the form then closes.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private Result SaveSale()
        {
            // Builds the sale from the form and grids, saves it in one call, and may print a slip.
            // Any exception before the save leaves the initial failed result.
            Result retunObj = new Result();
            retunObj.bResult = false;
            try
            {
                // A sale number is required, since every saved row is keyed by it.
                if (string.IsNullOrWhiteSpace(SheetNo))
                {
                    retunObj.bResult = false;
                    retunObj.errMsg = "套卡销售单号为空，请重新销售！";
                    return retunObj;
                }
                vip_tksale inObj = new vip_tksale();
                inObj.softid = SysPara.softid;
                inObj.sheet_no = SheetNo;
                inObj.vip_no = objVipInfo.vip_no;
                inObj.oper_date = DateTime.Now;
                // SelectedItem is a vip_tkResult because the combo's source is vipTKList.
                vip_tkResult tkInfo = (vip_tkResult)cmbVipTK.SelectedItem;
                inObj.tk_no = tkInfo.tk_no;
                inObj.tk_name = tkInfo.tk_name;
                inObj.branch_no = SysPara.BranchNo;
                inObj.jh_no = SysPara.Jh;
                inObj.oper_id = SysPara.operId;
                // Count, total and gift points come from the text boxes, which ChangeTKNum keeps
                // consistent with tkResult.
                inObj.sale_qty = txtTKNum.Text.ToIntEx();
                inObj.tot_amt = txtTotalAmt.Text.ToDecimal();
                inObj.give_integral = txtGiveIntegral.Text.ToDecimal();
                inObj.sale_memo = txtRemark.Text;
                inObj.server_id = server_id;

                var tkSaleCK = new List<vip_tksale_ck>();
                // One count-card line per dgvTKDetail row; the type comes from the hidden cCKType
                // column.
                foreach (DataGridViewRow dRow in dgvTKDetail.Rows)
                {
                    vip_tksale_ck objTKCK = new vip_tksale_ck();
                    objTKCK.softid = SysPara.softid;
                    objTKCK.sheet_no = SheetNo;
                    objTKCK.ck_type = dRow.Cells["cCKType"].Value.ToStringEx();
                    objTKCK.ck_nums = dRow.Cells["cCKNum"].Value.ToIntEx();
                    objTKCK.give_nums = dRow.Cells["cGiveNum"].Value.ToIntEx();
                    tkSaleCK.Add(objTKCK);
                }

                var tkPay = new List<vip_tkpay>();
                // One payment per dgvPayDetail row, change rows included. The row number becomes
                // sheet_sort and all payments share the header's oper_date.
                foreach (DataGridViewRow dRow in dgvPayDetail.Rows)
                {
                    vip_tkpay pay = new vip_tkpay();
                    pay.softid = SysPara.softid;
                    pay.sheet_no = SheetNo;
                    pay.sheet_sort = dRow.Cells["colFlowId"].Value.ToIntEx();
                    pay.oper_date = inObj.oper_date;
                    pay.pay_way = dRow.Cells["colpaywayid"].Value.ToStringEx();
                    pay.pay_amt = dRow.Cells["colPayAmt"].Value.ToDecimal();
                    pay.pay_memo = dRow.Cells["colpaymemo"].Value.ToStringEx();
                    tkPay.Add(pay);
                }
                // A row without a pay way cancels the whole save before anything is sent.
                foreach (var item in tkPay)
                {
                    if (string.IsNullOrWhiteSpace(item.pay_way))
                    {
                        return new Result
                        {
                            bResult = false,
                            errMsg = "付款方式为空，请重新付款！"
                        };
                    }
                }
                // The header, lines and payments go to bizVipTK.Add together, and its result is
                // what this method returns.
                retunObj = bizVipTK.Add(inObj, tkSaleCK, tkPay);
                if (!retunObj.bResult)
                {
                    return retunObj;
                }
                bool isPrint = true;
                // The slip prints only when a printer name is set and printing is switched on.
                if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.PrinterName))
                {
                    isPrint = false;
                }
                else if (!setupSet.setupPrintSet.IsPrint)
                {
                    isPrint = false;
                }
                if (isPrint)
                {
                    try
                    {
                        // The slip has three lines per count-card row, then the gift points, the
                        // total, the current pay-way text and the remark.
                        if (dgvTKDetail != null && dgvTKDetail.Rows.Count > 0)
                        {
                            string vipNo = lblVipNo.Text;
                            string vipName = lblVipName.Text;
                            StringBuilder sPrint = new StringBuilder();
                            foreach (DataGridViewRow dRow in dgvTKDetail.Rows)
                            {
                                sPrint.AppendFormat("充值项目:{0} \n", dRow.Cells["cCKName"].Value);
                                sPrint.AppendFormat("购买次数:{0} \n", dRow.Cells["cCKNum"].Value);
                                sPrint.AppendFormat("赠送次数:{0} \n", dRow.Cells["cGiveNum"].Value);
                            }
                            sPrint.AppendFormat("赠送积分:{0} \n", txtGiveIntegral.Text);
                            sPrint.AppendFormat("支付金额:{0} \n", txtTotalAmt.Text);
                            sPrint.AppendFormat("付款方式:{0} \n", cmbPayType.Text);
                            var remarkTxt = txtRemark.Text;
                            if (!string.IsNullOrEmpty(remarkTxt))
                            {
                                var remark = "备注：" + remarkTxt;
                                //打印备注 如果备注纸杯超过单行长度 截断
                                int reSubLength = Print.GetSubString(remark);
                                // If the measured remark is wider than PageWidth, the first piece
                                // is cut to the page width and the rest goes on a second line. The
                                // rest is found by removing that piece with Replace, so the remark
                                // prints on at most two lines.
                                int pageWidth = setupSet.setupPrintPageSet.PageWidth;
                                if (reSubLength > pageWidth)
                                {
                                    var reSubStr = Print.GetSubString(remark, pageWidth);
                                    sPrint.AppendFormat("{0}\n", reSubStr);
                                    var reSubStr2 = remark.Replace(reSubStr, "");
                                    sPrint.AppendFormat("{0}\n", reSubStr2);
                                }
                                else
                                {
                                    sPrint.AppendFormat("{0}\n", remark);
                                }
                            }
                            // Printing runs on a background thread so the save does not wait for
                            // the printer. The thread uses only the copied vipNo, vipName and the
                            // finished text.
                            thdPrint = new Thread(() =>
                                {
                                    bizSale.PrintVipData("套卡购买", vipNo, vipName, sPrint);
                                });
                            thdPrint.IsBackground = true;
                            thdPrint.Start();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Print errors are only logged; the sale's result is unaffected.
                        Log.Error("套卡购买打印异常：", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return retunObj;
        }

        #endregion
        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        private bool AddPay()
        {
            // Checks the amount and, for scanned-code ways, takes the money through the provider,
            // then returns whether the payment may be recorded. Non-scanned ways make no remote
            // call and return true once the checks pass.
            decimal pay = txtPay.Text.ToDecimal();
            string vip_no = lblVipNo.Text;
            string op_vip = cmbVipTK.Text;
            isFinish = false;
            errMsg = string.Empty;
            retFlag = true;

            try
            {
                // Scanned-code ways need a payment code before anything else.
                if (IsBarcodePay() && string.IsNullOrWhiteSpace(txtBarcode.Text))
                {
                    MessageBoxEx.Show(this, "支付码不能为空", "", false);
                    return false;
                }
                // The amount must be above zero; for example, "0" or unparsable text is refused
                // and selected for retyping.
                if (pay <= 0)
                {
                    retFlag = false;
                    MessageBoxEx.Show(this, "输入范围>0", "", false);
                    txtPay.SelectAll();
                    return false;
                }
                Thread threadVpay = null;
                // Only "502" gets a 60-second watchdog and a wait dialog that can cancel.
                if (payWay == "502")
                {
                    // The watchdog checks isFinish once a second. After 60 seconds it shows a
                    // timeout on the UI thread, aborts the payment thread, marks the payment
                    // finished and closes the dialog. threadVpay is a captured variable, so the
                    // watchdog sees the thread assigned further down.
                    Thread threadTimeout = new Thread(() =>
                    {
                        DateTime starTime = DateTime.Now;
                        while (true)
                        {
                            if (isFinish)
                            {
                                CloseWait(frmwait);
                                break;
                            }
                            else
                            {
                                if ((DateTime.Now - starTime).TotalSeconds > 60)
                                {
                                    try
                                    {
                                        this.Invoke(new ThreadStart(delegate
                                        {
                                            MessageBoxEx.Show(this, "威支付超时,请检查网络状况。", "", false);
                                            if (threadVpay != null)
                                            {
                                                try
                                                {
                                                    threadVpay.Abort();
                                                }
                                                catch (Exception ex)
                                                {
                                                    Log.Error(ex);
                                                }
                                            }
                                            isFinish = true;

                                        }));
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.Error(ex);
                                    }
                                    finally
                                    {
                                        CloseWait(frmwait);
                                    }
                                    break;
                                }
                                else
                                {
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }
                        }
                    }
                    );
                    threadTimeout.IsBackground = true;
                    threadTimeout.Start();

                    // The true argument and the CancelPay subscription let the operator cancel a
                    // 502 payment. Other ways get a dialog without that option.
                    frmwait = new FrmWait(true, "支付中，请稍等...");
                    frmwait.CancelPay += CancelPay;
                }
                else
                {
                    frmwait = new FrmWait(false, "支付中，请稍等...");
                }
                if (IsBarcodePay())
                {
                    // The worker stores BarcodePay's outcome in the shared fields, marks the
                    // payment finished and closes the dialog.
                    threadVpay = new Thread(() =>
                    {
                        retFlag = BarcodePay(out barCodeNo, out errMsg, out status);
                        isFinish = true;
                        CloseWait(frmwait);
                    });
                    threadVpay.IsBackground = true;
                    // Starting the thread from Shown ensures the dialog exists before the worker
                    // can close it. ShowDialog blocks here until CloseWait runs.
                    frmwait.Shown += (s, ev) => threadVpay.Start();
                    if (frmwait != null)
                    {
                        frmwait.ShowDialog();
                    }
                }
                // Any error text from BarcodePay, whether a rejection or an exception, opens
                // FrmPayAgain. OK there forces success and writes a PayAgain log entry with the
                // trade number, code and amount; any other answer fails the payment.
                if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    //再次确认是否付款成功
                    FrmPayAgain fpayA = new FrmPayAgain();
                    fpayA.errorMsg = errMsg;
                    fpayA.status = status;
                    fpayA.TopMost = true;
                    if (fpayA.ShowDialog() == DialogResult.OK)
                    {
                        retFlag = true;
                        //添加操作日志！
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = ((int)OperType.PayAgain).ToStringEx(),
                            jh_no = SysPara.Jh,
                            oper_id = SysPara.operId,
                            oper_date = DateTime.Now,
                            oper_txt = string.Format("强制充值：交易号：{0},付款码：{1},支付金额：{2}", barCodeNo, txtBarcode.Text, pay)
                        });;
                    }
                    else
                    {
                        retFlag = false;
                    }
                }
                //添加操作日志！
                BizLog.AddLog(new pos_log
                {
                    oper_type = ((int)OperType.StartPos).ToStringEx(),  // 73 套卡销售
                    oper_txt = "会员编号:" + vip_no + ",套卡(" + op_vip + ")销售套数:" + txtTKNum.Text
                });
            }
            catch (Exception ex)
            {
                // Any exception fails the payment.
                retFlag = false;
                Log.Error(ex);
                return false;
            }
            // retFlag may have been cleared by BarcodePay, FrmPayAgain or CancelPay.
            return retFlag;
        }

        public void CloseWait(FrmWait formWait)
        {
            // Closes the dialog from any thread, marshalling through this.Invoke when needed. A
            // null dialog is ignored.
            try
            {
                if (formWait == null)
                {
                    return;
                }
                if (formWait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(delegate
                    {
                        formWait.Close();
                    }));
                }
                else
                {
                    formWait.Close();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void CancelPay(object sender, EventArgs e)
        {
            // Raised by the 502 wait dialog. It marks the payment failed and finished so AddPay
            // reports failure and the watchdog stops. It then sends VpayCancel with the current
            // request, logs the cancel, and closes the dialog in finally.
            try
            {
                retFlag = false;
                isFinish = true;
                VpayBLL vpayBll = new VpayBLL();
                WPayResult wres = vpayBll.VpayCancel(vpay);
                //添加操作日志！
                BizLog.AddLog(new pos_log
                {
                    oper_type = ((int)OperType.PayAgain).ToStringEx(),
                    jh_no = SysPara.Jh,
                    oper_id = SysPara.operId,
                    oper_date = DateTime.Now,
                    oper_txt = "会员取消威支付充值"
                });
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                CloseWait(frmwait);
            }
        }

        //条码充值（微信，支付宝）
        private bool BarcodePay(out string orderNo, out string sErrMsg, out string sStatu)
        {
            // Runs on the worker thread and returns true only on a confirmed payment. orderNo,
            // sErrMsg and sStatu go back to AddPay through its fields.
            bool flag = false;
            PayParam param = new PayParam();
            orderNo = string.Empty;
            sErrMsg = string.Empty;
            sStatu = string.Empty;
            try
            {
                decimal tmpPay = txtPay.Text.ToDecimal();//实收充值金额
                //如果是威支付
                if (payWay == "502")
                {
                    Random ran = new Random();
                    // Each attempt gets a new request object, which CancelPay uses if the operator
                    // cancels.
                    vpay = new VPayParam(0);
                    vpay.aSoftId = "60";
                    vpay.aVPayId = payInfo.bwPayNo;
                    Log.Debug("payInfo.bwPayNo:" + payInfo.bwPayNo);
                    vpay.aVPayKey = payInfo.bwPayPwd;
                    vpay.branchNo = SysPara.BranchNo;
                    vpay.branchName = BizBranchInfo.GetBranchName(SysPara.BranchNo);
                    vpay.posNo = SysPara.Jh;
                    vpay.aUISkinName = "";
                    vpay.aUILayoutStyle = "";
                    // The order number is "1", then GetVer(), bwPayNo, the branch, a 12-digit
                    // timestamp and a 5-digit random number from 10000 to 99998.
                    vpay.orderNo = "1" + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + DateTime.Now.ToString("yyMMddHHmmss") + ran.Next(10000, 99999);
                    // The amount is sent in cents; for example 12.34 becomes 1234.
                    vpay.amount = (tmpPay * 100).ToIntEx();
                    vpay.qRCode = txtBarcode.Text;
                    vpay.operId = SysPara.operId;
                    vpay.operName = SysPara.operName;
                    vpay.operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    //添加操作日志！
                    pos_log li = new pos_log();
                    li.oper_type = ((int)OperType.PayAgain).ToStringEx();
                    li.jh_no = SysPara.Jh;
                    li.oper_id = SysPara.operId;
                    li.oper_date = DateTime.Now;
                    li.oper_txt = "威支付充值：交易号：" + param.trade_no + ",付款码：" + txtBarcode.Text + ",支付金额：" + tmpPay.ToString();
                    BizLog.AddLog(li);
                    VpayBLL vpayBll = new VpayBLL();
                    WPayResult wres = vpayBll.VPay(vpay);
                    // An empty status is stored as "12". Success needs both bResult and status
                    // "11"; anything else passes the provider's msg back as the error.
                    sStatu = wres.status == "" ? "12" : wres.status;
                    if (wres.bResult && wres.status == "11")
                    {
                        orderNo = vpay.orderNo;
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                        sErrMsg = wres.msg;
                    }
                }
                else//如果是支付宝或者微信
                {
                    if (payWay == "400")
                    {
                        // "400" builds its parameters through GetAliPayParam; every other code
                        // reaching here uses GetWxPayParam. The barcode text is passed as both of
                        // the first two arguments.
                        param = FrmCommon.GetAliPayParam(txtBarcode.Text, txtBarcode.Text, tmpPay, null);
                        //添加操作日志！
                        pos_log li = new pos_log();
                        li.oper_type = ((int)OperType.AliBarcodePay).ToStringEx();
                        li.jh_no = SysPara.Jh;
                        li.oper_id = SysPara.operId;
                        li.oper_date = DateTime.Now;
                        li.oper_txt = "支付宝充值：交易号：" + param.trade_no + ",付款码：" + txtBarcode.Text + ",支付金额：" + tmpPay.ToString();
                        BizLog.AddLog(li);
                    }
                    else
                    {
                        param = FrmCommon.GetWxPayParam(txtBarcode.Text, txtBarcode.Text, tmpPay);
                        //添加操作日志！
                        pos_log li = new pos_log();
                        li.oper_type = ((int)OperType.WxBarcodePay).ToStringEx();
                        li.jh_no = SysPara.Jh;
                        li.oper_id = SysPara.operId;
                        li.oper_date = DateTime.Now;
                        li.oper_txt = "微信充值：交易号：" + param.trade_no + ",付款码：" + txtBarcode.Text + ",支付金额：" + tmpPay.ToString();
                        BizLog.AddLog(li);
                    }
                    //相应的微支付方式
                    var r = new PayApi(payconfig);
                    // Submits with the payconfig from LoadPayConfig. On success, OrderQuery checks
                    // the order again and supplies the trade number; a failed result from either
                    // step cancels the order and sets status "12".
                    var res = r.payApi.SwingCardPay(param);

                    //轮循交易
                    if (res.status)
                    {
                        res = r.payApi.OrderQuery(param);
                        orderNo = res.trade_no;
                    }

                    if (res.status)
                    {
                        flag = true;
                    }
                    else
                    {
                        r.payApi.CancelOrder(param);
                        flag = false;
                        sErrMsg = res.msg;
                        sStatu = "12";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text becomes the error, so AddPay offers FrmPayAgain; flag stays
                // false.
                Log.Error(ex);
                sErrMsg = ex.Message;
            }
            return flag;
        }

        private string GetVer()
        {
            // Returns "71" for PosTrade.副食品店 and an empty string for any other trade, which then
            // adds nothing to the order number.
            string posType = string.Empty;
            switch (SysPara.Trade)
            {
                case PosTrade.副食品店:
                    posType = "71";
                    break;
                default:
                    break;
            }
            return posType;
        }

        private void btnKeyNum_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtTKNum);
        }
        /// <summary>
        /// 显示数字键盘
        /// </summary>
        private void ShowNumKeyBorard(TextBox txtbox)
        {
            // Only one numeric keyboard may be open; it is found by form name.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
                return;
            var frm = new FrmNumKeyBoard(txtbox);
            frm.Show(this);
        }

        private void btnKeyPay_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtPay);
        }

        private void btnKeyRemark_Click(object sender, EventArgs e)
        {
            // The same button opens the on-screen keyboard for the remark box, or closes it when
            // it is already showing.
            if (!FrmKeyboard.IsShow)
            {
                keyFrom = ShowKeyBorard.ShowKeyborad(this, txtRemark);
            }
            else if (keyFrom != null)
            {
                ShowKeyBorard.CloseKeyBorad(keyFrom);
            }
        }

        private void FrmTKAdd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the remark keyboard along with the form.
            ShowKeyBorard.CloseKeyBorad(keyFrom);
        }

        private void txtTKNum_KeyPress(object sender, KeyPressEventArgs e)
        {//只允许输入数字
            int ch = e.KeyChar;
            // Allows only the codes 0x30 to 0x39 ('0' to '9') and 8 (backspace), so the count
            // stays a whole number.
            e.Handled = !(0x30 <= ch && ch <= 0x39 || 8 == ch);
        }

        private void txtPay_KeyPress(object sender, KeyPressEventArgs e)
        {//只允许输入数字和小数点  
            int ch = e.KeyChar;
            // 46 is '.'; a second dot is refused, so typing '.' into "12.5" does nothing.
            if (46 == ch && txtPay.Text.IndexOf(".") > -1) e.Handled = true;
            if (!(0x30 <= ch && ch <= 0x39 || 46 == ch || 8 == ch)) e.Handled = true;
            base.OnKeyPress(e);
        }

        void txtTKNum_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Enter recalculates the amounts from the count.
                    ChangeTKNum();
                    break;
                default:
                    break;
            }
        }

        private void txtTKNum_MouseLeave(object sender, EventArgs e)
        {
            // Moving the mouse off the count box also recalculates.
            ChangeTKNum();
        }

        private int ChangeTKNum()
        {
            // Returns 0 when the total already matches the count and −2 after recalculating. An
            // empty or non-positive count is treated as 1.
            int flag = 0;  //0 正常  -1 数量有误  -2修改应收金额
            string tkNum = txtTKNum.Text;
            int tkNums = tkNum.ToIntEx();

            if (string.IsNullOrEmpty(tkNum.Trim()) || !(tkNums > 0))
            {
                tkNum = "1";
                tkNums = 1;
            }
            // Writing a changed text raises TextChanged, which runs this method again nested; the
            // outer call then finds the total already updated.
            txtTKNum.Text = tkNum;
            decimal _payAble = txtTotalAmt.Text.Trim().TryDecimal();
            // For example, a count of 3 with a sale price of 88 gives 264, and the gift points
            // become 3 × give_integral.
            decimal nowAble = tkNums * tkResult.sale_prc.ToDecimal();

            decimal nowIntegral = tkNums * tkResult.give_integral.ToDecimal();

            if (_payAble == nowAble)
            {
                return flag;
            }
            txtTotalAmt.Text = nowAble.ToStringEx();
            // The amount due is the new total minus what has been paid; for example, 264 − 100 =
            // 164.
            txtPay.Text = (nowAble - paid).ToStringEx();
            txtGiveIntegral.Text = nowIntegral.ToStringEx();
            payable = nowAble;
            flag = -2;
            return flag;
        }

        private void btnPayTypeMore_Click(object sender, EventArgs e)
        {
            // Offers the same pay-way codes in a picker. Setting SelectedValue raises
            // cmbPayType_SelectedIndexChanged, so payWay and the barcode panel follow the choice.
            var obiz = new BizSysCode();
            var objs = obiz.GetSysCodeLst(SysPara.softid, "2", true);
            if (objs == null || objs.Count <= 0)
            {
                return;
            }
            FrmCkAddProject _frmck = new FrmCkAddProject(CKEnum.CKPay);
            _frmck.InitLoad(objs);
            if (_frmck.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            cmbPayType.SelectedValue = _frmck._selectValue;
        }

        private void btnCKTypeMore_Click(object sender, EventArgs e)
        {
            // The 套卡 picker needs the list loaded. Its choice goes through cmbVipTK, whose
            // selection handler reloads the amounts and lines.
            if (vipTKList == null || vipTKList.Count <= 0)
            {
                
                MessageBoxEx.Show(this, "暂无套卡信息，请到后台手动添加。","",false);
                return;
            }

            FrmCkAddProject _frmck = new FrmCkAddProject(CKEnum.TKType);
            _frmck.InitLoad(vipTKList);
            if (_frmck.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            cmbVipTK.SelectedValue = _frmck._selectValue;
        }

        private void btnOper_Click(object sender, EventArgs e)
        {
            // The picker is disposed after use. The shown name goes to tbxOper, and the id goes to
            // server_id for SaveSale.
            using (FrmCkAddProject _frmck = new FrmCkAddProject(CKEnum.TJ))
            {
                _frmck.InitLoad(false);
                if (_frmck.ShowDialog() != DialogResult.OK) return;
                tbxOper.Text = _frmck._selectValue;
                server_id = _frmck._selectID;
            }
        }
        private void cmbPayType_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed characters are swallowed, so the pay way changes only through the list or the
            // picker.
            e.Handled = true;
        }

        private void cmbPayType_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 46 is the Delete key, which is also suppressed.
            if (e.KeyValue == 46) //Delete
            {
                e.Handled = true;
            }
        }
    }
}
