/*
 * Builds the sale-line rows (UserItemFood controls) of an order in a panel, prices them, and keeps
 * the order's running totals. AddSaleItem prices one item, may open a scale or price-entry dialog,
 * adds a row to the panel and writes an operation log entry. LoadingSaleDetail reads the saved
 * sheet named by sheetNo, clears the panel, replays every detail line and its set-meal children
 * through AddSaleItem, then calls StatisTotal. StatisTotal sums the rows, raises
 * EventResultStaticTotal with quantity and amount, gives rows with a negative Order a number, and
 * hides rows that overflow the panel height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;

namespace MILELOR.Food.POS
{
    public class FrmMainSale
    {
        /// <summary>
        /// Raised by StatisTotal with the total quantity first and the unclamped total amount
        /// second.
        /// </summary>
        public event Action<decimal, decimal> EventResultStaticTotal;
        private BizSale bizSale = new BizSale();
        public string sheetNo { get; set; }
        private string vipType = string.Empty;

        private BizItem bizItem = new BizItem();

        /// <summary>
        /// 加入销售
        /// </summary>
        /// <param name="pnlSaleDetail"></param>
        /// <param name="item"></param>
        /// <param name="sale_prc"></param>
        /// <returns></returns>
        public bool AddSaleItem(Panel pnlSaleDetail, bi_itemParam item, decimal sale_prc, string item_size, string sheetNo,
            string vipType, string unitType, SellWay selltype, decimal retqty, decimal giveqty,
            bool isClick, string sPrimaryId, bool isNew, int sheetSort, List<bi_tasteParam> tastes = null)
        {
            try
            {
                UserItemFood paenEx = null;
                string eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice");
                string scalgeName = PosConfig.PosInstance.SelScaleShow.scalgeName;
                // An empty scale setting is replaced by the same marker text that the scale branch
                // below compares against, so weighed items skip the scale dialog when no scale is
                // configured.
                if (string.IsNullOrEmpty(scalgeName))
                {
                    scalgeName = "无电子秤_none";
                }
                SalePriceRet priceret = new SalePriceRet();
                decimal amt = 0;
                string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");
                string moneyround = BizSystem.GetValue("moneyround");
                // The caller's price is written into item before the row is built, so the row and
                // org_prc start from that price, not the item's stored one.
                item.sale_prc = sale_prc;
                paenEx = new UserItemFood(UserItemFood.Style.LightBlue, item);
                paenEx.PrimaryId = sPrimaryId;
                paenEx.sell_way = item.sell_way;
                paenEx.ret_totalqty = retqty;
                paenEx.give_qty = giveqty;
                paenEx.org_prc = item.sale_prc.ToDecimal();
                paenEx.item_qty = item.item_qty;
                // Only standalone items (itemcs_flag "0") and the head of a set meal ("1" with
                // isPrimary) are priced here; set-meal children skip this block, so priceret.Price
                // stays unset for them.
                if ((item.isPrimary && item.itemcs_flag == "1") || item.itemcs_flag == "0")
                {
                    // UnPos keeps the passed price as it is; every other sell way looks the price
                    // up through BizPrice.
                    if (SellWay.UnPos != selltype)
                    {
                        priceret = BizPrice.GetSalePrice(item, sale_prc, item_size, unitType, vipType, item.is_integral);
                        // Line amount is unit price times quantity, e.g. 12.5 × 2 = 25; with
                        // rounding mode "2" the line amount is rounded here, while mode "3" rounds
                        // only the order total in StatisTotal.
                        amt = priceret.Price.Value * item.item_qty;
                        if (IsMoneyRudPriceAmt == "2")
                        {
                            amt = BizPrice.GetPosdecimal(amt);
                        }

                        // The below-cost check only matters for item_flag "00": a failed result
                        // shows the message and refuses the item, and a passing result with a
                        // message asks for confirmation, where Cancel also refuses it.
                        IResult result = BizPrice.SalePriceLessInPrice(item.item_id, item.in_prc.Value, unitType, priceret, amt);
                        if (!result.bResult && item.item_flag == "00")
                        {
                            MessageBoxEx.Show(result.errMsg);
                            return false;
                        }
                        if (!string.IsNullOrEmpty(result.errMsg) && item.item_flag == "00")
                        {
                            DialogResult diag = MessageBoxEx.ShowQuestion(result.errMsg);
                            if (diag == DialogResult.Cancel)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        priceret.Price = item.sale_prc;
                        amt = priceret.Price.Value * item.item_qty;
                    }
                    paenEx.sale_prc = priceret.Price.Value;
                    paenEx.SpecSheet = priceret.SaleSheet_no;
                    paenEx.SpecType = priceret.SaleType;
                    // 是否参与促销 供结账判断
                    paenEx.is_integral = priceret.Is_integral;
                    // Unit type "B" shows the item's large unit; any other value shows the base
                    // unit.
                    if (unitType == "B")
                    {
                        paenEx.unit = item.maxunit_no;
                    }
                    else
                    {
                        paenEx.unit = item.unit_no;
                    }
                }

                // The scale dialog opens only for a clicked weighed item (flag "01") with a scale
                // configured; its amount and weight replace sale_amt and item_qty, and cancelling
                // refuses the item without adding a row.
                if (isClick && item.item_flag == "01" && scalgeName != "无电子秤_none")
                {
                    // priceret.Price is only set for standalone or head lines; a weighed set-meal
                    // child falls back to the passed price.
                    FrmScaleItem scaleItem = new FrmScaleItem(item, priceret.Price ?? sale_prc);
                    DialogResult dRet = scaleItem.ShowDialog();
                    if (dRet == DialogResult.OK)
                    {
                        paenEx.sale_amt = scaleItem.deAmt;
                        paenEx.item_qty = scaleItem.deckg;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (item.item_flag == "01" && eleIsDouPrice == "1")
                {
                    // A weighed item added without the dialog, when eleIsDouPrice is "1", gets
                    // twice the amount, e.g. 10 × 1.5 × 2 = 30.
                    paenEx.sale_amt = priceret.Price.Value * item.item_qty * 2;
                }
                else if (item.item_flag == "03" && ((item.isPrimary && item.itemcs_flag == "1") || item.itemcs_flag == "0"))
                {
                    // Open-price items (flag "03") on a priced line ask for a price; only a Yes
                    // result applies it through ChangePrice, anything else refuses the item.
                    FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.inPrice, item, unitType);
                    frmItemEdit.StartPosition = FormStartPosition.CenterScreen;
                    if (frmItemEdit.ShowDialog() == DialogResult.Yes)
                    {
                        decimal amount = frmItemEdit.Result;
                        BizPrice.ChangePrice(paenEx, amount, true);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Priced lines take the computed amount; a child with add_pri "1" takes its
                    // own unit price as its amount, whatever its quantity.
                    if ((item.isPrimary && item.itemcs_flag == "1") || item.itemcs_flag == "0")
                        paenEx.sale_amt = amt;
                    else if (item.add_pri == "1")
                    {
                        paenEx.sale_prc = item.sale_prc.Value;
                        paenEx.sale_amt = item.sale_prc.Value;
                    }
                    // 套餐子项无加价
                    else
                        paenEx.sale_amt = 0;
                }
                paenEx.unit_type = unitType;
                paenEx.BackColor = paenEx.ButtonLostColor = Color.FromArgb(255, 255, 255);
                paenEx.ButtonGotColor = Color.FromArgb(210, 223, 242);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Height = 60;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = System.Windows.Forms.DockStyle.Bottom;
                // A blank sale status defaults to "1", written back into item so the caller sees
                // it too.
                if (string.IsNullOrWhiteSpace(item.sale_status))
                    item.sale_status = "1";
                paenEx.saleStatus = item.sale_status;
                paenEx.isNew = isNew;
                paenEx.tasteInfos = tastes;
                // Order comes from the sheet position; rows added with a negative value get a
                // number later in OderbySort.
                paenEx.Order = sheetSort;
                // 判断是否在非界面线程里面调用
                if (pnlSaleDetail.InvokeRequired)
                {
                    // Controls must be added on the UI thread. Neither path brings the new row to
                    // the front, so both rely on the later ordering and the Top dock.
                    pnlSaleDetail.Invoke(new ThreadStart(delegate()
                    {
                        pnlSaleDetail.Controls.Add(paenEx);
                    }));
                }
                else
                {
                    pnlSaleDetail.Controls.Add(paenEx);
                }
                // The log entry is written after the row is in the panel, so an exception here
                // returns false although the row stays shown.
                BizLog.AddOperLog(new pos_log()
                {
                    item_id = item.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品" + item.item_barcode,
                    oper_type = Utils.ToStringEx(ModelEnumProvider.OperationType.ScanBarcode)
                });
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the method returns false.
                Log.WriteLog(typeof(FrmSale), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 统计总金额
        /// </summary>
        /// <param name="pnlSaleDetail"></param>
        public void StatisTotal(Panel pnlSaleDetail)
        {
            decimal totalAmt = 0;
            decimal totalQty = 0;
            decimal totalMdfAmt = 0;

            try
            {
                foreach (Control ctrl in pnlSaleDetail.Controls)
                {
                    if (ctrl is UserItemFood)
                    {
                        UserItemFood itemfood = (UserItemFood)ctrl;
                        // Priced lines add quantity × price with its sign and count toward the
                        // quantity; add-price children add the absolute value and are not counted,
                        // e.g. a head of 2 × 30 plus a child of 1 × 5 gives 65 and quantity 2.
                        if (itemfood.itemInfo.itemcs_flag == "0" || (itemfood.itemInfo.itemcs_flag == "1" && itemfood.itemInfo.isPrimary))
                        {
                            // Returned or negative lines subtract from the total.
                            totalAmt += itemfood.item_qty * itemfood.sale_prc;
                            totalQty += itemfood.item_qty;
                        }
                        // 套餐子项加价
                        else if (itemfood.itemInfo.itemcs_flag == "1" && itemfood.itemInfo.add_pri == "1")
                        {
                            totalAmt += Math.Abs(itemfood.item_qty * itemfood.sale_prc);
                        }
                        // A taste with qty_dou "1" is charged once per unit of the line, otherwise
                        // once per line, e.g. add_range 2 on a line of 3 adds 6 or 2; tastes
                        // always add their absolute value.
                        if (itemfood.tasteInfos != null && itemfood.tasteInfos.Count > 0)
                        {
                            foreach (bi_tasteParam taste in itemfood.tasteInfos)
                            {
                                if (taste.qty_dou == "1")
                                    totalAmt += Math.Abs(itemfood.item_qty * taste.add_range.Value);
                                else
                                    totalAmt += Math.Abs(taste.add_range.Value);
                            }
                        }
                    }
                }
                string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");

                // Rounding mode "3" rounds the order total, not each line.
                if (IsMoneyRudPriceAmt == "3")
                {
                    totalAmt = BizPrice.GetPosdecimal(totalAmt);
                }
                // The event gets the amount before the negative clamp.
                totalMdfAmt = totalAmt;
                if (totalAmt < 0) totalAmt = 0;

                if (EventResultStaticTotal != null)
                    EventResultStaticTotal(totalQty, totalMdfAmt);
                // Order numbers are filled before visibility is set, and both run on every total
                // refresh.
                OderbySort(pnlSaleDetail);
                SelectLastCtrl(pnlSaleDetail);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSale), ex);
            }
        }

        /// <summary>
        /// Walks the controls in collection order, adding heights; once the sum passes the panel
        /// height, that control and every later one are hidden, e.g. a 200-high panel with 60-high
        /// rows hides from the fourth row on. Afterwards the control at index 0 is marked checked.
        /// </summary>
        private void SelectLastCtrl(Panel pnlSaleDetail)
        {
            int allheigth = 0;
            int len = pnlSaleDetail.Controls.Count;
            for (int i = 0; i < len; i++)
            {
                allheigth += pnlSaleDetail.Controls[i].Height;
                if (allheigth > pnlSaleDetail.Height)
                    pnlSaleDetail.Controls[i].Visible = false;
            }
            ((UserItemFood)pnlSaleDetail.Controls[0]).Checked = true;
        }

        /// <summary>
        /// 设置控件顺序 --页面加载时必须先执行一次 防止设置显示控件失效
        /// </summary>
        /// <param name="pnlSaleDetail"></param>
        private void SetCtrlTo(Panel pnlSaleDetail)
        {
            foreach (Control cTemp in pnlSaleDetail.Controls)
            {
                cTemp.BringToFront();
            }
        }

        /// <summary>
        /// 排序
        /// 目的根据Order了来排序
        /// 不能用Top 来进行排序
        /// 为了保证和后台数据的排序的一致性 （同步接口）
        /// </summary>
        private void OderbySort(Panel pnlSaleDetail)
        {
            // Gives each row with a negative Order the current maximum plus one, in collection
            // order, so several new rows get rising numbers, e.g. 3, -1, -1 becomes 3, 4, 5; the
            // controls themselves are not moved.
            List<UserItemFood> listUserItemFood = GetItemFoodLst(pnlSaleDetail);
            for (int i = 0; i < listUserItemFood.Count; i++)
            {
                if (listUserItemFood[i].Order < 0)
                {
                    listUserItemFood[i].Order = GetOrderMax(listUserItemFood) + 1;
                }
                if (listUserItemFood[i].itemInfo.itemcs_flag == "0" ||
                    (listUserItemFood[i].itemInfo.itemcs_flag == "1" && listUserItemFood[i].itemInfo.isPrimary))
                    if (listUserItemFood[i].Order < 0)
                    {
                        listUserItemFood[i].Order = GetOrderMax(listUserItemFood) + 1;
                    }
            }
        }

        /// <summary>
        /// 获取UserItemFood对象
        /// </summary>
        private List<UserItemFood> GetItemFoodLst(Panel pnlSaleDetail)
        {
            // Keeps collection order and skips any control that is not a UserItemFood.
            List<UserItemFood> listUserItemFood = new List<UserItemFood>();
            for (int i = 0; i < pnlSaleDetail.Controls.Count; i++)
            {
                if (pnlSaleDetail.Controls[i] is UserItemFood)
                {
                    listUserItemFood.Add((UserItemFood)pnlSaleDetail.Controls[i]);
                }
            }
            return listUserItemFood;
        }

        /// <summary>
        /// 获取拖动菜品的最后一个菜品的位置
        /// </summary>
        private int GetOrderMax(List<UserItemFood> listUserItemFood)
        {
            int orderMax = 0;

            // Only called from inside OderbySort's loop, so the list is never empty when Max runs.
            orderMax = listUserItemFood.Max(p => p.Order);

            // All-negative orders give 0, so the first numbered row gets 1.
            if (orderMax < 0) orderMax = 0;

            return orderMax;
        }

        /// <summary>
        /// 加载点菜单明细
        /// </summary>
        /// <param name="pnlSaleDetail"></param>
        public void LoadingSaleDetail(Panel pnlSaleDetail)
        {
            // Uses the sheetNo property, so it must be set first; a null result leaves the panel
            // as it is.
            PageQueryResult<PosSaleParam> saleinfo = bizSale.GetSale(SysParam.softId, sheetNo);
            if (saleinfo.Result != null)
            {
                if (pnlSaleDetail.InvokeRequired)
                    pnlSaleDetail.Invoke(new ThreadStart(delegate()
                    {
                        // Clearing must run on the UI thread; the rows added next use
                        // AddSaleItem's own thread check.
                        pnlSaleDetail.Controls.Clear();
                    }));
                else
                    pnlSaleDetail.Controls.Clear();
                SetSaleDetails(pnlSaleDetail, saleinfo.Result);
                StatisTotal(pnlSaleDetail);
            }
        }

        /// <summary>
        /// 设置销售详细
        /// </summary>
        /// <param name="pnlSaleDetail"></param>
        /// <param name="posSale"></param>
        private void SetSaleDetails(Panel pnlSaleDetail, PosSaleParam posSale)
        {
            string PrimaryId = string.Empty;

            List<pos_detail> items = posSale.details;
            // Details are replayed from the highest sheet_sort down.
            items = items.OrderByDescending(p => p.sheet_sort).ToList();

            foreach (pos_detail info in items)
            {
                bi_itemParam item = bizItem.GetItemInfo(info.item_id.ToIntEx(), info.item_size);
                item.item_qty = info.sub_qty.ToDecimal();
                item.sale_status = info.sale_status;
                item.sell_way = info.sell_way;
                if (item.itemcs_flag == "1" && item.isPrimary)
                {
                    // A set-meal head gets a fresh id that its children share through PrimaryId;
                    // it is reset after each detail, so standalone items get an empty id.
                    PrimaryId = Guid.NewGuid().ToStringEx();
                }
                // Replay uses HandPos and isClick false, so prices are looked up but no scale
                // dialog opens; quantities pass through "0.00" formatting, which keeps two
                // decimals. A false result is not checked, so a failing line is left out and
                // replay goes on.
                AddSaleItem(pnlSaleDetail, item, info.real_prc.ToDecimal(), info.item_size, sheetNo, vipType, info.unit_type,
                    SellWay.HandPos, info.ret_qty.ToString("0.00").ToDecimal(), info.give_qty.ToString("0.00").ToDecimal(), false, PrimaryId, info.isNew, info.sheet_sort, GetSaleTastes(posSale.posTastes, info.sheet_sort));

                SetSaleStatus(item.sale_status);

                if (info.posDetails != null)
                {
                    foreach (pos_detailcs cs in info.posDetails)
                    {
                        // Children are looked up with an empty size.
                        item = bizItem.GetItemInfo(cs.child_id.ToIntEx(), "");
                        // Children take the parent line's price, size, unit and quantities; their
                        // tastes are stored under the child's own item and child_sort.
                        AddSaleItem(pnlSaleDetail, item, info.real_prc.ToDecimal(), info.item_size, sheetNo, vipType, info.unit_type,
                    SellWay.HandPos, info.ret_qty.ToString("0.00").ToDecimal(), info.give_qty.ToString("0.00").ToDecimal(), false, PrimaryId, false, info.sheet_sort, GetSaleTastes(posSale.posTastes?.Where(t => t.item_id == cs.child_id).ToList(), cs.child_sort));
                    }
                }
                PrimaryId = string.Empty;
            }
        }

        private void SetSaleStatus(string saleStatus)
        {
        }

        /// <summary>
        /// 获取销售口味
        /// </summary>
        /// <param name="tastes"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        private List<bi_tasteParam> GetSaleTastes(List<pos_detailtaste> tastes, int sheet_sort)
        {
            List<bi_tasteParam> saleTastes = new List<bi_tasteParam>();
            // A null taste list gives null, not an empty list; StatisTotal and the row treat both
            // as having no tastes.
            if (tastes == null) return null;
            var query =
                        from t in tastes
                        where t.sheet_sort == sheet_sort
                        select t;
            foreach (pos_detailtaste taste in query)
            {
                bi_tasteParam tasteParam = new bi_tasteParam();
                tasteParam.add_range = taste.add_range;
                tasteParam.taste_no = taste.taste_no;
                // The taste name is copied from the stored teste_txt field.
                tasteParam.taste_name = taste.teste_txt;
                saleTastes.Add(tasteParam);
            }
            return saleTastes;
        }
    }
}
