/*
 * Runs the cart panel of the main sales screen. It shows a paged list of order rows, the running
 * amount and quantity, the last payment, member and clerk details, and buttons for new order,
 * returns, hold/fetch and paging. The constructor subscribes eight handlers to static events on
 * StaticDelegate and ShoppingCatController. Each handler returns unless the main form style is
 * active, then does its work on the UI thread through Invoke. ShoppingCatController holds the cart
 * state: items, the selected item and its 1-based sort index, sell way, return mode and last
 * payment. This control keeps the current page number itself, and DrawControl must run after
 * drawUCControl is set, because it lays out the bars, has the rows built, and then shows the last
 * page.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Model.Vip;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub.Controller;
using MILELOR.Cloud.POS.Pub.GrantAuth;

using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    /// <summary>
    /// Layout is driven by control Tags: panlFill.Tag is read as the number of rows per page, and
    /// numeric Tags on the bottom buttons and title labels give each one's slot.
    /// </summary>
    public  class UCtrlOrderNew : UserControl
    {
        /// <summary>
        /// Row builder used by DrawControl; the owner must assign it before DrawControl runs, or
        /// the DrawShoppingControl call throws a NullReferenceException.
        /// </summary>
        public DrawUCControl drawUCControl;
        OrderController orderControl = new OrderController();
        ItemController itemController = new ItemController();
        public  bool IsOne =true;
       
        /// <summary>
        /// Current 1-based cart page, shared by RefreshOrder, the paging handlers and keyboard
        /// navigation; one page holds panlFill.Tag rows.
        /// </summary>
        int PageIndex=1;
        public UCtrlOrderNew()
        {
          
            // Runs before the subscriptions below, so every label exists by the time any handler
            // can fire.
            InitializeComponent();

            // Static events reach this instance whatever thread raises them, which is why each
            // handler does its own Invoke.
            StaticDelegate._NewOrder += NewOrder;
            StaticDelegate._PayDisplay += PayDisplay;
            ShoppingCatController._ShowPeopleInfo += ShowPeopleInfo;
            ShoppingCatController._ShowVipInfo += ShowVipInfo;
            ShoppingCatController._RefreshOrder += RefreshOrder;
            ShoppingCatController._SetUserAmtValue += SetUserAmtValue;
            ShoppingCatController._ChangeFormMainDelegate += ChangeFormMainDelegate;
            ShoppingCatController._ShowFlowNo += ShowFlowNo;
        }
        public void DrawControl()
        {
            
                IsOne = false;
                // Splits the spare width into six equal gaps around five 65-wide buttons. For
                // example, a width of 745 gives floor((745-325)/6) = 70, so Tag 1 sits at 70, Tag
                // 2 at 65+140 = 205 and Tag 5 at 610, leaving 70 on the right.
                int Width = Convert.ToInt32(Math.Floor(((decimal)panlBottom.Width - 325) / 6));
                foreach (Control item in panlBottom.Controls)
                {
                    int Xi = (item.Tag.ToIntEx() - 1) * 65 + (item.Tag.ToIntEx()) * Width;
                    var p = new Point(Xi, 2);
                    item.Location = p;
                }

                // Three tagged 21-unit columns get four equal gaps after an 80-unit left area. For
                // example, a width of 463 gives (463-143)/4 = 80, so Tag 1 sits at 160, Tag 2 at
                // 261 and Tag 3 at 362; labels with no Tag keep their designer positions and every
                // label is centred vertically.
                Width = Convert.ToInt32(Math.Floor((((decimal)panlTitle.Width - 80) - 63) / 4));
                foreach (Control item in panlTitle.Controls)
                {
                    if (item.Tag != null)
                    {
                        int Xi = (item.Tag.ToIntEx() - 1) * 21 + (item.Tag.ToIntEx()) * Width + 80;
                        var p = new Point(Xi, (panlTitle.Height - item.Height) / 2);
                        item.Location = p;
                    }
                }

                // The header X positions are read after they were moved above, so the row columns
                // line up with the header; swapping these steps would misalign them.
                drawUCControl.DrawShoppingControl(panlFill, false, new int[] {
                    lblSort.Location.X,
                    lblItemName.Location.X,
                    lblItemPrice.Location.X,
                    lblItemNum.Location.X,
                    lblItemTotal.Location.X });

                // IsMaxIndex jumps to the last page, so the newest rows are in view after layout.
                RefreshOrder(new RefreshOrderParam()
                {
                    IsMaxIndex = true
                });

           
          
        }
     

        /// <summary>
        /// 点击购物车商品方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DrawUCControl_Shopping_Click(object sender, EventArgs e)
        {
            // Selection and row shifting come first, so GetSortIndex below already returns the
            // clicked row's number for the sub-screen.
            ShoppingRefreshSortLocation((ShoppingControl)sender);
           
            StaticDelegate._ShowSubScreenOrder?.Invoke(ShoppingCatController.GetItemControls(false), ShoppingCatController.GetSortIndex());
        }
        public void DrawUCControl_ShoppingOperation_Click(object sender, string TypeOperation)
        {
            // The operation bar's Tag holds the ShoppingControl it was opened under, set in
            // ShoppingRefreshSortLocation, so the operation applies to that row's order item.
            var shoppingOperation = (ShoppingOperationControl)sender;
            ShoppingCatController.ShoppingCatOperation(TypeOperation, ((ShoppingControl)shoppingOperation.Tag).orderItemControl);
        }
        /// <summary>
        /// 点击购物车商品方法 切换选中元素排序位置
        /// </summary>
        /// <param name="shopping"></param>
        private void ShoppingRefreshSortLocation(ShoppingControl shopping)
        {
           
            // Shows the selected line's own clerk, or empty text when the line has none.
            lblSalesClerk.Text = shopping.orderItemControl.PeopleInfo == null ? "" : shopping.orderItemControl.PeopleInfo.oper_name;
            //修改选中项目
            ShoppingCatController.SetOrderItem(shopping.orderItemControl, shopping.Sort);
            //经传入的选中项目进行位置刷新
            foreach (Control item in panlFill.Controls)
            {
                if (item is ShoppingOperationControl)
                {
                    // Places the operation bar directly under the selected row and stores that row
                    // in its Tag for later operations.
                    item.Location = new Point(shopping.Location.X, shopping.Location.Y + shopping.Height);
                    item.Visible = true;
                    item.Tag = shopping;
                }
                else
                {
                    ShoppingControl s = item as ShoppingControl;
                    // Only the selected row is checked. Rows after it drop by one row height to
                    // make room for the bar; for example, selecting sort 3 leaves rows 1 to 3 at
                    // their initial spots and moves row 4 onward down.
                    if (s != null)
                    {
                        //颜色的转变
                        if (s.Sort == shopping.Sort)
                            s.Checked = true;
                        else
                            s.Checked = false;
                        //位置转变
                        if (s.Sort <= shopping.Sort)
                            s.Location = s.InitialLocation;
                        else
                            s.Location = new Point(s.InitialLocation.X, s.InitialLocation.Y + s.Height);
                    }
                }
            }
        }
        /// <summary>
        /// 指引项目刷新方式
        /// </summary>
        /// <param name="Type"></param>
        public void ShoppingRefreshSortOrOpertion(string Type)
        {
            // Up and Down move the selection by one sort number within 1 to the item count. They
            // turn the page first when the target lies off the current page.
            if (Type == "Up" || Type == "Down")
            {
                int OrderIndex = ShoppingCatController.GetSortIndex();
                if (Type == "Up")
                {
                    OrderIndex--;
                    if (OrderIndex < 1) return;
                    // Example with 5 rows per page on page 2 (rows 6 to 10): moving Up from 6
                    // gives 5, and 5 <= (2-1)*5, so the previous page loads before the search.
                    if (OrderIndex <= ((PageIndex - 1) * panlFill.Tag.ToIntEx()))
                        lblPreviousPage_Click(null, null);
                }
                else if (Type == "Down")
                {
                    OrderIndex++;
                    if (OrderIndex > ShoppingCatController.GetItemControlsCount) return;
                    // Moving Down from 10 on page 2 gives 11, and 11 > 2*5, so the next page loads
                    // first.
                    if (OrderIndex > (PageIndex * panlFill.Tag.ToIntEx()))
                        lblNextPage_Click(null, null);
                }

                //排序数+1 进行查找取值刷新位置
                foreach (Control item in panlFill.Controls)
                {
                    // Only visible rows are searched, so the target must be on the page just
                    // shown; if no row matches, the selection stays as it was.
                    if (item is ShoppingControl && item.Visible)
                    {
                        ShoppingControl shopping = (ShoppingControl)item;
                        if (shopping.Sort == OrderIndex)
                        {
                            ShoppingRefreshSortLocation(shopping);
                            StaticDelegate._ShowSubScreenOrder?.Invoke(ShoppingCatController.GetItemControls(false), OrderIndex);
                            return;
                        }
                    }
                }
            }
            else
            {
                // Cart operations and the paging keys need a selected order item; new order,
                // return, hold/fetch, clerk and member keys do not.
                bool bln = ShoppingCatController.GetOrderItem() != null;
                if ((Type == "Delete" || Type == "Qty" || Type == "ChangePrice" || Type == "Give") && bln)
                {
                    // Starts from a new instance and swaps in the panel's operation bar when one
                    // is found, so the operation uses the row stored in that bar's Tag.
                    ShoppingOperationControl shoppingOperation = new ShoppingOperationControl();
                    foreach (Control item in panlFill.Controls)
                    {
                        if(item is ShoppingOperationControl)
                        {
                            shoppingOperation = (ShoppingOperationControl)item;
                            break;
                        }
                    }

                    // The Type strings map to the codes passed to ShoppingCatOperation: Delete to
                    // 4, Qty to 3, ChangePrice to 2 and Give to 1.
                    if (Type == "Delete" && bln)
                        DrawUCControl_ShoppingOperation_Click(shoppingOperation, "4");
                    else if (Type == "Qty" && bln)
                        DrawUCControl_ShoppingOperation_Click(shoppingOperation, "3");
                    else if (Type == "ChangePrice" && bln)
                        DrawUCControl_ShoppingOperation_Click(shoppingOperation, "2");
                    else if (Type == "Give" && bln)
                        DrawUCControl_ShoppingOperation_Click(shoppingOperation, "1");
                }
                else if (Type == "OpenNewOrder")
                    lblNewOrder_Click(null, null);
                else if (Type == "ReturnGoods")
                    lblReturnGoods_Click(null, null);
                else if (Type == "FetchSaleItem")
                    lblFetchSaleItem_Click(null, null);
                else if (Type == "PreviousPage" && bln)
                    lblPreviousPage_Click(null, null);
                else if (Type == "NextPage" && bln)
                    lblNextPage_Click(null, null);
                else if (Type == "SalesClerk")
                    lblSalesClerk_Click(null, null);
                else if (Type == "VipClerk")
                    lblVip_Click(null, null);
            }
           

         
        }
        /// <summary>
        /// 点击商品方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DrawUCControl_Item_Click(object sender, EventArgs e)
        {
            // Adding the item runs on a separate thread so the click returns at once. AddCheckItem
            // receives the object returned by CopyValue.
            Thread T1 = new Thread(new ThreadStart(() =>
                  {
                      bi_item item = ((ItemControl)sender).bi_T_Item_Info.CopyValue<bi_item, bi_item>();
                      itemController.AddCheckItem(item, false);
                  }));
            // A background thread does not keep the process alive when the application exits.
            T1.IsBackground = true;
            T1.Start();
        }
        #region 购物车

        #region 刷新购物车

        public void RefreshOrder(RefreshOrderParam param = null)
        {
            // Returns unless the main form style is active. The body runs through Invoke so
            // callers on any thread can use it.
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Main)) return;
      
            this.Invoke(new ThreadStart(delegate ()
             {
                 List<OrderItemControl> LSaleRecord;
                 // A list supplied by the caller takes precedence over the cart's own list.
                 if (param?.TmpItemControls != null) LSaleRecord = param.TmpItemControls;
                 else LSaleRecord = ShoppingCatController.GetItemControls(false);
                 // Hides every row and the operation bar, so the loop below can treat hidden rows
                 // as free slots.
                 ClearVisible();
                 // IsMaxIndex picks the last page: 12 items at 5 per page gives ceil(12/5) = 3,
                 // while 5 or fewer items stays on page 1.
                 if (param != null && param.IsMaxIndex)
                 {
                     PageIndex = 1;
                     if (LSaleRecord.Count > panlFill.Tag.ToIntEx())
                         PageIndex = Math.Ceiling(LSaleRecord.Count / panlFill.Tag.ToDecimal()).ToIntEx();
                 }
                 else
                 {
                     // Otherwise the page is clamped to the page count. For example, page 3 falls
                     // back to 2 once the cart shrinks to 8 items at 5 per page.
                     int Max = Math.Ceiling(LSaleRecord.Count / panlFill.Tag.ToDecimal()).ToIntEx();
                     if (PageIndex > Max) PageIndex = Max;
                     if (param?.orderItem != null && !param.IsMaxIndex)
                     {
                         // Matches by item_id and Price, so the same item at two prices counts as
                         // separate lines. The page is ceil((index+1)/rows per page); index 7 at 5
                         // per page gives page 2.
                         var Index = LSaleRecord.FindIndex(x => x.bi_T_Item_Info.item_id == param?.orderItem.bi_T_Item_Info.item_id && x.Price == param?.orderItem.Price);
                         Index = Math.Ceiling((Index + 1) / panlFill.Tag.ToDecimal()).ToIntEx();
                         PageIndex = Index;
                     }
                 }

                 // Keeps only the slice that belongs to the chosen page.
                 var lst = LSaleRecord.Skip((PageIndex - 1) * panlFill.Tag.ToIntEx()).Take(panlFill.Tag.ToIntEx()).ToList();

                 ShoppingControl shoopingcontrol = null;
                 ShoppingControl TmpshoopingControl = null;
                 for (int i = 0; i < lst.Count; i++)
                 {
                     // Each item binds to the first row that is still hidden; because a bound row
                     // becomes visible, the next item takes the next free row.
                     foreach (Control item in panlFill.Controls)
                     {
                         if (!item.Visible && item is ShoppingControl)
                         {
                             shoopingcontrol = (ShoppingControl)item;
                             if (param?.orderItem != null && lst[i].Equals(param?.orderItem))
                             {
                                 TmpshoopingControl = (ShoppingControl)item;
                             }
                             shoopingcontrol.orderItemControl = lst[i];
                             // Sort is the 1-based position in the whole cart, not on the page:
                             // page 2 with 5 per page and i = 0 gives 6. Up/Down and GetSortIndex
                             // rely on that numbering.
                             shoopingcontrol.Sort = ((PageIndex - 1) * panlFill.Tag.ToIntEx() + i + 1);
                             // Clearing the delegate before subscribing drops handlers left by
                             // earlier bindings, so the item repaints only its current row.
                             shoopingcontrol.orderItemControl._Invalidate = null;
                             shoopingcontrol.orderItemControl._Invalidate += shoopingcontrol.RefreshInvalidate;
                             shoopingcontrol.Visible = true;
                             break;
                         }
                     }
                 }
                 // Selects the row holding param.orderItem when there is one, otherwise the last
                 // row filled. An empty page selects nothing and leaves the operation bar hidden.
                 if (shoopingcontrol != null)
                 {
                     ShoppingRefreshSortLocation(TmpshoopingControl == null ? shoopingcontrol : TmpshoopingControl);
                 }

                 // Shows the selected line's clerk, falling back to the order's sales man when no
                 // line is selected.
                 var item2 = ShoppingCatController.GetOrderItem();
                 if (item2 != null)
                     lblSalesClerk.Text = item2?.PeopleInfo?.oper_name;
                 else
                     lblSalesClerk.Text = (ShoppingCatController.GetSaleMan()?.oper_name);

                 // Once the cart has items, the payment summary left from the last order is
                 // hidden.
                 if (LSaleRecord.Count > 0 && panlPayDisplay.Visible)
                     panlPayDisplay.Visible = false;
             }));

        }


        #endregion



        /// <summary>
        /// 购物车上下页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblPreviousPage_Click(object sender, EventArgs e)
        {
            // Wraps from the first page to the last; for example, 12 items at 5 per page go from
            // page 1 to page 3.
            PageIndex--;
            if (PageIndex <= 0)
                PageIndex = Math.Ceiling(ShoppingCatController.GetItemControlsCount / panlFill.Tag.ToDecimal()).ToIntEx();
            RefreshOrder();
        }

        private void lblNextPage_Click(object sender, EventArgs e)
        {
            // Wraps from the last page back to page 1.
            PageIndex++;
            if (PageIndex > Math.Ceiling(ShoppingCatController.GetItemControlsCount / panlFill.Tag.ToDecimal()).ToIntEx())
                PageIndex = 1;
            RefreshOrder();
        }

        /// <summary>
        /// 清除购物车可视Contrl项目
        /// </summary>
        private void ClearVisible()
        {
            // Hides every child of panlFill, the operation bar included.
            foreach (Control shoopingcontrol in panlFill.Controls)
            {
                shoopingcontrol.Visible = false;
            }
        }

        /// <summary>
        /// 开新单点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblNewOrder_Click(object sender, EventArgs e)
        {
            // Without authorization nothing happens here. A real click (non-null sender) asks for
            // confirmation with Cancel as the default button, while the keyboard path passes null
            // and opens the new order at once.
            bool Authorize = NAuthOper.Authorized(AuthType.xsd_new);
            if (!Authorize)
            {
            }
            else if (sender != null)
            {
                //开新订单确认
                if (MessageBoxEx.ShowQuestion(this.FindForm(), "确认开新单吗？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).DialogResultIsOK())
                    NewOrder();
            }
            else
                NewOrder();
        }

        public void SetUserAmtValue(decimal PriceTotal)
        {
            // Returns unless the main form style is active. The raw total goes into lblTotal.Tag,
            // and the quantity shown is rebuilt from the cart items.
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Main)) return;
            this.Invoke(new ThreadStart(() =>
            {
                //界面显示金额
                lblTotal.SetAmt(PriceTotal.ToStringAmtEx(2), CommonStatic.DefaultCurrencySymbol);

                // Keeps the unformatted decimal in Tag alongside the formatted display.
                lblTotal.Tag = PriceTotal;
                //更新购物车界面的合计数量值
                List<OrderItemControl> items = ShoppingCatController.GetItemControls(false);
                string val = "";
                // Lines whose item_flag is neither 01 nor 02 add their Num, and each flagged line
                // adds one. For example, Num 2 and 1.5 plus one flagged line give 4.5.
                decimal tmpnum = items.FindAll(x => x.bi_T_Item_Info.item_flag != "01" && x.bi_T_Item_Info.item_flag != "02").Sum(x => x.Num);
                // In return mode each flagged line subtracts one instead of adding one.
                if (ShoppingCatController.GetReturnGoods()) //退货方式显示量金额
                {
                    tmpnum += -items.FindAll(x => x.bi_T_Item_Info.item_flag == "01" || x.bi_T_Item_Info.item_flag == "02").Count();
                }
                else
                {
                    tmpnum += items.FindAll(x => x.bi_T_Item_Info.item_flag == "01" || x.bi_T_Item_Info.item_flag == "02").Count();
                }
                // Whole values use two decimals, so 4 shows as 4.00. Other values use decimal's
                // default text, so 4.5 stays 4.5.
                if (tmpnum - Math.Truncate(tmpnum) == 0)
                    val = tmpnum.ToString("0.00");
                else
                    val = tmpnum.ToString();
                //界面显示数量
                lblCount.Text = val;
            }));
        }
        /// <summary>
        /// 执行开新单
        /// </summary>
        /// <param name="parmeter">需要将界面显示的找零值上回</param>
        public void NewOrder(NewOrderParmeter parmeter = null)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Main)) return;
            this.Invoke(new ThreadStart(() =>
            {
                // Passes -1024 as is when no parameter is given, otherwise the parameter's
                // PayDisplay value. NewOrderCommon also receives lblReturnGoods and
                // panlPracticeSale.
                ShoppingCatController.NewOrderCommon((parmeter == null ? -1024 : parmeter.PayDisplay), lblReturnGoods, panlPracticeSale);
            }));

        }
        /// <summary>
        /// 付款金额 找零金额展示
        /// </summary>
        /// <param name="orderInfo"></param>
        public void PayDisplay(PayDisplayOrderInfo orderInfo)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Main)) return;
            this.Invoke(new ThreadStart(() =>
            {
                // Stored on the controller so that ChangeFormMainDelegate can restore the
                // last-payment labels later.
                ShoppingCatController.payDisplayOrderInfo = orderInfo;
                panlPayDisplay.Visible = true;
                // Sales mode shows paid, change, receivable and, when non-zero, ZCAmt. Return mode
                // shows only the refunded and refundable amounts.
                if (!ShoppingCatController.GetReturnGoods())
                {
                    lblAccepted.Text = $"付款：{orderInfo.Accepted.ToStringAmtEx(2)}";
                    lblGiveChange.Text = $"找零：{orderInfo.GiveChange.ToStringAmtEx(2)}";
                    lblReceivable.Text = $"应收：{orderInfo.Receivable.ToStringAmtEx(2)}";
                    if (orderInfo.ZCAmt != 0)
                    {
                        lblZCAmt.Text = $"暂存：{ orderInfo.ZCAmt.ToStringAmtEx(2)}";
                    }
                    else
                    {
                        lblZCAmt.Text = string.Empty ;
                    }
                }
                else
                {
                    lblAccepted.Text = $"已退：{orderInfo.Accepted.ToStringAmtEx(2)}";
                    lblGiveChange.Text = string.Empty;
                    lblZCAmt.Text = string.Empty;
                    lblReceivable.Text = $"应退：{orderInfo.Receivable.ToStringAmtEx(2)}";
                }

                // The header's last-payment labels keep these amounts after the summary panel is
                // hidden.
                lblLastPay.Text = $"{orderInfo.Accepted.ToStringAmtEx(2)}";
                lblLastGiveChange.Text = $"{orderInfo.GiveChange.ToStringAmtEx(2)}";
                // Opens a new order straight away, passing the change amount. The summary panel
                // stays visible until the timer fires or RefreshOrder finds items.
                NewOrder(new NewOrderParmeter() { PayDisplay = orderInfo.GiveChange });
                // Removing the handler before adding it keeps exactly one Tick handler on the
                // shared timer across repeated payments; the interval is 5 seconds.
                timerShow.Interval = 1000 * 5;
                timerShow.Tick -= new EventHandler(t_Tick);
                timerShow.Tick += new EventHandler(t_Tick);
                timerShow.Start();
            }));
        }



        /// <summary>
        /// 上单单号 双击复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLastOrderNo_DoubleClick(object sender, EventArgs e)
        {
            // Copies the current flow number text. The designer wires this handler to both Click
            // and DoubleClick of lblFlowNo.
            Clipboard.SetDataObject(lblFlowNo.Text);
            MessageBoxEx.Show("复制单号成功！", "");
        }


        #endregion
        private void UCtrlOrder_Load(object sender, EventArgs e)
        {
            lblTotal.SetAmt("0.00", CommonStatic.DefaultCurrencySymbol);
        }
        /// <summary>
        /// 选择导购员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblSalesClerk_Click(object sender, EventArgs e)
        {
            ShoppingCatController.ChoiceSaleMan();
        }
        /// <summary>
        /// 移除导购员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblSalesClerkRemove_Click(object sender, EventArgs e)
        {
            ShoppingCatController.RemoveSaleMan();
        }
        /// <summary>
        /// 点击退货事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblReturnGoods_Click(object sender, EventArgs e)
        {
            // ShoppingCatController receives lblReturnGoods, so it handles both the mode switch
            // and that label's display.
            ShoppingCatController.SetReturnGoods(lblReturnGoods);
        }

        public void ShowVipInfo(VipInfoModel _VipInfoModel)
        {
            // A null model or null VipInfo clears all four member labels. Integral and balance use
            // two decimals, so 12.5 shows as 12.50.
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Main)) return;
            this.Invoke(new ThreadStart(() =>
            {
                vip_infoResult VipInfo = _VipInfoModel?.VipInfo;
                lblVipNo.Text = VipInfo?.vip_no;
                lblvipIntegral.Text = VipInfo?.vip_integral == null ? "" : VipInfo?.vip_integral.Value.ToString("0.00");
                lblvipMoeny.Text = VipInfo?.spare_amt == null ? "" : VipInfo?.spare_amt.Value.ToString("0.00");
                lblVipName.Text = VipInfo?.vip_name;

            }));
        }
        //显示交易员信息
        public void ShowPeopleInfo(sys_operResult info)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Main)) return;
            this.Invoke(new ThreadStart(() =>
            {
                lblSalesClerk.Text = info?.oper_name;
            }));
        }
        public void ShowFlowNo()
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Main)) return;
            this.Invoke(new ThreadStart(() =>
            {
                string flowNo = ShoppingCatController.GetFlowNo(false);
                lblFlowNo.Text = flowNo;
                // XSD uses grey text and the other listed sell ways use red. A sell way not listed
                // leaves the previous caption and colour in place.
                switch (ShoppingCatController.GetSellWay())
                {
                    case SellWay.XSD:
                        this.lblFlowNoText.Text = "销售单：";
                        this.lblFlowNoText.ForeColor = Color.FromArgb(96, 96, 96);
                        break;
                    case SellWay.THD:
                        this.lblFlowNoText.Text = "退货单：";
                        this.lblFlowNoText.ForeColor = Color.Red;
                        break;
                    case SellWay.DHD:
                        this.lblFlowNoText.Text = "订货单：";
                        this.lblFlowNoText.ForeColor = Color.Red;
                        break;
                    case SellWay.THZKAYJF:
                        this.lblFlowNoText.Text = "提货单：";
                        this.lblFlowNoText.ForeColor = Color.Red;
                        break;
                    case SellWay.HGD:
                        this.lblFlowNoText.Text = "换购单：";
                        this.lblFlowNoText.ForeColor = Color.Red;
                        break;
                }
                ShoppingCatController.ChangeReturnGoodLabelColor(this.lblReturnGoods);
            }));
        }
        /// <summary>
        /// 选择会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblVip_Click(object sender, EventArgs e)
        {
            ShoppingCatController.ChoiceVip();
        }
        /// <summary>
        /// 移除会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblVipRemove_Click(object sender, EventArgs e)
        {
            ShoppingCatController.RemoveVip();
        }
        //挂单/取单
        private void lblFetchSaleItem_Click(object sender, EventArgs e)
        {
            ShoppingCatController.FetchSaleItem();
        }
        /// <summary>
        /// 订单复制提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private ToolTip tipFlowNo;
        private void lblLastOrderNo_MouseEnter(object sender, EventArgs e)
        {
            // Created once and added to components, so Dispose releases it along with the designer
            // components.
            if (tipFlowNo == null) tipFlowNo = new ToolTip(this.components);
            ToolTip t = tipFlowNo;
            t.ShowAlways = true;
            t.SetToolTip(lblFlowNo, "双击可复制单号！");
        }

        public  void ChangeFormMainDelegate()
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.Main)) return;
            // Rebuilds the whole panel from controller state: practice-sale marker, flow number,
            // return label, member, rows, totals and last payment.
            this.Invoke(new ThreadStart(() => {

                this.panlPracticeSale.Visible = SysPara.IsExercisePay;
                this.ShowFlowNo();
                ShoppingCatController.ChangeReturnGoodLabelColor(this.lblReturnGoods);
                this.ShowVipInfo(ShoppingCatController.GetVipModel());
                // Clearing the selection before RefreshOrder makes it select the last row of the
                // last page.
                ShoppingCatController.SetOrderItem(null, 0);
                this.RefreshOrder(new RefreshOrderParam() { IsMaxIndex = true });
                ShoppingCatController.OrderPriceTotal(null);
                // Reads payDisplayOrderInfo.FlowNo directly, so payDisplayOrderInfo must be set by
                // this point. The last-payment labels are restored only when a flow number was
                // recorded.
                if (!String.IsNullOrEmpty(ShoppingCatController.payDisplayOrderInfo.FlowNo))
                {
                    this.lblLastPay.Text = $"{ShoppingCatController.payDisplayOrderInfo.Accepted.ToStringAmtEx(2)}";
                    this.lblLastGiveChange.Text = $"{ShoppingCatController.payDisplayOrderInfo.GiveChange.ToStringAmtEx(2)}";
                }
            }));
        }
        public void SetIsExercisePay()
        {
            // Unlike the event handlers above, this has no form-style check and updates the
            // practice-sale marker whenever it is called.
            this.Invoke(new ThreadStart(() =>
            {
                this.panlPracticeSale.Visible = SysPara.IsExercisePay;
            }));
        }

        //定时器
        System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();

        /// <summary>
        /// Hides the payment summary and stops the timer on that tick. If the panel is already
        /// hidden, the tick changes nothing and the timer keeps running.
        /// </summary>
        void t_Tick(object sender, EventArgs e)
        {
            if (panlPayDisplay.Visible == true)
            {
                panlPayDisplay.Visible = false;
                ((System.Windows.Forms.Timer)sender).Stop();
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the tooltip created in lblLastOrderNo_MouseEnter.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// DrawControl reads the numeric Tags set here: 1 to 5 on the bottom buttons and 1 to 3 on
        /// the price, quantity and total headers. lblSort and lblItemName carry no Tag.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlOrderNew));
            this.panlFill = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.panlPayDisplay = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblZCAmt = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblGiveChange = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblAccepted = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblReceivable = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlTitle = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblItemTotal = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblItemNum = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblItemPrice = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblItemName = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblSort = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlSearch = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.panlLastOrderSinkP = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblLastGiveChange = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx14 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblLastPay = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx11 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblFlowNo = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblFlowNoText = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.pnlElectronicScale = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblSalesClerk = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx4 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblvipMoeny = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblvipIntegral = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.lblVipNameTitle = new System.Windows.Forms.Label();
            this.lblVipNo = new System.Windows.Forms.Label();
            this.lblVipNotitle = new System.Windows.Forms.Label();
            this.panlTotal = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblTotal = new MILELOR.Cloud.POS.ControlEx.UserAmtNew();
            this.panelEx1 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblCount = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlPracticeSale = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.labelEx10 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlBottom = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lblNextPage = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblPreviousPage = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblFetchSaleItem = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblReturnGoods = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.lblNewOrder = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panlPayDisplay.SuspendLayout();
            this.panlTitle.SuspendLayout();
            this.panlSearch.SuspendLayout();
            this.panlLastOrderSinkP.SuspendLayout();
            this.pnlElectronicScale.SuspendLayout();
            this.panlTotal.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panlPracticeSale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panlFill
            // 
            this.panlFill.BackColor = System.Drawing.Color.Transparent;
            this.panlFill.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlFill.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panlFill.Location = new System.Drawing.Point(0, 145);
            this.panlFill.Name = "panlFill";
            this.panlFill.Size = new System.Drawing.Size(320, 303);
            this.panlFill.TabIndex = 13;
            // 
            // panlPayDisplay
            // 
            this.panlPayDisplay.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panlPayDisplay.BackColor = System.Drawing.Color.Transparent;
            this.panlPayDisplay.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlPayDisplay.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlPayDisplay.Controls.Add(this.lblZCAmt);
            this.panlPayDisplay.Controls.Add(this.lblGiveChange);
            this.panlPayDisplay.Controls.Add(this.lblAccepted);
            this.panlPayDisplay.Controls.Add(this.lblReceivable);
            this.panlPayDisplay.Location = new System.Drawing.Point(0, 173);
            this.panlPayDisplay.Name = "panlPayDisplay";
            this.panlPayDisplay.Size = new System.Drawing.Size(317, 245);
            this.panlPayDisplay.TabIndex = 14;
            this.panlPayDisplay.Visible = false;
            // 
            // lblZCAmt
            // 
            this.lblZCAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblZCAmt.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblZCAmt.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblZCAmt.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblZCAmt.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblZCAmt.BorderWidth = 1;
            this.lblZCAmt.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblZCAmt.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblZCAmt.ForeColor = System.Drawing.Color.Red;
            this.lblZCAmt.FunckeyHeight = 15;
            this.lblZCAmt.FuncKeyText = "";
            this.lblZCAmt.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblZCAmt.Location = new System.Drawing.Point(0, 186);
            this.lblZCAmt.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblZCAmt.Name = "lblZCAmt";
            this.lblZCAmt.Size = new System.Drawing.Size(317, 62);
            this.lblZCAmt.TabIndex = 4;
            this.lblZCAmt.Text = "暂存:0";
            // 
            // lblGiveChange
            // 
            this.lblGiveChange.BackColor = System.Drawing.Color.Transparent;
            this.lblGiveChange.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblGiveChange.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblGiveChange.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblGiveChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblGiveChange.BorderWidth = 1;
            this.lblGiveChange.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGiveChange.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblGiveChange.ForeColor = System.Drawing.Color.Red;
            this.lblGiveChange.FunckeyHeight = 15;
            this.lblGiveChange.FuncKeyText = "";
            this.lblGiveChange.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGiveChange.Location = new System.Drawing.Point(0, 124);
            this.lblGiveChange.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblGiveChange.Name = "lblGiveChange";
            this.lblGiveChange.Size = new System.Drawing.Size(317, 62);
            this.lblGiveChange.TabIndex = 2;
            this.lblGiveChange.Text = "找零:0";
            // 
            // lblAccepted
            // 
            this.lblAccepted.BackColor = System.Drawing.Color.Transparent;
            this.lblAccepted.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblAccepted.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblAccepted.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblAccepted.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblAccepted.BorderWidth = 1;
            this.lblAccepted.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAccepted.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblAccepted.FunckeyHeight = 15;
            this.lblAccepted.FuncKeyText = "";
            this.lblAccepted.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblAccepted.Location = new System.Drawing.Point(0, 62);
            this.lblAccepted.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblAccepted.Name = "lblAccepted";
            this.lblAccepted.Size = new System.Drawing.Size(317, 62);
            this.lblAccepted.TabIndex = 1;
            this.lblAccepted.Text = "付款:0";
            // 
            // lblReceivable
            // 
            this.lblReceivable.BackColor = System.Drawing.Color.Transparent;
            this.lblReceivable.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblReceivable.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblReceivable.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblReceivable.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblReceivable.BorderWidth = 1;
            this.lblReceivable.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReceivable.Font = new System.Drawing.Font("微软雅黑", 24F);
            this.lblReceivable.FunckeyHeight = 15;
            this.lblReceivable.FuncKeyText = "";
            this.lblReceivable.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReceivable.Location = new System.Drawing.Point(0, 0);
            this.lblReceivable.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblReceivable.Name = "lblReceivable";
            this.lblReceivable.Size = new System.Drawing.Size(317, 62);
            this.lblReceivable.TabIndex = 0;
            this.lblReceivable.Text = "应收:0";
            // 
            // panlTitle
            // 
            this.panlTitle.BackColor = System.Drawing.Color.FromArgb(232, 239, 244);
            this.panlTitle.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.panlTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlTitle.Controls.Add(this.lblItemTotal);
            this.panlTitle.Controls.Add(this.lblItemNum);
            this.panlTitle.Controls.Add(this.lblItemPrice);
            this.panlTitle.Controls.Add(this.lblItemName);
            this.panlTitle.Controls.Add(this.lblSort);
            this.panlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panlTitle.Location = new System.Drawing.Point(0, 120);
            this.panlTitle.Name = "panlTitle";
            this.panlTitle.Size = new System.Drawing.Size(320, 25);
            this.panlTitle.TabIndex = 12;
            // 
            // lblItemTotal
            // 
            this.lblItemTotal.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblItemTotal.AutoSize = true;
            this.lblItemTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblItemTotal.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblItemTotal.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblItemTotal.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblItemTotal.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblItemTotal.BorderWidth = 1;
            this.lblItemTotal.ForeColor = System.Drawing.Color.FromArgb(149, 149, 152);
            this.lblItemTotal.FunckeyHeight = 15;
            this.lblItemTotal.FuncKeyText = "";
            this.lblItemTotal.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblItemTotal.Location = new System.Drawing.Point(236, 2);
            this.lblItemTotal.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblItemTotal.Name = "lblItemTotal";
            this.lblItemTotal.Size = new System.Drawing.Size(42, 21);
            this.lblItemTotal.TabIndex = 4;
            this.lblItemTotal.Tag = "3";
            this.lblItemTotal.Text = "金额";
            // 
            // lblItemNum
            // 
            this.lblItemNum.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblItemNum.AutoSize = true;
            this.lblItemNum.BackColor = System.Drawing.Color.Transparent;
            this.lblItemNum.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblItemNum.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblItemNum.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblItemNum.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblItemNum.BorderWidth = 1;
            this.lblItemNum.ForeColor = System.Drawing.Color.FromArgb(149, 149, 152);
            this.lblItemNum.FunckeyHeight = 15;
            this.lblItemNum.FuncKeyText = "";
            this.lblItemNum.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblItemNum.Location = new System.Drawing.Point(175, 2);
            this.lblItemNum.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblItemNum.Name = "lblItemNum";
            this.lblItemNum.Size = new System.Drawing.Size(42, 21);
            this.lblItemNum.TabIndex = 3;
            this.lblItemNum.Tag = "2";
            this.lblItemNum.Text = "数量";
            // 
            // lblItemPrice
            // 
            this.lblItemPrice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblItemPrice.AutoSize = true;
            this.lblItemPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblItemPrice.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblItemPrice.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblItemPrice.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblItemPrice.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblItemPrice.BorderWidth = 1;
            this.lblItemPrice.ForeColor = System.Drawing.Color.FromArgb(149, 149, 152);
            this.lblItemPrice.FunckeyHeight = 15;
            this.lblItemPrice.FuncKeyText = "";
            this.lblItemPrice.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblItemPrice.Location = new System.Drawing.Point(115, 2);
            this.lblItemPrice.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblItemPrice.Name = "lblItemPrice";
            this.lblItemPrice.Size = new System.Drawing.Size(42, 21);
            this.lblItemPrice.TabIndex = 2;
            this.lblItemPrice.Tag = "1";
            this.lblItemPrice.Text = "单价";
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.BackColor = System.Drawing.Color.Transparent;
            this.lblItemName.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblItemName.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblItemName.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblItemName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblItemName.BorderWidth = 1;
            this.lblItemName.ForeColor = System.Drawing.Color.FromArgb(149, 149, 152);
            this.lblItemName.FunckeyHeight = 15;
            this.lblItemName.FuncKeyText = "";
            this.lblItemName.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblItemName.Location = new System.Drawing.Point(28, 3);
            this.lblItemName.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(42, 21);
            this.lblItemName.TabIndex = 1;
            this.lblItemName.Text = "名称";
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.BackColor = System.Drawing.Color.Transparent;
            this.lblSort.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSort.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblSort.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSort.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSort.BorderWidth = 1;
            this.lblSort.ForeColor = System.Drawing.Color.FromArgb(149, 149, 152);
            this.lblSort.FunckeyHeight = 15;
            this.lblSort.FuncKeyText = "";
            this.lblSort.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSort.Location = new System.Drawing.Point(5, 2);
            this.lblSort.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(26, 21);
            this.lblSort.TabIndex = 0;
            this.lblSort.Text = "序";
            // 
            // panlSearch
            // 
            this.panlSearch.BackColor = System.Drawing.Color.Transparent;
            this.panlSearch.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlSearch.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlSearch.Controls.Add(this.panlLastOrderSinkP);
            this.panlSearch.Controls.Add(this.pnlElectronicScale);
            this.panlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panlSearch.Location = new System.Drawing.Point(0, 0);
            this.panlSearch.Name = "panlSearch";
            this.panlSearch.Size = new System.Drawing.Size(320, 120);
            this.panlSearch.TabIndex = 8;
            // 
            // panlLastOrderSinkP
            // 
            this.panlLastOrderSinkP.BackColor = System.Drawing.Color.Transparent;
            this.panlLastOrderSinkP.BorderColor = System.Drawing.Color.FromArgb(183, 183, 183);
            this.panlLastOrderSinkP.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panlLastOrderSinkP.Controls.Add(this.lblLastGiveChange);
            this.panlLastOrderSinkP.Controls.Add(this.labelEx14);
            this.panlLastOrderSinkP.Controls.Add(this.lblLastPay);
            this.panlLastOrderSinkP.Controls.Add(this.labelEx11);
            this.panlLastOrderSinkP.Controls.Add(this.lblFlowNo);
            this.panlLastOrderSinkP.Controls.Add(this.lblFlowNoText);
            this.panlLastOrderSinkP.Dock = System.Windows.Forms.DockStyle.Top;
            this.panlLastOrderSinkP.Location = new System.Drawing.Point(0, 0);
            this.panlLastOrderSinkP.Name = "panlLastOrderSinkP";
            this.panlLastOrderSinkP.Size = new System.Drawing.Size(320, 60);
            this.panlLastOrderSinkP.TabIndex = 7;
            // 
            // lblLastGiveChange
            // 
            this.lblLastGiveChange.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblLastGiveChange.AutoSize = true;
            this.lblLastGiveChange.BackColor = System.Drawing.Color.Transparent;
            this.lblLastGiveChange.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblLastGiveChange.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblLastGiveChange.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblLastGiveChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblLastGiveChange.BorderWidth = 1;
            this.lblLastGiveChange.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lblLastGiveChange.ForeColor = System.Drawing.Color.FromArgb(250, 135, 75);
            this.lblLastGiveChange.FunckeyHeight = 15;
            this.lblLastGiveChange.FuncKeyText = "";
            this.lblLastGiveChange.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLastGiveChange.Location = new System.Drawing.Point(217, 29);
            this.lblLastGiveChange.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLastGiveChange.Name = "lblLastGiveChange";
            this.lblLastGiveChange.Size = new System.Drawing.Size(49, 19);
            this.lblLastGiveChange.TabIndex = 13;
            this.lblLastGiveChange.Text = "          ";
            // 
            // labelEx14
            // 
            this.labelEx14.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelEx14.AutoSize = true;
            this.labelEx14.BackColor = System.Drawing.Color.Transparent;
            this.labelEx14.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx14.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx14.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx14.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx14.BorderWidth = 1;
            this.labelEx14.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx14.ForeColor = System.Drawing.Color.FromArgb(250, 135, 75);
            this.labelEx14.FunckeyHeight = 15;
            this.labelEx14.FuncKeyText = "";
            this.labelEx14.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx14.Location = new System.Drawing.Point(147, 29);
            this.labelEx14.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx14.Name = "labelEx14";
            this.labelEx14.Size = new System.Drawing.Size(74, 19);
            this.labelEx14.TabIndex = 12;
            this.labelEx14.Text = "上单找零：";
            // 
            // lblLastPay
            // 
            this.lblLastPay.AutoSize = true;
            this.lblLastPay.BackColor = System.Drawing.Color.Transparent;
            this.lblLastPay.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblLastPay.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblLastPay.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblLastPay.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblLastPay.BorderWidth = 1;
            this.lblLastPay.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lblLastPay.ForeColor = System.Drawing.Color.FromArgb(250, 135, 75);
            this.lblLastPay.FunckeyHeight = 15;
            this.lblLastPay.FuncKeyText = "";
            this.lblLastPay.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLastPay.Location = new System.Drawing.Point(74, 29);
            this.lblLastPay.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLastPay.Name = "lblLastPay";
            this.lblLastPay.Size = new System.Drawing.Size(57, 19);
            this.lblLastPay.TabIndex = 11;
            this.lblLastPay.Text = "            ";
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx11.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx11.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx11.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx11.BorderWidth = 1;
            this.labelEx11.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelEx11.ForeColor = System.Drawing.Color.FromArgb(250, 135, 75);
            this.labelEx11.FunckeyHeight = 15;
            this.labelEx11.FuncKeyText = "";
            this.labelEx11.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx11.Location = new System.Drawing.Point(1, 29);
            this.labelEx11.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(74, 19);
            this.labelEx11.TabIndex = 10;
            this.labelEx11.Text = "上单付款：";
            // 
            // lblFlowNo
            // 
            this.lblFlowNo.AutoSize = true;
            this.lblFlowNo.BackColor = System.Drawing.Color.Transparent;
            this.lblFlowNo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblFlowNo.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblFlowNo.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblFlowNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblFlowNo.BorderWidth = 1;
            this.lblFlowNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFlowNo.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lblFlowNo.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.lblFlowNo.FunckeyHeight = 15;
            this.lblFlowNo.FuncKeyText = "";
            this.lblFlowNo.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFlowNo.Location = new System.Drawing.Point(76, 8);
            this.lblFlowNo.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFlowNo.Name = "lblFlowNo";
            this.lblFlowNo.Size = new System.Drawing.Size(49, 19);
            this.lblFlowNo.TabIndex = 9;
            this.lblFlowNo.Text = "          ";
            this.lblFlowNo.Click += new System.EventHandler(this.lblLastOrderNo_DoubleClick);
            this.lblFlowNo.DoubleClick += new System.EventHandler(this.lblLastOrderNo_DoubleClick);
            this.lblFlowNo.MouseEnter += new System.EventHandler(this.lblLastOrderNo_MouseEnter);
            // 
            // lblFlowNoText
            // 
            this.lblFlowNoText.AutoSize = true;
            this.lblFlowNoText.BackColor = System.Drawing.Color.Transparent;
            this.lblFlowNoText.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblFlowNoText.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblFlowNoText.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblFlowNoText.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblFlowNoText.BorderWidth = 1;
            this.lblFlowNoText.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.lblFlowNoText.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.lblFlowNoText.FunckeyHeight = 15;
            this.lblFlowNoText.FuncKeyText = "";
            this.lblFlowNoText.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFlowNoText.Location = new System.Drawing.Point(15, 8);
            this.lblFlowNoText.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFlowNoText.Name = "lblFlowNoText";
            this.lblFlowNoText.Size = new System.Drawing.Size(61, 19);
            this.lblFlowNoText.TabIndex = 8;
            this.lblFlowNoText.Text = "销售单：";
            // 
            // pnlElectronicScale
            // 
            this.pnlElectronicScale.BackColor = System.Drawing.Color.Transparent;
            this.pnlElectronicScale.BorderColor = System.Drawing.Color.FromArgb(151, 151, 151);
            this.pnlElectronicScale.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlElectronicScale.Controls.Add(this.lblSalesClerk);
            this.pnlElectronicScale.Controls.Add(this.labelEx4);
            this.pnlElectronicScale.Controls.Add(this.lblvipMoeny);
            this.pnlElectronicScale.Controls.Add(this.label7);
            this.pnlElectronicScale.Controls.Add(this.lblvipIntegral);
            this.pnlElectronicScale.Controls.Add(this.label3);
            this.pnlElectronicScale.Controls.Add(this.lblVipName);
            this.pnlElectronicScale.Controls.Add(this.lblVipNameTitle);
            this.pnlElectronicScale.Controls.Add(this.lblVipNo);
            this.pnlElectronicScale.Controls.Add(this.lblVipNotitle);
            this.pnlElectronicScale.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlElectronicScale.Location = new System.Drawing.Point(0, 0);
            this.pnlElectronicScale.Name = "pnlElectronicScale";
            this.pnlElectronicScale.Size = new System.Drawing.Size(320, 120);
            this.pnlElectronicScale.TabIndex = 14;
            // 
            // lblSalesClerk
            // 
            this.lblSalesClerk.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSalesClerk.AutoSize = true;
            this.lblSalesClerk.BackColor = System.Drawing.Color.Transparent;
            this.lblSalesClerk.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSalesClerk.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblSalesClerk.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblSalesClerk.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblSalesClerk.BorderWidth = 1;
            this.lblSalesClerk.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSalesClerk.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.lblSalesClerk.FunckeyHeight = 15;
            this.lblSalesClerk.FuncKeyText = "";
            this.lblSalesClerk.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSalesClerk.Location = new System.Drawing.Point(80, 63);
            this.lblSalesClerk.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSalesClerk.Name = "lblSalesClerk";
            this.lblSalesClerk.Size = new System.Drawing.Size(49, 19);
            this.lblSalesClerk.TabIndex = 22;
            this.lblSalesClerk.Text = "          ";
            // 
            // labelEx4
            // 
            this.labelEx4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx4.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx4.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.BorderWidth = 1;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx4.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.labelEx4.FunckeyHeight = 15;
            this.labelEx4.FuncKeyText = "";
            this.labelEx4.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx4.Location = new System.Drawing.Point(15, 63);
            this.labelEx4.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(61, 19);
            this.labelEx4.TabIndex = 21;
            this.labelEx4.Text = "营业员：";
            // 
            // lblvipMoeny
            // 
            this.lblvipMoeny.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblvipMoeny.AutoSize = true;
            this.lblvipMoeny.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblvipMoeny.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.lblvipMoeny.Location = new System.Drawing.Point(223, 84);
            this.lblvipMoeny.Name = "lblvipMoeny";
            this.lblvipMoeny.Size = new System.Drawing.Size(0, 19);
            this.lblvipMoeny.TabIndex = 20;
            // 
            // label7
            // 
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.label7.Location = new System.Drawing.Point(173, 82);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 19);
            this.label7.TabIndex = 19;
            this.label7.Text = "余额：";
            // 
            // lblvipIntegral
            // 
            this.lblvipIntegral.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblvipIntegral.AutoSize = true;
            this.lblvipIntegral.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblvipIntegral.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.lblvipIntegral.Location = new System.Drawing.Point(223, 102);
            this.lblvipIntegral.Name = "lblvipIntegral";
            this.lblvipIntegral.Size = new System.Drawing.Size(0, 19);
            this.lblvipIntegral.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.label3.Location = new System.Drawing.Point(173, 101);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 19);
            this.label3.TabIndex = 17;
            this.label3.Text = "积分：";
            // 
            // lblVipName
            // 
            this.lblVipName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVipName.AutoSize = true;
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipName.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.lblVipName.Location = new System.Drawing.Point(80, 101);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(0, 19);
            this.lblVipName.TabIndex = 16;
            // 
            // lblVipNameTitle
            // 
            this.lblVipNameTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVipNameTitle.AutoSize = true;
            this.lblVipNameTitle.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNameTitle.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.lblVipNameTitle.Location = new System.Drawing.Point(29, 100);
            this.lblVipNameTitle.Name = "lblVipNameTitle";
            this.lblVipNameTitle.Size = new System.Drawing.Size(48, 19);
            this.lblVipNameTitle.TabIndex = 15;
            this.lblVipNameTitle.Text = "姓名：";
            // 
            // lblVipNo
            // 
            this.lblVipNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNo.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.lblVipNo.Location = new System.Drawing.Point(80, 83);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(0, 19);
            this.lblVipNo.TabIndex = 14;
            // 
            // lblVipNotitle
            // 
            this.lblVipNotitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVipNotitle.AutoSize = true;
            this.lblVipNotitle.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNotitle.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.lblVipNotitle.Location = new System.Drawing.Point(15, 82);
            this.lblVipNotitle.Name = "lblVipNotitle";
            this.lblVipNotitle.Size = new System.Drawing.Size(61, 19);
            this.lblVipNotitle.TabIndex = 13;
            this.lblVipNotitle.Text = "会员号：";
            // 
            // panlTotal
            // 
            this.panlTotal.BackColor = System.Drawing.Color.Transparent;
            this.panlTotal.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlTotal.BorderType = System.Windows.Forms.DockStyle.Top;
            this.panlTotal.Controls.Add(this.panelEx2);
            this.panlTotal.Controls.Add(this.panelEx1);
            this.panlTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panlTotal.Location = new System.Drawing.Point(0, 448);
            this.panlTotal.Name = "panlTotal";
            this.panlTotal.Size = new System.Drawing.Size(320, 120);
            this.panlTotal.TabIndex = 10;
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.Transparent;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Controls.Add(this.labelEx2);
            this.panelEx2.Controls.Add(this.lblTotal);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 69);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(320, 51);
            this.panelEx2.TabIndex = 57;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.labelEx2.ForeColor = System.Drawing.Color.DimGray;
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(6, 24);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(46, 24);
            this.labelEx2.TabIndex = 58;
            this.labelEx2.Text = "金额";
            // 
            // lblTotal
            // 
            this.lblTotal.AmtFont = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotal.AmtImageType = MILELOR.Cloud.POS.ControlEx.AmtImageType.Image;
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblTotal.BakAmt = System.Drawing.Color.FromArgb(250, 173, 24);
            this.lblTotal.ButtonBackColor = System.Drawing.Color.FromArgb(218, 241, 238);
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotal.LineColor = System.Drawing.Color.AliceBlue;
            this.lblTotal.LineQty = 3;
            this.lblTotal.LineStyle = MILELOR.Cloud.POS.ControlEx.UserAmtNew.LineStyles.Line3;
            this.lblTotal.LineWidth = 4;
            this.lblTotal.Location = new System.Drawing.Point(109, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.NumHeight = 35;
            this.lblTotal.NumWidth = 20;
            this.lblTotal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblTotal.sale_amt = "0";
            this.lblTotal.Size = new System.Drawing.Size(209, 48);
            this.lblTotal.TabIndex = 56;
            this.lblTotal.Tag = "0";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.Transparent;
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Controls.Add(this.lblCount);
            this.panelEx1.Controls.Add(this.panlPracticeSale);
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.Controls.Add(this.labelEx10);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(320, 69);
            this.panelEx1.TabIndex = 56;
            // 
            // lblCount
            // 
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCount.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblCount.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblCount.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblCount.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblCount.BorderWidth = 1;
            this.lblCount.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCount.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold);
            this.lblCount.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.lblCount.FunckeyHeight = 15;
            this.lblCount.FuncKeyText = "";
            this.lblCount.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCount.Location = new System.Drawing.Point(109, 37);
            this.lblCount.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(211, 31);
            this.lblCount.TabIndex = 14;
            this.lblCount.Text = "0.00";
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panlPracticeSale
            // 
            this.panlPracticeSale.BackColor = System.Drawing.Color.Transparent;
            this.panlPracticeSale.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlPracticeSale.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlPracticeSale.Controls.Add(this.pictureBox1);
            this.panlPracticeSale.Location = new System.Drawing.Point(55, 3);
            this.panlPracticeSale.Name = "panlPracticeSale";
            this.panlPracticeSale.Size = new System.Drawing.Size(58, 65);
            this.panlPracticeSale.TabIndex = 57;
            this.panlPracticeSale.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(58, 65);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.labelEx1.ForeColor = System.Drawing.Color.DimGray;
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(9, 41);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(46, 24);
            this.labelEx1.TabIndex = 13;
            this.labelEx1.Text = "数量";
            // 
            // labelEx10
            // 
            this.labelEx10.AutoSize = true;
            this.labelEx10.BackColor = System.Drawing.Color.Transparent;
            this.labelEx10.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx10.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx10.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx10.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx10.BorderWidth = 1;
            this.labelEx10.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelEx10.Font = new System.Drawing.Font("微软雅黑", 17F);
            this.labelEx10.ForeColor = System.Drawing.Color.Black;
            this.labelEx10.FunckeyHeight = 15;
            this.labelEx10.FuncKeyText = "";
            this.labelEx10.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx10.Location = new System.Drawing.Point(5, 2);
            this.labelEx10.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.labelEx10.Name = "labelEx10";
            this.labelEx10.Size = new System.Drawing.Size(59, 30);
            this.labelEx10.TabIndex = 12;
            this.labelEx10.Text = "合计";
            // 
            // panlBottom
            // 
            this.panlBottom.BackColor = System.Drawing.Color.Transparent;
            this.panlBottom.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panlBottom.BorderType = System.Windows.Forms.DockStyle.None;
            this.panlBottom.Controls.Add(this.lblNextPage);
            this.panlBottom.Controls.Add(this.lblPreviousPage);
            this.panlBottom.Controls.Add(this.lblFetchSaleItem);
            this.panlBottom.Controls.Add(this.lblReturnGoods);
            this.panlBottom.Controls.Add(this.lblNewOrder);
            this.panlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panlBottom.Location = new System.Drawing.Point(0, 568);
            this.panlBottom.Name = "panlBottom";
            this.panlBottom.Size = new System.Drawing.Size(320, 80);
            this.panlBottom.TabIndex = 9;
            // 
            // lblNextPage
            // 
            this.lblNextPage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNextPage.AutoEllipsis = true;
            this.lblNextPage.BackColor = System.Drawing.Color.Transparent;
            this.lblNextPage.BorderColor = System.Drawing.Color.Transparent;
            this.lblNextPage.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblNextPage.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblNextPage.BorderWidth = 1;
            this.lblNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNextPage.FunckeyHeight = 15;
            this.lblNextPage.FuncKeyText = "";
            this.lblNextPage.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblNextPage.Image = ((System.Drawing.Image)(resources.GetObject("lblNextPage.Image")));
            this.lblNextPage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblNextPage.Location = new System.Drawing.Point(255, 4);
            this.lblNextPage.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblNextPage.Name = "lblNextPage";
            this.lblNextPage.Size = new System.Drawing.Size(65, 60);
            this.lblNextPage.TabIndex = 11;
            this.lblNextPage.Tag = "5";
            this.lblNextPage.Text = "下页";
            this.lblNextPage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblNextPage.Click += new System.EventHandler(this.lblNextPage_Click);
            // 
            // lblPreviousPage
            // 
            this.lblPreviousPage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblPreviousPage.BackColor = System.Drawing.Color.Transparent;
            this.lblPreviousPage.BorderColor = System.Drawing.Color.Transparent;
            this.lblPreviousPage.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblPreviousPage.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblPreviousPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPreviousPage.BorderWidth = 1;
            this.lblPreviousPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPreviousPage.FunckeyHeight = 15;
            this.lblPreviousPage.FuncKeyText = "";
            this.lblPreviousPage.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblPreviousPage.Image = ((System.Drawing.Image)(resources.GetObject("lblPreviousPage.Image")));
            this.lblPreviousPage.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblPreviousPage.Location = new System.Drawing.Point(190, 4);
            this.lblPreviousPage.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblPreviousPage.Name = "lblPreviousPage";
            this.lblPreviousPage.Size = new System.Drawing.Size(65, 60);
            this.lblPreviousPage.TabIndex = 10;
            this.lblPreviousPage.Tag = "4";
            this.lblPreviousPage.Text = "上页";
            this.lblPreviousPage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblPreviousPage.Click += new System.EventHandler(this.lblPreviousPage_Click);
            // 
            // lblFetchSaleItem
            // 
            this.lblFetchSaleItem.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblFetchSaleItem.BackColor = System.Drawing.Color.Transparent;
            this.lblFetchSaleItem.BorderColor = System.Drawing.Color.Transparent;
            this.lblFetchSaleItem.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblFetchSaleItem.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblFetchSaleItem.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblFetchSaleItem.BorderWidth = 1;
            this.lblFetchSaleItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblFetchSaleItem.FunckeyHeight = 15;
            this.lblFetchSaleItem.FuncKeyText = "F6";
            this.lblFetchSaleItem.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblFetchSaleItem.Image = ((System.Drawing.Image)(resources.GetObject("lblFetchSaleItem.Image")));
            this.lblFetchSaleItem.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblFetchSaleItem.Location = new System.Drawing.Point(125, 4);
            this.lblFetchSaleItem.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblFetchSaleItem.Name = "lblFetchSaleItem";
            this.lblFetchSaleItem.Size = new System.Drawing.Size(65, 76);
            this.lblFetchSaleItem.TabIndex = 9;
            this.lblFetchSaleItem.Tag = "3";
            this.lblFetchSaleItem.Text = "挂/取单";
            this.lblFetchSaleItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblFetchSaleItem.Click += new System.EventHandler(this.lblFetchSaleItem_Click);
            // 
            // lblReturnGoods
            // 
            this.lblReturnGoods.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblReturnGoods.BackColor = System.Drawing.Color.Transparent;
            this.lblReturnGoods.BorderColor = System.Drawing.Color.Transparent;
            this.lblReturnGoods.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblReturnGoods.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblReturnGoods.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblReturnGoods.BorderWidth = 1;
            this.lblReturnGoods.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReturnGoods.ForeColor = System.Drawing.Color.Black;
            this.lblReturnGoods.FunckeyHeight = 15;
            this.lblReturnGoods.FuncKeyText = "Alt+S";
            this.lblReturnGoods.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblReturnGoods.Image = ((System.Drawing.Image)(resources.GetObject("lblReturnGoods.Image")));
            this.lblReturnGoods.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblReturnGoods.Location = new System.Drawing.Point(65, 4);
            this.lblReturnGoods.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblReturnGoods.Name = "lblReturnGoods";
            this.lblReturnGoods.Size = new System.Drawing.Size(65, 76);
            this.lblReturnGoods.TabIndex = 8;
            this.lblReturnGoods.Tag = "2";
            this.lblReturnGoods.Text = "退货";
            this.lblReturnGoods.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblReturnGoods.Click += new System.EventHandler(this.lblReturnGoods_Click);
            // 
            // lblNewOrder
            // 
            this.lblNewOrder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblNewOrder.BackColor = System.Drawing.Color.Transparent;
            this.lblNewOrder.BorderColor = System.Drawing.Color.Transparent;
            this.lblNewOrder.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblNewOrder.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblNewOrder.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblNewOrder.BorderWidth = 1;
            this.lblNewOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNewOrder.FunckeyHeight = 15;
            this.lblNewOrder.FuncKeyText = "Alt+R";
            this.lblNewOrder.FuncKeyTextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblNewOrder.Image = ((System.Drawing.Image)(resources.GetObject("lblNewOrder.Image")));
            this.lblNewOrder.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblNewOrder.Location = new System.Drawing.Point(0, 4);
            this.lblNewOrder.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblNewOrder.Name = "lblNewOrder";
            this.lblNewOrder.Size = new System.Drawing.Size(65, 76);
            this.lblNewOrder.TabIndex = 7;
            this.lblNewOrder.Tag = "1";
            this.lblNewOrder.Text = "开新单";
            this.lblNewOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNewOrder.Click += new System.EventHandler(this.lblNewOrder_Click);
            // 
            // UCtrlOrderNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(244, 247, 255);
            this.Controls.Add(this.panlPayDisplay);
            this.Controls.Add(this.panlFill);
            this.Controls.Add(this.panlTitle);
            this.Controls.Add(this.panlSearch);
            this.Controls.Add(this.panlTotal);
            this.Controls.Add(this.panlBottom);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "UCtrlOrderNew";
            this.Size = new System.Drawing.Size(320, 648);
            this.Load += new System.EventHandler(this.UCtrlOrder_Load);
            this.panlPayDisplay.ResumeLayout(false);
            this.panlTitle.ResumeLayout(false);
            this.panlTitle.PerformLayout();
            this.panlSearch.ResumeLayout(false);
            this.panlLastOrderSinkP.ResumeLayout(false);
            this.panlLastOrderSinkP.PerformLayout();
            this.pnlElectronicScale.ResumeLayout(false);
            this.pnlElectronicScale.PerformLayout();
            this.panlTotal.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panlPracticeSale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Owns the designer components and the lazily created tooltip; Dispose releases them all.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlSearch;
        /// <summary>
        /// Holds the five command buttons that DrawControl spreads out by Tag.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlBottom;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblNextPage;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblPreviousPage;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblFetchSaleItem;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblReturnGoods;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblNewOrder;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlTotal;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx10;
        /// <summary>
        /// Holds the column headers whose X positions DrawControl passes to DrawShoppingControl.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlTitle;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblSort;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblItemName;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblItemPrice;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblItemNum;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblItemTotal;
        /// <summary>
        /// Holds the ShoppingControl rows and the single ShoppingOperationControl, which the
        /// methods above find by type. Its Tag is read as the number of rows per page.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlFill;
        /// <summary>
        /// Payment summary that sits over the row area. PayDisplay shows it, and it is hidden by
        /// the timer or by RefreshOrder once items exist.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlPayDisplay;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblReceivable;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblGiveChange;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblAccepted;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblZCAmt;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlLastOrderSinkP;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblLastGiveChange;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx14;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblLastPay;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx11;
        /// <summary>
        /// Public label with the current flow number. Clicking or double-clicking it copies the
        /// text to the clipboard.
        /// </summary>
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblFlowNo;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblFlowNoText;
        /// <summary>
        /// Holds the sales clerk and member labels.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.PanelEx pnlElectronicScale;
        private System.Windows.Forms.Label lblvipMoeny;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblvipIntegral;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblVipNameTitle;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label lblVipNotitle;
        public MILELOR.Cloud.POS.ControlEx.PanelEx panelEx1;
        /// <summary>
        /// Quantity total written by SetUserAmtValue.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblCount;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        public MILELOR.Cloud.POS.ControlEx.PanelEx panelEx2;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
        /// <summary>
        /// Public practice-sale marker whose visibility follows SysPara.IsExercisePay.
        /// </summary>
        public MILELOR.Cloud.POS.ControlEx.PanelEx panlPracticeSale;
        /// <summary>
        /// Amount display. SetUserAmtValue sets both its formatted text and its Tag.
        /// </summary>
        private MILELOR.Cloud.POS.ControlEx.UserAmtNew lblTotal;
        public MILELOR.Cloud.POS.ControlEx.LabelEx lblSalesClerk;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx4;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
