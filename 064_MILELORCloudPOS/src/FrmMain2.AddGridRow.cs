/*
 * Adds one item to the sale grid while holding the objAddItem lock, and can stop at several points
 * if the user cancels or a price is refused. It makes sure a deal number exists, then prices the
 * item through BizPrice, which includes a tiered special-level price for the base unit. Next come
 * the price-limit checks through BizPriceNew, manual price entry and an optional scale-weighing
 * dialog. The unit price (bscaleamt), line amount (wsalePrc) and salePriceRet then go to
 * itemInfo_FZ, once per chosen colour and size in the clothing trade, or to itemInfo_LS otherwise.
 * After that it logs the scan, hides the pay panel and calls ChangeQty, StatisTotal and the
 * customer display in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using System.Data;
using System.Drawing;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// addNum is the quantity passed to itemInfo_LS, and a scale weighing replaces it. When
        /// isJF is true, saleAmtQty becomes the unit price. When scanshop is 1, the log records
        /// scan_barcode, and the finally block resets item_qty to 1 for item_flag "01".
        /// </summary>
        private void AddDataGridRow(bi_item itemInfo, string unitType, bool isIntegral, bool isScalage, string searchKey, decimal addNum, int scanshop = 0, string sechkey_old = "", bool isJF = false, decimal? saleAmtQty = 0, bool IsScanAmt = false)
        {
            try
            {
                // The lock is taken inside try, so every early return below still reaches the
                // finally block that releases it. Concurrent adds are serialized.
                Monitor.Enter(objAddItem);
                // fstAmt totals the weights recorded in wList and is passed to the scale dialog.
                // For example, entries 1.2 and 0.5 give 1.7, and an empty list gives 0.
                decimal fstAmt = 0M;
                bool is_isOtherPrice = false;
                if(wList.Count > 0)
                {
                    foreach(var item in wList)
                    {
                        fstAmt += item.Value;
                    }
                } else
                {
                    fstAmt = 0M;
                }     
                // A sale needs a deal number. The DealNow form gets one chance to set it, and if
                // it is still blank nothing is priced or added.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }
                // is_goodweigh lets a zero-priced weighed item reach manual price entry. wsalePrc
                // is the line amount, bscaleamt is the unit price handed to the row builders, and
                // isPriceRud is the rounding flag that item flags "01" and "02" clear.
                bool is_goodweigh = false;
                decimal wsalePrc = 0M;
                decimal bscaleamt = 0M;
                bool isPriceRud = true;
                SalePriceRet salePriceRet = new SalePriceRet();
                string Is_IsPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                string sMRound = BizSystem.GetValue(SysIds.moneyround, false);

                // Because qtyValue and EditPrice are 0, the price comes from the item, unit,
                // member type and VIP data alone, with no quantity or edited price involved.
                var calcuParam = new CalcuParam();
                calcuParam.sheetNo = sheetNo;
                calcuParam.item = itemInfo;
                calcuParam.unitType = unitType;
                calcuParam.viptype_no = vipType;
                calcuParam.isIntegral = isIntegral;
                calcuParam.qtyValue = 0;
                calcuParam.vipInfo = vipInfo;
                calcuParam.EditPrice = 0;
                calcuParam.isEighteen = itemInfo.isEighteen;
                salePriceRet = BizPrice.GetSalePrice(calcuParam);

                // With itemcs_flag "1" the line amount is the bare unit price. Otherwise it is the
                // unit price times item_qty, so 12.50 × 2 gives 25.00. With isJF the unit price is
                // saleAmtQty instead, so 8 × 3 gives 24.
                if (itemInfo.itemcs_flag == "1")
                    wsalePrc = salePriceRet.Price.Value;
                else
                {
                    wsalePrc = salePriceRet.Price.Value * itemInfo.item_qty;
                    if (isJF)
                    {
                        wsalePrc = MILELOR.Utility.Utils.ToDecimal(saleAmtQty) * itemInfo.item_qty;
                    }
                }

                // For the base unit with zk_flag "1", a tiered price is computed for the quantity
                // already on the sale plus this one. It replaces the price, sheet number and sale
                // type only when it is lower than the current price.
                if (unitType == "A" && itemInfo.zk_flag == "1")
                {
                    var SpecLevelResult = BizPrice.GetSpecLevelPrice(itemInfo);
                    if (SpecLevelResult != null && SpecLevelResult.SpecLevels != null)
                    {
                        var vip_price = itemInfo.sale_prc;
                        // The tier starts from the member price only when a VIP type is set and no
                        // promotion type was returned. Otherwise it starts from the item's
                        // sale_prc.
                        if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                        {
                            vip_price = salePriceRet.Price.Value;
                        }
                        var qty = GetMSQty(itemInfo) + 1;
                        var price = BizCommon.GetSpecLevelPrice(SpecLevelResult.SpecLevels, vip_price, qty, itemInfo.sale_prc);
                        if (price < salePriceRet.Price.Value)
                        {
                            salePriceRet.SaleSheet_no = SpecLevelResult.sheet_no;
                            salePriceRet.Price = price;
                            salePriceRet.SaleType = SpecCode.MJCX;
                        }
                    }
                }

                bool isCheckPrcAgain = false;
                // This sentinel stands for "no scale configured", and the weighing conditions
                // below compare against it.
                var ScaleName = SysPara.Instance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(ScaleName))
                {
                    ScaleName = "无电子秤_none";
                }

                // Item flag "03" is skipped here because its price is typed in later. itemcs_flag
                // "1" items are checked further down, after colour and size handling.
                if (itemInfo.item_flag != "03" && itemInfo.itemcs_flag != "1")
                {
                    // A zero price is accepted only in two cases: a weighed "01" item that may be
                    // price-edited with a scale present, which sets is_goodweigh, or sale type
                    // "60". Any other zero price stops the sale.
                    if (salePriceRet.Price.Value == 0)
                    {
                        if (itemInfo.item_flag == "01" &&salePriceRet.Price.Value == 0 && SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight && ScaleName != "无电子秤_none")
                        {
                            is_goodweigh = true;
                        }
                        else if (salePriceRet.SaleType == "60")
                        {

                        }
                        else
                        {
                            MessageBoxEx.Show(this, "价格未录入,不能销售！");
                            return;
                        }
                    }
                    else
                    {
                        //检查单价为原价或最低售价
                        BizLessPrcCheckPrc bizLessPrcCheckPrc = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(itemInfo);
                        // LessInPrice can lead to three outcomes. It can force a new price with a
                        // notice, ask a yes/no question where No aborts the add, or require
                        // nothing.
                        BizLessPrcResult bizLessPrcResult = BizPriceNew.LessInPrice(itemInfo, salePriceRet, bizLessPrcCheckPrc, wsalePrc);
                        if (!bizLessPrcResult.Question && Utils.ToStringEx(bizLessPrcResult.Message, true) != "" && bizLessPrcResult.IsChangedPrc)
                        {
                            MessageBoxEx.Show(this, bizLessPrcResult.Message);
                            itemInfo.item_demo = bizLessPrcResult.Remark;
                            // The forced price replaces the computed one, and the line amount is
                            // rebuilt from it. Promotion type, sheet and rounding amount are
                            // cleared because the line is no longer at a promotional price.
                            salePriceRet.Price = bizLessPrcResult.RealPrc;
                            wsalePrc = salePriceRet.Price.Value * itemInfo.item_qty;
                            // The amount is rounded to two decimals by formatting with "0.00". For
                            // example, 3.333 × 3 = 9.999 becomes 10.00.
                            wsalePrc = MILELOR.Utility.Utils.ToDecimal(wsalePrc.ToString("0.00"));

                            salePriceRet.SaleType = string.Empty;
                            salePriceRet.SaleSheet_no = string.Empty;
                            salePriceRet.roundAmt = 0;
                            isCheckPrcAgain = true;
                        }
                        else if (bizLessPrcResult.Question && Utils.ToStringEx(bizLessPrcResult.Message, true) != "")
                        {
                            DialogResult dresult = MessageBoxEx.Show(this, bizLessPrcResult.Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (dresult == DialogResult.No)
                            {
                                return;
                            }
                            else
                            {
                                isCheckPrcAgain = true;
                            }
                        }

                        // The minimum-price check runs after the in-price check and reads the
                        // salePriceRet that step may already have changed. If it also changes the
                        // price, the line amount is rebuilt and the promotion data cleared in the
                        // same way.
                        BizLessPrcResult bizLessPrcResultLow = BizPriceNew.lessLowPrc(itemInfo, salePriceRet, bizLessPrcCheckPrc);
                        if (bizLessPrcResultLow.IsChangedPrc)
                        {
                            MessageBoxEx.Show(this, bizLessPrcResultLow.Message);
                            itemInfo.item_demo = bizLessPrcResultLow.Remark;
                            salePriceRet.Price = bizLessPrcResultLow.RealPrc;
                            wsalePrc = salePriceRet.Price.Value * itemInfo.item_qty;
                            wsalePrc = MILELOR.Utility.Utils.ToDecimal(wsalePrc.ToString("0.00"));

                            salePriceRet.SaleType = string.Empty;
                            salePriceRet.SaleSheet_no = string.Empty;
                            salePriceRet.roundAmt = 0;
                        }
                    }
                }
                // The grid must have a row at index flowId before a row builder writes into it, so
                // one is appended when flowId has reached the row count.
                if (flowId >= dgvSaleDetail.Rows.Count)
                    dgvSaleDetail.Rows.Add();

                // The unit type and the integral flag from pricing are stored on the item so the
                // row builders and later steps can read them.
                itemInfo.unit_type = unitType;
                itemInfo.is_integral = salePriceRet.Is_integral ? "1" : "0";

                // When eleIsDouPrice is "1", a weighed amount and quantity are doubled, except for
                // barcode type "07".
                string isdouble_price = BizSystem.GetValue(SysIds.eleIsDouPrice, false);
                string barCodeType = BizSystem.GetValue(SysIds.elebarCodeType, false);
                // bscaleamt starts as the computed unit price. With isJF it is saleAmtQty instead.
                bscaleamt = salePriceRet.Price.Value;
                if (isJF)
                {
                    bscaleamt = MILELOR.Utility.Utils.ToDecimal(saleAmtQty);
                }
                // The weighing dialog is used only for a base-unit, non-itemcs item with flag "01"
                // when a scale is configured and isScalage is set.
                if (isScalage && itemInfo.item_flag == "01" && ScaleName != "无电子秤_none" && itemInfo.unit_type == "A" && itemInfo.itemcs_flag != "1")
                {
                    // A zero sale price first needs a typed-in price, and cancelling that entry
                    // aborts the add.
                    if (( is_goodweigh || SysPara.Instance.setupOpSet.IsAllowEditPrice_Weight ) && itemInfo.sale_prc == 0)
                    {
                        using (FrmItemEdit frmEdit = new FrmItemEdit(OperType.曾加, itemInfo, unitType))
                        {
                        frmEdit.Location = new System.Drawing.Point(this.Width / 2 - frmEdit.Width / 2, this.Height / 2 - frmEdit.Height / 2);
                        frmEdit.StartPosition = FormStartPosition.Manual;
                        if (frmEdit.ShowDialog() == DialogResult.Yes)
                        {
                            var dvalue = frmEdit.Result;
                            decimal like_low = 0M;
                            // The minimum for unit "B" is the base minimum scaled by unit_factor,
                            // so 2.00 × 12 gives 24.00. A zero minimum turns the check off.
                            if (unitType == "A")
                                like_low = itemInfo.lowsale_prc;
                            else if (unitType == "B")
                                like_low = itemInfo.lowsale_prc * itemInfo.unit_factor;
                            if (dvalue < like_low && like_low > 0)
                            {
                                MessageBoxEx.Show("不能低于最低售价");
                                return;
                            }
                            itemInfo.org_prc = dvalue;
                            salePriceRet.Price = dvalue;
                            decimal oldprc = itemInfo.sale_prc;
                            decimal oldbprc = itemInfo.big_saleprc;
                            // The typed price becomes the item's original, old, base and big-unit
                            // price at once. It is then priced again through GetSalePrice so
                            // member and promotion rules apply on top of it, and that result
                            // overwrites the value just assigned.
                            itemInfo.big_saleprc = itemInfo.sale_oldPrc = itemInfo.sale_prc = itemInfo.org_prc;
                            bscaleamt = itemInfo.sale_prc;
                            bscaleamt = MILELOR.Utility.Utils.ToDecimal(BizPrice.GetSalePrice(itemInfo, sheetNo, unitType, vipType, false, 0, vipInfo, 0).Price);
                        }
                        else
                            return;
                        }
                    }
                    // The scale dialog gets the unit price and the earlier total weight. OK
                    // returns the weight (deckg), the amount (deAmt) and the price used (dprice),
                    // and any other result aborts.
                    using (FrmScaleItem frmScaleItem = new FrmScaleItem(itemInfo, salePriceRet.Price.Value, fstAmt))
                    {
                    DialogResult dr = frmScaleItem.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        wsalePrc = frmScaleItem.deAmt;
                        itemInfo.item_qty = frmScaleItem.deckg;
                        // org_prc receives the weighed amount here, not a unit price.
                        itemInfo.org_prc = frmScaleItem.deAmt;
                        if (isdouble_price == "1" && barCodeType != "07")
                        {
                            // Amount and quantity are doubled together, so a weight of 0.75 at
                            // 10.00 becomes 1.5 for 15.00.
                            wsalePrc *= 2;
                            itemInfo.item_qty = itemInfo.item_qty * 2;
                        }
                        // For two specific scale names, the weight is recorded under the current
                        // flowId. A flowId that is already present is skipped, and the stored
                        // weights feed fstAmt on later adds.
                        if((ScaleName.Equals("大华ACS-A") || ScaleName.Equals("PBX-OS2系列")) && !wList.Keys.Contains(this.flowId))
                        {
                            wList.Add(this.flowId,frmScaleItem.deckg);
                        }
                        // If the price used on the scale differs from the computed one, the line
                        // is marked as other-priced, dprice becomes the unit price, and a
                        // price-change log entry records both values.
                        if (salePriceRet.Price.Value != frmScaleItem.dprice)
                        {
                            is_isOtherPrice = true;
                            bscaleamt = frmScaleItem.dprice;
                            BizLog.AddLog(new pos_log() { oper_type = ((int)LogType.ChgPrice).ToString(), item_id = itemInfo.item_id, sheet_no = sheetNo, oper_txt = "改价为：" + frmScaleItem.dprice.ToString() + " ，原价：" + salePriceRet.Price.Value.ToString() });
                        }
                        // addNum takes the weighed quantity so that itemInfo_LS adds the weight
                        // rather than the passed-in count.
                        addNum = itemInfo.item_qty;
                    }
                    else
                    {
                        return;
                    }
                    }
                }
                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                {
                    isPriceRud = false;
                }
                // For a weighed item with double price on, the amount is rebuilt as unit price ×
                // item_qty. This replaces the amount taken from the scale dialog.
                if (itemInfo.item_flag == "01" && isdouble_price == "1" && itemInfo.itemcs_flag != "1")
                {
                    wsalePrc = salePriceRet.Price.Value * itemInfo.item_qty;
                }
                else if (itemInfo.item_flag == "03" && itemInfo.itemcs_flag != "1")
                {
                    using (FrmItemEdit frmEdit = new FrmItemEdit(OperType.曾加, itemInfo, unitType))
                    {
                    frmEdit.Location = new System.Drawing.Point(this.Width / 2 - frmEdit.Width / 2, this.Height / 2 - frmEdit.Height / 2);
                    frmEdit.StartPosition = FormStartPosition.Manual;
                    if (frmEdit.ShowDialog() == DialogResult.Yes)
                    {
                        var dvalue = frmEdit.Result;
                        decimal like_low = 0M;
                        if (unitType == "A")
                            like_low = itemInfo.lowsale_prc;
                        else if (unitType == "B")
                            like_low = itemInfo.lowsale_prc * itemInfo.unit_factor;
                        if (dvalue < like_low && like_low > 0)
                        {
                            MessageBoxEx.Show("不能低于最低售价");
                            return;
                        }
                        itemInfo.org_prc = dvalue;
                        decimal oldprc = itemInfo.sale_prc;
                        decimal oldbprc = itemInfo.big_saleprc;
                        itemInfo.big_saleprc = itemInfo.sale_oldPrc = itemInfo.sale_prc = itemInfo.org_prc;
                        bscaleamt = itemInfo.sale_prc;
                        bscaleamt = MILELOR.Utility.Utils.ToDecimal(BizPrice.GetSalePrice(itemInfo, sheetNo, unitType, vipType, false, 0, vipInfo, 0).Price);
                        wsalePrc = bscaleamt * itemInfo.item_qty;
                    }
                    else
                        return;
                    }
                }

                // Here itemcs items go through the same in-price and minimum-price checks as other
                // items, using their unit-price line amount. Store cashier mode skips these
                // checks.
                if (sellWay != SellWay.门店收银 && itemInfo.itemcs_flag == "1")//门店收银时，改造状态单颜色尺码不检测低价
                {
                    //检查单价为原价或最低售价
                    BizLessPrcCheckPrc bizLessPrcCheckPrc = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(itemInfo);
                    BizLessPrcResult bizLessPrcResult = BizPriceNew.LessInPrice(itemInfo, salePriceRet, bizLessPrcCheckPrc, wsalePrc);
                    if (!bizLessPrcResult.Question && Utils.ToStringEx(bizLessPrcResult.Message, true) != "" && bizLessPrcResult.IsChangedPrc)
                    {
                        MessageBoxEx.Show(this, bizLessPrcResult.Message);
                        itemInfo.item_demo = bizLessPrcResult.Remark;
                        salePriceRet.Price = bizLessPrcResult.RealPrc;
                        wsalePrc = salePriceRet.Price.Value * itemInfo.item_qty;
                        wsalePrc = MILELOR.Utility.Utils.ToDecimal(wsalePrc.ToString("0.00"));

                        salePriceRet.SaleType = string.Empty;
                        salePriceRet.SaleSheet_no = string.Empty;
                        salePriceRet.roundAmt = 0;
                    }
                    else if (bizLessPrcResult.Question && Utils.ToStringEx(bizLessPrcResult.Message, true) != "")
                    {
                        DialogResult dresult = MessageBoxEx.Show(this, bizLessPrcResult.Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        // Answering Yes continues with the price unchanged. Answering No abandons
                        // the add.
                        if (dresult == DialogResult.No)
                        {
                            return;
                        }
                    }
                    BizLessPrcResult bizLessPrcResultLow = BizPriceNew.lessLowPrc(itemInfo, salePriceRet, bizLessPrcCheckPrc);
                    if (bizLessPrcResultLow.IsChangedPrc)
                    {
                        MessageBoxEx.Show(this, bizLessPrcResultLow.Message);
                        itemInfo.item_demo = bizLessPrcResultLow.Remark;
                        salePriceRet.Price = bizLessPrcResultLow.RealPrc;
                        wsalePrc = salePriceRet.Price.Value * itemInfo.item_qty;
                        wsalePrc = MILELOR.Utility.Utils.ToDecimal(wsalePrc.ToString("0.00"));
                        salePriceRet.SaleType = string.Empty;
                        salePriceRet.SaleSheet_no = string.Empty;
                        salePriceRet.roundAmt = 0;
                    }
                }

                // In the clothing trade a colour and size must be resolved before a row is
                // written. There are three sources: fields already carried by a colour-size
                // barcode, the first colour-size record for itemcs items, or a lookup by
                // searchKey.
                if (SysPara.Trade == PosTrade.服装零售)
                {
                    List<bi_itemcolorcm> cmList = null;
                    bi_itemcolorcm cm = null;
                    int item_id = itemInfo.item_id;
                    int softid = SysPara.softid;
                    BizClothColorCm bizcolor = new BizClothColorCm();
                    BizStock bizStock = new BizStock();
                    if (!string.IsNullOrWhiteSpace(itemInfo.colorcm_bar))
                    {
                        cm = new bi_itemcolorcm();
                        cm.color_id = itemInfo.color_id;
                        cm.color_name = itemInfo.color_name;
                        cm.cm_id = itemInfo.cm_id;
                        cm.cm_name = itemInfo.cm_name;
                        cm.colorcm_bar = itemInfo.colorcm_bar;                       
                    }
                    else if (itemInfo.itemcs_flag == "1")
                    {
                        var cmlist = bizcolor.GetItemcolorcm(itemInfo.item_id);
                        // An empty or null list means no usable colour or size, and the sale is
                        // refused.
                        if (cmlist?.Count > 0)
                        {
                            var bi_Itemcolorcm = cmlist.FirstOrDefault();
                            cm = new bi_itemcolorcm();
                            cm.color_id = bi_Itemcolorcm.color_id;
                            cm.cm_id = bi_Itemcolorcm.cm_id;
                            cm.color_name = bi_Itemcolorcm.color_name;
                            cm.cm_name = bi_Itemcolorcm.cm_name;
                            cm.colorcm_bar = bi_Itemcolorcm.colorcm_bar;
                        }
                        else
                        {
                            MessageBoxEx.Show(this, itemInfo.item_name + ":颜色尺码全部停用,不能销售！");
                            return;
                        }                       
                    }
                    else
                    {
                        DataTable dtcmlist = new DataTable();
                        dtcmlist = bizcolor.SelectColorCm(softid, item_id, searchKey);
                        string isshowstock = BizSystem.GetValue(SysIds.IsShowStock, false);
                        // When online and stock display is "1", stock rows replace the lookup
                        // table if any are returned. A single lookup row narrows the stock query
                        // to that colour and size.
                        if (SysPara.Net && isshowstock == "1")
                        {
                            List<jxc_stockmoreResult> stockList = null;
                            if (dtcmlist != null && dtcmlist.Rows.Count == 1)
                            {
                                int? color_id = MILELOR.Utility.Utils.ToIntEx(dtcmlist.Rows[0]["color_id"]);
                                int? cm_id = MILELOR.Utility.Utils.ToIntEx(dtcmlist.Rows[0]["cm_id"]);
                                stockList = bizStock.GetItemColorCm(SysPara.StockNo, item_id, color_id, cm_id);
                            }                         
                            else
                                stockList = bizStock.GetItemColorCm(SysPara.StockNo, item_id);
                            if (stockList != null && stockList.Count > 0)
                            {
                                dtcmlist = UtilityHandler.ListToDataTable(stockList);
                            }
                        }
                        if (dtcmlist != null && dtcmlist.Rows.Count > 0)
                        {
                            // A single row is taken without asking. Its barcode is found by
                            // filtering the table on softid, item_id, colour and size, and it
                            // stays unset if no row matches.
                            if (dtcmlist.Rows.Count == 1)
                            {
                                cm = new bi_itemcolorcm();
                                cm.color_id = Utils.ToIntEx(dtcmlist.Rows[0]["color_id"]);
                                cm.color_name = Utils.ToStringEx(dtcmlist.Rows[0]["color_name"]);
                                cm.cm_id = Utils.ToIntEx(dtcmlist.Rows[0]["cm_id"]);
                                cm.cm_name = Utils.ToStringEx(dtcmlist.Rows[0]["cm_name"]);
                                DataRow[] tmplist = dtcmlist.Select("softid =" + SysPara.softid + " and item_id=" + item_id + " and color_id=" + cm.color_id + " and cm_id=" + cm.cm_id);
                                if (tmplist != null && tmplist.Length > 0)
                                {
                                    cm.colorcm_bar = Utils.ToStringEx(tmplist[0]["colorcm_bar"]);
                                }
                            }
                            else
                            {
                                // Several rows open a picker that returns a list of colour and
                                // size lines with quantities. Cancelling aborts the add.
                                using (FrmColorCmPub frmcompub = new FrmColorCmPub(dtcmlist, item_id, itemInfo.stock_flag, "sale", sellWay))
                                {
                                    frmcompub.StartPosition = FormStartPosition.CenterScreen;
                                    if (frmcompub.ShowDialog() == DialogResult.OK)
                                    {
                                        cmList = frmcompub.colorcmList;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                            }                          
                        }
                    }
                    // One grid line is written per picked colour and size, using the picked
                    // quantity. The row-count check is repeated before each itemInfo_FZ call.
                    if (cmList != null)
                    {
                        foreach (var item in cmList)
                        {
                            itemInfo.color_id = item.color_id;
                            itemInfo.cm_id = item.cm_id;
                            itemInfo.item_qty = item.item_qty;
                            itemInfo.color_name = item.color_name;
                            itemInfo.cm_name = item.cm_name;
                            if (flowId >= dgvSaleDetail.Rows.Count)
                                dgvSaleDetail.Rows.Add();
                            itemInfo_FZ(itemInfo, isPriceRud, unitType, wsalePrc, bscaleamt, salePriceRet, item, searchKey,sechkey_old);
                        }
                    }
                    else if(cm != null)
                    {
                        itemInfo.color_id = cm.color_id;
                        itemInfo.cm_id = cm.cm_id;
                        // A single resolved colour and size is always added with quantity 1.
                        itemInfo.item_qty = 1;
                        itemInfo.color_name = cm.color_name;
                        itemInfo.cm_name = cm.cm_name;
                        itemInfo_FZ(itemInfo, isPriceRud, unitType, wsalePrc, bscaleamt, salePriceRet, cm, searchKey, sechkey_old);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "颜色尺码全部停用,不能销售！");
                        return;
                    }
                }
                else
                {
                    // Other trades build the line through itemInfo_LS with the passed or weighed
                    // quantity, the scan mode and the changed-price flag.
                    itemInfo_LS(itemInfo, isPriceRud, unitType, wsalePrc, bscaleamt, salePriceRet, addNum, searchKey, scanshop, is_isOtherPrice, "", false, "", "", sechkey_old, IsScanAmt);
                }
                // Scale-piece scans log the scanned barcode. Other scans log the item's own
                // barcode.
                if (scanshop == 1)
                {
                    BizLog.AddLog(new pos_log() { item_id = itemInfo.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，秤重计份条码为：" + itemInfo.scan_barcode, oper_type = ((int)LogType.ScanItem).ToString() });
                }
                else
                {
                    BizLog.AddLog(new pos_log() { item_id = itemInfo.item_id, sheet_no = sheetNo, oper_txt = "扫描商品，条码为：" + itemInfo.item_barcode, oper_type = ((int)LogType.ScanItem).ToString() });
                }
                // This order matters: the row exists and quantities are adjusted before
                // StatisTotal recalculates totals, and only then is the customer display updated.
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                ChangeQty(itemInfo);
                StatisTotal();
                ShowDisplay.ShowDisplayImg(Utils.ToStringEx(itemInfo.item_id));
            }
            catch (Exception ex)
            {
                // Errors are only written to the log. The user sees no message and the lock is
                // still released.
                Log.WriteLog(typeof(FrmMain2), ex);
            }
            finally
            {
                // This runs on every exit path, including early returns, so a weighed scale-piece
                // item does not keep its weight in item_qty after the call.
                if (scanshop == 1 && itemInfo.item_flag == "01")
                {
                    itemInfo.item_qty = 1;
                }
                // This releases the lock taken at the start of the try block.
                Monitor.Exit(objAddItem);
            }
        }
    }
}
