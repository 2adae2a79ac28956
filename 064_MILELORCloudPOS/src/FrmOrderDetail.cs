/*
 * Shows online shop orders for this branch in a paged master grid and lists the goods of the
 * selected order in a detail grid, with buttons to accept, ship, complete or return the order. A
 * query builds a parameter object from the date range, order number box and status combo, fetches
 * one page of eight orders on a background task behind a modal wait dialog, and binds the rows
 * back on the UI thread. Clicking a row, or finishing a query, reads the row's order, shipping and
 * payment status into three shared fields. Those fields decide which action buttons show and what
 * they do. Every successful action re-queries page one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.WShop;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 微信订单详情
    /// </summary>
    public partial class FrmOrderDetail : FrmBaseNew
    {
        /// <summary>
        /// Fetches one page of order headers; bound to the OrderStandard instance at form load and
        /// called from the background query task.
        /// </summary>
        public delegate WshopMasterResult RefreshMasterHandle(WshopPosMasterParam param);          //加载微信订单列表事件
        private RefreshMasterHandle refreshMasterHandle;

        /// <summary>
        /// Fetches the goods lines of one order number; bound at form load and called when the
        /// detail grid is refilled.
        /// </summary>
        public delegate List<wshop_t_order_goods> RefreshDetailHandle(string sheetNo);            //加载微信订单商品事件
        private RefreshDetailHandle refreshDetailHandle;

        /// <summary>
        /// Single service object behind every fetch, status lookup and status change in this form.
        /// </summary>
        OrderStandard standard = new OrderStandard();
        /// <summary>
        /// Order, shipping and payment status codes of the selected row. JudgeStatus sets them on
        /// each row click, and the accept, send and return handlers read them and pass them to
        /// FrmSenderOrder; they keep the last clicked row's values until the next click.
        /// </summary>
        string status = "";
        string express = "";
        string payment = "";

        /// <summary>
        /// 微信订单主表集合
        /// </summary>
        List<wshop_t_order> masters = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmOrderDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体启动事件函数
        /// </summary>
        /// <param name="sender">触发事件的主体</param>
        /// <param name="e">事件对象</param>
        private void FrmOrderDetail_Load(object sender, EventArgs e)
        {
            this.Title = "微信订单";

            //服装版，显示尺码、颜色列
            if (SysPara.Trade == PosTrade.服装)
            {
                dgvGoodsList.Columns["cm_name"].Visible = true;
                dgvGoodsList.Columns["color_name"].Visible = true;
            }

            //记录主表委托
            refreshMasterHandle = new RefreshMasterHandle(standard.RefreshMaster);
            //记录明细表委托
            refreshDetailHandle = new RefreshDetailHandle(standard.RefreshDetail);

            // Default range is yesterday through today, because the end picker keeps its default
            // value and the query widens both ends to whole days.
            this.dtBeginDate.Value = DateTime.Now.AddDays(-1);
            // Setting the combo's index in here fires the first query, so the grids are already
            // filled when this returns.
            LoadOrderStatus();  //加载订单状态

            //事件绑定
            this.btnPageQuery.Query += new Action<int>(this.btnPageQuery_Query);

            // These run after the first query started from LoadOrderStatus, so the paging control
            // ends the load with these values.
            this.btnPageQuery.indexPage = 1;
            this.btnPageQuery.pageSize = 1;
        }

        /// <summary>
        /// 加载微信服务端订单状态
        /// </summary>
        private void LoadOrderStatus()
        {
            // A failure here is only logged, which leaves the combo without a status list and
            // skips the first query.
            try
            {
                cbxOrderStatus.DataSource = standard.GetListOrder();
                cbxOrderStatus.ValueMember = "orderId";
                cbxOrderStatus.DisplayMember = "orderName";
                // The handler is attached after DataSource is set, so binding the list does not
                // start a query; the index change on the next line does.
                cbxOrderStatus.SelectedIndexChanged += new EventHandler(cbxOrderStatus_SelectedIndexChanged);

                cbxOrderStatus.SelectedIndex = 1;  //订单状态默认为未接收(B)
            }
            catch (Exception exs)
            {
                Log.WriteLog(typeof(FrmOrderDetail), "初始加载微信商城异常：" + exs.Message);
            }
        }



        /// <summary>
        /// 单据分页查询
        /// </summary>
        /// <param name="indexPage"></param>
        private void btnPageQuery_Query(int indexPage)
        {
            // With the network flag off, no order request is made and the grids keep their current
            // rows.
            if (!SysPara.Net)
            {
                MessageBoxEx.Show("断网销售不允许进行微信订单操作！", MessageBoxButtons.OK);
                return;
            }


            try
            {
                // pageSize is the number of rows per page (eight) that the server returns, not a
                // page count. Both dates are widened to full days, so picking the same day for
                // both covers that whole day.
                WshopPosMasterParam param = new WshopPosMasterParam()
                {
                    indexPage = indexPage,
                    pageSize = 8,
                    beginDate = this.dtBeginDate.Value.ToString("yyyy-MM-dd 00:00:00"),
                    endDate = this.dtEndDate.Value.ToString("yyyy-MM-dd 23:59:59"),
                    softid = SysPara.softid,
                    branchNo = SysPara.BranchNo.Substring(0, 4),
                    isRefund = false,
                    orderNo = "",
                    orderStatus = "",
                };

                string orderNo = this.txtQuery.Text;
                // A blank box or combo value stays as an empty string, which sends no filter for
                // that field.
                if (!string.IsNullOrWhiteSpace(orderNo)) param.orderNo = orderNo;

                string statusNo = ((Order_Status)cbxOrderStatus.SelectedItem).orderId;
                if (!string.IsNullOrWhiteSpace(statusNo)) param.orderStatus = statusNo;

                FrmWait wait = new FrmWait("加载中，请稍等...");
                // The fetch runs on a pool thread while the wait dialog blocks this method. The
                // finally block closes the dialog whether or not the fetch throws, and that
                // returns control to the code after ShowDialog.
                Task load = new Task(() =>
                {
                    try
                    {
                        this.BindDgvMaster(this.refreshMasterHandle(param));
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show(this, "获取微信订单信息出错：" + ex.Message, "", false);
                        Log.WriteLog(this.GetType(), "获取微信订单信息出错：" + ex.Message);
                    }
                    finally
                    {
                        wait.FormClose();
                    }
                });

                load.Start();
                // ShowDialog keeps pumping messages, which lets the Invoke calls from the task run
                // on the UI thread while this method waits.
                wait.ShowDialog();
                // The paging control's page index changes only after the fetch, so a failed fetch
                // still moves it to the requested page.
                this.btnPageQuery.indexPage = indexPage;
                this.btnPageQuery.Focus();

                // Updates the action buttons and the detail grid for whatever row is current after
                // the rebind; on an empty grid this hides the buttons instead.
                this.dgvMasterlist_Click(new object(), EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmOrderDetail), ex);
            }
        }

        #region 绑定查询结果

        /// <summary>
        /// 绑定主表查询结果
        /// </summary>
        /// <param name="result">主表数据</param>
        private void BindDgvMaster(WshopMasterResult result)
        {
            // A null or empty list clears both grids, drops masters so the action handlers stop,
            // and resets paging to page 1 of 1.
            if (result.appMasterLst == null || (result.appMasterLst != null && !result.appMasterLst.Any()))
            {
                this.dgvMasterlist.Invoke(new System.Threading.ThreadStart(delegate()
                {
                    masters = null;
                    this.dgvMasterlist.Rows.Clear();
                    this.dgvGoodsList.Rows.Clear();
                    this.btnPageQuery.pageSize = this.btnPageQuery.indexPage = 1;
                }));
            }
            else
            {
                this.dgvMasterlist.Invoke(new System.Threading.ThreadStart(delegate()
                {
                    // masters is kept in the same order the rows are added, so a grid row index is
                    // also the index into masters. The action handlers match orders by order number.
                    masters = result.appMasterLst;
                    this.BindDgvMasterData(result.appMasterLst);
                }));
                // Here result.pageSize is treated as the total order count and rounded up to pages
                // of eight: 17 orders gives 17 % 8 = 1, so 17 / 8 + 1 = 3 pages; 16 gives exactly
                // 2. The first order's goods are loaded at the same time.
                if (result.pageSize > 0 && result.appMasterLst.Count > 0)
                {
                    this.GetDetailLst(result.appMasterLst[0].order_no);
                    this.btnPageQuery.pageSize = result.pageSize % 8 == 0 ? result.pageSize / 8 : (result.pageSize / 8) + 1;
                }
            }
        }

        /// <summary>
        /// 主表数据绑定到DGV列表上
        /// </summary>
        /// <param name="masterList">主表数据镜头</param>
        private void BindDgvMasterData(List<wshop_t_order> masterList)
        {
            // Rows are always rebuilt from scratch, so a rebind never keeps rows from an earlier
            // page.
            this.dgvMasterlist.Rows.Clear();
            if (masterList != null && masterList.Any())
            {
                foreach (wshop_t_order item in masterList)
                {
                    int index = this.dgvMasterlist.Rows.Add();
                    this.dgvMasterlist.Rows[index].Cells["order_no"].Value = item.order_no;      //订单号
                    this.dgvMasterlist.Rows[index].Cells["add_time"].Value = item.add_time;      //下单时间
                    this.dgvMasterlist.Rows[index].Cells["order_status"].Value = item.order_status; //订单状态
                    this.dgvMasterlist.Rows[index].Cells["express_status"].Value = item.express_status; //发货状态
                    this.dgvMasterlist.Rows[index].Cells["payment_status"].Value = item.payment_status; //支付状态
                    this.dgvMasterlist.Rows[index].Cells["nickname"].Value = item.nickname;      //微信昵称
                    this.dgvMasterlist.Rows[index].Cells["payable_amount"].Value = item.payable_amount;  //应付商品总金额
                    this.dgvMasterlist.Rows[index].Cells["express_fee"].Value = item.express_fee; //物流费用
                    this.dgvMasterlist.Rows[index].Cells["order_amount"].Value = item.order_amount;  //订单总金额
                    this.dgvMasterlist.Rows[index].Cells["real_amount"].Value = item.real_amount;    //实付总金额
                    this.dgvMasterlist.Rows[index].Cells["confirm_time"].Value = item.confirm_time;  //确定下单时间
                    this.dgvMasterlist.Rows[index].Cells["express_time"].Value = item.express_time;  //发货时间
                    this.dgvMasterlist.Rows[index].Cells["sell_way"].Value = item.sell_way; //交易方式

                    this.dgvMasterlist.Rows[index].Cells["remark"].Value = item.message;   //订单备注
                    this.dgvMasterlist.Rows[index].Cells["receive_man"].Value = item.receive_man;   //收货人
                    this.dgvMasterlist.Rows[index].Cells["receive_mobile"].Value = item.receive_mobile; //收货人电话
                    this.dgvMasterlist.Rows[index].Cells["receive_addr"].Value = item.receive_addr;     //收货地址
                    this.dgvMasterlist.Rows[index].Cells["deliverytype"].Value = "";  //送货类型
                    this.dgvMasterlist.Rows[index].Cells["express_no"].Value = item.express_no; //快递单号

                    // Delivery codes 1, 2 and 3 map to pickup in store, merchant delivery and
                    // courier; any other code, null included, leaves the cell empty.
                    string deliverytype = "";
                    switch (item.deliverytype)
                    {
                        case "1":
                            deliverytype = "到店自提";
                            break;
                        case "2":
                            deliverytype = "商家送货";
                            break;
                        case "3":
                            deliverytype = "快递上门 ";
                            break;
                        default:
                            break;
                    }
                    this.dgvMasterlist.Rows[index].Cells["deliverytype"].Value = deliverytype;     //送货类型
                }
            }
        }

        /// <summary>
        /// 获取订单商品明细
        /// </summary>
        /// <param name="sheetNo"></param>
        private void GetDetailLst(string sheetNo)
        {
            // A blank order number leaves the detail grid as it is.
            if (!string.IsNullOrWhiteSpace(sheetNo))
            {
                // The task is not awaited. Its body only marshals to the UI thread, so the fetch
                // inside the delegate also runs on the UI thread. Two calls close together (from
                // BindDgvMaster and then the row click) each refill the grid, and the one that
                // runs last wins.
                Task load = new Task(() =>
                    {
                        this.dgvGoodsList.Invoke(new System.Threading.ThreadStart(delegate()
                        {
                            this.BindDgvDetailData(this.refreshDetailHandle(sheetNo));
                        }));
                    }
                );
                load.Start();
            }
        }

        /// <summary>
        /// 绑定详细数据到DGV列表上
        /// </summary>
        /// <param name="details">微信订单商品明细</param>
        private void BindDgvDetailData(List<wshop_t_order_goods> details)
        {
            this.dgvGoodsList.Rows.Clear();
            if (details != null && details.Any())
            {
                // Lines are shown in sheet_sort order whatever order the server returns them in.
                List<wshop_t_order_goods> detailLst = details.OrderBy(t => t.sheet_sort).ToList();

                BizItemInfo item = new BizItemInfo();
                foreach (wshop_t_order_goods detail in detailLst)
                {
                    int index = this.dgvGoodsList.Rows.Add();
                    bi_item itemInfo = item.GetItemInfo(Utils.ToStringEx(detail.item_id));  //商品
                    // When the item is not found in the local item data, the row is still added
                    // but left blank, so the row count matches the number of lines.
                    if (itemInfo != null)
                    {
                        this.dgvGoodsList.Rows[index].Cells["rowNo"].Value = detail.sheet_sort;               //行号
                        this.dgvGoodsList.Rows[index].Cells["colorder_no"].Value = detail.order_no;           //订单号
                        this.dgvGoodsList.Rows[index].Cells["item_name"].Value = detail.item_name;            //品名
                        this.dgvGoodsList.Rows[index].Cells["item_no"].Value = detail.item_subno;             //款号
                        this.dgvGoodsList.Rows[index].Cells["sale_qnty"].Value = detail.sale_qnty;            //数量
                        this.dgvGoodsList.Rows[index].Cells["sale_price"].Value = detail.sale_price;          //零售价

                        // Size and color are filled only for the apparel trade, matching the
                        // columns made visible at load.
                        if (SysPara.Trade == PosTrade.服装)
                        {
                            this.dgvGoodsList.Rows[index].Cells["cm_name"].Value = detail.cm_name;    //尺码
                            this.dgvGoodsList.Rows[index].Cells["color_name"].Value = detail.color_name;  //颜色
                        }

                        // Unit type "2" shows the item's large unit and the line's own factor; any
                        // other code shows the base unit with a factor of 1.
                        switch (detail.unit_type.ToLower())
                        {
                            case "2":
                                this.dgvGoodsList.Rows[index].Cells["unit"].Value = itemInfo.maxunit_no;
                                this.dgvGoodsList.Rows[index].Cells["unit_factor"].Value = detail.unit_factor; //目前商城上1：大单位、2：例数、3：小单位
                                break;
                            default:
                                this.dgvGoodsList.Rows[index].Cells["unit"].Value = itemInfo.unit_no;
                                this.dgvGoodsList.Rows[index].Cells["unit_factor"].Value = 1; //目前商城上1：大单位、2：例数、3：小单位
                                break;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 订单主表选中事件，查订单明细
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void dgvMasterlist_Click(object sender, EventArgs e)
        {
            if (this.dgvMasterlist.Rows.Count > 0)
            {
                // JudgeStatus fills status, express and payment from the grid's selected row;
                // everything below and every action handler depends on these values.
                standard.JudgeStatus(this.dgvMasterlist, ref status, ref express, ref payment);   //判断选中单状态

                // Every button is reset to hidden with its default text first, so a status without
                // a case (the default branch) leaves no action available.
                this.bntSend.ButtonText = "发货";
                this.btnReturnGds.ButtonText = "退货";
                this.bntSend.Visible = false;
                this.btnAccept.Visible = false;
                this.btnReturnGds.Visible = false;

                // For example, status A with express ET and payment PY shows both Accept and Send,
                // and Send reads Complete; with payment not PY Send reads Query. Status C always
                // shows Send as Query. F and G show only the return button, as Return or Query.
                switch (status)
                {
                    case "A": //未接收
                        this.bntSend.Visible = true;
                        this.btnAccept.Visible = true;

                        if (express == "ET")
                        {
                            this.bntSend.ButtonText = payment == "PY" ? "完成" : "查询";
                        }
                        break;
                    case "B": //未发货
                        this.bntSend.Visible = true;
                        if (express == "ET")
                        {
                            this.bntSend.ButtonText = payment == "PY" ? "完成" : "查询";
                        }
                        break;
                    case "C": //已发货
                        this.bntSend.ButtonText = "查询";
                        this.bntSend.Visible = true;
                        break;
                    case "F": //退货中
                        this.btnReturnGds.ButtonText = "退货";
                        this.btnReturnGds.Visible = true;
                        break;
                    case "G":
                        this.btnReturnGds.ButtonText = "查询";
                        this.btnReturnGds.Visible = true;
                        break;
                    default:
                        break;
                }

                // The detail grid follows the current row. This is a second detail load after a
                // query, since BindDgvMaster already loaded the first order's goods.
                this.GetDetailLst(Utils.ToStringEx(this.dgvMasterlist.CurrentRow.Cells["order_no"].Value));   //获取订单商品明细
            }
            else
            {
                // With no rows, details are cleared and all three action buttons are hidden.
                this.dgvGoodsList.Rows.Clear();
                this.btnReturnGds.Visible = this.btnAccept.Visible = this.bntSend.Visible = false;
            }
        }

        /// <summary>
        /// 接单
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // The No button is the default, so pressing Enter does not accept the order.
            DialogResult result = MessageBoxEx.Show(this, "是否确定接单？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false);
            if (result == DialogResult.Yes)
            {
                try
                {
                    // Needs a loaded page and a selected cell. The order is found in masters by
                    // the order number of the current row.
                    if (this.masters != null && this.dgvMasterlist.CurrentCell != null && this.dgvMasterlist.CurrentCell.RowIndex >= 0)
                    {
                        wshop_t_order master = this.GetCurrentMaster();
                        // Code "1" is sent as the new status for the order number. A false return
                        // shows nothing and leaves the list unchanged.
                        if (this.standard.SetOrderStatus(master.order_no, "1", StatusMold.IsPos, ""))
                        {
                            // Only one of the branches below runs: ET refreshes the list, any other
                            // express asks whether to ship. Any refresh re-runs the row click, which
                            // overwrites status, express and payment from the new current row.
                            if (express == "ET" && payment != "PY")
                            {
                                this.btnPageQuery_Query(1);
                            }
                            else if (express == "ET" && payment == "PY")
                            {
                                this.btnPageQuery_Query(1);
                            }
                            else
                            {
                                // Choosing Yes goes straight to the send handler with the status
                                // fields of the row before acceptance, because no refresh has run
                                // yet.
                                DialogResult returnVal = MessageBoxEx.Show(this, "是否立即发货？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false);
                                if (returnVal == DialogResult.Yes)
                                {
                                    bntSend_Click(sender, e);
                                }
                                else
                                {
                                    this.btnPageQuery_Query(1);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the status call or the follow-up dialogs ends here with a
                    // message and a log entry.
                    MessageBoxEx.Show(this, "接收订单失败，失败原因：" + ex.Message, "", false);
                    Log.WriteLog(typeof(FrmOrderDetail), ex);
                }
            }
        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void bntSend_Click(object sender, EventArgs e)
        {
            // The order has already shipped and been paid but is not yet in status C, so only a
            // status change is needed: code "2" marks it complete after confirmation. This branch
            // checks neither masters nor the current cell before GetCurrentMaster.
            if (status != "C" && express == "ET" && payment == "PY")
            {
                DialogResult result = MessageBoxEx.Show(this, "当前订单已发货，是否更改订单状态为[完成]？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false);
                if (result == DialogResult.Yes)
                {
                    wshop_t_order master = this.GetCurrentMaster();
                    if (this.standard.SetOrderStatus(master.order_no, "2", StatusMold.IsPos, ""))
                    {
                        this.btnPageQuery_Query(1);
                    }
                }
            }
            else
            {
                // Any other state opens the shipping form in mode 1 with a copy of the three
                // status codes; the list is refreshed only when it returns OK.
                if (this.masters != null)
                {
                    FrmSenderOrder frm = new FrmSenderOrder(this.GetCurrentMaster());
                    frm.status = status;
                    frm.express = express;
                    frm.payment = payment;
                    frm.ShowFrmMold = 1;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.btnPageQuery_Query(1);
                    }
                }
            }
        }

        /// <summary>
        /// 退货
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void btnReturnGds_Click(object sender, EventArgs e)
        {
            // A null order (no match in masters for the current row's number) ends the handler
            // with nothing shown.
            wshop_t_order order = this.GetCurrentMaster();
            if (order != null)
            {
                if (status == "F")
                {
                    // A returning order with express EF and payment PX is closed directly with
                    // status code "6"; a true result shows success and reloads page one, false
                    // shows a failure and logs it.
                    if (express == "EF" && payment == "PX")
                    {
                        if (this.standard.SetOrderStatus(order.order_no, "6", StatusMold.IsPos, ""))
                        {
                            MessageBoxEx.Show(this, "退货处理成功！", "", false);
                            this.btnPageQuery_Query(1);
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "申请退货操作失败！", "", false);
                            Log.WriteLog(typeof(FrmOrderDetail), "原因：更改订单状态异常。");
                        }
                    }
                    else
                    {
                        // Any other returning order goes through the form in mode 2; only OK
                        // triggers a refresh.
                        FrmSenderOrder frm = new FrmSenderOrder(order);
                        frm.status = status;
                        frm.express = express;
                        frm.payment = payment;
                        frm.ShowFrmMold = 2;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            this.btnPageQuery_Query(1);
                        }
                    }
                }
                else if (status == "G")
                {
                    // Mode 3 opens the form for status G; its dialog result is ignored and the
                    // list is not refreshed.
                    FrmSenderOrder frm = new FrmSenderOrder(order);
                    frm.status = status;
                    frm.express = express;
                    frm.payment = payment;
                    frm.ShowFrmMold = 3;
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 订单号查询键盘输入
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowKeyboradNum(this, txtQuery);
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 下拉选择查询订单状态
        /// </summary>
        /// <param name="sender">.对象</param>
        /// <param name="e">.事件</param>
        private void cbxOrderStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every change of the status filter immediately re-queries from page one, using the
            // current dates and order number box.
            this.btnQuery_Click(sender, e);
        }

        /// <summary>
        /// 查询按钮事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            this.btnPageQuery_Query(1);
        }

        /// <summary>
        /// 检查班次等信息
        /// </summary>
        private void CheckBaseMsg()
        {
            // Shows at most one message: the on-shift check comes first and returns before the
            // practice-mode check. The caller gets no result back.
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不允许操作！", "", false);
                return;
            }
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                return;
            }
        }

        /// <summary>
        /// 按当前行订单号获取主表数据
        /// </summary>
        private wshop_t_order GetCurrentMaster()
        {
            // Throws when there is no current cell; the callers either check that first or are
            // only reachable with a selected row. The order is matched by number, so it does not
            // depend on row position.
            string orderNo = Utils.ToStringEx(this.dgvMasterlist.Rows[this.dgvMasterlist.CurrentCell.RowIndex].Cells["order_no"].Value);
            // Returns the first order with that number, or null when none matches.
            return this.masters.FirstOrDefault(t => t.order_no == orderNo);
        }

        #region Release Designer generated code

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="disposing">是否正常关闭</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base form releases its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOrderDetail));
            this.dgvGoodsList = new System.Windows.Forms.DataGridView();
            this.rowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colorder_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_qnty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit_factor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.color_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cm_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnReturnGds = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnAccept = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntSend = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnPageQuery = new MILELOR.Cloud.POS.ControlEx.BtnPage();
            this.pnlMaster = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.dgvMasterlist = new System.Windows.Forms.DataGridView();
            this.order_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.add_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.order_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.express_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payment_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nickname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payable_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.express_fee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.order_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receive_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receive_mobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.receive_addr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deliverytype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.confirm_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.express_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.express_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sell_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlQuery = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.btnkeybroadQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxOrderStatus = new System.Windows.Forms.ComboBox();
            this.dtEndDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dtBeginDate = new System.Windows.Forms.DateTimePicker();
            this.btnClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.pnlR = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlL = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).BeginInit();
            this.panelLine2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReturnGds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntSend)).BeginInit();
            this.panelLine1.SuspendLayout();
            this.pnlMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMasterlist)).BeginInit();
            this.pnlQuery.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // dgvGoodsList
            // 
            this.dgvGoodsList.AllowUserToAddRows = false;
            this.dgvGoodsList.AllowUserToDeleteRows = false;
            this.dgvGoodsList.AllowUserToResizeColumns = false;
            this.dgvGoodsList.AllowUserToResizeRows = false;
            this.dgvGoodsList.BackgroundColor = System.Drawing.SystemColors.HighlightText;
            this.dgvGoodsList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvGoodsList.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle27.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle27.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGoodsList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle27;
            this.dgvGoodsList.ColumnHeadersHeight = 35;
            this.dgvGoodsList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rowNo,
            this.colorder_no,
            this.item_name,
            this.item_no,
            this.color_name,
            this.cm_name,
            this.sale_qnty,
            this.sale_price,
            this.unit,
            this.unit_factor,
            this.color_no,
            this.cm_no});
            this.dgvGoodsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvGoodsList.EnableHeadersVisualStyles = false;
            this.dgvGoodsList.Location = new System.Drawing.Point(22, 472);
            this.dgvGoodsList.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvGoodsList.MultiSelect = false;
            this.dgvGoodsList.Name = "dgvGoodsList";
            this.dgvGoodsList.ReadOnly = true;
            this.dgvGoodsList.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvGoodsList.RowHeadersVisible = false;
            this.dgvGoodsList.RowHeadersWidth = 50;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle28.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dgvGoodsList.RowsDefaultCellStyle = dataGridViewCellStyle28;
            this.dgvGoodsList.RowTemplate.Height = 28;
            this.dgvGoodsList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGoodsList.Size = new System.Drawing.Size(980, 166);
            this.dgvGoodsList.TabIndex = 36;
            // 
            // rowNo
            // 
            this.rowNo.DataPropertyName = "sheet_sort";
            this.rowNo.HeaderText = "行号";
            this.rowNo.Name = "rowNo";
            this.rowNo.ReadOnly = true;
            this.rowNo.Width = 50;
            // 
            // colorder_no
            // 
            this.colorder_no.DataPropertyName = "order_no";
            this.colorder_no.HeaderText = "订单号";
            this.colorder_no.Name = "colorder_no";
            this.colorder_no.ReadOnly = true;
            this.colorder_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // item_name
            // 
            this.item_name.DataPropertyName = "item_name";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.item_name.DefaultCellStyle = dataGridViewCellStyle29;
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_name.Width = 200;
            // 
            // item_no
            // 
            this.item_no.DataPropertyName = "item_no";
            this.item_no.HeaderText = "货号";
            this.item_no.Name = "item_no";
            this.item_no.ReadOnly = true;
            this.item_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.item_no.Width = 124;
            // 
            // color_name
            // 
            this.color_name.DataPropertyName = "color_name";
            this.color_name.HeaderText = "颜色";
            this.color_name.Name = "color_name";
            this.color_name.ReadOnly = true;
            this.color_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.color_name.Visible = false;
            // 
            // cm_name
            // 
            this.cm_name.DataPropertyName = "cm_name";
            this.cm_name.HeaderText = "尺码";
            this.cm_name.Name = "cm_name";
            this.cm_name.ReadOnly = true;
            this.cm_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cm_name.Visible = false;
            // 
            // sale_qnty
            // 
            this.sale_qnty.DataPropertyName = "sale_qnty";
            this.sale_qnty.HeaderText = "数量";
            this.sale_qnty.Name = "sale_qnty";
            this.sale_qnty.ReadOnly = true;
            this.sale_qnty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sale_qnty.Width = 70;
            // 
            // sale_price
            // 
            this.sale_price.DataPropertyName = "sale_price";
            this.sale_price.HeaderText = "实际价格";
            this.sale_price.Name = "sale_price";
            this.sale_price.ReadOnly = true;
            this.sale_price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sale_price.Width = 70;
            // 
            // unit
            // 
            this.unit.HeaderText = "单位";
            this.unit.Name = "unit";
            this.unit.ReadOnly = true;
            this.unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // unit_factor
            // 
            this.unit_factor.HeaderText = "件装数";
            this.unit_factor.Name = "unit_factor";
            this.unit_factor.ReadOnly = true;
            this.unit_factor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.unit_factor.Width = 70;
            // 
            // color_no
            // 
            this.color_no.DataPropertyName = "color_no";
            this.color_no.HeaderText = "color_no";
            this.color_no.Name = "color_no";
            this.color_no.ReadOnly = true;
            this.color_no.Visible = false;
            // 
            // cm_no
            // 
            this.cm_no.DataPropertyName = "cm_no";
            this.cm_no.HeaderText = "cm_no";
            this.cm_no.Name = "cm_no";
            this.cm_no.ReadOnly = true;
            this.cm_no.Visible = false;
            // 
            // panelLine2
            // 
            this.panelLine2.BackColor = System.Drawing.Color.White;
            this.panelLine2.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine2.Controls.Add(this.btnReturnGds);
            this.panelLine2.Controls.Add(this.btnAccept);
            this.panelLine2.Controls.Add(this.bntSend);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLine2.GotColor = System.Drawing.Color.White;
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(22, 638);
            this.panelLine2.LostColor = System.Drawing.Color.White;
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(980, 100);
            this.panelLine2.TabIndex = 55;
            // 
            // btnReturnGds
            // 
            this.btnReturnGds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReturnGds.BorderColor = System.Drawing.Color.Transparent;
            this.btnReturnGds.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnReturnGds.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rectangle;
            this.btnReturnGds.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnReturnGds.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnReturnGds.ButtonText = "退货";
            this.btnReturnGds.CornerRadius = 8;
            this.btnReturnGds.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReturnGds.EnterColor = System.Drawing.Color.Green;
            this.btnReturnGds.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturnGds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnReturnGds.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturnGds.Grp = 2;
            this.btnReturnGds.HotKey = "";
            this.btnReturnGds.IsPay = "0";
            this.btnReturnGds.Location = new System.Drawing.Point(864, 27);
            this.btnReturnGds.Name = "btnReturnGds";
            this.btnReturnGds.Size = new System.Drawing.Size(92, 48);
            this.btnReturnGds.TabIndex = 51;
            this.btnReturnGds.TabStop = false;
            this.btnReturnGds.Text = "取消(Esc)";
            this.btnReturnGds.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReturnGds.Visible = false;
            this.btnReturnGds.Click += new System.EventHandler(this.btnReturnGds_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.BorderColor = System.Drawing.Color.Transparent;
            this.btnAccept.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAccept.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rectangle;
            this.btnAccept.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(220)))));
            this.btnAccept.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(202)))), ((int)(((byte)(200)))));
            this.btnAccept.ButtonText = "接单";
            this.btnAccept.CornerRadius = 8;
            this.btnAccept.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAccept.EnterColor = System.Drawing.Color.Green;
            this.btnAccept.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAccept.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnAccept.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAccept.Grp = 2;
            this.btnAccept.HotKey = "";
            this.btnAccept.IsPay = "0";
            this.btnAccept.Location = new System.Drawing.Point(613, 27);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(92, 48);
            this.btnAccept.TabIndex = 49;
            this.btnAccept.TabStop = false;
            this.btnAccept.Text = "取消(Esc)";
            this.btnAccept.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAccept.Visible = false;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // bntSend
            // 
            this.bntSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bntSend.BorderColor = System.Drawing.Color.Transparent;
            this.bntSend.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntSend.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rectangle;
            this.bntSend.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.bntSend.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.bntSend.ButtonText = "发货";
            this.bntSend.CornerRadius = 8;
            this.bntSend.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bntSend.EnterColor = System.Drawing.Color.Green;
            this.bntSend.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntSend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.bntSend.ForeFont = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntSend.Grp = 2;
            this.bntSend.HotKey = "";
            this.bntSend.IsPay = "0";
            this.bntSend.Location = new System.Drawing.Point(740, 27);
            this.bntSend.Name = "bntSend";
            this.bntSend.Size = new System.Drawing.Size(92, 48);
            this.bntSend.TabIndex = 50;
            this.bntSend.TabStop = false;
            this.bntSend.Text = "取消(Esc)";
            this.bntSend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntSend.Visible = false;
            this.bntSend.Click += new System.EventHandler(this.bntSend_Click);
            // 
            // panelLine1
            // 
            this.panelLine1.BackColor = System.Drawing.Color.White;
            this.panelLine1.BorderColor = System.Drawing.Color.Transparent;
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.panelLine1.Controls.Add(this.btnPageQuery);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.White;
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(22, 402);
            this.panelLine1.LostColor = System.Drawing.Color.White;
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(980, 70);
            this.panelLine1.TabIndex = 54;
            // 
            // btnPageQuery
            // 
            this.btnPageQuery.indexPage = 1;
            this.btnPageQuery.Location = new System.Drawing.Point(3, 12);
            this.btnPageQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPageQuery.Name = "btnPageQuery";
            this.btnPageQuery.pageSize = 1;
            this.btnPageQuery.Size = new System.Drawing.Size(316, 45);
            this.btnPageQuery.TabIndex = 40;
            // 
            // pnlMaster
            // 
            this.pnlMaster.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.pnlMaster.BorderType = System.Windows.Forms.DockStyle.Left;
            this.pnlMaster.Controls.Add(this.dgvMasterlist);
            this.pnlMaster.CornerRadius = 8;
            this.pnlMaster.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMaster.GotColor = System.Drawing.Color.White;
            this.pnlMaster.Grp = 1;
            this.pnlMaster.Location = new System.Drawing.Point(22, 122);
            this.pnlMaster.LostColor = System.Drawing.Color.White;
            this.pnlMaster.Name = "pnlMaster";
            this.pnlMaster.Size = new System.Drawing.Size(980, 280);
            this.pnlMaster.TabIndex = 53;
            // 
            // dgvMasterlist
            // 
            this.dgvMasterlist.AllowUserToAddRows = false;
            this.dgvMasterlist.AllowUserToDeleteRows = false;
            this.dgvMasterlist.AllowUserToResizeColumns = false;
            this.dgvMasterlist.AllowUserToResizeRows = false;
            this.dgvMasterlist.BackgroundColor = System.Drawing.SystemColors.HighlightText;
            this.dgvMasterlist.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvMasterlist.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle30.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            dataGridViewCellStyle30.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle30.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle30.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle30.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle30.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMasterlist.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle30;
            this.dgvMasterlist.ColumnHeadersHeight = 35;
            this.dgvMasterlist.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.order_no,
            this.add_time,
            this.order_status,
            this.express_status,
            this.payment_status,
            this.nickname,
            this.real_amount,
            this.payable_amount,
            this.express_fee,
            this.order_amount,
            this.remark,
            this.receive_man,
            this.receive_mobile,
            this.receive_addr,
            this.deliverytype,
            this.confirm_time,
            this.express_no,
            this.express_time,
            this.sell_way});
            this.dgvMasterlist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMasterlist.EnableHeadersVisualStyles = false;
            this.dgvMasterlist.Location = new System.Drawing.Point(0, 0);
            this.dgvMasterlist.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.dgvMasterlist.MultiSelect = false;
            this.dgvMasterlist.Name = "dgvMasterlist";
            this.dgvMasterlist.ReadOnly = true;
            this.dgvMasterlist.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvMasterlist.RowHeadersVisible = false;
            this.dgvMasterlist.RowHeadersWidth = 50;
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle31.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.dgvMasterlist.RowsDefaultCellStyle = dataGridViewCellStyle31;
            this.dgvMasterlist.RowTemplate.Height = 28;
            this.dgvMasterlist.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dgvMasterlist.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMasterlist.Size = new System.Drawing.Size(980, 280);
            this.dgvMasterlist.TabIndex = 37;
            this.dgvMasterlist.Click += new System.EventHandler(this.dgvMasterlist_Click);
            // 
            // order_no
            // 
            this.order_no.DataPropertyName = "order_no";
            this.order_no.HeaderText = "订单号";
            this.order_no.Name = "order_no";
            this.order_no.ReadOnly = true;
            // 
            // add_time
            // 
            this.add_time.DataPropertyName = "add_time";
            this.add_time.HeaderText = "下单时间";
            this.add_time.Name = "add_time";
            this.add_time.ReadOnly = true;
            this.add_time.Width = 150;
            // 
            // order_status
            // 
            this.order_status.DataPropertyName = "order_status";
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.order_status.DefaultCellStyle = dataGridViewCellStyle32;
            this.order_status.HeaderText = "订单状态";
            this.order_status.Name = "order_status";
            this.order_status.ReadOnly = true;
            this.order_status.Width = 70;
            // 
            // express_status
            // 
            this.express_status.DataPropertyName = "express_status";
            this.express_status.HeaderText = "发货状态";
            this.express_status.Name = "express_status";
            this.express_status.ReadOnly = true;
            this.express_status.Width = 70;
            // 
            // payment_status
            // 
            this.payment_status.DataPropertyName = "payment_status";
            this.payment_status.HeaderText = "支付状态";
            this.payment_status.Name = "payment_status";
            this.payment_status.ReadOnly = true;
            this.payment_status.Width = 70;
            // 
            // nickname
            // 
            this.nickname.DataPropertyName = "nickname";
            this.nickname.HeaderText = "微信昵称";
            this.nickname.Name = "nickname";
            this.nickname.ReadOnly = true;
            this.nickname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // real_amount
            // 
            this.real_amount.DataPropertyName = "real_amount";
            this.real_amount.HeaderText = "实付总金额";
            this.real_amount.Name = "real_amount";
            this.real_amount.ReadOnly = true;
            this.real_amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // payable_amount
            // 
            this.payable_amount.DataPropertyName = "payable_amount";
            this.payable_amount.HeaderText = "应付商品总金额";
            this.payable_amount.Name = "payable_amount";
            this.payable_amount.ReadOnly = true;
            this.payable_amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // express_fee
            // 
            this.express_fee.DataPropertyName = "express_fee";
            this.express_fee.HeaderText = "物流费用";
            this.express_fee.Name = "express_fee";
            this.express_fee.ReadOnly = true;
            this.express_fee.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // order_amount
            // 
            this.order_amount.DataPropertyName = "order_amount";
            this.order_amount.HeaderText = "订单总金额";
            this.order_amount.Name = "order_amount";
            this.order_amount.ReadOnly = true;
            this.order_amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // remark
            // 
            this.remark.DataPropertyName = "remark";
            this.remark.HeaderText = "订单备注";
            this.remark.Name = "remark";
            this.remark.ReadOnly = true;
            this.remark.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.remark.Width = 120;
            // 
            // receive_man
            // 
            this.receive_man.DataPropertyName = "receive_man";
            this.receive_man.HeaderText = "收货人";
            this.receive_man.Name = "receive_man";
            this.receive_man.ReadOnly = true;
            this.receive_man.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // receive_mobile
            // 
            this.receive_mobile.DataPropertyName = "receive_mobile";
            this.receive_mobile.HeaderText = "收货人电话";
            this.receive_mobile.Name = "receive_mobile";
            this.receive_mobile.ReadOnly = true;
            this.receive_mobile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // receive_addr
            // 
            this.receive_addr.DataPropertyName = "receive_addr";
            this.receive_addr.HeaderText = "收货地址";
            this.receive_addr.Name = "receive_addr";
            this.receive_addr.ReadOnly = true;
            this.receive_addr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // deliverytype
            // 
            this.deliverytype.DataPropertyName = "deliverytype";
            this.deliverytype.HeaderText = "送货类型";
            this.deliverytype.Name = "deliverytype";
            this.deliverytype.ReadOnly = true;
            this.deliverytype.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // confirm_time
            // 
            this.confirm_time.DataPropertyName = "confirm_time";
            this.confirm_time.HeaderText = "确定下单时间";
            this.confirm_time.Name = "confirm_time";
            this.confirm_time.ReadOnly = true;
            this.confirm_time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.confirm_time.Visible = false;
            // 
            // express_no
            // 
            this.express_no.HeaderText = "快递单号";
            this.express_no.Name = "express_no";
            this.express_no.ReadOnly = true;
            this.express_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // express_time
            // 
            this.express_time.DataPropertyName = "express_time";
            this.express_time.HeaderText = "发货时间";
            this.express_time.Name = "express_time";
            this.express_time.ReadOnly = true;
            this.express_time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.express_time.Width = 150;
            // 
            // sell_way
            // 
            this.sell_way.DataPropertyName = "sell_way";
            this.sell_way.HeaderText = "交易方式";
            this.sell_way.Name = "sell_way";
            this.sell_way.ReadOnly = true;
            this.sell_way.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pnlQuery
            // 
            this.pnlQuery.BackColor = System.Drawing.Color.White;
            this.pnlQuery.BorderColor = System.Drawing.Color.Transparent;
            this.pnlQuery.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuery.Controls.Add(this.btnkeybroadQuery);
            this.pnlQuery.Controls.Add(this.txtQuery);
            this.pnlQuery.Controls.Add(this.btnQuery);
            this.pnlQuery.Controls.Add(this.label3);
            this.pnlQuery.Controls.Add(this.label2);
            this.pnlQuery.Controls.Add(this.cbxOrderStatus);
            this.pnlQuery.Controls.Add(this.dtEndDate);
            this.pnlQuery.Controls.Add(this.label1);
            this.pnlQuery.Controls.Add(this.dtBeginDate);
            this.pnlQuery.CornerRadius = 8;
            this.pnlQuery.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlQuery.GotColor = System.Drawing.Color.White;
            this.pnlQuery.Grp = 1;
            this.pnlQuery.Location = new System.Drawing.Point(22, 52);
            this.pnlQuery.LostColor = System.Drawing.Color.White;
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.Size = new System.Drawing.Size(980, 70);
            this.pnlQuery.TabIndex = 52;
            // 
            // btnkeybroadQuery
            // 
            this.btnkeybroadQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnkeybroadQuery.BackgroundImage")));
            this.btnkeybroadQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rectangle;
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
            this.btnkeybroadQuery.Location = new System.Drawing.Point(176, 19);
            this.btnkeybroadQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new System.Drawing.Size(36, 29);
            this.btnkeybroadQuery.TabIndex = 49;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new System.EventHandler(this.btnkeybroadQuery_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.EnterToTab = false;
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.HintText = "订单号检索";
            this.txtQuery.Location = new System.Drawing.Point(3, 19);
            this.txtQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(167, 29);
            this.txtQuery.TabIndex = 31;
            this.txtQuery.TextHeight = 0;
            // 
            // btnQuery
            // 
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rectangle;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(122)))), ((int)(((byte)(122)))));
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.btnQuery.ButtonText = "查询";
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(778, 18);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(78, 35);
            this.btnQuery.TabIndex = 29;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(608, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 17);
            this.label3.TabIndex = 48;
            this.label3.Text = "到";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(424, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 17);
            this.label2.TabIndex = 48;
            this.label2.Text = "时间从";
            // 
            // cbxOrderStatus
            // 
            this.cbxOrderStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOrderStatus.FormattingEnabled = true;
            this.cbxOrderStatus.Location = new System.Drawing.Point(294, 21);
            this.cbxOrderStatus.Name = "cbxOrderStatus";
            this.cbxOrderStatus.Size = new System.Drawing.Size(121, 25);
            this.cbxOrderStatus.TabIndex = 45;
            // 
            // dtEndDate
            // 
            this.dtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtEndDate.Location = new System.Drawing.Point(637, 22);
            this.dtEndDate.Name = "dtEndDate";
            this.dtEndDate.Size = new System.Drawing.Size(122, 23);
            this.dtEndDate.TabIndex = 47;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(229, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 17);
            this.label1.TabIndex = 46;
            this.label1.Text = "订单状态";
            // 
            // dtBeginDate
            // 
            this.dtBeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtBeginDate.Location = new System.Drawing.Point(477, 22);
            this.dtBeginDate.Name = "dtBeginDate";
            this.dtBeginDate.Size = new System.Drawing.Size(122, 23);
            this.dtBeginDate.TabIndex = 47;
            // 
            // btnClose
            // 
            this.btnClose.BorderColor = System.Drawing.Color.Transparent;
            this.btnClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.Rectangle;
            this.btnClose.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(245)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(202)))), ((int)(((byte)(2)))));
            this.btnClose.ButtonText = "关闭";
            this.btnClose.CornerRadius = 8;
            this.btnClose.EnterColor = System.Drawing.Color.Green;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnClose.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Grp = 2;
            this.btnClose.HotKey = "";
            this.btnClose.IsPay = "0";
            this.btnClose.Location = new System.Drawing.Point(877, 18);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(78, 35);
            this.btnClose.TabIndex = 34;
            this.btnClose.TabStop = false;
            this.btnClose.Text = "新增(F4)";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlR
            // 
            this.pnlR.BackColor = System.Drawing.Color.White;
            this.pnlR.BorderColor = System.Drawing.Color.Transparent;
            this.pnlR.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlR.CornerRadius = 8;
            this.pnlR.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlR.GotColor = System.Drawing.Color.White;
            this.pnlR.Grp = 1;
            this.pnlR.Location = new System.Drawing.Point(1002, 52);
            this.pnlR.LostColor = System.Drawing.Color.White;
            this.pnlR.Name = "pnlR";
            this.pnlR.Size = new System.Drawing.Size(20, 686);
            this.pnlR.TabIndex = 38;
            // 
            // pnlL
            // 
            this.pnlL.BackColor = System.Drawing.Color.White;
            this.pnlL.BorderColor = System.Drawing.Color.Transparent;
            this.pnlL.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlL.CornerRadius = 8;
            this.pnlL.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlL.GotColor = System.Drawing.Color.White;
            this.pnlL.Grp = 1;
            this.pnlL.Location = new System.Drawing.Point(2, 52);
            this.pnlL.LostColor = System.Drawing.Color.White;
            this.pnlL.Name = "pnlL";
            this.pnlL.Size = new System.Drawing.Size(20, 686);
            this.pnlL.TabIndex = 38;
            // 
            // FrmOrderDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 740);
            this.Controls.Add(this.dgvGoodsList);
            this.Controls.Add(this.panelLine2);
            this.Controls.Add(this.panelLine1);
            this.Controls.Add(this.pnlMaster);
            this.Controls.Add(this.pnlQuery);
            this.Controls.Add(this.pnlR);
            this.Controls.Add(this.pnlL);
            this.Name = "FrmOrderDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微信订单";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmOrderDetail_Load);
            this.Controls.SetChildIndex(this.pnlL, 0);
            this.Controls.SetChildIndex(this.pnlR, 0);
            this.Controls.SetChildIndex(this.pnlQuery, 0);
            this.Controls.SetChildIndex(this.pnlMaster, 0);
            this.Controls.SetChildIndex(this.panelLine1, 0);
            this.Controls.SetChildIndex(this.panelLine2, 0);
            this.Controls.SetChildIndex(this.dgvGoodsList, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoodsList)).EndInit();
            this.panelLine2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnReturnGds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAccept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntSend)).EndInit();
            this.panelLine1.ResumeLayout(false);
            this.pnlMaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMasterlist)).EndInit();
            this.pnlQuery.ResumeLayout(false);
            this.pnlQuery.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Bntex btnClose;
        private TextBoxEx txtQuery;
        private Bntex btnQuery;
        private DataGridView dgvGoodsList;
        private DataGridView dgvMasterlist;
        private BtnPage btnPageQuery;
        private ComboBox cbxOrderStatus;
        private Label label1;
        private DateTimePicker dtBeginDate;
        private DateTimePicker dtEndDate;
        private Label label2;
        private Label label3;
        private Bntex bntSend;
        private Bntex btnAccept;
        private Bntex btnReturnGds;
        private PanelLine pnlQuery;
        private PanelLine pnlMaster;
        private PanelLine pnlL;
        private PanelLine panelLine1;
        private PanelLine pnlR;
        private PanelLine panelLine2;
        /// <summary>
        /// Cells are looked up by the Name strings set in InitializeComponent, so renaming a
        /// column's Name needs the matching Cells[...] keys in the code above changed too.
        /// </summary>
        private DataGridViewTextBoxColumn rowNo;
        private DataGridViewTextBoxColumn colorder_no;
        private DataGridViewTextBoxColumn item_name;
        private DataGridViewTextBoxColumn item_no;
        private DataGridViewTextBoxColumn color_name;
        private DataGridViewTextBoxColumn cm_name;
        private DataGridViewTextBoxColumn sale_qnty;
        private DataGridViewTextBoxColumn sale_price;
        private DataGridViewTextBoxColumn unit;
        private DataGridViewTextBoxColumn unit_factor;
        private DataGridViewTextBoxColumn color_no;
        private DataGridViewTextBoxColumn cm_no;
        private DataGridViewTextBoxColumn order_no;
        private DataGridViewTextBoxColumn add_time;
        private DataGridViewTextBoxColumn order_status;
        private DataGridViewTextBoxColumn express_status;
        private DataGridViewTextBoxColumn payment_status;
        private DataGridViewTextBoxColumn nickname;
        private DataGridViewTextBoxColumn real_amount;
        private DataGridViewTextBoxColumn payable_amount;
        private DataGridViewTextBoxColumn express_fee;
        private DataGridViewTextBoxColumn order_amount;
        private DataGridViewTextBoxColumn remark;
        private DataGridViewTextBoxColumn receive_man;
        private DataGridViewTextBoxColumn receive_mobile;
        private DataGridViewTextBoxColumn receive_addr;
        private DataGridViewTextBoxColumn deliverytype;
        private DataGridViewTextBoxColumn confirm_time;
        private DataGridViewTextBoxColumn express_no;
        private DataGridViewTextBoxColumn express_time;
        private DataGridViewTextBoxColumn sell_way;
        private Bntex btnkeybroadQuery;
        /// <summary>
        /// Holds the components created with this.components in InitializeComponent; Dispose
        /// releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
