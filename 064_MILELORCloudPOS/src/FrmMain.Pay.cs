/*
 * Runs checkout from the main touch-screen form and applies whole-order discounts that the payment
 * dialog asks for. Pay holds lockPay while it checks the cart, salesperson, poison ID data,
 * authorization and amounts, may attach a member from a scanned code, and recalculates prices. It
 * then opens FrmOrderGoods for Indent orders and FrmPayNew for the other sell ways. While
 * FrmPayNew is open it calls frmPay_ItemDiscount, which rewrites prices and amounts on the
 * UserItem controls in pnlSaleDetail and returns the new details and total. If the dialog is
 * cancelled, the cart is rebuilt from tmpUserItemList. These methods share the form's state:
 * sheetNo, scanBarcode, the fast-VIP fields, Alldisrebate/AlldisType and the tmpAmt field.
 */
namespace MILELOR.Cloud.POS
{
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
    using MILELOR.Cloud.POS.Transfer;
    using MILELOR.Pay.Model;
    using MILELOR.Tools;
    using FrmBase = MILELOR.Cloud.POS.Pub.FrmBase;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Timers;
    using System.Windows.Forms;
    using WindowsInput;
    using WindowsInput.Native;

    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Holds lockPay for the whole checkout, so a second trigger waits until the first has
        /// finished. payResult goes to FrmPayNew unchanged. Every early return still runs the
        /// finally block.
        /// </summary>
        private void Pay(PayResultNew payResult)
        {
            try
            {
                lock (lockPay)
                {
                    // Checkout stops NFC listening. isClearNfc goes back to false only after the
                    // payment dialog closes or an Indent order is confirmed.
                    isClearNfc = true;
                    isListen = false;
                    // An empty cart cannot be settled, so the message is written to lblMsg and
                    // also shown in a dialog.
                    if (!isSale())
                    {
                        UIHelper.SetText(lblMsg, this, "请先销售再结算！");
                        MessageBoxEx.Show(this, "请先销售再结算！");
                        return;
                    }

                    // Each check from here down returns without opening a payment dialog when it
                    // fails. The operator meets the prompts in this order.
                    if (!IsValidPay()) return;

                    // CheckSaleMan may itself open the salesperson picker and only passes if a
                    // salesperson was chosen there.
                    if (!CheckSaleMan()) return; //判断是否需要选择营业员

                    //中药判断是否输入了密码
                    if ((sellWay == SellWay.Sale || sellWay == SellWay.PickUp) && SysPara.Trade == PosTrade.ZhongYao && poisonQty > 0 && poison == null)
                    {
                        // For ZhongYao trade, a sale or pickup that contains poison items
                        // (poisonQty > 0) needs ID data in poison first. The ID check form opens
                        // instead, and the operator has to start checkout again.
                        ShowMoreFrm(ChildrenFrm.FrmIdCheck);
                        return;
                    }

                    // Checkout needs the operator to hold authorization "A1".
                    if (!Pub.AuthOper.Authorized("A1")) { return; }

                    // IsFastPay is only looked up while it is false, and this file never sets it
                    // back to false. A true value also skips VpaySetVip.
                    if (!SysPara.IsFastPay)
                    {
                        VPayController payController = new VPayController();
                        SysPara.IsFastPay = payController.IsScanfastVisible("35");
                    }

                    // Tries to attach a member found through the scanned payment code before
                    // prices are recalculated.
                    if (!SysPara.IsFastPay)
                        VpaySetVip();
                    //做数据重新计算
                    if (sellWay == SellWay.Sale || sellWay == SellWay.PickUp)
                    {
                        // PosSaleNewWay "1" means full order recalculation. Otherwise
                        // special-order gifts are applied first. Then the add-on purchase rules
                        // are loaded for the member type, which is null when there is no member.
                        // The payment list is updated only if any rule matches.
                        if (BizSystem.GetValue(SysIds.PosSaleNewWay, false) == "1")
                        {
                            OrderRecalculatePrice();
                        }
                        else
                        {
                            SpecOrderGive();
                            BizSalePriceInstance.Instance.LoadSaleMoreAddList(vipInfo?.viptype_no);
                            List<BizSaleMoreAdd> list = GetResultPayList(BizSalePriceInstance.Instance.SaleMoreAddList);
                            if (list.Any())
                            {
                                UpdatePayList(list);
                            }
                        }
                    }

                    // payable is read after recalculation, so it reflects the recalculated prices.
                    var payable = Utils.ToDecimal(uTotalAmt.sale_amt);
                    if (!CheckSaleAmt(sellWay, payable)) return;

                    // Logs the checkout entry locally and then sends the same log type to the
                    // voice module.
                    BizLog.AddLog(new pos_log
                    {
                        sheet_no = sheetNo,
                        oper_txt = "结算(触摸屏模式)",
                        oper_type = Utils.ToStringEx((int)LogType.YCEnterPay)
                    });
                    SendMsgToVideo(LogType.YCEnterPay, $"结算,单号:{sheetNo}");

                    //订货
                    if (sellWay == SellWay.Indent)
                    {
                        // Indent orders use ydSheetNo and their own dialog. The cart is reset only
                        // on OK, and FrmPayNew is never opened for them.
                        using (var frm = new FrmOrderGoods(vipInfo, payList, _master))
                        {
                            frm.SaleDetail = GetSaleDetail(string.Empty);
                            frm.payable = payable;
                            frm.SheetNo = ydSheetNo;
                            frm.ReMark = strReMark;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                isClearNfc = false;
                                ResetSale(0);
                            }
                        }
                        return;
                    }

                    // A pickup whose existing payments exceed the payable stops here.
                    if (!CheckPickUpAmt(sellWay, payList, payable)) return;

                    //检查单号
                    if (string.IsNullOrEmpty(sheetNo) || sheetNo == "")
                    {
                        // If there is no sheet number, the label text is used with hyphens
                        // removed, so "A-01-2" becomes "A012".
                        sheetNo = lblSheetNo.Text.Replace("-", "");
                    }

                    //重置一下金额
                    SetNfcAmt(0, true);

                    //正常销售
                    using (var frm = new FrmPayNew(sellWay, vipInfo))
                    {
                        isListen = false;
                        // frmPay_ItemDiscount lets the dialog apply discounts to this form's cart
                        // and get back the recalculated details.
                        frm.ItemDiscount += new FrmPayNew.ItemDiscounteEventHandle(frmPay_ItemDiscount);
                        frm.Qyj += new FrmPayNew.QYJEventHandle(frmPay_SetQWJ);
                        // Delivery and memo fields are copied only when a master record is loaded.
                        if (_master != null)
                        {
                            frm.receiver_no = _master.receiver_no;
                            frm.cus_addr = _master.cust_addr;
                            frm.pos_memo = _master.pos_memo;
                            frm.pos_frm = _master.pos_frm;
                        }
                        frm.SaleDetail = GetSaleDetail(string.Empty);
                        frm.payable = payable;
                        // disPayable is only the discountable part of the order (see GetPayable),
                        // while payable is the full total.
                        frm.disPayable = GetPayable();
                        frm.SheetNo = sheetNo;
                        frm.VipNo = lblVipNo.Text;
                        frm.ReMark = strReMark;
                        frm.ScanBarcode = scanBarcode;
                        frm.payResult = payResult;
                        frm.isFastVipPay = isFastVipPay;
                        frm.fastVipInfo = fastVipInfo;
                        frm.OrgSheetNo = orgsheetNo;
                        frm.PosPay = payList;            //提货单付款方式
                        frm.isPickUpOrder = isPickUpOrder; //提货开关
                        frm.ChangeDetail = cPosDetail;   //换货明细
                        frm.totalAmt = totalAmt;
                        frm.isPrintInvoinceQrCode = isPrintInvoinceQrCode; //是否打印电子发票二维码
                        // vip_no_history is cleared, so after the dialog it holds only a member
                        // number that the dialog itself set.
                        frm.vip_no_history = string.Empty;
                        frm.vipInfoDalneNia = vipinfo_DalneNia;
                        frm.userId = userId;
                        frm.disrebate = Alldisrebate;
                        frm.disType = AlldisType;
                        // poison is passed to the dialog only for ZhongYao trade.
                        if (SysPara.Trade == PosTrade.ZhongYao)
                        {
                            frm.poison = poison;
                        }

                        // OK means payment finished. Any other result restores the cart as it was
                        // before the dialog's discounts.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (sellWay == SellWay.Sale)
                            {
                                //会员积分兑礼
                                string vipnoTemp = string.Empty;
                                // The member number is taken first from vipInfo, then from the
                                // label, then from the dialog's history. If all are empty,
                                // ShowIntegralForGiftForm returns at once.
                                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no))
                                    vipnoTemp = vipInfo.vip_no;
                                else if (!string.IsNullOrEmpty(lblVipNo.Text))
                                    vipnoTemp = lblVipNo.Text;
                                else if (!string.IsNullOrEmpty(frm.vip_no_history)) //微信扫码不设置vipInfo
                                    vipnoTemp = frm.vip_no_history;

                                ShowIntegralForGiftForm(vipnoTemp);
                            } 
                            // The cart is reset before PayDisplay shows the payment result from
                            // the dialog.
                            ResetSale(0);
                            PayDisplay(frm.payDisplay);
                        }
                        else
                        {
                            // Discounts applied inside the dialog have already changed the
                            // UserItem controls, so Sale and PickUp rebuild them from the snapshot
                            // and recount the totals.
                            if (sellWay == SellWay.Sale || sellWay == SellWay.PickUp)
                            {
                                //还原销售数据
                                RestoreUserItemList();
                                //统计数量和金额
                                StatisTotal(true);
                            }
                            //显示商品列表和应收金额
                            var itemLstC = GetItemLst();
                            // The customer display gets the payable computed before the dialog
                            // opened.
                            ShowDisplay.ShowDisplayItem(itemLstC, Utils.ToStringEx(payable));
                            // Scan and fast-VIP state is cleared so a later checkout does not
                            // reuse this scanned code.
                            scanBarcode = string.Empty;
                            isFastVipPay = false;
                            fastVipInfo = new vip_infoResult();
                        }
                    }

                    // tmpAmt here is the form field, which frmPay_ItemDiscount sets to the sum of
                    // real_amt after an amount discount.
                    isClearNfc = false;
                    SetNfcAmt(tmpAmt, true);   //将金额和称重传给秤

                }
            }
            catch (Exception ex)
            {
                // Errors are shown in lblMsg and logged, not rethrown.
                UIHelper.SetText(lblMsg, this, ex.Message);
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
                // Runs on every exit path. It restores TopMost when configured and reactivates the
                // form so input reaches it after the dialogs close.
                if (SysPara.Instance.setupOpSet.IsMainTopMost)
                    TopMost = true;
                //防止被结算弹窗覆盖，导致输入内容打不进去
                SetActivate();
            }
        }

        #region 视频语音模块
        /// <summary>
        /// 发送消息到语音播报
        /// </summary>
        /// <param name="logType"></param>
        private static void SendMsgToVideo(LogType logType, string msg)
        {
            // Does nothing unless video is enabled. The message is centred to width 40, and the
            // log type's integer value is sent as the message code.
            if (!SysPara.Instance.setupVideoSet.IsVideo) return;
            DJVideo video = new DJVideo();
            msg = video.PaddingCenter(msg,40);
            List<string> msgs = new List<string>();
            msgs.Add(msg);
            video.SendVideoMsg(string.Format("{0}", (int)logType), msgs);
        }
        #endregion
        /// <summary>
        /// 自助兑换礼品
        /// </summary>
        /// <param name="vipNo"></param>
        private static void ShowIntegralForGiftForm(string vipNo)
        {
            // Runs only with a member number and when automatic gift exchange is enabled. It needs
            // every lookup below to succeed and at least one gift to come back.
            if (string.IsNullOrWhiteSpace(vipNo) || !SysPara.Instance.setupOpSet.IsAutoShowSoreExchange) return;

            BizVipInfo bll = new BizVipInfo();
            SechParam sechParam = new SechParam();
            sechParam.querType = "vip_no";
            sechParam.querValue = vipNo;
            // The member is looked up by vip_no. The result is a JSON list, and the first entry's
            // integral is what gets checked.
            Result rs = bll.Select(sechParam);//查询vip信息  
            List<vip_infoResult> list3 = new List<vip_infoResult>();
            if (rs.bResult && rs.oResult != null)
            {
                list3 = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(rs.oResult));
            }
            if (list3 == null || list3.Count == 0) return;
            //检查是否有礼品可以兑换
            pos_gift inParam = new pos_gift();
            inParam.softid = SysPara.softid;
            inParam.num = list3[0].vip_integral;    //传入积分
            string sRequest = JsonHelp.ToString(inParam);
            // The request is encrypted with the first 8 characters of SysPara.Key, and the MD5 of
            // the encrypted text is sent with it. A key shorter than 8 characters makes Substring
            // throw, which Pay's catch handles.
            string sTempRequest = IOEDString.Request(sRequest, SysPara.Key.Substring(0, 8));
            string sMD5Temp = HashEncode.GetMD5(sTempRequest);
            /////请求数据
            var obj = PosProxy.NetRequest(Condition.SoreExchangeSearch, sTempRequest, sMD5Temp, SysPara.Key);

            // The reply is unwrapped twice: first the transport result, then the business Result
            // inside it. Either one failing ends the method quietly.
            if (!obj.bResult) return;
            Result res = JsonHelp.ToObject<Result>(Utils.ToStringEx(obj.oResult));
            if (!res.bResult) return;
            var gifts = JsonHelp.ToObject<List<pos_gift>>(Utils.ToStringEx(res.oResult));

            if (gifts == null || gifts.Count <= 0) return;
            // The exchange form is shown topmost and modal, only when at least one gift is
            // available.
            using (var frm = new FrmSoreExchange(vipNo))//显示窗口
            {
                frm.TopMost = true;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 还原销售列表
        /// </summary>
        private void RestoreUserItemList()
        {
            // Rebuilds the cart panel from tmpUserItemList, so any prices or amounts changed in
            // the payment dialog are discarded.
            UIHelper.ClearPanel(this.pnlSaleDetail);
            for (int i = 0; i < tmpUserItemList.Count; i++)
            {
                // The loop walks the list from the end. With 3 items, indices 2, 1, 0 get Order 3,
                // 2, 1 and are added to the panel in that order.
                var tmp = tmpUserItemList[tmpUserItemList.Count - i - 1];
                tmp.Order = tmpUserItemList.Count - i;
                // Checked is set by index i rather than on tmp. After the loop, only the list's
                // last element, tmpUserItemList[Count-1], is checked.
                if (tmpUserItemList.Count - 1 == i)
                {
                    tmpUserItemList[i].Checked = true;
                }
                else
                {
                    tmpUserItemList[i].Checked = false;
                }
                this.ShowCartItemSubNo(tmp);
                UIHelper.AddPanel(this.pnlSaleDetail, tmp);
            }
            // Paging is shown when the items would be taller than the panel. For example, 10 items
            // at 60 px is 600 px, which exceeds a 500 px panel.
            if (tmpUserItemList.Count * paenEx.Height > pnlSaleDetail.Height)
            {
                UIHelper.SetControlVisible(pnlPage, true, false);
            }
            else
            {
                UIHelper.SetControlVisible(pnlPage, false, false);
            }
            // listUserItem is replaced with the snapshot so it matches the rebuilt panel.
            listUserItem.Clear();
            listUserItem.AddRange(tmpUserItemList);
        }

        /// <summary>
        /// 检查是否需要选择营业员
        /// </summary>
        /// <returns></returns>
        private bool CheckSaleMan()
        {
            //是否必须选择营业员
            var IsMustSale = BizSystem.GetValue(SysIds.PosMustInputSaleNo, false);
            //是否需要输入商品编号
            var IsItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
            //是否需要到单品输入营业员
            var IsItemSale = BizSystem.GetValue(SysIds.PosMustInputToItem, false);

            //优先判断是否需要输入商品编号
            if (IsItemNo == "1")
            {
                // Requiring item numbers turns off the salesperson requirement completely.
                IsMustSale = "0";
            }
            else if (IsMustSale == "1" && IsItemSale == "1")
            {
                //判断是否有任何商品选择了营业员
                var details = GetSaleDetail(string.Empty);
                // In per-item mode, at least one detail must carry a sale_man. After that, no
                // whole-order salesperson is needed.
                if (details.All(x => string.IsNullOrWhiteSpace(x.sale_man)))
                {
                    MessageBoxEx.Show(this, "没有任何商品选择营业员！");
                    return false;
                }
                IsMustSale = "0";
            }

            //判断是否需要选择营业员
            if (IsMustSale == "1" && string.IsNullOrEmpty(saleMan))
            {
                // The picker sets saleMan. Checkout continues only if it was filled in.
                ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                if (string.IsNullOrEmpty(saleMan))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 判断是否必须大于0
        /// </summary>
        /// <param name="SellWay"></param>
        private bool CheckSaleAmt(SellWay sellWay, decimal payable)
        {
            // Only a Sale with payable zero or below reaches the setting. IsMoneyZero "0" blocks
            // it, and any other value, including empty, lets it through. For example, payable 0
            // with setting "0" returns false.
            if (sellWay != SellWay.Sale || payable > 0)
            return true;            
            //是否必须先设置金额大于0方可结算
            var isMustZero = BizSystem.GetValue(SysIds.IsMoneyZero, false);
            if (isMustZero != "0")
                return true;
            
            UIHelper.SetText(lblMsg, this, "销售金额大于0元才能结算！");
            MessageBoxEx.Show(this, "销售金额大于0元才能结算！");
            return false;
        }

        /// <summary>
        /// 检查提货单
        /// </summary>
        /// <param name="sellWay"></param>
        /// <param name="payable"></param>
        /// <returns></returns>
        private bool CheckPickUpAmt(SellWay sellWay, List<pos_pay> payList, decimal payable)
        {
            //提货销售
            if (sellWay != SellWay.PickUp) return true;
            //没有支付方式
            if (payList == null || !payList.Any()) return true;
            //付款方式总金额高于销售金额
            var payamt = Utils.ToDecimal(payList.Sum(t => t.pay_amt));
            // Payments summing above the payable block checkout. Equal amounts pass: 120 against
            // 100 blocks, 100 against 100 passes.
            if (payamt > payable)
            {
                MessageBoxEx.Show(this, "提货单金额低于订货金额,请确认！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks up a member from the scanned payment code. Errors inside are logged and swallowed,
        /// so checkout goes on without a member.
        /// </summary>
        private void VpaySetVip() //维护方式是掌贝的情况下
        {
            try
            {
                // IsScanPay is read from the local branch setting when IsUseBwPayLocal is on.
                // Otherwise it comes from system settings, using the head-office flag.
                var IsBWPayVIP = BizSystem.GetValue(SysIds.IsBWPayVIP);

                var  ishq = BizSystem.GetValue(SysIds.IsPayHq) == "1";
                var IsScanPay = "";
                if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                    IsScanPay = BizSystem.GetBranchValueNew("IsScanPay_Local");
                else
                    IsScanPay = BizSystem.GetValue(SysIds.IsScanPay, ishq);

                // Every condition must hold: a scanned code, IsBWPayVIP "1", online, not fast pay,
                // scan pay "1", and pay way "502" in use.
                if (!string.IsNullOrWhiteSpace(scanBarcode) &&
                    IsBWPayVIP == "1" &&
                    SysPara.Net &&
                    !SysPara.IsFastPay &&
                    IsScanPay == "1" && BizCommon.GetPosPayWayIsUse("502"))
                {
                    //通过二维码获取微信的用户标识
                    BizVipInfo biz = new BizVipInfo();
                    var setuppay = BizPay.GetPayInfo();
                    VPayController pay = new VPayController();
                    VPayParam p = new Pay.WPay.VPayParam(0);
                    p.qRCode = scanBarcode;
                    // Gets the buyer's open id from the scanned code, using the configured pay
                    // version.
                    PayResultNew prn = pay.GetVWXOpenId(p,setuppay.bwPayVer);
                    if (prn != null && prn.ret_code == "1" && !string.IsNullOrWhiteSpace(prn.buyer_id))
                    {
                        // The buyer id leads to a member list. A second query (vipNoEqual) on the
                        // first vip_no loads the full record, which is passed to frm_GetVipNo.
                        var rs = biz.SelectVpayVip(prn.buyer_id);
                        if (rs != null && !rs.bResult)
                        {
                            var vip = Utils.ToStringEx(rs.oResult);
                            if (string.IsNullOrWhiteSpace(vip)) return;
                            List<vip_infoResult> list = JsonHelp.ToObject<List<vip_infoResult>>(vip);
                            SechParam sp = new SechParam();
                            sp.softid = SysPara.softid;
                            sp.querType = "vipNoEqual";
                            sp.querValue = list[0].vip_no;
                            var rs5 = biz.Select(sp);
                            if (rs5 != null && rs5.bResult)
                            {
                                var vip2 = Utils.ToStringEx(rs5.oResult);
                                if (string.IsNullOrWhiteSpace(vip2)) return;
                                List<vip_infoResult> vipNo = JsonHelp.ToObject<List<vip_infoResult>>(vip2);
                                if (vipNo == null || !vipNo.Any()) return;
                                frm_GetVipNo(vipNo[0]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }


        #region 混合支付

        /// <summary>
        /// 应付金额
        /// </summary>
        /// <returns></returns>
        private decimal GetPayable()
        {
            // Sums sale_amt over the cart items that are not itemcs_flag "1", have a non-zero
            // amount, and have zk_flag "1".
            var list = pnlSaleDetail.Controls.OfType<UserItem>().Where(x => x.itemInfo.itemcs_flag != "1" && x.sale_amt != 0 && x.itemInfo.zk_flag == "1").ToList();
            var isMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);

            // With IsMoreDiscount "1", items already priced below org_prc are left out. For
            // example, a 50 full-price item and a 25 item with org 30 give 50 with the setting and
            // 75 without.
            if (isMoreDiscount == "1")
            {
                list = list.Where(x => x.sale_prc >= x.org_prc).ToList();
            }

            var payable = list.Sum(x => x.sale_amt);
            return payable;
        }
        #endregion

        #region 折扣相关
        /// <summary>
        /// 整单折扣的折扣方式
        /// </summary>
        decimal Alldisrebate { get; set; } = 100;
        /// <summary>
        /// Default 100 and None. Both are overwritten only when frmPay_ItemDiscount is called with
        /// bakDis true, and Pay passes them to the next FrmPayNew.
        /// </summary>
        DisType AlldisType { get; set; } = DisType.None;
        /// <summary>
        /// 折扣触发时重新计算
        /// </summary>
        /// <param name="disType">折扣方式</param>
        /// <param name="disrebate">折扣金额</param>
        /// <param name="_ItemControl">商品列表</param>
        private FrmPayNew.DiscountItemInfo frmPay_ItemDiscount(DisType disType, decimal disrebate, List<OrderItemControl> _ItemControl, bool bakDis = false)
        {
            //备份整单折扣的折扣信息
            if (bakDis)
            {
                Alldisrebate = disrebate;
                AlldisType = disType;
            }
            // Despite its name, IsMustSale holds the IsMoreDiscount setting. The first loop
            // reprices every eligible UserItem by disType. YHAmt is then spread as amounts, Price
            // gets a rounding correction, and totals are recounted.
            var IsMustSale = BizSystem.GetValue(SysIds.IsMoreDiscount, false);
            // ROOT is a lazy query over the panel controls. It is enumerated again in the
            // correction step below.
            var ROOT = pnlSaleDetail.Controls.OfType<UserItem>();
            foreach (var item in ROOT)
            {
                decimal oldprc = item.org_prc;
                decimal newprc = item.sale_prc;
                #region 
                // Skips itemcs_flag "1" items, items with a zk_barcode, and zero-amount gift items
                // that are not tagged "31".
                if (item.itemInfo.itemcs_flag == "1")
                {
                    continue;
                }

                if (Utils.ToStringEx(item.zk_barcode, true) != "")
                {
                    continue;    
                }
                
                if (item.sale_amt == 0 && item.IsItemGive && item.SpecType != "31")
                {
                    continue;
                }

                // With IsMoreDiscount "1", items already below org_prc are skipped for real
                // discounts. CancelDis and None still process them.
                if (disType != DisType.CancelDis && disType != DisType.None)
                {
                    if (newprc < oldprc)
                    {
                        if (IsMustSale == "1")
                        {
                            continue;
                        }
                    }
                }

                // Only zk_flag "1" items are repriced. YHAmt leaves them unchanged here and is
                // handled further down.
                if (item.itemInfo.zk_flag == "1")
                {
                    if (disType == DisType.CancelDis)
                    {
                        var salePriceRet = new SalePriceRet();
                        // Cancelling asks BizPrice for the normal sale price and applies it. Then,
                        // if the remark contains "整单打折", every comma-separated entry starting with
                        // "整单打折" or "本条优惠" is removed.
                        salePriceRet = BizPrice.GetSalePrice(item.itemInfo, sheetNo, item.unit_type, vipType, isIntegral, decimal.Zero, vipInfo, decimal.Zero);
                        var price = Utils.ToDecimal(salePriceRet.Price);
                        //不折扣改变价格
                        BizPrice.ChangePrice(item, price);
                        //折扣要备注
                        var demos = string.IsNullOrEmpty(item.item_demo) ? "" : item.item_demo.Trim();
                        if (demos != "" && demos.Contains("整单打折"))
                        {
                            var decdemos = new List<string>();
                            var list = demos.Split(',').ToList();
                            foreach (var item2 in list)
                            {
                                if (item2.StartsWith("整单打折") || item2.StartsWith("本条优惠"))
                                {
                                    continue;
                                }
                                decdemos.Add(item2);
                            }
                            demos = string.Join(",", decdemos);
                        }
                        item.item_demo = demos;
                        // Clears the "31" tag that the rate branch below sets.
                        if (item.SpecType == "31")
                            item.SpecType = "";
                    }
                    else if (disType == DisType.None)
                    {
                        // With IsMoreDiscount "2" on a Sale, None resets to org_prc. Otherwise it
                        // reapplies the current sale_prc.
                        if (IsMustSale == "2" && sellWay == SellWay.Sale)
                            BizPrice.ChangePrice(item, item.org_prc);
                        else
                            BizPrice.ChangePrice(item, item.sale_prc);
                    }
                    else if (disType == DisType.Price)
                    {
                        // A price discount multiplies sale_prc by disrebate and does not tag the
                        // item. For example, 20 × 0.9 gives 18.
                        BizPrice.ChangePrice(item, item.sale_prc * disrebate);
                    }
                    else if (disType != DisType.YHAmt)
                    {
                        // Any other type except YHAmt applies the rate to org_prc (setting "2" on
                        // a Sale) or to sale_prc, and tags the item "31".
                        if (IsMustSale == "2" && sellWay == SellWay.Sale)
                            BizPrice.ChangePrice(item, item.org_prc * disrebate);
                        else
                            BizPrice.ChangePrice(item, item.sale_prc * disrebate);
                        item.SpecType = "31";//禁止折扣的
                    }
                    item.Update();
                }
                #endregion
            }
            // count covers all panel controls, not only UserItems. The correction step below
            // relies on it.
            var count = pnlSaleDetail.Controls.Count;
            // This local tmpAmt hides the form field. It takes FrmPayNew.disAmtNew for Price and
            // YHAmt, and 0 for other types.
            var tmpAmt = disType == DisType.Price ? FrmPayNew.disAmtNew : 0;


            if (disType == DisType.YHAmt)
            {
                tmpAmt = FrmPayNew.disAmtNew;
            }

            decimal tmpAmt2 = 0;
            UserItem userItem = null;
            #region 优惠金额平均分摊
            if (disType == DisType.YHAmt)
            {
                //获取允许分摊的商品
                List<UserItem> ssListYHAmt = new List<UserItem>();
                // Items eligible for YHAmt: itemcs_flag is not "1", a zero amount only if tagged
                // "31", and zk_flag "1". There is no zk_barcode check here.
                foreach (var item in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    #region

                    if (item.itemInfo.itemcs_flag == "1") continue;

                    //2024-08-26 大于0金额商品或指定规格有一个不满足禁止折扣，则阻断
                    if (item.sale_amt == 0 && item.SpecType != "31")
                    {
                        continue;
                    }
                    if (item.itemInfo.zk_flag == "1")
                    {
                        ssListYHAmt.Add(item);
                    }
                    #endregion

                }
                #region 优惠金额分摊到商品上的具体金额方法
                // When the eligible items total zero, nothing is spread, but the field total is
                // still recomputed.
                decimal itemAmt = ssListYHAmt.Sum(p => p.sale_amt); //允许折扣的商品原始总额
                decimal ss = tmpAmt;//优惠金额
                if (itemAmt != 0)
                {
                    // A discount equal to the eligible total makes every eligible item free, and
                    // each one gets a remark.
                    if (tmpAmt == itemAmt) //优惠金额综合，商品全免费
                    {
                        foreach (UserItem item in ssListYHAmt)
                        {
                            //记录折扣日志
                            GetMemo(item, ss, item.sale_amt);
                            item.sale_amt = 0;
                            item.Update();

                        }
                    }
                    else  //整理分摊
                    {
                        // Each item's share is its amount × (discount / total), rounded to 2
                        // places. Spreading 10 over three items of 10 gives 3.33 each and leaves
                        // 0.01 over.
                        var scale = tmpAmt / itemAmt;
                        List<decimal> disvaList = new List<decimal>();
                        #region 计算每个商品的比例扣除金额
                        foreach (UserItem item in ssListYHAmt)
                        {
                            var newAmt = item.sale_amt * scale;
                            newAmt = Utils.ToDecimal(Utils.ToStringAmtEx(newAmt, 2));
                            disvaList.Add(newAmt);
                            tmpAmt -= newAmt;
                        }
                        // If rounding overshoots, the excess is taken off the shares in item
                        // order. A share that cannot absorb it becomes 0 and the rest carries on
                        // to the next item.
                        if (tmpAmt < 0) //修正数据小0 按商品顺序依次减
                        {
                            for (int i = 0; i < disvaList.Count; i++)
                            {
                                if (tmpAmt < 0)
                                {
                                    if (disvaList[i] + tmpAmt >= 0)
                                    {
                                        disvaList[i] = disvaList[i] + tmpAmt; tmpAmt = 0;
                                        break;
                                    }
                                    else
                                    {
                                        if (disvaList[i] + tmpAmt < 0)
                                        {
                                            tmpAmt += disvaList[i]; disvaList[i] = 0;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region 分摊到商品上
                        // A leftover remainder goes to the first item that can take it on top of
                        // its share. Three items of 10 with 0.01 over end at 6.66, 6.67 and 6.67,
                        // a 10.00 total discount.
                        if (tmpAmt > 0)//剩下的依次分给商品
                        {
                            var stmpAmt = tmpAmt;
                            var i = 0;
                            foreach (UserItem item in ssListYHAmt)
                            {
                                decimal newAmt = disvaList[i];
                                if (stmpAmt > 0)
                                {
                                    if (item.sale_amt - newAmt > stmpAmt)
                                    {
                                        //记录备注
                                        GetMemo(item, ss, newAmt + stmpAmt);
                                        item.sale_amt -= newAmt + stmpAmt;
                                        stmpAmt = 0;
                                        item.Update();

                                    }
                                    else if (item.sale_amt - newAmt <= stmpAmt)
                                    {
                                        if (item.sale_amt - newAmt >= 0)
                                        {
                                            decimal tmptmpAmt = item.sale_amt - newAmt;//减去单价
                                            GetMemo(item, ss, newAmt + tmptmpAmt);
                                            item.sale_amt -= newAmt + tmptmpAmt;
                                            stmpAmt -= tmptmpAmt;
                                            item.Update();
                                        }
                                    }
                                }
                                else if (stmpAmt == 0)
                                {
                                    //记录备注
                                    GetMemo(item, ss, newAmt);
                                    item.sale_amt -= newAmt;
                                    item.Update();

                                }
                                i++;
                            }
                        }
                        else if (tmpAmt == 0) //商品全部折扣了
                        {
                            int i = 0;
                            foreach (UserItem item in ssListYHAmt)
                            {
                                decimal newAmt = disvaList[i];
                                item.sale_amt -= newAmt;
                                //记录备注
                                GetMemo(item, ss, newAmt);
                                i++;
                                item.Update();
                            }
                        }
                        #endregion
                    }
                }
                #endregion
                // Sets the form field tmpAmt to the new real_amt total, which Pay later sends to
                // the scale.
                List<pos_detail> loadpos_detail = GetSaleDetail(string.Empty);
                this.tmpAmt = loadpos_detail.Sum(p => Utils.ToDecimal(p.real_amt));
            }
            #endregion

            #region 优惠修正
            //只有优惠分摊的时候才进行修正 因为之前是整个组合金额给一个商品
            if (tmpAmt != 0 && disType == DisType.Price && disrebate != 1)
            {
                foreach (var item in ROOT)
                {
                    count--;
                    //按item.sale_amt四舍五入后再算
                    tmpAmt2 += Utils.ToDecimal(Utils.ToStringAmtEx(item.sale_amt, 2));
                    if (count == 0) userItem = item;
                }
                // userItem is set only if every panel control is a UserItem. Otherwise count never
                // reaches 0 and no correction is made.
                if (count == 0 && userItem != null)
                {
                    if (tmpAmt2 < tmpAmt)
                        userItem.sale_amt = userItem.sale_amt + Math.Abs(tmpAmt2 - tmpAmt);
                    else
                        userItem.sale_amt = userItem.sale_amt - Math.Abs(tmpAmt2 - tmpAmt);
                    userItem.Update();
                }
            }
            #endregion
            // Totals are recounted before the details and uTotalAmt are read for the dialog.
            StatisTotal(true);
            FrmPayNew.DiscountItemInfo discountItemInfo = new FrmPayNew.DiscountItemInfo();
            discountItemInfo.details = GetSaleDetail(string.Empty);
            discountItemInfo.disPay = Utils.ToDecimal(uTotalAmt.sale_amt);
            discountItemInfo.disType = disType;
            return discountItemInfo;
        }
        #endregion
    }
}
