/*
 * Lays out kitchen tickets for one sale sheet and prints them on a Windows printer. PrintOut
 * stores the items and template, makes the first item's printer the Windows default and calls
 * printdoc_PrintPage. That method reads the sheet header and cook style, splits the items into
 * PrintObject tickets by cook-room rule and sends each ticket to printCmd.Print once per copy.
 * GetPrintText walks the template entries, and GetPRowDetail, GetPRowInfo and GetPRowMethod turn
 * dishes, set components and tastes into positioned rows. The cursor, measuring Graphics, line
 * width and running totals are shared instance fields, so these methods run in sequence. DoPrint
 * renders one PrintObject through a PrintDocument whose PrintPage handler draws the stored rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System.Drawing;
using MILELOR.Food.Model;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace MILELOR.Food.POS.Device.ThreadPrint
{
    /// <summary>
    /// Driver-printer implementation of the IprintBase base class. It works through an installed
    /// Windows printer rather than a connection, and each PrintOut call overwrites the layout
    /// fields left by the previous one.
    /// </summary>
    public class DrivePrinter : IprintBase
    {
        #region 属性

        /// <summary>
        /// Windows printer name taken from the first line item in PrintOut. DoPrint also uses it as
        /// the spooler document name.
        /// </summary>
        private String PrintName = string.Empty;
        /// <summary>
        /// Single PrintDocument reused by every DoPrint call. DoPrint replaces its page settings
        /// and print controller each time.
        /// </summary>
        private PrintDocument printdoc = new PrintDocument();
        /// <summary>
        /// Tickets built by printdoc_PrintPage, one PrintObject per ticket. The list is recreated
        /// at the start of each build, and each entry is sent PrintNum times.
        /// </summary>
        private List<PrintObject> listPObj = new List<PrintObject>();
        /// <summary>
        /// Ticket currently being rendered. DoPrint sets it just before printdoc.Print so the
        /// PrintPage handler knows which rows to draw. It starts as an empty PrintObject.
        /// </summary>
        private PrintObject PrintItem = new PrintObject();
        private PrintCmd printCmd = new PrintCmd();

        /// <summary>
        /// Graphics over bmp, used only to measure text while rows are laid out. It is null until
        /// printdoc_PrintPage creates it, so GetXWidth, GetCharWidth and the row builders depend on
        /// that method having run first.
        /// </summary>
        private Graphics g;
        /// <summary>
        /// Printable line width in pixels: the measured width of temp_len dashes in the small font.
        /// Every right-aligned column and every centring calculation is an offset from this value.
        /// </summary>
        private float width = 0;
        /// <summary>
        /// Layout cursor shared by the row builders through ref parameters and direct writes: x is
        /// the left position of the next row and y is its top. y grows by the measured height of
        /// each row that ends a line, and it returns to 0 per dish in rule 1.
        /// </summary>
        private float x = 0;
        private float y = 0;
        /// <summary>
        /// Off-screen measuring surface whose drawing is never printed. Its size does not limit the
        /// ticket length, because rows only store coordinates.
        /// </summary>
        private Bitmap bmp = new Bitmap(500, 1000);

        /// <summary>
        /// Starts from the system soft id and is replaced by the template's softId in
        /// printdoc_PrintPage. It is then used for the sheet lookup and for the taste price-flag
        /// lookup.
        /// </summary>
        private int softid = SysParam.softId;
        /// <summary>
        /// Header values taken from the sheet record, the first line item or the operator lookup.
        /// GetPrintText prints them as the labelled header rows.
        /// </summary>
        private string sheet_no = "";
        private string print_type = "";
        private string flowid = "";
        private string sect = "";
        private string server = "";
        private string operid = "";
        private string opertxt = "";
        private string sheet_type = "";
        private string oper_date = "";
        private string pos_memo = "";
        private string desk_no = "";

        /// <summary>
        /// Template type and character-length defaults, which the cook style replaces. temp_len
        /// also sets the dash count of every separator row.
        /// </summary>
        private string temp_type = "58";
        private int temp_len = 32;
        /// <summary>
        /// Fixed area width copied into each PrintObject. The row layout itself uses the measured
        /// width field, not this value.
        /// </summary>
        private int AreaWidth = 384;
        /// <summary>
        /// Number of characters that fit on one line in the current font, calculated as width
        /// divided by one character's width. It is recalculated wherever text may need splitting.
        /// </summary>
        private int printStrLen = 32;

        /// <summary>
        /// Running quantity and amount of the ticket being built. They are reset before each
        /// ticket, grow as dish, component and taste rows are produced, and are printed by the
        /// totalNum and totalPri template entries.
        /// </summary>
        private decimal totalNum = 0;
        private decimal totalPri = 0;

        /// <summary>
        /// Template and line items of the current job, assigned by PrintOut.
        /// posPrinter.printDetails supplies the ordered template entries that GetPrintText walks
        /// for every dish.
        /// </summary>
        public PosPrinter posPrinter;
        public List<pos_printdetailParam> lstPrint;

        private PrintCommon printCom = new PrintCommon();
        private BizOrderManage bizOrder = new BizOrderManage();
        private BizCommand comm = new BizCommand();


        #endregion

        #region 方法

        /// <summary>
        /// Win32 call that changes the current user's Windows default printer. PrintOut uses it to
        /// direct output, because printdoc is given no printer name here.
        /// </summary>
        [DllImport("winspool.drv")]
        public static extern bool SetDefaultPrinter(String Name);

        /// <summary>
        /// PrintDocument对象的PrintPage事件，每打印一页就触发一次。
        /// 在PrintPage事件处理程序中，你须指出打印的内容、位置等等。
        /// 这里，PrintPage事件处理程序向用户提供当前的图形对象，
        /// 以及需要打印的区域大小。你使用Graphics对象的DrawString方法
        /// 来打印字符串。DrawString方法的一个版本在指定的坐标位置打印
        /// 字符串。
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        private void PrintPageEventHandler(Object obj, PrintPageEventArgs e)
        {
            int PageWidth = e.PageSettings.PaperSize.Width;
            // Resets the shared cursor when a page starts. The page width read above is not used
            // for positioning, since the rows already carry coordinates from layout time.
            x = 0;
            y = 0;

            // Draws onto the printer's Graphics, while the row positions were measured earlier on
            // the bitmap Graphics.
            DrawString(e.Graphics);
        }

        /// <summary>
        /// 画打印内容
        /// </summary>
        /// <param name="g"></param>
        public void DrawString(Graphics g)
        {
            // Replays the rows of PrintItem, drawing each one at the nRowx/nRowy stored when it
            // was laid out. The local x and y only place the trailing filler dots. A drawing error
            // is logged and the rest of the page is skipped.
            try
            {
                if (PrintItem != null)
                {
                    float x = 0;
                    float y = 0;
                    foreach (PRows prow in PrintItem.ListPRows)
                    {
                        g.DrawString(prow.PrintText, GetFont(prow.FontSize), Brushes.Black, prow.nRowx, prow.nRowy);
                        // The local y collects the measured height of every row, so the filler
                        // dots start at or below the stored text.
                        y += g.MeasureString(prow.PrintText, GetFont(prow.FontSize)).Height;
                    }

                    //添加空行
                    for (int i = 0; i < PrintItem.PrintLine; i++)
                    {
                        // Each extra feed line is a "." in the small font and advances y by its
                        // height. A PrintLine of 0 or less adds none.
                        g.DrawString(".", GetFont("小号字体"), Brushes.Black, x, y);
                        y += g.MeasureString(".", GetFont("小号字体")).Height;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DrivePrinter), ex.Message);
            }
        }

        /// <summary>
        /// PrintPage事件处理程序.DrawString方法来打印文档
        /// </summary>
        private void printdoc_PrintPage()
        {
            // Builds the ticket list for the current job and sends it to printCmd. It discards
            // previous tickets and recreates the measuring Graphics over bmp first, because every
            // row builder called below measures with g.
            listPObj = new List<PrintObject>();
            g?.Dispose();
            g = Graphics.FromImage(bmp);

            // softid and sheet_no come from the template object, not from the line items. The
            // sheet header is then looked up by both values.
            softid = Utils.ToIntEx(posPrinter.softId);
            sheet_no = Utils.ToStringEx(posPrinter.sheetNo);
            print_type = posPrinter.printType;
            pos_master posmaster = new pos_master();
            // When no header record is found, the header fields keep whatever values this instance
            // held before, and printing still goes ahead.
            posmaster = bizOrder.SelectPosMaster(softid, sheet_no);
            if (posmaster != null)
            {
                sheet_type = posmaster.sheet_type;
                // The printed order time is the latest oper_date among the line items when there
                // are any; otherwise it is the sheet's own oper_date.
                if (lstPrint != null && lstPrint.Count > 0)
                    oper_date = Utils.ToStringEx(lstPrint.Max(x => x.oper_date));
                else
                    oper_date = Utils.ToStringEx(posmaster.oper_date);
                pos_memo = posmaster.pos_memo;
                desk_no = posmaster.dr_name;
                // A dr_no containing '_' appends its second segment to the table name: dr_name
                // "Hall" with dr_no "T5_2" prints "Hall2". Only the part between the first and
                // second '_' is used.
                if (posmaster.dr_no.IndexOf("_") != -1)
                {
                    desk_no = posmaster.dr_name + posmaster.dr_no.Split('_')[1];
                }
            }
            // The flow number is the last flowLength characters of sheet_no, or the whole sheet_no
            // when it is not longer. For example, flowLength 4 turns "AB000123" into "0123".
            int flowLength = comm.GetFlowLength();
            flowid = sheet_no.Length > flowLength ? sheet_no.Substring(sheet_no.Length - flowLength, flowLength) : sheet_no;
            try
            {
                // The ticket-wide settings (rule, copies, feed lines, cut command, template
                // number, section and server) are read only from the first line item. An empty or
                // null item list builds no tickets, and the send loop then has nothing to print.
                if (lstPrint != null && lstPrint.Count > 0)
                {
                    string cookroom_rule = Utils.ToStringEx(lstPrint[0].cookroom_rule);
                    // A copy count that converts to 0 becomes 1, so each ticket is sent at least
                    // once.
                    int cookroom_num = Utils.ToIntEx(lstPrint[0].cookroom_num) == 0 ? 1 : Utils.ToIntEx(lstPrint[0].cookroom_num);
                    int print_line = Utils.ToIntEx(lstPrint[0].print_line);
                    string cut_cmd = Utils.ToStringEx(lstPrint[0].cut_cmd);
                    string print_no = Utils.ToStringEx(lstPrint[0].print_no);
                    sect = lstPrint[0].sect_no;
                    server = lstPrint[0].service_man;

                    CookPrintModel Style = null;
                    // If print_no has no cook style, nothing is laid out or printed; the method
                    // logs and returns.
                    if (!CookDrivePrintHelper.GetStyle(print_no, out Style))
                    {
                        Log.WriteLog(this.GetType(), "没有找到" + print_no + "的模板");
                        return;
                    }
                    // LoadStyle receives posPrinter by ref, so it may replace the template object
                    // before printDetails is read below.
                    printCom.LoadStyle(Style.print_text, ref posPrinter);
                    bi_printinfoParam queryParam = new bi_printinfoParam();
                    queryParam.softid = SysParam.softId;
                    queryParam.print_no = print_no;

                    string style_text = "";
                    string printStyle = "";
                    if (Style != null)
                    {
                        style_text = Style.print_text;
                        temp_type = Style.temp_type.ToString();
                        temp_len = Style.temp_len;
                        printStyle = Style.print_style;
                    }

                    // When the style enables it, the server shown on the ticket becomes the first
                    // item's trimmed oper_id. A blank oper_id keeps the service_man value.
                    if (Style?.serverManPrintBeAloneOper??false)
                    {
                        if (lstPrint?.Count > 0)
                        {
                            var taste = lstPrint.FirstOrDefault()?.oper_id;
                            taste = string.IsNullOrEmpty(taste) ? "" : taste.Trim();
                            if (taste != "")
                            {
                                server = taste;
                            }
                        }
                    }


                    // The line width is derived from the template's character length. temp_len
                    // dashes are measured in the small font, and printStrLen is how many
                    // single-character widths fit in that span. For example, if 32 dashes measure
                    // 288 pixels and one character adds 9, printStrLen is 32.
                    temp_len = printCom.GetPrintLen(temp_type, temp_len);
                    string separateEx = "-".PadLeft(temp_len, '-');
                    width = g.MeasureString(separateEx, GetFont("小号字体")).Width;
                    printStrLen = Utils.ToIntEx(width / GetCharWidth("小号字体"));

                    // print_style is read as a PrintType number. PrintType.不合并 forces rule 2, so
                    // every item goes on one ticket whatever rule the first item carries.
                    var typeTemp = (PrintType)Enum.ToObject(typeof(PrintType), Utils.ToIntEx(printStyle));
                    if (typeTemp == PrintType.不合并)
                    {
                        cookroom_rule = "2";
                    }

                    //将查询操作人信息放到这里
                    if (!string.IsNullOrWhiteSpace(printStyle) && typeTemp == PrintType.支持打印操作人信息)
                    {
                        // With operator printing enabled, GetOperCon supplies the operator id,
                        // operator text and order time. They are used only when exactly three
                        // values come back, and that time then replaces the one chosen from the
                        // sheet.
                        BizOperManage bDao = new BizOperManage();
                        List<string> Params = bDao.GetOperCon(printStyle, sheet_no, 0);

                        if (Params != null && Params.Count == 3)
                        {
                            operid = Params[0];
                            opertxt = Params[1];
                            oper_date = Params[2];
                        }
                    }

                    // Rule 1 makes one ticket per line item. Each ticket gets its own PrintObject,
                    // fresh totals and endPrint true, so footer rows print on every ticket. The
                    // index is passed along, but GetPRowInfo numbers every dish "1.".
                    if (cookroom_rule == "1")
                    {
                        for (int i = 0; i < lstPrint.Count; i++)
                        {
                            totalNum = 0;
                            totalPri = 0;
                            PrintObject pri = new PrintObject();
                            pri.PrintLine = print_line;
                            pri.PrintNum = cookroom_num;
                            pri.CutCmd = cut_cmd;
                            pri.AreaWidth = AreaWidth;
                            List<PRows> pRows = new List<PRows>();
                            GetPrintText(posPrinter.printDetails, ref pRows, lstPrint[i], cookroom_rule, i, true, Style);
                            pri.ListPRows = pRows;
                            listPObj.Add(pri);
                        }
                    }
                    else if (cookroom_rule == "2")
                    {
                        List<pos_printdetailParam> posleipain = null;
                        // Rule 2 puts all items on one ticket. With ItemGroup, items whose
                        // isprimary is "0" are left out, and the rest are sorted by class sort,
                        // name and number, so GetPRowInfo can emit a heading each time the class
                        // name changes.
                        if (Style.ItemGroup)
                        {
                            posleipain = lstPrint.Where(p => p.isprimary != "0").OrderBy(p => p.cls_sort).ThenBy(p => p.cls_name).ThenBy(p => p.cls_no).ToList();
                        }
                        else
                        {
                            posleipain = lstPrint;
                        }
                        totalNum = 0;
                        totalPri = 0;
                        PrintObject prirule2 = new PrintObject();
                        prirule2.PrintLine = print_line;
                        prirule2.PrintNum = cookroom_num;
                        prirule2.CutCmd = cut_cmd;
                        prirule2.AreaWidth = AreaWidth;
                        List<PRows> pRows = new List<PRows>();
                        // Only the last item gets endPrint, so totals, print time and the closing
                        // separator appear once at the bottom. Header rows print only for index 0.
                        for (int i = 0; i < posleipain.Count; i++)
                        {
                            bool endPrint = false;
                            if (i == posleipain.Count - 1)
                            {
                                endPrint = true;
                            }
                            GetPrintText(posPrinter.printDetails, ref pRows, posleipain[i], cookroom_rule, i, endPrint, Style);
                            // ListPRows is assigned only inside the loop. If no items remain after
                            // filtering, the ticket is still added, with the PrintObject's default
                            // row list.
                            prirule2.ListPRows = pRows;
                        }
                        listPObj.Add(prirule2);
                    }
                    else if (cookroom_rule == "3")
                    {
                        // Rule 3 makes one ticket per distinct cls_no. Items are matched back to
                        // each group by string comparison. Each group's index restarts at 0, so
                        // every ticket gets its own header, and each ticket ends with its own
                        // totals.
                        var q = from c in lstPrint
                                group c by new { c.cls_no }
                                    into b
                                    select new { b.Key };

                        foreach (var v in q)
                        {
                            string clsno = Utils.ToStringEx(v.Key.cls_no);
                            List<pos_printdetailParam> lstPrintNew = lstPrint.Where(p => Utils.ToStringEx(p.cls_no) == clsno).ToList();
                            if (lstPrintNew != null && lstPrintNew.Count > 0)
                            {
                                totalNum = 0;
                                totalPri = 0;
                                PrintObject prirule3 = new PrintObject();
                                prirule3.PrintLine = print_line;
                                prirule3.PrintNum = cookroom_num;
                                prirule3.CutCmd = cut_cmd;
                                prirule3.AreaWidth = AreaWidth;
                                List<PRows> pRows = new List<PRows>();
                                for (int i = 0; i < lstPrintNew.Count; i++)
                                {
                                    bool endPrint = false;
                                    if (i == lstPrintNew.Count - 1)
                                    {
                                        endPrint = true;
                                    }
                                    GetPrintText(posPrinter.printDetails, ref pRows, lstPrintNew[i], cookroom_rule, i, endPrint, Style);
                                    prirule3.ListPRows = pRows;
                                }
                                listPObj.Add(prirule3);
                            }
                        }
                    }
                }

                // Each ticket is passed to printCmd.Print with the "01" type argument, once for
                // each of its PrintNum copies.
                foreach (PrintObject p in listPObj)
                {
                    for (int i = 0; i < p.PrintNum; i++)
                    {
                        printCmd.Print("01", "", p);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception during layout or sending stops the remaining tickets and is only
                // logged, so PrintOut sees no error.
                Log.WriteLog(typeof(DrivePrinter), ex.Message);
            }
        }

        /// <summary>
        /// 获取打印文本
        /// </summary>
        /// <param name="listPrintDetail"></param>
        /// <param name="pRows"></param>
        /// <param name="param"></param>
        /// <param name="cookroom_rule"></param>
        /// <param name="i"></param>
        /// <param name="endPrint"></param>
        /// <param name="Style"></param>
        protected void GetPrintText(List<PosPrintDetail> listPrintDetail, ref List<PRows> pRows,
            pos_printdetailParam param, string cookroom_rule, int i, bool endPrint, CookPrintModel Style)
        {
            // Appends one dish's rows to pRows, plus any header or footer rows it owns, by walking
            // the template entries in their stored order; each printed entry's tag decides what is
            // emitted. Tags the switch does not list, such as taste, unit, pri, orgpri and
            // returntxt, produce no row here. GetPRowInfo looks those entries up to shape the dish
            // rows instead.
            try
            {
                // _ItemGroup is copied from the style on every dish so GetPRowInfo knows whether
                // to print class headings.
                _ItemGroup = Style.ItemGroup;
                PRows prow = new PRows();
                string printText = string.Empty;
                string fontSize = "小号字体";
                bool lineFeed = true;
                bool reFreshTitle = true;

                // In the single-ticket rule, the header block is printed only with the first dish.
                // In the per-class rule, i restarts at 0 for each ticket, so every class ticket
                // gets its own header once.
                if ((cookroom_rule == "2" || cookroom_rule == "3") && i > 0)
                {
                    reFreshTitle = false;
                }
                // Rule 1 starts each dish's ticket at the top, while rules 2 and 3 keep y running
                // on from the previous dish.
                if (cookroom_rule == "1")
                {
                    y = 0;//一单一菜
                }

                foreach (PosPrintDetail PrintDetail in listPrintDetail)
                {
                    if (PrintDetail != null && PrintDetail.isPrint)
                    {
                        int titlelen = 0;
                        string printTag = PrintDetail.PrintTag;
                        string printName = PrintDetail.PrintName;
                        // A non-blank label gets a trailing colon, so labelled fields print as
                        // "Label:value". A blank label prints the value alone.
                        if (!string.IsNullOrWhiteSpace(printName))
                        {
                            printName += ":";
                        }
                        // Each entry carries its own font, which drives both measuring and row
                        // splitting for that entry.
                        fontSize = PrintDetail.fontSize;

                        switch (printTag)
                        {
                            case "title":
                                if (reFreshTitle)
                                {
                                    printText = printName.TrimEnd(':');
                                    x = GetXWidth(printText, fontSize);
                                    // The title entry prints its own label as the centred heading.
                                    // titlelen is half the free width, expressed in character
                                    // widths, and is passed to Print.PaddingLeft. For example,
                                    // with width 300, heading width 60 and character width 10,
                                    // (300 - 60) / 20 = 12.
                                    titlelen = Utils.ToIntEx(Math.Round(Utils.ToDecimal((width - x) / (GetCharWidth(fontSize) * 2))));
                                    printText = Print.PaddingLeft(printText, titlelen);
                                    // DrawStringCommon resets x to 0, so the centring comes only
                                    // from the padding, not from the x computed above.
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            // The header fields (table, sheet, flow, section, server, order time,
                            // memo and operator) print only while reFreshTitle holds, that is, for
                            // rule 1 or for the first dish of a rule 2 or 3 ticket. Each is
                            // printed as its label plus the value read in printdoc_PrintPage.
                            case "brandNum":
                                if (reFreshTitle)
                                {
                                    printText = printName + desk_no;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "sheet":
                                if (reFreshTitle)
                                {
                                    printText = printName + sheet_no;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "flow":
                                if (reFreshTitle)
                                {
                                    printText = printName + flowid;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "sect":
                                if (reFreshTitle)
                                {
                                    printText = printName + sect;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "server":
                                if (reFreshTitle)
                                {
                                    printText = printName + server;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "operdate":
                                if (reFreshTitle)
                                {
                                    printText = printName + oper_date;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "ordermark":
                                if (reFreshTitle)
                                {
                                    printText = printName + pos_memo;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "operid":
                                if (reFreshTitle)
                                {
                                    printText = printName + operid;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "opertxt":
                                if (reFreshTitle)
                                {
                                    printText = printName + opertxt;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "num":
                                // The num entry is where the dish itself goes. Its rows appear at
                                // this entry's position in the template for every dish, whatever
                                // the header or footer state.
                                GetPRowDetail(ref pRows, listPrintDetail, PrintDetail, param, i, cookroom_rule, Style
                                    );
                                break;
                            case "totalNum":
                                // Totals print only with the last dish, after its quantities and
                                // amounts have been added. The entry's round value sets the number
                                // of decimals.
                                if (endPrint)
                                {
                                    string totalNumStr = printCom.CutQty(totalNum, PrintDetail.round);
                                    printText = "总数量:" + totalNumStr;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "totalPri":
                                if (endPrint)
                                {
                                    string totalPriStr = printCom.CutQty(totalPri, PrintDetail.round);
                                    printText = "总金额:" + totalPriStr;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "date":
                                if (endPrint)
                                {
                                    // The print time is the moment of layout, not the order time.
                                    printText = "打印时间:" + DateTimeEx.GetNowLongDate;
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "separateTop":
                                if (reFreshTitle)
                                {
                                    // Separators are temp_len dashes. The top separator belongs to
                                    // the header and the end separator to the footer.
                                    printText = "-".PadLeft(temp_len, '-');
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                            case "separateEnd":
                                if (endPrint)
                                {
                                    printText = "-".PadLeft(temp_len, '-');
                                    DrawStringCommon(g, PrintDetail, printText, reFreshTitle, lineFeed, ref pRows, ref x, ref y);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DrivePrinter), ex.Message);
            }
        }

        protected PRows GetPRow(string printText, string fontSize, bool lineFeed, float x = 0, float y = 0)
        {
            // Creates a row at the given position. LineFeed tells whether the next row goes below
            // this one, but only the caller decides whether to advance y. Origin and width/height
            // multipliers are always 0 here.
            PRows prow = new PRows();
            prow.PrintText = printText;
            prow.FontSize = fontSize;
            prow.LineFeed = lineFeed;
            prow.nOrgx = 0;
            prow.nRowx = x;
            prow.nRowy = y;
            prow.nWidthTimes = 0;
            prow.nHeightTimes = 0;
            return prow;
        }

        protected void GetPRowDetail(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail, PosPrintDetail printDetail,
            pos_printdetailParam param, int i, string cookrule, CookPrintModel Style
            )
        {
            // Emits the rows for one line item through GetPRowInfo and adds its quantity to
            // totalNum. The item is treated as a set meal (is_itemcs "1"), a base with add-ons
            // (is_itemcs "2") or a plain dish. The parent row is laid out first with flag true;
            // components follow with flag false and setTaoCai true. Quantities are added after the
            // parent's GetPRowInfo call, so the rule-1 total reset inside that call does not erase
            // them.
            try
            {
                // ZC_qty stays 0 except while set-meal components are laid out, when it holds the
                // set's quantity.
                ZC_qty = 0;
                PRows prow = new PRows();
                string printText = string.Empty;

                if (Utils.ToStringEx(param.is_itemcs) == "1")
                {
                    //套菜
                    List<pos_printdetailParam> lstcs = param.detailcs;
                    // A set with no components prints nothing at all, not even its own row.
                    if (lstcs != null && lstcs.Count > 0)
                    {
                        GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, param, true, cookrule, false
                            , Style
                            );
                        foreach (pos_printdetailParam cs in lstcs)
                        {
                            // For a set, totalNum counts the components' quantities, not the set's
                            // own. A set with three components of quantity 2 each adds 6.
                            totalNum += Utils.ToDecimal(cs.sub_qty);
                            // Components are priced by the set's quantity. With a set quantity of
                            // 2 and a component real_prc of 5, GetPRowInfo adds 10 to totalPri.
                            ZC_qty = Utils.ToDecimal(param.sub_qty);
                            // Components take the parent's section and server.
                            cs.sect_no = param.sect_no;
                            cs.service_man = param.service_man;
                            GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, cs, false, cookrule, true
                                , Style
                                );
                        }
                    }
                }
                else if (Utils.ToStringEx(param.is_itemcs) == "2")
                {
                    //菜底
                    GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, param, true, cookrule, false
                        , Style
                        );
                    // A base counts its own quantity as well as each add-on's.
                    totalNum += Utils.ToDecimal(param.sub_qty);
                    if (param.detailcs != null)
                    {
                        foreach (pos_printdetailParam dc in param.detailcs)
                        {
                            dc.sect_no = param.sect_no;
                            totalNum += Utils.ToDecimal(dc.sub_qty);
                            dc.service_man = param.service_man;
                            // Each add-on's real_amt is recomputed as sub_qty times real_prc. With
                            // ZC_qty at 0, GetPRowInfo also prices the add-on as its own quantity
                            // times real_prc.
                            dc.real_amt = Utils.ToDecimal(dc.sub_qty * dc.real_prc);
                            GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, dc, false, cookrule, true
                                , Style
                                );
                        }
                    }
                }
                else
                {
                    GetPRowInfo(ref pRows, listPrintDetail, printDetail, i, param, true, cookrule, false
                        , Style
                        );
                    totalNum += Utils.ToDecimal(param.sub_qty);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DrivePrinter), ex.Message);
            }
        }

        /// <summary>
        /// 获取一行菜品信息
        /// </summary>
        /// <param name="listPrintDetail"></param>
        /// <param name="printDetail"></param>
        /// <param name="param"></param>
        /// <param name="i"></param>
        /// <param name="flag">是否显示主单金额</param>
        /// <param name="cookrule">厨打规则</param>
        /// <param name="setTaoCai">套菜是否只打印一条</param>
        protected void GetPRowInfo(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail,
            PosPrintDetail printDetail, int i, pos_printdetailParam param, bool flag, string cookrule,
            bool setTaoCai, CookPrintModel Style)
        {
            try
            {
                // Lays out one dish or component. Depending on the template and the item, this can
                // add a column heading, a class heading, the name/quantity/price row in one of
                // three layouts (chosen by which price entries print), a return-reason row, an
                // original-price row, and method and taste rows. It also adds the item's amount to
                // totalPri and moves the shared cursor.
                PRows prow = new PRows();
                string printText = "";
                string fontSize = printDetail.fontSize;
                int sheet_sort = param.sheet_sort;
                decimal sub_qty = Utils.ToDecimal(param.sub_qty);
                decimal real_prc = Utils.ToDecimal(param.real_prc);
                decimal org_prc = Utils.ToDecimal(param.org_prc);
                int item_id = Utils.ToIntEx(param.item_id);
                string item_name = param.item_name;
                string ret_memo = param.ret_memo;

                // The sequence label is the 1-based index, so index 2 gives "3.". Components
                // receive their parent's index.
                string foodSort = (i + 1).ToString() + ".";
                //一菜一单 重置排序编号、总数量、总金额
                if (cookrule == "1")
                {
                    // In the one-dish-per-ticket rule, the number is always "1." and the totals
                    // are cleared for every dish, but not between set-meal components.
                    foodSort = 1.ToString() + ".";
                    if (!setTaoCai)
                    {
                        totalNum = 0;
                        totalPri = 0;
                    }
                }
                int foodSortStrLen = Print.GetSubString(foodSort);
                int foodNameStrLen = Print.GetSubString(item_name);
                float xfoodSort = GetXWidth(foodSort, fontSize);
                // These widths are measured before the ☆, ★ or number prefixes are added. The
                // number's width is counted separately in xfoodSort.
                float xfoodName = GetXWidth(item_name, fontSize);

                // Parent rows add their stored real_amt. Components add quantity times real_prc,
                // using the set's quantity when ZC_qty is set.
                if (flag)
                {
                    totalPri += param.real_amt;
                }
                else
                {
                    totalPri += (ZC_qty == 0 ? sub_qty : ZC_qty) * real_prc;
                }

                //菜品为赠送菜
                if (Utils.ToStringEx(param.isprimary) == "0")
                {
                    // Items whose isprimary is "0" get an indented ☆ prefix. A top-level one still
                    // has its number put in front below, giving "1.  ☆Name".
                    item_name = "  ☆" + item_name;
                    foodNameStrLen = Print.GetSubString(item_name);
                }

                //菜名称头部标记
                if ((Utils.ToStringEx(param.is_itemcs) == "1" || Utils.ToStringEx(param.is_itemcs) == "2") &&
                    Utils.ToStringEx(param.isprimary) == "1")
                {
                    // Set and base parents with isprimary "1" get ★ and their number, for example
                    // "1.★Name" at index 0. Other rows are numbered only when flag is true, so
                    // ordinary components print without a number.
                    item_name = "★" + item_name;
                    foodNameStrLen = Print.GetSubString(item_name);
                    item_name = foodSort + item_name;
                }
                else
                {
                    if (flag)
                    {
                        item_name = foodSort + item_name;
                    }
                }

                string unitSize = Utils.ToStringEx(param.item_size);
                if (string.IsNullOrWhiteSpace(unitSize))
                {
                    unitSize = Utils.ToStringEx(param.unit_no);
                }
                // The unit is the size name, or the unit number when there is no size, prefixed
                // with "/", so "cup" becomes "/cup". An all-whitespace value is kept as it is,
                // without the slash.
                unitSize = string.IsNullOrWhiteSpace(unitSize) ? unitSize : "/" + unitSize;

                // IsPrintTitle decides whether a column heading and a separator go before this
                // row. Rule 1 prints the heading for every dish, other rules only for index 0.
                // Components follow the same rule, except that those with isprimary "0" never
                // trigger it.
                bool IsPrintTitle = false;
                if (setTaoCai)
                {
                    if (cookrule == "1")
                    {
                        IsPrintTitle = true;
                        if (Utils.ToStringEx(param.isprimary) == "0")
                        {
                            IsPrintTitle = false;
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            IsPrintTitle = true;
                        }
                        if (Utils.ToStringEx(param.isprimary) == "0")
                        {
                            IsPrintTitle = false;
                        }
                    }
                }
                else
                {
                    if (cookrule == "1")
                    {
                        IsPrintTitle = true;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            IsPrintTitle = true;
                        }
                    }
                }

                //菜做法是否另起一行打印
                PosPrintDetail tasteRow = printCom.GetPostPrintDetail(listPrintDetail, "taste");
                // Template entries that GetPrintText does not draw act as settings here: the taste
                // entry's lineFeed picks the taste layout, and the num entry's round sets the
                // quantity decimals.
                bool tasteLineFeed = false;
                if (tasteRow != null)
                {
                    tasteLineFeed = tasteRow.lineFeed;
                }

                PosPrintDetail numRow = printCom.GetPostPrintDetail(listPrintDetail, "num");
                int numfloatNum = 0;
                if (numRow != null)
                {
                    numfloatNum = numRow.round;
                }

                //获取菜品数量
                string subQTY = printCom.CutQty(sub_qty, numfloatNum, 7);
                //获取菜品数量/单位
                string itemQTY = printCom.CutQty(sub_qty, numfloatNum, 7);
                // Both quantity widths are measured without the unit, which is appended to subQTY
                // below only when the unit entry prints.
                float xitemQTY = GetXWidth(subQTY, fontSize);
                float xitemQTYUnit = GetXWidth(itemQTY, fontSize);

                //获取售价单位
                PosPrintDetail unitRow = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                if (unitRow != null && unitRow.isPrint)
                {
                    subQTY += unitSize;
                }

                //折扣价、原价
                PosPrintDetail priceRow = printCom.GetPostPrintDetail(listPrintDetail, "pri");
                PosPrintDetail orgpriceRow = printCom.GetPostPrintDetail(listPrintDetail, "orgpri");
                // Displayed prices use the decimals of the pri and orgpri entries, or 2 when an
                // entry is absent. The two-decimal Format strings only position the headings and
                // taste columns, so those positions do not shift with the template's rounding.
                int priceRowfloatNum = 2;
                int orgpriceRowfloatNum = 2;
                if (priceRow != null)
                {
                    priceRowfloatNum = priceRow.round;
                }
                if (orgpriceRow != null)
                {
                    orgpriceRowfloatNum = orgpriceRow.round;
                }
                string dprice = printCom.CutQty(real_prc, priceRowfloatNum, 8);
                string oprice = printCom.CutQty(org_prc, orgpriceRowfloatNum, 8);
                string dpriceFormat = printCom.CutQty(real_prc, 2, 8);
                string opriceFormat = printCom.CutQty(org_prc, 2, 8);
                // Price column widths include two extra character widths, which act as a right
                // margin in the positions below.
                float xdprice = GetXWidth(dprice, fontSize) + 2 * GetCharWidth(fontSize);
                float xoprice = GetXWidth(oprice, fontSize) + 2 * GetCharWidth(fontSize);
                float xdpriceFormat = GetXWidth(dpriceFormat, fontSize);
                float xopriceFormat = GetXWidth(opriceFormat, fontSize);

                // Layout 1, used when the pri entry prints, has name, quantity and
                // discounted-price columns.
                if (priceRow != null && priceRow.isPrint)
                {
                    string titleFood = "  菜品";
                    string titleNum = "数量";
                    PosPrintDetail unittitle = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                    if (unittitle != null && unittitle.isPrint)
                    {
                        titleNum = "  数量";
                    }
                    string titleDP = "价格";
                    float xttitleNum = GetXWidth(titleNum, "小号字体");
                    float xttitleDP = GetXWidth(titleDP, "小号字体");
                    if (IsPrintTitle)
                    {
                        x = 0;
                        prow = GetPRow(titleFood, "小号字体", false, x, y);
                        pRows.Add(prow);
                        // Headings are aligned to the two-decimal price width rather than each
                        // row's own price width, so heading positions do not depend on the dish.
                        x = width - xttitleNum - xdpriceFormat - 40;
                        prow = GetPRow(titleNum, "小号字体", false, x, y);
                        pRows.Add(prow);
                        x = width - xdpriceFormat - 20;
                        prow = GetPRow(titleDP, "小号字体", true, x, y);
                        y += g.MeasureString(titleDP, GetFont("小号字体")).Height;
                        pRows.Add(prow);
                        printText = "-".PadLeft(temp_len, '-');
                        x = 0;
                        prow = GetPRow(printText, "小号字体", true, x, y);
                        y += g.MeasureString(printText, GetFont("小号字体")).Height;
                        pRows.Add(prow);
                    }
                    // A class heading is emitted when grouping is on and cls_name differs from the
                    // last one this instance headed; every heading after the first is preceded by
                    // a separator. clsName persists in the field, so the comparison spans dishes,
                    // tickets and jobs.
                    if (_ItemGroup && clsName != param.cls_name)
                    {
                        //分组
                        if (!string.IsNullOrEmpty(clsName))
                        {
                            printText = "-".PadLeft(temp_len, '-');
                            x = 0;
                            prow = GetPRow(printText, "小号字体", true, x, y);
                            y += g.MeasureString(printText, GetFont(fontSize)).Height;
                            pRows.Add(prow);
                        }

                        clsName = param.cls_name;

                        printText = "(" + clsName + ")";
                        x = GetXWidth(printText, fontSize);
                        // Centred the same way as the title entry: half the free width in
                        // character widths becomes the padding.
                        var titlelen = Utils.ToIntEx(Math.Round(Utils.ToDecimal((width - x) / (GetCharWidth(fontSize) * 2))));
                        printText = Print.PaddingLeft(printText, titlelen);

                        DrawStringCommon(g, printDetail, printText, false, true, ref pRows, ref x, ref y);
                    }

                    //菜品和数量
                    if (Style.ItemNameNoLineFeed)
                    {
                        // With ItemNameNoLineFeed, or when name, number, quantity, price and a
                        // 40-pixel gap exceed the line width, the name gets a line of its own and
                        // quantity and price go on the next. The branches below build identical
                        // rows.
                        x = 0;
                        prow = GetPRow(item_name, fontSize, true, x, y);
                        y += g.MeasureString(item_name, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                        // Quantity and price are placed from the right edge. With width 300,
                        // quantity width 10 and price width 50, the quantity starts at 200 and the
                        // price at 230.
                        x = width - (xitemQTY + xdprice) - 40;
                        prow = GetPRow(subQTY, fontSize, false, x, y);
                        pRows.Add(prow);
                        x = width - xdprice - 20;
                        prow = GetPRow(dprice, fontSize, true, x, y);
                        y += g.MeasureString(dprice, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                    }
                    else if (xfoodSort + xfoodName + xitemQTY + xdprice + 40 > width)
                    {
                        x = 0;
                        prow = GetPRow(item_name, fontSize, true, x, y);
                        y += g.MeasureString(item_name, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                        x = width - (xitemQTY + xdprice) - 40;
                        prow = GetPRow(subQTY, fontSize, false, x, y);
                        pRows.Add(prow);
                        x = width - xdprice - 20;
                        prow = GetPRow(dprice, fontSize, true, x, y);
                        y += g.MeasureString(dprice, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                    }
                    else
                    {
                        // When everything fits, the name row does not end the line, so quantity
                        // and price share it and only the price row advances y.
                        x = 0;
                        prow = GetPRow(item_name, fontSize, false, x, y);
                        pRows.Add(prow);
                        x = width - (xitemQTY + xdprice) - 40;
                        prow = GetPRow(subQTY, fontSize, false, x, y);
                        pRows.Add(prow);
                        x = width - xdprice - 20;
                        prow = GetPRow(dprice, fontSize, true, x, y);
                        y += g.MeasureString(dprice, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                    }
                    // When the returntxt entry prints, a return-reason row follows, even when
                    // ret_memo is empty.
                    PosPrintDetail goodsRetRowP = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    if (goodsRetRowP != null && goodsRetRowP.isPrint)
                    {
                        printText = "退品原因：" + ret_memo;
                        x = 0;
                        prow = GetPRow(printText, fontSize, true, x, y);
                        y += g.MeasureString(printText, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                    }
                }
                else if (orgpriceRow != null && orgpriceRow.isPrint)
                {
                    // Layout 2, used when only orgpri prints, shows the original price in place of
                    // the discounted one. There is no gap beyond the price's two-character margin,
                    // and the quantity heading also names the unit when the unit entry prints.
                    string titleFood = "  菜品";
                    string titleNum = "数量";
                    PosPrintDetail unittitle = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                    if (unittitle != null && unittitle.isPrint)
                    {
                        titleNum = "数量/单位";
                    }
                    string titleDP = "原价";
                    float xttitleNum = GetXWidth(titleNum, "小号字体");
                    float xttitleDP = GetXWidth(titleDP, "小号字体");

                    if (IsPrintTitle)
                    {
                        x = 0;
                        prow = GetPRow(titleFood, "小号字体", false, x, y);
                        pRows.Add(prow);
                        // The quantity heading is aligned against the two-decimal discounted-price
                        // width, while the rows use the original-price width.
                        x = width - xttitleNum - xdpriceFormat;
                        prow = GetPRow(titleNum, "小号字体", false, x, y);
                        pRows.Add(prow);
                        x = width - xttitleDP - 2 * GetCharWidth("小号字体");
                        prow = GetPRow(titleDP, "小号字体", true, x, y);
                        y += g.MeasureString(titleDP, GetFont("小号字体")).Height;
                        pRows.Add(prow);
                        printText = "-".PadLeft(temp_len, '-');
                        x = 0;
                        prow = GetPRow(printText, "小号字体", true, x, y);
                        y += g.MeasureString(printText, GetFont("小号字体")).Height;
                        pRows.Add(prow);
                    }
                    if (_ItemGroup && clsName != param.cls_name)
                    {
                        //分组
                        if (!string.IsNullOrEmpty(clsName))
                        {
                            printText = "-".PadLeft(temp_len, '-');
                            x = 0;
                            prow = GetPRow(printText, "小号字体", true, x, y);
                            y += g.MeasureString(printText, GetFont("小号字体")).Height;
                            pRows.Add(prow);
                        }

                        clsName = param.cls_name;

                        printText = "(" + clsName + ")";
                        x = GetXWidth(printText, fontSize);
                        var titlelen = Utils.ToIntEx(Math.Round(Utils.ToDecimal((width - x) / (GetCharWidth(fontSize) * 2))));
                        printText = Print.PaddingLeft(printText, titlelen);

                        DrawStringCommon(g, printDetail, printText, false, true, ref pRows, ref x, ref y);
                    }

                    //菜品和数量
                    if (xfoodSort + xfoodName + xitemQTY + xoprice > width)
                    {
                        x = 0;
                        prow = GetPRow(item_name, fontSize, true, x, y);
                        y += g.MeasureString(item_name, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                        // The quantity sits directly left of the original-price column, and the
                        // price is right-aligned within its two-character margin.
                        x = width - (xitemQTY + xoprice);
                        prow = GetPRow(subQTY, fontSize, false, x, y);
                        pRows.Add(prow);
                        x = width - xoprice;
                        prow = GetPRow(oprice, fontSize, true, x, y);
                        y += g.MeasureString(oprice, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                    }
                    else
                    {
                        x = 0;
                        prow = GetPRow(item_name, fontSize, false, x, y);
                        pRows.Add(prow);
                        x = width - (xitemQTY + xoprice);
                        prow = GetPRow(subQTY, fontSize, false, x, y);
                        pRows.Add(prow);
                        x = width - xoprice;
                        prow = GetPRow(oprice, fontSize, true, x, y);
                        y += g.MeasureString(oprice, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                    }
                    var goodsRetRowop = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    if (goodsRetRowop != null && goodsRetRowop.isPrint)
                    {
                        printText = "退品原因：" + ret_memo;
                        x = 0;
                        prow = GetPRow(printText, fontSize, true, x, y);
                        y += g.MeasureString(printText, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                    }
                }
                else
                {
                    // Layout 3, used when neither price entry prints, has only name and quantity
                    // columns.
                    string titleFood = "  菜品";
                    int titleFoodStrLen = Print.GetSubString(titleFood);
                    string titleNum = "数量";
                    PosPrintDetail unittitle = printCom.GetPostPrintDetail(listPrintDetail, "unit");
                    if (unittitle != null && unittitle.isPrint)
                    {
                        titleNum = "  数量";
                    }
                    int titleNumStrLen = Print.GetSubString(titleNum);
                    float xttitleNum = GetXWidth(titleNum, "小号字体");
                    if (IsPrintTitle)
                    {
                        x = 0;
                        prow = GetPRow(titleFood, "小号字体", false, x, y);
                        pRows.Add(prow);
                        x = width - xttitleNum - 2 * GetCharWidth("小号字体");
                        prow = GetPRow(titleNum, "小号字体", true, x, y);
                        y += g.MeasureString(titleNum, GetFont("小号字体")).Height;
                        pRows.Add(prow);
                        printText = "-".PadLeft(temp_len, '-');
                        x = 0;
                        prow = GetPRow(printText, "小号字体", true, x, y);
                        y += g.MeasureString(printText, GetFont("小号字体")).Height;
                        pRows.Add(prow);
                    }

                    if (_ItemGroup && clsName != param.cls_name)
                    {
                        //分组
                        if (!string.IsNullOrEmpty(clsName))
                        {
                            printText = "-".PadLeft(temp_len, '-');
                            x = 0;
                            prow = GetPRow(printText, "小号字体", true, x, y);
                            y += g.MeasureString(printText, GetFont("小号字体")).Height;
                            pRows.Add(prow);
                        }

                        clsName = param.cls_name;

                        printText = "(" + clsName + ")";
                        x = GetXWidth(printText, fontSize);
                        var titlelen = Utils.ToIntEx(Math.Round(Utils.ToDecimal((width - x) / (GetCharWidth(fontSize) * 2))));
                        printText = Print.PaddingLeft(printText, titlelen);

                        DrawStringCommon(g, printDetail, printText, false, true, ref pRows, ref x, ref y);
                    }
                    // xitemQTY is widened to the quantity text plus two character widths.
                    // GetPRowMethod later receives this widened value as its quantity column
                    // width.
                    xitemQTY = xitemQTYUnit + 2 * GetCharWidth(fontSize);
                    // The quantity is right-aligned at width minus that widened width and always
                    // ends the line.
                    if (xfoodSort + xfoodName + xitemQTY > width)
                    {
                        x = 0;
                        prow = GetPRow(item_name, fontSize, true, x, y);
                        y += g.MeasureString(item_name, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                        x = width - xitemQTY;
                        prow = GetPRow(subQTY, fontSize, true, x, y);
                        y += g.MeasureString(subQTY, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                    }
                    else
                    {
                        x = 0;
                        prow = GetPRow(item_name, fontSize, false, x, y);
                        pRows.Add(prow);
                        x = width - xitemQTY;
                        prow = GetPRow(subQTY, fontSize, true, x, y);
                        y += g.MeasureString(subQTY, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                    }
                    PosPrintDetail goodsRetRow = printCom.GetPostPrintDetail(listPrintDetail, "returntxt");
                    if (goodsRetRow != null && goodsRetRow.isPrint)
                    {
                        printText = "退品原因：" + ret_memo;
                        x = 0;
                        prow = GetPRow(printText, fontSize, true, x, y);
                        y += g.MeasureString(printText, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                    }
                }

                // When both price entries print, layout 1 was used. An extra right-aligned
                // original-price row is then added if the original price is positive and differs
                // from the discounted one.
                if (orgpriceRow != null && orgpriceRow.isPrint && priceRow != null && priceRow.isPrint)
                {
                    // Both price strings are converted back with Convert.ToDecimal. A value that
                    // fails to convert ends the method through the catch, so the taste rows are
                    // skipped.
                    if (Convert.ToDecimal(oprice) != Convert.ToDecimal(dprice) && Convert.ToDecimal(oprice) > 0)
                    {
                        //获取菜品原价
                        string opricetext = "原价：" + oprice;
                        float xopricetext = GetXWidth(opricetext, fontSize);
                        x = width - xopricetext;
                        prow = GetPRow("原价：" + oprice.Trim(), fontSize, true, x, y);
                        y += g.MeasureString(oprice, GetFont(fontSize)).Height;
                        pRows.Add(prow);
                    }
                }

                //菜做法
                List<pos_detailtaste> lstTaste = param.lstTaste;
                if (lstTaste != null && lstTaste.Count > 0)
                {
                    // Methods ("01") are laid out before tastes ("02"), each under its own label.
                    // Both receive the dish quantity, its column width and text, and the
                    // two-decimal price width used for positioning.
                    GetPRowMethod(ref pRows, listPrintDetail, printDetail, lstTaste, tasteLineFeed, "01", sub_qty, xitemQTY, itemQTY, xdpriceFormat);
                    GetPRowMethod(ref pRows, listPrintDetail, printDetail, lstTaste, tasteLineFeed, "02", sub_qty, xitemQTY, itemQTY, xdpriceFormat);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DrivePrinter), ex.Message);
            }
        }

        /// <summary>
        /// 获取菜做法/口味
        /// </summary>
        /// <param name="pRows"></param>
        /// <param name="listPrintDetail"></param>
        /// <param name="posPrinter"></param>
        /// <param name="lstTaste"></param>
        /// <param name="linefeed"></param>
        /// <param name="tasteType"></param>
        protected void GetPRowMethod(ref List<PRows> pRows, List<PosPrintDetail> listPrintDetail,
            PosPrintDetail posPrinter, List<pos_detailtaste> lstTaste, bool linefeed, string tasteType,
            decimal foodNum, float xfoodNum, string numText, float xfoodPri)
        {
            // Adds one dish's method or taste rows to pRows and their surcharges to totalPri. With
            // linefeed, each matching taste gets its own row with its name, the dish quantity and,
            // when pri prints, its price. Otherwise all names are joined with commas and wrapped
            // under the label. The posPrinter parameter is a template entry and hides the field of
            // the same name.
            try
            {
                PRows prow = new PRows();
                string fontSize = posPrinter.fontSize;
                // printStrLen is recomputed for this entry's font before any splitting.
                printStrLen = Utils.ToIntEx(width / GetCharWidth(fontSize));
                if (linefeed)
                {
                    // taste_type is matched with Contains, so a type value holding both codes
                    // appears in both passes.
                    List<pos_detailtaste> lstTastetype01 =
                        lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                    if (lstTastetype01 != null && lstTastetype01.Count > 0)
                    {
                        string addrange = "";
                        string tastename = "";
                        decimal taste_add_range = 0;

                        string titletype01 = "  做法:";
                        if (tasteType == "02")
                        {
                            titletype01 = "  口味:";
                        }
                        int titletype01Len = Print.GetSubString(titletype01);
                        x = 0;
                        // The label row does not end its line, so the first taste shares it. Every
                        // taste starts at the label's width.
                        prow = GetPRow(titletype01, "小号字体", false, x, y);
                        pRows.Add(prow);
                        x = g.MeasureString(titletype01, GetFont("小号字体")).Width;
                        float xfoodName = GetXWidth(titletype01, "小号字体");

                        foreach (pos_detailtaste taster in lstTastetype01)
                        {
                            x = xfoodName;
                            addrange = Utils.ToStringEx(taster.taste_no); //做法编号
                            taste_add_range = Utils.ToDecimal(taster.add_range); //做法价格

                            //-------如果做法特征 工艺标记 处理 只有菜品存在 做法的时候才会乘以菜品数量---------------
                            string tasteFlag = bizOrder.GetQtyDou(softid, addrange);
                            if (tasteFlag == "1")
                            {
                                totalPri += foodNum * Utils.ToDecimal(taster.add_range);
                            }
                            else
                            {
                                totalPri += Utils.ToDecimal(taster.add_range);
                            }
                            //-----------------------------------------------------------
                            tastename = Utils.ToStringEx(taster.taste_name);//做法名称
                            int tastenameLen = Print.GetSubString(tastename);
                            float xtastename = GetXWidth(tastename, fontSize);
                            PosPrintDetail priceRow2 = printCom.GetPostPrintDetail(listPrintDetail, "pri");
                            int priceRow2floatNum = 2;
                            if (priceRow2 != null)
                            {
                                priceRow2floatNum = priceRow2.round;
                            }
                            // The printed surcharge is the absolute value, while totalPri adds the
                            // signed add_range.
                            string taste_price = printCom.CutQty(Math.Abs(taste_add_range), priceRow2floatNum, 8);//做法/口味价格
                            int taste_priceLen = Print.GetSubString(taste_price);
                            float xtaste_price = GetXWidth(taste_price, fontSize);

                            if (priceRow2 != null && priceRow2.isPrint)
                            {
                                // When name, quantity and price together exceed the line, the name
                                // is written alone, in two pieces if it is too wide by itself.
                                // Quantity and price then go on the next line.
                                if (xfoodName + xtastename + xfoodNum + xtaste_price > width)
                                {
                                    if (xfoodName + xtastename > width)
                                    {
                                        // A too-wide name is split once: first the leading part
                                        // sized by printStrLen, then the rest as one row, however
                                        // long it is.
                                        string substrTastename = Print.GetSubString(tastename, printStrLen);
                                        string surplustrTastename = tastename.Substring(substrTastename.Length);
                                        prow = GetPRow(substrTastename, fontSize, true, x, y);
                                        pRows.Add(prow);
                                        y += g.MeasureString(substrTastename, GetFont(fontSize)).Height;
                                        prow = GetPRow(surplustrTastename, fontSize, true, x, y);
                                        pRows.Add(prow);
                                        y += g.MeasureString(surplustrTastename, GetFont(fontSize)).Height;
                                    }
                                    else
                                    {
                                        prow = GetPRow(tastename, fontSize, true, x, y);
                                        pRows.Add(prow);
                                        y += g.MeasureString(tastename, GetFont(fontSize)).Height;
                                    }
                                    // The quantity sits left of the price area by the two-decimal
                                    // dish price width plus 8 pixels. The surcharge is
                                    // right-aligned with a 13-pixel margin.
                                    x = width - xfoodNum - xfoodPri - 8;
                                    prow = GetPRow(numText, fontSize, false, x, y);
                                    pRows.Add(prow);
                                    x = width - xtaste_price - 13;
                                    prow = GetPRow(taste_price, fontSize, true, x, y);
                                    y += g.MeasureString(taste_price, GetFont(fontSize)).Height;
                                    pRows.Add(prow);
                                }
                                else
                                {
                                    prow = GetPRow(tastename, fontSize, false, x, y);
                                    pRows.Add(prow);
                                    x = width - xfoodNum - xfoodPri - 8;
                                    prow = GetPRow(numText, fontSize, false, x, y);
                                    pRows.Add(prow);
                                    x = width - xtaste_price - 13;
                                    prow = GetPRow(taste_price, fontSize, true, x, y);
                                    y += g.MeasureString(taste_price, GetFont(fontSize)).Height;
                                    pRows.Add(prow);
                                }
                            }
                            else
                            {
                                // Without a printed price, only the name and the dish quantity are
                                // laid out, with the quantity right-aligned at width minus
                                // xfoodNum.
                                if (xfoodName + xtastename + xfoodNum > width)
                                {
                                    if (xfoodName + xtastename > width)
                                    {
                                        string substrTastename = Print.GetSubString(tastename, printStrLen);
                                        string surplustrTastename = tastename.Substring(substrTastename.Length);
                                        prow = GetPRow(substrTastename, fontSize, true, x, y);
                                        pRows.Add(prow);
                                        y += g.MeasureString(substrTastename, GetFont(fontSize)).Height;
                                        prow = GetPRow(surplustrTastename, fontSize, true, x, y);
                                        pRows.Add(prow);
                                        y += g.MeasureString(surplustrTastename, GetFont(fontSize)).Height;
                                    }
                                    else
                                    {
                                        prow = GetPRow(tastename, fontSize, true, x, y);
                                        pRows.Add(prow);
                                        y += g.MeasureString(tastename, GetFont(fontSize)).Height;
                                    }
                                    x = width - xfoodNum;
                                    prow = GetPRow(numText, fontSize, true, x, y);
                                    pRows.Add(prow);
                                    y += g.MeasureString(numText, GetFont(fontSize)).Height;
                                }
                                else
                                {
                                    prow = GetPRow(tastename, fontSize, false, x, y);
                                    pRows.Add(prow);
                                    x = width - xfoodNum;
                                    prow = GetPRow(numText, fontSize, true, x, y);
                                    pRows.Add(prow);
                                    y += g.MeasureString(numText, GetFont(fontSize)).Height;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Joined layout: the label gets its own line, and the joined names are written
                    // starting at the label's width.
                    List<pos_detailtaste> lstTastetype01 =
                        lstTaste.Where(p => p.taste_type.Contains(tasteType)).ToList();
                    if (lstTastetype01 != null && lstTastetype01.Count > 0)
                    {
                        string tastename = "";

                        string titletype01 = "  做法:";
                        if (tasteType == "02")
                        {
                            titletype01 = "  口味:";
                        }
                        int titletype01Len = Print.GetSubString(titletype01);
                        float xfoodName = GetXWidth(titletype01, "小号字体");
                        x = 0;
                        prow = GetPRow(titletype01, "小号字体", true, x, y);
                        pRows.Add(prow);
                        x = g.MeasureString(titletype01, GetFont("小号字体")).Width;
                        y += g.MeasureString(titletype01, GetFont("小号字体")).Height;

                        foreach (pos_detailtaste taster in lstTastetype01)
                        {
                            // This layout joins teste_txt, while the line-feed layout shows
                            // taste_name.
                            tastename += Utils.ToStringEx(taster.teste_txt) + ",";

                            //-------如果做法特征 工艺标记 处理 只有菜品存在 做法的时候才会乘以菜品数量---------------
                            string tasteFlag = bizOrder.GetQtyDou(softid, Utils.ToStringEx(taster.taste_no));
                            if (tasteFlag == "1")
                            {
                                totalPri += foodNum * Utils.ToDecimal(taster.add_range);
                            }
                            else
                            {
                                totalPri += Utils.ToDecimal(taster.add_range);
                            }
                            //-----------------------------------------------------------
                        }
                        tastename = tastename.TrimEnd(',');
                        // printLineLen is how many characters fit to the right of the label.
                        // printNum rounds tastenameLen / printLineLen up, so 45 and 20 give 2 with
                        // remainder 5, which makes 3 rows. A printLineLen of 0 makes the division
                        // throw, and the catch logs it.
                        int printLineLen = Utils.ToIntEx((width - xfoodName) / GetCharWidth(fontSize));
                        float xtastename = GetXWidth(tastename, fontSize);
                        int tastenameLen = Print.GetSubString(tastename);
                        int printNum = tastenameLen / printLineLen;
                        int surNum = tastenameLen % printLineLen;
                        if (surNum > 0)
                        {
                            printNum += 1;
                        }
                        if (printNum <= 1)
                        {
                            prow = GetPRow(tastename, fontSize, true, x, y);
                            pRows.Add(prow);
                            y += g.MeasureString(tastename, GetFont(fontSize)).Height;
                        }
                        else
                        {
                            // Each pass cuts off a printLineLen part while the remaining text is
                            // still too wide, and otherwise writes the remainder.
                            for (int j = 0; j < printNum; j++)
                            {
                                if (xfoodName + xtastename > width)
                                {
                                    string substrTastename = Print.GetSubString(tastename, printLineLen);
                                    tastename = tastename.Substring(substrTastename.Length);
                                    xtastename = GetXWidth(tastename, fontSize);
                                    prow = GetPRow(substrTastename, fontSize, true, x, y);
                                    pRows.Add(prow);
                                    y += g.MeasureString(substrTastename, GetFont(fontSize)).Height;
                                }
                                else
                                {
                                    prow = GetPRow(tastename, fontSize, true, x, y);
                                    pRows.Add(prow);
                                    y += g.MeasureString(tastename, GetFont(fontSize)).Height;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DrivePrinter), ex.Message);
            }
        }

        /// <summary>
        /// 获取字体
        /// </summary>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        private Font GetFont(string fontSize = "小号字体")
        {
            // Fonts are looked up by template size name through BizCommand. "小号字体" is the default
            // used for headings, separators and labels.
            return comm.GetFont(fontSize);
        }

        /// <summary>
        /// 计算当前字符的像素宽度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        float GetXWidth(string text, string fontSize = "小号字体")
        {
            float width = 0;

            // Measures on the bitmap Graphics g, so the result includes the padding that
            // MeasureString adds, and the call needs g to exist.
            width = g.MeasureString(text, GetFont(fontSize)).Width;

            return width;
        }

        /// <summary>
        /// 计算单个字符的像素宽度
        /// </summary>
        /// <param name="fontSize"></param>
        /// <returns></returns>
        float GetCharWidth(string fontSize = "小号字体")
        {
            // Measuring "--" minus "-" cancels the padding MeasureString adds to every string and
            // leaves one character's advance. For example, if "-" measures 14 and "--" measures
            // 20, the width is 6.
            float width = g.MeasureString("-", GetFont(fontSize)).Width;
            float width1 = g.MeasureString("--", GetFont(fontSize)).Width;
            float texttitlewidth = width1 - width;
            return texttitlewidth;
        }

        /// <summary>
        /// 菜品做法，家常标题，菜明细，营业信息等 统一 公共方法
        /// </summary>
        /// <param name="g"></param>
        /// <param name="printDetail"></param>
        /// <param name="printText"></param>
        /// <param name="isAdd"></param>
        /// <param name="lineFeed"></param>
        /// <param name="pRows"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void DrawStringCommon(Graphics g, PosPrintDetail printDetail, string printText, bool isAdd, bool lineFeed,
            ref List<PRows> pRows, ref float x, ref float y)
        {
            // Writes a text at the left margin as one or more rows and advances y by each row's
            // height. The wrap length is recomputed for the entry's font.
            PRows prow = new PRows();
            // Setting x through ref also resets the caller's cursor, so all text written here
            // starts at the left edge.
            x = 0;
            string fontSize = printDetail.fontSize;
            int printTextStrLen = Print.GetSubString(printText);
            printStrLen = Utils.ToIntEx(width / GetCharWidth(fontSize));
            // Text longer than one line is split into as many rows as it needs, each holding
            // printStrLen characters.
            if (printTextStrLen > printStrLen)
            {
                string surplustrTastename = printText;
                while (Print.GetSubString(surplustrTastename) > printStrLen)
                {
                    string substrTastename = Print.GetSubString(surplustrTastename, printStrLen);
                    // Stops if Print.GetSubString returns an empty part, which would otherwise
                    // repeat forever on the same text.
                    if (substrTastename.Length == 0)
                        break;
                    prow = GetPRow(substrTastename, fontSize, lineFeed, x, y);
                    pRows.Add(prow);
                    y = y + g.MeasureString(substrTastename, GetFont(fontSize)).Height;
                    surplustrTastename = surplustrTastename.Substring(substrTastename.Length);
                }
                // Whatever remains after the cuts, at most one line's worth, is written as the
                // last row.
                prow = GetPRow(surplustrTastename, fontSize, lineFeed, x, y);
                pRows.Add(prow);
                y = y + g.MeasureString(surplustrTastename, GetFont(fontSize)).Height;
            }
            else
            {
                prow = GetPRow(printText, fontSize, lineFeed, x, y);
                pRows.Add(prow);
                y = y + g.MeasureString(printText, GetFont(fontSize)).Height;
            }
        }

        #endregion

        #region 接口方法实现
        /// <summary>
        /// 直调驱动打印
        /// </summary>
        /// <param name="lstPrint">打印参数</param>
        /// <param name="posPrinter">模板格式</param>
        /// <returns></returns>
        public bool PrintOut(List<pos_printdetailParam> lstPrint, PosPrinter posPrinter)
        {
            // Entry point for a job. It stores items and template, switches the Windows default
            // printer to the first item's print_name, then builds and sends the tickets.
            // Exceptions are logged, not rethrown, and the returned value stays true. A null
            // posPrinter throws in printdoc_PrintPage before that method's own try block and is
            // logged here.
            bool bResult = true;
            this.lstPrint = lstPrint;
            this.posPrinter = posPrinter;
            try
            {
                if (lstPrint != null && lstPrint.Count > 0)
                {
                    PrintName = Utils.ToStringEx(lstPrint[0].print_name);
                    // This changes the user's default printer for all programs. DoPrint relies on
                    // it, because printdoc never receives a printer name.
                    SetDefaultPrinter(PrintName);
                }
                printdoc_PrintPage();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return bResult;
        }

        /// <summary>
        /// Driver printing goes through the Windows spooler, so there is no connection to open or
        /// close, and both connection calls throw NotSupportedException.
        /// </summary>
        public override Result DoCloseConn()
        {
            throw new NotSupportedException();
        }

        public override Result DoOpenConn(string sIP)
        {
            throw new NotSupportedException();
        }

        public override Result DoPrint(PrintObject item)
        {

            // Prints one ticket: it stores the ticket in PrintItem for the PrintPage handler,
            // configures printdoc and prints synchronously. bResult is true when Print completes,
            // and false with an error message when an exception is caught.
            Result rlt = new Result();
            rlt.bResult = false;
            try
            {
                PrintItem = item;
                printdoc.DocumentName = PrintName;
                // StandardPrintController sends the job without the progress dialog that
                // PrintDocument shows by default.
                printdoc.PrintController = new StandardPrintController();
                PageSettings ps = new PageSettings();
                // The paper keeps the default page's name and width, but its height is replaced
                // with a fixed value. The handler never sets HasMorePages, so each ticket prints
                // as one page.
                PaperSize papersize = new PaperSize(ps.PaperSize.PaperName, ps.PaperSize.Width, 12897);

                ps.PaperSize = papersize;
                printdoc.DefaultPageSettings = ps;
                printdoc.PrintPage += new PrintPageEventHandler(PrintPageEventHandler);
                printdoc.Print();
                rlt.bResult = true;
            }
            catch (Exception ex)
            {
                rlt.bResult = false;
                rlt.errMsg = "打印异常";
                Log.WriteLog(typeof(DrivePrinter), ex);
            }

            return rlt;
        }

        //打印
        private bool _ItemGroup = false;
        /// <summary>
        /// Set quantity used to price set-meal components. GetPRowDetail writes it and GetPRowInfo
        /// reads it.
        /// </summary>
        private decimal ZC_qty = 0;
        /// <summary>
        /// Last class name that got a heading. GetPRowInfo compares against it to decide when a new
        /// class heading is needed, and it is never reset, so it carries over between dishes,
        /// tickets and jobs.
        /// </summary>
        private string clsName = string.Empty; //分类名称

        #endregion
    }
}
