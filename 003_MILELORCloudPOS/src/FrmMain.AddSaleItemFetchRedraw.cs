/*
 * Prices items and lays them out as rows in the sale-detail panel of the main POS form.
 * AddSaleItem takes a scanned or clicked item through member pricing, stepped special prices, cost
 * and minimum-price checks, scale weighing or entered amounts, and rounding, then wraps it in a
 * UserItem row. It appends the row to the static listUserItem and rebuilds pnlSaleDetail, lowering
 * earlier rows of the same item when a quantity-break price applies. The fetch path builds rows
 * from an order's stored prices; AddFetchSaleItem only appends, so AfterAddFetchSaleItem must
 * follow it to redraw on the UI thread. paenEx holds the row last added or clicked, which
 * SetItemMsg and the layout height checks read, and GetItemLst and GetDisplayItemInfo turn the
 * panel's rows into text for the customer display.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.DB;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.PosSearch;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Transfer.ZCarHelp;
using MILELOR.Colund.POS.BLL;
using MILELOR.Colund.POS.BLL.Attendance;
using MILELOR.Pay;
using MILELOR.Tools.VideoMonitor;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 字段

        /// <summary>
        /// Static, so it is shared by every FrmMain instance; when it is MemberAmountChange,
        /// AddSaleItem makes the item quantity negative and GetDisplayItemInfo prints quantity and
        /// amount with a leading minus.
        /// </summary>
        public static SellWay sellWay;

        /// <summary>
        /// Static row list kept oldest first, with the newest row at the end; the panel redraws
        /// read it from the end, and it must be non-null before any row is added.
        /// </summary>
        public static List<UserItem> listUserItem;

        #endregion 字段

        /// <summary>
        /// 往ListView销售面板添加一个明细
        /// </summary>
        /// <param name="item"></param>
        ///<param name="isClick"></param>
        private void AddSaleItem(bi_item item, string unitType, SellWay selltype, bool isClick, decimal saleQty, bi_itemcolorcm colorcm = null)
        {
            // Any exception is only logged, so a failure part way leaves paenEx, itemList and
            // listUserItem as they stood at that point.
            try
            {
                bool flag = false;
                // oldkg is the total quantity already held in itemList and is handed to the scale
                // dialog, e.g. entries of 0.5 and 0.3 give 0.8.
                if (itemList == null || itemList.Count == 0) oldkg = 0;
                else oldkg = itemList.Sum(t => t.item_qty);  //电子秤重量
                // When this setting is "1", weighed items and non-weighed "01" items have their
                // amount doubled further down.
                string str = BizSystem.GetValue(SysIds.eleIsDouPrice);   //称重翻倍
                string isScales = setupSet.SelScaleShow.scalgeName;
                // An empty scale name becomes the no-scale placeholder, so the later comparison
                // against that placeholder is what turns scale weighing off.
                if (String.IsNullOrEmpty(isScales))
                {
                    isScales = "无电子秤_none";
                }
                SalePriceRet salePriceRet = new SalePriceRet();
                decimal saleAMT = 0;
                string isForMon = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string roundType = BizSystem.GetValue(SysIds.moneyround);    //四舍五入
                bool isCon = setupSet.SelScaleShow.IsConWeight;  //是否连续称重
                // A new row is built for every call, before any check can return.
                paenEx = new UserItem(UserItem.Style.Ex, item);
                if (sellWay == SellWay.MemberAmountChange)
                {
                    // The quantity is forced negative on the item itself, e.g. 2 becomes -2, so
                    // every amount computed below from item_qty comes out negative.
                    item.item_qty = -Math.Abs(item.item_qty);
                }
                // The sales-person prompt can cancel the add; a false result stops before any
                // pricing is done.
                if (!InputItemSaleMan(item, colorcm))
                {
                    return;
                }
                #region 货品参数判断
                // Every sell way except NetWin goes through member pricing and the checks; NetWin
                // takes item.sale_prc unchanged.
                if (SellWay.NetWin != selltype)
                {

                    // The last argument is a quantity; 0 here gives the single-item price, while
                    // the redraw below passes the accumulated quantity to find a quantity-break
                    // price.
                    salePriceRet = BizPrice.GetSalePrice(item, unitType, vipData, 0);
                    //添加进来的是一个0价格，就需要重新计算

                    if (salePriceRet.Price.Value == 0 && item.item_flag != "03")
                    {


                        // A zero price blocks the sale unless item_flag is "03", which asks for an
                        // amount to be typed in further down.
                        MessageBoxEx.Show(this, "价格未录入,不能销售！");


                        return;
                    }
                    //特殊阶段价
                    if (unitType == "A" && item.zk_flag == "1")
                    {
                        // Stepped special prices apply only to unit "A" items whose zk_flag is
                        // "1".
                        SpecLevelResult specResult = BizPrice.GetSpecLevelPrice(item);
                        if (specResult != null && specResult.SpecLevels != null)
                        {
                            var doubleSpecLevelPrice = item.sale_prc;
                            var vipTypeNo = vipData.viptype_no;
                            // When the customer has a member type and member pricing set no
                            // SaleType, the tiers are applied to the member price rather than
                            // item.sale_prc.
                            if (!string.IsNullOrWhiteSpace(vipTypeNo) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                            {
                                doubleSpecLevelPrice = salePriceRet.Price.Value;
                            }
                            var speLevelPrice = BizCommon.GetSpecLevelPrice(specResult.SpecLevels, doubleSpecLevelPrice, saleQty);
                            // The stepped price wins only when it is lower, e.g. a price of 10.00
                            // and a tier price of 9.00 give 9.00 with SaleType "60".
                            if (speLevelPrice < salePriceRet.Price.Value)
                            {
                                salePriceRet.Price = speLevelPrice;
                                salePriceRet.SaleType = "60";
                            }
                        }
                    }

                    // With itemcs_flag "1" the amount is the price alone whatever the quantity;
                    // otherwise it is price times quantity, e.g. 3.50 × 2 = 7.00.
                    if (item.itemcs_flag == "1")
                        saleAMT = salePriceRet.Price.Value;
                    else
                        saleAMT = salePriceRet.Price.Value * item.item_qty;
                    // Negative member amount changes skip the cost and minimum-price checks.
                    if (sellWay != SellWay.MemberAmountChange)
                    {
                        if (item.itemcs_flag != "1")
                        {
                            // The cost passed is chosen by item.unit_type (big_inprc for "B"),
                            // while the unitType argument is passed separately.
                            var pricePriceLessInPriceResult = BizPrice.SalePriceLessInPrice(item.item_id, item.unit_type == "B" ? item.big_inprc : item.in_prc, unitType, salePriceRet, saleAMT);
                            // Only items with item_flag "00" are held to this check: a false
                            // result blocks with its message, and a message on a true result asks
                            // Yes/No, where No cancels.
                            if (!pricePriceLessInPriceResult.bResult && item.item_flag == "00")
                            {
                                MessageBoxEx.Show(pricePriceLessInPriceResult.errMsg);
                                return;
                            }
                            if (!string.IsNullOrEmpty(pricePriceLessInPriceResult.errMsg) && item.item_flag == "00")
                            {
                                DialogResult r = MessageBoxEx.Show(this, pricePriceLessInPriceResult.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (r == DialogResult.No)
                                {
                                    return;
                                }
                            }

                            decimal minSalePrice = 0;
                            // Unit "B" scales the minimum by unit_factor, e.g. 2.00 × 12 = 24.00;
                            // a minimum of 0 disables the check.
                            if (unitType == "A") minSalePrice = item.lowsale_prc;
                            else if (unitType == "B") minSalePrice = item.lowsale_prc * item.unit_factor;

                            if (salePriceRet.Price.Value < minSalePrice && minSalePrice > 0)
                            {
                                MessageBoxEx.Show("不能低于最低售价");
                                return;
                            }


                        }
                    }
                }
                else
                {
                    // NetWin keeps the item's own price and computes the amount by the same
                    // itemcs_flag rule as the priced path.
                    salePriceRet.Price = item.sale_prc;

                    if (item.itemcs_flag == "1")
                        saleAMT = salePriceRet.Price.Value;
                    else
                        saleAMT = salePriceRet.Price.Value * item.item_qty;
                }

                #endregion
                // This rounding amount from pricing can be replaced by the money-rounding step
                // below.
                paenEx.round_amt = salePriceRet.roundAmt;


                paenEx.sale_prc = salePriceRet.Price.Value;
                // For SaleType "40" the row records item.master_id as its sheet instead of the
                // sheet number returned by pricing.
                if (salePriceRet.SaleType == "40")
                {

                    paenEx.SpecSheet = item.master_id.ToStringEx();
                }
                else
                {
                    paenEx.SpecSheet = salePriceRet.SaleSheet_no;

                }

                paenEx.SpecType = salePriceRet.SaleType;
                paenEx.is_integral = salePriceRet.Is_integral;
                paenEx.item_qty = item.item_qty;
                // Color and size are copied only in the clothing trade and only when a color/size
                // record was passed.
                if (SysPara.Trade == PosTrade.服装)
                {
                    if(colorcm!=null)
                    {
                        paenEx.colorId = colorcm.color_id;
                    
                    paenEx.cmId = colorcm.cm_id;
                    paenEx.colorName = colorcm.color_name;
                    paenEx.cmName = colorcm.cm_name;
                        paenEx.colorcmBar = colorcm.colorcm_bar;
                    }
                    
                }
                // Batch number and dates come from the row's own itemInfo.
                paenEx.pcNo = paenEx.itemInfo.pcNo;
                paenEx.birthDate = paenEx.itemInfo.birthDate;
                paenEx.validDate = paenEx.itemInfo.validDate;
                if (unitType == "B")
                {
                    paenEx.unit = item.maxunit_no;
                    //大单位价格可设置为归属门店最优价
                    if (SysPara.BranchNo != "0000")
                    {
                        // For big units outside branch "0000", a branch price found here replaces
                        // item.big_saleprc, which the org_prc line just below then picks up.
                        var prc = BizPrice.SetMinBranchPrice(item, unitType + "S");
                        if (prc != null) item.big_saleprc = prc.item_prc;
                    }
                }
                else
                {
                    paenEx.unit = item.unit_no;
                }
                // The original price is chosen by item.unit_type, not by the unitType argument.
                paenEx.org_prc = item.unit_type == "B" ? item.big_saleprc : item.sale_prc;
                // Weighing runs only when the item was clicked, item_flag is "01", a scale is
                // configured, the unit is "A" and itemcs_flag is not "1".
                if (isClick && item.item_flag == "01" && isScales != "无电子秤_none" && unitType == "A" && item.itemcs_flag != "1")  //isClick  用于判断是否是电子秤项目
                {
                    // Closing the dialog with anything but OK abandons the add.
                    using (FrmScaleItem scaleItem = new FrmScaleItem(item, salePriceRet.Price.Value, oldkg))
                    if (scaleItem.ShowDialog() == DialogResult.OK)
                    {
                        // Continuous weighing on two specific scale models sets flag, so the row
                        // is also put into itemList at the end and counts toward the next oldkg.
                        if (isCon && (isScales == "大华ACS-A" || isScales == "PBX-OS2系列"))
                            flag = true;
                        // For a preset quantity between 0 and 1 the weighed amount must not exceed
                        // it, e.g. a preset of 0.5 accepts 0.4 but discards 0.6 by returning.
                        if (0m < item.item_qty && item.item_qty < 1)
                        {
                            if (scaleItem.deckg <= item.item_qty)
                            {
                                saleAMT = scaleItem.deAmt;
                                paenEx.item_qty = scaleItem.deckg;

                                // The doubling is logged with the amount before and after, e.g.
                                // 12.00 becomes 24.00.
                                if (str == "1")   //称重翻倍
                                {
                                    BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = String.Format("金额翻倍：由{0}金额 翻倍为：{1}", saleAMT, saleAMT * 2), oper_type = ((int)Opers.Scan).ToStringEx() });
                                    saleAMT = saleAMT * 2;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (item.item_qty >= 1)
                        {
                            // A preset quantity of 1 or more accepts any weight the dialog
                            // returns.
                            saleAMT = scaleItem.deAmt;
                            paenEx.item_qty = scaleItem.deckg;
                            if (str == "1")   //称重翻倍
                            {
                                BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = String.Format("金额翻倍：由{0}金额 翻倍为：{1}", saleAMT, saleAMT * 2), oper_type = ((int)Opers.Scan).ToStringEx() });
                                saleAMT = saleAMT * 2;
                            }
                        }
                        else
                        {
                            // A preset quantity of zero or less keeps the weighed amount and
                            // weight but forces both negative.
                            saleAMT = -Math.Abs(scaleItem.deAmt);
                            paenEx.item_qty = -Math.Abs(scaleItem.deckg);

                            if (str == "1")   //称重翻倍
                            {
                                BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = String.Format("金额翻倍：由{0}金额 翻倍为：{1}", saleAMT, saleAMT * 2), oper_type = ((int)Opers.Scan).ToStringEx() });
                                saleAMT = saleAMT * 2;
                            }
                        }

                    }
                    else
                    {
                        return;
                    }
                }
                else if (item.item_flag == "01" && str == "1" && item.itemcs_flag != "1")    //普通非称重的称重翻倍 
                {
                    // Non-weighed "01" items with doubling on get price × quantity × 2, e.g. 5.00
                    // × 1 × 2 = 10.00; this is also where a clicked "01" item lands when no scale
                    // is configured.
                    saleAMT = salePriceRet.Price.Value * item.item_qty * 2;
                }
                else if (item.item_flag == "03" && item.itemcs_flag != "1")  //金额的输入
                {
                    // Amount-entry items open the price dialog beside the item-detail panel's
                    // center; any result other than Yes disposes it and cancels.
                    FrmItemEdit frmitemEdit = new FrmItemEdit(OperType.输入金额, item, unitType);
                    frmitemEdit.Location = new System.Drawing.Point(pnlItemDetail.Location.X + pnlItemDetail.Width / 2, pnlItemDetail.Location.Y + pnlItemDetail.Height / 2 - frmitemEdit.Height / 2);
                    frmitemEdit.StartPosition = FormStartPosition.Manual;
                    frmitemEdit.Text = "输入价格";   
                    if (frmitemEdit.ShowDialog() != DialogResult.Yes)
                    {
                        frmitemEdit.Dispose();
                        
                        return;
                    }
                    // The dialog's value becomes the row's original price.
                    var g = frmitemEdit.Result;
                    frmitemEdit.Dispose();
                    paenEx.org_prc = g;
                    decimal oldJ = paenEx.itemInfo.sale_prc; //大小原价格
                    decimal oldW = paenEx.itemInfo.big_saleprc;  
                    
                    // The typed value is written into both the small and big sale price so
                    // GetSalePrice computes the member price from it; the two lines after it put
                    // back the saved originals.
                    paenEx.sale_prc = item.sale_prc = item.big_saleprc = paenEx.org_prc;   ////输入的原价
                    paenEx.sale_prc = BizPrice.GetSalePrice(item, unitType, vipData, 0).Price.ToDecimal();   //输入价格的 根据会员优惠价格重新计算
                    item.sale_prc =oldJ;     //还原大小原价
                    item.big_saleprc = oldW;
                    // The amount uses the row quantity, which for this branch is the unweighed
                    // item quantity.
                    saleAMT = paenEx.sale_prc * paenEx.item_qty;    //输入的价格计算
                    BizPrice.ChangePrice(paenEx, paenEx.sale_prc, false);   //默认得先改

                }
                // With money rounding mode "2" the amount is rounded by GetPosdecimal and the
                // difference saleAMT − posPrice is kept in round_amt, e.g. 10.37 rounded to 10.40
                // stores -0.03.
                if (isForMon == "2")
                {
                    decimal posPrice = BizPrice.GetPosdecimal(saleAMT);
                    if (posPrice != saleAMT)
                    {
                        paenEx.round_amt = saleAMT - posPrice;   //四舍五入
                    }

                    saleAMT = posPrice;
                    // A promotion-priced row is re-marked with SpecType "20" when rounding type is
                    // not "0".
                    if (!string.IsNullOrEmpty(salePriceRet.SaleType) && roundType != "0")
                    {
                        paenEx.SpecType = "20";
                    }

                }
                paenEx.sale_amt = saleAMT;



                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += saleItem_Click;
                // Double-click is wired only for rows with a nonzero item id that are not
                // itemcs_flag "1" items.
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += saleItem_DoubleClick;
                }
                // The new row goes at the end of the list, so listUserItem stays oldest first.
                listUserItem.Add(paenEx);


                pnlSaleDetail.Controls.Clear();
                // The accumulated quantity decides whether a quantity-break price exists; ret is
                // fetched only in that case, so it is only read when has is true.
                var qty = GetMoreQty(paenEx);
                SalePriceRet ret = new SalePriceRet();
                bool has = BizPrice.GetMoreNumPrice(item, unitType, qty);
                if (has)
                {
                    ret = BizPrice.GetSalePrice(item, unitType, vipData, qty);
                }

                // us walks the list from newest to oldest and gets Order from Count down to 1,
                // while Checked and Visible are set on listUserItem[i], so only the last-added row
                // ends up checked.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    var us = listUserItem[listUserItem.Count - i - 1];
                    us.Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }

                    // Rows at low index are hidden when (Count − i) × row height exceeds the panel
                    // height, e.g. row height 40, panel 200 and 7 rows hide the rows at index 0
                    // and 1 (280 and 240).
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        listUserItem[i].Visible = false;
                    }
                    //大小单位数量破价变更
                    if (has && us.itemInfo.item_id == item.item_id && us.unit_type == item.unit_type)
                    {
                        // Rows with zero price and amount, rows already on SpecType "30" or "31"
                        // promotions, and rows whose total was edited keep their prices.
                        var issex = us.sale_prc == 0 && us.sale_amt == 0;
                        var isexecutePromotion = us.SpecType == "31"
                            || us.SpecType == "30";

                        //特价促销优先
                        if (us.itemInfo != null && !isexecutePromotion && !issex && !us.IsChangeTotalPrice)
                        {
                            // A row is re-priced only downward, with its amount recomputed from
                            // its own quantity, e.g. 3 at 4.50 becomes 13.50.
                            if (us.sale_prc > ret.Price.ToDecimal())
                            {
                                us.sale_amt = ret.Price.ToDecimal() * us.item_qty;
                                us.sale_prc = ret.Price.ToDecimal();
                                us.round_amt = ret.roundAmt;
                                us.SpecSheet = ret.SaleSheet_no;
                                us.SpecType = ret.SaleType;
                                us.is_integral = ret.Is_integral;
                                us.itemInfo.is_integral = ret.Is_integral;
                            }
                        }
                    }
                    // Rows are added to the panel newest first.
                    pnlSaleDetail.Controls.Add(us);
                }

                // Only continuous-weighing rows are tracked in itemList.
                if (flag) itemList.Add(paenEx);   //添加电子称重

                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                #region 日志操作信息
                string operText = FrmCommon.GetScanItemOperText(item);
                BizLog.AddLog(new pos_log { item_id = item.item_id, sheet_no = sheetNo, oper_txt = operText, oper_type = ((int)Opers.Scan).ToStringEx() });
                #endregion

                #region 广告显示明细
                // The customer video line pads name, code, quantity, price and amount to fixed
                // widths of 40, 18, 6, 8 and 8, using the item's quantity and list price rather
                // than the computed row amount.
                if (setupSet.setupVideoSet.IsVideo)
                {
                    DJVideo vi = new DJVideo();
                    List<string> list = new List<string>();
                    string itemName = vi.PaddingRight(item.item_name, 40);

                    string bar2 = vi.PaddingRight(item.item_subno, 18);
                    string qty2 = vi.PaddingRight(item.item_qty.ToStringEx(), 6);
                    string price2 = vi.PaddingRight(item.sale_prc.ToString("F2"), 8);
                    string amt2 = vi.PaddingRight((item.item_qty * item.sale_prc).ToString("F2"), 8);
                    list.Add(itemName);
                    list.Add(bar2 + qty2 + price2 + amt2);
                    vi.SendVideoMsg(((int)Opers.Scan).ToStringEx(), list);
                }

                #endregion
                // Paging, totals and the item image are refreshed after the panel is rebuilt, and
                // the payment display is hidden.
                ShowLeftPagePanel(listUserItem.Count);
                StatisTotal();
                MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisplayImg(item.item_id.ToStringEx());
                if (this.panlPayDisplay.Visible) this.panlPayDisplay.Visible = false;
            }
            catch (Exception e)
            {
                // The error is logged and not shown to the operator.
                Log.Error(e);
            }

        }

        /// <summary>
        /// 显示屏 列表
        /// </summary>
        /// <returns></returns>
        private List<DisplayItemInfo> GetItemLst()
        {
            // Each row is inserted at index 0, so the list comes out in the reverse of the panel's
            // control order.
            List<DisplayItemInfo> itemLst = new List<DisplayItemInfo>();
            // The panel's controls are read through SafeInvoke so they are touched on the thread
            // that owns them.
            SafeInvoke(pnlSaleDetail, () =>
             {
                 foreach (UserItem tmp in pnlSaleDetail.Controls.OfType<UserItem>())
                 {
                     itemLst.Insert(0, GetDisplayItemInfo(tmp));
                 }
             });
            return itemLst;
        }
        /// <summary>
        /// 获取显示屏对象
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        private DisplayItemInfo GetDisplayItemInfo(UserItem tmp)
        {
            DisplayItemInfo itemInfo = new DisplayItemInfo();
            itemInfo.sort = tmp.Order;
            itemInfo.itemName = tmp.itemInfo.item_name;
            itemInfo.itemPrc = tmp.sale_prc.ToString("0.00");
            itemInfo.itemOrg = tmp.org_prc.ToString("0.00");
            // Member amount changes print the absolute value with a leading minus, e.g. a quantity
            // of -2 becomes "-2.000" and an amount of -7.5 becomes "-7.50".
            if (sellWay == SellWay.MemberAmountChange)
            {
                itemInfo.itemQty = "-" + Math.Abs(tmp.item_qty).ToString("0.000");
                itemInfo.itemAmt = "-" + Math.Abs(tmp.sale_amt).ToString("0.00");
            }
            else
            {
                // Quantities are formatted to three decimals and prices and amounts to two.
                itemInfo.itemQty = tmp.item_qty.ToString("0.000");
                itemInfo.itemAmt = tmp.sale_amt.ToString("0.00");
            }
            return itemInfo;
        }
        /// <summary>
        /// 提单交易
        /// </summary>
        /// <param name="item"></param>
        private void AddFetchSaleItem(pos_bi_item item, bool is_Integral)
        {
            // Builds a row from an order's stored figures; GetSalePrice serves only as the
            // zero-price check, and the row's price and amount come from real_prc and real_amt.
            try
            {
                // The payment display is hidden even when the zero-price check later rejects the
                // item.
                if (this.panlPayDisplay.Visible) this.panlPayDisplay.Visible = false;
                string unit_type = item.unit_type;
                paenEx = new UserItem(UserItem.Style.Ex, item);
                paenEx.pcNo = item.pcNo;
                paenEx.birthDate = item.birthDate;
                paenEx.validDate = item.validDate;
                SalePriceRet salePrice = BizPrice.GetSalePrice(item, unit_type, vipData, 0);

                if (salePrice.Price.Value == 0 && item.item_flag != "03")
                {
                    MessageBoxEx.Show(this, "价格未录入,不能销售！");
                    return;
                }

                // A null real_prc or real_amt throws here and is caught below, so the row is never
                // added.
                paenEx.sale_prc = item.real_prc.Value;
                paenEx.sale_amt = item.real_amt.Value;
                paenEx.SpecSheet = item.spec_sheet;
                paenEx.SpecType = item.spec_type;
                paenEx.org_prc = item.org_prc;
                if (SysPara.Trade == PosTrade.服装)
                {
                    paenEx.cmId = item.cm_id;
                    paenEx.cmName = item.cm_name;
                    paenEx.colorId = item.color_id;
                    paenEx.colorName = item.color_name;
                }

                paenEx.SaleMan = item.sale_man;
                // Looking up the sales person's name also updates the sales-person label on the
                // form.
                paenEx.SaleManName = lblSaleMan.Text = BizSysOper.GetSaleManName(item.sale_man);
                paenEx.is_integral = is_Integral;
                paenEx.item_qty = item.item_qty;
                // Unit "A" uses the small unit number; any other unit type uses the big unit
                // number.
                paenEx.unit = unit_type == "A" ? item.unit_no : item.maxunit_no;
                paenEx.unit_type = unit_type;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += saleItem_Click;
                string itemMemo = item.item_memo;
                paenEx.item_memo = itemMemo;
                // The row keeps the memo with its marker, and IsChangeTotalPrice then keeps the
                // quantity-break re-pricing in AddSaleItem from touching it; the marker is
                // stripped only from the item's memo.
                if (itemMemo.Contains("金额修改"))
                {
                    paenEx.IsChangeTotalPrice = true;
                    item.item_memo = itemMemo.Replace("金额修改", "");
                }
                else
                {
                    paenEx.IsChangeTotalPrice = false;
                }
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += saleItem_DoubleClick;
                }
                // The panel is not redrawn here; AfterAddFetchSaleItem does that once all items
                // are added.
                listUserItem.Add(paenEx);
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

        }
        /// <summary>
        /// 提单后显示项目
        /// </summary>
        private void AfterAddFetchSaleItem()
        {
            // Runs the redraw through SafeInvoke on the form so the panel is touched on its own
            // thread.
            SafeInvoke(this, () =>
            {
                AfterAddFetchSaleItemEx();
            });
        }
        /// <summary>
        /// 提单后显示项目
        /// </summary>
        private void AfterAddFetchSaleItemEx()
        {
            // Unlike AddSaleItem, this redraw applies no quantity-break re-pricing and adds
            // controls by listUserItem[listCount − i], newest first.
            pnlSaleDetail.Controls.Clear();
            int listCount = listUserItem.Count - 1;
            for (int i = 0; i < listUserItem.Count; i++)
            {
                listUserItem[listCount - i].Order = listUserItem.Count - i;
                // Only the last row in the list, the newest, is checked.
                listUserItem[i].Checked = listCount == i;
                // The same height rule as in AddSaleItem hides the rows at low index when they
                // would overflow the panel.
                if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                {
                    listUserItem[i].Visible = false;
                }
                pnlSaleDetail.Controls.Add(listUserItem[listCount - i]);
            }

            // The detail area shows paenEx, the row built last by AddFetchSaleItem.
            SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
            ShowLeftPagePanel(listUserItem.Count);
            StatisTotal();
        }
        /// <summary>
        /// 提单交易
        /// </summary>
        /// <param name="item"></param>
        private void AddFetchSaleItem_20260128(pos_bi_item item, bool is_Integral)
        {
            // Performs the same steps as AddFetchSaleItem and then redraws directly instead of
            // through SafeInvoke, so it touches the controls on the calling thread.
            try
            {
                if (this.panlPayDisplay.Visible) this.panlPayDisplay.Visible = false;
                string unit_type = item.unit_type;
                paenEx = new UserItem(UserItem.Style.Ex, item);
                paenEx.pcNo = item.pcNo;
                paenEx.birthDate = item.birthDate;
                paenEx.validDate = item.validDate;
                SalePriceRet salePrice = BizPrice.GetSalePrice(item, unit_type, vipData, 0);

                if (salePrice.Price.Value == 0 && item.item_flag != "03")
                {
                    MessageBoxEx.Show(this, "价格未录入,不能销售！");
                    return;
                }

                paenEx.sale_prc = item.real_prc.Value;
                paenEx.sale_amt = item.real_amt.Value;
                paenEx.SpecSheet = item.spec_sheet;
                paenEx.SpecType = item.spec_type;
                paenEx.org_prc = item.org_prc;
                if (SysPara.Trade == PosTrade.服装)
                {
                    paenEx.cmId = item.cm_id;
                    paenEx.cmName = item.cm_name;
                    paenEx.colorId = item.color_id;
                    paenEx.colorName = item.color_name;
                }

                paenEx.SaleMan = item.sale_man;
                paenEx.SaleManName = lblSaleMan.Text = BizSysOper.GetSaleManName(item.sale_man);
                paenEx.is_integral = is_Integral;
                paenEx.item_qty = item.item_qty;
                paenEx.unit = unit_type == "A" ? item.unit_no : item.maxunit_no;
                paenEx.unit_type = unit_type;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.Width = pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += saleItem_Click;
                string itemMemo = item.item_memo;
                paenEx.item_memo = itemMemo;
                if (itemMemo.Contains("金额修改"))
                {
                    paenEx.IsChangeTotalPrice = true;
                    item.item_memo = itemMemo.Replace("金额修改", "");
                }
                else
                {
                    paenEx.IsChangeTotalPrice = false;
                }
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += saleItem_DoubleClick;
                }
                listUserItem.Add(paenEx);


                // The panel is rebuilt right after each single item, with the same ordering, check
                // and hide rules as AfterAddFetchSaleItemEx.
                pnlSaleDetail.Controls.Clear();
                int listCount = listUserItem.Count - 1;
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    listUserItem[listCount - i].Order = listUserItem.Count - i;
                    listUserItem[i].Checked = listCount == i;
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        listUserItem[i].Visible = false;
                    }
                    pnlSaleDetail.Controls.Add(listUserItem[listCount - i]);
                }

                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                ShowLeftPagePanel(listUserItem.Count);
                StatisTotal();
            }
            catch (Exception e)
            {
                Log.Error(e);
            }

        }

        #region 项目点击事件
        /// <summary>
        /// 销售项目面板的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saleItem_Click(object sender, EventArgs e)
        {
            // The clicked row becomes paenEx, so later actions that read paenEx act on it.
            paenEx = (UserItem)sender;
            SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
            //新增销售员控制
            string supItem = BizSystem.GetValue(SysIds.PosMustInputToItem);
            string imputItem = BizSystem.GetValue(SysIds.PosMustInputItemNo);
            // The label switches to the row's sales person only when either sales-person setting
            // is "1".
            if (supItem == "1" || imputItem == "1")
            {
                this.lblSaleMan.Text = ((UserItem)sender).SaleManName;
            }
        }
        #endregion
    }


}
