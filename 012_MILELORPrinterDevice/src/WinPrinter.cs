/*
 * Draws restaurant POS and kitchen tickets on Windows printers through System.Drawing.Printing,
 * and opens a shared serial port. A caller stores the job in instance fields (the kitchen-print
 * table and the PosPrinter), then PrintDocument.Print raises PrintPage on the same thread. The
 * handler takes the margin origin and passes the page's Graphics to the layout routine. That
 * routine loads the order header, a decoded layout and each dish's taste rows through the data
 * layer. It then draws every copy line by line, moving a vertical cursor down by measured text
 * heights. Fonts are cached by size name and disposed when each layout pass begins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Printer.BLL;
using MILELOR.Printer.DAL;
using MILELOR.Printer.Model;
using MILELOR.Utility;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;

namespace MILELOR.Printer.Device
{
    /// <summary>
    /// Each instance holds one job at a time. The PrintOut overloads overwrite dt and _listPrint
    /// before printing, and the PrintPage handler reads them back while Print runs, so two jobs
    /// must not share one instance at the same moment. DoPrint stands apart: it draws rows that the
    /// caller has already positioned and needs neither field.
    /// </summary>
    public class WinPrinter : IprintBase
    {
        /// <summary>
        /// Nothing is set up here. The field initializers create the CommonPrinter used for the
        /// flow-number length and the empty font cache. dt and _listPrint stay null until a
        /// PrintOut overload assigns them.
        /// </summary>
        public WinPrinter()
        {
        }
        /// <summary>
        /// 打印纸张小票
        /// </summary>
        public bool PrintOut(string printerName, PosPrinter posPrinter)
        {
            // Any exception from configuring the document or from printing ends in the catch below
            // and becomes false. That includes an exception that DrawString rethrows from inside
            // the PrintPage event.
            try
            {
                // Kept in a field because the PrintPage handler has no other way to reach the job,
                // so it must be assigned before Print raises the event. This overload does not
                // assign dt, and DrawString draws only when dt already holds rows from an earlier
                // DataTable call.
                _listPrint = posPrinter;
                // The dialog is never shown and is only linked to the document below, so the
                // printer choice comes entirely from printerName.
                PrintDialog pDialog = new PrintDialog();
                PrintDocument printDoc = new PrintDocument();
                //打印控制器
                printDoc.DocumentName = "POS小票";
                // If no installed printer has this name, the settings become invalid and Print
                // throws InvalidPrinterException, which the catch turns into false.
                printDoc.PrinterSettings.PrinterName = printerName;
                // Zero margins make MarginBounds start at the page's top-left corner, so the
                // handler sets printX and printY to 0. Later layout depends on that origin, for
                // example the memo step that sets y to the label's width alone.
                printDoc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                // StandardPrintController sends the job without the progress dialog that
                // PrintDocument shows by default, so printing opens no window.
                printDoc.PrintController = new StandardPrintController();
                // The handler is attached to a new PrintDocument on every call, so handlers never
                // pile up across jobs. The event fires once and draws one page, because nothing
                // sets HasMorePages.
                printDoc.PrintPage += new PrintPageEventHandler(this.PrintPageEventHandler);
                //打印事件
                pDialog.Document = printDoc;
                //关联pDialog
                printDoc.Print();
                // Print runs synchronously with this controller. Reaching this point means the
                // page was laid out and handed to the spooler without an exception.
                return true;
            }
            catch (Exception ex)
            {
                // The exception is dropped without logging here. Layout failures were already
                // logged by DrawString before it rethrew them, but a printer-setup failure leaves
                // only the false result.
                return false;
            }
        }

        /// <summary>
        /// 打印纸张小票
        /// </summary>
        public bool PrintOut(DataTable dt, PosPrinter posPrinter)
        {
            // Wraps the whole setup so that a bad printer name or a layout exception gives false
            // instead of reaching the caller.
            try
            {
                //增加厨打流程，并知晓之前已经有打印流程
                if (dt != null && dt.Rows.Count > 0)
                {
                    // DrawString reads the print configuration (printer name, rule, copy count,
                    // style code) from row 0 of this table and dish data from every row. Each row
                    // must therefore carry both kinds of column, and all rows print together as
                    // one job.
                    this.dt = dt;
                    // The PosPrinter supplies the soft id and sheet number that key every database
                    // lookup in DrawString, and the print-detail list that LoadStyle fills from
                    // the decoded layout.
                    _listPrint = posPrinter;
                    // Created only so the document can be assigned to it; it is never displayed.
                    PrintDialog pDialog = new PrintDialog();
                    //打印对话框
                    PrintDocument printDoc = new PrintDocument();
                    //打印控制器
                    printDoc.DocumentName = "POS小票";
                    // Every row prints on the printer named in the first row. Rows that name other
                    // printers are not split into separate jobs.
                    printDoc.PrinterSettings.PrinterName = UtilityHandler.ToStringEx(dt.Rows[0]["print_name"]);
                    //指定厨打打印机
                    printDoc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                    //打印时不需要页边距
                    printDoc.PrintController = new StandardPrintController();
                    // Same shared handler as the other overload. It reads dt and _listPrint, which
                    // were just set, when Print raises the event.
                    printDoc.PrintPage += new PrintPageEventHandler(this.PrintPageEventHandler);
                    //打印事件
                    pDialog.Document = printDoc;
                    //关联pDialog
                    printDoc.Print();
                    // True means Print returned normally, not that anything was drawn. A
                    // cookroom_rule other than "1" or "2" still reaches this point and produces a
                    // blank page.
                    return true;
                }
                else
                {
                    // A null or empty table returns false before either field is touched, so the
                    // next job still sees whatever dt held before.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Nothing is logged here, because DrawString logs its own exceptions before
                // rethrowing them.
                return false;
            }
        }

        /// <summary>
        /// 打印已排版的小票：各行按其坐标与字号画到默认打印机
        /// </summary>
        public override Result DoPrint(PrintObject item)
        {
            // The result starts as a failure and turns true only after Print returns, so any
            // exception leaves bResult false.
            Result ret = new Result();
            ret.bResult = false;
            try
            {
                // No printer name is set, so the document goes to the system default printer.
                PrintDocument printDoc = new PrintDocument();
                printDoc.DocumentName = "POS小票";
                printDoc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                printDoc.PrintController = new StandardPrintController();
                // The lambda captures item and runs once, during Print. HasMorePages stays false,
                // so every row lands on one page whatever its coordinates. A null row list throws
                // inside the event and reaches the catch below.
                printDoc.PrintPage += (obj, e) =>
                {
                    // Rows are drawn in list order, and rows with overlapping positions simply
                    // print over each other.
                    foreach (PRows prow in item.ListPRows)
                    {
                        // Each row carries its own text, size name and absolute position, so
                        // nothing is measured or wrapped here. GetFont returns a cached Font for
                        // the size name, and the next DrawString pass disposes these fonts.
                        e.Graphics.DrawString(prow.PrintText, GetFont(prow.FontSize), Brushes.Black, prow.nRowx, prow.nRowy);
                    }
                };
                // Blocks until the page has been produced. Exceptions raised inside the PrintPage
                // lambda come out of this call.
                printDoc.Print();
                // Set only after Print returned without throwing.
                ret.bResult = true;
            }
            catch (Exception ex)
            {
                // The caller receives a fixed message, while the full exception goes to the log
                // below.
                ret.errMsg = "打印异常";
                Log.WriteLog(typeof(WinPrinter), ex);
            }
            // The caller checks bResult; errMsg is set only on the failure path.
            return ret;
        }

        #region 定义变量
        //纸张开始打印的X坐标
        float printX;
        //纸张开始打印的Y坐标
        float printY;
        #endregion

        #region 获取打印明细
        /// <summary>
        /// 获取打印明细
        /// </summary>
        private PosPrintDetail GetPostPrintDetail(List<PosPrintDetail> printDetails, string printName)
        {
            // Returns the first entry whose PrintName equals printName, or null when none matches;
            // a null list makes Where throw ArgumentNullException. The title and brand-number
            // steps read isPrint on the result without a null check, so the loaded layout needs
            // entries for both names.
            return printDetails.Where(o => o.PrintName == printName).FirstOrDefault();
        }
        #endregion

        #region 打印PosPrinter
        /// <summary>
        /// 打印PosPrinter
        /// </summary>
        private void PrintPageEventHandler(System.Object obj, PrintPageEventArgs e)
        {
            //纸张的宽度
            int width = e.PageSettings.PaperSize.Width;
            // MarginBounds reflects the zero margins PrintOut sets, so the origin is (0, 0).
            // printY is also the running top edge that DrawString moves down after each block.
            // Resetting it here restarts the layout at the top of the page.
            printX = e.MarginBounds.X;
            printY = e.MarginBounds.Y;
            // Draws the job held in _listPrint. The other input, the kitchen-print table, is read
            // from the dt field inside DrawString.
            DrawString(e.Graphics, this._listPrint);
        }
        #endregion

        #region 画热敏纸[特殊小票]
        /// <summary>
        /// 画热敏纸[特殊小票]
        /// temp_text
        /// 
        /// taste_type
        /// taste_no
        /// taste_name
        /// taste_price
        /// 
        /// *****
        /// 厨打格式配置表
        /// cookroom_no 厨打单代码
        /// print_name  打印机名称
        /// cookroom_rule 厨打排序规则 有两种 1按照单据号,2按照餐台
        /// print_style_no  厨打格式代码
        /// print_style_name    厨打格式名称
        /// print_style_type    厨打格式类型 01 打单 02 记录单 99 兼容模式
        /// print_style_head    厨打头
        /// print_style_tail    厨打尾
        /// print_num   打印联数
        /// print_text  排版
        /// print_line  分单界线 0 分单打印，1 按菜品单份打印，2 按单不打印分单界限
        /// cut_cmd 切刀命令
        /// 
        /// </summary>
        public void DrawString(Graphics g, PosPrinter posPrint)
        {
            // Data-access object for the order header, dish details, tastes and the order total.
            // Every query is keyed by soft id and sheet number.
            DalSale sal = new DalSale();
            // Needed only when a dish is a set meal that is expanded into component rows.
            BizOrderManage bizMana = new BizOrderManage();
            // Fonts cached during the previous pass are disposed here, so each pass fetches fonts
            // again and picks up changed font settings. Any Font handed out earlier is invalid
            // after this loop, including those DoPrint used.
            foreach (Font cached in fontCache.Values)
            {
                cached.Dispose();
            }
            // Clearing after disposing stops GetFont from handing out a disposed Font again.
            fontCache.Clear();
            //按照格式打印

            int softId = UtilityHandler.ToIntEx(posPrint.softId);
            string sheetNo = UtilityHandler.ToStringEx(posPrint.sheetNo);
            //获取表头含单注
            DataTable dtmaster = new DataTable();
            // The header query runs before the try block. A database exception here is therefore
            // not logged by this method's catch, but it still propagates out of DrawString.
            dtmaster = sal.SelectPosMaster(UtilityHandler.ToStringEx(softId), sheetNo);
            // The four header values default to empty strings so that a missing header row still
            // prints. An empty desk number or an empty memo prints just its label, and the
            // order-time call receives an empty string.
            string sheetType = "";
            string operDate = "";
            string posMemo = "";
            string deskNo = "";
            // Only the first header row is read.
            if (dtmaster != null && dtmaster.Rows.Count > 0)
            {
                // A sheet_type of "31" switches the title to the returned-dish wording; any other
                // value keeps the kitchen-ticket title.
                sheetType = UtilityHandler.ToStringEx(dtmaster.Rows[0]["sheet_type"]);
                operDate = UtilityHandler.ToStringEx(dtmaster.Rows[0]["oper_date"]);
                posMemo = UtilityHandler.ToStringEx(dtmaster.Rows[0]["pos_memo"]);
                deskNo = UtilityHandler.ToStringEx(dtmaster.Rows[0]["desk_no"]);
            }

            // The flow number is the tail of the sheet number. For "AB000123" and a length of 4,
            // Substring(4, 4) gives "0123". A sheet number no longer than the length is used
            // whole. This call also runs outside the try block.
            int flowLength = comPrinter.GetFlowLength();
            string flowNo = (sheetNo.Length <= flowLength) ? sheetNo : sheetNo.Substring(sheetNo.Length - flowLength, flowLength);

            try
            {
                // Nothing is drawn unless dt has rows, and the page then prints blank.
                if (dt != null && dt.Rows.Count > 0)
                {
                    //获取厨打信息
                    string printName = UtilityHandler.ToStringEx(dt.Rows[0]["print_name"]);
                    // Chooses the layout. "1" draws a complete ticket for each dish row; "2" draws
                    // one ticket listing every row. Any other value leaves every copy empty.
                    string cookroomRule = UtilityHandler.ToStringEx(dt.Rows[0]["cookroom_rule"]);
                    // Number of copies. 0 becomes 1, while a negative count makes the copy loop
                    // run zero times. Example: print_num 3 under rule "1" with 2 plain dish rows
                    // stacks 6 ticket blocks on the page.
                    int rowNum = (UtilityHandler.ToIntEx(dt.Rows[0]["print_num"]) == 0) ? 1 : UtilityHandler.ToIntEx(dt.Rows[0]["print_num"]);
                    int printLine = UtilityHandler.ToIntEx(dt.Rows[0]["print_line"]);
                    string cutCmd = UtilityHandler.ToStringEx(dt.Rows[0]["cut_cmd"]);
                    //厨打格式代码
                    string printNo = UtilityHandler.ToStringEx(dt.Rows[0]["print_no"]);
                    // Looks up the print style by soft id and style code. Without a row, the
                    // defaults below stay: empty layout, paper type "58" and 32 units per line.
                    DataTable dtprintStype = BizCookroomManage.SelectPrintStyle(softId, printNo);

                    string printText = "";
                    string tempType = "58";
                    // 32 units per line is the default. sizeLen, computed from it next, is 384 /
                    // 32 = 12. sizeLen is not recalculated when the style overrides tempLen, so
                    // the compact taste indents always use 12 per unit.
                    int tempLen = 32;
                    //一行字符长 32
                    int sizeLen = 384 / tempLen;
                    //每行字符对应的像素数
                    if (dtprintStype != null && dtprintStype.Rows.Count > 0)
                    {
                        // The stored layout text. It is decoded below before LoadStyle parses it
                        // into posPrint.printDetails.
                        printText = UtilityHandler.ToStringEx(dtprintStype.Rows[0]["print_text"]);
                        //打印样式
                        tempType = UtilityHandler.ToStringEx(dtprintStype.Rows[0]["temp_type"]);
                        // tempLen from the style may exceed what the paper allows and is capped by
                        // the switch below; smaller values are kept as they are.
                        tempLen = UtilityHandler.ToIntEx(dtprintStype.Rows[0]["temp_len"]);
                    }
                    //排版内容解密
                    if (printText != "")
                    {
                        // The stored layout is passed through IOEDString.Out with the key in
                        // styleKey before parsing. An empty layout skips this step, and LoadStyle
                        // then receives an empty string.
                        string styleKey = "<PRINT_STYLE_KEY>";
                        printText = IOEDString.Out(printText, styleKey);
                    }

                    //分隔线---- 隔行
                    string retD = "";
                    // Caps units per line by paper type: "58" and unknown types to 32, "76" to 40,
                    // "80" to 48. Example: type "80" with temp_len 52 becomes 48, while type "76"
                    // with temp_len 36 stays 36.
                    switch (tempType)
                    {
                        case "58":
                            {
                                if (tempLen > 32)
                                {
                                    tempLen = 32;
                                }
                                break;
                            }
                        case "76":
                            {
                                if (tempLen > 40)
                                {
                                    tempLen = 40;
                                }
                                break;
                            }
                        case "80":
                            {
                                if (tempLen > 48)
                                {
                                    tempLen = 48;
                                }
                                break;
                            }
                        default:
                            {
                                if (tempLen > 32)
                                {
                                    tempLen = 32;
                                }
                                break;
                            }
                    }
                    // A run of tempLen dashes, for example 48 dashes when tempLen is 48. PadLeft
                    // returns the single "-" unchanged for a width of 1 or less and throws for a
                    // negative width. The measured width of this run becomes the printable width
                    // xx.
                    retD = "-".PadLeft(tempLen, '-');

                    // xx starts as the small-font width of the full dash run. It is later reduced
                    // by three dash widths, which leaves a right-hand margin for every
                    // right-aligned column.
                    SizeF sizef = g.MeasureString(retD, GetFont("小号字体"));
                    float xx = sizef.Width;
                    sizef = g.MeasureString("-", GetFont("小号字体"));
                    float dispx = sizef.Width;
                    sizef = g.MeasureString("--", GetFont("小号字体"));
                    float dispx2x = sizef.Width;
                    // MeasureString adds fixed padding to every result, so one dash's true width
                    // is the difference between "--" and "-". Example: "-" measuring 6.5 and "--"
                    // measuring 10.0 give diff 3.5. diff then turns widths into character counts
                    // throughout, while dispx keeps the padded single-dash width.
                    float diff = dispx2x - dispx;

                    sizef = g.MeasureString("-", GetFont("中号字体"));
                    float m_dispx = sizef.Width;
                    sizef = g.MeasureString("--", GetFont("中号字体"));
                    float m_dispx2x = sizef.Width;
                    float m_diff = m_dispx2x - m_dispx;

                    // The same padding-free dash width for the large font. d_diff is what the
                    // title-centring formula divides by.
                    sizef = g.MeasureString("-", GetFont("大号字体"));
                    float d_dispx = sizef.Width;
                    sizef = g.MeasureString("--", GetFont("大号字体"));
                    float d_dispx2x = sizef.Width;
                    float d_diff = d_dispx2x - d_dispx;
                    //单行字符数

                    xx = xx - 3 * diff;

                    //读取格式
                    PrintCommon.LoadStyle(printText, ref posPrint);

                    // Each copy is drawn in turn. printY2 starts from printY, which moves below
                    // each finished dish block and copy, so the blocks follow one another.
                    for (int i = 0; i < rowNum; i++)
                    {
                        //按菜品分别打印
                        if (cookroomRule == "1")
                        {
                            // Under rule "1" each dish row gets its own full ticket: header, the
                            // dish with its tastes, totals and print time. The tickets are drawn
                            // one after another within the current copy.
                            for (int ci = 0; ci < dt.Rows.Count; ci++)
                            {
                                //特殊格式打印菜品
                                PosPrintDetail pd = null;
                                //发送定位打印--左间距
                                float y = printX;
                                //发送定位打印--上间距
                                float printY2 = printY;
                                //horzAlign 居中定位
                                int moveX = 0;

                                //判断是打印标题

                                pd = GetPostPrintDetail(posPrint.printDetails, "title");

                                // The title is drawn in the layout's title font, and its wording
                                // depends on the header's sheet type.
                                if (pd.isPrint)
                                {
                                    retD = "厨 打 单";
                                    if (sheetType == "31")
                                    {
                                        retD = "退 菜 单";
                                    }
                                    float wc = g.MeasureString(retD, GetFont(pd.fontSize)).Width;
                                    ///////////////计算字体居中位置
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((xx - wc) / (d_diff * 2))));
                                    retD = Utility.Print.PaddingLeft(retD, moveX);
                                    y = printX;
                                    g.DrawString(retD, GetFont(pd.fontSize), Brushes.Black, y, printY2);

                                    // Each drawn line moves printY2 down by the measured height of
                                    // its text in the font it used. That is how every following
                                    // line finds its top.
                                    printY2 += g.MeasureString(retD, GetFont(pd.fontSize)).Height;
                                    y = printX;
                                }

                                // Table-number line: a small-font label, followed on the same line
                                // by the desk number in the layout's brand-number font.
                                pd = GetPostPrintDetail(posPrint.printDetails, "brandNum");

                                if (pd.isPrint)
                                {
                                    retD = "餐牌:";
                                    y = printX;
                                    //*****字****
                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    // y moves right past the label, so the desk number starts
                                    // where the label ends.
                                    y = y + g.MeasureString(retD, GetFont("小号字体")).Width;
                                    // Without a desk number only the label prints, and the line
                                    // height comes from the label. Otherwise the height comes from
                                    // the desk number in its own font.
                                    if (deskNo == "")
                                    {
                                        //*****号****
                                        printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                    }
                                    else
                                    {
                                        g.DrawString(deskNo, GetFont(pd.fontSize), Brushes.Black, y, printY2);
                                        printY2 += g.MeasureString(deskNo, GetFont(pd.fontSize)).Height;
                                    }
                                }
                                // Each line below starts from the left origin again. y is reset
                                // before each one because the previous steps moved it.
                                y = printX;

                                //获取单号
                                retD = "单号:" + sheetNo;
                                int sheetNoLen = Utility.Print.GetSubString(retD);
                                float aaa = g.MeasureString(retD, GetFont("小号字体")).Width;
                                // Sheet-number line. When it is wider than xx it splits in two:
                                // moveX = round(xx / diff) is how many dash-width units fit. For
                                // example, xx 150 and diff 3.5 give 43, and GetSubString takes
                                // that many units for the first line.
                                if (aaa > xx)
                                {
                                    /////下面已经减了3 不需要空格
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal(xx / diff)));
                                    //根据字符数截取
                                    string bbb = Utility.Print.GetSubString(retD, moveX);
                                    // The rest of the text, found by removing the first piece from
                                    // the full string, goes on a second line at the left edge. No
                                    // third line is made, even if the rest is still too wide.
                                    string ccc = retD.Replace(bbb, "");
                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y = printX;
                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                    g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                }

                                y = printX;
                                //获取流水号
                                retD = "流水号:" + flowNo;
                                int flowNoLen = Utility.Print.GetSubString(retD);
                                float flowNoWid = g.MeasureString(retD, GetFont("小号字体")).Width;
                                // Flow-number line, split with the same fit-count rule as the
                                // sheet number above.
                                if (flowNoWid > xx)
                                {
                                    /////下面已经减了3 不需要空格
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal(xx / diff)));
                                    //根据字符数截取
                                    string bbb = Utility.Print.GetSubString(retD, moveX);
                                    string ccc = retD.Replace(bbb, "");
                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y = printX;
                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                    g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                }
                                //获取落单时间
                                DataTable dtMaster = new DataTable();
                                dtMaster = sal.SelectPosDetail(UtilityHandler.ToStringEx(softId), sheetNo);

                                y = printX;
                                // Order time from the header's oper_date, formatted as
                                // year-month-day and 24-hour time. DateTime.Now is passed as the
                                // conversion's second argument.
                                retD = "落单时间:" + UtilityHandler.ToDateTime(operDate, DateTime.Now).Value.ToString("yyyy-MM-dd HH:mm:ss");
                                int sheetTimeLen = Utility.Print.GetSubString(retD);
                                float aa1a = g.MeasureString(retD, GetFont("小号字体")).Width;
                                // Splits by overflow rather than by fit: moveX = round((width -
                                // xx) / diff) is how many units stick out, and the first line
                                // keeps the total units minus that. Example: width 180, xx 150 and
                                // diff 3.5 give round(8.57) = 9, so a 28-unit string keeps 19
                                // units on the first line.
                                if (aa1a > xx)
                                {
                                    /////下面已经减了3 不需要空格
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((aa1a - xx) / diff)));
                                    //根据字符数截取
                                    string bbb = Utility.Print.GetSubString(retD, sheetTimeLen - moveX);
                                    string ccc = retD.Replace(bbb, "");
                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y = printX;
                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                    g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                }

                                //信息

                                y = printX;
                                //单注不为空则打印
                                retD = "单注:";
                                // The memo label always prints. Afterwards y becomes the label's
                                // width alone, which equals printX plus that width only because
                                // printX is 0 under the zero margins PrintOut sets.
                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                y = g.MeasureString(retD, GetFont("小号字体")).Width;
                                // An empty memo leaves just the label and moves down one label
                                // height.
                                if (posMemo == "")
                                {
                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    retD = posMemo;
                                    int sheetMemoLen = Utility.Print.GetSubString(retD);
                                    float aa1a1 = g.MeasureString(retD, GetFont("小号字体")).Width;
                                    // The memo must fit in the space right of the label, xx - y.
                                    // The overflow count round((aa1a1 - xx + y) / diff) is taken
                                    // off the end of the first line, and the rest continues at the
                                    // left edge on the next line.
                                    if (aa1a1 > xx - y)
                                    {
                                        /////下面已经减了3 不需要空格
                                        moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((aa1a1 - xx + y) / diff)));
                                        //根据字符数截取
                                        string bbb = Utility.Print.GetSubString(retD, sheetMemoLen - moveX);
                                        string ccc = retD.Replace(bbb, "");
                                        g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                        y = printX;
                                        printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                        g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                        printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                    }
                                    else
                                    {
                                        g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                        printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                    }
                                }

                                //实现分隔线格式 ====
                                y = printX;
                                // Separator of round((xx - printX) / diff) dashes, for example 43
                                // for xx 150, printX 0 and diff 3.5. moveX keeps this count
                                // afterwards: the separators under the dish-table headers reuse it
                                // without recomputing.
                                moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((xx - y) / diff)));
                                retD = "-".PadLeft(moveX, '-');
                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;

                                // Running totals for this block. wcjhj, the quantity printed on
                                // the total line, grows by each dish's quantity and also by that
                                // quantity once per taste in the line-feed taste layout. hjAmount
                                // adds quantity times price plus taste surcharges.
                                decimal wcjhj = 0;
                                decimal hjAmount = 0;
                                //如果存在 且套餐拆分开关启动
                                if (SysPara.setTaoCai == 1 && UtilityHandler.ToStringEx(dt.Rows[ci]["is_itemcs"]) == "1")
                                {
                                    // dt.Copy keeps the columns, Rows.Clear empties the copy and
                                    // ImportRow adds just this dish. GetPosDetailcs therefore
                                    // receives a one-row table with dt's schema, and the table it
                                    // returns supplies the rows drawn in place of the original.
                                    DataTable dtDeatil = dt.Copy();
                                    //获取当前菜品明细  只包括当前明细
                                    dtDeatil.Rows.Clear();
                                    dtDeatil.ImportRow(dt.Rows[ci]);
                                    dtDeatil = bizMana.GetPosDetailcs(UtilityHandler.ToStringEx(softId), sheetNo, dtDeatil);

                                    //这里是根据单据号+菜品 取出要打印的数据
                                    for (int ii = 0; ii < dtDeatil.Rows.Count; ii++)
                                    {
                                        // For each returned row, quantity and real price are read.
                                        // The quantity is added to wcjhj, and quantity times price
                                        // to hjAmount.
                                        int sheetSort = UtilityHandler.ToIntEx(UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["sheet_sort"]));
                                        decimal qty = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["sub_qty"]));
                                        wcjhj += UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["sub_qty"]));
                                        decimal price = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["real_prc"]));
                                        hjAmount += qty * price;
                                        //菜品行序号
                                        int itemId = UtilityHandler.ToIntEx(UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["item_id"]));
                                        //菜品名称
                                        string itemName = UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["item_name"]);

                                        //根据对应条件取出菜品信息，并打印
                                        string xh = (1).ToString() + ".";
                                        //序号
                                        int xhlen = Utility.Print.GetSubString(xh);
                                        //菜品名
                                        int len = Utility.Print.GetSubString(itemName);
                                        // isPrimary "0" gets a hollow star prefix, and every other
                                        // value (empty included) a solid star. len is recounted
                                        // because the star changes the text's length.
                                        if (UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["isPrimary"]) == "0")
                                        {
                                            itemName = "☆" + itemName;
                                            len = Utility.Print.GetSubString(itemName);
                                        }
                                        else
                                        {
                                            itemName = "★" + itemName;
                                            len = Utility.Print.GetSubString(itemName);
                                        }
                                        //单位
                                        string unitNo = UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["unit_no"]);

                                        //是否换行打印
                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "taste");

                                        // lineFeed comes from the layout's taste entry and picks
                                        // the taste layout below. True draws each taste on its own
                                        // line with quantity and surcharge; false lists the names
                                        // under a label, joined by commas and wrapped. No taste
                                        // entry means false.
                                        bool lineFeed = false;
                                        if (pd != null)
                                        {
                                            lineFeed = pd.lineFeed;
                                        }

                                        // The sequence prefix is always "1." in this branch, since
                                        // each block holds one dish. Its width stays in xhlen and
                                        // is counted separately from len in the fit tests.
                                        itemName = xh + itemName;
                                        int unitNoLen = Utility.Print.GetSubString(unitNo);
                                        // The layout's quantity entry supplies the decimal
                                        // rounding for quantities. Without that entry, round stays
                                        // 0.
                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "num");

                                        string fontSize = "小号字体";
                                        int round = 0;
                                        if (pd != null)
                                        {
                                            fontSize = pd.fontSize;
                                            round = pd.round;
                                        }

                                        // The quantity is formatted by PrintCommon.CutQty with the
                                        // quantity rounding and a width of 7. sheetQty may gain
                                        // the unit next, while qtyStr stays the bare number used
                                        // on taste lines.
                                        string sheetQty = PrintCommon.CutQty(qty, round, 7);
                                        string qtyStr = PrintCommon.CutQty(qty, round, 7);
                                        int qtylen = Utility.Print.GetSubString(qtyStr);
                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                        // When the layout shows units, the unit code is appended
                                        // right after the number. qtylen1, used for all quantity
                                        // right-alignment, then counts the unit too.
                                        if (pd != null && pd.isPrint)
                                        {
                                            sheetQty += unitNo;
                                        }
                                        int qtylen1 = Utility.Print.GetSubString(sheetQty);
                                        //实收数量
                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                        // The layout's price entry decides both the price column
                                        // and its rounding. Without it, round1 defaults to 2 and
                                        // no price column is drawn. pd keeps pointing at this
                                        // entry until the header block replaces it.
                                        int round1 = 2;
                                        if (pd != null)
                                        {
                                            round1 = pd.round;
                                        }
                                        string sheetPrice = PrintCommon.CutQty(price, round1, 8);
                                        int wclen = Utility.Print.GetSubString(sheetPrice);
                                        // deskTablele, the measured width of this dish's price
                                        // text, is the price column's width. The price is drawn at
                                        // xx - deskTablele, and the quantity just left of it at xx
                                        // - qtylen1 * dispx - deskTablele. Example: xx 150,
                                        // deskTablele 30, qtylen1 4 and dispx 6.5 put the quantity
                                        // at 94 and the price at 120.
                                        float deskTablele = g.MeasureString(sheetPrice, GetFont("小号字体")).Width;
                                        string priceStr = PrintCommon.CutQty(price, 2, 8);
                                        int priceLen = Utility.Print.GetSubString(priceStr);
                                        // With a price column, the header and the dish line carry
                                        // quantity and price. The else branch draws the quantity
                                        // alone, right-aligned against xx.
                                        if (pd != null && pd.isPrint)
                                        {
                                            retD = "  菜品";
                                            int itemLen = Utility.Print.GetSubString(retD);
                                            string headNumName = "数量";
                                            pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                            if (pd != null && pd.isPrint)
                                            {
                                                headNumName = "数量/单位";
                                            }
                                            int numLen = Utility.Print.GetSubString(headNumName);

                                            string headPriceName = "价格";
                                            int headPriceLen = Utility.Print.GetSubString(headPriceName);
                                            // The column header and its separator are drawn once
                                            // for each set meal, before its first component row.
                                            // The separator length is the moveX left by the
                                            // earlier full-width separator.
                                            if (ii == 0)
                                            {//表头
                                                float numLenWid = g.MeasureString(headNumName, GetFont("小号字体")).Width;
                                                float priceLenWid = g.MeasureString(headPriceName, GetFont("小号字体")).Width;
                                                y = printX;
                                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                // Header labels are right-aligned: the quantity
                                                // label ends where the price column begins, and the
                                                // price label ends at xx. The column position comes
                                                // from the current row's price width.
                                                g.DrawString(headNumName, GetFont("小号字体"), Brushes.Black, xx - numLenWid - deskTablele, printY2);

                                                g.DrawString(headPriceName, GetFont("小号字体"), Brushes.Black, xx - priceLenWid, printY2);
                                                printY2 += g.MeasureString(headPriceName, GetFont("小号字体")).Height;
                                                y = printX;
                                                retD = "-".PadLeft(moveX, '-');
                                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                            }

                                            //*****************这里写着 菜品  数量 价格*******************
                                            //判断长度是否不足，不足换行
                                            if (xhlen + len + qtylen1 + wclen > tempLen)
                                            {
                                                // Reached when the unit count of prefix + name +
                                                // quantity + price exceeds tempLen. The name then
                                                // takes its own line and the figures go to the next.
                                                // Example: 2 + 18 + 5 + 8 = 33 > 32 on 58 paper
                                                // wraps, while a total of 31 stays on one line.
                                                y = printX;
                                                //打印菜品
                                                g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                printY2 += g.MeasureString(itemName, GetFont("小号字体")).Height;
                                                y = printX;
                                                //打印数量 价格
                                                g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                // Figures on the wrapped line keep the same
                                                // right-aligned positions as on a single line, so
                                                // the columns match either way.
                                                g.DrawString(sheetPrice, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                printY2 += g.MeasureString(sheetPrice, GetFont("小号字体")).Height;
                                            }
                                            else
                                            {
                                                // Everything fits on one line. The height advance is
                                                // taken once, from the price text.
                                                y = printX;
                                                //打印菜品
                                                g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                //打印数量 价格
                                                g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                g.DrawString(sheetPrice, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                printY2 += g.MeasureString(sheetPrice, GetFont("小号字体")).Height;
                                            }
                                        }
                                        else
                                        {
                                            retD = "  菜品";
                                            int itemLen = Utility.Print.GetSubString(retD);
                                            string headNumName = "数量";
                                            pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                            if (pd != null && pd.isPrint)
                                            {
                                                headNumName = "数量/单位";
                                            }
                                            int numLen = Utility.Print.GetSubString(headNumName);
                                            // Without a price column the quantity label is
                                            // right-aligned at xx, again only before the first
                                            // component.
                                            if (ii == 0)
                                            {//表头
                                                float numLenWid = g.MeasureString(headNumName, GetFont("小号字体")).Width;
                                                y = printX;
                                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                g.DrawString(headNumName, GetFont("小号字体"), Brushes.Black, xx - numLenWid, printY2);
                                                printY2 += g.MeasureString(headNumName, GetFont("小号字体")).Height;
                                                y = printX;
                                                retD = "-".PadLeft(moveX, '-');
                                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                            }


                                            //*****************这里写着 菜品  数量 *******************
                                            //判断长度是否不足，不足换行
                                            if (xhlen + len + qtylen1 > tempLen)
                                            {
                                                // Same unit test without the price width: prefix +
                                                // name + quantity above tempLen puts the name on its
                                                // own line and the quantity below it.
                                                y = printX;
                                                g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                printY2 += g.MeasureString(itemName, GetFont("小号字体")).Height;
                                                y = printX;
                                                g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                printY2 += g.MeasureString(sheetQty, GetFont("小号字体")).Height;
                                            }
                                            else
                                            {
                                                // Name at the left and quantity right-aligned at xx
                                                // - qtylen1 * dispx, both on the same line.
                                                y = printX;
                                                g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                printY2 += g.MeasureString(sheetQty, GetFont("小号字体")).Height;
                                            }
                                        }


                                        //获取明细口味
                                        DataTable dtView = sal.SelectDetailTaste(UtilityHandler.ToStringEx(softId), sheetNo, sheetSort, itemId);
                                        // Tastes are fetched for each dish row by soft id, sheet
                                        // number, the row's sheet_sort and item_id. A null or
                                        // empty result skips the taste section.
                                        if (dtView != null && dtView.Rows.Count > 0)
                                        {
                                            // lineFeed selects one of the two taste layouts
                                            // described where it was read. Preparation methods
                                            // always come before flavours.
                                            if (lineFeed)
                                            {
                                                // DataTable.Select with this filter picks
                                                // preparation methods (type "01"). Flavours (type
                                                // "02") follow in a second pass with the same
                                                // layout.
                                                DataRow[] dtarry = dtView.Select("taste_type ='01'");
                                                //做法
                                                if (dtarry != null && dtarry.Length > 0)
                                                {
                                                    string tasteNo = "";
                                                    string tasteName = "";
                                                    decimal addRange = 0;
                                                    // The label is drawn once, and y then moves past it
                                                    // so the first taste starts beside the label.
                                                    retD = "  做法:";
                                                    int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                    y = printX;
                                                    //打印 做法
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    // If a taste has to be split, y becomes printX, and
                                                    // every later taste in this pass then starts at the
                                                    // left edge instead of beside the label.
                                                    y = y + g.MeasureString(retD, GetFont("小号字体")).Width;
                                                    foreach (DataRow dr in dtarry)
                                                    {
                                                        // Each taste adds the dish quantity to wcjhj and
                                                        // quantity times surcharge to hjAmount. Example:
                                                        // quantity 2 with two preparation methods at 1.00
                                                        // and 0 adds 4 to wcjhj and 2.00 to hjAmount.
                                                        wcjhj += qty;
                                                        tasteNo = UtilityHandler.ToStringEx(dr["taste_no"]);
                                                        addRange = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["add_range"]));
                                                        hjAmount += qty * addRange;
                                                        tasteName = UtilityHandler.ToStringEx(dr["taste_name"]);
                                                        int tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                        // The surcharge text uses the price rounding round1
                                                        // and width 8, the same as the dish price.
                                                        string tasteMoney = PrintCommon.CutQty(addRange, round1, 8);
                                                        int tasteMoneyLen = Utility.Print.GetSubString(tasteMoney);
                                                        // The price entry is looked up again for each taste,
                                                        // so the surcharge column appears exactly when the
                                                        // dish price column does.
                                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                                        // The overflow test inside is label + name +
                                                        // quantity + surcharge > tempLen, all in units. On
                                                        // overflow the name takes its own line or lines and
                                                        // the figures go to the next; otherwise all four
                                                        // share one line.
                                                        if (pd != null && pd.isPrint)
                                                        {
                                                            //判断长度是否不足，不足换行
                                                            if (tasteTypeLen + tasteNameLen + qtylen1 + tasteMoneyLen > tempLen)
                                                            {
                                                                // A name that exceeds tempLen even with just the
                                                                // label is cut at tempLen units. The first piece is
                                                                // drawn beside the label and the remainder at the
                                                                // left edge on the next line.
                                                                if (tasteTypeLen + tasteNameLen > tempLen)
                                                                {
                                                                    string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                    string bbb = tasteName.Replace(asss, "");
                                                                    g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                    y = printX;
                                                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                }
                                                                // Quantity and surcharge reuse the dish's qtylen1
                                                                // and deskTablele, so they line up under the dish's
                                                                // own figures.
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                // Fits on one line: name beside the label, figures
                                                                // at the dish's column positions, one height
                                                                // advance.
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                //敲定金额 及 数量
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Without a price column only the quantity follows
                                                            // the name. The height advance measures tasteMoney,
                                                            // which in the same small font gives one line's
                                                            // height.
                                                            if (tasteTypeLen + tasteNameLen + qtylen1 > tempLen)
                                                            {
                                                                if (tasteTypeLen + tasteNameLen > tempLen)
                                                                {
                                                                    string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                    string bbb = tasteName.Replace(asss, "");
                                                                    g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                    y = printX;
                                                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                }
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                    }
                                                }
                                                //口味
                                                DataRow[] dtarry1 = dtView.Select("taste_type ='02'");
                                                // Flavour pass, built the same way as the
                                                // preparation pass above, with its own label. It
                                                // also adds to wcjhj and hjAmount for every flavour.
                                                if (dtarry1 != null && dtarry1.Length > 0)
                                                {
                                                    string tasteNo = "";
                                                    string tasteName = "";
                                                    decimal addRange = 0;
                                                    retD = "  口味:";
                                                    int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                    y = printX;
                                                    //打印 口味
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    y = y + g.MeasureString(retD, GetFont("小号字体")).Width;
                                                    foreach (DataRow dr in dtarry1)
                                                    {
                                                        // The per-flavour quantity bookkeeping matches the
                                                        // preparation pass, so the line-feed layout raises
                                                        // the printed quantity total once for every taste
                                                        // row.
                                                        wcjhj += qty;
                                                        tasteNo = UtilityHandler.ToStringEx(dr["taste_no"]);
                                                        addRange = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["add_range"]));
                                                        hjAmount += qty * addRange;
                                                        tasteName = UtilityHandler.ToStringEx(dr["taste_name"]);
                                                        int tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                        string tasteMoney = PrintCommon.CutQty(addRange, round1, 8);
                                                        int tasteMoneyLen = Utility.Print.GetSubString(tasteMoney);
                                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                                        if (pd != null && pd.isPrint)
                                                        {
                                                            //判断长度是否不足，不足换行
                                                            if (tasteTypeLen + tasteNameLen + qtylen1 + tasteMoneyLen > tempLen)
                                                            {
                                                                if (tasteTypeLen + tasteNameLen > tempLen)
                                                                {
                                                                    string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                    string bbb = tasteName.Replace(asss, "");
                                                                    g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                    y = printX;
                                                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                }
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                //敲定金额 及 数量
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (tasteTypeLen + tasteNameLen + qtylen1 > tempLen)
                                                            {
                                                                if (tasteTypeLen + tasteNameLen > tempLen)
                                                                {
                                                                    string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                    string bbb = tasteName.Replace(asss, "");
                                                                    g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                    y = printX;
                                                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                }
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Compact taste layout, used when lineFeed is false.
                                                // The label goes on its own line, and the names are
                                                // listed under it, indented.
                                                DataRow[] dtarry = dtView.Select("taste_type ='01'");
                                                //做法
                                                if (dtarry != null && dtarry.Length > 0)
                                                {
                                                    string tasteName = "";
                                                    retD = "  做法:";
                                                    int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                    y = printX;
                                                    //打印 做法
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                                    // The indent is the label's unit count times
                                                    // sizeLen, fixed at 12 per unit, and it is measured
                                                    // from 0 rather than from printX. Example: a label
                                                    // counted as 8 units indents 96.
                                                    y = tasteTypeLen * sizeLen;
                                                    foreach (DataRow dr in dtarry)
                                                    {
                                                        // Names are joined with commas. Rows A, B and C give
                                                        // "A,B,C,", and the trim that follows removes the
                                                        // last comma.
                                                        tasteName = tasteName + UtilityHandler.ToStringEx(dr["taste_name"]) + ",";
                                                    }
                                                    tasteName = tasteName.TrimEnd(new char[] { ',' });
                                                    int tasteNameLen = Utility.Print.GetSubString(tasteName);

                                                    //做法
                                                    int countR = tasteNameLen / (tempLen - tasteTypeLen);
                                                    // countR is how many full lines of (tempLen - label
                                                    // units) the names fill, and remainder is the units
                                                    // left over. A tempLen equal to the label's unit
                                                    // count divides by zero, which the catch logs and
                                                    // rethrows.
                                                    int remainder = tasteNameLen % (tempLen - tasteTypeLen);
                                                    // Fewer units than one line: the names are drawn
                                                    // whole at the indent.
                                                    if (countR < 1)
                                                    {
                                                        //不足一行 就直接打印
                                                        g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                        printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                    }
                                                    else
                                                    {
                                                        // Each pass cuts one line's worth while the rest
                                                        // still overflows, and the leftover prints
                                                        // afterwards if remainder is nonzero. Example:
                                                        // tempLen 32, label 8 and names 50 give countR 2 and
                                                        // remainder 2; with 24-unit cuts the passes leave 26
                                                        // and then 2, which print last.
                                                        for (int lineIndex = 0; lineIndex < countR; lineIndex++)
                                                        {
                                                            // Both sides are multiplied by sizeLen, which does
                                                            // not change the outcome: the test is label + rest >
                                                            // tempLen. With 48 name units, the second pass finds
                                                            // 8 + 24 = 32, not above 32, so it prints the rest
                                                            // whole, and remainder 0 adds nothing.
                                                            if (tasteTypeLen * sizeLen + tasteNameLen * sizeLen > tempLen * sizeLen)
                                                            {
                                                                string asss = Utility.Print.GetSubString(tasteName, (tempLen - tasteTypeLen));
                                                                // Replace removes the printed piece from tasteName
                                                                // and the length is recounted, so the next pass
                                                                // works on what is left.
                                                                tasteName = tasteName.Replace(asss, "");
                                                                tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                                g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                        // remainder comes from the original length, so this
                                                        // step prints the leftover text still in tasteName
                                                        // after the loop's cuts.
                                                        if (remainder > 0)
                                                        {
                                                            //打印小于 总数量的字符串
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                        }
                                                    }
                                                }
                                                //口味
                                                DataRow[] dtarry1 = dtView.Select("taste_type ='02'");
                                                // Flavours in the compact layout, wrapped by the
                                                // same countR and remainder arithmetic as the
                                                // preparation names.
                                                if (dtarry1 != null && dtarry1.Length > 0)
                                                {
                                                    string tasteName = "";
                                                    retD = "  口味:";
                                                    int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                    y = printX;
                                                    //打印 口味
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                                    // Same absolute indent as for preparation methods:
                                                    // label units times 12.
                                                    y = tasteTypeLen * sizeLen;
                                                    foreach (DataRow dr in dtarry1)
                                                    {
                                                        tasteName = tasteName + UtilityHandler.ToStringEx(dr["taste_name"]) + ",";
                                                    }
                                                    tasteName = tasteName.TrimEnd(new char[] { ',' });
                                                    int tasteNameLen = Utility.Print.GetSubString(tasteName);

                                                    //口味
                                                    int countR = tasteNameLen / (tempLen - tasteTypeLen);
                                                    int remainder = tasteNameLen % (tempLen - tasteTypeLen);
                                                    if (countR < 1)
                                                    {
                                                        //不足一行 就直接打印
                                                        g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                        printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;

                                                    }
                                                    else
                                                    {
                                                        for (int lineIndex = 0; lineIndex < countR; lineIndex++)
                                                        {
                                                            if (tasteTypeLen * sizeLen + tasteNameLen * sizeLen > tempLen * sizeLen)
                                                            {
                                                                string asss = Utility.Print.GetSubString(tasteName, (tempLen - tasteTypeLen));
                                                                tasteName = tasteName.Replace(asss, "");
                                                                tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                                g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                        if (remainder > 0)
                                                        {
                                                            //打印小于 总数量的字符串
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // Ordinary dish, or the split switch is off: the row from dt
                                    // itself is drawn, with the same quantity and amount
                                    // bookkeeping as a set-meal component.
                                    int sheetSort = UtilityHandler.ToIntEx(UtilityHandler.ToStringEx(dt.Rows[ci]["sheet_sort"]));
                                    decimal qty = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dt.Rows[ci]["sub_qty"]));
                                    wcjhj += UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dt.Rows[ci]["sub_qty"]));
                                    decimal price = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dt.Rows[ci]["real_prc"]));
                                    hjAmount += qty * price;
                                    //菜品行序号
                                    int itemId = UtilityHandler.ToIntEx(UtilityHandler.ToStringEx(dt.Rows[ci]["item_id"]));
                                    //菜品名称
                                    string itemName = UtilityHandler.ToStringEx(dt.Rows[ci]["item_name"]);
                                    // Star prefix as for set-meal components. In this branch len
                                    // is counted after the star has been added.
                                    if (UtilityHandler.ToStringEx(dt.Rows[ci]["isPrimary"]) == "0")
                                    {
                                        itemName = "☆" + itemName;
                                    }
                                    else
                                    {
                                        itemName = "★" + itemName;
                                    }

                                    //单位
                                    string unitNo = UtilityHandler.ToStringEx(dt.Rows[ci]["unit_no"]);
                                    //根据对应条件取出菜品信息，并打印
                                    string xh = (1).ToString() + ".";
                                    //序号
                                    int xhlen = Utility.Print.GetSubString(xh);

                                    //是否换行打印
                                    pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "taste");

                                    // A missing taste entry gives the compact layout, as in the
                                    // set-meal branch.
                                    bool lineFeed = false;
                                    if (pd != null)
                                    {
                                        lineFeed = pd.lineFeed;
                                    }

                                    //菜品名
                                    int len = Utility.Print.GetSubString(itemName);
                                    // The "1." prefix is added after len was taken, so xhlen and
                                    // len still count separately in the fit test.
                                    itemName = xh + itemName;
                                    int unitNoLen = Utility.Print.GetSubString(unitNo);
                                    pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "num");

                                    string fontSize = "小号字体";
                                    int round = 0;
                                    if (pd != null)
                                    {
                                        fontSize = pd.fontSize;
                                        round = pd.round;

                                    }

                                    // Quantity strings and widths are built exactly as for
                                    // set-meal components, and the same price-column rules follow.
                                    string sheetQty = PrintCommon.CutQty(qty, round, 7);
                                    string qtyStr = PrintCommon.CutQty(qty, round, 7);
                                    int qtylen = Utility.Print.GetSubString(qtyStr);
                                    pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                    if (pd != null && pd.isPrint)
                                    {
                                        sheetQty += unitNo;
                                    }
                                    int qtylen1 = Utility.Print.GetSubString(sheetQty);
                                    //实收数量
                                    pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                    int round1 = 2;
                                    if (pd != null)
                                    {
                                        round1 = pd.round;
                                    }
                                    string sheetPrice = PrintCommon.CutQty(price, round1, 8);
                                    int wclen = Utility.Print.GetSubString(sheetPrice);
                                    float deskTablele = g.MeasureString(sheetPrice, GetFont("小号字体")).Width;
                                    string priceStr = PrintCommon.CutQty(price, 2, 8);
                                    int priceLen = Utility.Print.GetSubString(priceStr);
                                    // Here the column header is drawn every time, since the block
                                    // holds exactly this one dish.
                                    if (pd != null && pd.isPrint)
                                    {
                                        retD = "  菜品";
                                        int itemLen = Utility.Print.GetSubString(retD);
                                        string headNumName = "数量";
                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                        if (pd != null && pd.isPrint)
                                        {
                                            headNumName = "数量/单位";
                                        }
                                        int numLen = Utility.Print.GetSubString(headNumName);

                                        string headPriceName = "价格";
                                        int headPriceLen = Utility.Print.GetSubString(headPriceName);
                                        //表头
                                        float numLenWid = g.MeasureString(headNumName, GetFont("小号字体")).Width;
                                        float priceLenWid = g.MeasureString(headPriceName, GetFont("小号字体")).Width;
                                        y = printX;
                                        g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                        g.DrawString(headNumName, GetFont("小号字体"), Brushes.Black, xx - numLenWid - deskTablele, printY2);

                                        g.DrawString(headPriceName, GetFont("小号字体"), Brushes.Black, xx - priceLenWid, printY2);
                                        printY2 += g.MeasureString(headPriceName, GetFont("小号字体")).Height;
                                        y = printX;
                                        // The header's separator reuses the dash count from the
                                        // full-width separator drawn after the memo.
                                        retD = "-".PadLeft(moveX, '-');
                                        g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                        printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;

                                        //*****************这里写着 菜品  数量 价格*******************
                                        //判断长度是否不足，不足换行
                                        if (xhlen + len + qtylen1 + wclen > tempLen)
                                        {
                                            // The unit count ran past tempLen: the name takes its
                                            // own line, and quantity and price follow on the next
                                            // at their right-aligned columns.
                                            y = printX;
                                            //打印菜品
                                            g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                            printY2 += g.MeasureString(itemName, GetFont("小号字体")).Height;
                                            y = printX;
                                            //打印数量 价格
                                            g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                            g.DrawString(sheetPrice, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                            printY2 += g.MeasureString(sheetPrice, GetFont("小号字体")).Height;
                                        }
                                        else
                                        {
                                            y = printX;
                                            //打印菜品
                                            g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                            //打印数量 价格
                                            g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                            g.DrawString(sheetPrice, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                            printY2 += g.MeasureString(sheetPrice, GetFont("小号字体")).Height;
                                        }
                                    }
                                    else
                                    {
                                        retD = "  菜品";
                                        int itemLen = Utility.Print.GetSubString(retD);
                                        string headNumName = "数量";
                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                        if (pd != null && pd.isPrint)
                                        {
                                            headNumName = "数量/单位";
                                        }
                                        int numLen = Utility.Print.GetSubString(headNumName);
                                        //表头
                                        float numLenWid = g.MeasureString(headNumName, GetFont("小号字体")).Width;
                                        y = printX;
                                        g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                        g.DrawString(headNumName, GetFont("小号字体"), Brushes.Black, xx - numLenWid, printY2);
                                        printY2 += g.MeasureString(headNumName, GetFont("小号字体")).Height;
                                        y = printX;
                                        retD = "-".PadLeft(moveX, '-');
                                        g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                        printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;


                                        //*****************这里写着 菜品  数量 *******************
                                        //判断长度是否不足，不足换行
                                        if (xhlen + len + qtylen1 > tempLen)
                                        {
                                            // Quantity-only layout, wrapping on the same unit test
                                            // as the other branches.
                                            y = printX;
                                            g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                            printY2 += g.MeasureString(itemName, GetFont("小号字体")).Height;
                                            y = printX;
                                            g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                            printY2 += g.MeasureString(sheetQty, GetFont("小号字体")).Height;
                                        }
                                        else
                                        {
                                            y = printX;
                                            g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                            g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                            printY2 += g.MeasureString(sheetQty, GetFont("小号字体")).Height;
                                        }
                                    }


                                    //获取明细口味
                                    DataTable dtView = sal.SelectDetailTaste(UtilityHandler.ToStringEx(softId), sheetNo, sheetSort, itemId);
                                    // Tastes for the plain dish are fetched by the row's
                                    // sheet_sort and item_id and drawn exactly as for a component
                                    // row.
                                    if (dtView != null && dtView.Rows.Count > 0)
                                    {
                                        if (lineFeed)
                                        {
                                            // Preparation methods in the line-feed layout, with
                                            // per-taste quantity and surcharge.
                                            DataRow[] dtarry = dtView.Select("taste_type ='01'");
                                            //做法
                                            if (dtarry != null && dtarry.Length > 0)
                                            {
                                                string tasteNo = "";
                                                string tasteName = "";
                                                decimal addRange = 0;
                                                retD = "  做法:";
                                                int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                y = printX;
                                                //打印 做法
                                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                // The first method starts beside the label; a split
                                                // sends later methods to the left edge.
                                                y = y + g.MeasureString(retD, GetFont("小号字体")).Width;
                                                foreach (DataRow dr in dtarry)
                                                {
                                                    // Each method adds the dish quantity to the printed
                                                    // quantity total, as in the set-meal branch.
                                                    wcjhj += qty;
                                                    tasteNo = UtilityHandler.ToStringEx(dr["taste_no"]);
                                                    addRange = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["add_range"]));
                                                    hjAmount += qty * addRange;
                                                    tasteName = UtilityHandler.ToStringEx(dr["taste_name"]);
                                                    int tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                    string tasteMoney = PrintCommon.CutQty(addRange, round1, 8);
                                                    int tasteMoneyLen = Utility.Print.GetSubString(tasteMoney);
                                                    pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                                    // The surcharge column follows the layout's price
                                                    // entry, looked up again for each taste.
                                                    if (pd != null && pd.isPrint)
                                                    {
                                                        //判断长度是否不足，不足换行
                                                        if (tasteTypeLen + tasteNameLen + qtylen1 + tasteMoneyLen > tempLen)
                                                        {
                                                            if (tasteTypeLen + tasteNameLen > tempLen)
                                                            {
                                                                string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                string bbb = tasteName.Replace(asss, "");
                                                                g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                y = printX;
                                                                g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                            }
                                                            g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                            g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                            printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                        }
                                                        else
                                                        {
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            //敲定金额 及 数量
                                                            g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                            g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                            printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Without a price column the test drops the
                                                        // surcharge width: label + name + quantity against
                                                        // tempLen.
                                                        if (tasteTypeLen + tasteNameLen + qtylen1 > tempLen)
                                                        {
                                                            if (tasteTypeLen + tasteNameLen > tempLen)
                                                            {
                                                                string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                string bbb = tasteName.Replace(asss, "");
                                                                g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                y = printX;
                                                                g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                            }
                                                            g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                            printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                        }
                                                        else
                                                        {
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                            printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                        }
                                                    }
                                                }
                                            }
                                            //口味
                                            DataRow[] dtarry1 = dtView.Select("taste_type ='02'");
                                            // Flavours in the line-feed layout, after the
                                            // preparation methods.
                                            if (dtarry1 != null && dtarry1.Length > 0)
                                            {
                                                string tasteNo = "";
                                                string tasteName = "";
                                                decimal addRange = 0;
                                                retD = "  口味:";
                                                int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                y = printX;
                                                //打印 口味
                                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                y = y + g.MeasureString(retD, GetFont("小号字体")).Width;
                                                foreach (DataRow dr in dtarry1)
                                                {
                                                    wcjhj += qty;
                                                    tasteNo = UtilityHandler.ToStringEx(dr["taste_no"]);
                                                    addRange = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["add_range"]));
                                                    hjAmount += qty * addRange;
                                                    tasteName = UtilityHandler.ToStringEx(dr["taste_name"]);
                                                    int tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                    string tasteMoney = PrintCommon.CutQty(addRange, round1, 8);
                                                    int tasteMoneyLen = Utility.Print.GetSubString(tasteMoney);
                                                    pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                                    if (pd != null && pd.isPrint)
                                                    {
                                                        //判断长度是否不足，不足换行
                                                        if (tasteTypeLen + tasteNameLen + qtylen1 + tasteMoneyLen > tempLen)
                                                        {
                                                            if (tasteTypeLen + tasteNameLen > tempLen)
                                                            {
                                                                string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                string bbb = tasteName.Replace(asss, "");
                                                                g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                y = printX;
                                                                g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                            }
                                                            g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                            g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                            printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                        }
                                                        else
                                                        {
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            //敲定金额 及 数量
                                                            g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                            g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                            printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (tasteTypeLen + tasteNameLen + qtylen1 > tempLen)
                                                        {
                                                            if (tasteTypeLen + tasteNameLen > tempLen)
                                                            {
                                                                string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                string bbb = tasteName.Replace(asss, "");
                                                                g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                y = printX;
                                                                g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                            }
                                                            g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                            printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                        }
                                                        else
                                                        {
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                            printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Compact layout for the plain dish: names under an
                                            // indented label, wrapped by unit count.
                                            DataRow[] dtarry = dtView.Select("taste_type ='01'");
                                            //做法
                                            if (dtarry != null && dtarry.Length > 0)
                                            {
                                                string tasteName = "";
                                                retD = "  做法:";
                                                int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                y = printX;
                                                //打印 做法
                                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                                // Absolute indent of label units times 12, the same
                                                // as in the set-meal branch.
                                                y = tasteTypeLen * sizeLen;
                                                foreach (DataRow dr in dtarry)
                                                {
                                                    tasteName = tasteName + UtilityHandler.ToStringEx(dr["taste_name"]) + ",";
                                                }
                                                tasteName = tasteName.TrimEnd(new char[] { ',' });
                                                int tasteNameLen = Utility.Print.GetSubString(tasteName);

                                                //做法
                                                int countR = tasteNameLen / (tempLen - tasteTypeLen);
                                                // Leftover units after the full lines; a tempLen no
                                                // larger than the label count leads to the
                                                // divide-by-zero case noted earlier.
                                                int remainder = tasteNameLen % (tempLen - tasteTypeLen);
                                                if (countR < 1)
                                                {
                                                    //不足一行 就直接打印
                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                }
                                                else
                                                {
                                                    // This loop's ii is its own counter and does not
                                                    // refer to any component index.
                                                    for (int ii = 0; ii < countR; ii++)
                                                    {
                                                        if (tasteTypeLen * sizeLen + tasteNameLen * sizeLen > tempLen * sizeLen)
                                                        {
                                                            string asss = Utility.Print.GetSubString(tasteName, (tempLen - tasteTypeLen));
                                                            tasteName = tasteName.Replace(asss, "");
                                                            tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                            g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                        }
                                                        else
                                                        {
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                        }
                                                    }
                                                    // Prints whatever tasteName still holds after the
                                                    // cuts when the original length had a leftover.
                                                    if (remainder > 0)
                                                    {
                                                        //打印小于 总数量的字符串
                                                        g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                        printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                    }
                                                }
                                            }
                                            //口味
                                            DataRow[] dtarry1 = dtView.Select("taste_type ='02'");
                                            // Flavours for the plain dish in the compact layout.
                                            if (dtarry1 != null && dtarry1.Length > 0)
                                            {
                                                string tasteName = "";
                                                retD = "  口味:";
                                                int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                y = printX;
                                                //打印 口味
                                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                                // Same absolute indent for flavours.
                                                y = tasteTypeLen * sizeLen;
                                                foreach (DataRow dr in dtarry1)
                                                {
                                                    tasteName = tasteName + UtilityHandler.ToStringEx(dr["taste_name"]) + ",";
                                                }
                                                tasteName = tasteName.TrimEnd(new char[] { ',' });
                                                int tasteNameLen = Utility.Print.GetSubString(tasteName);

                                                //口味
                                                int countR = tasteNameLen / (tempLen - tasteTypeLen);
                                                int remainder = tasteNameLen % (tempLen - tasteTypeLen);
                                                if (countR < 1)
                                                {
                                                    //不足一行 就直接打印
                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;

                                                }
                                                else
                                                {
                                                    // Cuts one line per pass, as for preparation
                                                    // methods.
                                                    for (int ii = 0; ii < countR; ii++)
                                                    {
                                                        if (tasteTypeLen * sizeLen + tasteNameLen * sizeLen > tempLen * sizeLen)
                                                        {
                                                            string asss = Utility.Print.GetSubString(tasteName, (tempLen - tasteTypeLen));
                                                            tasteName = tasteName.Replace(asss, "");
                                                            tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                            g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                        }
                                                        else
                                                        {
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                        }
                                                    }
                                                    if (remainder > 0)
                                                    {
                                                        //打印小于 总数量的字符串
                                                        g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                        printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                y = printX;
                                // Closing separator. moveX is recomputed with the same formula and
                                // gives the same count as the first separator.
                                moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((xx - y) / diff)));
                                retD = "-".PadLeft(moveX, '-');
                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                //增加底部总计
                                string headTotalName = "合计:";
                                // Total line: label, quantity total and order amount. Their widths
                                // are measured first to choose between one line and a split.
                                float h_tnlw = g.MeasureString(headTotalName, GetFont("小号字体")).Width;

                                // The private two-argument CutQty formats the quantity total. A
                                // whole number drops its decimals (6.00 prints as "6"); a
                                // fractional one keeps two places (2.50 stays "2.50").
                                string h_numName = CutQty(wcjhj, 0);
                                float h_numWD = g.MeasureString(h_numName, GetFont("小号字体")).Width;

                                // The printed amount is the database total for the whole sheet.
                                // The same call with the same soft id and sheet number runs for
                                // each per-dish block, so every block shows the order's total.
                                decimal xjAmount = sal.GetSheetPrice(UtilityHandler.ToStringEx(softId), sheetNo);

                                // Always two decimals: 35 prints as "35.00", while a zero total
                                // prints as "0".
                                string h_priName = CutQty(xjAmount, 2);
                                float h_priWD = g.MeasureString(h_priName, GetFont("小号字体")).Width;

                                // If label, quantity and amount together are wider than xx, they
                                // are joined into one string and split by overflow units, like the
                                // order-time line. Otherwise they share one line.
                                if (h_tnlw + h_numWD + h_priWD > xx)
                                {
                                    //总长度大于纸张长度的话
                                    retD = headTotalName + h_numName + h_priName;
                                    //计算数量
                                    int totalLen = Utility.Print.GetSubString(retD);
                                    // Overflow in units, for example (180 - 150) / 3.5 rounded to
                                    // 9, taken off the joined string's unit count for the first
                                    // piece.
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((h_tnlw + h_numWD + h_priWD - xx) / diff)));

                                    //根据字符数截取
                                    string bbb = Utility.Print.GetSubString(retD, totalLen - moveX);
                                    string ccc = retD.Replace(bbb, "");
                                    // y still equals printX from the closing separator, so the
                                    // first piece starts at the left edge.
                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y = printX;
                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                    g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    g.DrawString(headTotalName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y += h_tnlw;
                                    // Single-line case: the quantity is left-padded by round((xx -
                                    // total width) / (2 * diff)), which moves it toward the
                                    // middle. Example: xx 150, widths 30, 10 and 30 and diff 3.5
                                    // give 80 / 7 = 11.43, so 11.
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((xx - h_tnlw - h_numWD - h_priWD) / (diff * 2))));
                                    h_numName = Utility.Print.PaddingLeft(h_numName, moveX);
                                    g.DrawString(h_numName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y += g.MeasureString(h_numName, GetFont("小号字体")).Width;
                                    // The amount is right-aligned so that it ends at xx, whatever
                                    // the padding did to the quantity.
                                    g.DrawString(h_priName, GetFont("小号字体"), Brushes.Black, xx - h_priWD, printY2);
                                    printY2 += g.MeasureString(h_priName, GetFont("小号字体")).Height;
                                    y = printX;
                                }

                                //时间

                                y = printX;
                                // Print-time line with the current time from DateTimeEx, split by
                                // the same overflow rule as the order time.
                                retD = "时间:" + DateTimeEx.GetNowLongDate;
                                int nowTimeLen = Utility.Print.GetSubString(retD);
                                float aa1a2 = g.MeasureString(retD, GetFont("小号字体")).Width;
                                if (aa1a2 > xx)
                                {
                                    //超长切割
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((aa1a2 - xx) / diff)));
                                    //根据字符数截取
                                    string bbb = Utility.Print.GetSubString(retD, nowTimeLen - moveX);
                                    string ccc = retD.Replace(bbb, "");
                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y = printX;
                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                    g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                }
                                // Storing the cursor in the field makes the next dish block, or
                                // the next copy after the last dish, start below this one. printY
                                // returns to the origin only when a new page event fires.
                                printY = printY2;
                            }
                        }
                        //按单整单打印
                        else if (cookroomRule == "2")
                        {
                            //整单打印
                            {
                                //特殊格式打印菜品
                                PosPrintDetail pd = null;
                                //发送定位打印--左间距
                                float y = printX;
                                //发送定位打印--上间距
                                float printY2 = printY;
                                //horzAlign 居中定位
                                int moveX = 0;

                                //判断是打印标题

                                pd = GetPostPrintDetail(posPrint.printDetails, "title");

                                // Whole-order ticket (rule "2"). The header lines are built as in
                                // the per-dish ticket, but once per copy, and all dishes follow in
                                // one table.
                                if (pd.isPrint)
                                {
                                    retD = "厨 打 单";
                                    if (sheetType == "31")
                                    {
                                        retD = "退 菜 单";
                                    }
                                    float wc = g.MeasureString(retD, GetFont(pd.fontSize)).Width;
                                    ///////////////计算字体居中位置
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((xx - wc) / (d_diff * 2))));
                                    // Title padding from round((xx - title width) / (2 * d_diff)),
                                    // the same centring as the per-dish ticket.
                                    retD = Utility.Print.PaddingLeft(retD, moveX);
                                    y = printX;
                                    g.DrawString(retD, GetFont(pd.fontSize), Brushes.Black, y, printY2);

                                    printY2 += g.MeasureString(retD, GetFont(pd.fontSize)).Height;
                                    y = printX;
                                }

                                // Table-number step as in the per-dish ticket; the brand-number
                                // font is used only for the desk number itself.
                                pd = GetPostPrintDetail(posPrint.printDetails, "brandNum");

                                if (pd.isPrint)
                                {
                                    retD = "餐牌:";
                                    y = printX;
                                    //*****字****
                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y = y + g.MeasureString(retD, GetFont("小号字体")).Width;
                                    // An empty desk number advances by the label's height only.
                                    if (deskNo == "")
                                    {
                                        //*****号****
                                        printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                    }
                                    else
                                    {
                                        g.DrawString(deskNo, GetFont(pd.fontSize), Brushes.Black, y, printY2);
                                        printY2 += g.MeasureString(deskNo, GetFont(pd.fontSize)).Height;
                                    }
                                }
                                y = printX;

                                //获取单号
                                retD = "单号:" + sheetNo;
                                int sheetNoLen = Utility.Print.GetSubString(retD);
                                float aaa = g.MeasureString(retD, GetFont("小号字体")).Width;
                                // Sheet number: round(xx / diff) fitting units on the first line,
                                // the rest below.
                                if (aaa > xx)
                                {
                                    /////下面已经减了3 不需要空格
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal(xx / diff)));
                                    //根据字符数截取
                                    string bbb = Utility.Print.GetSubString(retD, moveX);
                                    string ccc = retD.Replace(bbb, "");
                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y = printX;
                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                    g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                }

                                y = printX;
                                //获取流水号
                                retD = "流水号:" + flowNo;
                                int flowNoLen = Utility.Print.GetSubString(retD);
                                float flowNoWid = g.MeasureString(retD, GetFont("小号字体")).Width;
                                // Flow number, split by the same fit count.
                                if (flowNoWid > xx)
                                {
                                    /////下面已经减了3 不需要空格
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal(xx / diff)));
                                    //根据字符数截取
                                    string bbb = Utility.Print.GetSubString(retD, moveX);
                                    string ccc = retD.Replace(bbb, "");
                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y = printX;
                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                    g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                }
                                //获取落单时间
                                DataTable dtMaster = new DataTable();
                                dtMaster = sal.SelectPosDetail(UtilityHandler.ToStringEx(softId), sheetNo);

                                y = printX;
                                // Order time from the header, formatted as year-month-day and
                                // 24-hour time.
                                retD = "落单时间:" + UtilityHandler.ToDateTime(operDate, DateTime.Now).Value.ToString("yyyy-MM-dd HH:mm:ss");
                                int sheetTimeLen = Utility.Print.GetSubString(retD);
                                float aa1a = g.MeasureString(retD, GetFont("小号字体")).Width;
                                // Overflow-based split: the units sticking out past xx are taken
                                // off the first line.
                                if (aa1a > xx)
                                {
                                    /////下面已经减了3 不需要空格
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((aa1a - xx) / diff)));
                                    //根据字符数截取
                                    string bbb = Utility.Print.GetSubString(retD, sheetTimeLen - moveX);
                                    string ccc = retD.Replace(bbb, "");
                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y = printX;
                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                    g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                }

                                //信息

                                y = printX;
                                //单注不为空则打印
                                retD = "单注:";
                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                // y becomes the label's width alone, matching printX plus width
                                // under the zero origin.
                                y = g.MeasureString(retD, GetFont("小号字体")).Width;
                                if (posMemo == "")
                                {
                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    retD = posMemo;
                                    int sheetMemoLen = Utility.Print.GetSubString(retD);
                                    float aa1a1 = g.MeasureString(retD, GetFont("小号字体")).Width;
                                    // The memo fits against the space right of its label; any
                                    // overflow continues at the left edge.
                                    if (aa1a1 > xx - y)
                                    {
                                        /////下面已经减了3 不需要空格
                                        moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((aa1a1 - xx + y) / diff)));
                                        //根据字符数截取
                                        string bbb = Utility.Print.GetSubString(retD, sheetMemoLen - moveX);
                                        string ccc = retD.Replace(bbb, "");
                                        g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                        y = printX;
                                        printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                        g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                        printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                    }
                                    else
                                    {
                                        g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                        printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                    }
                                }

                                //实现分隔线格式 ====
                                y = printX;
                                // Full-width separator. Its dash count stays in moveX for every
                                // dish-table separator that follows.
                                moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((xx - y) / diff)));
                                retD = "-".PadLeft(moveX, '-');
                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;

                                // Totals here cover every dish of the order. Both restart at zero
                                // for each copy, because they are declared inside the copy loop.
                                decimal wcjhj = 0;
                                decimal hjAmount = 0;
                                //汇总的菜品打印多行 所以需要循环读取即可
                                for (int ci = 0; ci < dt.Rows.Count; ci++)
                                {
                                    // Each dish row, in dt's row order, is either expanded into
                                    // set-meal components or drawn as itself.
                                    if (SysPara.setTaoCai == 1 && UtilityHandler.ToStringEx(dt.Rows[ci]["is_itemcs"]) == "1")
                                    {
                                        DataTable dtDeatil = dt.Copy();
                                        //获取当前菜品明细  只包括当前明细
                                        dtDeatil.Rows.Clear();
                                        dtDeatil.ImportRow(dt.Rows[ci]);
                                        // The one-row table built from this dish goes to
                                        // GetPosDetailcs, and the rows it returns are drawn in the
                                        // dish's place.
                                        dtDeatil = bizMana.GetPosDetailcs(UtilityHandler.ToStringEx(softId), sheetNo, dtDeatil);

                                        //这里是根据单据号+菜品 取出要打印的数据
                                        for (int ii = 0; ii < dtDeatil.Rows.Count; ii++)
                                        {
                                            // Sequence numbers follow dt's row index: the third
                                            // row prints as "3.", and every component of a split
                                            // set meal repeats its row's number.
                                            int sheetSort = UtilityHandler.ToIntEx(UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["sheet_sort"]));
                                            decimal qty = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["sub_qty"]));
                                            wcjhj += UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["sub_qty"]));
                                            decimal price = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["real_prc"]));
                                            hjAmount += qty * price;
                                            //菜品行序号
                                            int itemId = UtilityHandler.ToIntEx(UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["item_id"]));
                                            //菜品名称
                                            string itemName = UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["item_name"]);

                                            //根据对应条件取出菜品信息，并打印
                                            string xh = (ci + 1).ToString() + ".";
                                            //序号
                                            int xhlen = Utility.Print.GetSubString(xh);
                                            //菜品名
                                            int len = Utility.Print.GetSubString(itemName);
                                            // Hollow star for isPrimary "0", solid star otherwise;
                                            // len is recounted after the prefix.
                                            if (UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["isPrimary"]) == "0")
                                            {
                                                itemName = "☆" + itemName;
                                                len = Utility.Print.GetSubString(itemName);
                                            }
                                            else
                                            {
                                                itemName = "★" + itemName;
                                                len = Utility.Print.GetSubString(itemName);
                                            }
                                            //单位
                                            string unitNo = UtilityHandler.ToStringEx(dtDeatil.Rows[ii]["unit_no"]);

                                            //是否换行打印
                                            pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "taste");

                                            // The taste layout choice is read again for each
                                            // component, from the same taste entry.
                                            bool lineFeed = false;
                                            if (pd != null)
                                            {
                                                lineFeed = pd.lineFeed;
                                            }
                                            // The prefix is joined to the name for drawing, while
                                            // its width stays separate in xhlen.
                                            itemName = xh + itemName;
                                            int unitNoLen = Utility.Print.GetSubString(unitNo);
                                            // The quantity rounding comes from the layout's
                                            // quantity entry, and defaults to 0.
                                            pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "num");

                                            string fontSize = "小号字体";
                                            int round = 0;
                                            if (pd != null)
                                            {
                                                fontSize = pd.fontSize;
                                                round = pd.round;
                                            }

                                            // Both quantity strings use width 7. Only sheetQty can
                                            // carry the unit, which keeps taste lines to the bare
                                            // number.
                                            string sheetQty = PrintCommon.CutQty(qty, round, 7);
                                            string qtyStr = PrintCommon.CutQty(qty, round, 7);
                                            int qtylen = Utility.Print.GetSubString(qtyStr);
                                            pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                            // Appending the unit makes qtylen1 include it, which
                                            // shifts the quantity column left by the unit's width.
                                            if (pd != null && pd.isPrint)
                                            {
                                                sheetQty += unitNo;
                                            }
                                            int qtylen1 = Utility.Print.GetSubString(sheetQty);
                                            //实收数量
                                            pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                            // Price rounding defaults to 2 when the layout has no
                                            // price entry.
                                            int round1 = 2;
                                            if (pd != null)
                                            {
                                                round1 = pd.round;
                                            }
                                            string sheetPrice = PrintCommon.CutQty(price, round1, 8);
                                            int wclen = Utility.Print.GetSubString(sheetPrice);
                                            // The price text's measured width sets where the
                                            // quantity and price columns sit for this row and its
                                            // tastes.
                                            float deskTablele = g.MeasureString(sheetPrice, GetFont("小号字体")).Width;
                                            string priceStr = PrintCommon.CutQty(price, 2, 8);
                                            int priceLen = Utility.Print.GetSubString(priceStr);
                                            // The price column is drawn only when the price entry
                                            // exists and is enabled.
                                            if (pd != null && pd.isPrint)
                                            {
                                                retD = "  菜品";
                                                int itemLen = Utility.Print.GetSubString(retD);
                                                string headNumName = "数量";
                                                pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                                if (pd != null && pd.isPrint)
                                                {
                                                    headNumName = "数量/单位";
                                                }
                                                int numLen = Utility.Print.GetSubString(headNumName);

                                                string headPriceName = "价格";
                                                int headPriceLen = Utility.Print.GetSubString(headPriceName);
                                                // The header is drawn before the first component of
                                                // each set meal, so an order with several set meals
                                                // shows the header once for each.
                                                if (ii == 0)
                                                {//表头
                                                    float numLenWid = g.MeasureString(headNumName, GetFont("小号字体")).Width;
                                                    float priceLenWid = g.MeasureString(headPriceName, GetFont("小号字体")).Width;
                                                    y = printX;
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    // The quantity label ends where this row's price
                                                    // column begins.
                                                    g.DrawString(headNumName, GetFont("小号字体"), Brushes.Black, xx - numLenWid - deskTablele, printY2);

                                                    g.DrawString(headPriceName, GetFont("小号字体"), Brushes.Black, xx - priceLenWid, printY2);
                                                    printY2 += g.MeasureString(headPriceName, GetFont("小号字体")).Height;
                                                    y = printX;
                                                    retD = "-".PadLeft(moveX, '-');
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                                }

                                                //*****************这里写着 菜品  数量 价格*******************
                                                //判断长度是否不足，不足换行
                                                if (xhlen + len + qtylen1 + wclen > tempLen)
                                                {
                                                    // Wrapped layout: the name alone, then quantity and
                                                    // price on the next line at the same columns.
                                                    y = printX;
                                                    //打印菜品
                                                    g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    printY2 += g.MeasureString(itemName, GetFont("小号字体")).Height;
                                                    y = printX;
                                                    //打印数量 价格
                                                    g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                    g.DrawString(sheetPrice, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                    printY2 += g.MeasureString(sheetPrice, GetFont("小号字体")).Height;
                                                }
                                                else
                                                {
                                                    // One-line layout, taking a single height advance
                                                    // from the price text.
                                                    y = printX;
                                                    //打印菜品
                                                    g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    //打印数量 价格
                                                    g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                    g.DrawString(sheetPrice, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                    printY2 += g.MeasureString(sheetPrice, GetFont("小号字体")).Height;
                                                }
                                            }
                                            else
                                            {
                                                retD = "  菜品";
                                                int itemLen = Utility.Print.GetSubString(retD);
                                                string headNumName = "数量";
                                                pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                                if (pd != null && pd.isPrint)
                                                {
                                                    headNumName = "数量/单位";
                                                }
                                                int numLen = Utility.Print.GetSubString(headNumName);
                                                // Quantity-only header, right-aligned at xx, before
                                                // the first component only.
                                                if (ii == 0)
                                                {//表头
                                                    float numLenWid = g.MeasureString(headNumName, GetFont("小号字体")).Width;
                                                    y = printX;
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    g.DrawString(headNumName, GetFont("小号字体"), Brushes.Black, xx - numLenWid, printY2);
                                                    printY2 += g.MeasureString(headNumName, GetFont("小号字体")).Height;
                                                    y = printX;
                                                    retD = "-".PadLeft(moveX, '-');
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                                }


                                                //*****************这里写着 菜品  数量 *******************
                                                //判断长度是否不足，不足换行
                                                if (xhlen + len + qtylen1 > tempLen)
                                                {
                                                    // The name exceeded the quantity-only unit budget,
                                                    // so the quantity moves to the next line.
                                                    y = printX;
                                                    g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    printY2 += g.MeasureString(itemName, GetFont("小号字体")).Height;
                                                    y = printX;
                                                    g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                    printY2 += g.MeasureString(sheetQty, GetFont("小号字体")).Height;
                                                }
                                                else
                                                {
                                                    // Name and right-aligned quantity share one line.
                                                    y = printX;
                                                    g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                    printY2 += g.MeasureString(sheetQty, GetFont("小号字体")).Height;
                                                }
                                            }


                                            //获取明细口味
                                            DataTable dtView = sal.SelectDetailTaste(UtilityHandler.ToStringEx(softId), sheetNo, sheetSort, itemId);
                                            // Tastes for this component, fetched by its own
                                            // sheet_sort and item_id.
                                            if (dtView != null && dtView.Rows.Count > 0)
                                            {
                                                // lineFeed true lists each taste with figures; false
                                                // gives the compact comma-joined list.
                                                if (lineFeed)
                                                {
                                                    // Preparation methods, line-feed layout.
                                                    DataRow[] dtarry = dtView.Select("taste_type ='01'");
                                                    //做法
                                                    if (dtarry != null && dtarry.Length > 0)
                                                    {
                                                        string tasteNo = "";
                                                        string tasteName = "";
                                                        decimal addRange = 0;
                                                        // The label's unit count is part of every fit test
                                                        // in this pass.
                                                        retD = "  做法:";
                                                        int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                        y = printX;
                                                        //打印 做法
                                                        g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                        // The first method is drawn right of the label;
                                                        // after a split, later methods start at printX.
                                                        y = y + g.MeasureString(retD, GetFont("小号字体")).Width;
                                                        foreach (DataRow dr in dtarry)
                                                        {
                                                            // Quantity total and amount grow for every method,
                                                            // as in the per-dish ticket.
                                                            wcjhj += qty;
                                                            tasteNo = UtilityHandler.ToStringEx(dr["taste_no"]);
                                                            addRange = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["add_range"]));
                                                            hjAmount += qty * addRange;
                                                            tasteName = UtilityHandler.ToStringEx(dr["taste_name"]);
                                                            int tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                            // Surcharge formatted with the price rounding at
                                                            // width 8.
                                                            string tasteMoney = PrintCommon.CutQty(addRange, round1, 8);
                                                            int tasteMoneyLen = Utility.Print.GetSubString(tasteMoney);
                                                            pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                                            // Surcharge column shown under the same condition as
                                                            // the dish price column.
                                                            if (pd != null && pd.isPrint)
                                                            {
                                                                //判断长度是否不足，不足换行
                                                                if (tasteTypeLen + tasteNameLen + qtylen1 + tasteMoneyLen > tempLen)
                                                                {
                                                                    // A name too long even for a line of its own is cut
                                                                    // at tempLen units, with the remainder on the next
                                                                    // line.
                                                                    if (tasteTypeLen + tasteNameLen > tempLen)
                                                                    {
                                                                        string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                        string bbb = tasteName.Replace(asss, "");
                                                                        g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                        y = printX;
                                                                        g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                    }
                                                                    else
                                                                    {
                                                                        g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                    }
                                                                    // Figures after a wrapped name sit at the dish's
                                                                    // quantity and price columns.
                                                                    g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                    g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                    printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    //敲定金额 及 数量
                                                                    g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                    g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                    printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Quantity-only variant of the fit test.
                                                                if (tasteTypeLen + tasteNameLen + qtylen1 > tempLen)
                                                                {
                                                                    if (tasteTypeLen + tasteNameLen > tempLen)
                                                                    {
                                                                        string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                        string bbb = tasteName.Replace(asss, "");
                                                                        g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                        y = printX;
                                                                        g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                    }
                                                                    else
                                                                    {
                                                                        g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                    }
                                                                    // The quantity goes on its own line, with the height
                                                                    // measured on the surcharge text.
                                                                    g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                    printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                    printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    //口味
                                                    DataRow[] dtarry1 = dtView.Select("taste_type ='02'");
                                                    // Flavours in the line-feed layout, after the
                                                    // preparation methods.
                                                    if (dtarry1 != null && dtarry1.Length > 0)
                                                    {
                                                        string tasteNo = "";
                                                        string tasteName = "";
                                                        decimal addRange = 0;
                                                        retD = "  口味:";
                                                        int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                        y = printX;
                                                        //打印 口味
                                                        g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                        // Flavours start beside their own label.
                                                        y = y + g.MeasureString(retD, GetFont("小号字体")).Width;
                                                        foreach (DataRow dr in dtarry1)
                                                        {
                                                            // Each flavour also adds the quantity and its
                                                            // surcharge to the totals.
                                                            wcjhj += qty;
                                                            tasteNo = UtilityHandler.ToStringEx(dr["taste_no"]);
                                                            addRange = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["add_range"]));
                                                            hjAmount += qty * addRange;
                                                            tasteName = UtilityHandler.ToStringEx(dr["taste_name"]);
                                                            int tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                            string tasteMoney = PrintCommon.CutQty(addRange, round1, 8);
                                                            int tasteMoneyLen = Utility.Print.GetSubString(tasteMoney);
                                                            pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                                            if (pd != null && pd.isPrint)
                                                            {
                                                                //判断长度是否不足，不足换行
                                                                if (tasteTypeLen + tasteNameLen + qtylen1 + tasteMoneyLen > tempLen)
                                                                {
                                                                    if (tasteTypeLen + tasteNameLen > tempLen)
                                                                    {
                                                                        string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                        string bbb = tasteName.Replace(asss, "");
                                                                        g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                        y = printX;
                                                                        g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                    }
                                                                    else
                                                                    {
                                                                        g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                    }
                                                                    g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                    g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                    printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    //敲定金额 及 数量
                                                                    g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                    g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                    printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (tasteTypeLen + tasteNameLen + qtylen1 > tempLen)
                                                                {
                                                                    if (tasteTypeLen + tasteNameLen > tempLen)
                                                                    {
                                                                        string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                        string bbb = tasteName.Replace(asss, "");
                                                                        g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                        y = printX;
                                                                        g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                    }
                                                                    else
                                                                    {
                                                                        g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                        printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                    }
                                                                    g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                    printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                    printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Compact preparation list for this component.
                                                    DataRow[] dtarry = dtView.Select("taste_type ='01'");
                                                    //做法
                                                    if (dtarry != null && dtarry.Length > 0)
                                                    {
                                                        string tasteName = "";
                                                        retD = "  做法:";
                                                        int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                        y = printX;
                                                        //打印 做法
                                                        g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                        printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                                        // Indent of label units times sizeLen (12), measured
                                                        // from 0.
                                                        y = tasteTypeLen * sizeLen;
                                                        foreach (DataRow dr in dtarry)
                                                        {
                                                            tasteName = tasteName + UtilityHandler.ToStringEx(dr["taste_name"]) + ",";
                                                        }
                                                        // Trimming the trailing comma leaves "A,B" for two
                                                        // rows.
                                                        tasteName = tasteName.TrimEnd(new char[] { ',' });
                                                        int tasteNameLen = Utility.Print.GetSubString(tasteName);

                                                        //做法
                                                        int countR = tasteNameLen / (tempLen - tasteTypeLen);
                                                        // Leftover units beyond full lines of tempLen minus
                                                        // the label units.
                                                        int remainder = tasteNameLen % (tempLen - tasteTypeLen);
                                                        if (countR < 1)
                                                        {
                                                            //不足一行 就直接打印
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                        }
                                                        else
                                                        {
                                                            // One cut per full line while the rest overflows;
                                                            // the leftover prints after the loop.
                                                            for (int lineIndex = 0; lineIndex < countR; lineIndex++)
                                                            {
                                                                // Equivalent to label units + remaining units >
                                                                // tempLen, since both sides share the factor 12.
                                                                if (tasteTypeLen * sizeLen + tasteNameLen * sizeLen > tempLen * sizeLen)
                                                                {
                                                                    string asss = Utility.Print.GetSubString(tasteName, (tempLen - tasteTypeLen));
                                                                    tasteName = tasteName.Replace(asss, "");
                                                                    tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                                    g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                }
                                                            }
                                                            // Draws the text left after the cuts when there was
                                                            // a leftover.
                                                            if (remainder > 0)
                                                            {
                                                                //打印小于 总数量的字符串
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                    }
                                                    //口味
                                                    DataRow[] dtarry1 = dtView.Select("taste_type ='02'");
                                                    // Compact flavour list for this component.
                                                    if (dtarry1 != null && dtarry1.Length > 0)
                                                    {
                                                        string tasteName = "";
                                                        retD = "  口味:";
                                                        int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                        y = printX;
                                                        //打印 口味
                                                        g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                        printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                                        // Same indent as the preparation list.
                                                        y = tasteTypeLen * sizeLen;
                                                        foreach (DataRow dr in dtarry1)
                                                        {
                                                            tasteName = tasteName + UtilityHandler.ToStringEx(dr["taste_name"]) + ",";
                                                        }
                                                        tasteName = tasteName.TrimEnd(new char[] { ',' });
                                                        int tasteNameLen = Utility.Print.GetSubString(tasteName);

                                                        //口味
                                                        int countR = tasteNameLen / (tempLen - tasteTypeLen);
                                                        int remainder = tasteNameLen % (tempLen - tasteTypeLen);
                                                        // Fewer units than one line: printed whole.
                                                        if (countR < 1)
                                                        {
                                                            //不足一行 就直接打印
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;

                                                        }
                                                        else
                                                        {
                                                            // Line-by-line cutting, as for preparation names.
                                                            for (int lineIndex = 0; lineIndex < countR; lineIndex++)
                                                            {
                                                                if (tasteTypeLen * sizeLen + tasteNameLen * sizeLen > tempLen * sizeLen)
                                                                {
                                                                    string asss = Utility.Print.GetSubString(tasteName, (tempLen - tasteTypeLen));
                                                                    tasteName = tasteName.Replace(asss, "");
                                                                    tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                                    g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                }
                                                            }
                                                            if (remainder > 0)
                                                            {
                                                                //打印小于 总数量的字符串
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Plain dish in the whole-order ticket: read from dt
                                        // directly and numbered by its row position.
                                        int sheetSort = UtilityHandler.ToIntEx(UtilityHandler.ToStringEx(dt.Rows[ci]["sheet_sort"]));
                                        decimal qty = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dt.Rows[ci]["sub_qty"]));
                                        // The dish quantity is added once here; tastes in the
                                        // line-feed layout add it again for each taste.
                                        wcjhj += UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dt.Rows[ci]["sub_qty"]));
                                        decimal price = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dt.Rows[ci]["real_prc"]));
                                        hjAmount += qty * price;
                                        //菜品行序号
                                        int itemId = UtilityHandler.ToIntEx(UtilityHandler.ToStringEx(dt.Rows[ci]["item_id"]));
                                        //菜品名称
                                        string itemName = UtilityHandler.ToStringEx(dt.Rows[ci]["item_name"]);
                                        // Star prefix by isPrimary; here len is taken after the
                                        // star has been added.
                                        if (UtilityHandler.ToStringEx(dt.Rows[ci]["isPrimary"]) == "0")
                                        {
                                            itemName = "☆" + itemName;
                                        }
                                        else
                                        {
                                            itemName = "★" + itemName;
                                        }

                                        //单位
                                        string unitNo = UtilityHandler.ToStringEx(dt.Rows[ci]["unit_no"]);
                                        //根据对应条件取出菜品信息，并打印
                                        string xh = (ci + 1).ToString() + ".";
                                        //序号
                                        int xhlen = Utility.Print.GetSubString(xh);

                                        //是否换行打印
                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "taste");

                                        // The taste layout switch defaults to compact when there
                                        // is no taste entry.
                                        bool lineFeed = false;
                                        if (pd != null)
                                        {
                                            lineFeed = pd.lineFeed;
                                        }

                                        //菜品名
                                        int len = Utility.Print.GetSubString(itemName);
                                        // The row number and a dot go in front; xhlen is counted
                                        // separately in the fit test.
                                        itemName = xh + itemName;


                                        int unitNoLen = Utility.Print.GetSubString(unitNo);
                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "num");

                                        string fontSize = "小号字体";
                                        int round = 0;
                                        if (pd != null)
                                        {
                                            fontSize = pd.fontSize;
                                            round = pd.round;

                                        }

                                        // Quantity text at width 7 with the quantity rounding.
                                        string sheetQty = PrintCommon.CutQty(qty, round, 7);
                                        string qtyStr = PrintCommon.CutQty(qty, round, 7);
                                        int qtylen = Utility.Print.GetSubString(qtyStr);
                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                        // The unit joins sheetQty only, so taste lines show the
                                        // bare number.
                                        if (pd != null && pd.isPrint)
                                        {
                                            sheetQty += unitNo;
                                        }
                                        int qtylen1 = Utility.Print.GetSubString(sheetQty);
                                        //实收数量
                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                        int round1 = 2;
                                        if (pd != null)
                                        {
                                            round1 = pd.round;
                                        }
                                        // Price text with the price rounding at width 8. Its
                                        // measured width positions both figure columns.
                                        string sheetPrice = PrintCommon.CutQty(price, round1, 8);
                                        int wclen = Utility.Print.GetSubString(sheetPrice);
                                        float deskTablele = g.MeasureString(sheetPrice, GetFont("小号字体")).Width;
                                        string priceStr = PrintCommon.CutQty(price, 2, 8);
                                        int priceLen = Utility.Print.GetSubString(priceStr);
                                        // In this branch the header and its separator are drawn
                                        // before every plain dish row, not only the first, because
                                        // no row-index check applies.
                                        if (pd != null && pd.isPrint)
                                        {
                                            retD = "  菜品";
                                            int itemLen = Utility.Print.GetSubString(retD);
                                            string headNumName = "数量";
                                            pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                            if (pd != null && pd.isPrint)
                                            {
                                                headNumName = "数量/单位";
                                            }
                                            int numLen = Utility.Print.GetSubString(headNumName);

                                            string headPriceName = "价格";
                                            int headPriceLen = Utility.Print.GetSubString(headPriceName);
                                            //表头
                                            float numLenWid = g.MeasureString(headNumName, GetFont("小号字体")).Width;
                                            float priceLenWid = g.MeasureString(headPriceName, GetFont("小号字体")).Width;
                                            y = printX;
                                            g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                            // The quantity label is right-aligned against this
                                            // row's price column.
                                            g.DrawString(headNumName, GetFont("小号字体"), Brushes.Black, xx - numLenWid - deskTablele, printY2);

                                            g.DrawString(headPriceName, GetFont("小号字体"), Brushes.Black, xx - priceLenWid, printY2);
                                            printY2 += g.MeasureString(headPriceName, GetFont("小号字体")).Height;
                                            y = printX;
                                            // The separator length is the count stored when the
                                            // full-width separator was drawn.
                                            retD = "-".PadLeft(moveX, '-');
                                            g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                            printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;

                                            //*****************这里写着 菜品  数量 价格*******************
                                            //判断长度是否不足，不足换行
                                            if (xhlen + len + qtylen1 + wclen > tempLen)
                                            {
                                                // The units ran past tempLen: name first, figures on
                                                // the following line.
                                                y = printX;
                                                //打印菜品
                                                g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                printY2 += g.MeasureString(itemName, GetFont("小号字体")).Height;
                                                y = printX;
                                                //打印数量 价格
                                                g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                g.DrawString(sheetPrice, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                printY2 += g.MeasureString(sheetPrice, GetFont("小号字体")).Height;
                                            }
                                            else
                                            {
                                                // Everything fits on one line; the height advance
                                                // comes from the price text.
                                                y = printX;
                                                //打印菜品
                                                g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                //打印数量 价格
                                                g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                g.DrawString(sheetPrice, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                printY2 += g.MeasureString(sheetPrice, GetFont("小号字体")).Height;
                                            }
                                        }
                                        else
                                        {
                                            // Quantity-only header, drawn before every plain dish
                                            // row.
                                            retD = "  菜品";
                                            int itemLen = Utility.Print.GetSubString(retD);
                                            string headNumName = "数量";
                                            pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "unit");
                                            if (pd != null && pd.isPrint)
                                            {
                                                headNumName = "数量/单位";
                                            }
                                            int numLen = Utility.Print.GetSubString(headNumName);
                                            //表头
                                            float numLenWid = g.MeasureString(headNumName, GetFont("小号字体")).Width;
                                            // The label and the right-aligned quantity label share
                                            // a line.
                                            y = printX;
                                            g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                            g.DrawString(headNumName, GetFont("小号字体"), Brushes.Black, xx - numLenWid, printY2);
                                            printY2 += g.MeasureString(headNumName, GetFont("小号字体")).Height;
                                            y = printX;
                                            retD = "-".PadLeft(moveX, '-');
                                            g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                            printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;


                                            //*****************这里写着 菜品  数量 *******************
                                            //判断长度是否不足，不足换行
                                            if (xhlen + len + qtylen1 > tempLen)
                                            {
                                                // The quantity moves to its own line when name and
                                                // quantity exceed tempLen units.
                                                y = printX;
                                                g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                printY2 += g.MeasureString(itemName, GetFont("小号字体")).Height;
                                                y = printX;
                                                g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                printY2 += g.MeasureString(sheetQty, GetFont("小号字体")).Height;
                                            }
                                            else
                                            {
                                                // Single-line quantity-only layout.
                                                y = printX;
                                                g.DrawString(itemName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                g.DrawString(sheetQty, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                printY2 += g.MeasureString(sheetQty, GetFont("小号字体")).Height;
                                            }
                                        }


                                        //获取明细口味
                                        DataTable dtView = sal.SelectDetailTaste(UtilityHandler.ToStringEx(softId), sheetNo, sheetSort, itemId);
                                        // Tastes for the plain dish; a null or empty result skips
                                        // them.
                                        if (dtView != null && dtView.Rows.Count > 0)
                                        {
                                            // Line-feed taste layout with per-taste figures.
                                            if (lineFeed)
                                            {
                                                // Preparation methods first.
                                                DataRow[] dtarry = dtView.Select("taste_type ='01'");
                                                //做法
                                                if (dtarry != null && dtarry.Length > 0)
                                                {
                                                    string tasteNo = "";
                                                    string tasteName = "";
                                                    decimal addRange = 0;
                                                    retD = "  做法:";
                                                    int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                    y = printX;
                                                    //打印 做法
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    // Taste names start right of the label.
                                                    y = y + g.MeasureString(retD, GetFont("小号字体")).Width;
                                                    foreach (DataRow dr in dtarry)
                                                    {
                                                        // The per-taste quantity and amount accumulation
                                                        // continues over the whole order.
                                                        wcjhj += qty;
                                                        tasteNo = UtilityHandler.ToStringEx(dr["taste_no"]);
                                                        addRange = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["add_range"]));
                                                        hjAmount += qty * addRange;
                                                        tasteName = UtilityHandler.ToStringEx(dr["taste_name"]);
                                                        int tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                        string tasteMoney = PrintCommon.CutQty(addRange, round1, 8);
                                                        int tasteMoneyLen = Utility.Print.GetSubString(tasteMoney);
                                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                                        // Surcharge column only when the dish price column
                                                        // is shown.
                                                        if (pd != null && pd.isPrint)
                                                        {
                                                            //判断长度是否不足，不足换行
                                                            if (tasteTypeLen + tasteNameLen + qtylen1 + tasteMoneyLen > tempLen)
                                                            {
                                                                if (tasteTypeLen + tasteNameLen > tempLen)
                                                                {
                                                                    // A cut at tempLen units keeps the first piece
                                                                    // beside the label and moves the rest below.
                                                                    string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                    string bbb = tasteName.Replace(asss, "");
                                                                    g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                    y = printX;
                                                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                }
                                                                // Quantity and surcharge under the dish's own
                                                                // columns.
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                //敲定金额 及 数量
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Quantity-only fit test for a taste.
                                                            if (tasteTypeLen + tasteNameLen + qtylen1 > tempLen)
                                                            {
                                                                if (tasteTypeLen + tasteNameLen > tempLen)
                                                                {
                                                                    string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                    string bbb = tasteName.Replace(asss, "");
                                                                    g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                    y = printX;
                                                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                }
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                    }
                                                }
                                                //口味
                                                DataRow[] dtarry1 = dtView.Select("taste_type ='02'");
                                                // Flavours after preparation methods.
                                                if (dtarry1 != null && dtarry1.Length > 0)
                                                {
                                                    string tasteNo = "";
                                                    string tasteName = "";
                                                    decimal addRange = 0;
                                                    retD = "  口味:";
                                                    int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                    y = printX;
                                                    //打印 口味
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    // Flavours start beside their label.
                                                    y = y + g.MeasureString(retD, GetFont("小号字体")).Width;
                                                    foreach (DataRow dr in dtarry1)
                                                    {
                                                        // Flavours raise the quantity total by the dish
                                                        // quantity each.
                                                        wcjhj += qty;
                                                        tasteNo = UtilityHandler.ToStringEx(dr["taste_no"]);
                                                        addRange = UtilityHandler.ToDecimal(UtilityHandler.ToStringEx(dr["add_range"]));
                                                        hjAmount += qty * addRange;
                                                        tasteName = UtilityHandler.ToStringEx(dr["taste_name"]);
                                                        int tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                        string tasteMoney = PrintCommon.CutQty(addRange, round1, 8);
                                                        int tasteMoneyLen = Utility.Print.GetSubString(tasteMoney);
                                                        pd = PrintCommon.GetPostPrintDetail(posPrint.printDetails, "pri");
                                                        if (pd != null && pd.isPrint)
                                                        {
                                                            //判断长度是否不足，不足换行
                                                            if (tasteTypeLen + tasteNameLen + qtylen1 + tasteMoneyLen > tempLen)
                                                            {
                                                                if (tasteTypeLen + tasteNameLen > tempLen)
                                                                {
                                                                    string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                    string bbb = tasteName.Replace(asss, "");
                                                                    g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                    y = printX;
                                                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                }
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                //敲定金额 及 数量
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx - deskTablele, printY2);
                                                                g.DrawString(tasteMoney, GetFont("小号字体"), Brushes.Black, xx - deskTablele, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (tasteTypeLen + tasteNameLen + qtylen1 > tempLen)
                                                            {
                                                                if (tasteTypeLen + tasteNameLen > tempLen)
                                                                {
                                                                    string asss = Utility.Print.GetSubString(tasteName, tempLen);
                                                                    string bbb = tasteName.Replace(asss, "");
                                                                    g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                                    y = printX;
                                                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                                                }
                                                                else
                                                                {
                                                                    g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                    printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                                }
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                g.DrawString(qtyStr, GetFont("小号字体"), Brushes.Black, xx - qtylen1 * dispx, printY2);
                                                                printY2 += g.MeasureString(tasteMoney, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Compact preparation list for the plain dish.
                                                DataRow[] dtarry = dtView.Select("taste_type ='01'");
                                                //做法
                                                if (dtarry != null && dtarry.Length > 0)
                                                {
                                                    string tasteName = "";
                                                    retD = "  做法:";
                                                    int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                    y = printX;
                                                    //打印 做法
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                                    // Absolute indent from label units times 12.
                                                    y = tasteTypeLen * sizeLen;
                                                    foreach (DataRow dr in dtarry)
                                                    {
                                                        tasteName = tasteName + UtilityHandler.ToStringEx(dr["taste_name"]) + ",";
                                                    }
                                                    // The trailing comma is removed after joining.
                                                    tasteName = tasteName.TrimEnd(new char[] { ',' });
                                                    int tasteNameLen = Utility.Print.GetSubString(tasteName);

                                                    //做法
                                                    int countR = tasteNameLen / (tempLen - tasteTypeLen);
                                                    // Leftover units after full lines.
                                                    int remainder = tasteNameLen % (tempLen - tasteTypeLen);
                                                    if (countR < 1)
                                                    {
                                                        //不足一行 就直接打印
                                                        g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                        printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                    }
                                                    else
                                                    {
                                                        // Cutting loop over full lines.
                                                        for (int ii = 0; ii < countR; ii++)
                                                        {
                                                            if (tasteTypeLen * sizeLen + tasteNameLen * sizeLen > tempLen * sizeLen)
                                                            {
                                                                string asss = Utility.Print.GetSubString(tasteName, (tempLen - tasteTypeLen));
                                                                tasteName = tasteName.Replace(asss, "");
                                                                tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                                g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                        if (remainder > 0)
                                                        {
                                                            //打印小于 总数量的字符串
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                        }
                                                    }
                                                }
                                                //口味
                                                DataRow[] dtarry1 = dtView.Select("taste_type ='02'");
                                                // Compact flavour list for the plain dish.
                                                if (dtarry1 != null && dtarry1.Length > 0)
                                                {
                                                    string tasteName = "";
                                                    retD = "  口味:";
                                                    int tasteTypeLen = Utility.Print.GetSubString(retD);
                                                    y = printX;
                                                    //打印 口味
                                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                                    // Same indent as the preparation list.
                                                    y = tasteTypeLen * sizeLen;
                                                    foreach (DataRow dr in dtarry1)
                                                    {
                                                        tasteName = tasteName + UtilityHandler.ToStringEx(dr["taste_name"]) + ",";
                                                    }
                                                    tasteName = tasteName.TrimEnd(new char[] { ',' });
                                                    int tasteNameLen = Utility.Print.GetSubString(tasteName);

                                                    //口味
                                                    int countR = tasteNameLen / (tempLen - tasteTypeLen);
                                                    // Leftover units for flavours.
                                                    int remainder = tasteNameLen % (tempLen - tasteTypeLen);
                                                    if (countR < 1)
                                                    {
                                                        //不足一行 就直接打印
                                                        g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                        printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;

                                                    }
                                                    else
                                                    {
                                                        // Cutting loop for flavour names.
                                                        for (int ii = 0; ii < countR; ii++)
                                                        {
                                                            if (tasteTypeLen * sizeLen + tasteNameLen * sizeLen > tempLen * sizeLen)
                                                            {
                                                                string asss = Utility.Print.GetSubString(tasteName, (tempLen - tasteTypeLen));
                                                                tasteName = tasteName.Replace(asss, "");
                                                                tasteNameLen = Utility.Print.GetSubString(tasteName);
                                                                g.DrawString(asss, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(asss, GetFont("小号字体")).Height;
                                                            }
                                                            else
                                                            {
                                                                g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                                printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                            }
                                                        }
                                                        // The remaining flavour text prints when a leftover
                                                        // exists.
                                                        if (remainder > 0)
                                                        {
                                                            //打印小于 总数量的字符串
                                                            g.DrawString(tasteName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                                            printY2 += g.MeasureString(tasteName, GetFont("小号字体")).Height;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                y = printX;
                                // Closing separator with the recomputed full-width dash count.
                                moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((xx - y) / diff)));
                                retD = "-".PadLeft(moveX, '-');
                                g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                //增加底部总计
                                string headTotalName = "合计:";
                                // Total line for the whole order: label, summed quantity and sheet
                                // total.
                                float h_tnlw = g.MeasureString(headTotalName, GetFont("小号字体")).Width;

                                // The quantity total covers every dish and, in the line-feed
                                // layout, every taste.
                                string h_numName = CutQty(wcjhj, 0);
                                float h_numWD = g.MeasureString(h_numName, GetFont("小号字体")).Width;

                                // Amount from the database total for the sheet, formatted with two
                                // decimals next.
                                decimal xjAmount = sal.GetSheetPrice(UtilityHandler.ToStringEx(softId), sheetNo);

                                // A whole amount prints with ".00" appended, and zero prints as
                                // "0".
                                string h_priName = CutQty(xjAmount, 2);
                                float h_priWD = g.MeasureString(h_priName, GetFont("小号字体")).Width;

                                // Too wide for one line: join and split by overflow units.
                                if (h_tnlw + h_numWD + h_priWD > xx)
                                {
                                    //总长度大于纸张长度的话
                                    retD = headTotalName + h_numName + h_priName;
                                    //计算数量
                                    int totalLen = Utility.Print.GetSubString(retD);
                                    // Units by which the three widths together exceed xx, rounded.
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((h_tnlw + h_numWD + h_priWD - xx) / diff)));

                                    //根据字符数截取
                                    string bbb = Utility.Print.GetSubString(retD, totalLen - moveX);
                                    string ccc = retD.Replace(bbb, "");
                                    // The first piece starts at the left edge, since y is still
                                    // printX.
                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y = printX;
                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                    g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    // One line: label, padded quantity, then the amount ending at
                                    // xx.
                                    g.DrawString(headTotalName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y += h_tnlw;
                                    // Padding count from half the spare width in dash units, as in
                                    // the per-dish total.
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((xx - h_tnlw - h_numWD - h_priWD) / (diff * 2))));
                                    h_numName = Utility.Print.PaddingLeft(h_numName, moveX);
                                    g.DrawString(h_numName, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y += g.MeasureString(h_numName, GetFont("小号字体")).Width;
                                    // The amount is placed so that it ends at xx.
                                    g.DrawString(h_priName, GetFont("小号字体"), Brushes.Black, xx - h_priWD, printY2);
                                    printY2 += g.MeasureString(h_priName, GetFont("小号字体")).Height;
                                    y = printX;
                                }

                                //时间

                                y = printX;
                                // Current time, split by overflow units when wider than xx.
                                retD = "时间:" + DateTimeEx.GetNowLongDate;
                                int nowTimeLen = Utility.Print.GetSubString(retD);
                                float aa1a2 = g.MeasureString(retD, GetFont("小号字体")).Width;
                                // Only a time string wider than xx is split.
                                if (aa1a2 > xx)
                                {
                                    //超长切割
                                    moveX = UtilityHandler.ToIntEx(Math.Round(UtilityHandler.ToDecimal((aa1a2 - xx) / diff)));
                                    //根据字符数截取
                                    string bbb = Utility.Print.GetSubString(retD, nowTimeLen - moveX);
                                    string ccc = retD.Replace(bbb, "");
                                    g.DrawString(bbb, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    y = printX;
                                    printY2 += g.MeasureString(bbb, GetFont("小号字体")).Height;
                                    g.DrawString(ccc, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(ccc, GetFont("小号字体")).Height;
                                }
                                else
                                {
                                    g.DrawString(retD, GetFont("小号字体"), Brushes.Black, y, printY2);
                                    printY2 += g.MeasureString(retD, GetFont("小号字体")).Height;
                                }
                                // The cursor moves below the finished order, so the next copy
                                // starts under it.
                                printY = printY2;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while laying out is logged and passed on, so the print job fails
                // and PrintOut returns false.
                Log.WriteLog(this.GetType(), ex);
                // throw; rethrows the same exception with its original stack trace, so the
                // PrintOut overloads receive it and return false.
                throw;
            }
        }
        #endregion

        #region 获取字体

        /// <summary>
        /// Returns the Font for a size name. It loads the font from CommonPrinter on first use and
        /// caches it until the next DrawString disposes the cache. Callers must not dispose the
        /// result. A null name is loaded on every call and never cached.
        /// </summary>
        private Font GetFont(string fontSize = "小号字体")
        {
            Font font;
            // A cache hit returns the same Font instance each time, so the many GetFont calls in
            // the layout loops cost only a dictionary lookup.
            if (fontSize != null && fontCache.TryGetValue(fontSize, out font))
            {
                return font;
            }
            // A new CommonPrinter is created for each cache miss rather than reusing the
            // comPrinter field.
            CommonPrinter common = new CommonPrinter();
            font = null;
            try
            {
                // Any exception from the lookup falls through to the fallback font below.
                font = common.GetFont(fontSize);
            }
            catch (Exception ex)
            {
                // The failure is logged, and the fallback is cached under the same name, so a
                // failing size name is not tried again until the cache is cleared.
                Log.WriteLog(this.GetType(), ex);
                // This is the fallback font, returned whenever common.GetFont fails.
                font = new System.Drawing.Font("宋体", 9, FontStyle.Regular);
            }
            // Only non-null names are stored, because a Dictionary key cannot be null.
            if (fontSize != null)
            {
                fontCache[fontSize] = font;
            }
            return font;
        }
        #endregion

        #region 数量切割
        /// <summary>
        /// Formats a number for a fixed print width. It first formats to two decimals, then trims
        /// characters, so trimming truncates rather than rounds. Example: 12.57 with n 1 is trimmed
        /// to "12.5", and 1.999 first becomes "2.00" and then "2" with n 0, before GetPrintNum fits
        /// the result.
        /// </summary>
        private string CutQty(decimal num, int n, int m)
        {
            // The two-decimal text is the starting point for every case; ToString rounds here to
            // two places.
            string numStr = num.ToString("0.00");
            switch (n)
            {
                // n 0 removes the separator and both decimals, the last three characters whatever
                // the culture's separator is. The rest is fitted into m - 3, so the dropped
                // characters also shrink the width.
                case 0:
                    //只保留整数
                    numStr = numStr.Substring(0, numStr.Length - 3);
                    //在打印长度中截取
                    numStr = Utility.Print.GetPrintNum(numStr, m - 3);
                    break;
                // n 1 removes only the last digit and fits the result into m - 1.
                case 1:
                    //保留一位小数
                    numStr = numStr.Substring(0, numStr.Length - 1);
                    numStr = Utility.Print.GetPrintNum(numStr, m - 1);
                    break;
                // n 2 and any other value keep both decimals and the full width m.
                case 2:
                    //打印两位 默认
                    numStr = Utility.Print.GetPrintNum(numStr, m);
                    break;
                default:
                    numStr = Utility.Print.GetPrintNum(numStr, m);
                    break;
            }
            return numStr;
        }

        /// <summary>
        /// Formats totals. Whole values print with n decimals, non-whole values always with two,
        /// and zero as "0". Example: 6 gives "6", "6.0" or "6.00" for n 0, 1 or 2; 2.5 gives "2.50"
        /// for every n.
        /// </summary>
        private string CutQty(decimal num, int n)
        {
            string numStr = num.ToString("0.00");
            // Zero returns "0" whatever n is. A tiny nonzero value such as 0.001 formats as
            // "0.00", which ends with ".00", and with n 0 prints as "0".
            if (num == 0)
            {
                numStr = "0";
            }
            else
            {
                // Each case changes the text only when the two-decimal form ends in ".00";
                // otherwise the two-decimal text stays.
                switch (n)
                {
                    case 0:
                        // num.ToString("0") rounds, so 5.999, which already formatted as "6.00",
                        // prints as "6".
                        numStr = numStr.EndsWith(".00") ? num.ToString("0") : numStr;
                        break;
                    case 1:
                        // n 1 gives one decimal for whole values, for example "6.0".
                        numStr = numStr.EndsWith(".00") ? num.ToString("0.0") : numStr;
                        break;
                    case 2:
                        //打印两位 默认
                        numStr = numStr.EndsWith(".00") ? num.ToString("0.00") : numStr;
                        break;
                    default:
                        numStr = numStr.EndsWith(".00") ? num.ToString("0.00") : numStr;
                        break;
                }
            }


            return numStr;
        }
        #endregion

        #region 打开打印口
        /// <summary>
        /// 打开打印口
        /// </summary>
        /// <param name="sPortName">打印口名称</param>
        /// <param name="nComBaudrate">波特率</param>
        /// <param name="nComDataBits">数据位</param>
        /// <param name="nComStopBits">停止位</param>
        /// <param name="nComParity">奇偶校验</param>
        /// <param name="nParam">流量控制</param>
        public static void OpenPrintPort(string sPortName, int nComBaudrate, int nComDataBits, int nComStopBits, int nComParity, int nParam)
        {
            // Configures and opens the single static SerialPort. Setting PortName while that port
            // is already open throws InvalidOperationException, so a second call needs the port
            // closed first.
            mSerialPort.PortName = sPortName;
            mSerialPort.BaudRate = nComBaudrate;
            // Parity and stop bits are indexes into the lookup arrays. Parity 0 to 4 map to None,
            // Odd, Even, Mark and Space, and stop bits 0 to 2 to One, OnePointFive and Two. An
            // index outside them throws IndexOutOfRangeException before the open is attempted.
            mSerialPort.Parity = ParityAvaliable[nComParity];
            mSerialPort.StopBits = StopBitsAvaliable[nComStopBits];
            // Data bits is a raw count, and SerialPort rejects values outside 5 to 8 with
            // ArgumentOutOfRangeException.
            mSerialPort.DataBits = nComDataBits;
            // Bit 0 of nParam switches DTR and RTS together: 1 or 3 enables both, while 0 or 2
            // leaves both off.
            mSerialPort.DtrEnable = (nParam & FLOW_CONTROL_DTR_RTS) != 0;
            mSerialPort.RtsEnable = (nParam & FLOW_CONTROL_DTR_RTS) != 0;
            try
            {
                // Open throws if the port does not exist, is in use or rejects the settings. The
                // catch below handles each of these.
                mSerialPort.Open();
            }
            catch (Exception ex)
            {
                // A failed open is logged, the port closed, and the exception passed on to the
                // caller.
                Log.WriteDebug("连接串口打印机失败:" + ex.Message);
                // Close runs on the failure path before the rethrow, so the port object is left
                // closed.
                mSerialPort.Close();
                throw;
            }

        }
        /// <summary>
        /// One port shared by every instance and every call; its settings persist between calls.
        /// </summary>
        private static SerialPort mSerialPort = new SerialPort();
        private static int[] BaudrateAvaliable = new int[] { 9600, 19200, 38400, 57600, 115200 };
        /// <summary>
        /// Indexed by nComParity; the position in the array is the parity code callers pass.
        /// </summary>
        private static Parity[] ParityAvaliable = new Parity[] { Parity.None, Parity.Odd, Parity.Even, Parity.Mark, Parity.Space };
        /// <summary>
        /// Indexed by nComStopBits; StopBits.None has no entry.
        /// </summary>
        private static StopBits[] StopBitsAvaliable = new StopBits[] { StopBits.One, StopBits.OnePointFive, StopBits.Two };
        private static int[] DataBitsAvaliable = new int[] { 5, 6, 7, 8 };
        /// <summary>
        /// The flag bit that nParam is tested against to enable DTR and RTS together.
        /// </summary>
        private static int FLOW_CONTROL_DTR_RTS = 0x00000001;
        #endregion

        #region 定义变量
        private static Socket mSocket;
        /// <summary>
        /// Kitchen-print rows from the last DataTable PrintOut that had rows. DrawString reads both
        /// the configuration and the dishes from it.
        /// </summary>
        private System.Data.DataTable dt;
        /// <summary>
        /// Job from the last PrintOut call, read by PrintPageEventHandler when Print raises the
        /// page event.
        /// </summary>
        private MILELOR.Printer.Model.PosPrinter _listPrint;           //此次打印资料
        /// <summary>
        /// Provides the flow-number length, so the flow number is cut from the sheet number on
        /// every pass.
        /// </summary>
        private CommonPrinter comPrinter = new CommonPrinter();
        /// <summary>
        /// Fonts keyed by size name. GetFont fills it, and each DrawString pass disposes its
        /// contents at the start.
        /// </summary>
        private Dictionary<string, Font> fontCache = new Dictionary<string, Font>();
        #endregion
    }
}
