/*
 * Runs checkout for the main touch-screen sale form. Pay checks the current sale: that it exists,
 * the payment rules, the salesperson, the ID check for the poison trade, operator authorization
 * and the amount limits. It then recomputes promotions, logs the step and opens either the
 * goods-order dialog or the FrmPayNew payment dialog. While FrmPayNew is open it calls back
 * frmPay_ItemDiscount, which applies, cancels or spreads whole-order discounts over the cart's
 * UserItem controls; the backed-up rate and type are kept in Alldisrebate and AlldisType for later
 * openings. A confirmed payment resets the sale, and a cancel rebuilds the cart from
 * tmpUserItemList and recomputes the totals.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay.Model;
using MILELOR.Utility;
using WindowsInput;
using WindowsInput.Native;
using System.Timers;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// Whole-order discount rate passed to FrmPayNew as disrebate; it starts at 100 and changes
        /// only when frmPay_ItemDiscount is called with bakDis true.
        /// </summary>
        private decimal Alldisrebate { get; set; } = new decimal(100);
        /// <summary>
        /// Discount type stored together with Alldisrebate; it stays None until a discount is
        /// backed up.
        /// </summary>
        private DisType AlldisType { get; set; } = DisType.None;
        /// <summary>
        /// Each failed check returns early, and the finally block still runs on every return.
        /// payResult is handed to FrmPayNew unchanged.
        /// </summary>
        private void Pay(PayResultNew payResult)
        {
            try
            {
                // Everything up to the close of the payment dialog runs inside lockPay, so calls
                // from other threads wait until it is released.
                lock (lockPay)
                {
                    // isInDiscount is set before any check and cleared only after the payment
                    // dialog path finishes at the end of this block.
                    isInDiscount = true;
                    isListen = false;
                    if (!isSale())
                    {
                        lblMsg.Text = "请先销售再结算！";
                        MessageBoxEx.Show(this, "请先销售再结算！");
                        return;
                    }

                    if (!IsValidPay())
                        return;

                    if (!CheckSaleMan())
                        return;

                    // For sale entry or pick-up in the poison trade, if the cart holds any poison
                    // quantity and no ID record is held yet, the ID check form opens and checkout
                    // stops; Pay has to be started again afterwards.
                    if ((sellWay == SellWay.SaleEntry || sellWay == SellWay.PickUpOrder) && SysPara.Trade == PosTrade.Poison && poisonQty > decimal.Zero
                        && poison == null)
                    {
                        ShowMoreFrm(ChildrenFrm.FrmIdCheck);
                        return;
                    }

                    // A denied "A1" authorization ends checkout here without a message of its own.
                    if (!AuthOper.Authorized("A1", "", ""))
                    {
                        return;
                    }
                    // IsFastPay is queried from VPayController only while it is false, so a true
                    // value is never checked again here.
                    if (!SysPara.IsFastPay)
                    {
                        VPayController _VPayController = new VPayController();
                        SysPara.IsFastPay = _VPayController.IsScanfastVisible("35");
                    }
                    // The VIP lookup from the scanned pay code runs only when fast pay is off.
                    if (!SysPara.IsFastPay)
                        VpaySetVip();
                    // Promotions are recomputed before the total is read, so totalAmt below
                    // already includes them. A PosSaleNewWay value of "1" picks full
                    // recalculation. Otherwise the special gifts are applied first, then the "more
                    // add" list for the VIP type is loaded, and any entries that concern payment
                    // are added to the pay list.
                    if (sellWay == SellWay.SaleEntry || sellWay == SellWay.PickUpOrder)
                    {
                        if (BizSystem.GetValue(SysIds.PosSaleNewWay, false) == "1")//new saleapply
                        {
                            OrderRecalculatePrice();
                        }
                        else //old SaleMoreAdd
                        {
                            SpecOrderGive();
                            BizSalePriceInstance.Instance.LoadSaleMoreAddList(vipInfo?.viptype_no);
                            //pos_pay
                            List<BizSaleMoreAdd> listPay = GetResultPayList(BizSalePriceInstance.Instance.SaleMoreAddList);
                            if (listPay.Any())
                            {
                                UpdatePayList(listPay);
                            }
                        }
                    }

                    // uTotalAmt.sale_amt is the displayed total after the recalculation above.
                    var totalAmt = Utils.ToDecimal(uTotalAmt.sale_amt);
                    if (!CheckSaleAmt(sellWay, totalAmt))
                        return;
                    BizLog.AddLog(new pos_log()
                    {
                        sheet_no = sheetNo,
                        oper_txt = "结算(AI触摸屏模式)",
                        oper_type = ((int)LogType.结算).ToStringEx(),
                    });
                    SendMsgToVideo(LogType.结算, "结算,单号:" + sheetNo);
                    // Ordering goods uses its own dialog and returns before the pick-up check, the
                    // NFC amount and FrmPayNew; the sale is reset only when that dialog returns
                    // OK.
                    if (sellWay == SellWay.OrderGoods)//预订商品
                    {
                        using (FrmOrderGoods frmOrderGoods = new FrmOrderGoods(vipInfo, payList, _master))
                        {
                            frmOrderGoods.SaleDetail = GetSaleDetail();
                            frmOrderGoods.payable = totalAmt;
                            frmOrderGoods.SheetNo = ydSheetNo;
                            frmOrderGoods.ReMark = strReMark;
                            if (frmOrderGoods.ShowDialog() == DialogResult.OK)
                            {
                                ResetSale(0);
                            }
                        }
                        return;
                    }

                    if (!CheckPickUpAmt(sellWay, payList, totalAmt))
                        return;



                    #region Atom NFC逻辑

                    // With no sheet number held, the label text is used with dashes removed; for
                    // example "A-001" becomes "A001".
                    if (string.IsNullOrEmpty(sheetNo) || sheetNo == "")
                    {
                        sheetNo = lblSheetNo.Text.Replace("-", "");
                    }
                    // The NFC amount is zeroed while paying and set to tmpAmt again after the
                    // dialog closes.
                    SetNfcAmt(decimal.Zero, true);
                    #endregion

                    // The dialog receives the whole sale state. Through the ItemDiscount and Qyj
                    // callbacks it can change the cart while it is open.
                    using (FrmPayNew frm = new FrmPayNew(sellWay, vipInfo))
                    {
                        isListen = false;
                        frm.ItemDiscount += frmPay_ItemDiscount;
                        frm.Qyj += frmPay_SetQWJ;
                        if (_master != null)
                        {
                            frm.receiver_no = _master.receiver_no;
                            frm.cus_addr = _master.cust_addr;
                            frm.pos_memo = _master.pos_memo;
                            frm.pos_frm = _master.pos_frm;
                        }
                        frm.SaleDetail = GetSaleDetail();
                        frm.payable = totalAmt;
                        frm.disPayable = GetPayable();
                        frm.SheetNo = sheetNo;
                        frm.VipNo = lblVipNo.Text;
                        frm.ReMark = strReMark;
                        frm.ScanBarcode = scanBarcode;
                        frm.payResult = payResult;
                        frm.isFastVipPay = isFastVipPay;
                        frm.fastVipInfo = fastVipInfo;
                        frm.OrgSheetNo = orgsheetNo;
                        frm.PosPay = payList;
                        frm.isPickUpOrder = isPickUpOrder;
                        frm.ChangeDetail = cPosDetail;
                        frm.totalAmt = this.totalAmt;
                        frm.isPrintInvoinceQrCode = isPrintInvoinceQrCode;//开发票 是否打印二维码
                        frm.vip_no_history = string.Empty;
                        frm.vipInfoDalneNia = vipinfo_DalneNia;
                        frm.userId = userId;
                        // The last backed-up discount rate and type are passed in, so the dialog
                        // opens with the previous whole-order discount.
                        frm.disrebate = Alldisrebate;
                        frm.disType = AlldisType;
                        if (SysPara.Trade == PosTrade.Poison)
                        {
                            frm.poison = poison;
                        }
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            #region

                            // After a confirmed sale, the member number for points exchange is
                            // taken first from the loaded VIP, then from the label, then from the
                            // dialog's history number. The history number was set empty before
                            // opening, so it counts only if the dialog filled it.
                            if (sellWay == SellWay.SaleEntry)
                            {
                                string volCdNo = string.Empty;
                                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no))
                                    volCdNo = vipInfo.vip_no;
                                else if (!string.IsNullOrEmpty(lblVipNo.Text))
                                    volCdNo = lblVipNo.Text;
                                else if (!string.IsNullOrEmpty(frm.vip_no_history))
                                    volCdNo = frm.vip_no_history;
                                ShowIntegralForGiftForm(volCdNo);
                            }
                            ResetSale();
                            PayDisplay(frm.payDisplay);
                            #endregion
                        }
                        else
                        {
                            // On cancel, discounts the dialog wrote into the cart controls are
                            // undone by rebuilding them from tmpUserItemList and recomputing
                            // totals. The customer display is then refreshed and the fast-VIP scan
                            // state cleared.
                            if (sellWay == SellWay.SaleEntry || sellWay == SellWay.PickUpOrder)
                            {
                                RestoreUserItemList();
                                StatisTotal(true);
                            }
                            List<DisplayItemInfo> itemLsit = GetItemLst();
                            ShowDisplay.ShowDisplayItem(itemLsit, totalAmt.ToStringEx());
                            scanBarcode = string.Empty;
                            isFastVipPay = false;
                            fastVipInfo = new vip_infoResult();
                        }
                    }
                    // These two steps are reached only on the payment-dialog path, not after an
                    // early return.
                    isInDiscount = false;
                    SetNfcAmt(tmpAmt, true);
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
            finally
            {
                // This runs after every return, including early ones, so the form is raised and
                // activated again either way.
                if (SysPara.Instance.setupOpSet.IsMainTopMost)
                    this.TopMost = true;
                SetActivate();
            }
        }
        /// <summary>
        /// 发送消息到视频
        /// </summary>
        /// <param name="msg"></param>
        private static void SendMsgToVideo(LogType logType, string msg)
        {
            // Nothing is sent unless video is enabled. The message is centred to width 40 and sent
            // with the log type's integer value as the code.
            if (!SysPara.Instance.setupVideoSet.IsVideo)
                return;
            DJVideo djvideo = new DJVideo();
            msg = djvideo.PaddingCenter(msg, 40);
            List<string> msgList = new List<string>();
            msgList.Add(msg);
            djvideo.SendVideoMsg(string.Format("{0}", (int)logType), msgList);
        }

        /// <summary>
        /// Shown after a sale only when a member number is given and automatic points exchange is
        /// on. The member is looked up, its points are sent as pos_gift.num in a dataexchange18
        /// request, and FrmSoreExchange opens only if at least one gift comes back. Each failed
        /// step returns silently.
        /// </summary>
        private static void ShowIntegralForGiftForm(string vipNo)
        {
            if (string.IsNullOrWhiteSpace(vipNo)) return;
            if (!SysPara.Instance.setupOpSet.IsAutoShowSoreExchange) return;
            BizVipInfo bllVipInfo = new BizVipInfo();
            SechParam sParam = new SechParam();
            sParam.querType = "vip_no";
            sParam.querValue = vipNo;

            // Only the first member in the returned list supplies the points.
            var r_2 = bllVipInfo.Select(sParam);
            List<vip_infoResult> _vipInfo = new List<vip_infoResult>();
            if (r_2.bResult && r_2.oResult != null)
            {
                _vipInfo = JsonHelp.ToObject<List<vip_infoResult>>(r_2.oResult.ToStringEx());
            }
            if (_vipInfo == null || _vipInfo.Count == 0) return;
            pos_gift gift = new pos_gift();
            gift.softid = SysPara.softid;
            gift.num = _vipInfo[0].vip_integral;
            string str = JsonHelp.ToString(gift);
            // The JSON body is passed through IOEDString.Request with the first eight characters
            // of SysPara.Key, and the MD5 of that result is sent with it.
            str = IOEDString.Request(str, SysPara.Key.Substring(0, 8));
            string md5 = HashEncode.GetMD5(str);
            var r = PosProxy.NetRequest(Condition.dataexchange18, str, md5, SysPara.Key);

            if (!r.bResult) return;
            // The outer reply wraps a second Result, and its oResult holds the gift list.
            var jsonResult = JsonHelp.ToObject<Result>(r.oResult.ToStringEx());
            if (!jsonResult.bResult) return;
            List<pos_gift> giftList = JsonHelp.ToObject<List<pos_gift>>(jsonResult.oResult.ToStringEx());
            if (giftList != null && giftList.Count > 0)
            {
                using (FrmSoreExchange frm = new FrmSoreExchange(vipNo))
                {
                    frm.TopMost = true;
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 恢复商品条目
        /// </summary>
        private void RestoreUserItemList()
        {
            // The panel is rebuilt in reverse list order. With three entries, pass 0 adds entry 2
            // with Order 3, pass 1 adds entry 1 with Order 2, and pass 2 adds entry 0 with Order
            // 1.
            pnlSaleDetail.Controls.Clear();
            for (int i = 0; i < tmpUserItemList.Count; i++)
            {
                var item = tmpUserItemList[tmpUserItemList.Count - i - 1];
                item.Order = tmpUserItemList.Count - i;
                // Checked is set on tmpUserItemList[i], not on item, so only the last list entry
                // ends up checked.
                if (tmpUserItemList.Count - 1 == i)
                {
                    tmpUserItemList[i].Checked = true;
                }
                else
                {
                    tmpUserItemList[i].Checked = false;
                }
                this.ShowCartItemSubNo(item);
                pnlSaleDetail.Controls.Add(item);
            }
            // Paging shows only when rows of paenEx.Height, one per item, are taller in total than
            // the panel.
            if (tmpUserItemList.Count * paenEx.Height > pnlSaleDetail.Height)
            {
                this.pnlPage.Visible = true;
            }
            else
            {
                this.pnlPage.Visible = false;
            }
            //绑定的列表也刷新
            listUserItem.Clear();
            // The bound list is replaced with the same entries in tmpUserItemList order.
            listUserItem.AddRange(tmpUserItemList);
        }

        /// <summary>
        /// 校验营业员
        /// </summary>
        /// <returns></returns>
        bool CheckSaleMan()
        {
            // The forbid setting wins over must-input. If must-input and per-item selection are
            // both "1", at least one detail line needs a sale_man, and then no order-level
            // salesperson is asked for. With only must-input set, an empty saleMan opens the
            // picker once and fails if it is still empty.
            string IsMustInputSaleNo = BizSystem.GetValue(SysIds.PosMustInputSaleNo, false);//必须投营业员号
            string IsMustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);//禁止营业员号
            string IsMustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem, false);//逐项选择营业员
            if (IsMustInputItemNo == "1")//两个同时存在取IsMustInputItemNo禁止营业员号
            {
                IsMustInputSaleNo = "0";
            }
            else if (IsMustInputSaleNo == "1" && IsMustInputToItem == "1")
            {
                List<pos_detail> saleDetail = GetSaleDetail();
                if (saleDetail.All(x => string.IsNullOrWhiteSpace(x.sale_man)))
                {
                    MessageBoxEx.Show(this, "没有任何商品选择营业员！");
                    return false;
                }
                IsMustInputSaleNo = "0";
            }
            if (IsMustInputSaleNo == "1")
            {
                if (string.IsNullOrEmpty(saleMan))
                {
                    ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                    if (string.IsNullOrEmpty(saleMan))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Only sale entry is checked. A total of zero or less passes unless IsMoneyZero is exactly
        /// "0"; for example, a total of 0 with "1" passes, and with "0" it is blocked with a
        /// message.
        /// </summary>
        bool CheckSaleAmt(SellWay sellWay, decimal payable)
        {
            if (!(sellWay == SellWay.SaleEntry))
                return true;
            if (payable > decimal.Zero)
                return true;
            if (BizSystem.GetValue(SysIds.IsMoneyZero, false) != "0")
                return true;
            {
                lblMsg.Text = "销售金额大于0元才能结算！";
                MessageBoxEx.Show(this, "销售金额大于0元才能结算！");
                return false;
            }
        }

        /// <summary>
        /// Only pick-up orders with existing pays are checked. If the summed pay_amt exceeds
        /// payable the order is blocked: pays of 120 against 100 fail, and 100 against 100 pass.
        /// </summary>
        bool CheckPickUpAmt(SellWay sellWay, List<pos_pay> payList, decimal payable)
        {
            if (sellWay != SellWay.PickUpOrder)
                return true;
            if (payList == null || !payList.Any())
                return true;
            decimal pickUpAmt = Utils.ToDecimal(payList.Sum(t => t.pay_amt));
            if (pickUpAmt > payable)
            {
                MessageBoxEx.Show("提货单金额低于订货金额,请确认！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取二维码支付openId
        /// </summary>
        private void VpaySetVip()
        {
            // Resolves a member from a scanned pay code: the code is turned into a buyer id, the
            // id into a member number, and that number into full member details loaded through
            // frm_GetVipNo. Any missing result stops quietly, and exceptions are only logged.
            try
            {
                string IsBWPayVIP = BizSystem.GetValue(SysIds.IsBWPayVIP, false);//支付获取会员信息
                var hqpay = BizSystem.GetValue(SysIds.IsPayHq, false) == "1";//总部支付参数
                string IsScanPay = string.Empty;//支付方式开关
                // With local pay enabled, the scan-pay switch comes from the branch value;
                // otherwise it is the system value, read with the headquarters flag.
                if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                    IsScanPay = BizSystem.GetBranchValueNew("IsScanPay_Local");
                else
                    IsScanPay = BizSystem.GetValue(SysIds.IsScanPay, hqpay);
                //支付获取会员信息
                if (!string.IsNullOrWhiteSpace(scanBarcode) && IsBWPayVIP == "1" && SysPara.Net
                    && !SysPara.IsFastPay && IsScanPay == "1" && BizCommon.GetPosPayWayIsUse(((int)PayWay.VWXOPENID).ToStringEx()))
                {
                    BizVipInfo bizVipInfo = new BizVipInfo();
                    SetupPayInfo vpayInfo = SysPara.VPayInfo;
                    //第二步获取openid
                    VPayController _VPayController = new VPayController();
                    var vPayParam = new VPayParam(0);
                    vPayParam.qRCode = scanBarcode;
                    var result = _VPayController.GetVWXOpenId(vPayParam, vpayInfo.bwPayVer);
                    if (result == null || result.ret_code != "1" || string.IsNullOrWhiteSpace(result.buyer_id))
                        return;
                    //获取会员卡号
                    var r = bizVipInfo.SelectVpayVip(result.buyer_id);
                    if (r == null || !r.bResult) return;
                    var json = r.oResult.ToStringEx();
                    if (string.IsNullOrWhiteSpace(json)) return;
                    var _vipInfo = JsonHelp.ToObject<List<vip_infoResult>>(json);
                    //第三步获取详细
                    var sParam = new SechParam()
                    {
                        softid = SysPara.softid,
                        querType = "vipNoEqual",
                        querValue = _vipInfo[0].vip_no
                    };
                    var r_2 = bizVipInfo.Select(sParam);
                    if (r_2 == null || !r_2.bResult) return;
                    var json_2 = r_2.oResult.ToStringEx();
                    if (string.IsNullOrWhiteSpace(json_2)) return;
                    var _vipInfo_2 = JsonHelp.ToObject<List<vip_infoResult>>(json_2);
                    if (_vipInfo_2 == null || !_vipInfo_2.Any()) return;
                    //加载会员信息
                    frm_GetVipNo(_vipInfo_2[0]);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }

        /// <summary>
        /// 获取会实付金额 商品条码方式！
        /// </summary>
        /// <returns></returns>
        decimal GetPayable()
        {
            // Sums sale_amt over lines whose itemcs_flag is not "1", whose amount is not zero and
            // whose zk_flag is "1".
            List<UserItem> items = pnlSaleDetail.Controls.OfType<UserItem>().Where(x => x.itemInfo.itemcs_flag != "1" && x.sale_amt != decimal.Zero
            && x.itemInfo.zk_flag == "1"
            ).ToList();//实收金额 减去会员折扣 与积分
            string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);//允许手工调价格的商品可打折
            // With IsMoreDiscount "1", lines whose sale_prc is below org_prc drop out. For lines
            // of 10 (at original price) and 8 (cut from 10), payable is 10 with the setting and 18
            // without it.
            if (IsMoreDiscount == "1")
            {
                items = items.ToList().Where(x => x.sale_prc >= x.org_prc).ToList();//实收金额 减去会员折扣 与积分(不含调高价格商品)
            }
            decimal payable = items.Sum(x => x.sale_amt);
            return payable;
        }

        /// <summary>
        /// 修改商品折扣金额（整单折扣金额）
        /// </summary>
        FrmPayNew.DiscountItemInfo frmPay_ItemDiscount(DisType disType, decimal disrebate, List<OrderItemControl> _ItemControl, bool bakDis = false)
        {
            // Applies the discount chosen in FrmPayNew to every eligible cart line, spreads a
            // YHAmt amount across the lines, or corrects rounding for a Price discount. It then
            // recomputes totals and returns the new details and total to the dialog. bakDis also
            // keeps the rate and type for the next checkout.
            if (bakDis)
            {
                Alldisrebate = disrebate;
                AlldisType = disType;
            }
            string IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount, false);//允许手工调价格的商品可打折
            //还原原价
            foreach (UserItem userItem in pnlSaleDetail.Controls.OfType<UserItem>())
            {
                var org_prc = userItem.org_prc;
                var sale_prc = userItem.sale_prc;
                // Lines with itemcs_flag "1", lines with a zk_barcode, and zero-amount gift lines
                // not marked "31" are never repriced.
                if (userItem.itemInfo.itemcs_flag == "1")
                {
                    continue;
                }
                if (Utils.ToStringEx(userItem.zk_barcode,true) != "")
                {
                    continue;
                }

                if (userItem.sale_amt == decimal.Zero && userItem.IsItemGive && userItem.SpecType != "31")
                {
                    continue;
                }

                // For an active discount, lines already priced below the original are skipped when
                // IsMoreDiscount is "1".
                if (disType != DisType.CancelDis && disType != DisType.None)
                {
                    if (sale_prc < org_prc)
                    {
                        if (IsMoreDiscount == "1")
                        {
                            continue;
                        }
                    }
                }

                if (userItem.itemInfo.zk_flag == "1")
                {
                    // Cancel reprices the line from BizPrice.GetSalePrice and removes memo parts
                    // starting with "整单打折" or "本条优惠"; for example "A,整单打折,B" becomes "A,B". The
                    // "31" mark is then cleared.
                    if (disType == DisType.CancelDis)
                    {
                        SalePriceRet salePriceRet = new SalePriceRet();
                        salePriceRet = BizPrice.GetSalePrice(userItem.itemInfo, sheetNo, userItem.unit_type, vipType, isIntegral, decimal.Zero, vipInfo);
                        decimal price = Utils.ToDecimal(salePriceRet.Price);
                        BizPrice.ChangePrice(userItem, price);
                        //只能删除该条目的整单打折
                        string item_demo = string.IsNullOrEmpty(userItem.item_demo) ? "" : userItem.item_demo.Trim();

                        if (item_demo != "" && item_demo.Contains("整单打折"))
                        {
                            List<string> item_demoList = new List<string>();
                            List<string> tmp_item_demoList = item_demo.Split(',').ToList();
                            foreach (var m in tmp_item_demoList)
                            {
                                if (!m.StartsWith("整单打折") && !m.StartsWith("本条优惠"))
                                {
                                    item_demoList.Add(m);
                                }
                            }
                            item_demo = string.Join(",", item_demoList);
                        }
                        userItem.item_demo = item_demo;
                        if (userItem.SpecType == "31")
                            userItem.SpecType = "";
                    }
                    else if (disType == DisType.None)
                    {
                        if (IsMoreDiscount == "2" && sellWay == SellWay.SaleEntry)//允许手工调价格的商品可打五2折
                            BizPrice.ChangePrice(userItem, userItem.org_prc);
                        else
                            BizPrice.ChangePrice(userItem, userItem.sale_prc);
                    }
                    else if (disType == DisType.Price)
                    {
                        BizPrice.ChangePrice(userItem, userItem.sale_prc * disrebate);
                    }
                    else if (disType != DisType.YHAmt)
                    {
                        if (IsMoreDiscount == "2" && sellWay == SellWay.SaleEntry)//允许手工调价格的商品可打五2折
                            BizPrice.ChangePrice(userItem, userItem.org_prc * disrebate);
                        else
                            BizPrice.ChangePrice(userItem, userItem.sale_prc * disrebate);
                        userItem.SpecType = "31";
                    }
                    userItem.Update();
                }
            }
            var count = pnlSaleDetail.Controls.Count;
            // Only Price and YHAmt take an amount, from FrmPayNew.disAmtNew; other types leave
            // disAmt at zero.
            decimal disAmt = disType == DisType.Price ? FrmPayNew.disAmtNew : decimal.Zero;
            if (disType == DisType.YHAmt)
            {
                disAmt = FrmPayNew.disAmtNew;
            }
            decimal total_amt = 0;
            UserItem lastItem = null;
            //分摊
            if (disType == DisType.YHAmt)
            {
                // Zero-amount lines take part only when marked "31".
                List<UserItem> items = (from UserItem userItem in pnlSaleDetail.Controls.OfType<UserItem>()
                                        where userItem.itemInfo.itemcs_flag != "1"
                                              && !(userItem.sale_amt == decimal.Zero && userItem.SpecType != "31")
                                              && userItem.itemInfo.zk_flag == "1"
                                        select userItem).ToList();//实收金额 会员折扣 与积分
                decimal sumAmt = items.Sum(p => p.sale_amt);//插入会员折扣 与积分
                var q_disAmt = disAmt;
                if (sumAmt != decimal.Zero)
                {
                    // A discount equal to the eligible total sets every line to zero.
                    if (disAmt == sumAmt)
                    {
                        foreach (var item in items)
                        {
                            GetMemo(item, q_disAmt, item.sale_amt);
                            item.sale_amt = decimal.Zero;
                            item.Update();
                        }
                    }
                    else
                    {
                        // Each line's share is sale_amt × disAmt / sumAmt, formatted to two
                        // decimals, and disAmt keeps the rounding leftover. For lines of 10, 10
                        // and 10 with a discount of 10, each share is 3.33 and 0.01 is left over.
                        decimal disPec = disAmt / sumAmt;
                        List<decimal> discountAmt = new List<decimal>();
                        foreach (var item in items)
                        {
                            decimal i_discountAmt = item.sale_amt * disPec;
                            i_discountAmt = Utils.ToDecimal(i_discountAmt.ToStringAmtEx(2));
                            discountAmt.Add(i_discountAmt);
                            disAmt -= i_discountAmt;
                        }

                        // A negative leftover is taken off shares from the first line on. For
                        // lines of 1, 1 and 1 with a discount of 2, the shares are 0.67 each and
                        // the leftover is -0.01. The first share becomes 0.66, and disAmt reaches
                        // zero for the branch below.
                        if (disAmt < 0) //修改整数
                        {
                            for (int i = 0; i < discountAmt.Count; i++)
                            {
                                if (disAmt < 0)
                                {
                                    if (discountAmt[i] + disAmt >= 0)
                                    {
                                        discountAmt[i] = discountAmt[i] + disAmt;
                                        disAmt = 0;
                                        break;
                                    }
                                    else if (discountAmt[i] + disAmt < 0)
                                    {
                                        disAmt = disAmt + discountAmt[i];
                                        discountAmt[i] = 0;
                                    }
                                }
                            }
                        }

                        //打折修改尾巴
                        if (disAmt > 0)//修改尾巴
                        {
                            // A positive leftover goes to the first lines that have room left
                            // after their share. In the 10, 10, 10 example the first line takes
                            // 3.34 and ends at 6.66, and the others take 3.33. A line that cannot
                            // hold the full leftover drops to zero and the rest carries on.
                            var q_disAmt2 = disAmt;
                            int j = 0;
                            foreach (var item in items)
                            {
                                decimal i_discountAmt = discountAmt[j];
                                if (q_disAmt2 > 0)
                                {
                                    // When a line's remaining amount is at least q_disAmt2,
                                    // the whole remainder is taken from that line.
                                    if (item.sale_amt - i_discountAmt >= q_disAmt2)
                                    {
                                        GetMemo(item, q_disAmt, i_discountAmt + q_disAmt2);
                                        item.sale_amt = item.sale_amt - i_discountAmt - q_disAmt2;
                                        q_disAmt2 = 0;
                                        item.Update();
                                    }
                                    else if (item.sale_amt - i_discountAmt < q_disAmt2)
                                    {
                                        if (item.sale_amt - i_discountAmt >= 0)
                                        {
                                            decimal j_discountAmt = item.sale_amt - i_discountAmt;
                                            GetMemo(item, q_disAmt, i_discountAmt + j_discountAmt);
                                            item.sale_amt = item.sale_amt - i_discountAmt - j_discountAmt;
                                            q_disAmt2 = q_disAmt2 - j_discountAmt;
                                            item.Update();
                                        }
                                    }
                                }
                                else if (q_disAmt2 == 0)
                                {
                                    GetMemo(item, q_disAmt, i_discountAmt);
                                    item.sale_amt = item.sale_amt - i_discountAmt;
                                    item.Update();
                                }

                                j = j + 1;

                            }
                        }
                        else if (disAmt == 0)
                        {
                            // With no leftover, each line simply loses its own share.
                            var j = 0;
                            foreach (var item in items)
                            {
                                decimal i_discountAmt = discountAmt[j];
                                item.sale_amt = item.sale_amt - i_discountAmt;
                                GetMemo(item, q_disAmt, i_discountAmt);
                                j = j + 1;
                                item.Update();
                            }
                        }
                    }
                }
                var detailList = GetSaleDetail();
                // tmpAmt is the new real total; Pay hands it to SetNfcAmt after the dialog closes.
                tmpAmt = detailList.Sum(p => Utils.ToDecimal(p.real_amt));
            }

            // For a Price discount, the sum of all rounded line amounts is compared with disAmt
            // and the difference goes to the last line. A sum of 99.99 against 100 adds 0.01.
            // count starts from every panel control, so lastItem is set only when all controls are
            // UserItem.
            if (disAmt != decimal.Zero && disType == DisType.Price && disrebate != decimal.One)
            {
                foreach (UserItem userItem in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    count--;
                    total_amt += Utils.ToDecimal(userItem.sale_amt.ToStringAmtEx(2)); //修复找零 
                    if (count == 0)
                        lastItem = userItem;
                }
                if (count == 0 && lastItem != null)
                {
                    if (total_amt < disAmt)
                        lastItem.sale_amt += Math.Abs(total_amt - disAmt);
                    else
                        lastItem.sale_amt -= Math.Abs(total_amt - disAmt);//开单品票差异
                    lastItem.Update();
                }
            }
            //计算合计
            StatisTotal(true);
            FrmPayNew.DiscountItemInfo itemInfo = new FrmPayNew.DiscountItemInfo()
            {
                details = GetSaleDetail(),
                disPay = Utils.ToDecimal(uTotalAmt.sale_amt),
                disType = disType
            };
            return itemInfo;
        }
    }
}
