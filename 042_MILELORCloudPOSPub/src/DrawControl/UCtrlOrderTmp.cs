/*
 * Shows the cart as a paged list of item rows, together with a title row, the order total, a
 * payment summary, last-order figures and clerk and member details, and hands button clicks to
 * ShoppingCatController. The constructor subscribes handlers to static delegates on StaticDelegate
 * and ShoppingCatController. Each handler returns at once unless the Vertical2 form style is
 * chosen, and wraps its UI work in Invoke. DrawControl must run first: it lays out the buttons and
 * column headers, has drawUCControl build the row controls in panlFill, then refreshes. Paging
 * uses PageIndex and a page size read from panlFill's Tag, and RefreshOrder reuses hidden
 * ShoppingControl rows rather than creating new ones.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Model.Vip;
using MILELOR.Cloud.POS.Pub.Controller;
using MILELOR.Cloud.POS.Pub.GrantAuth;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static MILELOR.Cloud.POS.Model.Static.StaticDelegate;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    /// <summary>
    /// 购物车及价格展示
    /// </summary>
    public partial class UCtrlOrderTmp : UserControl
    {
        /// <summary>
        /// Builds the ShoppingControl rows and the ShoppingOperationControl inside panlFill that
        /// every paging and selection method below searches through.
        /// </summary>
        public DrawUCControl drawUCControl = new DrawUCControl();
        OrderController orderControl = new OrderController();
        ItemController itemController = new ItemController();
        #region  变量

        /// <summary>
        /// Starts true and is set to false the first time DrawControl runs.
        /// </summary>
        public bool IsOne = true;

        #endregion

        #region 事件

        /// <summary>
        /// 1-based current page of the cart; RefreshOrder and the page buttons clamp or wrap it
        /// against the item count divided by the page size in panlFill's Tag.
        /// </summary>
        private int PageIndex = 1;
        public UCtrlOrderTmp()
        {
            InitializeComponent();
            // Each subscribed handler wraps its UI work in Invoke, which runs it on the thread
            // that owns this control.
            StaticDelegate._NewOrder += new Action<NewOrderParmeter>(NewOrder);
            StaticDelegate._PayDisplay += new Action<PayDisplayOrderInfo>(PayDisplay);
            ShoppingCatController._ShowPeopleInfo += new Action<sys_operResult>(ShowPeopleInfo);
            ShoppingCatController._ShowVipInfo += new Action<VipInfoModel>(ShowVipInfo);
            ShoppingCatController._RefreshOrder += new Action<RefreshOrderParam>(RefreshOrder);
            ShoppingCatController._SetUserAmtValue += new Action<decimal>(SetUserAmtValue);
            ShoppingCatController._ChangeFormMainDelegate += new Action(ChangeFormMainDelegate);
            ShoppingCatController._ShowFlowNo += new Action(ShowFlowNo);
        }

        #endregion


        #region 售卖控件
        public void DrawControl()
        {
            IsOne = false;
            //重绘按钮
            int with = Convert.ToInt32(Math.Floor((Convert.ToDecimal(panlBottom.Width) - 325) / 6));
            // The five bottom buttons are 65 pixels wide (325 in all), and the leftover width is
            // split into six equal gaps. For a width of 400 the gap is floor(75 / 6) = 12.
            foreach (Control c in panlBottom.Controls)
            {
                // Tag 1..5 gives the slot: x = (tag - 1) * 65 + tag * gap. With a gap of 12, tag 3
                // lands at 130 + 36 = 166.
                int locationX = (c.Tag.ToIntEx() - 1) * 65 + c.Tag.ToIntEx() * with;
                var newPoint = new Point(locationX, 2);
                c.Location = newPoint;
            }
            // The headers that carry a Tag (price 1, quantity 2, total 3) are spread over the
            // width right of x = 100. Sort and name have no Tag and keep their designer positions.
            // At width 320 the gap is floor((220 - 63) / 4) = 39, so the tags land at 139, 199 and
            // 259.
            with = Convert.ToInt32(Math.Floor((Convert.ToDecimal(panlTitle.Width - 100) - 63) / 4));
            foreach (Control c in panlTitle.Controls)
            {
                if (c.Tag != null)
                {
                    int locationX = (c.Tag.ToIntEx() - 1) * 21 + c.Tag.ToIntEx() * with + 100;
                    var newPoint = new Point(locationX, (panlTitle.Height - c.Height) / 2);
                    c.Location = newPoint;
                }
            }
            // The five header X positions are passed on so the row cells line up under the
            // headers. The refresh with IsMaxIndex then opens on the last page.
            drawUCControl.DrawShoppingControl(panlFill, false, new int[] { lblSort.Location.X, lblItemName.Location.X, lblItemPrice.Location.X, lblItemNum.Location.X, lblItemTotal.Location.X });
            RefreshOrder(new RefreshOrderParam() { IsMaxIndex = true });
        }

        /// <summary>
        /// 商品游动
        /// </summary>
        public void DrawUCControl_Shopping_Click(object sender, EventArgs e)
        {
            // The sender is the clicked row. After it is selected, the full item list and the
            // selected sort index go to the secondary screen.
            ShoppingControl shopping = (ShoppingControl)sender;
            //刷新游标
            ShoppingRefreshSortLocation(shopping);
            StaticDelegate._ShowSubScreenOrder?.Invoke(ShoppingCatController.GetItemControls(), ShoppingCatController.GetSortIndex());
        }
        /// <summary>
        /// 商品操作
        /// </summary>
        public void DrawUCControl_ShoppingOperation_Click(object sender, string TypeOperation)
        {
            // The operation bar's Tag holds the row it was placed under (set in
            // ShoppingRefreshSortLocation). TypeOperation is the code "1" to "4" that
            // ShoppingRefreshSortOrOpertion maps from give, change price, quantity and delete.
            ShoppingOperationControl shopping = (ShoppingOperationControl)sender;
            ShoppingCatController.ShoppingCatOperation(TypeOperation, ((ShoppingControl)shopping.Tag).orderItemControl);
        }

        /// <summary>
        /// 商品刷新
        /// </summary>
        private void ShoppingRefreshSortLocation(ShoppingControl shopping)
        {
            // Makes the given row the selection: it records the row in the controller, shows that
            // item's clerk, and puts the operation bar under the row. Rows with a greater Sort
            // move down by one row height to make room, and the others go back to their initial
            // place.
            lblSalesClerk.Text = "营业员：" + shopping.orderItemControl.PeopleInfo?.oper_name;
            ShoppingCatController.SetOrderItem(shopping.orderItemControl, shopping.Sort);
            foreach (Control c in panlFill.Controls)//清除游标
            {
                if (c is ShoppingOperationControl)
                {
                    c.Location = new System.Drawing.Point(shopping.Location.X, shopping.Location.Y + shopping.Height);
                    c.Visible = true;
                    c.Tag = shopping;
                }
                else if (c is ShoppingControl)
                {
                    ShoppingControl shoppingTmp = (ShoppingControl)c;
                    if (shoppingTmp.Sort == shopping.Sort)//修改游标
                        shoppingTmp.Checked = true;
                    else
                        shoppingTmp.Checked = false;

                    //修改控件位置
                    if (shoppingTmp.Sort <= shopping.Sort)
                        shoppingTmp.Location = shoppingTmp.InitialLocation;
                    else
                        shoppingTmp.Location = new System.Drawing.Point(shoppingTmp.InitialLocation.X, shoppingTmp.InitialLocation.Y + shoppingTmp.Height);
                }
            }
        }
        /// <summary>
        /// Keyboard entry point. Up and Down move the selection by one absolute 1-based sort index,
        /// turning the page when the index crosses a page edge. Every other Type is routed to the
        /// matching button handler, with a null sender.
        /// </summary>
        public void ShoppingRefreshSortOrOpertion(string Type)
        {
            if (Type == "Up" || Type == "Down")
            {
                int index = ShoppingCatController.GetSortIndex();
                if (Type == "Up")
                {
                    index--;
                    // Up stops at the first item. With a page size of 8 on page 2, index 8 is no
                    // greater than (2 - 1) * 8, so the previous page is loaded first.
                    if (index < 1) return;
                    if (index <= (PageIndex - 1) * ((Control)panlFill).Tag.ToIntEx())
                        lblPreviousPage_Click(null, null);
                }
                else if (Type == "Down")
                {
                    index++;
                    // Down stops past the last item. With a page size of 8 on page 2, index 17 is
                    // greater than 2 * 8, so the next page is loaded.
                    if (index > ShoppingCatController.GetItemControlsCount) return;
                    if (index > PageIndex * ((Control)panlFill).Tag.ToIntEx())
                        lblNextPage_Click(null, null);
                }

                // After any page change, this finds the visible row carrying the new index,
                // selects it and updates the secondary screen. If no such row is visible, nothing
                // changes.
                foreach (Control c in panlFill.Controls)
                {
                    if (c is ShoppingControl && c.Visible)
                    {
                        ShoppingControl shopping = (ShoppingControl)c;
                        if (shopping.Sort == index)
                        {
                            ShoppingRefreshSortLocation(shopping);
                            StaticDelegate._ShowSubScreenOrder?.Invoke(ShoppingCatController.GetItemControls(), index);
                            break;
                        }
                    }
                }

            }
            else
            {
                // The edit commands, previous page and next page need a selected order item.
                // Opening a new order, return goods, fetch, clerk and member work without one.
                bool boolNoEmpty = ShoppingCatController.GetOrderItem() != null;
                if ((Type == "Delete" || Type == "Qty" || Type == "ChangePrice" || Type == "Give") && boolNoEmpty)
                {
                    // The real operation bar is looked up in panlFill so its Tag points at the
                    // selected row.
                    ShoppingOperationControl shopping = new ShoppingOperationControl();
                    foreach (Control c in panlFill.Controls)
                    {
                        if (c is ShoppingOperationControl)
                        {
                            shopping = (ShoppingOperationControl)c;
                            break;
                        }
                    }
                    if (Type == "Delete" && boolNoEmpty)//删除
                        DrawUCControl_ShoppingOperation_Click(shopping, "4");
                    else if (Type == "Qty" && boolNoEmpty)//数量
                        DrawUCControl_ShoppingOperation_Click(shopping, "3");
                    else if (Type == "ChangePrice" && boolNoEmpty)//改价
                        DrawUCControl_ShoppingOperation_Click(shopping, "2");
                    else if (Type == "Give" && boolNoEmpty)//赠送
                        DrawUCControl_ShoppingOperation_Click(shopping, "1");
                }
                else if (Type == "OpenNewOrder")//开新单
                    lblNewOrder_Click(null, null);
                else if (Type == "ReturnGoods") //退货
                    lblReturnGoods_Click(null, null);
                else if (Type == "FetchSaleItem") //取还单
                    lblFetchSaleItem_Click(null, null);
                else if (Type == "PreviousPage" && boolNoEmpty) //上页
                    lblPreviousPage_Click(null, null);
                else if (Type == "NextPage" && boolNoEmpty) //下页
                    lblNextPage_Click(null, null);
                else if (Type == "SalesClerk") //营业员
                    lblSalesClerk_Click(null, null);
                else if (Type == "VipClerk") //会员
                    lblVip_Click(null, null);
            }


        }
        #endregion

        #region 商品项


        /// <summary>
        /// 商品项点击
        /// </summary>
        public void DrawUCControl_Item_Click(object sender, EventArgs e)
        {
            // Adds the clicked tile's item on a background thread, passing the CopyValue result
            // rather than the tile's own bi_item object. IsBackground lets the process exit
            // without waiting for the thread.
            Thread thtemp = new Thread(() =>
            {
                //选择商品
                var _item = Utils.CopyValue<bi_item, bi_item>(((ItemControl)sender).bi_T_Item_Info);
                itemController.AddCheckItem(_item);

            });
            thtemp.IsBackground = true;
            thtemp.Start();
        }

        #endregion


        #region 自定义操作方法

        /// <summary>
        /// 刷新订单
        /// </summary>
		public void RefreshOrder(RefreshOrderParam param = null)
        {
            // Does nothing unless the Vertical2 form style is chosen. The whole refresh runs
            // inside Invoke because it changes controls.
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Vertical2)) return;
            this.Invoke(new System.Threading.ThreadStart(delegate ()
            {
                List<OrderItemControl> orderItemControls;
                // A caller can pass TmpItemControls to show a given list in place of the cart's
                // items.
                if (param?.TmpItemControls != null)
                    orderItemControls = param.TmpItemControls;
                else
                    orderItemControls = ShoppingCatController.GetItemControls();
                // Hides every child, including the operation bar. Only the rows filled below are
                // shown again.
                ClearVisible();
                if (param != null && param.IsMaxIndex)
                {
                    // IsMaxIndex jumps to the last page. For 17 items at 8 per page this is
                    // ceil(17 / 8) = 3, and up to 8 items stay on page 1.
                    PageIndex = 1;
                    if (orderItemControls.Count > ((Control)panlFill).Tag.ToIntEx())
                        PageIndex = Math.Ceiling((decimal)orderItemControls.Count / ((Control)panlFill).Tag.ToDecimal()).ToIntEx();
                }
                else
                {
                    // Otherwise the current page is clamped to the page count. With an empty cart
                    // the count is 0, so PageIndex becomes 0; Skip with a negative count skips
                    // nothing, and the slice is empty.
                    int pageCounts = Math.Ceiling((decimal)orderItemControls.Count / ((Control)panlFill).Tag.ToDecimal()).ToIntEx();
                    if (PageIndex > pageCounts) PageIndex = pageCounts; //如果发现商品数大于数量时,PageIndex变化为pageCounts
                    if (param?.orderItem != null && !param.IsMaxIndex)
                    {
                        // When an operated item is passed, the page holding it is shown, matched
                        // by item_id and Price. Zero-based index 9 at 8 per page gives ceil(10 /
                        // 8) = 2. With no match, FindIndex returns -1 and the page becomes ceil(0
                        // / 8) = 0.
                        var index = orderItemControls.FindIndex(x => x.bi_T_Item_Info.item_id == param?.orderItem.bi_T_Item_Info.item_id && x.Price == param?.orderItem.Price);
                        index = Math.Ceiling((decimal)(index + 1) / ((Control)panlFill).Tag.ToDecimal()).ToIntEx();
                        PageIndex = index;
                    }
                }
                // Takes at most one page of items, starting at (PageIndex - 1) times the page
                // size.
                List<OrderItemControl> orderItemTmp = orderItemControls.Skip((PageIndex - 1) * ((Control)panlFill).Tag.ToIntEx()).Take(((Control)panlFill).Tag.ToIntEx()).ToList();
                ShoppingControl RefreshSortLocationOrderItem = null;
                ShoppingControl RefreshSortLocationOrderItem1 = null;

                for (int i = 0; i < orderItemTmp.Count; i++)
                {
                    // Each item takes the first hidden row. Once that row is made visible, later
                    // items skip it, so the rows fill in order.
                    foreach (Control c in panlFill.Controls)
                    {
                        if (!c.Visible)
                            if (c is ShoppingControl)
                            {
                                RefreshSortLocationOrderItem = (ShoppingControl)c;
                                //刷新刚刚操作的商品

                                if (param?.orderItem != null && orderItemTmp[i].Equals(param?.orderItem))
                                {
                                    RefreshSortLocationOrderItem1 = (ShoppingControl)c;
                                }
                                RefreshSortLocationOrderItem.orderItemControl = orderItemTmp[i];
                                // Sort is the absolute 1-based position in the cart, not the
                                // position on the page. Page 2 at 8 per page starts at 9.
                                RefreshSortLocationOrderItem.Sort = (PageIndex - 1) * ((Control)panlFill).Tag.ToIntEx() + i + 1;
                                // Clears the item's Invalidate delegate before subscribing, so
                                // only the row now showing the item repaints for it, even if
                                // another row showed it before.
                                RefreshSortLocationOrderItem.orderItemControl._Invalidate = null;
                                RefreshSortLocationOrderItem.orderItemControl._Invalidate += new StaticDelegate.Invalidate(RefreshSortLocationOrderItem.RefreshInvalidate);
                                RefreshSortLocationOrderItem.Visible = true;
                                break;
                            }
                    }
                }

                if (RefreshSortLocationOrderItem != null)
                {
                    // Selects the row of the operated item if it is on this page; otherwise the
                    // last filled row. An empty page selects nothing.
                    ShoppingRefreshSortLocation(RefreshSortLocationOrderItem1 == null ? RefreshSortLocationOrderItem : RefreshSortLocationOrderItem1);
                }
                var orders = ShoppingCatController.GetOrderItem();
                // The clerk label follows the selected item, and falls back to the order-level
                // sale man when nothing is selected.
                if (orders != null)
                    lblSalesClerk.Text = "营业员：" + orders?.PeopleInfo?.oper_name; //刷新会员信息
                else
                    lblSalesClerk.Text = "营业员：" + ShoppingCatController.GetSaleMan()?.oper_name; //刷新会员信息
                // The payment summary is hidden as soon as the cart has items again.
                if (orderItemControls.Count > 0 && this.panlPayDisplay.Visible)
                    this.panlPayDisplay.Visible = false;
            }));
        }
        #endregion

        private void lblPreviousPage_Click(object sender, EventArgs e)
        {
            PageIndex--;
            // Going back from page 1 wraps to the last page.
            if (PageIndex <= 0)
                PageIndex = Math.Ceiling((decimal)ShoppingCatController.GetItemControlsCount / ((Control)panlFill).Tag.ToDecimal()).ToIntEx();

            RefreshOrder();
        }
        private void lblNextPage_Click(object sender, EventArgs e)
        {
            PageIndex++;
            // Going forward past the last page wraps to page 1.
            if (PageIndex > Math.Ceiling((decimal)ShoppingCatController.GetItemControlsCount / ((Control)panlFill).Tag.ToDecimal()).ToIntEx())
                PageIndex = 1;
            RefreshOrder();
        }
        private void ClearVisible()
        {
            foreach (Control con in panlFill.Controls)
            {
                con.Visible = false;
            }
        }

        private void lblNewOrder_Click(object sender, EventArgs e)
        {
            //new订单
            bool IsAuth = NAuthOper.Authorized(AuthType.NewOrder);
            if (IsAuth == false)
            {
                return;
            }
            // A non-null sender means a real click, which asks for confirmation. Keyboard calls
            // pass null and open the new order directly. Both paths need the NewOrder permission.
            if (sender != null)
                if (MessageBoxEx.ShowQuestion(this.FindForm(), "确认开新单吗？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).DialogResultIsOK())
                    NewOrder();
                else return;
            else
                NewOrder();
        }

        /// <summary>
        /// 更新实收
        /// </summary>
        /// <param name="PriceTotal"></param>
        public void SetUserAmtValue(decimal PriceTotal)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Vertical2)) return;
            // The raw decimal total is kept in Tag, beside the formatted two-decimal display.
            lblTotal.SetAmt(PriceTotal.ToStringAmtEx(2), CommonStatic.DefaultCurrencySymbol);
            lblTotal.Tag = PriceTotal;
        }



        public void NewOrder(NewOrderParmeter parmeter = null)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Vertical2)) return;
            this.Invoke(new ThreadStart(() =>
            {
                // With no parameter, -1024m is passed as PayDisplay; PayDisplay passes the order's
                // change instead.
                ShoppingCatController.NewOrderCommon(parmeter == null ? -1024m : parmeter.PayDisplay, lblReturnGoods, panlPracticeSale);
            }));
        }
        public void PayDisplay(PayDisplayOrderInfo orderInfo)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Vertical2)) return;
            this.Invoke(new ThreadStart(() =>
            {
                // The payment info is stored in the controller; ChangeFormMainDelegate later reads
                // it back to restore the last-order figures.
                ShoppingCatController.payDisplayOrderInfo = orderInfo;
                this.panlPayDisplay.Visible = true;
                // In return mode the labels read refunded and due amounts, and the change and
                // stored-amount lines are blanked. The stored amount is shown only when it is not
                // zero.
                if (!ShoppingCatController.GetReturnGoods())
                {
                    lblAccepted.Text = "付款：" + orderInfo.Accepted.ToStringAmtEx(2);
                    lblGiveChange.Text = "找零：" + orderInfo.GiveChange.ToStringAmtEx(2);
                    lblReceivable.Text = "应收：" + orderInfo.Receivable.ToStringAmtEx(2);
                    if (orderInfo.ZCAmt != 0)
                    {
                        lblZCAmt.Text = "暂存：" + orderInfo.ZCAmt.ToStringAmtEx(2);
                    }
                    else
                    {
                        lblZCAmt.Text = string.Empty;
                    }
                }
                else
                {
                    lblAccepted.Text = "已退：" + orderInfo.Accepted.ToStringAmtEx(2);
                    lblGiveChange.Text = string.Empty;
                    lblZCAmt.Text = string.Empty;
                    lblReceivable.Text = "应退：" + orderInfo.Receivable.ToStringAmtEx(2);
                }
                lblLastPay.Text = orderInfo.Accepted.ToStringAmtEx(2);
                lblLastGiveChange.Text = orderInfo.GiveChange.ToStringAmtEx(2);

                // Called from inside Invoke, so its own Invoke is already on the owning thread and
                // runs at once. The new order starts right after the summary is filled in.
                NewOrder(new NewOrderParmeter() { PayDisplay = orderInfo.GiveChange });
            }));
        }

        //复制单号
        private void lblLastOrderNo_DoubleClick(object sender, EventArgs e)
        {
            // Both Click and DoubleClick are bound to this handler, so a single click also copies
            // the flow number.
            System.Windows.Forms.Clipboard.SetDataObject(lblFlowNo.Text);
            MessageBoxEx.Show("复制单号成功！", "", false);
        }

        private void UCtrlOrder_Load(object sender, EventArgs e)
        {
            // Shows a zero total until SetUserAmtValue sets a real one.
            lblTotal.SetAmt("0.00", CommonStatic.DefaultCurrencySymbol);
        }

        private void lblSalesClerk_Click(object sender, EventArgs e)
        {
            ShoppingCatController.ChoiceSaleMan();
        }

        private void lblSalesClerkRemove_Click(object sender, EventArgs e)
        {
            ShoppingCatController.RemoveSaleMan();
        }
        private void lblReturnGoods_Click(object sender, EventArgs e)
        {
            ShoppingCatController.SetReturnGoods(lblReturnGoods);
        }



        public void ShowVipInfo(VipInfoModel _VipInfoModel)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Vertical2)) return;
            this.Invoke(new ThreadStart(() =>
            {
                var VipInfo = _VipInfoModel?.VipInfo;
                this.lblVip.Text = "会员：" + VipInfo?.vip_name;
                this.lblVipNo.Text = VipInfo?.vip_no;
                // Points and balance stay blank when the member or the value is null, and
                // otherwise show two decimals.
                this.lblvipIntegral.Text = VipInfo?.vip_integral == null ? "" : VipInfo?.vip_integral.Value.ToString("0.00");
                this.lblvipMoeny.Text = VipInfo?.spare_amt == null ? "" : VipInfo?.spare_amt.Value.ToString("0.00");
                this.lblVipName.Text = VipInfo?.vip_name;
            }));
        }

        /// <summary>
        /// 显示营业员
        /// </summary>
        public void ShowPeopleInfo(sys_operResult info)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Vertical2)) return;
            this.Invoke(new ThreadStart(() =>
            {
                lblSalesClerk.Text = "营业员：" + info?.oper_name; //刷新会员信息
            }));

        }

        /// <summary>
        /// 显示流水和还单挂单流水
        /// </summary>
        public void ShowFlowNo()
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Vertical2)) return;
            this.Invoke(new ThreadStart(() =>
            {
                // The label caption follows the sell way: red for customer order, return, take and
                // exchange, dark grey for a normal sale. Other sell ways keep the previous
                // caption.
                string FlowNo = ShoppingCatController.GetFlowNo(false);
                lblFlowNo.Text = FlowNo;
                switch (ShoppingCatController.GetSellWay())
                {
                    case SellWay.CustomerOrder:
                        lblFlowNoText.Text = "订货单:";
                        lblFlowNoText.ForeColor = Color.FromArgb(255, 0, 0);
                        break;
                    case SellWay.Out:
                        lblFlowNoText.Text = "销售单:";
                        lblFlowNoText.ForeColor = Color.FromArgb(54, 54, 54);
                        break;
                    case SellWay.Return:
                        lblFlowNoText.Text = "退货单:";
                        lblFlowNoText.ForeColor = Color.FromArgb(255, 0, 0);
                        break;
                    case SellWay.Take:
                        lblFlowNoText.Text = "提货单:";
                        lblFlowNoText.ForeColor = Color.FromArgb(255, 0, 0);
                        break;
                    case SellWay.Exchange:
                        lblFlowNoText.Text = "换购单:";
                        lblFlowNoText.ForeColor = Color.FromArgb(255, 0, 0);
                        break;
                    default:
                        break;
                }
                ShoppingCatController.ChangeReturnGoodLabelColor(lblReturnGoods);
            }));
        }

        private void lblVip_Click(object sender, EventArgs e)
        {
            ShoppingCatController.ChoiceVip();
        }

        private void lblVipRemove_Click(object sender, EventArgs e)
        {
            ShoppingCatController.RemoveVip();
        }

        private void lblFetchSaleItem_Click(object sender, EventArgs e)
        {
            ShoppingCatController.FetchSaleItem();
        }

        /// <summary>
        /// Created once, on the first mouse enter, and added to components so the control's Dispose
        /// releases it.
        /// </summary>
        private ToolTip tooltip;
        private void lblLastOrderNo_MouseEnter(object sender, EventArgs e)
        {
            if (tooltip == null)
                tooltip = new ToolTip(this.components);
            tooltip.ShowAlways = true;
            tooltip.SetToolTip(lblFlowNo, "双击可复制单号！");
        }

        /// <summary>
        /// Rebuilds the whole view from the controller's state. The selection is cleared before
        /// RefreshOrder, so the refresh selects the last row of the last page. The calls nested
        /// inside the outer Invoke run at once because they are already on the owning thread.
        /// </summary>
        public void ChangeFormMainDelegate()
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Vertical2)) return;
            this.Invoke(new ThreadStart(() =>
            {
                lbxPracticeSale.Visible = SysPara.IsExercisePay;
                ShowFlowNo();
                ShoppingCatController.ChangeReturnGoodLabelColor(lblReturnGoods);
                ShowVipInfo( ShoppingCatController.GetVipModel());
                ShoppingCatController.SetOrderItem(null, 0);
                RefreshOrder(new RefreshOrderParam() { IsMaxIndex = true });
                ShoppingCatController.OrderPriceTotal();
                // The last-payment labels are restored only when the stored payment info carries a
                // flow number.
                if (!String.IsNullOrEmpty(ShoppingCatController.payDisplayOrderInfo.FlowNo))
                {
                    lblLastPay.Text = ShoppingCatController.payDisplayOrderInfo.Accepted.ToStringAmtEx(2);
                    lblLastGiveChange.Text = ShoppingCatController.payDisplayOrderInfo.GiveChange.ToStringAmtEx(2);
                }
            }));
        }
        /// <summary>
        /// 显示练习
        /// </summary>
        public void SetIsExercisePay()
        {
            // Has no form-style check and no Invoke, so it must be called on the control's own
            // thread.
            lbxPracticeSale.Visible = SysPara.IsExercisePay;
        }
    }
}
