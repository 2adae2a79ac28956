/*
 * Adds a goods tile that was tapped or scanned on the AI checkout form to the current retail sale.
 * Both itemInfo_LS overloads take the same path. For a weighed sale they may run AI identification
 * and train the AI on the chosen item, offer a unit choice, and read the price limit. Then either
 * a limited or not-yet-listed item gets a new line, or the normal path checks stock and adds or
 * expands the item. When stock checking fails for an item flagged "01" that was not weighed, and
 * its stock is between 0 and 1, the user may sell a fractional quantity. The first overload
 * carries its options in SaleItemParam and AddSaleItemParam, the second in plain flags and
 * positional add calls, and both log and swallow any exception.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Const;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay;
using System;
using System.Collections.Generic;
using System.Media;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public  partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// 带参销售商品
        /// </summary>
        private void itemInfo_LS(object sender, SaleItemParam param)
        {
            try
            {
                // A sender that is not a UserItem throws InvalidCastException here, which the
                // outer catch logs, so nothing is added.
                UserItem item = (UserItem)sender;

                // Both barcodes are normalised so that null and whitespace-padded values compare
                // against "" in the unit-choice test below.
                string big_barcode = string.IsNullOrEmpty(item.itemInfo.big_barcode) ? "" : item.itemInfo.big_barcode.Trim();
                string scan_barcode = string.IsNullOrEmpty(item.itemInfo.scan_barcode) ? "" : item.itemInfo.scan_barcode.Trim();

                if (param.isWeight)
                {
                    //称重切换到AI称重
                    Result ai_result = new Result();
                    // Identification runs only for a tile that did not come from the AI. Such a
                    // tile is also always trained below, because the training test includes
                    // !item.IsAI.
                    if (!item.IsAI)
                    {

                        ai_result = BizAI.identify();
                    }

                    var IsOnlyOne = IsOnlyOneAIGood(item);
                    Log.OperLog($"当前时间：{DateTime.Now}"+$" 【AI商品区商品数量是否只有一个:{IsOnlyOne}】 ");
                    // Training is skipped only when the tile came from the AI and its panel holds
                    // exactly one UserItem. For example, one AI tile that the cashier accepts is
                    // not retrained, while picking one of two AI tiles, or any manually chosen
                    // tile, trains the model on that item.
                    if (!IsOnlyOne || !item.IsAI)
                    {
                        ShowAiState($"开始训练商品,货号:【{item.itemInfo.item_subno}】,名称：{item.itemInfo.item_name}");
                        ai_result = BizAI.gai_training(item.itemInfo.item_id, item.itemInfo.item_subno, item.itemInfo.item_name);
                        if (ai_result.bResult)
                        {
                            ShowAiState($"商品训练成功,货号:【{item.itemInfo.item_subno}】,名称：{item.itemInfo.item_name}");
                        }
                        else
                        {
                            ShowAiState($"商品训练失败,货号:【{item.itemInfo.item_subno}】,名称：{item.itemInfo.item_name},原因：{ai_result.errMsg}");
                        }
                    }
                }


                // The unit chooser appears only when the setting is on, the item has a big
                // barcode, it was not reached through a scanned barcode, and the form is in retail
                // mode. Cancelling returns before anything is priced or added, while OK replaces
                // the tile's unit_type for every later step.
                if (SysPara.Instance.setupOpSet.IsClickItemChooseUnit && big_barcode != "" && scan_barcode == "" && sellWay == SellWay.retail)
                {
                    FrmChooseUnit frm = new FrmChooseUnit(item.itemInfo, item.unit_type);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        item.unit_type = frm.unit_type;
                    }
                    else
                    {
                        return;
                    }
                }



                bool ExistSameItem = false;
                decimal SameItemQty = 0;
                // This is the value GetMSQty gives for this tile plus one, and every add call
                // below receives it. Only the fractional-stock path recomputes it, using the
                // entered quantity instead of 1.
                decimal MSQty = this.GetMSQty(item) + 1;//米线数量
                // The price is looked up with the current sheet, unit, member type, points mode
                // and member info. This method reads only Limit_Type and Limit_Qty from it.
                var price = BizPrice.GetSalePrice(item.itemInfo, this.sheetNo, item.unit_type, this.vipType, this.isIntegral, 0, this.vipInfo, 0);

                // A purchase limit applies only for Limit_Type 1 with a positive Limit_Qty. For
                // example, type 1 with a limit of 0 counts as unlimited.
                bool LimitQty = price.Limit_Type == 1 && price.Limit_Qty > 0;//是否限购

                //IsScanAdd 扫描商品默认增加销售行
                if (BizSystem.GetValue(SysIds.ScanItemAdd) == "1" && param.bItemFlag && ExistZKMList(item.itemInfo, item.unit_type))
                {
                    // Inside this branch an unlimited item that ExistsSaleList already finds under
                    // this unit adds nothing and falls through to the end of the method.
                    if (LimitQty || !ExistsSaleList(item.itemInfo, item.unit_type))
                    {
                        // itemQty is the prospective total that the stock check tests. It is what
                        // GetItemQty reports plus one unit, or plus unit_factor for unit "B". For
                        // example, 4 already sold with a factor of 12 gives 16.
                        decimal itemQty;
                        if (item.itemInfo.itemcs_flag == "1")
                        {
                            itemQty = GetItemQty(item);
                        }
                        else
                        {
                            // A non-positive item_qty on the tile is forced to 1 before the item
                            // is added.
                            if (item.itemInfo.item_qty <= 0) item.itemInfo.item_qty = 1;
                            if (item.unit_type == "B")
                            {
                                itemQty = GetItemQty(item) + item.itemInfo.unit_factor;
                            }
                            else
                            {
                                itemQty = GetItemQty(item) + 1;
                            }
                        }



                        // For a limited item that is not a pack, the earlier quantity is gathered
                        // into one line. SameItemQty is the value GetSameItemQty reports plus one.
                        // If that is above 1, DelSameItem runs, and the combined amount is
                        // re-added below through AddSpecSaleItem. For example, an earlier quantity
                        // of 2 gives one line of 3.
                        if (LimitQty && item.itemInfo.itemcs_flag != "1")
                        {
                            ExistSameItem = true;
                            SameItemQty = GetSameItemQty(item, false) + 1;
                            if (SameItemQty > 1)
                            {
                                DelSameItem(item, false);
                            }
                        }


                        // A pack item (isPrimary with itemcs_flag "1") never reaches CheckItemQty
                        // on this path. It is announced and then expanded into its detail items.
                        if (item.itemInfo.isPrimary && item.itemInfo.itemcs_flag == "1")
                        {
                            // Speech needs voice enabled, a system voice name that is not blank,
                            // and voice-on-search switched on.
                            if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                            {
                                string speakTxt = "查询成功";
                                try
                                {
                                    // The spoken template falls back to the default text when the
                                    // setting is null, empty or only whitespace. The $itemName$
                                    // and $itemPrc$ placeholders are then filled in, with the
                                    // price in two decimals, so 12.5 is spoken as 12.50. If
                                    // building the text throws, the default text is still spoken.
                                    string txt = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();if (txt == "") txt = "查询成功";
                                    speakTxt = txt.Replace("$itemName$", item.itemInfo.item_name).Replace("$itemPrc$", item.sale_prc.ToString("F2"));
                                }
                                catch (Exception er)
                                {
                                    Log.WriteLog(GetType(), er);
                                }

                                DoTTSSpeak(speakTxt);
                            }


                            BizSpecPackDetail bizPackDetail = new BizSpecPackDetail();
                            List<bi_item> packList = bizPackDetail.GetPackDetailModels(item.itemInfo.item_id);
                            for (int i = 0; i < packList.Count; i++)
                            {
                                // Each detail item is renamed with the pack name in brackets, so
                                // pack "Box" and detail "Tea" become "[Box]Tea". Its master_id is
                                // set to the pack's item_id, and it is added under the pack's
                                // chosen unit.
                                packList[i].item_name = string.Format("[{0}]{1}", item.itemInfo.item_name, packList[i].item_name);
                                packList[i].master_id = item.itemInfo.item_id;
                                this.AddSaleItem(packList[i], new AddSaleItemParam(item.unit_type, SellWay.retail, param.isClick, MSQty, null, false,  item.isEighteen, 0, false, "", param.scanSource, param.barCodeMsg, param.searchKey, param.isJF,param.IsScanAmt));
                            }
                        }
                        else
                        {
                            //这儿加入库存检查
                            if (FrmCommon.CheckItemQty(this, item.itemInfo, itemQty, sellWay))
                            {

                                // When offline, a stock-tracked item under IsCheckStock mode "1"
                                // or "2" gets a memo on the tile. Only the AddSaleItem call below
                                // passes that memo. The merged AddSpecSaleItem call passes "".
                                var StockCheck = BizSystem.GetValue(SysIds.IsCheckStock);
                                if (!SysPara.Net && item.itemInfo.stock_flag == "1" && (StockCheck == "1" || StockCheck == "2"))
                                {
                                    item.sale_memo = "离线无法获取实时库存";
                                }

                                // cloneItem starts as the tile's own itemInfo object. Only the
                                // merge path replaces it with CopyEntity's result before writing
                                // the combined quantity into item_qty.
                                var cloneItem = item.itemInfo;
                                if (ExistSameItem)
                                {
                                    cloneItem = CopyEntity(item.itemInfo);
                                    cloneItem.item_qty = SameItemQty;
                                    this.AddSpecSaleItem(cloneItem, new AddSaleItemParam(item.unit_type, SellWay.retail, param.isClick, MSQty, null, false,  false, false, 0, "", "", "",param.scanSource,param.barCodeMsg,param.searchKey,param.isJF, param.IsScanAmt));
                                }
                                else
                                {
                                    this.AddSaleItem(cloneItem, new AddSaleItemParam(item.unit_type, SellWay.retail, param.isClick, MSQty, null, false,  item.isEighteen, 0, false, item.sale_memo, param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt));
                                }  
                                
                            }
                         
                        }
                    }
                }
                else
                {

                    // This is the normal path. The prospective total is what GetItemQty reports
                    // plus one.
                    decimal itemQty = GetItemQty(item) + 1;
                    decimal originQty = 0;
                    // For an item flagged "01" whose tile quantity is positive and not 1, the raw
                    // quantity is kept in originQty and passed to AddSaleItem. The tile quantity
                    // is rounded to four decimals. For example, 1.23456 becomes 12346 / 10000 =
                    // 1.2346, and that value is added to the total.
                    if (item.itemInfo.item_flag == "01" && item.itemInfo.item_qty != 1 && item.itemInfo.item_qty > 0)
                    {
                        originQty = item.itemInfo.item_qty;
                        item.itemInfo.item_qty = (Math.Round(item.itemInfo.item_qty, 4) * 10000).ToInt() * 1.0m / 10000;
                        itemQty = GetItemQty(item) + item.itemInfo.item_qty;
                    }
                    // Unit "B" always replaces the total with the existing quantity plus
                    // unit_factor, even after the "01" adjustment above.
                    if (item.unit_type == "B")
                    {
                        itemQty = GetItemQty(item) + item.itemInfo.unit_factor;
                    }

                    // When this check fails, control goes to the fractional-stock prompt in the
                    // else branch.
                    if (FrmCommon.CheckItemQty(this, item.itemInfo, itemQty, sellWay))
                    {

                        var StockCheck = BizSystem.GetValue(SysIds.IsCheckStock);
                        if (!SysPara.Net && item.itemInfo.stock_flag == "1" && (StockCheck == "1" || StockCheck == "2"))
                        {
                            item.sale_memo = "离线无法获取实时库存";
                        }
                        // The default of 1 is applied only after the stock check, so that check
                        // never sees this reset.
                        if (item.itemInfo.item_qty <= 0) item.itemInfo.item_qty = 1;

                        // The assignment sets isPrimary from itemcs_flag on every pass through
                        // this path, and the same value decides the branch. An item marked primary
                        // earlier loses the mark here if its flag is not "1".
                        if ((item.itemInfo.isPrimary = item.itemInfo.itemcs_flag == "1"))
                        {
                            // Unlike the other branch, this path announces the pack through
                            // BizSpeak.ScanItemSpeak. Its detail items are then added under unit
                            // "A" whatever unit was chosen, and master_id is not set.
                            BizSpeak.ScanItemSpeak(item.itemInfo.item_name, item.sale_prc);
                            BizSpecPackDetail bizPackDetail = new BizSpecPackDetail();
                            List<bi_item> packList = bizPackDetail.GetPackDetailModels(item.itemInfo.item_id);
                            for (int i = 0; i < packList.Count; i++)
                            {
                                packList[i].item_name = string.Format("[{0}]{1}", item.itemInfo.item_name, packList[i].item_name);
                                this.AddSaleItem(packList[i], new AddSaleItemParam("A", SellWay.retail, param.isClick, MSQty, null, false,  item.isEighteen, 0, false, "",param.scanSource,param.barCodeMsg,param.searchKey,param.isJF, param.IsScanAmt));
                            }
                        }
                        else
                        {
                            var cloneItem = item.itemInfo;
                            // A limited item goes through AddSpecSaleItem with scanWeight. Any
                            // other item goes through AddSaleItem, which also receives originQty,
                            // isAutoItem and the offline memo.
                            if (LimitQty)
                            {
                                this.AddSpecSaleItem(cloneItem, new AddSaleItemParam(item.unit_type, SellWay.retail, param.isClick, MSQty, null, false,  false, item.scanWeight, 0, "", "", "",param.scanSource,param.barCodeMsg,param.searchKey,param.isJF, param.IsScanAmt));
                            }
                            else
                            {
                                this.AddSaleItem(cloneItem, new AddSaleItemParam(item.unit_type, SellWay.retail, param.isClick, MSQty, null, item.scanWeight, item.isEighteen, originQty, param.isAutoItem, item.sale_memo, param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt));
                            }

                           
                        }
                    }
                    else
                    {
                        //如果商品状态是挡板且不是称重商品则提醒用户挡板是否继续销售
                        if (item.itemInfo.item_flag == "01" && !item.scanWeight)
                        {
                            // The prompt appears only when the remaining stock, as GetStockQty
                            // computes it from the current sold quantity, is strictly between 0
                            // and 1, for example 0.6. Stock of 0 or of 1 or more shows nothing.
                            decimal qty = FrmCommon.GetStockQty(item.itemInfo, (decimal)this.GetItemQty(item));
                            if (qty > 0 && qty < 1)
                            {
                                // The default button is the second one, so pressing Enter does not
                                // confirm the sale.
                                if (MessageBoxEx.Show(this, "当前商品库存数量为" + qty.ToString() + ",是否继续销售？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                                {
                                    FrmItemEdit edit = new FrmItemEdit(OperType.updQty, qty);
                                    edit.TopMost = true;
                                    edit.StartPosition = FormStartPosition.CenterScreen;
                                    if (edit.ShowDialog() == DialogResult.Yes)
                                    {
                                        // The entered quantity must be positive and no more than
                                        // the remaining stock. With 0.6 left, 0.5 is sold and 0.7
                                        // is refused with a message.
                                        if (edit.Result > 0 && edit.Result <= qty)
                                        {
                                            var cloneItem = item.itemInfo;
                                            // cloneItem refers to the tile's itemInfo here, so the
                                            // entered quantity is written onto the tile's item
                                            // itself.
                                            cloneItem.item_qty = edit.Result;
                                            itemQty = GetItemQty(item) + edit.Result;
                                            // The value passed to the add call is recomputed with
                                            // the entered quantity instead of the default
                                            // increment of one.
                                            MSQty = GetMSQty(item) + edit.Result;
                                            if (LimitQty)
                                            {
                                                this.AddSpecSaleItem(cloneItem, new AddSaleItemParam(item.unit_type, SellWay.retail, param.isClick, MSQty, null, false, false, 0, false, "", param.scanSource, param.barCodeMsg, param.searchKey, param.isJF,param.IsScanAmt));
                                            }
                                            else
                                            {
                                                this.AddSaleItem(cloneItem, new AddSaleItemParam(item.unit_type, SellWay.retail, param.isClick, MSQty, null,  false, item.isEighteen, 0, param.isAutoItem, "", param.scanSource, param.barCodeMsg, param.searchKey, param.isJF, param.IsScanAmt));
                                            }

                                        }
                                        else
                                        {
                                            MessageBoxEx.Show(this, "输入有误，无法销售", "", false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception inside the method is logged and swallowed, so the caller gets no
                // signal that the item was not added.
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }

        /// <summary>
        /// 销售商品
        /// </summary>
        /// <param name="isClick">是点击按钮销售后者扫描销售</param>
        private void itemInfo_LS(UserItem uItem, bool isItemFalg, bool isClick = true, bool isWeigh = false, bool isAutoItem = false, bool isAI = false)
        {
            try
            {
                // Same normalisation as in the SaleItemParam overload. Here the options arrive as
                // separate flags, and isAI also drives speech and the add calls.
                string big_barcode = string.IsNullOrEmpty(uItem.itemInfo.big_barcode) ? "" : uItem.itemInfo.big_barcode.Trim();
                string scan_barcode = string.IsNullOrEmpty(uItem.itemInfo.scan_barcode) ? "" : uItem.itemInfo.scan_barcode.Trim();
                if (isWeigh)
                {
                    //称重切换到AI称重
                    Result ai_result = new Result();
                    // Identification is skipped for AI-sourced tiles, and the training rule
                    // matches the other overload.
                    if (!uItem.IsAI)
                    {

                        ai_result = BizAI.identify();
                    }

                    var IsOnlyOne = IsOnlyOneAIGood(uItem);
                    Log.OperLog($"当前时间：{DateTime.Now}"+$" 【AI商品区商品数量是否只有一个:{IsOnlyOne}】 ");
                    if (!IsOnlyOne || !uItem.IsAI)
                    {
                        ShowAiState($"开始训练商品,货号:【{uItem.itemInfo.item_subno}】,名称：{uItem.itemInfo.item_name}");
                        ai_result = BizAI.gai_training(uItem.itemInfo.item_id, uItem.itemInfo.item_subno, uItem.itemInfo.item_name);
                        if (ai_result.bResult)
                        {
                            ShowAiState($"商品训练成功,货号:【{uItem.itemInfo.item_subno}】,名称：{uItem.itemInfo.item_name}");
                        }
                        else
                        {
                            ShowAiState($"商品训练失败,货号:【{uItem.itemInfo.item_subno}】,名称：{uItem.itemInfo.item_name},原因：{ai_result.errMsg}");
                        }
                    }
                }
                // Cancelling the unit chooser leaves the sale untouched. OK rewrites
                // uItem.unit_type before pricing.
                if (SysPara.Instance.setupOpSet.IsClickItemChooseUnit && big_barcode != "" && scan_barcode == "" && sellWay == SellWay.retail)
                {
                    FrmChooseUnit frm = new FrmChooseUnit(uItem.itemInfo, uItem.unit_type);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        uItem.unit_type = frm.unit_type;
                    }
                    else
                    {
                        return;
                    }
                }



                bool ExistSameItem = false;
                decimal SameItemQty = 0;
                // These values feed the limit test and every add call in this overload.
                decimal MSQty = this.GetMSQty(uItem) + 1;//米线数量
                var price = BizPrice.GetSalePrice(uItem.itemInfo, this.sheetNo, uItem.unit_type, this.vipType, this.isIntegral, 0, this.vipInfo, 0);

                bool LimitQty = price.Limit_Type == 1 && price.Limit_Qty > 0;//是否限购

                //IsScanAdd 扫描商品默认增加销售行
                if (BizSystem.GetValue(SysIds.ScanItemAdd) == "1" & isItemFalg && ExistZKMList(uItem.itemInfo, uItem.unit_type))
                {
                    // An unlimited item already on the list is ignored in this branch, as in the
                    // other overload.
                    if (LimitQty || !ExistsSaleList(uItem.itemInfo, uItem.unit_type))
                    {
                        decimal itemQty;

                        // A pack item keeps the existing total. Other items add one unit, or
                        // unit_factor for "B".
                        if (uItem.itemInfo.itemcs_flag == "1")
                        {
                            itemQty = GetItemQty(uItem);
                        }
                        else
                        {
                            if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;
                            if (uItem.unit_type == "B")
                            {
                                itemQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor;
                            }
                            else
                            {
                                itemQty = GetItemQty(uItem) + 1;
                            }
                        }

                        // For a limited item the earlier quantity and this one are combined into a
                        // single line that is re-added below.
                        if (LimitQty && uItem.itemInfo.itemcs_flag != "1")
                        {
                            ExistSameItem = true;
                            SameItemQty = GetSameItemQty(uItem, false) + 1;
                            if (SameItemQty > 1)
                            {
                                DelSameItem(uItem, false);
                            }
                        }

                        if (uItem.itemInfo.isPrimary && uItem.itemInfo.itemcs_flag == "1")
                        {
                            // The voice conditions and template handling are the same as in the
                            // SaleItemParam overload.
                            if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                            {
                                string speakTxt = "查询成功";
                                try
                                {
                                    string txt = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();if (txt == "") txt = "查询成功";
                                    speakTxt = txt.Replace("$itemName$", uItem.itemInfo.item_name).Replace("$itemPrc$", uItem.sale_prc.ToString("F2"));
                                }
                                catch (Exception er)
                                {
                                    Log.WriteLog(GetType(), er);
                                }
                                DoTTSSpeak(speakTxt);
                            }
                            // When the tile came through the AI flow, the item name and its
                            // sale_amt are spoken after the search announcement.
                            if (isAI)
                            {
                                BizSpeak.SpeakAIRealAmt(uItem.itemInfo.item_name, uItem.sale_amt);
                            }


                            BizSpecPackDetail bizPackDetail = new BizSpecPackDetail();
                            List<bi_item> packList = bizPackDetail.GetPackDetailModels(uItem.itemInfo.item_id);
                            for (int i = 0; i < packList.Count; i++)
                            {
                                packList[i].item_name = string.Format("[{0}]{1}", uItem.itemInfo.item_name, packList[i].item_name);
                                packList[i].master_id = uItem.itemInfo.item_id;
                                // This uses the positional AddSaleItem overload. Its trailing
                                // false and 0 are passed where the other calls pass isAI and 0.
                                this.AddSaleItem(packList[i], uItem.unit_type, SellWay.retail, isClick, MSQty, null, false, uItem.isEighteen, 0, false, "", false, 0);
                            }
                        }
                        else
                        {
                            //这儿加入库存检查
                            if (FrmCommon.CheckItemQty(this, uItem.itemInfo, itemQty, sellWay))
                            {

                                // The offline memo reaches only the AddSaleItem call. The merged
                                // AddSpecSaleItem call passes empty strings.
                                var StockCheck = BizSystem.GetValue(SysIds.IsCheckStock);
                                if (!SysPara.Net && uItem.itemInfo.stock_flag == "1" && (StockCheck == "1" || StockCheck == "2"))
                                {
                                    uItem.sale_memo = "离线无法获取实时库存";
                                }

                                var cloneItem = uItem.itemInfo;
                                if (ExistSameItem)
                                {
                                    cloneItem = CopyEntity(uItem.itemInfo);
                                    cloneItem.item_qty = SameItemQty;
                                    // The merged line receives isAI as its last argument, unlike
                                    // the SaleItemParam version, which forwards scan details
                                    // instead.
                                    this.AddSpecSaleItem(cloneItem, uItem.unit_type, SellWay.retail, isClick, MSQty, null, false, false, false, 0, "", "", "",isAI);
                                }
                                else
                                {
                                    this.AddSaleItem(cloneItem, uItem.unit_type, SellWay.retail, isClick, MSQty, null, false, uItem.isEighteen, 0, false, uItem.sale_memo, isAI,0);
                                }

                            }

                        }
                    }
                }
                else
                {

                    decimal itemQty = GetItemQty(uItem) + 1;
                    decimal originQty = 0;
                    // Same four-decimal normalisation of a "01" item's quantity, and originQty
                    // keeps the raw value for AddSaleItem.
                    if (uItem.itemInfo.item_flag == "01" && uItem.itemInfo.item_qty != 1 && uItem.itemInfo.item_qty > 0)
                    {
                        originQty = uItem.itemInfo.item_qty;
                        uItem.itemInfo.item_qty = (Math.Round(uItem.itemInfo.item_qty, 4) * 10000).ToInt() * 1.0m / 10000;
                        itemQty = GetItemQty(uItem) + uItem.itemInfo.item_qty;
                    }
                    // Unit "B" replaces the prospective total with the existing quantity plus
                    // unit_factor.
                    if (uItem.unit_type == "B")
                    {
                        itemQty = GetItemQty(uItem) + uItem.itemInfo.unit_factor;
                    }

                    if (FrmCommon.CheckItemQty(this, uItem.itemInfo, itemQty, sellWay))
                    {
                        var StockCheck = BizSystem.GetValue(SysIds.IsCheckStock);
                        if (!SysPara.Net && uItem.itemInfo.stock_flag == "1" && (StockCheck == "1" || StockCheck == "2"))
                        {
                            uItem.sale_memo = "离线无法获取实时库存";
                        }
                        if (uItem.itemInfo.item_qty <= 0) uItem.itemInfo.item_qty = 1;


                        // isPrimary is reassigned from itemcs_flag here, as in the other overload.
                        // This overload builds its announcement inline rather than through
                        // BizSpeak.ScanItemSpeak.
                        if ((uItem.itemInfo.isPrimary = uItem.itemInfo.itemcs_flag == "1"))
                        {
                            if (SysPara.Instance.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice) && SysPara.Instance.setupOpSet.IsVoiceSearchItem)
                            {
                                string speakTxt = "查询成功";
                                try
                                {
                                    string txt = string.IsNullOrEmpty(SysPara.Instance.SelScaleShow.ScanItemSpeak) ? "查询成功" : SysPara.Instance.SelScaleShow.ScanItemSpeak.Trim();if (txt == "") txt = "查询成功";
                                    speakTxt = txt.Replace("$itemName$", uItem.itemInfo.item_name).Replace("$itemPrc$", uItem.sale_prc.ToString("F2"));
                                }
                                catch (Exception er)
                                {
                                    Log.WriteLog(GetType(), er);
                                }
                                DoTTSSpeak(speakTxt);

                            }

                            if (isAI)
                            {
                                BizSpeak.SpeakAIRealAmt(uItem.itemInfo.item_name, uItem.sale_amt);
                            }
                            BizSpecPackDetail bizPackDetail = new BizSpecPackDetail();
                            List<bi_item> packList = bizPackDetail.GetPackDetailModels(uItem.itemInfo.item_id);
                            for (int i = 0; i < packList.Count; i++)
                            {
                                packList[i].item_name = string.Format("[{0}]{1}", uItem.itemInfo.item_name, packList[i].item_name);
                                // Detail items are added under unit "A" without master_id, which
                                // matches the normal path of the other overload.
                                this.AddSaleItem(packList[i], "A", SellWay.retail, isClick, MSQty, null, false, uItem.isEighteen, 0, false, "", false, 0);
                            }
                        }
                        else
                        {
                            var cloneItem = uItem.itemInfo;
                            if (LimitQty)
                            {
                                // Here uItem.scanWeight goes in the slot after null. The
                                // SaleItemParam version passes false there and scanWeight later.
                                this.AddSpecSaleItem(cloneItem, uItem.unit_type, SellWay.retail, isClick, MSQty, null, uItem.scanWeight, false, false, 0, "", "", "",isAI);
                            }
                            else
                            {
                                this.AddSaleItem(cloneItem, uItem.unit_type, SellWay.retail, isClick, MSQty, null,  uItem.scanWeight, uItem.isEighteen, originQty, isAutoItem, uItem.sale_memo, isAI,0);
                            }

                          
                        }
                    }
                    else
                    {
                        //如果商品状态是挡板且不是称重商品则提醒用户挡板是否继续销售
                        if (uItem.itemInfo.item_flag == "01" && !uItem.scanWeight)
                        {
                            // The fractional-stock prompt works as in the other overload: stock
                            // strictly between 0 and 1, Yes to continue, and a positive quantity
                            // within that stock.
                            decimal qty = FrmCommon.GetStockQty(uItem.itemInfo, (decimal)this.GetItemQty(uItem));
                            if (qty > 0 && qty < 1)
                            {
                                if (MessageBoxEx.Show(this, "当前商品库存数量为" + qty.ToString() + ",是否继续销售？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                                {
                                    FrmItemEdit edit = new FrmItemEdit(OperType.updQty, qty);
                                    edit.TopMost = true;
                                    edit.StartPosition = FormStartPosition.CenterScreen;
                                    if (edit.ShowDialog() == DialogResult.Yes)
                                    {
                                        if (edit.Result > 0 && edit.Result <= qty)
                                        {
                                            var cloneItem = uItem.itemInfo;
                                            cloneItem.item_qty = edit.Result;
                                            itemQty = GetItemQty(uItem) + edit.Result;
                                            // The recomputed value replaces the default increment
                                            // of one for this add.
                                            MSQty = GetMSQty(uItem) + edit.Result;
                                            if (LimitQty)
                                            {
                                                this.AddSpecSaleItem(cloneItem, uItem.unit_type, SellWay.retail, isClick, MSQty, null, false, false, false, 0, "", "", "", isAI);
                                            }
                                            else
                                            {
                                                this.AddSaleItem(cloneItem, uItem.unit_type, SellWay.retail, isClick, MSQty, null, false, uItem.isEighteen, 0, isAutoItem, "", isAI,0);
                                            }

                                        }
                                        else
                                        {
                                            MessageBoxEx.Show(this, "输入有误，无法销售", "", false);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown.
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }
        /// <summary>
        /// Returns false as soon as a second UserItem is found among the tile's sibling controls,
        /// and true for zero or one. If the tile has no parent, the foreach over a null collection
        /// throws, the catch logs it, and the result stays true.
        /// </summary>
        private bool IsOnlyOneAIGood(UserItem uItem)
        {
            bool IsOnlyOne = true;
            try
            {
                int SameItemCount = 0;
                foreach (var panelItem in uItem.Parent?.Controls)
                {
                    if (panelItem is UserItem)
                    {
                        SameItemCount++;
                    }
                    // The count is tested on every child, so the loop stops at the second UserItem
                    // without walking the rest of the panel.
                    if (SameItemCount > 1)
                    {
                        IsOnlyOne = false;
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
            return IsOnlyOne;
        }
       
    }
}
