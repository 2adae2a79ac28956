/*
 * Runs the deposit screen for one open table sheet: it lists the sheet's deposit entries, collects
 * deposits by cash, bank card or the Vpay scan flow, and records returns, uses and deductions.
 * Every action goes through SaveDeposit, then reloads the list through RefreshData or Query.
 * RefreshData fetches the rows with GetListData, appends a summary row of type "99" through
 * GetCountData, and caches the result in m_Lstpos_deposit. The handlers check that cache before
 * saving: one collection per sheet, and no more than the remaining balance for returns, uses and
 * deductions. Collections are stored as positive amounts and everything else as negative, so the
 * sum of all rows is the balance still held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Pay.WPay;
using MILELOR.Utility;


namespace MILELOR.Food.POS
{
    public partial class FrmDeposit : FormBase
    {
        /// <summary>
        /// real_amt is only shown in the bill-amount label. IsOnPay changes how closing behaves
        /// (see btnCancel_Click). autoClose closes the form after a collection, and after a reprint
        /// when one is printed.
        /// </summary>
        public FrmDeposit(bi_deskroom_statusParam bi_deskinfo, decimal real_amt, bool IsOnPay=false, bool autoClose = false)
        {
            // Designer controls must exist before any field below is assigned or any control
            // setting is changed.
            InitializeComponent();

            // Replaces the empty placeholder that the field initializer created. Load reads the
            // table number, name, open time and sheet number from this object.
            m_deskinfo = bi_deskinfo;
            Sheet_amt = real_amt;
            bPay = IsOnPay;
            AutoClose = autoClose;
            // With auto-generation off, the grid shows only the designer columns, matched to
            // pos_deposit properties by DataPropertyName. Extra properties on the model never
            // appear as columns.
            dataGridView.AutoGenerateColumns = false;
        }

        #region constructor

        /// <summary>
        /// Holds the pay id returned by the scan dialog during a Vpay collection. It is cleared
        /// again once that collection ends.
        /// </summary>
        private string transNo { get; set; }

        #endregion

        #region member variable
        /// <summary>
        /// Business object shared by the list query, the insert of new entries and the update after
        /// a receipt is printed.
        /// </summary>
        BizPosDeposit bizPosDeposit = new BizPosDeposit();
        bi_deskroom_statusParam m_deskinfo = new bi_deskroom_statusParam();
        /// <summary>
        /// Cache of the current sheet's entries plus the trailing summary row of type "99". It is
        /// replaced on every refresh that finds rows, and the validation in the action handlers
        /// reads it.
        /// </summary>
        List<pos_deposit> m_Lstpos_deposit = new List<pos_deposit>();
        //用于提取的时候，查询押金信息
        private List<pos_deposit> Lstdeposit_Temp = new List<pos_deposit>();

        /// <summary>
        /// 支付方式
        /// </summary>
        public string payWay = "100";
        /// <summary>
        /// 结账金额
        /// </summary>
        public decimal thisPayAmt = 0;
        //银行卡号
        public string cardNo = string.Empty;
        /// <summary>
        /// 账单金额，或应该收取的押金
        /// </summary>
        public decimal Sheet_amt = 0;
        //索引页数
        public int PageIndex = 1;
        // 总页数
        private int PageCount = 1;
        //每页显示记录数
        private int PageSize = 10;
        //消费总金额
        private decimal _Use_Amt = 0;
        /// <summary>
        /// Amount consumed by the last successful use. The caller reads it after the form closes
        /// with DialogResult.OK.
        /// </summary>
        public decimal UsePosDeposit_Amt
        {
            set { _Use_Amt = value; }
            get { return _Use_Amt; }
        }

        /// <summary>
        /// 是否是在结账界面 弹出的对话框
        /// </summary>
        private bool bPay = false;

        /// <summary>
        /// Copied from the desk info on Load and passed to the scan dialog as the sheet number of
        /// the payment.
        /// </summary>
        private string sheetNo = string.Empty;

        /// <summary>
        /// When true, the form closes after a collection with no receipt, or from the print thread
        /// once a receipt is printed.
        /// </summary>
        private bool AutoClose = false;

        #endregion

        #region private functions

        /// <summary>
        /// Fills the header labels first, then hooks up the keypad, then loads the grid. The grid
        /// load runs on the UI thread, so the grid is populated before the form is shown.
        /// </summary>
        private void FrmDeposit_Load(object sender, EventArgs e)
        {
            this.lbldr_no.Text = m_deskinfo.dr_no;
            lblDeskNo.Text = m_deskinfo.dr_no + string.Format("({0})", m_deskinfo.dr_name);
            // Shows the open time as month and day plus hour and minute, for example 06月05日18:30.
            // A value that cannot be converted throws here and stops Load.
            lblOpenTime.Text = Convert.ToDateTime(m_deskinfo.open_time).ToString("MM月dd日HH:mm");
            lblSheetNo.Text = m_deskinfo.sheet_no;
            lbxReal_amt.Text = Sheet_amt.ToString();
            this.sheetNo = m_deskinfo.sheet_no;

            RegNumKeyboard();

            // Runs synchronously, so the first page is bound before the selection handler is
            // called below.
            RefreshData();//非线程

            // Called directly so the print-count label matches whatever row the first binding left
            // selected. The SelectionChanged event is detached while the grid is bound.
            dataGridView_SelectionChanged(null, null);
        }

        /// <summary>
        /// 给键盘注册事件
        /// </summary>
        private void RegNumKeyboard()
        {
            // The keypad buttons are added only in the designer, so looping over pnlKey picks up
            // all the digit, dot, backspace and quick-amount buttons. The two payment buttons are
            // excluded by name because they have their own Click handlers.
            foreach (Control c in pnlKey.Controls)
            {
                if (c.Name != btnCancel.Name && c.Name != btnVPay.Name && c.Name != btnBankPay.Name && c.Name != "btnVipPay")
                    c.Click += new EventHandler(NumKeyboard_Click);
            }
        }

        /// <summary>
        /// 数字键盘事件
        /// </summary>
        private void NumKeyboard_Click(object sender, EventArgs e)
        {
            // Focus has to move to the amount box first, because SendKeys types into whichever
            // control has focus.
            this.txtPay.Focus();
            // The button's Tag is the text to type. For example, btn7 has Tag "7", btn01 has ".",
            // and btnDel has "del".
            string s = Utils.ToStringEx((((ButtonEx)sender).Tag));

            try
            {
                // Backspace is sent as a key rather than by editing Text, so the caret position
                // and the KeyPress filter behave as if the key were typed.
                if (s == "del")//退格
                {
                    SendKeys.Send("{BACKSPACE}");
                }
                else if (s == "quickkey")
                {
                    // This branch clears the box and types the button's buttonValue. The
                    // quick-amount buttons set in the designer have Tags such as "50" or "100", so
                    // they reach the last branch instead and type those digits at the caret.
                    string code = Utils.ToStringEx(((ButtonEx)sender).buttonValue);
                    this.txtPay.Text = "";
                    SendKeys.Send(code);
                }
                else
                    SendKeys.Send(s);
            }
            catch (Exception ex)
            {
                // Errors from SendKeys are logged and the click is ignored; the text box keeps
                // what it had.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        public void Query()
        {
            System.Threading.Thread work = null;
            // A background thread lets Query return at once. RefreshData goes back to the UI
            // thread through Invoke.
            work = new System.Threading.Thread(RefreshData);
            // A background thread does not keep the process alive if the form closes while a
            // refresh is pending.
            work.IsBackground = true;
            work.Start();
        }

        private void RefreshData()
        {
            // Called both from the UI thread and from worker threads (Query, the print thread).
            // The method re-enters itself on the UI thread, so everything below touches controls
            // only there.
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Threading.ThreadStart(RefreshData));
                return;
            }

            try
            {
                // Always a list, never null. An empty list leaves the cached entries and the grid
                // exactly as they were.
                List<pos_deposit> result = GetListData();
                if (result != null && result.Count > 0)
                {
                    // Net balance of the sheet, because non-collection entries are stored as
                    // negatives. For example, collections of 200 and a use of -80 give 120.
                    decimal result_amt = result.Sum(x => x.deposit_amt);

                    if (result_amt > 0)
                    {
                        // Pre-fills the amount box with the remaining balance, so a return or use
                        // of the full amount needs no typing. A zero or negative balance leaves
                        // the box as it was.
                        txtPay.Text = Convert.ToString(result_amt);
                    }

                    // GetCountData appends the summary row to this same list before it becomes the
                    // cache.
                    m_Lstpos_deposit = GetCountData(result);
                    // Unhooked so that swapping the DataSource during binding does not update the
                    // print-count label for a row that is about to disappear.
                    dataGridView.SelectionChanged -= new EventHandler(dataGridView_SelectionChanged);
                    // A refresh goes back to the first page, so the field PageIndex is reset too.
                    PageIndex = 1;
                    BindDataToControl(PageIndex);

                    dataGridView.SelectionChanged += new EventHandler(dataGridView_SelectionChanged);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(this, "数据查询失败,错误原因：" + ex.Message);
            }
            finally
            {

            }
        }

        /// <summary>
        /// 获取当前单据的押金信息
        /// </summary>
        /// <returns></returns>
        private List<pos_deposit> GetListData()
        {
            try
            {
                // Query parameters: the current software id, operator and sheet number. Only
                // entries for this table's sheet are returned.
                pos_deposit param = new pos_deposit();
                param.bizType = BizType.Query;
                param.softid = SysParam.softId;
                param.oper_id = SysParam.operId;
                param.sheet_no = m_deskinfo.sheet_no;

                PageQueryResult<pos_deposit> result = bizPosDeposit.GetListPos_Deposit(param);
                // A null result or null result list is treated as no entries.
                if (result != null && result.LstResult != null)
                {
                    return result.LstResult;
                }
                else
                {
                    return new List<pos_deposit>();
                }
            }
            catch (Exception e)
            {
                // Failures are logged and reported as an empty list, which callers treat as "no
                // deposit yet".
                Log.WriteLog(this.GetType(), e);
                return new List<pos_deposit>();
            }

        }

        /// <summary>
        /// 统计数据
        /// </summary>
        /// <param name="LstData"></param>
        private List<pos_deposit> GetCountData(List<pos_deposit> LstData)
        {
            // Null or empty input yields an empty list, so no summary row exists when there are no
            // entries.
            if (LstData == null || LstData.Count <= 0)
                return new List<pos_deposit>();

            // For example, entries of 300 (collect), -100 (return) and -50 (use) sum to 150, which
            // becomes the summary row's amount.
            decimal deposit_amt = LstData.Sum(x => x.deposit_amt);
            // Type "99" marks this synthetic row. The return, use, deduct and close logic looks it
            // up by that type to read the balance. It has no pay way, operator or sheet_sort.
            pos_deposit pos_surplus = new pos_deposit
            {
                sheet_no = m_deskinfo.sheet_no,
                deposit_type = "99",
                deposit_type_name = "剩余押金",
                deposit_amt = deposit_amt
            };

            // Adds to the caller's list in place and returns the same instance.
            LstData.Add(pos_surplus);
            return LstData;
        }

        /// <summary>
        /// 数据绑定到控件上
        /// </summary>
        private void BindDataToControl(int PageIndex)
        {
            // Control.Invoke runs the delegate synchronously when called on the UI thread, so this
            // works both from Load and from paging clicks.
            this.Invoke(new System.Threading.ThreadStart(
                delegate()
                {
                    try
                    {
                        // An empty cache clears the grid, and PageCount keeps its previous value.
                        if (m_Lstpos_deposit != null && m_Lstpos_deposit.Count > 0)
                        {
                            //计算出总页数 注意 强制转换 (int)
                            PageCount = Convert.ToInt32(Math.Ceiling(m_Lstpos_deposit.Count / Convert.ToDouble(PageSize)));
                            PageNumberShow();
                            // The parameter, not the field, picks the slice. For example, with 11
                            // rows and PageSize 10, PageCount is 2; page 2 skips 10 rows and shows
                            // the summary row alone.
                            List<pos_deposit> LstPay = m_Lstpos_deposit.Skip((PageIndex - 1) * PageSize).Take(PageSize).ToList<pos_deposit>();

                            // Clearing first makes the grid drop its old bindings, so it rebuilds
                            // from the new page list even if the row count matches.
                            dataGridView.DataSource = null;
                            dataGridView.DataSource = LstPay;
                        }
                        else
                        {
                            dataGridView.DataSource = null;
                        }
                    }
                    catch (Exception)
                    {

                    }

                }));

        }

        /// <summary>
        /// 显示当前页数
        /// </summary>
        private void PageNumberShow()
        {
            try
            {
                // Marshals to the label's thread when needed; both branches produce the same text.
                if (labelEx6.InvokeRequired)
                {
                    labelEx6.Invoke(new System.Threading.ThreadStart(
                      delegate()
                      {
                          // No pages shows "0/0". Otherwise it shows the field PageIndex, for
                          // example "2/3". Paging code updates that field before calling the
                          // binder, so the label stays in step.
                          if (PageCount == 0)
                          {
                              labelEx6.Text = 0.ToString() + '/' + PageCount.ToString();
                          }
                          else
                          {
                              labelEx6.Text = PageIndex.ToString() + '/' + PageCount.ToString();
                          }
                      }));

                }
                else
                {
                    if (PageCount == 0)
                    {
                        labelEx6.Text = 0.ToString() + '/' + PageCount.ToString();
                    }
                    else
                    {
                        labelEx6.Text = PageIndex.ToString() + '/' + PageCount.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmDeposit), e);
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="SaveModel">要保存的押金信息</param>
        private BizResult SaveDeposit(pos_deposit SaveModel)
        {
            BizResult bizResult = new BizResult();
            // Every entry is stamped with the current sheet number here, so callers never set it.
            SaveModel.sheet_no = this.m_deskinfo.sheet_no;
            // On success, bizResult.oResult carries the new entry's sheet_sort. The collection
            // handlers use it to find the saved row and print its receipt.
            bizResult = bizPosDeposit.Insert(SaveModel);
            if (!bizResult.bResult)
            {
                // The failure and success messages are picked by deposit_type: "10" collect, "20"
                // return, and every other type gets the use wording.
                if (SaveModel.deposit_type == "10") //  押金类型 （10 收取 20 退还 30 使用）
                    MessageBoxEx.Show(this, "收取押金失败！\n\t" + bizResult.errMsg);
                else if (SaveModel.deposit_type == "20") //  押金类型 （10 收取 20 退还 30 使用）
                    MessageBoxEx.Show(this, "退还押金失败！\n\t" + bizResult.errMsg);
                else
                    MessageBoxEx.Show(this, "使用押金失败！\n\t" + bizResult.errMsg);

                Log.WriteLog(this.GetType(), bizResult.errMsg);
            }
            else
            {
                if (SaveModel.deposit_type == "10") //  押金类型 （10 收取 20 退还 30 使用）
                    MessageBoxEx.Show(this, "收取押金成功！\n\t" + bizResult.errMsg);
                else if (SaveModel.deposit_type == "20") //  押金类型 （10 收取 20 退还 30 使用）
                    MessageBoxEx.Show(this, "退还押金成功！\n\t" + bizResult.errMsg);
                else
                    MessageBoxEx.Show(this, "使用押金成功！\n\t" + bizResult.errMsg);

                Log.WriteLog(this.GetType(), bizResult.errMsg);
            }

            // Callers refresh or close only when bResult is true. The message boxes above have
            // already told the operator either way.
            return bizResult;
        }

        #endregion

        #region event handle

        private void btnResPrint_Click(object sender, EventArgs e)
        {
            try
            {

                // Reprinting works on one selected grid row. MultiSelect is off in the designer,
                // so at most one row is selected.
                if (dataGridView.SelectedRows.Count <= 0)
                {
                    MessageBoxEx.Show(this, "请选中收取押金的明细打印！");
                    return;
                }

                string print_time = Convert.ToString(dataGridView.SelectedRows[0].Cells["print_time"].Value);
                // sheet_sort is a hidden column. It identifies the entry within the sheet and is
                // used to find the full cached object to print.
                int sheet_sort = Convert.ToInt32(dataGridView.SelectedRows[0].Cells["sheet_sort"].Value);
                string deposit_type = Convert.ToString(dataGridView.SelectedRows[0].Cells["deposit_type"].Value);
                // Only collection entries have receipts. Returns, uses, deductions and the summary
                // row are refused with the same prompt.
                if (deposit_type != "10")
                {
                    MessageBoxEx.Show(this, "请选中收取押金的明细打印！");
                    return;
                }

                //打印押金小票
                if (m_Lstpos_deposit != null && m_Lstpos_deposit.Count > 0)
                {
                    pos_deposit deposit = m_Lstpos_deposit.Find(x => x.deposit_type == "10" && x.sheet_sort == sheet_sort);
                    // The summary row carries the sheet number too, but the type check above
                    // already excludes it.
                    if (deposit != null && deposit.sheet_no.Length > 0)
                    {
                        PrintPos_Deposit(deposit);

                        // Re-reads the selected row into the print-count label. The print itself
                        // runs on another thread, so the cached row may not be updated yet.
                        this.dataGridView_SelectionChanged(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void PrintPos_Deposit(pos_deposit deposit)
        {

            // Printing and the follow-up update run off the UI thread so the form stays responsive
            // while the printer works.
            System.Threading.Thread work = new System.Threading.Thread(() =>
            {
                try
                {
                    BizPrint bizPrint = new BizPrint();
                    // Prints using the table details and the deposit entry.
                    bizPrint.PrintPosDeposit(m_deskinfo, deposit);

                    BizResult bizResult = new BizResult();
                    // Saves the entry back after printing. When that succeeds, the list is
                    // reloaded so the grid shows the new print count.
                    bizResult = bizPosDeposit.Update(deposit);
                    if (bizResult.bResult)
                    {
                        //打印结账单之后，押金重打小票次数统一加1
                        //删除或增加 会影响到  打印次数
                        RefreshData();
                    }

                    if (AutoClose)
                    {
                        // The worker thread cannot close the form directly, so the close is
                        // marshalled onto the UI thread.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new System.Threading.ThreadStart(
                             delegate()
                             {
                                 this.Close();
                             }));
                        }
                        else
                        {
                            this.Close();
                        }
                    }

                }
                catch (Exception err)
                {
                    // Print or update errors are only logged; the operator sees no message from
                    // this thread.
                    Log.WriteLog(this.GetType(), err);
                }

            });

            work.IsBackground = true;
            work.Start();
        }

        /// <summary>
        /// 判断当前桌台的押金是否已经收取
        /// </summary>
        private bool Checkdate()
        {
            // Returns true only when the sheet has no collection entry yet. All three collect
            // paths (cash, Vpay, bank) call it before taking money.
            try
            {
                //从界面获取的集合，已经统计了当前记录的总和
                //统计记录 小于 集合中的总和时 需要重新进行查询
                if (m_Lstpos_deposit != null && m_Lstpos_deposit.Count > 0)
                {
                    // A collection found in the cache blocks a second one, whatever its pay way.
                    pos_deposit deposit1 = m_Lstpos_deposit.Find(x => x.deposit_type == "10");
                    if (deposit1 != null && deposit1.sheet_no.Length > 0)
                    {
                        MessageBoxEx.Show("该桌台已经收取过押金，不可重复收取");
                        return false;
                    }
                }
                else
                {
                    // With an empty cache, the server is asked directly so an existing collection
                    // is not missed.
                    List<pos_deposit> list_pos = GetListData();
                    if (list_pos != null && list_pos.Count > 0)
                    {
                        list_pos = list_pos.FindAll(x => x.deposit_type == "10");
                        if (list_pos != null && list_pos.Count > 0)
                        {
                            {
                                MessageBoxEx.Show("该桌台已经收取过押金，不可重复收取");
                                return false;
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception)
            {

                // Any exception also returns false, which stops the collection.
                return false;
            }
        }

        private void btnCollect_Click(object sender, EventArgs e)
        {
            try
            {
                // Unparseable text converts to a value that fails the check below. An exact amount
                // of 0 is also rejected.
                decimal pay = Utils.ToDecimal(txtPay.Text);
                if (pay <= 0)
                {
                    MessageBoxEx.Show("付款金额必须大于零！");
                    return;
                }

                if (!Checkdate())
                    return;

                //收取押金
                //同一张订单只能单个支付方式收取，如果需要在点一笔则需要使用企业挂账
                payWay = "100";
                pos_deposit posDeposit = new pos_deposit
                {
                    deposit_type = "10", // 10 收取 20 退还 30 使用
                    pay_way = payWay,
                    deposit_amt = pay,
                    print_time = 0,
                    dr_no = this.m_deskinfo.dr_no
                };

                // print_time starts at 0. The reprint flow and the print-count label read it
                // later.
                BizResult bizResult = SaveDeposit(posDeposit);
                if (bizResult.bResult)
                {
                    int sheet_sort = Convert.ToInt32(bizResult.oResult);

                    // Synchronous refresh, so the cache already holds the new row when it is
                    // looked up by the returned sheet_sort.
                    RefreshData();

                    if (btnPrint.Checked)
                    {
                        //打印押金小票
                        if (m_Lstpos_deposit != null && m_Lstpos_deposit.Count > 0)
                        {
                            pos_deposit deposit = m_Lstpos_deposit.Find(x => x.deposit_type == "10" && x.sheet_sort == sheet_sort);
                            if (deposit != null && deposit.sheet_no.Length > 0)
                            {
                                PrintPos_Deposit(deposit);
                            }
                        }
                    }
                    else
                    {
                        // When a receipt is printed, the print thread handles AutoClose instead;
                        // this branch covers the no-receipt case.
                        if (AutoClose)
                            this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        ///押金退还
        /// </summary>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            try
            {
                // Validates the amount first, then checks earlier returns and the remaining
                // balance, then picks the refund path from the collection's pay way.
                decimal pay = Utils.ToDecimal(txtPay.Text);
                if (pay <= 0)
                {
                    MessageBoxEx.Show("退还金额必须大于零！");
                    return;
                }

                //查询已退还的押金金额
                if (m_Lstpos_deposit != null && m_Lstpos_deposit.Count > 0)
                {
                    // Earlier returns are stored negative, so the prompt shows a figure such as
                    // -50. Choosing Cancel aborts the return.
                    List<pos_deposit> list_Temp = m_Lstpos_deposit.FindAll(x => x.deposit_type == "20");
                    if (list_Temp != null && list_Temp.Count > 0)
                    {
                        decimal return_amt = list_Temp.Sum(x => x.deposit_amt);
                        DialogResult result1 = MessageBoxEx.ShowQuestion("该桌台已经退还押金：" + return_amt.ToString() + "，\r\n是否继续退还");
                        if (result1 == DialogResult.Cancel)
                            return;
                    }

                    //判断押金剩余金额是否大于退款金额 
                    pos_deposit posSurplus = m_Lstpos_deposit.Find(x => x.deposit_type == "99");
                    if (posSurplus != null)
                    {
                        if (posSurplus.deposit_amt < pay)
                        {
                            MessageBoxEx.Show("退还金额不能大于剩余押金金额！");
                            return;
                        }
                    }
                }
                else
                {
                    // The same checks run on freshly queried rows when the cache is empty, with
                    // the balance summed directly.
                    List<pos_deposit> pos_deposits = GetListData();

                    List<pos_deposit> list_Temp = pos_deposits.FindAll(x => x.deposit_type == "20");
                    if (list_Temp != null && list_Temp.Count > 0)
                    {
                        decimal return_amt = list_Temp.Sum(x => x.deposit_amt);
                        DialogResult result1 = MessageBoxEx.ShowQuestion("该桌台已经退还押金：" + return_amt.ToString() + "，\r\n是否继续退还");
                        if (result1 == DialogResult.Cancel)
                            return;
                    }

                    //判断押金剩余金额是否大于退款金额 
                    decimal posSurplus = pos_deposits.Sum(x => x.deposit_amt);
                    if (posSurplus < pay)
                    {
                        MessageBoxEx.Show("退还金额不能大于剩余押金金额！");
                        return;
                    }
                }
                
                if(m_Lstpos_deposit != null)
                {
                    // A collection made with pay way "106" is refunded through the original
                    // channel before anything is recorded. Other pay ways take the cash return
                    // branch below.
                    pos_deposit posDepositVpay = m_Lstpos_deposit.Find(x => x.deposit_type == "10" && x.pay_way == "106");

                    if (posDepositVpay != null)
                    {
                        // The refund lookup uses the collection's pay_sheet_no as its trade
                        // number. That is the pay id the scan dialog returned when the deposit was
                        // collected.
                        pos_pay posPay = new pos_pay
                        {
                            softid = posDepositVpay.softid,
                            sheet_no = posDepositVpay.sheet_no,
                            pay_amt = pay,
                            pay_way = posDepositVpay.pay_way,
                            trade_no = posDepositVpay.pay_sheet_no,
                        };

                        // The return entry is saved only when RefundVpay succeeds.
                        if (!RefundVpay(posPay, pay))
                            return;

                        // The return entry keeps the collection's pay way and pay number, so the
                        // ledger ties the refund to the original payment.
                        pos_deposit posDepositReturn = new pos_deposit
                        {
                            deposit_type = "20", // 10 收取 20 退还 30 使用
                            pay_way = posDepositVpay.pay_way,
                            pay_sheet_no = posDepositVpay.pay_sheet_no,
                            //威支付押金退还金额为负数
                            deposit_amt = -pay,
                            print_time = 0,
                            dr_no = this.m_deskinfo.dr_no
                        };
                        BizResult bizResult = SaveDeposit(posDepositReturn);
                        if (bizResult.bResult)
                        {
                            // Refreshes on a background thread. The form stays open for further
                            // actions.
                            Query();
                        }
                    }
                    else
                    {
                        // Any other collection is returned as a plain ledger entry with the cash
                        // pay way, with no external refund call.
                        payWay = "100";
                        pos_deposit posDeposit = new pos_deposit
                        {
                            deposit_type = "20", // 10 收取 20 退还 30 使用
                            pay_way = payWay,
                            //现金押金退还金额为负数
                            deposit_amt = -pay,
                            print_time = 0,
                            dr_no = this.m_deskinfo.dr_no
                        };

                        BizResult bizResult = SaveDeposit(posDeposit);
                        if (bizResult.bResult)
                        {
                            Query();
                        }
                    }
                }
                else
                {
                    payWay = "100";
                    pos_deposit posDeposit = new pos_deposit
                    {
                        deposit_type = "20", // 10 收取 20 退还 30 使用
                        pay_way = payWay,
                        //现金押金退还金额为负数
                        deposit_amt = -pay,
                        print_time = 0,
                        dr_no = this.m_deskinfo.dr_no
                    };

                    BizResult bizResult = SaveDeposit(posDeposit);
                    if (bizResult.bResult)
                    {
                        Query();
                    }
                }
                
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Returns true only when the external refund is judged successful. The caller writes the
        /// return entry only after a true result.
        /// </summary>
        private bool RefundVpay(pos_pay Pay, decimal amt)
        {
            //是否退款成功
            bool refund = false;
            MILELOR.Food.POS.BLL.Vpay.BizVpay bizVpay = new MILELOR.Food.POS.BLL.Vpay.BizVpay();

            try
            {
                // Rejects anything that is not a "106" payment, anything already flagged as
                // refunded, and any non-positive amount before calling out.
                if (Pay.pay_way != "106")
                    return false;
                if (Pay.refund_flag == "1")
                    return false;
                if (Pay.pay_amt <= 0)
                    return false;

                // Looks up the stored pay record by sheet number and trade number, then keeps the
                // row whose order_no matches exactly. If none is found, the refund stops and
                // returns false.
                var result = bizVpay.GetVpay_sheet(new MILELOR.Food.Model.Vpay.pos_t_vpay_sheetParam { softid = MILELOR.Food.Model.SysParam.softId, flow_no = Pay.sheet_no, order_no = Pay.trade_no });
                MILELOR.Food.Model.Vpay.pos_t_vpay_sheetParam posVPay = null;
                if (result.LstResult != null && result.LstResult.Count > 0)
                {
                    posVPay = result.LstResult.Find(p => p.order_no == Pay.trade_no);
                }
                if (posVPay == null)
                {
                    Log.WriteDebug("威支付退款失败，查询威支付信息为空");
                    return false;
                }

                string s1 = string.Empty;
                // Builds a readable channel name from the pay record's pay_way code. It is used
                // only in log text.
                if (posVPay.pay_way == "1") s1 = "微信";
                else if (posVPay.pay_way == "2") s1 = "支付宝";
                else if (posVPay.pay_way == "5") s1 = "翼支付";
                else if (posVPay.pay_way == "6") s1 = "云闪付";

                //1、目前上线的先处理微信和支付宝的退款处理
                //2、支付宝只有当面付才有退款功能
                //3、扫码付和当面付一致
                //4、刷卡支付没有退款功能
                //3、翼支付有退款功能
                //除微信、支付宝、翼支付外无退款功能

                #region 三方支付原路退款
                if (posVPay.other1 != null && posVPay.other1.Contains("三方支付通道编号："))
                {
                    // Records whose other1 holds the channel-number prefix are refunded through
                    // SFZFRefundPay. That result decides the outcome, and the direct refund below
                    // is skipped.
                    if (!SFZFRefundPay(posVPay, Pay, amt))
                        return false;
                    else
                    {
                        var s2 = "三方支付(" + s1 + ")退款：" + amt + "\r\n三方支付退款成功！";
                        Log.WriteDebug("单号：" + Pay.sheet_no + " " + s2);
                        return true;
                    }
                }


                #endregion

                // Merchant credentials for the direct refund come from the stored payment setup.
                SetupPayInfo setup = BLL.BizPay.GetPayInfo();
                VPayParam param = new VPayParam();


                #region 威支付退款
                param = new VPayParam();
                param.aSoftId = "YOUR_SOFT_ID";
                param.aVPayId = setup.bwPayNo;//威支付商户号
                string s = String.Format("{0}{1}{2}", "MILELOR", setup.bwPayPwd, "YOUR_KEY_SUFFIX");

                param.aVPayKey = DEncrypt.GetMD5(s);
                param.branchNo = SysParam.BranchNo;
                param.branchName = SysParam.branch_name;
                param.posNo = SysParam.Jh;
                // The amount is sent in cents; for example, 12.34 becomes 1234.
                param.amount = Utils.ToIntEx(amt * 100); // 总金额单位分
                param.operId = SysParam.operId;
                param.operName = SysParam.operName;
                param.operDate = Convert.ToString(Pay.oper_date);
                param.pay_way = posVPay.pay_way;
                // The original order number and platform order number identify which payment to
                // refund.
                param.orderNo = posVPay.order_no;
                param.platorderno = posVPay.platorderno;


                VpayBLL vpayBLL = new VpayBLL();

                WPayResult refundResult = vpayBLL.VpayRefund(param);

                // Only statuses "20" and "21", together with bResult, count as success. Success
                // writes an operation log entry of type 36 for the sheet.
                if (refundResult.bResult && (refundResult.status == "20" || refundResult.status == "21"))
                {
                    BizLog.AddOperLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(36),
                        sheet_no = Pay.sheet_no,
                        jh_no = SysParam.Jh,
                        oper_id = SysParam.operId,
                        oper_date = DateTime.Now,
                        oper_txt = "威支付退款：交易单号" + param.orderNo + ",退款金额：" + amt
                    });

                    var s2 = "威支付(" + s1 + ")退款：" + amt + "\r\n威支付退款成功！";
                    Log.WriteLog(typeof(FrmDeposit), s2);
                    refund = true;
                }
                else if (!refundResult.bResult && refundResult.status == "22" && refundResult.msg.Contains("余额不足"))
                {
                    Log.WriteLog(typeof(FrmDeposit), "威支付退款余额不足，或退款成功 " + refundResult.msg);
                    refund = true;
                }
                else
                {
                    // Every other outcome logs the reason and leaves the result false, so no
                    // return entry is saved.
                    BizLog.AddOperLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx(36),
                        sheet_no = Pay.sheet_no,
                        jh_no = SysParam.Jh,
                        oper_id = SysParam.operId,
                        oper_date = DateTime.Now,
                        oper_txt = "威支付退款，失败原因：" + refundResult.msg + "交易单号" + param.orderNo + ",退款金额：" + amt
                    });
                    Log.WriteLog(typeof(FrmDeposit), "威支付退款失败:" + refundResult.msg);
                    var s2 = "威支付(" + s1 + ")退款：" + amt + "\r\n 威支付退款失败！";
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Exceptions leave the result false and are only logged; no message box is shown
                // on this path.
                Log.WriteLog(this.GetType(), "威支付退款失败：" + ex.Message);
            }

            return refund;
        }

        private bool SFZFRefundPay(MILELOR.Food.Model.Vpay.pos_t_vpay_sheetParam posVPay, pos_pay pos_Pay, decimal amt)
        {
            try
            {
                Payment.VPayController vPayController = new Payment.VPayController();
                Payment.VPayModl vPayModl = new Payment.VPayModl();

                // The pay log is written before the call, so the attempt is recorded even when the
                // refund fails.
                System.Text.StringBuilder log = new System.Text.StringBuilder();
                log.AppendLine("类型：\t\t退款");
                log.AppendLine("单号：\t\t" + pos_Pay.sheet_no);
                log.AppendLine("操作员：\t\t" + SysParam.operId);
                log.AppendLine(string.Format("金额：\t\t{0}", amt));
                log.AppendLine("支付方式：\t" + posVPay.pay_way);
                log.AppendLine("备注：\t\t退押金");
                Log.WritePayLog(log.ToString());

                vPayModl.order_no = posVPay.order_no;
                // The channel number is other1 with its label prefix removed.
                vPayModl.tpc_no = posVPay.other1.Replace("三方支付通道编号：", "");
                vPayModl.Type = 1;//0微信 1支付宝 2银联
                vPayModl.pay_no = posVPay.platorderno;
                vPayModl.refund_amt = amt;
                var result = vPayController.VPayFormRefund(vPayModl);
                // Any ret_code other than "1" is thrown, so failures and exceptions share one
                // path: log, message box, then false.
                if (result.ret_code == "1")
                    return true;
                else
                    throw new Exception(result.ret_info);
            }
            catch (Exception ex)
            {
                var cs = "三方支付原路退款失败：" + ex.Message;
                Log.WriteLog(this.GetType(), cs);
                MessageBoxEx.Show(cs);
                return false;
            }
        }

        private void btnUse_Click(object sender, EventArgs e)
        {
            try
            {
                decimal d = 0;
                string payType = "100";
                // Uses part of the balance against the bill: it checks the amount against the
                // balance, confirms, saves a type "30" entry and closes with OK.
                decimal pay = Utils.ToDecimal(txtPay.Text);

                String pay_sheet_no = string.Empty;

                if (pay <= 0)
                {
                    MessageBoxEx.Show("使用金额必须大于零！");
                    return;
                }

                pos_deposit posDeposit;

                if (m_Lstpos_deposit != null && m_Lstpos_deposit.Count > 0)
                {
                    // Without a summary row the click does nothing. The summary row exists
                    // whenever the cache has rows.
                    posDeposit = m_Lstpos_deposit.Find(x => x.deposit_type == "99");

                    if (posDeposit == null)
                        return;

                    d = posDeposit.deposit_amt;

                    // For example, a balance of 200 allows any use up to 200; 200.01 is refused.
                    if (pay > posDeposit.deposit_amt)
                    {
                        MessageBoxEx.Show("输入金额大于剩余押金金额，请重新输入");
                        return;
                    }

                    // The use entry copies the collection's pay way and pay number. With no
                    // collection found, it keeps the default "100" and an empty number.
                    pos_deposit posDepositPayType = m_Lstpos_deposit.Find(x => x.deposit_type == "10");
                    if (posDepositPayType != null)
                    {
                        payType = posDepositPayType.pay_way;
                        pay_sheet_no = posDepositPayType.pay_sheet_no;
                    }
                }
                else
                {
                    // The same balance check runs on freshly queried rows. With no rows at all,
                    // there is nothing to use.
                    List<pos_deposit> LstResult = GetListData();

                    if (LstResult != null && LstResult.Count > 0)
                    {
                        d = LstResult.Sum(x => x.deposit_amt);
                        if (pay > d)
                        {
                            MessageBoxEx.Show("输入金额大于剩余押金金额，请重新输入");
                            return;
                        }
                        pos_deposit posDepositPayType = LstResult.Find(x => x.deposit_type == "10");
                        if (posDepositPayType != null)
                        {
                            payType = posDepositPayType.pay_way;
                            pay_sheet_no = posDepositPayType.pay_sheet_no;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("没有押金可使用，请先收取押金");
                        return;
                    }
                }

                // Choosing Cancel in the confirmation leaves everything untouched.
                DialogResult result1 = MessageBoxEx.ShowQuestion("剩余押金为：" + d.ToString() + "\r\n此次使用押金：" + pay.ToString() + "，是否继续？");
                if (result1 == DialogResult.Cancel)
                    return;

                pos_deposit posDepositTemp = new pos_deposit
                {
                    deposit_type = "30", // 10 收取 20 退还 30 使用
                    deposit_amt = -pay,
                    pay_way = payType,
                    pay_sheet_no = pay_sheet_no,
                    print_time = 0,
                    dr_no = this.m_deskinfo.dr_no
                };

                BizResult bizResult = SaveDeposit(posDepositTemp);
                if (bizResult.bResult)
                {
                    // Stored as a positive figure. For example, an entry of -80 gives
                    // UsePosDeposit_Amt 80 for the caller to apply to the bill.
                    UsePosDeposit_Amt = Math.Abs(posDepositTemp.deposit_amt);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The close guard applies only when the form was opened during checkout. Otherwise the
            // form closes at once with Cancel.
            if (bPay)
            {
                if (m_Lstpos_deposit != null && m_Lstpos_deposit.Count > 0)
                {
                    // The warning appears only when no return or use has been recorded yet and a
                    // positive balance remains.
                    if (!m_Lstpos_deposit.Exists(x => x.deposit_type == "30" || x.deposit_type == "20"))
                    {
                        pos_deposit posDepositSurplus = m_Lstpos_deposit.Find(x => x.deposit_type == "99");

                        if (posDepositSurplus != null && posDepositSurplus.deposit_amt > 0)
                        {
                            DialogResult result = MessageBoxEx.ShowQuestion("该桌台剩余押金：" + posDepositSurplus.deposit_amt.ToString() + "\r\n是否继续处理？");
                            // Choosing OK means "keep handling it", so the form stays open; any
                            // other answer closes it.
                            if (result == DialogResult.OK)
                                return;
                        }
                    }
                }
                else
                {
                    // With an empty cache, fresh rows are summed into a summary row so the same
                    // balance check can run.
                    List<pos_deposit> LstPosDeposit = GetCountData(GetListData());
                    if (LstPosDeposit != null && LstPosDeposit.Count > 0)
                    {
                        pos_deposit posDepositSurplus = LstPosDeposit.Find(x => x.deposit_type == "99");
                        if (posDepositSurplus != null && posDepositSurplus.deposit_amt > 0)
                        {
                            DialogResult result = MessageBoxEx.ShowQuestion("该桌台剩余押金：" + posDepositSurplus.deposit_amt.ToString() + "\r\n是否继续处理？");
                            if (result == DialogResult.OK)
                                return;
                        }
                    }
                }
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        private void ButNextPage_Click(object sender, EventArgs e)
        {
            // The page number goes up first and is clamped back if it passes the last page. For
            // example, with PageCount 2 on page 2, it becomes 3, is reset to 2, and the grid is
            // not rebound.
            PageIndex++;
            if (PageIndex > PageCount)
            {
                PageIndex = PageCount;
                MessageBoxEx.Show("当前已经是最大页！");
            }
            else
                BindDataToControl(PageIndex);
        }

        private void butPreviousPage_Click(object sender, EventArgs e)
        {
            // Mirrors next-page: going below 1 resets to 1 and shows a message without rebinding.
            PageIndex--;
            if (PageIndex < 1)
            {
                PageIndex = 1;
                MessageBoxEx.Show("当前已经是最小页！");
            }
            else
                BindDataToControl(PageIndex);
        }

        private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView.EndEdit();
            if (e.RowIndex < 0)
                return;

            if (dataGridView.SelectedRows.Count <= 0)
                return;

            string print_time = Convert.ToString(dataGridView.SelectedRows[0].Cells["print_time"].Value);
            string deposit_type = Convert.ToString(dataGridView.SelectedRows[0].Cells["deposit_type"].Value);
            print_time = String.IsNullOrWhiteSpace(print_time) ? "0" : print_time;
            lbxTime.Text = deposit_type == "10" ? print_time : "0";
        }

        private void txtPay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits, the decimal point, backspace and the minus sign; any other character
            // is swallowed. Keys typed by the keypad through SendKeys pass through this same
            // filter.
            char ch = e.KeyChar;
            if ((ch < 48 || ch > 57) //数字 
                && ch != 46 //小数点
                && ch != 8//退格
                && ch != 45)//负数
            {
                e.Handled = true;
            }
            // A second decimal point is rejected. For example, "12.5" plus "." stays "12.5".
            if (ch == 46 && txtPay.Text.IndexOf(".") > -1) e.Handled = true;
            // A minus sign is accepted only as the first character of an empty box.
            if (ch == 45 && !String.IsNullOrWhiteSpace(txtPay.Text)) e.Handled = true;
            // Passes the event on to the form's own KeyPress handling after filtering.
            base.OnKeyPress(e);
        }

        private void btnVPay_Click(object sender, EventArgs e)
        {
            try
            {
                //AuthOper权限功能
                string operId = "";
                // The button's Tag ("Account" in the designer) names the permission to check. If
                // the operator lacks it, the handler stops silently.
                Boolean blnResult = AuthOper.Authorized(Utils.ToStringEx(btnVPay.Tag), ref operId);
                if (blnResult == false)
                {
                    return;
                }

                decimal pay = Utils.ToDecimal(txtPay.Text);
                if (pay <= 0)
                {
                    MessageBoxEx.Show("威支付，付款金额必须大于零！");
                    return;
                }

                // The order is permission, then amount, then the one-collection check, and only
                // then the scan dialog, so no payment starts for a sheet that already has a
                // deposit.
                if (!Checkdate())
                    return;

               

                //收取押金
                //同一张订单只能单个支付方式收取，如果需要在点一笔则需要使用企业挂账
                payWay = "106";

                // The scan dialog takes the payment. Its returned payAmt and payId become the
                // deposit amount and pay_sheet_no that a later refund looks up.
                FrmPayScan frmPayScan = new FrmPayScan(String.Empty, String.Empty);
                frmPayScan.payWay = payWay = "106";
                frmPayScan.sheetNo = sheetNo;
                frmPayScan.Payable = pay;
                frmPayScan.payAmt = pay;
                frmPayScan.orderDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                if (frmPayScan.ShowDialog() == DialogResult.OK)
                {
                    thisPayAmt = frmPayScan.payAmt;
                    transNo = frmPayScan.payId;
                    pos_deposit posDeposit = new pos_deposit
                    {
                        deposit_type = "10", // 10 收取 20 退还 30 使用
                        pay_way = payWay,
                        deposit_amt = thisPayAmt,
                        pay_sheet_no = transNo,
                        print_time = 0,
                        dr_no = this.m_deskinfo.dr_no
                    };

                    BizResult bizResult = SaveDeposit(posDeposit);
                    if (bizResult.bResult)
                    {
                        int sheet_sort = Convert.ToInt32(bizResult.oResult);

                        // Synchronous refresh, so the new row can be found by sheet_sort for the
                        // receipt.
                        RefreshData();

                        if (btnPrint.Checked)
                        {
                            //打印押金小票
                            if (m_Lstpos_deposit != null && m_Lstpos_deposit.Count > 0)
                            {
                                pos_deposit deposit = m_Lstpos_deposit.Find(x => x.deposit_type == "10" && x.sheet_sort == sheet_sort);
                                if (deposit != null && deposit.sheet_no.Length > 0)
                                {
                                    PrintPos_Deposit(deposit);
                                }
                            }
                        }
                    }

                    // The shared pay state is reset whether or not the save succeeded, so a later
                    // cash action does not inherit "106" or this pay id.
                    payWay = "100";
                    cardNo = transNo = String.Empty;
                }
                else
                {
                    // A cancelled scan also resets the pay state; nothing is saved.
                    payWay = "100";
                    cardNo = transNo = String.Empty;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void btnBankPay_Click(object sender, EventArgs e)
        {
            try
            {
                //AuthOper权限功能
                string operId = "";
                // Permission is checked first, then the one-collection check, then the amount.
                // This order differs from the Vpay handler.
                Boolean blnResult = AuthOper.Authorized(Utils.ToStringEx(btnBankPay.Tag), ref operId);
                if (blnResult == false)
                {
                    return;
                }

                if (!Checkdate())
                    return;

                decimal pay = Utils.ToDecimal(txtPay.Text);
                if (pay <= 0)
                {
                    MessageBoxEx.Show("银行卡，付款金额必须大于零！");
                    return;
                }

                payWay = "101";
                // The last card number is passed to the dialog; it is cleared after every attempt.
                // The returned payId is stored as pay_sheet_no.
                FrmPayScan frmPayScan = new FrmPayScan(cardNo, String.Empty);
                frmPayScan.payWay = payWay = "101";
                frmPayScan.sheetNo = sheetNo;
                frmPayScan.Payable = pay;
                frmPayScan.payAmt = pay;


                if (frmPayScan.ShowDialog() == DialogResult.OK)
                {
                    thisPayAmt = frmPayScan.payAmt;
                    cardNo = frmPayScan.payId;
                    pos_deposit posDeposit = new pos_deposit
                    {
                        deposit_type = "10", // 10 收取 20 退还 30 使用
                        pay_way = payWay,
                        deposit_amt = thisPayAmt,
                        pay_sheet_no = cardNo,
                        print_time = 0,
                        dr_no = this.m_deskinfo.dr_no
                    };

                    BizResult bizResult = SaveDeposit(posDeposit);
                    if (bizResult.bResult)
                    {
                        int sheet_sort = Convert.ToInt32(bizResult.oResult);

                        RefreshData();

                        if (btnPrint.Checked)
                        {
                            //打印押金小票
                            if (m_Lstpos_deposit != null && m_Lstpos_deposit.Count > 0)
                            {
                                pos_deposit deposit = m_Lstpos_deposit.Find(x => x.deposit_type == "10" && x.sheet_sort == sheet_sort);
                                if (deposit != null && deposit.sheet_no.Length > 0)
                                {
                                    PrintPos_Deposit(deposit);
                                }
                            }
                        }
                    }

                    // Reset after every dialog outcome so later actions start from the cash pay
                    // way with no card number.
                    payWay = "100";
                    cardNo = transNo = String.Empty;
                }
                else
                {
                    payWay = "100";
                    cardNo = transNo = String.Empty;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Shows the print count only for collection rows. Other rows, or a blank count, show
            // 0. Load calls this directly with null arguments.
            dataGridView.EndEdit();
            if (dataGridView.SelectedRows.Count <= 0)
                return;

            string print_time = Convert.ToString(dataGridView.SelectedRows[0].Cells["print_time"].Value);
            string deposit_type = Convert.ToString(dataGridView.SelectedRows[0].Cells["deposit_type"].Value);
            print_time = String.IsNullOrWhiteSpace(print_time) ? "0" : print_time;
            lbxTime.Text = deposit_type == "10" ? print_time : "0";
        }

        private void btnDeduct_Click(object sender, EventArgs e)
        {
            try
            {
                // Deducts part of the balance with a reason: the amount is checked against the
                // balance, confirmed, and a reason is chosen before a type "40" entry is saved.
                decimal pay = Utils.ToDecimal(txtPay.Text);

                if (pay <= 0)
                {
                    MessageBoxEx.Show("扣除金额必须大于零！");
                    return;
                }

                if (m_Lstpos_deposit != null && m_Lstpos_deposit.Count > 0)
                {
                    pos_deposit posDeposit = m_Lstpos_deposit.Find(x => x.deposit_type == "99");

                    if (posDeposit == null)
                        return;

                    // Uses the cached summary row as the balance. For example, a balance of 100
                    // refuses a deduction of 120.
                    if (pay > posDeposit.deposit_amt)
                    {
                        MessageBoxEx.Show("输入金额大于剩余押金金额，请重新输入");
                        return;
                    }
                }
                else
                {
                    // The balance is summed from fresh rows when the cache is empty. With no rows,
                    // the deduction is refused.
                    List<pos_deposit> LstResult = GetListData();

                    if (LstResult != null && LstResult.Count > 0)
                    {
                        decimal d = LstResult.Sum(x => x.deposit_amt);
                        if (pay > d)
                        {
                            MessageBoxEx.Show("输入金额大于剩余押金金额，请重新输入");
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("没有押金可扣除，请先收取押金");
                        return;
                    }
                }

                DialogResult result1 = MessageBoxEx.ShowQuestion("是否扣除押金：" + pay.ToString());
                if (result1 == DialogResult.Cancel)
                    return;

                // The reason dialog must return OK. Its selected code and text are stored on the
                // entry, and the grid shows that text in the deduction-reason column.
                FrmDepositCause frm = new FrmDepositCause();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    pos_deposit posDepositTemp = new pos_deposit
                    {
                        deposit_type = "40",
                        deposit_amt = -pay,
                        print_time = 0,
                        dr_no = this.m_deskinfo.dr_no,
                        code_no = frm.select_Code,
                        code_value = frm.select_Code_value
                    };

                    BizResult bizResult = SaveDeposit(posDepositTemp);
                    if (bizResult.bResult)
                    {
                        // Unlike a use, a deduction keeps the form open and refreshes the list in
                        // place.
                        RefreshData();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void FrmDeposit_Shown(object sender, EventArgs e)
        {
            // Focus goes to the amount box once the form is visible, so typed keys and keypad
            // SendKeys land there.
            this.txtPay.Focus();
        }

        #endregion

    }
}
