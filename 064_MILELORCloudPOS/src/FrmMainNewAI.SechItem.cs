/*
 * Handles a search key or scanned barcode submitted on the main sales form. ScaleJF splits 13- or
 * 18-digit supermarket scale labels into an item code and an amount or quantity, but SechItem gets
 * that parsing from bizScalageCode.ScaleJF. SechItem runs the scale parse and the normal lookup in
 * the order set by ScanRule and loads matches into pnlItemDetail through LoadItem. It then adds a
 * single hit, lets the cashier pick among several, or, when nothing matches, sells the key as a
 * price for an uncoded item, offers to create the item, or shows a message. The fields itemParam,
 * indexPage, isSearch and isListen are shared with the rest of the form and rewritten here,
 * LoadItemCls reloads the panel for the current category, and the pay button hands off to Pay.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.Service;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Pay;
using WindowsInput;
using System.Drawing.Drawing2D;
using ZXing;
using ZXing.Common;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI : FrmBase
    {
        #region //ItemLst

        #region //称重扫描

        /// <summary>
        /// 称重扫描计份计重处理 
        /// </summary>
        /// <param name="bi_Itemparam">查询参数</param>
        private BizResultPlus<ScalageJFModel> ScaleJF(bi_itemparam bi_Itemparam)
        {

            // re starts as a failure with an empty model. Callers read Single.scanSource to tell a
            // rejected scale code (1) from a key that is not a scale code at all, so every
            // rejection path below sets scanSource to 1.
            BizResultPlus<ScalageJFModel> re = new BizResultPlus<ScalageJFModel>();
            re.bResult = false;
            re.Single = new ScalageJFModel();

            try
            {
                bool isEighteen = false;
                QueryType querytype = QueryType.py;

                string scalageStart = BizSystem.GetValue(SysIds.elescalageStart, false);
                string numStart = BizSystem.GetValue(SysIds.elenumStart, false);
                string bartype = BizSystem.GetValue(SysIds.elebarCodeType, false);
                int scalageAmt = Utils.ToIntEx(BizSystem.GetValue(SysIds.elescalageAmt, false));
                int scalageQty = Utils.ToIntEx(BizSystem.GetValue(SysIds.elescalageQty, false));

                // Empty settings fall back to prefix 22 for weighed labels, 25 for counted labels
                // and layout type 02.
                if (string.IsNullOrEmpty(scalageStart))
                {
                    scalageStart = "22";
                }

                if (string.IsNullOrEmpty(numStart))
                {
                    numStart = "25";
                }

                if (string.IsNullOrEmpty(bartype))
                {
                    bartype = "02";
                }
                bool isScalage = false;
                decimal? saleAmtQty = 0.0M;
                string cancleamt = "";
                string realqty = "";
                string codetype = "amt";
                int scanSource = 0;
                decimal? saleqty = 0.0M;
                //取金额加计量模式
                if ((SysPara.Trade == PosTrade.超市 || SysPara.Trade == PosTrade.全国版超市 || SysPara.Trade == PosTrade.商超BMP) && bi_Itemparam.sechkey.Length == 13 && (bi_Itemparam.sechkey.StartsWith(scalageStart) || bi_Itemparam.sechkey.StartsWith(numStart)))
                {
                    // Only the supermarket trades with a 13-character key that starts with either
                    // prefix get here. Any other key skips both branches, and re comes back
                    // unchanged with bResult false and scanSource not set to 1.
                    if (SysPara.Instance.setupOpSet.IsBarcodeCheckout)//检验位
                    {
                        if (!Utils.BarcodeCheckout(bi_Itemparam.sechkey))
                        {
                            re.errMsg = "验证校验位失败，称重计份条码有误！";
                            re.bResult = false;
                            re.Single.scanSource = 1;
                            return re;
                        }
                    }
                    isScalage = true;
                    querytype = QueryType.id;

                    // For example, in "2212345001234" characters 2–6 ("12345") become the item
                    // code, searched by id, and characters 7–11 ("00123") are the value field. The
                    // last character is read only by the check-digit test.
                    string reString = bi_Itemparam.sechkey.Substring(2, 5);
                    cancleamt = bi_Itemparam.sechkey.Substring(bi_Itemparam.sechkey.Length - 6, 5);

                    // Layout "07" reads the field as a quantity using the scalageQty setting.
                    // Every other layout reads it as an amount using scalageAmt.
                    if (bartype == "07")
                    {
                        saleAmtQty = UtilityHandler.ToDecimalOfStr(cancleamt, scalageQty);
                        codetype = "qty";
                        //如果是计件商品 解析为整数
                        itemParam = new bi_itemparam()
                        {
                            softid = SysPara.softid,
                            pageIndex = 1,
                            pageSize = 1,                           
                            sechkey = reString,
                            queryType = querytype
                        };
                        // Looks the item up by its 5-character code, reusing the shared itemParam
                        // field. When exactly one item comes back and its item_flag is "02", the
                        // quantity goes through ToIntEx so a counted item gets a whole number.
                        List<bi_item> blst = itemInfo.GetItemInfoList(itemParam);
                        if (blst != null && blst.Count == 1)
                        {
                            if (blst[0].item_flag == "02")
                            {
                                saleAmtQty = Utils.ToIntEx(UtilityHandler.ToDecimalOfStr(cancleamt, scalageQty));
                            }
                        }
                    }
                    else
                    {
                        saleAmtQty = UtilityHandler.ToDecimalOfStr(cancleamt, scalageAmt);
                        codetype = "amt";
                    }
                    // A zero value is reported as a scale-code error so the caller stops, instead
                    // of adding an empty line.
                    if (saleAmtQty == 0)
                    {
                        re.errMsg = "商品数量为0，请确认是否输入有误！";
                        re.bResult = false;
                        re.Single.scanSource = 1;
                        return re;
                    }
                    // On 13-digit success, bi_Itemparam.sechkey is left as scanned and saleQty
                    // stays 0. The caller switches to tempsechkey itself.
                    re.bResult = true;
                    scanSource = 1;

                    re.Single.tempsechkey = reString;
                    re.Single.isEighteen = false;
                    re.Single.isScalage = isScalage;
                    re.Single.realType = querytype;
                    re.Single.saleAmtQty = saleAmtQty;
                    re.Single.codeType = codetype;
                    re.Single.scanSource = scanSource;
                    re.Single.saleQty = saleqty;

                    return re;
                }
                else if ((SysPara.Trade == PosTrade.超市 || SysPara.Trade == PosTrade.全国版超市 || SysPara.Trade == PosTrade.商超BMP) && bi_Itemparam.sechkey.Length == 18 && (bi_Itemparam.sechkey.StartsWith(scalageStart) || bi_Itemparam.sechkey.StartsWith(numStart)))
                {
                    if (SysPara.Instance.setupOpSet.IsBarcodeCheckout)//检验位
                    {
                        if (!Utils.BarcodeCheckout(bi_Itemparam.sechkey))
                        {
                            re.errMsg = "验证校验位失败，称重计份条码有误！";
                            re.bResult = false;
                            re.Single.scanSource = 1;
                            return re;
                        }
                    }
                    // The 18-digit layout reads characters 2–6 as the item code, 7–11 as realqty
                    // and 12–16 as cancleamt. The last character is not read.
                    isEighteen = true;
                    saleqty = 0;
                    decimal? saleqty1 = 0.0M;
                    isScalage = true;
                    querytype = QueryType.id;
                    string tempsechkey = bi_Itemparam.sechkey.Substring(2, 5);
                    cancleamt = bi_Itemparam.sechkey.Substring(bi_Itemparam.sechkey.Length - 6, 5);
                    realqty = bi_Itemparam.sechkey.Substring(bi_Itemparam.sechkey.Length - 11, 5);
                    // Layout "94" reads both fields with scalageAmt and sets saleAmtQty to realqty
                    // divided by cancleamt, formatted to scalageAmt places and parsed back. For
                    // example, fields that parse to 10.00 and 2.00 give 5.00, and a zero divisor
                    // gives 0 instead of throwing.
                    if (bartype == "94")
                    {
                        // A field that cannot be converted with the configured precision is
                        // reported as a precision mismatch, not logged as an exception.
                        try
                        {
                            saleqty = UtilityHandler.ToDecimalOfStr(cancleamt, scalageAmt);
                            saleqty1 = UtilityHandler.ToDecimalOfStr(realqty, scalageAmt);
                        }
                        catch
                        {
                            re.errMsg = "后台【金额数量精度】与条码不匹配！";
                            re.bResult = false;
                            re.Single.scanSource = 1;
                            return re;
                        }
                        saleAmtQty = saleqty == 0 ? 0 : Utils.ToDecimal(Utils.ToStringAmtEx(saleqty1 / saleqty, scalageAmt));                      
                        codetype = "amt";
                    }
                    else if (bartype == "98")
                    {
                        // Layout "98" takes realqty as saleAmtQty and cancleamt as saleqty, both
                        // with scalageQty.
                        try
                        {
                            saleAmtQty = UtilityHandler.ToDecimalOfStr(realqty, scalageQty);
                            saleqty = UtilityHandler.ToDecimalOfStr(cancleamt, scalageQty);
                        }
                        catch
                        {
                            re.errMsg = "后台【单价数量精度】与条码不匹配！";
                            re.bResult = false;
                            re.Single.scanSource = 1;
                            return re;
                        }

                        codetype = "amt";
                    }
                    
                    // This also rejects any 18-digit layout other than "94" or "98", because
                    // saleqty stays 0 then.
                    if (saleqty == 0)
                    {
                        re.errMsg = "商品数量为0，请确认是否输入有误！";
                        re.bResult = false;
                        re.Single.scanSource = 1;
                        return re;
                    }
                    // Unlike the 13-digit path, this rewrites the caller's sechkey to the item
                    // code.
                    bi_Itemparam.sechkey = tempsechkey;
                    scanSource = 1;

                    re.Single.tempsechkey = tempsechkey;
                    re.Single.isEighteen = isEighteen;
                    re.Single.isScalage = isScalage;
                    re.Single.realType = querytype;
                    re.Single.saleAmtQty = saleAmtQty;
                    re.Single.codeType = codetype;
                    re.Single.scanSource = scanSource;
                    re.Single.saleQty = saleqty;
                    re.bResult = true;
                    return re;
                }

            }
            catch (Exception ex)
            {
                // Exceptions are only logged. re is returned as it stood, normally with bResult
                // still false.
                Log.WriteLog(this.GetType(), ex);
            }
            return re;
        }

        #endregion

        #region ItemLst方法

        /// <summary>
        /// 根据输入查询商品
        /// </summary>
        /// <param name="bi_Itemparam"></param>
        /// <param name="price">价格</param>
        /// <param name="isSale">标记为是按售价 还是会员价 false为售价</param>
        private void SechItem(bi_itemparam bi_Itemparam, decimal price = 0, bool isSale = false, bool isZoreCode = false, bool isScanCode = false, bool isPYM = false, bool isPYMRealTimeQuery = false)
        {
            try
            {
                // Resets per-search state. isSearch becomes true only when a match is handed on to
                // itemInfo_ItemInfoChange, and indexPage restarts at the first page.
                isSearch = false;
                bool isEighteen = false;
                QueryType querytype = queryType;
                indexPage = 1;
                bool isScalage = false;
                decimal? saleAmtQty = 0;

                string reString;
                // An empty key stops before a deal is demanded.
                if (string.IsNullOrEmpty(bi_Itemparam.sechkey))
                {
                    lblMsg.Text = "没有输入搜索关键字";
                    return;
                }

                // Adding items needs an open deal number. The DealNow child form gets one chance
                // to create it, and if it is still blank the search is dropped.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    ShowMoreFrm(ChildrenFrm.DealNow);

                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }
                string codeType = "amt";
                decimal? ba = 0.0M;
                int scanSoure = 0;

                // reString keeps the key as typed, because scale parsing can replace
                // bi_Itemparam.sechkey with the 5-character item code. Both values are passed on
                // to itemInfo_ItemInfoChange.
                reString = bi_Itemparam.sechkey;

                bool isscaleamt = false;//是否取金额 条码里带的价格

                List<bi_item> itemlist = new List<bi_item>();

                // ScanRule 0 tries the scale parse first, and 1 tries the normal lookup first. Any
                // other value runs neither, so itemlist stays empty and the branches below act on
                // whatever pnlItemDetail already holds.
                if (SysPara.Instance.setupOpSet.ScanRule == 0)//策略成条码优先
                {

                    //判断商品计份码（扫描枪）
                    #region //扫描计份
                    BizResultPlus<ScalageJFModel> result = bizScalageCode.ScaleJF(bi_Itemparam);
                    // A rejected scale code is shown and ends the search. A key that is not a
                    // scale code (scanSource not 1) falls through with its plain text and the
                    // default amount and type.
                    if (!result.bResult && result.Single.scanSource == 1)
                    {
                        MessageBoxEx.Show(this, result.errMsg, "", false);
                        return;
                    }
                    else if (result.bResult && result.Single.scanSource == 1)
                    {
                        ba = result.Single.saleQty;
                        isEighteen = result.Single.isEighteen;
                        isScalage = result.Single.isScalage;
                        querytype = result.Single.realType;
                        saleAmtQty = result.Single.saleAmtQty;
                        codeType = result.Single.codeType;
                        scanSoure = result.Single.scanSource;
                        bi_Itemparam.sechkey = result.Single.tempsechkey;
                        isscaleamt = result.Single.IsScanAmt;
                    }

                    #endregion

                    // A visible pinyin panel forces a pinyin query, even after the scale parse
                    // asked for an id query.
                    if (pnlPYM.Visible) querytype = QueryType.py;  //是否是拼音
                    itemParam = new bi_itemparam()
                    {
                        pageIndex = indexPage,
                        sechkey = bi_Itemparam.sechkey,
                        queryType = querytype,
                        scan_source = scanSoure
                    };
                    // LoadItem fills pnlItemDetail with the matches and returns them. The code
                    // below checks both this list and the panel's control count.
                    itemlist = pnlItemDetail.LoadItem(itemParam, SW, price, saleAmtQty, codeType, isSale, true, pnlPYM.Visible, isPYMAllNum, isEighteen, ba, isZoreCode);
                }
                else if (SysPara.Instance.setupOpSet.ScanRule == 1)
                {
                    if (pnlPYM.Visible) querytype = QueryType.py;  //是否是拼音
                    itemParam = new bi_itemparam()
                    {
                        pageIndex = indexPage,
                        sechkey = bi_Itemparam.sechkey,
                        queryType = querytype,
                        scan_source = scanSoure
                    };

                    itemlist = pnlItemDetail.LoadItem(itemParam, SW, price, saleAmtQty, codeType, isSale, true, pnlPYM.Visible, isPYMAllNum, isEighteen, ba, isZoreCode);

                    // The scale parse is a fallback here, so an item whose own barcode happens to
                    // start with a scale prefix is found directly.
                    if (itemlist == null || itemlist.Count == 0)
                    {
                        #region //扫描计份
                        BizResultPlus<ScalageJFModel> result = bizScalageCode.ScaleJF(bi_Itemparam);
                        if (!result.bResult && result.Single.scanSource == 1)
                        {
                            MessageBoxEx.Show(this, result.errMsg, "", false);
                            return;
                        }
                        else if (result.bResult && result.Single.scanSource == 1)
                        {
                            ba = result.Single.saleQty;
                            isEighteen = result.Single.isEighteen;
                            isScalage = result.Single.isScalage;
                            querytype = result.Single.realType;
                            saleAmtQty = result.Single.saleAmtQty;
                            codeType = result.Single.codeType;
                            scanSoure = result.Single.scanSource;
                            bi_Itemparam.sechkey = result.Single.tempsechkey;
                            isscaleamt = result.Single.IsScanAmt;
                        }

                        #endregion

                        if (pnlPYM.Visible) querytype = QueryType.py;  //是否是拼音
                        itemParam = new bi_itemparam()
                        {
                            pageIndex = indexPage,
                            sechkey = bi_Itemparam.sechkey,
                            queryType = querytype,
                            scan_source = scanSoure
                        };
                        itemlist = pnlItemDetail.LoadItem(itemParam, SW, price, saleAmtQty, codeType, isSale, true, pnlPYM.Visible, isPYMAllNum, isEighteen, ba, isZoreCode);
                    }

                }

                // The selection dialog appears only when the option is on, more than one item
                // matched and the pinyin panel is hidden.
                if (SysPara.Instance.setupOpSet.IsSechItemMoreShowWin && itemlist != null && itemlist.Count > 1 && !pnlPYM.Visible)
                {
                    //提示选择界面
                    isSearch = true;

                    int searchId = 0;

                    FrmSaleSelItem frm = new FrmSaleSelItem(itemlist);
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    // Cancelling disposes the dialog and adds nothing.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        searchId = frm.iSelItemId;
                        frm.Dispose();
                    }
                    else
                    {
                        frm.Dispose();
                        return;
                    }

                    // The chosen index is used as a panel control when the panel holds that many
                    // controls. Otherwise a UserItemNew is built from the list entry. In both
                    // cases the third argument is false for scale codes.
                    if (pnlItemDetail.Controls.Count > searchId)
                    {
                        itemInfo_ItemInfoChange(pnlItemDetail.Controls[searchId], null, !isScalage, bi_Itemparam.sechkey, reString, 0, "");
                    }
                    else
                    {
                        bi_item objitem = itemlist[searchId];
                        UserItemNew control = new UserItemNew(UserItemNew.Style.Two, objitem, (bi_itemcolorcm)null);

                        itemInfo_ItemInfoChange(control, null, !isScalage, bi_Itemparam.sechkey, reString, 0, "");
                    }
                }
                else if (pnlItemDetail.Controls.Count == 1 && !SysPara.Instance.setupOpSet.IsRealTimeQuery)
                {
                    // A single hit is added at once unless real-time query is on, where the result
                    // stays listed for the cashier to pick.
                    isSearch = true;

                    itemInfo_ItemInfoChange(pnlItemDetail.Controls[0], null, !isScalage, bi_Itemparam.sechkey, reString, 0, "");
                }

                else if (pnlItemDetail.Controls.Count == 0 && bi_Itemparam.sechkey != "000000")
                {
                    // No match. The key "000000" is excluded so that the recursive uncoded-item
                    // sale below does not come back into this path.
                    SysPara.LastNoSeachItemTime = DateTime.Now;
                    isSearch = false;

                    // Real-time queries, 18-digit codes and pinyin searches end silently. A
                    // 13-digit scale code that matched nothing gets a message.
                    if (SysPara.Instance.setupOpSet.IsRealTimeQuery)
                    {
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

                    var noItempara = BizSystem.GetValue(SysIds.CanSellNoCodeItem, false);
                    //判断错误商品是否可以转化为非行业商品
                    string tempKey = bi_Itemparam.sechkey;
                    bool isFind = true;
                    // A key starting with "0" and without a '.' is not taken as a price. For
                    // example, "05" is refused, while "0.5" and "12.5" are accepted.
                    if (tempKey.Substring(0, 1) == "0" && tempKey.IndexOf('.') == -1)
                    {
                        isFind = false;
                    }
                    decimal key = Utils.ToDecimal(tempKey);
                    // When CanSellNoCodeItem is "1", a key of at most 5 characters whose value
                    // lies in (0, 100] is sold as item "000000" at that price. For example, "12.5"
                    // sells at 12.5, while "150" fails the range and goes on to the create prompt.
                    // The barcode box is cleared afterwards.
                    if (noItempara == "1" && isFind && bi_Itemparam.sechkey.Length <= 5 && key > 0 && key <= 100)
                    {
                        price = key;
                        SechItem(new bi_itemparam() { sechkey = "000000" }, price, false, true, false, false, false);
                        txtBarcode.Text = "";
                        return;
                    }
                    // Barcode listening is switched off before any dialog opens.
                    isListen = false;
                    SysPara.LastNoSeachItemTime = DateTime.Now;

                    var noItemPara = BizSystem.GetValue(SysIds.CanSellCreateItem, false);
                    // Creating an item is offered only when CanSellCreateItem is "1" and the trade
                    // is one of those listed. Otherwise the cashier just gets "没有此商品".
                    if (noItemPara == "1" && (SysPara.Trade == PosTrade.超市 || SysPara.Trade == PosTrade.服饰业 || SysPara.Trade == PosTrade.商超BMP || SysPara.Trade == PosTrade.全国版超市 || SysPara.Trade == PosTrade.母婴馆)
                        )
                    {

                        DialogResult res = MessageBoxEx.Show(this, "没有此商品是否新建？", System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, true);

                        if (res == DialogResult.Yes)
                        {
                            // Creation requires the "BJ" permission. A refusal ends the search
                            // without a message.
                            bool isPower = AuthOper.Authorized("BJ", "", "");//权限验证

                            if (!isPower) return;

                            // New items can only be created online. Offline, a message explains
                            // this instead.
                            if (SysPara.Net)
                            {
                                FrmNewItemInfo frm = new FrmNewItemInfo(bi_Itemparam.sechkey);
                                Point p = this.PointToScreen(btnMore.Location);
                                p.X += 434;
                                p.Y -= frm.Height / 2;
                                frm.Location = p;
                                frm.TopMost = true;
                                frm.StartPosition = FormStartPosition.CenterScreen;

                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    // After a save, the category info is rebound, the list is
                                    // reloaded and the same search runs again, so the new item is
                                    // found and added.
                                    userItemCls1.BindMainClsInfo();
                                    this.LoadItemCls();  //加载新建商品后立即加载该商品

                                    SechItem(bi_Itemparam);
                                }
                                else
                                {
                                    this.LoadItemCls();
                                }
                            }
                            else
                            {
                                MessageBoxEx.Show(this, "断网模式下无法新建商品", "", false);
                            }
                        }
                        else
                        {
                            this.LoadItemCls();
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
                // Any exception is only logged. The cashier sees nothing, and the deal keeps its
                // state.
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }

        }

        /// <summary>
        /// 加载商品
        /// </summary>
        private void LoadItemCls()
        {
            // Reloads the item panel for the category currently selected in userItemCls1, on the
            // current indexPage.
            string lvl2cls_id = userItemCls1.clsNo;

            // Splits the list height minus 40 in integer arithmetic: two thirds go to
            // pnlItemDetail and one third to pnlAIItemDetail. For example, a height of 640 leaves
            // 600, giving 400 and 200.
            int pnlheight = pnlItemLst.Height - 40;
            pnlItemDetail.Height = pnlheight * 2 / 3;

            pnlAIItemDetail.Height = pnlheight / 3;

            itemParam = new bi_itemparam()
            {
                pageIndex = indexPage,
                itemCls = lvl2cls_id,
                queryType = queryType
            };

            // A category listing passes no price, amount or code type, and every flag is false, so
            // no scale or pinyin handling applies.
            pnlItemDetail.LoadItem(itemParam, SW, 0, 0, "", false, false, false, false, false, 0, false);
        }

        private void bntPay_Click(object sender, EventArgs e)
        {
            // The pay button starts payment with a null argument.
            Pay(null);
        }
        #endregion 
        #endregion
    }
}
