/*
 * Turns a scanned or typed key into sale rows and keeps the grid's totals and promotional prices
 * in step. SechItem decodes 13- and 18-character scale barcodes into an item number plus a
 * quantity, amount or price, looks the item up through bizItemInfo.BindItemData, lets the cashier
 * pick when several items match, and adds rows through AddDataGridRow or AddSpecDataGridRow. When
 * nothing matches, it may retry the key as an open price or offer to create the item. StatisTotal
 * walks the item rows of dgvSaleDetail to rebuild the footer and the customer display, and
 * ChangeQty and ChangeQtyMore re-price every matching row after a quantity change. They share form
 * state such as isSearch, itemParam, flowId, ScanItemAddRow, sellWay, vipType and vipInfo.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Device;
using System.Linq;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmMainSelfCash : FrmBase
    {
        #region 自助收银搜索相关

        /// <summary>
        /// 搜索商品   扫码  
        /// JY-467 前端可以编辑商品编号 2017-04-13
        /// </summary>
        /// <param name="bi_Itemparam">扫描器输入的条码或输入的商品编号</param>
        /// <param name="price">单价</param>
        /// <param name="isSale">是否销售</param>
        private void SechItem(bi_itemparam bi_Itemparam, decimal price = 0, bool isSale = false)
        {
            // An empty key returns before isSearch is reset, so a blank scan leaves the previous
            // search flag and the grid as they were.
            if (string.IsNullOrEmpty(bi_Itemparam.sechkey))
            {
                return;
            }

            try
            {
                // isSearch is cleared first and set true only when BindItemData returns at least
                // one item, so code that runs afterwards can read whether the key matched.
                isSearch = false;
                bool isPrimary = false;
                bool isEighteen = false;
                // A local copy of the form's query type. The 18-character scale path replaces it
                // with QueryType.ItemInfo for this call only, and the field itself is not changed.
                QueryType queryType = this.queryType;

                bool isWeightQty = false;
                // The scale-barcode settings are read from BizSystem on every call: two prefixes,
                // a coding type, and the decimal-place counts used for amounts and quantities.
                // Empty text settings fall back to the literals below.
                string elescalageStart = BizSystem.GetValue("elescalageStart");
                string elenumStart = BizSystem.GetValue("elenumStart");
                string elebarCodeType = BizSystem.GetValue("elebarCodeType");

                int elescalageAmt = Utils.ToIntEx(BizSystem.GetValue("elescalageAmt"));
                int elescalageQty = Utils.ToIntEx(BizSystem.GetValue("elescalageQty"));

                if (string.IsNullOrEmpty(elescalageStart))
                {
                    elescalageStart = "22";
                }

                if (string.IsNullOrEmpty(elenumStart))
                {
                    elenumStart = "25";
                }

                if (string.IsNullOrEmpty(elebarCodeType))
                {
                    elebarCodeType = "02";
                }

                // 金额or数量
                string amt_or_qty = "amt";
                // 重量 or 数量
                decimal? item_use = 0;
                // elescalageNum receives five characters that end one before the last character.
                // elescalageNum2 is filled only by 18-character codes.
                string elescalageNum = string.Empty;
                string elescalageNum2 = string.Empty;

                // In return-by-receipt mode (Return with isNoPayRet), any new item is refused
                // before the barcode is parsed.
                if (sellWay == SellWay.Return && isNoPayRet)
                {
                    MessageBoxEx.Show(this, "按单退货不允许添加商品！", "", false);
                    return;
                }

                // The untouched key is kept here for the row's scan_barcode, because sechkey is
                // overwritten with the five-digit item number once a scale barcode is recognised.
                string barCode = bi_Itemparam.sechkey;

                string elescalageChoice = setupSet.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(elescalageChoice))
                {
                    elescalageChoice = "无电子秤_none";
                }
                // scan_source stays 0 for ordinary keys and becomes 1 once a scale barcode has
                // been decoded. It is passed to BindItemData and to each added row.
                int scan_source = 0;
                // In the listed trades, a 13-character key that starts with either prefix is
                // decoded as a scale code. Characters 3 to 7 are the item number, and the five
                // characters before the last one are the value. Example: "2201234005678" gives
                // item "01234" and value "00567".
                if ((SysPara.Trade == PosTrade.TradeSS ||
                    SysPara.Trade == PosTrade.TradeBX ||
                    SysPara.Trade == PosTrade.Trade ||
                    SysPara.Trade == PosTrade.TradeIntelligence)
                    && bi_Itemparam.sechkey.Length == 13 && (bi_Itemparam.sechkey.StartsWith(elescalageStart) || bi_Itemparam.sechkey.StartsWith(elenumStart)))
                {
                    string itemNo = bi_Itemparam?.sechkey.Substring(2, 5);
                    bi_item itemInfo = bizItemInfo.GetItemInfoSubno(itemNo);
                    elescalageNum = bi_Itemparam.sechkey.Substring(bi_Itemparam.sechkey.Length - 6, 5);
                    //判断当前设置里面的条码编码方式
                    if (elebarCodeType == "07")
                    {
                        // Type "07" reads the value as a quantity with elescalageQty decimals.
                        // Every other type takes the else branch and reads it as an amount with
                        // elescalageAmt decimals.
                        item_use = UtilityHandler.ToDecimalOfStr(elescalageNum, elescalageQty);
                        amt_or_qty = "qty";
                        // This lookup overwrites the shared itemParam field with a one-row query.
                        // itemParam is rebuilt before BindItemData, so only the item_flag check
                        // below uses this result.
                        itemParam = new bi_itemparam()
                        {
                            softid = SysPara.softid,
                            pageIndex = 1,
                            pageSize = 1,
                            sechkey = itemNo,
                            queryType = queryType
                        };

                        List<bi_item> itemroster = bizItemInfo.GetItemInfoList(itemParam, false);
                        if (itemroster != null && itemroster.Count == 1)
                        {
                            // When exactly one item matches and its item_flag is "02", the
                            // quantity is passed through Utils.ToIntEx, so that item gets a
                            // whole-number quantity.
                            if (itemroster[0].item_flag == "02")
                            {
                                item_use = Utils.ToIntEx(UtilityHandler.ToDecimalOfStr(elescalageNum, elescalageQty));
                            }
                        }
                    }
                    else
                    {
                        item_use = UtilityHandler.ToDecimalOfStr(elescalageNum, elescalageAmt);
                        amt_or_qty = "amt";
                    }
                    // A decoded zero, such as "00000", stops here with a message, so no
                    // zero-quantity row reaches the grid.
                    if (item_use == 0)
                    {
                        MessageBoxEx.Show(this, "商品数量为0，请确认是否输入有误！", "", false);
                        return;
                    }
                    // isWeightQty makes the later add call receive false as its fourth argument,
                    // because the call passes the negated flag.
                    isWeightQty = true;
                    // This assignment changes the caller's parameter object. The lookup and the
                    // row key then use the item number, not the full barcode.
                    bi_Itemparam.sechkey = itemNo;

                    scan_source = 1;
                }

                // scalePrice stays 0 unless an 18-character barcode supplies one. It is passed to
                // BindItemData together with isEighteen.
                decimal? scalePrice = 0;
                //18位电子秤条码规则
                if ((SysPara.Trade == PosTrade.TradeSS || SysPara.Trade == PosTrade.Trade || SysPara.Trade == PosTrade.TradeIntelligence)
                    && bi_Itemparam.sechkey.Length == 18 && (bi_Itemparam.sechkey.StartsWith(elescalageStart) || bi_Itemparam.sechkey.StartsWith(elenumStart)))
                {
                    // In 18-character codes, characters 3 to 7 are the item number, elescalageNum2
                    // covers characters 8 to 12 and elescalageNum covers characters 13 to 17, and
                    // the last character is ignored. isEighteen also makes a failed lookup return
                    // without any message.
                    isEighteen = true;
                    decimal? scaleAmt = 0;
                    isWeightQty = true;
                    queryType = QueryType.ItemInfo;
                    string itemNo = bi_Itemparam.sechkey.Substring(2, 5);
                    elescalageNum = bi_Itemparam.sechkey.Substring(bi_Itemparam.sechkey.Length - 6, 5);
                    elescalageNum2 = bi_Itemparam.sechkey.Substring(bi_Itemparam.sechkey.Length - 11, 5);
                    // Type "94" needs a deal number. If SysPara.DealNo is empty, the DealNow child
                    // form is shown, and the scan is dropped if the number is still empty after
                    // the form closes.
                    if (elebarCodeType == "94")
                    {
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            ShowMoreFrm(FrmMore.ChildrenFrm.DealNow);
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            {
                                return;
                            }
                        }
                        // The price field always uses 3 decimals. The quantity is amount / price,
                        // formatted to elescalageAmt decimals. Example: price "01250" gives 1.250
                        // and amount "00500" at 2 decimals gives 5.00, so the quantity is 4.00. A
                        // zero price skips the division and is stopped by the zero check below.
                        scalePrice = UtilityHandler.ToDecimalOfStr(elescalageNum, 3);
                        scaleAmt = UtilityHandler.ToDecimalOfStr(elescalageNum2, elescalageAmt);
                        item_use = scalePrice == 0 ? 0m : Utils.ToDecimal(Utils.ToStringAmtEx(scaleAmt / scalePrice, elescalageAmt));
                        amt_or_qty = "amt";
                        itemParam = new bi_itemparam()
                        {
                            softid = SysPara.softid,
                            pageIndex = 1,
                            pageSize = 1,
                            sechkey = itemNo,
                            queryType = queryType
                        };

                        // This is the same single-match rule as in the 13-character path: for
                        // item_flag "02", the computed quantity is replaced by elescalageNum read
                        // with elescalageQty decimals and made whole.
                        List<bi_item> itemroster = bizItemInfo.GetItemInfoList(itemParam, false);
                        if (itemroster != null && itemroster.Count == 1)
                        {
                            if (itemroster[0].item_flag == "02")
                            {
                                item_use = Utils.ToIntEx(UtilityHandler.ToDecimalOfStr(elescalageNum, elescalageQty));
                            }
                        }
                    }
                    else if (elebarCodeType == "98")
                    {
                        // Type "98" takes the quantity straight from elescalageNum2 and the price
                        // from elescalageNum at 3 decimals, with no division. Any other coding
                        // type leaves item_use at 0, and the check below rejects it.
                        item_use = UtilityHandler.ToDecimalOfStr(elescalageNum2, elescalageQty);
                        scalePrice = UtilityHandler.ToDecimalOfStr(elescalageNum, 3);
                        amt_or_qty = "amt";
                    }
                    if (item_use == 0)
                    {
                        MessageBoxEx.Show(this, "商品数量为0，请确认是否输入有误！", "", false);
                        return;
                    }
                    bi_Itemparam.sechkey = itemNo;
                    scan_source = 1;
                }

                // In TradeCF, a 17-character key is cut to its first 11 characters before the
                // lookup.
                if (SysPara.Trade == PosTrade.TradeCF && bi_Itemparam.sechkey.Length == 17)
                    bi_Itemparam.sechkey = bi_Itemparam.sechkey.Substring(0, 11);

                // The final query is built with pageIndex, key, query type and scan source only.
                // softid and pageSize are not set here, unlike in the scale lookups above.
                itemParam = new bi_itemparam()
                {
                    pageIndex = 1,
                    sechkey = bi_Itemparam.sechkey,
                    queryType = queryType,
                    scan_source = scan_source,
                };

                // Decoded scale values reach the lookup only through these arguments. The rows
                // added below take their quantity from each returned item's item_qty.
                List<bi_item> items = bizItemInfo.BindItemData(itemParam, price, item_use, amt_or_qty, isSale, isEighteen, scalePrice);

                //扫描到了多个商品时需选择
                if (items != null && items.Count > 0)
                {
                    isSearch = true;
                    int selectID = 0;
                    // When several items match, FrmSaleSelItem returns the chosen index.
                    // Cancelling disposes the dialog and returns without adding a row, while
                    // isSearch stays true.
                    if (items.Count > 1)
                    {
                        FrmSaleSelItem frmSaleSelItem = new FrmSaleSelItem(items);
                        if (frmSaleSelItem.ShowDialog() == DialogResult.OK)
                        {
                            selectID = frmSaleSelItem.iSelItemId;
                            frmSaleSelItem.Dispose();
                        }
                        else
                        {
                            frmSaleSelItem.Dispose();
                            return;
                        }
                    }

                    // selectID stays 0 when there is a single match.
                    bi_item bi_Item = items[selectID];
                    // JY-530 01或以03 03打印单出来的价格是0 
                    if ((bi_Item.item_flag == "03" || bi_Item.item_flag == "01") && bi_Item.org_prc == 0)
                        bi_Item.org_prc = bi_Item.sale_prc;

                    bi_Item.scan_barcode = barCode;

                    string itemUnit = items[selectID].unit_type;
                    // The flag is stored on the item and in the local at the same time. An
                    // itemcs_flag of "1" marks an item that is expanded into its pack detail rows
                    // instead of being added as one line.
                    bi_Item.isPrimary = isPrimary = bi_Item.itemcs_flag == "1";
                    if (isPrimary)
                    {
                        BizSpecPackDetail BizPackDetail = new BizSpecPackDetail();

                        List<bi_item> PackDetailModels = BizPackDetail.GetPackDetailModels(bi_Item.item_id);
                        // Each detail row is renamed "[parent]child" and added with unit "A", its
                        // own item_qty, the (possibly shortened) key and the same scan source.
                        for (int i = 0; i < PackDetailModels.Count; i++)
                        {
                            PackDetailModels[i].item_name = string.Format("[{0}]{1}", bi_Item.item_name, PackDetailModels[i].item_name);
                            AddDataGridRow(PackDetailModels[i], "A", isIntegral, false, bi_Itemparam.sechkey, PackDetailModels[i].item_qty, scan_source);
                        }
                    }
                    else
                    {
                        SalePriceRet salePriceRet = new SalePriceRet();

                        // The price is asked at quantity 0 only to find out whether a limit price
                        // applies. Limit_Type 1 with a positive Limit_Qty routes the item to
                        // AddSpecDataGridRow, and every other result goes to AddDataGridRow.
                        salePriceRet = BizPrice.GetSalePrice(bi_Item, itemUnit, vipType, isIntegral, 0, vipInfo, 0);

                        //主管限量价新方法 2017-12-21 JY-643
                        if (salePriceRet.Limit_Type == 1 && salePriceRet.Limit_Qty > 0)
                        {
                            AddSpecDataGridRow(bi_Item, itemUnit, isIntegral, !isWeightQty, bi_Itemparam.sechkey, bi_Item.item_qty, scan_source);
                        }
                        else
                        {
                            AddDataGridRow(bi_Item, itemUnit, isIntegral, !isWeightQty, bi_Itemparam.sechkey, bi_Item.item_qty, scan_source);
                        }
                    }

                }
                //判断当前扫描条码是有效的并进行添加操作，否则报无此商品
                else
                {
                    // A miss clears isSearch. An 18-character scale code then returns silently,
                    // without the open-price or create-item handling.
                    isSearch = false;
                    if (isEighteen) return;

                    // JY-2592 开启直接输入单价消费的处理 2019-10-15
                    string isCanSellNoCodeItem = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("CanSellNoCodeItem");
                    var temp = bi_Itemparam.sechkey;
                    bool isNumber = true;
                    // Keys that start with "0" and contain no dot are excluded from the open-price
                    // path. "05" is not treated as a price, but "0.5" is.
                    if (temp.Substring(0, 1) == "0" && temp.IndexOf('.') == -1)
                    {
                        isNumber = false;
                    }
                    decimal number = Utils.ToDecimal(temp);
                    //针对非条码直接输入单价的处理，如果输入为一位，或者负数，则不进行任何操作
                    if (isCanSellNoCodeItem == "1"
                        && isNumber
                        && bi_Itemparam.sechkey.Length <= 5
                        && number > 0 && number <= 100)
                    {
                        // When CanSellNoCodeItem is "1", a key of at most five characters whose
                        // value is above 0 and at most 100 becomes a price for the item keyed
                        // "000000". Example: typing "12.5" sells item "000000" at 12.5. If
                        // "000000" itself is missing, the nested call does not recurse again,
                        // because that key starts with "0", has no dot and is six characters long.
                        price = number;
                        SechItem(new bi_itemparam() { sechkey = "000000" }, price, false);
                        txtBarcode.Text = string.Empty;
                        return;
                    }

                    // 数据未找到时监听无效
                    isListen = false;

                    // 20170425 关闭新建商品功能()
                    string isCreatItem = BizSystem.GetValue("CanSellCreateItem");
                    // Creation is offered only when CanSellCreateItem is "1" and the trade is one
                    // of those listed. Answering No ends the method without a further message. The
                    // "没有此商品" message appears only when this condition is false.
                    if (isCreatItem == "1" && (SysPara.Trade == PosTrade.TradeSS
                        || SysPara.Trade == PosTrade.TradeYY
                        || SysPara.Trade == PosTrade.TradeIntelligence
                        || SysPara.Trade == PosTrade.Trade
                        || SysPara.Trade == PosTrade.TradeCF))
                    {
                        DialogResult dr = MessageBoxEx.Show(this, "没有此商品是否新建？", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, true);

                        if (dr == System.Windows.Forms.DialogResult.Yes)
                        {
                            // The operator must pass the "BJ" authorisation, and the store must be
                            // online (SysPara.Net), before the new-item form opens.
                            bool isOk = AuthOper.Authorized("BJ", "", "");

                            if (!isOk)
                                return;

                            if (SysPara.Net)
                            {
                                FrmNewItemInfo frmNewItemInfo = new FrmNewItemInfo(bi_Itemparam.sechkey);
                                frmNewItemInfo.TopMost = true;
                                frmNewItemInfo.StartPosition = FormStartPosition.CenterScreen;
                                if (frmNewItemInfo.ShowDialog() == DialogResult.OK)
                                {
                                    frmNewItemInfo.Dispose();
                                    // After the new item is saved, the search runs again with the
                                    // same parameter object, so the item is added without
                                    // rescanning. price and isSale take their defaults on this
                                    // second call.
                                    SechItem(bi_Itemparam);
                                    return;
                                }
                                frmNewItemInfo.Dispose();
                            }
                            else
                                MessageBoxEx.Show(this, "断网模式下无法新建商品", "", false);
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "没有此商品", true);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. A failure part-way through can leave rows that were
                // already added, and isSearch keeps the value it had when the failure happened.
                Log.Error("搜索商品出错。关键字：" + bi_Itemparam.sechkey, ex);
            }
        }

        /// <summary>
        /// Rebuilds the footer from grid rows 0 to flowId-2, so flowId is expected to be one more
        /// than the number of item rows. It sums sale_amt into total and item_qty into totalQty,
        /// counts pieces and list-price value, and then moves the selection when isSelectedNext is
        /// true.
        /// </summary>
        private void StatisTotal(bool isSelectedNext = true)
        {
            decimal total = 0;
            decimal totalSale = 0;
            decimal totalQty = 0;
            decimal totalPrice = 0;
            decimal orgPrice = 0;
            decimal sale_amt = 0;
            decimal pieceQty = 0;
            decimal itemQty = 0;
            Log.Debug("统计总金额开始时间：");
            for (int i = 0; i < flowId - 1; i++)
            {
                if (dgvSaleDetail.CurrentRow == null) continue;
                itemQty = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["item_qty"].Value);
                totalQty += itemQty;

                // totalSale holds only this row's sale_amt at two decimals. The running sum is
                // total.
                totalSale = Utils.ToDecimal(Utils.ToStringAmtEx(dgvSaleDetail.Rows[i].Cells["sale_amt"].Value, 2));
                orgPrice = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["org_price"].Value);

                var item = (bi_item)dgvSaleDetail.Rows[i].Cells["bi_item"].Value;

                if (item != null)
                {
                    // If the stored item.item_qty, formatted to as many decimals as the displayed
                    // quantity, matches the displayed text, the unrounded stored quantity is used
                    // for the list-price total. Example: a displayed "1.50" has two decimals, so
                    // item_qty is formatted with "2".
                    if (itemQty.ToString().Contains("."))
                    {
                        string[] temp = itemQty.ToString().Split('.');
                        if (BizCommon.FormatQtyNew(item.item_qty, temp[1].Length.ToString()) == itemQty.ToString())
                            itemQty = item.item_qty;
                    }
                    else
                    {
                        if (BizCommon.FormatQtyNew(item.item_qty, "0") == itemQty.ToString())
                            itemQty = item.item_qty;
                    }

                    // Rows with item_flag "01" that are not itemcs_flag "1" count as one piece
                    // each, whatever their quantity. Other rows add their absolute quantity.
                    // Example: 0.567 of such an item plus 3 of another gives 4 pieces.
                    if (item.item_flag == "01" && item.itemcs_flag != "1")
                    {
                        pieceQty++;
                    }
                    else
                    {
                        pieceQty += Math.Abs(Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells["item_qty"].Value));
                    }
                }
                var temp2 = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["SpecType"].Value);
                var temp3 = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells["SpecSheet"].Value);
                // A row with SpecType "40" and a SpecSheet adds its org_price once, negated in
                // returns, instead of price times quantity.
                if (temp2 == "40" && !string.IsNullOrWhiteSpace(temp3))
                {
                    //减单折特殊处理
                    if (sellWay == SellWay.Return)
                        orgPrice = -Math.Abs(orgPrice);
                    totalPrice += orgPrice;
                }
                else
                {
                    totalPrice += orgPrice * itemQty;
                }

                total += totalSale;

                // sale_amt ends up holding the amount of the last row whose amount is positive. It
                // is what the display shows when IsSendTotalAmt is false.
                if (totalSale > 0)
                {
                    sale_amt = totalSale;
                }
            }

            if (isSelectedNext)
            {
                // With ScanItemAddRow at -1, the last item row (flowId-2) is selected, or row
                // flowId-1 when there are no item rows. Any other value jumps to that row, opens
                // it for editing and resets it to -1, so the jump happens once.
                if (ScanItemAddRow == -1)
                {
                    if (flowId - 2 >= 0)
                    {
                        dgvSaleDetail.Rows[flowId - 2].Selected = true;
                        dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[flowId - 2].Cells[0];
                    }
                    else
                    {
                        dgvSaleDetail.Rows[flowId - 1].Selected = true;
                        dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[flowId - 1].Cells[0];
                    }
                }
                else
                {
                    dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[ScanItemAddRow].Cells[0];
                    dgvSaleDetail.BeginEdit(true);
                    ScanItemAddRow = -1;
                }
            }
            dgvSaleDetail.Update();
            // In return mode the total is forced negative before the display and labels are
            // updated. totalQty is not negated.
            if (sellWay == SellWay.Return)
            {
                total = -Math.Abs(total);
            }
            if (BizSystem.IsSendTotalAmt())
            {
                //发送金额数据到小票显示屏
                display_info disInfo = new display_info();
                disInfo.disCmd = DisCmd.SENDMONEY;
                disInfo.disText = new string[] { total.ToString("0.00") };
                Display.SendDis(disInfo);
            }
            else
            {
                //发送金额数据到小票显示屏
                display_info disInfo = new display_info();
                disInfo.disCmd = DisCmd.SENDMONEY;
                disInfo.disText = new string[] { sale_amt.ToString("0.00") };
                Display.SendDis(disInfo);
            }

            // The message shows total twice, as the bill amount and as the amount still to pay.
            lblShowMsg.Text = string.Format("单据金额：{0}，数量：{1}，待付金额：{2}", total.ToString("0.00"), totalQty.ToString("0.00"), total.ToString("0.00"));
            uTotalAmt.sale_amt = total.ToString("0.00");
            lblTotalJS.Text = pieceQty.ToString("0.00") + "件";
            TotalJS = pieceQty.ToString("0.00");

            lblTotalQty.Text = totalQty.ToString("0.00");

            if (tmpAmt != total || tmpQty != totalQty)
            {
                tmpAmt = total;
                tmpQty = totalQty;
            }

            Log.Debug("统计总金额结束时间：");

        }

        /// <summary>  
        /// 修改数量按钮改变数量。 
        /// </summary>  
        private void ChangeQty(bi_item item, bool isNoExit = true)
        {
            //根据SaleWay进行打折
            string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");
            // These two rounding settings are used only in the tiered branch below.
            string moneyround = BizSystem.GetValue("moneyround");
            // A non-null SpecLevels on an item of unit "A" selects tiered pricing. Otherwise
            // control falls to the quantity-price path, and only when isNoExit is true.
            SpecLevelResult spec = BizPrice.GetSpecLevelPrice(item);
            if (spec != null && spec.SpecLevels != null && item.unit_type == "A")
            {
                SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, 0, vipInfo, 0);

                //主管限量价新方法 2017-12-22 JY-643
                if (salePriceRet.Limit_Type == 1 && salePriceRet.Limit_Qty > 0)
                {
                    // Items under a limit price keep their rows as they are.
                    return;
                }
                string speyType = salePriceRet.SaleType;

                List<DataGridViewRow> rows = new List<DataGridViewRow>();

                // Collects rows for the same item with unit "A" and zk_flag "1". In TradeCF,
                // color_id and cm_id must also match.
                foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    if (row != null)
                    {
                        var temp = (bi_item)row.Cells["bi_item"].Value;
                        if (temp != null)
                        {
                            if (SysPara.Trade == PosTrade.TradeCF)
                            {
                                if (temp.item_id == item.item_id && temp.color_id == item.color_id && temp.cm_id == item.cm_id && temp.unit_type == "A" && temp.zk_flag == "1")
                                {
                                    rows.Add(row);
                                }
                            }
                            else
                            {
                                if (temp.item_id == item.item_id && temp.unit_type == "A" && temp.zk_flag == "1")
                                {
                                    rows.Add(row);
                                }
                            }
                        }
                    }
                }

                if (rows != null && rows.Count > 0)
                {
                    // 所有寻在的数量开始重新计算
                    int qty = 0;

                    foreach (var dr in rows)
                    {
                        decimal itemAmt = 0;
                        decimal rowQty = Math.Abs(Utils.ToDecimal(dr.Cells["item_qty"].Value));


                        // JY-530 如果第一行数量小于1， 会跳过执行
                        if (rowQty < 1)
                        {
                            // Rows below 1 or with a fractional quantity are skipped and do not
                            // move qty forward.
                            continue;
                        }

                        if (Utils.ToIntEx(rowQty) != rowQty)
                        {
                            continue;
                        }

                        // A row already marked "60" starts with an empty sale type. Other rows
                        // start with the type the price lookup returned.
                        salePriceRet.SaleType = Utils.ToStringEx(dr.Cells["SpecType"].Value) == "60" ? "" : speyType;
                        for (int i = qty + 1; i <= rowQty + qty; i++)
                        {
                            // For each position, the start price is sale_prc, or the lookup price
                            // when a member type is set and no promotion type applies. The tier
                            // price is taken, and the row is marked "60", only when it is lower
                            // than the lookup price. Otherwise the lookup price is used.
                            decimal itemPrice = item.sale_prc;
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(speyType))
                                itemPrice = salePriceRet.Price.Value;
                            decimal temp = BizCommon.GetSpecLevelPrice(spec.SpecLevels, itemPrice, i, item.sale_prc);
                            if (temp < salePriceRet.Price.Value)
                            {
                                itemPrice = temp;
                                salePriceRet.SaleType = "60";
                            }
                            else
                            {
                                itemPrice = salePriceRet.Price.Value;
                            }
                            itemAmt += itemPrice;
                        }

                        // The unit price becomes the average over the row. Example: tier prices 10
                        // and 8 over 2 units give 9.
                        dr.Cells["sale_price"].Value = BizCommon.FormatPrice(itemAmt / rowQty);

                        //即次进行价格四舍五入操作 JY-552 钱箱键结算，不四舍五入分币进入找零 2017-06-3
                        if (IsMoneyRudPriceAmt == "2")
                        {
                            bool isRoundAmt = false;
                            decimal temp = BizPrice.GetPosdecimal(itemAmt);
                            if (temp != itemAmt)
                            {
                                dr.Cells["round_amt"].Value = itemAmt - temp;
                                isRoundAmt = true;
                            }
                            itemAmt = temp;
                            if (isRoundAmt && moneyround != "0")
                                salePriceRet.SaleType = "20";
                        }

                        if (sellWay == SellWay.Return)
                        {
                            dr.Cells["sale_amt"].Value = (-Math.Abs(itemAmt)).ToString("0.00");
                        }
                        else
                        {
                            dr.Cells["sale_amt"].Value = itemAmt.ToString("0.00");
                        }

                        // discount_info and SpecType take whichever sale type the loop and the
                        // rounding left on the shared salePriceRet for this row.
                        dr.Cells["discount_info"].Value = BizCommon.GetSpectype(salePriceRet.SaleType);
                        dr.Cells["SpecType"].Value = salePriceRet.SaleType;

                        ((bi_item)dr.Cells["bi_item"].Value).is_integral = salePriceRet.Is_integral ? "1" : "0";
                        qty += Utils.ToIntEx(rowQty);
                    }
                }
            }
            else
            {
                //不存在也进行会员价优惠
                if (!isNoExit) return;

                // The quantity-price path skips itemcs_flag "1" items, item_flag "03" items, items
                // with item_id 0, and all returns.
                if (item.itemcs_flag == "1" || item.item_flag == "03" || item.item_id == 0 || sellWay == SellWay.Return)
                {
                    return;
                }

                //只处理按最新数量只有一个价格的商品，如果是多个价格的商品，循环多个价格处理逻辑
                decimal itemNum = GetMoreQty(item);

                // When GetMoreNumPrice reports a multi-quantity price, rows are re-priced at
                // itemNum. Otherwise they are re-priced at quantity 0.
                bool result = BizPrice.GetMoreNumPrice(item, item.unit_type, itemNum);
                if (result)
                {
                    ChangeQtyMore(item, itemNum);
                }
                else
                {
                    ChangeQtyMore(item, 0);
                }
            }
        }

        /// <summary>
        /// 根据新数量和商品更新数据
        /// </summary>
        /// <param name="item"></param>
        /// <param name="itemQty"></param>
        public void ChangeQtyMore(bi_item item, decimal itemQty)
        {
            // A null item changes nothing.
            if (item != null)
            {
                // The price is looked up at the given quantity. A limit price leaves every row
                // untouched.
                SalePriceRet salePriceRet = BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, itemQty, vipInfo, 0);

                //主管限量价新方法 2017-12-22 JY-643
                if (salePriceRet.Limit_Type == 1 && salePriceRet.Limit_Qty > 0)
                {
                    return;
                }

                string speyType = salePriceRet.SaleType;

                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                bool isAssignOneSaleAmt = false;
                // A SaleMsg starting with "A" selects the second branch below, which always
                // rewrites price and amount, even on rows decoded from 18-character barcodes.
                if (!string.IsNullOrWhiteSpace(salePriceRet.SaleMsg) && salePriceRet.SaleMsg.StartsWith("A"))
                {
                    isAssignOneSaleAmt = true;
                }
                foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    if (row != null)
                    {
                        var temp = (bi_item)row.Cells["bi_item"].Value;
                        if (temp != null)
                        {
                            // Rows are kept only for the same item_id. Rows are skipped when their
                            // SpecType is "30" or "31", when GetSell_way of their price is "C", or
                            // when their item has itemcs_flag "1". Kept rows must also have
                            // zk_flag "1" and the same unit.
                            if (temp.item_id != item.item_id)
                                continue;

                            string type = Utils.ToStringEx(row.Cells["SpecType"].Value);
                            decimal price = Utils.ToDecimal(row.Cells["sale_price"].Value);

                            if (!string.IsNullOrWhiteSpace(type) && (type == "30" || type == "31"))
                                continue;

                            if (GetSell_way(price) == "C")
                                continue;

                            if (temp.itemcs_flag == "1")//JY-690连锁商品不进行优惠价格修改
                                continue;
                            if (temp.item_id == item.item_id && temp.zk_flag == "1" && temp.unit_type == item.unit_type)
                            {
                                rows.Add(row);
                            }
                        }
                    }
                }

                if (rows != null && rows.Count > 0)
                {
                    string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");
                    string moneyround = BizSystem.GetValue("moneyround");

                    foreach (DataGridViewRow dr in rows)
                    {
                        // itemAmt is the unit price from the lookup, not a line amount.
                        decimal itemAmt = Utils.ToDecimal(salePriceRet.Price);

                        decimal item_qty = Math.Abs(Utils.ToDecimal(dr.Cells["item_qty"].Value));
                        decimal sale_amt = Utils.ToDecimal(dr.Cells["sale_amt"].Value);
                        decimal org_price = Utils.ToDecimal(dr.Cells["org_price"].Value);
                        //非条码秤不更新商品售价(只为多件优惠直接修改金额和计算数量,功能不能带进某些业务模式和参数中)  JY-1703
                        if (!isAssignOneSaleAmt)
                        {
                            // Rows marked "[金额修改]" keep their amount, and their quantity is
                            // recomputed as amount divided by org_price. FormatWeight is used for
                            // item_flag "01" or "02", and FormatQty for the rest. Example: 6.00 /
                            // 2.40 gives 2.5.
                            if (Utils.ToStringEx(dr.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))
                            {
                                dr.Cells["sale_amt"].Value = sale_amt.ToString("0.00");
                                dr.Cells["sale_price"].Value = BizCommon.FormatPrice(org_price);
                                if (item?.item_flag == "01" || item?.item_flag == "02")
                                    dr.Cells["item_qty"].Value = BizCommon.FormatWeight(sale_amt / org_price);
                                else
                                    dr.Cells["item_qty"].Value = BizCommon.FormatQty(sale_amt / org_price);
                            }
                            else
                            {
                                // Rows from 18-character codes keep their price and amount. Other
                                // rows get the new price. Their amount is rewritten only when the
                                // displayed quantity differs from item.item_qty formatted to the
                                // same decimals, so rows still showing the original quantity keep
                                // their amount.
                                if (!(bool)dr.Cells["isEighteen"].Value && !item.isEighteen)
                                {
                                    dr.Cells["sale_price"].Value = BizCommon.FormatPrice(itemAmt);
                                    if (item_qty.ToString().Contains("."))
                                    {
                                        // 场景：条码可编辑输入浮点数后金额重复计算        #bug7843
                                        string[] temp = item_qty.ToString().Split('.');
                                        if (BizCommon.FormatQtyNew(item.item_qty, temp[1].Length.ToString()) != item_qty.ToString())
                                            dr.Cells["sale_amt"].Value = (itemAmt * item_qty).ToString("0.00");
                                    }
                                    else
                                    {
                                        if (BizCommon.FormatQtyNew(item.item_qty, "0") != item_qty.ToString())
                                            dr.Cells["sale_amt"].Value = (itemAmt * item_qty).ToString("0.00");
                                    }
                                }
                            }
                            // Promotion text, type and sheet number come from the lookup, and
                            // empty values become blank cells.
                            item.is_integral = salePriceRet.Is_integral ? "1" : "0";
                            dr.Cells["discount_info"].Value = string.IsNullOrWhiteSpace(salePriceRet.SaleType) ? "" : BizCommon.GetSpectype(salePriceRet.SaleType);
                            dr.Cells["SpecType"].Value = string.IsNullOrWhiteSpace(salePriceRet.SaleType) ? "" : salePriceRet.SaleType;
                            dr.Cells["SpecSheet"].Value = string.IsNullOrWhiteSpace(salePriceRet.SaleSheet_no) ? "" : salePriceRet.SaleSheet_no;
                        }
                        else
                        {
                            // In this branch, amount-edited rows keep their amount, get a
                            // recomputed quantity and have all promotion cells cleared. sale_price
                            // receives the unformatted org_price.
                            if (Utils.ToStringEx(dr.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))
                            {
                                dr.Cells["sale_amt"].Value = sale_amt.ToString("0.00");
                                dr.Cells["sale_price"].Value = org_price;
                                if (item?.item_flag == "01" || item?.item_flag == "02")
                                    dr.Cells["item_qty"].Value = BizCommon.FormatWeight(sale_amt / org_price);
                                else
                                    dr.Cells["item_qty"].Value = BizCommon.FormatQty(sale_amt / org_price);
                                dr.Cells["discount_info"].Value = "";
                                dr.Cells["SpecType"].Value = "";
                                dr.Cells["SpecSheet"].Value = "";
                            }
                            else
                            {
                                // All other rows get the new price, amount = price × quantity, and
                                // the lookup's promotion fields.
                                dr.Cells["sale_price"].Value = BizCommon.FormatPrice(itemAmt);
                                dr.Cells["sale_amt"].Value = (itemAmt * item_qty).ToString("0.00");
                                dr.Cells["discount_info"].Value = BizCommon.GetSpectype(salePriceRet.SaleType);
                                dr.Cells["SpecType"].Value = salePriceRet.SaleType;
                                dr.Cells["SpecSheet"].Value = salePriceRet.SaleSheet_no;
                                item.is_integral = salePriceRet.Is_integral ? "1" : "0";
                            }
                        }
                       
                        ((bi_item)dr.Cells["bi_item"].Value).is_integral = salePriceRet.Is_integral ? "1" : "0";
                        //!!!这段逻辑必须由类似条码秤改价的方式才能生成小票行对应的单价
                        var price = Utils.ToDecimal(dr.Cells["sale_price"].Value);
                        // ChangePrice receives the price now in the row's cell. discount_info is
                        // then rebuilt from whatever SpecType the cell holds after that call.
                        BizPrice.ChangePrice(dgvSaleDetail, dr.Index, price, salePriceRet);

                        var SpecType = Utils.ToStringEx(dr.Cells["SpecType"].Value);
                        dr.Cells["discount_info"].Value = BizCommon.GetSpectype(SpecType);
                    }
                }
            }
        }
        #endregion
    }

}
