/*
 * Lets a cashier look up past sales, view each sale's item lines and payments, reprint its receipt
 * or reverse it. Sales come from the local store through BizSale and BizPay, or, when online
 * lookup is ticked, from the server through PosProxy using one sheet number. Data flows from Shown
 * or btnQuery_Click into ShowDgvDataList, then QueryMasterList, which picks a current header and
 * calls ShowDgvData; that calls QueryDetail and GetPayLst and hands both lists to ShowData. The
 * fields master, listdetail and listpospay hold the current selection, and the reprint and
 * reverse-checkout handlers both read them. After a successful reverse checkout, the item lines go
 * out through the AddSaleItem event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Transfer;
using System.Threading;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ResourcesEx.Properties;

namespace MILELOR.Cloud.POS
{
    public partial class FrmNewSaleQuery : FrmBase
    {
        #region 获取对象
        /// <summary>
        /// Background thread made for each pager page change to run QueryMasterList; it is started
        /// from the wait dialog's Shown event, so the dialog already exists when CloseWait tries to
        /// close it.
        /// </summary>
        Thread thread;
        /// <summary>
        /// Modal wait dialog from the last page change. It stays assigned after it closes, and
        /// CloseWait checks only for null.
        /// </summary>
        FrmWait frmWait;
        /// <summary>
        /// Member info found during reverse checkout and passed to AddSaleItem; the reprint handler
        /// uses its own local instead.
        /// </summary>
        private vip_infoResult vip_info = null;
        private string clsNo = string.Empty;
        /// <summary>
        /// Sheet number of the current selection; QueryMasterList clears it and then sets it to
        /// master's number inside its UI callback.
        /// </summary>
        private string sheetNo = string.Empty;
        /// <summary>
        /// Set to the reversed sheet's number just before AddSaleItem is raised, so a listener can
        /// read it during the event.
        /// </summary>
        public string orgSheetNo = string.Empty;
        //是否销售界面打开
        private readonly bool _isSale = false;
        //销售方式
        private readonly SellWay _saleWay = SellWay.FastSale;
        /// <summary>
        /// Copied from the checkbox only in btnQuery_Click. If the box is ticked while the number
        /// box is empty, that method returns before this line runs, so the field keeps its previous
        /// value, and later page changes and detail loads use that value.
        /// </summary>
        private bool isOnline = false;
        /// <summary>
        /// Currently selected sale header; ShowData, the reprint handler and the reverse-checkout
        /// handler all read it.
        /// </summary>
        pos_master master = null;
        /// <summary>
        /// Item lines and payments of master; ShowDgvData sets both to null first and refills them
        /// only when it gets a sheet number.
        /// </summary>
        List<pos_detail> listdetail = null;
        List<pos_pay> listpospay = null;
        /// <summary>
        /// Headers of the current page; dgvSaleMaster_Click finds master here by exact sheet
        /// number.
        /// </summary>
        List<pos_master> listmaster;
        MILELOR.Cloud.POS.BLL.BizSale bizSale = new BizSale();
        /// <summary>
        /// Raised only after a successful reverse checkout, with the returned lines, the member
        /// info (null if none) and false.
        /// </summary>
        public event Action<List<pos_detail>, vip_infoResult, bool> AddSaleItem;
        #endregion

        #region 键盘定义
        /// <summary>
        /// Keys match the button captions: Esc closes, F5 queries, F2 reprints and F3 reverses. F4
        /// is caught but does nothing. Each handler gets the key args as its EventArgs.
        /// </summary>
        private void FrmSaleQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;
                case Keys.F5:
                    btnQuery_Click(sender, e);
                    break;
                case Keys.F2:
                    btnPrint_Click(sender, e);
                    break;
                case Keys.F3:
                    btnfanSale_Click(sender, e);
                    break;
                case Keys.F4:
                    break;
                default:
                    break;
            }
        }
        #endregion
        /// <summary>
        /// 初始化
        /// </summary>
        public FrmNewSaleQuery(bool isSale, SellWay saleWay)
        {
            // Must run first, because the lines after it use btnPageQuery, which it creates.
            InitializeComponent();
            this._isSale = isSale;
            this._saleWay = saleWay;
            // Page changes from the pager go to btnPageQuery_Query. The pager shows page 1 of 1
            // until the first query works out the real page count.
            this.btnPageQuery.Query += btnPageQuery_Query;
            this.btnPageQuery.indexPage = 1;
            this.btnPageQuery.pageCount = 1;
        }
        /// <summary>
        /// load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSaleQuery_Load(object sender, EventArgs e)
        {
            // Dragging the title label moves the form through the base class handler.
            lblTitle.MouseDown += base.MoveForm;
            // Turning the date into a string and parsing it back drops the time, so both pickers
            // start at midnight today. The query code later extends the end bound to 23:59:59.
            dtStartTime.Value = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
            dtEndTime.Value = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
            this.btnkeybroadQuery.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.KeyBrod;
        }
        /// <summary> 
        /// 加载订单列表显示
        /// </summary>
        /// <param name="key"></param>
        private void ShowDgvDataList(string key = "")
        {
            #region
            // An online lookup needs a sheet number as its key; without one the user gets a
            // message and no query runs.
            if (cbkIsOnlineQuery.Checked && string.IsNullOrWhiteSpace(key))
            {
                MessageBoxEx.Show(this, "在线查询单号不能为空！");
                return;
            }
            // The bounds run from 00:00:00 on the start date to 23:59:59 on the end date, so
            // choosing the same day in both pickers covers that whole day.
            var query_StartTime = dtStartTime.Value.ToString("yyyy-MM-dd") + " 00:00:00";
            var query_EndTime = dtEndTime.Value.ToString("yyyy-MM-dd") + " 23:59:59";
            //整理参数
            pos_masterParam param = new pos_masterParam
            {
                pageIndex = btnPageQuery.indexPage,
                orderby = "oper_date desc",
                pageSize = btnPageQuery.pageSize,
                otherWhere = "(sheet_type='11' or sheet_type='31')"
            };
            //查询条件用单号，无条件查询最近1000条
            if (!string.IsNullOrEmpty(txtQuery.Text.Trim())) param.sheet_no = txtQuery.Text;
            // 开始时间和结束时间
            if (!string.IsNullOrEmpty(query_StartTime)) param.otherWhere = param.otherWhere + " and oper_date>='" + query_StartTime + "'";
            // The where text ends up as the sheet_type filter, then 'and oper_date>=' start, then
            // 'and oper_date<=' end. A typed number goes separately into param.sheet_no.
            if (!string.IsNullOrEmpty(query_EndTime)) param.otherWhere = param.otherWhere + " and oper_date<='" + query_EndTime + "'";
            //加载列表
            QueryMasterList(param, key);
            #endregion
        }
        /// <summary>
        /// 加载商品数据
        /// </summary>
        /// <param name="key"></param>
        private void ShowDgvData(string key = "")
        {
            // Both grids and lists are cleared before anything else, so an empty key leaves an
            // empty detail view and null lists for reprint and reverse checkout to see.
            dgvGoodsList.Rows.Clear();
            dgvPaylist.Rows.Clear();
            listdetail = null;
            listpospay = null;
            //获取明细数据和支付数据
            if (string.IsNullOrEmpty(key)) return;
            // Whether lines and payments come from the local store or the server depends on
            // isOnline.
            listdetail = QueryDetail(key);
            listpospay = GetPayLst(key);
            ShowData(listdetail, listpospay);
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="listPostDetail">销售数据</param>
        /// <param name="listpay">支付方式</param>
        private void ShowData(List<pos_detail> listPostDetail, List<pos_pay> listpay)
        {
            try
            {
                #region 加载商品
                // Each line adds a row numbered from 1. Its cells are written into the newest row,
                // found through Rows.Count - 1.
                if (listPostDetail != null && listPostDetail.Count() > 0)
                {
                    int n = 1;
                    foreach (var detail in listPostDetail)
                    {
                        dgvGoodsList.Rows.Add();
                        dgvGoodsList["rowNo", dgvGoodsList.Rows.Count - 1].Value = n;
                        dgvGoodsList["sheet_type", dgvGoodsList.Rows.Count - 1].Value = BizCommon.GetSheetDetailTyname(detail.sell_way);
                        dgvGoodsList["item_SubNo", dgvGoodsList.Rows.Count - 1].Value = detail.item_subno;
                        dgvGoodsList["item_name", dgvGoodsList.Rows.Count - 1].Value = detail.item_name;
                        // Lines with item_flag "01" or "02" show their quantity through
                        // FormatWeight; all others use FormatQty.
                        if (detail.item_flag == "01" || detail.item_flag == "02")
                        {
                            dgvGoodsList["item_qty", dgvGoodsList.Rows.Count - 1].Value = BizCommon.FormatWeight(detail.sub_qty.ToDecimal());//数量
                        }
                        else
                        {
                            dgvGoodsList["item_qty", dgvGoodsList.Rows.Count - 1].Value = BizCommon.FormatQty(detail.sub_qty.ToDecimal());//数量
                        }

                        dgvGoodsList["item_price", dgvGoodsList.Rows.Count - 1].Value = BizCommon.FormatPrice(detail.real_prc.ToDecimal());//实际售价
                        dgvGoodsList["input_bar", dgvGoodsList.Rows.Count - 1].Value = detail.input_bar;//输入条码
                        dgvGoodsList["org_prc", dgvGoodsList.Rows.Count - 1].Value = BizCommon.FormatPrice(detail.org_prc.ToDecimal());//原价
                        dgvGoodsList["real_amt", dgvGoodsList.Rows.Count - 1].Value = detail.real_amt.ToDecimal().ToStringAmtEx(2);//实际金额
                        dgvGoodsList["color_name", dgvGoodsList.Rows.Count - 1].Value = detail.color_name;//颜色
                        dgvGoodsList["cm_name", dgvGoodsList.Rows.Count - 1].Value = detail.cm_name;//尺寸
                        dgvGoodsList["color_id", dgvGoodsList.Rows.Count - 1].Value = detail.color_id;//颜色id
                        dgvGoodsList["cm_id", dgvGoodsList.Rows.Count - 1].Value = detail.cm_id;//尺寸id

                        // Reads master, so master must be set before ShowDgvData runs. Setting
                        // isDPRemard changes the shared detail object itself, so the mark stays on
                        // the lines later used for printing and AddSaleItem.
                        if (master.sheet_no == detail.sheet_no)
                        {
                            if (master.pos_memo != detail.sale_memo)
                            {
                                detail.isDPRemard = true;
                            }
                        }

                        n++;
                    }
                    // A total row labelled 合计 follows the lines. Its quantity always uses
                    // FormatQty, for example lines of 2 and 1.5 give 3.5, and its amount has two
                    // decimals.
                    dgvGoodsList.Rows.Add();
                    dgvGoodsList["rowNo", dgvGoodsList.Rows.Count - 1].Value = "合计";
                    dgvGoodsList["item_qty", dgvGoodsList.Rows.Count - 1].Value = BizCommon.FormatQty(listPostDetail.Sum(x => x.sub_qty).Value);
                    dgvGoodsList["real_amt", dgvGoodsList.Rows.Count - 1].Value = listPostDetail.Sum(x => x.real_amt).ToDecimal().ToStringAmtEx(2);
                }
                #endregion
                #region 加载付款方式
                // Payment rows are numbered from 1, and each payment time is shown as a full date
                // and time.
                if (listpay != null && listpay.Count() > 0)
                {
                    int n = 1;
                    foreach (var pay in listpay)
                    {
                        dgvPaylist.Rows.Add();
                        dgvPaylist["rwno", dgvPaylist.Rows.Count - 1].Value = n;
                        dgvPaylist["pay_way", dgvPaylist.Rows.Count - 1].Value = BizCommon.GetPos_PayWayName(pay.pay_way, "");
                        dgvPaylist["pay_type", dgvPaylist.Rows.Count - 1].Value = BizCommon.GetPayTypeName(pay.pay_type);
                        dgvPaylist["pay_amt", dgvPaylist.Rows.Count - 1].Value = BizCommon.FormatPrice(pay.pay_amt.ToDecimal()).ToStringAmtEx(2);
                        dgvPaylist["oper_date", dgvPaylist.Rows.Count - 1].Value = Convert.ToDateTime(pay.oper_date.ToDateTime()).ToString("yyyy-MM-dd HH:mm:ss");
                        dgvPaylist["card_no", dgvPaylist.Rows.Count - 1].Value = pay.card_no;
                        n++;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // A failure is only logged, with no message, and any rows added before it stay in
                // the grids.
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 查询表头
        /// </summary>
        /// <param name="param"></param>
        /// <param name="key"></param>
        private void QueryMasterList(pos_masterParam param, string key = "")
        {
            List<pos_master> ret = new List<pos_master>();
            try
            {
                #region 获取数据
                // The selection is reset before fetching, so a failed query leaves no current
                // header.
                master = null;
                sheetNo = string.Empty;
                listmaster = null;
                // The date bounds are worked out again from the pickers; the online request needs
                // them because it does not use param.
                var query_StartTime = dtStartTime.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                var query_EndTime = dtEndTime.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                int count = 0;
                // The online path turns the parameters into JSON, encrypts them with the first 8
                // characters of SysPara.Key, sends an MD5 of the ciphertext as a check, and
                // decodes the reply twice: first an outer Result, then its oResult as one
                // pos_master. This path therefore gives at most one header, and count is 1.
                if (isOnline)
                {
                    SaleMasterParam BaseParam = new SaleMasterParam();
                    BaseParam.softId = SysPara.softid;
                    BaseParam.branchNo = SysPara.BranchNo;
                    BaseParam.sheetNo = key;
                    BaseParam.iIndexPage = btnPageQuery.indexPage;
                    BaseParam.iPageSize = btnPageQuery.pageSize;
                    BaseParam.startTime = query_StartTime;
                    BaseParam.endTime = query_EndTime;
                    string strparam = MILELOR.Utility.JsonHelp.ToString<SaleMasterParam>(BaseParam);
                    string an = IOEDString.Request(strparam, SysPara.Key.Substring(0, 8));
                    string wtemp = HashEncode.GetMD5(an);
                    var ret1 = PosProxy.NetRequest(Condition.GetSaleMasterInfo, an, wtemp, SysPara.Key);
                    if (ret1.bResult)
                    {
                        ret1 = JsonHelp.ToObject<Result>(ret1.oResult.ToStringEx());
                        var net = JsonHelp.ToObject<pos_master>(ret1.oResult.ToStringEx());
                        ret.Add(net);
                        listmaster = ret;
                        count = 1;
                    }
                    else
                    {
                        // The message is shown through Invoke because this method also runs on the
                        // pager's background thread.
                        ret1.errMsg = "网络连接失败！";
                        this.Invoke(new ThreadStart(() => MessageBoxEx.Show(this, ret1.errMsg)));
                    }

                }
                else
                {
                    // The offline path fetches one page with MasterQuery, and GetSaleTotal gives
                    // the total the page count needs.
                    BizSale biz = new BizSale();
                    ret = biz.MasterQuery(param, param.otherWhere);
                    listmaster = ret;
                    count = biz.GetSaleTotal(param);
                }
                // Page count is the ceiling of count / pageSize. For example, 2500 rows at 1000 a
                // page: 2500 % 1000 = 500, so 2 + 1 = 3 pages; 2000 rows give exactly 2.
                if (count > btnPageQuery.pageSize)
                {
                    if (count % btnPageQuery.pageSize == 0)
                    {
                        btnPageQuery.pageCount = count / btnPageQuery.pageSize;
                    }
                    else
                    {
                        btnPageQuery.pageCount = count / btnPageQuery.pageSize + 1;
                    }
                }
                else
                {
                    // At one page or less, both the page count and the current page go back to 1.
                    btnPageQuery.pageCount = btnPageQuery.indexPage = 1;
                }

                // With a key, the first header whose number contains it (as a substring) becomes
                // master; otherwise the first row does, which is the newest because of the
                // descending oper_date order.
                if (listmaster != null && listmaster.Count > 0)
                {
                    if (!string.IsNullOrEmpty(key))
                        master = listmaster.FirstOrDefault(t => t.sheet_no.Contains(key));
                    else
                        master = listmaster.FirstOrDefault();
                }
                #endregion
                #region 绑定数据
                // Grid work is marshalled to the UI thread because the caller may be the
                // background thread; Invoke waits until the delegate finishes.
                dgvSaleMaster.Invoke(new ThreadStart(() =>
                {
                    dgvSaleMaster.Rows.Clear();
                    dgvPaylist.Rows.Clear();
                    dgvGoodsList.Rows.Clear();
                    if (listmaster != null && listmaster.Count > 0)
                    {
                        sheetNo = master.sheet_no;
                        int iRow = 1;
                        foreach (var m in listmaster)
                        {
                            int n = dgvSaleMaster.Rows.Add();
                            // Numbering continues across pages, for example page 2 at 1000 a page
                            // begins at (2 - 1) * 1000 + 1 = 1001.
                            dgvSaleMaster.Rows[n].Cells["row_No"].Value = (btnPageQuery.indexPage - 1) * btnPageQuery.pageSize + iRow;
                            dgvSaleMaster.Rows[n].Cells["OrderNo"].Value = m.sheet_no;
                            dgvSaleMaster.Rows[n].Cells["colVipNo"].Value = m.vip_no;
                            dgvSaleMaster.Rows[n].Cells["saleTime"].Value = Convert.ToDateTime(m.oper_date).ToString("yyyy-MM-dd");
                            // The row keeps its header object in Tag.
                            dgvSaleMaster.Rows[n].Tag = m;
                            iRow++;
                        }
                    }
                }));
                // A second UI callback loads master's lines and payments; with no master it clears
                // the detail grids and the number box.
                dgvSaleMaster.Invoke(new ThreadStart(() =>
                {
                    if (master != null && !string.IsNullOrEmpty(master.sheet_no))
                    {
                        ShowDgvData(master.sheet_no);
                    }
                    else
                    {
                        dgvGoodsList.Rows.Clear();
                        dgvPaylist.Rows.Clear();
                        txtQuery.Text = "";
                    }
                }));
                #endregion
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                // Runs on every path, including calls from the UI thread where this call opened no
                // wait dialog.
                this.CloseWait();
            }
        }
        /// <summary>
        /// 查询明细
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        private List<pos_detail> QueryDetail(string sheet_no)
        {
            // Stays null if the server call fails or throws; ShowData skips a null list.
            List<pos_detail> ret = null;
            BizItemInfo bizItemInfo = new BizItemInfo();
            try
            {
                // The online request uses the same encrypt-and-hash scheme, with no page or dates.
                // The returned lines then take item data from the local catalogue.
                if (this.isOnline)
                {
                    SaleMasterParam BaseParam = new SaleMasterParam();
                    BaseParam.softId = SysPara.softid;
                    BaseParam.sheetNo = sheet_no;
                    BaseParam.branchNo = SysPara.BranchNo;
                    string strparam = JsonHelp.ToString<SaleMasterParam>(BaseParam);
                    string an = IOEDString.Request(strparam, SysPara.Key.Substring(0, 8));
                    string wtemp = HashEncode.GetMD5(an);
                    var ret1 = PosProxy.NetRequest(Condition.GetSaleDetailInfo, an, wtemp, SysPara.Key);
                    if (ret1.bResult)
                    {
                        ret1 = JsonHelp.ToObject<Result>(ret1.oResult.ToStringEx());
                        ret = JsonHelp.ToObject<List<pos_detail>>(ret1.oResult.ToStringEx());
                        this.GetLocalPosDetail(ret, bizItemInfo);
                    }
                    else
                    {
                        ret1.errMsg = "网络连接失败！";
                        // Shown without Invoke, because detail loading runs inside
                        // QueryMasterList's UI callback or from a grid event.
                        MessageBoxEx.Show(this, ret1.errMsg);
                    }
                }
                else
                {
                    // The offline path reads the lines by softid and sheet number.
                    BizSale bizSale = new BizSale();
                    pos_detailParam param = new pos_detailParam();
                    param.softid = SysPara.softid;
                    param.sheet_no = sheet_no;
                    ret = bizSale.DetailQuery(param);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return ret;
        }
        /// <summary>
        /// 加载本地数据
        /// </summary>
        /// <param name="ret"></param>
        /// <param name="itemInfo"></param>
        private void GetLocalPosDetail(List<pos_detail> ret, BizItemInfo itemInfo)
        {
            // For each remote line, the local item is looked up by item_id, and its name, sub
            // number, brand and flag replace the remote values. Lines with no local match keep
            // what the server sent. The flag then chooses between weight and quantity formatting
            // in ShowData.
            if (ret == null || itemInfo == null) return;
            for (int i = 0; i < ret.Count; i++)
            {
                bi_item item = itemInfo.GetItemInfo2(ret[i].item_id.ToStringEx());
                if (item == null) continue;

                ret[i].item_name = item.item_name;
                ret[i].item_subno = item.item_subno;
                ret[i].brand_no = item.brand_no;
                ret[i].item_flag = item.item_flag;
            }
        }
        /// <summary>
        /// 获取付款方式
        /// </summary>
        /// <param name="sSheetNo"></param>
        /// <returns></returns>
        private List<pos_pay> GetPayLst(string sSheetNo)
        {
            // Starts as an empty list, so a failed online request returns no payments rather than
            // null.
            List<pos_pay> lstpayinfo = new List<pos_pay>();
            if (isOnline)
            {
                //在线
                SaleMasterParam BaseParam = new SaleMasterParam();
                BaseParam.softId = SysPara.softid;
                BaseParam.branchNo = SysPara.BranchNo;
                BaseParam.sheetNo = sSheetNo;
                string strparam = JsonHelp.ToString(BaseParam);
                string an = IOEDString.Request(strparam, SysPara.Key.Substring(0, 8));
                string wtemp = HashEncode.GetMD5(an);
                var ret = PosProxy.NetRequest(Condition.GetPayInfo, an, wtemp, SysPara.Key);
                if (ret.bResult)
                {
                    ret = JsonHelp.ToObject<Result>(ret.oResult.ToStringEx());
                    lstpayinfo = JsonHelp.ToObject<List<pos_pay>>(ret.oResult.ToStringEx());
                }
                else
                {
                    ret.errMsg = "网络连接失败！";
                    MessageBoxEx.Show(this, ret.errMsg);
                }
            }
            else
            {
                // The offline path reads payments from the local store by sheet number.
                lstpayinfo = BizPay.Select(sSheetNo);
            }
            return lstpayinfo;
        }
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 表头绑定
        /// </summary>
        private void BindSaleMasterGrid(List<pos_master> masterLst)
        {
            // Fills only the number, sheet and date columns; row numbers come from the row index
            // after the grid is cleared, plus the page offset.
            dgvSaleMaster.Rows.Clear();

            foreach (var m in masterLst)
            {
                int n = dgvSaleMaster.Rows.Add();
                DataGridViewRow dataGridViewRow = dgvSaleMaster.Rows[n];
                dataGridViewRow.Cells["row_No"].Value = (btnPageQuery.indexPage - 1) * btnPageQuery.pageSize + n + 1;
                dataGridViewRow.Cells["OrderNo"].Value = m.sheet_no;
                dataGridViewRow.Cells["saleTime"].Value = Convert.ToDateTime(m.oper_date).ToString("yyyy-MM-dd");
                dataGridViewRow.Tag = m;
            }
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // A new search always starts at page 1.
            btnPageQuery.indexPage = 1;
            // sheetNo is cleared, so the next line always takes the trimmed text from the number
            // box.
            sheetNo = string.Empty;
            if (string.IsNullOrEmpty(sheetNo))
                sheetNo = txtQuery.Text.Trim();
            // This check runs before isOnline is updated, so returning here keeps the previous
            // mode.
            if (cbkIsOnlineQuery.Checked && string.IsNullOrWhiteSpace(sheetNo))
            {
                MessageBoxEx.Show(this, "在线查询单号不能为空！");
                return;
            }
            //是否在线获取
            isOnline = cbkIsOnlineQuery.Checked;
            // A non-empty number becomes the key for the online lookup and for picking the header;
            // an empty one selects the first row. This path runs on the UI thread with no wait
            // dialog.
            if (!string.IsNullOrEmpty(sheetNo))
                this.ShowDgvDataList(sheetNo);
            else
                this.ShowDgvDataList("");
        }
        /// <summary>
        /// 单号文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the number box runs the same query as F5.
            if (e.KeyCode == Keys.Enter)
            {
                btnQuery_Click(sender, e);
            }
        }
        /// <summary>
        /// 补打小票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // TopMost is turned off so the permission prompt and message boxes can appear
                // above the form; finally restores it, even after the early returns.
                TopMost = false;
                MILELOR.Cloud.POS.BLL.BizPrintTD bizPrint = new MILELOR.Cloud.POS.BLL.BizPrintTD();
                // Without permission "A2" the method returns with no message.
                bool isAuth = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("A2");
                if(!isAuth)
                {
                    return;
                }

                vip_infoResult vip_info = null;
                // Needs a loaded header with a softid.
                if (master == null || string.IsNullOrWhiteSpace(master.softid)) return;
                string strMsg = string.Empty;
                // Member info is fetched only when VipNet is on and the sale has a member number;
                // the first match is used.
                if (SysPara.VipNet && !string.IsNullOrWhiteSpace(master.vip_no))
                {
                    MILELOR.Cloud.POS.BLL.BizVipInfo info = new MILELOR.Cloud.POS.BLL.BizVipInfo();
                    var v = info.GetVipInfos(master.vip_no);
                    if (v != null && v.Count > 0) vip_info = v[0];
                }
                bool flag = false;
                bool isPrint = true;
                // Receipt printing needs both a printer name and IsNormalPrint.
                if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.PrinterName)) isPrint = false;
                else if (!setupSet.setupPrintSet.IsNormalPrint) isPrint = false;
                if (isPrint)
                {
                    //打印小票
                    flag = bizSale.PrintData(master, listdetail, listpospay, vip_info, null, null, ref strMsg, PrintType.SalePrint);
                }

                // The second printer likewise needs its own name and IsTDPrint.
                bool isPrintTD = true;
                if (string.IsNullOrWhiteSpace(setupSet.setupPrintSet.TDPrintName)) isPrintTD = false;
                else if (!setupSet.setupPrintSet.IsTDPrint) isPrintTD = false;
                if (isPrintTD)
                {
                    //打印条码 判断打印数量
                    if (!(setupSet.setupPrintSet.TDPrintNum > 0))
                    {
                        // A count of zero or less is changed to 1 and written back into the shared
                        // settings object.
                        setupSet.setupPrintSet.TDPrintNum = 1;
                    }
                    bool saleFlag = flag;
                    for (int i = 0; i < setupSet.setupPrintSet.TDPrintNum; i++)
                    {
                        // flag is set by each barcode print together with the receipt result, so
                        // the final message reflects the last attempt and the receipt. If neither
                        // printer is enabled, flag stays false and the failure message shows.
                        flag = bizPrint.TDPrintData(master, listdetail, listpospay, vip_info,ref strMsg) && (!isPrint || saleFlag);
                    }
                }
                if (!flag)
                {
                    // strMsg carries the reason from whichever print call filled it last.
                    if (string.IsNullOrWhiteSpace(strMsg)) MessageBoxEx.Show(this, "重打小票失败");
                    else MessageBoxEx.Show(this,"重打小票失败，失败原因：" + strMsg);
                }
                else
                {
                    MessageBoxEx.Show(this,"重打小票成功");
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                TopMost = true;
            }
        }
        /// <summary>
        /// 在线查询勾选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbkIsOnlineQuery_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking or unticking reruns the query with null arguments; ticking with an empty
            // number box only shows the message.
            btnQuery_Click(null, null);
        }
        /// <summary>
        /// 表头单击事件，找数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSaleMaster_Click(object sender, EventArgs e)
        {
            // Uses the current cell's row, finds master in listmaster by exact sheet number, and
            // reloads its lines and payments.
            if (dgvSaleMaster.Rows.Count > 0)
            {
                sheetNo = MILELOR.Utility.UtilityHandler.ToStringEx(dgvSaleMaster.Rows[dgvSaleMaster.CurrentCell.RowIndex].Cells["OrderNo"].Value);
                master = listmaster.FirstOrDefault(t => t.sheet_no == sheetNo);
                this.ShowDgvData(sheetNo);
            }
        }
        /// <summary>
        /// 页数选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPageSize_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reloads the current page with no key.
            if (e.KeyCode == Keys.Enter)
            {
                ShowDgvDataList("");
            }
        }
        /// <summary>
        /// 界面显示事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmNewSaleQuery_Shown(object sender, EventArgs e)
        {
            // First load, after the form is visible: page 1, today's dates, and isOnline still
            // false.
            this.ShowDgvDataList();
        }

        /// <summary>
        /// The argument is only checked to be positive; the query itself uses the pager's own
        /// indexPage.
        /// </summary>
        private void btnPageQuery_Query(int indexPage)
        {
            try
            {
                var query_StartTime = dtStartTime.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                var query_EndTime = dtEndTime.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                if (indexPage > 0)
                {
                    //整理参数
                    pos_masterParam param = new pos_masterParam
                    {
                        pageIndex = btnPageQuery.indexPage,
                        orderby = "oper_date desc",
                        pageSize = btnPageQuery.pageSize,
                        otherWhere = "(sheet_type='11' or sheet_type='31')"
                    };
                    // 开始时间和结束时间
                    if (!string.IsNullOrEmpty(query_StartTime)) param.otherWhere = param.otherWhere + " and oper_date>='" + query_StartTime + "'";
                    if (!string.IsNullOrEmpty(query_EndTime)) param.otherWhere = param.otherWhere + " and oper_date<='" + query_EndTime + "'";
                    // A new wait dialog is made for each page change, and CloseWait later closes
                    // it.
                    frmWait = new MILELOR.Cloud.POS.ControlEx.FrmWait("加载中，请稍等...");
                    thread = new Thread(new ThreadStart(() =>
                    {
                        this.QueryMasterList(param);
                    }));
                    thread.IsBackground = true;
                    // The thread starts from Shown because ShowDialog blocks until the dialog
                    // closes; QueryMasterList's finally closes it through CloseWait.
                    frmWait.Shown += (s, ev) => thread.Start();
                    frmWait.ShowDialog();
                }
                else
                {
                    MessageBoxEx.Show(this, "页数不正确");
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            // Opens an on-screen number keyboard that types into the number box.
            ShowKeyBorard.ShowNum(this, txtQuery);
        }

        public void CloseWait()
        {
            try
            {
                if (frmWait == null)
                    return;
                // When called from the background thread, Close is marshalled to the UI thread
                // through the form's Invoke.
                if (frmWait.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(delegate
                    {
                        frmWait.Close();
                    }));
                }
                else
                {
                    frmWait.Close();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void btnfanSale_Click(object sender, EventArgs e)
        {
            try
            {
                // Practice mode blocks reverse checkout.
                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！");
                    return;
                }
                // Without permission "BF" the method returns with no message.
                var res = AuthOper.Authorized("BF");
                if (!res)
                {
                    return;
                }
                // Reverse checkout is refused when the form was opened during a sale, or with sale
                // way QuHuo.
                if (_isSale)
                {
                    MessageBoxEx.Show(this, "您正在销售，请结算商品后再反结账！");
                    return;
                }
                if (_saleWay == SellWay.QuHuo)
                {
                    MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！");
                    return;
                }
                if (master == null || string.IsNullOrEmpty(master.sheet_no))
                {
                    MessageBoxEx.Show("请选择你要反结账的单");
                    return;
                }
                else
                {
                    // Refused when online lookup is ticked and the number box is empty.
                    if (cbkIsOnlineQuery.Checked && string.IsNullOrEmpty(txtQuery.Text))
                    {
                        MessageBoxEx.Show("反结账的单不支持在线获取");
                        return;
                    }
                    // Goes on only when ret_flag is "0" and sheet_type is "11".
                    if (master.ret_flag != "0" || master.sheet_type != "11")
                    {
                        MessageBoxEx.Show("当前订单状态已改变或当前订单已是退货单，不允许再进行反结账操作!!!");

                        return;
                    }
                    DialogResult dr = MessageBoxEx.Show(this, "反结账会优先退货，您确认反结账吗？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (DialogResult.Yes != dr) return;
                    // A sale with no lines stops with a message.
                    if (listdetail.Count > 0)
                    {
                        decimal integral = 0;
                        vip_info = null;
                        if (SysPara.VipNet && !string.IsNullOrWhiteSpace(master.vip_no))
                        {
                            MILELOR.Cloud.POS.BLL.BizVipInfo info = new MILELOR.Cloud.POS.BLL.BizVipInfo();
                            var v = info.GetVipInfos(master.vip_no);
                            if (v != null && v.Count > 0) vip_info = v[0];
                        }
                        // For members with points enabled, the lines' vip_integral values are
                        // summed, and the absolute total must not exceed the balance. For example,
                        // lines of 30 and 20 need 50 points, so a balance of 40 stops the return.
                        if (vip_info != null && vip_info.is_integral == "1")
                        {
                            foreach (pos_detail detail in listdetail)
                            {
                                integral += detail.vip_integral.ToDecimal();
                            }
                            if (Math.Abs(integral) > vip_info.vip_integral.ToDecimal())
                            {
                                var ssg = $"会员积分余额不足，不能退货!\r\n剩余积分{vip_info.vip_integral.Value},本次退货需扣减积分{Math.Abs(integral)}";
                                MessageBoxEx.Show(this, ssg);
                                return;
                            }
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "没有选择任何商品！");
                        return;
                    }
                    // Goods are returned by sheet number, and any failure reason is shown.
                    var res1 = BizRetGoods.ReturnGoods(master.sheet_no);
                    if (!res1.bResult)
                    {
                        MessageBoxEx.Show(this, "退货失败，原因：" + res1.errMsg, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                        return;
                    }
                    // A successful return is logged as LogType.ReSale against the sheet.
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = ((int)LogType.ReSale).ToStringEx(),
                        sheet_no = master.sheet_no,
                        oper_txt = "反结账退货成功"
                    });
                    MessageBoxEx.Show(this, "退货成功！已进行反结账操作");
                    // orgSheetNo is set before the event is raised so the listener can read it;
                    // the form then closes.
                    orgSheetNo = master.sheet_no;
                    AddSaleItem(listdetail, vip_info, false);
                    Close();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void dgvSaleMaster_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown fires before the current row moves, so it reloads the old row's details;
            // KeyUp then loads the new row.
            this.dgvSaleMaster_Click(sender, e);
        }

        private void dgvSaleMaster_KeyUp(object sender, KeyEventArgs e)
        {
            this.dgvSaleMaster_Click(sender, e);
        }
    }
}
