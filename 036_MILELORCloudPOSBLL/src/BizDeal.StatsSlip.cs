/*
 * Builds the shift-handover statistics slip as a list of print items and sends it to the printer
 * named in the PrintDealOff data. NewPrintDeal goes down the slip in a fixed order: branch header,
 * title and shift details, sales totals, per-payment lines, optional member, deposit and handover
 * blocks, then at most one item/class table, optional salesman and discount tables, and the
 * signature line. Each line is converted with ToTraditionalChinese, measured against the printable
 * width px, and passed to DrawItem, which shares the list and the x/y cursor by ref. Amounts are
 * masked with asterisks according to SysPara settings and flags on data, and any exception makes
 * the method return false with errMsg set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System.Drawing;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizDeal
    {
        #region --交班统计单打印--

        /// <summary>
        /// 打印交班统计单
        /// </summary>
        /// <param name="data">交班数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>成功(true),失败(false)</returns>
        public bool NewPrintDeal(PrintDealOff data, ref string errMsg)
        {
            // flag becomes true only after DrivePrint.Print has returned, so an exception at any
            // earlier point leaves the result false.
            bool flag = false;
            // errMsg is cleared first, so a caller that reuses the same variable never sees an
            // older message after a successful print.
            errMsg = string.Empty;
            // These four disposable objects are declared outside the try block so that finally can
            // dispose them. The null-conditional disposal there covers a failure that happens
            // before some of them were created.
            Graphics g = null;
            StringFormat drawFontzx = null;
            Font fRequired = null, noRequired = null;
            try
            {
                // Collects the print items in drawing order. Every DrawItem call receives it by
                // ref, and the finished list is what DrivePrint prints at the end, so nothing
                // reaches the printer until the whole slip has been laid out.
                List<PrintItemModel> list = new List<PrintItemModel>();// 创建一个新的列表,用于存储打印单据的所有项目
            PrintItemModel item;// 声明一个打印项的临时变量

                StringFormat drawFont = null;// 用于绘图的字符串格式
            float dx = 0;// 声明一个用于计算偏移量的变量
            // g is created from bmp, and every width in this method is measured with it. It is
            // also passed to each DrawItem call and is disposed in finally.
            g = Graphics.FromImage(bmp);// 创建一个从图像获取的绘图对象

                // px is the printable width for data.printName. It bounds every full-width line
                // and separator, every check that splits a long line in two, and the total width
                // shared by the table columns.
                float px = PrinterHelper.AreaWidthF(data.printName);// 获取打印区域的宽度
            // x and y form the cursor shared with DrawItem by ref. The code sets x by hand before
            // indented lines and table cells and resets it to 0 afterwards, so a missing reset
            // would shift every following line sideways.
            float x = 0; // 打印项的初始水平位置
            float y = 0; // 打印项的初始垂直位置

            // Default fonts: 12pt bold for the branch header and title, 8.8pt bold for everything
            // else. GetFontStyle may still change them before use.
            fRequired = new Font("宋体", 12f, FontStyle.Bold);// 创建一个12字体的粗体字体对象
            noRequired = new Font("宋体", 8.8f, FontStyle.Bold);// 创建一个8.8字体的粗体字体对象
            Font printFont1, printFont2;// 声明打印字体

            // Both fonts are passed by ref, so the objects GetFontStyle leaves in fRequired and
            // noRequired are the ones printed with and the ones disposed in finally.
            this.GetFontStyle(ref fRequired, ref noRequired);// 根据字体样式调整字体对象
            printFont1 = fRequired;// 设置主要打印字体
            printFont2 = noRequired;// 设置次要打印字体

            // drawFontzx is used only by the MeasureString width checks. The generic typographic
            // format adds no extra padding, and MeasureTrailingSpaces makes trailing spaces count,
            // so measured widths stay close to the text that is actually printed.
            drawFontzx = StringFormat.GenericTypographic;// 创建一个通用字符串格式化的实例
            drawFontzx.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;// 允许尾部空格测量

            // IsXXguy starts true and turns false only when softid is 126993 or 130813, operId is
            // not "1001", and the lowercased sGrant contains "bt". Example: softid 130813, operId
            // "1002", sGrant "ABT" gives "abt", which contains "bt", so the flag is false; with
            // operId "1001" it stays true. It is read only in the branches for those two softids,
            // where false masks the amounts.
            bool IsXXguy = true;// 检查特定的软件ID和操作员ID
                if ((SysPara.softid == 126993 || SysPara.softid == 130813) && (SysPara.operId != "1001" && SysPara.sGrant.ToLower().Contains("bt")))
                {
                    IsXXguy = false;// 如果不满足特定条件,则设置为false
                }

                // strtmp holds separator lines and intermediate amount text. printStr holds the
                // line being built. strWidth keeps the last measured width for the checks that
                // decide whether a line must be split.
                string strtmp = string.Empty;
            string printStr = string.Empty;
            float strWidth = 0;// 当前行的宽度

                #region 单位打印
                // The branch header is printed only when IsPrintSoftName is set. It is centred and
                // uses the larger font.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSoftName)
                {
                    // queryDeptSql receives the branch name for SysPara.BranchNo. A blank result
                    // skips the header entirely; otherwise the line reads name[BranchNo], for
                    // example "Main[01]".
                    string queryDeptSql = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                    if (!string.IsNullOrWhiteSpace(queryDeptSql))
                    {
                        printStr = queryDeptSql + "[" + SysPara.BranchNo + "]";
                        printStr = ToTraditionalChinese(printStr);
                        DrawItem(g, px, printStr, printFont1, true, ContentAlignment.TopCenter, ref list, ref x, ref y);
                    }
                }
                #endregion

                #region [基本信息]
                // Chooses the title. An empty dealno takes the current shift number from
                // SysPara.DealNo and keeps the plain title. A supplied dealno gives the reprint
                // title. isPrePrint overrides both and gives the pre-print title.
                string title = "交班单";
                if (string.IsNullOrWhiteSpace(data.dealno))
                {
                    // The value is written back into data.dealno, so the shift-number line and
                    // GetSaleSumTotal below both use the same shift number.
                    data.dealno = SysPara.DealNo;

                }
                else { title = "重打交班单"; }
                if (data.isPrePrint) { title = "预打交班单"; }
                // Each string is converted before it is measured or drawn, so widths are computed
                // on the text that is actually printed. The same order is kept for every line
                // below.
                title = ToTraditionalChinese(title);
                DrawItem(g, px, title, printFont1, true, ContentAlignment.TopCenter, ref list, ref x, ref y);

                // A separator is built from "=" for the width px and drawn as its own full line.
                // The same two calls open most of the blocks that follow.
                strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                printStr = "当班号:" + data.dealno;
                printStr = ToTraditionalChinese(printStr);
                DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                // When the cashier name has four or more characters, the cashier and machine
                // number go on separate lines. Shorter names share one line with the machine
                // number, separated by two spaces.
                if (SysPara.operName.Length >= 4)
                {
                    printStr = "收银员:" + SysPara.operName + "[" + SysPara.operId + "]";
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    // x is set to the measured width of one character, so the machine-number line
                    // is indented by that amount under the cashier line. x goes back to 0 right
                    // after it.
                    x = PrinterHelper.GetPx(g, ToTraditionalChinese("智"), printFont2);
                    printStr = "机号:" + SysPara.Jh;
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    x = 0;
                }
                else
                {
                    printStr = "收银员:" + SysPara.operName + "[" + SysPara.operId + "]  机号:" + SysPara.Jh;
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                }

                printStr = "当班从:" + data.beginDate.ToStrForMat("yyyy-MM-dd HH:mm:ss");
                printStr = ToTraditionalChinese(printStr);
                DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                x = PrinterHelper.GetPx(g, ToTraditionalChinese("智百"), printFont2);
                printStr = "至:" + data.endDate.ToStrForMat("yyyy-MM-dd HH:mm:ss");
                printStr = ToTraditionalChinese(printStr);
                DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                x = 0;

                // Order count and total sales quantity come next. The quantity is looked up with
                // GetSaleSumTotal for data.dealno, which is why dealno must already be filled in
                // at this point.
                printStr = string.Format("开单张数:{0}", data.orderSum);
                printStr = ToTraditionalChinese(printStr);
                DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                //销售总数量统计
                printStr = "销售总数量:" + GetSaleSumTotal(data.dealno);
                printStr = ToTraditionalChinese(printStr);
                DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                // The cash drawer amount is printed only when it is positive. The whole line is
                // measured first; if px is less than its width plus 2, the label and the amount
                // are printed on two lines. Example: with px 200, a width of 199 gives 201, which
                // is more than 200, so the line splits; a width of 197 gives 199 and stays on one
                // line.
                if (data.workAmt > 0)
                {
                    printStr = "当班钱箱金额:(人民币)" + Utils.ToStringAmtEx(data.workAmt, 2);
                    printStr = ToTraditionalChinese(printStr);
                    var stringSize = g.MeasureString(printStr, printFont2, 0, drawFontzx);
                    strWidth = stringSize.Width;
                    if (px < strWidth + 2)
                    {
                        printStr = "当班钱箱金额:";
                        printStr = ToTraditionalChinese(printStr);
                        DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                        printStr = "(人民币)" + Utils.ToStringAmtEx(data.workAmt, 2);
                        printStr = ToTraditionalChinese(printStr);
                        DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    }
                    else DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                }

                #endregion

                // The separator ends the header block before the sales amounts.
                strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                // First use of the masking rule repeated for most amounts below. For softids
                // 126993 and 130813 the amount is shown only while IsXXguy is true. Other softids
                // mask it when data.isPrintAmt or IsHideXJ is set. Masked amounts print as six
                // asterisks.
                if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                {
                    if (IsXXguy)
                        printStr = Utils.ToStringAmtEx(data.paysum, 2);
                    else
                        printStr = "******";
                }
                else
                {
                    printStr = (data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ) ? "******" : Utils.ToStringAmtEx(data.paysum, 2);
                }
                // A negative returnAmt switches to the label that says returns are included.
                // Either way the masked or formatted paysum text is appended after the label.
                if (data.returnAmt < 0)
                {
                    printStr = "实销金额(含退货):" + printStr;
                }
                else
                {
                    printStr = "实销金额:" + printStr;
                }
                printStr = ToTraditionalChinese(printStr);
                DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                //扣除抹零金额的实销金额
                if (SysPara.Instance.setupPrintPageSet.IsPrintSSPrice)
                {
                    // Printed only when IsPrintSSPrice is set. It shows paysum minus mlamt; for
                    // example, 100.00 minus 0.30 gives 99.70. hasreturn inserts the
                    // returns-included marker into the label when returnAmt is negative.
                    strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                    DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    string hasreturn = data.returnAmt < 0 ? "含退货," : "";
                    if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                    {
                        if (IsXXguy)
                            strtmp = Utils.ToStringAmtEx((data.paysum - data.mlamt), 2);
                        else
                            strtmp = "******";
                    }
                    else
                    {
                        strtmp = (data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ) ? "******" : Utils.ToStringAmtEx(data.paysum - data.mlamt, 2);
                    }
                    printStr = "实收金额(" + hasreturn + "不含抹零金额):" + strtmp;
                    printStr = ToTraditionalChinese(printStr);
                    var stringSize = g.MeasureString(printStr, printFont2, 0, drawFontzx);
                    strWidth = stringSize.Width;
                    // The line splits when px is less than its width. Unlike the drawer line,
                    // there is no extra margin of 2. The break falls inside the label, so the
                    // amount always stays on the second line.
                    if (px < strWidth)
                    {
                        printStr = "实收金额(" + hasreturn + "不含抹零";
                        printStr = ToTraditionalChinese(printStr);
                        DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        printStr = "金额):" + strtmp;
                        printStr = ToTraditionalChinese(printStr);
                        DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    }
                    else DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                }

                // Prints one line per dealsums entry. For the two softids, pay_way "100" is masked
                // when IsXXguy is false, "502" is masked unless IsDealOffShowVpay is set, and
                // printNorCash masks every pay_way other than "100". Other softids apply the same
                // "502" and printNorCash rules, mask everything under isPrintAmt, and mask only
                // "100" under IsHideXJ.
                foreach (pos_v_dealpay_sum obj in data.dealsums)
                {
                    if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                    {
                        if ((obj.pay_way == "100" && !IsXXguy) || (!SysPara.Instance.setupPrintPageSet.IsDealOffShowVpay && obj.pay_way == "502") || (data.printNorCash && obj.pay_way != "100"))
                        {
                            printStr = "******";
                        }
                        else printStr = Utils.ToStringAmtEx(obj.paysum, 2);
                    }
                    else
                    {
                        printStr = (data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && obj.pay_way == "100") || (!SysPara.Instance.setupPrintPageSet.IsDealOffShowVpay && obj.pay_way == "502") || (data.printNorCash && obj.pay_way != "100")) ? "******" : Utils.ToStringAmtEx(obj.paysum, 2);
                    }
                    // Entries with sheet_type "31" get the return-payment label after pay_name.
                    // All other entries get the plain payment label.
                    if (obj.sheet_type == "31") printStr = obj.pay_name + "退货支付:" + printStr;
                    else printStr = obj.pay_name + "支付:" + printStr;
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                }

                // The rounding (抹零) amount appears only when mlamt is non-zero, and it prints
                // whether the value is positive or negative.
                if (data.mlamt != 0)
                {
                    strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                    DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                    {
                        if (IsXXguy)
                            printStr = Utils.ToStringAmtEx(data.mlamt, 2);
                        else
                            printStr = "******";
                    }
                    else
                    {
                        printStr = (data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ) ? "******" : Utils.ToStringAmtEx(data.mlamt, 2);
                    }
                    printStr = "付款抹零金额:" + printStr;
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                }
                // The discount line needs both a positive yhamt and the IsPrintZRPrice setting.
                if (data.yhamt > 0 && SysPara.Instance.setupPrintPageSet.IsPrintZRPrice)
                {
                    strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                    DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                    {
                        if (IsXXguy)
                            printStr = Utils.ToStringAmtEx(data.yhamt, 2);
                        else
                            printStr = "******";
                    }
                    else
                    {
                        printStr = (data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ) ? "******" : Utils.ToStringAmtEx(data.yhamt, 2);
                    }
                    printStr = "折让金额:" + printStr;
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                }
                // The return amount is printed only when returnAmt is negative, and the negative
                // value itself is formatted. This is the same condition that switched the sales
                // label above.
                if (data.returnAmt < 0)
                {
                    strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                    DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                    {
                        if (IsXXguy)
                            printStr = Utils.ToStringAmtEx(data.returnAmt, 2);
                        else
                            printStr = "******";
                    }
                    else
                    {
                        printStr = (data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ) ? "******" : Utils.ToStringAmtEx(data.returnAmt, 2);
                    }
                    printStr = "退货金额:" + printStr;
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                }

                //会员卡充值统计
                if (data.IsPrintVipDealOff)
                {
                    // Member block, printed only when IsPrintVipDealOff is set. It shows the
                    // recharge count, then the total and bonus amounts. In the non-softid branches
                    // those two amounts are masked only by isPrintAmt; IsHideXJ is not checked for
                    // them.
                    strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                    DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    printStr = "前台会员卡充值统计";
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    printStr = string.Format("充值笔数:{0}", data.vipSum);
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                    {
                        if (IsXXguy)
                            printStr = Utils.ToStringAmtEx(data.vipFullAmt, 2);
                        else
                            printStr = "******";
                    }
                    else
                    {
                        printStr = (data.isPrintAmt) ? "******" : Utils.ToStringAmtEx(data.vipFullAmt, 2);
                    }
                    printStr = "充值总金额:" + printStr;
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                    {
                        if (IsXXguy)
                            printStr = Utils.ToStringAmtEx(data.vipGiveAmt, 2);
                        else
                            printStr = "******";
                    }
                    else
                    {
                        printStr = (data.isPrintAmt) ? "******" : Utils.ToStringAmtEx(data.vipGiveAmt, 2);
                    }
                    printStr = "赠送金额:" + printStr;
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                    #region [会员卡充值明细]
                    // With ?.Count, a null list yields null, and null > 0 is false. So both a null
                    // list and an empty list skip the detail heading and its separator.
                    if (data.flowlist?.Count > 0)
                    {
                        strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                        DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        printStr = "会员卡充值明细";
                        printStr = ToTraditionalChinese(printStr);
                        DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        // payAmt is reassigned on every pass. spare_cash is converted with
                        // ToDecimal, and the per-pay_way masking matches the payment lines except
                        // that there is no "502" rule.
                        string payAmt = "";
                        foreach (vip_infoResult m in data.flowlist)
                        {
                            printStr = m.pay_name + "充值:";
                            if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                            {
                                if ((m.pay_way == "100" && !IsXXguy) || (data.printNorCash && m.pay_way != "100"))
                                {
                                    payAmt = "******";
                                }
                                else
                                    payAmt = Utils.ToStringAmtEx(m.spare_cash.ToDecimal(), 2);
                            }
                            else
                            {
                                payAmt = (data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && m.pay_way == "100") || (data.printNorCash && m.pay_way != "100")) ? "******" : Utils.ToStringAmtEx(m.spare_cash.ToDecimal(), 2);
                            }

                            printStr = printStr + payAmt;
                            printStr = ToTraditionalChinese(printStr);
                            DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        }
                    }
                    #endregion

                    // The redemption-extra summary always prints inside the member block, even
                    // when its count and amount are zero. Only its detail list below depends on
                    // having entries.
                    strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                    DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    printStr = "积分兑换另加金额统计";
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    printStr = string.Format("另加金额兑换笔数:{0}", data.vipAddAmtSum);
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                    {
                        if (IsXXguy)
                            printStr = Utils.ToStringAmtEx(data.vipAddAmt, 2);
                        else
                            printStr = "******";
                    }
                    else
                    {
                        printStr = (data.isPrintAmt) ? "******" : Utils.ToStringAmtEx(data.vipAddAmt, 2);
                    }

                    printStr = "礼品另加总金额:" + printStr;
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                    #region [另加金额明细]
                    // The explicit null and Count check gives the same result as the ?.Count > 0
                    // form used elsewhere.
                    if (data.addlist != null && data.addlist.Count > 0)
                    {
                        strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                        DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        printStr = "另加金额明细";
                        printStr = ToTraditionalChinese(printStr);
                        DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        string payAmt = "";
                        foreach (vip_infoResult m in data.addlist)
                        {
                            printStr = m.pay_name + ":";
                            if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                            {
                                if ((m.pay_way == "100" && !IsXXguy) || (data.printNorCash && m.pay_way != "100"))
                                {
                                    payAmt = "******";
                                }
                                else
                                {
                                    payAmt = Utils.ToStringAmtEx(m.spare_cash.ToDecimal(), 2);
                                }
                            }
                            else
                            {
                                payAmt = (data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && m.pay_way == "100") || (data.printNorCash && m.pay_way != "100")) ? "******" : Utils.ToStringAmtEx(m.spare_cash.ToDecimal(), 2);
                            }
                            printStr = printStr + payAmt;
                            printStr = ToTraditionalChinese(printStr);
                            DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        }
                    }
                    #endregion
                }

                #region [会员还款明细]打印
                // A single heading covers both repayment lists and prints once when either of them
                // has entries. Each list then prints its own lines below.
                if (data.vippay?.Count > 0 || data.vipnopay?.Count > 0)
                {
                    strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                    DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    printStr = "会员还款明细";
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                }
                if (data.vippay?.Count > 0)
                {
                    string payAmt = "";
                    foreach (vip_infoResult m in data.vippay)
                    {
                        printStr = m.pay_name + "还款:";
                        if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                        {
                            if ((m.pay_way == "100" && !IsXXguy) || (data.printNorCash && m.pay_way != "100"))
                            {
                                payAmt = "******";
                            }
                            else
                                payAmt = Utils.ToStringAmtEx(m.spare_cash.ToDecimal(), 2);
                        }
                        else
                        {
                            payAmt = (data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && m.pay_way == "100") || (data.printNorCash && m.pay_way != "100")) ? "******" : Utils.ToStringAmtEx(m.spare_cash.ToDecimal(), 2);
                        }

                        printStr = printStr + payAmt;
                        printStr = ToTraditionalChinese(printStr);
                        DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    }
                }
                // Every vipnopay entry uses the same exempt-amount label. pay_name is not shown
                // here, but pay_way still decides the masking.
                if (data.vipnopay?.Count > 0)
                {
                    string payAmtNo = "";
                    foreach (vip_infoResult m in data.vipnopay)
                    {
                        printStr = "免付金额:";
                        if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                        {
                            if ((m.pay_way == "100" && !IsXXguy) || (data.printNorCash && m.pay_way != "100"))
                            {
                                payAmtNo = "******";
                            }
                            else
                                payAmtNo = Utils.ToStringAmtEx(m.spare_cash.ToDecimal(), 2);
                        }
                        else
                        {
                            payAmtNo = (data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && m.pay_way == "100") || (data.printNorCash && m.pay_way != "100")) ? "******" : Utils.ToStringAmtEx(m.spare_cash.ToDecimal(), 2);
                        }

                        printStr = printStr + payAmtNo;
                        printStr = ToTraditionalChinese(printStr);
                        DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    }
                }
                #endregion

                //订金收退订金统计表
                if (data.isShowOrderGoods)
                {
                    // Deposit block, printed only when isShowOrderGoods is set. Rows in tList are
                    // printed only when pay_amt converts to more than 0. The separator still
                    // prints when every row is filtered out.
                    if (data.tList?.Count > 0)
                    {
                        strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                        DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        string payAmt = "";
                        foreach (pos_payorderResult m in data.tList)
                        {
                            if (m.pay_amt.ToDecimal() > 0)
                            {
                                printStr = m.pay_name + ":";
                                if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                                {
                                    if ((m.pay_way == "100" && !IsXXguy) || (data.printNorCash && m.pay_way != "100"))
                                    {
                                        payAmt = "******";
                                    }
                                    else
                                    {
                                        payAmt = Utils.ToStringAmtEx(m.pay_amt.ToDecimal(), 2);
                                    }
                                }
                                else
                                {
                                    payAmt = (data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && m.pay_way == "100") || (data.printNorCash && m.pay_way != "100")) ? "******" : Utils.ToStringAmtEx(m.pay_amt.ToDecimal(), 2);
                                }
                                printStr = printStr + payAmt;
                                printStr = ToTraditionalChinese(printStr);
                                DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                            }
                        }
                    }
                    // The received and refunded deposit totals print only when they are non-zero.
                    // They are masked by isPrintAmt alone; the softid and IsXXguy rule is not
                    // applied to these two lines.
                    if (data.payorderAmt != null)
                    {
                        if (data.payorderAmt.RecAmt != 0)
                        {
                            if (data.isPrintAmt)
                            {
                                printStr = "本次收订金:******";
                            }
                            else
                            {
                                printStr = "本次收订金:" + Utils.ToStringAmtEx(data.payorderAmt.RecAmt, 2);
                            }
                            printStr = ToTraditionalChinese(printStr);
                            DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        }
                        if (data.payorderAmt.RefundAmt != 0)
                        {
                            if (data.isPrintAmt)
                            {
                                printStr = "本次退订金:******";
                            }
                            else
                            {
                                printStr = "本次退订金:" + Utils.ToStringAmtEx(data.payorderAmt.RefundAmt, 2);
                            }
                            printStr = ToTraditionalChinese(printStr);
                            DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        }
                    }
                }

                // The amount due (yjamt) is printed on every slip, after its own separator.
                strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                {
                    if (IsXXguy)
                        printStr = Utils.ToStringAmtEx(data.yjamt, 2);
                    else
                        printStr = "******";
                }
                else
                {
                    printStr = (data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ) ? "******" : Utils.ToStringAmtEx(data.yjamt, 2);
                }
                printStr = "实际应交金额:" + printStr;
                printStr = ToTraditionalChinese(printStr);
                DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                // When factAmt is positive, the slip shows the amount handed in and the difference
                // factAmt minus yjamt. For example, 500.00 against 480.50 gives 19.50, while
                // 450.00 gives -30.50.
                if (data.factAmt > 0)
                {
                    strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                    DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                    {
                        if (IsXXguy)
                            printStr = Utils.ToStringAmtEx(data.factAmt, 2);
                        else
                            printStr = "******";
                    }
                    else
                    {
                        printStr = (data.isPrintAmt) ? "******" : Utils.ToStringAmtEx(data.factAmt, 2);
                    }
                    printStr = "实际上交金额:" + printStr;
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                    DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                    if ((SysPara.softid == 126993 || SysPara.softid == 130813))
                    {
                        if (IsXXguy)
                            printStr = Utils.ToStringAmtEx(data.factAmt - data.yjamt, 2);
                        else
                            printStr = "******";
                    }
                    else
                    {
                        printStr = (data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ) ? "******" : Utils.ToStringAmtEx(data.factAmt - data.yjamt, 2);
                    }
                    printStr = "实交应交差额:" + printStr;
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                }

                // These column texts and widths are reused by every table below, and each table
                // recomputes them before drawing its header.
                string itemName = string.Empty;
                float itemNameWidth = 0;
                string itemCount = string.Empty;
                float itemCountWidth = 0;
                string itemAmt = string.Empty;
                float itemAmtWidth = 0;
                // maxbl is the measured width of ".00". It is added to each numeric column as
                // padding on top of the wider of the header and the widest value.
                float maxbl = g.MeasureString(ToTraditionalChinese(".00"), printFont2, 0, drawFontzx).Width;
                // random numbers the item rows. Group rows reset it, so numbering restarts under
                // each group.
                int random = 0;
                //商品/分类打印位置 打印商品
                if (data.PrintItem && data.PrintCls)
                {
                    // Item and class tables form an else-if chain. With both flags set this
                    // combined table prints, and the item-only and class-only tables are skipped,
                    // so at most one of the three is printed.
                    random = 0;
                    //商品分类打印
                    if (data.totalPrintClsItem?.Count > 0)
                    {
                        strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                        DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        itemName = "商品/分类";
                        itemCount = "数量";
                        itemAmt = "金额";
                        itemName = ToTraditionalChinese(itemName);
                        itemCount = ToTraditionalChinese(itemCount);
                        itemAmt = ToTraditionalChinese(itemAmt);
                        var AmtSize = g.MeasureString(itemAmt, printFont2, 0, drawFontzx);
                        // The PayAmt with the longest formatted text is picked. That value is only
                        // used to estimate the column width. The call needs a non-empty list, which
                        // the Count > 0 check above guarantees.
                        strtmp = data.totalPrintClsItem.OrderByDescending(p => Utils.ToStringAmtEx(p.PayAmt, 2).Length).First().PayAmt;
                        strtmp = ToTraditionalChinese(Utils.ToStringAmtEx(strtmp, 2));
                        var itemAmoutSize = g.MeasureString(strtmp, printFont2, 0, drawFontzx);
                        // Amount column width is the wider of the header and the longest value,
                        // plus maxbl. Example: header 24, value 40, maxbl 15 gives 55. The
                        // quantity column is sized the same way.
                        itemAmtWidth = AmtSize.Width + maxbl;
                        if (AmtSize.Width < itemAmoutSize.Width)
                        {
                            itemAmtWidth = itemAmoutSize.Width + maxbl;
                        }
                        var itemNameSize = g.MeasureString(itemCount, printFont2, 0, drawFontzx);
                        strtmp = data.totalPrintClsItem.Max(p => p.Qty);
                        strtmp = ToTraditionalChinese(Utils.ToStringAmtEx(strtmp, 2));
                        var itemCountSize = g.MeasureString(strtmp, printFont2, 0, drawFontzx);
                        itemCountWidth = itemNameSize.Width + maxbl;
                        if (itemNameSize.Width < itemCountSize.Width)
                        {
                            itemCountWidth = itemCountSize.Width + maxbl;
                        }
                        // The name column gets what is left of px after the numeric columns.
                        // Example: px 280, quantity column 45 and amount column 55 leave 180. If
                        // nothing is left, a width of 10 is used so the header and rows can still
                        // be drawn.
                        itemNameWidth = px - itemCountWidth - itemAmtWidth;
                        if (itemNameWidth <= 0) itemNameWidth = 10;
                        x = 0;
                        // Header row: the false calls keep the same row and the last call passes
                        // true. The quantity column starts at itemNameWidth minus 8 and the amount
                        // column at itemNameWidth plus itemCountWidth minus 8, so both overlap the
                        // name column by 8.
                        DrawItem(g, itemNameWidth, itemName, printFont2, false, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        x = itemNameWidth - 8;
                        DrawItem(g, itemCountWidth, itemCount, printFont2, false, ContentAlignment.TopCenter, ref list, ref x, ref y);
                        x = itemNameWidth + itemCountWidth - 8;
                        DrawItem(g, itemAmtWidth, itemAmt, printFont2, true, ContentAlignment.TopCenter, ref list, ref x, ref y);
                        x = 0;

                        foreach (PrintDetail p in data.totalPrintClsItem)
                        {
                            // Rows with ItemId above 0 are items and increase the counter. Other
                            // rows reset it and print their name unchanged. Example: rows A(0),
                            // x(5), y(7), B(0), z(9) with IsItemSort give A, 1.x, 2.y, B, 1.z.
                            // Without IsItemSort, items are indented by two spaces instead.
                            if (p.ItemId > 0)
                            {
                                random++;
                                if (data.IsItemSort)
                                {
                                    printStr = random + "." + p.Name.Trim();
                                }
                                else
                                    printStr = "  " + p.Name;
                            }
                            else
                            {
                                random = 0;
                                printStr = p.Name;
                            }


                            printStr = ToTraditionalChinese(printStr);
                            // The name is cut to itemNameWidth minus 8, the space before the
                            // quantity column begins, so a long name cannot run into the quantity.
                            printStr = PrinterHelper.GetSubString(g, printStr, printFont2, itemNameWidth - 8);
                            x = 0;
                            DrawItem(g, itemNameWidth - 8, printStr, printFont2, false, ContentAlignment.TopLeft, ref list, ref x, ref y);
                            x = itemNameWidth - 8;
                            printStr = ToTraditionalChinese(Utils.ToStringAmtEx(p.Qty, 2));
                            DrawItem(g, itemCountWidth, printStr, printFont2, false, ContentAlignment.TopRight, ref list, ref x, ref y);

                            x = itemNameWidth + itemCountWidth - 8;
                            // A PayAmt that already holds the six-asterisk mask is drawn as it is.
                            // Any other value is formatted with two decimals before drawing.
                            if (p.PayAmt == "******")
                            {
                                DrawItem(g, itemAmtWidth, p.PayAmt, printFont2, true, ContentAlignment.TopRight, ref list, ref x, ref y);
                            }
                            else
                            {
                                printStr = ToTraditionalChinese(Utils.ToStringAmtEx(p.PayAmt, 2));
                                DrawItem(g, itemAmtWidth, printStr, printFont2, true, ContentAlignment.TopRight, ref list, ref x, ref y);
                            }
                            x = 0;
                        }
                    }
                }
                else if (data.PrintItem)
                {
                    // Item-only table. It uses the same column sizing, header layout and numbering
                    // as the combined table, only with the item heading text.
                    random = 0;
                    if (data.totalPrintItem?.Count > 0)
                    {
                        strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                        DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        itemName = "商品";
                        itemCount = "数量";
                        itemAmt = "金额";
                        itemName = ToTraditionalChinese(itemName);
                        itemCount = ToTraditionalChinese(itemCount);
                        itemAmt = ToTraditionalChinese(itemAmt);
                        var AmtSize = g.MeasureString(itemAmt, printFont2, 0, drawFontzx);
                        // Max needs at least one element; the Count > 0 check above guarantees
                        // that. The result is formatted and measured only to size the amount
                        // column.
                        strtmp = data.totalPrintItem.Max(p => p.PayAmt);
                        strtmp = ToTraditionalChinese(Utils.ToStringAmtEx(strtmp, 2));
                        var itemAmoutSize = g.MeasureString(strtmp, printFont2, 0, drawFontzx);
                        itemAmtWidth = AmtSize.Width + maxbl;
                        if (AmtSize.Width < itemAmoutSize.Width)
                        {
                            itemAmtWidth = itemAmoutSize.Width + maxbl;
                        }
                        var itemNameSize = g.MeasureString(itemCount, printFont2, 0, drawFontzx);
                        strtmp = data.totalPrintItem.Max(p => p.Qty);
                        strtmp = ToTraditionalChinese(Utils.ToStringAmtEx(strtmp, 2));
                        var itemCountSize = g.MeasureString(strtmp, printFont2, 0, drawFontzx);
                        itemCountWidth = itemNameSize.Width + maxbl;
                        if (itemNameSize.Width < itemCountSize.Width)
                        {
                            itemCountWidth = itemCountSize.Width + maxbl;
                        }
                        itemNameWidth = px - itemCountWidth - itemAmtWidth;
                        if (itemNameWidth <= 0) itemNameWidth = 10;
                        x = 0;
                        DrawItem(g, itemNameWidth, itemName, printFont2, false, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        x = itemNameWidth - 8;
                        DrawItem(g, itemCountWidth, itemCount, printFont2, false, ContentAlignment.TopCenter, ref list, ref x, ref y);
                        x = itemNameWidth + itemCountWidth - 8;
                        DrawItem(g, itemAmtWidth, itemAmt, printFont2, true, ContentAlignment.TopCenter, ref list, ref x, ref y);
                        x = 0;

                        foreach (PrintDetail p in data.totalPrintItem)
                        {
                            if (p.ItemId > 0)
                            {
                                random++;
                                if (data.IsItemSort)
                                {
                                    printStr = random + "." + p.Name.Trim();
                                }
                                else
                                    printStr = "  " + p.Name;
                            }
                            else
                            {
                                random = 0;
                                printStr = p.Name;
                            }

                            printStr = ToTraditionalChinese(printStr);

                            printStr = PrinterHelper.GetSubString(g, printStr, printFont2, itemNameWidth - 8);
                            x = 0;
                            DrawItem(g, itemNameWidth - 8, printStr, printFont2, false, ContentAlignment.TopLeft, ref list, ref x, ref y);
                            x = itemNameWidth - 8;
                            printStr = ToTraditionalChinese(Utils.ToStringAmtEx(p.Qty, 2));
                            DrawItem(g, itemCountWidth, printStr, printFont2, false, ContentAlignment.TopRight, ref list, ref x, ref y);

                            x = itemNameWidth + itemCountWidth - 8;
                            if (p.PayAmt == "******")
                            {
                                DrawItem(g, itemAmtWidth, p.PayAmt, printFont2, true, ContentAlignment.TopRight, ref list, ref x, ref y);
                            }
                            else
                            {
                                printStr = ToTraditionalChinese(Utils.ToStringAmtEx(p.PayAmt, 2));
                                DrawItem(g, itemAmtWidth, printStr, printFont2, true, ContentAlignment.TopRight, ref list, ref x, ref y);
                            }
                            x = 0;
                        }
                    }
                }
                else if (data.PrintCls)
                {
                    //分类打印
                    if (data.totalPrintCls?.Count > 0)
                    {
                        // Class-only table. It has the same layout, and x is also reset at the top
                        // of each row.
                        strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                        DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        itemName = "分类";
                        itemCount = "数量";
                        itemAmt = "金额";
                        itemName = ToTraditionalChinese(itemName);
                        itemCount = ToTraditionalChinese(itemCount);
                        itemAmt = ToTraditionalChinese(itemAmt);
                        var AmtSize = g.MeasureString(itemAmt, printFont2, 0, drawFontzx);
                        strtmp = data.totalPrintCls.Max(p => p.PayAmt);
                        strtmp = ToTraditionalChinese(Utils.ToStringAmtEx(strtmp, 2));
                        var itemAmoutSize = g.MeasureString(strtmp, printFont2, 0, drawFontzx);
                        itemAmtWidth = AmtSize.Width + maxbl;
                        if (AmtSize.Width < itemAmoutSize.Width)
                        {
                            itemAmtWidth = itemAmoutSize.Width + maxbl;
                        }
                        var itemNameSize = g.MeasureString(itemCount, printFont2, 0, drawFontzx);
                        strtmp = data.totalPrintCls.Max(p => p.Qty);
                        strtmp = ToTraditionalChinese(Utils.ToStringAmtEx(strtmp, 2));
                        var itemCountSize = g.MeasureString(strtmp, printFont2, 0, drawFontzx);
                        itemCountWidth = itemNameSize.Width + maxbl;
                        if (itemNameSize.Width < itemCountSize.Width)
                        {
                            itemCountWidth = itemCountSize.Width + maxbl;
                        }
                        itemNameWidth = px - itemCountWidth - itemAmtWidth;
                        if (itemNameWidth <= 0) itemNameWidth = 10;
                        x = 0;
                        DrawItem(g, itemNameWidth, itemName, printFont2, false, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        x = itemNameWidth - 8;
                        DrawItem(g, itemCountWidth, itemCount, printFont2, false, ContentAlignment.TopCenter, ref list, ref x, ref y);
                        x = itemNameWidth + itemCountWidth - 8;
                        DrawItem(g, itemAmtWidth, itemAmt, printFont2, true, ContentAlignment.TopCenter, ref list, ref x, ref y);
                        x = 0;
                        foreach (PrintDetail p in data.totalPrintCls)
                        {
                            x = 0;
                            if (p.ItemId > 0)
                            {
                                random++;
                                if (data.IsItemSort)
                                {
                                    // Class rows are numbered with "、" after the counter, while
                                    // the other tables use ".".
                                    printStr = random + "、" + p.Name.Trim();
                                }
                                else
                                    printStr = "  " + p.Name;
                            }
                            else
                            {
                                random = 0;
                                printStr = p.Name;
                            }

                            printStr = ToTraditionalChinese(printStr);

                            printStr = PrinterHelper.GetSubString(g, printStr, printFont2, itemNameWidth - 8);
                            x = 0;
                            DrawItem(g, itemNameWidth - 8, printStr, printFont2, false, ContentAlignment.TopLeft, ref list, ref x, ref y);
                            x = itemNameWidth - 8;
                            printStr = ToTraditionalChinese(Utils.ToStringAmtEx(p.Qty, 2));
                            DrawItem(g, itemCountWidth, printStr, printFont2, false, ContentAlignment.TopRight, ref list, ref x, ref y);

                            x = itemNameWidth + itemCountWidth - 8;
                            if (p.PayAmt == "******")
                            {
                                DrawItem(g, itemAmtWidth, p.PayAmt, printFont2, true, ContentAlignment.TopRight, ref list, ref x, ref y);
                            }
                            else
                            {
                                printStr = ToTraditionalChinese(Utils.ToStringAmtEx(p.PayAmt, 2));
                                DrawItem(g, itemAmtWidth, printStr, printFont2, true, ContentAlignment.TopRight, ref list, ref x, ref y);
                            }
                            x = 0;
                        }
                    }
                }

                //营业员销售统计打印
                if (data.PrintSaleMan)
                {
                    // Salesman table with four columns: name, quantity, a count column filled from
                    // OrgPri, and amount. Each numeric column is sized from its header and its
                    // maximum value plus maxbl.
                    if (data.SalePrint?.Count > 0)
                    {
                        strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                        DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        itemName = "营业员";
                        itemCount = "数量";
                        string itemCount1 = "单数";
                        itemAmt = "金额";
                        itemName = ToTraditionalChinese(itemName);
                        itemCount = ToTraditionalChinese(itemCount);
                        itemCount1 = ToTraditionalChinese(itemCount1);
                        itemAmt = ToTraditionalChinese(itemAmt);

                        var AmtSize = g.MeasureString(itemAmt, printFont2, 0, drawFontzx);
                        strtmp = data.SalePrint.Max(p => p.PayAmt);//实销金额
                        strtmp = ToTraditionalChinese(Utils.ToStringAmtEx(strtmp, 2));
                        var itemAmoutSize = g.MeasureString(strtmp, printFont2, 0, drawFontzx);
                        itemAmtWidth = AmtSize.Width + maxbl;
                        if (AmtSize.Width < itemAmoutSize.Width)
                        {
                            itemAmtWidth = itemAmoutSize.Width + maxbl;
                        }


                        // The column under the order-count header takes its values from OrgPri,
                        // both for sizing here and in each row below.
                        var itemCount1Size = g.MeasureString(itemCount1, printFont2, 0, drawFontzx);//单数
                        strtmp = data.SalePrint.Max(p => p.OrgPri);
                        strtmp = ToTraditionalChinese(Utils.ToStringAmtEx(strtmp, 2));
                        var itemCountSize1 = g.MeasureString(strtmp, printFont2, 0, drawFontzx);
                        float itemCountWidth1 = itemCount1Size.Width + maxbl;
                        if (itemCount1Size.Width < itemCountSize1.Width)
                        {
                            itemCountWidth1 = itemCountSize1.Width + maxbl;
                        }

                        var itemNameSize = g.MeasureString(itemCount, printFont2, 0, drawFontzx);//数量
                        strtmp = data.SalePrint.Max(p => p.Qty);
                        strtmp = ToTraditionalChinese(Utils.ToStringAmtEx(strtmp, 2));
                        var itemCountSize = g.MeasureString(strtmp, printFont2, 0, drawFontzx);
                        itemCountWidth = itemNameSize.Width + maxbl;
                        if (itemNameSize.Width < itemCountSize.Width)
                        {
                            itemCountWidth = itemCountSize.Width + maxbl;
                        }

                        // The name width subtracts all three numeric columns from px, with the
                        // same fallback to 10 when nothing remains.
                        itemNameWidth = px - itemCountWidth1 - itemCountWidth - itemAmtWidth;
                        if (itemNameWidth <= 0) itemNameWidth = 10;
                        x = 0;
                        DrawItem(g, itemNameWidth, itemName, printFont2, false, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        x = itemNameWidth - 8;
                        DrawItem(g, itemCountWidth, itemCount, printFont2, false, ContentAlignment.TopCenter, ref list, ref x, ref y);
                        x = itemNameWidth + itemCountWidth - 8;
                        DrawItem(g, itemCountWidth1, itemCount1, printFont2, false, ContentAlignment.TopCenter, ref list, ref x, ref y);
                        x = itemNameWidth + itemCountWidth1 + itemCountWidth - 8;
                        DrawItem(g, itemAmtWidth, itemAmt, printFont2, true, ContentAlignment.TopCenter, ref list, ref x, ref y);
                        x = 0;

                        //明细打印
                        foreach (PrintDetail p in data.SalePrint)
                        {
                            x = 0;
                            // Salesman names are neither numbered nor indented, so random is not
                            // used in this table.
                            printStr = p.Name;
                            printStr = ToTraditionalChinese(printStr);
                            printStr = PrinterHelper.GetSubString(g, printStr, printFont2, itemNameWidth - 8);
                            x = 0;
                            DrawItem(g, itemNameWidth - 8, printStr, printFont2, false, ContentAlignment.TopLeft, ref list, ref x, ref y);
                            x = itemNameWidth - 8;
                            printStr = ToTraditionalChinese(Utils.ToStringAmtEx(p.Qty, 2));
                            DrawItem(g, itemCountWidth, printStr, printFont2, false, ContentAlignment.TopRight, ref list, ref x, ref y);
                            x = itemNameWidth + itemCountWidth - 8;
                            printStr = ToTraditionalChinese(Utils.ToStringAmtEx(p.OrgPri, 2));
                            DrawItem(g, itemCountWidth1, printStr, printFont2, false, ContentAlignment.TopRight, ref list, ref x, ref y);
                            x = itemNameWidth + itemCountWidth1 + itemCountWidth - 8;
                            if (p.PayAmt == "******")
                            {
                                DrawItem(g, itemAmtWidth, p.PayAmt, printFont2, true, ContentAlignment.TopRight, ref list, ref x, ref y);
                            }
                            else
                            {
                                printStr = ToTraditionalChinese(Utils.ToStringAmtEx(p.PayAmt, 2));
                                DrawItem(g, itemAmtWidth, printStr, printFont2, true, ContentAlignment.TopRight, ref list, ref x, ref y);
                            }
                            x = 0;
                        }
                    }

                }

                ////掌客销售统计
                if (data.IsZkSalesPrint)
                {
                    // Discount-group sales table. It is sized like the item table, and its rows
                    // are then printed group by group.
                    if (data.zkSalesPrint?.Count > 0)
                    {
                        strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                        DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        itemName = "商品";
                        itemCount = "数量";
                        itemAmt = "金额";
                        itemName = ToTraditionalChinese(itemName);
                        itemCount = ToTraditionalChinese(itemCount);
                        itemAmt = ToTraditionalChinese(itemAmt);
                        var AmtSize = g.MeasureString(itemAmt, printFont2, 0, drawFontzx);
                        strtmp = data.zkSalesPrint.Max(p => p.PayAmt);
                        strtmp = ToTraditionalChinese(Utils.ToStringAmtEx(strtmp, 2));
                        var itemAmoutSize = g.MeasureString(strtmp, printFont2, 0, drawFontzx);
                        itemAmtWidth = AmtSize.Width + maxbl;
                        if (AmtSize.Width < itemAmoutSize.Width)
                        {
                            itemAmtWidth = itemAmoutSize.Width + maxbl;
                        }
                        var itemNameSize = g.MeasureString(itemCount, printFont2, 0, drawFontzx);
                        strtmp = data.zkSalesPrint.Max(p => p.Qty);
                        strtmp = ToTraditionalChinese(Utils.ToStringAmtEx(strtmp, 2));
                        var itemCountSize = g.MeasureString(strtmp, printFont2, 0, drawFontzx);
                        itemCountWidth = itemNameSize.Width + maxbl;
                        if (itemNameSize.Width < itemCountSize.Width)
                        {
                            itemCountWidth = itemCountSize.Width + maxbl;
                        }
                        itemNameWidth = px - itemCountWidth - itemAmtWidth;
                        if (itemNameWidth <= 0) itemNameWidth = 10;
                        x = 0;
                        DrawItem(g, itemNameWidth, itemName, printFont2, false, ContentAlignment.TopLeft, ref list, ref x, ref y);
                        x = itemNameWidth - 8;
                        DrawItem(g, itemCountWidth, itemCount, printFont2, false, ContentAlignment.TopCenter, ref list, ref x, ref y);
                        x = itemNameWidth + itemCountWidth - 8;
                        DrawItem(g, itemAmtWidth, itemAmt, printFont2, true, ContentAlignment.TopCenter, ref list, ref x, ref y);
                        x = 0;
                        //掌柜折扣销售统计
                        foreach (var zk in data.zkSalesPrint.GroupBy(p => p.Grp))
                        {
                            random = 0;
                            //相同折扣率的再次进行遍历打印
                            foreach (PrintDetail p in zk)
                            {
                                if (p.ItemId > 0)
                                {
                                    // A continue inside the switch moves on to the next row of the
                                    // inner foreach, so that row is not printed. Most cases skip
                                    // items whose Grp matches the range: 12 skips Grp 0, 10 skips
                                    // 10, 9 skips 20, and so on down to 1, which skips 100.
                                    switch (data.DealZKRange)
                                    {
                                        case 12:
                                            if (p.Grp == 0)
                                                continue;
                                            break;
                                        case 10:
                                            if (p.Grp == 10)
                                                continue;
                                            break;
                                        case 9:
                                            if (p.Grp == 20)
                                                continue;
                                            break;
                                        case 8:
                                            if (p.Grp == 30)
                                                continue;
                                            break;
                                        case 7:
                                            if (p.Grp == 40)
                                                continue;
                                            break;
                                        case 6:
                                            if (p.Grp == 50)
                                                continue;
                                            break;
                                        case 5:
                                            if (p.Grp == 60)
                                                continue;
                                            break;
                                        case 4:
                                            if (p.Grp == 70)
                                                continue;
                                            break;
                                        case 3:
                                            if (p.Grp == 80)
                                                continue;
                                            break;
                                        // Case 2 is the reverse of the others: it keeps only items
                                        // with Grp 90 and skips every other item.
                                        case 2:
                                            if (p.Grp == 90)
                                            { }
                                            else continue;
                                            break;
                                        case 1:
                                            if (p.Grp == 100)
                                                continue;
                                            break;
                                        // DealZKRange 0 and any value not listed keep every item
                                        // row.
                                        case 0:
                                            break;
                                        default:
                                            break;
                                    }
                                    random++;
                                    if (data.IsItemSort)
                                    {
                                        printStr = random + "." + p.Name.Trim();
                                    }
                                    else
                                    {
                                        // Without IsItemSort the counter is reset and the name
                                        // prints with no indent, unlike the other tables, which
                                        // add two spaces.
                                        random = 0;
                                        printStr = p.Name;
                                    }
                                }
                                else
                                {
                                    // Rows with ItemId 0 or less are never filtered by DealZKRange
                                    // and always print their name as it is.
                                    random = 0;
                                    printStr = p.Name;
                                }

                                printStr = ToTraditionalChinese(printStr);
                                printStr = PrinterHelper.GetSubString(g, printStr, printFont2, itemNameWidth - 8);
                                x = 0;
                                DrawItem(g, itemNameWidth - 8, printStr, printFont2, false, ContentAlignment.TopLeft, ref list, ref x, ref y);
                                x = itemNameWidth - 8;
                                printStr = ToTraditionalChinese(Utils.ToStringAmtEx(p.Qty, 2));
                                DrawItem(g, itemCountWidth, printStr, printFont2, false, ContentAlignment.TopRight, ref list, ref x, ref y);

                                x = itemNameWidth + itemCountWidth - 8;

                                // In this table PayAmt always goes through ToStringAmtEx; there is
                                // no separate branch for an asterisk value.
                                printStr = ToTraditionalChinese(Utils.ToStringAmtEx(p.PayAmt, 2));
                                DrawItem(g, itemAmtWidth, printStr, printFont2, true, ContentAlignment.TopRight, ref list, ref x, ref y);

                                x = 0;
                            }
                        }
                    }
                }
                // The closing separator and the signature block print on every slip.
                strtmp = PrinterHelper.SplitString(g, printFont2, "=", px);
                DrawItem(g, px, strtmp, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                printStr = "收银员签名      财务签名";
                printStr = ToTraditionalChinese(printStr);

                // The combined signature line is measured. When it is wider than px, the two
                // signature labels go on separate lines.
                var stringSize1 = g.MeasureString(printStr, printFont2, 0, drawFontzx);
                strWidth = stringSize1.Width;
                if (px < strWidth)
                {
                    printStr = "收银员签名";
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);

                    printStr = "财务签名";
                    printStr = ToTraditionalChinese(printStr);
                    DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                }
                else DrawItem(g, px, printStr, printFont2, true, ContentAlignment.TopLeft, ref list, ref x, ref y);
                //增加当前y轴的内容高度
                y += stringSize1.Height + 5;
                // y has just been moved down by the signature line height plus 5, leaving blank
                // space for signing. This blank item then marks the end of the slip below that
                // space.
                DrawItem(g, px, " ", printFont2, false, ContentAlignment.TopLeft, ref list, ref x, ref y);

                // Only here is the collected list handed to DrivePrint together with the printer
                // name. An exception raised earlier means nothing is sent to the printer.
                var drive = new DrivePrint(data.printName, list);
                drive.Print();
                flag = true;
            }
            catch (Exception ex)
            {
                // The exception is logged with this type, and its message is returned through
                // errMsg. flag stays false.
                Log.WriteLog(this.GetType(), ex);
                errMsg = ex.Message;
            }
            finally
            {
                // The format, the graphics object and whichever font objects GetFontStyle left in
                // place are disposed on both success and failure.
                drawFontzx?.Dispose();
                g?.Dispose();
                fRequired?.Dispose();
                noRequired?.Dispose();
            }
            return flag;
        }

        #endregion
    }
}
