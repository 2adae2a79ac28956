/*
 * Runs checkout for the touch-screen sale form. Pay holds lockPay while it checks the sale: at
 * least one line, salesperson, ID check for the Spirits trade, operator authorization and a
 * non-zero amount. It then re-prices the lines through SaleCard and opens either the order-goods
 * dialog or the FrmPayNew payment dialog. While FrmPayNew is open it calls back into
 * frm_ItemDiscount and frmPay_SetQWJ through events, and these reprice the UserItemNew lines in
 * SaleCard.pnlSaleDetail. The shared isInDiscount flag decides whether SetNfcAmt pushes zero or
 * the current total to the NFC reader on a background task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZXing;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.Service;
using MILELOR.Pay;
using MILELOR.Pay.Model;
using MILELOR.Tools;
using MILELOR.Utility;
using WindowsInput;
using MILELOR.DBUtility;
using Result = MILELOR.Cloud.POS.Model.Result;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI : FrmBase
    {

        /// <summary>
        /// payResult is handed to FrmPayNew unchanged. Every early return below still passes
        /// through the finally block, which clears isInDiscount, restores TopMost and reactivates
        /// the form.
        /// </summary>
        private void Pay(PayResultNew payResult)
        {

            try
            {
                // Serializes checkout, so a second trigger waits until the first dialog flow has
                // finished instead of opening a second payment window.
                lock (lockPay)
                {
                    // Set before any validation, so SetNfcAmt and the total-change handler send
                    // zero to the NFC reader for the whole checkout, including early returns,
                    // until the finally block clears it.
                    isInDiscount = true;
                    isListen = false;
                    if (!isSale())
                    {
                        //没有销售时
                        lblMsg.Text = "请先销售再结算！";
                        MessageBoxEx.Show(this, "请先销售再结算！");
                        return;
                    }
                    if (!IsValidPay())
                        return;
                    //检查是否必须输入导购员
                    string inputSaleno = BizSystem.GetValue(SysIds.PosMustInputSaleNo);
                    string itemno = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                    string toitem = BizSystem.GetValue(SysIds.PosMustInputToItem);
                    // When PosMustInputItemNo is "1", the order-level salesperson prompt is
                    // switched off entirely. When both the must-input and bind-to-item flags are
                    // "1", it is enough that any detail line already carries a sale_man.
                    if (itemno == "1")           //绑定商品            
                    {
                        inputSaleno = "0";       //去除控制
                    }
                    else if (inputSaleno == "1" && toitem == "1")  //绑定到商品)
                    {
                        var saledata = GetSaleDetail();
                        // Works as a found flag: the loop breaks on the first line with a
                        // non-blank sale_man, so i ends as 0 or 1.
                        int i = 0;

                        foreach (var item in saledata)
                        {
                            if (!string.IsNullOrWhiteSpace(item.sale_man))
                            {
                                i++;
                                break;
                            }
                        }
                        if (i == 0)
                        {
                            MessageBoxEx.Show(this, "没有任何商品选择营业员！");
                            return;
                        }
                        inputSaleno = "0";       //去除控制
                    }


                    // Opens FrmSaleMan only when a salesperson is still required and none is
                    // chosen. The dialog is expected to fill saleManId; if it is still empty
                    // afterwards, checkout stops without a message.
                    if (!string.IsNullOrEmpty(inputSaleno) && inputSaleno == "1" && string.IsNullOrEmpty(saleManId))
                    {
                        ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                        if (string.IsNullOrEmpty(saleManId))
                        {
                            return;
                        }
                    }

                    // Applies only to Sale and PickUpGoods in the Spirits trade when poisonQty is
                    // positive and no poison record exists yet. FrmIdCheck must populate poison,
                    // or checkout stops.
                    if ((sellWay == SellWay.Sale || sellWay == SellWay.PickUpGoods)
                        && SysPara.Trade == PosTrade.Spirits
                        && poisonQty > decimal.Zero
                        && poison == null)
                    {
                        ShowMoreFrm(ChildrenFrm.FrmIdCheck);
                        if (poison == null)
                        {
                            return;
                        }
                    }
                    // A failed authorization returns silently; any prompt is left to AuthOper.
                    bool isAllow = AuthOper.Authorized("A1");
                    if (!isAllow)
                    {
                        return;
                    }

                    string IsBWPayVIP = BizSystem.GetValue(SysIds.IsBWPayVIP);
                    bool IsPayHq = false;
                    // IsPayHq chooses how IsScanPay is read through GetValue. When local pay is
                    // enabled, the branch value IsScanPay_Local is used instead and IsPayHq is
                    // ignored.
                    if (BizSystem.GetValue(SysIds.IsPayHq) == "1")
                        IsPayHq = true;
                    string IsScanPay = "";
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                        IsScanPay = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                    else
                        IsScanPay = BizSystem.GetValue(SysIds.IsScanPay, IsPayHq);
                    //是否启用快速支付返现
                    if (!SysPara.IsFastPay)
                    {
                        VPayController vPayController = new VPayController();
                        SysPara.IsFastPay = vPayController.IsScanfastVisible("35");
                    }

                    //app支付返现
                    if (!string.IsNullOrWhiteSpace(scanBarcode) && IsBWPayVIP == "1" && SysPara.Net && !SysPara.IsFastPay && IsScanPay == "1" && BizCommon.GetPosPayWayIsUse("502"))
                    {
                        VpaySetVip();
                    }

                    #region//查询会员账户及会员折扣设置
                    //加价销售
                    if (sellWay == SellWay.Sale || sellWay == SellWay.PickUpGoods)
                    {
                        if (BizSystem.GetValue(SysIds.PosSaleNewWay) == "1")  //VIP销售时是否启用新算法
                        {
                            SaleCard.OrderRecalculatePrice();
                        }
                        else
                        {
                            //特殊赠送
                            SaleCard.SpecOrderGive();
                            BizSalePriceInstance.Instance.LoadSaleMoreAddList(vipInfo?.viptype_no);

                            var payLst = SaleCard.GetResultPayList(BizSalePriceInstance.Instance.SaleMoreAddList);
                            if (payLst.Any())//获取 满额赠 加量购 支付方式
                            {
                                SaleCard.UpdatePayList(payLst);
                            }
                        }
                    }
                    // Read after re-pricing so it reflects the changes above. A Sale with a total
                    // of zero or less is blocked only when IsMoneyZero is "0"; other sell ways
                    // skip this check.
                    decimal payable = SaleCard.TotalAmt; //价值商品金额
                    if (sellWay == SellWay.Sale && payable <= 0)
                    {
                        if (BizSystem.GetValue(SysIds.IsMoneyZero) == "0")
                        {
                            lblMsg.Text = "销售金额大于0元才能结算！";
                            MessageBoxEx.Show(this, "销售金额大于0元才能结算！");
                            return;
                        }
                    }

                    #endregion

                    // Logged before any dialog opens, so the entry exists even if payment is later
                    // cancelled.
                    BizLog.AddLog(new pos_log
                    {
                        sheet_no = sheetNo,
                        oper_txt = "结算(触摸屏模式)",
                        oper_type = Utils.ToStringEx(56),
                    });
                    // The video overlay text is centred to a width of 40 by PaddingCenter before
                    // sending.
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        var dj = new DJVideo();
                        string videostr = "结算,单号:" + sheetNo;
                        videostr = dj.PaddingCenter(videostr, 40);
                        List<string> list = new List<string>();
                        list.Add(videostr);
                        dj.SendVideoMsg(Utils.ToStringEx(56), list);
                    }
                    // Order goods bypasses FrmPayNew and returns here. The sale is reset only on
                    // OK; on cancel the lines stay as they are. SetNfcAmt is not called on this
                    // path.
                    if (sellWay == SellWay.OderGoods)
                    {
                        //订货
                        using (FrmOrderGoods frm = new FrmOrderGoods(vipInfo, payList, _master))
                        {
                            frm.SaleDetail = GetSaleDetail();
                            frm.payable = payable;
                            frm.SheetNo = ydSheetNo;
                            frm.ReMark = strReMark;
                            if (DialogResult.OK == frm.ShowDialog())
                            {
                                isInDiscount = false;
                                ResetSale();
                            }
                        }

                        return;

                    }
                    // For pickups, the amount already in payList must not exceed the current
                    // payable. Example: payList sums to 120 and payable is 100, so checkout is
                    // blocked.
                    if (sellWay == SellWay.PickUpGoods)
                    {
                        if (payList != null && payList.Count > 0)
                        {
                            var pay = Utils.ToDecimal(payList.Sum(t => t.pay_amt));
                            if (pay > payable)
                            {
                                MessageBoxEx.Show("提货单金额低于订货金额,请确认！");
                                return;
                            }
                        }
                    }

                    // Pushes zero to the NFC reader before the payment dialog, since discounts
                    // applied inside the dialog can change the total.
                    SetNfcAmt(decimal.Zero);

                    //销售
                    using (FrmPayNew frm = new FrmPayNew(sellWay, vipInfo))
                    {
                        isListen = false;
                        // These subscriptions let FrmPayNew call back while it is open. Both
                        // handlers rewrite this form's SaleCard lines and return the recalculated
                        // details and total.
                        frm.ItemDiscount += new FrmPayNew.ItemDiscounteEventHandle(frm_ItemDiscount);
                        frm.Qyj += new FrmPayNew.QYJEventHandle(frmPay_SetQWJ);

                        if (_master != null)
                        {
                            frm.receiver_no = _master.receiver_no;
                            frm.cus_addr = _master.cust_addr;
                            frm.pos_memo = _master.pos_memo;
                            frm.pos_frm = _master.pos_frm;
                        }


                        frm.SaleDetail = GetSaleDetail();
                        frm.payable = payable;
                        // payable is SaleCard.TotalAmt and disPayable comes from
                        // SaleCard.GetPayable(); the dialog receives both.
                        frm.disPayable = SaleCard.GetPayable();
                        frm.SheetNo = sheetNo;
                        frm.VipNo = uSaleCardHead1.txtVipNo;
                        frm.ReMark = strReMark;
                        frm.ScanBarcode = scanBarcode;
                        frm.payResult = payResult;
                        frm.isFastVipPay = isFastVipPay;
                        frm.sFVipInfo = sFVipInfo;
                        frm.fastVipInfo = fastVipInfo;
                        frm.OrgSheetNo = orgsheetNo;
                        frm.PosPay = payList;
                        frm.isPickUpOrder = isPickUpOrder;
                        frm.ChangeDetail = cPosDetail;
                        frm.totalAmt = totalAmt;
                        frm.isPrintInvoinceQrCode = isPrintInvoinceQrCode;

                        // Cleared before the dialog opens, so after OK it holds only what the
                        // dialog itself set. It is the third fallback for the member number below.
                        frm.vip_no_history = string.Empty;
                        frm.vipInfoDalneNia = vipinfo_DalneNia;

                        frm.userId = userId;
                        // Passes the whole-order discount saved by the last frm_ItemDiscount call
                        // that had bakDis true.
                        frm.disrebate = Alldisrebate;
                        frm.disType = AlldisType;
                        if (SysPara.Trade == PosTrade.Spirits)
                        {
                            frm.poison = poison;
                        }


                        // After a successful Sale, the member number is taken from vipInfo first,
                        // then from the header text box, then from the dialog's vip_no_history.
                        if (DialogResult.OK == frm.ShowDialog())
                        {
                            //积分兑换礼品
                            if (sellWay == SellWay.Sale)
                            {
                                string vipno = string.Empty;
                                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no))
                                    vipno = vipInfo.vip_no;
                                else if (!string.IsNullOrEmpty(uSaleCardHead1.txtVipNo))
                                    vipno = uSaleCardHead1.txtVipNo;
                                else if (!string.IsNullOrEmpty(frm.vip_no_history))
                                    vipno = frm.vip_no_history;

                                // Shown only when a member number was found and auto-show is
                                // enabled. The member record is queried for vip_integral, which is
                                // sent as the gift-list request. FrmSoreExchange opens only when
                                // that request returns a non-empty gift list.
                                if (!string.IsNullOrWhiteSpace(vipno) && SysPara.Instance.setupOpSet.IsAutoShowSoreExchange)
                                {
                                    var s = new BizVipInfo();
                                    var sech_param = new SechParam()
                                    {
                                        querType = "vip_no",
                                        querValue = vipno
                                    };
                                    var bizresult = s.Select(sech_param);

                                    List<vip_infoResult> _list = new List<vip_infoResult>();
                                    if (bizresult.bResult && bizresult.oResult != null)
                                    {
                                        _list = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(bizresult.oResult));
                                    }
                                    if (_list != null && _list.Count > 0)
                                    {
                                        var pos_gift_model = new pos_gift
                                        {
                                            softid = SysPara.softid,
                                            num = _list[0].vip_integral
                                        };

                                        string content = JsonHelp.ToString(pos_gift_model);
                                        //请求加密处理
                                        content = IOEDString.Request(content, SysPara.Key.Substring(0, 8));
                                        string md5 = HashEncode.GetMD5(content);
                                        var request_Result = PosProxy.NetRequest(Condition.MoveGoods, content, md5, SysPara.Key);
                                        if (request_Result.bResult)
                                        {
                                            var dec = JsonHelp.ToObject<Result>(Utils.ToStringEx(request_Result.oResult));
                                            if (dec.bResult)
                                            {
                                                List<pos_gift> imgLst = JsonHelp.ToObject<List<pos_gift>>(Utils.ToStringEx(dec.oResult));
                                                if (imgLst != null && imgLst.Count > 0)
                                                {
                                                    using (FrmSoreExchange frm1 = new FrmSoreExchange(vipno))
                                                    {
                                                        frm1.TopMost = true;
                                                        frm1.ShowDialog();
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                            // Runs after the exchange prompt, so it is reached only if that lookup
                            // does not throw. Resetting first and then calling PayDisplay leaves
                            // the payment summary showing on the cleared sale.
                            ResetSale();

                            SaleCard.PayDisplay(frm.payDisplay);
                        }
                        else
                        {
                            //取消结算
                            if (sellWay == SellWay.Sale || sellWay == SellWay.PickUpGoods)
                            {
                                SaleCard.CancelPayState();
                            }
                            List<DisplayItemInfo> _disItemList = SaleCard.GetItemLst();
                            ShowDisplay.ShowDisplayItem(_disItemList, Utils.ToStringEx(payable));
                            scanBarcode = string.Empty;
                            isFastVipPay = false;
                            fastVipInfo = new vip_infoResult();
                        }
                    }
                    // Must be cleared before SetNfcAmt runs. The background task reads
                    // isInDiscount itself, and if the flag were still true the reader would get
                    // zero instead of the total.
                    isInDiscount = false;
                    SetNfcAmt(SaleCard.TotalAmt);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in lblMsg and logged rather than rethrown; the finally block
                // still restores the form state.
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
            finally
            {
                isInDiscount = false;
                // Runs on every exit path, including early returns from inside the lock.
                if (SysPara.Instance.setupOpSet.IsMainTopMost)
                    this.TopMost = true;
                SetActivate();
            }
        }

        /// <summary>
        /// Does nothing unless nfcPay.isEnabled is "1". The push runs on a thread-pool task, and
        /// isInDiscount is read when the task runs, not when it is called. Example: the total is
        /// 25.50 and the flag is false, so SetAmt(25.50, details, sheetNo) is sent; with the flag
        /// true it sends SetAmt(0, null, sheetNo). Failures are only logged.
        /// </summary>
        private void SetNfcAmt(decimal aTotalAmt)
        {
            if (nfcPay.isEnabled == "" || nfcPay.isEnabled != "1")
                return;


            Task.Factory.StartNew(() =>
            {
                try
                {
                    var amt = isInDiscount ? decimal.Zero : aTotalAmt;
                    var details = amt == decimal.Zero ? null : GetSaleDetail();
                    nfcPay.SetAmt(amt, details, sheetNo);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            });
        }
        /// <summary>
        /// Keeps the NFC amount in step with SaleCard totals. During checkout it sends zero so the
        /// reader does not take a total that may still change.
        /// </summary>
        private void SaleCard_OnTotalAmtQtyChange()
        {
            if (isInDiscount)
                SetNfcAmt(decimal.Zero);
            else
                SetNfcAmt(SaleCard.TotalAmt);
        }
        /// <summary>
        /// Created lazily on first access from txtBarcode's window handle, stored in aNfcPay and
        /// reused afterwards.
        /// </summary>
        private MILELOR.Cloud.POS.Pay.WPayNew.NFCPay nfcPay
        {
            get
            {
                if (aNfcPay == null)
                {
                    aNfcPay = new MILELOR.Cloud.POS.Pay.WPayNew.NFCPay(txtBarcode.Handle);
                }
                return aNfcPay;
            }
        }
        /// <summary>
        /// 设置销售开单的会员
        /// </summary>
        private void VpaySetVip()
        {

            try
            {

                // Resolves the member from the scanned pay code. It fetches buyer_id through
                // GetVWXOpenId, looks up the linked member, re-queries the full record by exact
                // vip_no, and hands the first match to frm_GetVipNo. A failed step returns
                // quietly; an exception, such as an empty first list at the [0] index, is logged.
                var biz = new BizVipInfo();
                //vpay
                SetupPayInfo setupPayInfo = SysPara.VPayInfo;
                VPayController _VPayController = new VPayController();
                var vpayParam = new VPayParam(VPayCmd.Ordinary);
                vpayParam.qRCode = scanBarcode;
                MILELOR.Pay.Model.PayResultNew scanResult = _VPayController.GetVWXOpenId(vpayParam, setupPayInfo.bwPayVer);
                // Continues only when ret_code is "1" and a non-blank buyer_id came back.
                if (scanResult?.ret_code == "1" && !string.IsNullOrWhiteSpace(scanResult?.buyer_id))
                {
                    var vip = biz.SelectVpayVip(scanResult?.buyer_id);
                    if (vip == null || !vip.bResult)
                        return;
                    var vipInfoJson = Utils.ToStringEx(vip.oResult);
                    if (string.IsNullOrWhiteSpace(vipInfoJson))
                        return;
                    List<vip_infoResult> _vip_infoResults = JsonHelp.ToObject<List<vip_infoResult>>(vipInfoJson);
                    var result = biz.Select(new SechParam()
                    {
                        softid = SysPara.softid,
                        querType = "vipNoEqual",
                        querValue = _vip_infoResults[0].vip_no
                    });
                    if (result == null || !result.bResult)
                        return;
                    var json = Utils.ToStringEx(result.oResult);
                    if (string.IsNullOrWhiteSpace(json))
                        return;
                    List<vip_infoResult> _List = JsonHelp.ToObject<List<vip_infoResult>>(json);
                    if (_List == null || !_List.Any())
                        return;
                    frm_GetVipNo(_List[0]);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }
        /// <summary>
        /// 订单结算
        /// </summary>
        private bool IsValidPay()
        {
            return true;
        }

        /// <summary>
        /// Stored only when frm_ItemDiscount is called with bakDis true, and passed back into
        /// FrmPayNew on the next checkout.
        /// </summary>
        private decimal Alldisrebate { get; set; }//整单折扣比率
        private DisType AlldisType { get; set; }//整单打折类型

        /// <summary>
        /// 整单打折
        /// </summary>
        /// <param name="disrebate"></param>
        private FrmPayNew.DiscountItemInfo frm_ItemDiscount(DisType disType, decimal disrebate, List<OrderItemControl> _ItemControl, bool bakDis = false)
        {
            //备份整单折扣数据，用于后面数据发生变化时中整单折扣重新计算
            if (bakDis)
            {
                Alldisrebate = disrebate;
                AlldisType = disType;
            }

            // IsMoreDiscount "1" blocks stacking on lines already priced below org_prc, except for
            // the YHAmt amount discount. "2" makes Sale discounts start from org_prc instead of
            // sale_prc.
            string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount);

            // Lines with itemcs_flag "1" are never repriced. Zero-amount gift lines are skipped
            // unless they already carry the "31" mark that this method sets for whole-order rates.
            foreach (var item in this.SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>())
            {
                var org_price = item.org_prc;
                var sale_price = item.sale_prc;
                if (item.itemInfo.itemcs_flag == "1")
                {
                    continue;
                }
                if (item.sale_amt == 0 && item.SpecType != "31" && item.IsItemGive)
                {
                    continue;
                }

                // disType is a parameter, so setting it to None here changes it for every later
                // line and for the returned DiscountItemInfo. Example: with lines A (already
                // discounted) and B, A is skipped, and B then goes through the None branch and is
                // set back to its sale_prc.
                if (disType != DisType.CancelDis && disType != DisType.None)
                {
                    if (sale_price < org_price)
                    {
                        if (IsMoreDiscount == "1" && disType != DisType.YHAmt)
                        {
                            disType = DisType.None;
                            continue;
                        }
                    }
                }
                // Only lines with zk_flag "1" get their price changed; the others are left as they
                // are.
                if (item.itemInfo.zk_flag == "1")
                {

                    // Recomputes the normal price with the current member context. It then removes
                    // every memo segment starting with "整单打折" or "本条优惠", which are the segments
                    // GetMemo appends. Example: "赠品,整单打折(优惠金额):10,本条优惠:3" becomes "赠品".
                    if (disType == DisType.CancelDis)     //取消折扣
                    {
                        var priceRet = new SalePriceRet();
                        priceRet = BizPrice.GetSalePrice(item.itemInfo, sheetNo, item.unit_type, vipType, isIntegral, 0, vipInfo);
                        var price = Utils.ToDecimal(priceRet.Price);
                        BizPrice.ChangePrice(item, price);
                        #region 如果件只有折扣，且（整单折扣）有标记则去掉（整单折扣）
                        string itemdemos = string.IsNullOrEmpty(item.item_demo) ? "" : item.item_demo.Trim();
                        if (itemdemos != "" && itemdemos.Contains("整单打折"))
                        {
                            List<string> list = new List<string>();
                            List<string> aaa = itemdemos.Split(',').ToList();
                            foreach (var a in aaa)
                            {
                                if (!a.StartsWith("整单打折") && !a.StartsWith("本条优惠"))
                                {
                                    list.Add(a);
                                }
                            }
                            itemdemos = string.Join(",", list);
                        }
                        item.item_demo = itemdemos;
                        #endregion
                        if (item.SpecType == "31")
                            item.SpecType = "";
                    }
                    else if (disType == DisType.None)    //没有折扣
                    {
                        // None restores org_prc for a Sale when IsMoreDiscount is "2"; otherwise
                        // it sets sale_prc again.
                        if (IsMoreDiscount == "2" && sellWay == SellWay.Sale)
                        {
                            BizPrice.ChangePrice(item, item.org_prc);
                        }
                        else
                        {
                            BizPrice.ChangePrice(item, item.sale_prc);
                        }
                    }

                    else if (disType == DisType.Price)   //单品折扣
                    {
                        // Line rate applied to sale_prc, for example 20 × 0.9 = 18.
                        BizPrice.ChangePrice(item, item.sale_prc * disrebate);
                    }
                    else if (disType != DisType.YHAmt)             //整单打折
                    {
                        if (IsMoreDiscount == "2" && sellWay == SellWay.Sale)
                        {
                            BizPrice.ChangePrice(item, item.org_prc * disrebate);
                        }
                        else
                        {
                            BizPrice.ChangePrice(item, item.sale_prc * disrebate);
                        }
                        item.SpecType = "31";
                    }

                    item.Update();
                }
            }
            //-----------------单品折扣差额调整--------------------
            int allCount = this.SaleCard.pnlSaleDetail.Controls.Count;
            // For Price and YHAmt, the target amount comes from the static FrmPayNew.disAmtNew;
            // for all other types it stays zero and both blocks below are skipped.
            decimal disAmt = disType == DisType.Price ? FrmPayNew.disAmtNew : decimal.Zero;
            if (disType == DisType.YHAmt)//如果是整单优惠，disAmt就是整单优惠金额
            {
                disAmt = FrmPayNew.disAmtNew;
            }
            decimal totalYhAmts = decimal.Zero;//第一次打折支付总金额
            UserItemNew lastdis = null;

            //-----------------整单优惠金额分摊--------------------
            if (disType == DisType.YHAmt)
            {
                //参与分摊的商品
                var disItems = new List<UserItemNew>();
                // Eligible lines are those without itemcs_flag "1", with a non-zero amount or the
                // "31" mark, and with zk_flag "1".
                foreach (var item in this.SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>())
                {
                    if (item.itemInfo.itemcs_flag == "1")
                        continue;
                    if (item.sale_amt == 0 && item.SpecType != "31")
                        continue;
                    if (item.itemInfo.zk_flag == "1")
                        disItems.Add(item);
                }
                // When itemsAmt is zero nothing is split. When the discount equals itemsAmt, each
                // eligible line is zeroed and its memo records its full amount.
                decimal itemsAmt = disItems.Sum(p => p.sale_amt);
                decimal yhAmt = disAmt;//整单优惠金额
                if (itemsAmt != decimal.Zero)
                {
                    if (disAmt == itemsAmt)
                    {
                        //优惠金额等于商品金额，全部优惠
                        foreach (var item in disItems)
                        {
                            GetMemo(item, yhAmt, item.sale_amt);
                            item.sale_amt = decimal.Zero;
                            item.Update();
                        }
                    }
                    else
                    {
                        //按金额比例分摊
                        decimal rate = disAmt / itemsAmt;
                        // Each share is rounded to two decimals, and disAmt is left holding the
                        // rounding remainder. Example: discount 10 over 10, 10, 10 gives shares
                        // 3.33 each and a remainder of 0.01, which the under-split block puts on
                        // the first line (3.34, leaving 6.66).
                        var shares = new List<decimal>();
                        foreach (var item in disItems)
                        {
                            decimal share = Utils.ToDecimal(Utils.ToStringAmtEx(item.sale_amt * rate, 2));
                            shares.Add(share);
                            disAmt -= share;
                        }
                        //分摊多了，依次冲减
                        if (disAmt < decimal.Zero)
                        {
                            // Over-split is taken back from the shares in order until it is gone.
                            // Example: discount 2 over 1, 1, 1 gives shares 0.67 each and a
                            // remainder of −0.01, so the first share becomes 0.66. disAmt then
                            // ends at zero, and the equal-zero branch below applies the adjusted
                            // shares.
                            for (int i = 0; i < shares.Count; i++)
                            {
                                if (shares[i] + disAmt >= decimal.Zero)
                                {
                                    shares[i] += disAmt;
                                    disAmt = decimal.Zero;
                                    break;
                                }
                                disAmt += shares[i];
                                shares[i] = decimal.Zero;
                            }
                        }
                        // The remainder goes to the first lines that have room after their own
                        // share. Once rest reaches zero, each later line gets only its share.
                        if (disAmt > decimal.Zero)
                        {
                            //分摊少了，余额依次补到商品上
                            decimal rest = disAmt;
                            int index = 0;
                            foreach (var item in disItems)
                            {
                                decimal share = shares[index];
                                if (rest > decimal.Zero)
                                {
                                    if (item.sale_amt - share >= rest)
                                    {
                                        GetMemo(item, yhAmt, share + rest);
                                        item.sale_amt = item.sale_amt - share - rest;
                                        rest = decimal.Zero;
                                        item.Update();
                                    }
                                    else if (item.sale_amt - share < rest)
                                    {
                                        if (item.sale_amt - share >= decimal.Zero)
                                        {
                                            decimal left = item.sale_amt - share;
                                            GetMemo(item, yhAmt, share + left);
                                            item.sale_amt = item.sale_amt - share - left;
                                            rest -= left;
                                            item.Update();
                                        }
                                    }
                                }
                                else if (rest == decimal.Zero)
                                {
                                    GetMemo(item, yhAmt, share);
                                    item.sale_amt = item.sale_amt - share;
                                    item.Update();
                                }
                                index++;
                            }
                        }
                        else if (disAmt == decimal.Zero)
                        {
                            // The shares match the discount exactly, so each line is reduced by
                            // its share and gets a memo.
                            int index = 0;
                            foreach (var item in disItems)
                            {
                                decimal share = shares[index];
                                item.sale_amt = item.sale_amt - share;
                                GetMemo(item, yhAmt, share);
                                index++;
                                item.Update();
                            }
                        }
                    }
                }
            }

            if (disAmt != decimal.Zero && disType == DisType.Price && disrebate != 1)
            {
                foreach (var item in this.SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>())
                {
                    allCount--;
                    totalYhAmts += Utils.ToDecimal(Utils.ToStringAmtEx(item.sale_amt, 2));//小数点处理，避免出现整体变成整数的金额。

                    if (allCount == 0)
                        lastdis = item;//最后一件商品
                }
                if (allCount == 0 && lastdis != null)
                {
                    if (totalYhAmts < disAmt)
                        lastdis.sale_amt += Math.Abs(totalYhAmts - disAmt);
                    else
                        lastdis.sale_amt -= Math.Abs(totalYhAmts - disAmt);//整单优惠与分摊的不一致，就调整最后一笔金额
                    lastdis.Update();
                }
            }

            // Recomputes totals after all line changes. The returned disType may be None if the
            // stacking rule switched it.
            SaleCard.StatisTotal(true);
            FrmPayNew.DiscountItemInfo discount = new FrmPayNew.DiscountItemInfo()
            {
                details = GetSaleDetail(),
                disPay = SaleCard.TotalAmt,
                disType = disType
            };

            return discount;
        }

        /// <summary>
        /// 赠送备注记录
        /// </summary>
        /// <param name="item"></param>
        /// <param name="zkyh"></param>
        /// <param name="itemyh"></param>
        private void GetMemo(UserItemNew item, decimal zkyh, decimal itemyh)
        {
            try
            {
                if (item.InvokeRequired)
                {
                    item.Invoke((ThreadStart)delegate ()
                    {
                        GetMemo(item, zkyh, itemyh);
                    });
                    return;
                }

                if (string.IsNullOrEmpty(item.item_demo) || item.item_demo.Trim() == "")
                {
                    item.item_demo = string.Format("整单打折(优惠金额):{0},本条优惠:{1}", zkyh, itemyh);
                }
                else
                {
                    item.item_demo = item.item_demo + string.Format(",整单打折(优惠金额):{0},本条优惠:{1}", zkyh, itemyh);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 群主价
        /// </summary>
        /// <returns></returns>
        private FrmPayNew.DiscountItemInfo frmPay_SetQWJ(string QyjVipType, string QyjName, List<OrderItemControl> _ItemControl)
        {

            // Applies the group price for QyjVipType to each line, skipping zero-amount lines
            // without "31" and, when IsMoreDiscount is "1", lines already below org_prc. Unlike
            // frm_ItemDiscount, it does not check itemcs_flag or zk_flag.
            try
            {
                string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount);
                foreach (var item in this.SaleCard.pnlSaleDetail.Controls.OfType<UserItemNew>())
                {
                    var org_price = item.org_prc;
                    var sale_price = item.sale_prc;

                    if (item.sale_amt == 0 && item.SpecType != "31")
                    {
                        continue;
                    }
                    if (sale_price < org_price)
                    {
                        if (IsMoreDiscount == "1")
                        {
                            continue;
                        }
                    }
                    var priceRet = BizPrice.GetQYJ(item.itemInfo, sheetNo, item.unit_type, QyjVipType);
                    // The price only ever goes down. Example: sale_prc 12 with a group price of 10
                    // becomes 10 and is marked "11"; a group price of 13 leaves the line
                    // unchanged.
                    if (priceRet.bResult && item.sale_prc > priceRet.Price)
                    {
                        BizPrice.ChangePrice(item, Utils.ToDecimal(priceRet.Price));
                        item.SpecType = "11";
                        BizLog.AddLog(new pos_log
                        {
                            item_id = item.itemInfo.item_id,
                            sheet_no = sheetNo,
                            oper_txt = string.Format("{0}[群友价]{1}[会员类别]{2}", QyjName, item.sale_prc, QyjVipType),
                            oper_type = Utils.ToStringEx(72),
                        });
                    }
                    // Update runs on every line that was not skipped, whether or not its price
                    // changed.
                    item.Update();
                }
                SaleCard.StatisTotal(true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
            // Returned even after an exception, built from whatever line state was reached;
            // disType is left at its default.
            return new FrmPayNew.DiscountItemInfo()
            {
                details = GetSaleDetail(),
                disPay = SaleCard.TotalAmt
            };
        }


        /// <summary>
        /// Returns the sale card's current total, which already includes any discounts applied.
        /// </summary>
        private decimal frm_GetDiscountPayEventHander()
        {
            return SaleCard.TotalAmt;
        }

    }
}
