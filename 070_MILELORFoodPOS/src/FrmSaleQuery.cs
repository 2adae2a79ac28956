/*
 * Lists sale sheets for one business date page by page and shows the selected sheet's header, line
 * items, per-item tastes and payments. GetSaleLst is the reload path. It reads the date label and
 * sheet-number box on the UI thread and shows a modal FrmWait. Once that dialog is shown it starts
 * a worker that runs DoQuery and then GetSaleDetail, and GetSaleDetail's finally closes the
 * dialog. Results reach the controls through Invoke. The fields iIndex, sumCount and posSaleInfo
 * are shared: paging moves iIndex within 1..sumCount, and the print, reverse-settlement and taste
 * handlers act on whatever sheet GetSaleDetail stored in posSaleInfo last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 销售查询
    /// </summary>
    public partial class FrmSaleQuery : FormBase
    {
        /// <summary>
        /// Raised only from btnReverPay_Click after BackAccount succeeds, carrying the desk-status
        /// parameter that BackAccount filled by ref.
        /// </summary>
        public event Action<bi_deskroom_statusParam> EventResultDeskInfo;

        /// <summary>
        /// Serves the paged master query, the single-sheet load and the reverse settlement.
        /// </summary>
        BizSale bizSale = new BizSale();
        BizDesk bizDesk = new BizDesk();
        //销售单详情
        PageQueryResult<PosSaleParam> posSaleInfo = new PageQueryResult<PosSaleParam>();

        //每页显示单据
        int iPage = 50;
        /// <summary>
        /// The page index is 1-based and is sent as iPageIndex. A filter or date change resets it
        /// to 1.
        /// </summary>
        int iIndex = 1;
        /// <summary>
        /// Total page count from the last DoQuery that returned rows; DoQuery never leaves it below
        /// 1, and btnNextPage_Click compares iIndex against it.
        /// </summary>
        int sumCount = 1;

        #region 线程相关
        /// <summary>
        /// CloseWait closes whichever instance this field holds, so it has to be the dialog
        /// GetSaleLst is showing.
        /// </summary>
        FrmWait frmWait = null;
        /// <summary>
        /// A new worker is created on every GetSaleLst call; this field only keeps the latest one.
        /// </summary>
        Thread thread = null;
        #endregion

        public FrmSaleQuery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            CloseFrm();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// 获取今天日期的销售单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnToday_Click(object sender, EventArgs e)
        {
            // The label is the only place the chosen date is kept; GetSaleLst parses this text
            // back to build the query date.
            lblDate.Text = DateTimeEx.GetNowDate2;
            iIndex = 1;
            GetSaleLst();
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFind_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 选择日期显示销售单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDate_Click(object sender, EventArgs e)
        {
            FrmDate frmDate = new FrmDate();
            // Only OK commits a new date; cancelling leaves the date, the page index and the grids
            // unchanged.
            if (frmDate.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // GetSaleLst reads this text back through Utils.ToDateTimeEx and reformats it as
                // yyyyMMdd, so the dialog's string must be a date that method accepts.
                lblDate.Text = frmDate.sDateTime;
                iIndex = 1;
                GetSaleLst();
            }
        }

        /// <summary>
        /// 刷新查询销售单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // The page index is not reset here, so the same page is queried again with the current
            // filters.
            GetSaleLst();
        }

        /// <summary>
        /// 读取销售单信息
        /// </summary>
        /// <param name="payStatus"></param>
        private void GetSaleLst(string payStatus = "")
        {
            // The date and sheet number are captured on the UI thread and handed to the worker
            // closure, so the worker never reads these two controls itself.
            string operTxt = Utils.ToDateTimeEx(lblDate.Text).Value.ToString("yyyyMMdd");
            string sheetNo = txtSheetNo.Text;
            ClearDetail();
            thread = new Thread(() =>
            {
                // sheetNo is passed by ref. When the master query returns rows, DoQuery overwrites
                // it with the first row's sheet_no, and GetSaleDetail then loads that sheet
                // instead of the typed text.
                DoQuery(operTxt, ref sheetNo);
                GetSaleDetail(sheetNo);
            });
            // A background thread does not keep the process alive if the application exits while a
            // query is running.
            thread.IsBackground = true;
            frmWait = new FrmWait("");
            // The thread starts once the dialog is shown, so CloseWait always reaches this dialog.
            frmWait.Shown += (s, ev) => thread.Start();
            // ShowDialog blocks this call until CloseWait closes the dialog from GetSaleDetail's
            // finally block. Code that runs after GetSaleLst, such as the end of
            // btnReverPay_Click, therefore sees the grids already rebound.
            frmWait.ShowDialog();
        }

        private void CloseWait()
        {
            // Does nothing when no dialog has been created yet.
            if (frmWait == null) return;
            // The close is marshalled to the UI thread because it is called from the worker's
            // finally block.
            RunOnUi(() => { frmWait.CloseFrm(); });
        }

        private void RunOnUi(Action action)
        {
            // Invoke is synchronous, so the worker waits until each UI update finishes and its
            // later steps see the controls already changed. On the UI thread, as when
            // dgvSaleMaster_Click calls GetSaleDetail, the action runs inline.
            if (InvokeRequired) Invoke(action);
            else action();
        }

        //查询销售单主单
        private void DoQuery(string operTxt, ref string sheetNo)
        {
            try
            {
                PosSaleParam param = new PosSaleParam();
                param.master = new pos_master();
                param.sheetNo = sheetNo;
                param.operDate = operTxt;
                param.iPageIndex = iIndex;
                param.iPageSize = iPage;
                // An empty pay_status means no status filter is sent.
                param.master.pay_status = "";
                // Filter trace: only chkNoPay checked sends "00", only chkPay sends "02", and both
                // checked fall through to the reset below. Neither checked matches no branch and
                // also sends "". These checkboxes are read here on the worker thread.
                if (chkNoPay.Checked)
                {
                    param.master.pay_status = "00";
                }
                else if (chkPay.Checked)
                {
                    param.master.pay_status = "02";
                }

                if (chkNoPay.Checked && chkPay.Checked)
                {
                    param.master.pay_status = "";
                }

                // A null LstResult is treated as "no rows": the master grid is cleared and
                // sumCount and the page label keep their previous values.
                var operResult = this.bizSale.GetMasterLst(param);
                //指定查询具体的数据
                if (operResult.LstResult != null)
                {
                    //查询分页
                    sumCount = Utils.ToIntEx(Math.Ceiling(Utils.ToDecimal(operResult.iPageSize) / iPage));
                    // The page count is the ceiling of the returned iPageSize divided by iPage.
                    // For example, 120 / 50 = 2.4 rounds up to 3 pages. A result of 0 is raised to
                    // 1 so the label reads "1/1" instead of "1/0".
                    if (sumCount == 0) { sumCount = 1; }
                    // The label shows "current/total", for example "2/3".
                    RunOnUi(() => { label1.Text = iIndex.ToString() + "/" + sumCount.ToString(); });

                    //绑定表体显示
                    if (dgvSaleMaster.InvokeRequired) dgvSaleMaster.Invoke(new ThreadStart(() => { BindSaleMasterGrid(operResult.LstResult); }));
                    else BindSaleMasterGrid(operResult.LstResult);

                    // The first row of the page becomes the sheet whose detail GetSaleDetail loads
                    // next, so every new query also selects that sheet's detail.
                    sheetNo = operResult.LstResult.FirstOrDefault().sheet_no;
                }
                else
                {
                    // The ref sheetNo keeps the typed text, so GetSaleDetail still tries to load
                    // that sheet number.
                    RunOnUi(() => { dgvSaleMaster.Rows.Clear(); });
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. GetSaleDetail still runs afterwards in the worker,
                // and its finally block closes the wait dialog.
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 销售单主单
        /// </summary>
        /// <param name="masterLst"></param>
        private void BindSaleMasterGrid(List<pos_master> masterLst)
        {
            // The grid is rebuilt from scratch on every call, so rows from an earlier page never
            // remain.
            if (dgvSaleMaster.Rows != null) dgvSaleMaster.Rows.Clear();
            foreach (var item in masterLst)
            {
                //新增一行
                int n = dgvSaleMaster.Rows.Add();
                // Any status code that GetPayStatus does not know shows as an empty cell.
                dgvSaleMaster.Rows[n].Cells["colStatus"].Value = GetPayStatus(item.pay_status);
                dgvSaleMaster.Rows[n].Cells["colSheetNo"].Value = item.sheet_no;
                dgvSaleMaster.Rows[n].Cells["colDeskNo"].Value = item.dr_no;
                dgvSaleMaster.Rows[n].Cells["colRealAmt"].Value = item.real_amt;
                // The row Tag keeps the whole pos_master, but the handlers in this form read only
                // the colSheetNo cell.
                dgvSaleMaster.Rows[n].Tag = item;
            }
        }

        /// <summary>
        /// 绑定主单界面显示
        /// </summary>
        /// <param name="masterInfo"></param>
        private void BindSaleMasterPanel(pos_master masterInfo)
        {
            lblPayStatus.Text = GetPayStatus(masterInfo.pay_status);
            lblDeskNo.Text = masterInfo.dr_name;
            lblSheetNo.Text = masterInfo.sheet_no;
            // The operator id is shown as stored; it is not looked up as a name.
            lblSaleMan.Text = masterInfo.oper_id;
            // The open time is shown as a 24-hour timestamp with seconds.
            lblOperDate.Text = masterInfo.oper_date.Value.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 获取付款状态名称
        /// </summary>
        /// <param name="payStatus"></param>
        private string GetPayStatus(string payStatus)
        {
            // Any code other than the three cases, null included, yields an empty string.
            string ret = string.Empty;
            switch (payStatus)
            {
                // "00" and "02" are the same codes DoQuery sends for the chkNoPay and chkPay
                // filters, and their labels match those checkboxes' text.
                case "00":
                    ret = "未付";
                    break;
                case "01":
                    ret = "已付";
                    break;
                case "02":
                    ret = "已结";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 查询销售单详情
        /// </summary>
        /// <param name="sheetNo"></param>
        private void GetSaleDetail(string sheetNo)
        {
            try
            {
                // posSaleInfo is replaced even when bResult is false. The print, reversal and
                // taste handlers then act on this result, not on what the grids still show.
                this.posSaleInfo = this.bizSale.GetSale(SysParam.softId, sheetNo);
                // When bResult is false, the panel and all three grids keep showing the previous
                // sheet.
                if (posSaleInfo.bResult)
                {
                    //绑定主单显示
                    if (posSaleInfo.Result.master != null)
                    {
                        // The header panel is filled on the UI thread from the loaded master.
                        if (pnlMaster.InvokeRequired) pnlMaster.Invoke(new ThreadStart(() => { BindSaleMasterPanel(posSaleInfo.Result.master); }));
                        else BindSaleMasterPanel(posSaleInfo.Result.master);
                    }
                    else
                    {
                        // This can run on the background thread, so the labels are cleared through
                        // Invoke.
                        RunOnUi(() => { lblPayStatus.Text = lblDeskNo.Text = lblSheetNo.Text = lblSaleMan.Text = lblOperDate.Text = ""; });
                    }
                    //绑定表体显示
                    if (posSaleInfo.Result.details != null)
                    {
                        if (dgvSaleDetail.InvokeRequired) dgvSaleDetail.Invoke(new ThreadStart(() =>
                         {
                             BindSaleDetailGrid(posSaleInfo.Result.details);
                         }));
                        else BindSaleDetailGrid(posSaleInfo.Result.details);
                        // The selection handler is called explicitly so the taste grid follows the
                        // rebound detail rows. posSaleInfo already holds the new sheet at this
                        // point.
                        RunOnUi(() => { dgvSaleDetail_SelectionChanged(null, null); });
                    }
                    //绑定付款表体
                    if (posSaleInfo.Result.posPays != null)
                    {
                        if (dgvSalePay.InvokeRequired) dgvSalePay.Invoke(new ThreadStart(() =>
                         {
                             BindSalePayGrid(posSaleInfo.Result.posPays);
                         }));
                        else BindSalePayGrid(posSaleInfo.Result.posPays);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                // The finally block closes the wait dialog on every path, exceptions included,
                // which is what lets GetSaleLst's ShowDialog return.
                CloseWait();
            }
        }

        /// <summary>
        /// 绑定表体
        /// </summary>
        /// <param name="details"></param>
        private void BindSaleDetailGrid(List<pos_detail> details)
        {
            if (dgvSaleDetail.Rows != null) dgvSaleDetail.Rows.Clear();
            foreach (var item in details)
            {
                //新增一行
                int n = dgvSaleDetail.Rows.Add();
                // post_flag "1" and "2" get their own labels and any other value gets the default
                // label. The column showing it is hidden.
                string postFlag = "正常";
                if (item.post_flag == "1")
                {
                    postFlag = "叫起";
                }
                else if (item.post_flag == "2")
                {
                    postFlag = "起叫";
                }
                // row_no is the 1-based display position. colSort keeps sheet_sort in a hidden
                // column, which dgvSaleDetail_SelectionChanged uses to find the row's tastes.
                dgvSaleDetail.Rows[n].Cells["row_no"].Value = (n + 1);
                dgvSaleDetail.Rows[n].Cells["colSort"].Value = item.sheet_sort;
                dgvSaleDetail.Rows[n].Cells["post_flag"].Value = postFlag;
                dgvSaleDetail.Rows[n].Cells["colItemName"].Value = item.item_name;
                dgvSaleDetail.Rows[n].Cells["colUnit"].Value = item.unit_no;
                // Quantities go through BizCommon.FormatQty and the amount through FormatPrice, so
                // the grid holds display strings, not raw numbers.
                dgvSaleDetail.Rows[n].Cells["colRetQty"].Value = BizCommon.FormatQty(item.ret_qty);
                dgvSaleDetail.Rows[n].Cells["colGiveQty"].Value = BizCommon.FormatQty(item.give_qty);
                dgvSaleDetail.Rows[n].Cells["colQty"].Value = BizCommon.FormatQty(Utils.ToDecimal(item.sub_qty));
                dgvSaleDetail.Rows[n].Cells["colAmt"].Value = BizCommon.FormatPrice(Utils.ToDecimal(item.real_amt));
            }
        }

        /// <summary>
        /// 绑定付款方式
        /// </summary>
        /// <param name="pays"></param>
        private void BindSalePayGrid(List<pos_pay> pays)
        {
            if (dgvSalePay.Rows != null) dgvSalePay.Rows.Clear();
            foreach (var item in pays)
            {
                //新增一行
                int n = dgvSalePay.Rows.Add();
                dgvSalePay.Rows[n].Cells["colPaySort"].Value = item.sheet_sort;
                // Pay type and pay way codes are turned into display names through BizCommon
                // lookups.
                dgvSalePay.Rows[n].Cells["colPayTypeName"].Value = BizCommon.GetPayTypeName(item.pay_type); ;
                dgvSalePay.Rows[n].Cells["colPayWay"].Value = BizCommon.GetPos_PayWayName(item.pay_way);
                dgvSalePay.Rows[n].Cells["colCardNo"].Value = item.card_no;
                dgvSalePay.Rows[n].Cells["colPayAmt"].Value = BizCommon.FormatPrice(Utils.ToDecimal(item.pay_amt));
            }
        }

        /// <summary>
        /// 绑定做法
        /// </summary>
        /// <param name="tastes"></param>
        private void BindTasetGrid(List<pos_detailtaste> tastes)
        {
            if (dgvTaste.Rows != null) dgvTaste.Rows.Clear();
            foreach (var item in tastes)
            {
                string tasteName = "";
                // taste_type "01" and "02" get labels and any other type shows blank.
                switch (item.taste_type)
                {
                    case "01":
                        tasteName = "做法";
                        break;
                    case "02":
                        tasteName = "口味";
                        break;
                }
                int t = dgvTaste.Rows.Add();
                // The sequence cell is the 1-based row position, not a stored sort value.
                dgvTaste.Rows[t].Cells["colTasteSort"].Value = t + 1;
                dgvTaste.Rows[t].Cells["colTasteName"].Value = item.teste_txt;
                dgvTaste.Rows[t].Cells["colTasteType"].Value = tasteName;
                dgvTaste.Rows[t].Cells["colAddRange"].Value = BizCommon.FormatPrice(Utils.ToDecimal(item.add_range)); ;
            }
        }

        //界面加载
        private void FrmSaleQuery_Load(object sender, EventArgs e)
        {
            // The date is set to today before the first load; iIndex starts at 1 from its
            // initializer.
            lblDate.Text = DateTimeEx.GetNowDate2;
            GetSaleLst();
        }

        //查询销售单详情
        private void dgvSaleMaster_Click(object sender, EventArgs e)
        {
            string sheetNo = string.Empty;
            if (dgvSaleMaster.Rows.Count > 0)
            {
                // The sheet number comes from the row holding the current cell, which
                // FullRowSelect keeps in step with the clicked row.
                sheetNo = Utils.ToStringEx(this.dgvSaleMaster.Rows[this.dgvSaleMaster.CurrentCell.RowIndex].Cells["colSheetNo"].Value);
            }
            // This runs on the UI thread without a wait dialog. With an empty grid, an empty sheet
            // number is passed to GetSale.
            GetSaleDetail(sheetNo);
        }

        /// <summary>
        /// 清除明细，买单汇总，单品
        /// </summary>
        private void ClearDetail()
        {
            string sheetNo = string.Empty;
            // Creates the FrmWait instance that CloseWait closes. GetSaleLst replaces it before
            // starting the thread.
            frmWait = new FrmWait("");
            if (dgvSaleMaster.Rows.Count > 0)
            {
                sheetNo = Utils.ToStringEx(this.dgvSaleMaster.Rows[this.dgvSaleMaster.CurrentCell.RowIndex].Cells["colSheetNo"].Value);
            }
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrePage_Click(object sender, EventArgs e)
        {
            try
            {
                // Guards against a page size below 1 before the page index is moved.
                if (iPage < 1)
                {
                    MessageBoxEx.Show(this, "页数不正确");
                    return;
                }
                // The index is decremented before the check. On page 1 it becomes 0, a message is
                // shown, and it is restored to 1 without a reload.
                iIndex--;
                if (iIndex < 1)
                {
                    MessageBoxEx.Show("当前已经是最小页数了！");
                    iIndex = 1;
                    return;
                }
                GetSaleLst();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSaleQuery), ex);
            }
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            try
            {
                if (iPage < 1)
                {
                    MessageBoxEx.Show(this, "页数不正确");
                    return;
                }
                // The index is incremented before the check. With sumCount 3, page 3 becomes 4, is
                // set back to 3 with a message, and no query runs.
                iIndex++;
                if (iIndex < 1)
                {
                    iIndex = 1;
                    btnNextPage.Enabled = false;
                    btnPrePage.Enabled = false;
                }
                if (iIndex <= sumCount)
                {
                    // Valid pages reload through GetSaleLst, which sends the new iIndex.
                    GetSaleLst();
                }
                else
                {
                    iIndex = sumCount;
                    MessageBoxEx.Show("当前已经是最大页数了！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSaleQuery), ex);
            }
        }

        /// <summary>
        /// 反结账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReverPay_Click(object sender, EventArgs e)
        {
            string sheetNo = string.Empty;

            try
            {
                string oper = string.Empty;
                // The button's Tag "BackAccount" is the permission key passed to AuthOper. An
                // unauthorized user gets no message from this method.
                bool authorized = AuthOper.Authorized(Utils.ToStringEx(btnReverPay.Tag), ref oper);
                if (!authorized)
                {
                    return;
                }
                if (this.dgvSaleMaster.Rows.Count > 0)
                {
                    sheetNo = Utils.ToStringEx(this.dgvSaleMaster.Rows[this.dgvSaleMaster.CurrentCell.RowIndex].Cells["colSheetNo"].Value);
                }
                if (string.IsNullOrWhiteSpace(sheetNo))
                    return;
                // The sheet is reloaded synchronously on the UI thread so the checks below use its
                // current state, not the copy loaded earlier.
                GetSaleDetail(sheetNo);
                // Stops when the load failed or posSaleInfo holds a different sheet than the
                // selected row.
                if (posSaleInfo == null || posSaleInfo.Result == null || posSaleInfo.Result.master == null
                    || posSaleInfo.Result.master.sheet_no != sheetNo)
                    return;
                // Two sheet_type values are rejected with their own messages before the pay status
                // check. After these checks only pay_status "02" can continue.
                if (posSaleInfo.Result.master.sheet_type == "41")
                {
                    MessageBoxEx.Show("当前交易已反结账！");
                    return;
                }
                if (posSaleInfo.Result.master.sheet_type == "21")
                {
                    MessageBoxEx.Show("当前交易为退款单，无法进行反结账！");
                    return;
                }
                if (posSaleInfo.Result.master.pay_status != "02")
                {
                    MessageBoxEx.Show("当前交易未结账，无需进行反结账！");
                    return;
                }
                //校验会员积分是否足够扣减
                if (!string.IsNullOrWhiteSpace(posSaleInfo.Result.master.vip_no))
                {
                    // The points to take back are the sum of vip_integral over all detail lines.
                    // For example, lines with 10 and 15 need 25, so a member holding 20 is
                    // refused. When the member lookup returns no rows, this check is skipped.
                    decimal integral = 0;
                    foreach (var item in posSaleInfo.Result.details)
                    {
                        integral += Utils.ToDecimal(item.vip_integral);
                    }
                    BizVipInfo bizVip = new BizVipInfo();
                    vip_infoParam param = new vip_infoParam();
                    param.querType = "vip_no";
                    param.querValue = posSaleInfo.Result.master.vip_no;
                    var jifen = bizVip.Select(param).LstResult;
                    if (jifen != null && jifen.Count > 0)
                    {
                        decimal vipIntegral = Utils.ToDecimal(jifen[0].vip_integral);
                        if (vipIntegral < integral)
                        {
                            MessageBoxEx.Show("当前会员积分不够扣减，不允许反结账！");
                            return;
                        }
                    }
                }

                // Only OK goes on to the reversal; any other answer ends the handler with nothing
                // changed.
                DialogResult dr = MessageBoxEx.ShowQuestion("确定要对当前交易进行反结账？" + System.Environment.NewLine + "会员余额支付会返还至原账户，其它在线支付以现金方式返还");
                if (dr == DialogResult.OK)
                {
                    bi_deskroom_statusParam param = new bi_deskroom_statusParam();
                    // BackAccount receives the whole loaded sheet and fills param by ref for the
                    // desk event raised later.
                    BizResult rt = this.bizSale.BackAccount(posSaleInfo.Result, ref param);

                    if (rt.bResult)
                    {
                        //反向付款
                        bool refundFailed = false;
                        string refundMsg = string.Empty;
                        foreach (var item in posSaleInfo.Result.posPays)
                        {
                            // A payment is refunded to the member when pay_way is "103", or when
                            // it is "100" and the sheet has a vip_no. Each refund returns the full
                            // pay_amt to the payment's card_no.
                            if (item.pay_way == "103" || (!string.IsNullOrWhiteSpace(posSaleInfo.Result.master.vip_no) && item.pay_way == "100"))//给会员退款
                            {
                                decimal vip = Utils.ToDecimal(item.pay_amt);
                                BizVipFlow bizVipFlow = new BizVipFlow();
                                vip_flowParam paramFlow = new vip_flowParam();
                                paramFlow.softid = SysParam.softId;
                                paramFlow.vip_no = item.card_no;
                                paramFlow.branch_no = SysParam.BranchNo;
                                paramFlow.oper_id = SysParam.operId;
                                // oper_type uses the same "41" value that the earlier sheet_type
                                // check treats as already reversed.
                                paramFlow.oper_type = "41";
                                paramFlow.spare_cash = vip;
                                paramFlow.vip_amt = vip;
                                paramFlow.jh_no = SysParam.Jh;
                                paramFlow.sheet_no = item.sheet_no;
                                paramFlow.pay_way = item.pay_way;
                                //退还会员余额
                                var retFlow = bizVipFlow.VipBackPay(paramFlow);
                                // A failed refund is logged and the loop goes on. The user is
                                // told which refunds failed.
                                if (!retFlow.bResult)
                                {
                                    Log.WriteLog(GetType(), retFlow.errMsg);
                                    refundFailed = true;
                                    refundMsg += item.card_no + "：" + retFlow.errMsg + " ";
                                }
                            }
                        }
                        // The desk event is raised before the result message, whether or not any
                        // member refund failed.
                        if (param != null) EventResultDeskInfo(param);
                        if (refundFailed)
                            MessageBoxEx.Show("反结账成功，但会员余额退还失败，" + refundMsg);
                        else
                            MessageBoxEx.Show("反结账成功");
                        // The list is reloaded so the master grid shows the sheet's new status.
                        GetSaleLst();
                    }
                    else
                    {
                        // When dr_no equals "kczt", a failed reversal shows no message.
                        if (posSaleInfo.Result.master.dr_no != "kczt")
                            MessageBoxEx.Show("反结账失败，" + rt.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions anywhere in the reversal are only logged; the user sees no message.
                Log.WriteLog(typeof(FrmSaleQuery), ex);
            }
        }

        private void txtSheetNo_KeyUp(object sender, KeyEventArgs e)
        {
            // Every key release, navigation keys included, restarts at page 1 and runs a full
            // query behind the wait dialog.
            iIndex = 1;
            GetSaleLst();
        }

        private void btnPrintSale_Click(object sender, EventArgs e)
        {
            // Works on the last sheet GetSaleDetail loaded, not on the grid selection directly.
            if (posSaleInfo != null && posSaleInfo.Result != null && posSaleInfo.Result.master != null
                && !string.IsNullOrWhiteSpace(posSaleInfo.Result.master.sheet_no))
            {
                // Only a sheet with pay_status "02" can be reprinted.
                if (posSaleInfo.Result.master.pay_status != "02")
                {
                    MessageBoxEx.Show("当前单据未结账");
                    return;
                }
                bool operResult = false;
                string msg = string.Empty;
                // In PgPrint mode nothing is printed and operResult stays false, so the failure
                // message is shown with an empty reason.
                if (PosConfig.PosInstance.PrintSetup.PrintType != PrintMode.PgPrint)
                {
                    BizPrint bizPrint = new BizPrint();
                    //是否是爱扑云打印机
                    if (PosConfig.PosInstance.PrintSetup.PrintType.ToString().Equals(PrintMode.IpPrintPay.ToString()))
                    {
                        Thread threadPayPrint = new Thread(new ParameterizedThreadStart(new BizPrint().RunIpPayPrint));
                        threadPayPrint.IsBackground = true;
                        threadPayPrint.Start(posSaleInfo.Result);
                        return;
                    }
                    // Other modes print synchronously as a SettlePos receipt, and msg receives the
                    // failure reason.
                    operResult = bizPrint.PrintData(this.posSaleInfo.Result, null, null, ref msg, PrintType.SettlePos);
                }
                if (!operResult)
                {
                    MessageBoxEx.Show("补打收银单失败，原因：" + msg);
                }
                else
                {
                    MessageBoxEx.Show("补打收银单成功");
                }
            }
            else
            {
                MessageBoxEx.Show("请先选择要操作的单据");
            }
        }

        /// <summary>
        /// 补打厨打单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintCook_Click(object sender, EventArgs e)
        {
            if (posSaleInfo != null && posSaleInfo.Result != null && posSaleInfo.Result.master != null
                && !string.IsNullOrWhiteSpace(posSaleInfo.Result.master.sheet_no))
            {
                BizKitchen bizKitchen = new BizKitchen();
                MILELOR.Food.Model.PrintModel.pos_printmasterParam printMaster = new Model.PrintModel.pos_printmasterParam();
                printMaster.sheet_no = posSaleInfo.Result.master.sheet_no;
                // Both the master and the detail print records are set to print_flag "0" for this
                // sheet, and the detail memo marks them as a reprint.
                printMaster.print_flag = "0";

                MILELOR.Food.Model.PrintModel.pos_printdetailParam printDetail = new Model.PrintModel.pos_printdetailParam();
                printDetail.sheet_no = printMaster.sheet_no;
                printDetail.print_memo = "重打";
                printDetail.print_flag = "0";
                //开始更新打印标志
                BizResult rt1 = bizKitchen.UpdateKitchenPrintMaster(printMaster);
                // If the master update fails, the detail update is not attempted.
                if (!rt1.bResult)
                {
                    MessageBoxEx.Show("补打厨打单失败，原因：" + rt1.errMsg);
                    return;
                }
                BizResult rt2 = bizKitchen.UpdateKitchenPrintDetail(printDetail);
                // A failure here leaves the master update already applied.
                if (!rt2.bResult)
                {
                    MessageBoxEx.Show("补打厨打单失败，原因：" + rt2.errMsg);
                    return;
                }
                MessageBoxEx.Show("补打厨打单成功");
            }
            else
            {
                MessageBoxEx.Show("请先选择要操作的单据");
            }
        }

        private void dgvSaleDetail_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The taste grid is cleared first, so a detail row with no tastes shows an empty
                // grid.
                dgvTaste.Rows.Clear();
                if (dgvSaleDetail != null && dgvSaleDetail.Rows.Count > 0 && dgvSaleDetail.CurrentRow != null)
                {
                    int sheetsort = Utils.ToIntEx(dgvSaleDetail.CurrentRow.Cells["colSort"].Value);
                    // Tastes are matched to the current detail line through the hidden colSort
                    // value (sheet_sort) of the loaded sheet.
                    var tastes = posSaleInfo.Result.posTastes.Where(t => t.sheet_sort == sheetsort).ToList();
                    if (tastes.Count > 0)
                        BindTasetGrid(tastes);
                }
            }
            catch (Exception ex)
            {
                // Errors here, such as a load with no Result, are logged at debug level and leave
                // the taste grid empty.
                Log.WriteDebug(typeof(FrmSaleQuery), ex);
            }
        }

        private void chkNoPay_CheckedChanged(object sender, EventArgs e)
        {
            // Any toggle restarts at page 1. DoQuery reads the combination of both checkboxes.
            iIndex = 1;
            GetSaleLst();
        }

        private void chkPay_CheckedChanged(object sender, EventArgs e)
        {
            // Same as chkNoPay: a reload from page 1 with the current checkbox combination.
            iIndex = 1;
            GetSaleLst();
        }
    }
}
