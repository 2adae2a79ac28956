/*
 * Looks up typed or scanned items and adds them to the sale grid, then derives quantities and
 * totals from that grid. SechItem_2913 decodes 13- or 18-character scale labels into an item code
 * plus a weight, amount or count, and asks BindItemData for matches. It lets the cashier choose
 * among several and passes the choice to AddDataGridRow or AddSpecDataGridRow. An unknown code may
 * become an open-price sale or a new item. The quantity helpers walk dgvSaleDetail rows through
 * their cs_bi_item and cs_item_qty cells. StatisTotal refreshes labels and the customer display,
 * and its tmpAmt write pushes changed totals to nfcPay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Data;

using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;

using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ControlEx;
using POSControlEx = MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.DAL;
using System.Threading;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.Pay.WPayNew;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : MILELOR.Cloud.POS.Pub.FrmBase
    {
        /// <summary>
        /// 功能：查询商品
        /// </summary>
        private void SechItem_2913(string sechkey, decimal price = Decimal.Zero, bool isSale = false)
        {
            try
            {
                // isSearch is a form field reset here, so any early return leaves it false; it
                // becomes true only once a match is found. isEighteen marks the 18-character label
                // form so that a miss on it can return quietly.
                bool isEighteen = isSearch = false;
                QueryType tradType = queryType;
                bool isWeighCode = false;
                // The scale label settings are read on every call, and a blank prefix or barcode
                // type falls back to the defaults below. elescalageAmt and elescalageQty are the
                // second argument to ToDecimalOfStr and ToStringAmtEx when amount or quantity
                // digits are converted.
                string elescalageStart = BizSystem.GetValue(SysIds.elescalageStart);
                string elenumStart = BizSystem.GetValue(SysIds.elenumStart);
                string elebarCodeType = BizSystem.GetValue(SysIds.elebarCodeType);
                int elescalageAmt = UtilityHandler.ToIntEx(BizSystem.GetValue(SysIds.elescalageAmt));
                int elescalageQty = UtilityHandler.ToIntEx(BizSystem.GetValue(SysIds.elescalageQty));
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
                string weighType = "amt";
                decimal? weighAmt = 0m;
                // scanBarcode keeps the input exactly as entered, because sechkey is later cut
                // down to the 5-digit item code while the full barcode is still stored on the item
                // at the end.
                string scanBarcode = sechkey,
                       weighCode = string.Empty;
                if (string.IsNullOrEmpty(sechkey))
                {
                    return;
                }
                // In a sheet-based return flagged isNoPayRet, adding items is refused with a
                // message before any lookup happens.
                if ((sellWay == SellWay.ReturnSheet) && isNoPayRet)
                {
                    MessageBoxEx.Show(this, "按单退货不允许添加商品！");
                    return;
                }
                // scanSource stays 0 unless a scale label is decoded below, which sets it to 1; it
                // is copied onto the chosen item as scan_source.
                int scanSource = 0;//0手输1扫描
                // Only in scale trade mode is a 13-character input starting with either configured
                // prefix treated as a scale label; every other input goes to the lookup unchanged.
                if (SysPara.Trade == PosTrade.电子秤 && sechkey.Length == 13
                          && (sechkey.StartsWith(elescalageStart) || sechkey.StartsWith(elenumStart)))
                {
                    #region 13位
                    // When checksum checking is switched on, a label that fails
                    // UtilityHandler.BarcodeCheckout stops the search with a message.
                    if (setupSet.setupOpSet.IsBarcodeCheckout && !UtilityHandler.BarcodeCheckout(sechkey))
                    {
                        MessageBoxEx.Show("验证校验位失败，称重计份条码有误！");
                        return;
                    }
                    tradType = QueryType.Barcode;
                    // Fields are taken by position: for "2212345012349" the item code is "12345"
                    // (characters 2 to 6) and weighCode is "01234" (the five characters before the
                    // final one).
                    string barcode = sechkey.Substring(2, 5);
                    weighCode = sechkey.Substring(sechkey.Length - 6, 5);
                    // Only type "07" reads weighCode as a quantity with the quantity setting; any
                    // other type reads it as an amount with the amount setting.
                    if (elebarCodeType == "07")//07：条码内容为重量（键盘）
                    {
                        weighAmt = UtilityHandler.ToDecimalOfStr(weighCode, elescalageQty);
                        weighType = "qty";//查询商品修改单位类型
                        ///判断单位，计重的纠正为按数量
                        bi_itemparam potemp = new bi_itemparam
                        {
                            softid = SysPara.softid,
                            pageIndex = 1,            //页码
                            pageSize = 1,             //每页记录数
                            sechkey = barcode,        //查询条件
                            queryType = tradType
                        };
                        // A one-row probe by item code reads the item's flag; when it is "02", the
                        // decoded value is converted to an integer through ToIntEx.
                        List<bi_item> queryresult = bizItemInfo.GetItemInfoList(potemp, true, false);
                        if (queryresult != null && queryresult.Count == 1)
                        {
                            if (queryresult[0].item_flag == "02")//计重
                            {
                                weighAmt = UtilityHandler.ToIntEx(UtilityHandler.ToDecimalOfStr(weighCode, elescalageQty));
                            }
                        }
                    }
                    else
                    {
                        weighAmt = UtilityHandler.ToDecimalOfStr(weighCode, elescalageAmt);
                        weighType = "amt";
                    }
                    // The item code replaces sechkey, so the 18-character check below cannot also
                    // fire (the length is now 5), and rows added later receive !isWeighCode, which
                    // is false.
                    isWeighCode = true;
                    sechkey = barcode;
                    scanSource = 1;
                    #endregion
                }
                // numberdayAmt stays 0 unless an 18-character label is decoded, and BindItemData
                // receives it as its last argument.
                decimal? numberdayAmt = 0;

                #region 日单号条码
                // On an 18-character label, characters 2 to 6 are the item code, 7 to 11 are
                // weighPriceCode and 12 to 16 are weighCode, because Length-11 is 7 and Length-6
                // is 12; the final character is not read here.
                if (SysPara.Trade == PosTrade.电子秤 && sechkey.Length == 18
                    && (sechkey.StartsWith(elescalageStart) || sechkey.StartsWith(elenumStart)))
                {
                    #region 4位金额5位数量 2位重量 5位单价1位 4位日单号
                    if (setupSet.setupOpSet.IsBarcodeCheckout && !UtilityHandler.BarcodeCheckout(sechkey))
                    {
                        MessageBoxEx.Show("验证校验位失败，称重计份条码有误！");
                        return;
                    }
                    isEighteen = true;
                    isWeighCode = true;
                    tradType = QueryType.Barcode;
                    string barcode = sechkey.Substring(2, 5);
                    weighCode = sechkey.Substring(sechkey.Length - 6, 5);
                    string weighPriceCode = sechkey.Substring(sechkey.Length - 11, 5);
                    // For type "94", weighCode is the count and weighPriceCode the total. weighAmt
                    // is the total divided by the count and formatted with the amount setting, and
                    // a zero count maps to 0 instead of dividing.
                    if (elebarCodeType == "94")//条码内容为金额（4位金额5位重量）：
                    {
                        numberdayAmt = UtilityHandler.ToDecimalOfStr(weighCode, 3);
                        decimal? totalAmt = UtilityHandler.ToDecimalOfStr(weighPriceCode, elescalageAmt);
                        weighAmt = numberdayAmt == 0 ? 0m : UtilityHandler.ToDecimal(UtilityHandler.ToStringAmtEx(totalAmt / numberdayAmt, elescalageAmt));
                        weighType = "amt";
                    }
                    else if (elebarCodeType == "98")//条码内容为重量（键盘）：2位整数3位小数
                    {
                        // Type "98" reads weighPriceCode as a quantity and weighCode as the count,
                        // while weighType stays "amt".
                        weighAmt = UtilityHandler.ToDecimalOfStr(weighPriceCode, elescalageQty);
                        numberdayAmt = UtilityHandler.ToDecimalOfStr(weighCode, 3);
                        weighType = "amt";
                    }
                    // Any other barcode type leaves numberdayAmt at its initial 0, so such labels
                    // are rejected here, together with labels whose count digits are zero.
                    if (numberdayAmt != null && numberdayAmt == 0)
                    {
                        MessageBoxEx.Show(this, "商品数量为0，请确认是否输入有误！");
                        return;
                    }
                    sechkey = barcode;
                    scanSource = 1;
                    #endregion
                }
                #endregion
                // pm carries the possibly shortened sechkey and the query type. That type is the
                // form's queryType unless a scale label forced Barcode.
                bi_itemparam pm = new bi_itemparam
                {
                    pageIndex = 1,            //页码
                    sechkey = sechkey,        //查询条件
                    queryType = tradType,
                    isEighteen = isEighteen
                };
                // BindItemData gets the typed price, which is non-zero only on the open-price
                // path, along with the decoded weigh value and kind, and the count.
                List<bi_item> item = bizItemInfo.BindItemData(pm, price,
                               weighAmt, weighType, true, numberdayAmt);
                if (item != null && item.Count > 0)
                {
                    isSearch = true;
                    #region 商品存在
                    int seltid = 0;
                    // With several matches the cashier picks one, and cancelling the picker
                    // returns without adding anything; with a single match seltid stays 0.
                    if (item.Count > 1)
                    {
                        //多于1条记录，选择屏幕显示商品选择
                        using (FrmSaleSelItem fItem = new FrmSaleSelItem(item))
                        {
                        if (fItem.ShowDialog() == DialogResult.OK)
                        {
                            seltid = fItem.iSelItemId;
                        }
                        else
                        {
                            return;
                        }
                        }
                    }
                    #region 特殊商品判断处理
                    // The chosen item is changed in place: items with flag "03" or "01" and a zero
                    // org_prc take sale_prc as their org_prc.
                    bi_item newItem = item[seltid];
                    //商品建议售价为0 取商品原价
                    if ((newItem.item_flag == "03" || newItem.item_flag == "01") && newItem.org_prc == 0)
                    {
                        newItem.org_prc = newItem.sale_prc;
                    }

                    newItem.scan_source = scanSource;
                    newItem.scan_barcode = scanBarcode;

                    string unit_type = item[seltid].unit_type;
                    // A primary item with itemcs_flag "1" is not added itself. Instead, each
                    // detail model from GetPackDetailModels becomes its own row with unit "A", its
                    // name prefixed by the parent name in brackets, and the parent's item_qty.
                    if (newItem.isPrimary && newItem.itemcs_flag == "1")
                    {
                        var spdBiz = new BizSpecPackDetail();
                        var tms = spdBiz.GetPackDetailModels(newItem.item_id);
                        for (int i = 0; i < tms.Count; i++)
                        {
                            tms[i].item_name = "[" + newItem.item_name + "]" + tms[i].item_name;
                            AddDataGridRow(tms[i], "A", isIntegral, false, sechkey, newItem.item_qty);
                        }
                    }
                    else
                    {
                        //查询商品为无规格商品，判断是否需要进行限购处理                
                        SalePriceRet dis = BizPrice.GetSalePrice(newItem, unit_type,vipType, isIntegral, 0, vipInfo);
                        // GetSalePrice is used here only for its limit. A limit type of 1 with a
                        // positive limit quantity routes the row through AddSpecDataGridRow
                        // instead of AddDataGridRow, using the same arguments.
                        if (dis.Limit_Type == 1 && dis.Limit_Qty > 0)
                        {
                            AddSpecDataGridRow(newItem, unit_type, isIntegral, !isWeighCode, sechkey, item[seltid].item_qty);
                        }
                        else
                        {
                            AddDataGridRow(newItem, unit_type, isIntegral, !isWeighCode, sechkey, item[seltid].item_qty);
                        }
                    }
                    #endregion
                    #endregion
                }
                else
                {
                    #region 商品不存在  
                    isSearch = false;
                    // A missed 18-character label ends silently, skipping both the open-price
                    // handling and the new-item handling.
                    if (isEighteen)
                    {
                        return;
                    }
                    string canSellNoCodeItem = BizSystem.GetValue(SysIds.CanSellNoCodeItem);
                    string num = sechkey;
                    bool isNumber0 = true;
                    // Open-price rule: CanSellNoCodeItem must be "1", and the input must not start
                    // with "0" unless it contains a dot. It must also be at most 5 characters and
                    // parse to a value above 0 and at most 100. "12.5" and "0.5" pass, while "05"
                    // and "250" do not.
                    if (num.Substring(0, 1) == "0" && num.IndexOf('.') == -1)
                    {
                        isNumber0 = false;
                    }
                    decimal Temnum = 0.00M;
                    bool bl = decimal.TryParse(num, out Temnum);
                    if (canSellNoCodeItem == "1" && isNumber0 && sechkey.Length <= 5 && Temnum > 0 && Temnum <= 100)
                    {
                        price = Temnum;
                        // The recursive call looks up code "000000" with the parsed value as its
                        // price, and the barcode box is cleared afterwards.
                        SechItem_2913("000000", price);
                        this.txtBarcode.Text = string.Empty;
                    }
                    else
                    {
                        // isListen is switched off before any of the prompts below.
                        isListen = false;
                        string canSellCreateItem = BizSystem.GetValue(SysIds.CanSellCreateItem);
                        if (canSellCreateItem == "1")
                        {
                            DialogResult dialogResult = MessageBoxEx.Show(this, "没有此商品是否新建？", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, true);
                            if (dialogResult == DialogResult.Yes)
                            {
                                // Creating an item needs the "BJ" authorization and an online
                                // connection. After the new-item form closes with OK, the same
                                // code is searched again so the new item goes straight into the
                                // sale.
                                if (!AuthOper.Authorized("BJ")) return;
                                if (SysPara.Net)
                                {
                                    FrmNewItemInfo frm = new FrmNewItemInfo(sechkey);
                                    frm.TopMost = true;
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        SechItem_2913(sechkey);
                                    }
                                }
                                else
                                {
                                    MessageBoxEx.Show(this, "断网模式下无法新建商品");
                                }
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception is only logged, and rows already added before it stay in the grid.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 判断商品是否已加入销售列表
        /// </summary>
        /// <param name="item"></param>
        /// <param name="unit_type"></param>
        /// <param name="existsRow"></param>
        /// <returns>返回值：true已存在,false尚未存在</returns>
        private bool ExistsSaleList(bi_item item, string unit_type, ref int existsRow)
        {
            #region 该商品尚未加入销售列表
            // Returns false for item_id 0 and for items with itemcs_flag "1" without scanning the
            // grid.
            if (item.item_id == 0)
            {
                return false;
            }
            else if (item.itemcs_flag == "1")
            {
                return false;
            }
            #endregion
            else
            {
                #region 该商品已存在
                bool existsSaleList = false;
                // The first row that matches item id, unit type, pcNo and haveSpec and whose own
                // item_flag is "00" wins; empty rows and rows with itemcs_flag "1" are skipped.
                // existsRow is written only on a match, so otherwise the caller's value is kept.
                for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
                {
                    bi_item exitsDtlItem = (bi_item)dgvSaleDetail[cs_bi_item, i].Value;
                    if (exitsDtlItem == null) continue;
                    if (exitsDtlItem.itemcs_flag == "1") continue;

                    if (exitsDtlItem.item_id == item.item_id //同一商品
                        && exitsDtlItem.unit_type == unit_type //相同单位
                        && exitsDtlItem.item_flag == "00"
                        && exitsDtlItem.pcNo == item.pcNo
                        && exitsDtlItem.haveSpec == item.haveSpec) //普通商品&并且不是辅料
                    {
                        existsRow = i;
                        existsSaleList = true;
                        break;
                    }
                }
                return existsSaleList;
                #endregion
            }
        }

        /// <summary>
        /// 根据商品id取缓存的大类ID
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private int GetCacheLevelID(int itemId)
        {
            try
            {
                // Level ids are cached per item id in dic_LevelId. A failing lookup is logged and
                // returns 0 without being cached, so the next call tries again.
                int levelId;
                //从字典中取数据
                if (dic_LevelId.ContainsKey(itemId))
                {
                    levelId = dic_LevelId[itemId];
                }
                else
                {
                    levelId = bizItemInfo.GetLevelItemId(itemId);
                    dic_LevelId.Add(itemId, levelId);
                }
                return levelId;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                return 0;
            }
        }
        /// <summary>
        /// 判断是否为数量限购商品
        /// </summary>
        /// <param name="item">商品</param>
        /// <returns>当前商品已销售的数量</returns>
        private decimal ExistsSaleQty(bi_item item)
        {
            // Sums the quantities already in the grid that match item. Flag "05" matches rows of
            // level affitemID or with that id, and cs_flag "04" matches the same id or rows whose
            // auto-split target is item. An item with a split child matches itself, the child, or
            // rows splitting to that child. Any other item matches itself or rows whose cached
            // level id equals its id.
            decimal itemSaleQty = 0;
            // auChildItemID and affitemID are fetched once before the loop, and each stays 0 when
            // its condition does not hold.
            int auChildItemID = item.cs_flag != "04" ? bizItemInfo.GetAutoSplitInfo(item.item_id) : 0;//分拆
            int affitemID = item.item_flag == "05" ? bizItemInfo.GetLevelItemId(item.item_id) : 0;//获取辅料大类ID
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi_item exitsDtlItem = (bi_item)dgvSaleDetail[cs_bi_item, i].Value;
                if (exitsDtlItem == null) { continue; }
                // Absolute values are used, so negative row quantities count by their size.
                decimal item_qty = Math.Abs(UtilityHandler.ToDecimal(dgvSaleDetail[cs_item_qty, i].Value));
                if (exitsDtlItem.itemcs_flag == "1") continue;

                //查询商品为辅料
                bool pd = false;
                if (item.item_flag == "05")
                {
                    int dsplID = GetCacheLevelID(exitsDtlItem.item_id);
                    if (exitsDtlItem.item_id == affitemID || (affitemID == dsplID))
                    {
                        pd = true;
                    }
                }
                else
                {

                    int? auditemid = null;
                    #region 判断为分拆商品品加上倍数
                    if (!string.IsNullOrWhiteSpace(item.cs_flag) && item.cs_flag == "04")//分拆商品
                    {
                        auditemid = bizItemInfo.GetAutoSplitInfo(exitsDtlItem.item_id);
                        if (exitsDtlItem.item_id == item.item_id || auditemid == item.item_id)
                        {
                            pd = true;
                        }
                    }
                    #endregion
                    else
                    {
                        //查询商品不为辅料
                        if (auChildItemID != 0)
                        {
                            // auditemid is always null at this point, so the split lookup runs
                            // once for each row on this path.
                            if (!auditemid.HasValue) auditemid = bizItemInfo.GetAutoSplitInfo(exitsDtlItem.item_id);
                            if (exitsDtlItem.item_id == item.item_id || exitsDtlItem.item_id == auChildItemID || auditemid == auChildItemID)
                            {
                                pd = true;
                            }
                        }
                        else
                        {
                            int dsplID = GetCacheLevelID(exitsDtlItem.item_id);
                            if (exitsDtlItem.item_id == item.item_id || (dsplID == item.item_id))
                            {
                                pd = true;
                            }
                        }
                    }
                }
                if (pd)
                {
                    // Rows in a unit other than "A" are converted with the searched item's
                    // unit_factor: 2 with factor 6 adds 12, while 2 in "A" adds 2.
                    itemSaleQty += (exitsDtlItem.unit_type == "A" ? item_qty : item_qty * item.unit_factor);
                }
            }
            return itemSaleQty;
        }
        /// <summary>
        /// 剔骨商品按照MS计算数量
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public decimal GetMSQty(bi_item item)
        {
            // Adds the absolute quantities of rows holding the same item in unit "A" only,
            // ignoring other units and rows with itemcs_flag "1".
            decimal itemSaleQty = 0;
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi_item exitsDtlItem = (bi_item)dgvSaleDetail[cs_bi_item, i].Value;
                if (exitsDtlItem == null) { continue; }
                decimal item_qty = Math.Abs(UtilityHandler.ToDecimal(dgvSaleDetail[cs_item_qty, i].Value));
                if (exitsDtlItem.itemcs_flag == "1") continue;

                if (exitsDtlItem.item_id == item.item_id
                    && exitsDtlItem.unit_type == "A")
                {
                    itemSaleQty += item_qty;
                }

            }
            return itemSaleQty;
        }
        /// <summary>
        /// 判断商品是否为多种数量限购商品
        /// </summary>
        /// <param name="item">商品</param>
        /// <returns></returns>
        public decimal GetMoreQty(bi_item item)
        {
            // Counts rows of the same item and unit type, using absolute quantities, but leaves
            // out rows whose shopAttributeEx cell text contains the "[金额修改]" marker.
            decimal itemSaleQty = 0;
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi_item exitsDtlItem = (bi_item)dgvSaleDetail[cs_bi_item, i].Value;
                if (exitsDtlItem == null) { continue; }
                decimal item_qty = Math.Abs(UtilityHandler.ToDecimal(dgvSaleDetail[cs_item_qty, i].Value));

                bool isModityAmt = false;
                if (dgvSaleDetail["shopAttributeEx", i].Value != null)
                {
                    isModityAmt = UtilityHandler.ToStringEx(dgvSaleDetail["shopAttributeEx", i].Value).Contains("[金额修改]");
                }

                if (exitsDtlItem.itemcs_flag == "1") continue;

                if (exitsDtlItem.item_id == item.item_id
                    && exitsDtlItem.unit_type == item.unit_type && !isModityAmt)
                {
                    itemSaleQty += item_qty;
                }
            }
            return itemSaleQty;
        }

        /// <summary>
        /// 总金额
        /// </summary>
        private decimal tmpAmt
        {
            get { return _tmpAmt; }
            set
            {
                // The NFC amount is pushed only when the stored total actually changes, so
                // repeated recounts with the same total send nothing.
                if (_tmpAmt != value)
                {
                    _tmpAmt = value;
                    SetNfcAmt(value);
                }
            }
        }
        /// <summary>
        /// 统计总金额
        /// </summary>
        private void StatisTotal(bool isSelectedNext = true)
        {
            // totalAmt and qty follow the grid's signs. totaldisAmt builds the value at
            // cs_org_price so that lblDiscount can show it minus totalAmt: an original price of 10
            // × 3 with a sale amount of 27 shows 3.00.
            decimal totalAmt = 0;//总金额
            decimal qty = 0;//总数量
            decimal totaldisAmt = 0;//被折扣的金额
            decimal maxAmt = 0;//最大行转移总额
            decimal jsQty = 0;//件数

            bool IsWeighing = false;
            Log.WriteDebug("统计总金额开始时间：");
            // Only the first flowId rows are counted.
            for (int i = 0; i < flowId; i++)
            {
                decimal itemQty = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[i].Cells[cs_item_qty].Value);
                qty += itemQty;
                // Each row amount is rounded to 2 places through ToStringAmtEx before being added,
                // so the total is a sum of rounded row amounts.
                decimal itemAmt = UtilityHandler.ToDecimal(UtilityHandler.ToStringAmtEx(dgvSaleDetail.Rows[i].Cells[cs_sale_amt].Value, 2));
                decimal inPrice = UtilityHandler.ToDecimal(dgvSaleDetail.Rows[i].Cells[cs_org_price].Value);
                string specType = UtilityHandler.ToStringEx(dgvSaleDetail.Rows[i].Cells[cs_spec_type].Value);
                string sheetNo = UtilityHandler.ToStringEx(dgvSaleDetail.Rows[i].Cells["SpecSheet"].Value);
                // A row with spec type "40" and a SpecSheet value adds its original price once
                // rather than multiplied by quantity, and that price is made negative for sheet
                // returns.
                if (specType == "40" && !string.IsNullOrWhiteSpace(sheetNo))
                {
                    if (sellWay == SellWay.ReturnSheet)
                        inPrice = -Math.Abs(inPrice);
                    totaldisAmt += inPrice;
                }
                else
                    totaldisAmt += inPrice * itemQty;
                totalAmt += itemAmt;
                //统计件数
                bi_item item = (bi_item)dgvSaleDetail.Rows[i].Cells[cs_bi_item].Value;
                if (item != null)
                {
                    // jsQty counts an item_flag "01" row without itemcs_flag "1" as one piece
                    // whatever its quantity, and every other row by its absolute quantity. Any
                    // "01" row switches lblQty to three decimals.
                    if (item.item_flag == "01" && item.itemcs_flag != "1")
                    {
                        jsQty += 1;
                    }
                    else
                    {
                        jsQty += Math.Abs(UtilityHandler.ToDecimal(dgvSaleDetail.Rows[i].Cells[cs_item_qty].Value));
                    }
                    if (item.item_flag == "01")
                    {
                        IsWeighing = true;
                    }
                }

                // maxAmt ends holding the amount of the last row whose amount is positive; it goes
                // to the customer display when the total is not sent.
                if (itemAmt > 0)
                {
                    maxAmt = itemAmt;
                }
            }
            if (isSelectedNext)
            {
                // With ScanItemAddRow at -1, the second-to-last counted row is selected, or the
                // only row when just one exists. Otherwise that row gets focus in edit mode, and
                // the marker is reset to -1 so it applies only once.
                if (ScanItemAddRow == -1)
                {
                    if ((flowId - 2) >= 0)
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

            // Sheet returns always show a negative total, whatever the row signs are.
            if (sellWay == SellWay.ReturnSheet)
                totalAmt = -Math.Abs(totalAmt);

            // IsSendTotalAmt decides whether the sale total or maxAmt is sent to the display,
            // using the same command in both cases.
            if (BizSystem.IsSendTotalAmt())
            {
                display_info tmpdisinfo = new display_info();
                tmpdisinfo.disCmd = DisCmd.钱箱消合;
                tmpdisinfo.disText = new string[] { totalAmt.ToString("0.00") };
                Display.SendDis(tmpdisinfo);
            }
            else
            {
                display_info tmpdisInfo = new display_info();
                tmpdisInfo.disCmd = DisCmd.钱箱消合;
                tmpdisInfo.disText = new string[] { maxAmt.ToString("0.00") };
                Display.SendDis(tmpdisInfo);
            }
            lblTotalJS.Text = "件数：" + jsQty.ToString("0.00");
            if (IsWeighing)
                lblQty.Text = qty.ToString("0.000");
            else
                lblQty.Text = qty.ToString("0.00");
            uTotalAmt.sale_amt = totalAmt.ToString("0.00");
            // lblTotal_TextChanged runs before tmpAmt and tmpQty are updated, and the tmpAmt write
            // then calls SetNfcAmt when the amount differs.
            if (tmpAmt != totalAmt || tmpQty != qty)
            {
                lblTotal_TextChanged(null, null);
                tmpAmt = totalAmt;
                tmpQty = qty;
            }
            lblDiscount.Text = (totaldisAmt - totalAmt).ToString("0.00");
            Log.WriteDebug("统计总金额结束时间：");
        }
        /// <summary>
        /// 设置Nfc推送额
        /// </summary>
        /// <param name="aTotalAmt"></param>
        private void SetNfcAmt(decimal aTotalAmt)
        {
            // The work runs on a task and goes back through Invoke when that is required, since
            // GetSaleDetail reads the grid and nfcPay was built on txtBarcode's handle. A zero
            // amount, including any sent while isClearNfc is set, goes out with no detail list.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    decimal dNfcAmt = isClearNfc ? 0 : aTotalAmt;
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new ThreadStart(() =>
                        {
                            List<pos_detail> ltdetail = dNfcAmt == 0 ? null : GetSaleDetail();
                            nfcPay.SetAmt(dNfcAmt, ltdetail, sheetNo);
                        }));
                    }
                    else
                    {
                        List<pos_detail> ltdetail = dNfcAmt == 0 ? null : GetSaleDetail();
                        nfcPay.SetAmt(dNfcAmt, ltdetail, sheetNo);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are only logged, because nothing waits on this task.
                    Log.Error(ex);
                }
            });
        }

        MILELOR.Cloud.POS.Pay.WPayNew.NFCPay nfcPay
        {
            get
            {
                // The NFCPay is created on first use with the barcode box's window handle and is
                // then reused from aNfcPay.
                if (aNfcPay == null)
                {
                    aNfcPay = new NFCPay(this.txtBarcode.Handle);
                }
                return aNfcPay;
            }
        }
    }
}
