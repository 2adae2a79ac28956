/*
 * Recalls a held sale into the main sale grid. frm_SetFetchSale first settles the receipt number
 * and loads the member details, then passes each held line to AddFetchSaleItem, which prices the
 * line, fills grid row flowId - 1 and advances flowId. Lines that need a stock check are set aside
 * and checked in one batched server query; each is then added, or handed to FrmFetchNoStock, whose
 * kept items come back through AddItemBuy. The held sale is deleted from the local or server store
 * once its lines are taken in, and the fetch is logged line by line and as a whole. flowId and the
 * form fields sheetNo, vipType, vipInfo and isIntegral are shared state that the price lookup and
 * the totals read, so they must be set before any line is added.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region 取单

        /// <summary>
        /// 联机取单
        /// </summary>
        private void frm_SetFetchSale(List<MILELOR.Cloud.POS.Model.bi_item> listItem, string FetchSaleno, MILELOR.Cloud.POS.Model.vip_infoResult vipObj, string sale_man, string org_sheet, bool isLocal, VipInfoDalneNia vipInfoDalneNia, string pos_memo)
        {
            // Any exception in the fetch is logged and reported in one error box. Nothing here
            // removes lines that were already added to the grid before the failure.
            try
            {
                // Holds the required quantity of each deferred line in base units, for comparison
                // with the server stock.
                decimal qty = 0m;
                this.saleMan = sale_man;
                // Only the value "1" turns on the stock check that sends lines into listBuy
                // instead of adding them at once.
                string isCheckStock = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.IsCheckStock, false);
                MILELOR.Cloud.POS.BLL.BizSale bizsale = new MILELOR.Cloud.POS.BLL.BizSale();
                #region 修改小票号

                // Only a 17-character held receipt number is reconciled. Any other length leaves
                // sheetNo and the receipt label unchanged. The 17 characters are later split
                // 4+2+6+5.
                if (!string.IsNullOrWhiteSpace(org_sheet) && org_sheet.Length == 17)
                {
                    // 发现取挂单错误有时候挂单小票头尾巴不一致要修复
                    if (MILELOR.Cloud.POS.BLL.BizSystem.GetValue(Model.SysIds.IsLockOrg_sheet,false) == "0")
                    {
                        // When the held number is not locked (setting "0"), the larger of the
                        // current and held numbers wins, compared as decimals. For example, a
                        // current number ending 00012 beats a held one ending 00009. Text that is
                        // not numeric throws here and ends in the outer catch.
                        decimal sheetNos = Convert.ToDecimal(this.sheetNo);
                        decimal org_sheets = Convert.ToDecimal(org_sheet);
                        if (sheetNos >= org_sheets)
                            org_sheet = this.sheetNo;
                        else
                            this.sheetNo = org_sheet;
                    }
                    else
                    {
                        // With the lock setting on, the held number always becomes the receipt
                        // number, whatever the current one is.
                        this.sheetNo = org_sheet;
                    }
                    // The last five characters are the sequence tail, the only part bumped when
                    // the number is already taken.
                    string head1 = org_sheet.Substring(0, 4);
                    string head2 = org_sheet.Substring(4, 2);
                    string head3 = org_sheet.Substring(6, 6);
                    string tail = org_sheet.Substring(12, 5);
                    // Builds the dashed display form. For example, "AAAABBCCCCCC00007" becomes
                    // "AAAABB-CCCCCC-00007".
                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", head1, head2, head3, tail);

                    // Unless the end rule is "1", the dashed form is collapsed back into sheetNo
                    // and checked against existing sales.
                    if (SysPara.POSSheetEndSubRule != "1")
                    {
                        sheetNo = sLongSheetNo.Replace("-", string.Empty);
                        if (bizSale.Exists(sheetNo))
                        {
                            // The tail is incremented and re-padded to five digits until an unused
                            // number is found. For example, if 00007 exists and 00008 does not,
                            // the result ends in 00008. PadLeft never truncates, so a tail past
                            // 99999 has six digits.
                            int tailNo = Utils.ToIntEx(tail);
                            while (true)
                            {
                                tailNo++;
                                tail = Utils.ToStringEx(tailNo, false).PadLeft(5, '0');
                                string new_sheetNo = string.Format("{0}{1}{2}{3}", head1, head2, head3, tail);
                                if (bizSale.Exists(new_sheetNo))
                                {
                                    continue;
                                }
                                else
                                {
                                    sheetNo = new_sheetNo;
                                    sLongSheetNo = string.Format("{0}{1}-{2}-{3}", head1, head2, head3, tail);
                                    break;
                                }
                            }

                        }
                    }

                    // Shows the final dashed number, including any bumped tail.
                    UtilityHandler.SetText(lblSheetNo, sLongSheetNo);

                }
                #endregion
                // These fields are set before any line is added, because the price lookup in
                // AddFetchSaleItem reads vipType, vipInfo and isIntegral.
                vipInfo = vipObj;
                this.vipType = vipObj.viptype_no;
                // Only is_integral equal to "1" sets isIntegral. Any other value clears it.
                isIntegral = vipObj.is_integral == "1" ? true : false;
                vipinfo_DalneNia = vipInfoDalneNia;
                // Keeps the held sale's memo as the receipt remark for the recalled sale.
                this.strReMark = pos_memo;
                //显示会员信息
                Invoke(new ThreadStart(() =>
                {
                    // The member labels are written inside Invoke so they are set on the UI
                    // thread. Points and stored-value balance are shown to two decimals.
                    lblvipName.Text = vipObj.vip_name;
                    lblVipNo.Text = vipObj.vip_no;
                    lblVipIntegral.Text = Utils.ToDecimal(vipObj.vip_integral).ToString("0.00");
                    lblVipStore.Text = Utils.ToDecimal(vipObj.spare_amt).ToString("0.00");
                    //显示客显
                    ShowDisplay.ShowDisVipInfo(vipObj);
                }));


                // Shows the name looked up for the held sale's salesperson code.
                lblSaleMan.Text = MILELOR.Cloud.POS.BLL.BizSysOper.GetSaleManName(sale_man);
                //显示销售单明细
                DateTime now = DateTime.Now; //缓存当前时间
                //缓存商品
                List<MILELOR.Cloud.POS.Model.pos_bi_item> listBuy = new List<MILELOR.Cloud.POS.Model.pos_bi_item>();
                ShowDisplay.ShowDisVipInfo(vipObj);
                // itemCount and i count the added lines across both loops, so isFetchSaleComplete
                // is true only for the call that adds the last line. For example, with three lines
                // all added directly, i runs 1, 2, 3 and only the third call passes true.
                int itemCount = listItem.Count;
                int i = 1;
                bool isFetchSaleComplete = false;
                foreach (MILELOR.Cloud.POS.Model.pos_bi_item item in listItem)
                {
                    // A line is deferred for the batched stock check only when it has a non-zero
                    // item id, the check setting is "1", the item is stock-tracked, the POS is
                    // online, itemcs_flag is not "1" and cs_flag is not "05". Every other line is
                    // added at once.
                    if (Utils.ToStringEx(item.item_id, false) != "0" && isCheckStock == "1" && item.stock_flag == "1" && SysPara.Net && item.itemcs_flag != "1" && item.cs_flag != "05")
                    {
                        listBuy.Add(item);
                    }
                    else
                    {
                        isFetchSaleComplete = i == itemCount;
                        AddFetchSaleItem(item, isIntegral, pos_memo, false, isFetchSaleComplete);
                        i++;
                        // The held sale is deleted once every held line has been added directly.
                        // The isLocal flag decides which store it is removed from.
                        if (i == itemCount + 1)
                        {
                            if (isLocal)
                                bizsale.Del(FetchSaleno);
                            else
                                bizsale.DelSale(FetchSaleno);
                        }
                    }
                }
                if (listBuy.Count > 0)
                {
                    // Collects the deferred item ids into one comma-separated list for a single
                    // server query.
                    StringBuilder strWhere = new StringBuilder();
                    foreach (var buy in listBuy)
                    {
                        int item_id = buy.item_id;
                        // Lines with cs_flag "04" keep their own id. Other lines use the
                        // auto-split item id when GetAutoSplitInfo returns non-zero, so their
                        // stock is read under the split item's id.
                        if (buy.cs_flag != "04")
                        {
                            int autoSplit_item_id = this.bizItemInfo.GetAutoSplitInfo(buy.item_id);
                            item_id = autoSplit_item_id == 0 ? buy.item_id : autoSplit_item_id;
                        }
                        strWhere.Append(item_id);
                        strWhere.Append(",");
                    }
                    // Removes the trailing comma. For example, ids 12 and 34 give "12,34". Because
                    // listBuy is non-empty here, the text always ends in a comma.
                    if (strWhere.Length > 1)
                    {
                        strWhere.Remove(strWhere.Length - 1, 1);
                    }
                    MILELOR.Cloud.POS.BLL.BizStock bizstock = new MILELOR.Cloud.POS.BLL.BizStock();
                    // A single call returns the stock for all deferred ids. The JSON result is
                    // read as a map from item id to available quantity.
                    MILELOR.Cloud.POS.Model.Result objRes = bizstock.GetSerStockNums(Utils.ToStringEx(strWhere));
                    if (objRes.bResult)
                    {
                        /*有库存的数量*/
                        List<MILELOR.Cloud.POS.Model.pos_bi_item> listItems = new List<MILELOR.Cloud.POS.Model.pos_bi_item>();
                        decimal real_qty;
                        var dicStock = JsonHelp.ToObject<Dictionary<int?, decimal>>(Utils.ToStringEx(objRes.oResult));
                        foreach (MILELOR.Cloud.POS.Model.pos_bi_item buy in listBuy)
                        {
                            // The id is resolved exactly as it was when the query was built, so
                            // the lookup key matches the id that was sent.
                            int item_id = buy.item_id;
                            if (buy.cs_flag != "04")
                            {
                                int autoSplit_item_id = this.bizItemInfo.GetAutoSplitInfo(buy.item_id);
                                item_id = autoSplit_item_id == 0 ? buy.item_id : autoSplit_item_id;
                            }
                            // An id missing from the map counts as zero stock.
                            real_qty = GetdicStock(dicStock, item_id);
                            qty = buy.item_qty;
                            // Big-unit ("B") lines compare stock in base units. For example, 2
                            // cases with a factor of 12 need 24.
                            if (buy.unit_type == "B")
                            {
                                qty = buy.item_qty * buy.unit_factor;
                            }
                            // When stock covers the line, it is added and its quantity is taken
                            // off the map, so later lines of the same item see only what is left.
                            // For example, with stock 30, a first line needing 24 leaves 6, and a
                            // second line needing 10 goes to the shortage list.
                            if (real_qty >= qty)
                            {
                                isFetchSaleComplete = i == itemCount;
                                AddFetchSaleItem(buy, isIntegral, pos_memo, false, isFetchSaleComplete);
                                dicStock[item_id] = dicStock[item_id] - qty;
                                i++;
                            }
                            else
                            {
                                // A short line records the available stock for the dialog and is
                                // not added here.
                                buy.stock_qty = real_qty;
                                listItems.Add(buy);
                            }
                        }
                        if (listItems.Count > 0)
                        {
                            MILELOR.Cloud.POS.Pub.FrmFetchNoStock frmFetch = new MILELOR.Cloud.POS.Pub.FrmFetchNoStock(listItems);
                            // Items the dialog chooses to keep come back through AddItemBuy, which
                            // adds each one as a normal sale line.
                            // The shared dialog (042) hands back each kept item alone; each is added
                            // as a stock-checked line that completes the fetch.
                            frmFetch.AddItemMain += item => AddItemBuy(item, true, true);
                            // The shortage dialog is modal and is disposed right after. The held
                            // sale is deleted only on OK. Cancel keeps it in its store, while the
                            // lines already added stay in the grid.
                            DialogResult dr = frmFetch.ShowDialog();
                            frmFetch.Dispose();
                            if (dr == DialogResult.OK)
                            {
                                if (isLocal)
                                    bizsale.Del(FetchSaleno);
                                else
                                    bizsale.DelSale(FetchSaleno);
                            }
                        }
                        else
                        {
                            // No line was short, so every deferred line has been added and the
                            // held sale can be removed.
                            if (isLocal)
                                bizsale.Del(FetchSaleno);
                            else
                                bizsale.DelSale(FetchSaleno);
                        }

                    }
                    else
                    {
                        // When the stock query fails, no deferred line is added and the held sale
                        // is left in its store.
                        MessageBoxEx.Show(this, "获取库存失败", "", false);
                    }
                }
                // Logs every line of the held list, including lines that went to the shortage
                // dialog, under operation type "10".
                if (listItem?.Count > 0)
                {
                    foreach (MILELOR.Cloud.POS.Model.bi_item item in listItem)
                    {
                        // The quantity logged is the held line's item_qty as stored, not converted
                        // to base units.
                        MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log
                        {
                            oper_type = Utils.ToStringEx(10, false),
                            sheet_no = FetchSaleno,
                            item_id = item.item_id,
                            oper_txt = string.Format("交易{0}个", item.item_qty)
                        });
                    }

                }

                // 添加取单日志
                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log
                {
                    oper_type = Utils.ToStringEx(10, false),
                    sheet_no = FetchSaleno,
                    item_id = -1,
                    oper_txt = string.Format("取单,共{0}行商品", listItem?.Count)
                });
                // When video is enabled, one line naming the fetched sale, centred to 40
                // characters, is sent under operation "10".
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo dj = new DJVideo();
                    string strItemInfo = "取单,单号:" + FetchSaleno;
                    strItemInfo = dj.PaddingCenter(strItemInfo, 40); //居中处理;
                    List<string> strList = new List<string>();
                    strList.Add(strItemInfo);
                    dj.SendVideoMsg(Utils.ToStringEx(10, false), strList);
                }
            }
            catch (Exception ex)
            {
                // This catch covers the whole fetch, so a failure in any step after the number
                // reconciliation shows the same error box.
                Log.WriteLog(typeof(FrmMain2), ex);
                MessageBoxEx.Show("取单错误！", "", false);
            }
        }

        /// <summary>
        /// Returns the stock for item_id, or 0 when the map is null or empty or has no such key.
        /// The KeyNotFoundException is swallowed by the empty catch.
        /// </summary>
        private decimal GetdicStock(Dictionary<int?, decimal> dicStock, int item_id)
        {
            decimal re = 0;
            try
            {
                if (dicStock != null && dicStock.Count > 0)
                {
                    re = dicStock[item_id];
                }
            }
            catch { }

            return re;
        }

        /// <summary>
        /// 取单添加一行商品信息，根据商品编码查询数据库
        /// </summary>
        /// <param name="itemCode"></param>
        private void AddFetchSaleItem(MILELOR.Cloud.POS.Model.pos_bi_item itemInfo, bool is_Integral, string pos_memo = "", bool isFetchStock = false,
            bool fetchToSaleComplete = false)
        {
            // Both catches in this method only log. An exception before flowId++ leaves flowId
            // unchanged, so the next line is written over the same row.
            try
            {
                //视频隐藏
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;

                #region

                // The unit type is captured before pricing and passed to the price lookup.
                string unit_type = itemInfo.unit_type;
                // roundRulel values "2" and "12" enable the rounding block below. roundnew "0"
                // stops rounding from marking the line with a discount type.
                string roundRulel = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string roundnew = BizSystem.GetValue(SysIds.moneyround, false);
                // This stays 0 until the rounding branch assigns it. The two-decimal rounding at
                // the start of that region leaves 0 unchanged.
                decimal actualOrgAmt = 0;
                try
                {
                    // A weighed item (flag "01") with a zero sale price is priced from its
                    // original price before the lookup.
                    if (itemInfo.item_flag == "01" && itemInfo.sale_prc == 0) // 称重商品售价为零时取原价
                    {
                        itemInfo.sale_prc = itemInfo.org_prc;
                    }

                    // The lookup uses the form's sheetNo, vipType, isIntegral and vipInfo as set
                    // by the caller, not the is_Integral parameter.
                    SalePriceRet priceRet = MILELOR.Cloud.POS.BLL.BizPrice.GetSalePrice(itemInfo, this.sheetNo, unit_type, this.vipType, isIntegral, 0, vipInfo, 0, false);
                    // For a limit-type-1 purchase limit, a line without a special-price sheet has
                    // its promotion sheet and type cleared. A line with one is marked haveSpec
                    // instead.
                    if (priceRet.Limit_Qty > 0 && priceRet.Limit_Type == 1)
                    {
                        if (string.IsNullOrEmpty(itemInfo.spec_sheet))
                        {
                            //商品限购时优惠单据不返回
                            priceRet.SaleSheet_no = "";
                            priceRet.SaleType = "";
                        }
                        else
                        {
                            itemInfo.haveSpec = true;//最低价限购 特价商品参加打折
                        }
                    }

                    // Items flagged "03" take real_prc as both their old and their current sale
                    // price. A null real_prc throws here, and the line is logged and skipped
                    // before any cell is written.
                    if (itemInfo.item_flag == "03")
                    {
                        itemInfo.sale_oldPrc = itemInfo.real_prc.Value;
                        itemInfo.sale_prc = itemInfo.real_prc.Value;
                    }
                    // Every cell goes to row flowId - 1. flowId is the 1-based number of the next
                    // free row, and the growth step after each add keeps that row in the grid.
                    dgvSaleDetail.Rows[flowId - 1].Cells["zk_salePrc"].Value = itemInfo.sale_prc1;
                    dgvSaleDetail.Rows[flowId - 1].Cells["zk_barcode"].Value = itemInfo.zk_barcode;
                    dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                    dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = itemInfo.scan_barcode;
                    dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = pos_memo;
                    dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = itemInfo.item_subno;
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.item_barcode;

                    // Unit "A" shows the base unit and "B" the big unit. Any other value leaves
                    // the unit cell as it was.
                    if (itemInfo.unit_type == "A")
                    {
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_unit"].Value = itemInfo.unit_no;
                    }
                    else if (itemInfo.unit_type == "B")
                    {
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_unit"].Value = itemInfo.maxunit_no;
                    }
                    dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value = itemInfo.unit_type;
                    //商品赠送标识

                    if (itemInfo.real_amt.Value == 0) {
                        // A line with a zero amount is shown as a gift.
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = "[赠送]" + itemInfo.item_name;
                    }
                    else {
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = itemInfo.item_name;
                    }
                    // Item flags "01" and "02" get weight formatting; all other items get quantity
                    // formatting.
                    if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatWeight(itemInfo.item_qty);
                    else
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(itemInfo.item_qty);
                    // Prices are formatted, with thousands commas when the display setting asks
                    // for them.
                    dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(itemInfo.org_prc), SysPara.Instance.setupOpSet.IsAmtAddComma);
                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(itemInfo.real_prc.Value), SysPara.Instance.setupOpSet.IsAmtAddComma);
                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_man"].Value = itemInfo.sale_man;
                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_manname"].Value = BizSysOper.GetSaleManName(itemInfo.sale_man);
                    // Clothing rows add size, colour and class. Clothing and supermarket rows both
                    // show the discount as real / original × 100, so 8 over 10 gives 80%. The
                    // discount is skipped when the original price is 0, to avoid dividing by zero.
                    if (SysPara.Trade == PosTrade.服装)
                    {
                        dgvSaleDetail.Rows[flowId - 1].Cells["cm_id"].Value = itemInfo.cm_id;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_cm"].Value = itemInfo.cm_name;
                        dgvSaleDetail.Rows[flowId - 1].Cells["color_id"].Value = itemInfo.color_id;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_color"].Value = itemInfo.color_name;
                        if (itemInfo.org_prc != 0)
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(itemInfo.real_prc.Value / itemInfo.org_prc * 100)) + "%";
                        dgvSaleDetail.Rows[flowId - 1].Cells["clsName"].Value = BizCommon.GetClsName(itemInfo.cls_no);
                    }
                    if (SysPara.Trade == PosTrade.超市)
                    {
                        if (itemInfo.org_prc != 0)
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(itemInfo.real_prc.Value / itemInfo.org_prc * 100)) + "%";
                    }
                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = Utils.ToStringAmtN((itemInfo.real_amt.Value).ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma);
                    //折扣类型
                    string spec_type_tmep = itemInfo.spec_type;
                    // The discount label follows the item's spec_type. Only sale type "60" falls
                    // back to the price result's type when spec_type is empty.
                    if (priceRet.SaleType == "60")
                    {
                        spec_type_tmep = string.IsNullOrEmpty(itemInfo.spec_type) ? priceRet.SaleType : itemInfo.spec_type;
                    }
                    dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype(spec_type_tmep);
                    // The SpecType cell takes the item's spec_type when it is not blank, and
                    // otherwise the sale type from the price lookup.
                    if (!string.IsNullOrWhiteSpace(itemInfo.spec_type))
                    {
                        dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = itemInfo.spec_type;
                    }
                    else
                    {
                        dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = priceRet.SaleType;
                    }
                    //如果是联合促销商品则单号改变
                    if (priceRet.SaleType == "40")
                    {
                        // Sale type "40" records master_id as the promotion sheet. Otherwise the
                        // price result's sheet is preferred over the item's own spec_sheet.
                        dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = itemInfo.master_id;
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(priceRet.SaleSheet_no))
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = itemInfo.spec_sheet;
                        }
                        else
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = priceRet.SaleSheet_no;
                        }
                    }
                    //舍入金额
                    dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = Utils.ToStringAmtEx(priceRet.roundAmt *
                    Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value), 2);
                    // round_amt, set just above, is the per-unit roundAmt times the displayed
                    // quantity. For example, 0.02 × 3 gives 0.06.
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_size"].Value = itemInfo.item_size;
                    //去除商品描述里面的小票备注
                    string item_demo = string.IsNullOrEmpty(itemInfo.sale_memo) ? "" : itemInfo.sale_memo.Trim();
                    // The receipt memo is trimmed, and any occurrence of it is removed from the
                    // line description so the memo is not repeated per line. For example, "less
                    // ice NOTE" with the memo "NOTE" becomes "less ice ".
                    pos_memo = string.IsNullOrEmpty(pos_memo) ? "" : pos_memo.Trim();
                    if (item_demo != "" && pos_memo != "")
                    {
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_demo"].Value = item_demo.Replace(pos_memo, "");
                    }
                    else
                    {
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_demo"].Value = item_demo;
                    }
                    // Stores the item object itself in the row alongside the displayed values.
                    dgvSaleDetail.Rows[flowId - 1].Cells["bi_item"].Value = itemInfo;
                    dgvSaleDetail.Rows[flowId - 1].Cells["shopAttributeEx"].Value = "";
                    // The amount-edit marker in sale_memo flags the row's attribute cell. The
                    // marker is then removed, and the cleaned memo replaces the receipt memo
                    // written to the memo cell earlier.
                    if (!string.IsNullOrEmpty(itemInfo.sale_memo) && itemInfo.sale_memo.Contains("金额修改")) {
                        dgvSaleDetail.Rows[flowId - 1].Cells["shopAttributeEx"].Value = "[金额修改]";
                        itemInfo.sale_memo = itemInfo.sale_memo.Replace("金额修改", "");
                        dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = itemInfo.sale_memo;
                    }
                    dgvSaleDetail.Rows[flowId - 1].Cells["power_id"].Value = itemInfo.power_id;
                    #region 计算四舍五入金额

                    actualOrgAmt = Utils.ToDecimal(Utils.ToStringAmtEx(actualOrgAmt, 2));
                    // Under rounding rules "2" and "12", the line amount is the displayed quantity
                    // times the displayed sale price, rounded by GetPosdecimal to two decimals. If
                    // the result differs, round_amt becomes the difference and the name is reset
                    // to the plain item name, dropping any gift prefix.
                    if (roundRulel == "2" || roundRulel == "12")
                    {
                        actualOrgAmt = Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value) *
                            Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value);
                        bool bEequal = false;
                        decimal actualAmt = BizPrice.GetPosdecimal(actualOrgAmt);
                        actualAmt = Utils.ToDecimal(Utils.ToStringAmtEx(actualAmt, 2));
                        if (actualAmt != actualOrgAmt)
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = Utils.ToStringAmtEx(actualOrgAmt - actualAmt, 2);
                            dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = itemInfo.item_name;
                            bEequal = true;
                        }
                        // The SpecType cell was already filled from spec_type or the price
                        // result's sale type, so it is blank only when neither supplied one.
                        string spectype = dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"] == null ? "" :
                            Utils.ToStringEx(dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value);
                        // Only then is the rounding recorded as sale type "20", so it shows as a
                        // discount on the line.
                        if (bEequal && roundnew != "0" && string.IsNullOrWhiteSpace(spectype))
                        {
                            priceRet.SaleType = "20"; //设置舍入为折扣类型 1分钱 四舍五入为零售价
                            dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = priceRet.SaleType;
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype(priceRet.SaleType);
                        }
                    }
                    #endregion
                    // Copies the scale, memo and medicine fields to the row unchanged.
                    dgvSaleDetail.Rows[flowId - 1].Cells["scanshop"].Value = itemInfo.scanWeight;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_memo"].Value = itemInfo.item_memo;
                    //药品信息
                    dgvSaleDetail.Rows[flowId - 1].Cells["str_memo1"].Value = itemInfo.str_memo1;
                    dgvSaleDetail.Rows[flowId - 1].Cells["str_memo2"].Value = itemInfo.str_memo2;
                    dgvSaleDetail.Rows[flowId - 1].Cells["str_memo3"].Value = itemInfo.str_memo3;
                    dgvSaleDetail.Rows[flowId - 1].Cells["num_memo1"].Value = itemInfo.num_memo1;
                    dgvSaleDetail.Rows[flowId - 1].Cells["num_memo2"].Value = itemInfo.num_memo2;
                    dgvSaleDetail.Rows[flowId - 1].Cells["num_memo3"].Value = itemInfo.num_memo3;
                    dgvSaleDetail.Rows[flowId - 1].Cells["isEighteen"].Value = itemInfo.isEighteen;
                    dgvSaleDetail.Rows[flowId - 1].Cells["valid_days"].Value = itemInfo.valid_days;
                    // The pack quantity is worked out from the displayed quantity and the row's
                    // unit type.
                    dgvSaleDetail.Rows[flowId - 1].Cells["pack_qty"].Value = GetPackQty(Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value)
                            , itemInfo, Utils.ToStringEx(dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value));
                    //药品信息结束
                    #endregion

                    try
                    {
                        // Live stock is shown only for sell ways other than the two named ones,
                        // and only for a non-zero item id that is stock-tracked, with cs_flag not
                        // "05" and the POS online. Even then it is fetched only while the stock
                        // column is visible, with one server call per line.
                        if (sellWay != SellWay.管家婆 && sellWay != SellWay.成功宝典 && itemInfo.item_id != 0 && !(itemInfo.cs_flag == "05") && itemInfo.stock_flag == "1" && SysPara.Net)
                        //无条码商品没有库存
                        {
                            string item_id = Utils.ToStringEx(itemInfo.item_id, false);
                            if (itemInfo.cs_flag != "04")
                            {
                                // As in the batched check, non-"04" lines look up stock under
                                // their auto-split id when there is one.
                                int autoSplit_item_id = this.bizItemInfo.GetAutoSplitInfo(itemInfo.item_id);
                                if (autoSplit_item_id != 0)
                                {
                                    var itemInfoSplit = this.bizItemInfo.GetItemInfo(Utils.ToStringEx(autoSplit_item_id, false));
                                    item_id = autoSplit_item_id.ToString();
                                }
                            }
                            if (dgvSaleDetail.Columns["stock_qty"].Visible)
                            {
                                var objRes = this.bizstock.GetSerStockNum(item_id);
                                if (objRes.bResult)
                                {
                                    dgvSaleDetail.Rows[flowId - 1].Cells["stock_qty"].Value = Utils.ToDecimal(objRes.oResult);
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Stock display errors are only logged. The line itself stays added.
                        Log.WriteLog(this.GetType(), ex);
                    }
                    // flowId moves to the next row. Once it reaches the row count, five blank rows
                    // are appended. For example, with 10 rows, adding into row 8 makes flowId 10
                    // and the grid grows to 15.
                    flowId++;
                    if (!(flowId < dgvSaleDetail.Rows.Count))
                    {
                        dgvSaleDetail.Rows.Add(5);
                        dgvSaleDetail.Update();
                        dgvSaleDetail.Refresh();
                    }
                    //更新数量与金额
                    StatisTotal(false, true, fetchToSaleComplete);
                    //更新毒品数量
                    string poison_flag = itemInfo.poison_flag;
                    // A null or blank poison flag counts as "0". poisonQty rises only in sale mode
                    // at a drugstore, for a flag other than "0".
                    poison_flag = string.IsNullOrEmpty(poison_flag) ? "0" : poison_flag.Trim();
                    if (poison_flag == "") poison_flag = "0";
                    if (sellWay == SellWay.销售 && SysPara.Trade == PosTrade.药店 && poison_flag != "0")
                        poisonQty++;
                }
                catch (Exception ex)
                {
                    // A failure here is logged without telling the cashier, and the caller goes on
                    // to the next line.
                    Log.WriteLog(typeof(FrmMain2), ex);
                }
            }
            catch (Exception ex)
            {
                // Catches anything thrown outside the inner block, again only logging it.
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// Handler for items kept in the shortage dialog. It passes the form's isIntegral and an
        /// empty memo, so nothing is stripped from the line description.
        /// </summary>
        private void AddItemBuy(pos_bi_item pItem, bool isFetchStock, bool isComplete)
        {
            AddFetchSaleItem(pItem, isIntegral, "",  isFetchStock, isComplete);
        }

        #endregion

        /// <summary>
        /// The pay button starts payment with a null argument.
        /// </summary>
        private void bntPay_Click(object sender, EventArgs e)
        {
            Pay(null);
        }
    }
}
