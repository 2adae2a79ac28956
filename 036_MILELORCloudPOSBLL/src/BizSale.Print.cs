/*
 * Builds the text of a customer receipt from one sale's header, detail lines, payment rows and
 * member data, then sends it to the printer. The text is built in two parts: a title block in
 * sbTitle and a body in customerBuilder, passed as separate strings, with the optional image, to
 * Printer.Print. The shared SysPara.Instance print settings turn nearly every section on or off
 * and can rename its label. SysPara.Trade selects trade-specific parts such as desk and pickup
 * numbers, colour and size columns, tastes and child items. The body follows a fixed order:
 * operator and sheet info, column headers, item lines, exchange lines, totals and payments, footer
 * and member details, then delivery and remark text. Any exception is logged and turned into a
 * false result with errMsg set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using System.Data;
using MILELOR.Utility;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using System.Net.NetworkInformation;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizSale
    {



        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        /// <returns></returns>
        public bool PrintData(pos_master master, List<pos_detail> details,
          List<pos_pay> pays, vip_infoResult vipInfo, Image img,
          List<pos_detailtaste> detailTastes, ref string errMsg,
          PrintType printType = PrintType.销售, app_vipaddr vipAddr = null,
            List<pos_detail> cDetails = null,
            decimal cTotalAmt = 0, bool isPendingOrder = false, string invoinceQrCode = "", decimal chaodou_integral = 0, List<vip_infoResult> payVipInfos = null)
        {
            // customerBuilder collects the receipt body and sbTitle the title block, and the two
            // are never merged. i is the running sequence number shared by the regular item lines
            // and the exchange lines, so exchange rows continue the numbering instead of
            // restarting at 1.
            StringBuilder customerBuilder = new StringBuilder();
            int i = 1;
            bool ret = false;
            // printCommLen starts as a fixed width of 10. It is used for the item-name header on
            // narrow or line-break layouts and is added to PriceWidth when a price starts its own
            // line. The exchange section can lower it by 2, and the lowered value then holds for
            // the rest of the call.
            int printCommLen = 10;
            string str = string.Empty;
            string foot = string.Empty;
            string strItemName = string.Empty;
            StringBuilder sbTitle = new StringBuilder();
            // Everything up to and including the print loop runs in this one try. An exception at
            // any step, for example reading .Value from a null nullable amount, skips all
            // remaining steps, including printing, and the catch returns false.
            try
            {
                // The branch name, when enabled and not blank, is the first title line and comes
                // before any print-type tag.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSoftName)
                {
                    string branchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                    if (!string.IsNullOrWhiteSpace(branchName))
                    {
                        sbTitle.AppendFormat("{0}\n", branchName);
                    }
                }

                // The print type picks a tag line near the top of the title. A reprint gets the
                // reprint title passed through StringOp.TryUse with its default, and the two mall
                // types get fixed labels. Any other type gets a tag only when sheet_type is "31",
                // which prints the return-sheet label, so a normal sale has no tag line.
                switch (printType)
                {
                    case PrintType.重打:
                        string reTag = StringOp.TryUse("重打小票", SysPara.Instance.setupPrintTitleSet.PrintAgain);
                        sbTitle.Append(reTag + "  \n");
                        break;
                    case PrintType.发货单:
                        sbTitle.Append("商城发货单  \n");
                        break;
                    case PrintType.拣货单:
                        sbTitle.Append("商城拣货单  \n");
                        break;
                    default:
                        if (master.sheet_type == "31")
                        {
                            string returnTag = StringOp.TryUse("销售退货单", SysPara.Instance.setupPrintTitleSet.PrintReturn);
                            sbTitle.Append(returnTag + "  \n");
                        }
                        break;
                }
                // The store-name lines come from different settings per trade. Chain supermarkets
                // read system parameter 1009 through BizSysParam, and every other trade reads
                // system values 1001 and 1006 through BizSystem. A blank value only drops its own
                // line.
                if (SysPara.Trade == PosTrade.连锁超市)
                {
                    str = BizSysParam.GetValue(1009.ToStringEx());
                    if (!string.IsNullOrWhiteSpace(str)) sbTitle.AppendFormat("{0}\n", str);//超市名
                }
                else
                {
                    str = BizSystem.GetValue("1001");
                    if (!string.IsNullOrWhiteSpace(str)) sbTitle.AppendFormat("{0}\n", str);//超市名
                    str = BizSystem.GetValue("1006");
                    if (!string.IsNullOrWhiteSpace(str)) sbTitle.AppendFormat("{0}\n", str);//超市名
                } if (SysPara.Trade == PosTrade.餐饮联锁)
                {
                    // Catering trades add the desk number and a shortened sheet number to the
                    // title, each only when the value is present and its page flag is on.
                    if (!string.IsNullOrWhiteSpace(master.desk_no) && SysPara.Instance.setupPrintPageSet.IsPrintDeskNo)
                        sbTitle.AppendFormat("餐牌号：{0}\n", master.desk_no);
                    if (!string.IsNullOrWhiteSpace(master.sheet_no) && SysPara.Instance.setupPrintPageSet.IsPrintFlowNo)
                    {
                        // Only the last PrintFlowIdLen characters of sheet_no are kept. Example:
                        // sheet_no "S0012345" with PrintFlowIdLen 4 prints "2345", while a
                        // sheet_no of 4 or fewer characters is printed whole.
                        int len = SysPara.Instance.setupPrintPageSet.PrintFlowIdLen;
                        string sheetno = master.sheet_no.Length > len ? master.sheet_no.Substring(master.sheet_no.Length - len, len) : master.sheet_no;
                        if (SysPara.Trade == PosTrade.餐饮联锁) sbTitle.AppendFormat("取餐号：{0}\n", sheetno);
                        else sbTitle.AppendFormat("流水号：{0}\n", sheetno);
                    }
                }

                // Labels follow one pattern throughout the method: a built-in Chinese default
                // replaced by the matching setupPrintTitleSet value whenever that value is not
                // blank. This lets a shop rename a heading without changing the layout code.
                string operIdHeader = "工号";
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintOperId))
                {
                    operIdHeader = SysPara.Instance.setupPrintTitleSet.PrintOperId;
                }
                string jhNoHeader = "机号";
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintJH))
                {
                    jhNoHeader = SysPara.Instance.setupPrintTitleSet.PrintJH;
                }

                // The operator id and terminal number are unconditional and form the first body
                // line.
                customerBuilder.AppendFormat("{0}:{1} {2}:{3}\n", operIdHeader, master.oper_id, jhNoHeader, master.jh_no);//工号，机号

                // isSaleman decides where the salesperson appears. When PosMustInputItemNo or
                // PosMustInputToItem reads exactly "1", salespeople are printed per item line
                // further down. Otherwise a single salesperson is printed here in the header. Any
                // other value, including null, leaves it false.
                bool isSaleman = false;
                string mustInputItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                string mustInputToItem = BizSystem.GetValue(SysIds.PosMustInputToItem);
                if (mustInputItemNo == "1" || mustInputToItem == "1")
                {
                    isSaleman = true;
                }

                if (!isSaleman)
                {
                    //营业员
                    string saleman = details[0].sale_man;
                    // The header salesperson comes from the first detail only, so details must
                    // hold at least one row; an empty list throws and ends in the catch. The
                    // stored code is turned into a display name through BizSysOper.GetSaleManName.
                    // Salespeople on later lines are not shown in this mode.
                    if (!string.IsNullOrWhiteSpace(saleman) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                    {
                        string saleHeader = StringOp.TryUse("营业员", SysPara.Instance.setupPrintTitleSet.PrintSaleMan);
                        customerBuilder.AppendFormat("{0}:{1} \n", saleHeader, BizSysOper.GetSaleManName(saleman));
                    }
                }

                //单号
                if (!SysPara.Instance.setupPrintPageSet.IsPrintSheetNo)
                {
                    // This block runs when IsPrintSheetNo is false. Mall delivery notes get both
                    // the mall order number (org_sheet) and the sales sheet number. Other types
                    // print one sheet line, whose label is forced to the pending-order label when
                    // isPendingOrder is set, even over a configured title. When IsPrintSheetNo is
                    // true, only pending orders print a sheet line here.
                    if (PrintType.发货单 == printType)
                    {
                        customerBuilder.AppendFormat("商城单号:{0}\n", master.org_sheet);
                        customerBuilder.AppendFormat("销售单号:{0}\n", master.sheet_no);
                    }
                    else
                    {
                        string headerHandler = StringOp.TryUse("单号", SysPara.Instance.setupPrintTitleSet.PrintSheetNo);
                        headerHandler = isPendingOrder ? "挂单单号" : headerHandler;
                        customerBuilder.AppendFormat("{0}:{1}\n", headerHandler, master.sheet_no);
                    }
                }
                else
                {
                    if (isPendingOrder) customerBuilder.AppendFormat("挂单单号:{0}\n", master.sheet_no);
                }

                #region 单子备注

                // The header remark needs IsPrintRemark and a memo with non-space content; the
                // Trim test drops memos made only of spaces. A second remark block near the end
                // depends on IsRemarkOrDefault, so one memo can be printed twice.
                if (SysPara.Instance.setupPrintPageSet.IsPrintRemark && (!string.IsNullOrEmpty(master.pos_memo) && master.pos_memo.Trim() != ""))
                {
                    customerBuilder.AppendFormat("单注:{0}\n", master.pos_memo);
                }
                #endregion

                // The item column header is built by appending: the name label, then "/" plus the
                // sub-number label if isPrintSubno, then "/" plus the barcode label if
                // IsPrintBarcode. With all defaults and both flags on, it reads "品名/货号/条码".
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemName))
                    strItemName += SysPara.Instance.setupPrintTitleSet.PrintItemName;
                else
                    strItemName += "品名";

                if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                {
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemSubno))
                        strItemName = strItemName + "/" + SysPara.Instance.setupPrintTitleSet.PrintItemSubno;
                    else
                        strItemName += "/货号";
                }
                if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                {
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemBarcode))
                        strItemName = strItemName + "/" + SysPara.Instance.setupPrintTitleSet.PrintItemBarcode;
                    else
                        strItemName += "/条码";
                }

                // The header is prefixed with FillNULL(NOWidth), the width used for the
                // sequence-number column that precedes each item, so the label starts above the
                // item names. Its own width is printCommLen when the line-break layout is on or
                // the page is 50 or narrower, and NameWidth otherwise.
                strItemName = FillNULL(SysPara.Instance.setupPrintPageSet.NOWidth) + strItemName;
                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                {
                    customerBuilder.Append(Print.GetPrintText(strItemName, printCommLen));
                }
                else
                {
                    if (SysPara.Instance.setupPrintPageSet.PageWidth > 50)//小于50mm打印一行显示一列
                        customerBuilder.Append(Print.GetPrintText(strItemName, SysPara.Instance.setupPrintPageSet.NameWidth));
                    else
                        customerBuilder.Append(Print.GetPrintText(strItemName, printCommLen));
                }

                string mdseHeader;
                // In the 联营联锁 trade, enabled colour and size headers go on a new line after the
                // name header, at fixed widths 12 and 6. The price header follows them. Both
                // branches below print the same price header; they differ only in whether that
                // newline was added first.
                if (SysPara.Trade == PosTrade.联营联锁)
                {
                    #region 联营联锁打印自定义列

                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                        customerBuilder.Append("\n");
                    if (SysPara.Instance.setupPrintPageSet.IsPrintColor)//颜色
                    {
                        string colorHeader = StringOp.TryUse("颜色", SysPara.Instance.setupPrintTitleSet.PrintItemColor);
                        customerBuilder.Append(Print.GetPrintNum(colorHeader, 12));
                    }
                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)//尺码
                    {
                        string cmHeader = StringOp.TryUse("尺码", SysPara.Instance.setupPrintTitleSet.PrintItemCm);
                        customerBuilder.Append(Print.GetPrintNum(cmHeader, 6));
                    }
                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                    {
                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                        {
                            mdseHeader = "单价";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemPrc))
                            {
                                mdseHeader = SysPara.Instance.setupPrintTitleSet.PrintItemPrc;
                            }
                            int len = SysPara.Instance.setupPrintPageSet.PriceWidth;
                            customerBuilder.Append(Print.GetPrintNum(mdseHeader, len));
                        }

                    }
                    else
                    {
                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                        {
                            mdseHeader = "单价";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemPrc))
                            {
                                mdseHeader = SysPara.Instance.setupPrintTitleSet.PrintItemPrc;
                            }
                            customerBuilder.Append(Print.GetPrintNum(mdseHeader, SysPara.Instance.setupPrintPageSet.PriceWidth));

                        }
                    }


                    #endregion
                }
                else
                {
                    // Other trades print only the price header here, at PriceWidth, when
                    // IsPrintPrice is on.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                    {
                        mdseHeader = "单价";
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemPrc))
                        {
                            mdseHeader = SysPara.Instance.setupPrintTitleSet.PrintItemPrc;
                        }
                        customerBuilder.Append(Print.GetPrintNum(mdseHeader, SysPara.Instance.setupPrintPageSet.PriceWidth));
                    }
                }

                // Quantity and unit share one column at QtyWidth. With both flags on, the default
                // "数量/单位" is replaced only when both the quantity title and the unit title are
                // configured; a single custom title is ignored. With only the quantity flag, the
                // quantity title is used alone.
                if (SysPara.Instance.setupPrintPageSet.IsPrintQty && SysPara.Instance.setupPrintPageSet.IsPrintUnit)
                {
                    string qtyHeader;
                    qtyHeader = "数量/单位";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemQty) && !string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemUnit))
                    {
                        qtyHeader = SysPara.Instance.setupPrintTitleSet.PrintItemQty + "/" + SysPara.Instance.setupPrintTitleSet.PrintItemUnit;
                    }
                    customerBuilder.Append(Print.GetPrintNum(qtyHeader, SysPara.Instance.setupPrintPageSet.QtyWidth));
                }
                else if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                {
                    string qtyHeader = StringOp.TryUse("数量", SysPara.Instance.setupPrintTitleSet.PrintItemQty);
                    customerBuilder.Append(Print.GetPrintNum(qtyHeader, SysPara.Instance.setupPrintPageSet.QtyWidth));
                }
                // The subtotal header closes the header row at SumMoneyWidth, matching the width
                // PrintSumMoney uses for each line.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                {
                    string sumMoneyHeader = StringOp.TryUse("小计", SysPara.Instance.setupPrintTitleSet.PrintItemAmt);
                    customerBuilder.Append(Print.GetPrintNum(sumMoneyHeader, SysPara.Instance.setupPrintPageSet.SumMoneyWidth));
                }
                customerBuilder.Append("\n");
                // PadLeft pads the one-character "\n" to PageWidth - 10 characters, giving
                // PageWidth - 11 '=' signs followed by a newline. Example: PageWidth 42 gives 31
                // '=' signs. A PageWidth below 10 makes the total width negative, and PadLeft
                // throws.
                customerBuilder.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));

                // itemQty counts item kinds and sumQty adds up quantities. The payment totals and
                // the pending-order section both read them later.
                int itemQty = 0;
                decimal sumQty = 0m;
                // Without IsPrintGiveGoods, kinds are distinct (item_id, real_amt) pairs with a
                // non-zero amount, so free items drop out and one item sold at two amounts counts
                // twice. With the flag, kinds are distinct item_id values. Example: (5,10),
                // (5,10), (5,0), (7,3) give 2 either way. (5,10) and (5,8) give 2 without the flag
                // but 1 with it.
                if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods)
                {
                    var queryDetails = details.GroupBy(c => new { c.item_id, c.real_amt })
                         .Select(b => new
                         {
                             b.Key.item_id,
                             b.Key.real_amt
                         });
                    foreach (var item in queryDetails)
                    {
                        if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods && item.real_amt == 0)
                            continue;//赠品不打印                            
                        itemQty++;
                    }
                }
                else
                {
                    var queryDetails = from c in details
                                       group c by new { c.item_id } into b
                                       select new
                                       {
                                           b.Key.item_id

                                       };
                    foreach (var item in queryDetails)
                    {
                        itemQty++;
                    }
                }



                #region 按商品分类打印出来
                // In grouped mode, items are bucketed by the first two characters of cls_no, so
                // cls_no must be at least two characters long or Substring throws. Buckets appear
                // in the order their first line appears in details. Each bucket is headed by the
                // cls_name of the first row from DalItemCls.GetClsInfo; when no row comes back the
                // heading is just the colon.
                if (SysPara.Instance.setupPrintPageSet.IsPrintGoodGroup)
                {
                    var queryDetails = from p in details
                                       group p by p.cls_no.Substring(0, 2) into b
                                       select b;
                    if (queryDetails != null && queryDetails.Count() > 0)
                    {
                        DalItemCls dcls = new DalItemCls();
                        foreach (var item in queryDetails)
                        {
                            string clsName = "";
                            DataTable dClsInfo = dcls.GetClsInfo(item.Key.Substring(0, 2));
                            if (dClsInfo != null && dClsInfo.Rows != null && dClsInfo.Rows.Count > 0)
                            {
                                clsName = Utils.ToStringEx(dClsInfo.Rows[0]["cls_name"]);
                            }
                            customerBuilder.Append(clsName + "：\n");//打印商品类别
                            foreach (var detail in item)
                            {
                                // Zero-amount lines are skipped unless IsPrintGiveGoods is set. A
                                // skipped line does not advance i, so sequence numbers stay
                                // consecutive.
                                if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods && detail.real_amt == 0)
                                    continue;//赠品不打印 
                                // Each line opens with its sequence number at NOWidth.
                                // PrintItemSubNo and PrintBarcode then add their columns, matching
                                // the header built earlier.
                                customerBuilder.Append(Print.GetPrintText(Utils.ToStringEx(i), SysPara.Instance.setupPrintPageSet.NOWidth));
                                PrintItemSubNo(ref customerBuilder, detail.item_subno);
                                PrintBarcode(ref customerBuilder, detail.input_bar, detail.item_barcode);
                                // With IsPrintSubNoNewLine, the figures come first: price,
                                // quantity, unit and amount on one line, then the item name on the
                                // next. Without it, the name comes first and the figures follow on
                                // the same line. In 联营联锁, a page narrower than 50 with colour or
                                // size enabled breaks the line before those two columns.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                {
                                    if (SysPara.Trade == PosTrade.联营联锁)
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.PageWidth < 50
                                            && (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)) customerBuilder.Append("\n");
                                        PrintClothColor(ref customerBuilder, detail.color_name.ToStringEx());//打印皮具颜色
                                        PrintClothSize(ref customerBuilder, detail.cm_name.ToStringEx());//打印米码

                                    }
                                    // PrintPrice and PrintNum receive the whole detail, PrintUnit
                                    // only unit_no, and PrintSumMoney the line's real_amt. The
                                    // printed line amount is therefore the charged amount, not
                                    // org_amt.
                                    PrintPrice(ref customerBuilder, detail);
                                    PrintNum(ref customerBuilder, detail);
                                    PrintUnit(ref customerBuilder, detail.unit_no);
                                    PrintSumMoney(ref customerBuilder, detail.real_amt.Value);
                                    customerBuilder.Append("\n");
                                    PrintItemName(ref customerBuilder, detail);
                                    customerBuilder.Append("\n");
                                }
                                else
                                {
                                    PrintItemName(ref customerBuilder, detail);
                                    if (SysPara.Trade == PosTrade.联营联锁)
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.PageWidth < 50
                                            && (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor))
                                            customerBuilder.Append("\n");
                                        PrintClothColor(ref customerBuilder, detail.color_name.ToStringEx());//打印皮具颜色
                                        PrintClothSize(ref customerBuilder, detail.cm_name.ToStringEx());//打印米码

                                    }
                                    PrintPrice(ref customerBuilder, detail);
                                    PrintNum(ref customerBuilder, detail);
                                    PrintUnit(ref customerBuilder, detail.unit_no);
                                    PrintSumMoney(ref customerBuilder, detail.real_amt.Value);
                                    customerBuilder.Append("\n");
                                }

                                // Markdown details appear only when the original price exceeds the
                                // real price. Inside that, at least one of the three flags must be
                                // on, org_prc must be non-zero and sheet_type must be "11". The
                                // trailing newline is appended for every marked-down line even
                                // when nothing was printed inside, which leaves an empty line for
                                // other sheet types.
                                if (detail.org_prc.ToDecimal() > detail.real_prc.ToDecimal())
                                {
                                    if ((SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice || SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate || SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate) && detail.org_prc.ToDecimal() != 0 && master.sheet_type == "11")
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice)
                                        {
                                            // The original price is printed as label:value in a
                                            // fixed 12-wide column.
                                            string orgHeader = StringOp.TryUse("原价", SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc);
                                            customerBuilder.Append(Print.GetPrintNum(orgHeader + ":" + detail.org_prc.Value.FormatPrice().TrimZero(), 12));
                                        }

                                        //促销规则
                                        string strspec = string.IsNullOrEmpty(detail.spec_sheet) ? "" : detail.spec_sheet.Trim();
                                        // A promotion rate is used only when
                                        // SpecresultDiscountRate is on and the line has a
                                        // non-blank spec_sheet. BizPrice.GetposSpec then decides.
                                        // If iszk is set, zkrate is shown as a percentage, e.g.
                                        // 0.8 prints as 80%. Otherwise the line falls back to the
                                        // plain rate or the markdown amount, exactly as if there
                                        // were no promotion.
                                        if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && strspec != "")
                                        {

                                            pos_speczk posspec = BizPrice.GetposSpec(strspec);
                                            if (posspec.iszk)
                                            {
                                                string zkHeader = StringOp.TryUse("促销折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                customerBuilder.Append(Print.GetPrintNum(zkHeader + ":" + (posspec.zkrate * 100).FormatPrice().TrimZero() + "%", 17));
                                            }
                                            else
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                                {
                                                    string zkHeader = StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                    // The plain rate is real price over original price
                                                    // times 100. Example: original 20 and real 15 give
                                                    // 75%. org_prc cannot be zero here because the outer
                                                    // condition requires a non-zero original price.
                                                    customerBuilder.Append(Print.GetPrintNum(zkHeader + ":" + (detail.real_prc.Value / detail.org_prc.Value * 100).FormatPrice().TrimZero() + "%", 17));
                                                }
                                                else
                                                {
                                                    string ysjineHeader = "折让";
                                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc))
                                                    {
                                                        ysjineHeader = SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc;
                                                    }
                                                    // The markdown amount is the per-unit price drop
                                                    // times the line quantity. Example: original 20,
                                                    // real 15 and sub_qty 2 give 10. The widths 12, 17
                                                    // and 15 for these three entries are fixed and not
                                                    // taken from page settings.
                                                    customerBuilder.Append(Print.GetPrintNum(ysjineHeader + ":" + ((detail.org_prc.Value - detail.real_prc.Value) * detail.sub_qty.Value).FormatPrice().TrimZero(), 15));
                                                }
                                            }


                                        }
                                        else
                                        {
                                            //是否打印折扣
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                            {
                                                string zkHeader = StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                customerBuilder.Append(Print.GetPrintNum(zkHeader + ":" + (detail.real_prc.Value / detail.org_prc.Value * 100).FormatPrice().TrimZero() + "%", 17));
                                            }
                                            else
                                            {
                                                //折扣
                                                string ysjineHeader = "折让";
                                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc))
                                                {
                                                    ysjineHeader = SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc;
                                                }
                                                customerBuilder.Append(Print.GetPrintNum(ysjineHeader + ":" + ((detail.org_prc.Value - detail.real_prc.Value) * detail.sub_qty.Value).FormatPrice().TrimZero(), 15));
                                            }
                                        }
                                    }
                                    customerBuilder.Append("\n");
                                }
                                //是否打印营业员
                                if (isSaleman)
                                {
                                    // With isSaleman set, each line prints its own salesperson
                                    // followed by an extra blank line, instead of the single
                                    // header entry. The label uses the same default-or-title rule.
                                    string saleman = detail.sale_man;
                                    if (!string.IsNullOrWhiteSpace(saleman) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                                    {
                                        string saleHeader = "营业员";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintSaleMan))
                                        {
                                            saleHeader = SysPara.Instance.setupPrintTitleSet.PrintSaleMan;
                                        }
                                        customerBuilder.AppendFormat("{0}:{1} \n", saleHeader, BizSysOper.GetSaleManName(saleman));
                                        customerBuilder.Append("\n");
                                    }
                                }
                                // Catering trades append this line's tastes, matched by item id
                                // and sheet_sort, so two lines of the same item keep separate
                                // tastes. GetTastePrintText is still called when IsPrintTastes is
                                // off; only the append is skipped.
                                if (SysPara.Trade == PosTrade.餐饮联锁)
                                {
                                    string strTaste = GetTastePrintText(detailTastes, item_id: detail.item_id.ToIntEx(), sheetSort: detail.sheet_sort);
                                    if (!string.IsNullOrWhiteSpace(strTaste)
                                        && SysPara.Instance.setupPrintPageSet.IsPrintTastes
                                        )
                                        customerBuilder.Append(strTaste);
                                }
                                // With setupFoodSet.IsPrintDetailcs on, each detailcss entry is
                                // printed as an indented sub-line under its parent. The child's
                                // data is fetched by child_id through BizItemInfo.GetItemInfo.
                                // Every child id must resolve, because the result is used without
                                // a null check.
                                if (SysPara.Instance.setupFoodSet.IsPrintDetailcs)
                                {
                                    if (detail.detailcss != null && detail.detailcss.Count > 0)
                                    {
                                        BizItemInfo bizitem = new BizItemInfo();
                                        bi_item itemInfo = null;
                                        foreach (var cs in detail.detailcss)
                                        {
                                            itemInfo = bizitem.GetItemInfo(cs.child_id.ToStringEx());
                                            //打印主商品出货号、条码
                                            customerBuilder.Append(Print.GetPrintText("  ", 2));
                                            //打印的货号
                                            if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                                customerBuilder.Append(Print.GetPrintText(itemInfo.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));
                                            //打印的条码
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                            {
                                                // Barcodes longer than PrintBarcodeLen keep only
                                                // their last PrintBarcodeLen characters, and the cut
                                                // is written back into itemInfo.item_barcode.
                                                // Example: "1234567890123" with length 6 prints
                                                // "890123".
                                                int len = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                                if (itemInfo.item_barcode.Length > len)
                                                {
                                                    itemInfo.item_barcode = itemInfo.item_barcode.Substring(itemInfo.item_barcode.Length - len, len);
                                                }
                                                customerBuilder.Append(Print.GetPrintText(itemInfo.item_barcode, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                                            }
                                            Log.WriteDebug("规格:" + itemInfo.item_size);
                                            // The size is appended to the name in brackets only
                                            // when IsPrintItemSize is on and item_size has
                                            // non-space content. Both the raw and the printed size
                                            // are written to the debug log.
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(itemInfo.item_size) && itemInfo.item_size.Trim() != "")
                                            {
                                                Log.WriteDebug("打印规格:" + itemInfo.item_size);
                                                customerBuilder.Append(Print.GetPrintText(itemInfo.item_name + $"[{itemInfo.item_size}]", SysPara.Instance.setupPrintPageSet.NameWidth));
                                            }
                                            else
                                                customerBuilder.Append(Print.GetPrintText(itemInfo.item_name, SysPara.Instance.setupPrintPageSet.NameWidth));
                                            // In the line-break layout, the child's add_range
                                            // moves to a new line, widened by printCommLen to sit
                                            // under the parent's figures, and is printed only with
                                            // IsPrintPrice. In the one-line layout it is printed
                                            // at PriceWidth whatever IsPrintPrice says.
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                            {
                                                customerBuilder.Append("\n");
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                                {
                                                    customerBuilder.Append(Print.GetPrintNum(cs.add_range.FormatPrice().TrimZero(), SysPara.Instance.setupPrintPageSet.PriceWidth + printCommLen));
                                                }
                                            }
                                            else
                                                customerBuilder.Append(Print.GetPrintNum(cs.add_range.FormatPrice().TrimZero(), SysPara.Instance.setupPrintPageSet.PriceWidth));


                                            if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                                customerBuilder.Append(Print.GetPrintNum(cs.cs_qty.Value.FormatQty().TrimZero(), SysPara.Instance.setupPrintPageSet.QtyWidth));
                                            // The child amount is add_range times the parent's
                                            // sub_qty, not times cs_qty. Example: add_range 2
                                            // under a parent of quantity 3 prints 6 even when
                                            // cs_qty is 1.
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                                customerBuilder.Append(Print.GetPrintNum((cs.add_range * detail.sub_qty.Value).TryMath().TrimZero(), SysPara.Instance.setupPrintPageSet.SumMoneyWidth));
                                            customerBuilder.Append("\n");

                                            // Child tastes are looked up with the child's own id
                                            // and sheet_sort, not the parent's.
                                            if (SysPara.Trade == PosTrade.餐饮联锁)
                                            {
                                                string strTastes = GetTastePrintText(detailTastes, item_id: cs.child_id.ToIntEx(), sheetSort: cs.sheet_sort);
                                                if (!string.IsNullOrWhiteSpace(strTastes) && SysPara.Instance.setupPrintPageSet.IsPrintTastes)
                                                    customerBuilder.Append(strTastes);
                                            }
                                        }

                                    }
                                }
                                // i advances once per printed parent line; child and taste
                                // sub-lines get no sequence number.
                                i++;
                            }
                        }
                    }
                }
                #endregion
                else
                {
                    // In flat mode, details print in list order.
                    foreach (var detail in details)
                    {
                        if (!SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods && detail.real_amt == 0)
                            continue;//赠品不打印
                        // sumQty, shown later as the total quantity, is built here from the
                        // sub_qty of each printed line, so skipped free items are left out of it.
                        sumQty += detail.sub_qty.ToDecimal();

                        //打印商品序号
                        if (SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                            customerBuilder.Append(Print.GetPrintText(Utils.ToStringEx(i), SysPara.Instance.setupPrintPageSet.NOWidth));
                        else
                            customerBuilder.Append(Print.GetPrintText(Utils.ToStringEx(i), 4));

                        // The sequence number just printed is NOWidth wide with IsPrintNameOnlyRow
                        // and 4 wide otherwise; the sub-number and barcode columns follow it.
                        PrintItemSubNo(ref customerBuilder, detail.item_subno);
                        PrintBarcode(ref customerBuilder, detail.input_bar, detail.item_barcode);
                        //另启一行
                        if (SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                        {
                            // IsPrintNameOnlyRow does here what IsPrintSubNoNewLine does in
                            // grouped mode. It either puts the figures first with the name on its
                            // own next line, or keeps the name and figures on one line.
                            if (SysPara.Trade == PosTrade.联营联锁)
                            {
                                if (SysPara.Instance.setupPrintPageSet.PageWidth < 50
                                    && (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor))
                                    customerBuilder.Append("\n");
                                PrintClothColor(ref customerBuilder, detail.color_name.ToStringEx());//打印皮具颜色
                                PrintClothSize(ref customerBuilder, detail.cm_name.ToStringEx());//打印米码
                            }
                            PrintPrice(ref customerBuilder, detail);
                            PrintNum(ref customerBuilder, detail);
                            PrintUnit(ref customerBuilder, detail.unit_no);
                            PrintSumMoney(ref customerBuilder, detail.real_amt.Value);
                            customerBuilder.Append("\n");
                            PrintItemName(ref customerBuilder, detail);
                            customerBuilder.Append("\n");
                        }
                        else
                        {
                            PrintItemName(ref customerBuilder, detail);
                            if (SysPara.Trade == PosTrade.联营联锁)
                            {
                                if (SysPara.Instance.setupPrintPageSet.PageWidth < 50
                                    && (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor))
                                    customerBuilder.Append("\n");
                                PrintClothColor(ref customerBuilder, detail.color_name.ToStringEx());//打印皮具颜色
                                PrintClothSize(ref customerBuilder, detail.cm_name.ToStringEx());//打印米码
                            }
                            PrintPrice(ref customerBuilder, detail);
                            PrintNum(ref customerBuilder, detail);
                            PrintUnit(ref customerBuilder, detail.unit_no);
                            PrintSumMoney(ref customerBuilder, detail.real_amt.Value);
                            customerBuilder.Append("\n");
                        }

                        // Markdown details use the same conditions and formulas as in grouped
                        // mode. Here each default label is replaced inline by its configured title
                        // rather than through StringOp.TryUse.
                        if (detail.org_prc.ToDecimal() > detail.real_prc.ToDecimal())
                        {
                            if ((SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice || SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate || SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate) && detail.org_prc.ToDecimal() != 0 && master.sheet_type == "11")
                            {
                                if (SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice)
                                {
                                    string orgHeader = "原价";
                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc))
                                    {
                                        orgHeader = SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc;
                                    }
                                    customerBuilder.Append(Print.GetPrintNum(orgHeader + ":" + detail.org_prc.Value.FormatPrice().TrimZero(), 12));
                                }

                                //促销规则
                                string strspec = string.IsNullOrEmpty(detail.spec_sheet) ? "" : detail.spec_sheet.Trim();
                                if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && strspec != "")
                                {

                                    pos_speczk posspec = BizPrice.GetposSpec(strspec);
                                    if (posspec.iszk)
                                    {
                                        string zkHeader = "促销折扣率";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintDiscountRate))
                                        {
                                            zkHeader = SysPara.Instance.setupPrintTitleSet.PrintDiscountRate;
                                        }
                                        customerBuilder.Append(Print.GetPrintNum(zkHeader + ":" + (posspec.zkrate * 100).FormatPrice().TrimZero() + "%", 17));
                                    }
                                    else
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                        {
                                            string zkHeader = "折扣率";
                                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintDiscountRate))
                                            {
                                                zkHeader = SysPara.Instance.setupPrintTitleSet.PrintDiscountRate;
                                            }
                                            customerBuilder.Append(Print.GetPrintNum(zkHeader + ":" + (detail.real_prc.Value / detail.org_prc.Value * 100).FormatPrice().TrimZero() + "%", 17));
                                        }
                                        else
                                        {
                                            string ysjineHeader = "折让";
                                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc))
                                            {
                                                ysjineHeader = SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc;
                                            }
                                            customerBuilder.Append(Print.GetPrintNum(ysjineHeader + ":" + ((detail.org_prc.Value - detail.real_prc.Value) * detail.sub_qty.Value).FormatPrice().TrimZero(), 15));
                                        }
                                    }

                                }
                                else
                                {
                                    //是否打印折扣
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                    {
                                        string zkHeader = "折扣率";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintDiscountRate))
                                        {
                                            zkHeader = SysPara.Instance.setupPrintTitleSet.PrintDiscountRate;
                                        }
                                        customerBuilder.Append(Print.GetPrintNum(zkHeader + ":" + (detail.real_prc.Value / detail.org_prc.Value * 100).FormatPrice().TrimZero() + "%", 17));
                                    }
                                    else
                                    {
                                        //折扣
                                        string ysjineHeader = "折让";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc))
                                        {
                                            ysjineHeader = SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc;
                                        }
                                        customerBuilder.Append(Print.GetPrintNum(ysjineHeader + ":" + ((detail.org_prc.Value - detail.real_prc.Value) * detail.sub_qty.Value).FormatPrice().TrimZero(), 15));
                                    }
                                }
                            }
                            customerBuilder.Append("\n");
                        }
                        //是否打印营业员
                        if (isSaleman)
                        {
                            string saleman = detail.sale_man;
                            if (!string.IsNullOrWhiteSpace(saleman) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                            {
                                string saleHeader = "营业员";
                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintSaleMan))
                                {
                                    saleHeader = SysPara.Instance.setupPrintTitleSet.PrintSaleMan;
                                }
                                customerBuilder.AppendFormat("{0}:{1} \n", saleHeader, BizSysOper.GetSaleManName(saleman));
                                customerBuilder.Append("\n");
                            }
                        }
                        if (SysPara.Trade == PosTrade.餐饮联锁)
                        {
                            string strTaste = GetTastePrintText(detailTastes, item_id: detail.item_id.ToIntEx(), sheetSort: detail.sheet_sort);
                            if (!string.IsNullOrWhiteSpace(strTaste)
                                && SysPara.Instance.setupPrintPageSet.IsPrintTastes
                                )
                                customerBuilder.Append(strTaste);
                        }
                        // Child entries print as in grouped mode: indented by two spaces, with the
                        // barcode trimmed to PrintBarcodeLen and the amount taken from add_range
                        // times the parent's quantity.
                        if (SysPara.Instance.setupFoodSet.IsPrintDetailcs)
                        {
                            if (detail.detailcss != null && detail.detailcss.Count > 0)
                            {
                                BizItemInfo bizitem = new BizItemInfo();
                                bi_item itemInfo = null;
                                foreach (var cs in detail.detailcss)
                                {
                                    itemInfo = bizitem.GetItemInfo(cs.child_id.ToStringEx());
                                    //打印主商品出货号、条码
                                    customerBuilder.Append(Print.GetPrintText("  ", 2));
                                    //打印的货号
                                    if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                                        customerBuilder.Append(Print.GetPrintText(itemInfo.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));
                                    //打印的条码
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                                    {

                                        int len = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                                        if (itemInfo.item_barcode.Length > len)
                                        {
                                            itemInfo.item_barcode = itemInfo.item_barcode.Substring(itemInfo.item_barcode.Length - len, len);
                                        }
                                        customerBuilder.Append(Print.GetPrintText(itemInfo.item_barcode, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                                    }
                                    Log.WriteDebug("规格:" + itemInfo.item_size);
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(itemInfo.item_size) && itemInfo.item_size.Trim() != "")
                                    {
                                        Log.WriteDebug("打印规格:" + itemInfo.item_size);
                                        customerBuilder.Append(Print.GetPrintText(itemInfo.item_name + $"[{itemInfo.item_size}]", SysPara.Instance.setupPrintPageSet.NameWidth));
                                    }
                                    else
                                        customerBuilder.Append(Print.GetPrintText(itemInfo.item_name, SysPara.Instance.setupPrintPageSet.NameWidth));
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                    {
                                        customerBuilder.Append("\n");
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                        {
                                            customerBuilder.Append(Print.GetPrintNum(cs.add_range.FormatPrice().TrimZero(), SysPara.Instance.setupPrintPageSet.PriceWidth + printCommLen));
                                        }
                                    }
                                    else
                                        customerBuilder.Append(Print.GetPrintNum(cs.add_range.FormatPrice().TrimZero(), SysPara.Instance.setupPrintPageSet.PriceWidth));

                                    if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                        customerBuilder.Append(Print.GetPrintNum(cs.cs_qty.Value.FormatQty().TrimZero(), SysPara.Instance.setupPrintPageSet.QtyWidth));
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                        customerBuilder.Append(Print.GetPrintNum((cs.add_range * detail.sub_qty.Value).TryMath().TrimZero(), SysPara.Instance.setupPrintPageSet.SumMoneyWidth));
                                    customerBuilder.Append("\n");

                                    if (SysPara.Trade == PosTrade.餐饮联锁)
                                    {
                                        string strTastes = GetTastePrintText(detailTastes, item_id: cs.child_id.ToIntEx(), sheetSort: cs.sheet_sort);
                                        if (!string.IsNullOrWhiteSpace(strTastes) && SysPara.Instance.setupPrintPageSet.IsPrintTastes)
                                            customerBuilder.Append(strTastes);
                                    }
                                }
                            }
                        }
                        // i carries on into the exchange section, so exchange rows are numbered
                        // after the last printed item.
                        i++;
                    }

                }

                // Exchange rows print only when cDetails is given and cTotalAmt is positive; a
                // zero or negative cTotalAmt hides them even if cDetails has rows. The same
                // cTotalAmt later gets its own totals line and is subtracted from the amount due.
                if (cDetails != null && cTotalAmt > decimal.Zero)
                {
                    #region 换购
                    foreach (var detail in cDetails)
                    {
                        // A non-empty tmpitem_name replaces item_name, and the result is prefixed
                        // with "[换购]". The sequence number here has a fixed width of 2 rather than
                        // NOWidth.
                        strItemName = detail.item_name;
                        if (!string.IsNullOrEmpty(detail.tmpitem_name))
                            strItemName = detail.tmpitem_name;
                        customerBuilder.Append(Print.GetPrintText(Utils.ToStringEx(i), 2));
                        string exStrItemName = strItemName;
                        exStrItemName = "[换购]" + strItemName;
                        customerBuilder.Append(Print.GetPrintText(exStrItemName, SysPara.Instance.setupPrintPageSet.NameWidth));
                        // In 联营联锁, colour and size are printed at ColorWidth and CMWidth before
                        // the break. In every trade the exchange row breaks after the name, and
                        // the figures follow on the next line.
                        if (SysPara.Trade == PosTrade.联营联锁)
                        {
                            if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                customerBuilder.Append(Print.GetPrintNum(detail.color_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.ColorWidth));
                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                customerBuilder.Append(Print.GetPrintNum(detail.cm_name.ToStringEx(), SysPara.Instance.setupPrintPageSet.CMWidth));
                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                            {
                                customerBuilder.Append("\n");
                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                {
                                    // printCommLen drops by 2 only when units are printed and i is
                                    // still 1, which happens only when no earlier row was
                                    // numbered. The lowered width then applies to every later
                                    // exchange price.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && i == 1)
                                        printCommLen = printCommLen - 2;
                                    customerBuilder.Append(Print.GetPrintNum(detail.real_prc.Value.FormatPrice().TrimZero(), SysPara.Instance.setupPrintPageSet.PriceWidth + printCommLen));
                                }
                            }
                            else
                            {
                                customerBuilder.Append("\n");
                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && i == 1)
                                        printCommLen = printCommLen - 2;
                                    customerBuilder.Append(Print.GetPrintNum(detail.real_prc.Value.FormatPrice().TrimZero(), SysPara.Instance.setupPrintPageSet.PriceWidth + printCommLen));
                                }
                            }
                            // Exchange quantities are always negated with -Math.Abs, so a stored 2
                            // and a stored -2 both print as -2. The column is two narrower than
                            // QtyWidth, and the amount is printed as stored.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                customerBuilder.Append(Print.GetPrintNum((-Math.Abs(detail.sub_qty.Value)).FormatQty().TrimZero(), SysPara.Instance.setupPrintPageSet.QtyWidth - 2));
                            if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                customerBuilder.Append(Print.GetPrintNum(detail.real_amt.Value.TryMath().TrimZero(), SysPara.Instance.setupPrintPageSet.SumMoneyWidth));
                        }
                        else
                        {
                            customerBuilder.Append("\n");
                            if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                            {
                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && i == 1)
                                    printCommLen = printCommLen - 2;
                                customerBuilder.Append(Print.GetPrintNum(detail.real_prc.Value.FormatPrice().TrimZero(), SysPara.Instance.setupPrintPageSet.PriceWidth + printCommLen));
                            }
                            if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                                customerBuilder.Append(Print.GetPrintNum((-Math.Abs(detail.sub_qty.Value)).FormatQty().TrimZero(), SysPara.Instance.setupPrintPageSet.QtyWidth - 2));
                            if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                                customerBuilder.Append(Print.GetPrintNum(detail.real_amt.Value.TryMath().TrimZero(), SysPara.Instance.setupPrintPageSet.SumMoneyWidth));
                        }
                        customerBuilder.Append("\n");

                        i++;
                    }
                    #endregion
                }

                // The totals and payment section needs at least one payment row; with none, the
                // body goes straight from item lines to the footer. Payments are grouped by
                // pay_way, pay_type and vpay_type and their pay_amt summed, so several rows of one
                // method collapse into one printed line.
                if (pays != null && pays.Count > 0)
                {
                    var querypays = from c in pays
                                    group c by new { c.pay_way, c.pay_type, c.vpay_type } into b
                                    select new
                                    {
                                        b.Key,
                                        total = b.Sum(p => p.pay_amt)
                                    };
                    customerBuilder.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));

                    // A positive cTotalAmt gets its own totals line here, before the kind count.
                    if (cTotalAmt > decimal.Zero) customerBuilder.AppendFormat("{0}：{1}\n", "退换货人民币", cTotalAmt);

                    string itemHeader = "品种数量";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintTotalQty))
                    {
                        itemHeader = SysPara.Instance.setupPrintTitleSet.PrintTotalQty;
                    }

                    string paymentHeader = "实收金额";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintRealAmt))
                    {
                        paymentHeader = SysPara.Instance.setupPrintTitleSet.PrintRealAmt;
                    }

                    // With IsPrintSumQty, the kind count and total quantity share a line and the
                    // received amount gets its own line as the raw master.pay_amt. Without it, the
                    // kind count shares a line with the received amount formatted through TryMath
                    // and TrimZero.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintSumQty)
                    {
                        string sumQtyHeader = "总数量";
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintSumQty))
                        {
                            sumQtyHeader = SysPara.Instance.setupPrintTitleSet.PrintSumQty;
                        }
                        customerBuilder.AppendFormat("{0}：{1}  {2}：{3}\n", itemHeader, itemQty, sumQtyHeader,
                            sumQty.FormatQty().TrimZero());
                        customerBuilder.AppendFormat("{0}：{1}\n", paymentHeader, master.pay_amt);
                    }
                    else
                    {
                        customerBuilder.AppendFormat("{0}：{1}  {2}：{3}\n", itemHeader, itemQty, paymentHeader,
                            master.pay_amt.Value.TryMath().TrimZero());
                    }


                    // _sum1 is the pre-discount total and _sum2 the charged total. Ordinary lines
                    // add org_amt and real_amt. Lines whose item_id converts to 0 add real_amt to
                    // both, so they never create a difference. Example: org_amt 100 / real_amt 80
                    // plus an item_id 0 line of -10 gives _sum1 90 and _sum2 70. Every detail
                    // counts here, including free items that were not printed.
                    decimal _sum1 = 0, _sum2 = 0;
                    foreach (var item in details)
                    {
                        if (item.item_id.ToIntEx() != 0)
                        {
                            _sum1 += item.org_amt.Value;
                            _sum2 += item.real_amt.Value;

                        }
                        //允许优惠券不同价
                        if (item.item_id.ToIntEx() == 0)
                        {
                            _sum1 += item.real_amt.Value;
                            _sum2 += item.real_amt.Value;
                        }

                    }

                    string yingShouHeader = "应收金额";
                    // The amount due is _sum2 minus cTotalAmt; in the example above, with
                    // cTotalAmt 0, it prints 70.
                    customerBuilder.AppendFormat(yingShouHeader + "：{0}  \n", (_sum2 - cTotalAmt).TryMath().TrimZero());

                    // The original-amount and discount lines appear only when _sum1 exceeds _sum2
                    // and sheet_type is not "31". The discount shown is _sum1 - _sum2, which is 20
                    // in the example above.
                    if ((_sum1 - _sum2) > decimal.Zero && master.sheet_type != "31")//退货单不需要
                    {

                        if (SysPara.Instance.setupPrintPageSet.IsPrintOrgAmount)
                        {
                            string orgAmtHeader = "原价金额";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemOrgAmt))
                            {
                                orgAmtHeader = SysPara.Instance.setupPrintTitleSet.PrintItemOrgAmt;
                            }
                            customerBuilder.AppendFormat(orgAmtHeader + "：{0} \n", (_sum1).TryMath().TrimZero());
                        }

                        if (SysPara.Instance.setupPrintPageSet.IsPrintYouHuiPrice)
                        {
                            string youHuiHeader = "优惠金额";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemYHAmt))
                            {
                                youHuiHeader = SysPara.Instance.setupPrintTitleSet.PrintItemYHAmt;
                            }
                            customerBuilder.AppendFormat(youHuiHeader + "：{0} \n", (_sum1 - _sum2).TryMath().TrimZero());
                        }
                    }

                    // The round-off line sums pay_amt over all pay_type "04" and "05" rows and
                    // prints only when that sum is non-zero. It reads pay_amt.Value, so each such
                    // row must have an amount.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintRoundAmt)//抹零金额
                    {
                        decimal _sum = pays.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);
                        if (_sum != decimal.Zero)
                        {
                            string mlHeader = "抹零金额";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemMLAmt))
                            {
                                mlHeader = SysPara.Instance.setupPrintTitleSet.PrintItemMLAmt;
                            }
                            customerBuilder.AppendFormat(mlHeader + "：{0}  \n", _sum.TryMath().TrimZero());
                        }
                    }

                    #region 支付

                    // Each grouped payment with a non-zero total prints one line: the method name
                    // from BizCommon.GetPos_PayWayName, then a label chosen by pay_type. "00"
                    // totals are negated under the change label, "01" go under the payment label,
                    // "02" under the free label and "06" under the fixed prepayment label. Any
                    // other pay_type prints nothing. A group whose rows cancel out, e.g. 50 and
                    // -50, is skipped.
                    foreach (var q in querypays)
                    {
                        if (q.total != null && q.total != decimal.Zero)
                        {
                            switch (q.Key.pay_type)
                            {
                                case "00":
                                    {
                                        string zlHeader = "找零";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintChange))
                                        {
                                            zlHeader = SysPara.Instance.setupPrintTitleSet.PrintChange;
                                        }
                                        customerBuilder.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(q.Key.pay_way, q.Key.vpay_type), zlHeader, (-q.total.Value).TryMath().TrimZero());
                                        break;
                                    }
                                case "01":
                                    {
                                        string fkHeader = "付款";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintPay))
                                        {
                                            fkHeader = SysPara.Instance.setupPrintTitleSet.PrintPay;
                                        }
                                        customerBuilder.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(q.Key.pay_way, q.Key.vpay_type), fkHeader, q.total.Value.TryMath().TrimZero());

                                        //如果是会员银行卡
                                        if (q.Key.pay_way == "300")
                                        {
                                            // For pay_way "300", the card number comes from
                                            // GetBankCard over the whole pays list, not only this
                                            // group.
                                            string bankCardHeader = "银行卡号";
                                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintBankCard))
                                            {
                                                bankCardHeader = SysPara.Instance.setupPrintTitleSet.PrintBankCard;
                                            }
                                            customerBuilder.AppendFormat("{0}：{1}\n", bankCardHeader, GetBankCard(pays));
                                        }
                                        //如果是微信
                                        else if (q.Key.pay_way == "502")
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintPayNo)
                                            {
                                                string paymentOrderHeader = "支付单号";
                                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintPayNo))
                                                {
                                                    paymentOrderHeader = SysPara.Instance.setupPrintTitleSet.PrintPayNo;
                                                }
                                                // For pay_way "502", the order number from
                                                // GetVPayOrderNo gets a newline inserted after its
                                                // last "交易单号" marker; the marker is 4 characters
                                                // long, so the break lands right after it.
                                                string paymentOrderNo = GetVPayOrderNo(pays);
                                                if (paymentOrderNo.Contains("交易单号"))
                                                {
                                                    int _id = paymentOrderNo.LastIndexOf("交易单号");
                                                    paymentOrderNo = paymentOrderNo.Insert(_id + 4, "\n");
                                                }
                                                customerBuilder.AppendFormat("{0}：{1}\n", paymentOrderHeader, paymentOrderNo);
                                            }
                                        }
                                        //如果是储值卡
                                        else if (q.Key.pay_way == "200")
                                        {
                                            // For pay_way "200", each card is listed with its own
                                            // total under the payment line. The query runs over
                                            // all pays again and keeps only pay_type "01" rows, so
                                            // the breakdown is the same whichever pay_type case
                                            // reached it.
                                            var queryGroup = from c in pays
                                                             where c.pay_way == "200" && c.pay_type == "01"
                                                             group c by new { c.card_no }
                                                                 into b
                                                                 select new
                                                                 {
                                                                     b.Key,
                                                                     total = b.Sum(p => p.pay_amt)
                                                                 };
                                            foreach (var item in queryGroup)
                                            {
                                                if (item.total != null && item.total != decimal.Zero)
                                                {
                                                    // IsPrintPartVipNo masks the card number by length.
                                                    // Over 7 characters keeps the first 3, then "****",
                                                    // then everything from the eighth character on.
                                                    // Lengths 4 to 7 keep the first 3 and star the rest.
                                                    // Lengths 1 to 3 keep the first and add "**".
                                                    // Examples: "12345678901" gives "123****8901",
                                                    // "12345" gives "123**", "12" gives "1**"; an empty
                                                    // number prints empty.
                                                    if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                                                        customerBuilder.AppendFormat("    会员号({0}):{1}\n", item.Key.card_no, item.total.Value.TryMath().TrimZero());
                                                    else
                                                    {
                                                        int len = item.Key.card_no.Length;
                                                        string cardNo = string.Empty;
                                                        if (len > 3 && len <= 7)
                                                        {
                                                            cardNo = item.Key.card_no.Substring(0, 3);
                                                            for (int j = 3; j < len; j++)
                                                            {
                                                                cardNo += "*";
                                                            }
                                                        }
                                                        else if (len > 7)
                                                            cardNo = item.Key.card_no.Substring(0, 3) + "****" + item.Key.card_no.Substring(7, len - 7);
                                                        else if (len >= 1 && len <= 3)
                                                            cardNo = item.Key.card_no.Substring(0, 1) + "**";
                                                        customerBuilder.AppendFormat("    会员号({0}):{1}\n", cardNo, item.total.Value.TryMath().TrimZero());
                                                    }
                                                }

                                            }
                                        }

                                        break;
                                    }
                                case "02":
                                    {
                                        string mdHeader = "免单";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintFree))
                                        {
                                            mdHeader = SysPara.Instance.setupPrintTitleSet.PrintFree;
                                        }
                                        customerBuilder.AppendFormat("{0}{1}:{2}\n", BizCommon.GetPos_PayWayName(q.Key.pay_way, q.Key.vpay_type), mdHeader, q.total.Value.TryMath().TrimZero());
                                        break;
                                    }
                                case "06":
                                    {
                                        // The prepayment label has no configurable title. Its
                                        // card, order-number and stored-card follow-ups repeat
                                        // those of the "01" case, but with a plain colon.
                                        string ysHeader = "预付款";
                                        customerBuilder.AppendFormat("{0}{1}:{2}\n", BizCommon.GetPos_PayWayName(q.Key.pay_way, q.Key.vpay_type), ysHeader, q.total.Value.TryMath().TrimZero());
                                        //如果是会员银行卡
                                        if (q.Key.pay_way == "300")
                                        {
                                            string bankCardHeader = "银行卡号";
                                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintBankCard))
                                            {
                                                bankCardHeader = SysPara.Instance.setupPrintTitleSet.PrintBankCard;
                                            }
                                            customerBuilder.AppendFormat("{0}:{1}\n", bankCardHeader, GetBankCard(pays));
                                        }
                                        //如果是微信
                                        else if (q.Key.pay_way == "502")
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintPayNo)
                                            {
                                                string paymentOrderHeader = "支付单号";
                                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintPayNo))
                                                {
                                                    paymentOrderHeader = SysPara.Instance.setupPrintTitleSet.PrintPayNo;
                                                }
                                                string paymentOrderNo = GetVPayOrderNo(pays);
                                                if (paymentOrderNo.Contains("交易单号"))
                                                {
                                                    int _id = paymentOrderNo.LastIndexOf("交易单号");
                                                    paymentOrderNo = paymentOrderNo.Insert(_id + 4, "\n");
                                                }
                                                customerBuilder.AppendFormat("{0}:{1}\n", paymentOrderHeader, paymentOrderNo);
                                            }
                                        }
                                        //如果是储值卡
                                        else if (q.Key.pay_way == "200")
                                        {
                                            var queryGroup = from c in pays
                                                             where c.pay_way == "200" && c.pay_type == "01"
                                                             group c by new { c.card_no }
                                                                 into b
                                                                 select new
                                                                 {
                                                                     b.Key,
                                                                     total = b.Sum(p => p.pay_amt)
                                                                 };
                                            foreach (var item in queryGroup)
                                            {
                                                if (item.total != null && item.total != decimal.Zero)
                                                {
                                                    if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                                                        customerBuilder.AppendFormat("    会员号({0}):{1}\n", item.Key.card_no, item.total.Value.TryMath().TrimZero());
                                                    else
                                                    {
                                                        int len = item.Key.card_no.Length;
                                                        string cardNo = string.Empty;
                                                        if (len > 3 && len <= 7)
                                                        {
                                                            cardNo = item.Key.card_no.Substring(0, 3);
                                                            for (int j = 3; j < len; j++)
                                                            {
                                                                cardNo += "*";
                                                            }
                                                        }
                                                        else if (len > 7)
                                                            cardNo = item.Key.card_no.Substring(0, 3) + "****" + item.Key.card_no.Substring(7, len - 7);
                                                        else if (len >= 1 && len <= 3)
                                                            cardNo = item.Key.card_no.Substring(0, 1) + "**";
                                                        customerBuilder.AppendFormat("    会员号({0}):{1}\n", cardNo, item.total.Value.TryMath().TrimZero());
                                                    }
                                                }

                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    #endregion
                }
                #region 打印底部信息

                //挂单
                if (isPendingOrder)
                {
                    // A pending order prints the kind count with the total quantity, then the
                    // pending amount as the raw master.pay_amt. This happens regardless of
                    // IsPrintSumQty and of whether pays were given.
                    string orderItem = "品种数量";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintTotalQty))
                    {
                        orderItem = SysPara.Instance.setupPrintTitleSet.PrintTotalQty;
                    }
                    string guaHeader = "挂单金额";

                    string sumQtyHeader = "总数量";
                    {
                        customerBuilder.AppendFormat("{0}：{1}  {2}：{3}\n", orderItem, itemQty, sumQtyHeader,
                           sumQty.FormatQty().TrimZero());
                    }
                    customerBuilder.AppendFormat("{0}：{1}\n", guaHeader, master.pay_amt);
                }

                // The sale time is added only for PrintType.重打 with IsPrintSaleTime on; every
                // other print shows only the current print time.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSaleTime && printType == PrintType.重打)
                {
                    customerBuilder.AppendFormat("销售时间：{0}\n", master.oper_date);
                }
                //打印时间
                string timeHander = "打印时间";
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintTime))
                {
                    timeHander = SysPara.Instance.setupPrintTitleSet.PrintTime;
                }
                // For pending orders the print-time label is forced to the pending-order label,
                // even over a configured title. The time itself is the current time from
                // DateTimeEx, not master.oper_date.
                timeHander = isPendingOrder ? "挂单时间" : timeHander;
                customerBuilder.AppendFormat(timeHander + "：{0}\n", DateTimeEx.GetNowLongDate);
                // listVips collects the member numbers to report. It first takes the card numbers
                // of pay_way "200" / pay_type "01" rows, each once through the grouping. It then
                // adds the header member vipInfo if that number is not already listed. Payment
                // cards are therefore reported before the header member.
                List<string> listVips = new List<string>();
                //加上付款会员卡号
                if (pays != null && pays.Count > 0)
                {
                    var queryGroup = from c in pays
                                     where c.pay_way == "200" && c.pay_type == "01"
                                     group c by new { c.card_no }
                                         into b
                                         select new
                                         {
                                             b.Key
                                         };
                    foreach (var item in queryGroup)
                    {
                        string vipno = item.Key.card_no;
                        listVips.Add(vipno);
                    }
                }
                //pos 抬头会员
                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && !listVips.Contains(vipInfo.vip_no))
                {
                    listVips.Add(vipInfo.vip_no);
                }

                // Member blocks print only when SysPara.VipNet is on and listVips has at least one
                // number.
                if (SysPara.VipNet && listVips != null && listVips.Count > 0)
                {
                    foreach (var vipno in listVips)
                    {
                        // isChg records that the member data came from the caller's payVipInfos
                        // rather than a fresh BizVipInfo.GetVipInfos lookup. If payVipInfos is
                        // null, FindAll through ?. yields null, the count test fails and the
                        // lookup runs. When isChg is true, the balances printed below are reduced
                        // by this sale's payments.
                        var isChg = false;
                        //远程会员信息接口
                        BizVipInfo biz = new BizVipInfo();
                        List<vip_infoResult> vipInfos = new List<vip_infoResult>();
                        vipInfos = payVipInfos?.FindAll(t => t.vip_no == vipno);
                        if (vipInfos?.Count > 0)
                        {
                            isChg = true;
                        }
                        else
                        {
                            vipInfos = biz.GetVipInfos(vipno);
                        }

                        if (vipInfos != null && vipInfos.Count > 0)
                        {
                            vip_infoResult vipInfoResult = null;
                            // Only the first record is used, even if several share the member
                            // number.
                            vipInfoResult = vipInfos[0];
                            if (SysPara.Instance.setupPrintPageSet.IsPrintVipCard)//打印会员号
                            {
                                if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                                    customerBuilder.AppendFormat("会员号：{0}\n", vipInfoResult.vip_no);
                                else
                                {
                                    // The member number uses the same length-based masking as the
                                    // stored-card lines: first 3 kept plus stars, or the first
                                    // character plus "**" for 1 to 3 characters.
                                    int len = vipInfoResult.vip_no.Length;
                                    string cardNo = string.Empty;
                                    if (len > 3 && len <= 7)
                                    {
                                        cardNo = vipInfoResult.vip_no.Substring(0, 3);
                                        for (int j = 3; j < len; j++)
                                        {
                                            cardNo += "*";
                                        }
                                    }
                                    else if (len > 7)
                                        cardNo = vipInfoResult.vip_no.Substring(0, 3) + "****" + vipInfoResult.vip_no.Substring(7, len - 7);
                                    else if (len >= 1 && len <= 3)
                                        cardNo = vipInfoResult.vip_no.Substring(0, 1) + "**";
                                    customerBuilder.AppendFormat("会员号：{0}\n", cardNo);
                                }
                            }
                            if (SysPara.Instance.setupPrintPageSet.IsPrintVipName)//打印会员姓名
                            {
                                // With IsPrintPartVipName and a name longer than one character,
                                // only the first character is kept and the rest is padded with '*'
                                // to the original length, e.g. "ABC" becomes "A**". A
                                // one-character name prints as is.
                                if (vipInfoResult?.vip_name != null && vipInfoResult?.vip_name.Length > 1 && SysPara.Instance.setupPrintPageSet.IsPrintPartVipName)
                                {
                                    customerBuilder.AppendFormat("会员名称：{0}\n", vipInfoResult.vip_name.Substring(0, 1).PadRight(vipInfoResult.vip_name.Length, '*'));
                                }
                                else
                                {
                                    customerBuilder.AppendFormat("会员名称：{0}\n", vipInfoResult?.vip_name);
                                }
                            }
                            if (SysPara.Instance.setupPrintPageSet.IsPrintVipTel && vipInfoResult != null)
                            {
                                // The mobile number is preferred and vip_tel is the fallback when
                                // the mobile is blank; when both are blank, no phone line is
                                // printed.
                                string vipTel = string.IsNullOrEmpty(vipInfoResult.vip_mobile) ? "" : vipInfoResult.vip_mobile.Trim();
                                if (vipTel == "")
                                {
                                    vipTel = string.IsNullOrEmpty(vipInfoResult.vip_tel) ? "" : vipInfoResult.vip_tel.Trim();
                                }
                                if (vipTel != "")
                                {
                                    // Masking with IsPrintHideVipTel: over 7 characters keeps the
                                    // first 3 and last 4 with stars in between, e.g. "12345678901"
                                    // gives "123****8901" and an 8-character number gets one star.
                                    // 2 to 7 characters keep only the first, e.g. "12345" gives
                                    // "1****". A single character is never masked.
                                    if (vipTel.Length <= 1 || !SysPara.Instance.setupPrintPageSet.IsPrintHideVipTel)
                                        customerBuilder.AppendFormat("会员手机号：{0}\n", vipTel);
                                    else if (vipTel.Length > 7)
                                    {
                                        var str2 = vipTel.Substring(0, 3) + "*".PadLeft(vipTel.Length - 7, '*') + vipTel.Substring(vipTel.Length - 4);
                                        customerBuilder.AppendFormat("会员手机号：{0}\n", str2);
                                    }
                                    else
                                    {
                                        customerBuilder.AppendFormat("会员手机号：{0}\n", vipTel.Substring(0, 1).PadRight(vipTel.Length, '*'));
                                    }
                                }
                            }
                            // _vip_integral is this sale's points: the sum of each detail's
                            // vip_integral, converted by BizVipInfo.GetVipIntegral with the rate
                            // type for SysPara.softid when one exists. It is computed only with
                            // IsPrintThisVipIntegral, for the header member with is_integral "1";
                            // otherwise it stays 0 for the balance line.
                            decimal _vip_integral = default(decimal);
                            if (SysPara.Instance.setupPrintPageSet.IsPrintThisVipIntegral)
                            {
                                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == vipno && vipInfoResult.is_integral == "1")
                                {
                                    if (details != null && details.Count > 0)
                                    {
                                        foreach (var detail in details)
                                        {
                                            _vip_integral += detail.vip_integral.ToDecimal();
                                        }

                                        var vipRateType = biz.GetRateType(SysPara.softid);

                                        // 积分计算方式控制
                                        if (vipRateType != null)
                                        {
                                            _vip_integral = BizVipInfo.GetVipIntegral(vipRateType.rate_type, _vip_integral);
                                        }

                                    }
                                    customerBuilder.AppendFormat("会员本次积分：{0}\n", UtilityHandler.ToStrForMat(_vip_integral, "0.00"));
                                }
                            }
                            // The points balance adds this sale's points only when the data came
                            // from payVipInfos and the member is the header member; a fresh lookup
                            // prints the stored balance as is. Because _vip_integral stays 0
                            // unless the per-sale points flag ran, the addition changes nothing
                            // without that flag.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintVipIntegral && vipInfoResult.is_integral == "1")//会员卡积分
                            {
                                //积分
                                if (isChg && vipInfo?.vip_no == vipInfoResult.vip_no)
                                {
                                    customerBuilder.AppendFormat("会员积分：{0}\n",
                                        UtilityHandler.ToStrForMat(
                                        vipInfoResult.vip_integral.ToDecimal() + _vip_integral, "0.00"));
                                }
                                else
                                {
                                    customerBuilder.AppendFormat("会员积分：{0}\n",
                                        UtilityHandler.ToStrForMat(vipInfoResult.vip_integral.ToDecimal(), "0.00"));
                                }
                            }
                            // The stored-value balance prints only for members with is_spare "1".
                            // With isChg, this sale's pay_way "200" payments on the card are
                            // subtracted: spare_amt 100 and payments of 30 print 70. Both branches
                            // write a pos_log with oper_type 26 holding the printed balance and
                            // the sheet number. This happens once per member per call, whatever
                            // PrintNum is.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintVipStore && vipInfoResult.is_spare == "1")
                            {
                                //储值卡余额
                                if (isChg)
                                {
                                    decimal paySpareAmt = pays.Where(t => t.pay_way == "200" && t.card_no == vipInfoResult.vip_no).Sum(j => j.pay_amt).ToDecimal();

                                    customerBuilder.AppendFormat("会员储值余额：{0}\n", UtilityHandler.ToStrForMat(vipInfoResult.spare_amt.ToDecimal() - paySpareAmt, "0.00"));


                                    pos_log logModel = new pos_log();
                                    logModel.oper_type = 26.ToStringEx();
                                    logModel.oper_id = SysPara.operId;
                                    logModel.sheet_no = master.sheet_no;//小票号支付的
                                    logModel.oper_txt = "会员号：" + vipInfoResult.vip_no + ",消费后金额：" + UtilityHandler.ToStrForMat(vipInfoResult.spare_amt.ToDecimal() - paySpareAmt, "0.00");
                                    BizLog.AddLog(logModel);
                                }
                                else
                                {
                                    customerBuilder.AppendFormat("会员储值余额：{0}\n",
                                        UtilityHandler.ToStrForMat(vipInfoResult.spare_amt ?? 0, "0.00"));

                                    pos_log logModel = new pos_log();
                                    logModel.oper_type = 26.ToStringEx();
                                    logModel.oper_id = SysPara.operId;
                                    logModel.sheet_no = master.sheet_no;//小票号支付的
                                    logModel.oper_txt = "会员号：" + vipInfoResult.vip_no + ",消费后金额：" + UtilityHandler.ToStrForMat(vipInfoResult.spare_amt, "0.00");
                                    BizLog.AddLog(logModel);
                                }
                            }
                            // The held-amount balance has no page flag and appears only when
                            // chg_amt is positive and the member is the header member. With isChg,
                            // pay_way "202" payments on this card are subtracted, the same way as
                            // for the stored-value balance.
                            if (vipInfoResult.chg_amt > decimal.Zero)//暂存款
                            {
                                if (vipInfoResult.vip_no == vipInfo?.vip_no)
                                {
                                    if (isChg)
                                    {
                                        decimal paySpareAmt1 = pays.Where(t => t.pay_way == "202" && t.card_no == vipInfoResult.vip_no).Sum(j => j.pay_amt).ToDecimal();

                                        customerBuilder.AppendFormat("会员暂存余额：{0}\n", UtilityHandler.ToStrForMat(vipInfoResult.chg_amt - paySpareAmt1, "0.00"));
                                    }
                                    else
                                    {
                                        customerBuilder.AppendFormat("会员暂存余额：{0}\n", UtilityHandler.ToStrForMat(vipInfoResult.chg_amt, "0.00"));
                                    }
                                }
                            }
                            // The address is taken from the header vipInfo, not the looked-up
                            // record, and is printed for the header member only. When
                            // Print.GetSubString reports it longer than PageWidth, its first
                            // PageWidth part goes on one line and the remainder on a second. The
                            // remainder is found by removing that part with Replace, so the text
                            // never spans more than two lines.
                            if (SysPara.Instance.setupPrintPageSet.IsPrintVipAddress && vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == vipno && !string.IsNullOrWhiteSpace(vipInfo.vip_addr))//会员地址
                            {
                                string vipAddrStr = $"会员地址：{vipInfo.vip_addr}";
                                int _len = Print.GetSubString(vipAddrStr);
                                int len1 = SysPara.Instance.setupPrintPageSet.PageWidth;
                                if (_len > len1)//判断是否过长
                                {
                                    string ssstr = Print.GetSubString(vipAddrStr, len1);
                                    customerBuilder.AppendFormat("{0}\n", ssstr);
                                    string ssstr1 = vipAddrStr.Replace(ssstr, "");
                                    customerBuilder.AppendFormat("{0}\n", ssstr1);
                                }
                                else
                                {
                                    customerBuilder.AppendFormat("{0}\n", vipAddrStr);
                                }
                            }
                        }
                    }

                }

                // chaodou_integral is reported only when non-zero. Positive values print as points
                // earned, negative ones as a deduction using the absolute value, so -15 prints 15
                // under the deduction label.
                if (chaodou_integral != 0)
                {
                    if (chaodou_integral > 0)
                        customerBuilder.AppendFormat("【我店】会员本次积分：{0}\n", UtilityHandler.ToStrForMat(chaodou_integral, "0.00"));
                    else
                        customerBuilder.AppendFormat("【我店】会员扣减积分：{0}\n", UtilityHandler.ToStrForMat(Math.Abs(chaodou_integral), "0.00"));
                }


                // A delivery note with a vipAddr adds receiver, phone, payment method, address and
                // order memo. A blank address prints an empty address line and a blank memo prints
                // "无", so all five lines always appear. Long address and memo text use the same
                // two-line split as the member address.
                if (PrintType.发货单 == printType)
                {
                    if (vipAddr != null)
                    {
                        customerBuilder.AppendFormat("收货人：{0}\n", vipAddr.real_name);
                        customerBuilder.AppendFormat("电话号码：{0}\n", vipAddr.mobile);

                        customerBuilder.AppendFormat("支付方式：{0}\n", vipAddr.pay_way);
                        if (!string.IsNullOrWhiteSpace(vipAddr.vip_addr))
                        {
                            string vipAddrStr = $"收货地址：{vipAddr.vip_addr}";
                            int _len = Print.GetSubString(vipAddrStr);
                            int len1 = SysPara.Instance.setupPrintPageSet.PageWidth;
                            if (_len > len1)//判断是否过长
                            {
                                string ssstr = Print.GetSubString(vipAddrStr, len1);
                                customerBuilder.AppendFormat("{0}\n", ssstr);
                                string ssstr1 = vipAddrStr.Replace(ssstr, "");
                                customerBuilder.AppendFormat("{0}\n", ssstr1);
                            }
                            else
                            {
                                customerBuilder.AppendFormat("{0}\n", vipAddrStr);
                            }
                        }
                        else
                        {
                            customerBuilder.AppendFormat($"收货地址：\n");
                        }
                        if (!string.IsNullOrWhiteSpace(vipAddr.posMemo))
                        {
                            string vipAddrStr = $"订单备注：{vipAddr.posMemo}";
                            int _len = Print.GetSubString(vipAddrStr);
                            int len1 = SysPara.Instance.setupPrintPageSet.PageWidth;
                            if (_len > len1)//判断是否过长
                            {
                                string ssstr = Print.GetSubString(vipAddrStr, len1);
                                customerBuilder.AppendFormat("{0}\n", ssstr);
                                string ssstr1 = vipAddrStr.Replace(ssstr, "");
                                customerBuilder.AppendFormat("{0}\n", ssstr1);
                            }
                            else
                            {
                                customerBuilder.AppendFormat("{0}\n", vipAddrStr);
                            }
                        }
                        else
                        {
                            customerBuilder.AppendFormat($"订单备注：无\n");
                        }
                    }
                }

                // receiver_no and cust_addr print for every print type whenever they are
                // non-empty, so a delivery note can show a receiver from both vipAddr and the
                // master.
                if (!string.IsNullOrEmpty(master.receiver_no))
                {
                    customerBuilder.AppendFormat("收货人：{0}\n", master.receiver_no);
                }


                if (!string.IsNullOrEmpty(master.cust_addr))
                {
                    customerBuilder.AppendFormat("收货地址：{0}\n", master.cust_addr);
                }

                // The closing remark wraps over as many lines as needed. remarkStr ends with six
                // spaces, and pageLine is the Print.GetSubString width divided by PageWidth,
                // rounded up. Chunk k starts at k * PageWidth and is PageWidth wide, except the
                // last, which takes the remainder. Example: width 70 and PageWidth 32 give three
                // lines of 32, 32 and 6.
                if (!string.IsNullOrWhiteSpace(master.pos_memo) && SysPara.Instance.setupPrintPageSet.IsRemarkOrDefault())
                {
                    if (!string.IsNullOrWhiteSpace(master.pos_memo))
                    {
                        string remarkStr = $"单注：{master.pos_memo + "      "}";
                        int pageLine = 1;
                        int pageWidth = SysPara.Instance.setupPrintPageSet.PageWidth;
                        
                        if (Print.GetSubString(remarkStr) > SysPara.Instance.setupPrintPageSet.PageWidth)
                        {
                            if (Print.GetSubString(remarkStr) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                            {
                                pageLine = Print.GetSubString(remarkStr) / SysPara.Instance.setupPrintPageSet.PageWidth;
                            }
                            else
                            {
                                pageLine = Print.GetSubString(remarkStr) / SysPara.Instance.setupPrintPageSet.PageWidth + 1;
                            }
                            for (int remarkI = 0; remarkI < pageLine; remarkI++)
                            {
                                if ((pageWidth) * (1 + remarkI) > Print.GetSubString(remarkStr))
                                {
                                    pageWidth = Print.GetSubString(remarkStr) - (pageWidth) * remarkI;
                                }
                                else
                                {
                                    pageWidth = SysPara.Instance.setupPrintPageSet.PageWidth;
                                }
                                customerBuilder.AppendFormat("{0}\n", Print.GetSubString(remarkStr, remarkI * SysPara.Instance.setupPrintPageSet.PageWidth, pageWidth));
                            }
                        }
                        else
                        {
                            customerBuilder.AppendFormat("{0}\n", remarkStr);
                        }
                    }
                }


                // Pending orders get a fixed reminder about keeping the slip instead of the shop
                // footer. Other prints append six branch values, 1002 to 1005 plus PrintBottom5
                // and PrintBottom6, each passed through GetFootStr.
                if (isPendingOrder)
                {
                    foot = "请保管好挂单凭证，取单时出示挂单凭证";
                    customerBuilder.Append(GetFootStr(foot));
                }
                else
                {

                    //打印底部信息1-6
                    foot = BizSystem.GetBranchValue("1002");
                    customerBuilder.Append(GetFootStr(foot));
                    foot = BizSystem.GetBranchValue("1003");
                    customerBuilder.Append(GetFootStr(foot));
                    foot = BizSystem.GetBranchValue("1004");
                    customerBuilder.Append(GetFootStr(foot));
                    foot = BizSystem.GetBranchValue("1005");
                    customerBuilder.Append(GetFootStr(foot));
                    foot = BizSystem.GetBranchValue("PrintBottom5");
                    customerBuilder.Append(GetFootStr(foot));
                    foot = BizSystem.GetBranchValue("PrintBottom6");
                    customerBuilder.Append(GetFootStr(foot));
                }

                Image invoiceQrCodeImage = GetInvoiceQrCodeImage(invoinceQrCode);

                #endregion

                // A PrintNum below 1 is raised to 1 and written back into the shared settings,
                // where it stays for later prints. Each copy prints the same title, body and
                // image, and ret holds the result of the last copy.
                if (SysPara.Instance.setupPrintSet.PrintNum <= 0) SysPara.Instance.setupPrintSet.PrintNum = 1;
                for (int j = 0; j < SysPara.Instance.setupPrintSet.PrintNum; j++)
                    ret = Printer.Print(sbTitle.ToStringEx(), customerBuilder.ToStringEx(), img, ref errMsg, false, null, null);

            }
            catch (Exception ex)
            {
                // On failure the exception is logged under BizSale and its message is handed back
                // through errMsg; steps after the failing one, including printing, do not run.
                Log.WriteLog(typeof(BizSale), ex);
                errMsg = ex.Message;
                return false;
            }
            return ret;
        }




    }
}
