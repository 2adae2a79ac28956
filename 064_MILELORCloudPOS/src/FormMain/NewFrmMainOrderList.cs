/*
 * Drives the list-style sales screen. It shows the cart's lines in a grid, the totals, the member
 * and salesclerk labels, and a pay summary panel. The constructor subscribes to static delegates
 * on StaticDelegate and ShoppingCatController, so cart changes made elsewhere reach this form.
 * Each such handler first checks that the list style is the active main form style, then marshals
 * onto the UI thread with Invoke. Keys and button clicks go the other way, into
 * ShoppingCatController, which changes the cart and calls back. Column order, width and visibility
 * are kept in GridStyle.cfg. Load applies that file, and handlers attached in Shown save it again.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Controller;
using MILELOR.Utility;
using MILELOR.Utility.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model.Vip;
using System.IO;
using MILELOR.Cloud.Service;

namespace MILELOR.Cloud.POS.FormMain
{
    public partial class NewFrmMainOrderList : Form
    {
        private FrmMoreControll frmMoreControll;
        private readonly FormMainControll formMainControll;
        private MILELOR.Cloud.POS.Pub.Controller.OrderController orderControl = new MILELOR.Cloud.POS.Pub.Controller.OrderController();
        public bool IsOne = true;
        /// <summary>
        /// Hides the pay summary panel 5000 ms after PayDisplay starts it. See t_Tick.
        /// </summary>
        private Timer timerShow = new Timer();
        /// <summary>
        /// One ToolTip instance is reused on each MouseEnter of the flow number, rather than a new
        /// one each time.
        /// </summary>
        private ToolTip flowNoTip = new ToolTip();
        /// <summary>
        /// Holds the open on-screen keyboard when PosMainKeyboardStyle is 0, so that
        /// lblKeyboard_Click can toggle it closed on the next click.
        /// </summary>
        private FrmKeyboardCommon keyboard = null;

        /// <summary>
        /// The subscriptions made here are the only link from the cart controller to this form. The
        /// handlers return early while a different main form style is chosen, so several main forms
        /// can be subscribed at once.
        /// </summary>
        public NewFrmMainOrderList(FormMainControll _formMainControll)
        {
            InitializeComponent();
            formMainControll = _formMainControll;
            StaticDelegate._SetLblMsg += new StaticDelegate.SetLblMsg(SetLblMsg);
            StaticDelegate._NewOrder += new Action<NewOrderParmeter>(NewOrder);
            StaticDelegate._PayDisplay += new Action<PayDisplayOrderInfo>(PayDisplay);
            ShoppingCatController._ShowPeopleInfo += ShowPeopleInfo;
            ShoppingCatController._ShowVipInfo += ShowVipInfo;
            ShoppingCatController._RefreshOrder += RefreshOrder;
            ShoppingCatController._SetUserAmtValue += SetUserAmtValue;
            ShoppingCatController._ChangeFormMainDelegate += ChangeFormMainDelegate;
            ShoppingCatController._ShowFlowNo += ShowFlowNo;
        }

        private void FrmOrderList_Load(object sender, EventArgs e)
        {
            // The wheel is hooked at form level, so scrolling works wherever the pointer is over
            // the form, not just over the grid.
            MouseWheel += FrmOrderList_MouseWheel;

            // Sets the query type button's current mode before the first scan. GetGridStyle then
            // applies the saved column layout before Shown attaches the save handlers.
            ShoppingCatController.itemController.LoadQueryType(btnQueryType);
            GetGridStyle();
        }

        private void FrmOrderList_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // The first row's height is the divisor below, so an empty grid must return before
                // Rows[0] is read.
                if (this.dgvListItem.Rows?.Count <= 0) return;
                // Scrolls by whole rows. The wheel delta is divided by the row height. For
                // example, a delta of -120 with 46-pixel rows gives 120 / 46 = 2, so the view
                // moves down two rows. The result is clamped to the first or last row.
                int index = dgvListItem.FirstDisplayedScrollingRowIndex;
                if (e.Delta < 0)
                {
                    index += Math.Abs(e.Delta) / dgvListItem.Rows[0].Height;
                    if (index < dgvListItem.RowCount)
                    {
                        dgvListItem.FirstDisplayedScrollingRowIndex = index;
                    }
                    else
                    {
                        dgvListItem.FirstDisplayedScrollingRowIndex = dgvListItem.RowCount - 1;
                    }
                }
                else if (e.Delta > 0)
                {
                    index -= e.Delta / dgvListItem.Rows[0].Height;
                    if (index >= 0)
                    {
                        dgvListItem.FirstDisplayedScrollingRowIndex = index;
                    }
                    else
                    {
                        dgvListItem.FirstDisplayedScrollingRowIndex = 0;
                    }
                }
                // AutoScrollOffset is set to the pixel top of the new first row plus the header
                // height. For example, row 4 with 46-pixel rows and a 35-pixel header gives 4 * 46
                // + 35 = 219.
                dgvListItem.AutoScrollOffset = new System.Drawing.Point(0, dgvListItem.FirstDisplayedScrollingRowIndex * dgvListItem.Rows[0].Height + dgvListItem.ColumnHeadersHeight);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Target of StaticDelegate._SetLblMsg. Empty or null text clears the message line. Any
        /// other text gets the "提示：" prefix.
        /// </summary>
        private void SetLblMsg(string text)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.FormOrderList)) return;
            this.Invoke(new System.Threading.ThreadStart(() =>
            {
                if (string.IsNullOrEmpty(text) == true)
                    lblMsg.Text = text;
                else
                    lblMsg.Text = "提示：" + text;
            }));
        }

        /// <summary>
        /// KeyPreview is set on the form, so this runs before the scan box's own KeyDown. Most
        /// function keys only act while the list style is active. They work by simulating clicks on
        /// the side-panel labels, so a key and its button share one code path. Exceptions are
        /// logged, not rethrown.
        /// </summary>
        private void FrmOrderList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                bool isOrderList = CommonStatic._EnumFormStyle == EnumFormStyle.FormOrderList;
                switch (e.KeyCode)
                {
                    case Keys.F2:
                        if (isOrderList) this.InvokeOnClick(lblNum, EventArgs.Empty);
                        break;
                    case Keys.F3:
                        if (isOrderList) this.InvokeOnClick(lblDelete, EventArgs.Empty);
                        break;
                    case Keys.F4:
                        if (isOrderList) StaticDelegate._showMoreFrm?.Invoke(EnumChildrenFrm.MemberConsumption);
                        break;
                    case Keys.F5:
                        if (isOrderList) this.InvokeOnClick(lblEditPrice, EventArgs.Empty);
                        break;
                    case Keys.F6:
                        if (isOrderList) this.InvokeOnClick(lblFetchSaleItem, EventArgs.Empty);
                        break;
                    case Keys.F7:
                        if (isOrderList) this.InvokeOnClick(lblVipSelect, EventArgs.Empty);
                        break;
                    case Keys.F8:
                        if (isOrderList) StaticDelegate._showMoreFrm?.Invoke(EnumChildrenFrm.CouponList);
                        break;
                    case Keys.F9:
                        if (isOrderList) this.InvokeOnClick(lblGive, EventArgs.Empty);
                        break;
                    case Keys.F10:
                        if (isOrderList) this.InvokeOnClick(lblSalesClerk, EventArgs.Empty);
                        break;
                    case Keys.Delete:
                        if (isOrderList) this.InvokeOnClick(lblDelete, EventArgs.Empty);
                        break;
                    case Keys.F11:
                        if (isOrderList) this.InvokeOnClick(this.btnQueryType, null);
                        break;
                    case Keys.Enter:
                        // Enter checks out only when the scan box is empty. When the box holds a
                        // code, txtUser_KeyDown adds that item instead, and the box is cleared
                        // afterwards.
                        if (String.IsNullOrWhiteSpace(txtUser.Text) && this.Visible)
                            this.InvokeOnClick(lblAccount, EventArgs.Empty);
                        break;
                    default:
                        // Ctrl+M opens the memo form, the same as clicking a cell in the memo
                        // column.
                        if (Control.ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.M:
                                    StaticDelegate._showMoreFrm?.Invoke(EnumChildrenFrm.FrmMainMemo);
                                    break;
                            }
                        }
                        // Alt shortcuts are ignored while the form is hidden, so they cannot act
                        // on a cart shown by another screen. Alt+R reaches lblNewOrder_Click with
                        // a null sender, which skips the confirmation prompt.
                        if (Control.ModifierKeys == Keys.Alt)
                        {
                            if (Visible)
                            {
                                switch (e.KeyCode)
                                {
                                    case Keys.R:
                                        lblNewOrder_Click(null, null);
                                        break;
                                    case Keys.S:
                                        lblReturnGoods_Click(null, null);
                                        break;
                                    case Keys.Y:
                                        lblSalesClerk_Click(null, null);
                                        break;
                                    case Keys.Z:
                                        StaticDelegate._showMoreFrm?.Invoke(EnumChildrenFrm.FrmCommonUtility);
                                        break;
                                }
                            }
                        }
                        else if (Control.ModifierKeys != Keys.Alt)
                        {
                            // Up and Down move the grid selection one row. The selection change
                            // then makes that row the cart's current item.
                            if (isOrderList && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
                            {
                                bool add = e.KeyCode == Keys.Down;
                                ToolsDgv.JumpRowIndex(add, dgvListItem);
                            }
                        }
                        // 107 and 109 are the numeric keypad Add and Subtract keys, 187 (with Shift)
                        // and 189 the main keyboard's plus and minus. They step the quantity of the
                        // current item by one. The key code is read without modifier bits, which
                        // Mono's KeyValue keeps.
                        switch ((int)e.KeyCode)
                        {
                            // Oemplus needs Shift to count as '+'. ChangeQtyPrice checks the Shift
                            // modifier again before acting.
                            case 187: if (e.Shift) ChangeQtyPrice(e); break;
                            case 189: ChangeQtyPrice(e); break;
                            case 107: ChangeQtyPrice(e); break;
                            case 109: ChangeQtyPrice(e); break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the FrmMain type, not this form's type.
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// A null model or VipInfo still rewrites all four labels. They then show only their
        /// prefixes, which is how the member display is cleared. Balance and points are formatted
        /// with two decimals.
        /// </summary>
        public void ShowVipInfo(VipInfoModel _VipInfoModel)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.FormOrderList)) return;
            this.Invoke(new System.Threading.ThreadStart(() =>
            {
                var vip_infoResult = _VipInfoModel?.VipInfo;
                lblVipName.Text = "姓名：" + vip_infoResult?.vip_name;
                lblVipNo.Text = "会员号：" + vip_infoResult?.vip_no;
                lblVipye.Text = "余额：" + (vip_infoResult?.spare_amt == null ? "" : vip_infoResult?.spare_amt.Value.ToString("0.00"));
                lblVipIntegral.Text = "积分：" + (vip_infoResult?.vip_integral == null ? "" : vip_infoResult?.vip_integral.Value.ToString("0.00"));
            }));
        }
        /// <summary>
        /// Shows the order-level salesclerk. A null info blanks the label.
        /// </summary>
        public void ShowPeopleInfo(sys_operResult info)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.FormOrderList)) return;
            this.Invoke(new System.Threading.ThreadStart(() =>
            {
                lblSalesClerk.Text = info?.oper_name;
            }));
        }
        /// <summary>
        /// lblTotal.Tag keeps the raw decimal total next to the formatted display. The count line
        /// adds up Num for items whose item_flag is neither "01" nor "02". Each item flagged "01"
        /// or "02" adds one line, whatever its Num, and subtracts it instead in return-goods mode.
        /// For example, lines of 1.5 and 2 plus one "01" item give 3.5 + 1 = 4.5. A whole count
        /// such as 4 is shown as "4.00". A fractional count uses the decimal's own ToString.
        /// </summary>
        public void SetUserAmtValue(decimal PriceTotal)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.FormOrderList)) return;
            this.Invoke(new System.Threading.ThreadStart(() =>
            {
                lblTotal.SetAmt(PriceTotal.ToStringAmtEx(), CommonStatic.DefaultCurrencySymbol);
                lblTotal.Tag = PriceTotal;
                /*生成商品数量 开始*/
                List<OrderItemControl> orderItemControls = ShoppingCatController.GetItemControls(false);
                decimal num = orderItemControls.FindAll(x => x.bi_T_Item_Info.item_flag != "01" && x.bi_T_Item_Info.item_flag != "02").Sum(x => x.Num);
                if (ShoppingCatController.GetReturnGoods())
                {
                    num += -orderItemControls.FindAll(x => x.bi_T_Item_Info.item_flag == "01" || x.bi_T_Item_Info.item_flag == "02").Count();
                }
                else
                {
                    num += orderItemControls.FindAll(x => x.bi_T_Item_Info.item_flag == "01" || x.bi_T_Item_Info.item_flag == "02").Count();
                }
                string strNum = "";
                if (num - Math.Truncate(num) == 0)
                    strNum = num.ToString("0.00");
                else strNum = num.ToString();
                lblCount.Text = strNum;
                /*生成商品数量 结束 */
            }));
        }

        /// <summary>
        /// The prefix and colour follow the sale way. Plain sales are dark grey. Order, return,
        /// take-goods and exchange are red. A sale way not listed keeps the previous prefix and
        /// colour. The return-goods button colour is refreshed in the same pass.
        /// </summary>
        public void ShowFlowNo()
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.FormOrderList)) return;
            this.Invoke(new System.Threading.ThreadStart(() =>
            {
                var flowNo = ShoppingCatController.GetFlowNo(false);
                lblFlowNo.Text = flowNo;
                switch (ShoppingCatController.GetSellWay())
                {
                    case SellWay.Order:
                        lblFlowNoText.Text = "订货单：";
                        lblFlowNoText.ForeColor = Color.FromArgb(255, 0, 0);
                        break;
                    case SellWay.Sell:
                        lblFlowNoText.Text = "销售单：";
                        lblFlowNoText.ForeColor = Color.FromArgb(54, 54, 54);
                        break;
                    case SellWay.ReturnGoods:
                        lblFlowNoText.Text = "退货单：";
                        lblFlowNoText.ForeColor = Color.FromArgb(255, 0, 0);
                        break;
                    case SellWay.TakeGoods:
                        lblFlowNoText.Text = "提货单：";
                        lblFlowNoText.ForeColor = Color.FromArgb(255, 0, 0);
                        break;
                    case SellWay.Exchange:
                        lblFlowNoText.Text = "换购单：";
                        lblFlowNoText.ForeColor = Color.FromArgb(255, 0, 0);
                        break;
                }
                ShoppingCatController.ChangeReturnGoodLabelColor(this.lblReturnGoods);//更改按钮透色。
            }));
        }

        /// <summary>
        /// Each cart line calls this through _InvalidateGridView after it changes. The fast path
        /// trusts GridViewSort as a 1-based row position and checks that row's hidden GUID cell.
        /// For example, GridViewSort 3 checks row index 2. If the row is not there, for instance
        /// after a reorder, every row is scanned by GUID. When no row matches, nothing happens.
        /// This handler does not check the form style.
        /// </summary>
        public void GridViewRefreshInvalidate(string GUID, int GridViewSort)
        {
            this.Invoke(new System.Threading.ThreadStart(() =>
            {
                int rowIndex = -1;
                if (GridViewSort <= dgvListItem.Rows.Count && GridViewSort > 0 && dgvListItem.Rows[GridViewSort - 1].Cells["GUID"].Value.ToStringEx() == GUID)
                    rowIndex = GridViewSort - 1;
                else
                {
                    for (int i = 0; i < dgvListItem.Rows.Count; i++)
                    {
                        if (dgvListItem.Rows[i].Cells["GUID"].Value.ToStringEx() == GUID)
                        {
                            rowIndex = i;
                            break;
                        }
                    }
                }
                if (rowIndex >= 0)
                {
                    var item = (OrderItemControl)dgvListItem.Rows[rowIndex].Cells["OrderItemControl"].Value;
                    OperDatagridviewRow(dgvListItem.Rows[rowIndex], item);
                }
            }));
        }

        /// <summary>
        /// EndEdit commits any pending cell edit first. With MultiSelect off, the first selected
        /// row is the only one. Returns null when nothing is selected.
        /// </summary>
        public OrderItemControl SelectedOrderItem()
        {
            dgvListItem.EndEdit();
            if (dgvListItem.SelectedRows.Count <= 0)
            {
                return null;
            }
            return (OrderItemControl)dgvListItem.SelectedRows[0].Cells["OrderItemControl"].Value;
        }

        /// <summary>
        /// Builds the promotion column text. The first match wins, in this order: exchange, return,
        /// gift, the "LQ" special type, a price below the actual original price when there is no
        /// special type, any other special type mapped by BizCommon.GetSpectype, and otherwise
        /// empty. For example, price 8 against an original 10 with no special type gives "折扣".
        /// </summary>
        private string GetSpecialType(OrderItemControl control)
        {
            string sType = string.Empty;

            if (control == null)
            {
                return "";
            }

            if (control.ExchangeGoods)
                sType = "换货";
            else if (control.ReturnGoods)
                sType = "退货";
            else if (control.Give)
                sType = "赠送";
            else if (control.SpecialType == "LQ")
                sType = "礼券";
            else
            {
                //当前商品价格 低于 原价 则标识为折扣
                var price = control.Price;
                var org_price = control.bi_T_Item_Info?.ActualOriginalPrice("");
                if (price < org_price && org_price != null && string.IsNullOrEmpty(control.SpecialType))
                    sType = "折扣";
                else if (string.IsNullOrEmpty(control.SpecialType) == false)
                    sType = BizCommon.GetSpectype(control.SpecialType);
                else
                    sType = "";
            }

            return sType;
        }

        /// <summary>
        /// Target of StaticDelegate._NewOrder. With no parameter, -1024 is passed to
        /// NewOrderCommon. PayDisplay passes the change amount of the order just paid.
        /// </summary>
        public void NewOrder(NewOrderParmeter parmeter = null)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.FormOrderList)) return;
            this.Invoke(new System.Threading.ThreadStart(() =>
            {
                if (parmeter == null)
                    ShoppingCatController.NewOrderCommon(-1024, lblReturnGoods, this.pnlPracticeSale);
                else
                    ShoppingCatController.NewOrderCommon(parmeter.PayDisplay, lblReturnGoods, this.pnlPracticeSale);

            }));
        }

        /// <summary>
        /// Target of _RefreshOrder. A null param, or one without orderItem, rebuilds the whole
        /// grid. A param with orderItem either selects that existing line or appends it as a new
        /// last row.
        /// </summary>
        public void RefreshOrder(RefreshOrderParam param = null)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.FormOrderList)) return;
            this.Invoke(new System.Threading.ThreadStart(() =>
            {
                if (param == null || param.orderItem == null) //商品全量刷新
                {
                    //清空列表
                    dgvListItem.Rows.Clear();
                    // TmpItemControls, when given, is shown instead of the cart's own item list.
                    // An empty list returns right after the clear. This also skips the salesclerk
                    // refresh and the pay panel hiding at the end.
                    var orderItemControls = param?.TmpItemControls != null ? param.TmpItemControls : ShoppingCatController.GetItemControls(false);
                    if (orderItemControls == null || orderItemControls.Count <= 0) return;

                    for (int i = 0; i < orderItemControls.Count; i++)
                    {
                        // Setting the delegate to null before adding drops any earlier
                        // subscription. Each line then calls GridViewRefreshInvalidate only once.
                        // GridViewSort is reset to the 1-based row, which keeps its fast-path
                        // lookup valid.
                        orderItemControls[i]._InvalidateGridView = null;
                        orderItemControls[i]._InvalidateGridView += GridViewRefreshInvalidate;
                        orderItemControls[i].GridViewSort = i + 1;

                        var index = dgvListItem.Rows.Add();
                        var dataGridViewRow = dgvListItem.Rows[index];
                        OperDatagridviewRow(dataGridViewRow, orderItemControls[i]);

                        if (i + 1 == orderItemControls.Count)//选中最后一个商品
                        {
                            // Setting Selected on a row that is already selected raises no
                            // SelectionChanged event. The handler is called directly so that the
                            // cart's current item and the customer screen still update.
                            dgvListItem.CurrentCell = dgvListItem.Rows[i].Cells[0];
                            if (dgvListItem.Rows[i].Selected)
                                dgvListItem_SelectionChanged(null, null);
                            else
                                dgvListItem.Rows[i].Selected = true;
                        }
                    }
                }
                else//商品单行刷新
                {
                    // Without IsMaxIndex, the line is taken to be in the grid already, at row
                    // GridViewSort - 1. It is only scrolled to and selected. No row is added or
                    // rewritten.
                    if (param != null && param.orderItem != null && !param.IsMaxIndex)
                    {
                        dgvListItem.CurrentCell = dgvListItem.Rows[param.orderItem.GridViewSort - 1].Cells[0];
                        dgvListItem.FirstDisplayedScrollingRowIndex = param.orderItem.GridViewSort - 1;
                        dgvListItem.Rows[param.orderItem.GridViewSort - 1].Selected = true;
                        RefreshSalesClerkName(null);
                        return;
                    }
                    OrderItemControl orderItemControl = param.orderItem;
                    orderItemControl._InvalidateGridView = null;
                    orderItemControl._InvalidateGridView += GridViewRefreshInvalidate;
                    // An appended line takes the next 1-based position, so its GridViewSort equals
                    // the new row count.
                    orderItemControl.GridViewSort = dgvListItem.Rows.Count + 1;

                    var index = dgvListItem.Rows.Add();
                    var dataGridViewRow = dgvListItem.Rows[index];
                    OperDatagridviewRow(dataGridViewRow, orderItemControl);

                    if (dataGridViewRow.Selected)
                        dgvListItem_SelectionChanged(null, null);
                    else
                        dataGridViewRow.Selected = true;
                }
                //重设营业员名称
                RefreshSalesClerkName(null);
                // After any refresh that leaves rows, the view scrolls to the last row. A
                // still-visible pay summary from the previous order is hidden, since a new line is
                // now being shown.
                if (this.dgvListItem.Rows.Count > 0)
                {
                    dgvListItem.FirstDisplayedScrollingRowIndex = dgvListItem.Rows.Count - 1;

                    if (panlPayDisplay.Visible == true)
                        this.panlPayDisplay.Visible = false;
                }
            }));
        }

        /// <summary>
        /// Copies one cart line into a grid row. The hidden OrderItemControl cell holds the object
        /// itself, which SelectedOrderItem and the selection handler read back. The hidden GUID
        /// cell is what GridViewRefreshInvalidate matches on.
        /// </summary>
        private void OperDatagridviewRow(DataGridViewRow row, OrderItemControl orderItem)
        {
            row.Cells["GUID"].Value = orderItem.GUID;
            row.Cells["OrderItemControl"].Value = orderItem;
            // The sequence number is set only once. The row has just been added, so Rows.Count
            // equals its 1-based position. Later in-place refreshes keep the original number.
            if (string.IsNullOrWhiteSpace(row.Cells["flow_id"].Value.ToStringEx()))
                row.Cells["flow_id"].Value = dgvListItem.Rows.Count;
            row.Cells["barcode"].Value = orderItem.bi_T_Item_Info.scan_barcode;
            // Unit type "A" shows the item barcode and any other type shows the big-unit barcode.
            // The unit column below uses maxunit_no only for type "B".
            row.Cells["codeNew"].Value = orderItem.bi_T_Item_Info.unit_type == "A" ? orderItem.bi_T_Item_Info.item_barcode : orderItem.bi_T_Item_Info.big_barcode;
            row.Cells["subno"].Value = orderItem.bi_T_Item_Info.item_subno;
            row.Cells["item_name"].Value = orderItem.bi_T_Item_Info.item_name;
            row.Cells["item_qty"].Value = orderItem.Num;
            row.Cells["org_price"].Value = orderItem.bi_T_Item_Info.ActualOriginalPrice("");
            row.Cells["sale_price"].Value = orderItem.Price;
            row.Cells["sale_amt"].Value = orderItem.PriceTotal;
            row.Cells["item_unit"].Value = orderItem.bi_T_Item_Info.unit_type == "B" ? orderItem.bi_T_Item_Info.maxunit_no : orderItem.bi_T_Item_Info.unit_no;
            row.Cells["discount_info"].Value = GetSpecialType(orderItem);//折扣
            row.Cells["sale_man"].Value = orderItem.PeopleInfo?.oper_id;
            row.Cells["sale_manname"].Value = orderItem.PeopleInfo?.oper_name;//销售单的销售员 sales_man
            row.Cells["memo"].Value = orderItem.Memo;//订单备注 POSMemo
            // Left empty when there is no rounding amount, so an unrounded line shows blank rather
            // than zero.
            row.Cells["round_amt"].Value = orderItem.MLAmt == null ? "" : CommonStatic.FormatPrice(orderItem.MLAmt.Value).ToStringAmtEx();//抹零金额
            row.Cells["item_size"].Value = orderItem.bi_T_Item_Info.item_size;
        }

        /// <summary>
        /// Target of _PayDisplay. The order info is stored on ShoppingCatController.
        /// ChangeFormMainDelegate later reads it to restore the last-pay labels. In return mode,
        /// the panel shows amount refunded and amount due back, with no change or held amount.
        /// After filling the labels, a new order is opened with the change amount.
        /// </summary>
        public void PayDisplay(PayDisplayOrderInfo orderInfo)
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.FormOrderList)) return;
            this.Invoke(new System.Threading.ThreadStart(() =>
            {
                ShoppingCatController.payDisplayOrderInfo = orderInfo;
                panlPayDisplay.Visible = true;
                panlPayDisplay.BringToFront();
                if (!ShoppingCatController.GetReturnGoods())
                {
                    lblAccepted.Text = "付款：" + orderInfo.Accepted.ToStringAmtEx();
                    lblGiveChange.Text = "找零：" + orderInfo.GiveChange.ToStringAmtEx();
                    lblReceivable.Text = "应收：" + orderInfo.Receivable.ToStringAmtEx();
                    //暂存不为0时
                    if (orderInfo.ZCAmt != 0)
                    {
                        lblZCAmt.Text = "暂存：" + orderInfo.ZCAmt.ToStringAmtEx();
                    }
                    else
                    {
                        lblZCAmt.Text = string.Empty;
                    }
                }
                else //退货
                {
                    lblAccepted.Text = "已退：" + orderInfo.Accepted.ToStringAmtEx();
                    lblGiveChange.Text = string.Empty;
                    lblZCAmt.Text = string.Empty;
                    lblReceivable.Text = "应退：" + orderInfo.Receivable.ToStringAmtEx();
                }
                //上笔付款
                lblLastPay.Text = orderInfo.Accepted.ToStringAmtEx();
                //上笔找零
                lblLastGiveChange.Text = orderInfo.GiveChange.ToStringAmtEx();
                NewOrder(new NewOrderParmeter() { PayDisplay = orderInfo.GiveChange });
            }));

            // Removing the handler before adding it keeps t_Tick subscribed only once, however
            // many payments are displayed.
            timerShow.Interval = 5000;
            timerShow.Tick -= t_Tick;
            timerShow.Tick += t_Tick;
            timerShow.Start();
        }

        /// <summary>
        /// The grey hint label covers the scan box. A click on it moves focus to the box
        /// underneath.
        /// </summary>
        public void lblTS_Click(object sender, EventArgs e)
        {
            if (Visible)
                txtUser.Focus();
        }

        #region 事件
        /// <summary>
        /// The hint label acts as a placeholder. It is visible only while the box is empty.
        /// </summary>
        private void txtUser_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtUser.Text))
            {
                lblTS.Visible = true;
            }
            else
            {
                lblTS.Visible = false;
            }
        }

        /// <summary>
        /// Leaving the box while the form is visible pulls focus straight back, so scanner input
        /// always lands here. GetOrLostFocus detaches this handler when the form is hidden.
        /// </summary>
        private void txtUser_Leave(object sender, EventArgs e)
        {
            if (Visible)
                txtUser.Focus();
        }

        /// <summary>
        /// '+' and '-' are handled as quantity steps by the form-level KeyDown, and Enter as add or
        /// checkout. They are marked handled so that none of them is typed into the box.
        /// </summary>
        private void txtUser_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '+' || e.KeyChar == '-')
            {
                e.Handled = true;
            }

            if (e.KeyChar == Convert.ToChar(13))//回车
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter with a code adds it through FormMainControll.AddSelectItem and clears the box.
        /// Left and Right apply the typed number as a new price or quantity.
        /// </summary>
        private void txtUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (string.IsNullOrEmpty(txtUser.Text.Trim()) == false)
                {
                    FormMainControll.AddSelectItem(txtUser.Text.Trim(), false);
                    txtUser.Text = string.Empty;
                    txtUser.Focus();
                }
            }
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                ChangeQtyPrice(e);
            lblTS_Click(null, null);
        }

        /// <summary>
        /// The typed text is the new value. Right sets the quantity and Left sets the price. For
        /// example, typing 3 and pressing Right sets the selected line's quantity to 3. Empty text
        /// with an arrow key only shows a usage hint. Text that does not parse becomes -1 and is
        /// rejected. The +/- keys step the quantity instead and ignore the text.
        /// </summary>
        private void ChangeQtyPrice(KeyEventArgs e)
        {
            string strNum = txtUser.Text.Trim();
            if (string.IsNullOrWhiteSpace(strNum) && e.KeyCode == Keys.Left)
                StaticDelegate._SetLblMsg("改价格请输入：价格+ ←");
            if (string.IsNullOrWhiteSpace(strNum) && e.KeyCode == Keys.Right)
                StaticDelegate._SetLblMsg("改数量请输入：数量+ →");
            if (string.IsNullOrWhiteSpace(strNum) && (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right))
                return;
            switch (e.KeyCode)
            {
                case Keys.Right:
                    decimal qty = strNum.TryDecimal(-1);
                    //改数量时 需要判断商品是否属于1类
                    var type1 = ShoppingCatController.GetOrderItem()?.bi_T_Item_Info?.item_flag == "01" || ShoppingCatController.GetOrderItem()?.bi_T_Item_Info?.item_flag == "02";
                    // Quantity is formatted using whether the current line is an "01" or "02"
                    // item. It must then fall in the range (0, 10000]. A failed check returns and
                    // leaves the typed text in place.
                    qty = CommonStatic.FormatNum(qty, type1);
                    if (qty <= 0 || qty > 10000)
                    {
                        StaticDelegate._SetLblMsg("请输入正确的数量！");
                        return;
                    }
                    ShoppingCatController.SaleQtyNum(false, "", qty);
                    break;
                case Keys.Left:
                    decimal jag = strNum.TryDecimal(-1);
                    // Price is formatted by FormatPrice. It must then fall in the range (0,
                    // 1000000].
                    jag = CommonStatic.FormatPrice(jag);

                    if (jag <= 0 || jag > 1000000)
                    {
                        StaticDelegate._SetLblMsg("请输入正确的价格！");
                        return;
                    }
                    ShoppingCatController.SalePrice(jag);
                    break;
                case Keys.Oemplus:
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        ShoppingCatController.SaleQtyNum(true, "+", 0);
                    }
                    break;
                case Keys.Add:
                    ShoppingCatController.SaleQtyNum(true, "+", 0);
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    ShoppingCatController.SaleQtyNum(true, "-", 0);
                    break;
            }
            // Reaching this point clears the box, so the number is not applied twice.
            txtUser.Text = string.Empty;
        }

        /// <summary>
        /// A string sender is taken as a payment code type. A click from the label carries no
        /// payment code type.
        /// </summary>
        private void lblAccount_Click(object sender, EventArgs e)
        {
            var parm = new SettleAccountsParmeter();
            if (sender is string)
            {
                parm.PayCodeType = sender.ToString();
            }
            StaticDelegate._SettleAccounts(parm);
        }

        private void MoreFuncKeyClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keyboard style 0 toggles a single FrmKeyboardCommon. A second click closes it and clears
        /// IsShow. Other styles use ShowNum, with no toggling here.
        /// </summary>
        private void lblKeyboard_Click(object sender, EventArgs e)
        {
            if (SysPara.Instance.setupOpSet.PosMainKeyboardStyle == 0)
            {
                if (keyboard != null)
                {
                    keyboard.Close();
                    FrmKeyboardCommon.IsShow = false;
                    keyboard = null;
                    return;
                }
                keyboard = (FrmKeyboardCommon)ShowKeyBorard.ShowKeyboradNum(this, txtUser);
            }
            else
            {
                ShowKeyBorard.ShowNum(this, txtUser);
            }
        }

        /// <summary>
        /// Returns true only when a form named "FrmKeyBorad" was open and has been closed.
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The designer wires both Click and DoubleClick here, so a single click also copies the
        /// flow number to the clipboard.
        /// </summary>
        private void lblFlowNo_DoubleClick(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(lblFlowNo.Text);
            MessageBoxEx.Show("复制单号成功！", "", false);
        }

        private void lblLastOrderNo_MouseEnter(object sender, EventArgs e)
        {
            ToolTip p = flowNoTip;
            p.ShowAlways = true;
            p.SetToolTip(lblFlowNo, "双击可复制单号！");
        }

        private void lblVipSelect_Click(object sender, EventArgs e)
        {
            ShoppingCatController.ChoiceVip();
        }

        private void lblVip_Click(object sender, EventArgs e)
        {
            ShoppingCatController.ChoiceVip();
        }

        private void lblVipRemove_Click(object sender, EventArgs e)
        {
            ShoppingCatController.RemoveVip();
        }

        private void lblSalesClerk_Click(object sender, EventArgs e)
        {
            ShoppingCatController.ChoiceSaleMan();
        }
        private void lblSalesClerkRemove_Click(object sender, EventArgs e)
        {
            ShoppingCatController.RemoveSaleMan();
        }
        /// <summary>
        /// With no line given, it falls back to the cart's current line, then to the order-level
        /// salesclerk. This shows the line's own salesclerk when one is selected.
        /// </summary>
        private void RefreshSalesClerkName(OrderItemControl OrderItem = null)
        {
            if (OrderItem == null)
                OrderItem = ShoppingCatController.GetOrderItem();
            if (OrderItem != null)
                lblSalesClerk.Text = OrderItem?.PeopleInfo?.oper_name;
            else
                lblSalesClerk.Text = ShoppingCatController.GetSaleMan()?.oper_name;
        }
        /// <summary>
        /// Keeps the cart's current line in step with the grid. An empty selection clears it with
        /// index -1. Otherwise the selected line and its 1-based GridViewSort are passed on, and
        /// the customer-facing screen is told which line to show.
        /// </summary>
        private void dgvListItem_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                dgvListItem.EndEdit();
                if (dgvListItem.SelectedRows.Count <= 0)
                {
                    ShoppingCatController.SetOrderItem(null, -1);
                    return;
                }
                var item = (OrderItemControl)dgvListItem.SelectedRows[0].Cells["OrderItemControl"].Value;
                if (item == null) return;
                ShoppingCatController.SetOrderItem(item, item.GridViewSort);
                //销售人员信息
                RefreshSalesClerkName(item);
                StaticDelegate._ShowSubScreenOrder?.Invoke(ShoppingCatController.GetItemControls(false), item.GridViewSort);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// The permission check runs first. A click asks for confirmation, with Cancel as the
        /// default button. A null sender, as from Alt+R, skips the prompt.
        /// </summary>
        private void lblNewOrder_Click(object sender, EventArgs e)
        {
            if (!MILELOR.Cloud.POS.Pub.GrantAuth.NAuthOper.Authorized(AuthType.FormMainAuthNewOrder))
            {
                return;
            }
            if (sender != null)
            {
                if (MessageBoxEx.ShowQuestion(this, "确认开新单吗？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2).DialogResultIsOK())
                    NewOrder();
            }
            else
                NewOrder();
        }
        private void lblReturnGoods_Click(object sender, EventArgs e)
        {
            ShoppingCatController.SetReturnGoods(lblReturnGoods);
        }
        private void lblFetchSaleItem_Click(object sender, EventArgs e)
        {
            ShoppingCatController.FetchSaleItem();
        }
        /// <summary>
        /// Gift, price change, quantity and delete all need a selected line. They pass operation
        /// codes "1" to "4" to ShoppingCatOperation.
        /// </summary>
        private void lblGive_Click(object sender, EventArgs e)
        {
            var orderItem = GetOrderItemCheck();
            if (orderItem == null) return;
            ShoppingCatController.ShoppingCatOperation("1", orderItem);
        }
        private void lblEditPrice_Click(object sender, EventArgs e)
        {
            var orderItem = GetOrderItemCheck();
            if (orderItem == null) return;
            ShoppingCatController.ShoppingCatOperation("2", orderItem);
        }

        private void lblNum_Click(object sender, EventArgs e)
        {
            var orderItem = GetOrderItemCheck();
            if (orderItem == null) return;
            ShoppingCatController.ShoppingCatOperation("3", orderItem);
        }

        private void lblDelete_Click(object sender, EventArgs e)
        {
            var orderItem = GetOrderItemCheck();
            if (orderItem == null) return;
            ShoppingCatController.ShoppingCatOperation("4", orderItem);
        }

        private void lblOrderDiscount_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Authorization is checked after the dialog is created but before it is shown. A refusal
        /// still disposes the dialog through the using block.
        /// </summary>
        private void lblStamp_Click(object sender, EventArgs e)
        {
            using (FrmGiftToken frm = new FrmGiftToken())
            {
                var result = MILELOR.Cloud.POS.Pub.GrantAuth.NAuthOper.Authorized(AuthType.FormMainAuthStamp);
                if (!result)
                {
                    return;
                }
                frm.ShowDialog();
            }
        }
        private void lblExchangeGoods_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows a message and returns null when no row is selected, so callers only need a null
        /// check.
        /// </summary>
        private OrderItemControl GetOrderItemCheck()
        {
            var orderItem = SelectedOrderItem();
            if (orderItem == null)
            {
                MessageBoxEx.Show("请选中一行商品！", "", false);
                return null;
            }
            return orderItem;
        }

        private void dgvListItem_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }

        /// <summary>
        /// Showing the form reattaches the scan box handlers and selects its text for the next
        /// scan. Hiding detaches them, so a hidden form stops pulling focus back.
        /// </summary>
        private void FrmOrderList_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == true)
            {
                GetOrLostFocus(true);
                txtUser.Focus();
                txtUser.SelectAll();
            }
            else
                GetOrLostFocus(false);
        }
        /// <summary>
        /// Removing each handler before adding it keeps each one attached at most once, even when
        /// the form is shown repeatedly.
        /// </summary>
        public void GetOrLostFocus(bool bFocus)
        {
            if (bFocus)
            {
                txtUser.Leave -= txtUser_Leave;
                txtUser.Leave += txtUser_Leave;
                txtUser.KeyDown -= txtUser_KeyDown;
                txtUser.KeyDown += txtUser_KeyDown;
                if (Visible)
                    txtUser.Focus();
            }
            else
            {
                txtUser.KeyDown -= txtUser_KeyDown;
                txtUser.Leave -= txtUser_Leave;
            }
        }
        #endregion
        /// <summary>
        /// Always pays with code type "WZF". A string sender supplies the pay code itself.
        /// </summary>
        private void lbxVpay_Click(object sender, EventArgs e)
        {
            var parm = new SettleAccountsParmeter();
            parm.PayCodeType = "WZF";
            if (sender is string) parm.pay_code = sender.ToString();
            StaticDelegate._SettleAccounts(parm);
        }

        /// <summary>
        /// Target of _ChangeFormMainDelegate, run when this list style becomes the active main
        /// form. It resyncs everything from the cart: practice-sale badge, flow number, return
        /// button colour, member, current line, grid, totals, query type and the last payment when
        /// one has been recorded.
        /// </summary>
        public void ChangeFormMainDelegate()
        {
            if (!CommonStatic.IsChoiceFormStyle(EnumFormStyle.FormOrderList)) return;
            this.pnlPracticeSale.Visible = SysPara.IsExercisePay;
            ShowFlowNo();
            ShoppingCatController.ChangeReturnGoodLabelColor(this.lblReturnGoods);//更改退货按钮透色。
            ShowVipInfo(ShoppingCatController.GetVipModel());
            ShoppingCatController.SetOrderItem(null, 0);
            RefreshOrder();
            ShoppingCatController.OrderPriceTotal(null);
            if (!string.IsNullOrEmpty(ShoppingCatController.payDisplayOrderInfo.FlowNo))
            {
                lblLastPay.Text = ShoppingCatController.payDisplayOrderInfo.Accepted.ToStringAmtEx();
                lblLastGiveChange.Text = ShoppingCatController.payDisplayOrderInfo.GiveChange.ToStringAmtEx();
            }
            ShoppingCatController.itemController.LoadQueryType(btnQueryType);
        }

        private void btnQueryType_Click(object sender, EventArgs e)
        {
            ShoppingCatController.itemController.ChangeQueryType(this.btnQueryType);
        }


        /// <summary>
        /// If GridStyle.cfg is missing, the current grid layout is written first, so the setup
        /// dialog has a file to edit.
        /// </summary>
        private void picColSetup_Click(object sender, EventArgs e)
        {
            try
            {
                if (!File.Exists("GridStyle.cfg"))
                    SaveGridStyle();
                using (FrmMainColSetup frm = new FrmMainColSetup())
                {
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Each grid column that appears in the saved file gets its stored order, width and
        /// visibility. Columns not in the file keep their designer settings. A stored order past
        /// the end is clamped to the last position. For example, with 18 columns a Sort of 20
        /// becomes 17.
        /// </summary>
        private void GetGridStyle()
        {
            try
            {
                DataGridViewStyleEx gridViewStyle = Xml.LoadCoinfig<DataGridViewStyleEx>("GridStyle.cfg");
                if (gridViewStyle != null)
                {
                    for (int i = 0; i < dgvListItem.Columns.Count; i++)
                    {
                        foreach (var column in gridViewStyle.DataGridViewColumns)
                        {
                            if (dgvListItem.Columns[i].Name == column.Name)
                            {
                                dgvListItem.Columns[i].DisplayIndex = column.Sort >= dgvListItem.Columns.Count ? dgvListItem.Columns.Count - 1 : column.Sort;
                                dgvListItem.Columns[i].Width = column.Weight;
                                dgvListItem.Columns[i].Visible = column.Show;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// The hidden GUID and OrderItemControl columns are left out of the file, so they never
        /// appear in the column setup.
        /// </summary>
        private void SaveGridStyle()
        {
            try
            {
                DataGridViewStyleEx gridViewStyle = new DataGridViewStyleEx();
                gridViewStyle.DataGridViewColumns = new List<DataGridViewColumnEx>();
                for (int i = 0; i < dgvListItem.Columns.Count; i++)
                {
                    if (dgvListItem.Columns[i].Name == "GUID" || dgvListItem.Columns[i].Name == "OrderItemControl")
                        continue;
                    gridViewStyle.DataGridViewColumns.Add(new DataGridViewColumnEx()
                    {
                        Name = dgvListItem.Columns[i].Name,
                        Sort = dgvListItem.Columns[i].DisplayIndex,
                        Weight = dgvListItem.Columns[i].Width,
                        DisplayName = dgvListItem.Columns[i].HeaderText,
                        Show = dgvListItem.Columns[i].Visible
                    });
                }
                Xml.SaveConfig<DataGridViewStyleEx>(gridViewStyle, string.Empty, "GridStyle.cfg");
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Every width change or column drag rewrites GridStyle.cfg straight away.
        /// </summary>
        private void dgvListItem_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            SaveGridStyle();
        }

        private void dgvListItem_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            SaveGridStyle();
        }

        private void NewFrmMainOrderList_Shown(object sender, EventArgs e)
        {
            //绑定该事件无效，改成 窗体显示后绑定
            dgvListItem.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(this.dgvListItem_ColumnDisplayIndexChanged);
            dgvListItem.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dgvListItem_ColumnWidthChanged);
        }

        /// <summary>
        /// Clicking any cell in the memo column opens the memo form, the same as Ctrl+M.
        /// </summary>
        private void dgvListItem_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvListItem.Columns[e.ColumnIndex].Name == "memo")
            {
                StaticDelegate._showMoreFrm?.Invoke(EnumChildrenFrm.FrmMainMemo);
            }
        }

        /// <summary>
        /// The More button opens the same child form as F8.
        /// </summary>
        private void lblMore_Click(object sender, EventArgs e)
        {
            StaticDelegate._showMoreFrm?.Invoke(EnumChildrenFrm.CouponList);
        }

        private void t_Tick(object sender, EventArgs e)
        {
            // The timer is stopped on its first tick, whether or not the panel is still visible.
            timerShow.Stop();
            // If a newer order has already hidden the panel through RefreshOrder, the tick only
            // stops the timer.
            if (panlPayDisplay.Visible == true)
            {
                panlPayDisplay.Visible = false;
            }
        }
    }
}
