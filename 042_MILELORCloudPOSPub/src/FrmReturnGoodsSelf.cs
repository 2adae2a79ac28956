/*
 * Lets a cashier pick one unreturned sales sheet of this branch, tick and adjust its lines, and
 * return them. Paging and number lookup both go through ShowDgvData, which loads the master with
 * QueryMaster (one sheet per page, newest first), resolves the member and clerk, loads the lines
 * with QueryDetail and fills the grid with ShowData. The shown master, its lines, member and clerk
 * stay in fields that the return step reads later. btnRetGoods_Click checks practice mode and the
 * same-day rule, then either refunds here through RetGoodsPay on a worker thread behind a wait
 * dialog, or passes the ticked lines out through AddRetItem in RetGoodsNoPay. GetRetDetails reads
 * the grid, so each line's returned quantity is whatever is left in its quantity cell after
 * CellEndEdit has capped it.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.BrileNor;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using Static = MILELOR.Cloud.POS.Model.Static;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// Till screen for returning goods against one earlier sales receipt of this branch. It shows
    /// one receipt at a time, either by paging through unreturned sales or by looking up a number,
    /// and refunds the ticked lines through the original payments; opened with retMoenyToSheet "0"
    /// or "1" (as FrmReturnGoods, by the sale screens) it hands them to the sale screen instead.
    /// </summary>
    public class FrmReturnGoodsSelf : FrmBaseNew
    {
        //会员
        private vip_infoResult vip_info = null;
        //营业员
        private string userId = string.Empty;
        //当前页码
        private int pageIndex = 1;
        //控制退货之日
        private string retToday = "0";
        /// <summary>
        /// Set to true by RetGoodsNoPay just before the form closes, so the opener can tell
        /// afterwards that lines were handed on rather than refunded here.
        /// </summary>
        public bool isNoPayRet = false;
        /// <summary>
        /// Number of the sheet whose lines were handed on through AddRetItem; it is filled only on
        /// the RetGoodsNoPay path.
        /// </summary>
        public string orgSheetNo = string.Empty;
        /// <summary>
        /// Lines of the sheet now shown; ShowDgvData replaces this list each time a sheet is found.
        /// </summary>
        List<pos_detail> listdetail = new List<pos_detail>();
        /// <summary>
        /// Master of the sheet now shown. RetGoodsPay's worker thread writes pos_frm and, on a
        /// partial return, the amount totals into this same object before passing it to
        /// ReturnGoods.
        /// </summary>
        pos_master master = new pos_master();
        #region 窗体
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClose;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnkeybroadQuery;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnUp;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnNext;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQuery;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnRetGoods;

        /// <summary>
        /// query结果总数
        /// </summary>
        private int totalCount = 0;
        #endregion

        #region events
        /// <summary>
        /// Raised by RetGoodsNoPay with the ticked lines, the sheet's member (or null when the
        /// sheet has none) and the clerk id taken from the sheet memo.
        /// </summary>
        public event Action<List<pos_detail>, vip_infoResult, string> AddRetItem;
        #endregion

        #region 窗体事件

        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmReturnGoodsSelf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按退货原路退款参数 (retMoenyToSheet) 打开: "0" or "1" hands the ticked lines to the sale
        /// screen (AddRetItem), which settles the return; any other value refunds here.
        /// </summary>
        public FrmReturnGoodsSelf(string retsys_val) : this()
        {
            this.retsys_val = retsys_val;
        }

        //退货原路退款参数
        private string retsys_val = string.Empty;

        /// <summary>
        /// 键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtQuery);
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmReturnGoods_Load(object sender, EventArgs e)
        {
            // Load shows the tick column, adds the colour and size columns only for the clothes
            // trade, reads the same-day return setting, and then shows page 1, which is the newest
            // unreturned sale.
            Title = "按单退货";
            //退货选择框显示
            this.chkSelAll.Visible = true;
            this.dgvGoodsList.Columns["ColSeleded"].Visible = true;
            if (SysPara.Trade == PosTrade.Clothes)
            {
                this.dgvGoodsList.Columns["color_name"].Visible = true;
                this.dgvGoodsList.Columns["cm_name"].Visible = true;
            }
            // Kept as a string and compared to "1" in btnRetGoods_Click; any other value turns the
            // same-day check off.
            retToday = BizSystem.GetValue(SysIds.pos_retamt_today);
            ShowDgvData(pageIndex);
            // The count is taken once, at load, and is the upper bound for btnUp's page index;
            // sheets added or returned while the form is open do not change it.
            totalCount = GetSaleCount();
        }

        /// <summary>
        /// 获取销售单并显示
        /// </summary>
        /// <param name="pageindex"></param>
        /// <returns></returns>
        private bool ShowDgvData(int pageindex, string key = "")
        {
            // Member and clerk are reset first, so a failed lookup, or a sheet with no member or
            // no memo, does not keep the previous sheet's values for the return.
            vip_info = new vip_infoResult();
            userId = string.Empty;
            bool result = false;
            master = new pos_master();
            master = QueryMaster(pageindex, key);
            // A master with an empty sheet_no counts as not found, the same as a null result.
            if (master != null && !string.IsNullOrEmpty(master.sheet_no))
            {
                // Setting the text fires txtQuery_TextChanged, which clears the grid; the grid is
                // refilled by ShowData further down, so this assignment has to come before
                // ShowData.
                txtQuery.Text = master.sheet_no;
                //显示会员名
                if (SysPara.VipNet && !string.IsNullOrWhiteSpace(master.vip_no))
                {
                    BizVipInfo bizvip = new BizVipInfo();
                    List<vip_infoResult> list = bizvip.GetVipInfos(master.vip_no);
                    if (list != null && list.Count > 0)
                    {
                        vip_info = list[0];
                    }
                }
                // The clerk id is the text before the first '&' in pos_memo; for example, a memo
                // "U01&note" gives "U01". A memo without '&' leaves userId empty.
                if (master?.pos_memo?.Contains("&") ?? false)
                {
                    string[] temp = master?.pos_memo.Split('&');

                    userId = temp[0];
                }

                // QueryDetail returns null when the query throws; ShowData then leaves the grid as
                // it is, and the grid was already cleared when the text was set.
                listdetail = QueryDetail(master.sheet_no);

                ShowData(listdetail);

                result = true;
                dgvGoodsList.Focus();
            }
            else
            {
                // Not found: the grid and the number box are emptied. Emptying the box also fires
                // TextChanged, which clears the grid again.
                dgvGoodsList.Rows.Clear();
                txtQuery.Text = "";
                // The already-returned check runs only for a typed number; a page that finds
                // nothing always shows the "no sales sheet" message.
                if (!string.IsNullOrEmpty(key) && QueryRetMaster(pageindex, key))
                {
                    MessageBoxEx.Show("此单已退货!");
                }
                else
                {
                    MessageBoxEx.Show("没有查询到销售单");
                }
                result = false;
                txtQuery.Focus();
                txtQuery.SelectAll();
            }
            return result;
        }

        /// <summary>
        /// 显示商品数据
        /// </summary>
        /// <param name="listdetail"></param>
        private void ShowData(List<pos_detail> listdetail)
        {
            // Each detail becomes one grid row. Rows are numbered from 1, start ticked, and show
            // the sold quantity both in the editable quantity cell and in the hidden org_qty cell.
            try
            {
                if (listdetail != null && listdetail.Count > 0)
                {
                    int i = 1;
                    this.dgvGoodsList.Rows.Clear();
                    foreach (pos_detail item in listdetail)
                    {
                        int n = this.dgvGoodsList.Rows.Add();
                        DataGridViewRow dgvRow = this.dgvGoodsList.Rows[n];
                        // Every row starts ticked, which matches chkSelAll being checked in the
                        // designer.
                        dgvRow.Cells["ColSeleded"].Value = true;
                        dgvRow.Cells["rowNo"].Value = i;
                        dgvRow.Cells["item_subNo"].Value = item.item_subno;
                        dgvRow.Cells["item_name"].Value = item.item_name;
                        dgvRow.Cells["item_qty"].Value = BizCommon.FormatQty(Utils.ToDecimal(item.sub_qty));
                        dgvRow.Cells["item_price"].Value = BizCommon.FormatPrice(Utils.ToDecimal(item.real_prc));
                        // Hidden copy of the sold quantity. CellEndEdit uses it as the upper
                        // limit, and RetGoodsPay sums it to decide whether the return is whole or
                        // partial.
                        dgvRow.Cells["org_qty"].Value = BizCommon.FormatQty(Utils.ToDecimal(item.sub_qty));
                        dgvRow.Cells["color_name"].Value = item.color_name;
                        dgvRow.Cells["cm_name"].Value = item.cm_name;
                        dgvRow.Cells["color_id"].Value = item.color_id;
                        dgvRow.Cells["cm_id"].Value = item.cm_id;
                        // The hidden pos_detail cell holds the detail object itself; GetRetDetails
                        // reads it back from here to build the return lines.
                        dgvRow.Cells["pos_detail"].Value = item;
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmReturnGoodsSelf), ex);
            }
        }

        #region 方法

        /// <summary>
        /// 获取销售单
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        private pos_master QueryMaster(int pageIndex, string key = "")
        {
            // Returns the single unreturned sales master of this branch at the given page, or null
            // when there is none or the query throws.
            pos_master master = null;
            try
            {
                BizSale biz = new BizSale();
                pos_masterParam param = new pos_masterParam();
                param.softid = SysPara.softid;
                // Restricted to sales sheets with ret_flag "0", so sheets already marked as
                // returned are never offered.
                param.sheet_type = ((int)Static.SheetType.Sales).ToString();
                param.ret_flag = "0";
                param.pageIndex = pageIndex;
                param.branch_no = SysPara.BranchNo;//只能查询本店铺的原小票
                if (!string.IsNullOrEmpty(key))
                {
                    // With a key the query is narrowed to that sheet number. btnQuery passes page
                    // 0 in this case, and whatever MasterQuery does with page 0 decides the
                    // result.
                    param.sheet_no = key;
                }
                // Newest first with a page size of 1, so page N is the N-th most recent sale:
                // btnNext moves towards page 1 and btnUp moves away from it.
                param.orderby = "oper_date desc";
                param.pageSize = 1;

                List<pos_master> mdetail = biz.MasterQuery(param);
                if (mdetail.Count > 0)
                {
                    master = mdetail.First();
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmReturnGoodsSelf), ex);
            }
            return master;
        }

        /// <summary>
        /// 查询是否已经退货
        /// </summary>
        /// <param name="PageIndex"></param>
        /// <returns></returns>
        private bool QueryRetMaster(int pageIndex, string key = "")
        {
            // Reports whether any sheet of the SalesSub type in this branch names the key as its
            // org_sheet, and is used only to choose between the two not-found messages.
            bool isRet = false;
            try
            {
                BizSale biz = new BizSale();
                pos_masterParam param = new pos_masterParam();
                param.softid = SysPara.softid;
                param.sheet_type = ((int)Static.SheetType.SalesSub).ToString();
                param.pageIndex = pageIndex;
                param.branch_no = SysPara.BranchNo;//只能查询本店铺的原小票
                if (!string.IsNullOrEmpty(key))
                {
                    param.org_sheet = key;
                }
                param.orderby = "oper_date desc";
                param.pageSize = 1;

                List<pos_master> mdetail = biz.MasterQuery(param);
                if (mdetail.Count > 0)
                {
                    isRet = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmReturnGoodsSelf), ex);
            }
            return isRet;
        }

        /// <summary>
        /// 获取单据总数
        /// </summary>
        /// <returns></returns>
        private int GetSaleCount()
        {
            // Counts the unreturned sales of this branch as the length of the list MasterQuery
            // returns with no page size set; an exception is logged and leaves 0.
            int saleCount = 0;
            try
            {
                BizSale biz = new BizSale();
                pos_masterParam param = new pos_masterParam();
                param.softid = SysPara.softid;
                param.sheet_type = ((int)Static.SheetType.Sales).ToString();
                param.ret_flag = "0";
                param.branch_no = SysPara.BranchNo;//只能查询本店铺的原小票
                param.orderby = "oper_date desc";
                saleCount = biz.MasterQuery(param).Count();
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmReturnGoodsSelf), ex);
            }
            return saleCount;
        }

        /// <summary>
        /// 获取详细信息
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        private List<pos_detail> QueryDetail(string sheet_no)
        {
            // Returns every detail line of one sheet, or null if the query throws.
            List<pos_detail> posDetails = null;
            try
            {
                BizSale biz = new BizSale();
                pos_detailParam param = new pos_detailParam();
                param.softid = SysPara.softid;
                param.sheet_no = sheet_no;
                posDetails = biz.DetailQuery(param);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmReturnGoodsSelf), ex);
            }
            return posDetails;
        }

        #endregion

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // btnNext steps towards newer sheets. From page 1 the index would reach 0, so it is
            // put back to 1 and a message is shown without reloading.
            pageIndex--;
            if (pageIndex < 1)
            {
                MessageBoxEx.Show(this, "已是最大单了");
                pageIndex = 1;
            }
            else ShowDgvData(pageIndex);
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // btnUp steps towards older sheets. For example, with totalCount 5 on page 5, the
            // index becomes 6, which is over the limit, so it goes back to 5 and a message is
            // shown.
            pageIndex++;

            if (pageIndex > totalCount)
            {
                pageIndex = totalCount;
                MessageBoxEx.Show("已是最小单了！");
            }
            else ShowDgvData(pageIndex);
        }

        /// <summary>
        /// 查询页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // A lookup by number passes page 0 and leaves the pageIndex field unchanged, so later
            // paging carries on from the last paged position, not from the sheet that was looked
            // up.
            string key = txtQuery.Text.Trim();
            if (!string.IsNullOrEmpty(key))
            {
                ShowDgvData(0, key);
            }
            else
            {
                MessageBoxEx.Show("您没有输入单号!");
            }
        }

        /// <summary>
        /// 退货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRetGoods_Click(object sender, EventArgs e)
        {
            try
            {
                //练习模式，不允许操作
                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！");
                    return;
                }
                // The sheet number is read from the text box, which ShowDgvData keeps equal to the
                // shown sheet's number; a number typed but not searched is used as it is.
                string key = string.Empty;
                key = this.txtQuery.Text.Trim();

                BizSale bizSale = new BizSale();
                // Computed before the setting is checked, so this call is always made, even when
                // the same-day rule is off.
                bool isToday = bizSale.IsTodayAndDeal(key);

                //控制退货
                //1.	参数设置【控制退货之日】启动，则仅限为当天交班的所有账单退货
                //2.	如退货的账单不是当天，提示：按单退货非当天未交班订单不允许退货
                //控制退货之日，是指当天“未交班”的单据。交班后，就可以进行退货。退货日期=当前人操作的时间。
                if (retToday == "1" && !isToday)
                {
                    // With no number the grid is cleared; otherwise the sheet is reloaded and the
                    // refusal is shown only if it is found, because ShowDgvData has already shown
                    // its own not-found message.
                    if (String.IsNullOrWhiteSpace(this.txtQuery.Text))
                    {
                        this.dgvGoodsList.Rows.Clear();
                        MessageBoxEx.Show("您没有输入单号!");
                    }
                    else
                    {
                        if (ShowDgvData(0, key))
                        {
                            MessageBoxEx.Show("按单退货非当天未交班订单不允许退货");
                        }
                    }
                    return;
                }
                //处理退货
                if (retsys_val == "0" || retsys_val == "1")
                {
                    RetGoodsNoPay(key);
                }
                else
                {
                    RetGoodsPay(key);
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmReturnGoodsSelf), ex);
            }
        }

        /// <summary>
        /// 处理退货
        /// </summary>
        /// <param name="sheet_no"></param>
        private void RetGoodsPay(string sheet_no)
        {
            // Unit factor used for retail units when the reporting rows are built further down.
            int cbo = 1;
            try
            {
                bool isAllRet = false;
                //退货数据
                List<pos_detail> retDetails = GetRetDetails();
                //原单销售总数
                decimal orgTotalQty = this.dgvGoodsList.Rows.Cast<DataGridViewRow>().Sum(r => Utils.ToDecimal(r.Cells["org_qty"].Value));
                //退货支付数据
                List<pos_pay> retPosPays = new List<pos_pay>();
                //原单支付方式
                var listpospay = BizPay.Select(sheet_no);

                // Nothing is sent when no line is both ticked and above zero; the cashier then
                // gets the "select goods first" message.
                if (retDetails?.Count>0)
                {
                    DialogResult result = MessageBoxEx.Show(this, "此退货方式已包含原付款方式，确定后付款金额会原路返回！\r\n\n您确认退货吗？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (DialogResult.Yes == result)
                    {
                        // The worker fills ret and then closes this dialog through Invoke;
                        // ShowDialog blocks the UI thread until then, so ret is read only after
                        // the dialog has closed.
                        FrmWait wait = new FrmWait("正在处理退货中，请稍后！");

                        Result ret = new Result();
                        Thread thread = new Thread(delegate ()
                        {
                            try
                            {
                            // Two guards come before any change: a master with sheet_type "31" is
                            // refused as a return sheet, and one with ret_flag "1" is refused as
                            // already returned.
                            if (master.sheet_type == "31")
                            {

                                ret.errMsg = $"单号【{master.sheet_no}】为退货单，不允许重复操作";
                                Thread.Sleep(100);
                            }
                            else if (master.ret_flag == "1")
                            {
                                ret.errMsg = $"单号【{master.sheet_no}】已退货，不允许重复操作";
                                Thread.Sleep(100);
                            }
                            else
                            {
                                //退货数据
                                master.pos_frm = "ZZ";
                                var ThisQty = retDetails.Sum(t => t.sub_qty);
                                var Totalqty = orgTotalQty;//原单退货总数
                                // The return is whole when the returned quantities add up to the
                                // sold total. For example, with lines of 2 and 1 sold, returning
                                // both in full gives 3 = 3, and every original payment is refunded
                                // as it was.
                                if (ThisQty == Totalqty)
                                {
                                    isAllRet = true;
                                    retPosPays = listpospay;
                                }
                                else
                                {
                                    // On a partial return each selected line's amounts are
                                    // price times the returned quantity, and the shared master's
                                    // totals are overwritten from them before it is passed to
                                    // ReturnGoods.
                                    foreach (var t in retDetails)
                                    {
                                        // Example: returning 1 of a line with org_prc 12 and
                                        // real_prc 10 gives org_amt 12 and real_amt 10, so
                                        // master.real_amt and pay_amt both become 10.
                                        t.org_amt = t.org_prc * t.sub_qty;
                                        t.real_amt = t.real_prc * t.sub_qty;
                                    }
                                    master.org_amt = retDetails.Sum(t => t.org_amt);
                                    master.real_amt = retDetails.Sum(t => t.real_amt);
                                    master.pay_amt = retDetails.Sum(t => t.real_amt);
                                    master.ml_amt = 0; //退货 盈亏为0
                                    //第一个非积分抵现、赠卷支付
                                    var payType = listpospay.FirstOrDefault(t => t.pay_type != "04" && t.pay_type != "05");
                                    if (payType != null)
                                    {
                                        // The whole partial amount goes onto that one original
                                        // payment record, which is then the only refund payment.
                                        payType.pay_amt = master.pay_amt;
                                        retPosPays.Add(payType);
                                    }
                                }

                                // No refund payment means the sheet has no payments, or a partial
                                // return found only types 04 and 05.
                                if (retPosPays?.Count > 0)
                                {
                                    // A partial return is refused when the sheet was paid with
                                    // more than one payment other than types 04 and 05, because
                                    // the amount cannot be split between them here.
                                    if (listpospay.Where(t => t.pay_type != "04" && t.pay_type != "05").ToList().Count > 1 && !isAllRet)

                                    {
                                        ret.errMsg = $"单号【{master.sheet_no}】为非整单退货且有多个支付方式，不允许原路退回！";
                                    }
                                    else
                                    {
                                        ret = BizRetGoods.ReturnGoods(master, retDetails, retPosPays, master.sheet_no);
                                    }
                                }
                                else
                                {
                                    ret.errMsg = $"单号【{master.sheet_no}】未查询到支付信息！";
                                }
                            }
                            }
                            catch (Exception ex)
                            {
                                // Any exception on the worker becomes the failure message shown
                                // after the dialog closes.
                                ret.errMsg = ex.Message;
                                Log.WriteDebug(typeof(FrmReturnGoodsSelf), ex);
                            }

                            //退货完成

                            this.Invoke(new ThreadStart(() =>
                            {
                                if (wait != null)
                                {
                                    wait.Close();
                                }
                            }));
                        });
                        thread.IsBackground = true;
                        thread.Start();
                        if (wait != null)
                        {
                            wait.ShowDialog();
                        }

                        // After a successful return, one reporting row per returned line is sent,
                        // a refund log entry is written, the customer display is updated if video
                        // is enabled, and the sheet list is reloaded.
                        if (ret.bResult)
                        {
                            #region 远传
                            List<pos_ycdata> ycDataList = new List<pos_ycdata>();
                            int sheet_sort = 0;
                            // Builds one reporting row per returned line, with sheet_sort
                            // numbering them from 1.
                            foreach (var detail in retDetails)
                            {
                                sheet_sort++;
                                // The factor is 1 for unit type "A" and the line's unit_pack for
                                // every other unit type.
                                decimal? unit_factor = cbo;//外箱
                                if (detail.unit_type == "A")
                                {
                                    unit_factor = cbo;//零售
                                }
                                else
                                {
                                    unit_factor = detail.unit_pack;
                                }
                                //会员信息
                                string vipId = string.Empty;
                                if (vip_info != null && !string.IsNullOrEmpty(vip_info.vip_no))
                                {
                                    vipId = vip_info.vip_no;
                                }

                                // The discount is the list amount minus the real amount. For
                                // example, org_prc 12 times quantity 2 gives 24; with real_amt 20
                                // the zk_amt is 4. On a whole return real_amt is the line's
                                // original value, because it was recomputed only on the partial
                                // path.
                                ycDataList.Add(new pos_ycdata
                                {
                                    softid = SysPara.softid,
                                    oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    yc_type = Convert.ToInt32(YCType.Refound),
                                    sheet_no = sheet_no,
                                    sheet_sort = sheet_sort,
                                    jh_id = SysPara.Jh.ToIntEx(),
                                    branch_jg = SysPara.BranchNo,
                                    branch_no = SysPara.StockNo,
                                    oper_id = SysPara.operId,
                                    deal_no = SysPara.DealNo,
                                    work_id = SysPara.DealNo,
                                    vip_id = vipId,
                                    item_id = detail.item_id,
                                    unit_id = detail.unit_type,
                                    unit_name = detail.unit_no,
                                    unit_factor = unit_factor,
                                    sale_qty = detail.sub_qty,
                                    org_prc = detail.org_prc,
                                    org_amt = detail.org_prc * detail.sub_qty,
                                    real_prc = detail.real_prc,
                                    real_amt = detail.real_amt,
                                    zk_amt = (detail.org_prc * detail.sub_qty) - detail.real_amt,
                                    power_man = detail.power_id,
                                    chg_stamp = Utils.getDefauleTimestamp().ToString()
                                });
                            }
                            BizSale bizSale = new BizSale();
                            bizSale.AddYCData(ycDataList, sheet_no);

                            #endregion
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = ((int)Static.SheetOperateType.Refund).ToString(),
                                sheet_no = sheet_no,
                                oper_txt = "退货成功"
                            });
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo Vide = new DJVideo();
                                string posleft = string.Format("按单退货,单号:{0}", sheet_no);
                                posleft = Vide.PaddingCenter(posleft, 40);
                                List<string> callm_show = new List<string>();
                                callm_show.Add(posleft);
                                Vide.SendVideoMsg(((int)Static.SheetOperateType.Refund).ToStringEx(), callm_show);
                            }
                            // When ReturnGoods returns text, it is shown in FrmReturnDisplay in
                            // place of the plain success message.
                            if (!string.IsNullOrWhiteSpace(ret.oResult.ToStringEx()))
                            {
                                FrmReturnDisplay payShow = new FrmReturnDisplay();
                                payShow.payInfo = ret.oResult.ToStringEx();
                                payShow.ShowDialog();
                            }
                            else
                            {
                                MessageBoxEx.Show(this, "退货成功！");
                            }
                            // Both outcomes reload with page 0 and no key, so the screen no longer
                            // shows the sheet that was just handled.
                            ShowDgvData(0);
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "退货失败，原因：" + ret.errMsg, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            ShowDgvData(0);
                        }
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, "请先选择需要退货的商品！");
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmReturnGoodsSelf), ex);
            }
        }

        /// <summary>
        /// 退商品，不退金额: the ticked lines go to the sale screen, which settles the return
        /// against the original sheet.
        /// </summary>
        private void RetGoodsNoPay(string sheet_no)
        {
            List<pos_detail> retDetails = GetRetDetails();
            // Lines are handed on only when at least one is ticked with a quantity above zero.
            if (retDetails.Count == 0)
            {
                MessageBoxEx.Show(this, "请先选择需要退货的商品！");
                return;
            }
            // The public fields are set before AddRetItem is raised and the form closes, so both
            // the handler and the opener can read them.
            orgSheetNo = sheet_no;
            isNoPayRet = true;
            if (AddRetItem != null)
            {
                // A sheet without a member hands no member on.
                AddRetItem(retDetails, string.IsNullOrEmpty(vip_info?.vip_no) ? null : vip_info, userId);
            }
            this.Close();
        }

        //储存退货数据
        private List<pos_detail> GetRetDetails()
        {
            List<pos_detail> listdetails = new List<pos_detail>();
            try
            {
                // Commits any quantity still being edited, so a number typed but not yet confirmed
                // is counted; this also triggers CellEndEdit's limits first.
                this.dgvGoodsList.EndEdit();
                for (int i = 0; i < this.dgvGoodsList.Rows.Count; i++)
                {
                    // A row is returned only if it is ticked and its quantity cell is above zero.
                    // The cell value is cast to bool directly, so a row whose tick is null throws.
                    if ((bool)this.dgvGoodsList.Rows[i].Cells["ColSeleded"].Value && Utils.ToDecimal(this.dgvGoodsList.Rows[i].Cells["item_qty"].Value) > 0)
                    {
                        pos_detail model = new pos_detail();
                        // The detail object comes from the hidden cell, and its sub_qty is
                        // overwritten with the edited return quantity.
                        model = (pos_detail)this.dgvGoodsList.Rows[i].Cells["pos_detail"].Value;
                        model.sub_qty = Utils.ToDecimal(this.dgvGoodsList.Rows[i].Cells["item_qty"].Value);
                        listdetails.Add(model);
                    }
                }
            }
            catch (Exception)
            {
            }
            // An exception ends the scan quietly, and the lines gathered up to that row are
            // returned.
            return listdetails;
        }

        /// <summary>
        /// txtQuery键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the number box runs the same lookup as the query button.
            if (e.KeyCode == Keys.Return)
            {
                this.btnQuery_Click(sender, e);
            }
        }

        /// <summary>
        /// 窗体键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmReturnGoods_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcuts: F1 moves to an older sheet, F2 to a newer one, F3 runs the lookup, F4
            // returns the goods and Esc closes the form.
            switch (e.KeyCode)
            {
                case Keys.F1:
                    this.btnUp_Click(sender, e);
                    break;

                case Keys.F2:
                    this.btnNext_Click(sender, e);
                    break;

                case Keys.F3:
                    this.btnQuery_Click(sender, e);
                    break;

                case Keys.F4:
                    this.btnRetGoods_Click(sender, e);
                    break;

                case Keys.Escape:
                    this.btnClose_Click(sender, e);
                    break;
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSelAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Wired to the checkbox's Click event; it copies the checkbox state onto every
                // row's tick cell.
                bool flag = chkSelAll.Checked;
                for (int i = 0; i < this.dgvGoodsList.Rows.Count; i++)
                {
                    this.dgvGoodsList["ColSeleded", i].Value = flag;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmReturnGoodsSelf), ex);
            }
        }

        /// <summary>
        /// 退货数量，数据验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGoodsList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string dgvName = this.dgvGoodsList.Columns[e.ColumnIndex].Name;
                //退货数量
                if (dgvName == "item_qty")
                {
                    // Keeps the edited quantity between just above 0 and the sold quantity. For
                    // example, with 3 sold, typing 5 or 0 shows a message and resets the cell to
                    // 3.
                    decimal qty = Utils.ToDecimal(this.dgvGoodsList.Rows[e.RowIndex].Cells["item_qty"].Value);
                    decimal orgQty = Utils.ToDecimal(this.dgvGoodsList.Rows[e.RowIndex].Cells["org_qty"].Value);

                    if (qty <= 0)
                    {
                        MessageBoxEx.Show(this, "修改数量不能小于等于0！");
                        this.dgvGoodsList.Rows[e.RowIndex].Cells["item_qty"].Value = orgQty;
                        return;
                    }
                    //退货数量大于原销售数量
                    if (qty > orgQty)
                    {
                        MessageBoxEx.Show(this, "修改数量不能大于原销售数量" + orgQty.ToString());
                        this.dgvGoodsList.Rows[e.RowIndex].Cells["item_qty"].Value = orgQty;
                        return;
                    }

                    // A valid quantity selects the row's tick cell; it does not change the tick
                    // itself.
                    this.dgvGoodsList.Rows[e.RowIndex].Cells["ColSeleded"].Selected = true;
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmReturnGoodsSelf), ex);
            }
        }

        /// <summary>
        /// 商品退货鼠标单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGoodsList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex != -1)
                {
                    // Acts only on clicks in a column named ColSelect, switching its value between
                    // "1" and "0" and committing the edit.
                    if (this.dgvGoodsList.Columns[e.ColumnIndex].Name == "ColSelect")
                    {
                        string check = this.dgvGoodsList["ColSelect", e.RowIndex].Value.ToStringEx();
                        if (check == "1")
                        {
                            this.dgvGoodsList["ColSelect", e.RowIndex].Value = "0";
                        }
                        else
                        {
                            this.dgvGoodsList["ColSelect", e.RowIndex].Value = "1";
                        }
                        this.dgvGoodsList.EndEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmReturnGoodsSelf), ex);
            }
        }

        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            // Any change to the number box empties the grid, including the changes made by
            // ShowDgvData.
            this.dgvGoodsList.Rows.Clear();
        }

        /// <summary>
        /// 按尺码回车，选择退货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvGoodsList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter toggles the tick of the row that holds the first selected cell; any
                    // exception, such as no cell being selected, is ignored.
                    int index = this.dgvGoodsList.SelectedCells[0].RowIndex;
                    if (index != -1)
                    {
                        this.dgvGoodsList.Rows[index].Cells["ColSeleded"].Value = !(bool)this.dgvGoodsList.Rows[index].Cells["ColSeleded"].Value;
                        this.dgvGoodsList.EndEdit();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container's components and then lets the base form dispose
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReturnGoodsSelf));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnkeybroadQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnUp = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNext = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnRetGoods = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.dgvGoodsList = new System.Windows.Forms.DataGridView();
            this.ColSeleded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.rowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_SubNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.org_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pos_detail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkSelAll = new System.Windows.Forms.CheckBox();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).BeginInit();
            this.panelLine1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Style5;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonText = "关闭(Esc)";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(636, 40);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(82, 35);
            this.btnClose.TabIndex = 15;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "新增(F4)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnkeybroadQuery.BackgroundImage")));
            this.btnkeybroadQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Style5;
            this.btnkeybroadQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(147)))), ((int)(((byte)(145)))));
            this.btnkeybroadQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btnkeybroadQuery.ButtonText = null;
            this.btnkeybroadQuery.CornerRadius = 8;
            this.btnkeybroadQuery.EnterColor = System.Drawing.Color.Green;
            this.btnkeybroadQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnkeybroadQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnkeybroadQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnkeybroadQuery.Grp = 2;
            this.btnkeybroadQuery.HotKey = "";
            this.btnkeybroadQuery.IsPay = "0";
            this.btnkeybroadQuery.Location = new System.Drawing.Point(218, 28);
            this.btnkeybroadQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new System.Drawing.Size(41, 29);
            this.btnkeybroadQuery.TabIndex = 7;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new System.EventHandler(this.btnkeybroadQuery_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.EnterToTab = false;
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.HintText = "请输入单号";
            this.txtQuery.Location = new System.Drawing.Point(21, 28);
            this.txtQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(191, 29);
            this.txtQuery.TabIndex = 6;
            this.txtQuery.TextHeight = 0;
            this.txtQuery.TextChanged += new System.EventHandler(this.txtQuery_TextChanged);
            this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // btnUp
            // 
            this.btnUp.BorderColor = System.Drawing.Color.Transparent;
            this.btnUp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUp.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Style5;
            this.btnUp.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnUp.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnUp.ButtonText = "上一单(F1)";
            this.btnUp.CornerRadius = 8;
            this.btnUp.EnterColor = System.Drawing.Color.Green;
            this.btnUp.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUp.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUp.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnUp.Grp = 2;
            this.btnUp.HotKey = "";
            this.btnUp.IsPay = "0";
            this.btnUp.Location = new System.Drawing.Point(274, 22);
            this.btnUp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(82, 35);
            this.btnUp.TabIndex = 8;
            this.btnUp.TabStop = false;
            this.btnUp.Text = "编辑(F2)";
            this.btnUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnNext
            // 
            this.btnNext.BorderColor = System.Drawing.Color.Transparent;
            this.btnNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNext.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Style5;
            this.btnNext.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(138)))), ((int)(((byte)(255)))));
            this.btnNext.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnNext.ButtonText = "下一单(F2)";
            this.btnNext.CornerRadius = 8;
            this.btnNext.EnterColor = System.Drawing.Color.Green;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnNext.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Grp = 2;
            this.btnNext.HotKey = "";
            this.btnNext.IsPay = "0";
            this.btnNext.Location = new System.Drawing.Point(376, 22);
            this.btnNext.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(82, 35);
            this.btnNext.TabIndex = 5;
            this.btnNext.TabStop = false;
            this.btnNext.Text = "编辑(F2)";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Style5;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnQuery.ButtonText = "查询(F3)";
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(475, 22);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(82, 35);
            this.btnQuery.TabIndex = 3;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnRetGoods
            // 
            this.btnRetGoods.BorderColor = System.Drawing.Color.Transparent;
            this.btnRetGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnRetGoods.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Style5;
            this.btnRetGoods.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnRetGoods.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(184)))), ((int)(((byte)(199)))));
            this.btnRetGoods.ButtonText = "退货(F4)";
            this.btnRetGoods.CornerRadius = 8;
            this.btnRetGoods.EnterColor = System.Drawing.Color.Green;
            this.btnRetGoods.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRetGoods.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnRetGoods.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRetGoods.Grp = 2;
            this.btnRetGoods.HotKey = "";
            this.btnRetGoods.IsPay = "0";
            this.btnRetGoods.Location = new System.Drawing.Point(574, 22);
            this.btnRetGoods.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRetGoods.Name = "btnRetGoods";
            this.btnRetGoods.Size = new System.Drawing.Size(82, 35);
            this.btnRetGoods.TabIndex = 4;
            this.btnRetGoods.TabStop = false;
            this.btnRetGoods.Text = "新增(F4)";
            this.btnRetGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRetGoods.Click += new System.EventHandler(this.btnRetGoods_Click);
            // 
            // dgvGoodsList
            // 
            this.dgvGoodsList.AllowUserToAddRows = false;
            this.dgvGoodsList.AllowUserToDeleteRows = false;
            this.dgvGoodsList.AllowUserToResizeColumns = false;
            this.dgvGoodsList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.dgvGoodsList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGoodsList.BackgroundColor = System.Drawing.Color.White;
            this.dgvGoodsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGoodsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvGoodsList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoodsList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGoodsList.ColumnHeadersHeight = 35;
            this.dgvGoodsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSeleded,
            this.rowNo,
            this.item_SubNo,
            this.item_name,
            this.color_name,
            this.cm_name,
            this.item_price,
            this.item_qty,
            this.org_qty,
            this.color_id,
            this.cm_id,
            this.pos_detail});
            this.dgvGoodsList.EnableHeadersVisualStyles = false;
            this.dgvGoodsList.GridColor = System.Drawing.Color.Gray;
            this.dgvGoodsList.Location = new System.Drawing.Point(21, 84);
            this.dgvGoodsList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvGoodsList.MultiSelect = false;
            this.dgvGoodsList.Name = "dgvGoodsList";
            this.dgvGoodsList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvGoodsList.RowHeadersVisible = false;
            this.dgvGoodsList.RowHeadersWidth = 50;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.dgvGoodsList.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvGoodsList.RowTemplate.Height = 30;
            this.dgvGoodsList.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dgvGoodsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoodsList.Size = new System.Drawing.Size(676, 377);
            this.dgvGoodsList.TabIndex = 14;
            this.dgvGoodsList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGoodsList_CellContentClick);
            this.dgvGoodsList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGoodsList_CellEndEdit);
            this.dgvGoodsList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvGoodsList_KeyDown);
            // 
            // ColSeleded
            // 
            this.ColSeleded.HeaderText = "";
            this.ColSeleded.Name = "ColSeleded";
            this.ColSeleded.Width = 50;
            // 
            // rowNo
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rowNo.DefaultCellStyle = dataGridViewCellStyle4;
            this.rowNo.HeaderText = "行号";
            this.rowNo.Name = "rowNo";
            this.rowNo.ReadOnly = true;
            this.rowNo.Width = 50;
            // 
            // item_SubNo
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_SubNo.DefaultCellStyle = dataGridViewCellStyle5;
            this.item_SubNo.HeaderText = "货号";
            this.item_SubNo.Name = "item_SubNo";
            this.item_SubNo.ReadOnly = true;
            this.item_SubNo.Width = 80;
            // 
            // item_name
            // 
            this.item_name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle6;
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            // 
            // color_name
            // 
            this.color_name.HeaderText = "颜色";
            this.color_name.Name = "color_name";
            this.color_name.ReadOnly = true;
            this.color_name.Visible = false;
            // 
            // cm_name
            // 
            this.cm_name.HeaderText = "尺码";
            this.cm_name.Name = "cm_name";
            this.cm_name.ReadOnly = true;
            this.cm_name.Visible = false;
            // 
            // item_price
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.item_price.DefaultCellStyle = dataGridViewCellStyle7;
            this.item_price.HeaderText = "售价";
            this.item_price.Name = "item_price";
            this.item_price.ReadOnly = true;
            // 
            // item_qty
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.item_qty.DefaultCellStyle = dataGridViewCellStyle8;
            this.item_qty.HeaderText = "数量";
            this.item_qty.Name = "item_qty";
            this.item_qty.Width = 80;
            // 
            // org_qty
            // 
            this.org_qty.HeaderText = "org_qty";
            this.org_qty.Name = "org_qty";
            this.org_qty.Visible = false;
            // 
            // color_id
            // 
            this.color_id.HeaderText = "color_id";
            this.color_id.Name = "color_id";
            this.color_id.Visible = false;
            // 
            // cm_id
            // 
            this.cm_id.HeaderText = "cm_id";
            this.cm_id.Name = "cm_id";
            this.cm_id.Visible = false;
            // 
            // pos_detail
            // 
            this.pos_detail.HeaderText = "pos_detail";
            this.pos_detail.Name = "pos_detail";
            this.pos_detail.Visible = false;
            // 
            // chkSelAll
            // 
            this.chkSelAll.AutoSize = true;
            this.chkSelAll.BackColor = System.Drawing.Color.Transparent;
            this.chkSelAll.Checked = true;
            this.chkSelAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSelAll.Location = new System.Drawing.Point(39, 94);
            this.chkSelAll.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chkSelAll.Name = "chkSelAll";
            this.chkSelAll.Size = new System.Drawing.Size(15, 14);
            this.chkSelAll.TabIndex = 31;
            this.chkSelAll.UseVisualStyleBackColor = false;
            this.chkSelAll.Visible = false;
            this.chkSelAll.Click += new System.EventHandler(this.chkSelAll_CheckedChanged);
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.chkSelAll);
            this.panelLine1.Controls.Add(this.dgvGoodsList);
            this.panelLine1.Controls.Add(this.btnRetGoods);
            this.panelLine1.Controls.Add(this.btnQuery);
            this.panelLine1.Controls.Add(this.btnNext);
            this.panelLine1.Controls.Add(this.btnUp);
            this.panelLine1.Controls.Add(this.txtQuery);
            this.panelLine1.Controls.Add(this.btnkeybroadQuery);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(2, 52);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(719, 490);
            this.panelLine1.TabIndex = 32;
            // 
            // FrmReturnGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(723, 544);
            this.Controls.Add(this.panelLine1);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "FrmReturnGoods";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "BA";
            this.Text = "FrmReturnGoods";
            this.TopMost = false;
            this.Load += new System.EventHandler(this.FrmReturnGoods_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmReturnGoods_KeyDown);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.panelLine1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region 窗体属性

        /// <summary>
        /// The return grid: one row per line of the shown sheet. Only the tick and quantity columns
        /// can be edited.
        /// </summary>
        private DataGridView dgvGoodsList;
        /// <summary>
        /// Tick column read by GetRetDetails; chkSelAll and Enter in the grid set it.
        /// </summary>
        private DataGridViewCheckBoxColumn ColSeleded;
        private DataGridViewTextBoxColumn rowNo;
        private DataGridViewTextBoxColumn item_SubNo;
        private DataGridViewTextBoxColumn item_name;
        private DataGridViewTextBoxColumn color_name;
        private DataGridViewTextBoxColumn cm_name;
        private DataGridViewTextBoxColumn item_price;
        private DataGridViewTextBoxColumn item_qty;
        /// <summary>
        /// Hidden original quantity of each line, which sets the upper limit for the editable
        /// quantity.
        /// </summary>
        private DataGridViewTextBoxColumn org_qty;
        private DataGridViewTextBoxColumn color_id;
        private DataGridViewTextBoxColumn cm_id;
        /// <summary>
        /// Hidden column holding each row's pos_detail object, from which the return lines are
        /// built.
        /// </summary>
        private DataGridViewTextBoxColumn pos_detail;
        /// <summary>
        /// Select-all checkbox, hidden in the designer and made visible at load.
        /// </summary>
        private CheckBox chkSelAll;
        private PanelLine panelLine1;



        #endregion
    }
}
