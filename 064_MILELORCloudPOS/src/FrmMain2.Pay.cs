/*
 * Runs settlement for the current sale on the main form. Pay checks the sale, salesperson,
 * poison-ID and permission rules, and applies any scan-pay member binding and gift or price rules.
 * It then opens the pre-order dialog or the payment dialog, and afterwards either resets the sale
 * or rebuilds the grid from tmpUserItem. SetSheetSaleManEx, GetSaleMan and SetSheetSaleMan fill
 * the cached saleManInfo field and write the salesperson into grid rows. VpaySetVip binds a member
 * from the scanned pay code. GetPayable sums the discountable amount handed to the payment dialog
 * as disPayable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Pay.Model;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using WindowsInput.Native;
using WindowsInput;



namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region 变量

        /// <summary>
        /// 销售员
        /// </summary>
        private SaleManInfo saleManInfo;

        #endregion

        #region  接口
        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="payResult"></param>
        private void Pay(PayResultNew payResult)
        {
            //获取用户权限
            bool authZone = false;

            // The finally block restores TopMost and reactivates the form on every exit, including
            // the many early returns and any exception. Exceptions are only logged, so the caller
            // never sees a failure.
            try
            {
                //同时只支持一笔支付
                lock (lockPay)
                {
                    // The flag stays true while settlement runs. It is cleared only at the end of
                    // the lock block or after a confirmed pre-order, so each early return below
                    // leaves it true and skips the NFC amount restore.
                    isClearNfc = true;
                    // With no sale lines there is nothing to settle, so the scan box is cleared to
                    // drop any pending input before returning.
                    if (!isSale())
                    {
                        MessageBoxEx.Show(this, "请先销售再结算！");
                        this.txtBarcode.Text = string.Empty;
                        return;
                    }

                    //先检查是否为有效的结算信息
                    if (!this.IsValidPay())
                        return;

                    // This is a snapshot of the grid lines. It is taken again after a salesperson
                    // is assigned, because SetSheetSaleManEx writes sale_man into the grid cells.
                    var saleDetail = GetSaleDetail();

                    // The three settings decide whether a sheet-level salesperson prompt is
                    // needed. If per-item salesperson entry is "1", the sheet prompt is turned
                    // off. If both sheet and per-item matching are "1", at least one line must
                    // already carry a sale_man, and then the sheet prompt is also turned off.
                    // Example: three lines, none with sale_man, gives the message and no
                    // settlement.
                    string IsPosMustInputSaleNo = BizSystem.GetValue(SysIds.PosMustInputSaleNo);
                    string mustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                    string isPosMustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem);
                    //导购优先
                    if (mustInputItemNo == "1")
                        IsPosMustInputSaleNo = "0";
                    else if (IsPosMustInputSaleNo == "1" && isPosMustInputToItem == "1")//导购对码
                    {
                        var cout = saleDetail.Count(x => !string.IsNullOrWhiteSpace(x.sale_man));
                        if (cout == 0)
                        {
                            MessageBoxEx.Show(this, "没有任何商品选择营业员！");
                            return;
                        }
                        IsPosMustInputSaleNo = "0";
                    }

                    // The prompt runs only while the sheet-level rule is still "1" and no
                    // salesperson is set. A false result, meaning permission denied or dialog
                    // cancelled, aborts settlement.
                    if (!string.IsNullOrEmpty(IsPosMustInputSaleNo) && IsPosMustInputSaleNo == "1" && string.IsNullOrEmpty(saleMan))
                    {
                        if (!this.SetSheetSaleManEx())
                            return;
                        saleDetail = GetSaleDetail();
                    }

                    //是否有毒品->必须选择身份证号->只有零售/预订单才会验证
                    if ((sellWay == SellWay.SaleNew || sellWay == SellWay.SaleOrder) && (SysPara.Trade == PosTrade.Chemist && poisonQty > 0M) && poison == null)
                    {
                        //显示毒品的弹窗确认
                        this.ShowMoreFrm(ChildrenFrm.FrmIdCheck);
                        //如果没有毒品的数据 则不能进行结算
                        if (poison == null)
                        {
                            // The ID dialog is expected to fill poison. If it is still null
                            // afterwards, settlement stops without a message.
                            return;
                        }
                    }

                    //结算权限
                    authZone = AuthOper.Authorized("A1", string.Empty, string.Empty);
                    // A false result ends settlement with no message from this method.
                    if (!authZone)
                    {
                        return;
                    }

                    // isG chooses the scope used to read the scan-pay switch. Branch "0000" always
                    // reads with true. Any other branch uses the IsPayHq setting, so "1" gives
                    // true and anything else gives false.
                    string isScanPayVip = BizSystem.GetValue(SysIds.IsBWPayVIP);
                    bool isG = false;
                    if (SysPara.BranchNo == "0000")
                    {
                        isG = true;
                    }
                    else
                        isG = BizSystem.GetValue(SysIds.IsPayHq) == "1";

                    string isScanPay = "";
                    // When the local pay option is set, the branch-level key is read instead, and
                    // isG is ignored.
                    if (SysPara.Instance.setupOpSet.IsUseBwPayLocal) isScanPay = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
                    else isScanPay = BizSystem.GetValue(SysIds.IsScanPay, isG);

                    // The controller is queried on each settlement only while the flag is false;
                    // once it is true this block is skipped. The flag feeds the scan-pay member
                    // binding just below, which runs only when fast pay is off, the network is up,
                    // and the scanned code, both settings and pay way "502" are present.
                    if (!SysPara.IsFastPay)
                    {
                        var controller = new VPayController();
                        SysPara.IsFastPay = controller.IsScanfastVisible("35");
                    }

                    //扫码支付绑定会员进行销售
                    if (!string.IsNullOrWhiteSpace(scanBarcode) && isScanPayVip == "1" && SysPara.Net && !SysPara.IsFastPay && isScanPay == "1" && BizCommon.GetPosPayWayIsUse("502"))
                    {
                        //只销售 结算之前才会执行
                        this.VpaySetVip();
                    }


                    //零售单 结算之前执行自动赠品的相关规则
                    if (sellWay == SellWay.SaleNew || sellWay == SellWay.SaleOrder)
                    {
                        // Setting "1" uses the newer whole-order price recalculation. Otherwise
                        // the older path runs: special-order gifts, then the buy-more-get-more
                        // rules.
                        if (BizSystem.GetValue(SysIds.PosSaleNewWay, false) == "1")
                        {
                            OrderRecalculatePrice();
                        }
                        else
                        {
                            SpecOrderGive();


                            #region 新版多买增送不上，关闭老版多买增加
                            // The rules are loaded for the member's type. With no member the key
                            // passed is null.
                            BizSalePriceInstance.Instance.LoadSaleMoreAddList(vipInfo?.viptype_no);

                            //这里是自动多买增送优惠
                            var payList = GetResultPayList();
                            // The pay list is updated only when the buy-more rules produced
                            // entries; an empty result leaves it untouched.
                            if (payList.Any())
                            {
                                UpdatePayList(payList);
                            }
                            #endregion

                        }

                    }
                    // The payable amount is parsed from the totals text. It is used by the zero
                    // check and the pre-order check, and handed to both dialogs.
                    var payable = MILELOR.Utility.Utils.ToDecimal(uTotalAmt.sale_amt);

                    //零售0金额不允许结算
                    if (sellWay == SellWay.SaleNew && payable <= 0)
                    {
                        // Only new sales are blocked, and only when IsMoneyZero is exactly "0".
                        // Example: payable 0 with "0" is refused; with "1" or unset it proceeds.
                        // Order pickups are not checked here.
                        if (BizSystem.GetValue(SysIds.IsMoneyZero) == "0")
                        {
                            MessageBoxEx.Show(this, "销售金额大于0元才能结算！");
                            return;
                        }
                    }

                    // The operation is logged before any dialog opens, so a cancelled payment
                    // still leaves this record. The same code 56 is reused as the video message
                    // type.
                    BizLog.AddLog(new pos_log()
                    {
                        sheet_no = this.sheetNo,
                        oper_txt = "结算(键盘模式)",
                        oper_type = Utils.ToStringEx(56)
                    });

                    //视频叠加显示
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        DJVideo video = new DJVideo();
                        string videoMsg = "结算,单号:" + this.sheetNo;
                        // The message is centred to a width of 40 characters for the overlay.
                        videoMsg = video.PaddingCenter(videoMsg, 40);
                        List<string> videoLstMsg = new List<string>();
                        videoLstMsg.Add(videoMsg);
                        video.SendVideoMsg(Utils.ToStringEx(56), videoLstMsg);
                    }

                    //订货
                    if (sellWay == SellWay.SaleNew2)
                    {
                        // Pre-orders never reach FrmPayNew. They settle in FrmOrderGoods and always
                        // return. The sale is reset only on OK.
                        using (FrmOrderGoods frm = new FrmOrderGoods(vipInfo, payList, _master))
                        {
                            // The pre-order dialog receives ydSheetNo rather than sheetNo. The
                            // method returns whatever the result. Only OK clears the NFC flag and
                            // resets the sale; on cancel the lines stay, and the end-of-lock NFC
                            // restore is skipped.
                            frm.SaleDetail = GetSaleDetail();
                            frm.payable = payable;
                            frm.SheetNo = this.ydSheetNo;
                            frm.ReMark = strReMark;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                isClearNfc = false;
                                this.ResetSale(0);
                            }
                        }

                        return;
                    }
                    //如果付款金额<订货金额
                    if (sellWay == SellWay.SaleOrder)
                    {
                        //取相对应订货的支付金额
                        if (payList != null && payList.Count > 0)
                        {
                            // The amount already paid on the order is compared with the pickup
                            // total. Example: 100 paid on the order and a pickup worth 80 is
                            // refused. With no pay entries the check is skipped.
                            decimal ydPayAmt = payList.Sum(t => t.pay_amt).ToDecimal();
                            //判断付款金额<订货金额
                            if (ydPayAmt > payable)
                            {
                                MessageBoxEx.Show("提货单金额低于订货金额,请确认！");
                                return;
                            }
                        }
                    }


                    // The NFC amount is held at 0 while the payment dialog is open, and set back
                    // to tmpAmt after it closes.
                    SetNfcAmt(0);

                    using (FrmPayNew frm = new FrmPayNew(sellWay, vipInfo))
                    {
                        // Both handlers let the payment dialog call back into this form for item
                        // discounts and the QYJ action. The form is disposed when the using block
                        // ends.
                        frm.ItemDiscount += new FrmPayNew.ItemDiscounteEventHandle(frm_ItemDiscount);
                        frm.Qyj += new FrmPayNew.QYJEventHandle(frmPay_SetQWJ);
                        if (_master != null)
                        {
                            frm.pos_memo = _master.pos_memo;
                            frm.pos_frm = _master.pos_frm;
                        }
                        // The detail is re-read because the gift and price rules above may have
                        // changed the grid since the first snapshot.
                        frm.SaleDetail = GetSaleDetail();

                        frm.payable = payable;
                        // payable is the full sale amount, while disPayable is only the part that
                        // discounts may apply to; see GetPayable.
                        frm.disPayable = GetPayable();
                        frm.SheetNo = this.sheetNo;
                        frm.VipNo = lblVipNo.Text;
                        frm.ReMark = strReMark;
                        frm.ScanBarcode = scanBarcode;
                        frm.payResult = payResult;//扫码快速支付结果
                        frm.isFastVipPay = isFastVipPay;//是否是扫码快速支付
                        frm.fastVipInfo = fastVipInfo;//扫码快速支付会员
                        frm.vipInfoDalneNia = vipinfo_DalneNia;//爱客会员信息
                        frm.userId = userId;//爱客用户ID
                        frm.OrgSheetNo = orgsheetNo;//原始单号
                        frm.PosPay = payList;//记录订货的支付数据
                        frm.isPickUpOrder = isPickUpOrder;//是否订货转入销售单
                        frm.ChangeDetail = cPosDetail;//订货转入销售的商品..
                        frm.totalAmt = totalAmt;
                        frm.isPrintInvoinceQrCode = isPrintInvoinceQrCode;//销售后开发票二维码
                        // The field starts empty and is read back after OK as the last source for
                        // the member number.
                        frm.vip_no_history = string.Empty;
                        frm.disrebate = Alldisrebate;
                        frm.disType = AlldisType;

                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // The previous-sale labels are filled from the current totals and the
                            // dialog's change amount before ResetSale clears them.
                            lblPreQnty.Text = lblQty.Text;
                            lblPrePayable.Text = uTotalAmt.sale_amt;
                            lblPrePay.Text = frm.zhaol.ToStringEx();

                            //支付完成根据是否传会员卡号，若传过之后显示会员兑换窗体，反之不显示
                            if (sellWay == SellWay.SaleNew)
                            {
                                // The member number is taken in this order: loaded member, then
                                // the member label, then the number the payment dialog recorded.
                                // The first non-empty one wins.
                                string vipCardNo = string.Empty;
                                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no))
                                    vipCardNo = vipInfo.vip_no;
                                else if (!string.IsNullOrEmpty(lblVipNo.Text))
                                    vipCardNo = lblVipNo.Text;
                                else if (!string.IsNullOrEmpty(frm.vip_no_history))
                                    vipCardNo = frm.vip_no_history;
                                // The exchange lookup runs only when a member number was found and
                                // auto-show is enabled. Any failure along the way simply skips the
                                // window.
                                if (!string.IsNullOrWhiteSpace(vipCardNo) && SysPara.Instance.setupOpSet.IsAutoShowSoreExchange)
                                {
                                    BizVipInfo biz = new BizVipInfo();
                                    SechParam p = new SechParam();
                                    p.querType = "vip_no";
                                    p.querValue = vipCardNo;
                                    Result resultHis = biz.Select(p);
                                    List<vip_infoResult> listvipInfo = new List<vip_infoResult>();
                                    // oResult is turned into a string and parsed as a member list.
                                    // If the lookup fails, the list stays empty and nothing
                                    // follows.
                                    if (resultHis.bResult && resultHis.oResult != null)
                                    {
                                        listvipInfo = Utils.ToStringEx(resultHis.oResult).ToObject<List<vip_infoResult>>();
                                    }

                                    if (listvipInfo != null && listvipInfo.Count > 0)
                                    {
                                        pos_gift giftModel = new pos_gift();
                                        giftModel.softid = SysPara.softid;
                                        // The request carries the soft ID and the integral of the
                                        // first matching member record. It is signed with an MD5
                                        // of the encrypted payload.
                                        giftModel.num = listvipInfo[0].vip_integral;
                                        string mewJson = JsonHelp.ToString(giftModel);
                                        //substring（0，8）是对称加密rijndael密码，与外网共同商定
                                        string reqData = IOEDString.Request(mewJson, SysPara.Key.Substring(0, 8));

                                        //获取数据签名

                                        string sign = HashEncode.GetMD5(reqData);


                                        //调用接口，默认为0，
                                        Result resHis = PosProxy.NetRequest(Condition.可兑换礼品列表, reqData, sign, SysPara.Key);
                                        // The reply is nested: the outer Result covers the
                                        // request, and its oResult is itself a serialized Result
                                        // whose oResult holds the gift list.
                                        if (resHis.bResult)
                                        {
                                            //获取接口返回结果
                                            Result result = Utils.ToStringEx(resHis.oResult).ToObject<Result>();
                                            if (result.bResult)
                                            {
                                                List<pos_gift> lstpos_gift = Utils.ToStringEx(result.oResult).ToObject<List<pos_gift>>();
                                                // The exchange window opens only when at least one
                                                // gift is returned. TopMost keeps it above the main
                                                // form.
                                                if (lstpos_gift != null && lstpos_gift.Count > 0)
                                                {
                                                    using (FrmSoreExchange frmSoreExchange = new FrmSoreExchange(vipCardNo))
                                                    {
                                                        frmSoreExchange.TopMost = true;
                                                        frmSoreExchange.ShowDialog();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                            // The sale is reset before the customer display gets the payment
                            // summary, so the display shows the finished payment rather than the
                            // old lines.
                            this.ResetSale(0);
                            this.PayDisplay(frm.payDisplay);//显示客显
                        }
                        else
                        {
                            // On cancel, the scan-pay barcode and fast-pay member are cleared, so
                            // the next settlement does not reuse them.
                            scanBarcode = string.Empty;
                            isFastVipPay = false;
                            fastVipInfo = new vip_infoResult();

                            //恢复句柄
                            if (dgvSaleDetail.Rows.Count > 0 && (sellWay == SellWay.SaleNew || sellWay == SellWay.SaleOrder))
                            {
                                // The grid is rebuilt from tmpUserItem sorted by Order. It starts
                                // with 50 blank rows, and item n goes to row n-1. A row is added
                                // when the target row is the last one, so a blank row always
                                // follows the last item. Items without itemInfo are skipped
                                // without advancing flowId.
                                flowId = 1;
                                dgvSaleDetail.Rows.Clear();
                                dgvSaleDetail.Rows.Add(50);
                                dgvSaleDetail.Update();
                                tmpUserItem = tmpUserItem.OrderBy(t => t.Order).ToList();
                                foreach (var item in this.tmpUserItem)
                                {
                                    if (flowId >= dgvSaleDetail.Rows.Count)
                                    {
                                        dgvSaleDetail.Rows.Add();
                                    }
                                    var itemD = item.itemInfo;
                                    if (itemD != null)
                                    {
                                        var lblrowId = flowId - 1;
                                        CopyDgvData(lblrowId, null, itemD, item, item.power_id);
                                        // The label takes the first item's salesperson only when
                                        // the sheet-level prompt is not in force. Names over six
                                        // characters are cut, for example "ABCDEFGH" becomes
                                        // "ABCDEF...".
                                        if (flowId == 1 && IsPosMustInputSaleNo != "1")
                                            lblSaleMan.Text = item.SaleManName.Length > 6 ? item.SaleManName.Substring(0, 6) + "..." : item.SaleManName;
                                        flowId++;
                                    }
                                }
                                this.StatisTotal(true, false, true);
                            }

                            // The customer display is refreshed with the rebuilt item list and the
                            // unchanged payable amount.
                            var lstlastdy = GetItemLst();
                            //先更新客显重置
                            ShowDisplay.ShowDisplayItem(lstlastdy, payable.ToStringEx());
                        }
                    }
                    // This point is reached only when the lock block runs to its end. It clears
                    // the NFC flag and restores the amount set to 0 earlier.
                    isClearNfc = false;
                    SetNfcAmt(tmpAmt);
                }
            }
            catch (Exception ex)
            {
                // The error is only logged. The finally block below still restores the window
                // state.
                Log.WriteLog(this.GetType(), ex);
            }
            finally
            {
                // This runs on every exit path, so the main form regains focus after dialogs or
                // errors.
                if (SysPara.Instance.setupOpSet.IsMainTopMost)
                    this.TopMost = true;
                SetActivate();
            }
        }
        /// <summary>
        /// Returns null when permission "a8" is denied or the dialog is not confirmed. Otherwise it
        /// returns the number and name chosen in the dialog.
        /// </summary>
        private SaleManInfo GetSaleMan()
        {
            //获取用户权限
            bool authZone = AuthOper.Authorized("a8", string.Empty, string.Empty);
            if (!authZone)
            {
                return null;
            }
            using (FrmSaleMan frm = new FrmSaleMan(string.Empty, string.Empty))
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.TopMost = true;
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                return new SaleManInfo(frm.saleMan, frm.saleManName);
            }
        }

        /// <summary>
        /// 设置导购员（后续执行）
        /// </summary>
        /// <returns></returns>
        private bool SetSheetSaleManEx()
        {
            // The result is cached in saleManInfo. Once set, later calls reuse it without
            // prompting or reading saleMan again, and nothing in this method clears it. With a
            // known saleMan number, only the name is looked up and no dialog opens.
            if (saleManInfo == null)
            {
                if (string.IsNullOrEmpty(this.saleMan))
                {
                    saleManInfo = this.GetSaleMan();
                }
                else
                {
                    string saleManName = BizSysOper.GetSaleManName(saleMan);
                    saleManInfo = new SaleManInfo(saleMan, saleManName);
                }
            }

            // A null info leaves the form unchanged. The return value tells Pay whether a
            // salesperson is now known.
            SetSheetSaleMan(saleManInfo);
            return saleManInfo != null;
        }

        /// <summary>
        /// 设置导购员
        /// 同时设置在列表中
        /// </summary>
        /// <param name="salerInfo"></param>
        private void SetSheetSaleMan(SaleManInfo salerInfo)
        {
            // A null salesperson, as returned after a cancelled or denied prompt, changes nothing.
            if (salerInfo == null)
                return;
            this.lblSaleMan.Text = salerInfo.SaleManName;
            this.saleMan = salerInfo.SaleManNo;

            // Rows are filled in order until the first row whose bi_item is empty. The trailing
            // blank rows the grid keeps end the loop, and rows after such a gap are not updated.
            foreach (DataGridViewRow row in this.dgvSaleDetail.Rows)
            {
                if (row.Cells["bi_item"].Value == null)
                {
                    break;
                }

                row.Cells["sale_man"].Value = this.saleMan;
                row.Cells["sale_manname"].Value = salerInfo.SaleManName;
            }
        }

        /// <summary>
        /// 扫支付码绑定会员
        /// </summary>
        private void VpaySetVip()
        {
            // Any failure in the binding is logged and swallowed, so Pay continues settlement
            // without a member.
            try
            {
                //业务
                BizVipInfo bizVip = new BizVipInfo();

                //支付配置
                MILELOR.Cloud.POS.Model.SetupPayInfo payInfo = BizPay.GetPayInfo();

                //支付
                VpayBLL vpay = new VpayBLL();

                // The controller sends the request that resolves the scanned code to a buyer ID.
                var controller = new VPayController();

                //随机数
                Random rd = new Random();

                //传递的参数
                VPayParam aParam = new VPayParam(0);

                //软件ID 
                aParam.aSoftId = SysPara.softid.ToStringEx();

                //支付ID
                aParam.aVPayId = payInfo.bwPayNo;
                //支付ID
                Log.WriteDebug("payInfo.bwPayNo" + payInfo.bwPayNo);
                //客户端密钥
                aParam.aVPayKey = payInfo.bwPayPwd;

                //机构编码
                aParam.branchNo = SysPara.BranchNo;

                //机构名称
                aParam.branchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);

                //交款机号
                aParam.posNo = SysPara.Jh;

                //UI样式
                aParam.aUISkinName = "";

                //UI布局
                aParam.aUILayoutStyle = "";

                //自动绑定会员 
                aParam.orderNo = vpay.VpayGetPlatID() + GetVer() + payInfo.bwPayNo + SysPara.BranchNo + DateTime.Now.ToString("yyMMddHHmmss") + rd.Next(10000, 99999);

                //扫描条码
                aParam.qRCode = scanBarcode;

                // The operator fields and the trade code from GetVer go with the request; Type is
                // fixed at 0.
                aParam.operId = SysPara.operId;
                aParam.operName = SysPara.operName;
                aParam.item_id = GetVer();
                aParam.Type = 0;
                aParam.operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // The pay version from the payment setup is passed with the parameters.
                PayResultNew aResult = controller.GetVWXOpenId(aParam, payInfo.bwPayVer);

                // Binding continues only when ret_code is "1" and a buyer ID came back.
                if (aResult?.ret_code == "1" && !string.IsNullOrWhiteSpace(aResult?.buyer_id))
                {
                    Result r = bizVip.SelectVpayVip(aResult?.buyer_id);
                    // The follow-up runs when bResult is false and oResult still has content. Only
                    // the first record's vip_no is then used, for an exact-number member lookup.
                    if (!r.bResult && !string.IsNullOrWhiteSpace(Utils.ToStringEx(r.oResult)))
                    {
                        List<vip_infoResult> Memberdata = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(r.oResult));
                        SechParam c = new SechParam() { softid = SysPara.softid, querType = "vipNoEqual", querValue = Memberdata[0].vip_no };
                        Result v = bizVip.Select(c);

                        if (v != null && v.bResult && !string.IsNullOrWhiteSpace(v != null ? Utils.ToStringEx(v.oResult) : null))
                        {
                            List<vip_infoResult> infoResults = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(v.oResult));
                            // The first matching member fills the form through the same path used
                            // when a member number is entered.
                            if (infoResults != null && infoResults.Count > 0)
                            {
                                //填充会员信息
                                frm_GetVipNo(infoResults[0]);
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

        /// <summary>
        /// 扫支付码快速付款VUP转换
        /// </summary>
        /// <returns></returns>
        private static string GetVer()
        {
            // Only three trades map to a code; any other trade returns an empty string. In that
            // case VpaySetVip adds nothing to the order number and sends an empty item_id.
            string ver = string.Empty;
            switch (SysPara.Trade)
            {
                case PosTrade.Hardware:
                    ver = "35";
                    break;
                case PosTrade.Health:
                    ver = "33";
                    break;
                case PosTrade.Service:
                    ver = "34";
                    break;
            }
            return ver;
        }

        /// <summary>
        /// 可参与折扣的应付金额
        /// </summary>
        /// <returns></returns>
        private decimal GetPayable()
        {
            // The amount is the sum of sale_amt over rows with zk_flag "1". Empty rows,
            // non-discountable rows with itemcs_flag "1", and zero-amount rows are skipped.
            // Example: rows of 30 and 20, both zk_flag "1", where the 20 row's sale price 8 is
            // below its original price 10. With IsMoreDiscount "1" the result is 30; otherwise it
            // is 50.
            decimal Payable;
            Payable = 0;
            bi_item item = null;
            string m_IsMoreDiscount = BizSystem.GetValue(SysIds.IsMoreDiscount);
            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
            {

                item = (bi_item)row.Cells["bi_item"].Value;
                if (item == null)
                {
                    continue;
                }
                var org_price = Utils.ToDecimal(row.Cells["org_price"].Value);
                var sale_price = Utils.ToDecimal(row.Cells["sale_price"].Value);
                // The already-discounted check applies only when IsMoreDiscount is "1". With any
                // other value, marked-down rows still count.
                if (sale_price < org_price)
                {
                    if (m_IsMoreDiscount == "1")
                    {
                        continue;
                    }
                }

                if (item.itemcs_flag == "1")
                {
                    continue;
                }
                if (Utils.ToDecimal(row.Cells["sale_amt"].Value) == 0)
                {
                    continue;
                }
                if (item.zk_flag == "1")
                {
                    Payable += Utils.ToDecimal(row.Cells["sale_amt"].Value);
                }
            }
            return Payable;
        }


        /// <summary>
        /// 记录当前总的折扣率，支付方式添加会员积分折扣后就要重算，记录总折扣
        /// </summary>
        private decimal Alldisrebate { get; set; } = 100;
        /// <summary>
        /// 记录折扣方式
        /// </summary>
        private DisType AlldisType { get; set; } = DisType.None;
        #endregion
    }
}
