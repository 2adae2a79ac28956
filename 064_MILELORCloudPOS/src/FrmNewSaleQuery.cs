/*
 * Lists sale and return sheets for a date range and shows the selected sheet's goods lines and
 * payments. From that sheet the operator can reprint the receipt, return goods against it, or copy
 * it into a new sale. Data comes from the local store through BizSale, or from the server when the
 * online box is ticked. In online mode a sheet number is required. btnQuery_Click fixes isOnline,
 * then ShowDgvDataList builds the filter and QueryMasterList fills listmaster, picks master and
 * calls ShowDgvData, which loads listdetail, listpospay and vpaySheet. The print, return and copy
 * handlers read those cached fields, so they act on whatever sheet the last query or row click
 * selected. Paging runs QueryMasterList on a worker thread behind a wait dialog. The goods grid's
 * column layout is saved to and restored from FrmNewSaleQuery.cfg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using System.Threading;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Model.BrileNor;
namespace MILELOR.Cloud.POS
{
    public partial class FrmNewSaleQuery : MILELOR.Cloud.POS.Pub.FrmBaseNew
    {
        /// <summary>
        /// 退单标志位(是否有退单，退单返回用)
        /// </summary>
        public bool IsRetItem { get; private set; } = false;
        /// <summary>
        /// 原单号
        /// </summary>
        public string orgSheetNo { get; private set; }
        /// <summary>
        /// 是否为拉出单据调用
        /// </summary>
        public bool isSale { get; set; }

        private string clsNo = string.Empty;
        /// <summary>
        /// RetGoodsNoPay refuses to start a return while this equals SellWay.Z1.
        /// </summary>
        public SellWay sellWay { get; set; }
        /// <summary>
        /// Worker thread created by btnPageQuery_Query for each page change; it runs
        /// QueryMasterList off the UI thread.
        /// </summary>
        private Thread thread = null;
        /// <summary>
        /// Wait dialog shown only while a page change loads; QueryMasterList closes it through
        /// CloseWait in its finally block. RetGoodsPay uses its own local wait dialog instead.
        /// </summary>
        private FrmWait frmWait = null;

        /// <summary>
        /// Sheet number of the current search text or of the last clicked master row. RetGoodsNoPay
        /// sets it to the returned sheet before closing so the caller can read it.
        /// </summary>
        public string sheetNo = string.Empty;
        /// <summary>
        /// Loaded from pos_retamt_today in Load. When it is "1", btnRetGoods_Click lets a sheet
        /// through only if IsTodayAndDeal accepts it.
        /// </summary>
        private string retToday = "0";
        /// <summary>
        /// Loaded from retMoenyToSheet in Load. "0" or "1" routes a return to RetGoodsNoPay and
        /// lets the chk column be toggled. Any other value, including this "2" default, routes to
        /// RetGoodsPay.
        /// </summary>
        private string retsys_val = "2";
        #region 窗体参数
        /// <summary>
        /// 退单操作
        /// </summary>
        public event Action<List<pos_detail>, vip_infoResult, string> AddRetItem;
        /// <summary>
        /// 复制这单
        /// </summary>
        public event Action<List<pos_detail>, vip_infoResult> AddSaleItem;
        //会员信息
        private vip_infoResult vip_info = null;
        /// <summary>
        /// First '&amp;'-separated part of the master's pos_memo, taken from the last sheet that
        /// had one; it is handed to AddRetItem.
        /// </summary>
        private string userId = string.Empty;
        /// <summary>
        /// Set just before the form closes after a goods-only return, so the caller can tell that
        /// path ran.
        /// </summary>
        public bool isNoPayRet = false;
        #endregion

        #region 构造函数
        /// <summary>
        /// Runs after InitializeComponent so the pager and the sum labels exist. The pager starts
        /// at page 1 of 1 until QueryMasterList computes the real page count.
        /// </summary>
        public FrmNewSaleQuery()
        {
            InitializeComponent();
            btnPageQuery.Query += new Action<int>(btnPageQuery_Query);
            btnPageQuery.indexPage = 1;
            btnPageQuery.pageCount = 1;

            SetSheetSumAmtVisible();
        }

        /// <summary>
        /// When true, the sheet total panel is hidden and QueryMasterList stops writing the total
        /// into lblSheetSumAmt.
        /// </summary>
        private bool HideSaleQrySumAmt = false;

        /// <summary>
        /// Operator "1001" skips the check, so the flag stays false and the total stays visible.
        /// For anyone else, the result of the "BR" authorization decides whether the total panel,
        /// label and title are hidden.
        /// </summary>
        private void SetSheetSumAmtVisible()
        {
            if (MILELOR.Cloud.POS.Model.SysPara.operId != "1001")
            {
                HideSaleQrySumAmt = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("BR", "", "");
                this.lblSheetSumAmt.Visible = !HideSaleQrySumAmt;
                this.lblSheetSumAmtTitle.Visible = !HideSaleQrySumAmt;
                this.pnlSheetSum.Visible = !HideSaleQrySumAmt;
            }
        }

        /// <summary>
        /// Maps the hotkeys shown on the buttons (Esc, F5, F4, F2, F3) to their click handlers.
        /// Those handlers ignore sender and e, so forwarding the key event is harmless.
        /// </summary>
        private void FrmSaleQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    btnClose_Click(null, null);
                    break;
                case Keys.F5:
                    btnQuery_Click(sender, e);
                    break;
                case Keys.F4:
                    btnRetGoods_Click(sender, e);
                    break;
                case Keys.F2:
                    btnPrint_Click(sender, e);
                    break;
                case Keys.F3:
                    btnCopy_Click(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Both pickers are reset to today at midnight by formatting the date and parsing it back,
        /// which replaces the designer's fixed date. The search therefore covers only today until
        /// the user changes it.
        /// </summary>
        private void FrmSaleQuery_Load(object sender, EventArgs e)
        {
            dtStartTime.Value = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
            dtEndTime.Value = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
            btnkeybroadQuery.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.KeyBrod;
            // For the fixture trade, colour and size columns are made visible before GetGridStyle
            // runs, so a saved layout can still override their visibility.
            if (MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.A1_Fixture)
            {
                dgvGoodsList.Columns["color_name"].Visible = true;
                dgvGoodsList.Columns["cm_name"].Visible = true;
            }
            // At load time the goods grid has no rows, so the following SaveGridStyle returns
            // without writing the file.
            GetGridStyle();

            SaveGridStyle();

            // Both return settings are read once here and kept for the form's lifetime;
            // btnRetGoods_Click can still force retsys_val to "2".
            retToday = BizSystem.GetValue(SysIds.pos_retamt_today, false);
            retsys_val = BizSystem.GetValue(SysIds.retMoenyToSheet, false);
        }
        #endregion
        #region 数据处理
        /// <summary>
        /// 显示销售单主数据
        /// </summary>
        private void ShowDgvDataList(string key = "")
        {
            // Online lookups fetch by sheet number only, so an empty key is rejected before any
            // filter is built.
            if (cbkIsOnlineQuery.Checked && string.IsNullOrWhiteSpace(key))
            {
                MessageBoxEx.Show(this, "在线查询单号不能为空！", "", false);
                return;
            }
            // The picker dates are widened to full days: start at 00:00:00 and end at 23:59:59.
            // Picking the same day in both gives the whole of that day.
            string startTime = dtStartTime.Value.ToString("yyyy-MM-dd") + " 00:00:00";
            string endTime = dtEndTime.Value.ToString("yyyy-MM-dd") + " 23:59:59";
            pos_masterParam param = new pos_masterParam();
            param.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
            param.branch_no = MILELOR.Cloud.POS.Model.SysPara.BranchNo;
            param.pageIndex = btnPageQuery.indexPage;
            // The sheet-number filter is applied only when the box holds more than whitespace; the
            // untrimmed text is what gets stored.
            if (!string.IsNullOrEmpty(txtQuery.Text.Trim()))
                param.sheet_no = txtQuery.Text;
            param.orderby = " oper_date desc";
            param.pageSize = btnPageQuery.pageSize;
            // The filter is raw condition text. It keeps sheet types 11 and 31, which the return
            // code treats as sales and returns, and appends the date bounds as quoted literals.
            param.otherWhere = " (sheet_type='11' or sheet_type='31')";
            if (!string.IsNullOrEmpty(startTime))
                param.otherWhere += " and oper_date>='" + startTime + "'";
            if (!string.IsNullOrEmpty(endTime))
                param.otherWhere += " and oper_date<='" + endTime + "'";
            //是否只显示自己开的单
            if (MILELOR.Cloud.POS.Model.SysPara.NotDealChangYYY) param.otherWhere += " and oper_id='" + SysPara.operId + "' ";
            // When SysPara.NotDealChangYYY is set, the condition above also limits the list to
            // sheets of the current operator. The key is passed on so QueryMasterList can pick the
            // matching row and use it for online fetching.
            QueryMasterList(param, key);
        }
        /// <summary>
        /// 显示销售单明细数据
        /// </summary>
        private void ShowDgvData(string key = "")
        {
            //清除流水数据
            if (dgvGoodsList.Rows != null || dgvGoodsList.Rows.Count > 0)
                dgvGoodsList.Rows.Clear();
            // Together with the goods grid cleared above, both detail grids are emptied before new
            // data loads.
            if (dgvPaylist.Rows != null || dgvPaylist.Rows.Count > 0)
                dgvPaylist.Rows.Clear();
            // The cached lists are dropped first, so an empty key or a failed load leaves print,
            // return and copy with nothing from the previous sheet.
            listdetail = null;
            listpospay = null;
            vpaySheet = null;

            if (!string.IsNullOrEmpty(key))
            {
                //获取数据
                listdetail = QueryDetail(key);
                // Payments and the voucher sheet are fetched separately. GetVpaySheet returns null
                // in offline mode.
                listpospay = GetPayLst(key);
                vpaySheet = GetVpaySheet(key);
                //显示数据
                ShowData(listdetail, listpospay);
            }
        }
        /// <summary>
        /// 显示数据行
        /// </summary>
        private void ShowData(List<pos_detail> listdetail, List<pos_pay> listpay)
        {
            // Any exception while filling rows is logged and swallowed, which can leave the grids
            // partly filled.
            try
            {
                if (listdetail != null && listdetail.Count > 0)
                {
                    foreach (pos_detail posdetail in listdetail)
                    {
                        // Rows.Add returns the new row's index, so the displayed row number is
                        // index + 1.
                        int n = this.dgvGoodsList.Rows.Add();
                        DataGridViewRow row = this.dgvGoodsList.Rows[n];
                        // The tick mark is only what the user sees. RetGoodsNoPay and the
                        // cell-click toggle read the Tag, so every line starts selected.
                        row.Cells["chk"].Value = " √ ";
                        row.Cells["chk"].Tag = true;
                        row.Cells["rowNo"].Value = n + 1;
                        row.Cells["sheet_type"].Value = BizCommon.GetSheetDetailTyname(posdetail.sell_way);
                        row.Cells["item_subNo"].Value = posdetail.item_subno;
                        row.Cells["item_name"].Value = posdetail.item_name;
                        // Item flags "01" and "02" are formatted as weights; all other lines use
                        // quantity formatting.
                        if (posdetail.item_flag == "01" || posdetail.item_flag == "02")
                        {
                            row.Cells["item_qty"].Value = BizCommon.FormatWeight(Utils.ToDecimal(posdetail.sub_qty));
                        }
                        else
                        {
                            row.Cells["item_qty"].Value = BizCommon.FormatQty(Utils.ToDecimal(posdetail.sub_qty));
                        }
                        row.Cells["item_price"].Value = BizCommon.FormatPrice(Utils.ToDecimal(posdetail.real_prc));
                        // Sports shoes show the item barcode, falling back to the scanned bar when
                        // it is blank. Fixtures with IsShowInputBarCode off show the item barcode.
                        // Everything else shows the scanned bar.
                        if (SysPara.Trade == PosTrade.B6_SportsShoes)
                            row.Cells["input_bar"].Value = string.IsNullOrWhiteSpace(posdetail.item_barcode) ? posdetail.input_bar : posdetail.item_barcode;
                        else if (SysPara.Instance.setupOpSet.IsShowInputBarCode == false && SysPara.Trade == PosTrade.A1_Fixture)
                        {
                            row.Cells["input_bar"].Value = posdetail.item_barcode;
                        }
                        else
                        {
                            row.Cells["input_bar"].Value = posdetail.input_bar;
                        }
                        row.Cells["org_prc"].Value = BizCommon.FormatPrice(Utils.ToDecimal(posdetail.org_prc));
                        row.Cells["color_name"].Value = posdetail.color_name;
                        row.Cells["cm_name"].Value = posdetail.cm_name;
                        row.Cells["color_id"].Value = posdetail.color_id;
                        row.Cells["cm_id"].Value = posdetail.cm_id;
                        row.Cells["sale_Amt"].Value = Utils.ToStringAmtEx(BizCommon.FormatPrice(Utils.ToDecimal(posdetail.real_amt)));
                        row.Cells["saleman"].Value = BizSysOper.GetSaleManName(posdetail.sale_man);
                        // The detail object itself is kept in the hidden pos_detail column;
                        // RetGoodsNoPay reads these objects back to build the return list.
                        row.Cells["pos_detail"].Value = posdetail;
                        // Lines of the current sheet whose own memo differs from the sheet memo
                        // are flagged isDPRemard. This mutates the cached detail objects that
                        // print and copy later use.
                        if (master.sheet_no == posdetail.sheet_no && master.pos_memo != posdetail.sale_memo)
                        {
                            posdetail.isDPRemard = true;
                        }
                    }
                    //整单合计显示
                    int n2 = this.dgvGoodsList.Rows.Add();
                    // The trailing total row has no detail object in pos_detail and no Tag on chk,
                    // which is how RetGoodsNoPay skips it. Quantity and amount are sums over all
                    // lines, for example lines of 2 and 3 show 5.
                    DataGridViewRow rowTotal = this.dgvGoodsList.Rows[n2];
                    rowTotal.Cells["rowNo"].Value = "合计";
                    rowTotal.Cells["item_qty"].Value = BizCommon.FormatQty(listdetail.Sum(x => x.sub_qty).Value);
                    rowTotal.Cells["sale_Amt"].Value = Utils.ToStringAmtEx(BizCommon.FormatPrice(listdetail.Sum(x => x.real_amt).Value));
                }
                // Payment rows are numbered the same way, as index + 1.
                if (listpay != null && listpay.Count > 0)
                {
                    foreach (pos_pay pospay in listpay)
                    {
                        int n = this.dgvPaylist.Rows.Add();
                        DataGridViewRow row = this.dgvPaylist.Rows[n];
                        row.Cells["rwno"].Value = n + 1;
                        row.Cells["pay_way"].Value = BizCommon.GetPos_PayWayName(pospay.pay_way, "");
                        row.Cells["pay_type"].Value = BizCommon.GetPayTypeName(pospay.pay_type);
                        row.Cells["pay_amt"].Value = Utils.ToStringAmtEx(BizCommon.FormatPrice(Utils.ToDecimal(pospay.pay_amt)));
                        // Payment times are normalised by UtilityHandler.ToDateTime and shown with
                        // seconds.
                        row.Cells["oper_date"].Value = Convert.ToDateTime(UtilityHandler.ToDateTime(pospay.oper_date)).ToString("yyyy-MM-dd HH:mm:ss");
                        row.Cells["card_no"].Value = pospay.card_no;
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteDebug(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 查询销售单数据
        /// </summary>
        private void QueryMasterList(pos_masterParam param, string key = "")
        {
            // Called on the UI thread from ShowDgvDataList and on a worker thread from paging.
            // Every grid change therefore goes through dgvSaleMaster.Invoke, while the data fetch
            // itself runs on the calling thread.
            List<pos_master> masterLst = new List<pos_master>();
            try
            {
                // The selection state is cleared first, so a failed query leaves no stale master
                // for the button handlers.
                master = null;
                sheetNo = string.Empty;
                listmaster = null;
                string startTime = dtStartTime.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                string endTime = dtEndTime.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                // Holds the total row count used for paging. Online results are treated as a count
                // of 1, which keeps them on a single page.
                int list = 0;
                // The online branch ignores param and its filter; it fetches by key alone.
                if (isOnline)
                {
                    BizResultPlus<pos_master> result = bizsale.GetOnLineposMaster(key);
                    if (result.bResult)
                    {
                        masterLst = result.Lst;
                        listmaster = masterLst;
                        list = 1;
                    }
                    else
                    {
                        // On online failure the message is shown and the method returns; the
                        // finally block still closes any wait dialog.
                        MessageBoxEx.Show(result.errMsg, "", false);
                        return;
                    }
                }
                else
                {
                    BizSale bizSale = new BizSale();
                    masterLst = bizSale.MasterQuery(param, param.otherWhere);
                    listmaster = masterLst;
                    // The local branch asks for the total matching count separately from the page
                    // of rows.
                    list = bizSale.GetSaleTotal(param);
                }
                // The page count is the total divided by the page size, rounded up: 2500 rows at
                // 1000 per page gives 2 remainder 500, so 3 pages; 2000 rows gives exactly 2. A
                // total that fits one page resets both page count and current page to 1.
                if (list > this.btnPageQuery.pageSize)
                {
                    btnPageQuery.pageCount = list % btnPageQuery.pageSize == 0 ? (list / btnPageQuery.pageSize) : (list / btnPageQuery.pageSize) + 1;
                }
                else
                {
                    btnPageQuery.pageCount = btnPageQuery.indexPage = 1;
                }
                //节省页面显示时间
                dgvSaleMaster.Invoke(new ThreadStart(() =>
                {
                    //清除销售单数据，显示数据行
                    this.dgvSaleMaster.Rows.Clear();
                    // The master grid is cleared above; both detail grids are also cleared so no
                    // lines from an earlier sheet remain while the new list is drawn.
                    this.dgvPaylist.Rows.Clear();
                    this.dgvGoodsList.Rows.Clear();
                    if (this.listmaster != null && this.listmaster.Count > 0)
                    {
                        int i = 1;
                        string retStr = string.Empty;
                        foreach (pos_master posMaster in listmaster)
                        {
                            retStr = string.Empty;//重新赋值
                            int n = this.dgvSaleMaster.Rows.Add();
                            DataGridViewRow row = this.dgvSaleMaster.Rows[n];
                            // Row numbers continue across pages: on page 2 with 1000 per page, the
                            // first row shows 1001.
                            row.Cells["row_No"].Value = (this.btnPageQuery.indexPage - 1) * this.btnPageQuery.pageSize + i;
                            // Only a sale sheet (type 11) whose ret_flag is "1" gets the 已退 mark;
                            // return sheets stay blank.
                            if (posMaster.sheet_type == "11" && posMaster.ret_flag == "1")
                            {
                                retStr = "已退";
                            }
                            row.Cells["state"].Value = retStr; //已退单
                            row.Cells["OrderNo"].Value = posMaster.sheet_no;
                            row.Cells["colVipNo"].Value = posMaster.vip_no;
                            row.Cells["saleTime"].Value = Convert.ToDateTime(posMaster.oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                            // The master object rides on the row Tag.
                            row.Tag = posMaster;
                            i++;
                        }
                        // The total is the sum of real_amt over the rows of this page only, not
                        // over all pages.
                        if (this.HideSaleQrySumAmt == false)
                        {
                            this.lblSheetSumAmt.Text = Utils.ToDecimal(listmaster.Sum(t => t.real_amt)).ToString("0.00");
                        }
                    }


                }));
                // With a key, the first sheet whose number contains the key as a substring is
                // selected; otherwise the first row, the newest given the oper_date desc order
                // from ShowDgvDataList.
                if (listmaster.Count > 0)
                {
                    if (!string.IsNullOrEmpty(key))
                        master = listmaster.Where(t => !string.IsNullOrEmpty(t.sheet_no) && t.sheet_no.Contains(key)).FirstOrDefault();
                    else
                        master = listmaster.FirstOrDefault();
                }
                // A second UI-thread pass shows the memo and loads the detail of the chosen sheet.
                // In online mode the detail requests run inside this Invoke, on the UI thread.
                dgvSaleMaster.Invoke(new ThreadStart(() =>
                {
                    if (this.master != null && !string.IsNullOrEmpty(master.sheet_no))
                    {
                        if (!string.IsNullOrEmpty(this.master.pos_memo) && this.master.pos_memo != "")
                        {
                            // Memos are cut to 18 characters: a 25-character memo shows its first
                            // 18 after the prefix.
                            if (this.master.pos_memo.Length < 18)
                                lblPosMemo.Text = "整单备注：" + this.master.pos_memo ;
                            else
                                lblPosMemo.Text = "整单备注：" + this.master.pos_memo.Substring(0, 18);
                        }
                        else
                        {
                            lblPosMemo.Text = "";
                        }
                        ShowDgvData(this.master.sheet_no);
                    }
                    else
                    {
                        if (dgvGoodsList.Rows != null || dgvGoodsList.Rows.Count > 0)
                            dgvGoodsList.Rows.Clear();
                        if (dgvPaylist.Rows != null || dgvPaylist.Rows.Count > 0)
                            dgvPaylist.Rows.Clear();
                        // When no sheet matches, the search text is cleared so the next query is
                        // not filtered by it.
                        this.txtQuery.Text = "";
                    }
                }));
            }
            catch (Exception e)
            {
                MILELOR.Utility.Log.WriteDebug(this.GetType(), e);

            }
            finally
            {
                // Runs on every path, including the early return and exceptions, so a paging wait
                // dialog does not stay open.
                CloseWait();
            }
        }
        /// <summary>
        /// frmWait is only set by paging, so the null check covers calls from the other paths;
        /// errors from closing are ignored.
        /// </summary>
        public void CloseWait()
        {
            try
            {
                frmWait?.FormClose();
            }
            catch { }
        }
        /// <summary>
        /// Delegates to the click handler so any change of current row reloads that sheet's detail.
        /// </summary>
        private void dgvSaleMaster_SelectionChanged(object sender, EventArgs e)
        {
            dgvSaleMaster_Click(sender, e);
        }

        /// <summary>
        /// Key navigation in the master grid reloads the detail through the click handler; KeyUp
        /// does the same, so one key press triggers both.
        /// </summary>
        private void dgvSaleMaster_KeyDown(object sender, KeyEventArgs e)
        {
            dgvSaleMaster_Click(sender, e);
        }

        private void dgvSaleMaster_KeyUp(object sender, KeyEventArgs e)
        {
            dgvSaleMaster_Click(sender, e);
        }
        /// <summary>
        /// 查询销售单明细
        /// </summary>
        private List<pos_detail> QueryDetail(string sheet_no)
        {
            // Returns null when the request fails or throws. Callers pass the result on to
            // ShowData, which skips a null list.
            List<pos_detail> list = null;
            BizItemInfo bizItemInfo = new BizItemInfo();
            try
            {
                if (isOnline)//在线查询
                {
                    // Online request pattern shared with GetVpaySheet and GetPayLst: the request
                    // is serialised to JSON, passed through IOEDString.Request with the first 8
                    // characters of SysPara.Key, and sent with an MD5 of that result. A key
                    // shorter than 8 characters throws here, and the catch below logs it.
                    SaleMasterParam message = new SaleMasterParam()
                    {
                        softId = SysPara.softid,
                        sheetNo = sheet_no,
                        branchNo = SysPara.BranchNo
                    };
                    string reqContent = JsonHelp.ToString(message);
                    string reJson = IOEDString.Request(reqContent, SysPara.Key.Substring(0, 8));
                    string md5 = HashEncode.GetMD5(reJson); //取得MD5 计算 
                    Result result = PosProxy.NetRequest(Condition.QueryPOSDetailBySheetNo, reJson, md5, SysPara.Key);
                    if (result.bResult)
                    {
                        // The response is wrapped twice: the outer oResult holds the JSON of an
                        // inner Result, whose oResult holds the detail list.
                        result = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult));
                        list = JsonHelp.ToObject<List<pos_detail>>(Utils.ToStringEx(result.oResult));
                        // Server lines are then filled in from the local item table.
                        GetLocalPosDetail(list, bizItemInfo);
                    }
                    else
                    {
                        // Whatever the server reported is replaced by a fixed network-failure text
                        // before it is shown.
                        result.errMsg = "网络连接失败！";
                        MessageBoxEx.Show(this, result.errMsg, "", false);
                    }
                }
                else
                {
                    //离线查询
                    BizSale bizSale = new BizSale();
                    pos_detailParam param = new pos_detailParam();
                    param.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
                    param.sheet_no = sheet_no;
                    list = bizSale.DetailQuery(param);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteDebug(this.GetType(), ex);
            }
            return list;
        }
        /// <summary>
        /// 给pos_detail赋值品名，货号，品牌，商品标志，会员价
        /// </summary>
        private void GetLocalPosDetail(List<pos_detail> ret, BizItemInfo itemInfo)
        {
            // Each line is looked up by item_id in the local item data. Lines found locally take
            // their name, item number, brand, item flag and member price from it; lines not found
            // keep the server values.
            if (ret == null || itemInfo == null) return;
            for (int i = 0; i < ret.Count; i++)
            {
                bi_item item_temp = itemInfo.GetItemInfo2(Utils.ToStringEx(ret[i].item_id));
                if (item_temp != null)
                {
                    ret[i].item_name = item_temp.item_name;
                    ret[i].item_subno = item_temp.item_subno;
                    ret[i].brand_no = item_temp.brand_no;
                    ret[i].item_flag = item_temp.item_flag;
                    ret[i].vip_prc = item_temp.vip_prc;
                }
            }
        }
        /// <summary>
        /// 查询云店委托单通卡
        /// </summary>
        private pos_t_vpay_sheet GetVpaySheet(string sheetNo)
        {
            // In offline mode, or when the inner payload is empty, this returns null. Errors are
            // logged through WriteLog and also yield null.
            pos_t_vpay_sheet vpaySheet = null;
            try
            {
                if (isOnline)
                {
                    SaleMasterParam masterParam = new SaleMasterParam()
                    {
                        softId = SysPara.softid,
                        branchNo = SysPara.BranchNo,
                        sheetNo = sheetNo
                    };
                    string reqContent = JsonHelp.ToString(masterParam);
                    string reJson = IOEDString.Request(reqContent, SysPara.Key.Substring(0, 8));
                    string md5 = HashEncode.GetMD5(reJson); //取得MD5 计算 
                    Result result = PosProxy.NetRequest(Condition.GetPosTVpaySheet, reJson, md5, SysPara.Key);
                    if (result.bResult)
                    {
                        result = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult));
                        string str = Utils.ToStringEx(result.oResult);
                        if (!string.IsNullOrEmpty(str) && str != "")
                        {
                            vpaySheet = JsonHelp.ToObject<pos_t_vpay_sheet>(str);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return vpaySheet;
        }
        /// <summary>
        /// 查询付款明细
        /// </summary>
        private List<pos_pay> GetPayLst(string sheetNo)
        {
            // Starts as an empty list, so a failed online request returns an empty list rather
            // than null. There is no try block here, so exceptions reach ShowDgvData's caller.
            List<pos_pay> payLst = new List<pos_pay>();
            if (isOnline)
            {
                SaleMasterParam message = new SaleMasterParam()
                {
                    softId = SysPara.softid,
                    branchNo = SysPara.BranchNo,
                    sheetNo = sheetNo
                };
                string reqContent = JsonHelp.ToString(message);
                string reJson = IOEDString.Request(reqContent, SysPara.Key.Substring(0, 8));
                string md5 = HashEncode.GetMD5(reJson); //取得MD5 计算 
                Result result = PosProxy.NetRequest(Condition.QueryPosPayByMasterSheetNo, reJson, md5, SysPara.Key);
                if (result.bResult)
                {
                    result = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult));
                    payLst = JsonHelp.ToObject<List<pos_pay>>(Utils.ToStringEx(result.oResult));
                }
                else
                {
                    result.errMsg = "网络连接失败！";
                    MessageBoxEx.Show(this, result.errMsg, "", false);
                }
            }
            else
            {
                // Offline payments come from the local pay table by sheet number.
                payLst = BizPay.Select(sheetNo);
            }
            return payLst;
        }
        #endregion

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Simpler binding that fills only row number, sheet number and a date without time, with
        /// the master on the Tag; the state and member columns stay empty.
        /// </summary>
        private void BindSaleMasterGrid(List<pos_master> masterLst)
        {
            if (dgvSaleMaster.Rows != null)
                dgvSaleMaster.Rows.Clear();
            int i = 1;
            foreach (pos_master posMaster in masterLst)
            {
                int n = this.dgvSaleMaster.Rows.Add();
                DataGridViewRow row = this.dgvSaleMaster.Rows[n];
                row.Cells["row_No"].Value = (this.btnPageQuery.indexPage - 1) * this.btnPageQuery.pageSize + i;
                row.Cells["OrderNo"].Value = posMaster.sheet_no;
                row.Cells["saleTime"].Value = Convert.ToDateTime(posMaster.oper_date).ToString("yyyy-MM-dd");
                row.Tag = posMaster;
                i++;
            }
        }

        /// <summary>
        /// 点击查询按钮
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Each new search starts from page 1.
            btnPageQuery.indexPage = 1;
            sheetNo = string.Empty;

            // sheetNo was just cleared, so this always takes the trimmed search text.
            if (string.IsNullOrEmpty(sheetNo))
            {
                sheetNo = txtQuery.Text.Trim();
            }
            if (cbkIsOnlineQuery.Checked && string.IsNullOrWhiteSpace(sheetNo))
            {
                MessageBoxEx.Show(this, "在线查询单号不能为空！", "", false);
                return;
            }
            // The online/offline mode is fixed here, at query time. Row clicks and detail loads
            // use this stored mode, not the checkbox's current state.
            isOnline = cbkIsOnlineQuery.Checked;
            if (!string.IsNullOrEmpty(sheetNo))
                ShowDgvDataList(sheetNo);
            else
                ShowDgvDataList("");

        }

        /// <summary>
        /// 查询
        /// </summary>
        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same query as F5.
            if (e.KeyCode == Keys.Return)
            {
                btnQuery_Click(sender, e);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // TopMost is turned off so the authorization and result dialogs can appear in
                // front; the finally block turns it back on.
                this.TopMost = false;
                MILELOR.Cloud.POS.BLL.BizPrintTD bpd = new BizPrintTD();
                // Reprinting needs the "A2" authorization; a refusal returns silently.
                bool s = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("A2", "", "");
                if (!s)
                {
                    return;
                }
                vip_infoResult vipInfo = null;
                // A sheet must be selected and carry a softid; otherwise nothing is printed and no
                // message is shown.
                if (master == null || string.IsNullOrWhiteSpace(master.softid)) return;
                string returnPayContent = string.Empty;
                // With member networking on, the member is looked up and its number and internal
                // id are copied onto the cached master for the printout.
                if (SysPara.VipNet && !string.IsNullOrWhiteSpace(master.vip_no))
                {
                    BizVipInfo bizVipInfo = new BizVipInfo();
                    List<vip_infoResult> vips = bizVipInfo.GetVipInfos(master.vip_no);
                    if (vips != null && vips.Count > 0)
                    {
                        vipInfo = vips[0];
                        master.card_no = vipInfo.vip_no;
                        master.vipin_id = vipInfo.vipin_id;
                    }
                }
                // Discount for the receipt: lines with a nonzero item_id add org_amt to the total
                // and real_amt to the paid amount. Lines with item_id 0 add real_amt to both, so
                // they add no discount. For example, a line with org 100 and real 80 plus an
                // item-0 line of 5 gives 105 − 85 = 20.
                if (listdetail != null && listdetail.Count > 0)
                {
                    decimal totalAmt = decimal.Zero;
                    decimal reaAmt = decimal.Zero;
                    foreach (var x in listdetail)
                    {
                        if (Utils.ToIntEx(x.item_id) != 0)
                        {
                            totalAmt += x.org_amt.Value;
                            reaAmt += x.real_amt.Value;
                        }
                        if (Utils.ToIntEx(x.item_id) == 0)
                        {
                            totalAmt += x.real_amt.Value;
                            reaAmt += x.real_amt.Value;
                        }

                    }
                    master.yhAmt = totalAmt - reaAmt;
                }

                // roundAmt is the sum of payments whose pay_type is "04" or "05".
                if (listpospay != null && listpospay.Count > 0)
                    master.roundAmt = listpospay.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);

                if (SysPara.VipNet)//联网状态
                {
                    // A sheet with an org_sheet is looked up as an order to fetch the customer
                    // address and receiver number for the receipt; any failure is swallowed and
                    // printing goes on without them.
                    if (!string.IsNullOrEmpty(master.org_sheet) && master.org_sheet.Trim() != "")  //提货单号
                    {
                        PosOrderParam param = new PosOrderParam();
                        BizSaleOrder orderbll = new BizSaleOrder();
                        try
                        {
                            param.sheetNo = master.org_sheet;
                            param.branchNo = SysPara.BranchNo;
                            Result res = orderbll.Select(param);
                            if (res.bResult && res.oResult != null)
                            {
                                selectPosMasterOrderResult result = JsonHelp.ToObject<selectPosMasterOrderResult>(Utils.ToStringEx(res.oResult));
                                if (result != null && result.pos_orderDetailList != null && result.pos_orderDetailList.Count > 0)
                                {
                                    master.cust_addr = result.pos_orderDetailList.Select(p => p.cust_addr).FirstOrDefault();
                                    master.receiver_no= result.pos_orderDetailList.Select(p => p.receiver_no).FirstOrDefault();
                                }
                            }

                        }
                        catch { }
                    }
                }
                // Receipt lines with package items expanded. They are built only when some line
                // has IsTJDBOnlyShowMain, and only PrintDataBak receives them.
                List<pos_detail> lsitdpcopy = new List<pos_detail>();

                bool onlyShowSPDetail = false;
                var iteminfo = listdetail.Find(p => p.IsTJDBOnlyShowMain);
                if (iteminfo != null) onlyShowSPDetail = true;

                if (onlyShowSPDetail)
                {
                    foreach (pos_detail dp in listdetail)
                    {
                        // count restarts at 1 for every original line, so sheet_sort in the copy
                        // list restarts per line.
                        int count = 1;
                        if (dp.IsTJDBOnlyShowMain)
                        {
                            var listSpecDp = bizsale.GetSpecPagDetail(dp.sheet_no, dp.sheet_sort, dp.pack_no);
                            if (listSpecDp?.Count > 0)
                            {
                                // Each package component is repeated once per unit of the absolute
                                // quantity. A line of −2 (a return) with 3 components yields 6
                                // lines numbered 1 to 6, and a quantity of 1.5 gives 2 repetitions
                                // because the loop runs while i < 1.5.
                                for (int i = 0; i < Math.Abs(Utils.ToDecimal(dp.sub_qty)); i++)
                                {
                                    foreach (var specDp in listSpecDp)
                                    {
                                        pos_detail pdetail = new pos_detail();
                                        pdetail.softid = Utils.ToStringEx(specDp.softid);
                                        pdetail.sheet_no = dp.sheet_no;
                                        pdetail.sheet_sort = count;
                                        pdetail.oper_date = specDp.oper_date;
                                        pdetail.item_id = specDp.item_id;
                                        pdetail.input_bar = specDp.input_bar;
                                        pdetail.sell_way = specDp.sell_way;
                                        pdetail.unit_type = specDp.unit_type;
                                        pdetail.unit_no = specDp.unit_no;

                                        pdetail.unit_pack = specDp.unit_pack;
                                        pdetail.sub_qty = specDp.sub_qty;
                                        pdetail.org_prc = specDp.org_prc;
                                        pdetail.real_prc = specDp.real_prc;
                                        pdetail.org_amt = specDp.org_amt;
                                        pdetail.real_amt = specDp.real_amt;
                                        pdetail.spec_type = specDp.spec_type;
                                        pdetail.spec_sheet = specDp.spec_sheet;
                                        pdetail.vip_integral = specDp.vip_integral;

                                        pdetail.sale_man = specDp.sale_man;
                                        pdetail.ml_amt = specDp.ml_amt;
                                        pdetail.power_id = specDp.power_id;
                                        pdetail.cost_prc = specDp.cost_prc;
                                        pdetail.cost_amt = specDp.cost_amt;
                                        pdetail.sale_memo = specDp.sale_memo;
                                        pdetail.item_subno = specDp.item_subno;
                                        pdetail.item_name = specDp.item_name;
                                        pdetail.is_itemcs = specDp.is_itemcs;
                                        pdetail.is_print = specDp.is_print;

                                        pdetail.item_size = specDp.item_size;
                                        pdetail.cls_no = specDp.cls_no;
                                        pdetail.color_id = specDp.color_id;
                                        pdetail.cm_id = specDp.cm_id;
                                        pdetail.color_name = specDp.color_name;
                                        pdetail.cm_name = specDp.cm_name;
                                        pdetail.pack_no = specDp.pack_no;
                                        pdetail.round_amt = specDp.round_amt;
                                        pdetail.tmpitem_flag = specDp.tmpitem_flag;
                                        pdetail.tmpitem_name = specDp.tmpitem_name;

                                        pdetail.item_flag = specDp.item_flag;
                                        pdetail.brand_no = specDp.brand_no;
                                        pdetail.oper_handle = specDp.oper_handle;
                                        pdetail.vip_prc = specDp.vip_prc;
                                        pdetail.item_barcode = specDp.item_barcode;

                                        pdetail.add_amt = specDp.add_amt;

                                        lsitdpcopy.Add(pdetail);

                                        count++;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Non-package lines are copied with Utils.CopyValue and given the next
                            // sheet_sort.
                            pos_detail pdetail = Utils.CopyValue<pos_detail, pos_detail>(dp);
                            pdetail.sheet_sort = count;
                            lsitdpcopy.Add(pdetail);
                            count++;

                        }
                    }
                }

                bool isPrintOK = false;
                bool isNormal = false;

                // The normal receipt prints only when a printer name is set and IsNormalPrint is
                // on.
                if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.Instance.setupPrintSet.PrinterName)) isNormal = false;

                else if (!MILELOR.Cloud.POS.Model.SysPara.Instance.setupPrintSet.IsNormalPrint) isNormal = false;
                else
                {
                    isNormal = true;
                }

                if (isNormal)
                {
                    // A fixture shop with IsPrintNameOnlyRow uses PrintData without the expanded
                    // list; every other case uses PrintDataBak with lsitdpcopy.
                    if (MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.A1_Fixture && MILELOR.Cloud.POS.Model.SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                        isPrintOK = this.bizSale.PrintData(this.master, this.listdetail, this.listpospay, vipInfo, null, null, ref returnPayContent, PrintType.Sale, null, null);
                    else
                        isPrintOK = this.bizSale.PrintDataBak(this.master, this.listdetail, this.listpospay, vipInfo, null, null, ref returnPayContent, PrintType.Sale, lsitdpcopy, null);
                }


                bool isPrintOkTD = false;

                // The TD printer runs only when its name is set and IsTDPrint is on.
                if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.Instance.setupPrintSet.TDPrintName)) isPrintOkTD = false;

                else if (!MILELOR.Cloud.POS.Model.SysPara.Instance.setupPrintSet.IsTDPrint) isPrintOkTD = false;
                else
                {
                    isPrintOkTD = true;
                }

                if (isPrintOkTD)
                {

                    // A copy count of zero or less is raised to 1 and written back to the shared
                    // print settings.
                    if (SysPara.Instance.setupPrintSet.TDPrintNum <= 0) SysPara.Instance.setupPrintSet.TDPrintNum = 1;

                    // The loop overwrites isPrintOK on each copy, so only the last TD print
                    // counts. With normal printing on, that result is ANDed with the sale print
                    // result. For example, a failed sale print reports failure even if every TD
                    // copy printed.
                    bool isSaleOK = isPrintOK;
                    for (int i = 0; i < SysPara.Instance.setupPrintSet.TDPrintNum; i++)
                        isPrintOK = bpd.TDPrintData(this.master, this.listdetail, this.listpospay, vipInfo, ref returnPayContent) && (!isNormal || isSaleOK);
                }

                // If neither printer is enabled, isPrintOK stays false and the failure message is
                // shown. Any reason collected in returnPayContent is added to it.
                if (!isPrintOK)
                {
                    if (string.IsNullOrWhiteSpace(returnPayContent))
                        MessageBoxEx.Show(this, "重打小票失败", "", false);
                    else
                        MessageBoxEx.Show(this, "重打小票失败，失败原因：" + returnPayContent, "", false);
                }
                else
                    MessageBoxEx.Show(this, "重打小票成功", "", false);
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; no message reaches the operator.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                this.TopMost = true;
            }

        }

        #region 在线离线查询切换

        /// <summary>
        /// Toggling the mode reruns the query. Ticking it with an empty search box only shows the
        /// message and keeps the previous mode.
        /// </summary>
        private void cbkIsOnlineQuery_CheckedChanged(object sender, EventArgs e)
        {
            this.btnQuery_Click(null, null);
        }

        private void dgvSaleMaster_Click(object sender, EventArgs e)
        {
            // The sheet number comes from the current cell's row. In offline mode the master is
            // fetched again from the local store; in online mode it is taken from the list the
            // last query returned.
            if (dgvSaleMaster.Rows.Count > 0)
            {
                sheetNo = Utils.ToStringEx(this.dgvSaleMaster.Rows[this.dgvSaleMaster.CurrentCell.RowIndex].Cells["OrderNo"].Value);
                if (!this.isOnline)
                {
                    MILELOR.Cloud.POS.Model.pos_masterParam masterParam = new MILELOR.Cloud.POS.Model.pos_masterParam();
                    masterParam.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
                    masterParam.sheet_no = sheetNo;
                    master = this.bizSale.MasterQuery(masterParam).ToList().FirstOrDefault();

                }
                else
                    master = listmaster.FirstOrDefault(t => t.sheet_no == sheetNo);
                if (this.master != null)
                {
                    // Same 18-character memo cut as in QueryMasterList.
                    if (!string.IsNullOrEmpty(this.master.pos_memo) && this.master.pos_memo != "")
                    {
                        if (this.master.pos_memo.Length < 18)
                            lblPosMemo.Text = "整单备注：" + this.master.pos_memo;
                        else
                            lblPosMemo.Text = "整单备注：" + this.master.pos_memo.Substring(0, 18);
                    }
                    else
                    {
                        lblPosMemo.Text = "";
                    }
                    // vip_info is only overwritten when a member is found, so a sheet without one
                    // keeps the member from the previously handled sheet.
                    if (SysPara.VipNet && !string.IsNullOrWhiteSpace(this.master.vip_no))
                    {
                        BizVipInfo bizVipInfo = new BizVipInfo();
                        List<vip_infoResult> temp = bizVipInfo.GetVipInfos(this.master.vip_no);
                        if (temp != null && temp.Count > 0)
                        {
                            this.vip_info = temp[0];
                        }
                    }
                    // The part of pos_memo before the first '&' is taken as userId: "A12&note"
                    // gives "A12". A memo without '&' leaves userId unchanged.
                    if (master?.pos_memo?.Contains("&") == true)
                    {
                        var remarks = master?.pos_memo.Split('&');
                        userId = remarks[0];
                    }
                }
                // The detail is loaded even when no master was found; ShowData then compares
                // against a null master.
                ShowDgvData(sheetNo);
            }
        }
        #endregion

        private void txtPageSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.ShowDgvDataList("");
            }
        }

        /// <summary>
        /// The first list is loaded once the form is visible; isOnline is still false, so this is a
        /// local query for today.
        /// </summary>
        private void FrmNewSaleQuery_Shown(object sender, EventArgs e)
        {
            this.ShowDgvDataList("");
        }
        #region 分页查询
        /// <summary>
        /// The pager's own indexPage is used for the query; the argument is only checked to be
        /// positive. The filter here holds only sheet type and date range, without the sheet-number
        /// text or the own-sheets restriction that ShowDgvDataList adds.
        /// </summary>
        void btnPageQuery_Query(int indexPage)
        {
            try
            {
                string startTime = dtStartTime.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                string endTime = dtEndTime.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                if (indexPage > 0)
                {

                    pos_masterParam param = new pos_masterParam();
                    param.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
                    param.branch_no = MILELOR.Cloud.POS.Model.SysPara.BranchNo;
                    param.pageIndex = btnPageQuery.indexPage;
                    param.orderby = "oper_date desc";
                    param.pageSize = btnPageQuery.pageSize;
                    param.otherWhere = "(sheet_type='11' or sheet_type='31')";
                    if (!string.IsNullOrEmpty(startTime))
                        param.otherWhere += " and oper_date>='" + startTime + "'";
                    if (!string.IsNullOrEmpty(endTime))
                        param.otherWhere += " and oper_date<='" + endTime + "'";
                    // QueryMasterList runs on this background thread; its grid updates are
                    // marshalled back through Invoke.
                    thread = new Thread(new ThreadStart(() =>
                    {
                        //获取分页信息，更新主单列表 销售单
                        QueryMasterList(param, "");

                    }));
                    // 设置线程为后台模式
                    thread.IsBackground = true;
                    frmWait = new FrmWait("加载中，请稍等...");
                    // The thread starts from the dialog's Shown event, so the dialog is visible
                    // before work begins. ShowDialog blocks until CloseWait closes it at the end
                    // of QueryMasterList.
                    frmWait.Shown += (s, ev) => thread.Start();
                    frmWait.ShowDialog();
                }
                else
                {
                    MessageBoxEx.Show(this, "页数不正确", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSelItemInfo), ex);
            }
        }
        #endregion

        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            // Opens the on-screen numeric keyboard bound to the search box.
            ShowKeyBorard.ShowNum(this, txtQuery);
        }

        #region 表格样式
        /// <summary>
        /// 保存商品列表样式
        /// </summary>
        private void SaveGridStyle()
        {
            try
            {
                // The flag is false while GetGridStyle applies a saved layout, so the width and
                // order events raised then do not write a half-applied layout back.
                if (!isSaveGridStyle) return;
                // The row height is taken from the first row, so nothing is saved while the grid
                // is empty.
                if (dgvGoodsList == null || dgvGoodsList.Rows.Count <= 0) return;
                DataGridViewStyleEx gridStyle = new DataGridViewStyleEx();
                gridStyle.RowHeight = dgvGoodsList.Rows[0].Height;
                gridStyle.DataGridViewColumns = new List<DataGridViewColumnEx>();
                foreach (DataGridViewColumn column in dgvGoodsList.Columns)
                {
                    DataGridViewColumnEx columnEx = new DataGridViewColumnEx();
                    columnEx.Name = column.Name;
                    // Each column's name, display order, width, header text and visibility are
                    // stored; the file is rewritten on every call and write errors are ignored.
                    columnEx.Sort = column.DisplayIndex;
                    columnEx.Weight = column.Width;
                    columnEx.DisplayName = column.HeaderText;
                    columnEx.Show = column.Visible;
                    gridStyle.DataGridViewColumns.Add(columnEx);
                }
                MILELOR.Utility.Xml.SaveConfig<DataGridViewStyleEx>(gridStyle, string.Empty, "FrmNewSaleQuery.cfg");
            }
            catch { }
        }

        /// <summary>
        /// 读取商品列表样式
        /// </summary>
        private void GetGridStyle()
        {
            try
            {
                // Saved entries are matched to columns by name. Columns without an entry keep
                // their designer settings, and entries for unknown names are ignored.
                DataGridViewStyleEx gridStyle = MILELOR.Utility.Xml.LoadCoinfig<DataGridViewStyleEx>("FrmNewSaleQuery.cfg");
                if (gridStyle != null)
                {
                    isSaveGridStyle = false;
                    foreach (DataGridViewColumn column in dgvGoodsList.Columns)
                    {
                        foreach (DataGridViewColumnEx columnEx in gridStyle.DataGridViewColumns)
                        {
                            if (column.Name == columnEx.Name)
                            {
                                column.DisplayIndex = columnEx.Sort;
                                column.Width = columnEx.Weight;
                                column.Visible = columnEx.Show;
                                break;
                            }
                        }
                    }
                }
                // Saving is enabled again here, also when no file exists. If loading throws, the
                // catch leaves the flag false and later layout changes are not saved.
                isSaveGridStyle = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmStockQuery), ex);
            }
        }

        private void dgvGoodsList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Width changes save at once; SaveGridStyle checks the flag itself.
            SaveGridStyle();
        }

        private void dgvGoodsList_RowHeightChanged(object sender, DataGridViewRowEventArgs e)
        {
            SaveGridStyle();
        }

        private void dgvGoodsList_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (isSaveGridStyle)
                SaveGridStyle();
        }
        #endregion

        #region 退货
        /// <summary>
        /// 按单退货
        /// </summary>
        private void btnRetGoods_Click(object sender, EventArgs e)
        {
            try
            {
                // A sheet must be selected first; the "BA" authorization follows, and practice
                // mode blocks every return.
                if (master == null) return;
                #region 权限认证
                bool i = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("BA", "", "");
                if (!i)
                {
                    return;
                }
                #endregion
                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                    return;
                }

                if (master != null)
                {
                    string _sheet_no = master.sheet_no;
                    string _softid = master.softid;
                    // The return state is checked again in case another terminal already returned
                    // the sheet. A hit marks the cached master, so later clicks stop at the next
                    // check.
                    if (bizsale.GetIsRetSheet(_sheet_no))
                    {
                        master.ret_flag = "1";
                    }
                    if (master.ret_flag == "1")
                    {
                        MessageBoxEx.Show("此单已退货!", "", false);
                        return;
                    }
                    // Type 31 sheets are returns themselves and cannot be returned.
                    if (master.sheet_type == "31")
                    {
                        MessageBoxEx.Show("此单是退货单，无法退货!", "", false);
                        return;
                    }
                    if (SysPara.VipNet && !string.IsNullOrWhiteSpace(master.vip_no))
                    {
                        BizVipInfo bizVipInfo = new BizVipInfo();
                        List<vip_infoResult> temp = bizVipInfo.GetVipInfos(master.vip_no);
                        if (temp != null && temp.Count > 0)
                        {
                            this.vip_info = temp[0];
                        }
                    }
                    // Member and userId are refreshed here because the goods-only path passes both
                    // to AddRetItem.
                    if (master?.pos_memo?.Contains("&") == true)
                    {
                        var remarks = master?.pos_memo.Split('&');
                        userId = remarks[0];
                    }
                    //判断是否是当天未交班的单
                    bool temp1 = bizsale.IsTodayAndDeal(_sheet_no);

                    // With retToday "1", a sheet that IsTodayAndDeal rejects is refused. CheckData
                    // still runs: when it finds the sheet it also refreshes vip_info and userId,
                    // and the refusal message is shown; when it does not, CheckData shows its own
                    // message instead. Either way the method returns.
                    if (retToday == "1")
                    {
                        if (temp1 == false)
                        {
                            if (CheckData(0, _sheet_no))
                            {
                                MessageBoxEx.Show("按单退货非当天未交班订单不允许退货", "", false);
                            }
                            return;
                        }
                    }
                    // The refund path uses the checkbox as it is now, not the isOnline mode of the
                    // last query.
                    bool isOnLine = cbkIsOnlineQuery.Checked;
                    // QuerySaleRePay forces the refund path. It also changes the field for the
                    // rest of the form's life, which stops the chk column from toggling.
                    if (SysPara.Instance.setupOpSet.QuerySaleRePay)
                    {
                        retsys_val = "2";
                    }
                    if (retsys_val == "0" || retsys_val == "1")
                    {
                        RetGoodsNoPay(_sheet_no);
                    }
                    else
                    {
                        RetGoodsPay(_sheet_no, isOnLine);
                    }

                }
                else
                {
                    MessageBoxEx.Show("发生未知错误，master为空", "", false);
                    return;
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 退商品，不退金额
        /// </summary>
        /// <param name="sheet_no">销售单号</param>
        private void RetGoodsNoPay(string sheet_no)
        {
            try
            {
                // Blocked while the caller has a sale or a Z1 pickup in progress, because the
                // returned lines are handed to that same caller.
                if (isSale == true)
                {
                    MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！", "", false);
                    return;
                }
                if (sellWay == SellWay.Z1)
                {
                    MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！", "", false);
                    return;
                }
                List<pos_detail> listReturnGds = new List<pos_detail>();
                string msg = string.Empty;

                // Any pending cell edit is committed before the selection Tags are read.
                dgvGoodsList.EndEdit();

                // Only rows that carry a detail object, are not sell_way "B" and are still ticked
                // in their chk Tag are collected; the total row has no object and is skipped.
                for (int i = 0; i < dgvGoodsList.Rows.Count; i++)
                {
                    pos_detail goodsReturn = (pos_detail)dgvGoodsList["pos_detail", i].Value;

                    bool IsOK = Utils.ToBoolEx(dgvGoodsList["chk", i].Tag);
                    if (goodsReturn != null && goodsReturn.sell_way != "B" && IsOK)
                        listReturnGds.Add(goodsReturn);
                }
                if (listReturnGds.Count > 0)
                {
                    //检查商品是否有赠送积分
                    decimal g_Integral = 0;
                    // For an integral-earning member, the points the selected lines earned are
                    // summed, converted by the shop's rate type, and compared with the member's
                    // balance. For example, lines of 30 and 20 points need 50 (before conversion),
                    // so a balance of 40 blocks the return.
                    if (this.vip_info != null && this.vip_info.is_integral == "1")
                    {
                        foreach (pos_detail dp in listReturnGds)
                        {
                            g_Integral += Utils.ToDecimal(dp.vip_integral);
                        }
                        decimal temIntegral = g_Integral;
                        Vip_IntegralRule rule = bizVip.GetRateType(SysPara.softid);
                        if (rule != null)
                        {
                            temIntegral = BizVipInfo.GetVipIntegral(rule.rate_type, temIntegral);
                        }
                        if (Math.Abs(temIntegral) > Utils.ToDecimal(vip_info.vip_integral))
                        {
                            string intetreMsg = string.Format("会员积分余额不足，不能退货!\r\n剩余积分{0},本次退货需扣减积分{1}", vip_info.vip_integral.Value.ToString("0.00"), Math.Abs(temIntegral));
                            MessageBoxEx.Show(this, intetreMsg, "", false);
                            return;
                        }
                    }

                    // The lines go back to the caller only if it subscribed; the form closes
                    // either way.
                    if (AddRetItem != null)
                    {
                        this.IsRetItem = true;
                        this.orgSheetNo = sheet_no;
                        this.sheetNo = sheet_no;
                        AddRetItem(listReturnGds, vip_info, userId);
                    }
                    isNoPayRet = true;
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show(this, "没有选择任何商品！", "", false);
                    return;
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 退商品，退金额
        /// </summary>
        /// <param name="sheet_no">销售单号</param>
        /// <param name="isOnLine">是否联网退货</param>
        private void RetGoodsPay(string sheet_no, bool isOnLine = false)
        {
            try
            {
                // isCompleted blocks a second refund while one is still running; every exit from
                // the confirmed path sets it back to true.
                if (!isCompleted)
                {
                    MessageBoxEx.Show("无法重复发起退货！", "", false);
                    return;
                }
                DialogResult isDel = MessageBoxEx.Show(this, "此退货方式已包含原付款方式，确定后付款金额会原路返回！\r\n\n您确认退货吗？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                if (DialogResult.Yes == isDel)
                {
                    // The flag is cleared only after the operator confirms, so declining leaves
                    // new attempts possible.
                    isCompleted = false;
                    FrmWait frmWait = new FrmWait("正在处理退货中，请稍后！");
                    Result result = new Result();
                    // The refund runs on a background thread while the modal wait dialog blocks
                    // the UI. The thread closes the dialog through Invoke when done, and only then
                    // does ShowDialog return and result get read.
                    Thread thread = new Thread(delegate ()
                    {
                        result = BizRetGoods.ReturnGoods(sheet_no, isOnLine);
                        this.Invoke(new System.Threading.ThreadStart(() =>
                        {
                            if (frmWait != null)
                            {
                                frmWait.Close();
                            }
                        }));

                    });
                    thread.IsBackground = true;
                    thread.Start();
                    if (frmWait != null)
                    {
                        frmWait.ShowDialog();
                    }
                    if (result.bResult)
                    {
                        // A successful refund is logged with operation type 22, the same code used
                        // for the video message below.
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx(22),
                            sheet_no = sheet_no,
                            oper_txt = "退货成功"
                        });
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo dJVideo = new DJVideo();
                            string content = string.Format("按单退货,单号:{0}", sheet_no);
                            // The video text is centred in a 40-character field.
                            content = dJVideo.PaddingCenter(content, 40);
                            List<string> rmsg = new List<string>();
                            rmsg.Add(content);
                            dJVideo.SendVideoMsg(Utils.ToStringEx(22), rmsg);
                        }
                        // When the refund returns payment details they are shown in
                        // FrmReturnDisplay; otherwise a plain success message appears.
                        if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(result.oResult)))
                        {
                            FrmReturnDisplay display = new FrmReturnDisplay();
                            display.payInfo = Utils.ToStringEx(result.oResult);
                            display.ShowDialog();
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "退货成功！", "", false);
                        }

                        // The list is queried again so the returned sheet shows its new state.
                        btnQuery_Click(null, null);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "退货失败，原因：" + result.errMsg, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    }
                    isCompleted = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(this.GetType(), ex);
                isCompleted = true;
            }
        }

        private vip_infoResult GetVipInfo(string vipNo)
        {
            // Looks up the member of the current master; the first match is returned, or null when
            // none is found.
            List<vip_infoResult> temp = bizVipInfo.GetVipInfos(master.vip_no);
            if (temp != null && temp.Count > 0)
            {
                return temp[0];
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 判断是否符合退货条件，只要存在一个单据退货即可
        /// </summary>
        private bool CheckData(int pageindex, string key = "")
        {
            // Returns true when an unreturned sale with this number exists. Its member and userId
            // are copied into the form fields as a side effect. The local master variable hides
            // the form's master field, so the selection is not changed.
            bool righted = false;
            try
            {
                pos_master master = null;
                key = string.IsNullOrEmpty(key) ? "" : key.Trim();
                // Online lookup is used only with a key; otherwise the local store is searched.
                if (isOnline && key != "")
                {
                    BizResultPlus<pos_master> result = bizsale.GetOnLineposMaster(key);
                    if (result.bResult)
                    {
                        master = result.Lst.FirstOrDefault();
                    }
                }
                else
                {
                    master = QueryMaster(0, key);
                }
                if (master != null && !string.IsNullOrEmpty(master.sheet_no))
                {
                    if (SysPara.VipNet && !string.IsNullOrWhiteSpace(master.vip_no))
                    {
                        BizVipInfo bizVipInfo = new BizVipInfo();
                        List<vip_infoResult> temp = bizVipInfo.GetVipInfos(master.vip_no);

                        if (temp != null && temp.Count > 0)
                        {
                            this.vip_info = temp[0];
                        }
                    }
                    if (master?.pos_memo?.Contains("&") == true)
                    {
                        var lt = master?.pos_memo.Split('&');
                        userId = lt[0];
                    }
                    righted = true;
                }
                else
                {
                    // When no sale is found, the message distinguishes a sheet that was already
                    // returned from one that does not exist: online through GetIsRetSheet, offline
                    // through a local search for a return sheet.
                    if (isOnline)
                    {
                        if (bizsale.GetIsRetSheet(key))
                        {
                            MessageBoxEx.Show("此单已退货!", "", false);
                        }
                        else
                        { MessageBoxEx.Show("没有查询到销售单", "", false); }
                    }
                    else
                    {
                        if (QueryRetMaster(pageindex, key))
                        {
                            MessageBoxEx.Show("此单已退货!", "", false);
                        }
                        else
                        { MessageBoxEx.Show("没有查询到销售单", "", false); }
                    }
                    righted = false;
                }
            }
            catch (Exception ex)
            {
                // Errors are passed on to the caller, where btnRetGoods_Click logs them.
                throw ex;
            }
            return righted;
        }

        /// <summary>
        /// Searches the local store for one return sheet (type 31) whose org_sheet is the given
        /// sale number; any hit means that sale was returned.
        /// </summary>
        private bool QueryRetMaster(int pageIndex, string key = "")
        {
            bool queryMaster = false;
            try
            {
                MILELOR.Cloud.POS.BLL.BizSale bizSale = new MILELOR.Cloud.POS.BLL.BizSale();
                pos_masterParam param = new pos_masterParam();
                param.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
                param.sheet_type = "31";
                param.pageIndex = pageIndex;
                param.branch_no = MILELOR.Cloud.POS.Model.SysPara.BranchNo;
                if (!string.IsNullOrEmpty(key))
                {
                    param.org_sheet = key;
                }
                param.orderby = "oper_date desc";
                param.pageSize = 1;
                List<pos_master> masterLst = bizSale.MasterQuery(param);
                if (masterLst.Count > 0)
                {
                    queryMaster = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmReturnGoods), ex);
            }
            return queryMaster;
        }

        /// <summary>
        /// Searches the local store for the newest unreturned sale (type 11, ret_flag "0") with
        /// this number, limited to one row.
        /// </summary>
        private pos_master QueryMaster(int pageIndex, string key = "")
        {
            pos_master master = null;
            try
            {
                MILELOR.Cloud.POS.BLL.BizSale bizSale = new MILELOR.Cloud.POS.BLL.BizSale();
                pos_masterParam param = new pos_masterParam();
                param.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
                param.sheet_type = "11";
                param.ret_flag = "0";
                param.pageIndex = pageIndex;
                param.branch_no = MILELOR.Cloud.POS.Model.SysPara.BranchNo;
                if (!string.IsNullOrEmpty(key))
                {
                    param.sheet_no = key;
                }
                param.orderby = "oper_date desc";
                param.pageSize = 1;
                List<pos_master> masterLst = bizSale.MasterQuery(param);
                if (masterLst.Count > 0)
                {
                    master = masterLst.First();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return master;
        }

        /// <summary>
        /// Mode of the last query, set only by btnQuery_Click; decides whether master and detail
        /// lookups go to the server or to the local store.
        /// </summary>
        private bool isOnline = false;
        /// <summary>
        /// Sheet the print, return and copy handlers act on; set by QueryMasterList and by row
        /// clicks.
        /// </summary>
        private pos_master master = null;
        /// <summary>
        /// Goods lines of master as loaded by ShowDgvData. btnCopy_Click mutates these objects
        /// before handing them on.
        /// </summary>
        private List<pos_detail> listdetail = null;
        private List<pos_pay> listpospay = null;
        private List<pos_master> listmaster = null;
        private pos_t_vpay_sheet vpaySheet = null;
        /// <summary>
        /// Two BizSale instances exist: this one serves printing and local master lookups, bizsale
        /// serves online lookups and return checks.
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizSale bizSale = new BizSale();
        private bool isSaveGridStyle = false;
        private BizSale bizsale = new BizSale();
        /// <summary>
        /// True when no refund is running; RetGoodsPay clears it while BizRetGoods.ReturnGoods
        /// works.
        /// </summary>
        private bool isCompleted = true;
        private BizVipInfo bizVip = new BizVipInfo();
        private BizVipInfo bizVipInfo = new BizVipInfo();

        /// <summary>
        /// 复制这单
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (this.master != null)
            {
                // Only sale sheets (type 11) can be copied.
                if (this.master.sheet_type != "11")
                {
                    MessageBoxEx.Show("单号：" + this.master.sheet_no + "不是销售单，无法复制!!", "", false);
                    return;
                }
                if (listdetail?.Count > 0)
                {

                    // A sheet where any line used a discount barcode cannot be copied.
                    if (listdetail.Find(p => Utils.ToStringEx(p.zk_barcode, true) != "") != null)
                    {
                        MessageBoxEx.Show("单号：" + this.master.sheet_no + "存在使用折扣码，无法复制!!", "", false);
                        return;
                    }

                    // Unlike the other lookups, a member number that finds no member clears
                    // vip_info here, so no member from an earlier sheet is carried over.
                    if (SysPara.VipNet && !string.IsNullOrWhiteSpace(this.master.vip_no))
                    {
                        BizVipInfo bizVipInfo = new BizVipInfo();
                        List<vip_infoResult> temp = bizVipInfo.GetVipInfos(master.vip_no);
                        if (temp != null && temp.Count > 0)
                        {
                            vip_info = temp[0];
                        }
                        else
                        {
                            vip_info = null;
                        }
                    }
                    // The cached lines are changed in place: the amount becomes quantity × sale
                    // price (2 × 9.50 gives 19.00) and the line memo is cleared. The grid is not
                    // redrawn.
                    foreach (pos_detail detail in listdetail)
                    {
                        detail.real_amt = detail.sub_qty * detail.real_prc;
                        detail.sale_memo = string.Empty;
                    }
                    if (AddSaleItem != null)
                    {
                        // The same list instance is passed, so the subscriber receives the mutated
                        // objects; the form closes even without a subscriber.
                        AddSaleItem(this.listdetail, this.vip_info);
                    }
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show("单号:" + this.master.sheet_no + "没有商品可复制！", "", false);
                }
            }
            else
            {
                MessageBoxEx.Show("没有选择要复制的单", "", false);
            }
        }

        private void dgvGoodsList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index 1 is chk in the designer's column order. Ticks can be changed only when
            // a goods-only return is configured (retsys_val not "2"), because only RetGoodsNoPay
            // reads them.
            if (e.ColumnIndex == 1)
            {
                if (retsys_val != "2")
                {
                    // The Tag holds the state and the cell text shows it; both are flipped
                    // together.
                    if (Utils.ToBoolEx(this.dgvGoodsList.Rows[e.RowIndex].Cells["chk"].Tag))
                    {
                        this.dgvGoodsList.Rows[e.RowIndex].Cells["chk"].Value = "   ";
                        this.dgvGoodsList.Rows[e.RowIndex].Cells["chk"].Tag = false;
                    }
                    else
                    {
                        this.dgvGoodsList.Rows[e.RowIndex].Cells["chk"].Value = " √ ";
                        this.dgvGoodsList.Rows[e.RowIndex].Cells["chk"].Tag = true;
                    }
                }
            }
        }
    }
}
