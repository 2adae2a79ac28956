/*
 * Builds the list of positioned print items for a daily sales summary slip from a DealLeftParam,
 * section by section: sold quantity, drawer amount, sales and received totals, per-payment sums,
 * rounding, discounts, returns, member top-ups and repayments, order deposits, and the amount due
 * against the amount handed in. GetDealSum passes each label and formatted value through the
 * list-returning DrawItem, which joins them as "name:value", splits the text into rows that fit
 * the width and places each row with the single-row DrawItem. Separator rows go through a separate
 * DrawItem overload that marks its item as a line. The x and y cursors are passed by ref through
 * every call, so y keeps growing down the slip and the order of calls is the printed order.
 */
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.ControlEx;
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using Transfer = MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Utility;
using System.Drawing.Printing;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Pay;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizDeal
    {
        /// <summary>
        /// 获取当日单据汇总打印对象集合
        /// </summary>
        public List<PrintItemBase> GetDealSum(DealLeftParam param)
        {
            #region  变量
            // Running pen position shared by reference with every DrawItem call; y is only ever
            // increased, so each new item lands below the previous one.
            float x = 0, y = 0;
            List<PrintItemBase> tlList = new List<PrintItemBase>();
            PrintItemBase p = null;
            // One template object is created per printed line and filled with the same wrap,
            // alignment, color and font each time; only PrintName differs.
            NewPrintTmplate tmplate = null;
            // Holds the value text for the current line; it is set to "******" whenever a masking
            // flag applies, so the label still prints but the figure does not.
            string dAmt = string.Empty;
            // Separator text built by PrinterHelper.SplitString from "=" and the paper width; the
            // same string is reused for every divider on the slip.
            var dottedLine = PrinterHelper.SplitString(param.g, param.font, "=", param.widthPx);
            #endregion
         
        

            #region 实销数量合计
            // First line starts at x = 0, y = 0; sumQty is passed as text exactly as given, with
            // no masking, so the quantity always shows.
            tmplate = new NewPrintTmplate();
            tmplate.PrintName = "销售总数量";
            tmplate.IsWrap = true;
            tmplate.Alignment = Model.Alignment.left;
            tmplate.Color = param.color;
            tmplate.font = param.font;
            tlList.AddRange(DrawItem(param.g, tmplate, param.sumQty, param.widthPx, param.widthPx, ref x, ref y));
            #endregion

            #region 当班钱箱金额
            // The drawer amount line is printed only for a positive work_amt; zero or a negative
            // value omits it.
            if (param.work_amt > 0)
            {
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "当班钱箱金额:(人民币)";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                // A left-aligned row that wraps leaves x at 5, so x is put back to 0 before each
                // new line to start it at the left edge.
                x = 0;
                tlList.AddRange(DrawItem(param.g, tmplate, Utils.ToStringAmtEx(param.work_amt, 2), param.widthPx, param.widthPx, ref x, ref y));
            }
            #endregion
            x = 0;
            // Divider after the quantity and drawer lines; it prints whether or not the drawer
            // line was shown.
            tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));

            #region 实销金额
            tmplate = new NewPrintTmplate();
            // A negative returnAmt marks that returns are netted into the figure, so the label
            // gains the returns note.
            tmplate.PrintName = param.returnAmt < 0 ? "实销金额(含退货)" : "实销金额";
            tmplate.IsWrap = true;
            tmplate.Alignment = Model.Alignment.left;
            tmplate.Color = param.color;
            tmplate.font = param.font;
            // Either isNotPrintAmt or IsHideXJ hides the sales total; the same pair guards most
            // totals below.
            if (param.isNotPrintAmt || param.IsHideXJ)
            {
                dAmt = "******";
            }
            else
            {
                dAmt = Utils.ToStringAmtEx(param.paysum, 2);
            }
            x = 0; tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
            #endregion

            #region   实收金额(不含抹零金额)
            // The received-amount block, including its leading divider, appears only when
            // IsPrintSSPrice is set.
            if (param.IsPrintSSPrice)
            {
                x = 0;
                tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
                string retxt=param.returnAmt < 0 ? "含退货," : "";
                tmplate = new NewPrintTmplate();
                // The label is split over two templates: this first part is drawn with an empty
                // value, so only its name prints on its own row, and the second part "额)" carries
                // the amount, e.g. "实收金额(含退货,不含抹零金" then "额):" followed by ssAmt.
                tmplate.PrintName = "实收金额("+retxt+ "不含抹零金";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0;
                tlList.AddRange(DrawItem(param.g, tmplate, String.Empty, param.widthPx, param.widthPx, ref x, ref y));

                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "额)";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                if (param.isNotPrintAmt || param.IsHideXJ)
                {
                    dAmt = "******";
                }
                else
                {
                    dAmt = Utils.ToStringAmtEx(param.ssAmt, 2);
                }
                x = 0;
                tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
            }
            #endregion

            #region  4.2.x各类付款金额合计
            // A null or empty dealpaysums skips the whole block, because a null Count compares as
            // false; that includes the rounding line inside it.
            if (param.dealpaysums?.Count > 0)  //4.2.x各类付款金额合计
            {
                foreach (pos_v_dealpay_sum drPay in param.dealpaysums)
                {
                    // Per-row masking: isNotPrintAmt hides every row, IsHideXJ hides rows with
                    // pay_way "100", a false IsDealOffShowVpay hides rows with pay_way "502", and
                    // printNorCash hides every row whose pay_way is not "100".
                    if (param.isNotPrintAmt || (param.IsHideXJ && drPay.pay_way == "100") || (param.IsDealOffShowVpay == false && drPay.pay_way == "502") || (param.printNorCash && drPay.pay_way != "100"))
                        dAmt = "******";
                    else
                        dAmt = Utils.ToStringAmtEx(drPay.paysum, 2);
                    tmplate = new NewPrintTmplate();
                    // Rows with sheet_type "31" get the "退货支付" suffix; every other row gets "支付"
                    // after its pay_name.
                    tmplate.PrintName = drPay.sheet_type == "31" ? drPay.pay_name + "退货支付" : drPay.pay_name + "支付";
                    tmplate.IsWrap = true;
                    tmplate.Alignment = Model.Alignment.left;
                    tmplate.Color = param.color;
                    tmplate.font = param.font;
                    x = 0; tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                }
                // The rounding line is reached only inside the payment-sum block, so a non-zero
                // mlAmt still prints nothing when dealpaysums has no rows.
                if (param.mlAmt != 0)
                {
                    x = 0;
                    tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
                    if (param.isNotPrintAmt || param.IsHideXJ)
                    { dAmt = "******"; }
                    else { dAmt = Utils.ToStringAmtEx(param.mlAmt, 2); }
                    tmplate = new NewPrintTmplate();
                    tmplate.PrintName = "付款抹零金额";
                    tmplate.IsWrap = true;
                    tmplate.Alignment = Model.Alignment.left;
                    tmplate.Color = param.color;
                    tmplate.font = param.font;
                    x = 0; tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                }
            }
            #endregion

            #region 5.折让金额
            // Both conditions are required: a positive yhAmt and the IsPrintZRPrice flag; a zero
            // or negative yhAmt is never printed.
            if (param.yhAmt>0 && param.IsPrintZRPrice) 
           
            {
                x = 0;
                tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
                if (param.isNotPrintAmt || param.IsHideXJ)
                {
                    dAmt = "******";
                }
                else
                {
                    dAmt = Utils.ToStringAmtEx(param.yhAmt, 2);
                }
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "折让金额";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0; tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
            }
            #endregion
            //销售退货金额;
            if (param.returnAmt<0)
            {
                // Runs only for a negative returnAmt, and the figure keeps its sign, so a return
                // total of -35 is printed as a negative amount rather than as 35.
                x = 0;
                tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
                if (param.isNotPrintAmt || param.IsHideXJ)
                {
                    dAmt = "******";
                }
                else
                {
                    dAmt = Utils.ToStringAmtEx(param.returnAmt, 2);
                }
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "退货金额";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0; tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
            }

            #region 6.1.1会员卡充值
            // When IsPrintVip is set, both the top-up and the points-exchange sections print in
            // full, headers and counts included, even if every figure is zero.
            if (param.IsPrintVip)
            {
                x = 0;
                tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));

                #region 前台会员卡充值统计
                // A header is drawn by giving an empty value, which makes the list DrawItem print
                // the name alone without a colon.
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "前台会员卡充值统计";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0;
                tlList.AddRange(DrawItem(param.g, tmplate, String.Empty, param.widthPx, param.widthPx, ref x, ref y));
                //充值次数
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "充值笔数";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0;
                // Member counts and amounts here are masked only by isNotPrintAmt; IsHideXJ does
                // not hide them.
                dAmt = (param.isNotPrintAmt) ? "******" : Utils.ToStringEx(param.vipSum, false);
                tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                //充值总金额 
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "充值总金额";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0;
                dAmt = (param.isNotPrintAmt) ? "******" : Utils.ToStringAmtEx(param.vipFullAmt, 2);
                tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                //赠送金额
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "赠送金额";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0;
                dAmt = (param.isNotPrintAmt) ? "******" : Utils.ToStringAmtEx(param.giveAmt, 2);
                tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                // The per-payment top-up rows and their divider appear only when flowlist has
                // rows; a null list is treated the same as an empty one.
                if (param.flowlist?.Count > 0)
                {
                    x = 0;
                    tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
                    foreach (vip_infoResult dr in param.flowlist)
                    {
                        tmplate = new NewPrintTmplate();
                        tmplate.PrintName = dr.pay_name + "充值";
                        tmplate.IsWrap = true;
                        tmplate.Alignment = Model.Alignment.left;
                        tmplate.Color = param.color;
                        tmplate.font = param.font;
                        x = 0;
                        dAmt = param.isNotPrintAmt ? "******" : Utils.ToStringAmtEx(dr.spare_cash, 2);
                        tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                    }
                }

                // This divider closes the top-up section and prints even when no per-payment rows
                // came before it.
                x = 0;
                tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
                #endregion

                #region 积分兑换另加金额
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "积分兑换另加金额统计";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0;
                tlList.AddRange(DrawItem(param.g, tmplate, String.Empty, param.widthPx, param.widthPx, ref x, ref y));
                //兑换次数
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "另加金额兑换笔数";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0;
                dAmt = (param.isNotPrintAmt) ? "******" : Utils.ToStringEx(param.addAmtSum, false);
                tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                //另加总金额
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "礼品另加总金额";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0;
                dAmt = (param.isNotPrintAmt) ? "******" : Utils.ToStringAmtEx(param.vipAddAmt, 2);
                tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                // Extra-amount rows for points exchange, one per addlist entry, labelled with the
                // bare pay_name.
                if (param.addlist?.Count > 0)
                {
                    x = 0;
                    tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
                    foreach (vip_infoResult dr in param.addlist)
                    {
                        tmplate = new NewPrintTmplate();
                        tmplate.PrintName = dr.pay_name;
                        tmplate.IsWrap = true;
                        tmplate.Alignment = Model.Alignment.left;
                        tmplate.Color = param.color;
                        tmplate.font = param.font;
                        x = 0;
                        // IsHideXJ here matches any pay_way containing "100", while printNorCash
                        // masks any pay_way not equal to "100", so a code such as "1001" falls
                        // under both; spare_cash is converted with ToDecimal before formatting.
                        dAmt = (param.isNotPrintAmt || (param.IsHideXJ && dr.pay_way.Contains("100")) || (param.printNorCash && dr.pay_way != "100")) ? "******" : Utils.ToStringAmtEx(Utils.ToDecimal(dr.spare_cash), 2);
                        tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                    }
                }
                #endregion
            }
            #endregion

            #region 6.2.1会员卡还款
            // One shared divider comes before the repayment rows if either list has entries, so
            // the two lists print under a single separator.
            if ((param.vippay?.Count > 0) || (param.vipnopay?.Count > 0))
            {
                x = 0;
                tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
            }
            if (param.vippay?.Count > 0)
            {
                foreach (vip_infoResult dr in param.vippay)
                {
                    tmplate = new NewPrintTmplate();
                    tmplate.PrintName = dr.pay_name + "还款";
                    tmplate.IsWrap = true;
                    tmplate.Alignment = Model.Alignment.left;
                    tmplate.Color = param.color;
                    tmplate.font = param.font;
                    x = 0;
                    // Same three masking tests as the points-exchange rows: Contains for IsHideXJ,
                    // inequality for printNorCash.
                    dAmt = (param.isNotPrintAmt || (param.IsHideXJ && dr.pay_way.Contains("100")) || (param.printNorCash && dr.pay_way != "100")) ? "******" : Utils.ToStringAmtEx(dr.spare_cash, 2);
                    tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                }
            }
            if (param.vipnopay?.Count > 0)
            {
                foreach (vip_infoResult dr in param.vipnopay)
                {
                    tmplate = new NewPrintTmplate();
                    // Every vipnopay row prints under the same fixed label, so several rows show
                    // as repeated lines with their own amounts.
                    tmplate.PrintName = "会员还款免付金额";
                    tmplate.IsWrap = true;
                    tmplate.Alignment = Model.Alignment.left;
                    tmplate.Color = param.color;
                    tmplate.font = param.font;
                    x = 0;
                    dAmt = (param.isNotPrintAmt || (param.IsHideXJ && dr.pay_way.Contains("100")) || (param.printNorCash && dr.pay_way != "100")) ? "******" : Utils.ToStringAmtEx(dr.spare_cash, 2);
                    tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                }
            }
            #endregion

            #region 7收订统计
            // The order-deposit section depends on isShowOrderGoods; with it off, tList and
            // payorderAmt are ignored.
            if (param.isShowOrderGoods)
            {
                if (param.tList?.Count > 0)
                {
                    // The divider is added as soon as tList has rows, before the filter below, so
                    // it still prints when every row is skipped.
                    x = 0;
                    tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
                    //付款方式列表
                    foreach (pos_payorderResult pay_info in param.tList)
                    {
                        // Rows whose pay_amt converts to zero or less are left off the slip.
                        if (Utils.ToDecimal(pay_info.pay_amt) > 0)
                        {
                            tmplate = new NewPrintTmplate();
                            tmplate.PrintName = pay_info.pay_name;
                            tmplate.IsWrap = true;
                            tmplate.Alignment = Model.Alignment.left;
                            tmplate.Color = param.color;
                            tmplate.font = param.font;
                            x = 0;
                            dAmt = (param.isNotPrintAmt || (param.IsHideXJ && pay_info.pay_way.Contains("100"))
                                                                            || (param.printNorCash && pay_info.pay_way != "100")) ? "******" : Utils.ToStringAmtEx(pay_info.pay_amt, 2);
                            tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                        }
                    }
                }
                if (param.payorderAmt != null)
                {
                    // The divider for deposits appears only if at least one of RecAmt or RefundAmt
                    // is non-zero, matching the two lines that follow.
                    if (param.payorderAmt.RecAmt != 0 || param.payorderAmt.RefundAmt != 0)
                    {
                        x = 0;
                        tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
                    }
                    //本次收订金
                    if (param.payorderAmt.RecAmt != 0)
                    {
                        tmplate = new NewPrintTmplate();
                        tmplate.PrintName = "本次收订金";
                        tmplate.IsWrap = true;
                        tmplate.Alignment = Model.Alignment.left;
                        tmplate.Color = param.color;
                        tmplate.font = param.font;
                        x = 0;
                        // The received-deposit figure is RecAmt alone; the refund prints on its
                        // own line below.
                        dAmt = param.isNotPrintAmt ? "******" : Utils.ToStringAmtEx(param.payorderAmt.RecAmt, 2);
                        tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                    }
                    //本次退订金
                    if (param.payorderAmt.RefundAmt != 0)
                    {
                        tmplate = new NewPrintTmplate();
                        tmplate.PrintName = "本次退订金";
                        tmplate.IsWrap = true;
                        tmplate.Alignment = Model.Alignment.left;
                        tmplate.Color = param.color;
                        tmplate.font = param.font;
                        x = 0;
                        // The refund line is masked only by isNotPrintAmt, like the
                        // received-deposit line above.
                        dAmt = param.isNotPrintAmt ? "******" : Utils.ToStringAmtEx(param.payorderAmt.RefundAmt, 2);
                        tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                    }
                }
            }
            #endregion
            #region 9差额
            // The amount-due section always prints, whatever flags or lists came before it.
            x = 0;
            tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
            tmplate = new NewPrintTmplate();
            tmplate.PrintName = "实际应交金额";
            tmplate.IsWrap = true;
            tmplate.Alignment = Model.Alignment.left;
            tmplate.Color = param.color;
            tmplate.font = param.font;
            x = 0;
            if (param.isNotPrintAmt || param.IsHideXJ)
            {
                dAmt = "******";
            }
            else 
            {
                // yjAmt is printed as supplied; it is not derived from the totals drawn above.
                dAmt = Utils.ToStringAmtEx(param.yjAmt, 2);
            }
            tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
            // With Fact_amt zero or negative, neither the handed-in amount nor the difference
            // appears.
            if (param.Fact_amt>0)       //显示差额的前提：实际上交金额必须大于0 
            {
                x = 0;
                tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
                //9.1.1实际上交金额=填写的上交金额
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "实际上交金额";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0;
                // The handed-in figure is masked only by isNotPrintAmt, while the difference below
                // is also hidden by IsHideXJ.
                if (param.isNotPrintAmt) { dAmt = "******"; }else { dAmt = Utils.ToStringAmtEx(param.Fact_amt, 2); }
                tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
                //交款差额 = 实际上交金额-应交金额
                x = 0;
                tlList.Add(DrawItem(param.g, param.widthPx, dottedLine, true, param.color, param.font, ContentAlignment.TopLeft, ref x, ref y));
                tmplate = new NewPrintTmplate();
                tmplate.PrintName = "实交应交差额";
                tmplate.IsWrap = true;
                tmplate.Alignment = Model.Alignment.left;
                tmplate.Color = param.color;
                tmplate.font = param.font;
                x = 0;
                if (param.isNotPrintAmt || param.IsHideXJ)
                {
                    dAmt = "******";
                }
                else {
                    // Difference is handed-in minus due, e.g. Fact_amt 500 and yjAmt 480.50 give
                    // 19.50; a shortfall prints as a negative value.
                    dAmt = Utils.ToStringAmtEx(param.Fact_amt - param.yjAmt, 2);
                }
                tlList.AddRange(DrawItem(param.g, tmplate, dAmt, param.widthPx, param.widthPx, ref x, ref y));
            }
            #endregion

            // Items come back in drawing order, each carrying the absolute X and Y it was given
            // along the way.
            return tlList;
        }
       
        #region 绘图

        /// <summary>
        /// Separator overload: builds one item flagged isLine for the given text and moves y down
        /// by the text height plus 0.5 when the row wraps.
        /// </summary>
        private PrintItemBase DrawItem(System.Drawing.Graphics g, float widthPx, string txtTmp, bool isWarp, Color color, Font font, ContentAlignment textalign, ref float x, ref float y)
        {
            PrintItemBase p = new PrintItemBase();
            p.PageWidth = widthPx;
            p.Color = color;
            p.Font = font;
            p.PrintText = txtTmp;
            p.isLine = true;
            StringFormat SF = PrinterHelper.StringFormatAlignment(textalign);
            RectangleF rect;
            // GenericTypographic with MeasureTrailingSpaces makes trailing spaces count in the
            // measured width, so a separator padded with spaces is measured at its full length.
            StringFormat stFormat = StringFormat.GenericTypographic;
            stFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            // A layout width of 0 measures the text as a single unbounded line, which is then
            // compared with the paper width.
            SizeF sze = g.MeasureString(txtTmp, font, 0, stFormat);
            stFormat.Dispose();
            if (widthPx >= sze.Width)
            {
                // The drawing rectangle is 10 wider than the page width and 0.5 taller than the
                // text, the same extra height that is added to y.
                p.Rectangle = new RectangleF(x, y, widthPx + 10, sze.Height + 0.5f);
                p.StringFormat = SF;
                p.Width = sze.Width;
                p.Height = sze.Height;
                p.X = x;
                p.Y = y;
                if (isWarp)
                {
                    p.IsWrap = true;
                    y += sze.Height + 0.5f;
                }
            }
            else
            {
                // Text wider than the page is split into rows, but each pass overwrites the same
                // item, so the returned item holds the last row's position while y has advanced
                // for every earlier row.
                var splitSting = PrinterHelper.SplitRow(g, font, txtTmp, widthPx, widthPx);
                int j = 1;
                foreach (string s in splitSting)
                {
                    rect = new RectangleF(x, y, widthPx + 10, sze.Height + 0.5f);
                    p.Rectangle = new RectangleF(x, y, widthPx + 10, sze.Height + 0.5f);
                    p.StringFormat = SF;
                    p.Width = sze.Width;
                    p.Height = sze.Height;
                    p.X = x;
                    p.Y = y;

                    // Every row except the last advances y; the last one advances it too only when
                    // isWarp is true.
                    if (j < splitSting.Count | isWarp)
                    {
                        p.IsWrap = true;
                        y += sze.Height + 0.5f;
                    }
                    j++;
                }
            }
            return p;
        }         //画虚线
        /// <summary>
        /// Joins a template's name and a value into one text, splits it into rows that fit, and
        /// returns one positioned item per non-empty row, moving x and y for each.
        /// </summary>
        private List<PrintItemBase> DrawItem(Graphics g, NewPrintTmplate item, string txt, float widthPx, float colPx, ref float x, ref float y)
        {
           
            List<PrintItemBase> tlList = new List<PrintItemBase>();
            tlList.Clear();
            // Name and value give "name:value"; a name alone prints as is; with no name, the value
            // text is printed by itself.
            if (item.PrintName.ToStringEx() != "" && txt.ToStringEx() != "")
            {
                txt = item.PrintName + ":" + txt;
            }
            else if (item.PrintName.ToStringEx() != "")
            {
                txt = item.PrintName;
            }
            // When the page setup asks for traditional characters, the joined text, label and
            // value alike, is converted before it is measured, so row splitting uses the converted
            // text.
            if (SysPara.Instance.setupPrintPageSet.IsTraditional)//标题
            {
                txt = MILELOR.Utility.Utils.ToTraditionalChinese(txt);
            }
            float tpx = MILELOR.Utility.PrinterHelper.GetPx(g, txt, item.font);
            // The first row may use only the width left after x, while later rows get the full
            // width, e.g. a width of 200 with x at 0 allows 200 on each row.
            List<string> txtList = PrinterHelper.SplitRow(g, item.font, txt, widthPx, widthPx - x);
            string txtTmp = string.Empty;
            if (txtList?.Count > 0)
            {
                txtTmp = txtList[0];
                // An empty first row is dropped, but later rows are still drawn.
                if (txtTmp.ToStringEx() != "")
                {
                    // moreLine is true for every row that has a successor, so a multi-row label
                    // wraps between rows even when the template does not ask for it.
                    PrintItemBase p = DrawItem(g, item, txtList.Count > 1, txtTmp, widthPx, colPx, ref x, ref y);
                    tlList.Add(p);
                }
                if (txtList.Count > 1)
                {
                    for (int i = 1; i < txtList.Count; i++)
                    {
                        txtTmp = txtList[i];
                        PrintItemBase p1 = DrawItem(g, item, i < (txtList.Count - 1), txtTmp, widthPx, colPx, ref x, ref y);
                        tlList.Add(p1);
                    }
                }
            }
            return tlList;
        }
        /// <summary>
        /// 绘图
        /// </summary>
        /// <param name="item">模板</param>
        /// <param name="txt">内容</param>
        private PrintItemBase DrawItem(Graphics g, NewPrintTmplate item, bool moreLine, string txt, float widthPx, float colpx, ref float x, ref float y)
        {
            // Lays out one row: measures it with the template font, then sets X, Y and the
            // rectangle by alignment and moves the shared cursors.
            PrintItemBase p = new PrintItemBase();
            p.PageWidth = widthPx;
            p.Color = item.Color;
            p.Font = item.font;
            p.PrintText = txt;
            SizeF sze = g.MeasureString(txt, item.font);
            float wide = sze.Width;
            float high = sze.Height;

            p.Width = wide;
            p.Height = high;

            // Wrapping is forced when either IsWrap or moreLine is set; the non-short-circuit
            // operator evaluates both, which changes nothing here.
            switch (item.Alignment)
            {
                case Alignment.center://居中
                    #region Switch
                    p.StringFormat = StringFormatAlignment(ContentAlignment.TopCenter);
                    // Centred text starts at half the spare width, e.g. a page 200 wide and text
                    // 60 wide puts it at x = 70, then x moves past the text.
                    x = (widthPx - wide) / 2;
                    p.X = x;
                    p.Y = y;
                    p.Rectangle = new RectangleF(x, y, wide + 2, high + 2);
                    x += (wide + 1);
                    if (item.IsWrap | moreLine)
                    {
                        p.IsWrap = true;
                        // After a centred row wraps, x restarts at 5 and y drops by the text
                        // height plus a 5 gap.
                        x =5;
                        y += high + 5;
                    }
                    #endregion
                    break;
                case Alignment.right://右对齐
                    #region Switch
                    p.StringFormat = StringFormatAlignment(ContentAlignment.TopRight);
                    if (widthPx > x + wide)
                    {
                        // Example: a page 200 wide, x = 0 and text 50 wide give 145 here, and the
                        // next test keeps 145, 5 in from the right edge.
                        x = widthPx - x - wide-5;
                    }
                    if (widthPx >= x)
                        x = widthPx - wide - 5;
                    p.X = x;
                    p.Y = y;
                    p.Rectangle = new RectangleF(x, y, wide, high);
                    // After a right-aligned row, x is set from the column width minus the text
                    // width, ready for a following item on the same row.
                    x = colpx - wide- 5;
                    if (item.IsWrap | moreLine)
                    {
                        p.IsWrap = true;
                        y += high + 5;
                    }
                    #endregion
                    break;
                case Alignment.left://左对齐
                default:
                    #region Switch
                    // Every template in this file is left-aligned, so this branch lays out all the
                    // summary text.
                    p.StringFormat = StringFormatAlignment(ContentAlignment.TopLeft);
                    p.X = x;
                    p.Y = y;
                    // The rectangle spans the full page width, so the drawing area for a left row
                    // is not cut to the measured text width.
                    p.Rectangle = new RectangleF(x, y, widthPx, high);
                    // Without a wrap, x moves one column width plus one to the right, so a next
                    // item would sit in the following column.
                    x += (colpx+1);
                    if (item.IsWrap | moreLine)
                    {
                        p.IsWrap = true;
                        // A wrapped left row sends x back to 5 and y down by exactly the text
                        // height, without the 5 gap used by centred and right rows.
                        x = 5;
                        y += high;
                    }
                    #endregion
                    break;
            }
            return p;
        }

        #endregion
    }
}
