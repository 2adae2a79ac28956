/*
 * Looks up items from the barcode or search box and runs checkout for the main sale form. SechItem
 * turns a search key into items in pnlItemDetail. Depending on ScanRule, it tries scale-barcode
 * parsing before or after a plain item lookup. It then passes a single chosen item to
 * itemInfo_ItemInfoChange, or offers to sell an unbarcoded item or create a new one. Pay runs
 * under lockPay, checks the sale, recalculates promotions and opens either the presale form or
 * FrmPayNew, resetting the sale on success. SetNfcAmt pushes the current total to the tap-to-pay
 * device, and the shared isClearNfc flag forces that amount to zero while a checkout is open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Threading.Tasks;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay;

using MILELOR.Utility;
using MILELOR.Pay.Model;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Pay.WPayNew;



namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNew : FrmBase
    {
        #region 查询结果渲染

        /// <summary>
        /// Resolves a search key into items and picks one for the sale. The result depends on how
        /// many item controls LoadItem leaves in pnlItemDetail. With one, that item is used
        /// directly. With more than one, a picker opens when IsSechItemMoreShowWin is set. With
        /// none, the code tries the no-code item path or the new-item path. Every exception is
        /// logged and swallowed, so callers never see a failure.
        /// </summary>
        private void SechItem(bi_itemparam bi_Itemparam, decimal price = 0, bool isSale = false, bool isZoreCode = false, bool isScanCode = false, bool isPYM = false, bool isPYMRealTimeQuery = false)
        {
            try
            {
                #region 初始化值
                decimal? saleQty;
                decimal? saleAmtQty;
                // isSearch is set back to true only on the paths that hand an item to
                // itemInfo_ItemInfoChange.
                isSearch = false;
                // realType starts from the form's queryType. It may be replaced by the scale-code
                // parse result, or forced to fuzzy search while the pinyin panel is visible.
                QueryType realType = queryType;
                bool isScalage = false;
                string codeType = "amt";

                string scalageStart = BizSystem.GetValue(SysIds.elescalageStart, false);
                string numStart = BizSystem.GetValue(SysIds.elenumStart, false);
                string codeTypeSystem = BizSystem.GetValue(SysIds.elebarCodeType, false);
                int codeAmt = Utility.Utils.ToIntEx(BizSystem.GetValue(SysIds.elescalageAmt, false));
                int codeQty = Utility.Utils.ToIntEx(BizSystem.GetValue(SysIds.elescalageQty, false));
                if (string.IsNullOrEmpty(scalageStart)) { scalageStart = "22"; }
                if (string.IsNullOrEmpty(numStart)) { numStart = "25"; }
                if (string.IsNullOrEmpty(codeTypeSystem)) { codeTypeSystem = "02"; }
                // Every new search starts from the first page; indexPage goes into itemParam
                // below.
                indexPage = 1;
                bool isEighteen = false;

                #endregion
                saleQty = 0;
                saleAmtQty = 0;

                // An empty key shows a message and stops before any query or dialog.
                if (string.IsNullOrEmpty(bi_Itemparam.sechkey))
                {
                    lblMsg.Text = "没有输入搜索关键字";
                    return;
                }
                // A search needs SysPara.DealNo. The DealNow child form gives the operator a
                // chance to set it, and if it is still blank the search is abandoned.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }


                // The key as typed is kept, because bi_Itemparam.sechkey may be replaced by the
                // key derived from a scale code. Both are passed to itemInfo_ItemInfoChange.
                string oriSech_key = bi_Itemparam.sechkey;
                int scan_source = 0;
                bool isJF = false;
                bool isScanAmt = false;
                List<bi_item> itemLst = new List<bi_item>();
                string barCodeType = string.Empty;

                // Rule 0 tries the scale-code parse first. Its fields are copied only when the
                // parse succeeds with scanSource 1. Otherwise the lookup runs with the original
                // key and the defaults: quantities 0, codeType "amt", scan_source 0.
                if (SysPara.Instance.setupOpSet.ScanRule == 0)//配秤码优先于商品码
                {
                    var dataInfo = bizScalageCode.ScaleJF(bi_Itemparam);
                    if (dataInfo.bResult && dataInfo.Single.scanSource == 1)
                    {
                        saleQty = dataInfo.Single.saleQty;
                        isEighteen = dataInfo.Single.isEighteen;
                        isScalage = dataInfo.Single.isScalage;
                        realType = dataInfo.Single.realType;
                        saleAmtQty = dataInfo.Single.saleAmtQty;
                        codeType = dataInfo.Single.codeType;
                        scan_source = dataInfo.Single.scanSource;
                        // From here the lookup uses the key extracted from the scale code, not the
                        // scanned text.
                        bi_Itemparam.sechkey = dataInfo.Single.tempsechkey;
                        barCodeType = dataInfo.Single.barCodeType;
                        isJF = dataInfo.Single.IsJF;
                        isScanAmt = dataInfo.Single.IsScanAmt;

                    }
                    // With the pinyin panel open, any key that did not come from a scale code is
                    // searched fuzzily.
                    if (pnlPYM.Visible && scan_source != 1)
                        realType = QueryType.模糊检索;
                    // itemParam is a form field, so the last search parameters stay available
                    // after this method. LoadItemCls overwrites the same field.
                    itemParam = new bi_itemparam()
                    {
                        pageIndex = indexPage,
                        isScalage = isScalage,
                        sechkey = bi_Itemparam.sechkey,
                        queryType = realType,
                        scan_source = scan_source,
                        isJF = isJF,
                        IsScanAmt = isScanAmt,
                        PYMitemCls = bi_Itemparam.PYMitemCls,
                        IsPYMSeach = bi_Itemparam.IsPYMSeach

                    };
                    // LoadItem both returns the matches and fills pnlItemDetail with controls. The
                    // decision below checks itemLst and also the panel's control count.
                    itemLst = pnlItemDetail.LoadItem(itemParam, SW, price, saleAmtQty, codeType, isSale, true, pnlPYM.Visible, isPYMAllNum, isEighteen, saleQty, isZoreCode);
                }
                else if (SysPara.Instance.setupOpSet.ScanRule == 1)//商品码优先于配秤码
                {
                    if (pnlPYM.Visible && scan_source != 1)
                        realType = QueryType.模糊检索;
                    itemParam = new bi_itemparam()
                    {
                        pageIndex = indexPage,
                        sechkey = bi_Itemparam.sechkey,
                        queryType = realType,
                        scan_source = scan_source,
                        PYMitemCls = bi_Itemparam.PYMitemCls,
                        IsPYMSeach = bi_Itemparam.IsPYMSeach
                    };
                    itemLst = pnlItemDetail.LoadItem(itemParam, SW, price, saleAmtQty, codeType, isSale, true, pnlPYM.Visible, isPYMAllNum, isEighteen, saleQty, isZoreCode);
                    if (itemLst == null || itemLst.Count == 0)
                    {
                        var dataInfo = bizScalageCode.ScaleJF(bi_Itemparam);
                        // In this order, a failed parse that still reports scanSource 1 shows the
                        // parser's error and ends the search. Under rule 0 the same failure falls
                        // through to a plain lookup.
                        if (!dataInfo.bResult && dataInfo.Single.scanSource == 1) { MessageBoxEx.Show(this, dataInfo.errMsg); return; }
                        if (dataInfo.bResult && dataInfo.Single.scanSource == 1)
                        {
                            saleQty = dataInfo.Single.saleQty;
                            isEighteen = dataInfo.Single.isEighteen;
                            isScalage = dataInfo.Single.isScalage;
                            realType = dataInfo.Single.realType;
                            saleAmtQty = dataInfo.Single.saleAmtQty;
                            codeType = dataInfo.Single.codeType;
                            scan_source = dataInfo.Single.scanSource;
                            bi_Itemparam.sechkey = dataInfo.Single.tempsechkey;
                            barCodeType = dataInfo.Single.barCodeType;
                            isJF = dataInfo.Single.IsJF;
                            isScanAmt = dataInfo.Single.IsScanAmt;

                        }
                        if (pnlPYM.Visible && scan_source != 1)
                            realType = QueryType.模糊检索;
                        itemParam = new bi_itemparam()
                        {
                            pageIndex = indexPage,
                            sechkey = bi_Itemparam.sechkey,
                            queryType = realType,
                            scan_source = scan_source,
                            isJF = isJF,
                            IsScanAmt = isScanAmt,
                            PYMitemCls = bi_Itemparam.PYMitemCls,
                            IsPYMSeach = bi_Itemparam.IsPYMSeach
                        };
                        // This second lookup replaces both itemLst and the panel contents. For any
                        // ScanRule other than 0 or 1, no lookup runs here and the decision below
                        // rests on whatever pnlItemDetail already holds.
                        itemLst = pnlItemDetail.LoadItem(itemParam, SW, price, saleAmtQty, codeType, isSale, true, pnlPYM.Visible, isPYMAllNum, isEighteen, saleQty, isZoreCode);
                    }
                }
                // The picker is used only when the setting is on, more than one item matched, and
                // the pinyin panel is hidden.
                if (SysPara.Instance.setupOpSet.IsSechItemMoreShowWin && itemLst != null && itemLst.Count > 1 && !pnlPYM.Visible)
                {
                    isSearch = true;
                    int itemIndex = 0;
                    FrmSaleSelItem frm = new FrmSaleSelItem(itemLst);
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    // Cancelling the picker ends the search without adding anything.
                    if (frm.ShowDialog() == DialogResult.OK)//点击确定
                    {
                        itemIndex = frm.iSelItemId;
                        frm.Dispose();
                    }
                    else
                    {
                        frm.Dispose();
                        return;
                    }
                    // iSelItemId is used as an index. If the panel has a control at that index it
                    // is reused; otherwise a wz2KF UserItemNew is built from itemLst. For example,
                    // with 3 controls and index 5, the item comes from itemLst[5].
                    if (pnlItemDetail.Controls.Count > itemIndex)
                    {
                        // The third argument is the negation of isScalage, so items found through
                        // a scale code pass false.
                        itemInfo_ItemInfoChange(pnlItemDetail.Controls[itemIndex], null, !isScalage, bi_Itemparam.sechkey, oriSech_key, scan_source, barCodeType, isScanAmt);
                    }
                    else
                    {
                        bi_item item = itemLst[itemIndex];
                        UserItemNew itemDetail = new UserItemNew(UserItemNew.Style.wz2KF, item);
                        itemInfo_ItemInfoChange(itemDetail, null, !isScalage, bi_Itemparam.sechkey, oriSech_key, scan_source, barCodeType, isScanAmt);
                    }

                }
                else
                    if (pnlItemDetail.Controls.Count == 1)
                    {
                        isSearch = true;
                        itemInfo_ItemInfoChange(pnlItemDetail.Controls[0], null, !isScalage, bi_Itemparam.sechkey, oriSech_key, scan_source, barCodeType, isScanAmt);
                    }
                    else if (pnlItemDetail.Controls.Count == 0 && bi_Itemparam.sechkey != "000000")
                    {
                        // 查询时间
                        SysPara.LastNoSeachItemTime = DateTime.Now;

                        isSearch = false;
                        // These early returns decide which failures stay silent. Real-time query
                        // mode, isEighteen and the open pinyin panel return quietly. Only a scale
                        // code reports that the item is missing.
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

                        // Below, a short numeric key can be sold as a no-code item, using the key
                        // as the price.
                        var IsCanSellNoCodeItem = BizSystem.GetValue(SysIds.CanSellNoCodeItem, false);
                        string key = bi_Itemparam.sechkey;
                        bool isNoZero = true;
                        // A key that starts with '0' and has no decimal point is not taken as a
                        // price. For example, "05" is rejected but "0.5" passes this check.
                        if (key.Substring(0, 1) == "0" && key.IndexOf('.') == -1)
                        {
                            isNoZero = false;
                        }

                        decimal keyDecimal = Utils.ToDecimal(key);
                        var salePrice = Utils.ToDecimal(BizSystem.GetValue(SysIds.CanSellNoCodeItemNum, false));
                        // The key must be at most 5 characters, above zero and no more than
                        // CanSellNoCodeItemNum. For example, with a limit of 100, "12.5" becomes a
                        // sale at price 12.5, while "150" goes on to the new-item offer.
                        if (IsCanSellNoCodeItem == "1" &&
                            isNoZero &&
                            bi_Itemparam.sechkey.Length <= 5 &&
                            keyDecimal > decimal.Zero &&
                            (keyDecimal <= salePrice))
                        {
                            price = keyDecimal;

                            // Recurses with key "000000", the typed amount as price and isZoreCode
                            // true. The recursive call's own zero-result branch skips this key, so
                            // it cannot loop.
                            SechItem(new bi_itemparam() { sechkey = "000000" }, price, false, true);
                            txtBarcode.Text = "";
                        }
                        else
                        {
                            this.isListen = false;

                            // The failure time is recorded again just before the modal prompts.
                            SysPara.LastNoSeachItemTime = DateTime.Now;


                            var cIsCanSellCreateItem = BizSystem.GetValue(SysIds.CanSellCreateItem, false);
                            // Creating an item is offered only when CanSellCreateItem is "1" and
                            // the trade is outside retail, supermarket, convenience and pharmacy,
                            // or is the self-service terminal. A supermarket till, for example,
                            // only gets the "no such item" message.
                            if (cIsCanSellCreateItem == "1" && (!(SysPara.Trade != PosTrade.零售
                                && SysPara.Trade != PosTrade.超市
                                && SysPara.Trade != PosTrade.便利
                                && SysPara.Trade != PosTrade.医药) || SysPara.Trade == PosTrade.自助终端))
                            {
                                var dr = MessageBoxEx.Show(this, "没有此商品是否新建？", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, true);
                                if (dr == System.Windows.Forms.DialogResult.Yes)
                                {
                                    // A refused authorization returns without any message here.
                                    bool canNewItem = AuthOper.Authorized("BJ");
                                    if (!canNewItem)
                                        return;
                                    // New items can be created only while SysPara.Net is set.
                                    // Offline, the operator gets a message instead.
                                    if (SysPara.Net)
                                    {
                                        FrmNewItemInfo frmItem = new FrmNewItemInfo(bi_Itemparam.sechkey);
                                        var location = PointToScreen(btnMore.Location);
                                        location.X += 434;
                                        location.Y -= frmItem.Height / 2;
                                        frmItem.Location = location;
                                        frmItem.TopMost = true;
                                        frmItem.StartPosition = FormStartPosition.CenterScreen;
                                        // After a successful creation, the class tree and list are
                                        // refreshed and the same search is repeated, so the new
                                        // item is found and added through the normal path.
                                        if (frmItem.ShowDialog() == DialogResult.OK)
                                        {
                                            userItemCls1.BindMainClsInfo();
                                            LoadItemCls();
                                            SechItem(bi_Itemparam);
                                        }
                                        else
                                        {
                                            // The failed search emptied pnlItemDetail, so the
                                            // current class's items are loaded back whether or not
                                            // an item was created.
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
            catch (Exception exp)
            {
                // Errors are only written to the log; the operator gets no message from this
                // catch.
                Utility.Log.WriteLog(typeof(FrmMainNew), exp);
            }
        }

        /// <summary>
        /// Reloads pnlItemDetail with the items of the class selected in userItemCls1, starting
        /// from indexPage. It replaces the shared itemParam, and the zero and false arguments mean
        /// no price, no sale and no scale data.
        /// </summary>
        private void LoadItemCls()
        {
            string clsNo = userItemCls1.clsNo;
            itemParam = new bi_itemparam()
            {
                pageIndex = indexPage,
                itemCls = clsNo,
                queryType = queryType
            };
            pnlItemDetail.LoadItem(itemParam, SW, 0m, 0m, "", false, false, false, false, false, 0m, false);
        }

        #endregion

        #region 结算处理
        /// <summary>
        /// The button passes no scan-pay result, so FrmPayNew opens with payResult null.
        /// </summary>
        private void bntPay_Click( object sender, EventArgs e )
        {
            this.Pay( null );
        }
        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="payResult">银联扫码支付结果信息</param>
        private void Pay(PayResultNew payResult)
        {
            try
            {
                // Only one Pay can hold lockPay at a time. Because Monitor locks are reentrant, a
                // nested call on the same thread is not blocked.
                lock (lockPay)
                {
                    // While isClearNfc is true, SetNfcAmt and the total-change handler push zero
                    // to the tap device. The finally block clears it on every exit.
                    isClearNfc = true;
                    this.isListen = false;
                    if (isSale() == false)
                    {
                        lblMsg.Text = "请先销售再结算！";
                        MessageBoxEx.Show(this, "请先销售再结算！");
                        return;
                    }
                    if (!IsValidPay()) return;
                    string isNeedInputSaleMan = BizSystem.GetValue(SysIds.PosMustInputSaleNo, false);
                    string isInputItemSaleNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                    string isSaleManAllItems = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                    // The per-item salesperson setting turns off the whole-order requirement. With
                    // the "all items" setting, one detail line with a sale_man is enough. For
                    // example, with three lines where only the second has a salesperson, digg
                    // becomes 1 and checkout continues.
                    if (isInputItemSaleNo == "1")
                    {
                        isNeedInputSaleMan = "0";
                    }
                    else if (isNeedInputSaleMan == "1" && isSaleManAllItems == "1")
                    {
                        var posDetail = GetSaleDetail("");
                        int digg = 0;
                        foreach (var item in posDetail)
                        {
                            if (!string.IsNullOrWhiteSpace(item.sale_man))
                            {
                                digg++;
                                break;
                            }
                        }
                        if (digg == 0)
                        {
                            MessageBoxEx.Show(this, "没有任何商品选择营业员！");
                            return;
                        }
                        else
                        {
                            isNeedInputSaleMan = "0";
                        }
                    }
                    // If a salesperson is still required and none is set, the salesperson form
                    // opens, and checkout stops if it stays empty.
                    if (!string.IsNullOrEmpty(isNeedInputSaleMan) && isNeedInputSaleMan == "1" && string.IsNullOrEmpty(saleManId))
                    {
                        ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                        if (string.IsNullOrEmpty(saleManId))
                        {
                            return;
                        }
                    }

                    // For pharmacy retail sale or pickup with poisonQty above zero, the ID check
                    // form must fill poison before payment.
                    if ((sellWay == SellWay.零售销售 || sellWay == SellWay.零售提货) && (SysPara.Trade == PosTrade.医药 && poisonQty > 0) && poison == null)
                    {
                        ShowMoreFrm(ChildrenFrm.FrmIdCheck);
                        if (poison == null)
                        {
                            return;
                        }
                    }

                    // A refused operator authorization ends checkout silently.
                    var Authorized = AuthOper.Authorized("A1");
                    if (!Authorized)
                    {
                        return;
                    }

                    bool isHq = false;
                    string isBWPayVIP = BizSystem.GetValue(SysIds.IsBWPayVIP, false);
                    string isPayHq = BizSystem.GetValue(SysIds.IsPayHq, false);
                    // isHq only decides where IsScanPay is read from; the local-pay option reads
                    // the branch value instead.
                    if (isPayHq == "1")
                        isHq = true;
                    string isUseScanPay = "";
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                        isUseScanPay = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                    else
                        isUseScanPay = BizSystem.GetValue(SysIds.IsScanPay, isHq);
                    // Once SysPara.IsFastPay is true it is never queried again. VPayController is
                    // asked only while the flag is false.
                    if (!SysPara.IsFastPay)
                    {
                        //获取此编码是否有权限使用
                        VPayController vc = new VPayController();
                        SysPara.IsFastPay = vc.IsScanfastVisible("35");
                    }
                    // The member is set from the scanned barcode only when every condition holds:
                    // a barcode, the setting, online mode, no fast pay, scan pay enabled and that
                    // pay way in use.
                    if (!string.IsNullOrWhiteSpace(scanBarcode) && isBWPayVIP == "1"
                        && SysPara.Net && !SysPara.IsFastPay && isUseScanPay == "1" && BizCommon.GetPosPayWayIsUse("502"))
                    {
                        VpaySetVip();
                    }
                    // Promotions are recalculated only for retail sale and pickup, using either
                    // the new per-line recalculation or full-gift rules plus add-on payments.
                    // Other sell ways keep SaleCard's current total.
                    if (sellWay == SellWay.零售销售 || sellWay == SellWay.零售提货)
                    {
                        // 1. 应用新的单明细的方式计算实际的付款金额
                        if (BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.PosSaleNewWay, false) == "1")
                        {
                            // 调用新的方法进行计算
                            SaleCard.OrderRecalculatePrice();
                        }
                        else
                        {
                            #region 执行满赠逻辑
                            // 执行满赠
                            SaleCard.SpecOrderGive();
                            BizSalePriceInstance.Instance.LoadSaleMoreAddList(vipInfo == null ? null : vipInfo.viptype_no);//加载附加金额列表
                            var payAddLst = SaleCard.GetResultPayList(BizSalePriceInstance.Instance.SaleMoreAddList);

                            // Add-on payments are written back only when the rules produce at
                            // least one.
                            if (payAddLst.Any())
                            {
                                SaleCard.UpdatePayList(payAddLst);
                            }

                            #endregion
                        }
                    }

                    // The total is read after the recalculation above, so it already includes the
                    // promotions.
                    decimal totalAmt = SaleCard.TotalAmt;
                    // A total of zero or below is blocked only for retail sale, and only when
                    // IsMoneyZero is "0". Any other setting value lets it through.
                    if (sellWay == SellWay.零售销售 && totalAmt <= 0)
                    {
                        if (BizSystem.GetValue(SysIds.IsMoneyZero, false) == "0")
                        {
                            lblMsg.Text = "销售金额大于0元才能结算！";
                            MessageBoxEx.Show(this, "销售金额大于0元才能结算！");
                            return;
                        }
                    }

                    BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log()
                    {
                        sheet_no = sheetNo,
                        oper_txt = "结算(触摸屏模式)",
                        oper_type = Utils.ToStringEx(56),
                    });
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        var dj = new DJVideo();
                        string information = "结算,单号:" + sheetNo;
                        // The video overlay text is centred to a width of 40 before sending.
                        information = dj.PaddingCenter(information, 40);
                        List<string> list = new List<string>();
                        list.Add(information);
                        dj.SendVideoMsg(Utils.ToStringEx(56), list);
                    }

                    // 预订单
                    if (sellWay == SellWay.零售预售)
                    {
                        // Presale orders are finished in FrmOrderGoods instead of the payment
                        // form. On OK, isClearNfc is cleared and the sale is reset.
                        using (var frm = new FrmOrderGoods(vipInfo, payList, _master))
                        {
                            frm.SaleDetail = GetSaleDetail("");
                            frm.payable = totalAmt;
                            frm.SheetNo = ydSheetNo;
                            frm.ReMark = strReMark;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                isClearNfc = false;
                                ResetSale(0);
                            }
                        }
                        // Presale always returns here, so the NFC amount is not re-sent at the
                        // end. The finally block still restores isClearNfc and the window state.
                        return;
                    }
                    else if (sellWay == SellWay.零售提货)
                    {
                        //判断订货付款金额
                        if (payList != null && payList.Count > 0)
                        {
                            // For pickup, payments already recorded on the order must not exceed
                            // the new total. For example, a 100 deposit against an 80 total blocks
                            // checkout.
                            decimal totalPayAmt = Utils.ToDecimal(payList.Sum(t => t.pay_amt));
                            if (totalPayAmt > totalAmt)
                            {
                                MessageBoxEx.Show("提货单金额低于订货金额,请确认！");
                                return;
                            }
                        }
                    }

                    // 启动支付窗体
                    SetNfcAmt(0);
                    // The form gets a snapshot of the sale. Its ItemDiscount and Qyj events call
                    // back into this form while the dialog is open.
                    using (FrmPayNew frm = new FrmPayNew(sellWay, this.vipInfo))
                    {
                        isListen = false;
                        frm.ItemDiscount += new FrmPayNew.ItemDiscounteEventHandle(frm_ItemDiscount);
                        frm.Qyj += new FrmPayNew.QYJEventHandle(frmPay_SetQWJ);
                        if (_master != null)
                        {
                            frm.receiver_no = _master.receiver_no;
                            frm.cus_addr = _master.cust_addr;
                            frm.pos_memo = _master.pos_memo;
                            frm.pos_frm = _master.pos_frm;
                        }
                        frm.SaleDetail = GetSaleDetail("");
                        frm.payable = totalAmt;
                        // payable is the recalculated total; disPayable comes separately from
                        // SaleCard.GetPayable.
                        frm.disPayable = SaleCard.GetPayable();
                        frm.SheetNo = sheetNo;
                        frm.VipNo = uSaleCardHead1.txtVipNo;
                        frm.ReMark = strReMark;
                        frm.ScanBarcode = scanBarcode;
                        frm.payResult = payResult;
                        frm.isFastVipPay = isFastVipPay; // 快速会员付款
                        frm.sFVipInfo = sFVipInfo; // 快速会员付款
                        frm.fastVipInfo = fastVipInfo;// 快速会员付款信息
                        frm.OrgSheetNo = orgsheetNo;// 退货原单号
                        frm.PosPay = payList;
                        frm.isPickUpOrder = isPickUpOrder;
                        frm.ChangeDetail = cPosDetail;
                        // this.totalAmt is the form field, not the local total computed above.
                        frm.totalAmt = this.totalAmt;
                        frm.isPrintInvoinceQrCode = isPrintInvoinceQrCode;
                        // vip_no_history is blanked before the dialog, so a value read after it
                        // closes was set during this payment.
                        frm.vip_no_history = string.Empty;
                        frm.vipInfoDalneNia = vipinfo_DalneNia;
                        frm.userId = userId;
                        frm.disrebate = Alldisrebate; //会员折扣是否参与优惠
                        frm.disType = AlldisType; // 整单折扣优惠类型

                        if (SysPara.Trade == PosTrade.医药)
                        {
                            frm.poison = poison;
                        }
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (sellWay == SellWay.零售销售)
                            {
                                // The member number is taken from the first source that has one:
                                // the loaded member, the header box, then the number the payment
                                // form reports.
                                string vipno = string.Empty;
                                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no)) vipno = vipInfo.vip_no;
                                else if (!string.IsNullOrEmpty(uSaleCardHead1.txtVipNo)) vipno = uSaleCardHead1.txtVipNo;
                                else if (!string.IsNullOrEmpty(frm.vip_no_history)) vipno = frm.vip_no_history;

                                // The points check runs only for a completed retail sale with a
                                // member number and the auto-show option on.
                                if (!string.IsNullOrWhiteSpace(vipno) && SysPara.Instance.setupOpSet.IsAutoShowSoreExchange)//仅限线上 有会员卡号
                                {
                                    BizVipInfo biz = new BizVipInfo();
                                    SechParam seachPar = new SechParam();
                                    seachPar.querType = "vip_no";
                                    seachPar.querValue = vipno;
                                    var seachRes = biz.Select(seachPar);
                                    List<vip_infoResult> vipInfo = new List<vip_infoResult>();
                                    if (seachRes.bResult && seachRes.oResult != null)
                                    {
                                        // The points exchange form opens only if the lookup of the
                                        // member's points returns at least one gift. If the member
                                        // search returns nothing, the list stays empty and the
                                        // points lookup is skipped.
                                        vipInfo = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(seachRes.oResult));
                                    }

                                    // The gift request uses the first matching member's points
                                    // balance.
                                    if (vipInfo != null && vipInfo.Count > 0)
                                    {
                                    pos_gift pos_gits = new pos_gift();
                                    pos_gits.softid = SysPara.softid;
                                    pos_gits.num = vipInfo[0].vip_integral;
                                    string json = JsonHelp.ToString(pos_gits);
                                    // The JSON request goes through IOEDString.Request with the
                                    // first eight characters of SysPara.Key, and the MD5 of that
                                    // result is sent with it. A key shorter than eight characters
                                    // throws, and the outer catch shows that error.
                                    string enc = IOEDString.Request(json, SysPara.Key.Substring(0, 8));

                                    string enc_sec = HashEncode.GetMD5(enc);
                                    Result result = PosProxy.NetRequest(Condition.SECHSCOREEX, enc, enc_sec, SysPara.Key);

                                    if (result.bResult)
                                    {
                                        // The reply is nested: the outer Result's oResult holds
                                        // the JSON of a second Result, whose oResult is the gift
                                        // list. Both bResult flags must be true.
                                        var r = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult));
                                        if (r.bResult)
                                        {
                                            var resultLst = JsonHelp.ToObject<List<pos_gift>>(Utils.ToStringEx(r.oResult));
                                            if (resultLst != null && resultLst.Count > 0)
                                            {
                                                using (FrmSoreExchange exchange = new FrmSoreExchange(vipno))
                                                {
                                                    exchange.TopMost = true;
                                                    exchange.ShowDialog();
                                                }
                                            }
                                        }
                                    }
                                    }
                                }
                            }
                            // The sale is reset before the payment summary from the form is
                            // displayed.
                            ResetSale(0);
                            SaleCard.PayDisplay(frm.payDisplay);
                        }
                        else
                        {
                            // 取消支付取消 是否为零售销售 是否为零售提货
                            if (sellWay == SellWay.零售销售 || sellWay == SellWay.零售提货)
                                SaleCard.CancelPayState();

                            // 重新设置客显
                            List<DisplayItemInfo> lst = SaleCard.GetItemLst();
                            Pub.ShowDisplay.ShowDisplayItem(lst, Utils.ToStringEx(totalAmt));
                            scanBarcode = string.Empty;
                            isFastVipPay = false;
                            fastVipInfo = new vip_infoResult();
                        }
                    }
                    // isClearNfc is cleared before the call, so the device gets the real remaining
                    // total rather than zero.
                    isClearNfc = false;
                    SetNfcAmt(SaleCard.TotalAmt);
                }

            }
            catch (Exception exp)
            {
                // Exceptions end checkout with the message shown in lblMsg and logged.
                lblMsg.Text = exp.Message;
                Log.WriteLog(typeof(FrmMainNew), exp);
            }
            finally
            {
                // The finally block also runs after every early return inside the lock, so topmost
                // state and activation are always restored.
                isClearNfc = false;
                if (SysPara.Instance.setupOpSet.IsMainTopMost)
                    TopMost = true;
                SetActivate();
            }
        }

        /// <summary>
        /// 设置碰一碰金额
        /// </summary>
        /// <param name="aTotalAmt"></param>
        private void SetNfcAmt(decimal aTotalAmt)
        {
            // errorMsg collects the pay-log lines. Because it starts with a header entry, the pay
            // log is written on every call.
            List<string> errorMsg = new List<string>(); errorMsg.Add("发送碰一碰设备的ConcurrentStack");
            try
            {
                // IsApplyAloneNFC chooses the device. 0 uses nfcPay, and only when its isEnabled
                // is "1". 1 uses NFCAlone. Any other value sends nothing.
                if (SysPara.IsApplyAloneNFC == 0)
                {
                    if (nfcPay.isEnabled == "" || nfcPay.isEnabled != "1") return;

                    // The send runs on a thread-pool task so a slow device does not hold up the
                    // caller.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            // isClearNfc is read when the task runs, not when it is queued. A
                            // checkout starting in between therefore sends 0, and a zero amount
                            // sends no detail lines.
                            decimal pTotalAmt = isClearNfc ? 0 : aTotalAmt;
                            List<pos_detail> lstDetail = pTotalAmt == 0 ? null : GetSaleDetail("");
                            nfcPay.SetAmt(pTotalAmt, lstDetail, sheetNo);
                        }
                        catch (Exception ex)
                        {
                            // Task exceptions are logged here because the surrounding catch cannot
                            // see them.
                            Utility.Log.WriteLog(this.GetType(), ex);
                        }
                    });
                }
                else if (SysPara.IsApplyAloneNFC == 1) //支付宝
                {
                    errorMsg.Add("支付宝碰一碰");
                    Utility.Log.OperLog(String.Format("时间:{0},发碰一碰", DateTime.Now));

                    decimal pTotalAmt = isClearNfc ? 0 : aTotalAmt;

                    MILELOR.Cloud.POS.Pay.WPayNew.NfcAmtItem aNfcAmtItem = new MILELOR.Cloud.POS.Pay.WPayNew.NfcAmtItem();
                    aNfcAmtItem.SheetNo = sheetNo;
                    aNfcAmtItem.TotalAmt = aTotalAmt;
                    // Detail lines are sent only when the amount after isClearNfc is not zero.
                    aNfcAmtItem.SaleDetail = pTotalAmt == 0 ? null : GetSaleDetail("");
                    // With NFCAlone null, nothing reaches the device, but the log lines are still
                    // written.
                    if (NFCAlone != null)
                        NFCAlone.BpaaSCashierTrigger(aNfcAmtItem, "show");
                }
            }
            catch (Exception ex)
            {
                // Failures are recorded in the pay log instead of being rethrown, so a device
                // error never reaches the sale.
                errorMsg.Add("发送碰一碰设备的ConcurrentStack失败：" + ex.Message);                
            }
            finally
            {
                if (errorMsg.Count > 0)
                {
                    Utility.Log.WritePayLog(string.Join(Environment.NewLine, errorMsg));
                }
                
            }
        }
        /// <summary>
        /// Keeps the tap device in step with the sale total. During checkout it sends 0. Otherwise
        /// it sends the total when IsPYPByKey is "0" or blank, and sends 0 when the setting is
        /// anything else and the total is not zero. For example, IsPYPByKey "1" with a total of 25
        /// sends 0.
        /// </summary>
        private void SaleCard_OnTotalAmtQtyChange()
        {
            if (isClearNfc) SetNfcAmt(0);
            else
            {
                var isPYment = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(MILELOR.Cloud.POS.Model.SysIds.IsPYPByKey);
                if ((isPYment == "0") || (Utils.ToStringEx(isPYment, true) == "") || SaleCard.TotalAmt == 0)
                    SetNfcAmt(SaleCard.TotalAmt);
                else
                    SetNfcAmt(0);
            }
        }

        /// <summary>
        /// The NFCPay wrapper is created on first use, bound to txtBarcode's window handle, and
        /// reused through aNfcPay after that.
        /// </summary>
        private NFCPay nfcPay
        {
            get
            {
                if (aNfcPay == null)
                {
                    aNfcPay = new NFCPay(txtBarcode.Handle);
                }
                return aNfcPay;
            }
        }
        






        #endregion

    }
}
