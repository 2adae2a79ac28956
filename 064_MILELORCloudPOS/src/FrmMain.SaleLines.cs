/*
 * Manages the sale lines shown as UserItem controls in pnlSaleDetail: pricing an item into a new
 * line, selecting and editing lines, re-totalling the sale and pushing amounts to the customer
 * display and the tap-to-pay device. AddFetchSaleItem prices an item with BizPrice.GetSalePrice,
 * configures a UserItem, adds it to listUserItem and makes it the current line (paenEx). A
 * double-click opens FrmItemDetail and then either rebuilds the line through DelSameItem and
 * AddSpecSaleItem or re-checks the price rules in place. StatisTotal sums every line and, when the
 * total or quantity changes, hands the amount to the tmpAmt setter, which calls SetNfcAmt. Form
 * state such as sellWay, sheetNo, vipType, tmpAmt and tmpQty is shared across these steps.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using WindowsInput;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 操作窗体。
    /// </summary>
    public partial class FrmMain : FrmBase
    {
        decimal GetSpecAny(SalePriceRet salePriceRet, string unitType, bi_item item, UserItem peanEx)
        {
            decimal qty = item.item_qty;//数量
            decimal limitQty = salePriceRet.Limit_Qty;//限购数量
            decimal total_qty = 0;//判断商品相同规格数量
            string strFlag = salePriceRet.SaleType;
            try
            {
                List<UserItem> lstItme = pnlSaleDetail.Controls.OfType<UserItem>().ToList();
                // Only lines with the same special sheet number and item id count, and the
                // absolute value is taken of their summed quantity.
                total_qty = Math.Abs(lstItme.Where(t => t.SpecSheet == salePriceRet.SaleSheet_no
                && t.itemInfo.item_id == item.item_id).Sum(t => t.item_qty));
                if (total_qty >= limitQty)
                {
                    //返回原价
                    if (unitType == "B")
                    {
                        // A big-unit line uses big_saleprc when it is set, else the unit price
                        // times unit_factor, for example 2.50 × 12 = 30.00.
                        if (item.big_saleprc > 0)
                            salePriceRet.Price = item.big_saleprc;
                        else
                            salePriceRet.Price = item.sale_prc * item.unit_factor;
                    }
                    else
                    {
                        salePriceRet.Price = item.sale_prc;
                    }
                    peanEx.itemInfo.haveSpec = false;
                    // Blanking SaleType and SaleSheet_no tells the caller that no special sale
                    // applies to this quantity.
                    salePriceRet.SaleType = "";
                    salePriceRet.SaleSheet_no = "";
                }
                else
                {
                    if ((limitQty - total_qty) < Math.Abs(item.item_qty))
                    {
                        qty = item.item_qty < 0 ? -(limitQty - total_qty) : (limitQty - total_qty);
                        peanEx.itemInfo.haveSpec = true;
                    }
                    else
                    {
                        // The whole quantity fits within the remaining allowance, so it is
                        // returned unchanged and keeps the special price.
                        peanEx.itemInfo.haveSpec = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            // This is the original item_qty unless it was capped above.
            return qty;
        }
        /// <summary>
        /// Builds display rows for every UserItem in pnlSaleDetail. Insert(0) puts them in the
        /// reverse of the Controls order.
        /// </summary>
        List<DisplayItemInfo> GetItemLst()
        {
            List<DisplayItemInfo> itemLst = new List<DisplayItemInfo>();
            if (pnlSaleDetail.InvokeRequired)
            {
                // Invoke runs synchronously on the panel's UI thread, so itemLst is filled before
                // the method returns.
                pnlSaleDetail.Invoke((ThreadStart)(() =>
                {
                    foreach (UserItem tmp in pnlSaleDetail.Controls.OfType<UserItem>())
                    {
                        itemLst.Insert(0, GetDisplayItemInfo(tmp));
                    }
                }));
            }
            else
            {
                foreach (UserItem tmp in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    itemLst.Insert(0, GetDisplayItemInfo(tmp));
                }
            }
            return itemLst;
        }

        /// <summary>
        /// Formats one line to fixed decimals. In return mode, quantity and amount are always shown
        /// negative, so 2 and -2 both become "-2.000".
        /// </summary>
        DisplayItemInfo GetDisplayItemInfo(UserItem tmp)
        {
            DisplayItemInfo model = new DisplayItemInfo();
            model.sort = tmp.Order;
            model.itemName = tmp.itemInfo.item_name;
            model.itemPrc = tmp.sale_prc.ToString("0.00");
            model.itemOrg = tmp.org_prc.ToString("0.00");
            model.itemUnit = tmp.unit;
            if (sellWay == SellWay.ReturnSell)
            {
                model.itemQty = "-" + Math.Abs(tmp.item_qty).ToString("0.000");
                model.itemAmt = "-" + Math.Abs(tmp.sale_amt).ToString("0.00");
            }
            else
            {
                model.itemQty = tmp.item_qty.ToString("0.000");
                model.itemAmt = tmp.sale_amt.ToString("0.00");
            }
            return model;
        }
        /// <summary>
        /// Creates and configures a UserItem for an item and makes it the current line. Any
        /// exception is only logged, so a failure before listUserItem.Add leaves the line out.
        /// </summary>
        void AddFetchSaleItem(pos_bi_item item, bool is_Integral, bool isFetchStock = false, bool fetchToSaleComplete = false)
        {
            try
            {
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                string unitType = item.unit_type;
                decimal prc = 0;
                string isOntLnRMBAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string moneyRound = BizSystem.GetValue(SysIds.moneyround);
                UserItem peanEx = new UserItem(UserItem.Style.Vertical, item, null);
                peanEx.IsTJDBOnlyShowMain = item.IsTJDBOnlyShowMain;
                // A non-empty zk_barcode is looked up through bizZKM, and the result is attached
                // to the line only when the lookup succeeds.
                if (item.zk_barcode.ToStringEx(true) != "") {
                    BizResultPlus<zkmModel> resZkm = bizZKM.GetZKMInfo(item.zk_barcode);
                    if (resZkm.bResult) {
                        peanEx.zkm = resZkm.Single;
                    }
                } 
                // An item with item_flag "01" and no sale price takes org_prc, so GetSalePrice has
                // a base price.
                if (item.item_flag == "01" && item.sale_prc == 0)
                {
                    item.sale_prc = item.org_prc;
                }
                SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, sheetNo, unitType, vipType, isIntegral, 0, vipInfo);
                // A zero price stops the sale with a message, except for item_flag "03".
                if (salePriceRet.Price.Value == decimal.Zero && item.item_flag != "03")
                {
                    MessageBoxEx.Show(this, "价格未录入,不能销售！", "");
                    return;
                }
                if (item.itemcs_flag == "1")
                {
                    if (item.IsTJDBOnlyShowMain)
                    {
                        prc = (salePriceRet.Price.Value * item.item_qty);
                    }
                    else
                    {
                        prc = (salePriceRet.Price.Value);
                    }
                }
                else
                prc = (salePriceRet.Price.Value * item.item_qty);
                // Limit type 1 with a positive limit and a spec sheet marks the item as
                // special-priced.
                if (salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1 && !string.IsNullOrEmpty(item.spec_sheet))
                {
                    item.haveSpec = true;
                }
                if (item.item_flag == "03")
                {
                    item.sale_oldPrc = item.real_prc.Value;
                }
                // The line's displayed price and amount come from item.real_prc and real_amt, not
                // from salePriceRet.
                peanEx.sale_prc = item.real_prc.Value;
                peanEx.sale_amt = item.real_amt.Value;
                peanEx.SpecSheet = item.spec_sheet;
                peanEx.SpecType = item.spec_type;
                peanEx.org_prc = item.org_prc;
                if (SysPara.Trade == PosTrade.JMTS)
                {
                    peanEx.cmId = item.cm_id;
                    peanEx.cmName = item.cm_name;
                    peanEx.colorId = item.color_id;
                    peanEx.colorName = item.color_name;
                }
                peanEx.sale_prc1 = item.sale_prc1;
                peanEx.zk_barcode = item.zk_barcode;
                peanEx.SaleMan = item.sale_man;
                // The salesperson's name is written to both the line and lblSaleMan.
                peanEx.SaleManName = lblSaleMan.Text= BizSysOper.GetSaleManName(item.sale_man);
                peanEx.is_integral = is_Integral ? "1" : "0";
                peanEx.item_qty = item.item_qty;
                // Unit type "A" shows unit_no; any other type shows maxunit_no.
                peanEx.unit =unitType ==  "A" ? item.unit_no : item.maxunit_no;
                peanEx.unit_type = unitType;
                peanEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                peanEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                peanEx.Width = pnlSaleDetail.Width;
                peanEx.Dock = DockStyle.Top;
                peanEx.BorderType = DockStyle.Bottom;
                // Removing the handler before adding it leaves exactly one Click subscription.
                peanEx.Click -= saleItem_Click;
                peanEx.Click += saleItem_Click;

                // The "金额修改" marker in the memo flags a changed total price and is stripped before
                // the memo is stored on the line.
                if (item.sale_memo.Contains("金额修改"))
                {
                    peanEx.IsChangeTotalPrice = true;
                    item.sale_memo = item.sale_memo.Replace("金额修改", "");
                }
                else
                {
                    peanEx.IsChangeTotalPrice = false;
                }
                peanEx.item_demo = item.sale_memo;
                peanEx.power_id = item.power_id;
                // Lines with item id 0 or itemcs_flag "1" get no detail dialog. In the JMTS trade,
                // "1" lines get the color/size handler instead.
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    peanEx.DoubleClick += saleItem_DoubleClick;
                }
                if (SysPara.Trade == PosTrade.JMTS && item.itemcs_flag == "1")
                {
                    peanEx.DoubleClick += saleItem_Cloth_DoubleClick;
                }
                
                
                peanEx.scanWeight = item.scanWeight;
                peanEx.isEighteen = item.isEighteen;
                listUserItem.Add(peanEx);
                paenEx = peanEx;
                SetItemMsg(peanEx.itemInfo, peanEx.unit_type, peanEx.sale_prc);
                // Only the fetch-stock path refreshes and re-totals here, and fetchToSaleComplete
                // decides whether StatisTotal pushes the amount to the tap-to-pay device.
                if (isFetchStock)
                {
                    ReflashDataGridView();
                    StatisTotal(fetchToSaleComplete);
                }
                string poisonFlag = GetPoisonFlag(item.poison_flag);
                // In sell mode for the Medical trade, poisonQty counts the line once if its flag
                // is not "0", then once more for each such member of a package item.
                if (sellWay == SellWay.sell && SysPara.Trade == PosTrade.Medical && poisonFlag != "0")
                    poisonQty++;

                if (sellWay == SellWay.sell && SysPara.Trade == PosTrade.Medical && item.IsTJDBOnlyShowMain)
                {
                    var models = bizPackDetail.GetPackDetailModels(item.item_id.ToIntEx());
                    if (models?.Count > 0)
                    {
                        foreach (var tmp in models)
                        {
                            poisonFlag =  GetPoisonFlag(tmp.poison_flag);
                            if (poisonFlag != "0") poisonQty++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMain), e);
            }
        }
        /// <summary>
        /// Makes the clicked line current and shows its details. The salesperson label follows the
        /// line when either PosMustInputToItem or PosMustInputItemNo is "1".
        /// </summary>
        void saleItem_Click(object sender, EventArgs e)
        {
            paenEx = (UserItem)sender;
            SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
            string posMustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem);
            string posMustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
            if( posMustInputToItem=="1"||posMustInputItemNo == "1")
            {
                UIHelper.SetText(lblSaleMan, ((UserItem)sender).SaleManName);
            }
        }
        #region 毛衣双击设置颜色
        //给每个栏位都加上双击事件
        public void saleItem_Cloth_DoubleClick(object sender, EventArgs e)
        {
            // Updates a line's color and size from GetItemColorCm, but only when the result
            // succeeds and holds a record; otherwise the line is left as it was.
            if (!(sender is UserItem)) return;
            isListen = false;
            UserItem uItem = (UserItem)sender;
            string item_id = uItem.itemInfo.item_id.ToStringEx();
            decimal qty = uItem.item_qty;
            string unitType = uItem.unit_type;
            decimal inPrc = uItem.sale_prc;
            int old_cmId = uItem.cmId;
            string old_cmName = uItem.cmName;
            int old_colorId = uItem.colorId;
            string old_colorName = uItem.colorName;
            string old_ColorCmBar = uItem.colorcmBar;
            BizResultPlus<bi_itemcolorcm> res = GetItemColorCm(uItem, uItem.colorcmBar);
            bi_itemcolorcm m = res.Single;
            if (m != null && res.bResult)
            {
                uItem.cmId = m.cm_id;
                uItem.cmName = m.cm_name;
                uItem.colorcmBar = m.colorcm_bar;
                uItem.colorId = m.color_id;
                uItem.colorName = m.color_name;
            }
        }
        #endregion
        /// <summary>
        /// Opens the detail dialog for a line and applies the change. If a special-priced line's
        /// quantity grew, or its unit changed, under a type-1 limit, the line is removed and
        /// re-added so the limit is applied again. Otherwise authorization, minimum-price and cost
        /// checks may revert the price before re-totalling.
        /// </summary>
        public void saleItem_DoubleClick(object sender, EventArgs e)
        {
            if (!(sender is UserItem)) return;
            isListen = false;
            UserItem uItem = (UserItem)sender;
            // Lines carrying a zk_barcode cannot be edited here.
            if(uItem.zk_barcode.ToStringEx(true) != "")
            {
                return;
            }
            // These are the pre-dialog values that the dialog's result is compared against.
            string item_id = uItem.itemInfo.item_id.ToStringEx();
            decimal qty = uItem.item_qty;
            string unitType = uItem.unit_type;
            decimal inPrc = uItem.sale_prc;
            FrmItemDetail fm = new FrmItemDetail(uItem, sellWay, vipType, isIntegral, vipInfo, sheetNo);
            DialogResult dr = fm.ShowDialog();
            // Pricing works on a copy, so the line's own itemInfo is not changed by the lookup.
            bi_item item = CopyEntity<bi_item>(uItem.itemInfo);
            SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, sheetNo, uItem.unit_type, vipType, isIntegral, 0, vipInfo);
            //当修改数量并且有特殊销售的，需清理特殊价，按原价计算
            if (((Math.Abs(uItem.item_qty) > Math.Abs(qty) && fm.numoramt == 0 && uItem.itemInfo.haveSpec )
                || unitType != uItem.unit_type) && salePriceRet.Limit_Type == 1 && salePriceRet.Limit_Qty > 0)
            {
                // These values are captured first because DelSameItem removes uItem before the
                // line is rebuilt. Example: a special line raised from 2 to 5 is re-added with 5
                // through AddSpecSaleItem.
                bool scanWeight = uItem.scanWeight;
                item.sale_oldPrc = uItem.sale_prc;
                item.unit_type = uItem.unit_type;
                item.haveSpec = false;
                decimal qtys = uItem.item_qty;
                decimal bigEditPrc = 0;
                if (uItem.EditPrice != null)
                {
                    bigEditPrc = uItem.EditPrice;
                }
                string itemMemo = uItem.item_demo;
                string saleMan = uItem.SaleMan;
                DelSameItem(uItem, true);
                item.item_qty  = qtys;
                AddSpecSaleItem(item, uItem.unit_type, sellWay,false, item.item_qty, uItem.itemcolorcm,scanWeight,false,false,bigEditPrc,itemMemo,saleMan);
            }
            else
            {
                #region 调价授权
                // numoramt 0 is a quantity edit, which clears the changed-total flag.
                if (fm.numoramt == 0)
                {
                    uItem.IsChangeTotalPrice = false;
                }
                else if (fm.numoramt == 1 && SysPara.Instance.setupOpSet.IsCalculatePrice)
                {
                    // The check is skipped when the item's base sale price is zero.
                    if (uItem.itemInfo.sale_prc != 0)
                    {
                        // Authorization "A9" is given the price as a percentage of the list price;
                        // for example, 8 against 10 passes 80. If it is refused, the list price is
                        // restored, the amount becomes quantity × price, and the method ends after
                        // re-totalling.
                        bool isAuth = AuthOper.Authorized("A9", uItem.sale_prc / GetUnitListPrice(uItem) * 100, sheetNo, item_id);
                        if (!isAuth)
                        {
                            uItem.SpecType = "";
                            uItem.sale_prc = GetUnitListPrice(uItem);
                            uItem.sale_amt = uItem.item_qty * uItem.sale_prc;
                            StatisTotal();
                            fm.Dispose();
                            return;
                        }
                    }
                }
                #endregion 调价授权
                // The flag is copied to the listUserItem entry with the same Order, which may be a
                // different object from the clicked control.
                UserItem userTme = listUserItem.FirstOrDefault(t => t.Order == uItem.Order);
                if (userTme != null)
                {
                    userTme.IsChangeTotalPrice = uItem.IsChangeTotalPrice;
                }
                // Every line of the same item goes through ChangeQty, so the quantities of one
                // item are re-evaluated together.
                foreach (UserItem tmp in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (uItem.itemInfo.item_id == tmp.itemInfo.item_id )
                    {
                        // If the quantity is unchanged at three decimals, the exact pre-dialog
                        // value is restored.
                        if(uItem.item_qty.ToStringAmtEx(3) == qty.ToStringAmtEx(3))
                        {
                            uItem.item_qty = qty;
                        }
                        ChangeQty( tmp, true);
                    }
                }
                        // The edited line is checked once, after every line of the item is
                        // repriced, so a later ChangeQty does not undo a revert.
                        if(sellWay != SellWay.ReturnSell 
                            &&  uItem.itemInfo.itemcs_flag != "1")
                        {
                            // The minimum is for the line's own quantity. Example: lowest price 10
                            // and qty 0.5 give a limit of 5.
                            decimal limitQty =uItem.item_qty;
                            
                            // For unit type "B", the minimum is lowsale_prc × unit_factor ×
                            // quantity, for example 10 × 12 × 2 = 240. Other unit types leave the
                            // limit at 0, which skips the check.
                            decimal limit = 0;
                            if (uItem.unit_type == "A")
                                limit = uItem.itemInfo.lowsale_prc * limitQty;
                            else if (uItem.unit_type == "B")
                                limit = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor * limitQty;
                            if (uItem.sale_amt < limit && limit > 0)
                            {
                                MessageBoxEx.Show(this, "不能低于最低售价", "");
                                uItem.SpecType = "";
                                uItem.sale_prc = GetUnitListPrice(uItem);
                                uItem.sale_amt = (limitQty)*uItem.sale_prc;
                            }
                            // The cost compared against is in_prc, or big_inprc for big-unit
                            // lines.
                            decimal itemInPrc = uItem.itemInfo.in_prc;
                            if (uItem.unit_type == "B")
                            {
                                itemInPrc = uItem.itemInfo.big_inprc;
                            }
                            if (uItem.sale_prc < itemInPrc)
                            {
                                // Setting lessinPrice: empty or "0" forbids selling below cost and
                                // reverts, "1" allows it, and "2" asks the cashier. Any other
                                // value lets the price stand without a prompt.
                                string lessinPrice = BizSystem.GetValue(SysIds.lessinPrice);
                                if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                {
                                    MessageBoxEx.Show(this, "不能低于进价", "");
                                    uItem.SpecType = "";
                                    uItem.sale_prc = GetUnitListPrice(uItem);
                                    uItem.sale_amt = (limitQty) * uItem.sale_prc;
                                }
                                else if (lessinPrice == "1")
                                {
                                    // 允许低于进价销售
                                }
                                else if (lessinPrice == "2")
                                {
                                    if (MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button1) == DialogResult.No)
                                    {
                                        uItem.SpecType = "";
                                        uItem.sale_prc = GetUnitListPrice(uItem);
                                        uItem.sale_amt = (limitQty) * uItem.sale_prc;
                                    }
                                }
                            }
                        }
                // After an in-place edit, the sale is re-totalled, the message bar is updated and
                // Spec() runs. The rebuild branch skips these steps.
                StatisTotal();
                SetItemMsg(uItem.itemInfo, uItem.unit_type, uItem.sale_prc);
                Spec();
            }
            fm.Dispose();
        }
        /// <summary>
        /// Gives the list price in the line's unit, using the same big-unit rule as GetSpecAny.
        /// </summary>
        private decimal GetUnitListPrice(UserItem uItem)
        {
            if (uItem.unit_type == "B")
                return uItem.itemInfo.big_saleprc > 0 ? uItem.itemInfo.big_saleprc : uItem.itemInfo.sale_prc * uItem.itemInfo.unit_factor;
            return uItem.itemInfo.sale_prc;
        }
        /// <summary>
        /// Big-unit lines show big_barcode, and the price is shown to two decimals.
        /// </summary>
        void SetItemMsg(bi_item item, string unitType, decimal salePrc)
        {
            string itemName = item.item_name;
            string barcode = item.item_barcode;
            if (unitType == "B") barcode = item.big_barcode;
            UIHelper.SetText(lblMsg, this, string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", itemName, barcode, salePrc.ToString("F2")));
        }
        /// <summary>
        /// The setter acts only on a real change. It sends the amount to the device when IsPYPByKey
        /// is empty or "0", or when the amount is zero; for any other setting it clears the device
        /// by sending zero.
        /// </summary>
        decimal tmpAmt
        {
            get { return _tmpAmt; }
            set
            {
                if (_tmpAmt != value)
                {
                    Log.Debug($"原：{_tmpAmt} 新：{value} 打折：{isClearNfc}");
                    _tmpAmt = value;
                    string IsPYPByKey = BizSystem.GetValue(SysIds.IsPYPByKey);
                    if ((IsPYPByKey == "0" || IsPYPByKey.ToStringEx(true) == "")
                        || _tmpAmt == decimal.Zero)
                        SetNfcAmt(value);
                    else //不等于0、电子秤使用独立碰一碰则清空
                        SetNfcAmt(decimal.Zero);
                }
            }
        }
        /// <summary>
        /// Re-totals the sale from every line in pnlSaleDetail. Each amount is rounded to two
        /// decimals before it is added, so the total matches the amounts shown on the lines.
        /// </summary>
        void StatisTotal(bool sendNFC = true)
        {
            decimal qty = 0;
            decimal priceDb = 0;
            dTotal = 0;
            decimal firstAmt = 0;
            int i = 0;
            foreach (UserItem tmp in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                // In the JMWH and JMTS trades, each line's add_amt is added to its amount.
                if (SysPara.Trade == PosTrade.JMWH || SysPara.Trade == PosTrade.JMTS)
                {
                    dTotal += Convert.ToDecimal(tmp.sale_amt.ToString("F2")) + Convert.ToDecimal(tmp.add_amt.ToString("F2"));
                }
                else 
                {
                    dTotal += Convert.ToDecimal(tmp.sale_amt.ToString("F2"));
                }
                qty +=  tmp.item_qty;
                //盘点毛衣每款算一件
                if (tmp.itemInfo.item_flag == "01"
                    && tmp.itemInfo.itemcs_flag != "1")
                {
                    priceDb++;
                }
                else
                {
                    priceDb += Math.Abs(tmp.item_qty);
                }
                
                if (i == 0)
                {
                    firstAmt = tmp.sale_amt;// 最后的金额，显示条码的第一笔金额
                }
                i++;
            }
            // In return mode, the total is always shown negative.
            if (sellWay == SellWay.ReturnSell)
            {
                dTotal = -Math.Abs(dTotal);
            }
            // The customer display gets the amount of the first control unless the system is set
            // to send the total.
            decimal dSendToCDP = firstAmt;
            if (BizSystem.IsSendTotalAmt())
                dSendToCDP = dTotal;//下屏显示总金额
            string smail = dSendToCDP.ToString("0.00").ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
            display_info display_Info = new display_info();
            display_Info.disCmd = DisCmd.point2;
            display_Info.disText = new string[] { smail };
            MILELOR.Cloud.POS.Device.Display.SendDis(display_Info);
            string saleAmt = dTotal.ToString("0.00").ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
            // Longer amount strings get a smaller font; for example, "1,234.56" has 8 characters
            // and uses 26.25.
            float fFont = saleAmt.Length > 7 ? 26.25f : 30.25f;
            uTotalAmt.AmtFont = new Font("微软雅黑", fFont, System.Drawing.FontStyle.Bold);
            UIHelper.SetText(lblTotalJS, priceDb.ToString("0.00"));
            UIHelper.SetText(lblTotalQty, qty.ToString("0.00"));
            uTotalAmt.sale_amt = saleAmt;
            // The label handler and the device push run only when the total or quantity differs
            // from the last recorded values. With sendNFC false, tmpAmt keeps its old value, so a
            // later call still sees the difference and sends it.
            if (tmpAmt != dTotal || tmpQty != qty)
            {
                lblTotal_TextChanged(null, null);
                if (sendNFC)
                {
                    tmpAmt = dTotal;
                }
                tmpQty = qty;
            }
        }


        /// <summary>
        /// 发送金额到碰一碰设备
        /// </summary>
        /// <param name="aTotalAmt">碰一碰销售金额</param>
        private void SetNfcAmt(decimal aTotalAmt, bool isAsync = true)
        {
            // Sends an amount to whichever tap-to-pay mode IsApplyAloneNFC selects (0 or 1), and
            // does nothing for other values. The collected steps are always written to the pay log
            // in finally, including after the early return.
            List<string> listStr = new List<string>();
            listStr.Add("发送碰一碰设备的ConcurrentStack");
            try
            {
                if (SysPara.IsApplyAloneNFC == 0)//主窗口威支付碰一碰
                {
                    // Mode 0 sends nothing unless isEnabled is "1".
                    if (nfcPay.isEnabled == "" || nfcPay.isEnabled != "1") return;//开启碰一碰：1关闭0

                    listStr.Add("威支付的碰一碰");
                    Log.OperLog($"时间:{DateTime.Now},发碰一碰(主窗口)");
                    // isClearNfc forces zero, and sale detail is built only for a non-zero amount.
                    decimal dNfcAmt = isClearNfc ? decimal.Zero : aTotalAmt;//清理碰一碰
                    Log.Debug($"SetNfcAmt total:{aTotalAmt} nfcAmt:{dNfcAmt} 打折:{isClearNfc}");
                    try
                    {
                        if (isAsync)
                        {
                            // The async path runs on the thread pool, so an exception inside the
                            // task is not caught by the surrounding catch.
                            Task.Factory.StartNew(() =>
                            {
                                var detail = dNfcAmt == 0 ? null : GetSaleDetail("");
                                nfcPay.SetAmt(dNfcAmt, detail, sheetNo);
                            });
                        }
                        else
                        {
                            var detail = dNfcAmt == 0 ? null : GetSaleDetail("");
                            nfcPay.SetAmt(dNfcAmt, detail, sheetNo);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                        listStr.Add("发送碰一碰设备的ConcurrentStack失败：" + ex.Message);
                    }
                    Log.OperLog($"时间:{DateTime.Now},完成碰一碰(主窗口)");
                    listStr.Add("完成碰一碰ConcurrentStack发送");
                }
                else if (SysPara.IsApplyAloneNFC == 1)//支付宝碰一碰
                {
                    listStr.Add("支付宝碰一碰");
                    Log.OperLog($"时间:{DateTime.Now},发碰一碰");
                    decimal dNfcAmt = isClearNfc ? decimal.Zero : aTotalAmt;//清理碰一碰
                    NfcAmtItem nfcAmtItem = new NfcAmtItem();
                    nfcAmtItem.SheetNo = this.sheetNo;
                    // In mode 1, TotalAmt always carries aTotalAmt; isClearNfc only drops the sale
                    // detail.
                    nfcAmtItem.TotalAmt = aTotalAmt;
                    nfcAmtItem.SaleDetail = dNfcAmt == 0 ? null : GetSaleDetail("");
                    NFCAlone?.BpaaSCashierTrigger(nfcAmtItem, "show");
                }
            }
            catch (Exception ex)
            {
                listStr.Add($"发送碰一碰设备的ConcurrentStack失败：{ex.Message}");
            }
            finally
            {
                if (listStr.Count > 0)
                {
                    Log.WritePayLog(string.Join(Environment.NewLine, listStr));
                }
            }
        }

        /// <summary>
        /// 碰一碰的操作类
        /// </summary>
        private NFCPay nfcPay
        {
            get
            {
                // Created on first use with txtBarcode's window handle and reused afterwards.
                if (aNfcPay == null)
                {
                    aNfcPay = new NFCPay(txtBarcode.Handle);
                }
                return aNfcPay;
            }
        }

        /// <summary>
        /// Numbers the lines so that Controls[0] gets Order equal to the count and the last gets 1,
        /// checks the first control, and makes at most one hidden control visible, the first one
        /// found by index.
        /// </summary>
        void SetOrderby()
        {
            int i = 0;
            int k = 0;
            int j = pnlSaleDetail.Controls.Count;
            foreach (Control p in pnlSaleDetail.Controls)
            {
                if (!pnlSaleDetail.Controls[i].Visible && k == 0)
                {
                    UIHelper.SetControlVisible(pnlSaleDetail.Controls[i], true, false);
                    k++;
                }
                if (i == 0)
                {
                    ((UserItem)p).Checked = true;
                }
                ((UserItem)p).Order = j - i;
                i++;
            }
            if (pnlSaleDetail.Controls.Count > 0)
            {
                // Paging is shown when the rows cannot fit; for example, 10 rows of height 60 need
                // 600, which exceeds a 500-high panel.
                if (listUserItem.Count * ((UserItem)pnlSaleDetail.Controls[0]).Height > pnlSaleDetail.Height)
                {
                    UIHelper.SetControlVisible(pnlPage, true, false);
                }
                else
                {
                    UIHelper.SetControlVisible(pnlPage, false, false);
                }
            }
            else
            {
                UIHelper.SetControlVisible(pnlPage, false, false);
            }
        }
    }
}
