/*
 * Handles a key typed or scanned on the sale screen and turns it into a sale line. SechItem makes
 * sure a deal number exists, decodes scale barcodes through bizScalageCode.ScaleJF (before or
 * after a plain lookup, depending on ScanRule), and loads matches into pnlItemDetail through
 * LoadItem. It then reads the result: several matches can open a picker, one match goes to
 * itemInfo_ItemInfoChange, and no match leads to a price-only sale under the "000000" key, an
 * offer to create the item, or a message. The second search method parses 13- and 18-character
 * scale barcodes inline for some trades, then follows the same result handling. Both methods
 * overwrite the shared itemParam, indexPage and isSearch fields, and LoadItemCls reloads the
 * current category into the panel after a failed search or a new item.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.ShopMall;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Client;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsInput;
using MILELOR.Cloud.POS.Pub;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNew : FrmBase
    {

        /// <summary>
        /// Only price and isZoreCode affect the lookup: both go to LoadItem. price also becomes the
        /// unit price when a bare number is sold without a barcode.
        /// </summary>
        void SechItem(bi_itemparam search, decimal price = 0m, bool isSale = false, bool isZoreCode = false, bool isScanCode = false, bool isPYM = false, bool isPYMRealTimeQuery = false)
        {
            try
            {
                // The form-level isSearch is reset here and set to true only when a found item is
                // passed on. Callers can therefore tell whether this call produced a line.
                bool isEighteen = isSearch = false;
                // Works on a local copy of the form's queryType, so switching to a scale or PYM
                // query for this key leaves the field unchanged for later searches.
                QueryType queryType = this.queryType;
                //查询价格
                decimal? saleQtyDec = 0;


                //电子扫描（22）数量（25）
                string elescalageStart = BizSystem.GetValue(Model.Static.SysIds.elescalageStart);
                string elenumStart = BizSystem.GetValue(Model.Static.SysIds.elenumStart);
                string barCodeType = BizSystem.GetValue(Model.Static.SysIds.elebarCodeType);
                int scalageAmt = MILELOR.Utility.Utils.ToIntEx(BizSystem.GetValue(Model.Static.SysIds.elescalageAmt));
                int scalageQty = MILELOR.Utility.Utils.ToIntEx(BizSystem.GetValue(Model.Static.SysIds.elescalageQty));
                // A blank setting falls back to the default shown in the comment above: "22" for
                // the scale prefix and "25" for the count prefix. A blank barcode type falls back
                // to "02".
                if (string.IsNullOrEmpty(elescalageStart))
                {
                    elescalageStart = "22";
                }
                if (string.IsNullOrEmpty(elenumStart))
                {
                    elenumStart = "25";
                }
                if (string.IsNullOrEmpty(barCodeType))
                {
                    barCodeType = "02";
                }



                // Every new search starts again at the first result page.
                indexPage = 1;
                bool isScalage = false;
                // numQtyorAmt and saleQtyDec stay 0 unless a scale barcode is decoded. LoadItem
                // then receives zero quantity and amount for ordinary keys.
                decimal? numQtyorAmt = 0;

                string tempsechkey = string.Empty;

                string checkout = string.Empty;

                // A null or empty key only sets a message on lblMsg. No lookup and no dialogs
                // follow.
                if (string.IsNullOrEmpty(search.sechkey))
                {
                    lblMsg.Text = "没有输入搜索关键字";
                    return;
                }

                // A sale needs a deal number, so the deal dialog opens when none is set. The
                // number is checked again right after, and the search stops if it is still blank.
                if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
                {
                    ShowMoreFrm(ChildrenFrm.DealNow);

                    if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
                    {
                        return;
                    }
                }


                // tmpCodeType defaults to "amt", and scanSource 0 marks an ordinary key. Only a
                // successful scale decode replaces them.
                string tmpCodeType = "amt";
                int scanSource = 0;
                // Keeps the key exactly as entered, because search.sechkey may be replaced by the
                // item code taken from a scale barcode. Both values are passed to
                // itemInfo_ItemInfoChange.
                string oldsechKey = search.sechkey;

                bool IsJF = false;

                bool IsScanAmt = false;

                List<MILELOR.Cloud.POS.Model.bi_item> itemsList = new List<MILELOR.Cloud.POS.Model.bi_item>();

                string scanBarCodeType = string.Empty;


                #region  新的搜索，测试

                // Under ScanRule 0 the key is first tried as a scale barcode, and the lookup uses
                // whatever the decode produced.
                if (SysPara.Instance.setupOpSet.ScanRule == 0)
                {
                    // ScaleJF has three outcomes. A failed decode from a scale barcode shows its
                    // error and stops. A successful one copies its fields into the locals. Any
                    // other result leaves the key untouched and searches it as typed.
                    var result = bizScalageCode.ScaleJF(search);
                    if (!result.bResult && result.Single.scanSource == ScanSource.电子秤条码)
                    {
                        //找到了,但是是失败的，直接弹出来问题
                        MessageBoxEx.Show(this, result.errMsg);
                        return;
                    }
                    else if (result.bResult && result.Single.scanSource == ScanSource.电子秤条码)
                    {
                        //是电子秤， 不需要继续查找，赋值需要的值
                        numQtyorAmt = result.Single.saleQty;

                        isEighteen = result.Single.isEighteen;
                        isScalage = result.Single.isScalage;
                        queryType = result.Single.realType;
                        saleQtyDec = result.Single.saleAmtQty;

                        tmpCodeType = result.Single.codeType;


                        scanSource = result.Single.scanSource;
                        // From here on the lookup uses the code taken from the barcode rather than
                        // the whole scanned string.
                        search.sechkey = result.Single.tempsechkey;


                        scanBarCodeType = result.Single.barCodeType;
                        IsJF = result.Single.IsJF;
                        IsScanAmt = result.Single.IsScanAmt;
                    }

                    // With the PYM panel open, an ordinary key is searched as PYM. A decoded scale
                    // barcode keeps the type ScaleJF returned.
                    if (pnlPYM.Visible && scanSource != MILELOR.Cloud.POS.Model.ScanSource.电子秤条码)
                    {
                        queryType = QueryType.PYM;
                    }

                    // Replaces the shared itemParam field, which LoadItemCls and other searches
                    // also overwrite. This pass carries isScalage along with the scale flags.
                    itemParam = new bi_itemparam
                    {
                        pageIndex = indexPage,
                        isScalage = isScalage,
                        sechkey = search.sechkey,
                        queryType = queryType,
                        scan_source = scanSource,
                        isJF = IsJF,
                        IsScanAmt = IsScanAmt,
                        PYMitemCls = search.PYMitemCls,
                        IsPYMSeach = search.IsPYMSeach,
                    };

                    // LoadItem fills pnlItemDetail and returns the matches. The code below checks
                    // both this list and the panel's Controls count, so both must reflect this
                    // load.
                    itemsList = this.pnlItemDetail.LoadItem(
                        itemParam,
                        SW,
                        price,
                        saleQtyDec,
                        tmpCodeType,
                        isSale,
                        true,
                        pnlPYM.Visible,
                        isPYMAllNum, isEighteen, numQtyorAmt,
                        isZoreCode
                        );






                }
                else if (SysPara.Instance.setupOpSet.ScanRule == 1)
                {
                    // Under ScanRule 1 the key is looked up as typed first. scanSource is still 0
                    // here, so only pnlPYM.Visible decides whether the query is PYM.
                    if (pnlPYM.Visible && scanSource != MILELOR.Cloud.POS.Model.ScanSource.电子秤条码)
                    {
                        queryType = QueryType.PYM;
                    }

                    // The first pass sends no scale flags, because nothing has been decoded yet.
                    itemParam = new bi_itemparam
                    {
                        pageIndex = indexPage,
                        sechkey = search.sechkey,
                        queryType = queryType,
                        scan_source = scanSource,
                        PYMitemCls = search.PYMitemCls,
                        IsPYMSeach = search.IsPYMSeach,

                    };

                    itemsList = this.pnlItemDetail.LoadItem(
                        itemParam,
                        SW,
                        price,
                        saleQtyDec,
                        tmpCodeType,
                        isSale,
                        true,
                        pnlPYM.Visible,
                        isPYMAllNum, isEighteen, numQtyorAmt,
                        isZoreCode
                        );

                    // Scale decoding runs only when the plain lookup found nothing. A key that
                    // matches an item as typed is therefore never treated as a scale barcode under
                    // this rule. For any other ScanRule value, no lookup runs here and itemsList
                    // stays empty.
                    if (itemsList == null || itemsList.Count == 0)
                    {
                        // ScaleJF has the same three outcomes as under rule 0: error and stop,
                        // copy the decoded values, or keep the key unchanged.
                        var result = bizScalageCode.ScaleJF(search);
                        if (!result.bResult && result.Single.scanSource == ScanSource.电子秤条码)
                        {
                            //找到了,但是是失败的，直接弹出来问题
                            MessageBoxEx.Show(this, result.errMsg);
                            return;
                        }
                        else if (result.bResult && result.Single.scanSource == ScanSource.电子秤条码)
                        {
                            //是电子秤， 不需要继续查找，赋值需要的值
                            numQtyorAmt = result.Single.saleQty;

                            isEighteen = result.Single.isEighteen;
                            isScalage = result.Single.isScalage;
                            queryType = result.Single.realType;
                            saleQtyDec = result.Single.saleAmtQty;

                            tmpCodeType = result.Single.codeType;


                            scanSource = result.Single.scanSource;
                            search.sechkey = result.Single.tempsechkey;


                            scanBarCodeType = result.Single.barCodeType;
                            IsJF = result.Single.IsJF;
                            IsScanAmt = result.Single.IsScanAmt;
                        }



                        if (pnlPYM.Visible && scanSource != MILELOR.Cloud.POS.Model.ScanSource.电子秤条码)
                        {
                            queryType = QueryType.PYM;
                        }

                        // The second pass sends isJF and IsScanAmt from the decode, but not
                        // isScalage.
                        itemParam = new bi_itemparam
                        {
                            pageIndex = indexPage,
                            sechkey = search.sechkey,
                            queryType = queryType,
                            scan_source = scanSource,
                            isJF = IsJF,
                            IsScanAmt = IsScanAmt,
                            PYMitemCls = search.PYMitemCls,
                            IsPYMSeach = search.IsPYMSeach,

                        };

                        // Reloads pnlItemDetail, replacing the empty result of the first pass.
                        itemsList = this.pnlItemDetail.LoadItem(
                            itemParam,
                            SW,
                            price,
                            saleQtyDec,
                            tmpCodeType,
                            isSale,
                            true,
                            pnlPYM.Visible,
                            isPYMAllNum, isEighteen, numQtyorAmt,
                            isZoreCode
                            );

                    }
                }



                #endregion

                // The picker opens only when the setting is on, there is more than one match, and
                // PYM mode is off. With PYM open, the matches simply stay in the panel.
                if (SysPara.Instance.setupOpSet.IsSechItemMoreShowWin && itemsList != null && itemsList.Count > 1 && !pnlPYM.Visible)
                {
                    isSearch = true;
                    var selitemid = 0;
                    // FrmSaleSelItem is given the match list and reports the chosen position
                    // through iSelItemId.
                    var smwindow = new FrmSaleSelItem(itemsList);
                    smwindow.StartPosition = FormStartPosition.CenterScreen; //弹出客显提示

                    // The dialog is disposed on both paths. Cancelling returns without adding
                    // anything.
                    if (smwindow.ShowDialog() == DialogResult.OK)
                    {
                        selitemid = smwindow.iSelItemId;
                        smwindow.Dispose();
                    }
                    else
                    {
                        smwindow.Dispose();
                        return;

                    }

                    //须在添加选择商品后关闭对话框
                    if (pnlItemDetail.Controls.Count > selitemid)
                    {

                        // Uses the panel control at the chosen position when one exists. Otherwise
                        // the list entry is wrapped in a new single-style UserItemNew, so the same
                        // handler can take it. The negation of isScalage is passed as the third
                        // argument.
                        itemInfo_ItemInfoChange(pnlItemDetail.Controls[selitemid], null, !isScalage, search.sechkey, oldsechKey, scanSource, scanBarCodeType, IsScanAmt);
                    }
                    else
                    {

                        var item = itemsList[selitemid];

                        var m3 = new UserItemNew(UserItemNew.Style.Single, item, null);
                        itemInfo_ItemInfoChange(m3, null, !isScalage, search.sechkey, oldsechKey, scanSource, scanBarCodeType, IsScanAmt);
                    }


                }
                else
                {
                    // Exactly one control is added straight away, but only when real-time query is
                    // off. With it on, the single match stays displayed for the cashier.
                    if (pnlItemDetail.Controls.Count == 1 && !SysPara.Instance.setupOpSet.IsRealTimeQuery)
                    {
                        isSearch = true;
                        itemInfo_ItemInfoChange(pnlItemDetail.Controls[0], null, !isScalage, search.sechkey, oldsechKey, scanSource, scanBarCodeType, IsScanAmt);
                    }
                    else if (pnlItemDetail.Controls.Count == 0 && search.sechkey != "000000")
                    {

                        // Only when nothing was found. The "000000" key is excluded, so the
                        // price-only search started below cannot reach this branch again and
                        // recurse.
                        isSearch = false;


                        // Records when the last miss happened, before any of the early returns
                        // below.
                        Model.SysPara.LastNoSeachItemTime = DateTime.Now;

                        // Real-time queries, 18-character scale codes and PYM mode end quietly on
                        // a miss. A decoded scale barcode shows a message instead of offering the
                        // other choices.
                        if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
                        {
                            //没找到
                            return;
                        }
                        if (isEighteen)
                        {
                            return;
                        }
                        if (isScalage)
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                            return;
                        }
                        if (pnlPYM.Visible)
                        {
                            return;
                        }

                        //没有找到商品

                        //查找是否允许非条码销售

                        string CanSellNoCodeItem = BizSystem.GetValue(Model.Static.SysIds.CanSellNoCodeItem);

                        string sech = search.sechkey;



                        bool IsNum = true;

                        // A key starting with "0" and containing no dot is not treated as a price.
                        // For example, "05" is rejected, but "0.5" and "12" pass this test.
                        if (sech.Substring(0, 1) == "0" && sech.IndexOf('.') == -1)
                        {
                            IsNum = false;
                        }


                        // The key counts as a price only if it converts to a value above 0 and at
                        // most 100 and has at most five characters.
                        decimal canSellItemPrice = MILELOR.Utility.Utils.ToDecimal(sech);


                        // For example, "12.5" with CanSellNoCodeItem set to "1" passes every test.
                        // It sells the "000000" item at a price of 12.5.
                        if (CanSellNoCodeItem == "1" && IsNum && search.sechkey.Length <= 5 && canSellItemPrice > 0 && canSellItemPrice <= 100)
                        {
                            price = canSellItemPrice;

                            // Searches the "000000" item with the typed number as its price and
                            // isZoreCode set to true.
                            SechItem(new bi_itemparam { sechkey = "000000" }, price, false, true, false, false, false);

                            // Clears the barcode box so the number is not searched again.
                            txtBarcode.Text = "";

                            return;
                        }
                        else
                        {
                            // isListen is cleared before any dialog below is shown.
                            isListen = false;

                            Model.SysPara.LastNoSeachItemTime = DateTime.Now;


                            string CanSellCreateItem = BizSystem.GetValue(Model.Static.SysIds.CanSellCreateItem);

                            // Creating an item is offered only when CanSellCreateItem is "1" and
                            // the trade is one of these five. Every other case ends with the
                            // not-found message.
                            if (CanSellCreateItem == "1" && (Model.SysPara.Trade == PosTrade.Diannei || Model.SysPara.Trade == PosTrade.Seller || Model.SysPara.Trade == PosTrade.Ec || Model.SysPara.Trade == PosTrade.Diannei_NoDealImage || Model.SysPara.Trade == PosTrade.MobileDev))
                            {

                                DialogResult diaResult = MessageBoxEx.Show(this, "没有此商品是否新建？", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, true);

                                if (diaResult == DialogResult.Yes)
                                {
                                    // The "BJ" authorisation must succeed. A refusal returns with
                                    // no message.
                                    var b = AuthOper.Authorized("BJ", "", "");
                                    if (!b) return;
                                    // Creating an item needs a network connection. Offline, only a
                                    // message is shown.
                                    if (SysPara.Net)
                                    {
                                        // The new-item form receives the searched key.
                                        FrmNewItemInfo _frmNewItemInfo = new FrmNewItemInfo(search.sechkey);

                                        var _location = PointToScreen(btnMore.Location);

                                        _location.X += (434);
                                        _location.Y -= (_frmNewItemInfo.Height / 2);
                                        _frmNewItemInfo.Location = _location;



                                        _frmNewItemInfo.TopMost = true;
                                        _frmNewItemInfo.StartPosition = FormStartPosition.CenterScreen;
                                        // After a successful creation, categories are rebound and
                                        // reloaded, and the same key is searched again. The new
                                        // item is then found and added.
                                        if (_frmNewItemInfo.ShowDialog() == DialogResult.OK)
                                        {
                                            userItemCls1.BindMainClsInfo();

                                            LoadItemCls();

                                            SechItem(search, 0, false);
                                        }
                                        else
                                        {
                                            // The failed search left the panel with no items, so
                                            // the current category is loaded again.
                                            LoadItemCls();
                                        }
                                    }
                                    else
                                    {
                                        MessageBoxEx.Show(this, "断网模式下无法新建商品");
                                    }
                                }
                                else
                                {
                                    // Declining creation also restores the current category's
                                    // items in the emptied panel.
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
            }
            catch (Exception ex)
            {
                // Any exception is logged through Log.WriteLog and swallowed. Whatever was already
                // loaded or shown before the failure stays as it is.
                Log.WriteLog(typeof(FrmMainNew), ex);
            }


        }


        /// <summary>
        /// Same result handling as SechItem, but scale barcodes are parsed inline, and only for
        /// three trades. The deal number is required only for barcode types "07" and "94". The scan
        /// source, barcode type and scan-amount arguments are always sent to
        /// itemInfo_ItemInfoChange as 0, "" and false.
        /// </summary>
        void SechItem_bak20250528(bi_itemparam search, decimal price = 0m, bool isSale = false, bool isZoreCode = false, bool isScanCode = false, bool isPYM = false, bool isPYMRealTimeQuery = false)
        {
            try
            {
                bool isEighteen = isSearch = false;
                QueryType queryType = this.queryType;
                //查询价格
                decimal? saleQtyDec = 0;

                // In this method the prefix and type settings, with their defaults, really drive
                // the parsing below.
                string elescalageStart = BizSystem.GetValue(Model.Static.SysIds.elescalageStart);
                string elenumStart = BizSystem.GetValue(Model.Static.SysIds.elenumStart);
                string barCodeType = BizSystem.GetValue(Model.Static.SysIds.elebarCodeType);
                int scalageAmt = MILELOR.Utility.Utils.ToIntEx(BizSystem.GetValue(Model.Static.SysIds.elescalageAmt));
                int scalageQty = MILELOR.Utility.Utils.ToIntEx(BizSystem.GetValue(Model.Static.SysIds.elescalageQty));
                if (string.IsNullOrEmpty(elescalageStart))
                {
                    elescalageStart = "22";
                }
                if (string.IsNullOrEmpty(elenumStart))
                {
                    elenumStart = "25";
                }
                if (string.IsNullOrEmpty(barCodeType))
                {
                    barCodeType = "02";
                }



                indexPage = 1;
                bool isScalage = false;

                string tempsechkey = string.Empty;

                string checkout = string.Empty;

                if (string.IsNullOrEmpty(search.sechkey))
                {
                    lblMsg.Text = "没有输入搜索关键字";
                    return;
                }


                string tmpCodeType = "amt";
                int scanSource = 0;
                string oldsechKey = search.sechkey;

                decimal? numQtyorAmt = 0;

                #region  旧的搜索。。。需要更换搜索条件的


                // Only these three trades parse scale barcodes. For others, every key goes to the
                // lookup as typed.
                if (Model.SysPara.Trade == PosTrade.Diannei || Model.SysPara.Trade == PosTrade.MobileDev || Model.SysPara.Trade == PosTrade.Diannei_NoDealImage)
                {

                    // A 13-character key starting with either prefix is parsed as a scale barcode.
                    // For example, "2212345012349" gives item code "12345" from offset 2 and value
                    // digits "01234" from offset 7. The last character is not read here.
                    if (search.sechkey.Length == 13 && (search.sechkey.StartsWith(elescalageStart) || search.sechkey.StartsWith(elenumStart)))
                    {
                        // When barcode verification is on, a failed Utils.BarcodeCheckout shows
                        // the error and stops before anything is parsed.
                        if (SysPara.Instance.setupOpSet.IsBarcodeCheckout)
                        {
                            if (!Utils.BarcodeCheckout(search.sechkey))
                            {
                                MessageBoxEx.Show("验证校验位失败，称重计份条码有误！", MessageBoxButtons.OK);

                                return;
                            }
                        }

                        isScalage = true;
                        queryType = QueryType.电子秤条码;

                        string cstr = search.sechkey.Substring(2, 5);

                        tempsechkey = search.sechkey.Substring(search.sechkey.Length - 6, 5);


                        // Barcode type "07" reads the value digits as a quantity using scalageQty,
                        // and any other type reads them as an amount using scalageAmt.
                        if (barCodeType == "07")
                        {
                            if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
                            {
                                ShowMoreFrm(ChildrenFrm.DealNow);

                                if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
                                {
                                    return;
                                }
                            }


                            saleQtyDec = tempsechkey.ToDecimalOfStr(scalageQty);
                            tmpCodeType = "qty";

                            itemParam = new bi_itemparam
                            {
                                softid = MILELOR.Cloud.POS.Model.SysPara.softid,
                                pageIndex = 1,
                                pageSize = 1,
                                sechkey = cstr,

                                queryType = queryType


                            };

                            // Fetches at most one item by the extracted code, only to read its
                            // item_flag.
                            var items = itemInfo.GetItemInfoList(itemParam);

                            if (items != null && items.Count == 1)
                            {
                                // For an item whose flag is "02", the quantity is converted again
                                // through ToIntEx.
                                if (items[0].item_flag == "02")
                                {
                                    saleQtyDec = MILELOR.Utility.Utils.ToIntEx(tempsechkey.ToDecimalOfStr(scalageQty));
                                }

                            }

                        }
                        else
                        {
                            saleQtyDec = tempsechkey.ToDecimalOfStr(scalageAmt);
                            tmpCodeType = "amt";
                        }


                        // A decoded value of 0 is rejected with a message instead of adding an
                        // empty line.
                        if (saleQtyDec != null && saleQtyDec == 0)
                        {
                            MessageBoxEx.Show(this, "商品数量为0，请确认是否输入有误！");
                            return;
                        }


                        // The key becomes the 5-character item code. This also keeps the
                        // 18-character check below from matching the same scan.
                        search.sechkey = cstr;




                        scanSource = ScanSource.电子秤条码;



                    }

                    // An 18-character key is split into three 5-character parts. For example,
                    // "221234500250001507" gives cstr "12345", checkout "00250" and tempsechkey
                    // "00150". The final character is not read.
                    if (search.sechkey.Length == 18 && (search.sechkey.StartsWith(elescalageStart) || search.sechkey.StartsWith(elenumStart)))
                    {

                        if (SysPara.Instance.setupOpSet.IsBarcodeCheckout)
                        {
                            if (!Utils.BarcodeCheckout(search.sechkey))
                            {
                                MessageBoxEx.Show("验证校验位失败，称重计份条码有误！", MessageBoxButtons.OK);

                                return;
                            }
                        }


                        // isEighteen makes a miss end quietly later and is also passed to
                        // LoadItem.
                        isEighteen = true;


                        decimal? scaleAmtDec = 0;

                        isScalage = true;
                        queryType = QueryType.电子秤条码;

                        string cstr = search.sechkey.Substring(2, 5);

                        tempsechkey = search.sechkey.Substring(search.sechkey.Length - 6, 5);


                        checkout = search.sechkey.Substring(search.sechkey.Length - 11, 5);

                        // For type "94", the count comes from tempsechkey and the amount from
                        // checkout. saleQtyDec is their quotient, formatted by ToStringAmtEx with
                        // scalageAmt places. A zero count gives 0 instead of dividing by zero.
                        if (barCodeType == "94")
                        {
                            if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
                            {
                                ShowMoreFrm(ChildrenFrm.DealNow);

                                if (string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
                                {
                                    return;
                                }
                            }

                            numQtyorAmt = tempsechkey.ToDecimalOfStr(3);
                            scaleAmtDec = checkout.ToDecimalOfStr(scalageAmt);

                            saleQtyDec = numQtyorAmt == 0 ? 0m : MILELOR.Utility.Utils.ToDecimal(MILELOR.Utility.Utils.ToStringAmtEx(scaleAmtDec / numQtyorAmt, scalageAmt));
                            tmpCodeType = "amt";
                        }
                        else if (barCodeType == "98")
                        {
                            // For type "98", saleQtyDec comes from checkout using scalageQty, and
                            // the count from tempsechkey.
                            saleQtyDec = checkout.ToDecimalOfStr(scalageQty);
                            numQtyorAmt = tempsechkey.ToDecimalOfStr(3);
                            tmpCodeType = "amt";
                        }

                        // For any barcode type other than "94" or "98", numQtyorAmt is still its
                        // initial 0, so this check rejects the scan.
                        if (numQtyorAmt != null && numQtyorAmt == 0)
                        {
                            MessageBoxEx.Show(this, "商品数量为0，请确认是否输入有误！");
                            return;
                        }


                        search.sechkey = cstr;

                        scanSource = ScanSource.电子秤条码;





                    }

                }
                #endregion

                // Here an open PYM panel switches the query to PYM even for a decoded scale
                // barcode.
                if (pnlPYM.Visible)
                {
                    queryType = QueryType.PYM;
                }

                // The lookup receives only the page, key, query type and scan source. The decoded
                // quantities go to LoadItem directly.
                itemParam = new bi_itemparam
                {
                    pageIndex = indexPage,
                    sechkey = search.sechkey,
                    queryType = queryType,
                    scan_source = scanSource,
                };

                List<MILELOR.Cloud.POS.Model.bi_item> itemsList = this.pnlItemDetail.LoadItem(
                    itemParam,
                    SW,
                    price,
                    saleQtyDec,
                    tmpCodeType,
                    isSale,
                    true,
                    pnlPYM.Visible,
                    isPYMAllNum, isEighteen, numQtyorAmt,
                    isZoreCode
                    );

                // Same picker rules as in SechItem: the setting must be on, there must be several
                // matches, and PYM mode must be off.
                if (SysPara.Instance.setupOpSet.IsSechItemMoreShowWin && itemsList != null && itemsList.Count > 1 && !pnlPYM.Visible)
                {
                    isSearch = true;
                    var selitemid = 0;
                    var smwindow = new FrmSaleSelItem(itemsList);
                    smwindow.StartPosition = FormStartPosition.CenterScreen; //弹出客显提示

                    if (smwindow.ShowDialog() == DialogResult.OK)
                    {
                        selitemid = smwindow.iSelItemId;
                        smwindow.Dispose();
                    }
                    else
                    {
                        smwindow.Dispose();
                        return;

                    }

                    //须在添加选择商品后关闭对话框
                    if (pnlItemDetail.Controls.Count > selitemid)
                    {

                        // A chosen panel control is passed on with zero scan source, empty barcode
                        // type and no scan amount.
                        itemInfo_ItemInfoChange(pnlItemDetail.Controls[selitemid], null, !isScalage, search.sechkey, oldsechKey, 0, "", false);
                    }
                    else
                    {

                        var item = itemsList[selitemid];

                        var m3 = new UserItemNew(UserItemNew.Style.Single, item, null);
                        itemInfo_ItemInfoChange(m3, null, !isScalage, search.sechkey, oldsechKey, 0, "", false);
                    }


                }
                else
                {
                    // A single control is added only when real-time query is off.
                    if (pnlItemDetail.Controls.Count == 1 && !SysPara.Instance.setupOpSet.IsRealTimeQuery)
                    {
                        isSearch = true;
                        itemInfo_ItemInfoChange(pnlItemDetail.Controls[0], null, !isScalage, search.sechkey, oldsechKey, 0, "", false);
                    }
                    else if (pnlItemDetail.Controls.Count == 0 && search.sechkey != "000000")
                    {

                        // A miss on any key except "000000" lands here, as in SechItem.
                        isSearch = false;


                        Model.SysPara.LastNoSeachItemTime = DateTime.Now;

                        if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
                        {
                            //没找到
                            return;
                        }
                        if (isEighteen)
                        {
                            return;
                        }
                        if (isScalage)
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                            return;
                        }
                        if (pnlPYM.Visible)
                        {
                            return;
                        }

                        //没有找到商品

                        //查找是否允许非条码销售

                        string CanSellNoCodeItem = BizSystem.GetValue(Model.Static.SysIds.CanSellNoCodeItem);

                        string sech = search.sechkey;



                        bool IsNum = true;

                        // A key starting with "0" and containing no dot is not treated as a price.
                        if (sech.Substring(0, 1) == "0" && sech.IndexOf('.') == -1)
                        {
                            IsNum = false;
                        }


                        decimal canSellItemPrice = MILELOR.Utility.Utils.ToDecimal(sech);


                        if (CanSellNoCodeItem == "1" && IsNum && search.sechkey.Length <= 5 && canSellItemPrice > 0 && canSellItemPrice <= 100)
                        {
                            price = canSellItemPrice;

                            // The price-only sale goes through SechItem, not this method, so it
                            // follows SechItem's ScanRule and deal-number handling.
                            SechItem(new bi_itemparam { sechkey = "000000" }, price, false, true, false, false, false);

                            txtBarcode.Text = "";

                            return;
                        }
                        else
                        {
                            isListen = false;

                            Model.SysPara.LastNoSeachItemTime = DateTime.Now;


                            string CanSellCreateItem = BizSystem.GetValue(Model.Static.SysIds.CanSellCreateItem);

                            if (CanSellCreateItem == "1" && (Model.SysPara.Trade == PosTrade.Diannei || Model.SysPara.Trade == PosTrade.Seller || Model.SysPara.Trade == PosTrade.Ec || Model.SysPara.Trade == PosTrade.Diannei_NoDealImage || Model.SysPara.Trade == PosTrade.MobileDev))
                            {

                                DialogResult diaResult = MessageBoxEx.Show(this, "没有此商品是否新建？", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, true);

                                if (diaResult == DialogResult.Yes)
                                {
                                    var b = AuthOper.Authorized("BJ", "", "");
                                    if (!b) return;
                                    if (SysPara.Net)
                                    {
                                        FrmNewItemInfo _frmNewItemInfo = new FrmNewItemInfo(search.sechkey);

                                        var _location = PointToScreen(btnMore.Location);

                                        _location.X += (434);
                                        _location.Y -= (_frmNewItemInfo.Height / 2);
                                        _frmNewItemInfo.Location = _location;



                                        _frmNewItemInfo.TopMost = true;
                                        _frmNewItemInfo.StartPosition = FormStartPosition.CenterScreen;
                                        // After a successful creation, the key is searched again
                                        // through SechItem.
                                        if (_frmNewItemInfo.ShowDialog() == DialogResult.OK)
                                        {
                                            userItemCls1.BindMainClsInfo();

                                            LoadItemCls();

                                            SechItem(search, 0, false);
                                        }
                                        else
                                        {
                                            LoadItemCls();
                                        }
                                    }
                                    else
                                    {
                                        MessageBoxEx.Show(this, "断网模式下无法新建商品");
                                    }
                                }
                                else
                                {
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
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed here too.
                Log.WriteLog(typeof(FrmMainNew), ex);
            }


        }

        /// <summary>
        /// Reloads pnlItemDetail with the items of the category selected in userItemCls1, at the
        /// current page and query type. Price and quantities are zero, the code type is empty and
        /// all flags are false. The returned list is discarded, and the shared itemParam is
        /// overwritten.
        /// </summary>
        void LoadItemCls()
        {
            var parentNo = userItemCls1.clsNo;

            itemParam = new bi_itemparam
            {
                pageIndex = indexPage,
                itemCls = parentNo,
                queryType = this.queryType

            };


            pnlItemDetail.LoadItem(itemParam, SW, decimal.Zero, new decimal?(decimal.Zero), "", false, false, false, false, false, new decimal?(decimal.Zero), false);
        }



        /// <summary>
        /// 结算/支付-无需后台权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntPay_Click(object sender, EventArgs e)
        {
            // The button passes null to Pay, so all checkout behaviour comes from Pay.
            Pay(null);

        }


    }
}
