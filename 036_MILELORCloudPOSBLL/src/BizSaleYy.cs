/*
 * Builds and prints a point-of-sale receipt from a sale's master record, its detail lines, its
 * payments and optional member, delivery and exchange-goods data. PrintDataTest and PrintDataBest
 * follow the same path. Title lines go into one StringBuilder. The body goes into a second one:
 * operator line, a column header whose widths are measured from the detail values, one row per
 * detail, exchange goods, totals, grouped payments, member lines, delivery data, memo and branch
 * footers. The private helpers each append one cell or measure one width, and all read the shared
 * setupSet print settings. The result goes to Printer.Print once per configured copy, and an
 * exception becomes a false result with errMsg set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.DAL;
using System.Data;
using MILELOR.Cloud.POS.Model;
using OperType = MILELOR.Cloud.POS.Model.LogType;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 营业员BLL操作
    /// </summary>
    public class BizSaleYy : SetupBase
    {
        #region 打印
        /// <summary>
        /// 打印小票 测试专用
        /// </summary>
        /// <param name="master">销售数据</param>
        /// <param name="details">销售明细数据</param>
        /// <param name="pays">销售支付数据</param>
        /// <param name="vipInfo">会员信息</param>
        /// <param name="detailTastes"></param>
        /// <param name="errMsg"></param>
        /// <param name="printType"></param>
        /// <param name="cDetails">换购商品明体</param>
        /// <param name="cTotalAmt">换购商品总金额</param>
        public bool PrintDataTest(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, Image img, List<pos_detailtaste> detailTastes, ref string errMsg, PrintType printType = PrintType.销售, app_vipaddr vipAddr = null, List<pos_detail> cDetails = null, decimal cTotalAmt = 0)
        {
            // Body text of the receipt. The title lines are built separately in sTitle so that
            // Printer.Print receives them as its own title field, apart from this text.
            StringBuilder sPrint = new StringBuilder();
            // Stays false until Printer.Print runs; when more than one copy is printed it holds
            // only the result of the last call, and an exception anywhere sets it back to false.
            bool isOk = false;
            try
            {
                #region 打印


                #region 抬头

                // Title block: the branch name, an optional reprint, shipping or return heading,
                // and the system values "1001" and "1006", each on its own line.
                StringBuilder sTitle = new StringBuilder();

                // The branch name is looked up from SysPara.BranchNo and becomes the first title
                // line only when IsPrintSoftName is on; a blank name adds nothing.
                if (setupSet.setupPrintPageSet.IsPrintSoftName)
                {
                    string softName = BizBranchInfo.GetBranchName(SysPara.BranchNo);
                    if (!string.IsNullOrWhiteSpace(softName))
                    {
                        sTitle.AppendFormat("{0}\n", softName);
                    }
                }

                // The second title line depends on printType. A reprint uses the configured
                // PrintAgain title or its default. 配货 uses a fixed shipping-note title. Any other
                // type adds a return heading only when sheet_type is "31", so an ordinary sale
                // adds no line here.
                switch (printType)
                {
                    case PrintType.重打:
                        string sTitleName = "重打小票";
                        // A configured title replaces the default only when it is not null or
                        // whitespace; the same check guards every label that follows.
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintAgain))
                        {
                            sTitleName = setupSet.setupPrintTitleSet.PrintAgain;
                        }
                        sTitle.Append(sTitleName + "  \n");
                        break;
                    case PrintType.配货:
                        sTitle.Append("商城发货单  \n");
                        break;
                    default:
                        // sheet_type "31" is handled as a return throughout this method: it picks
                        // the return heading here and later suppresses the original-amount and
                        // discount total lines.
                        if (master.sheet_type == "31")
                        {
                            string sTitleName1 = "销售退货单";
                            if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintReturn))
                            {
                                sTitleName1 = setupSet.setupPrintTitleSet.PrintReturn;
                            }
                            sTitle.Append(sTitleName1 + "  \n");
                        }
                        break;
                }


                // The system values "1001" and "1006" are read through BizSystem.GetValue with
                // false as the second argument, and each adds one title line only when it is not
                // blank.
                string sPrintTitleYYName = BizSystem.GetValue("1001", false);
                if (!string.IsNullOrWhiteSpace(sPrintTitleYYName))
                    sTitle.AppendFormat("{0}\n", sPrintTitleYYName);

                string sPrintTitleMHName = BizSystem.GetValue("1006", false);
                if (!string.IsNullOrWhiteSpace(sPrintTitleMHName))
                    sTitle.AppendFormat("{0}\n", sPrintTitleMHName);
                // The first body line shows master.oper_id and master.jh_no behind their labels,
                // which fall back to their defaults when the configured labels are blank.
                string operKey = "工号";
                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintOperId))
                {
                    operKey = setupSet.setupPrintTitleSet.PrintOperId;
                }
                string jhKey = "机号";
                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintJH))
                {
                    jhKey = setupSet.setupPrintTitleSet.PrintJH;
                }
                sPrint.AppendFormat("{0}：{1} {2}：{3}\n", operKey, master.oper_id, jhKey, master.jh_no);
                //如果营业员录入方式和商品录入一样，那么就只打在商品上
                #region  单头记上营业员

                bool isMustItem = false;
                // If either setting equals "1", isMustItem is set and the salesman moves from the
                // header to each detail row, so the salesman appears in exactly one of the two
                // places.
                string saleman_set = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                string saleman_to_goods = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                if (saleman_set == "1" || saleman_to_goods == "1")
                {
                    isMustItem = true;
                }
                if (!isMustItem)
                {
                    // In header mode the salesman comes from the first detail only, so details
                    // must hold at least one line here; the salesmen of later lines are not shown
                    // in this mode.
                    string sale_man = details[0].sale_man;
                    if (!string.IsNullOrWhiteSpace(sale_man) && setupSet.setupPrintPageSet.IsPrintSaleman)
                    {
                        string saleManKey = "营业员";
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintSaleMan))
                        {
                            saleManKey = setupSet.setupPrintTitleSet.PrintSaleMan;
                        }
                        // The code stored on the line is turned into a display name by
                        // BizSysOper.GetSaleManName.
                        sPrint.AppendFormat("{0}：{1} \n", saleManKey, BizSysOper.GetSaleManName(sale_man));
                    }
                }

                #endregion
                // This block writes the sheet number when IsPrintSheetNo is false. A 配货 print
                // writes both the mall order number (org_sheet) and the sale sheet number; any
                // other type writes one line with the configurable label.
                if (!setupSet.setupPrintPageSet.IsPrintSheetNo)
                {
                    if (PrintType.配货 == printType)
                    {
                        sPrint.AppendFormat("商城单号：{0}\n", master.org_sheet);
                        sPrint.AppendFormat("销售单号：{0}\n", master.sheet_no);
                    }
                    else
                    {
                        string sheetNoKey = "单号";
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintSheetNo))
                        {
                            sheetNoKey = setupSet.setupPrintTitleSet.PrintSheetNo;
                        }
                        sPrint.AppendFormat("{0}：{1}\n", sheetNoKey, master.sheet_no);
                    }
                }

                #endregion

                // Counts distinct item_id values rather than lines: three lines with item ids A, A
                // and B give 2. The count feeds the 品种数量 total and the width of the sequence
                // column.
                var itemlist = (from c in details group c by new { c.item_id } into b select new { b.Key });
                int items = itemlist.Count();//计算几种商品
                // The sequence column width is the measured width of the distinct-item count plus
                // one; for example a count of 12 measured as 2 gives sort 3.
                int sort = Print.GetSubString(string.Format("{0}", items)) + 1;//设置打印排序的宽度

                #region 设置打印标题 大小护士需要添加是或否判断参数
                // Column labels. Each StringOp.TryUse call gets the default label first and the
                // configured title second; the name label is assembled by GetNameTitle from the
                // name, barcode and sub-number parts.
                string sItemName = GetNameTitle();
                string sItemPrice = StringOp.TryUse("价格", setupSet.setupPrintTitleSet.PrintItemPrc);
                string sItemQty = StringOp.TryUse("数量", setupSet.setupPrintTitleSet.PrintItemQty);
                string sItemUnit = StringOp.TryUse("单位", setupSet.setupPrintTitleSet.PrintItemUnit);
                string sItemTotal = StringOp.TryUse("小计", setupSet.setupPrintTitleSet.PrintItemAmt);
                string sItemClothColor = StringOp.TryUse("颜色", setupSet.setupPrintTitleSet.PrintItemColor);
                string sItemClothSize = StringOp.TryUse("尺码", setupSet.setupPrintTitleSet.PrintItemCm);
                #endregion
                #region 开始计算 处理打印排序 品名 单价 数量 单位 小计 合计宽度 全部
                // The widest name cell over all details, measured as sub-number, barcode and name
                // together, is compared with the header label and one is added. It only becomes
                // the name column width when the computed column is not positive, and it is passed
                // on to PrintChangeGoodData.
                int intItemNameLen = details.Max(x => GetItemNameLen(x));//品名最大的宽度
                intItemNameLen = Math.Max(Print.GetSubString(sItemName), intItemNameLen) + 1;
                //调整宽度

                int intItemPriceLen = 0;//单价最大的宽度
                // Each optional column gets the wider of its widest value and its label, plus one
                // separating column, and stays 0 when its flag is off so it adds nothing to the
                // row width. Prices "12.5" and "8" with a 4-wide label give 4 + 1 = 5.
                if (setupSet.setupPrintPageSet.IsPrintPrice)
                {
                    // The price width is measured on the raw real_prc text, taken over every
                    // detail line.
                    intItemPriceLen = details.Max(x => Print.GetSubString(string.Format("{0}", x.real_prc)));
                    intItemPriceLen = Math.Max(intItemPriceLen, Print.GetSubString(sItemPrice)) + 1;
                }

                int intItemQtyLen = 0;//数量最大的宽度
                if (setupSet.setupPrintPageSet.IsPrintQty)
                {
                    // The quantity width follows the same rule using sub_qty, so a line with
                    // quantity 10 and a label of width 4 gives a 5-wide column.
                    intItemQtyLen = details.Max(x => Print.GetSubString(string.Format("{0}", x.sub_qty)));
                    intItemQtyLen = Math.Max(intItemQtyLen, Print.GetSubString(sItemQty)) + 1;
                }

                int intItemUnitLen = 0;//单位最大的宽度
                if (setupSet.setupPrintPageSet.IsPrintUnit)
                {
                    // A null unit_no is measured as an empty string so Max always has a value to
                    // compare.
                    intItemUnitLen = details.Max(x => Print.GetSubString(x.unit_no ?? ""));
                    intItemUnitLen = Math.Max(intItemUnitLen, Print.GetSubString(sItemUnit)) + 1;
                }
                int intItemTotalLen = 0;//小计最大的宽度
                if (setupSet.setupPrintPageSet.IsPrintSumMoney)
                {
                    intItemTotalLen = details.Max(x => Print.GetSubString(string.Format("{0}", x.real_amt)));
                    intItemTotalLen = Math.Max(intItemTotalLen, Print.GetSubString(sItemTotal)) + 1;
                }

                // Usable paper width is PageWidth minus 6; a PageWidth of 48 gives 42. The
                // separator lines and the fit test for each row use this value.
                int tPaperWidth = setupSet.setupPrintPageSet.PageWidth - 2 - 4;//纸张最终的宽度
                int intItemClothColor = 0;//颜色最大长度
                if (setupSet.setupPrintPageSet.IsPrintColor)
                {
                    // Color and size widths use color_name and cm_name directly, then the label
                    // width and one separating column.
                    intItemClothColor = details.Max(x => Print.GetSubString(x.color_name));
                    intItemClothColor = Math.Max(intItemClothColor, Print.GetSubString(sItemClothColor)) + 1;
                }


                int intItemClothSize = 0;//尺码最大长度
                if (setupSet.setupPrintPageSet.IsPrintSize)
                {
                    intItemClothSize = details.Max(x => Print.GetSubString(x.cm_name));
                    intItemClothSize = Math.Max(intItemClothSize, Print.GetSubString(sItemClothSize)) + 1;
                }
                // tWidth is the width of every row part except the name column: sequence, color,
                // size, price, quantity, unit and subtotal.
                int tWidth = sort + intItemClothColor + intItemClothSize + intItemPriceLen + intItemQtyLen + intItemUnitLen + intItemTotalLen;//总长 给每个商品分配的长度

                // The name column gets what is left after the other columns and a fixed reserve of
                // 8. Example: tPaperWidth 42, sort 2, price 6, quantity 4, subtotal 6 and no other
                // columns give tWidth 18 and a name column of 42 - 18 - 8 = 16.
                int tItemName = tPaperWidth - tWidth - 8;//品名分配的宽度8//打印总长度大于表名长度

                // When the fixed columns leave no room, the name column takes the widest measured
                // name instead, so the row grows past the paper width rather than getting a zero
                // or negative width.
                if (tItemName <= 0)
                {
                    tItemName = intItemNameLen;
                }

                #endregion

                #region 开始打印表头 品名，价格
                // Header row: a blank sequence cell of width sort, then the name label padded to
                // the name column.
                sPrint.Append(Print.GetPrintNum(" ", sort));//打印序号宽度 个数+1
                sPrint.Append(Print.GetPrintText(sItemName, tItemName));
                //颜色  尺寸
                if (SysPara.Trade == PosTrade.KfcNormal)
                {
                    if (setupSet.setupPrintPageSet.IsPrintColor)
                    {
                        sPrint.Append(Print.GetPrintText(sItemClothColor, intItemClothColor));
                    }

                    if (setupSet.setupPrintPageSet.IsPrintSize)
                    {
                        sPrint.Append(Print.GetPrintText(sItemClothSize, intItemClothSize));
                    }


                }
                // Numeric headers go through Print.GetPrintNum and text headers through
                // Print.GetPrintText, the same calls the row helpers use, so labels share the
                // widths of the values below them.
                if (setupSet.setupPrintPageSet.IsPrintPrice)
                {
                    sPrint.Append(Print.GetPrintNum(sItemPrice, intItemPriceLen));
                }

                if (setupSet.setupPrintPageSet.IsPrintQty)
                {
                    sPrint.Append(Print.GetPrintNum(sItemQty, intItemQtyLen));
                }

                if (setupSet.setupPrintPageSet.IsPrintUnit)
                {
                    // The unit header is a space followed by the label in width minus one, so the
                    // cell totals intItemUnitLen, just as PrintUnit writes each row's unit.
                    sPrint.Append(" ");
                    sPrint.Append(Print.GetPrintText(sItemUnit, intItemUnitLen - 1));
                }
                if (setupSet.setupPrintPageSet.IsPrintSumMoney)
                {
                    sPrint.Append(Print.GetPrintNum(sItemTotal, intItemTotalLen));
                }
                sPrint.Append("\n");
                #endregion
                // PaperWidth adds the name column back to the other widths; it is only written to
                // the debug log.
                int PaperWidth = sort + tItemName + intItemClothColor + intItemClothSize + intItemPriceLen + intItemQtyLen + intItemUnitLen + intItemTotalLen;
                // Logs every computed width. The separator that follows pads a one-character
                // newline to tPaperWidth + 1 with '=', giving tPaperWidth equals signs and a line
                // break, 42 of them for PageWidth 48.
                Log.Debug(string.Format("纸张:{0} 序号:{1} 品名:{2} 颜色:{3} 尺码:{4} 单价:{5} 数量:{6} 单位:{7} 小计:{8} 全部:{9}", tPaperWidth, sort, tItemName, intItemClothColor, intItemClothSize, intItemPriceLen, intItemQtyLen, intItemUnitLen, intItemTotalLen, PaperWidth));
                //形成底线
                sPrint.Append("\n".PadLeft(tPaperWidth + 1, '='));
                // Running sum of sub_qty over all lines, printed as the total quantity when
                // IsPrintSumQty is on; ToDecimal is applied to the nullable quantity.
                decimal TotalQty = 0;
                #region 开始打印明细
                // Printed sequence number, starting at 1; its final value is passed to
                // PrintChangeGoodData so the exchange goods continue the numbering.
                int ss = 1;
                foreach (pos_detail detail in details)
                {
                    TotalQty = TotalQty + detail.sub_qty.ToDecimal();
                    // The sequence number is right-aligned in sort - 1 columns and followed by one
                    // space, so the cell totals sort columns as in the header.
                    sPrint.Append(Print.GetPrintNum(ss.ToStringEx(), sort - 1));//得到打印序号
                    sPrint.Append(" ");
                    // iSubNo and iBarLen are widths that already include their trailing space, and
                    // each is 0 when its flag is off or its value is empty.
                    int iSubNo = GetSubNo(detail);
                    // The sub-number is always written first when enabled, before any decision
                    // about where the barcode and name go.
                    PrintItemSubNo(sPrint, detail);
                    int iBarLen = GetBarcodeLen(detail);
                    // tSubLen is true when the sub-number and barcode together fill or exceed the
                    // name column; then the barcode is held back. Sub-number "A12" (4) plus a
                    // 13-digit barcode (14) gives 18, which is at least 16, so the barcode waits.
                    bool tSubLen = (iSubNo + iBarLen >= tItemName); //货号+条码>品名的宽度
                    bool isPrintBarCode = false;//是否打印过条码
                    //当打印条码或者货号时，如果条码+货号>分配的空间 就需要新起一行打印
                    if (!tSubLen)
                    {
                        // Barcode fits beside the sub-number, so it goes on the first line and
                        // isPrintBarCode stops every later branch from printing it again.
                        PrintBarcode(sPrint, detail.input_bar);
                        isPrintBarCode = true;//打印条码为真
                    }

                    //查看名称打印时是否需要另起一行
                    bool isPrintName = false;
                    // Full width of the name cell as measured by GetItemNameLen, plus one
                    // separating column.
                    int intNameLen = GetItemNameLen(detail) + 1;//品名的长短 =打印序号+品名长度

                    #region //判断打印名称时需要另起行

                    // This method tests the settings in this order: sub-number-new-line first,
                    // then name-only-row, then whether the name fits. PrintDataBest tests the fit
                    // first, so the two methods wrap different lines when these flags are on.
                    if (setupSet.setupPrintPageSet.IsPrintSubNoNewLine)
                    {
                        // In this branch a held-back barcode is printed before the name, then the
                        // row breaks and is indented by sort + tItemName so the numeric cells
                        // start under their headers on the next line.
                        if (!isPrintBarCode)
                        {
                            PrintBarcode(sPrint, detail.input_bar);
                            sPrint.Append(" ");
                        }
                        PrintItemName(sPrint, detail);

                        //名字超长，不打印单位
                        if (setupSet.setupPrintPageSet.IsPrintSubNoNewLine)
                        {
                            sPrint.Append("\n");
                            sPrint.Append(Print.GetPrintText(" ", sort + tItemName));
                        }
                        isPrintName = true;
                    }
                    else if (setupSet.setupPrintPageSet.IsPrintNameOnlyRow)
                    {
                        // Name-only-row: the name is left for a second row written after the
                        // numeric cells. Here only the rest of the name column is padded: after
                        // the sub-number alone when the barcode is held back, otherwise after
                        // sub-number and barcode, and only when that remainder is positive.
                        if (tSubLen)
                            sPrint.Append(Print.GetPrintText(" ", tItemName - iSubNo));
                        else
                        {
                            int iSpan = tItemName - iSubNo - iBarLen;
                            if (iSpan > 0)
                                sPrint.Append(Print.GetPrintText(" ", iSpan));
                        }
                    }
                    else if (intNameLen <= tItemName && intNameLen + tWidth <= tPaperWidth)    //长
                    {
                        //不需要另起行
                        PrintItemName(sPrint, detail);
                        // The name fits both its column and the paper: it is printed inline and
                        // the column is padded by tItemName + 1 - intNameLen. A name cell measured
                        // at 11 gives intNameLen 12, so 5 columns of padding follow in a 16-wide
                        // column. isPrintBarCode is then set so no second row repeats the barcode.
                        sPrint.Append(Print.GetPrintText(" ", tItemName + 1 - intNameLen));

                        isPrintName = true;
                        isPrintBarCode = true;
                    }
                    else
                    {
                        // The name is wider than its column: a held-back barcode is printed first,
                        // then the name, then a line break and an indent of sort + tItemName, so
                        // the price, quantity and subtotal cells land on the next line under their
                        // headers.
                        if (intNameLen > tItemName)//长
                        {
                            if (tSubLen && !isPrintBarCode)
                            {
                                PrintBarcode(sPrint, detail.input_bar);
                                isPrintBarCode = true;
                            }

                            PrintItemName(sPrint, detail);
                            isPrintName = true;

                            //名字超长，不打印单位
                            sPrint.Append("\n");
                            sPrint.Append(Print.GetPrintText(" ", sort + tItemName));
                        }
                        else//条码超长
                        {
                            // The name cell fits its column but the whole row would exceed the
                            // paper; only the space after the sub-number and barcode is padded,
                            // and only when it is positive.
                            int iSpan = tItemName - iSubNo - iBarLen;
                            if (iSpan > 0)
                                sPrint.Append(Print.GetPrintText(" ", iSpan));
                        }
                    }

                    #endregion

                    #region 打印颜色 尺码 价格 数量 单位 小计 后条目处理判断营业员和 型号规格

                    // The cells follow the header order. Each helper returns at once when its flag
                    // is off, so a disabled column writes nothing and takes no width, matching the
                    // zero width computed for it.
                    PrintClothColor(sPrint, detail, intItemClothColor);
                    PrintClothSize(sPrint, detail, intItemClothSize);
                    PrintPrice(sPrint, detail, intItemPriceLen);
                    PrintQty(sPrint, detail, intItemQtyLen);
                    // Width minus one because PrintUnit writes a leading space before the unit
                    // text.
                    PrintUnit(sPrint, detail, intItemUnitLen - 1);
                    PrintSumMoney(sPrint, detail, intItemTotalLen);

                    //型号规格
                    if (setupSet.setupPrintPageSet.IsPrintNameOnlyRow && !isPrintName)
                    {
                        // Second row for name-only-row layouts: line break, an indent of sort
                        // columns, the held-back barcode if still unprinted, then the full name
                        // under the sequence column.
                        sPrint.Append("\n");
                        sPrint.Append(Print.GetPrintText(" ", sort));
                        if (!isPrintBarCode)
                        {
                            PrintBarcode(sPrint, detail.input_bar);
                            sPrint.Append(" ");
                        }
                        PrintItemName(sPrint, detail);
                    }

                    #endregion

                    #region 批次号 保质期

                    // Batch and validity lines appear only when the line has a non-empty pc_no.
                    // Each starts on a new line with a two-space indent, and each has its own
                    // flag.
                    if (!string.IsNullOrEmpty(detail.pc_no))
                    {
                        if (setupSet.setupPrintPageSet.IsPrintPCNo)
                        {
                            sPrint.Append("\n");
                            sPrint.Append("  批次号：" + detail.pc_no);
                        }
                        if (setupSet.setupPrintPageSet.IsPrintValidityDate)
                        {
                            sPrint.Append("\n");
                            sPrint.Append("  有效期");
                            sPrint.Append("\n");
                            // The validity range converts birth_date and valid_date with
                            // Convert.ToDateTime, formats both as yyyy-MM-dd and joins them with
                            // "--".
                            sPrint.Append("  " + Convert.ToDateTime(detail.birth_date).ToString("yyyy-MM-dd") + "--" + Convert.ToDateTime(detail.valid_date).ToString("yyyy-MM-dd"));
                        }
                    }

                    #endregion

                    #region 原价或折扣率 && detail.item_money_type == "1"

                    // A discount line is added only when the original price is above the real
                    // price. Either the original-price or discount-rate flag must be on, the
                    // original price must be nonzero, and the sheet must be type "11".
                    if (detail.org_prc.ToDecimal() > detail.real_prc.ToDecimal())
                    {
                        if ((setupSet.setupPrintPageSet.IsPrintOrgPrice || setupSet.setupPrintPageSet.IsPrintDiscountRate) && detail.org_prc.ToDecimal() != 0 && master.sheet_type == "11")
                        {
                            sPrint.Append("\n");
                            // The original price takes precedence; the discount rate is printed
                            // only when the original-price flag is off.
                            if (setupSet.setupPrintPageSet.IsPrintOrgPrice)
                            {
                                string printOrg_Prc = "原价";
                                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintItemOrgPrc))
                                {
                                    printOrg_Prc = setupSet.setupPrintTitleSet.PrintItemOrgPrc;
                                }
                                sPrint.Append(Print.GetPrintNum(printOrg_Prc + "：" + (detail.org_prc.Value).FormatPrice().TrimZero(), 12));
                            }
                            else if (setupSet.setupPrintPageSet.IsPrintDiscountRate)
                            {
                                string discountRate = "折扣率";
                                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintDiscountRate))
                                {
                                    discountRate = setupSet.setupPrintTitleSet.PrintDiscountRate;
                                }
                                // Rate = real price / original price × 100, so original 10 and
                                // real 8 print 80%. org_prc was checked to be nonzero above, so
                                // the division cannot be by zero.
                                sPrint.Append(Print.GetPrintNum(discountRate + "：" + ((detail.real_prc.Value / detail.org_prc.Value) * 100).FormatPrice().TrimZero() + "%", 15));
                            }


                            string printOrg_Dis = StringOp.TryUse("折让", setupSet.setupPrintTitleSet.PrintItemDisPrc);
                            // The concession, printed after whichever of the two above, is
                            // (original - real) × quantity: (10 - 8) × 3 gives 6.
                            sPrint.Append(Print.GetPrintNum(printOrg_Dis + "：" + ((detail.org_prc.Value - detail.real_prc.Value) * detail.sub_qty.Value).FormatPrice().TrimZero(), 12));
                        }
                    }
                    #endregion
                    #region  单头不记上营业员
                    // Per-line salesman mode: each line whose salesman is set gets an extra line,
                    // indented by sort, with the label and the name from GetSaleManName.
                    if (isMustItem)
                    {
                        string sale_man = detail.sale_man;
                        if (!string.IsNullOrWhiteSpace(sale_man) && setupSet.setupPrintPageSet.IsPrintSaleman)
                        {
                            string saleManKey = StringOp.TryUse("营业员", setupSet.setupPrintTitleSet.PrintSaleMan);
                            sPrint.Append("\n");
                            sPrint.Append(Print.GetPrintText(" ", sort));
                            sPrint.AppendFormat("{0}：{1}", saleManKey, BizSysOper.GetSaleManName(sale_man));
                        }
                    }
                    #endregion

                    // Every detail ends with a line break, and the sequence number then advances
                    // for the next line or for the exchange goods.
                    sPrint.Append("\n");
                    ss = ss + 1;
                }

                #endregion
                #endregion

                #region 打印换购商品数据
                // Exchange goods follow the detail rows and use the current sequence number as
                // their first number; PrintChangeGoodData writes nothing when there are none or
                // their total is not positive.
                PrintChangeGoodData(sPrint, ss, intItemNameLen, cDetails, cTotalAmt);
                #endregion


                #region 汇总支付并打印

                //得到支付方式
                var payGroup = (from c in pays
                                group c by new { c.pay_way, c.pay_type }
                                    into b
                                select
                                    new { b.Key, total = b.Sum(p => p.pay_amt) });//按支付方式汇总所有的金额

                // payGroup groups payments by pay_way and pay_type and sums pay_amt; the LINQ
                // query is deferred and only runs in the foreach below. The separator written here
                // closes the item section.
                sPrint.Append("\n".PadLeft(tPaperWidth + 1, '='));

                // Label of the distinct-item count; the value printed beside it is items, not the
                // number of lines.
                string title_sum_qty = "品种数量";
                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintTotalQty))
                {
                    title_sum_qty = setupSet.setupPrintTitleSet.PrintTotalQty;
                }

                // Original and actual totals. A line whose item_id converts to nonzero adds
                // org_amt to the original total and real_amt to the actual total. A line whose
                // item_id converts to 0 adds real_amt to both, so it never counts as a discount.
                // Item 5 at original 10, real 8 plus item 0 at real 2 gives 12 and 10, a discount
                // of 2. Both amounts are read with .Value.
                decimal ttl_org_amt = 0;
                decimal ttl_new_amt = 0;
                foreach (var detail in details)
                {
                    if (detail.item_id.ToIntEx() != 0)
                    {
                        ttl_org_amt += detail.org_amt.Value;
                        ttl_new_amt += detail.real_amt.Value;
                    }
                    if (detail.item_id.ToIntEx() == 0)//厨打1 厨打0
                    {
                        ttl_org_amt += detail.real_amt.Value;
                        ttl_new_amt += detail.real_amt.Value;
                    }
                }

                // The amount due shows the actual total ttl_new_amt, formatted with TryMath and
                // TrimZero.
                string title_sum_yingshou = "应收金额";
                string print_sum_yingshou = (ttl_new_amt).TryMath().TrimZero();
                // Original-amount and discount lines appear only when the original total exceeds
                // the actual total and the sheet is not a return ("31"); each has its own flag.
                if (ttl_org_amt - ttl_new_amt > decimal.Zero && master.sheet_type != "31")
                {
                    if (setupSet.setupPrintPageSet.IsPrintOrgAmount)
                    {
                        string title_sum_org = "原价金额";
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintItemOrgAmt))
                        {
                            title_sum_org = setupSet.setupPrintTitleSet.PrintItemOrgAmt;
                        }
                        sPrint.AppendFormat(title_sum_org + "：{0} \n", ttl_org_amt.TryMath().TrimZero());
                    }

                    if (setupSet.setupPrintPageSet.IsPrintYouHuiPrice)
                    {
                        string title_sum_youhui = "优惠金额";
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintItemYHAmt))
                        {
                            title_sum_youhui = setupSet.setupPrintTitleSet.PrintItemYHAmt;
                        }
                        sPrint.AppendFormat(title_sum_youhui + "：{0} \n", (ttl_org_amt - ttl_new_amt).TryMath().TrimZero());
                    }
                }

                // Label for the received amount, with the usual fallback to the default when the
                // configured title is blank.
                string title_sum_realsale = "实收金额";
                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintRealAmt))
                {
                    title_sum_realsale = setupSet.setupPrintTitleSet.PrintRealAmt;
                }
                // The received amount is master.pay_amt minus the exchange-goods total: pay_amt 50
                // and cTotalAmt 5 print 45. pay_amt is read with .Value.
                string print_sum_realsale = (master.pay_amt.Value - cTotalAmt).TryMath().TrimZero();

                // The summary line always shows the distinct-item count; the total quantity is
                // added to the same line only when IsPrintSumQty is on.
                if (setupSet.setupPrintPageSet.IsPrintSumQty)
                {
                    string title_sum_totalqty = "总数量";
                    if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintSumQty))
                    {
                        title_sum_totalqty = setupSet.setupPrintTitleSet.PrintSumQty;
                    }
                    sPrint.AppendFormat("{0}：{1}  {2}：{3}\n", title_sum_qty, items, title_sum_totalqty, TotalQty.FormatQty().TrimZero());
                }
                else
                {
                    sPrint.AppendFormat("{0}：{1}\n", title_sum_qty, items);
                }
                // Amount due and received amount are written as two lines in one AppendFormat
                // call.
                sPrint.AppendFormat("{0}：{1}\n{2}：{3}\n", title_sum_yingshou, print_sum_yingshou, title_sum_realsale, print_sum_realsale);

                // The rounding amount is the sum of pay_amt over payments of pay_type "04" and
                // "05", printed only when the flag is on and the sum is nonzero.
                if (setupSet.setupPrintPageSet.IsPrintRoundAmt)
                {
                    //抹零和抹分计算
                    decimal ttl_mamount = pays.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);
                    if (ttl_mamount != decimal.Zero)
                    {
                        string title_sum_moling = "抹零金额";
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintItemMLAmt))
                        {
                            title_sum_moling = setupSet.setupPrintTitleSet.PrintItemMLAmt;
                        }
                        sPrint.AppendFormat(title_sum_moling + "：{0} \n", ttl_mamount.TryMath().TrimZero());
                    }
                }


                // One block per payment group with a nonzero total. Only types "00" (change), "01"
                // (payment) and "02" (free) write lines; other types, such as the rounding types,
                // write nothing here.
                foreach (var pay in payGroup)
                {
                    if (pay.total != null && pay.total != 0)
                    {
                        // The exchange total is subtracted from each payment and free group's
                        // total, but the change line prints its total unchanged: cash 50 with
                        // cTotalAmt 5 shows 45.
                        string pay_money = (pay.total.Value - cTotalAmt).TryMath().TrimZero();//计算小计
                        switch (pay.Key.pay_type)
                        {
                            case "00"://找零
                                string title_chang = "找零";
                                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintChange))
                                {
                                    title_chang = setupSet.setupPrintTitleSet.PrintChange;
                                }
                                // Each payment line joins the name from
                                // BizCommon.GetPos_PayWayName with its label, with no separator
                                // between them.
                                sPrint.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(pay.Key.pay_way), title_chang, (pay.total.Value).TryMath().TrimZero());
                                break;

                            case "01"://付款
                                string title_dubit = "付款";
                                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintPay))
                                {
                                    title_dubit = setupSet.setupPrintTitleSet.PrintPay;
                                }
                                sPrint.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(pay.Key.pay_way), title_dubit, pay_money);
                                // A "300" payment adds a masked card line built by GetBankCard
                                // from the first "300" payment.
                                if (pay.Key.pay_way == "300")
                                {
                                    string title_pay_card = "银行卡号";
                                    if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintBankCard))
                                    {
                                        title_pay_card = setupSet.setupPrintTitleSet.PrintBankCard;
                                    }
                                    sPrint.AppendFormat("{0}：{1}\n", title_pay_card, GetBankCard(pays));
                                }
                                else if (pay.Key.pay_way == "502")
                                {
                                    // A "502" payment adds the memo of the first "502" payment,
                                    // taken from GetVPayOrderNo, only when IsPrintPayNo is on.
                                    if (setupSet.setupPrintPageSet.IsPrintPayNo)
                                    {
                                        string title_pay_way = StringOp.TryUse("支付单号", setupSet.setupPrintTitleSet.PrintPayNo);
                                        string vpayOrderNo = GetVPayOrderNo(pays);
                                        #region 支付单号打印,否在交易单号不成一行？
                                        // A line break is inserted right after the last "交易单号":
                                        // index + 4 skips that four-character label, so the number
                                        // that follows goes on its own line. Without that label,
                                        // "退货," becomes "退货" followed by a line break.
                                        if (vpayOrderNo.Contains("交易单号"))
                                        {
                                            int index = vpayOrderNo.LastIndexOf("交易单号");
                                            vpayOrderNo = vpayOrderNo.Insert(index + 4, "\n");
                                        }
                                        else if (vpayOrderNo.Contains("退货,"))
                                        {
                                            vpayOrderNo = vpayOrderNo.Replace("退货,", "退货\n");
                                        }
                                        #endregion
                                        sPrint.AppendFormat("{0}：{1}\n", title_pay_way, vpayOrderNo);
                                    }
                                }
                                else if (pay.Key.pay_way == "200")
                                {
                                    // For pay_way "200", the member payments are grouped by
                                    // card_no with their pay_amt summed, computed right away with
                                    // ToList.
                                    var pay1Group = (from c in pays
                                                     where c.pay_way == "200" && c.pay_type == "01"
                                                     group c by new { c.card_no }
                                                         into b
                                                     select
                                                         new { b.Key, total = b.Sum(p => p.pay_amt) }).ToList();//会员支付  按会员卡号进行汇总
                                    foreach (var pay1 in pay1Group)
                                    {
                                        // Cards whose summed amount is null or zero are skipped.
                                        if (pay1.total == null || pay1.total == 0)
                                        {
                                            continue;
                                        }
                                        string memid_cardno = string.Empty;
                                        // With IsPrintPartVipNo off the full card number is shown.
                                        // Otherwise a length of 4 to 7 keeps three characters and
                                        // stars the rest ("12345" gives "123**"). Longer numbers
                                        // keep three characters, add "****" and resume at index 7
                                        // ("12345678901" gives "123****8901"). Lengths 1 to 3 show
                                        // the first character and "**".
                                        if (!setupSet.setupPrintPageSet.IsPrintPartVipNo)
                                            memid_cardno = pay1.Key.card_no;
                                        else
                                        {
                                            var cardAllLen = pay1.Key.card_no.Length;//会出现3条会员号同时支付
                                            if (cardAllLen > 3 && cardAllLen <= 7)
                                            {
                                                memid_cardno = pay1.Key.card_no.Substring(0, 3);
                                                //向右补数字
                                                for (int i = 3; i < cardAllLen; i++)
                                                    memid_cardno += "*";
                                            }
                                            else if (cardAllLen > 7)
                                                memid_cardno = pay1.Key.card_no.Substring(0, 3) + "****" + pay1.Key.card_no.Substring(7, cardAllLen - 7);
                                            else if (cardAllLen >= 1)
                                                memid_cardno = pay1.Key.card_no.Substring(0, 1) + "**";
                                        }
                                        // Each member line shows the masked card number in
                                        // parentheses and that card's total.
                                        sPrint.AppendFormat("会员号({0})：{1}\n", memid_cardno, (pay1.total.Value).TryMath().TrimZero());
                                    }

                                }
                                break;
                            case "02":
                                string title_free = "免单";
                                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintFree))
                                {
                                    title_free = setupSet.setupPrintTitleSet.PrintFree;
                                }
                                // A "02" group prints the payment name, the free label and the
                                // total less the exchange amount.
                                sPrint.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(pay.Key.pay_way), title_free, pay_money);
                                break;
                        }

                    }
                }

                // Print time label, with the value taken from DateTimeEx.GetNowLongDate when the
                // receipt is built.
                string printdt = "打印时间";
                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintTime))
                {
                    printdt = setupSet.setupPrintTitleSet.PrintTime;
                }
                sPrint.AppendFormat(printdt + "：{0}\n", DateTimeEx.GetNowLongDate);


                #endregion

                #region 会员信息打印

                // List of members to print: first the distinct cards used in "200"/"01" payments,
                // then vipInfo.vip_no if it is not already there, so each member appears once.
                List<string> memList = new List<string>();

                //支付会员卡
                var vipPay1Group = (from c in pays
                                    where c.pay_way == "200" && c.pay_type == "01"
                                    group c by new { c.card_no }
                                        into b
                                    select
                                        new { b.Key });//会员支付  按会员卡号进行汇总
                foreach (var pay1 in vipPay1Group)
                {
                    string memid_cardno = pay1.Key.card_no;
                    memList.Add(memid_cardno);
                }

                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && !memList.Contains(vipInfo.vip_no))
                {
                    //（如果输入是手机号码没有进行会员支付/已经会员支付的会员卡号 那么直接把会员号码添加到列表）
                    memList.Add(vipInfo.vip_no);
                }
                // The whole member block runs only when SysPara.VipNet is true and at least one
                // member was collected.
                if (SysPara.VipNet && memList != null && memList.Count > 0)
                {
                    foreach (string memno in memList)
                    {
                        //当前只需要直接支付过的会员信息即可
                        BizVipInfo bahvipinfoBLL = new BizVipInfo();
                        // A new BizVipInfo is created for each member and asked for that member's
                        // records. A member with no records is skipped, and otherwise the first
                        // record is used.
                        var result_vipinfo = bahvipinfoBLL.GetVipInfos(memno);
                        if (result_vipinfo == null || result_vipinfo.Count <= 0)
                        {
                            continue;//跳过
                        }
                        var viprcdmodel = result_vipinfo[0];
                        #region 打印会员卡号
                        // The member number uses the same masking rules as the member payment
                        // lines when IsPrintPartVipNo is on.
                        if (setupSet.setupPrintPageSet.IsPrintVipCard)
                        {
                            if (!setupSet.setupPrintPageSet.IsPrintPartVipNo)
                                sPrint.AppendFormat("会员号：{0}\n", viprcdmodel.vip_no);
                            else
                            {
                                //卡号处理
                                var AllLen = viprcdmodel.vip_no.Length;
                                string memid = string.Empty;
                                if (AllLen > 3 && AllLen <= 7)
                                {
                                    memid = viprcdmodel.vip_no.Substring(0, 3);
                                    //向右补数字
                                    for (int i = 3; i < AllLen; i++)
                                        memid += "*";
                                }
                                else if (AllLen > 7)
                                    memid = viprcdmodel.vip_no.Substring(0, 3) + "****" + viprcdmodel.vip_no.Substring(7, AllLen - 7);
                                else if (AllLen >= 1)
                                    memid = viprcdmodel.vip_no.Substring(0, 1) + "**";
                                sPrint.AppendFormat("会员号：{0}\n", memid);
                            }

                        }
                        // With partial names on, a name longer than one character keeps its first
                        // character and pads with '*' to its full length, so a three-character
                        // name prints its first character and "**". Shorter or null names print as
                        // they are.
                        if (setupSet.setupPrintPageSet.IsPrintVipName)
                        {
                            if (viprcdmodel?.vip_name != null && viprcdmodel.vip_name.Length > 1 && setupSet.setupPrintPageSet.IsPrintPartVipName)
                                sPrint.AppendFormat("会员名称：{0}\n", viprcdmodel.vip_name.Substring(0, 1).PadRight(viprcdmodel.vip_name.Length, '*'));//向右补*号
                            else
                                sPrint.AppendFormat("会员名称：{0}\n", viprcdmodel?.vip_name);
                        }
                        // Points earned on this sale are printed only for the member in vipInfo
                        // whose record has is_integral "1". The value is the sum of vip_integral
                        // over every detail: 1.5 and 2 print 3.50.
                        if (setupSet.setupPrintPageSet.IsPrintThisVipIntegral && vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == memno && viprcdmodel.is_integral == "1")
                        {
                            decimal chengIntegral = 0;
                            if (details != null && details.Count > 0)
                            {
                                foreach (pos_detail itemD in details)
                                {
                                    chengIntegral = chengIntegral + itemD.vip_integral.ToDecimal();
                                }
                            }
                            sPrint.AppendFormat("会员本次积分：{0}\n", chengIntegral.ToStrForMat("0.00"));
                        }
                        // The points balance from the looked-up record is printed for any listed
                        // member whose is_integral is "1".
                        if (setupSet.setupPrintPageSet.IsPrintVipIntegral && viprcdmodel.is_integral == "1")
                        {
                            sPrint.AppendFormat("会员积分余额：{0}\n", viprcdmodel.vip_integral.ToStrForMat("0.00"));
                        }
                        // The stored-value balance is printed for members with is_spare "1" and
                        // also logged as a 会员卡查询 entry with the sheet number and balance. The log
                        // is written while the text is built, once per call, however many copies
                        // follow.
                        if (setupSet.setupPrintPageSet.IsPrintVipStore && viprcdmodel.is_spare == "1")
                        {
                            sPrint.AppendFormat("会员储值余额：{0}\n", viprcdmodel.spare_amt.ToStrForMat("0.00"));
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = ((int)OperType.会员卡查询).ToStringEx(),
                                oper_id = SysPara.operId,
                                sheet_no = master.sheet_no,
                                oper_txt = "会员号：" + viprcdmodel.vip_no + ",消费后金额：" + viprcdmodel.spare_amt.ToStrForMat("0.00")
                            });
                        }
                        // The address is printed only for the member in vipInfo. Text wider than
                        // PageWidth splits into a first piece from Print.GetSubString and a second
                        // line holding the rest after Replace removes that piece; the second line
                        // is not cut again.
                        if (setupSet.setupPrintPageSet.IsPrintVipAddress && vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == memno && !string.IsNullOrWhiteSpace(vipInfo.vip_addr))
                        {
                            string tip = string.Format("会员地址：{0}", vipInfo.vip_addr);
                            int tipLen = Print.GetSubString(tip);
                            int pageW = setupSet.setupPrintPageSet.PageWidth;
                            if (tipLen > pageW)
                            {
                                string t1 = Print.GetSubString(tip, pageW);
                                sPrint.AppendFormat("{0}\n", t1);
                                string t2 = tip.Replace(t1, "");
                                sPrint.AppendFormat("{0}\n", t2);
                            }
                            else
                            {
                                sPrint.AppendFormat("{0}\n", tip);
                            }
                        }
                        // The phone line is also limited to the member in vipInfo. The mobile
                        // number is used when it is not empty, otherwise vip_tel.
                        if (setupSet.setupPrintPageSet.IsPrintVipTel && vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == memno && (!string.IsNullOrWhiteSpace(vipInfo.vip_mobile) || !string.IsNullOrWhiteSpace(vipInfo.vip_tel)))
                        {
                            string telephoneNo = string.IsNullOrEmpty(vipInfo.vip_mobile) ? vipInfo.vip_tel : vipInfo.vip_mobile;
                            string tip = string.Format("会员手机号码：{0}", telephoneNo);
                            // Masking follows the card rules for lengths 4 to 7 and above 7. A
                            // number of three characters or fewer leaves memid_cardno empty, so
                            // the line shows only its label.
                            if (setupSet.setupPrintPageSet.IsPrintPartVipNo)
                            {
                                var cardAllLen = telephoneNo.Length;//会出现3条会员号同时支付
                                string memid_cardno = string.Empty;
                                if (cardAllLen > 3 && cardAllLen <= 7)
                                {
                                    memid_cardno = telephoneNo.Substring(0, 3);
                                    //向右补数字
                                    for (int i = 3; i < cardAllLen; i++)
                                        memid_cardno += "*";
                                }
                                else if (cardAllLen > 7)
                                    memid_cardno = telephoneNo.Substring(0, 3) + "****" + telephoneNo.Substring(7, cardAllLen - 7);
                                tip = string.Format("会员手机号码：{0}", memid_cardno);
                            }


                            int tipLen = Print.GetSubString(tip);
                            int pageW = setupSet.setupPrintPageSet.PageWidth;
                            if (tipLen > pageW)
                            {
                                string t1 = Print.GetSubString(tip, pageW);
                                sPrint.AppendFormat("{0}\n", t1);
                                string t2 = tip.Replace(t1, "");
                                sPrint.AppendFormat("{0}\n", t2);
                            }
                            else
                            {
                                sPrint.AppendFormat("{0}\n", tip);
                            }
                        }
                        #endregion
                    }
                }
                #endregion
                #region 如果是外卖单那么打印客户信息
                // Delivery details are written only for a 配货 print that has a vipAddr.
                if (PrintType.配货 == printType)//外卖单  外卖订单号 备注单号
                {
                    if (vipAddr != null)
                    {
                        sPrint.AppendFormat("收货人：{0}\n", vipAddr.real_name);
                        sPrint.AppendFormat("电话号码：{0}\n", vipAddr.mobile);
                        // isPay equal to "是" prints the paid wording; any other value prints cash
                        // on delivery.
                        sPrint.AppendFormat("支付方式：{0}\n", vipAddr.isPay == "是" ? "已经付款" : "货到付款");
                        if (!string.IsNullOrWhiteSpace(vipAddr.vip_addr))
                        {
                            // The delivery address uses the same two-line split as the member
                            // address.
                            string tip = string.Format("收货地址：{0}", vipAddr.vip_addr);
                            int tipLen = Print.GetSubString(tip);
                            int pageW = setupSet.setupPrintPageSet.PageWidth;
                            if (tipLen > pageW)
                            {
                                string t1 = Print.GetSubString(tip, pageW);
                                sPrint.AppendFormat("{0}\n", t1);
                                string t2 = tip.Replace(t1, "");
                                sPrint.AppendFormat("{0}\n", t2);
                            }
                            else
                            {
                                sPrint.AppendFormat("{0}\n", tip);
                            }
                        }
                        else
                        {
                            // A blank delivery address still prints its label with nothing after
                            // it.
                            sPrint.AppendFormat("收货地址：\n");
                        }

                        if (!string.IsNullOrWhiteSpace(vipAddr.posMemo))
                        {
                            // The order memo uses the same two-line split when it is wider than
                            // the page.
                            string tip = string.Format("订单备注：{0}", vipAddr.posMemo);
                            int tipLen = Print.GetSubString(tip);
                            int pageW = setupSet.setupPrintPageSet.PageWidth;
                            if (tipLen > pageW)
                            {
                                string t1 = Print.GetSubString(tip, pageW);
                                sPrint.AppendFormat("{0}\n", t1);
                                string t2 = tip.Replace(t1, "");
                                sPrint.AppendFormat("{0}\n", t2);
                            }
                            else
                            {
                                sPrint.AppendFormat("{0}\n", tip);
                            }
                        }
                        else
                        {
                            // A blank order memo prints "无" so the line is never empty.
                            sPrint.AppendFormat("订单备注：无\n");
                        }
                    }
                }
                #endregion
                #region 备注打印处理
                // The sale memo is printed only when it is not blank and IsPrintRemark is on. Six
                // spaces are added to it, and it is cut into page-width chunks: PageWidth 32 and a
                // measured width of 70 give three chunks starting at 0, 32 and 64, with widths 32,
                // 32 and 6.
                if (!string.IsNullOrWhiteSpace(master.pos_memo) && setupSet.setupPrintPageSet.IsPrintRemark)//多行打印
                {
                    if (!string.IsNullOrWhiteSpace(master.pos_memo))
                    {
                        string tip = string.Format("单注：{0}      ", master.pos_memo);
                        int pageW = setupSet.setupPrintPageSet.PageWidth;
                        if (Print.GetSubString(tip) > setupSet.setupPrintPageSet.PageWidth)
                        {
                            int subL;
                            // Ceiling division: an exact multiple gives width / PageWidth chunks,
                            // anything else one more.
                            if (Print.GetSubString(tip) % setupSet.setupPrintPageSet.PageWidth == 0)
                            {
                                subL = Print.GetSubString(tip) / setupSet.setupPrintPageSet.PageWidth;
                            }
                            else
                            {
                                subL = Print.GetSubString(tip) / setupSet.setupPrintPageSet.PageWidth + 1;
                            }

                            for (int i = 0; i < subL; i++)
                            {
                                // Only the last chunk is shortened to the width left from its
                                // start; every other chunk resets to the full PageWidth.
                                if (pageW * (1 + i) > Print.GetSubString(tip))
                                {
                                    pageW = Print.GetSubString(tip) - pageW * i;
                                }
                                else
                                {
                                    pageW = setupSet.setupPrintPageSet.PageWidth;
                                }
                                var tContent = Print.GetSubString(tip, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                                // Chunks that are empty or only spaces, such as one made of the
                                // added trailing spaces, are not printed.
                                if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                                {
                                    sPrint.AppendFormat("{0}\n", tContent);
                                }
                            }
                        }
                        else
                        {
                            sPrint.AppendFormat("{0}\n", tip);
                        }
                    }
                }
                #endregion
                #region 打印底部处理
                // Branch footers are printed in this fixed order: "1002" to "1005", then
                // "PrintBottom5" and "PrintBottom6", all read through BizSystem.GetBranchValue.
                // Each one that is not blank gets six spaces added and the same chunking as the
                // memo.
                string footerIndex2 = BizSystem.GetBranchValue("1002");
                if (!string.IsNullOrWhiteSpace(footerIndex2))
                {
                    footerIndex2 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex2) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex2) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex2) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex2) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex2))
                            {
                                pageW = Print.GetSubString(footerIndex2) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex2, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex2);
                    }
                }
                // Second footer, key "1003", wrapped like the first; blank values print nothing.
                string footerIndex3 = BizSystem.GetBranchValue("1003");
                if (!string.IsNullOrWhiteSpace(footerIndex3))
                {
                    footerIndex3 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex3) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex3) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex3) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex3) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex3))
                            {
                                pageW = Print.GetSubString(footerIndex3) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex3, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex3);
                    }
                }
                // Third footer, key "1004", with the same chunk count and last-chunk width rule.
                string footerIndex4 = BizSystem.GetBranchValue("1004");
                if (!string.IsNullOrWhiteSpace(footerIndex4))
                {
                    footerIndex4 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex4) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex4) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex4) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex4) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex4))
                            {
                                pageW = Print.GetSubString(footerIndex4) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex4, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex4);
                    }
                }
                // Fourth footer, key "1005", same wrapping.
                string footerIndex5 = BizSystem.GetBranchValue("1005");
                if (!string.IsNullOrWhiteSpace(footerIndex5))
                {
                    footerIndex5 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex5) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex5) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex5) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex5) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex5))
                            {
                                pageW = Print.GetSubString(footerIndex5) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex5, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex5);
                    }
                }
                // Fifth footer, key "PrintBottom5", same wrapping.
                string footerIndex6 = BizSystem.GetBranchValue("PrintBottom5");
                if (!string.IsNullOrWhiteSpace(footerIndex6))
                {
                    footerIndex6 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex6) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex6) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex6) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex6) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex6))
                            {
                                pageW = Print.GetSubString(footerIndex6) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex6, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex6);
                    }
                }
                // Last footer, key "PrintBottom6", same wrapping; nothing else is added to the
                // body after it.
                string footerIndex7 = BizSystem.GetBranchValue("PrintBottom6");
                if (!string.IsNullOrWhiteSpace(footerIndex7))
                {
                    footerIndex7 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex7) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex7) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex7) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex7) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex7))
                            {
                                pageW = Print.GetSubString(footerIndex7) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex7, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex7);
                    }
                }
                #endregion
                // A copy count of zero or less is written back to the shared settings as 1, so
                // later calls also see 1.
                if (setupSet.setupPrintSet.PrintNum <= 0)//如果打印次数小于等于0则改成1
                    setupSet.setupPrintSet.PrintNum = 1;
                // Each copy sends the same title, body and image. errMsg is passed by reference to
                // every call, so it holds whatever the last call left there.
                for (int iPrintNum = 0; iPrintNum < setupSet.setupPrintSet.PrintNum; iPrintNum++)//打印次数
                {
                    // isOk is overwritten on every iteration, so an earlier failed copy is hidden
                    // by a later success.
                    isOk = Printer.Print(new PrintParam()
                    {
                        title = sTitle.ToStringEx(),
                        text = sPrint.ToStringEx(),
                        image = img
                    }, ref errMsg);
                }
            }
            catch (Exception ex)
            {
                // Any exception while building or printing is logged, its message goes to errMsg
                // and the result is false; nothing is printed if it happens before the print loop.
                Log.Error(ex);
                errMsg = ex.Message;
                isOk = false;
            }
            return isOk;
        }
        /// <summary>
        /// 1.7 打印小票最佳算法---收银用这个算法
        /// </summary>
        /// <param name="master">销售数据</param>
        /// <param name="details">销售明细数据</param>
        /// <param name="pays">销售支付数据</param>
        /// <param name="vipInfo">会员信息</param>
        /// <param name="detailTastes"></param>
        /// <param name="errMsg"></param>
        /// <param name="printType"></param>
        /// <param name="cDetails">换购商品明体</param>
        /// <param name="cTotalAmt">换购商品总金额</param>
        public bool PrintDataBest(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, Image img, List<pos_detailtaste> detailTastes, ref string errMsg, PrintType printType = PrintType.销售, app_vipaddr vipAddr = null, List<pos_detail> cDetails = null, decimal cTotalAmt = 0)
        {
            // Builds the same receipt as PrintDataTest from the same inputs. The only difference
            // is that each row first tries to place the name inline and only then looks at the
            // name-only-row and sub-number-new-line settings.
            StringBuilder sPrint = new StringBuilder();
            // False until the print loop runs, then the result of the last copy only.
            bool isOk = false;
            try
            {
                #region 打印
                #region 抬头
                // Title lines are gathered here and passed to Printer.Print apart from the body.
                StringBuilder sTitle = new StringBuilder();
                // Branch name from SysPara.BranchNo as the first title line when IsPrintSoftName
                // is on and the name is not blank.
                if (setupSet.setupPrintPageSet.IsPrintSoftName)
                {
                    string softName = BizBranchInfo.GetBranchName(SysPara.BranchNo);
                    if (!string.IsNullOrWhiteSpace(softName))
                    {
                        sTitle.AppendFormat("{0}\n", softName);
                    }
                }
                // Reprint and shipping prints get their own heading; any other print adds the
                // return heading only for sheet_type "31".
                switch (printType)
                {
                    case PrintType.重打:
                        string sTitleName = "重打小票";
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintAgain))
                        {
                            sTitleName = setupSet.setupPrintTitleSet.PrintAgain;
                        }
                        sTitle.Append(sTitleName + "  \n");
                        break;
                    case PrintType.配货:
                        sTitle.Append("商城发货单  \n");
                        break;
                    default:
                        if (master.sheet_type == "31")
                        {
                            string sTitleName1 = "销售退货单";
                            if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintReturn))
                            {
                                sTitleName1 = setupSet.setupPrintTitleSet.PrintReturn;
                            }
                            sTitle.Append(sTitleName1 + "  \n");
                        }
                        break;
                }


                // System values "1001" and "1006" add title lines only when not blank.
                string sPrintTitleYYName = BizSystem.GetValue("1001", false);
                if (!string.IsNullOrWhiteSpace(sPrintTitleYYName))
                    sTitle.AppendFormat("{0}\n", sPrintTitleYYName);

                string sPrintTitleMHName = BizSystem.GetValue("1006", false);
                if (!string.IsNullOrWhiteSpace(sPrintTitleMHName))
                    sTitle.AppendFormat("{0}\n", sPrintTitleMHName);

                string operKey = "工号";
                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintOperId))
                {
                    operKey = setupSet.setupPrintTitleSet.PrintOperId;
                }
                string jhKey = "机号";
                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintJH))
                {
                    jhKey = setupSet.setupPrintTitleSet.PrintJH;
                }
                // Operator and machine numbers from the master record behind configurable labels.
                sPrint.AppendFormat("{0}：{1} {2}：{3}\n", operKey, master.oper_id, jhKey, master.jh_no);
                //如果营业员录入方式和商品录入一样，那么就只打在商品上
                #region  单头记上营业员
                bool isMustItem = false;
                string saleman_set = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                string saleman_to_goods = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                // When either setting equals "1", the salesman is printed per detail row instead
                // of once in the header.
                if (saleman_set == "1" || saleman_to_goods == "1")
                {
                    isMustItem = true;
                }
                if (!isMustItem)
                {
                    // Header mode takes the salesman of the first detail, so details must not be
                    // empty here.
                    string sale_man = details[0].sale_man;
                    if (!string.IsNullOrWhiteSpace(sale_man) && setupSet.setupPrintPageSet.IsPrintSaleman)
                    {
                        string saleManKey = "营业员";
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintSaleMan))
                        {
                            saleManKey = setupSet.setupPrintTitleSet.PrintSaleMan;
                        }
                        sPrint.AppendFormat("{0}：{1} \n", saleManKey, BizSysOper.GetSaleManName(sale_man));
                    }
                }
                #endregion
                // The sheet number lines run when IsPrintSheetNo is false; a 配货 print shows the
                // mall order and the sale sheet number.
                if (!setupSet.setupPrintPageSet.IsPrintSheetNo)
                {
                    if (PrintType.配货 == printType)
                    {
                        sPrint.AppendFormat("商城单号：{0}\n", master.org_sheet);
                        sPrint.AppendFormat("销售单号：{0}\n", master.sheet_no);
                    }
                    else
                    {
                        string sheetNoKey = "单号";
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintSheetNo))
                        {
                            sheetNoKey = setupSet.setupPrintTitleSet.PrintSheetNo;
                        }
                        sPrint.AppendFormat("{0}：{1}\n", sheetNoKey, master.sheet_no);
                    }
                }
                #endregion
                var itemlist = (from c in details group c by new { c.item_id } into b select new { b.Key });
                // Distinct item_id count; duplicate lines of the same item count once.
                int items = itemlist.Count();//计算几种商品
                // Sequence column: width of the count text plus one.
                int sort = Print.GetSubString(string.Format("{0}", items)) + 1;//设置打印排序的宽度
                #region 设置打印标题 大小护士需要添加是或否判断参数
                string sItemName = GetNameTitle();
                string sItemPrice = StringOp.TryUse("价格", setupSet.setupPrintTitleSet.PrintItemPrc);
                string sItemQty = StringOp.TryUse("数量", setupSet.setupPrintTitleSet.PrintItemQty);
                string sItemUnit = StringOp.TryUse("单位", setupSet.setupPrintTitleSet.PrintItemUnit);
                string sItemTotal = StringOp.TryUse("小计", setupSet.setupPrintTitleSet.PrintItemAmt);
                string sItemClothColor = StringOp.TryUse("颜色", setupSet.setupPrintTitleSet.PrintItemColor);
                string sItemClothSize = StringOp.TryUse("尺码", setupSet.setupPrintTitleSet.PrintItemCm);
                #endregion
                #region 开始计算 处理打印排序 品名 单价 数量 单位 小计 合计宽度 全部
                // Widest sub-number, barcode and name cell or header label, plus one; the fallback
                // name width and the width handed to PrintChangeGoodData.
                int intItemNameLen = details.Max(x => GetItemNameLen(x));//品名最大的宽度
                intItemNameLen = Math.Max(Print.GetSubString(sItemName), intItemNameLen) + 1;
                //调整宽度

                int intItemPriceLen = 0;//单价最大的宽度
                // Price column: widest raw real_prc text or label, plus one; 0 when prices are
                // off.
                if (setupSet.setupPrintPageSet.IsPrintPrice)
                {
                    intItemPriceLen = details.Max(x => Print.GetSubString(string.Format("{0}", x.real_prc)));
                    intItemPriceLen = Math.Max(intItemPriceLen, Print.GetSubString(sItemPrice)) + 1;
                }

                int intItemQtyLen = 0;//数量最大的宽度
                // Quantity column measured from sub_qty the same way.
                if (setupSet.setupPrintPageSet.IsPrintQty)
                {
                    intItemQtyLen = details.Max(x => Print.GetSubString(string.Format("{0}", x.sub_qty)));
                    intItemQtyLen = Math.Max(intItemQtyLen, Print.GetSubString(sItemQty)) + 1;
                }

                int intItemUnitLen = 0;//单位最大的宽度
                // Unit column, with null units measured as empty.
                if (setupSet.setupPrintPageSet.IsPrintUnit)
                {
                    intItemUnitLen = details.Max(x => Print.GetSubString(x.unit_no ?? ""));
                    intItemUnitLen = Math.Max(intItemUnitLen, Print.GetSubString(sItemUnit)) + 1;
                }
                int intItemTotalLen = 0;//小计最大的宽度
                // Subtotal column measured from real_amt.
                if (setupSet.setupPrintPageSet.IsPrintSumMoney)
                {
                    intItemTotalLen = details.Max(x => Print.GetSubString(string.Format("{0}", x.real_amt)));
                    intItemTotalLen = Math.Max(intItemTotalLen, Print.GetSubString(sItemTotal)) + 1;
                }

                // Usable width is PageWidth minus 6, used for separators and the fit test.
                int tPaperWidth = setupSet.setupPrintPageSet.PageWidth - 2 - 4;//纸张最终的宽度
                int intItemClothColor = 0;//颜色最大长度
                if (setupSet.setupPrintPageSet.IsPrintColor)
                {
                    intItemClothColor = details.Max(x => Print.GetSubString(x.color_name));
                    intItemClothColor = Math.Max(intItemClothColor, Print.GetSubString(sItemClothColor)) + 1;
                }


                int intItemClothSize = 0;//尺码最大长度
                if (setupSet.setupPrintPageSet.IsPrintSize)
                {
                    intItemClothSize = details.Max(x => Print.GetSubString(x.cm_name));
                    intItemClothSize = Math.Max(intItemClothSize, Print.GetSubString(sItemClothSize)) + 1;
                }
                // All columns except the name, summed to decide what the name column can have.
                int tWidth = sort + intItemClothColor + intItemClothSize + intItemPriceLen + intItemQtyLen + intItemUnitLen + intItemTotalLen;//总长 给每个商品分配的长度

                // Name column = usable width minus the other columns minus 8; 42 - 18 - 8 gives 16
                // as in PrintDataTest.
                int tItemName = tPaperWidth - tWidth - 8;//品名分配的宽度8//打印总长度大于表名长度

                // A non-positive result is replaced by the widest measured name, so the row can
                // exceed the paper.
                if (tItemName <= 0)
                {
                    tItemName = intItemNameLen;
                }

                #endregion

                #region 开始打印表头 品名，价格

                // Header row starts with a blank sequence cell and the name label in the name
                // column.
                sPrint.Append(Print.GetPrintNum(" ", sort));//打印序号宽度 个数+1
                sPrint.Append(Print.GetPrintText(sItemName, tItemName));
                //颜色  尺寸
                if (SysPara.Trade == PosTrade.KfcNormal)
                {
                    if (setupSet.setupPrintPageSet.IsPrintColor)
                    {
                        sPrint.Append(Print.GetPrintText(sItemClothColor, intItemClothColor));
                    }

                    if (setupSet.setupPrintPageSet.IsPrintSize)
                    {
                        sPrint.Append(Print.GetPrintText(sItemClothSize, intItemClothSize));
                    }
                }
                // Price, quantity, unit and subtotal headers follow in the same order the row
                // helpers write their cells.
                if (setupSet.setupPrintPageSet.IsPrintPrice)
                {
                    sPrint.Append(Print.GetPrintNum(sItemPrice, intItemPriceLen));
                }

                if (setupSet.setupPrintPageSet.IsPrintQty)
                {
                    sPrint.Append(Print.GetPrintNum(sItemQty, intItemQtyLen));
                }

                if (setupSet.setupPrintPageSet.IsPrintUnit)
                {
                    sPrint.Append(" ");
                    // Unit header: a leading space plus width minus one, matching PrintUnit.
                    sPrint.Append(Print.GetPrintText(sItemUnit, intItemUnitLen - 1));
                }
                if (setupSet.setupPrintPageSet.IsPrintSumMoney)
                {
                    sPrint.Append(Print.GetPrintNum(sItemTotal, intItemTotalLen));
                }
                sPrint.Append("\n");
                #endregion
                int PaperWidth = sort + tItemName + intItemClothColor + intItemClothSize + intItemPriceLen + intItemQtyLen + intItemUnitLen + intItemTotalLen;
                // Widths are only logged; the next line draws tPaperWidth equals signs and a line
                // break.
                Log.Debug(string.Format("纸张:{0} 序号:{1} 品名:{2} 颜色:{3} 尺码:{4} 单价:{5} 数量:{6} 单位:{7} 小计:{8} 全部:{9}", tPaperWidth, sort, tItemName, intItemClothColor, intItemClothSize, intItemPriceLen, intItemQtyLen, intItemUnitLen, intItemTotalLen, PaperWidth));
                //形成底线
                sPrint.Append("\n".PadLeft(tPaperWidth + 1, '='));
                // Sum of sub_qty over all lines for the total-quantity line.
                decimal TotalQty = 0;
                #region 开始打印明细
                // Sequence number shared with the exchange-goods section.
                int ss = 1;
                foreach (pos_detail detail in details)
                {
                    TotalQty = TotalQty + detail.sub_qty.ToDecimal();
                    // Sequence number right-aligned in sort - 1 columns and then a space.
                    sPrint.Append(Print.GetPrintNum(ss.ToStringEx(), sort - 1));//得到打印序号
                    sPrint.Append(" ");
                    // Widths of the sub-number and of the barcode cut to PrintBarcodeLen, each
                    // with its trailing space.
                    int iSubNo = GetSubNo(detail);
                    PrintItemSubNo(sPrint, detail);
                    int iBarLen = GetBarcodeLen(detail);
                    // True when the sub-number and barcode alone need the whole name column or
                    // more, which holds the barcode back.
                    bool tSubLen = (iSubNo + iBarLen >= tItemName); //货号+条码>品名的宽度
                    bool isPrintBarCode = false;//是否打印过条码
                    //当打印条码或者货号时，如果条码+货号>分配的空间 就需要新起一行打印
                    if (!tSubLen)
                    {
                        // The barcode fits, so it follows the sub-number on the first line and the
                        // flag stops a second print.
                        PrintBarcode(sPrint, detail.input_bar);
                        isPrintBarCode = true;//打印条码为真
                    }
                    //查看名称打印时是否需要另起一行
                    bool isPrintName = false;
                    // Measured name cell plus one, compared with the name column and the paper.
                    int intNameLen = GetItemNameLen(detail) + 1;//品名的长短 =打印序号+品名长度

                    #region //判断打印名称时需要另起行
                    // Checked first here: when the name fits its column and the row fits the
                    // paper, the name goes inline and the column is padded by tItemName + 1 -
                    // intNameLen, so 12 in a 16-wide column leaves 5. The flags prevent a second
                    // name row.
                    if (intNameLen <= tItemName && intNameLen + tWidth <= tPaperWidth)    //长
                    {
                        //不需要另起行
                        PrintItemName(sPrint, detail);
                        sPrint.Append(Print.GetPrintText(" ", tItemName + 1 - intNameLen));
                        isPrintName = true;
                        isPrintBarCode = true;
                    }
                    else if (setupSet.setupPrintPageSet.IsPrintNameOnlyRow)
                    {
                        // Name-only-row: pad what remains of the name column and leave the name
                        // for the row written after the numeric cells.
                        if (tSubLen)
                            sPrint.Append(Print.GetPrintText(" ", tItemName - iSubNo));
                        else
                        {
                            int iSpan = tItemName - iSubNo - iBarLen;
                            if (iSpan > 0)
                                sPrint.Append(Print.GetPrintText(" ", iSpan));
                        }
                    }
                    else if (setupSet.setupPrintPageSet.IsPrintSubNoNewLine)
                    {
                        // Sub-number-new-line: the barcode if still held back, the name, then a
                        // line break and an indent of sort + tItemName, so the numeric cells start
                        // under their headers.
                        if (!isPrintBarCode)
                        {
                            PrintBarcode(sPrint, detail.input_bar);
                            sPrint.Append(" ");
                        }
                        PrintItemName(sPrint, detail);
                        //名字超长，不打印单位
                        if (setupSet.setupPrintPageSet.IsPrintSubNoNewLine)
                        {
                            sPrint.Append("\n");
                            sPrint.Append(Print.GetPrintText(" ", sort + tItemName));
                        } 
                        isPrintName = true;
                    }
                    else
                    {
                        // With neither layout flag, a name wider than its column is printed with
                        // any held-back barcode and the numeric cells move to an indented next
                        // line.
                        if (intNameLen > tItemName)//长
                        {
                            if (tSubLen && !isPrintBarCode)
                            {
                                PrintBarcode(sPrint, detail.input_bar);
                                isPrintBarCode = true;
                            }
                            PrintItemName(sPrint, detail);
                            isPrintName = true;
                            //名字超长，不打印单位
                            sPrint.Append("\n");
                            sPrint.Append(Print.GetPrintText(" ", sort + tItemName));
                        }
                        else//条码超长
                        {
                            // The name fits its column but not the row on the paper; only the
                            // remaining name-column space is padded, and only when positive.
                            int iSpan = tItemName - iSubNo - iBarLen;
                            if (iSpan > 0)
                                sPrint.Append(Print.GetPrintText(" ", iSpan));
                        }
                    }
                    #endregion

                    #region 打印颜色 尺码 价格 数量 单位 小计 后条目处理判断营业员和 型号规格
                    // Cells in header order; disabled columns write nothing.
                    PrintClothColor(sPrint, detail, intItemClothColor);
                    PrintClothSize(sPrint, detail, intItemClothSize);
                    PrintPrice(sPrint, detail, intItemPriceLen);
                    PrintQty(sPrint, detail, intItemQtyLen);
                    // Unit width minus one because PrintUnit writes its own leading space.
                    PrintUnit(sPrint, detail, intItemUnitLen - 1);
                    PrintSumMoney(sPrint, detail, intItemTotalLen);

                    //型号规格
                    if (setupSet.setupPrintPageSet.IsPrintNameOnlyRow && !isPrintName)
                    {
                        // Second row for name-only-row layouts: indent by sort, any held-back
                        // barcode, then the name.
                        sPrint.Append("\n");
                        sPrint.Append(Print.GetPrintText(" ", sort));
                        if (!isPrintBarCode)
                        {
                            PrintBarcode(sPrint, detail.input_bar);
                            sPrint.Append(" ");
                        }
                        PrintItemName(sPrint, detail);
                    }

                    #endregion

                    #region 批次号 保质期

                    // Batch number and validity lines only for lines with a pc_no, each behind its
                    // own flag.
                    if (!string.IsNullOrEmpty(detail.pc_no))
                    {
                        if (setupSet.setupPrintPageSet.IsPrintPCNo)
                        {
                            sPrint.Append("\n");
                            sPrint.Append("  批次号：" + detail.pc_no);
                        }
                        if (setupSet.setupPrintPageSet.IsPrintValidityDate)
                        {
                            sPrint.Append("\n");
                            sPrint.Append("  有效期");
                            sPrint.Append("\n");
                            // Birth and validity dates go through Convert.ToDateTime and print as
                            // yyyy-MM-dd--yyyy-MM-dd.
                            sPrint.Append("  " + Convert.ToDateTime(detail.birth_date).ToString("yyyy-MM-dd") + "--" + Convert.ToDateTime(detail.valid_date).ToString("yyyy-MM-dd"));
                        }
                    }

                    #endregion

                    #region 原价或折扣率 && detail.item_money_type == "1"

                    // Discount lines only when the original price exceeds the real price on a type
                    // "11" sheet with a nonzero original price and one of the two flags on.
                    if (detail.org_prc.ToDecimal() > detail.real_prc.ToDecimal())
                    {
                        if ((setupSet.setupPrintPageSet.IsPrintOrgPrice || setupSet.setupPrintPageSet.IsPrintDiscountRate) && detail.org_prc.ToDecimal() != 0 && master.sheet_type == "11")
                        {
                            sPrint.Append("\n");
                            if (setupSet.setupPrintPageSet.IsPrintOrgPrice)
                            {
                                string printOrg_Prc = "原价";
                                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintItemOrgPrc))
                                {
                                    printOrg_Prc = setupSet.setupPrintTitleSet.PrintItemOrgPrc;
                                }
                                sPrint.Append(Print.GetPrintNum(printOrg_Prc + "：" + (detail.org_prc.Value).FormatPrice().TrimZero(), 12));
                            }
                            else if (setupSet.setupPrintPageSet.IsPrintDiscountRate)
                            {
                                string discountRate = "折扣率";
                                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintDiscountRate))
                                {
                                    discountRate = setupSet.setupPrintTitleSet.PrintDiscountRate;
                                }
                                // Rate = real / original × 100; 8 over 10 prints 80%, and the zero
                                // check above keeps the divisor nonzero.
                                sPrint.Append(Print.GetPrintNum(discountRate + "：" + ((detail.real_prc.Value / detail.org_prc.Value) * 100).FormatPrice().TrimZero() + "%", 15));
                            }


                            string printOrg_Dis = StringOp.TryUse("折让", setupSet.setupPrintTitleSet.PrintItemDisPrc);
                            // Concession for the whole line: (original - real) × quantity, so 2
                            // off on 3 units prints 6.
                            sPrint.Append(Print.GetPrintNum(printOrg_Dis + "：" + ((detail.org_prc.Value - detail.real_prc.Value) * detail.sub_qty.Value).FormatPrice().TrimZero(), 12));
                        }
                    }
                    #endregion
                    #region  单头不记上营业员
                    // Per-line salesman line, indented by sort, when the header does not carry it.
                    if (isMustItem)
                    {
                        string sale_man = detail.sale_man;
                        if (!string.IsNullOrWhiteSpace(sale_man) && setupSet.setupPrintPageSet.IsPrintSaleman)
                        {
                            string saleManKey = StringOp.TryUse("营业员", setupSet.setupPrintTitleSet.PrintSaleMan);
                            sPrint.Append("\n");
                            sPrint.Append(Print.GetPrintText(" ", sort));
                            sPrint.AppendFormat("{0}：{1}", saleManKey, BizSysOper.GetSaleManName(sale_man));
                        }
                    }
                    #endregion

                    // Row ends with a line break; the sequence advances.
                    sPrint.Append("\n");
                    ss = ss + 1;
                }
                #endregion
                #endregion

                #region 打印换购商品数据
                // Exchange goods continue numbering from ss.
                PrintChangeGoodData(sPrint, ss, intItemNameLen, cDetails, cTotalAmt);
                #endregion


                #region 汇总支付并打印
                //得到支付方式
                var payGroup = (from c in pays
                                group c by new { c.pay_way ,c.pay_type}
                                    into b
                                select
                                    new { b.Key, total = b.Sum(p => p.pay_amt) });//按支付方式汇总所有的金额
                // Separator after the items; payGroup above sums pay_amt by pay_way and pay_type
                // and is evaluated in the loop below.
                sPrint.Append("\n".PadLeft(tPaperWidth + 1, '='));

                string title_sum_qty = "品种数量";
                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintTotalQty))
                {
                    title_sum_qty = setupSet.setupPrintTitleSet.PrintTotalQty;
                }

                // Lines whose item_id converts to nonzero add org_amt and real_amt. Lines whose
                // item_id converts to 0 add real_amt to both totals and so never produce a
                // discount.
                decimal ttl_org_amt = 0;
                decimal ttl_new_amt = 0;
                foreach (var detail in details)
                {
                    if (detail.item_id.ToIntEx() != 0)
                    {
                        ttl_org_amt += detail.org_amt.Value;
                        ttl_new_amt += detail.real_amt.Value;
                    }
                    if (detail.item_id.ToIntEx() == 0)//厨打1 厨打0
                    {
                        ttl_org_amt += detail.real_amt.Value;
                        ttl_new_amt += detail.real_amt.Value;
                    }
                }

                string title_sum_yingshou = "应收金额";
                // Amount due is the actual total.
                string print_sum_yingshou = (ttl_new_amt).TryMath().TrimZero();
                // Original and discount totals appear only for a positive discount on a sheet that
                // is not a return.
                if (ttl_org_amt - ttl_new_amt > decimal.Zero && master.sheet_type != "31")
                {
                    if (setupSet.setupPrintPageSet.IsPrintOrgAmount)
                    {
                        string title_sum_org = "原价金额";
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintItemOrgAmt))
                        {
                            title_sum_org = setupSet.setupPrintTitleSet.PrintItemOrgAmt;
                        }
                        sPrint.AppendFormat(title_sum_org + "：{0} \n", ttl_org_amt.TryMath().TrimZero());
                    }

                    if (setupSet.setupPrintPageSet.IsPrintYouHuiPrice)
                    {
                        string title_sum_youhui = "优惠金额";
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintItemYHAmt))
                        {
                            title_sum_youhui = setupSet.setupPrintTitleSet.PrintItemYHAmt;
                        }
                        sPrint.AppendFormat(title_sum_youhui + "：{0} \n", (ttl_org_amt - ttl_new_amt).TryMath().TrimZero());
                    }
                }

                string title_sum_realsale = "实收金额";
                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintRealAmt))
                {
                    title_sum_realsale = setupSet.setupPrintTitleSet.PrintRealAmt;
                }
                // Received amount equals master.pay_amt less cTotalAmt, 50 - 5 giving 45.
                string print_sum_realsale = (master.pay_amt.Value - cTotalAmt).TryMath().TrimZero();//实收金额-换购总金额

                if (setupSet.setupPrintPageSet.IsPrintSumQty)
                {
                    string title_sum_totalqty = "总数量";
                    if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintSumQty))
                    {
                        title_sum_totalqty = setupSet.setupPrintTitleSet.PrintSumQty;
                    }
                    // Distinct-item count, with the total quantity on the same line when
                    // IsPrintSumQty is on.
                    sPrint.AppendFormat("{0}：{1}  {2}：{3}\n", title_sum_qty, items, title_sum_totalqty, TotalQty.FormatQty().TrimZero());
                }
                else
                {
                    sPrint.AppendFormat("{0}：{1}\n", title_sum_qty, items);
                }
                sPrint.AppendFormat("{0}：{1}\n{2}：{3}\n", title_sum_yingshou, print_sum_yingshou, title_sum_realsale, print_sum_realsale);

                // Rounding total, declared outside the flag check but only filled and printed
                // inside it.
                decimal ttl_mamount = 0;
                if (setupSet.setupPrintPageSet.IsPrintRoundAmt)
                {
                    //抹零和抹分计算
                    ttl_mamount = pays.Where(p => p.pay_type == "04" || p.pay_type == "05").Sum(p => p.pay_amt.Value);
                    if (ttl_mamount != decimal.Zero)
                    {
                        string title_sum_moling = "抹零金额";
                        if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintItemMLAmt))
                        {
                            title_sum_moling = setupSet.setupPrintTitleSet.PrintItemMLAmt;
                        }
                        sPrint.AppendFormat(title_sum_moling + "：{0} \n", ttl_mamount.TryMath().TrimZero());
                    }
                }

                // Payment groups with nonzero totals; only types "00", "01" and "02" produce
                // lines.
                foreach (var pay in payGroup)
                {
                    if (pay.total != null && pay.total != 0)
                    {
                        // Payment and free lines show the group total minus cTotalAmt; the change
                        // line shows the total as it is.
                        string pay_money = (pay.total.Value - cTotalAmt).TryMath().TrimZero();
                        switch (pay.Key.pay_type)
                        {
                            case "00"://找零
                                string title_chang = "找零";
                                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintChange))
                                {
                                    title_chang = setupSet.setupPrintTitleSet.PrintChange;
                                }
                                sPrint.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(pay.Key.pay_way), title_chang, (pay.total.Value).TryMath().TrimZero());
                                break;
                            case "01"://付款
                                string title_dubit = "付款";
                                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintPay))
                                {
                                    title_dubit = setupSet.setupPrintTitleSet.PrintPay;
                                }
                                sPrint.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(pay.Key.pay_way), title_dubit, pay_money);
                                // Card payments ("300") add the masked card number from
                                // GetBankCard.
                                if (pay.Key.pay_way == "300")
                                {
                                    string title_pay_card = "银行卡号";
                                    if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintBankCard))
                                    {
                                        title_pay_card = setupSet.setupPrintTitleSet.PrintBankCard;
                                    }
                                    sPrint.AppendFormat("{0}：{1}\n", title_pay_card, GetBankCard(pays));
                                }
                                else if (pay.Key.pay_way == "502")
                                {
                                    // "502" payments add the first "502" payment's memo when
                                    // IsPrintPayNo is on.
                                    if (setupSet.setupPrintPageSet.IsPrintPayNo)
                                    {
                                        string title_pay_way = StringOp.TryUse("支付单号", setupSet.setupPrintTitleSet.PrintPayNo);
                                        string vpayOrderNo = GetVPayOrderNo(pays);
                                        #region 支付单号打印,否在交易单号不成一行？
                                        // A break goes after the last "交易单号" label, or after "退货"
                                        // in place of its comma.
                                        if (vpayOrderNo.Contains("交易单号"))
                                        {
                                            int index = vpayOrderNo.LastIndexOf("交易单号");
                                            vpayOrderNo = vpayOrderNo.Insert(index + 4, "\n");
                                        }
                                        else if (vpayOrderNo.Contains("退货,"))
                                        {
                                            vpayOrderNo = vpayOrderNo.Replace("退货,", "退货\n");
                                        }
                                        #endregion
                                        sPrint.AppendFormat("{0}：{1}\n", title_pay_way, vpayOrderNo);
                                    }
                                }
                                else if (pay.Key.pay_way == "200")
                                {
                                    // For pay_way "200", the amount is listed again per member
                                    // card. Each card line shows that card's own total.
                                    var pay1Group = (from c in pays
                                                     where c.pay_way == "200" && c.pay_type == "01"
                                                     group c by new { c.card_no }
                                                         into b
                                                     select
                                                         new { b.Key, total = b.Sum(p => p.pay_amt) }).ToList();//会员支付  按会员卡号进行汇总
                                    foreach (var pay1 in pay1Group)
                                    {
                                        if (pay1.total == null || pay1.total == 0)
                                        {
                                            continue;
                                        }
                                        string memid_cardno = string.Empty;
                                        // Masking: 4 to 7 characters keep three and star the rest;
                                        // longer keep three, add "****", resume at index 7; 1 to 3
                                        // keep one and add "**".
                                        if (!setupSet.setupPrintPageSet.IsPrintPartVipNo)
                                            memid_cardno = pay1.Key.card_no;
                                        else
                                        {
                                            var cardAllLen = pay1.Key.card_no.Length;//会出现3条会员号同时支付
                                            if (cardAllLen > 3 && cardAllLen <= 7)
                                            {
                                                memid_cardno = pay1.Key.card_no.Substring(0, 3);
                                                //向右补数字
                                                for (int i = 3; i < cardAllLen; i++)
                                                    memid_cardno += "*";
                                            }
                                            else if (cardAllLen > 7)
                                                memid_cardno = pay1.Key.card_no.Substring(0, 3) + "****" + pay1.Key.card_no.Substring(7, cardAllLen - 7);
                                            else if (cardAllLen >= 1)
                                                memid_cardno = pay1.Key.card_no.Substring(0, 1) + "**";
                                        }
                                        // One line per member card with its own summed amount.
                                        sPrint.AppendFormat("会员号({0})：{1}\n", memid_cardno, (pay1.total.Value).TryMath().TrimZero());
                                    }

                                }
                                break;
                            case "02":
                                string title_free = "免单";
                                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintFree))
                                {
                                    title_free = setupSet.setupPrintTitleSet.PrintFree;
                                }
                                // Free-of-charge lines with the amount less cTotalAmt.
                                sPrint.AppendFormat("{0}{1}：{2}\n", BizCommon.GetPos_PayWayName(pay.Key.pay_way), title_free, pay_money);
                                break;
                        }

                    }
                }

                string printdt = "打印时间";
                if (!string.IsNullOrWhiteSpace(setupSet.setupPrintTitleSet.PrintTime))
                {
                    printdt = setupSet.setupPrintTitleSet.PrintTime;
                }
                // Time the text was built, from DateTimeEx.GetNowLongDate.
                sPrint.AppendFormat(printdt + "：{0}\n", DateTimeEx.GetNowLongDate);
                #endregion

                #region 会员信息打印

                // Members to show: cards used in member payments, then vipInfo's number if not
                // already listed.
                List<string> memList = new List<string>();

                //支付会员卡
                var vipPay1Group = (from c in pays
                                    where c.pay_way == "200" && c.pay_type == "01"
                                    group c by new { c.card_no }
                                        into b
                                    select
                                        new { b.Key });//会员支付  按会员卡号进行汇总
                foreach (var pay1 in vipPay1Group)
                {
                    string memid_cardno = pay1.Key.card_no;
                    memList.Add(memid_cardno);
                }

                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && !memList.Contains(vipInfo.vip_no))
                {
                    //（如果输入是手机号码没有进行会员支付/已经会员支付的会员卡号 那么直接把会员号码添加到列表）
                    memList.Add(vipInfo.vip_no);
                }
                // Member block requires SysPara.VipNet and at least one member.
                if (SysPara.VipNet && memList != null && memList.Count > 0)
                {
                    foreach (string memno in memList)
                    {
                        //当前只需要直接支付过的会员信息即可
                        BizVipInfo bahvipinfoBLL = new BizVipInfo();
                        // Fresh lookup per member; no records means the member is skipped,
                        // otherwise the first record is used.
                        var result_vipinfo = bahvipinfoBLL.GetVipInfos(memno);
                        if (result_vipinfo == null || result_vipinfo.Count <= 0)
                        {
                            continue;//跳过
                        }
                        var viprcdmodel = result_vipinfo[0];
                        #region 打印会员卡号
                        // Member number, masked with the card rules when IsPrintPartVipNo is on.
                        if (setupSet.setupPrintPageSet.IsPrintVipCard)
                        {
                            if (!setupSet.setupPrintPageSet.IsPrintPartVipNo)
                                sPrint.AppendFormat("会员号：{0}\n", viprcdmodel.vip_no);
                            else
                            {
                                //卡号处理
                                var AllLen = viprcdmodel.vip_no.Length;
                                string memid = string.Empty;
                                if (AllLen > 3 && AllLen <= 7)
                                {
                                    memid = viprcdmodel.vip_no.Substring(0, 3);
                                    //向右补数字
                                    for (int i = 3; i < AllLen; i++)
                                        memid += "*";
                                }
                                else if (AllLen > 7)
                                    memid = viprcdmodel.vip_no.Substring(0, 3) + "****" + viprcdmodel.vip_no.Substring(7, AllLen - 7);
                                else if (AllLen >= 1)
                                    memid = viprcdmodel.vip_no.Substring(0, 1) + "**";
                                sPrint.AppendFormat("会员号：{0}\n", memid);
                            }

                        }
                        if (setupSet.setupPrintPageSet.IsPrintVipName)
                        {
                            // Partial names keep the first character and star the rest to full
                            // length; one-character or null names print unchanged.
                            if (viprcdmodel?.vip_name != null && viprcdmodel.vip_name.Length > 1 && setupSet.setupPrintPageSet.IsPrintPartVipName)
                                sPrint.AppendFormat("会员名称：{0}\n", viprcdmodel.vip_name.Substring(0, 1).PadRight(viprcdmodel.vip_name.Length, '*'));//向右补*号
                            else
                                sPrint.AppendFormat("会员名称：{0}\n", viprcdmodel?.vip_name);
                        }
                        // Points for this sale: sum of vip_integral over all details, only for
                        // vipInfo's member with is_integral "1".
                        if (setupSet.setupPrintPageSet.IsPrintThisVipIntegral && vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == memno && viprcdmodel.is_integral == "1")
                        {
                            decimal chengIntegral = 0;
                            if (details != null && details.Count > 0)
                            {
                                foreach (pos_detail itemD in details)
                                {
                                    chengIntegral = chengIntegral + itemD.vip_integral.ToDecimal();
                                }
                            }
                            sPrint.AppendFormat("会员本次积分：{0}\n", chengIntegral.ToStrForMat("0.00"));
                        }
                        // Points balance from the looked-up record when is_integral is "1".
                        if (setupSet.setupPrintPageSet.IsPrintVipIntegral && viprcdmodel.is_integral == "1")
                        {
                            sPrint.AppendFormat("会员积分余额：{0}\n", viprcdmodel.vip_integral.ToStrForMat("0.00"));
                        }
                        // Stored-value balance printed and logged once per call for members with
                        // is_spare "1".
                        if (setupSet.setupPrintPageSet.IsPrintVipStore && viprcdmodel.is_spare == "1")
                        {
                            sPrint.AppendFormat("会员储值余额：{0}\n", viprcdmodel.spare_amt.ToStrForMat("0.00"));
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = ((int)OperType.会员卡查询).ToStringEx(),
                                oper_id = SysPara.operId,
                                sheet_no = master.sheet_no,
                                oper_txt = "会员号：" + viprcdmodel.vip_no + ",消费后金额：" + viprcdmodel.spare_amt.ToStrForMat("0.00")
                            });
                        }
                        // Address for vipInfo's member, split into at most two lines when wider
                        // than PageWidth.
                        if (setupSet.setupPrintPageSet.IsPrintVipAddress && vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == memno && !string.IsNullOrWhiteSpace(vipInfo.vip_addr))
                        {
                            string tip = string.Format("会员地址：{0}", vipInfo.vip_addr);
                            int tipLen = Print.GetSubString(tip);
                            int pageW = setupSet.setupPrintPageSet.PageWidth;
                            if (tipLen > pageW)
                            {
                                string t1 = Print.GetSubString(tip, pageW);
                                sPrint.AppendFormat("{0}\n", t1);
                                string t2 = tip.Replace(t1, "");
                                sPrint.AppendFormat("{0}\n", t2);
                            }
                            else
                            {
                                sPrint.AppendFormat("{0}\n", tip);
                            }
                        }
                        // Phone for vipInfo's member: mobile first, vip_tel when the mobile is
                        // empty.
                        if (setupSet.setupPrintPageSet.IsPrintVipTel && vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no) && vipInfo.vip_no == memno && (!string.IsNullOrWhiteSpace(vipInfo.vip_mobile) || !string.IsNullOrWhiteSpace(vipInfo.vip_tel)))
                        {
                            string telephoneNo = string.IsNullOrEmpty(vipInfo.vip_mobile) ? vipInfo.vip_tel : vipInfo.vip_mobile;
                            string tip = string.Format("会员手机号码：{0}", telephoneNo);
                            // Masking as for cards; three characters or fewer leave an empty value
                            // after the label.
                            if (setupSet.setupPrintPageSet.IsPrintPartVipNo)
                            {
                                var cardAllLen = telephoneNo.Length;//会出现3条会员号同时支付
                                string memid_cardno = string.Empty;
                                if (cardAllLen > 3 && cardAllLen <= 7)
                                {
                                    memid_cardno = telephoneNo.Substring(0, 3);
                                    //向右补数字
                                    for (int i = 3; i < cardAllLen; i++)
                                        memid_cardno += "*";
                                }
                                else if (cardAllLen > 7)
                                    memid_cardno = telephoneNo.Substring(0, 3) + "****" + telephoneNo.Substring(7, cardAllLen - 7);
                                tip = string.Format("会员手机号码：{0}", memid_cardno);
                            }
                            int tipLen = Print.GetSubString(tip);
                            int pageW = setupSet.setupPrintPageSet.PageWidth;
                            if (tipLen > pageW)
                            {
                                string t1 = Print.GetSubString(tip, pageW);
                                sPrint.AppendFormat("{0}\n", t1);
                                string t2 = tip.Replace(t1, "");
                                sPrint.AppendFormat("{0}\n", t2);
                            }
                            else
                            {
                                sPrint.AppendFormat("{0}\n", tip);
                            }
                        }
                        #endregion
                    }
                }
                #endregion

                #region 如果是外卖单那么打印客户信息
                // Delivery block only for 配货 prints with a vipAddr.
                if (PrintType.配货 == printType)//外卖单  外卖订单号 备注单号
                {
                    if (vipAddr != null)
                    {
                        sPrint.AppendFormat("收货人：{0}\n", vipAddr.real_name);
                        sPrint.AppendFormat("电话号码：{0}\n", vipAddr.mobile);
                        // "是" prints the paid wording, anything else cash on delivery.
                        sPrint.AppendFormat("支付方式：{0}\n", vipAddr.isPay == "是" ? "已经付款" : "货到付款");
                        if (!string.IsNullOrWhiteSpace(vipAddr.vip_addr))
                        {
                            string tip = string.Format("收货地址：{0}", vipAddr.vip_addr);
                            int tipLen = Print.GetSubString(tip);
                            int pageW = setupSet.setupPrintPageSet.PageWidth;
                            if (tipLen > pageW)
                            {
                                string t1 = Print.GetSubString(tip, pageW);
                                sPrint.AppendFormat("{0}\n", t1);
                                string t2 = tip.Replace(t1, "");
                                sPrint.AppendFormat("{0}\n", t2);
                            }
                            else
                            {
                                sPrint.AppendFormat("{0}\n", tip);
                            }
                        }
                        else
                        {
                            // Empty delivery address prints its label alone.
                            sPrint.AppendFormat("收货地址：\n");
                        }

                        if (!string.IsNullOrWhiteSpace(vipAddr.posMemo))
                        {
                            string tip = string.Format("订单备注：{0}", vipAddr.posMemo);
                            int tipLen = Print.GetSubString(tip);
                            int pageW = setupSet.setupPrintPageSet.PageWidth;
                            if (tipLen > pageW)
                            {
                                string t1 = Print.GetSubString(tip, pageW);
                                sPrint.AppendFormat("{0}\n", t1);
                                string t2 = tip.Replace(t1, "");
                                sPrint.AppendFormat("{0}\n", t2);
                            }
                            else
                            {
                                sPrint.AppendFormat("{0}\n", tip);
                            }
                        }
                        else
                        {
                            // Missing order memo prints "无".
                            sPrint.AppendFormat("订单备注：无\n");
                        }
                    }
                }
                #endregion

                #region 备注打印处理
                if (!string.IsNullOrWhiteSpace(master.pos_memo) && setupSet.setupPrintPageSet.IsPrintRemark)//多行打印
                {
                    if (!string.IsNullOrWhiteSpace(master.pos_memo))
                    {
                        // Memo with six spaces added, cut into ceiling(width / PageWidth) chunks
                        // when wider than the page.
                        string tip = string.Format("单注：{0}      ", master.pos_memo);
                        int pageW = setupSet.setupPrintPageSet.PageWidth;
                        if (Print.GetSubString(tip) > setupSet.setupPrintPageSet.PageWidth)
                        {
                            int subL;
                            if (Print.GetSubString(tip) % setupSet.setupPrintPageSet.PageWidth == 0)
                            {
                                subL = Print.GetSubString(tip) / setupSet.setupPrintPageSet.PageWidth;
                            }
                            else
                            {
                                subL = Print.GetSubString(tip) / setupSet.setupPrintPageSet.PageWidth + 1;
                            }

                            for (int i = 0; i < subL; i++)
                            {
                                // The last chunk takes only what is left from its start (70 - 64 =
                                // 6 for width 70 and PageWidth 32); the others take the full page
                                // width.
                                if (pageW * (1 + i) > Print.GetSubString(tip))
                                {
                                    pageW = Print.GetSubString(tip) - pageW * i;
                                }
                                else
                                {
                                    pageW = setupSet.setupPrintPageSet.PageWidth;
                                }
                                var tContent = Print.GetSubString(tip, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                                // Blank chunks are dropped.
                                if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                                {
                                    sPrint.AppendFormat("{0}\n", tContent);
                                }
                            }
                        }
                        else
                        {
                            sPrint.AppendFormat("{0}\n", tip);
                        }
                    }
                }
                #endregion
                #region 打印底部处理
                // Footers in fixed order: "1002" to "1005", "PrintBottom5", "PrintBottom6", each
                // padded with six spaces and chunked like the memo.
                string footerIndex2 = BizSystem.GetBranchValue("1002");
                if (!string.IsNullOrWhiteSpace(footerIndex2))
                {
                    footerIndex2 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex2) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex2) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex2) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex2) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex2))
                            {
                                pageW = Print.GetSubString(footerIndex2) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex2, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex2);
                    }
                }
                // Footer "1003", same chunking.
                string footerIndex3 = BizSystem.GetBranchValue("1003");
                if (!string.IsNullOrWhiteSpace(footerIndex3))
                {
                    footerIndex3 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex3) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex3) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex3) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex3) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex3))
                            {
                                pageW = Print.GetSubString(footerIndex3) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex3, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex3);
                    }
                }
                // Footer "1004", same chunking.
                string footerIndex4 = BizSystem.GetBranchValue("1004");
                if (!string.IsNullOrWhiteSpace(footerIndex4))
                {
                    footerIndex4 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex4) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex4) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex4) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex4) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex4))
                            {
                                pageW = Print.GetSubString(footerIndex4) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex4, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex4);
                    }
                }
                // Footer "1005", same chunking.
                string footerIndex5 = BizSystem.GetBranchValue("1005");
                if (!string.IsNullOrWhiteSpace(footerIndex5))
                {
                    footerIndex5 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex5) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex5) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex5) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex5) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex5))
                            {
                                pageW = Print.GetSubString(footerIndex5) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex5, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex5);
                    }
                }
                // Footer "PrintBottom5", same chunking.
                string footerIndex6 = BizSystem.GetBranchValue("PrintBottom5");
                if (!string.IsNullOrWhiteSpace(footerIndex6))
                {
                    footerIndex6 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex6) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex6) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex6) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex6) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex6))
                            {
                                pageW = Print.GetSubString(footerIndex6) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex6, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex6);
                    }
                }
                // Footer "PrintBottom6", the last body content.
                string footerIndex7 = BizSystem.GetBranchValue("PrintBottom6");
                if (!string.IsNullOrWhiteSpace(footerIndex7))
                {
                    footerIndex7 += "      ";
                    int pageW = setupSet.setupPrintPageSet.PageWidth;
                    if (Print.GetSubString(footerIndex7) > setupSet.setupPrintPageSet.PageWidth)
                    {
                        int subL;
                        if (Print.GetSubString(footerIndex7) % setupSet.setupPrintPageSet.PageWidth == 0)
                        {
                            subL = Print.GetSubString(footerIndex7) / setupSet.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            subL = Print.GetSubString(footerIndex7) / setupSet.setupPrintPageSet.PageWidth + 1;
                        }

                        for (int i = 0; i < subL; i++)
                        {
                            if (pageW * (1 + i) > Print.GetSubString(footerIndex7))
                            {
                                pageW = Print.GetSubString(footerIndex7) - pageW * i;
                            }
                            else
                            {
                                pageW = setupSet.setupPrintPageSet.PageWidth;
                            }
                            var tContent = Print.GetSubString(footerIndex7, i * setupSet.setupPrintPageSet.PageWidth, pageW);
                            if (!string.IsNullOrEmpty(tContent) && tContent.Trim().Length > 0)
                            {
                                sPrint.AppendFormat("{0}\n", tContent);
                            }
                        }
                    }
                    else
                    {
                        sPrint.AppendFormat("{0}\n", footerIndex7);
                    }
                }
                #endregion
                // A copy count of zero or less is written back to the shared settings as 1.
                if (setupSet.setupPrintSet.PrintNum <= 0)//如果打印次数小于等于0则改成1
                    setupSet.setupPrintSet.PrintNum = 1;
                // The same title, body and image are sent once per copy; the result and errMsg
                // reflect the last call.
                for (int iPrintNum = 0; iPrintNum < setupSet.setupPrintSet.PrintNum; iPrintNum++)//打印次数
                {
                    isOk = Printer.Print(new PrintParam()
                    {
                        title = sTitle.ToStringEx(),
                        text = sPrint.ToStringEx(),
                        image = img
                    }, ref errMsg);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, their message returned in errMsg and the result set to
                // false.
                Log.Error(ex);
                errMsg = ex.Message;
                isOk = false;
            }
            return isOk;
        }

       

        /// <summary>
        /// Appends exchange-goods rows using the fixed widths from setupPrintPageSet (NameWidth,
        /// ColorWidth, CMWidth, PriceWidth, QtyWidth, SumMoneyWidth) rather than widths measured
        /// from the data. It writes nothing when cDetails is null or cTotalAmt is zero or less.
        /// sort is the first sequence number, and itemLen widens the price cell.
        /// </summary>
        private void PrintChangeGoodData(StringBuilder sPrint, int sort, int itemLen, List<pos_detail> cDetails = null, decimal cTotalAmt = 0)
        {
            if (cDetails == null || cTotalAmt <= 0)//如果为空那么不打印
                return;
            foreach (pos_detail detail in cDetails)
            {

                string name = detail.item_name;
                // The sequence number sits in a 2-wide text cell and increases per exchange line.
                sPrint.Append(Print.GetPrintText(sort.ToStringEx(), 2));
                // The "[换购]" prefix marks these rows apart from the sale's own lines.
                string itemName = "[换购]" + name;
                sPrint.Append(Print.GetPrintText(itemName, setupSet.setupPrintPageSet.NameWidth));
                if (setupSet.setupPrintPageSet.IsPrintColor)
                    sPrint.Append(Print.GetPrintText(detail.color_name.ToStringEx(), setupSet.setupPrintPageSet.ColorWidth));
                if (setupSet.setupPrintPageSet.IsPrintSize)
                    sPrint.Append(Print.GetPrintText(detail.cm_name.ToStringEx(), setupSet.setupPrintPageSet.CMWidth));
                // Both branches break the line after the name, color and size and put the price on
                // the next line. The price width is PriceWidth + itemLen, so the price is pushed
                // right past the name area.
                if (setupSet.setupPrintPageSet.IsPrintSize || setupSet.setupPrintPageSet.IsPrintColor)
                {
                    sPrint.Append("\n");
                    if (setupSet.setupPrintPageSet.IsPrintPrice)
                    {
                        // itemLen shrinks by 2 when units are printed and the sequence number is
                        // 1; since sort grows each pass, this happens at most once per call.
                        if (setupSet.setupPrintPageSet.IsPrintUnit && sort == 1)
                            itemLen -= 2;
                        sPrint.Append(Print.GetPrintNum((detail.real_prc.GetValueOrDefault()).FormatPrice().TrimZero(), setupSet.setupPrintPageSet.PriceWidth + itemLen));
                    }

                }
                else
                {
                    sPrint.Append("\n");
                    if (setupSet.setupPrintPageSet.IsPrintPrice)
                    {
                        if (setupSet.setupPrintPageSet.IsPrintUnit && sort == 1)
                            itemLen -= 2;
                        sPrint.Append(Print.GetPrintNum((detail.real_prc.GetValueOrDefault()).FormatPrice().TrimZero(), setupSet.setupPrintPageSet.PriceWidth + itemLen));
                    }
                }

                if (setupSet.setupPrintPageSet.IsPrintQty)
                {
                    // The quantity is printed as its absolute value, in QtyWidth - 2 columns.
                    sPrint.Append(Print.GetPrintNum(Math.Abs(detail.sub_qty.GetValueOrDefault()).FormatQty().TrimZero(), setupSet.setupPrintPageSet.QtyWidth - 2));
                }
                if (setupSet.setupPrintPageSet.IsPrintSumMoney)
                {
                    // Subtotal in SumMoneyWidth columns, with a null real_amt printed as 0.
                    sPrint.Append(Print.GetPrintNum((detail.real_amt.GetValueOrDefault()).TryMath().TrimZero(), setupSet.setupPrintPageSet.SumMoneyWidth));
                }
                sPrint.Append("\n");
                // Only the local copy advances; the caller's ss is not changed.
                sort = sort + 1;
            }
        }


        /// <summary>
        /// Takes the trade_no of the first "300" payment. Values longer than 6 characters keep the
        /// first 2 and last 4 with 8 stars between, so "6222021234567890" gives "62********7890".
        /// Shorter values are returned as they are, and no "300" payment gives an empty string.
        /// </summary>
        private string GetBankCard(List<pos_pay> pays)
        {
            string payinfo = string.Empty;
            foreach (pos_pay item in pays)
            {
                if (item.pay_way != "300")
                {
                    continue;
                }
                payinfo = item.trade_no;
                break;
            }
            if (!string.IsNullOrWhiteSpace(payinfo) && payinfo.Length > 6)
            {
                payinfo = payinfo.Substring(0, 2) + "********" + payinfo.Substring(payinfo.Length - 4, 4);
            }
            return payinfo;
        }

        /// <summary>
        /// Returns the pay_memo of the first "502" payment, or an empty string when there is none.
        /// </summary>
        private string GetVPayOrderNo(List<pos_pay> pays)
        {
            string payinfo = string.Empty;
            foreach (pos_pay item in pays)
            {
                if (item.pay_way != "502")
                {
                    continue;
                }
                payinfo = item.pay_memo;
                break;
            }
            return payinfo;
        }

        /// <summary>
        /// Header label for the name column. The barcode label is put in front first and the
        /// sub-number label in front of that, so with defaults and both flags on the label reads
        /// 货号/条码/品名, matching the row order of sub-number, barcode and name.
        /// </summary>
        private string GetNameTitle()
        {
            //品名打印设置
            string title = StringOp.TryUse("品名", setupSet.setupPrintTitleSet.PrintItemName);

            if (setupSet.setupPrintPageSet.IsPrintBarcode)
            {
                string title_barcode = StringOp.TryUse("条码", setupSet.setupPrintTitleSet.PrintItemBarcode);
                title = title_barcode + "/" + title;
            }

            if (setupSet.setupPrintPageSet.isPrintSubno)
            {
                string title_subno = StringOp.TryUse("货号", setupSet.setupPrintTitleSet.PrintItemSubno);
                title = title_subno + "/" + title;
            }
            return title;
        }
        /// <summary>
        /// Measures the name cell the way a row lays it out: sub-number, space, barcode cut to
        /// PrintBarcodeLen, space, then the name with any gift prefix. The result is trimmed so a
        /// missing leading part adds no space at the start, then measured with Print.GetSubString.
        /// </summary>
        private int GetItemNameLen(pos_detail detail)
        {
            string name = GetItemGiveName(detail);
            if (setupSet.setupPrintPageSet.IsPrintBarcode)
            {
                int iBarLen = setupSet.setupPrintPageSet.PrintBarcodeLen;
                string sInput = detail.input_bar;
                if (!string.IsNullOrEmpty(sInput))
                {
                    if (sInput.Length > iBarLen)
                    {
                        // Only the last PrintBarcodeLen characters count: "6901234567892" with
                        // PrintBarcodeLen 6 becomes "567892", as PrintBarcode prints it.
                        sInput = sInput.Substring(sInput.Length - iBarLen, iBarLen);
                    }
                }
                name = sInput + " " + name;
            }
            if (setupSet.setupPrintPageSet.isPrintSubno)
            {
                name = detail.item_subno + " " + name;
            }
            name = name.Trim();
            return Print.GetSubString(name);
        }

        /// <summary>
        /// 得到赠送的商品名称
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        private string GetItemGiveName(pos_detail detail)
        {
            // Lines whose real_amt is exactly zero get the gift label in brackets before the name.
            // The label is configurable, and a null real_amt leaves the name unchanged.
            string name = detail.item_name;
            if (detail.real_amt != null && detail.real_amt.Value == decimal.Zero)
            {
                string sGive = StringOp.TryUse("赠送", setupSet.setupPrintTitleSet.PrintGive);
                name = "[" + sGive + "]" + name;
            }
            return name;
        }

        /// <summary>
        /// Writes the sub-number in its own length plus a space, or nothing when the flag is off or
        /// the value is empty; GetSubNo returns the same length plus one for the layout arithmetic.
        /// </summary>
        private void PrintItemSubNo(StringBuilder sPrint, pos_detail detail)
        {
            if (!setupSet.setupPrintPageSet.isPrintSubno)
                return;
            if (string.IsNullOrEmpty(detail.item_subno))
                return;
            sPrint.Append(Print.GetPrintText(detail.item_subno, detail.item_subno.Length));
            sPrint.Append(" ");
        }

        /// <summary>
        /// Character count plus one for the trailing space, so "A12" gives 4; 0 when the flag is
        /// off or the value is empty. It counts characters, not measured print width.
        /// </summary>
        private int GetSubNo(pos_detail detail)
        {
            if (!setupSet.setupPrintPageSet.isPrintSubno)
                return 0;
            string sSubno = detail.item_subno;
            if (string.IsNullOrEmpty(sSubno))
                return 0;
            return sSubno.Length + 1;
        }

        /// <summary>
        /// Writes the barcode cut to its last PrintBarcodeLen characters, then a space; nothing
        /// when the flag is off or the barcode is empty.
        /// </summary>
        private void PrintBarcode(StringBuilder sPrint, string input_bar)
        {
            if (!setupSet.setupPrintPageSet.IsPrintBarcode)
            {
                return;
            }
            if (string.IsNullOrEmpty(input_bar))
            {
                return;
            }
            int iBarLen = setupSet.setupPrintPageSet.PrintBarcodeLen;
            if (input_bar.Length > iBarLen)
            {
                input_bar = input_bar.Substring(input_bar.Length - iBarLen, iBarLen);
            }
            sPrint.Append(Print.GetPrintText(input_bar, input_bar.Length));
            sPrint.Append(" ");
        }

        /// <summary>
        /// Same cutting as PrintBarcode, returning length plus one for the space; a 13-digit
        /// barcode with PrintBarcodeLen 6 gives 7.
        /// </summary>
        private int GetBarcodeLen(pos_detail detail)
        {
            if (!setupSet.setupPrintPageSet.IsPrintBarcode)
                return 0;
            int iBarLen = setupSet.setupPrintPageSet.PrintBarcodeLen;
            string sInput = detail.input_bar;
            if (string.IsNullOrEmpty(sInput))
                return 0;
            if (sInput.Length > iBarLen)
            {
                sInput = sInput.Substring(sInput.Length - iBarLen, iBarLen);
            }
            return sInput.Length + 1;
        }

        //打印数量
        private void PrintQty(StringBuilder sPrint, pos_detail detail, int iWidth)
        {
            // Quantity right-aligned in the given width after FormatQty and TrimZero; a null
            // quantity prints as 0.
            if (!setupSet.setupPrintPageSet.IsPrintQty)
                return;
            sPrint.Append(Print.GetPrintNum(detail.sub_qty.GetValueOrDefault().FormatQty().TrimZero(), iWidth));
        }

        //打印数量
        private void PrintQty(StringBuilder sPrint, pos_detail detail)
        {
            // Same quantity cell with the fixed width QtyWidth - 2.
            if (!setupSet.setupPrintPageSet.IsPrintQty)
                return;
            sPrint.Append(Print.GetPrintNum(detail.sub_qty.GetValueOrDefault().FormatQty().TrimZero(), setupSet.setupPrintPageSet.QtyWidth - 2));
        }

        /// <summary>
        /// A leading space and then the unit in iWidth columns; an empty unit still writes a blank
        /// cell so the subtotal stays in its column.
        /// </summary>
        private void PrintUnit(StringBuilder sPrint, pos_detail detail, int iWidth)
        {
            if (!setupSet.setupPrintPageSet.IsPrintUnit)
                return;
            sPrint.Append(" ");
            if (string.IsNullOrEmpty(detail.unit_no))
            {
                sPrint.Append(Print.GetPrintText(" ", iWidth));
            }
            else
            {
                sPrint.Append(Print.GetPrintText(detail.unit_no, iWidth));
            }
        }

        /// <summary>
        /// Fixed three-column unit cell with no leading space; nothing at all for a blank unit.
        /// </summary>
        private void PrintUnit(StringBuilder sPrint, pos_detail detail)
        {
            if (!setupSet.setupPrintPageSet.IsPrintUnit)
                return;
            if (string.IsNullOrWhiteSpace(detail.unit_no))
                return;
            sPrint.Append(Print.GetPrintText(detail.unit_no, 3));
        }

        /// <summary>
        /// Subtotal from real_amt via TryMath and TrimZero, right-aligned in iWidth; null prints as
        /// 0.
        /// </summary>
        private void PrintSumMoney(StringBuilder sPrint, pos_detail detail, int iWidth)
        {
            if (!setupSet.setupPrintPageSet.IsPrintSumMoney)
                return;
            sPrint.Append(Print.GetPrintNum(detail.real_amt.GetValueOrDefault().TryMath().TrimZero(), iWidth));
        }

        /// <summary>
        /// Same subtotal with the fixed SumMoneyWidth.
        /// </summary>
        private void PrintSumMoney(StringBuilder sPrint, pos_detail detail)
        {
            if (!setupSet.setupPrintPageSet.IsPrintSumMoney)
                return;
            sPrint.Append(Print.GetPrintNum(detail.real_amt.GetValueOrDefault().TryMath().TrimZero(), setupSet.setupPrintPageSet.SumMoneyWidth));
        }

        /// <summary>
        /// Static, so setupSet is reached without an instance and must itself be static. The price
        /// is real_prc through FormatPrice and TrimZero, right-aligned in iWidth.
        /// </summary>
        private static void PrintPrice(StringBuilder sPrint, pos_detail detail, int iWidth)
        {
            if (!setupSet.setupPrintPageSet.IsPrintPrice)
                return;
            string priceString = (detail.real_prc.GetValueOrDefault()).FormatPrice().TrimZero();
            sPrint.Append(Print.GetPrintNum(priceString, iWidth));
        }

        /// <summary>
        /// Same price cell with the fixed PriceWidth.
        /// </summary>
        private static void PrintPrice(StringBuilder sPrint, pos_detail detail)
        {
            if (!setupSet.setupPrintPageSet.IsPrintPrice)
                return;
            string priceString = (detail.real_prc.GetValueOrDefault()).FormatPrice().TrimZero();
            sPrint.Append(Print.GetPrintNum(priceString, setupSet.setupPrintPageSet.PriceWidth));
        }

        /// <summary>
        /// An empty size becomes one space so the cell is still padded to iWidth and later cells
        /// keep their columns.
        /// </summary>
        private void PrintClothSize(StringBuilder sPrint, pos_detail detail, int iWidth)
        {
            if (!setupSet.setupPrintPageSet.IsPrintSize)
                return;
            string sSize = detail.cm_name.ToStringEx();
            if (string.IsNullOrEmpty(sSize))
                sSize = " ";
            sPrint.Append(Print.GetPrintText(sSize, iWidth));
        }

        /// <summary>
        /// Same size cell with the fixed CMWidth.
        /// </summary>
        private void PrintClothSize(StringBuilder sPrint, pos_detail detail)
        {
            if (!setupSet.setupPrintPageSet.IsPrintSize)
                return;
            string sSize = detail.cm_name.ToStringEx();
            if (string.IsNullOrEmpty(sSize))
                sSize = " ";
            sPrint.Append(Print.GetPrintText(sSize, setupSet.setupPrintPageSet.CMWidth));
        }

        /// <summary>
        /// An empty color becomes one space and is padded to iWidth, keeping the columns aligned.
        /// </summary>
        private void PrintClothColor(StringBuilder sPrint, pos_detail detail, int iWidth)
        {
            if (!setupSet.setupPrintPageSet.IsPrintColor)
                return;
            string sColor = detail.color_name.ToStringEx();
            if (string.IsNullOrEmpty(sColor))
                sColor = " ";
            sPrint.Append(Print.GetPrintText(sColor, iWidth));
        }

        /// <summary>
        /// Same color cell with the fixed ColorWidth.
        /// </summary>
        private void PrintClothColor(StringBuilder sPrint, pos_detail detail)
        {
            if (!setupSet.setupPrintPageSet.IsPrintColor)
                return;
            string sColor = detail.color_name.ToStringEx();
            if (string.IsNullOrEmpty(sColor))
                sColor = " ";
            sPrint.Append(Print.GetPrintText(sColor, setupSet.setupPrintPageSet.ColorWidth));
        }

        /// <summary>
        /// With IsPrintNameFeedLine off, the name (with any gift prefix) is appended whole.
        /// Otherwise a name wider than NameWidth is cut into ceiling(width / NameWidth) chunks: the
        /// first ends with a line break, middle ones are prefixed by FillSpace and end with a
        /// break, and the last has no break so the following cells continue on its line.
        /// </summary>
        private void PrintItemName(StringBuilder sPrint, pos_detail detail)
        {
            string sItemName = GetItemGiveName(detail);
            // Never changes, so every FillSpace call below gets 0 and returns one space.
            int iRepCount = 0;
            if (setupSet.setupPrintPageSet.IsPrintNameFeedLine)
            {
                int itemNameLimit = setupSet.setupPrintPageSet.NameWidth;
                int itemNameLen = Print.GetSubString(sItemName);
                if (itemNameLen > itemNameLimit)
                {
                    int subL;
                    if (itemNameLen % itemNameLimit == 0)
                    {
                        subL = itemNameLen / itemNameLimit;
                    }
                    else
                    {
                        subL = itemNameLen / itemNameLimit + 1;
                    }
                    for (int i = 0; i < subL; i++)
                    {
                        // Last chunk: starts at i × NameWidth and asks for the remaining width
                        // plus one. With NameWidth 10 and a width of 25 there are 3 chunks, and
                        // the last starts at 20 asking for 6.
                        if (i + 1 == subL)
                        {
                            sPrint.AppendFormat(FillSpace(iRepCount) + "{0}", Print.GetSubString(sItemName, i * itemNameLimit, itemNameLen - i * itemNameLimit + 1));
                        }
                        else if (i == 0 && subL == 1)
                        {
                            sPrint.AppendFormat("{0}", Print.GetSubString(sItemName, i * itemNameLimit, itemNameLimit));
                        }
                        else if (i == 0)
                        {
                            // First chunk of a wrapped name, NameWidth wide, followed by a line
                            // break.
                            sPrint.AppendFormat("{0}\n", Print.GetSubString(sItemName, i * itemNameLimit, itemNameLimit));
                        }
                        else
                        {
                            // Middle chunks ask for NameWidth + 2: GetSubString leaves out the
                            // character that reaches the length, so a name of two-column
                            // characters gets exactly NameWidth columns.
                            sPrint.AppendFormat(FillSpace(iRepCount) + "{0}\n", Print.GetSubString(sItemName, i * itemNameLimit, itemNameLimit + 2));
                        }
                    }
                }
                else
                {
                    // A name that fits is written with one leading space from FillSpace(0).
                    sPrint.AppendFormat(FillSpace(iRepCount) + "{0}", sItemName);
                }
            }
            else
            {
                // Without name wrapping the name goes in whole; the callers' padding handles the
                // column.
                sPrint.Append(sItemName);
            }

        }

        /// <summary>
        /// Returns width spaces for a width of 1 or more, and a single space for 0 or less, since
        /// the string starts with one space and the loop adds width - 1 more: 3 gives three spaces,
        /// 0 gives one.
        /// </summary>
        private static string FillSpace(int width)
        {
            var space = " ";
            for (var j = 1; j < width; j++)
            {
                space += " ";
            }
            return space;
        }
        #endregion  

    }
}
