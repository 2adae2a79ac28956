/*
 * Adds one line to the current food-service sale. It prices the item, checks that price, and may
 * ask for a salesperson, a scale weight or a new price. It then builds a UserItemFood row,
 * rebuilds the sale-detail panel and refreshes totals and the customer displays. Several form
 * fields carry state across the steps: paenEx (the row being built), listUserItemFood, itemList,
 * oldkg and pnlSaleDetail. A limited-quantity promotion can cap the quantity; the method then
 * calls itself again for the remainder. The finally block puts the caller's item.item_qty back
 * after a capped or scanned entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Tools;
using MILELOR.Pay;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ShopMall;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : Form
    {
        /// <summary>
        /// 行业餐饮商品列表
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unitType"></param>
        /// <param name="selltype"></param>
        /// <param name="isClick"></param>
        /// <param name="saleQty"></param>
        /// <param name="colorcm"></param>
        /// <param name="scanshop"></param>
        /// <param name="reFresh"></param>
        /// <param name="needConWeight"></param>
        /// <param name="EditPrice"></param>
        /// <param name="memo"></param>
        /// <param name="saleMan"></param>
        /// <param name="saleManName"></param>
        private void AddSpecSaleItem(bi_item item, string unitType,  SellWay selltype, bool isClick, decimal saleQty, bi_itemcolorcm colorcm = null, bool scanshop = false, bool reFresh = false, bool needConWeight = false, decimal? EditPrice = 0, string memo = "", string saleMan = "", string saleManName = "")
        {
            // Quantity that the limited-quantity promotion allows on this line. The quantity left
            // over for the split line is o_saleQty minus this value.
            decimal old_qty = 0;
            // Set when the promotion capped the quantity. It triggers the recursive call for the
            // remainder, and the finally block uses it to restore the caller's quantity.
            bool isSplitLimit = false;
            decimal o_qty = 0;
            decimal o_prc = 0;
            // Scanned quantity, captured after the return-sign flip, so every later restore puts
            // back the signed original.
            decimal o_saleQty = 0;
            try
            {
                // Starts from the caller's flag and may be switched on after weighing. When true
                // at the end, the new row is also added to itemList.
                bool onceTwo = needConWeight;
                // oldkg is the sum of quantities already in itemList, passed to the scale dialog.
                // For example, entries of 0.5 and 0.3 give oldkg 0.8.
                if (itemList == null || itemList.Count == 0)
                    oldkg = 0;
                else
                    oldkg = itemList.Sum(t => t.item_qty);

                // When eleIsDouPrice is "1" and elebarCodeType is not "07", every weighed amount
                // and quantity below is doubled.
                string eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice");
                string elebarCodeType = BizSystem.GetValue("elebarCodeType");
                string ElectronicScales = SysPara.Instance.SelScaleShow.scalgeName;
                // An empty scale name is replaced with a sentinel, and the weighing branch
                // compares against that sentinel to skip the scale dialog.
                if (string.IsNullOrEmpty(ElectronicScales))
                {
                    ElectronicScales = "无电子秤_none";
                }

                // Defaults that the Product path relies on, since that path only sets Price.
                SalePriceRet spr = new SalePriceRet();
                SpecLevelResult retSpec = new SpecLevelResult();
               
                decimal sale_amt;
                string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");
                string moneyround = BizSystem.GetValue("moneyround");
                bool IsConWeight = SysPara.Instance.SelScaleShow.IsConWeight;
                // The row holds a copy of the item. Later price restores write to both item and
                // tItem so the copy keeps the caller's base prices.
                bi_item tItem = this.CopyEntity<bi_item>(item);
                paenEx = new UserItemFood(UserItemFood.Style.FARTWO, tItem);     //新建保存明细的商品对象
                // Uses the form-level sellWay, not the selltype parameter. In return mode the
                // quantity is forced negative on both objects, so 2 becomes -2 and every amount
                // derived from it is negative.
                if (sellWay == SellWay.Return)
                {
                    item.item_qty = -Math.Abs(item.item_qty);
                    tItem.item_qty = -Math.Abs(item.item_qty);
                }
                // Snapshots are taken here because the promotion and weighing steps overwrite
                // item.item_qty.
                old_qty = item.item_qty;
                o_prc = item.sale_prc;
                o_saleQty = item.item_qty;
                string posMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo");
               
                // A salesperson is required by setting and the caller passed none. The user must
                // first pass the authorization check keyed by the dialog's Tag and then confirm
                // the dialog. A failure or a cancel returns before any row is created.
                if (posMustInputItemNo == "1" && string.IsNullOrEmpty(saleMan))
                {
                    using (FrmSaleMan ft1 = new FrmSaleMan())
                    {
                        bool authOk = false;
                        authOk = AuthOper.Authorized(Utils.ToStringEx(ft1.Tag).ToLower());
                        if (!authOk) {
                            return;
                        }
                        ft1.TopMost = true;
                        if (ft1.ShowDialog() == DialogResult.OK)
                        {
                            this.lblSaleMan.Text = paenEx.SaleManName = ft1.saleManName;
                            paenEx.SaleMan = ft1.saleMan;
                            // The log text names the item sub-number, or the colour-code barcode
                            // when trading as apparel and a colorcm was given.
                            string Temp = string.Format("商品货号：{0}", item.item_subno);
                            if (SysPara.Trade == PosTrade.Apparel)
                            {
                                if (colorcm != null)
                                {
                                    Temp = string.Format("商品色码：{0}", colorcm.colorcm_bar);
                                }
                            }
                            BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.SaleMan), oper_txt = string.Format("{2}，营业员编号：{0}，姓名：{1}", ft1.saleMan, ft1.saleManName, Temp) });
                            // When the customer display is enabled, the salesperson message is
                            // centred to 40 characters before it is sent.
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo dJVideo =new DJVideo();
                                string os = string.Format("{2}，输入营业员,编号:{0}，姓名:{1}", ft1.saleMan, ft1.saleManName, Temp);
                                os = dJVideo.PaddingCenter(os, 40);
                                List<string> lists = new List<string>();
                                lists.Add(os);
                                dJVideo.SendVideoMsg(Utils.ToStringEx((int)LogType.SaleMan), lists);
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                // A salesperson passed in by the caller skips the dialog and goes straight onto
                // the row.
                if (!string.IsNullOrEmpty(saleMan))
                {
                    paenEx.SaleMan = saleMan;
                    paenEx.SaleManName = saleManName;
                }

               
                // Every sell way except Product goes through promotion pricing and checks; Product
                // takes item.sale_prc as it is.
                if (SellWay.Product != selltype)
                {
                    // On a refresh with a non-zero edited price, pricing starts from that edited
                    // price. Otherwise the normal member or promotion price is used.
                    if (reFresh && EditPrice != 0 && EditPrice.HasValue)
                    {
                        spr = BizPrice.GetSalePriceNew(item,unitType,  vipType, isIntegral, 0, vipInfo, EditPrice);
                    }
                    else
                    {
                        spr = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, 0, vipInfo); //显示价格
                    }
                    // A zero price stops the sale, except for item_flag "03", whose price is
                    // entered in the dialog further down.
                    if (spr.Price.Value == 0 && item.item_flag != "03")
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！", "", false);
                        return;
                    }
                    //限量促销

                    if (spr.Limit_Type == 1 && spr.Limit_Qty > 0 && item.item_flag != "03")
                    {
                        old_qty = GetSpecAny(spr, unitType,item ,paenEx);
                        if (old_qty != item.item_qty)
                        {
                            isSplitLimit = true;
                            item.item_qty = old_qty;
                            saleQty = old_qty;
                        }
                        
                        // Base price in the chosen unit: unit A uses sale_prc, unit B uses
                        // sale_prc times unit_factor. With 2.00 and a factor of 12, that gives
                        // 24.00.
                        decimal price = 0;
                        //其他促销活动大价格<=>限量促销大价格
                        //不能用其他活动的大价格
                        if (unitType == "A")
                        {
                            price = item.sale_prc;
                        }
                        else if (unitType == "B")
                        {
                            price = item.sale_prc * item.unit_factor;
                        }
                        // An item carrying sale_oldPrc keeps it as its price, such as a split line
                        // whose price was set from the scale dialog. This applies only when that
                        // value differs from the promotion price, the promotion price differs from
                        // the base price, and this is not a refresh.
                        if (item.sale_oldPrc != 0 && ((item.sale_oldPrc != spr.Price && spr.Price != price)) && price != 0 && !reFresh)
                        {
                            spr.Price = item.sale_oldPrc;
                        }

                    }
                    // Quantity-tier pricing applies only to unit A items with zk_flag "1", and
                    // only when no limited-quantity promotion is active.
                    if (unitType == "A" && item.zk_flag == "1" && (spr.Limit_Qty <= 0 || spr.Limit_Type != 1))
                    {
                        retSpec = BizPrice.GetSpecLevelPrice(item);
                        if (retSpec != null && retSpec.SpecLevels != null)
                        {
                            // The tier calculation starts from the plain sale price, or from the
                            // member price when a VIP type is set and no promotion type was
                            // returned.
                            decimal realSalePrice = item.sale_prc;
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(spr.SaleType))
                            {
                                realSalePrice = spr.Price.Value;
                            }
                            // The tier price is used only if it is lower. For example, a price of
                            // 10 with a tier price of 9 becomes 9, marked with type "60".
                            decimal specPrice = BizCommon.GetSpecLevelPrice(retSpec.SpecLevels, realSalePrice, saleQty, item.sale_prc);
                            //获取商品定量折扣价
                            if (specPrice < spr.Price.Value)
                            {
                                spr.Price = specPrice;
                                spr.SaleType = "60";
                            }
                        }
                    }
                    // For itemcs_flag "1" the amount is the price itself, not price times
                    // quantity. In return mode it is made negative.
                    if (item.itemcs_flag == "1")
                    {
                        sale_amt = spr.Price.Value;
                        if (sellWay == SellWay.Return)
                        {
                            sale_amt = -1 * Math.Abs(sale_amt);
                        }
                    }
                    else
                    {
                        // For example, a price of 8 times a quantity of 3 gives 24, or -24 in
                        // return mode because the quantity was already negated.
                        sale_amt = spr.Price.Value * item.item_qty;
                    }

                    #region 套餐不需要验证
                    if (sellWay != SellWay.Return && item.itemcs_flag != "1") //套餐不需要验证
                    {
                        // The below-cost check receives the line total normally, but the unit
                        // price under a limited promotion or on refresh. The cost price follows
                        // item.unit_type, using big_inprc for "B".
                        decimal priceA = sale_amt;
                        if ((spr.Limit_Type == 1 && spr.Limit_Qty > 0) || reFresh)
                        {
                            priceA = spr.Price.Value;
                        }
                        Result r = BizPrice.SalePriceLessInPrice(item.item_id, item.unit_type == "B" ? item.big_inprc : item.in_prc, unitType, spr, priceA);
                        // A failed check blocks only items with item_flag "00". A message returned
                        // alongside a pass asks Yes/No, and No abandons the line.
                        if (!r.bResult && item.item_flag == "00")         //如果销售价低于进价
                        {
                            MessageBoxEx.Show(r.errMsg, "", false);
                            return;
                        }

                        if (!string.IsNullOrEmpty(r.errMsg) && item.item_flag == "00")
                        {
                            DialogResult result = MessageBoxEx.Show(this, r.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (result == DialogResult.No)  //用户选择中止售信
                            {
                                return;
                            }
                        }
                        // The minimum price is scaled to the big unit. With a minimum of 1.50 and
                        // a factor of 10 the limit is 15.00, so a price of 14.00 is refused. Flag
                        // "03" is exempt here and checked after price entry instead.
                        decimal lowSalePrice = 0;
                        if (unitType == "A") lowSalePrice = item.lowsale_prc;
                        else if (unitType == "B") lowSalePrice = item.lowsale_prc * item.unit_factor;
                        if (spr.Price.Value < lowSalePrice && lowSalePrice > 0 && item.item_flag != "03")
                        {
                            MessageBoxEx.Show("不能低于最低售价", "", false);
                            return;
                        }
                    }
                    #endregion
                }
                else
                {
                    // The Product sell way uses the item's own price with no promotion or
                    // validation.
                    spr.Price = item.sale_prc;
                    if (item.itemcs_flag == "1")
                    {
                        sale_amt = spr.Price.Value;
                    }
                    else
                    {
                        sale_amt = spr.Price.Value * item.item_qty;
                    }
                }

                // Copies the pricing result onto the row. Type "40" stores the item's master_id as
                // the promotion sheet; other types store the promotion sheet number.
                paenEx.round_amt = spr.roundAmt;
                paenEx.sale_prc = spr.Price.Value;
                if (spr.SaleType == "40")
                {
                    paenEx.SpecSheet = Utils.ToStringEx(item.master_id);
                }
                else
                {
                    paenEx.SpecSheet = spr.SaleSheet_no;
                }
                paenEx.SpecType = spr.SaleType;
                paenEx.is_integral = spr.Is_integral;
                paenEx.item_qty = item.item_qty;
                // For the big unit, chain branches (BranchNo not "0000") fetch a branch price with
                // type "BS". A success overwrites item.big_saleprc. The original price falls back
                // to sale_prc times unit_factor when big_saleprc is 0.
                if (unitType == "B") //提供给打印小票商品数量显示（大单位）
                {
                    paenEx.unit = item.maxunit_no;

                    if (SysPara.BranchNo != "0000") //连锁线下获取本店铺商品大单位价格
                    {
                        SalePriceRet sprBranch;
                        sprBranch = BizPrice.GetbranchPrice(item, unitType + "S");    //1 - 大单位会员价 ；2 - 大单位批发价；3 - 大单位促销价
                        if (sprBranch.bResult)
                        {
                            item.big_saleprc = sprBranch.Price.Value;
                        }
                    }

                    paenEx.org_prc = item.big_saleprc == 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                  
                }
                else
                {
                    paenEx.unit = item.unit_no;
                    paenEx.org_prc = item.sale_prc;
                }

                //电子称计量
                if (isClick && item.item_flag == "01" && ElectronicScales != "无电子秤_none" && unitType == "A" && item.itemcs_flag != "1")
                {
                    // The scale dialog opens only on a click, for item_flag "01", unit A, not
                    // itemcs_flag "1", and only when a scale is configured. Cancelling it abandons
                    // the line.
                    using (FrmScaleItem ft = new FrmScaleItem(item, spr.Price.Value, oldkg))
                    {
                    DialogResult fr = ft.ShowDialog();
                    if (fr == DialogResult.OK)
                    {
                        // Continuous weighing on the two named scale models marks the row for
                        // itemList, so its weight counts toward oldkg next time.
                        if (IsConWeight && (ElectronicScales == "大华ACS-A" || ElectronicScales == "PBX-OS2系列"))
                            onceTwo = true;
                        Log.WriteDebug("读取后的重量:" + ft.deckg);
                        // Branches on the pre-set quantity. Between 0 and 1, a reading is accepted
                        // only if it does not exceed that quantity, or a limit promotion applies.
                        // From 1 up, any reading is accepted. Zero or below (returns), the reading
                        // is negated. For example, a preset of 0.5 accepts 0.4 and rejects 0.6.
                        if (0 < item.item_qty && item.item_qty < 1)
                        {
                            if (ft.deckg <= item.item_qty || (spr.Limit_Qty > 0 && spr.Limit_Type == 1))
                            {
                                sale_amt = ft.deAmt;
                                paenEx.item_qty = ft.deckg;

                                // Doubling example: 0.4 kg for 6.00 becomes 0.8 kg for 12.00, and
                                // the original amount is logged first.
                                if (eleIsDouPrice == "1" && elebarCodeType != "07")
                                {
                                    BizLog.AddLog(new pos_log() { item_id = item.item_id, oper_txt = string.Format("金额翻倍：由{0}金额 翻倍为：{1}", sale_amt, sale_amt * 2), oper_type = Utils.ToStringEx((int)LogType.Input), sheet_no = sheetNo });
                                    sale_amt *= 2;
                                    paenEx.item_qty = paenEx.item_qty * 2;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (item.item_qty >= 1)
                        {
                            sale_amt = ft.deAmt;
                            paenEx.item_qty = ft.deckg;

                            if (eleIsDouPrice == "1" && elebarCodeType != "07")
                            {
                                BizLog.AddLog(new pos_log() { item_id = item.item_id, oper_txt = string.Format("金额翻倍：由{0}金额 翻倍为：{1}", sale_amt, sale_amt * 2), oper_type = Utils.ToStringEx((int)LogType.Input), sheet_no = sheetNo });
                                sale_amt *= 2;
                                paenEx.item_qty = paenEx.item_qty * 2;
                            }
                        }
                        else
                        {
                            sale_amt = -Math.Abs(ft.deAmt);
                            paenEx.item_qty = -Math.Abs(ft.deckg);

                            if (eleIsDouPrice == "1" && elebarCodeType != "07")
                            {
                                BizLog.AddLog(new pos_log() { item_id = item.item_id, oper_txt = string.Format("金额翻倍：由{0}金额 翻倍为：{1}", sale_amt, sale_amt * 2), oper_type = Utils.ToStringEx((int)LogType.Input), sheet_no = sheetNo });
                                sale_amt *= 2;
                                paenEx.item_qty = paenEx.item_qty * 2;
                            }
                        }
                        //改价
                        if (spr.Price.Value != ft.dprice)
                        {
                            // A price changed in the scale dialog replaces the row price and is
                            // logged as a price change.
                            paenEx.sale_prc = ft.dprice;
                            BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)LogType.ChangPrc), oper_txt = string.Format("改价为：{0} ，原价：{1}", ft.dprice, spr.Price.Value), item_id = item.item_id, sheet_no = sheetNo });
                        }
                        //条码销售，限时特价搜索明细
                        if (spr.Limit_Qty > 0 && spr.Limit_Type == 1)
                        {
                            // Under a limit promotion the weighed line is rebuilt. The caller's
                            // quantity is restored and a copy is made with the weighed quantity,
                            // the original price and the dialog price as sale_oldPrc. That copy is
                            // re-added with isClick false so the dialog is not reopened. Returning
                            // here drops the current paenEx before it is listed.
                            item.item_qty = o_saleQty;
                            bi_item tItem3 = this.CopyEntity<bi_item>(item);
                            tItem3.haveSpec = false;
                            tItem3.item_qty = paenEx.item_qty;
                            tItem3.sale_prc = o_prc;
                            tItem3.sale_oldPrc = ft.dprice;
                            this.AddSpecSaleItem(tItem3, unitType, selltype, false, tItem3.item_qty, colorcm, scanshop, false, onceTwo, 0, memo, saleMan, saleManName);
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                    }
                }
                else if (item.item_flag == "01" && eleIsDouPrice == "1" && item.itemcs_flag != "1")
                {
                    // Flag "01" items not weighed through the dialog are priced as price times
                    // quantity when doubling is configured.
                    sale_amt = spr.Price.Value * item.item_qty;
                }
                else if (item.item_flag == "03" && item.itemcs_flag != "1")
                {
                    //修改散装标准商品重量价格
                    if (reFresh)
                    {
                        //保存原价
                        decimal pricetemp = item.sale_prc;
                        // The refresh path for flag "03" saves the base prices so they can be
                        // restored after pricing from the stored entered price.
                        decimal pricetemp2 = item.big_saleprc;

                        //改成旧价格
                        paenEx.sale_prc = paenEx.org_prc = item.sale_prc = item.big_saleprc = item.sale_oldPrc;
                        // Pricing is rerun without integral against sale_oldPrc as the base, so
                        // member and promotion rules apply to the previously entered price.
                        paenEx.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(item, unitType, vipType, false, 0, vipInfo).Price);
                        BizPrice.ChangePrice(paenEx, paenEx.sale_prc);

                        sale_amt = paenEx.sale_prc * item.item_qty;
                        // The saved prices go back onto both item and tItem, leaving the caller's
                        // object unchanged apart from quantity handling.
                        item.sale_prc = pricetemp;
                        tItem.sale_prc = pricetemp;
                        item.big_saleprc = pricetemp2;
                        tItem.big_saleprc = pricetemp2;
                    }
                    else
                    {
                        // The price dialog is placed at the centre of the item-info panel. Only
                        // Yes continues; anything else abandons the line.
                        using (FrmItemEdit ft = new FrmItemEdit(OperType.UpPrice, item, unitType))
                        {
                        ft.Location = new Point(this.pnlItemInfo.Location.X + this.pnlItemInfo.Width / 2, this.pnlItemInfo.Location.Y + this.pnlItemInfo.Height / 2 - ft.Height / 2);
                        ft.StartPosition = FormStartPosition.Manual;
                        if (ft.ShowDialog() == DialogResult.Yes)
                        {
                            decimal p = ft.Result;
                            decimal lowSalePrice = 0;
                            if (unitType == "A") lowSalePrice = item.lowsale_prc;
                            else if (unitType == "B") lowSalePrice = item.lowsale_prc * item.unit_factor;
                            // The entered price is checked against the minimum scaled to the unit,
                            // like the earlier check.
                            if (p < lowSalePrice && lowSalePrice > 0)
                            {
                                MessageBoxEx.Show("不能低于最低售价", "", false);
                                return;
                            }
                            // The entered price becomes the row's original price.
                            paenEx.org_prc = p;

                            //保存原价
                            decimal pricetemp = paenEx.itemInfo.sale_prc;
                            decimal pricetemp2 = paenEx.itemInfo.big_saleprc;

                            // The base prices are set to the entered price just long enough for
                            // GetSalePrice to derive the final price, then restored.
                            paenEx.sale_prc = item.sale_prc = item.big_saleprc = paenEx.org_prc;
                            paenEx.sale_prc = Utils.ToDecimal(BizPrice.GetSalePrice(item, unitType, vipType, false, 0, vipInfo).Price);

                            item.sale_prc = pricetemp;
                            tItem.sale_prc = pricetemp;
                            item.big_saleprc = pricetemp2;
                            tItem.big_saleprc = pricetemp2;

                            // sale_oldPrc keeps the entered price, which a later refresh reads as
                            // its base.
                            item.sale_oldPrc = p;
                            tItem.sale_oldPrc = p;

                            // The amount uses the row quantity, which was copied from
                            // item.item_qty earlier.
                            sale_amt = paenEx.sale_prc * paenEx.item_qty;
                            BizPrice.ChangePrice(paenEx, paenEx.sale_prc);
                        }
                        else
                        {
                            return;
                        }
                        }
                    }
                }

                // Mode "2" rounds the amount via GetPosdecimal and records the difference as
                // round_amt, replacing the promotion's value. For example, if 12.346 becomes
                // 12.35, round_amt is -0.004. A promoted line is retyped "20" unless moneyround is
                // "0".
                if (IsMoneyRudPriceAmt == "2")     //两位四舍五入
                {
                    decimal posM0 = BizPrice.GetPosdecimal(sale_amt);
                    //当金额减免结尾为0 代表 四舍五入 改成减免0
                    if (posM0 != sale_amt)
                    {
                        paenEx.round_amt = sale_amt - posM0;
                        if (!string.IsNullOrEmpty(spr.SaleType) && moneyround != "0")
                        {
                            paenEx.SpecType = "20";
                        }
                    }
                    sale_amt = posM0;
                }

              
                // Final row fields: memo, scan flag, amount, unit, colours and layout.
                paenEx.item_demo = memo;
                paenEx.scanWeight = scanshop;
                paenEx.sale_amt = sale_amt;
                paenEx.unit_type = unitType;
                paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);//#F2E9E6
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);//#FAEAC8
                paenEx.Width = this.pnlSaleDetail.Width;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                // Every row can be selected by click.
                paenEx.Click += new EventHandler(saleItem_Click);     //添加 单击选择商品事件
                // Double-click quantity editing is attached only to rows with a real item_id that
                // are not itemcs_flag "1".
                if (item.item_id != 0 && item.itemcs_flag != "1")    //临时商品没有双击更改数量
                {
                    paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick); //添加双击 改变数量的事件
                }
             
                // The row joins the list first, and the panel is then rebuilt from the whole list.
                listUserItemFood.Add(paenEx);

                #region 多品规信息组合
                // n is the total quantity of this item and unit across the sale. When a
                // multi-quantity price applies at n, spr1 holds the price for that total.
                this.pnlSaleDetail.Controls.Clear();
                decimal n = GetMoreQty(paenEx);//销售明细里相同商品/单位客户多品规数量总和
                SalePriceRet spr1 = new SalePriceRet();
                bool isM = BizPrice.GetMoreNumPrice(item, unitType, n);
                if (isM)
                {
                    spr1 = BizPrice.GetSalePrice(item, unitType, vipType, isIntegral, n, vipInfo);
                }
                // Rows are added to the panel newest first and numbered so the newest gets the
                // highest Order. Only the last list element, the newest, stays checked. Rows
                // indexed from the front are hidden when (count - i) times row height exceeds the
                // panel; with 10 rows of 40 px and a 300 px panel, indexes 0 to 2 are hidden.
                for (int i = 0; i < listUserItemFood.Count; i++)
                {
                    UserItemFood it = listUserItemFood[listUserItemFood.Count - i - 1];
                    it.Order = listUserItemFood.Count - i;
                    if (listUserItemFood.Count - 1 == i)
                    {
                        listUserItemFood[i].Checked = true;
                    }
                    else
                    {
                        listUserItemFood[i].Checked = false;
                    }
                    if ((listUserItemFood.Count - i) * paenEx.Height > this.pnlSaleDetail.Height)
                    {
                        pnlPage.Visible = true;
                        listUserItemFood[i].Visible = false;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }
                    //多品规价格
                    if (isM)
                    {
                        // The multi-quantity price reaches only earlier rows of the same item and
                        // unit. It skips return mode, limit promotions, types "30"/"31", rows with
                        // zero price and amount, and rows whose total was changed by hand.
                        if (it.itemInfo.item_id == item.item_id && it.unit_type == item.unit_type && (sellWay != SellWay.Return) && !(spr.Limit_Qty > 0 && spr.Limit_Type == 1))
                        {
                            bool isChangePrice = it.sale_prc == 0 && it.sale_amt == 0;
                            bool isSpec = it.SpecType == "31" || it.SpecType == "30";
                            if (it.itemInfo != null && !isSpec && !isChangePrice && !it.IsChangeTotalPrice)
                            {
                                // The price is only ever lowered. A row at 10 with spr1 at 9 and
                                // quantity 2 becomes 18.
                                if (it.sale_prc > Utils.ToDecimal(spr1.Price))
                                {
                                    it.sale_amt = Utils.ToDecimal(spr1.Price) * it.item_qty;
                                    it.sale_prc = Utils.ToDecimal(spr1.Price);
                                    it.round_amt = spr1.roundAmt;
                                    it.SpecSheet = spr1.SaleSheet_no;
                                    it.SpecType = spr1.SaleType;
                                    it.is_integral = spr1.Is_integral;
                                    it.itemInfo.is_integral = spr1.Is_integral ? "1" : "0";
                                }
                            }
                        }
                    }
                    this.pnlSaleDetail.Controls.Add(it);
                }

                #endregion

                // Rows marked for continuous weighing are remembered in itemList, which feeds
                // oldkg on the next call.
                if (onceTwo)
                    itemList.Add(paenEx);

                // Final pager visibility depends on the total row count, whatever the loop left it
                // as.
                if (listUserItemFood.Count * paenEx.Height > this.pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }
                // Shows the item details and logs the scan with its barcode.
                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                BizLog.AddLog(new pos_log() { item_id = item.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，条码为：" + item.item_barcode, oper_type = Utils.ToStringEx((int)LogType.Input) });
                //客显
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    // The customer display gets two padded lines: the name in 40 characters, then
                    // code 18, quantity 6, price 8 and amount 8.
                    DJVideo dJVideo = new DJVideo();
                    List<string> lists = new List<string>();
                    string itemName = dJVideo.PaddingRight(item.item_name, 40);
                    string itemCode = dJVideo.PaddingRight(item.item_subno, 18);
                    string itemQty = dJVideo.PaddingRight(Utils.ToStringEx(paenEx.item_qty), 6);
                    string itemPrice = dJVideo.PaddingRight(paenEx.sale_prc.ToString("F2"), 8);
                    string itemAmt = dJVideo.PaddingRight(paenEx.sale_amt.ToString("F2"), 8);
                    lists.Add(itemName);
                    lists.Add(itemCode + itemQty + itemPrice + itemAmt);
                    dJVideo.SendVideoMsg(Utils.ToStringEx((int)LogType.Input), lists);
                }
                //最后统计总计
                StatisTotal();

                //显示商品图片
                MILELOR.Cloud.POS.Pub.ShowDisplay.ShowDisplayImg(Utils.ToStringEx(item.item_id));
                // Adding an item hides the payment panel.
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;

                // Adds the quantity the limit did not allow as a separate line at the original
                // price, with sale_oldPrc cleared and no dialogs. For example, 5 scanned with 3
                // allowed adds 2, and that call may split again if the limit still applies.
                if (isSplitLimit)//限量拆分记录
                {
                    //输入日志
                    Log.WriteDebug(typeof(FrmMainFood), "开始限量促销拆分。品名:" + item.item_name + ",原数量:" + o_saleQty + ",拆分数量:" + paenEx.item_qty + ",拆分后单价:" + paenEx.sale_prc + ",拆分后价格:" + paenEx.sale_amt);
                    // The flag is cleared and the quantity restored before recursing, so the
                    // finally block has nothing left to undo.
                    isSplitLimit = false;
                    item.item_qty = o_saleQty;
                    bi_item tItem2 = this.CopyEntity<bi_item>(item);
                    tItem2.haveSpec = false;
                    tItem2.item_qty = o_saleQty - old_qty;
                    tItem2.sale_prc = o_prc;
                    tItem2.sale_oldPrc = 0;
                    this.AddSpecSaleItem(tItem2, unitType, selltype, false, tItem2.item_qty, colorcm, scanshop, reFresh, needConWeight, 0, memo, saleMan, saleManName);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown. Any row already added before the failure
                // stays in the sale.
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            finally
            {
                // On an early return or exception after a split was flagged, the caller's item
                // gets back its original quantity rather than the capped one.
                if (isSplitLimit)
                {
                    isSplitLimit = false;
                    item.item_qty = o_saleQty;
                }
                // After scanned entries of flag "01" items, the caller's item quantity is reset to
                // 1.
                if (scanshop && item.item_flag == "01")
                {
                    item.item_qty = 1;
                }
            }

        }

    
    }
}
