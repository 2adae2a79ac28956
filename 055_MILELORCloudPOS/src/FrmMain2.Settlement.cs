/*
 * Runs checkout for the main sales screen. The pay button checks the sale, reprices it, applies
 * the salesperson and permission rules, and then hands the grid to FrmOrderGoods or FrmPay. After
 * the dialog it either resets the sale or rebuilds the grid. FrmPay calls back into
 * frm_ItemDiscount to reprice grid rows, starting from the discountable subtotal that GetPayable
 * returns. Two endless polling loops keep the business and member reachability flags in SysPara up
 * to date, and they log in or start uploads when the state held in oldNet changes. Changes to the
 * grid total push the item lines to the customer display on a task, serialized by a monitor on
 * obShowAd.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Linq;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// Checkout entry point. It returns early, with no payment dialog, when there is no sale,
        /// when validation fails, when a zero-amount sale is not allowed, when no salesperson is
        /// given, when authorization fails, or when a pickup has already been paid beyond its
        /// total. An order sale goes to FrmOrderGoods and every other sale goes to FrmPay. Any
        /// exception is caught and logged, so a failure at any step simply ends the click.
        /// </summary>
        private void bntPay_Click(object sender, EventArgs e)
        {
            bool result = false;
            try
            {
                // lockPay serializes checkout, so a second click or trigger waits until the
                // running payment dialog has closed before it starts its own pass.
                lock (lockPay)
                {
                    // isClearNfc stays true while checkout is in progress and is set back to false
                    // only after the payment dialog, next to the NFC amount being restored.
                    isClearNfc = true;
                    //如果没有处于销售状态，先销售再结算  
                    if (!isSale())
                    {                        
                        MessageBoxEx.Show(this, "请先销售再结算！", "", false);
                        txtBarcode.Text = string.Empty;                        
                        return;
                    }

                    if (!IsValidPay())
                        return;

                    //通过微信主扫查找会员
                    VpaySetVip();

                    #region 结算
                    
                    //加价促销的实现  
                    if (sellWay == SellWay.销售 || sellWay == SellWay.提货)
                    {
                        // Sales and pickups are repriced before the payable amount is read. When
                        // PosSaleNewWay is "1" the whole order is recalculated. Any other value
                        // runs the special-order gift step, followed by the markup list.
                        string tmpValue = BizSystem.GetValue(SysIds.PosSaleNewWay, false);
                        if (tmpValue == "1")//如果选择是新结算方式
                        {
                            this.OrderRecalculatePrice();
                        }
                        else
                        {
                            SpecOrderGive();
                            List<BizSaleMoreAdd> reuslts = GetResultPayList();

                            //如果是加价商品，不能再与赠送活动一起使用
                            if (reuslts.Any())
                            {
                                // Markup results are applied only when the list is non-empty. This
                                // keeps a markup purchase from being combined with a gift
                                // activity.
                                UpdatePayList(reuslts);
                            }
                        }
                    }
                    // payable is taken from the displayed total after repricing, so it already
                    // includes any recalculation or markup done above.
                    decimal payable = UtilityHandler.ToDecimal(this.uTotalAmt.sale_amt);
                    // Only a normal sale is checked here. With IsMoneyZero set to "0", a total of
                    // 0 or less is refused. Any other setting lets a zero or negative sale through
                    // to payment.
                    if (sellWay == SellWay.销售 && payable <= 0)
                    {
                        if (BizSystem.GetValue(SysIds.IsMoneyZero, false) == "0")
                        {
                            MessageBoxEx.Show(this, "销售金额大于0元才能结算！", "", false);
                            return;
                        }
                    }


                    #region 输入营业员
                    // Salesperson rule, traced. If PosMustInputItemNo is "1", the sale-level
                    // prompt is turned off because salespeople are kept per item. Otherwise, when
                    // both PosMustInputSaleNo and PosMustInputToItem are "1", checkout is refused
                    // if no line has a sale_man. If even one line has a sale_man, the prompt is
                    // waived. Example: two lines, only one with a sale_man, passes with no prompt.
                    string strMustInputSaleNo = BizSystem.GetValue(SysIds.PosMustInputSaleNo, false);
                    string isItemMust = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                    string PosMustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                    if (isItemMust == "1")
                    {
                        strMustInputSaleNo = "0";
                    }
                    else if (strMustInputSaleNo == "1" && PosMustInputToItem == "1")
                    {
                        List<pos_detail> posDetList = this.GetSaleDetail();
                        if (posDetList.All(x => string.IsNullOrWhiteSpace(x.sale_man)))
                        {
                            MessageBoxEx.Show(this, "没有任何商品选择营业员！", "", false);
                            return;
                        }
                        else
                        {
                            strMustInputSaleNo = "0";
                        }
                    }
                    // The salesperson picker opens only when the rule is still "1" and no
                    // sale-level saleMan is set. Checkout then stops if the picker leaves saleMan
                    // empty.
                    if (!string.IsNullOrEmpty(strMustInputSaleNo)
                        && strMustInputSaleNo == "1" && string.IsNullOrEmpty(saleMan))
                    {
                        ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                        //如果没有设置营业员
                        if (string.IsNullOrEmpty(saleMan))                            
                        {
                            return;
                        }
                    }
                    #endregion

                    //权限控制
                    result = AuthOper.Authorized("A1");

                    // result holds the authorization outcome. Any earlier return leaves it false.
                    if (!result)
                    {
                        return;
                    }

                    BizLog.AddLog(new pos_log()
                    {
                        sheet_no = this.sheetNo,
                        oper_txt = "结算(键盘模式)",
                        oper_type = 56.ToStringEx()
                    });                    

                    //语音播报结算
                    if (base.setupSet.setupVideoSet.IsVideo)
                    {
                        // When voice output is on, a single message made of a fixed prefix and the
                        // sheet number is run through PaddingCenter with a width of 40. It is sent
                        // with the same operation code used in the log entry above.
                        DJVideo vDJ = new DJVideo();
                        string Msg = "结算,单号:" + sheetNo;
                        Msg = vDJ.PaddingCenter(Msg, 40);
                        List<string> msgList = new List<string>();
                        msgList.Add(Msg);
                        vDJ.SendVideoMsg(56.ToStringEx(), msgList);
                    }

                    // Order sales never reach FrmPay. The order dialog gets the current member,
                    // the existing payments and the order sheet number. The sale is reset only
                    // when that dialog returns OK, and the method then returns without the NFC
                    // restore at the end.
                    if (sellWay == SellWay.订货)
                    {
                        using (FrmOrderGoods frmOrderGoods = new FrmOrderGoods(this.vipInfo, this.payList, this._master))
                        {
                            frmOrderGoods.SaleDetail = this.GetSaleDetail();
                            frmOrderGoods.payable = payable;
                            frmOrderGoods.SheetNo = this.ydSheetNo;
                            frmOrderGoods.ReMark = this.strReMark;
                            if (frmOrderGoods.ShowDialog() == DialogResult.OK)
                            {
                                isClearNfc = false;
                                ResetSale();
                            }

                        }
                        return;
                    }

                    if (this.sellWay == SellWay.提货)
                    {
                        // For a pickup, the sum of payments already in payList is compared with
                        // the payable amount. Example: 120 paid against a payable of 100 is
                        // refused. Equal amounts are allowed.
                        if (this.payList != null && this.payList.Count > 0)
                        {
                            decimal pickAmt = UtilityHandler.ToDecimal(payList.Sum(t => t.pay_amt));
                            if (pickAmt > payable)
                            {
                                MessageBoxEx.Show("提货单金额低于订货金额,请确认！", "", false);
                                return;
                            }
                        }
                    }

                    // The NFC amount is zeroed while the payment dialog is open. It is set back to
                    // tmpAmt after the dialog closes.
                    SetNfcAmt(0);

                    //支付中的线路主要有：
                    //正常销售 ：SellWay.销售
                    //领取：SellWay.提货,pickUpStatus=0
                    //预售 ：SellWay.预计销售（已作废）
                    //提货 ：SellWay.提货，pickUpStatus=1
                    //强制退款 ：QianZhitui
                    using (var frm = new FrmPay(this.sellWay, this.vipInfo))
                    {
                        // FrmPay raises ItemDiscount to reprice this form's grid. frm_ItemDiscount
                        // returns the repriced details and total to the dialog.
                        frm.ItemDiscount += frm_ItemDiscount;
                        if(this._master != null)
                        {
                            frm.pos_frm = this._master.pos_frm;
                        }
                        // disPayable is the discountable subtotal from GetPayable, while payable
                        // is the full total. finalOpenId is the buyer id found by VpaySetVip, if
                        // any.
                        frm.DetailPC = GetDetailPC("");
                        frm.SaleDetail = GetSaleDetail();
                        frm.payable = payable;
                        frm.disPayable = GetPayable();
                        frm.SheetNo = this.sheetNo;
                        frm.VipNo = this.lblVipNo.Text;
                        frm.ReMark = this.strReMark;
                        frm.ScanBarcode = scanBarcode;
                        frm.OrgSheetNo = this.orgsheetNo;
                        frm.PosPay = this.payList;
                        frm.isPickUpOrder = this.isPickUpOrder;
                        frm.ChangeDetail = this.cPosDetail;
                        frm.totalAmt = this.totalAmt;
                        frm.finalOpenId = finalOpenId;

                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // The just-finished sale's quantity, total and change are copied to
                            // the "previous sale" labels before ResetSale clears the current ones.
                            this.lblPreQnty.Text = this.lblQty.Text;
                            this.lblPrePayable.Text = this.uTotalAmt.sale_amt;

                            this.lblPrePay.Text = frm.zhaol.ToStringEx();

                            if (sellWay == SellWay.销售)
                            {
                                //赠送积分
                                string vip_no = string.Empty;
                                // The member number is taken from the loaded member record first,
                                // and from the member label if that record has no number.
                                if (this.vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no))
                                    vip_no = vipInfo.vip_no;
                                else if (!string.IsNullOrEmpty(this.lblVipNo.Text))
                                    vip_no = this.lblVipNo.Text;

                                //判断是否是门店兑换
                                if (!string.IsNullOrWhiteSpace(vip_no) && base.setupSet.setupOpSet.IsAutoShowSoreExchange)
                                {
                                    // The member is looked up again by vip_no to get the current
                                    // points balance. If the lookup fails, the list stays empty
                                    // and the exchange step is skipped.
                                    var BIVip = new BizVipInfo();
                                    SechParam para = new SechParam();
                                    para.querType = "vip_no";
                                    para.querValue = vip_no;
                                    Result reVip = BIVip.Select(para);
                                    List<vip_infoResult> vips = new List<vip_infoResult>();
                                    if (reVip.bResult && reVip.oResult != null)
                                    {
                                        vips = reVip.oResult.ToStringEx().ToObject<List<vip_infoResult>>();
                                    }

                                    if (vips != null && vips.Count > 0)
                                    {
                                        // The gift query sends the softid and the member's points.
                                        // The JSON is encoded with the first eight characters of
                                        // SysPara.Key, so the key must be at least that long, and
                                        // then signed with the MD5 of the encoded text.
                                        pos_gift gift = new pos_gift();
                                        gift.softid = SysPara.softid;
                                        gift.num = vips[0].vip_integral;
                                        string strresquest = JsonHelp.ToString(gift);
                                        strresquest = IOEDString.Request(strresquest, SysPara.Key.Substring(0, 8));
                                        string reSign = HashEncode.GetMD5(strresquest);
                                        var rePosPro = PosProxy.NetRequest(Condition.GetSorencehangeGifts, strresquest, reSign, SysPara.Key);
                                        if (rePosPro.bResult)
                                        {
                                            // The proxy reply wraps a second Result whose oResult
                                            // holds the gift list, so the reply is unwrapped
                                            // twice.
                                            var tmpSvr = rePosPro.oResult.ToStringEx().ToObject<Result>();
                                            if (tmpSvr.bResult)
                                            {
                                                var reGifts = tmpSvr.oResult.ToStringEx().ToObject<List<pos_gift>>();
                                                if (reGifts != null && reGifts.Count > 0)
                                                {
                                                    // The exchange dialog opens only when at least one
                                                    // gift comes back. It is set TopMost so it stays
                                                    // above the main form.
                                                    using (FrmSoreExchange frmExchange = new FrmSoreExchange(vip_no))
                                                    {
                                                        frmExchange.TopMost = true;
                                                        frmExchange.ShowDialog();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            // ResetSale runs for every successful payment, whatever the sale type
                            // or the outcome of the points step.
                            ResetSale();

                            PayDisplay(frm.payDisplay);
                        }
                        else
                        {
                            // On cancel, the buyer id is dropped, so the next checkout has to find
                            // it again from a fresh scan.
                            finalOpenId = string.Empty;
                            // On cancel, the grid for a sale or pickup is rebuilt from
                            // tmpUserItem. The rebuild starts from 50 blank rows and adds one row
                            // whenever flowId reaches the row count. flowId is 1-based, so each
                            // item is copied into row flowId-1, and entries with no itemInfo are
                            // skipped without using up a row.
                            if(this.dgvSaleDetail.Rows.Count > 0 && (this.sellWay == SellWay.销售 || this.sellWay == SellWay.提货))
                            {
                                flowId = 1;
                                dgvSaleDetail.Rows.Clear();
                                dgvSaleDetail.Rows.Add(50);
                                dgvSaleDetail.Update();   
                                tmpUserItem = tmpUserItem.OrderBy(t => t.Order).ToList();
                                foreach (UserItem ui in this.tmpUserItem)
                                {
                                    if (flowId >= dgvSaleDetail.Rows.Count)
                                    {
                                        dgvSaleDetail.Rows.Add(1);
                                    }
                                    var itemInfoTmp = ui.itemInfo;
                                    if(itemInfoTmp != null)
                                    {                                        
                                        CopyDgvData(flowId - 1, null, itemInfoTmp, ui);
                                        if(flowId == 1)
                                            this.lblSaleMan.Text = ui.SaleManName.Length > 6 ? ui.SaleManName.Substring(0, 6) + "..." : ui.SaleManName;
                                        flowId++;
                                    }
                                }
                                // Totals are recomputed from the rebuilt rows so the labels match
                                // the grid again.
                                StatisTotal(true);
                            }
                            scanBarcode = string.Empty;
                        }
                    }
                    
                    #endregion

                    // Checkout is over, so NFC clearing is turned off and the saved NFC amount is
                    // shown again.
                    isClearNfc = false;
                    SetNfcAmt(this.tmpAmt);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 通过微信主扫查找会员
        /// </summary>
        private void VpaySetVip()
        {
            try
            {
                string Isbwpayvipconfig = BizSystem.GetValue(SysIds.IsBWPayVIP, false);
                bool Isvpayhqconfig = SysPara.isPayHq;//是不是总部开启
                string tmpValue = string.Empty;
                if(setupSet.setupOpSet.IsUseBwPayLocal)
                    tmpValue = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                else
                    tmpValue = BizSystem.GetValue(SysIds.IsScanPay, Isvpayhqconfig);
                bool vpayUsable = BizCommon.GetPosPayWayIsUse("502");

                // The member lookup runs only when all of these hold: a barcode was scanned,
                // IsBWPayVIP is "1", the network is up, fast-pay mode is off, scan pay is enabled
                // (from the branch value when IsUseBwPayLocal is set, otherwise from the system
                // value), and pay way "502" is usable.
                if (!string.IsNullOrWhiteSpace(scanBarcode) && Isbwpayvipconfig == "1" && SysPara.Net && !SysPara.IsFastPay && tmpValue == "1" && vpayUsable)
                {
                    BizVipInfo bizvip = new BizVipInfo();

                    var vpayinfo = SysPara.VPayInfo;
                   
                    VPayController vpayctl = new VPayController();
                    VPayParam vpayparam = new VPayParam(0);
                    vpayparam.qRCode = scanBarcode;                    
                    // The scanned code is sent to the payment controller to get the buyer id. A
                    // null reply, a ret_code other than "1", or a blank buyer_id each end the
                    // lookup with no member set.
                    PayResultNew ret = vpayctl.GetVWXOpenId(vpayparam, vpayinfo.bwPayVer);
                    Log.Debug("GetVWXOpenId:\n" + JsonHelp.ToString(ret));
                    //请求bwpay获取扫码用户的openid
                    if (ret == null) return;
                    if (ret.ret_code != "1") return;

                    if (string.IsNullOrWhiteSpace(ret.buyer_id))
                    {
                        Log.Debug("OpenId为空");
                        return;
                    }
                    // The buyer id is stored before the member search, so it reaches FrmPay even
                    // when no member is found.
                    this.finalOpenId = ret.buyer_id;

                    Log.Debug("根据" + ret.buyer_id + "查找会员");
                    //根据openid查找会员
                    Result re = bizvip.SelectVpayVip(ret.buyer_id);
                    // This first search by buyer id only provides the vip_no. A second search with
                    // querType "vipNoEqual" then loads the full member record.
                    if (re == null || re.bResult == false)
                    {
                        Log.Debug("未找到会员。");
                        return;
                    }

                    string resultinfo = re.oResult.ToStringEx();
                    if (string.IsNullOrWhiteSpace(resultinfo))
                    {
                        Log.Debug("返回数据为空");
                        return;
                    }
                    // list[0] is read without a count check. An empty result throws, and the outer
                    // catch logs it.
                    var list = resultinfo.ToObject<List<vip_infoResult>>();
                    Log.Debug("获取会员信息：" + resultinfo);

                    //获取完整会员信息
                    SechParam sechpa = new SechParam();
                    sechpa.softid = SysPara.softid;
                    sechpa.querType = "vipNoEqual";
                    sechpa.querValue = list[0].vip_no;
                    var resultre = bizvip.Select(sechpa);

                    if (resultre == null)
                    {
                        Log.Debug("会员信息为空");
                        return;
                    }

                    if (resultre.bResult == false)
                    {
                        Log.Debug("未找到会员！");
                        return;
                    }

                    string str = resultre.oResult.ToStringEx();
                    if (string.IsNullOrWhiteSpace(str))
                    {
                        Log.Debug("返回数据为空！");
                        return;
                    }
                    Log.Debug("vip_infoResult:" + str);
                    List<vip_infoResult> vipinfos = str.ToObject<List<vip_infoResult>>();
                    if (vipinfos == null || vipinfos.Any() == false)
                        return;
                    // The first full record found is applied as the current member, as if it had
                    // been entered by hand.
                    frm_GetVipNo(vipinfos[0]);
                }
            }
            catch (Exception ex)
            {
                // Every failure in this lookup is logged and swallowed, so checkout carries on
                // without a member.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 应付金额
        /// </summary>
        /// <returns></returns>
        private decimal GetPayable()
        {
            // Adds up the sale amounts of the rows a member discount can apply to. A row counts
            // only when it holds an item, itemcs_flag is not "1", its amount is non-zero, and
            // zk_flag is "1". When IsMoreDiscount is "1", a row already priced below its original
            // price is also skipped. Example: rows of 20 (zk_flag "1") and 10 (zk_flag "0") give
            // 20.
            decimal disPayablne = 0;

            string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
            foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
            {
                bi_item info = (bi_item)dr.Cells[cs_bi_item].Value;
                if (info == null)
                    continue;
                decimal orgPrice = UtilityHandler.ToDecimal(dr.Cells[cs_org_price].Value);
                decimal salePrice = UtilityHandler.ToDecimal(dr.Cells[cs_sale_price].Value);
                // When IsMoreDiscount is "1", a row whose sale price is below its original price
                // is treated as already discounted and left out. For any other setting, such rows
                // still count.
                if (salePrice < orgPrice)
                {
                    if (IsMoreDiscount == "1")
                    {
                        //有会员价的商品不参与会员折扣
                        continue;
                    }
                }
                //线下商品不能参与折扣
                if (info.itemcs_flag == "1")
                    continue;
                //销售数量为0，不算入
                if (UtilityHandler.ToDecimal(dr.Cells[cs_sale_amt].Value) == 0)
                    continue;
                //此品不可打折时，不参加计算
                if (info.zk_flag == "1")
                {
                    // The total is built only from rows flagged as discountable, which matches the
                    // zk_flag check in frm_ItemDiscount.
                    disPayablne += UtilityHandler.ToDecimal(dr.Cells[cs_sale_amt].Value);
                }
            }

            return disPayablne;
        }

        /// <summary>
        /// 商品特价促销（可指定商品促销，也可按品牌或类别促销）
        /// </summary>
        /// <param name="disType"></param>
        /// <param name="disrebate"></param>
        private FrmPay.DiscountItemInfo frm_ItemDiscount(DisType disType, decimal disrebate)
        {
            // Reprices every discountable grid row for the requested DisType. CancelDis
            // recalculates the normal price and clears the "31" marker. None re-applies the
            // current price, or the original price when IsMoreDiscount is "2" in a normal sale.
            // Price multiplies the sale price by disrebate and then corrects rounding on the last
            // row. Any other type multiplies by disrebate and marks the row "31". Totals are then
            // recomputed and sent back to FrmPay.
            string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
            //特价促销设置
            int rowCount = 0;
            foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
            {
                bi_item info = (bi_item)dr.Cells[cs_bi_item].Value;
                if (info == null)
                    continue;
                // rowCount counts every row that holds an item, before any of the skips below. The
                // rounding correction later counts down from this number to find the last item
                // row.
                rowCount++; //有效行数

                decimal orgPrice = UtilityHandler.ToDecimal(dr.Cells[cs_org_price].Value);
                decimal salePrice = UtilityHandler.ToDecimal(dr.Cells[cs_sale_price].Value);

                // The already-discounted skip applies only to real discounts, so CancelDis and
                // None can still restore member-priced rows.
                if (disType != DisType.CancelDis
                   && disType != DisType.None)
                {
                    if (salePrice < orgPrice)
                    {
                        if (IsMoreDiscount == "1")
                        {
                            //有会员价的商品不参与会员折扣
                            continue;
                        }
                    }
                }

                if (info.itemcs_flag == "1")             //线下商品不能参与折扣
                    continue;

                // A zero-amount row is skipped unless it carries the "31" marker this method
                // writes, so rows discounted earlier can still be cancelled or re-applied.
                if (UtilityHandler.ToDecimal(dr.Cells[cs_sale_amt].Value) == 0 
                    && dr.Cells[cs_spec_type].Value.ToStringEx() != "31")
                    continue;

                if (info.zk_flag == "1")//可以打折的商品
                {
                    if (disType == DisType.CancelDis)
                    {
                        // Cancelling asks BizPrice for the row's normal price under the current
                        // member type and integral mode. The "31" marker is cleared so the row no
                        // longer counts as discounted.
                        var saleprice = BizPrice.GetSalePrice(info, info.unit_type, this.vipType, isIntegral, 0, vipInfo, 0);
                        decimal result = UtilityHandler.ToDecimal(saleprice.Price);
                        BizPrice.ChangePrice(dgvSaleDetail, dr.Index, result);
                        if (dr.Cells[cs_spec_type].Value.ToStringEx() == "31")
                            dr.Cells[cs_spec_type].Value = "";
                    }
                    else if (disType == DisType.None)
                    {
                        // With IsMoreDiscount "2" in a normal sale, None and the rate discount
                        // both start from the original price, not the current sale price.
                        if (IsMoreDiscount == "2" && sellWay == SellWay.销售)//添加会员手工折扣 只能指零售
                            BizPrice.ChangePrice(dgvSaleDetail, dr.Index, UtilityHandler.ToDecimal(dr.Cells[cs_org_price].Value));
                        else
                            BizPrice.ChangePrice(dgvSaleDetail, dr.Index, UtilityHandler.ToDecimal(dr.Cells[cs_sale_price].Value));
                    }
                    else if (disType == DisType.Price)
                    {
                        //分元进行抹零
                        BizPrice.ChangePrice(dgvSaleDetail, dr.Index, UtilityHandler.ToDecimal(dr.Cells[cs_sale_price].Value) * disrebate);
                    }
                    else
                    {
                        // Example: original 10, sale 8, disrebate 0.9. With IsMoreDiscount "2" in
                        // a normal sale the new price is 9. Otherwise it is 7.2.
                        if (IsMoreDiscount == "2" && sellWay == SellWay.销售)//添加会员手工折扣 只能指零售
                            BizPrice.ChangePrice(dgvSaleDetail, dr.Index, UtilityHandler.ToDecimal(dr.Cells[cs_org_price].Value) * disrebate);
                        else
                            BizPrice.ChangePrice(dgvSaleDetail, dr.Index, UtilityHandler.ToDecimal(dr.Cells[cs_sale_price].Value) * disrebate);
                        // "31" records that this row holds a rate discount from this method. The
                        // zero-amount filter and CancelDis both rely on this marker.
                        dr.Cells[cs_spec_type].Value = "31";
                    }
                }
            }

            // The rounding target comes only from FrmPay.disAmtNew and only for a Price discount.
            // Every other type gets 0, so no correction is made.
            decimal dDisAmtNew = disType == DisType.Price ? FrmPay.disAmtNew : 0;
            decimal dSaleAmt = 0;
            DataGridViewRow dvEnd = null;
            if(dDisAmtNew != 0 && disType == DisType.Price)
            {
                foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
                {
                    bi_item info = (bi_item)dr.Cells[cs_bi_item].Value;
                    if (info == null)
                        continue;
                    // Row amounts are rounded to two decimals before they are added up. When the
                    // countdown reaches zero, dvEnd is set to the last row holding an item.
                    dSaleAmt += UtilityHandler.ToDecimal(dr.Cells[cs_sale_amt].Value.ToStringAmtEx(2));
                    rowCount--;
                    if (rowCount == 0)
                        dvEnd = dr;
                }
            }
            // The whole gap between the rounded sum and the target goes onto the last item row.
            // Example: target 99.00 and rows summing to 98.97 gives the last row +0.03. A sum of
            // 99.02 gives it −0.02.
            if(rowCount == 0 && dvEnd != null)
            {
                //重新计算分元的金额
                if (dSaleAmt < dDisAmtNew)//记录异常校正数据误差
                    dvEnd.Cells[cs_sale_amt].Value = UtilityHandler.ToDecimal(dvEnd.Cells[cs_sale_amt].Value) + (Math.Abs(dSaleAmt - dDisAmtNew));
                else
                    dvEnd.Cells[cs_sale_amt].Value = UtilityHandler.ToDecimal(dvEnd.Cells[cs_sale_amt].Value) - (Math.Abs(dSaleAmt - dDisAmtNew));
            }

            //重新计算金额数量等相关
            StatisTotal(true);
            // The returned details and total are read after StatisTotal, so they reflect the
            // repriced grid.
            return new FrmPay.DiscountItemInfo()
            {
                details = GetSaleDetail(),
                disPay = UtilityHandler.ToDecimal(this.uTotalAmt.sale_amt),
                disType = disType
            };
        }

       

        private bool TestBussNet()
        {
            // The main server test runs first. Only when it fails are the three backup addresses
            // read from the Service2 to Service4 app settings, decrypted, and tested together.
            bool result = PosProxy.TestNetMain();
            if (!result)
            {
                string svrUrl = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service2"]);
                string svrUrl2 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service3"]);
                string svrUrl3 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service4"]);
                result = BizCommon.TestNetMain(svrUrl, svrUrl2, svrUrl3);
            }
            return result;
        }

        private void TestNet()
        {
            // This loop runs forever with a two-second sleep between passes, so it needs a thread
            // of its own. userInfo is reused for every login attempt.
            BizSysOper bz = new BizSysOper();
            UserInfo userInfo = new UserInfo();
            string result = BizSystem.GetValue(SysIds.IsPingNet, false);
            // With IsPingNet set to "1", most passes ping svrAddr and a full service test runs
            // only when countPing passes 100. countPing resets after that pass, so after the first
            // cycle the pattern is 100 pings followed by one full test. Any other setting runs the
            // full test on every pass.
            int countPing = 0;
            while (true)
            {
                try
                {
                    bool bresult = false;
                    if (result == "1")
                    {
                        if (countPing > 100)
                        {
                            bresult = TestBussNet();
                        }
                        else
                            bresult = BizCommon.NetPing(SysPara.svrAddr);
                    }
                    else
                    {
                        bresult = TestBussNet();
                    }
                    if (bresult)
                    {
                        // When SysPara.LostNet is set, a reachable server leaves the state and
                        // labels as they are.
                        if (!SysPara.LostNet)
                        {
                            // With no session key, a login is tried only when the state is not
                            // already connected-but-not-logged-in. A failed login is therefore not
                            // repeated until the network drops and comes back.
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                if (oldNet != NetState.已联网未登录)
                                {
                                    userInfo.iSoftid = SysPara.softid;
                                    userInfo.sIsfast = "0";
                                    userInfo.sUserId = SysPara.operId;
                                    userInfo.sUserPwd = SysPara.Pwd;
                                    lblNet.Text = "正在登录...";
                                    var loginResult = bz.LoginSvr(userInfo);
                                    if (loginResult.bResult)
                                    {
                                        SysPara.Net = true;
                                        SysPara.Key = loginResult.sKey;
                                        lblNet.Text = "联网";
                                        // Data is uploaded after a login only when the previous
                                        // state was disconnected.
                                        if (oldNet == NetState.断网)
                                            UpdateData();
                                        oldNet = NetState.已联网已登录;
                                    }
                                    else
                                    {
                                        lblNet.Text = "联网,未登录";
                                        SysPara.Net = false;
                                        // A failed login switches the connect button and records
                                        // the not-logged-in state. Because ShowHideBntConNet flips
                                        // the button's visibility, each switch must be paired with
                                        // the one made when that state is left.
                                        this.ShowHideBntConNet();
                                        oldNet = NetState.已联网未登录;
                                    }
                                }
                            }
                            else
                            {
                                SysPara.Net = true;
                                lblNet.Text = "联网";
                                // With a key already present, reaching the server sets the online
                                // flag and uploads once, on entering the logged-in state.
                                if (oldNet != NetState.已联网已登录)
                                    UpdateData();
                                oldNet = NetState.已联网已登录;
                            }
                        }
                    }
                    else
                    {
                        // When the server can't be reached, the online flag is cleared. The
                        // connect button is switched back only when leaving the not-logged-in
                        // state, which undoes the switch made on entering it.
                        SysPara.Net = false;
                        lblNet.Text = "断网";
                        if(oldNet == NetState.已联网未登录)
                            this.ShowHideBntConNet();
                        oldNet = NetState.断网;
                    }

                    //显示未传单据数量
                    lblUpdata.Text = bizSale.GetNotUpload().ToStringEx();
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
                // A sleep of two seconds gives about 100 ping passes per full test. The counter
                // reset happens before the increment, so a full test pass is followed by a pass
                // with countPing at 1.
                Thread.Sleep(2000);
                if (countPing > 100)
                {
                    countPing = 0;
                }
                countPing++;
            }
        }

        private void TestVipNet()
        {
            // This member-server loop uses the same ping/full-test alternation as TestNet, but
            // with a threshold of 50 and a five-second sleep. It only updates SysPara.VipNet.
            string result = BizSystem.GetValue(SysIds.IsPingNet, false);
            int countPing = 0;
            while (true)
            {
                try
                {
                    bool bresult = false;
                    if (result == "1")
                    {
                        if (countPing > 50)
                        {
                            bresult = PosProxy.TestVipNetMain();
                        }
                        else
                            bresult = BizCommon.NetPing(SysPara.vipAddr);
                    }
                    else
                    {
                        bresult = PosProxy.TestVipNetMain();
                    }
                    // The flag is written on every pass, but only when the test returns. If the
                    // test throws, the previous value stays.
                    SysPara.VipNet = bresult;
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
                Thread.Sleep(5000);
                if (countPing > 50)
                {
                    countPing = 0;
                }
                countPing++;
            }
        }

        private void ShowHideBntConNet()
        {
            // Invoke runs the switch on the UI thread, which lets the polling thread call it. The
            // call blocks until the switch has run.
            this.Invoke(new ThreadStart(() =>
            {
                bntConNet.Visible = !bntConNet.Visible;
            }));
        }

        /// <summary>
        /// 上传数据
        /// </summary>
        private void UpdateData()
        {
            try
            {
                // The upload runs only when UpInfo has at least one name.
                // BizUpdata.Instance.UpdatePage then runs on a background thread, so it doesn't
                // block the caller and doesn't keep the process alive on exit.
                int countState = Enum.GetNames(typeof(UpInfo)).Length;
                if (countState > 0)
                {
                    Thread thUp = new Thread(BizUpdata.Instance.UpdatePage);
                    thUp.IsBackground = true;
                    thUp.Start();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 销售信息推送客显
        /// </summary>
        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Pushing to the customer display runs on a task so that a change to the total
                // label doesn't wait for the display device.
                System.Threading.Tasks.Task t = new System.Threading.Tasks.Task(() =>
                {
                    ShowItemInfo();
                });
                t.Start();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 推送客显
        /// </summary>
        private void ShowItemInfo()
        {
            try
            {
                // The obShowAd monitor lets only one display push run at a time, so back-to-back
                // total changes are sent to the display one after another.
                Monitor.Enter(obShowAd);
                try
                {
                    var itemList = GetItemLst();
                    ShowDisplay.ShowDisplayItem(itemList, this.uTotalAmt.sale_amt);
                }
                catch(Exception ex)
                {
                    Log.Error(ex);
                }
            }
            finally
            {
                Monitor.Exit(obShowAd);
            }
        }
        /// <summary>
        /// 获取相关记录
        /// </summary>
        /// <returns></returns>
        private List<DisplayItemInfo> GetItemLst()
        {
            List<DisplayItemInfo> itemLst = new List<DisplayItemInfo>();
            // When called off the UI thread, the grid is read through a synchronous Invoke, so
            // itemLst is filled before it is returned. Rows with no item are skipped in both
            // branches.
            if (this.dgvSaleDetail.InvokeRequired)
            {
                dgvSaleDetail.Invoke(new ThreadStart(() =>
                {
                    foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
                    {
                        bi_item info = (bi_item)dr.Cells[cs_bi_item].Value;
                        if (info == null)
                            continue;
                        else
                            itemLst.Add(GetDisplayItemInfo(dr));
                    }
                }));
            }
            else
            {
                foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
                {
                    bi_item info = (bi_item)dr.Cells[cs_bi_item].Value;
                    if (info == null)
                        continue;
                    else
                        itemLst.Add(GetDisplayItemInfo(dr));
                }
            }
            return itemLst;
        }
    }
}
