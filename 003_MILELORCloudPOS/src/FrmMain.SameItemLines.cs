/*
 * Adds a scanned or clicked item to the sale rows held as UserItem controls in pnlSaleDetail.
 * itemInfo_LS handles the general case, and itemInfo_FZ handles rows that are also keyed by
 * counter number (pcNo), color and size ids. When the ScanItemAdd setting is "1" and the caller's
 * flag is set, both first try to merge into a matching row through ExistsSaleList or
 * ExistsSaleListFZ, which raise that row's quantity, reprice it, optionally round it and re-total.
 * Otherwise they check quantity through FrmCommon and call AddSaleItem with a running quantity
 * from GetMSQty. The static sellWay decides whether a merge adds or subtracts. InputItemSaleMan
 * prompts for a sales assistant when a setting requires it, then logs the choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.DAL.Db;
using MILELOR.Cloud.POS.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using FrmPay = MILELOR.Cloud.POS.Pay.FrmPay;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Static, so it is shared by every FrmMain instance. It is passed to the quantity checks
        /// and tells the merge methods whether to add or subtract one. AddSaleItem in this code is
        /// always given SellWay.Sale, whatever this holds.
        /// </summary>
        public static SellWay sellWay;

        /// <summary>
        /// ms is the total the matching rows will reach once this unit is added, for example 2
        /// already on the list gives 3. It is passed unchanged to every AddSaleItem call unless the
        /// partial-stock branch recomputes it.
        /// </summary>
        private void itemInfo_LS(UserItem uItem, bool isItemFlag, bool isClick = true)
        {
            //获取已经存在的相同商品的买满的总数量
            decimal ms = GetMSQty(uItem) + 1;
            // The merge-first path runs only when the setting is "1" and isItemFlag is true. If
            // ExistsSaleList merged the scan into an existing row, the method returns without
            // adding anything.
            if (BizSystem.GetValue(SysIds.ScanItemAdd, false) == "1" && isItemFlag)
            {
                decimal currentQty;
                //检查前判断并且扫码
                if (ExistsSaleList(uItem.itemInfo, uItem.unit_type)) return;
                //检查扫条码件数是否符合
                if (uItem.itemInfo.itemcs_flag == "1")
                {
                    // For itemcs_flag "1" the checked quantity is the current one with no
                    // increment added.
                    currentQty = GetItemQty(uItem);
                }
                else
                {
                    // Normalises item_qty to at least 1 before the item can be added.
                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    if (uItem.unit_type == "B")
                    {
                        // Unit type "B" adds unit_factor instead of 1. For example, 24 already
                        // sold with unit_factor 12 checks 36.
                        currentQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor; //扫条码已售的包装数（数量）
                    }
                    else
                    {
                        currentQty = GetItemQty(uItem) + 1;
                    }
                }

                // Pack expansion: each detail item returned for the parent id is renamed "[parent
                // name]detail name" and gets the parent id as master_id. Each detail is then added
                // on its own. This branch makes no CheckItemQty call.
                if (uItem.itemInfo.isPrimary && uItem.itemInfo.itemcs_flag == "1")
                {
                    BizSpecPackDetail specPackDetailBll = new BizSpecPackDetail();
                    List<bi_item> specPackDetailList = specPackDetailBll.GetPackDetailModels(uItem.itemInfo.item_id);
                    for (int i2 = 0; i2 < specPackDetailList.Count; i2++)
                    {
                        specPackDetailList[i2].item_name = "[" + uItem.itemInfo.item_name + "]" +
                                                           specPackDetailList[i2].item_name;
                        specPackDetailList[i2].master_id = uItem.itemInfo.item_id;
                        AddSaleItem(specPackDetailList[i2], uItem.unit_type, SellWay.Sale, isClick, ms);
                    }
                }
                else
                {
                    //检查商品数量是否足够
                    if (FrmCommon.CheckItemQty(this, uItem.itemInfo, currentQty, sellWay))
                    {
                        var biItemInfo = uItem.itemInfo;
                        AddSaleItem(biItemInfo, uItem.unit_type, SellWay.Sale, isClick, ms);
                    }
                }
            }
            else
            {
                // Non-merge path: the quantity is checked first, counting every row of this item
                // plus one unit, or plus unit_factor for "B".
                decimal currentQty = GetItemQty(uItem) + 1; //包含多个码的数量
                if (uItem.unit_type == "B")
                {
                    currentQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor; //条码已售的包装数（数量）
                }

                if (FrmCommon.CheckItemQty(this, uItem.itemInfo, currentQty, sellWay))
                {
                    // Here the item_qty normalisation happens only after the check has passed.
                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    if (uItem.itemInfo.isPrimary && uItem.itemInfo.itemcs_flag == "1")
                    {
                        BizSpecPackDetail specPackDetailBll = new BizSpecPackDetail();
                        List<bi_item> specPackDetailList = specPackDetailBll.GetPackDetailModels(uItem.itemInfo.item_id);
                        for (int i2 = 0; i2 < specPackDetailList.Count; i2++)
                        {
                            specPackDetailList[i2].item_name = "[" + uItem.itemInfo.item_name + "]" +
                                                               specPackDetailList[i2].item_name;

                            // Detail items are always added with unit type "A", whatever the
                            // scanned row's unit type is.
                            AddSaleItem(specPackDetailList[i2], "A", SellWay.Sale, isClick, ms);
                        }
                    }
                    else
                    {
                        var biItemInfo = uItem.itemInfo;
                        AddSaleItem(biItemInfo, uItem.unit_type, SellWay.Sale, isClick, ms);
                    }
                }
                else
                {
                    // When the check fails, only items with item_flag "01" get a second chance. A
                    // remaining stock strictly between 0 and 1, for example 0.4, lets the cashier
                    // sell a fraction. Any other failure adds nothing.
                    if (uItem.itemInfo.item_flag == "01")
                    {
                        decimal stockQty = FrmCommon.GetStockQty(uItem.itemInfo, GetItemQty(uItem));
                        if (stockQty > 0 && stockQty < 1)
                        {
                            if (MessageBoxEx.Show(this, string.Format("当前商品库存数量为{0},是否继续销售？", stockQty),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) ==
                                DialogResult.Yes)
                            {
                                //修改库存数量
                                FrmItemEdit frm = new FrmItemEdit(OperType.EditQtyMain, stockQty);
                                frm.TopMost = true;
                                frm.StartPosition = FormStartPosition.CenterScreen;
                                // The edit form opens centred and topmost in EditQtyMain mode,
                                // seeded with the remaining stock. It continues only on
                                // DialogResult.Yes.
                                var dr = frm.ShowDialog();
                                if (dr == DialogResult.Yes)
                                {
                                    // The entered amount must lie in (0, stockQty]. With 0.4 in
                                    // stock, 0.3 or 0.4 is accepted and 0.5 is rejected with a
                                    // message.
                                    if (frm.Result > 0 && frm.Result <= stockQty)
                                    {
                                        var biItemInfo = uItem.itemInfo;
                                        // Writes the fraction into the row's own itemInfo object,
                                        // so the added line carries that quantity.
                                        biItemInfo.item_qty = frm.Result;
                                        // The running total uses the entered fraction in place of
                                        // +1, for example 2 + 0.3 = 2.3.
                                        ms = GetMSQty(uItem) + frm.Result;
                                        AddSaleItem(biItemInfo, uItem.unit_type, SellWay.Sale, isClick, ms);
                                    }
                                    else
                                    {
                                        MessageBoxEx.Show("输入有误，无法销售", "", false);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as itemInfo_LS but keyed by pcNo and passing colorcm through. Checks always
        /// use uItem.itemInfo, while biItemInfo, when supplied, is the object actually added. No
        /// pack expansion or fractional-stock prompt happens here.
        /// </summary>
        private void itemInfo_FZ(UserItem uItem, bool isItemFalg, bi_itemcolorcm colorcm, bool isClick = true, bi_item biItemInfo = null)
        {
            if (BizSystem.GetValue(SysIds.ScanItemAdd, false) == "1" && isItemFalg)
            {
                if (ExistsSaleListFZ(uItem.itemInfo, uItem.unit_type, uItem.pcNo)) return;

                // On the merge path, item_qty is normalised before the quantity check. On the
                // other path it is normalised only after the check passes.
                if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                // Both quantities count the new unit as 1, even for unit type "B".
                decimal itemQty = GetItemQty(uItem) + 1; //包含多个码的数量
                decimal msQty = GetMSQty(uItem) + 1;

                //检查商品数量是否足够
                if (FrmCommon.CheckItemQtyFZ(this, uItem.itemInfo, itemQty, sellWay, uItem.pcNo))
                {
                    if (biItemInfo == null) AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.Sale, isClick, msQty, colorcm);
                    else AddSaleItem(biItemInfo, uItem.unit_type, SellWay.Sale, isClick, msQty, colorcm);
                }
            }
            else
            {
                decimal itemQty = GetItemQty(uItem) + 1; //包含多个码的数量
                decimal msQty = GetMSQty(uItem) + 1;
                if (FrmCommon.CheckItemQtyFZ(this, uItem.itemInfo, itemQty, sellWay, uItem.pcNo))
                {
                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    if (biItemInfo == null) AddSaleItem(uItem.itemInfo, uItem.unit_type, SellWay.Sale, isClick, msQty, colorcm);
                    else AddSaleItem(biItemInfo, uItem.unit_type, SellWay.Sale, isClick, msQty, colorcm);
                }
            }
        }

        /// <summary>
        /// 检查商品是否存在，并返回订单集合
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool ExistsSaleList(bi_item item, string unit_type)
        {
            // Items with id 0 or itemcs_flag "1" are never merged, so the caller goes on to add a
            // new row.
            if (item.item_id == 0)
            {
                return false;
            }

            if (item.itemcs_flag == "1")
            {
                return false;
            }

            bool isExists = false;
            decimal sale_amt;
            sale_amt = 0;
            var viptype_no = vipData.viptype_no;
            string rudFlag = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
            // A row matches on item id and unit type, and the incoming item must have item_flag
            // "00". The first match ends the loop through the break.
            foreach (var uItem in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                if (uItem.itemInfo.item_id == item.item_id && item.item_flag == "00" && uItem.unit_type == unit_type)
                {
                    #region 已存在

                    // A matching row with itemcs_flag "1" is skipped and the search continues.
                    if (uItem.itemInfo.itemcs_flag == "1")
                    {
                        continue;
                    }

                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    decimal itemQty;
                    if (uItem.unit_type == "B")
                    {
                        itemQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor; //扫码已售的包装数（数量）
                    }
                    else
                    {
                        itemQty = GetItemQty(uItem) + 1; //包含多个码的数量
                    }

                    // If this check fails, the row still counts as existing. The caller then
                    // returns without adding, so the scan is dropped.
                    if (FrmCommon.CheckItemQty(this, item, itemQty, sellWay))
                    {
                        // A return sale decrements the row and a normal sale increments it. The
                        // change is always 1 row unit, even though the check for "B" counted
                        // unit_factor.
                        if (sellWay == SellWay.Return)
                        {
                            uItem.item_qty = uItem.item_qty - 1;
                        }
                        else
                        {
                            uItem.item_qty = uItem.item_qty + 1;
                        }

                        var levelPrc = BizPrice.GetSpecLevelPrice(item);
                        var salePrice = BizPrice.GetSalePrice(item, unit_type, vipData, 0, 0);
                        // Spec-level pricing applies only when level data exists. Within it, the
                        // per-unit recomputation runs only for unit "A" rows with zk_flag "1".
                        // Other rows keep their unit price times quantity.
                        if (levelPrc != null && levelPrc.SpecLevels != null)
                        {
                            if (uItem.unit_type == "A" && uItem.itemInfo.zk_flag == "1")
                            {
                                decimal q = uItem.item_qty;
                                // Each unit i from 1 to the row quantity is priced separately. The
                                // level price for position i is used when it is below
                                // salePrice.Price, otherwise salePrice.Price. The sum becomes the
                                // total. For example, if three units come out as 10, 8 and 8, the
                                // total is 26 and sale_prc is 26/3.
                                for (int i = 1; i <= q; i++)
                                {
                                    decimal prc_sale = item.sale_prc;
                                    // A member type with an empty SaleType uses salePrice.Price as
                                    // the base price. Once SaleType is set to "60" below, later
                                    // iterations fall back to item.sale_prc as the base.
                                    if (!string.IsNullOrWhiteSpace(viptype_no) &&
                                        string.IsNullOrWhiteSpace(salePrice.SaleType)) //会员价已经设置
                                    {
                                        prc_sale = salePrice.Price.ToDecimal();
                                    }

                                    decimal currPrc = BizCommon.GetSpecLevelPrice(levelPrc.SpecLevels,
                                        prc_sale, i);
                                    if (currPrc < salePrice.Price.Value)
                                    {
                                        prc_sale = currPrc;
                                        salePrice.SaleType = "60"; //级别设置
                                    }
                                    else
                                    {
                                        prc_sale = salePrice.Price.Value;
                                    }

                                    sale_amt += prc_sale;
                                }

                                // The stored unit price is the average of the per-unit prices.
                                uItem.sale_prc = sale_amt / q;
                            }
                            else
                            {
                                sale_amt = uItem.sale_prc * uItem.item_qty;
                            }
                        }
                        else //梯度查找
                        {
                            // Without level data, tiered pricing is looked up for the quantity
                            // from GetMoreQty. ChangeQtyMore applies it only when a tier exists,
                            // and the amount is then unit price times quantity.
                            decimal qtyMore = GetMoreQty(uItem);
                            bool exists = BizPrice.GetMoreNumPrice(item, uItem.unit_type, qtyMore); //更新阶梯价格
                            if (exists)
                            {
                                ChangeQtyMore(uItem, qtyMore);
                            }

                            sale_amt = uItem.sale_prc * uItem.item_qty;
                            //金额修改
                        }

                        // When IsMoneyRudPriceAmt is "2", the amount is replaced by
                        // BizPrice.GetPosdecimal's value. round_amt keeps the difference when the
                        // two differ, for example 26.03 mapped to 26.00 leaves 0.03.
                        if (rudFlag == "2")
                        {
                            decimal posM = BizPrice.GetPosdecimal(sale_amt);
                            if (posM != sale_amt)
                            {
                                uItem.round_amt = sale_amt - posM;
                            }

                            sale_amt = posM;
                        }

                        uItem.sale_amt = sale_amt;
                        uItem.Checked = true;
                        // Totals are recalculated only after the row's quantity, price and amount
                        // are all updated.
                        StatisTotal();
                        // With video output enabled, the cashier display gets the item number and
                        // the units added: 1, or unit_factor for "B".
                        if (setupSet.setupVideoSet.IsVideo)
                        {
                            decimal currentQty = 1; //1件
                            if (uItem.unit_type == "B")
                            {
                                currentQty = uItem.itemInfo.unit_factor;
                            }

                            string msgCurr = string.Format("商品,货号({0})数量累加{1}", uItem.itemInfo.item_subno,
                                currentQty);
                            DJVideo.SendVideoMsg(LogType.SaleShow, msgCurr, System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);

                        }


                    }

                    isExists = true;

                    break;

                    #endregion
                }
            }

            // After a merge, only rows with this item id and unit type remain checked, so the
            // merged row is highlighted.
            if (!isExists) return false;
            foreach (var uItem in pnlSaleDetail.Controls.OfType<UserItem>()) //清空其他为未勾选状态
            {
                uItem.Checked = (uItem.itemInfo.item_id == item.item_id && uItem.unit_type == unit_type);
            }

            return isExists;
        }

        /// <summary>
        /// 检查商品是否存在，并返回订单集合(针对分柜模式)
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool ExistsSaleListFZ(bi_item item, string unit_type, string pc_no)
        {
            // Same merge as ExistsSaleList, but a row must also match the counter, color and size
            // ids. No video message is sent.
            if (item.item_id == 0)
            {
                return false;
            }

            if (item.itemcs_flag == "1")
            {
                return false;
            }

            bool isExists = false;
            decimal sale_amt = 0;
            string rudFlag = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
            var viptype_no = vipData.viptype_no;
            foreach (var uItem in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                // The incoming item's item_flag must be "00". The color and size are compared
                // through the row's colorId and cmId properties.
                if (uItem.pcNo == pc_no && uItem.itemInfo.item_id == item.item_id && uItem.colorId == item.color_id &&
                    uItem.cmId == item.cm_id && item.item_flag == "00" && uItem.unit_type == unit_type)
                {
                    #region 已存在

                    if (uItem.itemInfo.itemcs_flag == "1")
                    {
                        continue;
                    }

                    if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                    decimal itemQty;
                    if (uItem.unit_type == "B")
                    {
                        itemQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor; //条码已售的包装数（数量）
                    }
                    else
                    {
                        itemQty = GetItemQty(uItem) + 1; //包含多个码的数量
                    }

                    // The quantity check is per counter through pc_no. On failure the row still
                    // counts as existing and nothing is added.
                    if (FrmCommon.CheckItemQtyFZ(this, item, itemQty, sellWay, pc_no))
                    {
                        if (sellWay == SellWay.Return)
                        {
                            uItem.item_qty = uItem.item_qty - 1;
                        }
                        else
                        {
                            uItem.item_qty = uItem.item_qty + 1;
                        }

                        var levelPrc = BizPrice.GetSpecLevelPrice(item);
                        var salePrice = BizPrice.GetSalePrice(item, unit_type, vipData, 0, 0);
                        // Level pricing here requires unit "A" and does not look at zk_flag. The
                        // per-unit loop works as in ExistsSaleList.
                        if (levelPrc != null && levelPrc.SpecLevels != null && unit_type == "A")
                        {
                            decimal q = uItem.item_qty;
                            for (int i = 1; i <= q; i++)
                            {
                                decimal prc_sale = item.sale_prc;
                                if (!string.IsNullOrWhiteSpace(viptype_no) &&
                                    string.IsNullOrWhiteSpace(salePrice.SaleType)) //会员价已经设置
                                {
                                    prc_sale = salePrice.Price.ToDecimal();
                                }

                                decimal currPrc = BizCommon.GetSpecLevelPrice(levelPrc.SpecLevels,
                                    prc_sale, i);
                                if (currPrc < salePrice.Price.Value)
                                {
                                    prc_sale = currPrc;
                                    salePrice.SaleType = "60"; //级别设置
                                }
                                else
                                {
                                    prc_sale = salePrice.Price.Value;
                                }

                                sale_amt += prc_sale;
                            }

                            uItem.sale_prc = sale_amt / q;
                        }
                        else //梯度查找
                        {
                            // The tiered price update is followed by unit price times quantity.
                            decimal qtyMore = GetMoreQty(uItem);
                            bool exists = BizPrice.GetMoreNumPrice(item, uItem.unit_type, qtyMore); //更新阶梯价格
                            if (exists)
                            {
                                ChangeQtyMore(uItem, qtyMore);
                            }

                            sale_amt = uItem.sale_prc * uItem.item_qty;
                            //金额修改
                        }

                        // Same rounding rule as ExistsSaleList, with the remainder kept in
                        // round_amt.
                        if (rudFlag == "2")
                        {
                            decimal posM = BizPrice.GetPosdecimal(sale_amt);
                            if (posM != sale_amt)
                            {
                                uItem.round_amt = sale_amt - posM;
                            }

                            sale_amt = posM;
                        }

                        uItem.sale_amt = sale_amt;
                        uItem.Checked = true;
                        StatisTotal();
                    }

                    isExists = true;

                    break;

                    #endregion
                }
            }

            if (isExists)
            {
                // This re-check compares itemInfo color and size ids and does not compare pcNo.
                // Matching rows under other counters are therefore also left checked.
                foreach (var uItem in pnlSaleDetail.Controls.OfType<UserItem>()) //清空其他为未勾选状态
                {
                    if (uItem.itemInfo.item_id == item.item_id && uItem.itemInfo.color_id == item.color_id &&
                        uItem.itemInfo.cm_id == item.cm_id && uItem.unit_type == unit_type)
                    {
                        uItem.Checked = true;
                    }
                    else uItem.Checked = false;
                }
            }

            return isExists;
        }

        /// <summary>
        /// Delegates to FrmCommon.GetItemQty. The callers add the new unit on top of this figure.
        /// </summary>
        public decimal GetItemQty(UserItem uItem)
        {
            decimal qty = FrmCommon.GetItemQty(uItem);
            return qty;
        }

        /// <summary>
        /// Delegates to FrmCommon.GetMSQty, the base for the running quantity passed to
        /// AddSaleItem.
        /// </summary>
        public decimal GetMSQty(UserItem uItem)
        {
            decimal qty = FrmCommon.GetMSQty(uItem);
            return qty;
        }

        /// <summary>
        /// Delegates to FrmCommon.GetMoreQty, the quantity used for the tier-price lookup.
        /// </summary>
        public decimal GetMoreQty(UserItem uItem)
        {
            decimal qty = FrmCommon.GetMoreQty(uItem);
            return qty;
        }

        /// <summary>
        /// Raised by a sale row. It shows that row's item, unit type and current unit price.
        /// </summary>
        private void itemInfo_EnterChange(object sender, EventArgs e)
        {
            SetItemMsg(((UserItem)sender).itemInfo, ((UserItem)sender).unit_type, ((UserItem)sender).sale_prc);
        }

        /// <summary>
        /// 输入导购员，针对需要输入导购员的台号来输入。
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool InputItemSaleMan(bi_item item, bi_itemcolorcm colorcm)
        {
            //是否必须输入导购员
            string isInputSaleMan = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
            // Any value other than "1" skips the prompt and reports success, so the caller
            // continues.
            if (isInputSaleMan != "1")
            {
                return true;
            }

            string sale_man_name;
            string sale_man;
            using (FrmSaleMan frm = new FrmSaleMan())
            {
                // Authorisation is checked against the form's Tag in lower case. A refusal or a
                // dialog closed without OK returns false and leaves the label and log untouched.
                bool authStatus = AuthOper.Authorized(frm.Tag.ToStringEx().ToLower(), "", "");
                if (!authStatus)
                {
                    return false;
                }

                frm.TopMost = true;
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                sale_man_name = frm.saleManName;
                sale_man = frm.saleMan;
            }

            // The chosen assistant is shown on the label and, when paenEx exists, stored on it as
            // well.
            lblSaleMan.Text = sale_man_name;
            if (paenEx != null)
            {
                paenEx.SaleManName = sale_man_name; //主体导购员对应的按钮
                paenEx.SaleMan = sale_man;
            }

            string msg = string.Empty;
            msg = "商品货号：" + item.item_subno;
            // In the rainbowfz trade with a color/size entry, the log text names its bar code
            // instead of the item number.
            if (SysPara.Trade == PosTrade.rainbowfz)
            {
                if (colorcm != null)
                {
                    msg = "商品色码：" + colorcm.colorcm_bar;
                }
            }

            // The choice is written to the operation log and then sent to the video display. Both
            // happen before true is returned.
            pos_log log = new pos_log();
            log.oper_type = OCode.SaleManInput.ToStringEx();
            log.oper_txt = msg + "，营业员编号：" + sale_man + "，姓名：" + sale_man_name;
            BizLog.AddLog(log);
            string logMsg = msg + "，输入营业员,编号:" + sale_man + "，姓名:" + sale_man_name;
            DJVideo.SendVideoMsg(LogType.Operator, logMsg, System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);
            return true;
        }
    }
}
