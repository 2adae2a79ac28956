/*
 * Adds a scanned colour/size item to the sale grid dgvSaleDetail and keeps its quantity, price,
 * discount and rounding cells in step. itemInfo_FZ either raises the quantity of a matching row or
 * fills the next free row at flowId - 1 and advances flowId. It then shares the row index with a
 * stock lookup that fills the stock_qty cell. Two button and grid helpers also work on this grid:
 * one feeds a typed quantity into SechItem, and one lets the cashier pick a colour/size for a row.
 * Exceptions are caught and logged, so a failed step leaves the grid as far as it got.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.Service;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// Writes one scan into the grid. When merging is allowed and ExistsSaleListFZ finds a row,
        /// that row is updated. Otherwise a new row is written at flowId - 1, which must already
        /// exist in dgvSaleDetail. Either way index ends up pointing at the touched row for the
        /// stock lookup at the end.
        /// </summary>
        private void itemInfo_FZ(bi_item itemInfo, bool isItemFalg, string unitType, decimal sale_amt, decimal sale_prc, SalePriceRet salePriceRet, bi_itemcolorcm colorcm, string searchKey = "", string sechkey_old = "")
        {
            try
            {
                #region 扫描方式 增加数量
                string is_round_rud = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.IsMoneyRudPriceAmt);
                string moneyround = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.moneyround);
                int index = 0;
                decimal item_qty;
                // cymx_qty is the quantity this scan adds, in base units, for the stock check. It
                // is 1 by default; for a big-unit scan it is item_qty * unit_factor, so 2 packs of
                // 6 give 12.
                decimal cymx_qty = 1M;
                if (unitType == "B")
                {
                    cymx_qty = itemInfo.item_qty * itemInfo.unit_factor;
                }
                decimal tqty = 0;
                // Tier price levels are fetched once, up front. Both the merge path and the
                // new-row path use them.
                var temporarySpecLevelResult = BizPrice.GetSpecLevelPrice(itemInfo);
                // Merging needs all three of these: the ScanItemAdd setting is "1", the caller's
                // flag, and an existing matching row. ExistsSaleListFZ also sets index to that
                // row.
                if (BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.ScanItemAdd) == "1" && isItemFalg && ExistsSaleListFZ(itemInfo, unitType, ref index))
                {

                    // tqty is the quantity already on the row. For big units it is converted to
                    // base units, so it can be added to cymx_qty for the stock check.
                    tqty = item_qty = Utils.ToDecimal(dgvSaleDetail["item_qty", index].Value);
                    if (unitType == "B")
                        tqty = item_qty * itemInfo.unit_factor;
                                              
                    // Each repeat scan adds one unit. A weighed item (itemcs_flag "1") adds its
                    // scanned weight instead, and a return (CZ) adds the amount as a negative.
                    decimal itemQty = 1;
                    if (itemInfo.itemcs_flag == "1")//称重
                        itemQty = itemInfo.item_qty;

                    if (sellWay == SellWay.CZ)
                    {
                        itemQty = -Math.Abs(itemQty);
                    }
                    // The row is changed only if the combined quantity passes CheckItemQtyFZ. If
                    // it fails, the row is left as it was.
                    if (FrmCommon.CheckItemQtyFZ(this, itemInfo, tqty + cymx_qty,sellWay))
                    {
                        dgvSaleDetail["item_qty", index].Value = BizCommon.FormatQty(item_qty + itemQty);
                        // A weighed row adds one sale_price to its running amount. Other rows
                        // recompute the amount as new quantity times unit price, rounded to 2
                        // places.
                        if (itemInfo.itemcs_flag == "1")
                            dgvSaleDetail["sale_amt", index].Value = Utils.ToStringAmtEx(Utils.ToDecimal(dgvSaleDetail["sale_price", index].Value) + Utils.ToDecimal(dgvSaleDetail["sale_amt", index].Value), 2);
                        else
                            dgvSaleDetail["sale_amt", index].Value = Utils.ToStringAmtEx(Utils.ToDecimal(dgvSaleDetail["item_qty", index].Value) * Utils.ToDecimal(dgvSaleDetail["sale_price", index].Value), 2);
                        // round_amt is scaled to the new quantity. The tier branch below may
                        // overwrite it.
                        dgvSaleDetail["round_amt", index].Value = salePriceRet.roundAmt * Utils.ToDecimal(dgvSaleDetail["item_qty", index].Value);
                        // Tier pricing on merge applies only to small-unit rows of items with
                        // zk_flag "1", and only when levels exist.
                        if (temporarySpecLevelResult != null && temporarySpecLevelResult.SpecLevels != null
                            && unitType == "A"
                            && itemInfo.zk_flag == "1")
                        {
                            decimal salePrice = 0;
                            decimal itemNum = Math.Abs(Utils.ToDecimal(dgvSaleDetail["item_qty", index].Value));
                            // The member price is used as the base only for a member sale with no
                            // promotion type yet. It is decided once, before the loop can set
                            // SaleType.
                            bool useMemberPrice = !string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType);
                            // The loop runs once per unit, with a fractional last unit. For
                            // itemNum 2.5, i takes the values 1, 2 and 3, with weights 1, 1 and
                            // 0.5.
                            for (int i = 1; i < itemNum + 1; i++)
                            {
                                decimal price = itemInfo.sale_prc;
                                if (useMemberPrice)
                                {
                                    price = Utils.ToDecimal(salePriceRet.Price);
                                }


                                var xxx = BizCommon.GetSpecLevelPrice(
                                        temporarySpecLevelResult.SpecLevels, price, i, itemInfo.sale_prc);

                                // Each unit takes the tier price only when it is below the regular
                                // price. Any unit that does so marks the row as MJCX.
                                if (xxx < salePriceRet.Price.Value)
                                {
                                    price = xxx;
                                    salePriceRet.SaleType = SpecCode.MJCX;
                                    dgvSaleDetail["SpecType", index].Value = salePriceRet.SaleType;
                                }
                                else
                                {
                                    price = salePriceRet.Price.Value;
                                }
                                // For example, with Price 10 and tier prices 10, 10 and 8 for
                                // units 1 to 3, salePrice is 28, and the grid shows 28 / 3 = 9.33
                                // as the unit price.
                                salePrice += price * Math.Min(1m, itemNum - (i - 1));
                            }
                            dgvSaleDetail["sale_price", index].Value = BizCommon.FormatPrice(salePrice / itemNum);
                            sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(salePrice, 2));
                            // Settings "2" and "12" turn on amount rounding through GetPosdecimal.
                            // The difference goes into round_amt, and sale_amt becomes the rounded
                            // value.
                            if (is_round_rud == "2" || is_round_rud == "12")
                            {
                                bool isround = false;
                                decimal xiaoshu = BizPrice.GetPosdecimal(sale_amt);
                                xiaoshu = Utils.ToDecimal(Utils.ToStringAmtEx(xiaoshu, 2));
                                if (xiaoshu != sale_amt)
                                {
                                    dgvSaleDetail.Rows[index].Cells["round_amt"].Value = Utils.ToStringAmtEx(sale_amt - xiaoshu, 2);
                                    isround = true;
                                }
                                sale_amt = xiaoshu;
                                // When rounding changed the amount and moneyround is not "0", the
                                // row's promotion type becomes "20". This replaces any MJCX set in
                                // the loop.
                                if (isround && moneyround != "0")
                                {
                                    salePriceRet.SaleType = "20";
                                }
                            }
                            // The row amount is the sum of the per-unit tier prices, after any
                            // rounding above. It is not recomputed as quantity times the averaged
                            // price, so no rounding from the average enters the total. Return rows
                            // store it negated.
                            dgvSaleDetail["sale_amt", index].Value = BizCommon.FormatPrice(sellWay == SellWay.CZ ? -sale_amt : sale_amt);
                            // discount_info is taken from SaleType after rounding, so a "20" set
                            // just above is what the row shows.
                            dgvSaleDetail.Rows[index].Cells["discount_info"].Value = BizCommon.GetSpectype(salePriceRet.SaleType);
                            decimal org_price = Utils.ToDecimal(dgvSaleDetail.Rows[index].Cells["org_price"].Value);
                            decimal sale_price = Utils.ToDecimal(dgvSaleDetail["sale_price", index].Value);
                            // The discount percentage is unit price over original price times 100.
                            // For example, 9.33 / 10 gives "93.3%". It is skipped when the
                            // original price is zero, to avoid dividing by zero.
                            if (org_price != decimal.Zero)
                                dgvSaleDetail.Rows[index].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(sale_price / org_price * 100)) + "%";
                        }
                    }
                }
                else
                {
                    #region 第一次扫描商品 添加商品信息到数据表
                    // existQty is the quantity of this item already in the sale. It is used in the
                    // stock check together with this scan's quantity.
                    decimal existQty = ExistsSaleQtyFZ(itemInfo);
                    // item_qty here is the position of this unit among those already sold
                    // (GetMSQty + 1). It is passed as the tier level for the new row's price.
                    item_qty = GetMSQty(itemInfo) + 1;
                    if (FrmCommon.CheckItemQtyFZ(this, itemInfo, existQty + cymx_qty,sellWay))
                    {
                        #region 是否必须输入营业员编号
                        string posMustInputSalesManNoCode = BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.PosMustInputItemNo);
                        // When PosMustInputItemNo is "1", a salesperson must be chosen before the
                        // row is written. Failing authorization or cancelling the dialog returns
                        // without adding the row and skips the stock lookup.
                        if (posMustInputSalesManNoCode == "1")
                        {
                            string salesManName = string.Empty;
                            string salesmanno = string.Empty;
                            bi_item item = new bi_item();
                            // The loop overwrites on every row that holds an item. The last such
                            // row's salesperson pre-fills the dialog.
                            foreach (DataGridViewRow r in dgvSaleDetail.Rows)
                            {
                                item = (bi_item)r.Cells["bi_item"].Value;
                                if (item != null)
                                {
                                    salesManName = Utils.ToStringEx(r.Cells["sale_manname"].Value);
                                    salesmanno = Utils.ToStringEx(r.Cells["sale_man"].Value);
                                }
                            }
                            using (FrmSaleMan manFrm = new FrmSaleMan(salesManName, salesmanno))
                            {
                                bool isAuth = false;
                                //业务名称
                                isAuth = AuthOper.Authorized(Utils.ToStringEx(manFrm.Tag).ToLower(), string.Empty, string.Empty);
                                // Authorization is checked against the dialog's Tag, lower-cased.
                                // A refusal ends the scan with nothing written.
                                if (!isAuth)
                                {
                                    return;
                                }
                                manFrm.TopMost = true;
                                if (manFrm.ShowDialog() == DialogResult.OK)
                                {
                                    string txt = manFrm.saleManName;
                                    //营业员姓名
                                    lblSaleMan.Text = txt.Length > 6 ? txt.Substring(0, 6) + "..." : txt;
                                    //营业员
                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_man"].Value = manFrm.saleMan;
                                    // The salesperson is written to the row about to be filled.
                                    // The item cells are written below.
                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_manname"].Value = manFrm.saleManName;
                                    //写入日志
                                    BizLog.AddLog(new pos_log
                                    {
                                        oper_type = Utils.ToStringEx((int)LogType.InputSaleMan),
                                        oper_txt = string.Format("商品色码：{2}，营业员编号：{0}，姓名：{1}", manFrm.saleMan, manFrm.saleManName, colorcm.colorcm_bar)
                                    });
                                    //营业员 语音播报
                                    if (SysPara.Instance.setupVideoSet.IsVideo)
                                    {
                                        DJVideo djVideo = new DJVideo();
                                        string scrollString = string.Format("商品色码：{2}，输入营业员,编号:{0}，姓名:{1}", manFrm.saleMan, manFrm.saleManName, colorcm.colorcm_bar);
                                        // The customer display message is centred to a width of 40
                                        // before it is sent.
                                        scrollString = djVideo.PaddingCenter(scrollString, 40);
                                        List<string> scrollStringLis = new List<string>();
                                        scrollStringLis.Add(scrollString);
                                        djVideo.SendVideoMsg(Utils.ToStringEx((int)LogType.InputSaleMan), scrollStringLis);
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                        #endregion
                        //写数据行
                        dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                        // The cells that follow fill the new row from itemInfo. Small units use
                        // the item barcode and sale_prc, and big units use big_barcode and
                        // big_saleprc. For any other unit_type, org_price stays unset, so no
                        // discount is computed.
                        dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = itemInfo.item_subno;
                        if (itemInfo.unit_type == "A")
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.sale_prc);
                            dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.item_barcode;
                            dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = sechkey_old;
                        }
                        else if (itemInfo.unit_type == "B")
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.big_barcode;
                            dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = sechkey_old;
                            dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.big_saleprc);
                        }

                        dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = itemInfo.item_name;
                        // Return sales store the quantity as negative, whatever the sign of the
                        // scanned quantity.
                        if (sellWay == SellWay.CZ)
                            dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(-Math.Abs(itemInfo.item_qty));
                        else
                            dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(itemInfo.item_qty);
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_unit"].Value = (itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no);
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_size"].Value = itemInfo.item_size;
                        // round_amt is the per-unit rounding times the signed row quantity, to 2
                        // places.
                        dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = Utils.ToStringAmtEx(salePriceRet.roundAmt * Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value), 2);
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_memo"].Value = itemInfo.item_memo;
                        dgvSaleDetail.Rows[flowId - 1].Cells["str_memo1"].Value = itemInfo.str_memo1;
                        dgvSaleDetail.Rows[flowId - 1].Cells["str_memo2"].Value = itemInfo.str_memo2;
                        dgvSaleDetail.Rows[flowId - 1].Cells["str_memo3"].Value = itemInfo.str_memo3;
                        dgvSaleDetail.Rows[flowId - 1].Cells["num_memo1"].Value = itemInfo.num_memo1;
                        dgvSaleDetail.Rows[flowId - 1].Cells["num_memo2"].Value = itemInfo.num_memo2;
                        dgvSaleDetail.Rows[flowId - 1].Cells["num_memo3"].Value = itemInfo.num_memo3;
                        dgvSaleDetail.Rows[flowId - 1].Cells["valid_days"].Value = itemInfo.valid_days;
                        // Unlike the merge path, a new row takes a tier price for any small-unit
                        // item with levels, regardless of zk_flag. The result is one price for the
                        // whole row, at level item_qty.
                        if (temporarySpecLevelResult != null && temporarySpecLevelResult.SpecLevels != null)
                        {
                            if (itemInfo.unit_type == "A")
                            {
                                decimal price = itemInfo.sale_prc;
                                if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                                {
                                    price = Utils.ToDecimal(salePriceRet.Price);
                                }
                                var itemPrice =
                                    BizCommon.GetSpecLevelPrice(
                                        temporarySpecLevelResult.SpecLevels, price, item_qty, itemInfo.sale_prc);
                                // A lower tier price replaces sale_prc, sets sale_amt to that
                                // price times the scanned quantity, and sets promotion type "60".
                                if (itemPrice < salePriceRet.Price.Value)
                                {
                                    sale_prc = itemPrice;
                                    sale_amt = sale_prc * itemInfo.item_qty;
                                    salePriceRet.SaleType = "60";
                                }
                            }
                        }
                        dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(sale_prc);
                        decimal dorg_price = Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value);
                        // The discount cell is filled only when the original price is non-zero.
                        if (dorg_price != decimal.Zero)
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(sale_prc / dorg_price * 100)) + "%";
                        dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = itemInfo.sale_prc.ToString("0.00");
                        sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(sale_amt, 2));
                        // The same amount rounding as on the merge path applies. It can set
                        // round_amt and promotion type "20".
                        if (is_round_rud == "2" || is_round_rud == "12")
                        {
                            bool isRounded = false;
                            decimal roundedAmt = BizPrice.GetPosdecimal(sale_amt);
                            roundedAmt = Utils.ToDecimal(Utils.ToStringAmtEx(roundedAmt, 2));
                            if (roundedAmt != sale_amt)
                            {
                                dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = Utils.ToStringAmtEx(sale_amt - roundedAmt, 2);
                                isRounded = true;
                            }
                            sale_amt = roundedAmt;
                            if (isRounded && moneyround != "0")
                            {
                                salePriceRet.SaleType = "20";
                            }
                        }
                        // The final row amount, negated for returns, replaces the amount written a
                        // few lines above.
                        if (sellWay == SellWay.CZ)
                            dgvSaleDetail["sale_amt", flowId - 1].Value = BizCommon.FormatPrice(-sale_amt);
                        else
                            dgvSaleDetail["sale_amt", flowId - 1].Value = BizCommon.FormatPrice(sale_amt);
                        dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype(salePriceRet.SaleType);

                        dgvSaleDetail.Rows[flowId - 1].Cells["isEighteen"].Value = itemInfo.isEighteen;

                        dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value = itemInfo.unit_type;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_color"].Value = colorcm.color_name;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_cm"].Value = colorcm.cm_name;
                        dgvSaleDetail.Rows[flowId - 1].Cells["color_id"].Value = colorcm.color_id;
                        dgvSaleDetail.Rows[flowId - 1].Cells["cm_id"].Value = colorcm.cm_id;
                        itemInfo.clsName = BizCommon.GetClsName(itemInfo.cls_no);
                        dgvSaleDetail.Rows[flowId - 1].Cells["clsName"].Value = itemInfo.clsName;

                        dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = salePriceRet.SaleType;
                        // Promotion type "40" records the item's master_id as the promotion sheet.
                        // Every other type records the sheet number from salePriceRet.
                        if (salePriceRet.SaleType == "40")
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = itemInfo.master_id;
                        }
                        else
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = salePriceRet.SaleSheet_no;
                        }
                        dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = string.Empty;
                        // The item object is kept in the row. The salesperson lookup above relies
                        // on the bi_item cell to tell filled rows from empty ones.
                        dgvSaleDetail.Rows[flowId - 1].Cells["bi_item"].Value = itemInfo;
                        //拆码包装数量,单位类型
                        dgvSaleDetail.Rows[flowId - 1].Cells["pack_qty"].Value = GetPackQty(
                                 Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["pack_qty"].Value),
                                 itemInfo,
                                 Utils.ToStringEx(
                                 dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value)
                             );
                        // index now points at the new row so the stock lookup writes there. flowId
                        // then advances to the next free row.
                        index = flowId - 1;
                        flowId++;
                    }
                    #endregion
                }

                // The stock lookup has its own try block, so a failure is only logged. The row
                // written above stays in place.
                try
                {
                    // Stock is looked up only for online, stock-tracked sales of a real item.
                    // Returns, the SQHW sell way and cs_flag "05" are left out.
                    if (sellWay != SellWay.CZ && sellWay != SellWay.SQHW && itemInfo.item_id != 0 && itemInfo.cs_flag != "05" && itemInfo.stock_flag == "1" && Model.SysPara.Net)
                    {
                        string itemno = Utils.ToStringEx(itemInfo.item_id);
                        // Unless cs_flag is "04", a non-zero id from GetAutoSplitInfo replaces the
                        // item id used for the stock query.
                        if (itemInfo.cs_flag != "04")
                        {
                            int serid = bizItemInfo.GetAutoSplitInfo(itemInfo.item_id);
                            if (serid != 0)
                            {
                                bi_item info = bizItemInfo.GetItemInfo(Utils.ToStringEx(serid));
                                itemno = serid.ToString();
                            }
                        }
                        // The query runs only while the stock_qty column is visible. The cell is
                        // written only when the query reports success.
                        if (dgvSaleDetail.Columns["stock_qty"].Visible)
                        {
                            Result result = bizstock.GetSerStockNum(itemno);
                            if (result.bResult)
                            {
                                dgvSaleDetail["stock_qty", index].Value = Utils.ToDecimal(result.oResult);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                }
                #endregion
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// Asks for a value in FrmItemEdit and passes it to SechItem with the fixed search key
        /// "000000".
        /// </summary>
        private void btnZoreCodeItem_Click(object sender, EventArgs e)
        {
            try
            {
                decimal numb = 0;
                using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.SaleInput, null))
                {
                    frmItemEdit.TopMost = true;
                    frmItemEdit.StartPosition = FormStartPosition.Manual;
                    frmItemEdit.StartPosition = FormStartPosition.CenterScreen;
                    // Only DialogResult.Yes continues. Any other close ends the click with nothing
                    // searched.
                    if (frmItemEdit.ShowDialog() != DialogResult.Yes) return;
                    numb = frmItemEdit.Result;
                }
                SechItem(new bi_itemparam { sechkey = "000000" }, numb);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 设定商品颜色色码
        /// </summary>
        /// <param name="rowIndex">行索引</param>
        /// <param name="itemId">商品ID</param>
        private void SetItemColorCm(int rowIndex, int itemId)
        {
            // Lets the cashier pick a colour/size for the row at rowIndex from the combinations
            // stored for the item under this POS's softid.
            try
            {
                string colorname = Utils.ToStringEx(dgvSaleDetail.Rows[rowIndex].Cells["item_color"].Value);
                string cmname = Utils.ToStringEx(dgvSaleDetail.Rows[rowIndex].Cells["item_cm"].Value);
                int colorid = Utils.ToIntEx(dgvSaleDetail.Rows[rowIndex].Cells["color_id"].Value);
                int cmid = Utils.ToIntEx(dgvSaleDetail.Rows[rowIndex].Cells["cm_id"].Value);

                BizClothColorCm bll = new BizClothColorCm();
                int posid = Model.SysPara.softid;
                DataTable dt = bll.SelectColorCm(posid, itemId, "");
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The picker opens only when there is more than one combination. With one or
                    // none, the row keeps its current cells.
                    if (dt.Rows.Count > 1)
                    {
                        using (FrmColorCmNew2 frm = new FrmColorCmNew2(dt, itemId))
                        {
                            frm.TopMost = true;
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // The four colour/size cells are overwritten only when the dialog
                                // returns OK with a selection.
                                if (frm.colorcm != null)
                                {
                                    dgvSaleDetail.Rows[rowIndex].Cells["item_color"].Value = frm.colorcm.color_name;
                                    dgvSaleDetail.Rows[rowIndex].Cells["item_cm"].Value = frm.colorcm.cm_name;
                                    dgvSaleDetail.Rows[rowIndex].Cells["color_id"].Value = frm.colorcm.color_id;
                                    dgvSaleDetail.Rows[rowIndex].Cells["cm_id"].Value = frm.colorcm.cm_id;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
    }
}
