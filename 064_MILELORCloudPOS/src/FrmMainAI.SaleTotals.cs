/*
 * Builds the sale-detail lines of the main sale form and keeps the totals, the customer display
 * and the NFC tap-to-pay device in step with them. AddFetchSaleItem turns a priced pos_bi_item
 * into a UserItem and makes it the current line. A click selects a line, and a double-click opens
 * FrmItemDetail, whose quantity or price edit is then checked against authority, the minimum price
 * and the cost price. StatisTotal walks every UserItem in pnlSaleDetail to recompute amount,
 * quantity and piece count, sends the total to the display and assigns tmpAmt, whose setter passes
 * the amount on to SetNfcAmt. GetSpecAny trims a quantity to what a limited promotion still
 * allows, and SetOrderby renumbers the lines and toggles paging.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ControlEx;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
using WindowsInput.Native;
using WindowsInput;
using System.Threading.Tasks;
using MILELOR.Cloud.Service;
using MILELOR.Cloud.POS.Pay.WPayNew;
using ZXing;
using System.Net.NetworkInformation;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// Creates the NFCPay bound to txtBarcode's window handle on the first read and returns
        /// that same instance while aNfcPay stays set.
        /// </summary>
        private NFCPay nfcPay
        {
            get
            {
                if (aNfcPay == null)
                {
                    aNfcPay = new NFCPay(this.txtBarcode.Handle);
                }
                return aNfcPay;
            }
        }

        /// <summary>
        /// 获取特殊处理后的数量
        /// </summary>
        /// <param name="salePriceRet">促销信息</param>
        /// <param name="unitType">单位类型</param>
        /// <param name="item">商品信息</param>
        /// <param name="peanEx">添加的商品明细项</param>
        /// <returns>最终的商品数量</returns>
        decimal GetSpecAny(SalePriceRet salePriceRet, string unitType, bi_item item, UserItem peanEx)
        {
            // result starts as the requested quantity and is returned unchanged when the limit is
            // already used up or an exception is swallowed.
            decimal result = item.item_qty;
            decimal needQty = salePriceRet.Limit_Qty;
            decimal SumQty = 0;
            string tmpSaleType = salePriceRet.SaleType;
            try
            {
                List<UserItem> lstUserItems = pnlSaleDetail.Controls.OfType<UserItem>().ToList();

                // Counts what this promotion has already sold of the item: lines that carry the
                // same promotion sheet number and item id. Abs of the sum lets refund lines, which
                // hold negative quantities, be compared against the positive limit.
                SumQty = Math.Abs(lstUserItems.Where(t => t.SpecSheet == salePriceRet.SaleSheet_no && t.itemInfo.item_id == item.item_id)
                    .Sum(t => t.item_qty));
                // Once the limit is reached, the price falls back to the regular list price and
                // the promotion fields are cleared, so the new line sells at the original price.
                // For unit "B" without big_saleprc the price is sale_prc × unit_factor, e.g. 2.50
                // × 12 = 30.00.
                if (SumQty >= needQty)
                {
                    if (unitType == "B")
                    {
                        if (item.big_saleprc > 0)
                        {
                            salePriceRet.Price = item.big_saleprc;
                        }
                        else
                        {
                            salePriceRet.Price = item.sale_prc * item.unit_factor;
                        }
                    }
                    else
                    {
                        salePriceRet.Price = item.sale_prc;
                    }
                    //改为原价
                    peanEx.itemInfo.haveSpec = false;
                    salePriceRet.SaleType = "";
                    salePriceRet.SaleSheet_no = "";
                }
                else
                {
                    // remaining = needQty - SumQty. With limit 5, 3 already sold and 4 requested,
                    // remaining 2 < 4, so result is 2 (or -2 for a negative request). With 1
                    // requested, remaining 2 is not below 1 and result stays 1. Both branches keep
                    // the promotion flag on.
                    if ((needQty - SumQty) < Math.Abs(item.item_qty))
                    {
                        result = item.item_qty < 0 ? -(needQty - SumQty) : (needQty - SumQty);
                        peanEx.itemInfo.haveSpec = true;
                    }
                    else
                    {
                        peanEx.itemInfo.haveSpec = true;
                    }
                }
            }
            catch (Exception)
            {

            }
            return result;
        }

        /// <summary>
        /// When called off the UI thread, the scan runs through Invoke, which blocks until the
        /// delegate finishes, so itemLst is filled before it is returned. Inserting at index 0
        /// reverses the panel's control order.
        /// </summary>
        private List<DisplayItemInfo> GetItemLst()
        {
            List<DisplayItemInfo> itemLst = new List<DisplayItemInfo>();
            if (pnlSaleDetail.InvokeRequired)
            {
                pnlSaleDetail.Invoke(new ThreadStart(delegate
                {
                    foreach (UserItem tmp in pnlSaleDetail.Controls.OfType<UserItem>())
                    {
                        //最新的记录放在前面
                        itemLst.Insert(0, GetDisplayItemInfo(tmp));
                    }
                }));
            }
            else
            {
                foreach (UserItem tmp in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    //最新的记录放在前面
                    itemLst.Insert(0, GetDisplayItemInfo(tmp));
                }
            }
            return itemLst;
        }

        /// <summary>
        /// Prices and amounts are formatted to two decimals and quantities to three.
        /// </summary>
        private DisplayItemInfo GetDisplayItemInfo(UserItem tmp)
        {
            DisplayItemInfo info = new DisplayItemInfo();
            info.sort = tmp.Order;
            info.itemName = tmp.itemInfo.item_name;
            info.itemPrc = tmp.sale_prc.ToString("0.00");
            info.itemOrg = tmp.org_prc.ToString("0.00");
            info.itemUnit = tmp.unit;
            // In refund mode a minus sign is put in front of the absolute value, so a stored 2 or
            // -2 both show as "-2.000".
            if (sellWay == SellWay.Refund)
            {
                info.itemQty = "-" + Math.Abs(tmp.item_qty).ToString("0.000");
                info.itemAmt = "-" + Math.Abs(tmp.sale_amt).ToString("0.00");
            }
            else
            {
                info.itemQty = tmp.item_qty.ToString("0.000");
                info.itemAmt = tmp.sale_amt.ToString("0.00");
            }
            return (info);
        }
        /// <summary>
        /// Exceptions are logged and the item is dropped. The totals are recomputed here only when
        /// isFetchStock is true, and fetchToSaleComplete is then passed on as StatisTotal's sendNFC
        /// flag.
        /// </summary>
        private void AddFetchSaleItem(pos_bi_item item, bool is_Integral, bool isFetchStock = false, bool fetchToSaleComplete = false)
        {
            try
            {
                if (this.panlPayDisplay.Visible) this.panlPayDisplay.Visible = false;
                string unitType = item.unit_type;
                decimal rItemQty = 0;

                UserItem ITEM = new UserItem(UserItem.Style.Goods, item, null);
                // A discount-code barcode is looked up, and its record is attached to the line
                // only when the lookup succeeds.
                if (item.zk_barcode.ToStringEx(true) != "")
                {
                    var rItem = bizZKM.GetZKMInfo(item.zk_barcode);
                    if (rItem.bResult)
                    { ITEM.zkm = rItem.Single; }
                }
                // An item_flag "01" item with a zero sale price falls back to its org_prc.
                if (item.item_flag == "01" && item.sale_prc == 0)
                {
                    item.sale_prc = item.org_prc;
                }
                string isMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string moneyround = BizSystem.GetValue(SysIds.moneyround, false);//四舍五入

                SalePriceRet s = BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, isIntegral, 0, vipInfo, 0);
                if (s.Price.Value == 0 && item.item_flag != "03")
                {
                    MessageBoxEx.Show(this, "价格未录入,不能销售！");
                    return;
                }
                if (item.itemcs_flag == "1") rItemQty = s.Price.Value; else rItemQty = s.Price.Value * item.item_qty;
                // Sets the promotion flag that GetSpecAny and the double-click path test. It needs
                // a positive limit quantity, limit type 1 and a promotion sheet on the item.
                if (s.Limit_Qty > 0 && s.Limit_Type == 1 && !string.IsNullOrEmpty(item.spec_sheet))
                {
                    item.haveSpec = true;
                }

                if (item.item_flag == "03")//如果是新物品，查询后需要设置上价格
                {
                    item.sale_oldPrc = item.real_prc.Value;
                }

                ITEM.sale_prc1 = item.sale_prc1;
                // The line's price and amount come from real_prc and real_amt. The GetSalePrice
                // result is used here only for the zero-price check and the limit test.
                ITEM.sale_prc = item.real_prc.Value;
                ITEM.sale_amt = item.real_amt.Value;
                ITEM.SpecSheet = item.spec_sheet;
                ITEM.SpecType = item.spec_type;

                ITEM.org_prc = item.org_prc;

                if (SysPara.Trade == PosTrade.Clothes)
                {
                    ITEM.cmId = item.cm_id;
                    ITEM.cmName = item.cm_name;
                    ITEM.colorId = item.color_id;
                    ITEM.colorName = item.color_name;
                }
                ITEM.sale_prc1 = item.sale_prc1;
                ITEM.SaleMan = item.sale_man;
                // This single assignment also writes the salesperson name into lblSaleMan.
                ITEM.SaleManName = lblSaleMan.Text = BizSysOper.GetSaleManName(item.sale_man);
                ITEM.is_integral = is_Integral ? "1" : "0";
                ITEM.item_qty = item.item_qty;
                // Unit type "A" shows unit_no, and any other unit type shows maxunit_no.
                ITEM.unit = unitType == "A" ? item.unit_no : item.maxunit_no;
                ITEM.unit_type = unitType;
                ITEM.ButtonLostColor = Color.FromArgb(242, 233, 230);
                ITEM.ButtonGotColor = Color.FromArgb(250, 234, 200);
                ITEM.Width = pnlSaleDetail.Width;
                ITEM.Dock = DockStyle.Top;
                ITEM.BorderType = DockStyle.Bottom;
                // Removing the handler before adding it keeps the line at exactly one Click
                // subscription.
                ITEM.Click -= saleItem_Click;
                ITEM.Click += saleItem_Click;
                // The marker text in the memo flags a line whose amount was edited, and it is
                // stripped before the memo is stored on the line.
                if (item.sale_memo.Contains("金额修改"))
                {
                    ITEM.IsChangeTotalPrice = true;
                    item.sale_memo = item.sale_memo.Replace("金额修改", "");
                }
                else
                {
                    ITEM.IsChangeTotalPrice = false;
                }
                ITEM.item_demo = item.sale_memo;
                ITEM.power_id = item.power_id;
                // Double-click editing is wired only for real items (non-zero item_id) whose
                // itemcs_flag is not "1".
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    ITEM.DoubleClick += saleItem_DoubleClick;
                }
                ITEM.scanWeight = item.scanWeight;
                ITEM.isEighteen = item.isEighteen;
                listUserItem.Add(ITEM);//加入购物车
                paenEx = ITEM;//购入后，选中对象设置为当前对象
                SetItemMsg(ITEM.itemInfo, ITEM.unit_type, ITEM.sale_prc);
                if (isFetchStock)
                {
                    ReflashDataGridView();
                    StatisTotal(fetchToSaleComplete);
                }
                string poisonFlag = GetPoisonFlag(item.poison_flag);
                // In catering, during a normal sale, each line whose poison flag is not "0" adds
                // one to poisonQty.
                if (sellWay == SellWay.Complete && SysPara.Trade == PosTrade.Catering && poisonFlag != "0")
                    poisonQty++;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }

        /// <summary>
        /// Makes the clicked line current and shows its details. The salesperson label follows the
        /// line only when either "must input" setting is "1".
        /// </summary>
        void saleItem_Click(object sender, EventArgs e)
        {
            paenEx = (UserItem)sender;
            SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
            string PosMustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
            string PosMustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
            if (PosMustInputToItem == "1" || PosMustInputItemNo == "1")
            {
                UIHelper.SetText(lblSaleMan, ((UserItem)sender).SaleManName);
            }
        }

        public void saleItem_DoubleClick(object sender, EventArgs e)
        {
            // Sets isListen to false before anything else. Lines carrying a discount code leave
            // the handler without opening the editor.
            if (!(sender is UserItem)) return;
            isListen = false;
            UserItem uItem = sender as UserItem;
            if (uItem.zk_barcode.ToStringEx(true) != "")
            {
                //优惠码
                return;
            }

            string uItemItemId = uItem.itemInfo.item_id.ToStringEx();
            // The original quantity, unit and price are captured before the dialog because
            // FrmItemDetail edits uItem directly, and the later checks compare against these
            // values.
            decimal itemQty = uItem.item_qty;//原始数量
            string itemUnitType = uItem.unit_type;
            decimal itemSalePrc = uItem.sale_prc;//原始金额
            FrmItemDetail frmItemChangeQty = new FrmItemDetail(uItem, sellWay, vipType, isIntegral, vipInfo, sheetNo);
            // The dialog result is not checked, so any change already applied to uItem is
            // processed below.
            DialogResult drItemChangeQty = frmItemChangeQty.ShowDialog();

            // Reprices a copy of the item so the promotion rule can be read again without touching
            // the line.
            bi_item item = this.CopyEntity<bi_item>(uItem.itemInfo);
            SalePriceRet sp = BizPrice.GetSalePrice(item, sheetNo, uItem.unit_type, vipType, isIntegral, 0, vipInfo, 0);
            //判断如果 是新增加一条记录 或者 是拆零 这两种情况在分拆字项中添加
            if (((Math.Abs(uItem.item_qty) > Math.Abs(itemQty) && frmItemChangeQty.numoramt == 0 && uItem.itemInfo.haveSpec) || itemUnitType != uItem.unit_type) && sp.Limit_Type == 1 && sp.Limit_Qty > 0)
            {
                bool uItemScanWeight = uItem.scanWeight;
                item.sale_oldPrc = uItem.sale_prc;
                item.unit_type = uItem.unit_type;
                item.haveSpec = false;
                decimal itemQuanity = uItem.item_qty;
                decimal EditPrice = 0;
                if (uItem.EditPrice != null)
                {
                    EditPrice = uItem.EditPrice;
                }
                string Item_demo = uItem.item_demo;
                string SaleMan = uItem.SaleMan;
                DelSameItem(uItem, true);//删除旧的记录
                item.item_qty = itemQuanity;
                AddSpecSaleItem(item, uItem.unit_type, sellWay, false, item.item_qty, uItem.itemcolorcm, uItemScanWeight, false, false, EditPrice, Item_demo, SaleMan, "");
            }
            else
            {
                // A quantity edit (numoramt 0) clears the amount-edited flag.
                if (frmItemChangeQty.numoramt == 0)
                {
                    uItem.IsChangeTotalPrice = false;
                }

                //权限 - 当修改价格时，根据权限控制修改范围

                if (frmItemChangeQty.numoramt == 1 && SysPara.Instance.setupOpSet.IsCalculatePrice)
                {
                    // A price edit with IsCalculatePrice needs authority "A9" for the new price as
                    // a percentage of list price, e.g. 8.00 on a 10.00 list price gives 80. It is
                    // skipped when the item's sale_prc is zero. If refused, the list price is
                    // restored, the amount and totals are recomputed, and the method returns early
                    // after disposing the dialog.
                    if (uItem.itemInfo.sale_prc != 0)
                    {
                        if (!AuthOper.Authorized("A9", (uItem.sale_prc / GetUnitListPrice(uItem)) * 100, this.sheetNo, uItemItemId))
                        {
                            uItem.SpecType = "";
                            uItem.sale_prc = GetUnitListPrice(uItem);
                            uItem.sale_amt = uItem.item_qty * uItem.sale_prc;
                            StatisTotal();
                            frmItemChangeQty.Dispose();
                            return;
                        }
                    }
                }

                // Copies the amount-edited flag to the listUserItem entry that has the same Order.
                UserItem pUserItem = listUserItem.FirstOrDefault(t => t.Order == uItem.Order);
                if (pUserItem != null)
                {
                    pUserItem.IsChangeTotalPrice = uItem.IsChangeTotalPrice;
                }

                // Each panel line with the same item id gets ChangeQty, while the price checks
                // inside the loop read and reset uItem.
                foreach (UserItem userItem in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (uItem.itemInfo.item_id == userItem.itemInfo.item_id)
                    {
                        // If the quantity matches the original to three decimals, the exact
                        // original value is restored, so rounding in the dialog does not count as
                        // a change.
                        if (Utils.ToStringAmtEx(uItem.item_qty, 3) == Utils.ToStringAmtEx(itemQty, 3))
                        {
                            uItem.item_qty = itemQty;
                        }

                        ChangeQty(userItem, true);
                        // The floor and cost checks are skipped for refunds and for itemcs_flag
                        // "1" items.
                        if (sellWay != SellWay.Refund && uItem.itemInfo.itemcs_flag != "1")
                        {
                            // The minimum-price check uses the line's own quantity, so weighed
                            // fractions are compared against their share of the floor.
                            decimal Qty = uItem.item_qty;
                            decimal lowsale_amt = 0;
                            // The floor is lowsale_prc × qty for unit "A", and lowsale_prc ×
                            // unit_factor × qty for unit "B". With floor 3, factor 6 and 2 big
                            // units the floor amount is 36, so an amount of 30 is reset to list
                            // price. A floor of zero disables the check.
                            if (uItem.unit_type == "A")
                                lowsale_amt = uItem.itemInfo.lowsale_prc * Qty;
                            else if (uItem.unit_type == "B")
                                lowsale_amt = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor * Qty;
                            if (uItem.sale_amt < lowsale_amt && lowsale_amt > 0)
                            {
                                MessageBoxEx.Show(this, "不能低于最低售价");
                                uItem.SpecType = "";
                                uItem.sale_prc = GetUnitListPrice(uItem);
                                uItem.sale_amt = uItem.item_qty * uItem.sale_prc;
                            }
                            //计算进价是否高于售价
                            decimal in_prc = uItem.itemInfo.in_prc;
                            // The cost price compared against is big_inprc for unit "B" and in_prc
                            // otherwise.
                            if (uItem.unit_type == "B")
                            {
                                in_prc = uItem.itemInfo.big_inprc;
                            }
                            if (uItem.sale_prc < in_prc)
                            {
                                // lessinPrice empty or "0" blocks selling below cost and resets
                                // the price. "1" allows it silently. "2" asks the cashier and
                                // resets only on No. Any other value leaves the price unchanged.
                                string lessinPrice = BizSystem.GetValue(SysIds.lessinPrice, false);
                                if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                {
                                    MessageBoxEx.Show(this, "不能低于进价");
                                    uItem.SpecType = "";
                                    uItem.sale_prc = GetUnitListPrice(uItem);
                                    uItem.sale_amt = uItem.item_qty * uItem.sale_prc;
                                }
                                else
                                {
                                    if (lessinPrice == "1")
                                    {
                                        continue;
                                    }
                                    else if (lessinPrice == "2")
                                    {
                                        if (MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                                        {
                                            uItem.SpecType = "";
                                            uItem.sale_prc = GetUnitListPrice(uItem);
                                            uItem.sale_amt = uItem.item_qty * uItem.sale_prc;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Totals and the status line are refreshed once, after every matching line has
                // been processed.
                StatisTotal();
                SetItemMsg(uItem.itemInfo, uItem.unit_type, uItem.sale_prc);
            }
            frmItemChangeQty.Dispose();
        }

        /// <summary>
        /// Returns the list price for one unit of the line, e.g. unit "B" with big_saleprc 0,
        /// sale_prc 1.50 and factor 10 gives 15.00.
        /// </summary>
        private decimal GetUnitListPrice(UserItem uItem)
        {
            if (uItem.unit_type == "B")
                return uItem.itemInfo.big_saleprc > 0 ? uItem.itemInfo.big_saleprc : uItem.itemInfo.sale_prc * uItem.itemInfo.unit_factor;
            return uItem.itemInfo.sale_prc;
        }

        /// <summary>
        /// The status line shows the name, the barcode of the chosen unit (big_barcode for "B") and
        /// the price to two decimals.
        /// </summary>
        private void SetItemMsg(bi_item item, string unitType, decimal salePrc)
        {
            string pluNo = item.item_name;
            string barcode = item.item_barcode;
            if (unitType == "B") barcode = item.big_barcode;
            UIHelper.SetText(lblMsg, this, string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}",
            pluNo, barcode, salePrc.ToString("F2")));
        }

        #region 处理NFC碰一碰时窗口金额的处理
        /// <summary>
        /// 总计金额
        /// </summary>
        decimal tmpAmt
        {
            get { return _tmpAmt; }
            set
            {
                // The setter acts only when the value changes. During a discount it sends 0.
                // Otherwise it sends the amount when IsPYPByKey is "0" or empty, and sends 0 in
                // every other case, so a zero total always reaches the device.
                if (_tmpAmt != value)
                {
                    Log.Debug(string.Format("原：{0} 新：{1} 打折：{2}",_tmpAmt,value,isInDiscount));
                    _tmpAmt = value;
                    if (isInDiscount)
                        SetNfcAmt(0, true);
                    else
                    {
                        string IsPYPByKey = BizSystem.GetValue(SysIds.IsPYPByKey, false);
                        //如果配置项是手机端可以收款或者为空，就为手机端可以收款，否则手机端不能收款，为0
                        if ((IsPYPByKey == "0" || IsPYPByKey.ToStringEx(true) == "") || value == 0)
                        {
                            SetNfcAmt(value, true);
                        }
                        else
                        {
                            SetNfcAmt(0, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 总计金额
        /// </summary>
        /// <param name="amt"></param>
        void SetAmt(decimal amt, bool isFetch = false)
        {
            // Unlike the tmpAmt setter, this skips the discount and configuration checks, writes
            // the backing field directly and passes isFetch on as SetNfcAmt's isAsync flag.
            if (_tmpAmt != amt)
            {
                Log.Debug(string.Format("原：{0} 新：{1}", _tmpAmt, amt));
                _tmpAmt = amt;
                SetNfcAmt(amt, isFetch);
            }
        }
        #endregion

        /// <summary>
        /// 统计数量
        /// </summary>
        private void StatisTotal(bool sendNFC = true)
        {
            decimal saleQty = 0;
            decimal totalItemCount = 0;
            dTotal = 0;
            decimal firstItemTotal = 0;

            int item = 0;
            // Each line amount is rounded to two decimals through an "F2" string before it is
            // added, so the total equals the sum of the shown amounts. Supermarket and clothing
            // trades also add each line's add_amt.
            foreach (UserItem item2 in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                if (SysPara.Trade == PosTrade.Supermarket || SysPara.Trade == PosTrade.Clothes)
                {
                    dTotal = dTotal + Convert.ToDecimal(item2.sale_amt.ToString("F2")) + Convert.ToDecimal(item2.add_amt.ToString("F2"));
                }
                else
                {
                    dTotal = dTotal + Convert.ToDecimal(item2.sale_amt.ToString("F2"));
                }
                saleQty += (item2.item_qty);

                // "01" items not flagged "1" for itemcs count one piece per line; others count by
                // absolute quantity.
                if (item2.itemInfo.item_flag == "01" && item2.itemInfo.itemcs_flag != "1")
                {
                    totalItemCount++;
                }
                else
                {
                    totalItemCount += Math.Abs(item2.item_qty);
                }
                // firstItemTotal holds the first panel control's amount. The display shows that
                // amount unless IsSendTotalAmt says to send the full total.
                if (item == 0)
                {
                    firstItemTotal = item2.sale_amt;
                }
                item++;
            }

            decimal total;
            if (sellWay == SellWay.Refund)
            {
                // A refund always shows a negative total, whatever the signs of its lines.
                dTotal = -Math.Abs(dTotal);
            }
            total = firstItemTotal;
            if (BizSystem.IsSendTotalAmt())
            {
                total = dTotal;
            }
            string disText = Utils.ToStringAmtN(total.ToString("0.00"), MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsAmtAddComma);

            display_info info = new MILELOR.Cloud.POS.Model.display_info();
            info.disCmd = DisCmd.showTotal;
            info.disText = new string[] { disText };
            MILELOR.Cloud.POS.Device.Display.SendDis(info);

            string strTotalAmt = Utils.ToStringAmtN(dTotal.ToString("0.00"), MILELOR.Cloud.POS.Model.SysPara.Instance.setupOpSet.IsAmtAddComma);

            // The font shrinks for strings longer than seven characters, e.g. "1,234.56" has
            // eight.
            var fontSize = strTotalAmt.Length > 7 ? 26.25F : 30.25F;
            uTotalAmt.AmtFont = new Font("微软雅黑", fontSize, System.Drawing.FontStyle.Bold);

            UIHelper.SetText(lblTotalJS, totalItemCount.ToString("0.00"));
            UIHelper.SetText(lblTotalQty, saleQty.ToString("0.00"));
            uTotalAmt.sale_amt = strTotalAmt;

            // Only a change in amount or quantity fires lblTotal_TextChanged. When sendNFC is
            // false, tmpAmt is left at its old value, so no NFC message is sent and the next call
            // still sees the difference.
            if (tmpAmt != dTotal || tmpQty != saleQty)
            {
                lblTotal_TextChanged(null, null);
                if (sendNFC)//为之前暂存的特殊情况设，暂存后发碰一碰消息会灭屏
                {
                    tmpAmt = dTotal;
                }
                tmpQty = saleQty;
            }
        }

        /// <summary>
        /// 发送碰一碰设备的ConcurrentStack
        /// </summary>
        /// <param name="aTotalAmt"></param>
        void SetNfcAmt(decimal aTotalAmt, bool isAsync = true)
        {
            // IsApplyAloneNFC 0 drives NFCPay, but only when its isEnabled is "1". The value 1
            // drives the standalone device through NFCAlone with "show". Sale details are left out
            // whenever the amount sent is zero, and the log lines are collected and written once
            // in finally.
            List<string> lstLog = new List<string>();
            lstLog.Add("发送碰一碰设备的ConcurrentStack");
            try
            {
                if (SysPara.IsApplyAloneNFC == 0)
                {
                    if (string.IsNullOrEmpty(nfcPay.isEnabled)) return;
                    if (nfcPay.isEnabled != "1") return;

                    Utility.Log.OperLog(string.Format("时间:{0},发碰一碰(主窗口)", DateTime.Now));
                    decimal dNfcAmt = isInDiscount ? 0 : aTotalAmt;
                    Utility.Log.Debug(string.Format("SetNfcAmt total:{0} nfcAmt:{1} 打折:{2}", aTotalAmt, dNfcAmt, isInDiscount));
                    //发送碰一碰消息设备
                    try
                    {
                        if (isAsync)
                        {
                            // With isAsync, the detail list is built and the amount sent on a
                            // background task, so the caller does not wait for the device.
                            Task.Factory.StartNew(() =>
                            {
                                List<pos_detail> lstSaleDetail = dNfcAmt == 0 ? null : GetSaleDetail();
                                nfcPay.SetAmt(dNfcAmt, lstSaleDetail, sheetNo);
                            });
                        }
                        else
                        {
                            List<pos_detail> lstSaleDetail = dNfcAmt == 0 ? null : GetSaleDetail();
                            nfcPay.SetAmt(dNfcAmt, lstSaleDetail, sheetNo);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.Log.WriteLog(this.GetType(), ex);
                    }
                    Utility.Log.OperLog(string.Format("时间:{0},完成碰一碰(主窗口)", DateTime.Now));
                }
                else if (SysPara.IsApplyAloneNFC == 1)
                {
                    lstLog.Add("支付宝碰一碰");
                    Utility.Log.OperLog(string.Format("时间:{0},发碰一碰", DateTime.Now));
                    decimal dNfcAmt = isInDiscount ? 0 : aTotalAmt;
                    NfcAmtItem amountItem = new NfcAmtItem();
                    amountItem.SheetNo = sheetNo;
                    amountItem.TotalAmt = aTotalAmt;
                    amountItem.SaleDetail = dNfcAmt == 0 ? null : GetSaleDetail();
                    NFCAlone?.BpaaSCashierTrigger(amountItem, "show");
                }
            }
            catch (Exception ex)
            {
                lstLog.Add("发送碰一碰设备的ConcurrentStack失败：" + ex.Message);
            }
            finally
            {
                if (lstLog.Count > 0)
                {
                    Log.WritePayLog(string.Join(Environment.NewLine, lstLog));
                }
            }
        }

        private void SetOrderby()
        {
            // Each pass makes at most one hidden control visible, the first one found at the
            // current index. It checks the control at index 0 and numbers the controls downward
            // from the count, e.g. three controls get Order 3, 2, 1.
            int indexBegin = 0;
            int tmpIndx = 0;
            int userItemCount = pnlSaleDetail.Controls.Count;
            foreach (var pUserItem in pnlSaleDetail.Controls)
            {
                if (!pnlSaleDetail.Controls[indexBegin].Visible && tmpIndx == 0)
                {
                    UIHelper.SetControlVisible(pnlSaleDetail.Controls[indexBegin], true);
                    tmpIndx++;
                }

                //第一个默认选中
                if (indexBegin == 0)
                {
                    ((UserItem)pUserItem).Checked = true;
                }
                ((UserItem)pUserItem).Order = userItemCount - indexBegin;
                indexBegin++;
            }

            //明细超出显示区域时显示分页
            bool showPage = pnlSaleDetail.Controls.Count > 0
                && listUserItem.Count * pnlSaleDetail.Controls[0].Height > pnlSaleDetail.Height;
            // With 10 lines of height 40 in a 350-high panel, 400 > 350, so the page control is
            // shown.
            UIHelper.SetControlVisible(this.pnlPage, showPage);
        }
    }
}
