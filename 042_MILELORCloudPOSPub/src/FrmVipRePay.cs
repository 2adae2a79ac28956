/*
 * Lets a cashier repay a member's outstanding debt and, while doing so, shows the sales lines of
 * the sheets the debt comes from. When the form is shown, the distinct sheet numbers in the debt
 * data are loaded on a background thread, first from the local store and then from the server, and
 * each sheet's lines are added to the grid on the UI thread. A function key or a pay button asks
 * for the amount in a price dialog, and Pay then builds the payment. Net sends the repayment on a
 * worker thread while a second thread polls the shared finish flag to close the modal wait form or
 * time out; the pays list is filled during Pay and saved once Net sees success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System.Threading;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Pay.Model;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.Service;
namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipRePay:FrmBase
    {
        //等待窗口
        FrmWait frmwait = null;

        /// <summary>
        /// The debt data is held until Shown, so the grid and amount label are filled only after
        /// the form is on screen.
        /// </summary>
        public FrmVipRePay(VipDebtResult data)
        {
            InitializeComponent();
            this.Data = data;
        }

        /// <summary>
        /// Debt result passed in by the caller; Shown, Quick, bnt_Click, Pay and DoAddVPayInfo all
        /// read it, and a null value makes the form show nothing and ignore every payment action.
        /// </summary>
        private VipDebtResult Data { get; set; }

        /// <summary>
        /// Shared between threads: Pay clears it before starting the repayment threads, Net sets it
        /// in its finally block, and the wait thread polls it every 100 ms to know when to close
        /// the wait form.
        /// </summary>
        private bool finish = false;

        /// <summary>
        /// One instance per form; bizSale serves the detail and master queries, bizItemCls the
        /// category names in the grid, bizVipInfo the repayment call and bizVip the saving of the
        /// payment lines.
        /// </summary>
        BizSale bizSale = new BizSale();
        BizItemCls bizItemCls = new BizItemCls();
        BizVipInfo bizVipInfo = new BizVipInfo();
        MILELOR.Cloud.POS.BLL.BizPay bizVip = new MILELOR.Cloud.POS.BLL.BizPay();
        /// <summary>
        /// Bound to the title label's MouseDown in the designer, so dragging the title moves this
        /// borderless form.
        /// </summary>
        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            WindowsAPI.MoveForm(this.Handle);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reentrancy guard for the keyboard path: Quick sets it to false for the whole
        /// dialog-and-pay sequence and back to true in finally, so repeated key presses during a
        /// payment are ignored.
        /// </summary>
        private bool isComp = true;

        /// <summary>
        /// Keys map to pay ways the same way the buttons' Tag values do: F2 and F3 both use "100",
        /// Y uses "502" and S uses "503".
        /// </summary>
        private void FrmVipRePay_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    Quick("100", false);
                    break;
                // F3 reuses pay way "100" but sets isNoPay, matching the btnNoPay button whose Tag
                // is also "100".
                case Keys.F3:
                    Quick("100", true);
                    break;

                case Keys.Y:
                    Quick("502", false);
                    break;
                case Keys.S:
                    Quick("503", false);
                    break;
                case Keys.Escape:
                    this.btnCancel_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// Runs once the form is visible; the grid is cleared first so only the current debt's
        /// sheets appear.
        /// </summary>
        private void FrmVipRePay_Shown(object sender, EventArgs e)
        {
            // Clearing before the load matters because ShowDGV only appends rows.
            DGVClear();
            if (Data != null)
            {
                try
                {
                    Showlbl(lblNeedPayInfo, "会员应还金额:" + MILELOR.Utility.Utils.ToStringAmtEx(Data.needpay_amt, 2));
                    if (Data.vipdebt != null && Data.vipdebt.Count > 0)
                    {
                        // Several debt entries can point at the same sheet; Distinct keeps one
                        // query per sheet, for example entries on sheets A, A, B give two loads
                        // instead of three.
                        List<string> sheetNo = Data.vipdebt.Select(p => p.sheet_no).ToList();
                        sheetNo = sheetNo.Distinct().ToList();

                        LoadDetail(sheetNo);
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
        }

        /// <summary>
        /// 加载明细
        /// </summary>
        private void LoadDetail(List<string> sheetNo)
        {
            // The outer delegate runs on the UI thread through Invoke and only starts a background
            // thread, so the slow queries in LoadPosDetail never block the UI; the form has a
            // handle at this point because it is called from Shown.
            try
            {
                Thread threadQuery = null;
                ThreadStart startQuery = new ThreadStart(
                     delegate ()
                     {
                         threadQuery = new Thread(
                             new ThreadStart(
                                 delegate ()
                                 {
                                     LoadPosDetail(sheetNo);
                                 }
                                 ));
                         threadQuery.IsBackground = true;
                         threadQuery.Start();
                     }
                     );
                // Invoke is synchronous, so by the time LoadDetail returns the worker thread has
                // been started but its queries may still be running.
                this.Invoke(startQuery);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 加载销售单明细
        /// </summary>
        /// <param name="sheetNo"></param>
        private void LoadPosDetail(List<string> sheetNo)
        {
            // Runs on the background thread; each sheet is fetched and shown before the next one
            // is queried, so rows appear sheet by sheet.
            try
            {
                // The null-conditional check covers both a null list and an empty one, since
                // null?.Count > 0 is false.
                if (sheetNo?.Count > 0)
                {
                    foreach (string item in sheetNo)
                    {
                        List<pos_detail> details = this.LoadDetail(item);
                        this.ShowDGV(details);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Returns the lines of one sheet: the local detail table is tried first and the server is
        /// asked only when that gives nothing; any exception is logged and whatever result holds at
        /// that moment is returned.
        /// </summary>
        private List<pos_detail> LoadDetail(string sheetNo)
        {
            List<pos_detail> result = new List<pos_detail>();
            try
            {
                pos_detailParam param = new pos_detailParam();
                param.softid = SysPara.softid;
                param.sheet_no = sheetNo;
                result = this.bizSale.DetailQuery(param);

                // Server fallback: the parameter object is serialized, passed through
                // IOEDString.Request with the first eight characters of SysPara.Key, hashed with
                // MD5, and sent along with the hash and the full key; SysPara.Key must therefore
                // be at least eight characters or Substring throws and the catch logs it.
                if (result == null || result.Count == 0)
                {
                    SaleMasterParam saleMasterParam = new SaleMasterParam();
                    saleMasterParam.softId = SysPara.softid;
                    saleMasterParam.sheetNo = sheetNo;
                    saleMasterParam.branchNo = SysPara.BranchNo;
                    //请求
                    string json = MILELOR.Utility.JsonHelp.ToString(saleMasterParam);
                    string data = MILELOR.Utility.IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                    string md5 = MILELOR.Utility.HashEncode.GetMD5(data);
                    Result res = PosProxy.NetRequest(Condition.detail_request, data, md5, SysPara.Key);
                    if (res.bResult)
                    {
                        // The reply is wrapped twice: the outer Result's oResult holds another
                        // Result serialized as JSON, whose oResult holds the detail list.
                        res = JsonHelp.ToObject<Result>(res.oResult.ToStringEx());
                        result = JsonHelp.ToObject<List<pos_detail>>(res.oResult.ToStringEx());

                        if (result?.Count > 0)
                        {
                            // Lines from the server carry only the item id for these fields here,
                            // so name, item number, barcode and category are filled from the local
                            // item table; lines whose item is not found keep the server values.
                            BizItemInfo bizItemInfo = new BizItemInfo();
                            //绑定商品数据
                            foreach (pos_detail item in result)
                            {
                                bi_item bi_Item =
                                    bizItemInfo.GetItemInfo(item.item_id.ToStringEx());
                                if (bi_Item != null)
                                {
                                    item.item_name = bi_Item.item_name;
                                    item.item_subno = bi_Item.item_subno;
                                    item.item_barcode = bi_Item.item_barcode;
                                    item.cls_no = bi_Item.cls_no;
                                }
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog(this.GetType(), res.errMsg);
                    }
                }

                // The sheet's seller is looked up once per run of equal sheet numbers: ordering by
                // sheet_no groups the lines, and tempsheetNo caches the last one, so lines on
                // sheets A, A, B cause two getOperId calls. The ordering only drives this loop;
                // the returned list keeps its own order.
                string tempsheetNo = string.Empty;
                string operid = string.Empty;
                foreach (pos_detail item in result.OrderBy(p => p.sheet_no))
                {
                    if (tempsheetNo != item.sheet_no)
                    {
                        operid = this.getOperId(item.sheet_no);
                        tempsheetNo = item.sheet_no;
                    }
                    // If result ends up null here, this loop throws, the catch logs it and null is
                    // returned, which ShowDGV treats as nothing to show.
                    item.sale_man = operid;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

            return result;
        }

        /// <summary>
        /// 根据单据号获取销售人员
        /// </summary>
        /// <param name="sheetNo"></param>
        private string getOperId(string sheetNo)
        {
            string result = string.Empty;
            try
            {
                // Returns the seller's display name for a sheet, or an empty string when neither
                // the local store nor the server knows the sheet or any call throws.
                pos_masterParam param = new pos_masterParam();
                param.sheet_no = sheetNo;
                //先查本地
                List<pos_master> results = this.bizSale.MasterQuery(param, "");
                // Only the first master record is used; its oper_id is turned into a name by
                // BizSysOper.GetSaleManName.
                if (results?.Count > 0)
                {
                    result = results.FirstOrDefault().oper_id;
                    result = BizSysOper.GetSaleManName(result);
                }
                else
                {
                    // The online lookup is tried only when the local query found nothing; its list
                    // is cast to List of pos_master before use.
                    BizResultPlus<pos_master> resultPlus = this.bizSale.GetOnLineposMaster(sheetNo);
                    if (resultPlus.bResult)
                    {
                        results = (List<pos_master>)resultPlus.Lst;
                        if (results?.Count > 0)
                        {
                            result = results.FirstOrDefault().oper_id;
                            result = BizSysOper.GetSaleManName(result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(),ex);
            }

            return result;
        }

        /// <summary>
        /// 在DataGridView中显示销售单明细
        /// </summary>
        /// <param name="details">销售单明细</param>
        private void ShowDGV(List<pos_detail> details)
        {
            try
            {
                // Called from the background loader, so it re-enters itself on the grid's UI
                // thread through Invoke and returns; Invoke waits, so the worker does not query
                // the next sheet until these rows are added.
                if (DGV.InvokeRequired)
                {
                    DGV.Invoke(
                        (ThreadStart)(() =>
                        {
                            this.ShowDGV(details);
                        })
                        );
                    return;
                }

                if (details?.Count > 0)
                {
                    foreach (pos_detail item in details)
                    {
                            // Rows.Add(1) adds one empty row and returns its index, which is then
                            // filled cell by cell using the column names set in the designer.
                            int rowIndex = DGV.Rows.Add(1);
                            DGV.Rows[rowIndex].Cells["sheet_no"].Value = item.sheet_no;
                            DGV.Rows[rowIndex].Cells["oper_date"].Value = item.oper_date;
                            // Sell way codes are turned into display text: "B" shows as a return,
                            // "C" as a gift, and any other value, including null, shows as a sale.
                            string sellway = "销售";
                            if (item.sell_way == "B")
                            { sellway = "退货"; }
                            else if (item.sell_way == "C")
                            { sellway = "赠送"; }
                            DGV.Rows[rowIndex].Cells["sell_way"].Value = sellway;
                            DGV.Rows[rowIndex].Cells["item_subno"].Value = item.item_subno;
                            DGV.Rows[rowIndex].Cells["input_bar"].Value = item.input_bar;
                            DGV.Rows[rowIndex].Cells["item_barcode"].Value = item.item_barcode;
                            DGV.Rows[rowIndex].Cells["item_name"].Value = item.item_name;
                            // Only "B" shows as the large unit; every other unit_type value shows
                            // as the basic unit.
                            string unittype = "A、基本单位";
                            if (item.unit_type == "B")
                            { unittype = "B、大单位"; }
                            DGV.Rows[rowIndex].Cells["unit_type"].Value = unittype;
                            DGV.Rows[rowIndex].Cells["cls_no"].Value = item.cls_no;
                            // The category name is read from the local category table for each
                            // line; cls_no itself goes into a column hidden in the designer.
                            bi_cls cls = this.bizItemCls.GetClsInfo(item.cls_no);
                            DGV.Rows[rowIndex].Cells["cls_name"].Value = cls.cls_name;
                            DGV.Rows[rowIndex].Cells["sub_qty"].Value = item.sub_qty;
                            DGV.Rows[rowIndex].Cells["org_prc"].Value = item.org_prc;
                            DGV.Rows[rowIndex].Cells["real_prc"].Value = item.real_prc;
                            DGV.Rows[rowIndex].Cells["org_amt"].Value = item.org_amt;
                            DGV.Rows[rowIndex].Cells["real_amt"].Value = item.real_amt;
                            DGV.Rows[rowIndex].Cells["sale_man"].Value = item.sale_man;
                            DGV.Rows[rowIndex].Cells["sale_memo"].Value = item.sale_memo;
                        }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 清除所有DGV统计数据
        /// </summary>
        private void DGVClear()
        {
            // Marshals to the UI thread in the same way as ShowDGV so it can be called from any
            // thread.
            if (DGV.InvokeRequired)
            {
                DGV.Invoke(
                    (ThreadStart)(() =>
                   {
                       this.DGVClear();
                   })
                    );
                return;
            }

            DGV.Rows.Clear();
        }

        /// <summary>
        /// 显示标签文本
        /// </summary>
        /// <param name="lbl"></param>
        /// <param name="msg"></param>
        private void Showlbl(Label lbl, string msg)
        {
            // Sets the text directly when already on the label's thread, otherwise through a
            // synchronous Invoke.
            if (lbl.InvokeRequired)
            {
                lbl.Invoke(
                    (ThreadStart)(() =>
                    {
                        lbl.Text = msg;
                    })
                    );
                return;
            }
            lbl.Text = msg;
        }

        /// <summary>
        /// 关闭等待窗体
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            // Called from the wait thread in Pay; a null form is ignored and any exception from
            // FormClose is logged rather than passed on.
            if (frmwait == null)
                return;
            try
            {
                if (frmwait != null)
                    frmwait.FormClose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// 快捷方式
        /// </summary>
        /// <param name="pay_way"></param>
        private void Quick(string pay_way, bool isNoPay = false)
        {
            // Keyboard entry point: does nothing while another keyboard payment is running or when
            // there is no debt data.
            if (!isComp || Data == null)
                return;

            try
            {
                isComp = false;
                decimal totalPrice = new decimal();

                // The price dialog starts at the full amount owed; the cashier may change it, and
                // only an OK result leads to Pay with the amount the dialog returns.
                using (FrmVPayPrice dlg = new FrmVPayPrice())
                {
                    dlg.Price = Data.needpay_amt;
                    dlg.TopMost = true;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    if (Utils.DialogResultIsOK(dlg.ShowDialog()))
                    {
                        totalPrice = dlg.Price;
                        this.Pay(pay_way, totalPrice, isNoPay);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions rethrown by Pay end up here, are logged, and are shown to the
                // cashier.
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }
            finally
            {
                isComp = true;
            }
        }

        /// <summary>
        /// Button entry point shared by the four pay buttons; the pay way is taken from the
        /// button's Tag, for example "502" for btnBWPay.
        /// </summary>
        private void bnt_Click(object sender, EventArgs e)
        {
            Bntex btntex = sender as Bntex;
            if (btntex == null || Data == null)
                return;
            try
            {
                // Disabling the clicked button for the duration blocks a second click on it; it is
                // re-enabled in finally whatever the outcome.
                btntex.Enabled = false;
                decimal totalPrice = new decimal();

                using (FrmVPayPrice dlg = new FrmVPayPrice())
                {
                    dlg.Price = Data.needpay_amt;
                    dlg.TopMost = true;
                    dlg.StartPosition = FormStartPosition.CenterScreen;
                    if (Utils.DialogResultIsOK(dlg.ShowDialog()))
                    {
                        totalPrice = dlg.Price;
                        string pay_way = btntex.Tag.ToStringEx();
                        // btnNoPay has the same Tag "100" as the cash button, so its name is what
                        // selects the free-pay path.
                        if (btntex.Name == "btnNoPay")
                        {
                            this.Pay(pay_way, totalPrice, true); ;
                        }
                        else
                        {
                            this.Pay(pay_way, totalPrice);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }
            finally
            {
                btntex.Enabled = true;
            }
        }

        /// <summary>
        /// 还款
        /// </summary>
        /// <param name="pay_way"></param>
        /// <param name="amt"></param>
        /// <param name="isNoPay"></param>
        private void Pay(string pay_way, decimal amt, bool isNoPay = false)
        {
            try
            {
                // The list is reset per attempt so a failed earlier attempt does not leave lines
                // behind; exactly one line is added below when a payment is built.
                pays.Clear();
                VipDebtParam param = new VipDebtParam();
                param.softid = SysPara.softid;
                param.branchNo = SysPara.BranchNo;
                param.operId = SysPara.operId;
                param.vipNo = Data.vipNo;

                pos_pay pay = null;
                // Free pay: the pos_pay gets pay_type "01" and the recorded vip_pay line gets
                // "07", while the cash and 502/503 paths use "00" and "06"; no money is taken and
                // the cash box is not opened.
                if (isNoPay)
                {
                    pay = new pos_pay();
                    pay.pay_way = pay_way;
                    pay.pay_type = "01";
                    pay.pay_amt = amt;
                    pay.oper_date = DateTime.Now.ToString();
                    param.pay = pay;
                    Addvip_pay(pay_way, "07", amt);
                }
                else
                {
                    //现金支付
                    if (pay_way == "100")
                    {
                        pay = new pos_pay();
                        pay.pay_way = pay_way;
                        pay.pay_type = "00";
                        pay.pay_amt = amt;
                        pay.oper_date = DateTime.Now.ToString();
                        param.pay = pay;
                        Addvip_pay(pay_way, "06", amt);

                        string error = string.Empty;
                        // The cash box is opened as soon as the cash payment is built, before the
                        // repayment is sent; any error text it returns is not used.
                        Cashbox.Open(ref error);
                    }
                    else if (pay_way == "502" || pay_way == "503")
                    {

                        // For 502 and 503 the money is taken first; only when Vpay succeeds are
                        // the payment and its vip_pay line built. On failure param.pay stays null,
                        // so the repayment block below is skipped and Pay returns without further
                        // messages.
                        Result payResult = this.Vpay(pay_way, amt);
                        if (payResult.bResult)
                        {
                            Addvip_pay(pay_way, "06", amt);
                            pay = new pos_pay();
                            pay.pay_way = pay_way;
                            pay.pay_type = "00";
                            pay.pay_amt = amt;
                            pay.oper_date = DateTime.Now.ToString();
                            param.pay = pay;
                        }

                    }
                }

                // Any other pay_way value also leaves param.pay null and reaches this point with
                // nothing to send.
                if (param.pay != null)
                {
                    //开始还款
                    finish = false;
                    Thread threadQuery = null;
                    // Watchdog loop on its own thread: every 100 ms it checks finish, and once Net
                    // has set it, it aborts the worker if still running and closes the wait form;
                    // after 300 seconds it shows a timeout message, aborts the worker, sets finish
                    // and closes the wait form itself.
                    ThreadStart threadWait = new ThreadStart(
                     delegate ()
                     {
                         DateTime startTime = DateTime.Now;
                         while (true)
                         {
                             if (finish)
                             {
                                 if (threadQuery != null)
                                 {
                                     try
                                     {
                                         threadQuery.Abort();
                                     }
                                     catch { }
                                 }
                                 this.CloseWait(this.frmwait);
                                 return;
                             }
                             if ((DateTime.Now - startTime).TotalSeconds > 300)
                             {
                                 try
                                 {
                                     MessageBoxEx.Show(this, "查询会员欠款信息超时,请检查网络状况。", "", false);
                                     if (threadQuery != null)
                                     {
                                         try
                                         {
                                             threadQuery.Abort();
                                         }
                                         catch { }
                                     }
                                     finish = true;
                                     this.CloseWait(this.frmwait);
                                 }
                                 catch { }
                                 return;
                             }
                             Thread.Sleep(100);
                         }
                     }
                     );

                    // The watchdog is started before the worker and before the wait form is shown,
                    // so it is already polling when the modal wait form blocks this thread.
                    Thread waitThread = new Thread(threadWait);
                    waitThread.IsBackground = true;
                    waitThread.Start();

                    //等待
                    frmwait = new FrmWait("加载中，请稍等...");
                    // The worker thread is created inside an Invoke on the UI thread and runs Net
                    // with the parameters built above; Net reports its outcome through message
                    // boxes and the finish flag, not through a return value.
                    this.Invoke(
                              new ThreadStart(
                                  delegate ()
                                  {
                                      threadQuery = new Thread(
                                          new ThreadStart(
                                              delegate ()
                                              {
                                                  Net(param);
                                              }
                                              ));
                                      threadQuery.IsBackground = true;
                                      threadQuery.Start();
                                  }
                                  )
                              );

                    //显示等待窗口
                    if (this.frmwait != null&&!this.frmwait.IsDisposed)
                        this.frmwait.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Rethrows to Quick or bnt_Click, which log the exception and show its message.
                throw ex;
            }
        }

        /// <summary>
        /// 进行还款
        /// </summary>
        /// <param name="param"></param>
        private void Net(VipDebtParam param)
        {
            try
            {
                // Runs on the worker thread; the reply is wrapped three times, and each Result
                // level must be non-null and have bResult true before the next level is read.
                Result res = bizVipInfo.vipRePay(param);
                if (res.bResult)
                {
                    if (res.oResult!=null)
                    {
                        // Second level: deserialized from the first reply's oResult; a null result
                        // shows a generic unknown-error message, a false bResult shows its errMsg.
                        Result repay = JsonHelp.ToObject<Result>(res.oResult.ToStringEx());
                        if (repay!=null)
                        {
                            if (repay.bResult)
                            {
                                // Third level: its bResult is the actual outcome of the repayment,
                                // and only when it is true are the pays lines saved against the
                                // member and the deal number.
                                Result repay2 = JsonHelp.ToObject<Result>(repay.oResult.ToStringEx());
                                if (repay2!=null)
                                {
                                    if (repay2.bResult)
                                    {
                                        //记录还款支付明细
                                        bizVip.AddVipPay(SysPara.softid, SysPara.DealNo, this.Data.vipNo,pays);
                                        MessageBoxEx.Show("还款成功");
                                        // Closing is marshalled to the UI thread; setting
                                        // DialogResult to OK first lets the caller of this form
                                        // see that the repayment went through.
                                        this.Invoke((ThreadStart)(() =>
                                        {
                                            this.DialogResult = DialogResult.OK;
                                            this.Close();
                                        }));
                                    }
                                    else
                                    {
                                        MessageBoxEx.Show(repay2.errMsg);
                                    }
                                }
                                else
                                {
                                    MessageBoxEx.Show("发生未知错误");
                                }
                            }
                            else
                            {
                                MessageBoxEx.Show(repay.errMsg);
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("发生未知错误");
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("发生未知错误");
                    }
                }
                else
                { 
                    MessageBoxEx.Show(res.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }
            finally
            {
                // Setting finish in finally, on success, failure or exception, is what lets the
                // watchdog close the wait form and end the modal wait in Pay.
                finish = true;
            }
        }

        /// <summary>
        /// 威支付付款
        /// </summary>
        /// <param name="payWay"></param>
        /// <param name="amt"></param>
        /// <returns></returns>
        private Result Vpay(string payWay, decimal amt)
        {
            // The result starts as a failure with a message chosen by pay way, so a null payment
            // result or any exception returns a failure with that message.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = payWay == "503" ? "第三方支付支付失败" : "威支付支付失败";
            try
            {
                //获取支付参数
                VPayParam vpayParam = this.GetVPayParam(payWay, amt);

                VPayController vpayController = new VPayController();
                // The payment call is made with the parameters from GetVPayParam and the interface
                // version from SysPara.VPayInfo.
                PayResultNew payResult
                    = vpayController.VPayFormRefund(vpayParam, SysPara.VPayInfo.bwPayVer);
                if(payResult==null)
                    return result;

                //付款成功，保存威支付记录
                pos_log poslog = new pos_log
                {
                    oper_type = 66.ToStringEx(),
                    sheet_no = "",
                    jh_no = SysPara.Jh,
                    oper_id = SysPara.operId,
                    oper_date = DateTime.Now
                };
                string payType = payResult.pay_type_name;
                int vpayType = vpayParam.intf_type;
                // The log title follows intf_type, which GetVPayParam sets to 1 only for "503".
                string logTitle = vpayType == 1? "第三方支付(" + payType + ")":
                    "威支付(" + payType + ")";
                string order_no = payResult.order_no;
                string paylog = string.Format("交易单号：{0},付款码：{1},支付金额：{2}", order_no, payResult.pay_code, amt);
                string code = payResult.ret_code;
                string msg = payResult.ret_info;
                // ret_code "2" and "3" are the cashier's manual confirmation outcomes: "2" counts
                // as success and "3" as failure; both are logged and return at once, and neither
                // saves a local payment record.
                if (code == "2")
                {
                    result.bResult = true;
                    result.errMsg = "收银员人工确认成功";
                    poslog.oper_txt = "收银员人工确认成功：" + paylog;
                    BizLog.AddLog(poslog);
                    return result;
                }
                else if (code == "3")
                {
                    result.bResult = false;
                    result.errMsg = "收银员人工确认失败";
                    poslog.oper_txt = "收银员人工确认失败：" + paylog;
                    BizLog.AddLog(poslog);
                    return result;
                }
                else if (code != "1")
                {
                    // Any other code except "1" fails with the returned info text; with code "1",
                    // pay_status must also be 11 to reach the success path, otherwise it fails in
                    // the same way.
                    result.bResult = false;
                    result.errMsg = msg;
                    poslog.oper_txt = logTitle + "付款失败:" + msg + " " + paylog;
                    BizLog.AddLog(poslog);
                    return result;
                }
                else if (payResult.pay_status != 11)
                {
                    result.bResult = false;
                    result.errMsg = msg;
                    poslog.oper_txt = logTitle + "付款失败:" + msg + " " + paylog;
                    BizLog.AddLog(poslog);
                    return result;
                }

                //保存
                this.DoAddVPayInfo(amt, payResult);
                // Success path: the local payment record is saved first, then the log entry, and
                // only then does Pay build the repayment.
                result.bResult = true;
                poslog.oper_txt = logTitle + " " + paylog;
                BizLog.AddLog(poslog);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipRePay), ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 记录威支付信息到本地
        /// </summary>
        /// <param name="vpayAmt">威支付金额</param>
        /// <param name="payResult">支付结果</param>
        private void DoAddVPayInfo(decimal vpayAmt, PayResultNew payResult)
        {
            // Stores the completed payment locally, mapping the result's order number, pay number,
            // status, pay type, tpc number and transaction id onto the entity.
            pos_t_vpay_sheet entity = new pos_t_vpay_sheet();
            entity.softid = SysPara.softid;
            // There is no sheet for a debt repayment, so the member number is stored as the flow
            // number.
            entity.flow_no = Data.vipNo;
            entity.order_no = payResult.order_no;
            entity.platorderno = payResult.pay_no;
            entity.status_flag = payResult.pay_status.ToStringEx();
            entity.pay_amt = vpayAmt;
            entity.oper_date = DateTimeEx.GetNowLongDate;
            entity.pay_way = payResult.pay_type.ToStringEx();
            entity.tpc_no = payResult.tpc_no;
            entity.transaction_id = payResult.transaction_id;
            BizSale bizSale = new BizSale();
            bizSale.AddVPayInfo(entity);
        }

        /// <summary>
        /// Pay clears this list at the start of each attempt. Net passes the whole
        /// list to AddVipPay when the repayment succeeds.
        /// </summary>
        List<vip_pay> pays = new List<vip_pay>();

        /// <summary>
        /// Adds one payment line for the AddVipPay call in Net; the display name comes from
        /// BizPay.GetPayName for the pay way.
        /// </summary>
        private void Addvip_pay(string pay_way, string pay_type, decimal amt)
        {
            vip_pay p = new vip_pay();
            p.pay_way = pay_way;
            p.pay_amt = amt;
            p.pay_type = pay_type;
            p.pay_name = MILELOR.Cloud.POS.BLL.BizPay.GetPayName(pay_way);
            pays.Add(p);
        }

        /// <summary>
        /// 获取支付参数
        /// </summary>
        /// <param name="payWay">支付方式</param>
        /// <param name="vpayAmt">支付总金额</param>
        /// <returns>支付参数</returns>
        private VPayParam GetVPayParam(string payWay, decimal vpayAmt)
        {
            // The amount is sent in hundredths: 12.34 becomes 1234 through ToIntEx.
            VPayParam vpayParam = new VPayParam(0);
            vpayParam.amount = (vpayAmt * 100).ToIntEx();
            vpayParam.operDate = DateTime.Now.ToString();
            // Interface type 1 is used only for "503"; every other pay way gets 0, and the text
            // label likewise treats only "502" as the 502 payment and anything else as
            // third-party.
            vpayParam.intf_type = payWay == "503" ? 1 : 0;
            string payName = payWay == "502" ? "威支付" : "第三方支付";
            vpayParam.payinfo = string.Format("{0}收款:{1}元", payName, vpayAmt);
            vpayParam.bus_type = "1";

            // The full parameter object is written to the debug log before it is returned.
            Log.WriteDebug(this.GetType(), "付款参数：" + JsonHelp.ToString(vpayParam));
            return vpayParam;
        }
    }
}
