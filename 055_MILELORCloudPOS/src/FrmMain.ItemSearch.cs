/*
 * Runs the item search for the sales form. A typed keyword or scanned code is turned into item
 * search parameters, and 13- or 18-character codes with a configured prefix are decoded into a
 * five-character item number plus a weight, quantity or amount. The search goes to itemInfo, which
 * fills an item panel and returns the matching list. The outcome then decides the next step: one
 * hit goes to itemInfo_ItemInfoChange, several hits may open a picker, and a miss may lead to an
 * open-price sale or to creating the item. The methods share the form fields itemParam, indexPage,
 * isSearch, isListen and scanBarcode, so each search overwrites what the previous one left.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Searches for the AI keyboard. The key is bound into pnlAIItemDetail with a zero
        /// quantity, amount unit type and scan source 0, with no barcode decoding and no follow-up
        /// action on the results.
        /// </summary>
        private void SechItemAI(string sechkey)
        {
            try
            {
                string start = BizSystem.GetValue(SysIds.elescalageStart, false);
                string time_start = BizSystem.GetValue(SysIds.elenumStart, false);
                string code_type = BizSystem.GetValue(SysIds.elebarCodeType, false);
                if (string.IsNullOrEmpty(start))
                {
                    start = "22";
                }
                if (string.IsNullOrEmpty(time_start))
                {
                    time_start = "25";
                }
                if (string.IsNullOrEmpty(code_type))
                {
                    code_type = "02";
                }

                // Each new search restarts paging at the first page.
                indexPage = 1;
                decimal? gidsl = 0;
                string unitType = "amt";
                int scanType = 0;

                // The IsAISearchLike setting switches between pinyin-initial matching and
                // single-item lookup.
                var queryType = setupSet.setupOpSet.IsAISearchLike ? QueryType.PYM : QueryType.SingleItem;
                Log.Debug("AI键盘开始搜索");

                // Stored in the form field rather than a local, so the parameters of the last
                // search stay on the form after the call.
                itemParam = new bi_itemparam
                {
                    pageIndex = indexPage,
                    sechkey = sechkey,
                    queryType = queryType,
                    scan_source = scanType,
                };
                // Binds the hits into the AI panel and returns them; only their names are used
                // here, for the debug log.
                var items = itemInfo.BindItemDataAI(pnlAIItemDetail, itemParam, true, 0, gidsl, unitType, false);
                Log.Debug("AI键盘搜索到商品："+ string.Join(",", items.Select(p => p.item_name)));
            }
            catch (Exception ex)
            {
                // Any failure is only logged; the user gets no message and the panel keeps
                // whatever binding had completed.
                Log.Error(ex);
                return;
            }
        }
        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="sechkey">查询关键字，商品编号、商品名称、首拼全拼</param>
        /// <param name="price">手工改价用的,有两处使用到</param>
        /// <param name="isSale">是否促销,true:促销</param>
        private void SechItem_bak(string sechkey, decimal price = 0, bool isSale = false)
        {
            string scalageName = setupSet.SelScaleShow.scalgeName;


            try
            {
                // Same flow as SechItem, but the prefixes, code type and precisions come from
                // BizSystem settings on every call instead of from the parameter object. A miss
                // can lead it to call itself again.
                isSearch = false;
                QueryType queryType = this.queryType;
                string logid = System.Guid.NewGuid().ToString();

                bool isBarCode13_time = false;//是否执行分段查询
                // Empty settings fall back to the fixed defaults assigned just below.
                string start = BizSystem.GetValue("elescalageStart", false);
                string time_start = BizSystem.GetValue("elenumStart", false);
                string code_type = BizSystem.GetValue("elebarCodeType", false);
                // Both values are decimal-place counts, later used to scale digit strings taken
                // from a barcode.
                int price_fixed = Utility.UtilityHandler.ToIntEx(BizSystem.GetValue("elescalageAmt", false));//得到小数的几位
                int qty_fixed_int = Utility.UtilityHandler.ToIntEx(BizSystem.GetValue("elescalageQty", false));//得到小数的几位
                if (string.IsNullOrEmpty(start))
                {
                    start = "22";
                }
                if (string.IsNullOrEmpty(time_start))
                {
                    time_start = "25";
                }
                if (string.IsNullOrEmpty(code_type))
                {
                    code_type = "02";
                }
                indexPage = 1;

                bool isScaleCard = false;
                decimal? wsl = 0;
                string unitType = "amt";
                string weigh = string.Empty;

                // An empty key only shows a message; nothing is bound and isSearch stays false.
                if (string.IsNullOrEmpty(sechkey))
                {
                    this.lblMsg.Text = "没有输入搜索关键字";
                    return;
                }
                //扫描方枪方式
                int scanType = 0;
                // Keeps the key as typed, because sechkey is replaced by the bare item number when
                // a scale barcode is decoded, and both values go to itemInfo_ItemInfoChange.
                string sechKeyForSale = sechkey;
                //电子称条码,条码后面有五位重量
                if (sechkey.Length == 13 && (sechkey.StartsWith(start) || sechkey.StartsWith(time_start)))
                {
                    // When barcode checkout is switched on, a bad check digit stops the search
                    // before anything is bound.
                    if (setupSet.setupOpSet.IsBarcodeCheckout && !UtilityHandler.BarcodeCheckout(sechkey))
                    {
                        MessageBoxEx.Show("验证校验位失败，称重计份条码有误！", "", false);
                        return;
                    }
                    isBarCode13_time = true;
                    queryType = QueryType.SingleItem;//扫码购单品查询
                    // Substring(2, 5) takes positions 2 to 6. The value field is taken from the
                    // end (Length - 6), so it sits just before the last character.
                    string sechKey = sechkey.Substring(2, 5);
                    weigh = sechkey.Substring(sechkey.Length - 6, 5);
                    if ((code_type == "07"))
                    {
                        // Under code type "07" the value is a quantity scaled by the quantity
                        // precision. With precision 3, "01500" becomes 1.500.
                        wsl = UtilityHandler.ToDecimalOfStr(weigh, qty_fixed_int);
                        unitType = "qty";
                        itemParam = new bi_itemparam
                        {
                            softid = SysPara.softid,
                            pageIndex = 1,
                            pageSize = 1,
                            sechkey = sechKey,
                            queryType = queryType,
                        };
                        // Looks up the single item first, because that item's flag decides whether
                        // the quantity must be whole.
                        List<bi_item> clist = itemInfo.GetItemInfoList(itemParam, true, false);
                        if (clist != null && clist.Count == 1)
                        {
                            if (clist[0].item_flag == "02")
                            {
                                // Items flagged "02" take the quantity through ToIntEx, so the
                                // fractional part of the decoded value is not kept.
                                wsl = UtilityHandler.ToIntEx(UtilityHandler.ToDecimalOfStr(weigh, qty_fixed_int));
                            }

                        }
                    }
                    else
                    {
                        // Every other code type reads the field as an amount scaled by the amount
                        // precision.
                        wsl = UtilityHandler.ToDecimalOfStr(weigh, price_fixed);
                        unitType = "amt";
                    }
                    // After this the key is five characters long, so the 18-character test below
                    // cannot also match on the same call.
                    sechkey = sechKey;
                    scanType = 1;
                }
                else
                {
                    wsl = 0;
                }

                //电子称条码,条码后面有五位重量,重量保留3位小数,最新码
                decimal? jwsl = 0;
                // Layout used for 18 characters: two prefix characters, item number at 2–6,
                // package price at 7–11 (Length - 11), weight at 12–16 (Length - 6), then one
                // unread final character. For example, "221234501250025009" splits into "12345",
                // "01250" and "02500".
                if (sechkey.Length == 18 && (sechkey.StartsWith(start) || sechkey.StartsWith(time_start)))
                {
                    if (setupSet.setupOpSet.IsBarcodeCheckout && !UtilityHandler.BarcodeCheckout(sechkey))
                    {
                        MessageBoxEx.Show("验证校验位失败，称重计份条码有误！", "", false);
                        return;
                    }
                    isScaleCard = true;
                    // Starts the price or quantity at 0 so that a code type without its own branch
                    // passes nothing decoded to the binding.
                    wsl = 0;//商品默认重量为0
                    isBarCode13_time = true;

                    queryType = QueryType.SingleItem;//扫码购单品查询
                    string sechKey = sechkey.Substring(2, 5);
                    weigh = sechkey.Substring(sechkey.Length - 6, 5);
                    string pack_price = sechkey.Substring(sechkey.Length - 11, 5);
                    decimal? sl;
                    if (code_type == "94")
                    {
                        jwsl = UtilityHandler.ToDecimalOfStr(weigh, 3);
                        sl = UtilityHandler.ToDecimalOfStr(pack_price, price_fixed);
                        // Code type "94" turns package price and weight into a unit price; with
                        // price_fixed 2, price "01250" (12.50) and weight "02500" (2.500) give
                        // 5.00. A zero weight skips the division and is stopped by the zero check
                        // below.
                        wsl = jwsl == 0 ? 0m : UtilityHandler.ToDecimal(UtilityHandler.ToStringAmtEx(sl / jwsl, price_fixed));
                        unitType = "amt";
                    }
                    else if (code_type == "98")
                    {
                        // Code type "98" passes the package-price field itself as wsl, scaled by
                        // the quantity precision, and keeps the weight at three decimals in jwsl.
                        wsl = UtilityHandler.ToDecimalOfStr(pack_price, qty_fixed_int);
                        jwsl = UtilityHandler.ToDecimalOfStr(weigh, 3);
                        unitType = "amt";
                    }
                    // Any code type other than "94" or "98" leaves jwsl at 0, so this check also
                    // stops barcodes of an unhandled type.
                    if (jwsl == 0)
                    {
                        MessageBoxEx.Show(this, "商品数量为0，请确认是否输入有误！", "", false);
                        return;
                    }
                    sechkey = sechKey;
                    scanType = 1;
                }
                // This runs after barcode decoding, so an open pinyin panel switches the query to
                // PYM even for a decoded scale barcode.
                if (pnlPYM.Visible) queryType = QueryType.PYM;
                itemParam = new bi_itemparam
                {
                    pageIndex = indexPage,
                    sechkey = sechkey,
                    queryType = queryType,
                    scan_source = scanType,

                };
                // Times the binding for the debug log only; it has no effect on the result.
                Stopwatch sw1 = new Stopwatch();
                sw1.Reset();
                sw1.Start();
                // Fills pnlItemDetail with one control per hit and returns the same hits. The
                // decoded wsl, unit type, isScaleCard and jwsl travel with the query so the
                // binding can carry them.
                List<bi_item> items = itemInfo.BindItemData(pnlItemDetail, itemParam, true, price, wsl, unitType, isSale, true, isScaleCard, jwsl);
                sw1.Stop();
                Log.WriteDebug("绑定数据运行时间:" + sw1.Elapsed.TotalMilliseconds.ToString());
                Log.WriteDebug(string.Format("线程ID【{0}】，查询到商品：【{1}】条,Item_id分别为【{2}】", logid, items?.Count, string.Join(",", items.Select(p => p.item_id))));
                //手动输入商品组合ID多个商品出框选择
                if (setupSet.setupOpSet.IsSechItemMoreShowWin && items != null && items.Count > 1)
                {
                    // isSearch is true only on the paths that hand an item to
                    // itemInfo_ItemInfoChange.
                    isSearch = true;
                    int selItemId = 0;
                    // The picker returns iSelItemId. Cancelling returns without adding anything,
                    // and isSearch stays true.
                    using (FrmSaleSelItem frmSaleSelItem = new FrmSaleSelItem(items))
                    {
                        frmSaleSelItem.StartPosition = FormStartPosition.CenterScreen;
                        if (frmSaleSelItem.ShowDialog() == DialogResult.OK)
                        {
                            selItemId = frmSaleSelItem.iSelItemId;
                        }
                        else
                        {
                            return;
                        }
                    }
                    // The chosen id is used as an index into pnlItemDetail.Controls, so it relies
                    // on the panel holding the hits in the order given to the picker.
                    itemInfo_ItemInfoChange(pnlItemDetail.Controls[selItemId], null, !isBarCode13_time, sechkey, sechKeyForSale, false);
                }
                else if (pnlItemDetail.Controls.Count == 1 && !setupSet.setupOpSet.IsRealTimeQuery)
                {
                    // A single hit is taken at once only when real-time query is off. With
                    // real-time query on, the panel just shows the hit.
                    isSearch = true;
                    Stopwatch sw = new Stopwatch();
                    sw.Reset();
                    sw.Start();
                    itemInfo_ItemInfoChange(pnlItemDetail.Controls[0], null, !isBarCode13_time, sechkey, sechKeyForSale, false);
                    sw.Stop();
                    Log.WriteDebug("加入购物车运行时间:" + sw.Elapsed.TotalMilliseconds.ToString());
                }
                else if (pnlItemDetail.Controls.Count == 0 && sechkey != "000000")
                {
                    // The "000000" exclusion stops the open-price retry below from running its own
                    // no-hit handling again.
                    isSearch = false;
                    // Real-time queries and 18-character scale codes end silently on a miss. A
                    // 13-character scale code shows "not found" and never reaches the open-price
                    // or create-item steps.
                    if (setupSet.setupOpSet.IsRealTimeQuery)
                    {
                        return;//实时查询返回
                    }
                    if (isScaleCard)
                    {
                        return;//电子秤18位返回
                    }
                    if (isBarCode13_time)
                    {
                        MessageBoxEx.Show(this, "没有此商品", true);
                        return;//电子秤返回
                    }

                    // When the setting is "1", a short number typed with no match is taken as the
                    // price of a no-code item.
                    string canSellNoCodeItem = BizSystem.GetValue("CanSellNoCodeItem", false);
                    string scanD = sechkey;
                    bool isBit = true;
                    // A key with a leading zero counts as a price only if it contains a dot. For
                    // example, "012" is rejected while "0.5" passes.
                    if (scanD.Substring(0, 1) == "0" && scanD.IndexOf('.') == -1)
                    {
                        isBit = false;
                    }
                    decimal result;
                    bool isD = Decimal.TryParse(scanD, out result);

                    // The key must have at most five characters and parse to a value above 0 and
                    // up to 100. For example, "12.5" becomes price 12.5 and is searched again
                    // under key "000000" with that price.
                    if (canSellNoCodeItem == "1" && isBit && sechkey.Length <= 5 && result > 0 && result <= 100)
                    {
                        price = result;
                        SechItem_bak("000000", price, false);
                        // Clears the input after the retry so the typed price is not searched
                        // again.
                        this.txtBarcode.Text = "";
                        return;
                    }
                    else
                    {
                        // isListen is cleared before any of the not-found dialogs in this branch.
                        isListen = false;

                        string pro_BJName = BizSystem.GetValue("CanSellCreateItem", false);
                        // Offering to create the item depends on the CanSellCreateItem setting
                        // being "1". Otherwise a plain "not found" message is shown.
                        if (pro_BJName == "1")
                        {
                            Log.WriteDebug("线程ID【" + logid + "】，没有找到商品");
                            DialogResult result2 = MessageBoxEx.Show(this, "没有此商品是否新建？", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, true);
                            if (result2 == DialogResult.Yes)
                            {
                                // Creating an item needs operator authorization for "BJ"; a
                                // refusal ends the search silently.
                                bool auth = AuthOper.Authorized("BJ");
                                if (!auth) return;
                                // Item creation needs SysPara.Net to be true; otherwise the user
                                // is told it is not possible offline.
                                if (SysPara.Net)
                                {
                                    FrmNewItemInfo frmNewItemInfo = new FrmNewItemInfo(sechkey);
                                    Point point = base.PointToScreen(btnMore.Location);
                                    point.X += 434;
                                    point.Y -= frmNewItemInfo.Height / 2;
                                    frmNewItemInfo.Location = point;
                                    frmNewItemInfo.TopMost = true;
                                    frmNewItemInfo.StartPosition = FormStartPosition.CenterScreen;
                                    if (frmNewItemInfo.ShowDialog() == DialogResult.OK)
                                    {
                                        // After a save, the category panel is rebound from the
                                        // root (parentNo "0", page 1) and reloaded, then the same
                                        // key is searched again so the new item can be found.
                                        itemCls.BindItemCls(penItemCls, new bi_clsparam { parentNo = "0", pageIndex = 1 });
                                        LoadItemCls();
                                        SechItem_bak(sechkey);
                                    }
                                    // The dialog is not in a using block, so it is released here.
                                    frmNewItemInfo.Dispose();
                                }
                                else
                                {
                                    MessageBoxEx.Show(this, "断网模式下无法新建商品", "", false);
                                }
                            }
                            else
                            {
                                // Declining creation still reloads the categories.
                                LoadItemCls();
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions anywhere in the search, including in the recursive calls, are logged
                // here and not shown to the user.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="bi_Itemparam">查询参数，含查询关键字（商品编号、商品名称、首拼全拼）</param>
        /// <param name="price">手工改价用的,有两处使用到</param>
        /// <param name="isSale">是否促销,true:促销</param>
        private void SechItem(bi_itemparam bi_Itemparam, decimal price = 0, bool isSale = false)
        {
            try
            {
                // Callers set the keyword, prefixes, code type, precisions, scanned barcode and
                // pinyin flag on bi_Itemparam. The open-price retry and the retry after item
                // creation overwrite its sechkey and reuse the same object.
                isSearch = false;
                QueryType queryType = this.queryType;
                string logid = System.Guid.NewGuid().ToString();

                // Unlike SechItem_bak, no defaults are applied here, so the caller must fill these
                // values in.
                bool isPYMAllNum = bi_Itemparam.isPYMAllNum;
                string weightStart = bi_Itemparam.weightStart;
                string numStart = bi_Itemparam.numStart;
                string barcodeType = bi_Itemparam.barcodeType;
                int amtPrecision = bi_Itemparam.amtPrecision;
                int qtyPrecision = bi_Itemparam.qtyPrecision;
                string scanBarcode = bi_Itemparam.scanBarcode;

                indexPage = 1;
                bool isBarCode13_time = false;//是否执行分段查询
                decimal? wsl = 0;
                string sechKey = bi_Itemparam.sechkey;
                // An empty key only shows a message; isSearch stays false.
                if (string.IsNullOrEmpty(sechKey))
                {
                    this.lblMsg.Text = "没有输入搜索关键字";
                    return;
                }
                string unitType = "amt";
                int scanType = 0;
                // Keeps the key as typed for itemInfo_ItemInfoChange, because sechKey becomes the
                // bare item number after decoding.
                string gidfw = sechKey;
                // Both prefix tests look at the key, while the length tests below look at
                // scanBarcode.
                bool isWsl13 = sechKey.StartsWith(weightStart);
                bool isWsl13JF = sechKey.StartsWith(numStart);
                // Clears the form's own scanBarcode field; the local scanBarcode read from the
                // parameter is what this method uses.
                this.scanBarcode = string.Empty;
                bool numFixOne = false;
                bool praisefc13 = false;
                bool isPYMSearch = pnlPYM.Visible;
                if (scanBarcode.Length == 13 && ((isWsl13) || (isWsl13JF)))
                {
                    if (setupSet.setupOpSet.IsBarcodeCheckout && !UtilityHandler.BarcodeCheckout(sechKey))
                    {
                        MessageBoxEx.Show("验证校验位失败，称重计份条码有误！", "", false);
                        return;
                    }
                    // Both flags are true only for a code starting with numStart, code type "02"
                    // and the IsJFNumFixOne setting on. They are forwarded in the final query.
                    praisefc13 = isWsl13JF && "02" == barcodeType && setupSet.setupOpSet.IsJFNumFixOne;
                    numFixOne = isWsl13JF && "02" == barcodeType && setupSet.setupOpSet.IsJFNumFixOne;
                    isBarCode13_time = true;
                    queryType = QueryType.SingleItem;                    //扫码购单品查询
                    // Same slicing as the 13-character layout in SechItem_bak: item number at 2–6
                    // and value at Length - 6.
                    string itemNo = sechKey.Substring(2, 5);
                    string weigh = sechKey.Substring(sechKey.Length - 6, 5);
                    if ((barcodeType == "07"))
                    {
                        wsl = UtilityHandler.ToDecimalOfStr(weigh, qtyPrecision);
                        unitType = "qty";
                        // This lookup also carries the pinyin flags and the scanned barcode, so it
                        // runs under the same search conditions as the main query.
                        itemParam = new bi_itemparam
                        {
                            softid = SysPara.softid,
                            pageIndex = 1,
                            pageSize = 1,
                            sechkey = itemNo,
                            queryType = queryType,
                            isPYMAllNum = isPYMAllNum,
                            IsPYMSeach = isPYMSearch,
                            scanBarcode = scanBarcode
                        };
                        List<bi_item> clist = itemInfo.GetItemInfoList(itemParam, true, false);
                        if (clist != null && clist.Count == 1
                            && clist[0].item_flag == "02")
                        {
                            // Items flagged "02" take the quantity through ToIntEx.
                            wsl = UtilityHandler.ToIntEx(UtilityHandler.ToDecimalOfStr(weigh, qtyPrecision));
                        }
                    }
                    else
                    {
                        wsl = UtilityHandler.ToDecimalOfStr(weigh, amtPrecision);
                        unitType = "amt";
                    }
                    // With a five-character key, the 18-character branch sees the shortened key
                    // for its prefix tests.
                    sechKey = itemNo;
                    scanType = 1;
                }
                else
                {
                    wsl = 0;
                }

                bool isScaleCard = false;
                decimal? pqty = 0;
                // The prefix tests are redone on the current key, which is still the full key
                // whenever the 13-character branch did not run.
                bool isWsl18 = sechKey.StartsWith(weightStart);
                bool isWsl18JF = sechKey.StartsWith(numStart);
                if (scanBarcode.Length == 18 && ((isWsl18) || (isWsl18JF)))
                {
                    if (setupSet.setupOpSet.IsBarcodeCheckout && !UtilityHandler.BarcodeCheckout(sechKey))
                    {
                        MessageBoxEx.Show("验证校验位失败，称重计份条码有误！", "", false);
                        return;
                    }
                    // Marks the code as an 18-character scale code, which makes a later miss end
                    // silently.
                    isScaleCard = true;
                    isBarCode13_time = true;
                    queryType = QueryType.SingleItem;                    //扫码购单品查询
                    string itemNo = sechKey.Substring(2, 5);
                    string pack_price = sechKey.Substring(sechKey.Length - 11, 5);
                    string weigh = sechKey.Substring(sechKey.Length - 6, 5);
                    decimal? sl, jwsl;
                    if (barcodeType == "94")
                    {
                        // A code starting with numStart reads the weight field as a whole count,
                        // so "00012" gives 12. Otherwise it is read with three decimals, so
                        // "00012" gives 0.012.
                        if (isWsl18JF)
                        {
                            pqty = UtilityHandler.ToDecimalOfStr(weigh, 0);
                        }
                        else
                        {
                            pqty = UtilityHandler.ToDecimalOfStr(weigh, 3);
                        }
                        // The division below uses pqty, so a count code gives a per-unit price and
                        // a weight code gives a per-kilogram style price.
                        sl = UtilityHandler.ToDecimalOfStr(pack_price, amtPrecision);
                        jwsl = pqty;
                        // A zero pqty skips the division and is stopped by the zero check below.
                        wsl = jwsl == 0 ? 0m : UtilityHandler.ToDecimal(UtilityHandler.ToStringAmtEx(sl / jwsl, amtPrecision));
                        unitType = "amt";
                    }
                    else if (barcodeType == "98")
                    {
                        if (isWsl18JF)
                        {
                            pqty = UtilityHandler.ToDecimalOfStr(weigh, 0);
                        }
                        else
                        {
                            pqty = UtilityHandler.ToDecimalOfStr(weigh, 3);
                        }
                        // Code type "98" passes the package-price field scaled by the quantity
                        // precision as wsl and keeps pqty as the decoded count or weight.
                        wsl = UtilityHandler.ToDecimalOfStr(pack_price, qtyPrecision);
                        unitType = "amt";
                    }
                    // pqty stays 0 for code types other than "94" and "98", so this check stops
                    // those as well as genuine zero weights.
                    if (pqty == 0)
                    {
                        MessageBoxEx.Show(this, "商品数量为0，请确认是否输入有误！", "", false);
                        return;
                    }
                    sechKey = itemNo;
                    scanType = 1;
                }
                // Checked after decoding, so a visible pinyin panel switches the query to PYM for
                // every key.
                if (pnlPYM.Visible) queryType = QueryType.PYM;
                // The flags and the scanned barcode are forwarded so the binding can apply the
                // numFixOne handling and match on the full code.
                itemParam = new bi_itemparam
                {
                    pageIndex = indexPage,
                    sechkey = sechKey,
                    queryType = queryType,
                    scan_source = scanType,
                    isJF = praisefc13,
                    isJFNumFixOne = numFixOne,
                    scanBarcode = scanBarcode,
                    IsPYMSeach = isPYMSearch
                };
                // pqty is passed as the decoded count or weight, next to wsl and the unit type.
                var items = itemInfo.BindItemData(pnlItemDetail, itemParam, true, price, wsl, unitType, isSale, true, isScaleCard, pqty);
                Log.Debug(string.Format("线程ID【{0}】，查询到商品：【{1}】条,Item_id分别为【{2}】", logid, items?.Count, string.Join(",", items.Select(p => p.item_id))));

                //手动输入商品组合ID多个商品出框选择
                if (setupSet.setupOpSet.IsSechItemMoreShowWin && items != null && items.Count > 1)
                {
                    // A cancelled picker returns with isSearch true and nothing added.
                    isSearch = true;
                    int selItemId = 0;
                    using (FrmSaleSelItem frmSaleSelItem = new FrmSaleSelItem(items))
                    {
                        frmSaleSelItem.StartPosition = FormStartPosition.CenterScreen;
                        if (frmSaleSelItem.ShowDialog() == DialogResult.OK)
                        {
                            selItemId = frmSaleSelItem.iSelItemId;
                        }
                        else
                        {
                            return;
                        }
                    }
                    // iSelItemId indexes pnlItemDetail.Controls directly, so panel order must
                    // match the list given to the picker.
                    itemInfo_ItemInfoChange(pnlItemDetail.Controls[selItemId], null, !isBarCode13_time, sechKey, gidfw, false);
                }
                else if (pnlItemDetail.Controls.Count == 1 && !setupSet.setupOpSet.IsRealTimeQuery)
                {
                    // Only a lone hit with real-time query off is passed on immediately.
                    isSearch = true;
                    itemInfo_ItemInfoChange(pnlItemDetail.Controls[0], null, !isBarCode13_time, sechKey, gidfw, false);
                }
                else if (pnlItemDetail.Controls.Count == 0 && sechKey != "000000")
                {
                    // "000000" is the key of the open-price retry; excluding it stops a miss on
                    // that key from recursing again.
                    isSearch = false;
                    if (setupSet.setupOpSet.IsRealTimeQuery) return;
                    if (isScaleCard) return;
                    if (isBarCode13_time)
                    {
                        MessageBoxEx.Show(this, "没有此商品", true);
                        return;
                    }

                    // The same open-price test as in SechItem_bak: at most five characters, no
                    // leading zero without a dot, value above 0 and up to 100.
                    string canSell = BizSystem.GetValue(SysIds.CanSellNoCodeItem, false);
                    string keywords = sechKey;
                    bool isBit = true;
                    if (keywords.Substring(0, 1) == "0" && keywords.IndexOf('.') == -1)
                    {
                        isBit = false;
                    }
                    decimal result1;
                    bool isD = Decimal.TryParse(keywords, out result1);
                    if (canSell == "1" && isBit && sechKey.Length <= 5 && result1 > 0 && result1 <= 100)
                    {
                        price = result1;
                        // Overwrites the caller's parameter object before the recursive call, so
                        // the caller sees "000000" afterwards.
                        bi_Itemparam.sechkey = "000000";
                        SechItem(bi_Itemparam, price);
                        // The input box is cleared only after the retry has run.
                        this.txtBarcode.Text = "";
                        return;
                    }

                    // Cleared before any create-item dialog is shown.
                    isListen = false;
                    string canBj = BizSystem.GetValue(SysIds.CanSellCreateItem, false);
                    if (canBj == "1")
                    {
                        Log.Debug("线程ID【" + logid + "】，没有找到商品");
                        DialogResult result = MessageBoxEx.Show(this, "没有此商品是否新建？", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, true);
                        if (result == DialogResult.Yes)
                        {
                            // Operator authorization for "BJ" is needed before the create dialog
                            // opens.
                            bool isExchange = AuthOper.Authorized("BJ");
                            if (!isExchange) return;
                            if (SysPara.Net)
                            {
                                FrmNewItemInfo frmNewItemInfo = new FrmNewItemInfo(sechKey);
                                Point point = base.PointToScreen(btnMore.Location);
                                point.X += 434;
                                point.Y -= frmNewItemInfo.Height / 2;
                                frmNewItemInfo.Location = point;
                                frmNewItemInfo.TopMost = true;
                                frmNewItemInfo.StartPosition = FormStartPosition.CenterScreen;

                                if (frmNewItemInfo.ShowDialog() == DialogResult.OK)
                                {
                                    itemCls.BindItemCls(penItemCls, new bi_clsparam { parentNo = "0", pageIndex = 1 });
                                    LoadItemCls();
                                    // Restores the item key on the shared parameter object before
                                    // searching again for the newly created item.
                                    bi_Itemparam.sechkey = sechKey;
                                    SechItem(bi_Itemparam);
                                }
                                // Released explicitly because the dialog is not wrapped in using.
                                frmNewItemInfo.Dispose();
                            }
                            else
                            {
                                MessageBoxEx.Show(this, "断网模式下无法新建商品", "", false);
                                return;
                            }
                        }
                        else
                        {
                            // Declining still reloads the categories before returning.
                            LoadItemCls();
                            return;
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "没有此商品", true);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including those from recursive retries, is logged and swallowed.
                Log.Error(ex);
            }
        }
        private bool IsValidPay()
        {
            return true;
        }
        /// <summary>
        /// Sends a Backspace keystroke to the focused control, so the delete icon removes the
        /// character before the caret in whatever input has focus.
        /// </summary>
        private void picSechDel_Click(object sender, EventArgs e)
        {
            SendKeys.Send("{BACKSPACE}");
        }
    }
}
