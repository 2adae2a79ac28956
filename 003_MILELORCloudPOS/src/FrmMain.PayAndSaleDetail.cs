/*
 * Runs checkout on the touch-screen sale screen and turns the sale panel's line controls into
 * detail records. The pay button handler runs inside a shared lock. It checks that lines exist,
 * enforces the clerk and authority settings, redoes promotion pricing, logs the action, and then
 * opens either the order-goods dialog or the payment dialog. The payment dialog calls back into
 * frm_ItemDiscount, which reprices lines on the panel and returns fresh details and the new total;
 * GetPayable supplies the discountable base. GetSaleDetail and GetDetailPC walk the panel's
 * UserItem controls and build detail and batch rows. On cancel, a copy of the lines taken before
 * promotions can be put back on the panel.
 */
#region
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
#endregion
namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 主页
    /// </summary>
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Settlement entry point. The whole body runs inside the lock on FrmMain.lockPay, so
        /// another caller on the same lock waits until this dialog flow ends. Early returns leave
        /// the panel untouched, and exceptions are caught at the bottom.
        /// </summary>
        private void bntPay_Click(object sender, EventArgs e)
        {
            try
            {
                lock (FrmMain.lockPay)
                {
                    // isListen is switched off before any check and is not set back in this
                    // method, so it stays false after every exit path.
                    isListen = false;

                    // Settlement is refused when isSale reports no sale; the message goes both to
                    // the status label and to a dialog.
                    if (!isSale())
                    {
                        this.lblMsg.Text = "请先销售再结算！";
                        MessageBoxEx.Show(this, "请先销售再结算！");
                        return;
                    }

                    // A false result from IsValidPay ends the click with no message from this
                    // method.
                    if (!IsValidPay())
                    {
                        return;
                    }
                    // Three settings decide whether a clerk must be chosen, each compared with the
                    // string "1": the whole-sheet clerk, the per-item clerk and the per-line
                    // clerk.
                    string posMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo"); //导购
                    string posMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo"); //商品
                    string IsMustInputToItem = BizSystem.GetValue("PosMustInputToItem"); //单行
                    // When per-item clerk input is on, the whole-sheet requirement is cleared, so
                    // the clerk dialog below is skipped and lines rely on their own clerk.
                    if (posMustInputItemNo == "1")
                    {
                        posMustInputSaleNo = "0";
                    }
                    else if (posMustInputSaleNo == "1" && IsMustInputToItem == "1")
                    {
                        // In per-line mode with a sheet clerk required, one detail row with a
                        // non-blank sale_man is enough, and the loop stops at the first one.
                        // Example: rows with sale_man "", "  ", "A" give i = 1 and settlement goes
                        // on; all blank rows give i = 0 and the click ends. The requirement is
                        // then cleared so the whole-sheet prompt is not shown as well.
                        var ldt = GetSaleDetail();
                        int i = 0;
                        foreach (var item in ldt)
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
                        posMustInputSaleNo = "0";
                    }
                    //配置1，必填营业员
                    if (!string.IsNullOrEmpty(posMustInputSaleNo) && posMustInputSaleNo == "1" && string.IsNullOrEmpty(saleMan))
                    {
                        // The clerk picker opens only if a clerk is still required and none is
                        // set. Settlement continues only if the picker leaves saleMan filled.
                        ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                        if (string.IsNullOrEmpty(saleMan))
                        {
                            return;
                        }
                    }
                    // Checks that the operator holds the "A1" right; a refusal ends the click
                    // without a message here.
                    bool auth = AuthOper.Authorized("A1");
                    if (!auth)
                    {
                        return;
                    }

                    // Promotion pricing is redone only for normal sales and next-pick-up orders,
                    // not for returns or re-pick-up orders.
                    if (sellWay == SellWay.Sale || sellWay == SellWay.NextPickUpOrder)
                    {
                        //新增单品满送后计算价格

                        if (BizSystem.GetValue("PosSaleNewWay") == "1")
                        {
                            // With PosSaleNewWay set to "1" the whole order is repriced in one
                            // call. Otherwise the older path applies item-level gift rules and
                            // then the resulting payment list.
                            OrderRecalculatePrice();
                        }
                        else
                        {
                            //单品满赠第二版
                            SpecOrderGive();

                            // GetResultPayList turns the promotion list held by the
                            // BizSalePriceInstance singleton into entries to apply. When there are
                            // any, every current line is copied into tmpUserItemList first, so the
                            // lines as they were before these promotions can be restored if
                            // payment is cancelled.
                            List<BizSaleMoreAdd> reslist = GetResultPayList(BizSalePriceInstance.Instance.SaleMoreAddList);
                            if (reslist.Any())
                            {
                                tmpUserItemList = new List<UserItem>();
                                foreach (UserItem item in listUserItem)
                                {
                                    // Each copy is a new Normal-style UserItem built on the same
                                    // itemInfo, with the control's values copied by
                                    // CopyControlValue. The copies are not placed on the panel
                                    // here.
                                    UserItem user = new UserItem(UserItem.Style.Normal, item.itemInfo);
                                    CopyControlValue(user, item);
                                    tmpUserItemList.Add(user);
                                }
                                // UpdatePayList runs only after the copy is complete, so the copy
                                // holds the lines as they were before these promotions.
                                UpdatePayList(reslist);
                            }
                        }
                    }

                    // The total is read after the repricing above and is passed unchanged to
                    // whichever dialog opens next.
                    decimal totalamt = UtilityHandler.ToDecimal(uTotalAmt.sale_amt);
                    // A zero or negative total blocks a normal sale only when IsMoneyZero is "0".
                    // Any other value of that setting lets a zero-amount sale go on to payment.
                    if (sellWay == SellWay.Sale && totalamt <= decimal.Zero)
                    {
                        if (BizSystem.GetValue("IsMoneyZero") == "0")
                        {
                            this.lblMsg.Text = "销售金额大于0元才能结算！";
                            MessageBoxEx.Show(this, "销售金额大于0元才能结算！");
                            return;
                        }
                    }

                    //添加操作日志
                    BizLog.AddLog(new pos_log()
                                      {
                                          sheet_no = sheetNo,
                                          oper_txt = "结算(触摸屏模式)",
                                          oper_type = ((int)OperType.Settle).ToStringEx()
                                      });

                    //设置是否显示广告
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        // When the video display option is on, a settlement line with the sheet
                        // number is centred to 40 characters by PaddingCenter and sent under the
                        // Settle operation code.
                        DJVideo dj = new DJVideo();
                        var str = "结算,单号:" + this.sheetNo;
                        str = dj.PaddingCenter(str, 40);
                        List<string> list = new List<string>();
                        list.Add(str);
                        dj.SendVideoMsg(((int)OperType.Settle).ToStringEx(), list);
                    }

                    // Re-pick-up orders use the order-goods dialog instead of payment, and their
                    // rows are numbered under ydSheetNo. OK resets the sale. The method returns
                    // whatever the result, so nothing below runs in this mode and pnlItemDetail is
                    // never disabled.
                    if (sellWay == SellWay.RePickUpOrder)
                    {
                        using (FrmOrderGoods frm = new FrmOrderGoods(vipInfo, payList, _master))
                        {
                            frm.SaleDetail = GetSaleDetail();
                            frm.detailPC = GetDetailPC();
                            frm.payable = totalamt;
                            frm.SheetNo = ydSheetNo;
                            frm.ReMark = strReMark;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                ResetSale();
                            }
                        }
                        return;
                    }
                    else if (sellWay == SellWay.NextPickUpOrder)
                    {
                        // For next-pick-up orders, settlement stops when the existing payment
                        // entries add up to more than the current total.
                        if (payList != null && payList.Count > 0)
                        {
                            decimal paysum1 = UtilityHandler.ToDecimal(payList.Sum(t => t.pay_amt));
                            if (paysum1 > totalamt)
                            {
                                MessageBoxEx.Show("提货单金额低于订货金额,请确认！");
                                return;
                            }
                        }
                    }
                    // The same comparison is made for every sell way that reaches this point.
                    // Example: entries of 50 + 30 = 80 stop a total of 70, while a total of 80
                    // goes on.
                    if (payList != null && payList.Count > 0)
                    {
                        decimal paysum = UtilityHandler.ToDecimal(payList.Sum(t => t.pay_amt));
                        if (paysum > totalamt)
                        {
                            MessageBoxEx.Show("提货单金额低于订货金额,请确认！");
                            return;
                        }
                    }

                    // The item panel is disabled while the payment dialog is open. It is enabled
                    // again after the dialog closes, or in the catch block.
                    this.pnlItemDetail.Enabled = false;
                    using (FrmPay frm = new FrmPay(sellWay, vipInfo))
                    {
                        //支付时折扣参数
                        isListen = false;
                        // The dialog calls frm_ItemDiscount back when a discount is chosen during
                        // payment, and that call reprices the lines on this form.
                        frm.ItemDiscount += new FrmPay.ItemDiscounteEventHandle(frm_ItemDiscount);

                        // _master is optional; its pos_frm is handed on only when it is present.
                        if (_master != null)

                        {

                            frm.pos_frm = this._master.pos_frm;

                        }

                        // The dialog receives freshly built detail and batch rows, the full total,
                        // the discountable base from GetPayable and the existing payment entries.
                        // vip_no_history starts empty and is read back after OK.
                        frm.SaleDetail = GetSaleDetail();
                        frm.DetailPC = GetDetailPC();
                        frm.payable = totalamt;
                        frm.disPayable = GetPayable();
                        frm.SheetNo = this.sheetNo;
                        frm.VipNo = this.lblVipNo.Text;
                        frm.ReMark = strReMark;
                        frm.ScanBarcode = scanBarcode;
                        frm.OrgSheetNo = this.orgsheetNo;
                        frm.PosPay = payList;
                        frm.isPickUpOrder = isPickUpOrder;

                        frm.ChangeDetail = cPosDetail;
                        frm.totalAmt = this.totalAmt;
                        frm.vip_no_history = string.Empty;
                        // After OK, a normal sale may open the points-exchange dialog before the
                        // sale is reset and the payment display is shown.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (sellWay == SellWay.Sale)
                            {
                                // The member number comes from vipInfo first, then from the member
                                // label, then from the number the payment dialog leaves in
                                // vip_no_history. The first non-empty one is used.
                                string vip_no = string.Empty;
                                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no))
                                    vip_no = vipInfo.vip_no;
                                else if (!string.IsNullOrEmpty(lblVipNo.Text))
                                    vip_no = lblVipNo.Text;
                                else if (!string.IsNullOrEmpty(frm.vip_no_history))
                                    vip_no = frm.vip_no_history;

                                // Points exchange is offered only when a member number was found
                                // and the auto-show option is on.
                                if (!string.IsNullOrWhiteSpace(vip_no) && SysPara.Instance.setupOpSet.IsAutoShowSoreExchange)
                                {
                                    BizVipInfo bll = new BizVipInfo();
                                    SechParam param = new SechParam();
                                    param.querType = "vip_no";
                                    param.querValue = vip_no;
                                    // The lookup result is converted through its string form into
                                    // a member list. A failed lookup leaves the list empty, and
                                    // nothing more happens.
                                    Result vipINfo = bll.Select(param);
                                    List<vip_infoResult> vipList = new List<vip_infoResult>();
                                    if (vipINfo.bResult && vipINfo.oResult != null)
                                    {
                                        vipList = vipINfo.oResult.ToStringEx().ToObject<List<vip_infoResult>>();
                                    }
                                    if (vipList != null && vipList.Count > 0)
                                    {
                                        // The gift query carries the first match's points and the
                                        // soft id. It is serialised to JSON, passed through
                                        // IOEDString.Request with the first 8 characters of
                                        // SysPara.Key, signed with the MD5 of that output, and
                                        // sent by PosProxy.NetRequest.
                                        pos_gift posgift = new pos_gift();
                                        posgift.softid = SysPara.softid;
                                        posgift.num = vipList[0].vip_integral;
                                        var GiftParam = JsonHelp.ToString(posgift);
                                        var GiftParamSJM = IOEDString.Request(GiftParam, (SysPara.Key.Substring(0, 8)));
                                        string GiftSign = GiftParamSJM.GetMD5();
                                        Result GiftGoodResult = PosProxy.NetRequest(Condition.GetGift, GiftParamSJM, GiftSign, SysPara.Key);
                                        if (GiftGoodResult.bResult)
                                        {
                                            // The outer result's payload is parsed again as a
                                            // nested Result. The exchange dialog opens, top-most
                                            // and modal, only when the inner result succeeds and
                                            // lists at least one gift.
                                            var jsonObj = GiftGoodResult.oResult.ToStringEx().ToObject<Result>();
                                            if (jsonObj.bResult)
                                            {
                                                List<pos_gift> oReslut = jsonObj.oResult.ToStringEx().ToObject<List<pos_gift>>();
                                                if (oReslut != null && oReslut.Count > 0)
                                                {
                                                    using (FrmSoreExchange ff = new FrmSoreExchange(vip_no))
                                                    {
                                                        ff.TopMost = true;
                                                        ff.ShowDialog();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            //保存销售单
                            ResetSale();
                            // PayDisplay gets the payment dialog's display data after the sale has
                            // been reset.
                            PayDisplay(frm.payDisplay);
                        }
                        else
                        {
                            // On cancel with a copy available, the panel is rebuilt from that copy
                            // in sale and next-pick-up modes, which undoes the promotion lines.
                            // scanBarcode is cleared whenever a copy exists, whatever the mode.
                            if (tmpUserItemList.Any())
                            {
                                //重新排序
                                if (sellWay == SellWay.Sale || sellWay == SellWay.NextPickUpOrder)
                                {
                                    // The loop walks the copies from last to first. Element
                                    // Count-i-1 gets Order Count-i and is added to the panel, so
                                    // the last copy gets the highest Order and is added first.
                                    // Example with 3 copies: index 2 gets Order 3, index 1 Order
                                    // 2, index 0 Order 1, added in that order.
                                    pnlSaleDetail.Controls.Clear();
                                    for (int i = 0; i < tmpUserItemList.Count; i++)
                                    {
                                        tmpUserItemList[tmpUserItemList.Count - i - 1].Order = tmpUserItemList.Count - i;
                                        // Checked and Visible are set on index i counted from the
                                        // front, while Order and insertion use the mirrored index.
                                        // Only the copy at index Count-1 ends up checked.
                                        if (tmpUserItemList.Count - 1 == i)
                                        {
                                            tmpUserItemList[i].Checked = true;
                                        }
                                        else
                                        {
                                            tmpUserItemList[i].Checked = false;
                                        }

                                        // Paging check: if (Count - i) rows of paenEx height
                                        // exceed the panel height, the paging panel is shown and
                                        // copy i is hidden. Example: 10 copies, rows 60 high,
                                        // panel 400 high. Copies 0–3 (600 down to 420) are hidden,
                                        // and from i = 4 (360) pnlPage is set invisible. The last
                                        // pass sets pnlPage's final state.
                                        if ((tmpUserItemList.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                                        {
                                            pnlPage.Visible = true; //开启翻页
                                            tmpUserItemList[i].Visible = false;
                                        }
                                        else
                                        {
                                            pnlPage.Visible = false;
                                        }
                                        pnlSaleDetail.Controls.Add(tmpUserItemList[tmpUserItemList.Count - i - 1]);
                                    }
                                    // The static discount amount on FrmPay is zeroed, and
                                    // listUserItem is replaced with the restored copies before
                                    // StatisTotal recomputes the totals.
                                    FrmPay.disAmtNew = decimal.Zero;
                                    listUserItem.Clear();
                                    listUserItem.AddRange(tmpUserItemList);
                                    StatisTotal();
                                }
                                scanBarcode = string.Empty;
                            }
                        }
                    }
                    // Reached after both OK and cancel. The early returns above all happen before
                    // the panel was disabled.
                    this.pnlItemDetail.Enabled = true;
                }
            }

            catch (Exception ex)
            {
                // Any exception re-enables the panel, shows its message in the status label and is
                // logged. It is not rethrown.
                this.pnlItemDetail.Enabled = true;
                this.lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// 获取参与折扣商品的合计金额
        /// </summary>
        /// <returns></returns>
        private decimal GetPayable()
        {
            // Sums sale_amt of the lines that can take a whole-order discount. A line counts if it
            // is a UserItem that is not a combination item (itemcs_flag "1"), has a non-zero
            // amount and carries zk_flag "1". When IsMoreDiscount is "1", it must also not already
            // be priced below its original price. Example: lines (zk 1, amount 100), (zk 1,
            // sale_prc 8 below org_prc 10, amount 40) and (zk 0, amount 30) give 140, or 100 with
            // IsMoreDiscount "1".
            decimal sumSaleAmt = decimal.Zero;
            UserItem item;
            string posIsMoreDiscount = BizSystem.GetValue("IsMoreDiscount");//是否允许多次折扣

            foreach (Control ctl in pnlSaleDetail.Controls)
            {
                if (ctl is UserItem)
                {
                    item = (UserItem)ctl;

                    decimal org_prc = item.org_prc;
                    decimal sale_prc = item.sale_prc;
                    #region 折扣商品范围
                    if (((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).itemInfo.itemcs_flag == "1")
                    {
                        continue;
                    }
                    if (((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).sale_amt == decimal.Zero)
                    {
                        continue;
                    }
                    if (sale_prc < org_prc)
                    {
                        if (posIsMoreDiscount == "1")
                        {
                            continue;
                        }

                    }
                    if (item.itemInfo.zk_flag == "1")
                    {
                        sumSaleAmt += item.sale_amt;

                    }
                    #endregion
                }
            }

            return sumSaleAmt;
        }
        /// <summary>
        /// 结算界面下 折扣设置
        /// </summary>
        /// <returns></returns>
        private FrmPay.DiscountItemInfo frm_ItemDiscount(DisType disType, decimal disrebate)
        {
            // Reprices every eligible line according to disType. For a Price discount it may also
            // push the rounding difference onto one line. It then recomputes totals and returns
            // new details and the new total to the payment dialog.
            UserItem item;
            string posIsMoreDiscount = BizSystem.GetValue("IsMoreDiscount");//是否允许多次折扣

            foreach (Control ctl in pnlSaleDetail.Controls)
            {
                if (ctl is UserItem)
                {
                    item = (UserItem)ctl;

                    decimal org_prc = item.org_prc;
                    decimal sale_prc = item.sale_prc;
                    #region 折扣商品范围
                    if (((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).itemInfo.itemcs_flag == "1")
                    {
                        continue;
                    }
                    // Zero-amount lines are skipped unless they carry the "31" mark set below, so
                    // a line discounted down to zero can still be reached by a cancel.
                    if (((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).sale_amt == decimal.Zero)
                    {
                        //续单后特价商品，需要取消折扣后，才能收银
                        if (item.SpecType != "31")
                        { continue; }
                    }
                    // The already-discounted skip applies only to actual discounts, so CancelDis
                    // and None reach every eligible line.
                    if (disType != DisType.CancelDis && disType != DisType.None)
                    {
                        if (sale_prc < org_prc)
                        {
                            if (posIsMoreDiscount == "1")//不允许重复折扣
                            {
                                // An already-discounted line is skipped; the other lines still
                                // get the chosen discount type.
                                continue;
                            }

                        }
                    }

                    // Only zk_flag "1" lines are repriced; the other lines keep their price.
                    if (item.itemInfo.zk_flag == "1")
                    {
                        if (disType == DisType.CancelDis)
                        {
                            // Cancel recomputes the base price through BizPrice.GetSalePrice with
                            // the member type, points flag and member info, sets that price on the
                            // line and clears the "31" mark.
                            SalePriceRet ret = new SalePriceRet();
                            ret = BizPrice.GetSalePrice(item.itemInfo, item.unit_type, vipType, isIntegral, decimal.Zero, vipInfo, 0);
                            decimal num = UtilityHandler.ToDecimal(ret.Price);
                            BizPrice.ChangePrice(item, num, false);
                            if (item.SpecType == "31")
                                item.SpecType = string.Empty;
                        }
                        else if (disType == DisType.None)
                        {
                            // None re-applies a price without any rate: the original price when
                            // IsMoreDiscount is "2", otherwise the current sale price.
                            if (posIsMoreDiscount == "2")
                                BizPrice.ChangePrice(item, item.org_prc, false);
                            else
                                BizPrice.ChangePrice(item, item.sale_prc, false);
                        }
                        else if (disType == DisType.Price)
                        {
                            // Price type multiplies the current sale price by disrebate. The
                            // remaining types multiply the original price when IsMoreDiscount is
                            // "2", or otherwise the current price, and mark the line "31".
                            // Example: org_prc 10, sale_prc 8 and disrebate 0.9 give 9 with
                            // setting "2" and 7.2 otherwise.
                            BizPrice.ChangePrice(item, (item.sale_prc * disrebate), false);
                        }
                        else
                        {
                            if (posIsMoreDiscount == "2")
                                BizPrice.ChangePrice(item, (item.org_prc * disrebate), false);
                            else
                                BizPrice.ChangePrice(item, (item.sale_prc * disrebate), false);

                            item.SpecType = "31"; //打折
                        }
                        // Update refreshes the control after ChangePrice has set the new price.
                        item.Update();
                    }

                    #endregion
                }
            }

            // j starts at the count of all panel controls and drops once per UserItem. It reaches
            // 0 only when every panel control is a UserItem.
            int j = pnlSaleDetail.Controls.Count;
            // For a Price discount the target total is FrmPay.disAmtNew. Any other type gives zero
            // here, which skips the difference step.
            var disDis = disType == DisType.Price ? FrmPay.disAmtNew : decimal.Zero;
            decimal totalAmt = decimal.Zero;
            UserItem disUserItem = null;

            //差价处理
            if (disDis != decimal.Zero && disType == DisType.Price)
            {
                // Each line amount is rounded to 2 decimals through ToStringAmtEx and summed. The
                // last UserItem in panel order is kept as the line that absorbs the difference.
                foreach (Control ctl in pnlSaleDetail.Controls)
                {
                    if (ctl is UserItem)
                    {
                        item = (UserItem)ctl;

                        #region 计算处理
                        j--;
                        totalAmt += UtilityHandler.ToDecimal(UtilityHandler.ToStringAmtEx(item.sale_amt, 2));
                        if (j == 0)
                            disUserItem = item;

                        #endregion
                    }
                }
                // The gap between the rounded sum and the target is added to or taken from that
                // line. Example: a target of 99.90 and a sum of 99.87 add 0.03; a sum of 99.95
                // subtracts 0.05.
                if (j == 0 && disUserItem != null)
                {
                    if (totalAmt < disDis)
                        disUserItem.sale_amt = disUserItem.sale_amt + Math.Abs(totalAmt - disDis);
                    else
                        disUserItem.sale_amt = disUserItem.sale_amt - Math.Abs(totalAmt - disDis);

                    disUserItem.Update();
                }
            }
            // StatisTotal runs for every disType, so the returned disPay is always the
            // recalculated total.
            StatisTotal();

            return new FrmPay.DiscountItemInfo()
            {
                details = GetSaleDetail(),
                disPay = UtilityHandler.ToDecimal(uTotalAmt.sale_amt),
                disType = disType
            };
        }

        private decimal frm_GetDiscountPayEventHander()
        {
            // Reads the current total from the total control as a decimal.
            return UtilityHandler.ToDecimal(uTotalAmt.sale_amt);
        }

        /// <summary>
        /// Builds one pos_detail per UserItem on the sale panel from the control and its itemInfo.
        /// Each row is inserted at index 0, so the list runs in reverse of the panel's control
        /// order. For returns it also makes the control's quantity negative, so calling it changes
        /// the panel as well as building rows.
        /// </summary>
        private List<pos_detail> GetSaleDetail(string fetch_sheetNo = "")
        {
            // i stays 1 throughout and serves only as unit_pack for base-unit lines.
            int i = 1;
            List<pos_detail> lPosDetail = new List<pos_detail>();
            pos_detail PosDetail = null;
            bi_item item = null;
            decimal itemamt = 0;
            decimal itemPrc;
            string unit_type = string.Empty;
            string posMustInputSaleNo = BizSystem.GetValue("PosMustInputSaleNo");
            string IsMustInputToItem = BizSystem.GetValue("PosMustInputToItem");
            string posMustInputItemNo = BizSystem.GetValue("PosMustInputItemNo");
            // ItemIntegral decides which special-price types lose points. With "0" no type is
            // excluded, while "1" and "2" each exclude a listed set of spec types. Other values
            // exclude nothing.
            string is_integtalrate = BizSystem.GetValue("ItemIntegral");

            foreach (Control ctl in pnlSaleDetail.Controls)
            {
                bool is_itemintegral = true;//是否允许积分
                if (ctl is UserItem)
                {
                    item = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).itemInfo;
                    PosDetail = new pos_detail();

                    //退货数量负数
                    if (sellWay == SellWay.SaleBack)
                    {
                        // Returns force quantity and amount negative with -Math.Abs, whatever sign
                        // the control held, and write the negative quantity back to the control. A
                        // second call keeps it negative.
                        PosDetail.sub_qty = -Math.Abs(((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).item_qty);
                        ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).item_qty = -Math.Abs(((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).item_qty);
                        PosDetail.real_amt = -Math.Abs(((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).sale_amt);
                    }
                    else
                    {
                        PosDetail.sub_qty = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).item_qty;
                        PosDetail.real_amt = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).sale_amt;
                    }

                    // The input barcode is the big-unit barcode for unit type "B" and the item
                    // barcode otherwise.
                    PosDetail.input_bar = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).unit_type == "B" ? item.big_barcode : item.item_barcode;
                    PosDetail.item_id = item.item_id;
                    PosDetail.item_name = item.item_name;
                    PosDetail.item_subno = item.item_subno;
                    PosDetail.cls_no = item.cls_no;
                    PosDetail.brand_no = item.brand_no;
                    PosDetail.ml_amt = 00; 

                    // Base unit "A" uses the item sale price as the list price. Any other unit
                    // uses big_saleprc, or sale_prc × unit_factor when big_saleprc is zero or
                    // less. Example: sale_prc 2.5, factor 12 and big_saleprc 0 give 30.
                    if (((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).unit_type == "A")
                    {
                        itemPrc = item.sale_prc;
                        PosDetail.vip_prc = item.vip_prc;
                    }
                    else
                    {
                        itemPrc = item.big_saleprc <= decimal.Zero ? item.sale_prc * item.unit_factor : item.big_saleprc;
                        PosDetail.vip_prc = item.big_vipprc;
                    }

                    PosDetail.org_prc = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).org_prc;
                    //成品自制拆零保存原始价
                    if (((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).itemInfo.item_flag == "03" && !string.IsNullOrWhiteSpace(fetch_sheetNo))
                    {
                        PosDetail.org_prc = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).org_prc;
                    }

                    // For item_flag "03" the original amount is quantity × the control's org_prc;
                    // otherwise it is quantity × the list price above. Example: qty 3 at 30 gives
                    // 90. For returns the quantity is already negative here, so org_amt is
                    // negative too.
                    if (((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).itemInfo.item_flag == "03")
                    {
                        PosDetail.org_amt = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).item_qty * ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).org_prc;
                    }
                    else
                    {
                        PosDetail.org_amt = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).item_qty * itemPrc;
                    }

                    PosDetail.real_prc = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).sale_prc;

                    // The per-line clerk is used when per-line or per-item input is on. Otherwise
                    // every line gets the sheet-wide saleMan.
                    if (IsMustInputToItem == "1" || posMustInputItemNo == "1")
                    {

                        PosDetail.sale_man = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).SaleMan;
                    }
                    else
                    {
                        PosDetail.sale_man = saleMan;
                    }

                    // GetSell_way derives sell_way from the line's current sale price.
                    PosDetail.sell_way = GetSell_way(((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).sale_prc);

                    // Re-pick-up orders number rows under ydSheetNo and other modes under sheetNo.
                    // GetDetailPC uses the same rule, so batch rows line up with these.
                    if (sellWay == SellWay.RePickUpOrder)
                    {
                        PosDetail.sheet_no = ydSheetNo;
                    }
                    else
                    {
                        PosDetail.sheet_no = sheetNo;
                    }
                    PosDetail.sheet_sort = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).Order.ToIntEx();
                    PosDetail.softid = SysPara.softid.ToStringEx();
                    PosDetail.spec_type = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).SpecType;
                    PosDetail.spec_sheet = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).SpecSheet;
                    PosDetail.power_id = AuthOperId;
                    unit_type = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).unit_type;
                    // Unit "A" gives the base unit and a pack of 1, and "B" gives the max unit and
                    // unit_factor. Any other unit type leaves both unset.
                    if (unit_type == "A")
                    {
                        PosDetail.unit_no = item.unit_no; ;
                        PosDetail.unit_pack = i;
                    }
                    else if (unit_type == "B")
                    {
                        PosDetail.unit_no = item.maxunit_no;
                        PosDetail.unit_pack = item.unit_factor;
                    }
                    PosDetail.item_flag = item.item_flag;
                    PosDetail.unit_type = unit_type;

                    #region 积分根

                    // itemamt starts at zero, so lines without an eligible member or rate keep
                    // zero points.
                    itemamt = 0m;  //商品积分
                    string spec_type2 = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).SpecType;
                    if (!string.IsNullOrWhiteSpace(spec_type2) && is_integtalrate != "0")
                    {
                        if (is_integtalrate == "1")
                        {
                            if (spec_type2 == "00" ||
                                spec_type2 == "30" ||
                                spec_type2 == "31"
                                || spec_type2 == "10"
                                || spec_type2 == "40"
                                || spec_type2 == "50")
                            {
                                is_itemintegral = false;
                            }

                        }
                        else if (is_integtalrate == "2")
                        {
                            if (spec_type2 == "00"
                             || spec_type2 == "10"
                             || spec_type2 == "40"
                             || spec_type2 == "50")
                            {
                                is_itemintegral = false;
                            }
                        }
                    }

                    //重新计算积分
                    if (vipInfo != null && vipInfo.is_integral == "1")
                    {
                        var integral_rate = item.integral_rate; //如果是负数积分来控制
                        //消费商品  会员加积分       系统自动判断退货  会员减积分   计算积分时候复核
                        bool is_integral = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).is_integral && is_itemintegral; //是否允许积分赠送 

                        // A rate of -1 hands the calculation to BizVipInfo.GetVipIntegral with the
                        // line amount.
                        if (integral_rate == -1)   //积分默认为-1 
                        {
                            if (is_integral)
                            {
                                itemamt = BizVipInfo.GetVipIntegral(item, vipInfo, ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).sale_amt);
                            }
                            // A -1 result from that call is turned into 0 points.
                            if (itemamt == -1)
                            {
                                itemamt = 0m;
                                if (integral_rate > 0)
                                {
                                    if (integral_rate > decimal.Zero && integral_rate < 1)
                                    {
                                        var bitem = bizItemInfo.GetItemInfo(item.item_id.ToStringEx());
                                        if (bitem != null) integral_rate = bitem.integral_rate;

                                        Log.WriteLog(typeof(MILELOR.Cloud.POS.FrmMain), "积分率为小数," + integral_rate);
                                    }

                                    itemamt = (((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).sale_amt / integral_rate).ToDecimalRound(2).Value;
                                    itemamt = Math.Abs(integral_rate <= 0 ? 0 : itemamt);

                                    string str = string.Format("商品ID：{0}，积分：{1}",
                                            ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).itemInfo.item_id,
                                            itemamt);

                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = MILELOR.Utility.UtilityHandler.ToStringEx((int)OperType.Gift),
                                        oper_txt = str
                                    });
                                }
                            }
                        } //负数积分结束
                        else
                        {
                            // A rate of zero gives no points, and so does any negative rate other
                            // than -1.
                            if (integral_rate == decimal.Zero) //==0不处理积分
                            {

                            }
                            else
                            {
                                if (integral_rate > 0)   //大于0  计算
                                {
                                    if (is_integral)
                                    {
                                        // A positive rate below 1 is re-read from bizItemInfo and
                                        // logged before use. When the lookup returns null, the
                                        // fractional rate is kept.
                                        if (integral_rate > decimal.Zero && integral_rate < 1)
                                        {
                                            var bitem = bizItemInfo.GetItemInfo(item.item_id.ToStringEx());
                                            if (bitem != null) integral_rate = bitem.integral_rate;

                                            Log.WriteLog(typeof(MILELOR.Cloud.POS.FrmMain), "积分率为小数," + integral_rate);
                                        }

                                        // Points are amount ÷ rate, rounded to 2 decimals, with
                                        // the sign dropped by Math.Abs, and then logged as a gift
                                        // entry. Example: sale_amt 125 at rate 10 gives 12.5
                                        // points.
                                        itemamt = (((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).sale_amt / integral_rate).ToDecimalRound(2).Value;
                                        itemamt = Math.Abs(integral_rate <= 0 ? 0 : itemamt);

                                        string str = string.Format("商品ID：{0}，积分：{1}",
                                            ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).itemInfo.item_id,
                                            itemamt);

                                        BizLog.AddLog(new pos_log()
                                        {
                                            oper_type = MILELOR.Utility.UtilityHandler.ToStringEx((int)OperType.Gift),
                                            oper_txt = str
                                        });

                                    }
                                }  //大于0计算结束
                            }
                        }
                    }

                    // The sign of the points is set only here: negative for returns, positive
                    // otherwise.
                    PosDetail.vip_integral = SellWay.SaleBack == sellWay ? -Math.Abs(itemamt) : Math.Abs(itemamt);
                    #endregion

                    PosDetail.pc_no = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).pcNo;
                    PosDetail.birth_date = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).birthDate;
                    PosDetail.valid_date = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).validDate;
                    PosDetail.sale_memo = this.strReMark;  //销售备注
                    PosDetail.is_print = item.print_flag;
                    PosDetail.item_flag = item.item_flag;
                    PosDetail.oper_date = DateTimeEx.GetNowLongDate;
                    PosDetail.pack_no = item.master_id;
                    // Brand name and supplier are looked up for every line through DalBrand;
                    // sup_no receives the value GetSupName returns.
                    PosDetail.brand_name = DalBrand.GetBrandName(SysPara.softid, item.brand_no);
                    PosDetail.sup_no = DalBrand.GetSupName(SysPara.softid, item.sup_no);
                    PosDetail.round_amt = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).round_amt;
                    PosDetail.item_size = item.item_size;

                    //组合商品标志
                    if (item.itemcs_flag == "1")
                    {
                        // Combination items get is_itemcs "2", and org_amt is set to the unit list
                        // price instead of quantity × price.
                        PosDetail.is_itemcs = "2";
                        PosDetail.pack_no = item.master_id;
                        PosDetail.org_amt = itemPrc;
                    }

                    // For the MotherInfant trade, the line's colour and cm id and name fields are
                    // also copied.
                    if (SysPara.Trade == PosTrade.MotherInfant)
                    {
                        //母婴相关
                        PosDetail.color_id = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).colorId;
                        PosDetail.cm_id = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).cmId;
                        PosDetail.color_name = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).colorName;
                        PosDetail.cm_name = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).cmName;
                    }

                    if (((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).IsChangeTotalPrice)
                    {
                        // The note is appended to this row's copy of the sheet remark, which was
                        // set from strReMark above.
                        PosDetail.sale_memo += "金额修改";
                    }

                    // Inserting at index 0 reverses the panel order; sheet_sort still carries each
                    // control's Order.
                    lPosDetail.Insert(0, PosDetail);
                }
            }

            return lPosDetail;
        }

        private List<pos_detail_pc> GetDetailPC(string fetch_sheetNo = "")
        {
            // Batch rows are made only for lines with a non-blank pcNo. They use the same sheet
            // number rule and Order as GetSaleDetail and are inserted at index 0, so their order
            // follows the detail list.
            List<pos_detail_pc> lPos_DetailPC = new List<pos_detail_pc>();
            pos_detail_pc pos_DetailPc = null;
            foreach (Control ctl in pnlSaleDetail.Controls)
            {
                if (ctl is UserItem)
                {
                    pos_DetailPc = new pos_detail_pc();
                    if (string.IsNullOrWhiteSpace(((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).pcNo))
                    {
                        continue;
                    }

                    pos_DetailPc.sheet_no = sellWay == SellWay.RePickUpOrder ? ydSheetNo : sheetNo;
                    pos_DetailPc.sheet_sort = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).Order.ToIntEx();
                    pos_DetailPc.softid = SysPara.softid;
                    pos_DetailPc.pc_no = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).pcNo;
                    pos_DetailPc.birth_date = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).birthDate;
                    pos_DetailPc.valid_date = ((MILELOR.Cloud.POS.ControlEx.UserItem)ctl).validDate;

                    lPos_DetailPC.Insert(0, pos_DetailPc);
                }
            }

            return lPos_DetailPC;
        }
    }
}
