/*
 * Shows the shop orders for this branch in a paged master grid and the chosen order's goods lines
 * in a second grid, and lets the cashier accept, ship, complete or return an order. Every query
 * goes through btnPageQuery_Query. It builds a filter from the search box, the status combo and
 * the date pickers, and runs the master fetch on a task behind a modal wait dialog. It then calls
 * dgvMasterlist_Click, which fills the shared status, express and payment fields through
 * standard.JudgeStatus and sets the action buttons. The action handlers branch on those fields,
 * change the order through standard.SetOrderStatus or FrmSenderOrder, and re-query page 1 on
 * success.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.WShop;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS
{
    public partial class FrmOrderDetail : FrmBaseNew
    {
        /// <summary>
        /// 委托查询订单信息数量
        /// </summary>
        /// <returns></returns>
        public delegate WshopMasterResult RefreshMasterHandle(WshopPosMasterParam param);

        /// <summary>
        /// 委托查询订单详情数据
        /// </summary>
        /// <returns></returns>
        public delegate List<wshop_t_order_goods> RefreshDetailHandle(string sheetNo);
        /// <summary>
        /// Bound in FrmOrderDetail_Load to standard's RefreshMaster and RefreshDetail; they must be
        /// set before LoadOrderStatus, because that call already runs the first query.
        /// </summary>
        RefreshMasterHandle refreshMasterHandle;
        RefreshDetailHandle refreshDetailHandle;
        OrderStandard standard = new OrderStandard();

        /// <summary>
        /// Orders on the current page, replaced by each query and set to null when a query returns
        /// none; GetCurrentMaster looks orders up here by number.
        /// </summary>
        List<wshop_t_order> masters;


        /// <summary>
        /// Codes refilled by JudgeStatus on every dgvMasterlist_Click; the code here compares
        /// status with A, B, C, F and G, express with ET and EF, and payment with PY and PX.
        /// </summary>
        string status = "";
        string express = "";
        string payment = "";

        public FrmOrderDetail()
        {
            InitializeComponent();
        }

        private void FrmOrderDetail_Load(object sender, EventArgs e)
        {
            // The delegates are created first because LoadOrderStatus, two lines below, triggers a
            // query that invokes them.
            refreshMasterHandle = new RefreshMasterHandle(standard.RefreshMaster);
            refreshDetailHandle = new RefreshDetailHandle(standard.RefreshDetail);
            // The end picker keeps its default of the current date, so the first query covers
            // yesterday and today as whole days.
            dtBeginDate.Value = DateTime.Now.AddDays(-1);
            LoadOrderStatus();

            // Later page changes in the pager come back through this event with the requested page
            // number.
            btnPageQuery.Query += btnPageQuery_Query;
            btnPageQuery.indexPage = 1;
            btnPageQuery.pageSize = 1;

        }

        /// <summary>
        /// 加载订单状态
        /// </summary>
        private void LoadOrderStatus()
        {
            try
            {
                // The handler is attached only after the data source and members are set, so
                // binding the list does not fire a query before ValueMember is in place.
                cbxOrderStatus.DataSource = standard.GetListOrder();
                cbxOrderStatus.ValueMember = "orderId";
                cbxOrderStatus.DisplayMember = "orderName";
                cbxOrderStatus.SelectedIndexChanged += cbxOrderStatus_SelectedIndexChanged;

                // Changing the index fires the handler attached above, which runs the first query.
                // Load sets the begin date back a day before this runs, so the first query uses
                // the default range.
                cbxOrderStatus.SelectedIndex = 1;
            }
            catch (Exception exp)
            {
                Log.Error("初始加载微信商城异常：", exp);
            }
        }

        private void btnPageQuery_Query(int indexPage)
        {
            // When the register is offline, a message is shown and nothing is queried, so the
            // grids keep their previous contents.
            if (!SysPara.Net)
            {
                MessageBoxEx.Show("断网销售不允许进行微信订单操作！", MessageBoxButtons.OK);
                return;
            }
            // Eight rows per page here must agree with the divisor of 8 that BindDgvMaster uses to
            // turn the returned total into a page count. The begin and end times widen the two
            // picked days to whole days, from midnight through 23:59:59. Only the first four
            // characters of the branch number are sent; a shorter branch number throws, and the
            // outer catch logs it.
            try
            {
                //根据当前页码去数据库查询数据
                WshopPosMasterParam param = new WshopPosMasterParam()
                {
                    indexPage = indexPage,
                    pageSize = 8,
                    beginDate = dtBeginDate.Value.ToString("yyyy-MM-dd 00:00:00"),
                    endDate = dtEndDate.Value.ToString("yyyy-MM-dd 23:59:59"),
                    softid = SysPara.softid,
                    branchNo = SysPara.BranchNo.Substring(0, 4),
                    isRefund = false,
                    orderNo = "",
                    orderStatus = ""
                };
                if (!string.IsNullOrWhiteSpace(txtQuery.Text))
                    param.orderNo = txtQuery.Text;

                // An entry whose orderId is blank leaves orderStatus empty, so no status filter is
                // applied.
                string order = ((Order_Status)cbxOrderStatus.SelectedItem).orderId;
                if (!string.IsNullOrWhiteSpace(order))
                    param.orderStatus = order;

                // ShowDialog blocks here until the task's finally closes the wait form, so the
                // lines after it run only once the master fetch and bind are done.
                FrmWait frmWait = new FrmWait("加载中，请稍等...");
                new Task(() =>
                {
                    try
                    {
                        // The fetch runs on the task thread; BindDgvMaster marshals its grid
                        // changes back with Invoke.
                        BindDgvMaster(refreshMasterHandle.Invoke(param));
                    }
                    catch (Exception exp)
                    {
                        Log.Error(exp);
                    }
                    finally
                    {
                        // Closing in finally keeps the modal wait form from staying open when the
                        // fetch or the bind throws.
                        frmWait.CloseFrm();
                    }
                }).Start();
                frmWait.ShowDialog();

                //赋值页码
                btnPageQuery.indexPage = indexPage;
                btnPageQuery.Focus();
                // Rebinding changes the current row, so the button state and goods lines are
                // refreshed for it with a dummy sender.
                dgvMasterlist_Click(new object(), EventArgs.Empty);
            }
            catch (Exception exp)
            {
                Log.Error(exp);
            }
        }

        private void BindDgvMaster(WshopMasterResult result)
        {
            // A null list and an empty list are handled the same way.
            if (result.appMasterLst == null || (result.appMasterLst != null && !result.appMasterLst.Any()))
            {
                // Invoke runs the delegate on the grid's UI thread and waits for it, since this
                // method is called from the query task.
                dgvMasterlist.Invoke(new ThreadStart(() =>
                {
                    masters = null;
                    dgvMasterlist.Rows.Clear();
                    dgvGoodsList.Rows.Clear();
                    // With no orders the pager is reset to page 1 of 1.
                    btnPageQuery.pageSize = btnPageQuery.indexPage = 1;
                }));

            }
            else
            {
                dgvMasterlist.Invoke(new ThreadStart(() =>
                {
                    // Action handlers find the order in masters by the current row's order number.
                    masters = result.appMasterLst;
                    BindDgvMasterData(result.appMasterLst);

                }));

                //记录页数
                if (result.pageSize > 0 && result.appMasterLst.Count > 0)
                {
                    // The total is read as a row count and turned into pages of 8, rounding up;
                    // for example a total of 17 gives 17 / 8 = 2 with a remainder, so 3 pages, and
                    // a total of 16 gives 2.
                    GetDetailLst(result.appMasterLst[0].order_no);
                    btnPageQuery.pageSize = result.pageSize % 8 == 0 ? result.pageSize / 8 : result.pageSize / 8 + 1;
                }
            }
        }
        private void BindDgvMasterData(List<wshop_t_order> masterList)
        {
            // Rows are filled by hand, by column name, rather than through a data source.
            dgvMasterlist.Rows.Clear();
            if (masterList == null || (masterList != null && !masterList.Any()))
                return;
            foreach (var t in masterList)
            {
                int index = dgvMasterlist.Rows.Add();
                dgvMasterlist.Rows[index].Cells["order_no"].Value = t.order_no;
                dgvMasterlist.Rows[index].Cells["add_time"].Value = t.add_time;
                dgvMasterlist.Rows[index].Cells["order_status"].Value = t.order_status;
                dgvMasterlist.Rows[index].Cells["express_status"].Value = t.express_status;
                dgvMasterlist.Rows[index].Cells["payment_status"].Value = t.payment_status;
                dgvMasterlist.Rows[index].Cells["nickname"].Value = t.nickname;
                dgvMasterlist.Rows[index].Cells["payable_amount"].Value = t.payable_amount;
                dgvMasterlist.Rows[index].Cells["express_fee"].Value = t.express_fee;
                dgvMasterlist.Rows[index].Cells["order_amount"].Value = t.order_amount;
                dgvMasterlist.Rows[index].Cells["real_amount"].Value = t.real_amount;
                dgvMasterlist.Rows[index].Cells["confirm_time"].Value = t.confirm_time;
                dgvMasterlist.Rows[index].Cells["express_time"].Value = t.express_time;
                dgvMasterlist.Rows[index].Cells["sell_way"].Value = t.sell_way;
                // The remark column shows the order's message field.
                dgvMasterlist.Rows[index].Cells["remark"].Value = t.message;
                dgvMasterlist.Rows[index].Cells["receive_man"].Value = t.receive_man;
                dgvMasterlist.Rows[index].Cells["receive_mobile"].Value = t.receive_mobile;
                dgvMasterlist.Rows[index].Cells["receive_addr"].Value = t.receive_addr;
                dgvMasterlist.Rows[index].Cells["deliverytype"].Value = "";
                dgvMasterlist.Rows[index].Cells["express_no"].Value = t.express_no;
                string type = "";
                // Codes 1, 2 and 3 map to pickup in store, merchant delivery and courier; any
                // other code, null included, leaves the cell empty.
                switch (t.deliverytype)
                {
                    case "1":
                        type = "到店自提";
                        break;
                    case "2":
                        type = "商家送货";
                        break;
                    case "3":
                        type = "快递上门 ";
                        break;
                }

                dgvMasterlist.Rows[index].Cells["deliverytype"].Value = type;
            }
        }

        /// <summary>
        /// 查询详细数据
        /// </summary>
        /// <param name="sheetNo"></param>
        private void GetDetailLst(string sheetNo)
        {
            // A blank order number returns without touching the goods grid, so its previous lines
            // stay on screen.
            if (string.IsNullOrWhiteSpace(sheetNo))
                return;
            if (!string.IsNullOrWhiteSpace(sheetNo))
            {
                //绑定Details
                new Task(() =>
                {
                    // The task only hops back to the UI thread: both the detail fetch and the bind
                    // run inside Invoke on the grid's thread.
                    dgvGoodsList.Invoke(new ThreadStart(() =>
                      {
                          BindDgvDetailData(refreshDetailHandle.Invoke(sheetNo));
                      }));
                }).Start();
            }
        }

        private void BindDgvDetailData(List<wshop_t_order_goods> details)
        {
            dgvGoodsList.Rows.Clear();
            if (details == null || (details != null && !details.Any()))
                return;
            // Lines are shown in sheet_sort order, whatever order the service returns them in.
            List<wshop_t_order_goods> listdetails = details.OrderBy(t => t.sheet_sort).ToList();
            BizItemInfo item = new BizItemInfo();
            foreach (wshop_t_order_goods t in listdetails)
            {
                var result = item.GetItemInfo(t.item_id.ToStringEx());
                // A line whose item cannot be found locally is left out of the grid.
                if (result == null)
                    continue;
                int index = dgvGoodsList.Rows.Add();
                dgvGoodsList.Rows[index].Cells["rowNo"].Value = t.sheet_sort;
                dgvGoodsList.Rows[index].Cells["colorder_no"].Value = t.order_no;
                dgvGoodsList.Rows[index].Cells["item_name"].Value = t.item_name;
                dgvGoodsList.Rows[index].Cells["item_no"].Value = t.item_subno;
                dgvGoodsList.Rows[index].Cells["sale_qnty"].Value = t.sale_qnty;
                dgvGoodsList.Rows[index].Cells["sale_price"].Value = t.sale_price;
                // For unit type 2 the grid shows the item's larger unit and the line's own factor;
                // every other type shows the base unit with a factor of 1.
                switch (t.unit_type.ToLower())
                {
                    case "2"://散装
                        dgvGoodsList.Rows[index].Cells["unit"].Value = result.maxunit_no;
                        dgvGoodsList.Rows[index].Cells["unit_factor"].Value = t.unit_factor;
                        break;
                    default:
                        dgvGoodsList.Rows[index].Cells["unit"].Value = result.unit_no;
                        dgvGoodsList.Rows[index].Cells["unit_factor"].Value = 1;
                        break;
                }
            }
        }

        private void dgvMasterlist_Click(object sender, EventArgs e)
        {
            if (dgvMasterlist.Rows.Count <= 0)
            {
                dgvGoodsList.Rows.Clear();
                // With no orders on screen, all three action buttons are hidden.
                btnAccept.Visible = bntSend.Visible = btnReturnGds.Visible = false;

            }
            else
            {
                standard.JudgeStatus(dgvMasterlist, ref status, ref express, ref payment);
                // Captions and visibility are reset before the switch, so a button keeps no state
                // from the previously clicked order.
                bntSend.ButtonText = "发货";
                btnReturnGds.ButtonText = "退货";
                bntSend.Visible = false;
                btnAccept.Visible = false;
                btnReturnGds.Visible = false;
                // A shows Send and Accept, B shows Send, and C shows Send captioned as a query. On
                // A or B, express ET changes the Send caption: to query when payment is not PY, or
                // to complete when payment is PY. F shows Return, G shows Return captioned as a
                // query, and any other status shows no action button.
                switch (status)
                {
                    case "A"://未处理
                        bntSend.Visible = true;
                        btnAccept.Visible = true;
                        if (express == "ET" && payment != "PY")
                        {
                            bntSend.ButtonText = "查询";
                        }
                        if (express == "ET" && payment == "PY")
                        {
                            bntSend.ButtonText = "完成";
                        }

                        break;
                    case "B"://已接收
                        bntSend.Visible = true;
                        if (express == "ET" && payment != "PY")
                        {
                            bntSend.ButtonText = "查询";
                        }
                        if (express == "ET" && payment == "PY")
                        {
                            bntSend.ButtonText = "完成";
                        }
                        break;
                    case "C"://晚间配送已发货
                        bntSend.ButtonText = "查询";
                        bntSend.Visible = true;
                        break;
                    case "F":
                        btnReturnGds.ButtonText = "退货";
                        btnReturnGds.Visible = true;
                        break;
                    case "G":
                        btnReturnGds.ButtonText = "查询";
                        btnReturnGds.Visible = true;
                        break;
                    default:
                        break;
                }
                // Assumes a current row exists whenever the grid has rows.
                GetDetailLst(dgvMasterlist.CurrentRow.Cells["order_no"].Value.ToStringEx());
            }
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            // The confirmation defaults to No, so Enter does not accept.
            if (MessageBoxEx.Show(this, "是否确定接单？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) != DialogResult.Yes)
                return;
            try
            {
                // Without loaded orders or a current cell there is nothing to accept, and the
                // click does nothing.
                if (masters == null || dgvMasterlist.CurrentCell == null || dgvMasterlist.CurrentCell.RowIndex < 0)
                    return;
                //接单修改订单状态
                wshop_t_order masterResult = GetCurrentMaster();
                // Status value 1 is sent as the accepted state; a false result returns with no
                // message and no refresh.
                bool sucess = standard.SetOrderStatus(masterResult.order_no, "1", StatusMold.OrderStatus, "");
                //接相应的发货订单
                if (!sucess)
                    return;
                // The refresh re-runs dgvMasterlist_Click, which refills status, express and
                // payment. Only one of the branches below runs.
                if (express == "ET" && payment != "PY")
                {
                    btnPageQuery_Query(1);
                }
                else if (express == "ET" && payment == "PY")
                {
                    btnPageQuery_Query(1);
                }
                else
                {
                    if (MessageBoxEx.Show(this, "是否立即发货？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                    {
                        // No refresh has happened on this path, so bntSend_Click still sees the
                        // pre-accept flags. With status A and express not ET, it takes its dialog
                        // branch and opens FrmSenderOrder in mode 1.
                        bntSend_Click(sender, e);
                    }
                    else
                    {
                        btnPageQuery_Query(1);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBoxEx.Show(this, "接收订单失败，失败原因：" + exp.Message, "", false);
                Log.Error(exp);
            }
        }

        private void bntSend_Click(object sender, EventArgs e)
        {
            // Completion applies only when the order is shipped (ET) and paid (PY) and its status
            // is not C; for example, status A with ET and PY asks to set status 2, while status C
            // always opens the sender dialog.
            if (status != "C" && express == "ET" && payment == "PY")
            {
                //修改订单为完成状态
                if (MessageBoxEx.Show(this, "当前订单已发货，是否更改订单状态为[完成]？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) != DialogResult.Yes)
                    return;
                wshop_t_order masterResult = GetCurrentMaster();
                if (standard.SetOrderStatus(masterResult.order_no, "2", StatusMold.OrderStatus, ""))
                {
                    btnPageQuery_Query(1);
                }
            }
            else
            {
                // Without loaded orders the sender dialog is not opened.
                if (masters == null)
                    return;
                FrmSenderOrder frm = new FrmSenderOrder(GetCurrentMaster());
                frm.status = status;
                frm.express = express;
                frm.payment = payment;
                // Mode 1 is the shipping use of FrmSenderOrder; the returns path below uses 2 and
                // 3. The list re-queries only when the dialog returns OK.
                frm.ShowFrmMold = 1;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    btnPageQuery_Query(1);
                }
            }
        }
        private void btnReturnGds_Click(object sender, EventArgs e)
        {
            // A null result, meaning the current row's number is not in masters, ends the click.
            var mastersprint = GetCurrentMaster();
            if (mastersprint == null)
                return;
            if (status == "F")//只有退款申请的订单可以进行退款申请
            {
                // For status F with express EF and payment PX, the order is moved straight to
                // status 6 without a dialog. Other F combinations go through FrmSenderOrder in
                // mode 2.
                if (express == "EF" && payment == "PX")
                {
                    //点完退款申请后订单状态直接更新为已取消
                    if (standard.SetOrderStatus(mastersprint.order_no, "6", StatusMold.OrderStatus, ""))
                    {
                        MessageBoxEx.Show(this, "退货处理成功！", "", false);
                        btnPageQuery_Query(1);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "申请退货操作失败！", "", false);
                        Log.Debug("原因：更改订单状态异常。");
                    }
                }
                else
                {
                    FrmSenderOrder frm = new FrmSenderOrder(mastersprint);
                    frm.status = status;
                    frm.express = express;
                    frm.payment = payment;
                    frm.ShowFrmMold = 2;

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        btnPageQuery_Query(1);
                    }
                }
            }
            else if (status == "G")//只有退款订单可以进行查询操作
            {
                // Mode 3 is opened for status G; its result is ignored and the list is not
                // refreshed.
                FrmSenderOrder frm = new FrmSenderOrder(mastersprint);
                frm.status = status;
                frm.express = express;
                frm.payment = payment;
                frm.ShowFrmMold = 3;

                frm.ShowDialog();

            }
        }

        /// <summary>
        /// 按当前行订单号获取主表数据
        /// </summary>
        private wshop_t_order GetCurrentMaster()
        {
            // Needs a current cell and a non-null masters list; returns null when no loaded order
            // has the current row's number.
            string orderNo = dgvMasterlist.Rows[dgvMasterlist.CurrentCell.RowIndex].Cells["order_no"].Value.ToStringEx();
            return masters.FirstOrDefault(t => t.order_no == orderNo);
        }

        #region 输入文本框快捷键
        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            // Opens the on-screen number entry bound to the search box.
            ShowKeyBorard.ShowKeyboradNum(this, txtQuery);
        }
        #endregion
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cbxOrderStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change of status re-runs the query from page 1, including the first selection
            // made in LoadOrderStatus.
            btnQuery_Click(sender, e);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // A new search always starts at page 1, whichever page the pager shows.
            btnPageQuery_Query(1);
        }
        /// <summary>
        /// 基础数据判断
        /// </summary>
        private void CheckBaseMsg()
        {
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
    }
}
