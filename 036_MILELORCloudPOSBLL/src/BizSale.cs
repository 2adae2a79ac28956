/*
 * Builds a sales receipt and sends it to the configured printer. PrintAutoData walks through
 * header lines, an optional two-row-per-item detail table, totals, payment lines, pending-order
 * figures and a closing time line. Each line is produced the same way: it is passed through
 * ToTraditionalChinese and then DrawItem, which receives the shared PrintItemModel list and the
 * nowX/totalY cursor by reference, so the order of the DrawItem calls is the order on paper.
 * SysPara print settings, the trade mode and the print type in StdPrintDataParam decide which
 * lines appear. Only after the whole layout is built does DrivePrint print the list, once per
 * configured copy; any exception is logged and returned through errMsg with a false result.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.Static;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 销售业务处理类
    /// </summary>
    public partial class BizSale
    {
        /// <summary>
        /// 自动打印
        /// </summary>
        /// <returns></returns>
        public bool PrintAutoData(StdPrintDataParam param, ref string errMsg)
        {
            // result is set to true only after every copy has been handed to DrivePrint; any
            // exception thrown on the way, in layout or in printing, lands in the catch block and
            // leaves it false.
            var result = false;
            try
            {
                // lst collects every laid-out entry. It is passed by ref into every DrawItem call
                // and is read only once, when DrivePrint is created at the end, so nothing reaches
                // the printer until the whole receipt has been laid out without an exception.
                var lst = new List<PrintItemModel>();
                PrintItemModel printItem = null;
                StringFormat printStringFormat = null;
                float totalParaFinish = 0;
                // The same printer name is used both to get the printable width just below and to
                // create DrivePrint at the end, so layout width and output device always refer to
                // the same configured printer.
                var strPrinter = SysPara.Instance.setupPrintSet.PrinterName;
                // g is passed to every DrawItem call and to PrinterHelper.SplitString and
                // SplitRow, so all text measuring shares this one Graphics object; it is disposed
                // only on the success path after printing.
                var g = Graphics.FromImage(bmp);

                // typeWidthF is the full printable width. Full-width lines such as titles, totals
                // and payment lines are drawn with it, and the four detail-table column widths are
                // all derived from it further down.
                var typeWidthF = PrinterHelper.AreaWidthF(strPrinter);
                // nowX is the horizontal start of the next cell and totalY the running vertical
                // position; both are shared by ref with DrawItem, and this method itself resets
                // nowX to 0 before each new row and adds fixed gaps to totalY between items.
                var nowX = 0f;
                var totalY = 0.0f; // 纵坐标累计值
                var headName = string.Empty;
                // Two fonts are used on the whole receipt: the larger bold font for centred title
                // lines and the smaller bold font for every other line. GetFontStyle receives both
                // by ref and may replace them, and the Dispose calls at the end release whichever
                // instances are held by then.
                var printFontBigest = new Font("宋体", 12, FontStyle.Bold); //加粗第一标题
                var printFontI = new Font("宋体", 8.8f, FontStyle.Bold); //加粗

                // 取得正确的打印字体
                GetFontStyle(ref printFontBigest, ref printFontI);

                // 取得最正确的字符集 震惊 某些地区不能显示特殊字体
                printStringFormat = StringFormat.GenericTypographic;
                // MeasureTrailingSpaces makes GDI+ include trailing blanks when measuring a
                // string, which GenericTypographic alone leaves out.
                printStringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                // 打印文本内容
                var head = string.Empty;
                var headFontSize = 0.0f;
                // The branch name line appears only when IsPrintSoftName is on and BizBranchInfo
                // returns a non-blank name for SysPara.BranchNo; otherwise the receipt starts with
                // the print-type title.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSoftName)
                {
                    var branchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                    if (!string.IsNullOrWhiteSpace(branchName))
                    {
                        head = branchName;
                        head = ToTraditionalChinese(head);
                        DrawItem(g, typeWidthF, head, printFontBigest, true, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                    }
                }
                // 线下加载格式设置
                head = "";
                // The second title depends on the print type: reprint, mall delivery note, mall
                // picking list and pending order each have their own text, and any other type gets
                // a title only when the sheet is of type "31".
                switch (param.Print_Type)
                {
                    case PrintType.Again:
                        head = StringOp.TryUse("重打小票", SysPara.Instance.setupPrintTitleSet.PrintAgain);
                        break;

                    case PrintType.PrintShopOrder:  //商城小票
                        head = "商城发货单";
                        break;

                    case PrintType.PrintShopOrderPack:   //商城拣货单
                        head = "商城拣货单";
                        break;

                    case PrintType.PendingOrder:   //挂单
                        head = "挂单凭证";
                        break;

                    default:
                        // The default case also covers an ordinary sale, which therefore prints no
                        // extra title line of its own.
                        if (param.Master.sheet_type == "31")
                        {
                            head = StringOp.TryUse("销售退货单", SysPara.Instance.setupPrintTitleSet.PrintReturn);
                        }
                        break;
                }
                // An empty head here means no title applies, so no DrawItem call is made and
                // totalY does not move.
                if (head != "")
                {
                    head = ToTraditionalChinese(head);
                    DrawItem(g, typeWidthF, head, printFontBigest, true, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                }
                // OTCLine trade reads one header text from BizSysParam under key 1009; every other
                // trade reads two header texts from BizSystem under keys 1001 and 1006 and may add
                // a flow-number line. Each is printed only when the stored value is not blank.
                if (SysPara.Trade == PosTrade.OTCLine)
                {
                    head = BizSysParam.GetValue(1009.ToStringEx());
                    if (!string.IsNullOrWhiteSpace(head))
                    {
                        head = ToTraditionalChinese(head);
                        DrawItem(g, typeWidthF, head, printFontBigest, true, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                    }
                }
                else
                {
                    head = BizSystem.GetValue("1001");
                    if (!string.IsNullOrWhiteSpace(head))
                    {
                        head = ToTraditionalChinese(head);
                        DrawItem(g, typeWidthF, head, printFontBigest, true, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                    }

                    head = BizSystem.GetValue("1006");
                    if (!string.IsNullOrWhiteSpace(head))
                    {
                        head = ToTraditionalChinese(head);
                        DrawItem(g, typeWidthF, head, printFontBigest, true, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                    }
                    // The flow-number line is printed only outside OTCLine trade and only when
                    // IsSaleOnlyPrintFlowNo is on.
                    if (SysPara.Instance.setupPrintPageSet.IsSaleOnlyPrintFlowNo)
                    {
                        var printHead = "流水号";
                        var sheetNoTwo = param.Master.sheet_no;
                        // Only the last PrintSheetNoSubNum characters of sheet_no are printed.
                        // With a length of 4, "XS0001234" prints as "1234"; a sheet number of
                        // exactly 4 characters passes the >= test and is printed whole, and a
                        // shorter one is printed as it is.
                        if (!string.IsNullOrEmpty(param.Master.sheet_no) && param.Master.sheet_no.Length >= SysPara.Instance.setupPrintPageSet.PrintSheetNoSubNum)
                        {
                            sheetNoTwo = param.Master.sheet_no.Substring(param.Master.sheet_no.Length - SysPara.Instance.setupPrintPageSet.PrintSheetNoSubNum, SysPara.Instance.setupPrintPageSet.PrintSheetNoSubNum);
                        }
                        head = ToTraditionalChinese(printHead + ":" + sheetNoTwo);
                        DrawItem(g, typeWidthF, head, printFontBigest, true, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                    }
                }
                // Restaurant-with-table trade adds up to two large centred lines, a desk number
                // and a pickup number, each only when its setting is on and the source value is
                // not blank.
                if (SysPara.Trade == PosTrade.RestaurantWithTable)
                {
                    if (!string.IsNullOrWhiteSpace(param.Master.desk_no) && SysPara.Instance.setupPrintPageSet.IsPrintDeskNo)
                    {
                        head = ToTraditionalChinese("餐牌号：" + param.Master.desk_no);
                        DrawItem(g, typeWidthF, head, printFontBigest, true, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                    }
                    if (!string.IsNullOrWhiteSpace(param.Master.sheet_no) && SysPara.Instance.setupPrintPageSet.IsPrintFlowNo)
                    {
                        var idLen = SysPara.Instance.setupPrintPageSet.PrintFlowIdLen;
                        // The pickup number is the tail of sheet_no of length PrintFlowIdLen. With
                        // idLen 3, "XS0001234" gives "234"; because the test is a strict >, a
                        // sheet number whose length equals idLen is printed whole.
                        var flowNo = (param.Master.sheet_no.Length > idLen) ? (param.Master.sheet_no.Substring(param.Master.sheet_no.Length - idLen, idLen)) : param.Master.sheet_no;
                        head = ToTraditionalChinese("取餐号：" + flowNo);
                        DrawItem(g, typeWidthF, head, printFontBigest, true, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                    }
                }

                // 打印员工和机号
                var idKey = StringOp.TryUse("工号", SysPara.Instance.setupPrintTitleSet.PrintOperId);
                var jhKey = StringOp.TryUse("机号", SysPara.Instance.setupPrintTitleSet.PrintJH);

                // Operator id and machine number share one left-aligned line in the smaller font,
                // and unlike most header lines this one is printed on every receipt regardless of
                // settings.
                head = ToTraditionalChinese(idKey + ":" + param.Master.oper_id + " " + jhKey + ":" + param.Master.jh_no);
                DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                // 打印店员
                var isHaveSaleMan = false;
                // If either must-input system setting holds "1", isHaveSaleMan becomes true. That
                // moves the salesperson from one header line to a separate line under each sold
                // item, so the header block below is skipped.
                var strItemNoAtMust = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                var strToItemAtMust = BizSystem.GetValue(SysIds.PosMustInputToItem);
                if (strItemNoAtMust == "1" || strToItemAtMust == "1")
                {
                    isHaveSaleMan = true;
                }

                if (!isHaveSaleMan)
                {
                    var saleMan = string.Empty;
                    // The header uses only the sale_man of the first detail row. With no detail
                    // rows saleMan stays empty and no salesperson line is printed.
                    if (param.ListDetail?.Count > 0) saleMan = param.ListDetail[0].sale_man;
                    if (!string.IsNullOrWhiteSpace(saleMan) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                    {
                        var saleKey = StringOp.TryUse("营业员", SysPara.Instance.setupPrintTitleSet.PrintSaleMan);
                        head = ToTraditionalChinese(saleKey + ":" + BizSysOper.GetSaleManName(saleMan));
                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                    }
                }
                // When IsPrintSheetNo is true, the sheet number (or the mall order and sale
                // numbers) is printed here. When it is false, only a pending order prints its
                // number in this block.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSheetNo)
                {
                    if (PrintType.PrintShopOrder == param.Print_Type)
                    {
                        head = ToTraditionalChinese("商城单号:" + param.Master.org_sheet);
                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                        head = ToTraditionalChinese("销售单号:" + param.Master.sheet_no);
                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                    }
                    else
                    {
                        headName = StringOp.TryUse("单号", SysPara.Instance.setupPrintTitleSet.PrintSheetNo);
                        // A pending order always uses the fixed pending-order label here instead
                        // of the configured sheet-number title.
                        head = (param.IsPendingOrder ? "挂单单号" : headName) + ":" + param.Master.sheet_no;
                        head = ToTraditionalChinese(head);
                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                    }
                }
                else
                {
                    if (param.IsPendingOrder)
                    {
                        head = ToTraditionalChinese("挂单单号:" + param.Master.sheet_no);
                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                    }
                }

                // 打印总计
                var itemCount = 0;
                var totalQty = 0m;
                if (param.ListDetail?.Count > 0)
                {
                    // When giveaways are hidden, rows are grouped by item and amount, and groups
                    // whose amount is zero are not counted. Rows A at 10, A at 10 and B at 0 give
                    // groups (A,10) and (B,0), so itemCount is 1; the same item sold at two
                    // different amounts counts twice.
                    if (true != SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods)
                    {
                        var query2 = from c in param.ListDetail
                                     group c by new { c.item_id, c.real_amt } into b
                                     select new { b.Key.item_id, b.Key.real_amt };
                        foreach (var item in query2)
                        {
                            if ((true != SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods) && (item.real_amt == 0))
                            {
                                continue;
                            }

                            itemCount++;
                        }
                    }
                    else
                    {
                        // When giveaways are printed, itemCount is the number of distinct item_id
                        // values. The rows A at 10, A at 10 and B at 0 then count as 2.
                        var query2 = from c in param.ListDetail
                                     group c by new { c.item_id } into b
                                     select new { b.Key };
                        foreach (var item in query2)
                        {
                            itemCount++;
                        }
                    }
                }

                // 输出小票内容
                var no = 1; //序号
                // The detail table is printed only when all nine column flags are on. If any one
                // is off, the whole item section is skipped: no item rows, no per-item discount or
                // salesperson lines, no exchange items, and totalQty stays 0, while the totals
                // block still prints itemCount.
                if ((true == SysPara.Instance.setupPrintPageSet.IsPrintname) &&
                   (true == SysPara.Instance.setupPrintPageSet.isPrintSubno) &&
                   (true == SysPara.Instance.setupPrintPageSet.IsPrintBarcode) &&
                   (true == SysPara.Instance.setupPrintPageSet.IsPrintColor) &&
                   (true == SysPara.Instance.setupPrintPageSet.IsPrintSize) &&
                   (true == SysPara.Instance.setupPrintPageSet.IsPrintPrice) &&
                   (true == SysPara.Instance.setupPrintPageSet.IsPrintQty) &&
                   (true == SysPara.Instance.setupPrintPageSet.IsPrintUnit) &&
                   (true == SysPara.Instance.setupPrintPageSet.IsPrintSumMoney))
                {
                    // (6列）品名一行
                    head = StringOp.TryUse("品名", SysPara.Instance.setupPrintTitleSet.PrintItemName);
                    head = ToTraditionalChinese(head);
                    DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                    // The four column widths always add up to typeWidthF. With a width of 180:
                    // defWidth1 = 60, defWidth2 = (180 − 60) / 2 = 60, defWidth3 = 60 × 2 / 3 = 40
                    // and defWidth4 = 180 − 60 − 60 − 40 = 20.
                    var defWidth1 = typeWidthF / 3; //打印区域为第一行1/3
                    var defWidth2 = (typeWidthF - defWidth1) / 2; //打印区域为第一行2/((3-1)/2)
                    var defWidth3 = defWidth2 * 2 / 3;
                    var defWidth4 = typeWidthF - defWidth1 - defWidth2 - defWidth3;

                    // 第一行
                    head = StringOp.TryUse("条码", SysPara.Instance.setupPrintTitleSet.PrintItemBarcode);
                    head = ToTraditionalChinese(head);
                    // Cells are placed left to right as defWidth1, defWidth3, defWidth4 and then
                    // defWidth2, so with a width of 180 they start at x = 0, 60, 100 and 120 and
                    // the last one ends at 180. nowX is set by this method before each cell.
                    DrawItem(g, defWidth1, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                    head = StringOp.TryUse("颜色", SysPara.Instance.setupPrintTitleSet.PrintItemColor);
                    nowX = defWidth1; //输出内容水平方向，要根据宽度核定
                    head = ToTraditionalChinese(head);
                    DrawItem(g, defWidth3, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                    head = StringOp.TryUse("数量", SysPara.Instance.setupPrintTitleSet.PrintItemQty);
                    nowX += defWidth3; //输出内容水平方向，要根据宽度核定
                    head = ToTraditionalChinese(head);
                    DrawItem(g, defWidth4, head, printFontI, false, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                    head = StringOp.TryUse("单价", SysPara.Instance.setupPrintTitleSet.PrintItemPrc);
                    nowX += defWidth4; //输出内容水平方向，要根据宽度核定
                    head = ToTraditionalChinese(head);
                    // Only the last cell of a row passes true to DrawItem, while the earlier cells
                    // pass false; the same pattern holds for every two-row block in this table.
                    DrawItem(g, defWidth2, head, printFontI, true, ContentAlignment.TopRight, ref lst, ref nowX, ref totalY);

                    // 第二行
                    nowX = 0;
                    head = StringOp.TryUse("货号", SysPara.Instance.setupPrintTitleSet.PrintItemSubno);
                    head = ToTraditionalChinese(head);
                    DrawItem(g, defWidth1, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                    head = StringOp.TryUse("尺码", SysPara.Instance.setupPrintTitleSet.PrintItemCm);
                    nowX = defWidth1; //输出内容水平方向，要根据宽度核定
                    head = ToTraditionalChinese(head);
                    DrawItem(g, defWidth3, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                    head = StringOp.TryUse("单位", SysPara.Instance.setupPrintTitleSet.PrintItemUnit);
                    nowX = nowX + defWidth3; //输出内容水平方向，要根据宽度核定
                    head = ToTraditionalChinese(head);
                    DrawItem(g, defWidth4, head, printFontI, false, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                    head = StringOp.TryUse("小计", SysPara.Instance.setupPrintTitleSet.PrintItemAmt);
                    nowX += defWidth4; //输出内容水平方向，要根据宽度核定
                    head = ToTraditionalChinese(head);
                    DrawItem(g, defWidth2, head, printFontI, true, ContentAlignment.TopRight, ref lst, ref nowX, ref totalY);

                    // 单据明细账分割线
                    nowX = 0;
                    // SplitString receives the "=" character, the font and the full width, and its
                    // result is drawn as a full-width divider line between the column headers and
                    // the items.
                    var strTotalLine = PrinterHelper.SplitString(g, printFontI, "=", typeWidthF);
                    DrawItem(g, typeWidthF, strTotalLine, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                    if (SysPara.Instance.setupPrintPageSet.IsPrintGoodGroup)
                    {
                        // Items are grouped by the first two characters of cls_no. LINQ GroupBy
                        // keeps groups in the order their keys first appear, so categories print
                        // in the order of the first item seen for each one, not sorted.
                        var query = param.ListDetail.GroupBy(p => p.cls_no.Substring(0, 2));

                        if (query != null)
                        {
                            if (query.Count() > 0)
                            {
                                foreach (var gItem in query)
                                {
                                    // If no category row is found, the category code is printed
                                    // as the group title.
                                    head = gItem.Key;
                                    // One DalItemCls lookup is made per category group, and the
                                    // category name is taken from the cls_name column of the first
                                    // returned row.
                                    var clsInfo = new DalItemCls().GetClsInfo(gItem.Key.Substring(0, 2));
                                    if (clsInfo != null)
                                    {
                                        if ((clsInfo.Rows != null) && (clsInfo.Rows.Count > 0))
                                        {
                                            head = clsInfo.Rows[0]["cls_name"].ToStringEx();
                                        }
                                    }
                                    head = ToTraditionalChinese(head);
                                    DrawItem(g, typeWidthF, head, printFontI, true,
                                        ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                                    foreach (var dr in gItem)
                                    {
                                        // Zero-amount lines are skipped unless IsPrintGiveGoods is
                                        // on. A skipped line adds nothing to totalQty and does not
                                        // use up a line number.
                                        if ((true != SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods) &&
                                            (dr.real_amt == 0))
                                        {
                                            continue;
                                        }
                                        // totalQty adds sub_qty for every printed row, giveaways
                                        // included when they are printed, so it can differ from
                                        // itemCount, which counts distinct items.
                                        totalQty += dr.sub_qty.ToDecimal();
                                        // The item title line reads like "3、[gift
                                        // label]name(size)". The gift tag appears only when
                                        // real_amt is exactly zero, and the size is added only
                                        // when IsPrintItemSize is on and item_size is not blank.
                                        head = no + "、";
                                        if (dr.real_amt == decimal.Zero)
                                        {
                                            head += "[" + StringOp.TryUse("赠送", SysPara.Instance.setupPrintTitleSet.PrintGive) + "]";
                                        }
                                        head += StringOp.TryUse(dr.item_name, dr.tmpitem_name);
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && dr.item_size.ToStringEx(true) != "")
                                        {
                                            head += "(" + dr.item_size.ToStringEx(true) + ")";
                                        }
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                                        // 第一行                                        
                                        // 最前面显示站内码
                                        var printBarcodeLen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;//截取类型长度                                        
                                        // input_bar on the detail row itself is shortened to its
                                        // last PrintBarcodeLen characters, so the row in
                                        // param.ListDetail keeps the shortened value after this
                                        // method returns.
                                        if (dr.input_bar.Length > printBarcodeLen)
                                            dr.input_bar = dr.input_bar.Substring(dr.input_bar.Length - printBarcodeLen, printBarcodeLen);//自动截取后几位条码
                                        // item_barcode is used by default. With
                                        // IsPrintInputBarCode on, the scanned input_bar is used
                                        // instead unless it is blank. Either way only the last
                                        // PrintBarcodeLen characters are kept, so with a length of
                                        // 6, "6901234567890" prints as "567890".
                                        head = dr.item_barcode;
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintInputBarCode)
                                            head = dr.input_bar.ToStringEx(true) != "" ? dr.input_bar : dr.item_barcode;
                                        if (!string.IsNullOrWhiteSpace(head))
                                            if (head?.Length > printBarcodeLen)
                                                head = head.Substring(head.Length - printBarcodeLen, printBarcodeLen);//自动截取后几位条码
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, defWidth1, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                        head = dr.color_name.ToStringEx(false);
                                        nowX = defWidth1; //输出内容水平方向，要根据宽度核定
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, defWidth3, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                        // The quantity cell shows sub_qty formatted by
                                        // BizCommon.FormatQty and then passed through TrimZero,
                                        // and it is centred in the narrow defWidth4 column.
                                        head = BizCommon.TrimZero(BizCommon.FormatQty(dr.sub_qty.Value));
                                        nowX = nowX + defWidth3; //输出内容水平方向，要根据宽度核定
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, defWidth4, head, printFontI, false, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                                        // The price cell on the first row shows the actual unit
                                        // price real_prc, right-aligned in the widest column; the
                                        // original price appears only on its own line further
                                        // down.
                                        head = BizCommon.FormatPrice(dr.real_prc.Value);
                                        nowX += defWidth4; //输出内容水平方向，要根据宽度核定
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, defWidth2, head, printFontI, true, ContentAlignment.TopRight, ref lst, ref nowX, ref totalY);

                                        // 第二行
                                        nowX = 0;
                                        // When item_subno is blank the first cell of the second
                                        // row is drawn as a single space, so every cell of the row
                                        // still gets a DrawItem call.
                                        head = " ";
                                        if (dr.item_subno.ToStringEx(true) != "")
                                        {
                                            head = dr.item_subno.ToStringEx(true);
                                        }
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, defWidth1, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                        head = dr.cm_name.ToStringEx(true);
                                        nowX = defWidth1; //输出内容水平方向，要根据宽度核定
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, defWidth3, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                        head = " ";
                                        if (dr.unit_no.ToStringEx(true) != "")
                                        {
                                            head = dr.unit_no.ToStringEx(true);
                                        }
                                        nowX = nowX + defWidth3; //输出内容水平方向，要根据宽度核定
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, defWidth4, head, printFontI, false, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                                        // The line amount in the last cell is real_amt run through
                                        // UtilityHandler.TryMath.
                                        head = UtilityHandler.TryMath(dr.real_amt.Value);
                                        nowX += defWidth4; //输出内容水平方向，要根据宽度核定
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, defWidth2, head, printFontI, true, ContentAlignment.TopRight, ref lst, ref nowX, ref totalY);
                                        nowX = 0;

                                        // A remark line is printed only when IsPrintDPRemark is
                                        // on, the row's isDPRemard flag is set and sale_memo is
                                        // not blank.
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintDPRemark && dr.isDPRemard && dr.sale_memo.ToStringEx(true) != "")
                                        {
                                            head = "备注：" + dr.sale_memo.ToStringEx(true);
                                            head = ToTraditionalChinese(head);
                                            DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                            nowX = 0;
                                        }
                                        // Discount detail lines appear only when the original
                                        // price is above the actual price. Then the next test also
                                        // requires at least one of the three discount-related
                                        // settings, a nonzero original price and sheet_type "11".
                                        if (dr.org_prc.ToDecimal() > dr.real_prc.ToDecimal())
                                        {
                                            // The nonzero org_prc condition also keeps the
                                            // real_prc / org_prc division used for discount rates
                                            // from dividing by zero.
                                            if ((SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice || (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate || SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate)) && dr.org_prc.ToDecimal() != decimal.Zero && param.Master.sheet_type == "11")
                                            {
                                                if (SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice)
                                                {
                                                    var printHead = StringOp.TryUse("原价", SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc);
                                                    head = printHead + "：" + BizCommon.FormatPrice(dr.org_prc.Value);
                                                    head = ToTraditionalChinese(head);
                                                    DrawItem(g, typeWidthF, head, printFontI, true,
                                                        ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                    nowX = 0;
                                                }


                                                // spec_sheet is trimmed and a null becomes "", so a
                                                // blank promotion reference falls through to the
                                                // ordinary rate or allowance lines below.
                                                var strspec = string.IsNullOrEmpty(dr.spec_sheet) ? "" : dr.spec_sheet.Trim();
                                                //读取是否促销单，如果是促销单读取折扣率
                                                if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && strspec != "")
                                                {
                                                    // When the row carries a promotion sheet and
                                                    // SpecresultDiscountRate is on, the printed rate
                                                    // comes from BizPrice.GetposSpec: a zkrate of 0.85
                                                    // gives 85 before formatting and is printed with a
                                                    // trailing %. If that promotion is not rate-based,
                                                    // the code falls back to the computed rate or to the
                                                    // allowance amount.
                                                    var ztdr = BizPrice.GetposSpec(strspec);
                                                    if (ztdr.iszk)
                                                    {
                                                        headName = StringOp.TryUse("促销折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                        head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice(ztdr.zkrate * 100)) + "%";
                                                        head = ToTraditionalChinese(head);
                                                        DrawItem(g, typeWidthF, head, printFontI, true,
                                                            ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                        nowX = 0;
                                                    }
                                                    else  //不是促销单，读取有设置
                                                    {
                                                        if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                                        {
                                                            headName = StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                            // The computed rate is real price over original
                                                            // price. Original 100 and actual 80 give 80, printed
                                                            // as a percentage.
                                                            head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice(dr.real_prc.Value / dr.org_prc.Value * 100)) + "%";
                                                            head = ToTraditionalChinese(head);
                                                            DrawItem(g, typeWidthF, head, printFontI, true,
                                                                ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                            nowX = 0;
                                                        }
                                                        else
                                                        {
                                                            headName = StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                            // The allowance is the price difference times
                                                            // quantity. Original 100, actual 80 and quantity 2
                                                            // give (100 − 80) × 2 = 40.
                                                            head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice((dr.org_prc.Value - dr.real_prc.Value) * dr.sub_qty.Value));
                                                            head = ToTraditionalChinese(head);
                                                            DrawItem(g, typeWidthF, head, printFontI, true,
                                                                ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                            nowX = 0;
                                                        }
                                                    }

                                                }
                                                else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                                {
                                                    headName = StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                    head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice(dr.real_prc.Value / dr.org_prc.Value * 100)) + "%";
                                                    head = ToTraditionalChinese(head);
                                                    DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                    nowX = 0;
                                                }
                                                else
                                                {
                                                    // In MallNanning trade the allowance line depends on
                                                    // IsPrintItemZRAmt; when that is off, a line holding
                                                    // only a space is drawn, so the row still takes up
                                                    // one line.
                                                    if (SysPara.Trade == PosTrade.MallNanning)
                                                    {
                                                        if (SysPara.Instance.setupPrintPageSet.IsPrintItemZRAmt)
                                                        {
                                                            headName = StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                            head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice((dr.org_prc.Value - dr.real_prc.Value) * dr.sub_qty.Value));
                                                            head = ToTraditionalChinese(head);
                                                            DrawItem(g, typeWidthF, head, printFontI, true,
                                                                ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                            nowX = 0;
                                                        }
                                                        else
                                                        {
                                                            head = " ";
                                                            head = ToTraditionalChinese(head);
                                                            DrawItem(g, typeWidthF, head, printFontI, true,
                                                                ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                            nowX = 0;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        headName = StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                        head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice((dr.org_prc.Value - dr.real_prc.Value) * dr.sub_qty.Value));
                                                        head = ToTraditionalChinese(head);
                                                        DrawItem(g, typeWidthF, head, printFontI, true,
                                                            ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                        nowX = 0;
                                                    }

                                                }
                                            }
                                        }


                                        // With isHaveSaleMan set, each item row gets its own
                                        // salesperson line, built from that row's sale_man through
                                        // BizSysOper.GetSaleManName, instead of the single header
                                        // line.
                                        if (isHaveSaleMan)
                                        {
                                            var saleMan = dr.sale_man;
                                            if (!string.IsNullOrWhiteSpace(saleMan) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                                            {
                                                var saleKey = StringOp.TryUse("营业员", SysPara.Instance.setupPrintTitleSet.PrintSaleMan);
                                                head = saleKey + "：" + BizSysOper.GetSaleManName(saleMan);
                                                head = ToTraditionalChinese(head);
                                                DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                nowX = 0;
                                            }
                                        }
                                        // A fixed 10-unit gap follows each item, and only then
                                        // does the line number go up, so skipped giveaway rows do
                                        // not use up numbers.
                                        totalY += 10f;
                                        no++;
                                    }

                                }
                            }
                        }
                    }
                    else
                    {
                        // Without grouping, the item rows are printed straight from
                        // param.ListDetail in list order, using the same two-row layout, filters
                        // and discount rules as the grouped branch.
                        foreach (var dr in param.ListDetail)
                        {
                            if ((true != SysPara.Instance.setupPrintPageSet.IsPrintGiveGoods) &&
                                (dr.real_amt == 0))
                            {
                                continue;
                            }
                            totalQty += dr.sub_qty.ToDecimal();
                            head = no + "、";
                            if (dr.real_amt == decimal.Zero)
                            {
                                head += "[" + StringOp.TryUse("赠送", SysPara.Instance.setupPrintTitleSet.PrintGive) + "]";
                            }
                            head += StringOp.TryUse(dr.item_name, dr.tmpitem_name);
                            if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && dr.item_size.ToStringEx(true) != "")
                            {
                                head += "(" + dr.item_size.ToStringEx(true) + ")";
                            }
                            head = ToTraditionalChinese(head);
                            DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                            // 第一行                                        
                            // 最前面显示站内码
                            var printBarcodeLen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;//截取类型长度                                        
                            // As in the grouped branch, the detail row's input_bar is shortened in
                            // place, so its longer value is gone from param.ListDetail after
                            // printing.
                            if (dr.input_bar.Length > printBarcodeLen)
                                dr.input_bar = dr.input_bar.Substring(dr.input_bar.Length - printBarcodeLen, printBarcodeLen);//自动截取后几位条码
                            head = dr.item_barcode;
                            if (SysPara.Instance.setupPrintPageSet.IsPrintInputBarCode)
                                head = dr.input_bar.ToStringEx(true) != "" ? dr.input_bar : dr.item_barcode;
                            if (!string.IsNullOrWhiteSpace(head))
                                if (head?.Length > printBarcodeLen)
                                    head = head.Substring(head.Length - printBarcodeLen, printBarcodeLen);//自动截取后几位条码
                            head = ToTraditionalChinese(head);
                            DrawItem(g, defWidth1, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                            head = dr.color_name.ToStringEx(false);
                            nowX = defWidth1; //输出内容水平方向，要根据宽度核定
                            head = ToTraditionalChinese(head);
                            DrawItem(g, defWidth3, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                            head = BizCommon.TrimZero(BizCommon.FormatQty(dr.sub_qty.Value));
                            nowX = nowX + defWidth3; //输出内容水平方向，要根据宽度核定
                            head = ToTraditionalChinese(head);
                            DrawItem(g, defWidth4, head, printFontI, false, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                            head = BizCommon.FormatPrice(dr.real_prc.Value);
                            nowX += defWidth4; //输出内容水平方向，要根据宽度核定
                            head = ToTraditionalChinese(head);
                            DrawItem(g, defWidth2, head, printFontI, true, ContentAlignment.TopRight, ref lst, ref nowX, ref totalY);

                            // 第二行
                            nowX = 0;
                            head = " ";
                            if (dr.item_subno.ToStringEx(true) != "")
                            {
                                head = dr.item_subno.ToStringEx(true);
                            }
                            head = ToTraditionalChinese(head);
                            DrawItem(g, defWidth1, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                            head = dr.cm_name.ToStringEx(true);
                            nowX = defWidth1; //输出内容水平方向，要根据宽度核定
                            head = ToTraditionalChinese(head);
                            DrawItem(g, defWidth3, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                            head = " ";
                            if (dr.unit_no.ToStringEx(true) != "")
                            {
                                head = dr.unit_no.ToStringEx(true);
                            }
                            nowX = nowX + defWidth3; //输出内容水平方向，要根据宽度核定
                            head = ToTraditionalChinese(head);
                            DrawItem(g, defWidth4, head, printFontI, false, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                            head = UtilityHandler.TryMath(dr.real_amt.Value);
                            nowX += defWidth4; //输出内容水平方向，要根据宽度核定
                            head = ToTraditionalChinese(head);
                            DrawItem(g, defWidth2, head, printFontI, true, ContentAlignment.TopRight, ref lst, ref nowX, ref totalY);
                            nowX = 0;

                            if (SysPara.Instance.setupPrintPageSet.IsPrintDPRemark && dr.isDPRemard && dr.sale_memo.ToStringEx(true) != "")
                            {
                                head = "备注：" + dr.sale_memo.ToStringEx(true);
                                head = ToTraditionalChinese(head);
                                DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                nowX = 0;
                            }
                            // The discount lines use the same rules here: original price above
                            // actual price, at least one discount setting on, a nonzero original
                            // price and sheet_type "11".
                            if (dr.org_prc.ToDecimal() > dr.real_prc.ToDecimal())
                            {

                                if ((SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice || (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate || SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate)) && dr.org_prc.ToDecimal() != decimal.Zero && param.Master.sheet_type == "11")
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice)
                                    {
                                        var printHead = StringOp.TryUse("原价", SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc);
                                        head = printHead + "：" + BizCommon.FormatPrice(dr.org_prc.Value);
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, typeWidthF, head, printFontI, true,
                                            ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                        nowX = 0;
                                    }



                                    var strspec = string.IsNullOrEmpty(dr.spec_sheet) ? "" : dr.spec_sheet.Trim();
                                    //读取是否促销单，如果是促销单读取折扣率
                                    if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && strspec != "")
                                    {
                                        var ztdr = BizPrice.GetposSpec(strspec);
                                        if (ztdr.iszk)
                                        {
                                            headName = StringOp.TryUse("促销折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                            head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice(ztdr.zkrate * 100)) + "%";
                                            head = ToTraditionalChinese(head);
                                            DrawItem(g, typeWidthF, head, printFontI, true,
                                                ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                            nowX = 0;
                                        }
                                        else  //不是促销单，读取有设置
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                            {
                                                headName = StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                                head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice(dr.real_prc.Value / dr.org_prc.Value * 100)) + "%";
                                                head = ToTraditionalChinese(head);
                                                DrawItem(g, typeWidthF, head, printFontI, true,
                                                    ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                nowX = 0;
                                            }
                                            else
                                            {
                                                headName = StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice((dr.org_prc.Value - dr.real_prc.Value) * dr.sub_qty.Value));
                                                head = ToTraditionalChinese(head);
                                                DrawItem(g, typeWidthF, head, printFontI, true,
                                                    ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                nowX = 0;
                                            }
                                        }

                                    }
                                    else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                    {
                                        headName = StringOp.TryUse("折扣率", SysPara.Instance.setupPrintTitleSet.PrintDiscountRate);
                                        head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice(dr.real_prc.Value / dr.org_prc.Value * 100)) + "%";
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                        nowX = 0;
                                    }
                                    else
                                    {
                                        // Outside MallNanning trade the allowance line is always
                                        // printed in this final branch; inside it,
                                        // IsPrintItemZRAmt decides between the allowance and a
                                        // blank line.
                                        if (SysPara.Trade == PosTrade.MallNanning)
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintItemZRAmt)
                                            {
                                                headName = StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                                head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice((dr.org_prc.Value - dr.real_prc.Value) * dr.sub_qty.Value));
                                                head = ToTraditionalChinese(head);
                                                DrawItem(g, typeWidthF, head, printFontI, true,
                                                    ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                nowX = 0;
                                            }
                                            else
                                            {
                                                head = " ";
                                                head = ToTraditionalChinese(head);
                                                DrawItem(g, typeWidthF, head, printFontI, true,
                                                    ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                nowX = 0;
                                            }
                                        }
                                        else
                                        {
                                            headName = StringOp.TryUse("折让", SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc);
                                            head = headName + "：" + BizCommon.TrimZero(BizCommon.FormatPrice((dr.org_prc.Value - dr.real_prc.Value) * dr.sub_qty.Value));
                                            head = ToTraditionalChinese(head);
                                            DrawItem(g, typeWidthF, head, printFontI, true,
                                                ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                            nowX = 0;
                                        }

                                    }

                                }
                            }

                            if (isHaveSaleMan)
                            {
                                var saleMan = dr.sale_man;
                                if (!string.IsNullOrWhiteSpace(saleMan) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                                {
                                    var saleKey = StringOp.TryUse("营业员", SysPara.Instance.setupPrintTitleSet.PrintSaleMan);
                                    head = saleKey + "：" + BizSysOper.GetSaleManName(saleMan);
                                    head = ToTraditionalChinese(head);
                                    DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                    nowX = 0;
                                }
                            }
                            // Same 10-unit gap and number step as in the grouped loop, so both
                            // layouts space items equally.
                            totalY += 10f;
                            no++;
                        }

                        // Exchange items print only when there is an exchange amount above zero.
                        // Their numbering continues from the last sold item, because no is not
                        // reset before this loop.
                        if (param.ListChangeDetail?.Count > 0 && param.ChangeTotalAmt > decimal.Zero)
                        {
                            // Exchange items are printed only in the ungrouped layout, after a
                            // 10-unit gap. They skip the giveaway filter, discount lines and
                            // salesperson lines, and they are not added to totalQty.
                            totalY += 10f;
                            foreach (var dr in param.ListChangeDetail)
                            {
                                // Exchange titles read like "5 [换购]name", with no "、" after the
                                // number, which sets them apart from sold items.
                                head = no + " [换购]" + StringOp.TryUse(dr.item_name, dr.tmpitem_name);
                                head = ToTraditionalChinese(head);
                                DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                                var printBarcodeLen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;//截取类型长度                                        
                                // Exchange rows have their input_bar shortened in place too, using
                                // the same PrintBarcodeLen.
                                if (dr.input_bar.Length > printBarcodeLen)
                                    dr.input_bar = dr.input_bar.Substring(dr.input_bar.Length - printBarcodeLen, printBarcodeLen);//自动截取后几位条码
                                head = dr.item_barcode;
                                if (SysPara.Instance.setupPrintPageSet.IsPrintInputBarCode)
                                    head = dr.input_bar.ToStringEx(true) != "" ? dr.input_bar : dr.item_barcode;
                                if (!string.IsNullOrWhiteSpace(head))
                                    if (head?.Length > printBarcodeLen)
                                        head = head.Substring(head.Length - printBarcodeLen, printBarcodeLen);//自动截取后几位条码
                                head = ToTraditionalChinese(head);
                                DrawItem(g, defWidth1, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                head = dr.color_name.ToStringEx(false);
                                nowX = defWidth1; //输出内容水平方向，要根据宽度核定
                                head = ToTraditionalChinese(head);
                                DrawItem(g, defWidth3, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                head = BizCommon.TrimZero(BizCommon.FormatQty(dr.sub_qty.Value));
                                nowX = nowX + defWidth3; //输出内容水平方向，要根据宽度核定
                                head = ToTraditionalChinese(head);
                                DrawItem(g, defWidth4, head, printFontI, false, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                                head = BizCommon.FormatPrice(dr.real_prc.Value);
                                nowX += defWidth4; //输出内容水平方向，要根据宽度核定
                                head = ToTraditionalChinese(head);
                                DrawItem(g, defWidth2, head, printFontI, true, ContentAlignment.TopRight, ref lst, ref nowX, ref totalY);

                                // 第二行
                                nowX = 0;
                                head = " ";
                                if (dr.item_subno.ToStringEx(true) != "")
                                {
                                    head = dr.item_subno.ToStringEx(true);
                                }
                                head = ToTraditionalChinese(head);
                                DrawItem(g, defWidth1, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                head = dr.cm_name.ToStringEx(true);
                                nowX = defWidth1; //输出内容水平方向，要根据宽度核定
                                head = ToTraditionalChinese(head);
                                DrawItem(g, defWidth3, head, printFontI, false, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                head = " ";
                                if (dr.unit_no.ToStringEx(true) != "")
                                {
                                    head = dr.unit_no.ToStringEx(true);
                                }
                                nowX = nowX + defWidth3; //输出内容水平方向，要根据宽度核定
                                head = ToTraditionalChinese(head);
                                DrawItem(g, defWidth4, head, printFontI, false, ContentAlignment.TopCenter, ref lst, ref nowX, ref totalY);
                                head = UtilityHandler.TryMath(dr.real_amt.Value);
                                nowX += defWidth4; //输出内容水平方向，要根据宽度核定
                                head = ToTraditionalChinese(head);
                                DrawItem(g, defWidth2, head, printFontI, true, ContentAlignment.TopRight, ref lst, ref nowX, ref totalY);
                                nowX = 0;
                                // no still goes up after each exchange item, but no extra vertical
                                // gap is added between exchange items.
                                no++;
                            }
                        }

                    }
                }
                //+++ 打印支付方式 +++
                if (param.ListPay?.Count > 0)
                {
                    // Payments are grouped by pay_way, pay_type and vpay_type and their pay_amt
                    // values summed, so several payments of the same kind print as one line. The
                    // whole payment and totals block is printed only when ListPay has entries.
                    var query2 = from c in param.ListPay
                                 group c by new { c.pay_way, c.pay_type, c.vpay_type } into b
                                 select new { b.Key, total = b.Sum(p => p.pay_amt) };
                    if (query2 != null)
                    {
                        // 根据总计算线长
                        nowX = 0;
                        // The divider is built the same way as the detail-table divider, and nowX
                        // is reset first so it starts at the left margin.
                        var strTotalLine = PrinterHelper.SplitString(g, printFontI, "=", typeWidthF);
                        DrawItem(g, typeWidthF, strTotalLine, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                        if (param.ChangeTotalAmt > decimal.Zero)
                        {
                            // A positive ChangeTotalAmt adds the exchange amount line before the
                            // counts; the same amount is taken off the receivable and received
                            // figures below.
                            head = ToTraditionalChinese(string.Format("退换货人民币：{0}", param.ChangeTotalAmt));
                            DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                        }

                        // 输出总计
                        var headQty = StringOp.TryUse("品种数量", SysPara.Instance.setupPrintTitleSet.PrintTotalQty);

                        // With IsPrintSumQty on, the line shows the item count and the total
                        // quantity, for example "品种数量：3  总数量：5". Otherwise only the item count
                        // appears. The inner check repeats the outer one, so head is always set
                        // before it is drawn.
                        if (SysPara.Instance.setupPrintPageSet.IsPrintSumQty)
                        {
                            var headZJQty = StringOp.TryUse("总数量", SysPara.Instance.setupPrintTitleSet.PrintSumQty);

                            if (SysPara.Instance.setupPrintPageSet.IsPrintSumQty)
                                head = string.Format("{0}：{1}  {2}：{3}", headQty, itemCount, headZJQty, BizCommon.TrimZero(BizCommon.FormatQty(totalQty)));
                        }
                        else
                        {
                            head = string.Format("{0}：{1}", headQty, itemCount);
                        }
                        head = ToTraditionalChinese(head);
                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                        // The gross total uses org_amt for rows whose item_id converts to a
                        // nonzero int and real_amt for the others. Rows with org_amt 120 and 80
                        // and real_amt 100 and 50 give a gross of 200, a net of 150 and a discount
                        // of 50.
                        decimal printTotalPrice = param.ListDetail.Sum(p => ((p.item_id.ToIntEx() == 0) ? p.real_amt.Value : p.org_amt.Value));
                        decimal printRealPrice = param.ListDetail.Sum(p => p.real_amt.Value);

                        // Original-amount and discount-amount lines are printed only when the
                        // gross total is above the net total and the sheet is not of type "31".
                        // Each line also needs its own setting.
                        if ((printTotalPrice - printRealPrice > decimal.Zero) && param.Master.sheet_type != "31")
                        {


                            if (SysPara.Instance.setupPrintPageSet.IsPrintOrgAmount)
                            {
                                head = StringOp.TryUse("原价金额", SysPara.Instance.setupPrintTitleSet.PrintItemOrgAmt) + "：" + BizCommon.TrimZero(UtilityHandler.TryMath(printTotalPrice));
                                head = ToTraditionalChinese(head);
                                DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                            }
                            if (SysPara.Instance.setupPrintPageSet.IsPrintYouHuiPrice)
                            {
                                head = StringOp.TryUse("优惠金额", SysPara.Instance.setupPrintTitleSet.PrintItemYHAmt) + "：" + BizCommon.TrimZero(UtilityHandler.TryMath(printTotalPrice - printRealPrice));
                                head = ToTraditionalChinese(head);
                                DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                            }


                        }

                        if (SysPara.Instance.setupPrintPageSet.IsPrintRoundAmt)
                        {
                            // The rounding line sums payments whose pay_type is "04" or "05" and
                            // is printed only when IsPrintRoundAmt is on and the sum is not zero.
                            var printRountAmt = param.ListPay.Where(p => p.pay_type == "04" || p.pay_type == "05")
                    .Sum(p => p.pay_amt.Value);
                            if (printRountAmt != decimal.Zero)
                            {
                                head = StringOp.TryUse("抹零金额", SysPara.Instance.setupPrintTitleSet.PrintItemMLAmt) + "：" + BizCommon.TrimZero(UtilityHandler.TryMath(printRountAmt));
                                head = ToTraditionalChinese(head);
                                DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                            }
                        }

                        headName = "应收金额";
                        // The receivable amount is the net item total minus ChangeTotalAmt. Net
                        // 150 and exchange 30 print 120; this line is printed whenever there are
                        // payments.
                        head = headName + "：" + BizCommon.TrimZero(UtilityHandler.TryMath(printRealPrice - param.ChangeTotalAmt));
                        head = ToTraditionalChinese(head);
                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                        headName = StringOp.TryUse("实收金额", SysPara.Instance.setupPrintTitleSet.PrintRealAmt);
                        // The received amount is the master pay_amt, reduced by ChangeTotalAmt
                        // only when that is positive. pay_amt 150 and exchange 30 print 120.
                        if (param.ChangeTotalAmt > decimal.Zero)
                        {
                            head = headName + "：" + (param.Master.pay_amt.ToDecimal() - param.ChangeTotalAmt).ToStringAmtEx();
                            head = ToTraditionalChinese(head);
                            DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                        }
                        else
                        {
                            head = headName + "：" + param.Master.pay_amt.ToStringAmtEx();
                            head = ToTraditionalChinese(head);
                            DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                        }

                        // Each grouped payment whose total is neither null nor zero gets its lines
                        // here. Which lines depends on pay_type: "00", "01", "02" and "06" have
                        // branches, and every other type, including the rounding types, prints
                        // nothing in this loop.
                        foreach (var drPayRow in query2)
                        {
                            if (drPayRow.total != null && drPayRow.total != decimal.Zero)
                            {
                                switch (drPayRow.Key.pay_type)
                                {
                                    case "00":
                                        // The "00" branch prints the payment-way name, the change
                                        // label and the negated group total, so a group total of
                                        // −5 prints as 5.
                                        var ZLKey = StringOp.TryUse("找零", SysPara.Instance.setupPrintTitleSet.PrintChange);
                                        head = BizCommon.GetPos_PayWayName(drPayRow.Key.pay_way, drPayRow.Key.vpay_type) + ZLKey + "：" +
                                            BizCommon.TrimZero(UtilityHandler.TryMath(-drPayRow.total.Value));
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst,
                                            ref nowX, ref totalY);
                                        break;
                                    case "01":
                                        var SFKey = StringOp.TryUse("付款", SysPara.Instance.setupPrintTitleSet.PrintPay);
                                        // For pay_way "100" with a positive ChangeTotalAmt, the
                                        // printed amount is reduced by the exchange amount. A
                                        // group total of 200 and an exchange of 50 print 150.
                                        if (drPayRow.Key.pay_way == "100"
                                            && param.ChangeTotalAmt > decimal.Zero)
                                        {
                                            var actSfAmt = drPayRow.total.Value - param.ChangeTotalAmt;
                                            head = BizCommon.GetPos_PayWayName(drPayRow.Key.pay_way, drPayRow.Key.vpay_type) + SFKey + "：" + BizCommon.TrimZero(UtilityHandler.TryMath(actSfAmt));
                                            head = ToTraditionalChinese(head);
                                            DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst,
                                                ref nowX, ref totalY);
                                        }
                                        else
                                        {
                                            head = BizCommon.GetPos_PayWayName(drPayRow.Key.pay_way, drPayRow.Key.vpay_type) + SFKey + "：" + BizCommon.TrimZero(UtilityHandler.TryMath(drPayRow.total.Value));
                                            head = ToTraditionalChinese(head);
                                            DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst,
                                                ref nowX, ref totalY);
                                        }
                                        if (drPayRow.Key.pay_way == "300")
                                        {
                                            var bankKey = StringOp.TryUse("银行卡号", SysPara.Instance.setupPrintTitleSet.PrintBankCard);
                                            // GetBankCard receives the whole ListPay, not only
                                            // this group, to produce the card number shown under a
                                            // pay_way "300" line.
                                            head = bankKey + "：" + GetBankCard(param.ListPay);
                                            head = ToTraditionalChinese(head);
                                            DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                        }
                                        else if (drPayRow.Key.pay_way == "502")
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintPayNo)
                                            {
                                                var strPay = string.Empty;
                                                var printPayNoHead = StringOp.TryUse("支付单号", SysPara.Instance.setupPrintTitleSet.PrintPayNo);
                                                var strvPayOrderNotemp = GetVPayOrderNo(param.ListPay);
                                                // The payment order number line needs IsPrintPayNo
                                                // and a value from GetVPayOrderNo that contains the
                                                // trade-number label; without that label nothing is
                                                // printed for pay_way "502" under pay_type "01".
                                                if (!string.IsNullOrEmpty(strvPayOrderNotemp) && strvPayOrderNotemp.Contains("交易单号"))
                                                {
                                                    // When PrinterName is blank, both of the first two
                                                    // branches do the same thing: insert a line break
                                                    // right after the last four-character trade-number
                                                    // label. "…交易单号12345" becomes "…交易单号\n12345" and is
                                                    // drawn with a trailing line break.
                                                    if (SysPara.Instance.setupPrintPageSet.PriceWidth > 40
                                                        && SysPara.Instance.setupPrintSet.PrinterName.ToStringEx(true) == "")
                                                    {
                                                        var strvPayOrderNoTemp = 0;
                                                        strvPayOrderNoTemp = strvPayOrderNotemp.LastIndexOf("交易单号");
                                                        strvPayOrderNotemp = strvPayOrderNotemp.Insert(strvPayOrderNoTemp + 4, "\n");
                                                        head = string.Format("{0}：{1}\n", printPayNoHead, strvPayOrderNotemp);
                                                        head = ToTraditionalChinese(head);
                                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                    }
                                                    else if (SysPara.Instance.setupPrintSet.PrinterName.ToStringEx(true) == "")
                                                    {
                                                        var strvPayOrderNoTemp = 0;
                                                        strvPayOrderNoTemp = strvPayOrderNotemp.LastIndexOf("交易单号");
                                                        strvPayOrderNotemp = strvPayOrderNotemp.Insert(strvPayOrderNoTemp + 4, "\n");
                                                        head = string.Format("{0}：{1}\n", printPayNoHead, strvPayOrderNotemp);
                                                        head = ToTraditionalChinese(head);
                                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                    }
                                                    else
                                                    {
                                                        // With a printer name set, the text is instead split
                                                        // by PrinterHelper.SplitRow into pieces that fit 189
                                                        // units in the ticket content font, which defaults
                                                        // to the small font when TicketContentFont is blank.
                                                        // Each piece is drawn as its own full-width line.
                                                        var fontSize = string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.TicketContentFont) ? "小号字体" : SysPara.Instance.setupPrintPageSet.TicketContentFont.Trim();
                                                        var printFont = Print.GetPrintFont(false, fontSize);

                                                        strPay = string.Format("{0}：{1}", printPayNoHead, strvPayOrderNotemp);
                                                        var strMz = 0f;
                                                        //分割字符串
                                                        var strList = PrinterHelper.SplitRow(g, printFont, strPay, 189f, strMz);

                                                        //打印
                                                        if (strList?.Count > 0)
                                                        {
                                                            foreach (var str in strList)
                                                            {
                                                                head = ToTraditionalChinese(str);
                                                                DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                            }
                                                        }

                                                    }
                                                }
                                            }
                                        }
                                        else if (drPayRow.Key.pay_way == "200")
                                        {
                                            // Member card payments are regrouped from the whole
                                            // ListPay by card_no, so each card with a nonzero
                                            // total gets its own "会员号(card):amount" line.
                                            var c04PayList = from c in param.ListPay
                                                             where c.pay_way == "200" && c.pay_type == "01"
                                                             group c by new { c.card_no } into b
                                                             select new { b.Key, total = b.Sum(p => p.pay_amt) };
                                            foreach (var item in c04PayList)
                                            {
                                                if (item.total != null && item.total != decimal.Zero)
                                                {
                                                    string vipNo;
                                                    if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                                                    {
                                                        vipNo = item.Key.card_no;

                                                        head = "会员号(" + vipNo + "):" + BizCommon.TrimZero(UtilityHandler.TryMath(item.total.Value));
                                                        head = ToTraditionalChinese(head);
                                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft,
                                                            ref lst, ref nowX, ref totalY);
                                                    }
                                                    else
                                                    {
                                                        // Partial masking keeps the first three characters.
                                                        // "13812345678" becomes "138****5678" (four stars,
                                                        // then everything from the eighth character),
                                                        // "12345" becomes "123**", "12" becomes "1**", and
                                                        // an empty card number prints as "会员号()".
                                                        var viplen = item.Key.card_no.Length;
                                                        vipNo = string.Empty;

                                                        if (viplen > 3 && viplen <= 7)
                                                        {
                                                            vipNo = item.Key.card_no.Substring(0, 3);
                                                            for (var i = 3; i < viplen; i++)
                                                                vipNo += "*";
                                                        }
                                                        else if (viplen > 7)
                                                            vipNo = item.Key.card_no.Substring(0, 3) + "****" + item.Key.card_no.Substring(7, viplen - 7);
                                                        else if (viplen >= 1 && viplen <= 3)
                                                            vipNo = item.Key.card_no.Substring(0, 1) + "**";

                                                        head = "会员号(" + vipNo + "):" + BizCommon.TrimZero(UtilityHandler.TryMath(item.total.Value));
                                                        head = ToTraditionalChinese(head);
                                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft,
                                                            ref lst, ref nowX, ref totalY);
                                                    }

                                                }
                                            }
                                        }

                                        // The points line is checked after the card-specific lines
                                        // and only inside the "01" branch. Its text comes from the
                                        // first ListPay row with pay_way "617", not from this
                                        // group.
                                        if (drPayRow.Key.pay_way == "617")
                                        {
                                            if (param.ListPay?.Count > 0)
                                            {
                                                var drPoints = param.ListPay.Find(p => p.pay_way == "617");
                                                if (drPoints != null)
                                                {
                                                    var drPointMemo = drPoints.pay_memo.ToStringEx(true);//|matnr|retail_prc|discount_qty|discount_cls|discount_cust|disc_rate|disc_prc|disc_qty|tkf|tjf|wlf|gk|points|discamt|disc_disflag|ShowMsg|zktype|tkfpointamt|tjfpointamt|wlfpointamt|gkpointamt|pointsAmt

                                                    if (drPointMemo != "")
                                                    {
                                                        if (drPointMemo.Contains("|"))
                                                        {
                                                            // When pay_memo holds '|'-separated fields, only the
                                                            // last field is printed, so "a|b|120" prints 120; a
                                                            // memo without '|' is printed whole.
                                                            drPointMemo = drPointMemo.Split('|').LastOrDefault();//只信任最后一个元素
                                                        }
                                                    }
                                                    // Sheet type "11" prints the points line with the
                                                    // deduction wording; every other sheet type prints
                                                    // the refund wording.
                                                    if (param.Master.sheet_type == "11")
                                                    {
                                                        head = "抵现扣积分:" + drPointMemo;
                                                        head = ToTraditionalChinese(head);
                                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                    }
                                                    else
                                                    {
                                                        head = "抵现退积分:" + drPointMemo;
                                                        head = ToTraditionalChinese(head);
                                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case "02":
                                        var freeKey = StringOp.TryUse("免单", SysPara.Instance.setupPrintTitleSet.PrintFree);
                                        // A "02" group prints the payment-way name with the
                                        // free-order label and the group total; it gets no card,
                                        // order-number or member lines.
                                        head = BizCommon.GetPos_PayWayName(drPayRow.Key.pay_way, drPayRow.Key.vpay_type) + freeKey + ":" + BizCommon.TrimZero(UtilityHandler.TryMath(drPayRow.total.Value));
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst,
                                            ref nowX, ref totalY);
                                        break;
                                    case "06":
                                        var prepayKey = "预付款";
                                        // A "06" group prints the payment-way name with the fixed
                                        // prepayment text and then repeats the card, order-number
                                        // and member handling of "01", but has no exchange
                                        // adjustment and no points line.
                                        head = BizCommon.GetPos_PayWayName(drPayRow.Key.pay_way, drPayRow.Key.vpay_type) + prepayKey + ":" + BizCommon.TrimZero(UtilityHandler.TryMath(drPayRow.total.Value));
                                        head = ToTraditionalChinese(head);
                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst,
                                            ref nowX, ref totalY);
                                        if (drPayRow.Key.pay_way == "300")
                                        {
                                            var bankKey = StringOp.TryUse("银行卡号", SysPara.Instance.setupPrintTitleSet.PrintBankCard);
                                            head = bankKey + ":" + GetBankCard(param.ListPay);
                                            head = ToTraditionalChinese(head);
                                            DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                        }
                                        else if (drPayRow.Key.pay_way == "502")
                                        {
                                            if (SysPara.Instance.setupPrintPageSet.IsPrintPayNo)
                                            {
                                                var printPayNoHead = StringOp.TryUse("支付单号", SysPara.Instance.setupPrintTitleSet.PrintPayNo);
                                                var strvPayOrderNotemp = GetVPayOrderNo(param.ListPay);
                                                // In this branch the order number string is used
                                                // without a blank check. When it contains the
                                                // trade-number label, a label line is printed and
                                                // then the text from the last label onward, so
                                                // "支付A交易单号123" prints "交易单号123" on the second line.
                                                if (strvPayOrderNotemp.Contains("交易单号"))
                                                {
                                                    head = "交易单号";
                                                    head = ToTraditionalChinese(head);
                                                    DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                    var tradeNoIndex = strvPayOrderNotemp.LastIndexOf("交易单号");
                                                    head = strvPayOrderNotemp.Substring(tradeNoIndex);
                                                    head = ToTraditionalChinese(head);
                                                    DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                }
                                                else
                                                {
                                                    head = printPayNoHead + ":" + strvPayOrderNotemp;
                                                    head = ToTraditionalChinese(head);
                                                    DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                                                }
                                            }
                                        }
                                        else if (drPayRow.Key.pay_way == "200")
                                        {
                                            var c04PayList = from c in param.ListPay
                                                             where c.pay_way == "200" && c.pay_type == "01"
                                                             group c by new { c.card_no } into b
                                                             select new { b.Key, total = b.Sum(p => p.pay_amt) };
                                            foreach (var item in c04PayList)
                                            {
                                                if (item.total != null && item.total != decimal.Zero)
                                                {
                                                    string vipNo;
                                                    if (!SysPara.Instance.setupPrintPageSet.IsPrintPartVipNo)
                                                    {
                                                        vipNo = item.Key.card_no;

                                                        head = "会员号(" + vipNo + "):" + BizCommon.TrimZero(UtilityHandler.TryMath(item.total.Value));
                                                        head = ToTraditionalChinese(head);
                                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft,
                                                            ref lst, ref nowX, ref totalY);
                                                    }
                                                    else
                                                    {
                                                        var viplen = item.Key.card_no.Length;
                                                        vipNo = string.Empty;

                                                        if (viplen > 3 && viplen <= 7)
                                                        {
                                                            vipNo = item.Key.card_no.Substring(0, 3);
                                                            for (var i = 3; i < viplen; i++)
                                                                vipNo += "*";
                                                        }
                                                        else if (viplen > 7)
                                                            vipNo = item.Key.card_no.Substring(0, 3) + "****" + item.Key.card_no.Substring(7, viplen - 7);
                                                        else if (viplen >= 1 && viplen <= 3)
                                                            vipNo = item.Key.card_no.Substring(0, 1) + "**";

                                                        head = "会员号(" + vipNo + "):" + BizCommon.TrimZero(UtilityHandler.TryMath(item.total.Value));
                                                        head = ToTraditionalChinese(head);
                                                        DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft,
                                                            ref lst, ref nowX, ref totalY);
                                                    }

                                                }
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }

                // 挂单打印
                if (param.IsPendingOrder)
                {
                    // Pending orders always print both counts and the pending amount, whatever
                    // IsPrintSumQty says; the amount is the master pay_amt put straight into the
                    // format string.
                    var headQty = StringOp.TryUse("品种数量", SysPara.Instance.setupPrintTitleSet.PrintTotalQty);
                    var headGDAmt = "挂单金额";
                    var headZJQty = "总数量";
                    head = string.Format("{0}：{1}  {2}：{3}", headQty, itemCount, headZJQty, BizCommon.TrimZero(BizCommon.FormatQty(totalQty)));
                    head = ToTraditionalChinese(head);
                    DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                    head = string.Format("{0}：{1}", headGDAmt, param.Master.pay_amt);
                    head = ToTraditionalChinese(head);
                    DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                }

                // 重打时打印销售时间
                if (SysPara.Instance.setupPrintPageSet.IsPrintSaleTime && param.Print_Type == PrintType.Again)
                {
                    // The original sale time from oper_date is printed only on reprints, and only
                    // when IsPrintSaleTime is on.
                    head = "销售时间：" + param.Master.oper_date;
                    head = ToTraditionalChinese(head);
                    DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);
                }

                // 打印时间
                headName = StringOp.TryUse("打印时间", SysPara.Instance.setupPrintTitleSet.PrintTime);
                // The closing time label uses the configured PrintTime when it is not blank,
                // otherwise the built-in text, and a pending order always uses the pending-time
                // label instead.
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintTime))
                {
                    headName = SysPara.Instance.setupPrintTitleSet.PrintTime;
                }
                headName = param.IsPendingOrder ? "挂单时间" : headName;
                // The time printed is the current time from DateTimeEx.GetNowLongDate, not the
                // sale time, so a reprint shows when it was printed.
                head = headName + ":" + DateTimeEx.GetNowLongDate;
                head = ToTraditionalChinese(head);
                DrawItem(g, typeWidthF, head, printFontI, true, ContentAlignment.TopLeft, ref lst, ref nowX, ref totalY);

                // DrivePrint gets the finished entry list for the same printer name used to
                // measure the width, and every copy printed by the loop below uses that same list.
                var drivePrint = new DrivePrint(strPrinter, lst);
                // A PrintNum of zero or less is written back into the shared settings as 1, so at
                // least one copy is printed and later calls see the corrected value.
                if (SysPara.Instance.setupPrintSet.PrintNum <= 0) SysPara.Instance.setupPrintSet.PrintNum = 1;
                for (var i = 0; i < SysPara.Instance.setupPrintSet.PrintNum; i++)
                    drivePrint.Print();
                // The Graphics object and both fonts are disposed only after printing has
                // succeeded; an exception before this point jumps to the catch block without these
                // calls.
                g.Dispose();
                printFontBigest.Dispose();
                printFontI.Dispose();

                result = true;
            }
            catch (Exception ex)
            {
                // Any exception from layout, lookups or printing is logged against BizSale, and
                // its message is copied into errMsg; on success errMsg is left as the caller
                // passed it.
                Log.WriteLog(typeof(BizSale), ex);
                errMsg = ex.Message;
                result = false;
            }

            // The caller gets true only when layout and every copy of printing finished without an
            // exception.
            return result;
        }
    }
}
