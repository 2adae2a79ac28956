/*
 * Prints POS receipts on a Windows printer through System.Drawing's PrintDocument. It handles
 * three kinds: a slip for a deleted held order, a shift-close summary, and a list of text items
 * that already carry their own positions. Each constructor stores one data object, attaches
 * exactly one PrintPage handler, switches the Windows default printer, and installs zero margins
 * with a paper of the default width and a fixed height. The caller then calls Print and reads
 * result and errMsg afterwards. The handlers lay text out from the top down with an x/y cursor
 * passed by ref through the DrawItem overloads and DrawSplit, measuring every string with the
 * page's Graphics. SplitRow breaks long text into rows, and GetFontStyle picks title and content
 * fonts from an optional TicketStyle.json and the print-page settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;
using System.Runtime.InteropServices;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using System.IO;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// Only the page handlers write result, and only ever to true; errMsg is overwritten only when
    /// a handler catches an exception. Their values therefore reflect every Print call made on the
    /// same instance, not just the last one.
    /// </summary>
    public class NewDrivePrinter
    {
        /// <summary>
        /// Win32 call that changes the current user's default printer, which other applications see
        /// as well. It returns false on failure, leaving the previous default in place, and the
        /// constructors here do not inspect that return value.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter")]
        public static extern bool SetDefaultPrinter(string Name);

        /// <summary>
        /// GDI query for one capability of a device context, selected by index; it is called with a
        /// handle borrowed from Graphics.GetHdc.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps", ExactSpelling = true, CharSet = CharSet.Auto, SetLastError = true)]
        public static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

        public const int HORZRES = 8; // Horizontal width in pixels （水平分辨率）
        /// <summary>
        /// GDI index for logical pixels per inch along the horizontal axis, that is, the horizontal
        /// DPI.
        /// </summary>
        public const int LOGPIXELSX = 88;

        /// <summary>
        /// One PrintDocument per instance; whichever constructor runs attaches its handler to this
        /// document's PrintPage event.
        /// </summary>
        private PrintDocument printdoc = new PrintDocument();
        /// <summary>
        /// Shift-close data, set only by the PrintDealOff constructor and read throughout
        /// printdoc_PrintPage.
        /// </summary>
        private PrintDealOff Data = null;
        /// <summary>
        /// Pre-positioned items, replaced by the list constructor; the field holds the caller's
        /// list reference, so later changes to that list are visible when the page is drawn.
        /// </summary>
        private List<PrintItemBase> printData = new List<PrintItemBase>();
        /// <summary>
        /// Held-order data, set only by the PrintDelFetchSale constructor and read by
        /// printdoc_PrintFetchPage.
        /// </summary>
        private PrintDelFetchSale FetchSaleData;
        /// <summary>
        /// Becomes true only when a page handler reaches its end without throwing; constructor
        /// failures leave it false.
        /// </summary>
        public bool result = false;
        /// <summary>
        /// Holds the message of the last exception caught inside a page handler; constructor
        /// exceptions are only logged and never stored here.
        /// </summary>
        public string errMsg = string.Empty;

        /// <summary>
        /// Prepares a print of the deleted held-order slip. If data is null, the handler is already
        /// attached when data.printName throws. That exception is only logged, and the page handler
        /// later fails on the same null and records errMsg.
        /// </summary>
        public NewDrivePrinter(PrintDelFetchSale data)
        {
            try
            {
                this.FetchSaleData = data;
                // Attached before any printer setup, so the handler is in place even if a later
                // step throws inside this try.
                printdoc.PrintPage += new PrintPageEventHandler(printdoc_PrintFetchPage);
                //设置默认打印机
                NewDrivePrinter.SetDefaultPrinter(data.printName);
                // StandardPrintController sends the page without the progress dialog that
                // PrintDocument's default controller shows.
                printdoc.PrintController = new StandardPrintController();
                // A new PageSettings takes its values from the default printer, which has just
                // been switched, so the paper name and width below come from that printer.
                System.Drawing.Printing.PageSettings pageSetting = new PageSettings();

                // Keeps the default paper's name and width and replaces only the height with
                // 12897, in PaperSize's hundredths of an inch. No handler sets HasMorePages, so
                // everything is drawn on a single page and this height limits how far down text
                // can go.
                PaperSize ps = new PaperSize(pageSetting.PaperSize.PaperName, pageSetting.PaperSize.Width, 12897);
                pageSetting.PaperSize = ps;

                pageSetting.Margins = new Margins(0, 0, 0, 0);
                // Assigning DefaultPageSettings makes these settings apply to the page the
                // document raises.
                printdoc.DefaultPageSettings = pageSetting;
            }
            catch (Exception err)
            {
                // Errors here are logged only; result and errMsg stay as they were, and the caller
                // can still call Print.
                MILELOR.Utility.Log.WriteLog(GetType(), err);
            }
        }

        /// <summary>
        /// Draws the deleted held-order slip from top to bottom. The order is: a centred title,
        /// four left-aligned info lines, a separator, a three-column header between two separators,
        /// numbered detail rows followed by a separator, and the deletion time. Any exception stops
        /// drawing at that point, logs it and stores its message in errMsg.
        /// </summary>
        private void printdoc_PrintFetchPage(object sender, PrintPageEventArgs ev)
        {
            // x and y are the layout cursor in page units, starting at the top-left; every
            // DrawItem and DrawSplit call moves them by ref.
            int x = 0, y = 0;
            NewPrintTmplate title = null, Content;
            NewPrintTmplate smallPri;
            string errMsg = string.Empty;
            try
            {
                //小票纸宽度
                int printWidth = PrinterHelper.AreaWidth(this.FetchSaleData.printName);

                // ticketSmall is not passed to GetFontStyle, so separators always use this 8-point
                // bold font whatever the style file says.
                Font ticketSmall = new Font("宋体", 8, FontStyle.Bold);

                // These two fonts are only starting values; GetFontStyle overwrites them by ref
                // and they survive only if it fails before assigning.
                Font ticketBig = new Font("宋体", 12, FontStyle.Bold);
                Font ticketMiddle = new Font("宋体", 8.8f, FontStyle.Bold);

                string Err = string.Empty;
                string txt = string.Empty;
                int px = 0;

                //打印标题和内容

                GetFontStyle(ref ticketBig, ref ticketMiddle);
                // Centred and wrapping, so each title line is centred across the width it is
                // given, and the cursor then returns to x = 0 and moves down one text height.
                title = GetTemple(ticketBig, Alignment.Center, true);
                smallPri = GetTemple(ticketMiddle, Alignment.Left, true);
                smallPri.IsWrap = true;

                txt = "删除挂单小票";
                //标题部份
                DrawItem(ev.Graphics, title, txt, printWidth, ref x, ref y);
                // Left-aligned wrapping lines are drawn at the current x; the cursor then resets
                // to x = 0 and moves down by the measured text height plus one.
                DrawItem(ev.Graphics, smallPri, "挂单单号:" + this.FetchSaleData.sheetNo, printWidth, ref x, ref y);
                DrawItem(ev.Graphics, smallPri, "机号:" + this.FetchSaleData.jh, printWidth, ref x, ref y);
                DrawItem(ev.Graphics, smallPri, "工号:" + this.FetchSaleData.oper_id, printWidth, ref x, ref y);
                DrawItem(ev.Graphics, smallPri, "操作员:" + this.FetchSaleData.oper_name, printWidth, ref x, ref y);
                // DrawSplit draws from the current x, so the cursor is reset first to start the
                // separator at the left edge.
                x = 0;
                // Passing true makes the separator end the row: x returns to 0 and y moves down by
                // the height of one separator character plus one.
                DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);

                // Splits the width into name, quantity and price columns with integer division.
                // For printWidth = 300: w1 = 170, w2 = 130 / 3 = 43, w3 = 260 / 3 = 86, which adds
                // up to 299.
                int w1 = printWidth * 17 / 30, w2 = (printWidth - w1) / 3, w3 = (printWidth - w1) * 2 / 3;
                string col1 = "商品";
                string col2 = "数量";
                string col3 = "价格";
                smallPri.Alignment = Alignment.Left;
                smallPri.IsWrap = false;
                // The header starts 10 units in. With printWidth 300, the cells are 10–180 for the
                // name, 180–223 for the quantity (centred) and 223–309 for the price (centred);
                // the data rows below start at 0 and w1 instead.
                x = 10;
                DrawItem(ev.Graphics, smallPri, col1, w1, ref x, ref y);
                smallPri.Alignment = Alignment.Center;
                smallPri.IsWrap = false;
                DrawItem(ev.Graphics, smallPri, col2, w2, ref x, ref y);
                smallPri.Alignment = Alignment.Center;
                smallPri.IsWrap = true;
                // Only the last header cell wraps, so the header ends after it with x back at 0
                // and y on the next line.
                DrawItem(ev.Graphics, smallPri, col3, w3, ref x, ref y);
                x = 0;
                DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);

                // The null-conditional count is false for both a null and an empty list; the rows
                // and their closing separator are then skipped, but the deletion time still
                // prints.
                if (FetchSaleData.details?.Count > 0)
                {
                    int count = 0;
                    string itemName = string.Empty;
                    foreach (var item in this.FetchSaleData.details)
                    {
                        count++;
                        x = 0;
                        smallPri.Alignment = Alignment.Left;
                        smallPri.IsWrap = false;
                        // Rows are numbered from 1 with a "、" separator. A null item_name throws
                        // here, which aborts the rest of the page and sets errMsg.
                        itemName = count.ToString() + "、" + item.item_name.Trim();
                        // A name narrower than the first column is drawn without wrapping, so
                        // quantity and price share its row. Otherwise wrapping is on: the name may
                        // span several rows across the full width, y moves below it, and quantity
                        // and price start on the following line.
                        if (w1 > PrinterHelper.GetPx(ev.Graphics, itemName, ticketMiddle))
                        {
                            smallPri.IsWrap = false;
                            // widthPx = printWidth controls where SplitRow breaks the text, while
                            // colPx = w1 controls how far x moves after the left-aligned text; x
                            // is forced to w1 right afterwards anyway.
                            DrawItem(ev.Graphics, smallPri, itemName, printWidth, w1, ref x, ref y);
                        }
                        else
                        {
                            smallPri.IsWrap = true;
                            DrawItem(ev.Graphics, smallPri, itemName, printWidth, printWidth, ref x, ref y);
                        }
                        // Placing the cursor at w1 explicitly makes the quantity column start at
                        // the same spot whichever branch drew the name.
                        x = w1;
                        smallPri.Alignment = Alignment.Right;
                        smallPri.IsWrap = false;
                        // The six-argument Right case right-justifies the text inside a w2-wide
                        // cell starting at x and then advances x by w2 without changing the row.
                        DrawItem(ev.Graphics, smallPri, item.sub_qty.ToStringAmtEx(), w2, ref x, ref y);
                        smallPri.Alignment = Alignment.Right;
                        smallPri.IsWrap = true;
                        // Wrapping in the Right case moves y down but leaves x at the right edge;
                        // the next iteration's x = 0 restores the left edge.
                        DrawItem(ev.Graphics, smallPri, item.real_prc.ToStringAmtEx(), w3, ref x, ref y);
                    }
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                }
                smallPri.IsWrap = true;
                // The time comes from the local clock and shows month, day and time but no year.
                DrawItem(ev.Graphics, smallPri, "删除时间:" + System.DateTime.Now.ToString("MM-dd HH:mm:ss"), printWidth, ref x, ref y);
                // Reached only when every draw above succeeded, which is how callers tell a
                // complete slip from a partial one.
                this.result = true;
            }
            catch (Exception err)
            {
                // Drawing already done stays on the page, since the handler does not stop the
                // print job; only result remains false.
                Log.WriteLog(GetType(), err);
                this.errMsg = err.Message;
            }
        }

        /// <summary>
        /// 通过打印项目打印(挂单等)
        /// </summary>
        public NewDrivePrinter(List<PrintItemBase> _printData)
        {
            // Draws caller-positioned items. Unlike the other two constructors, it takes the
            // printer name from SysPara's setupPrintSet rather than from the data.
            try
            {
                printData = _printData;
                printdoc.PrintPage += new PrintPageEventHandler(printdoc_NewPrintPage);
                //设置默认打印机
                NewDrivePrinter.SetDefaultPrinter(SysPara.Instance.setupPrintSet.PrinterName);
                // Same controller, paper and margin setup as the other constructors, so the three
                // kinds of print differ only in the handler and the printer name.
                printdoc.PrintController = new StandardPrintController();
                System.Drawing.Printing.PageSettings pageSetting = new PageSettings();

                PaperSize ps = new PaperSize(pageSetting.PaperSize.PaperName, pageSetting.PaperSize.Width, 12897);
                pageSetting.PaperSize = ps;

                pageSetting.Margins = new Margins(0, 0, 0, 0);
                printdoc.DefaultPageSettings = pageSetting;
            }
            catch (Exception err)
            {
                // Logged only; the list has already been stored and the handler attached by then
                // if those steps succeeded.
                MILELOR.Utility.Log.WriteLog(GetType(), err);
            }
        }

        /// <summary>
        /// Draws every PrintItemBase at the rectangle it carries, with its own text, font, colour
        /// and StringFormat; this handler does no layout of its own.
        /// </summary>
        private void printdoc_NewPrintPage(object sender, PrintPageEventArgs ev)
        {
            try
            {
                //从打印机画布获取Dpi
                IntPtr hdc = ev.Graphics.GetHdc();
                // The local variable shares the constant's name, so the index argument is written
                // with the class name to make sure the constant 88 is passed, not the local.
                int LOGPIXELSX = NewDrivePrinter.GetDeviceCaps(hdc, NewDrivePrinter.LOGPIXELSX);
                ev.Graphics.ReleaseHdc(hdc);
                //打印机画布对象
                Graphics g = ev.Graphics;
                //画图单位
                g.PageUnit = GraphicsUnit.Pixel;

                //挂单等传过来的表格数据
                if (printData?.Count > 0)
                {
                    Pen pen = new Pen(System.Drawing.Brushes.Red);
                    pen.Width = 1;
                    //循环将所有元素画到画布上
                    foreach (PrintItemBase item in printData)
                    {
                        // Items are drawn in list order, so a later item overlaps an earlier one
                        // where their rectangles meet; a new SolidBrush is created for each item's
                        // colour.
                        g.DrawString(item.PrintText, item.Font, new System.Drawing.SolidBrush(item.Color), item.Rectangle, item.StringFormat);
                    }
                }

                result = true;
            }
            catch (Exception err)
            {
                MILELOR.Utility.Log.WriteLog(GetType(), err);
                this.errMsg = err.Message;
            }

        }



        /// <summary>
        /// Prepares a print of the shift-close summary, using the printer named in the data; the
        /// setup and error handling mirror the other constructors.
        /// </summary>
        public NewDrivePrinter(PrintDealOff data)
        {
            try
            {
                this.Data = data;
                // Attaches the shift-close layout handler; this instance's Print will render only
                // that layout.
                printdoc.PrintPage += new PrintPageEventHandler(printdoc_PrintPage);
                //设置默认打印机
                NewDrivePrinter.SetDefaultPrinter(data.printName);
                printdoc.PrintController = new StandardPrintController();
                System.Drawing.Printing.PageSettings pageSetting = new PageSettings();

                PaperSize ps = new PaperSize(pageSetting.PaperSize.PaperName, pageSetting.PaperSize.Width, 12897);
                pageSetting.PaperSize = ps;

                pageSetting.Margins = new Margins(0, 0, 0, 0);
                printdoc.DefaultPageSettings = pageSetting;
            }
            catch (Exception err)
            {
                MILELOR.Utility.Log.WriteLog(GetType(), err);
            }
        }

        /// <summary>
        /// PrintDocument.Print runs the attached handler before returning. Exceptions inside the
        /// handler are caught there and end up in result and errMsg, but errors raised by Print
        /// itself, such as an invalid printer, propagate to the caller because there is no try
        /// here.
        /// </summary>
        public void Print()
        {
            printdoc.Print();
        }

        /// <summary>
        /// Draws the shift-close report in a fixed order: shift header, totals, per-payment lines,
        /// optional rounding, discount, return, VIP and deposit sections, amounts due and handed
        /// in, then one of three item tables, optional salesperson and discount-sale tables, and
        /// the signature and time footer. Most amount lines follow the same masking rule. When
        /// SysPara.softid is 126993 or 130813, the amount prints only if DZisNotPrintAmt is true
        /// and is shown as "******" otherwise. For any other softid, isPrintAmt set (and often
        /// IsHideXJ) masks it.
        /// </summary>
        private void printdoc_PrintPage(object sender, PrintPageEventArgs ev)
        {
            int x = 0, y = 0;
            NewPrintTmplate title = null, Content;
            NewPrintTmplate smallPri;
            string errMsg = string.Empty;
            try
            {
                //小票纸宽度
                int printWidth = PrinterHelper.AreaWidth(this.Data.printName);



                // The separator font is fixed here and is not replaced by the style settings.
                Font ticketSmall = new Font("宋体", 8, FontStyle.Bold);

                Font ticketBig = new Font("宋体", 12, FontStyle.Bold);
                Font ticketMiddle = new Font("宋体", 8.8f, FontStyle.Bold);

                string Err = string.Empty;
                string txt = string.Empty;
                int px = 0;

                //打印标题和内容

                GetFontStyle(ref ticketBig, ref ticketMiddle);
                // Software name and title lines are centred and wrapping; smallPri draws every
                // left-aligned body line.
                title = GetTemple(ticketBig, Alignment.Center, true);
                smallPri = GetTemple(ticketMiddle, Alignment.Left, true);

                // Skips a null, empty or whitespace-only value, so a blank name neither draws text
                // nor moves y.
                if (!string.IsNullOrEmpty(Data.SoftName) && Data.SoftName.Trim() != "")
                {
                    txt = Data.SoftName;
                    DrawItem(ev.Graphics, title, txt, printWidth, ref x, ref y);
                }
                if (!string.IsNullOrEmpty(Data.Title) && Data.Title.Trim() != "")
                {
                    txt = Data.Title;
                    DrawItem(ev.Graphics, title, txt, printWidth, ref x, ref y);
                }

                x = 0;
                DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);

                txt = "当班号:" + Data.dealno;
                DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                // A cashier name of four or more characters moves the machine number onto its own
                // line; a shorter name keeps both on one line with two spaces between them.
                if (SysPara.operName.Length >= 4)
                {
                    txt = "收银员:" + SysPara.operName + "[" + SysPara.operId + "]";
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                    // The wrapping draw above left x at 0; setting x to the width of one "收" plus
                    // one indents the next left-aligned line by that amount.
                    x = PrinterHelper.GetPx(ev.Graphics, "收", ticketMiddle).ToIntEx() + 1;
                    txt = "机号:" + SysPara.Jh;
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                }
                else
                {
                    txt = "收银员:" + SysPara.operName + "[" + SysPara.operId + "]  机号:" + SysPara.Jh;
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                }

                // ToStrForMat formats the shift start with a four-digit year and seconds.
                txt = "当班从:" + Data.beginDate.ToStrForMat("yyyy-MM-dd HH:mm:ss");
                DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                // The "至:" line is indented by the measured width of "当班" plus one, and draws the
                // shift end with the same format.
                x = PrinterHelper.GetPx(ev.Graphics, "当班", ticketMiddle).ToIntEx() + 1;
                txt = "至:" + Data.endDate.ToStrForMat("yyyy-MM-dd HH:mm:ss");
                DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                txt = string.Format("开单张数:{0}", Data.orderSum);
                DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                txt = "销售总数量:" + Data.SaleSumTotal;
                DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                // A cash-box amount of zero or less prints no line at all.
                if (Data.workAmt > 0)
                {
                    txt = "当班钱箱金额:(人民币)" + Data.workAmt.ToStringAmtEx();
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                }

                x = 0;
                string retstr = string.Empty;
                DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                // First use of the softid rule: for these two ids the only switch is
                // DZisNotPrintAmt, and true shows paysum.
                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                {
                    if (Data.DZisNotPrintAmt)
                    {
                        retstr = Data.paysum.ToStringAmtEx();
                    }
                    else
                    {
                        retstr = "******";
                    }
                }
                else
                {
                    // For other softids either flag masks the total; IsHideXJ comes from the
                    // print-page settings, not from the data.
                    if (Data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                        retstr = "******";
                    else
                        retstr = Data.paysum.ToStringAmtEx();
                }
                // A negative returnAmt picks the label marked as including returns; the value
                // printed is the same paysum (or mask) either way.
                if (Data.returnAmt < 0)
                {
                    txt = "实销金额(含退货):" + retstr;
                }
                else
                {
                    txt = "实销金额:" + retstr;
                }
                DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                // Optional net line: paysum minus the rounding amount mlamt. For example, paysum
                // 100.00 and mlamt 0.30 print 99.70 when not masked.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSSPrice)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                    // The extra label text is inserted only when returnAmt is below zero, matching
                    // the check on the total above.
                    string hasreturn = Data.returnAmt < decimal.Zero ? "含退货," : "";
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (Data.DZisNotPrintAmt)
                        {
                            retstr = (Data.paysum - Data.mlamt).ToStringAmtEx();
                        }
                        else
                        {
                            retstr = "******";
                        }
                    }
                    else
                    {
                        if (Data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            retstr = "******";
                        else
                            retstr = (Data.paysum - Data.mlamt).ToStringAmtEx();
                    }
                    txt = "实收金额(" + hasreturn + "不含抹零金额):" + retstr;
                    // The full label is measured in the content font; if it is wider than the
                    // paper, it is broken at a fixed point into two wrapped lines.
                    px = PrinterHelper.GetPx(ev.Graphics, txt, ticketMiddle).ToIntEx() + 1;
                    if (px > printWidth)
                    {
                        txt = "实收金额(" + hasreturn + "不含抹零";
                        DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                        txt = "金额):" + retstr;
                        DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                    }
                    else
                    {
                        DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                    }
                }

                // One line per payment summary. This list is iterated without a null check, so a
                // null dealsums stops the page here and sets errMsg.
                foreach (pos_v_dealpay_sum sum in Data.dealsums)
                {
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        // For these softids the line is masked in two cases: when DZisNotPrintAmt
                        // is false and pay_way is "100", or when IsDealOffShowVpay is off and
                        // pay_way is "502"; every other pay way prints even with DZisNotPrintAmt
                        // false.
                        if (!(Data.DZisNotPrintAmt || sum.pay_way != "100") || (!SysPara.Instance.setupPrintPageSet.IsDealOffShowVpay && sum.pay_way == "502"))
                        {
                            retstr = "******";
                        }
                        else
                            retstr = sum.paysum.ToStringAmtEx();
                    }
                    else
                    {
                        // For other softids, isPrintAmt masks every payment, IsHideXJ masks only
                        // pay_way "100", and IsDealOffShowVpay off masks pay_way "502".
                        if (Data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && sum.pay_way == "100") || (!SysPara.Instance.setupPrintPageSet.IsDealOffShowVpay && sum.pay_way == "502"))
                            retstr = "******";
                        else
                            retstr = sum.paysum.ToStringAmtEx();
                    }

                    // Summaries with sheet_type "31" get the return-payment label; all other types
                    // get the plain payment label.
                    if (sum.sheet_type == "31")
                    {
                        txt = sum.pay_name + "退货支付:" + retstr;
                    }
                    else
                    {
                        txt = sum.pay_name + "支付:" + retstr;
                    }
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                }

                // Any non-zero rounding amount, positive or negative, adds a separator and a
                // rounding line.
                if (Data.mlamt != decimal.Zero)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (Data.DZisNotPrintAmt)
                        {
                            retstr = Data.mlamt.ToStringAmtEx();
                        }
                        else
                        {
                            retstr = "******";
                        }
                    }
                    else
                    {
                        if (Data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            retstr = "******";
                        else
                            retstr = Data.mlamt.ToStringAmtEx();
                    }
                    txt = "付款抹零金额:" + retstr;
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                }

                // The discount section needs both a positive yhamt and the IsPrintZRPrice setting.
                if (Data.yhamt > decimal.Zero && SysPara.Instance.setupPrintPageSet.IsPrintZRPrice)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (Data.DZisNotPrintAmt)
                        {
                            retstr = Data.yhamt.ToStringAmtEx();
                        }
                        else
                        {
                            retstr = "******";
                        }
                    }
                    else
                    {
                        if (Data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            retstr = "******";
                        else
                            retstr = Data.yhamt.ToStringAmtEx();
                    }
                    txt = "折让金额:" + retstr;
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                }

                // Returns show only when returnAmt is negative, and the value is printed as
                // stored, sign included.
                if (Data.returnAmt < 0)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (Data.DZisNotPrintAmt)
                        {
                            retstr = Data.returnAmt.ToStringAmtEx();
                        }
                        else
                        {
                            retstr = "******";
                        }
                    }
                    else
                    {
                        if (Data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            retstr = "******";
                        else
                            retstr = Data.returnAmt.ToStringAmtEx();
                    }
                    txt = "退货金额:" + retstr;
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                }

                // The VIP recharge block: a heading, the recharge count, total recharged and bonus
                // amounts, then optional detail lists.
                if (Data.IsPrintVipDealOff)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                    txt = "前台会员卡充值统计";
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);


                    txt = string.Format("充值笔数:{0}", Data.vipSum);
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (Data.DZisNotPrintAmt)
                        {
                            retstr = Data.vipFullAmt.ToStringAmtEx();
                        }
                        else
                        {
                            retstr = "******";
                        }
                    }
                    else
                    {
                        // In this block, for other softids only isPrintAmt masks the amounts;
                        // IsHideXJ is not consulted.
                        if (Data.isPrintAmt)
                            retstr = "******";
                        else
                            retstr = Data.vipFullAmt.ToStringAmtEx();
                    }
                    txt = "充值总金额:" + retstr;
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (Data.DZisNotPrintAmt)
                        {
                            retstr = Data.vipGiveAmt.ToStringAmtEx();
                        }
                        else
                        {
                            retstr = "******";
                        }
                    }
                    else
                    {
                        if (Data.isPrintAmt)
                            retstr = "******";
                        else
                            retstr = Data.vipGiveAmt.ToStringAmtEx();
                    }
                    txt = "赠送金额:" + retstr;
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                    // A non-empty flowlist gates the recharge details and also the whole
                    // extra-amount summary and its detail list below, which are nested inside this
                    // check.
                    if (Data.flowlist?.Count > 0)
                    {
                        x = 0;
                        DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                        txt = "会员卡充值明细";
                        DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                        string xj = "";
                        foreach (vip_infoResult item in Data.flowlist)
                        {
                            retstr = item.pay_name + "充值:";
                            if (SysPara.softid == 126993 || SysPara.softid == 130813)
                            {
                                // For these softids, only pay_way "100" rows are masked, and only
                                // when DZisNotPrintAmt is false.
                                if (item.pay_way == "100" && !Data.DZisNotPrintAmt)
                                {
                                    xj = "******";
                                }
                                else
                                    xj = item.spare_cash.ToDecimal().ToStringAmtEx();
                            }
                            else
                            {
                                // For other softids, isPrintAmt masks every row and IsHideXJ masks
                                // only pay_way "100" rows; spare_cash is parsed with ToDecimal
                                // before formatting.
                                if (Data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && item.pay_way == "100"))
                                    xj = "******";
                                else
                                    xj = item.spare_cash.ToDecimal().ToStringAmtEx();
                            }
                            txt = retstr + xj;
                            DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                        }

                        x = 0;
                        DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                        txt = "积分兑换另加金额统计";
                        DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);


                        txt = "另加金额兑换笔数";
                        // Converted to traditional characters when IsTraditional is set, before it
                        // reaches DrawItem.
                        if (SysPara.Instance.setupPrintPageSet.IsTraditional)
                        {
                            txt = txt.ToTraditionalChinese();
                        }
                        DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                        // vipAddAmt follows the softid rule, but for other softids only isPrintAmt
                        // masks it.
                        if (SysPara.softid == 126993 || SysPara.softid == 130813)
                        {
                            if (Data.DZisNotPrintAmt)
                            {
                                retstr = Data.vipAddAmt.ToStringAmtEx();
                            }
                            else
                            {
                                retstr = "******";
                            }
                        }
                        else
                        {
                            if (Data.isPrintAmt)
                                retstr = "******";
                            else
                                retstr = Data.vipAddAmt.ToStringAmtEx();
                        }
                        txt = "礼品另加总金额:" + retstr;
                        if (SysPara.Instance.setupPrintPageSet.IsTraditional)
                        {
                            txt = txt.ToTraditionalChinese();
                        }
                        DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                        // Extra-amount details print only when addlist also has rows, inside the
                        // flowlist check above.
                        if (Data.addlist?.Count > 0)
                        {
                            x = 0;
                            DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                            txt = "另加金额明细";
                            DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                            foreach (vip_infoResult item in Data.addlist)
                            {
                                xj = "";
                                retstr = item.pay_name + ":";
                                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                                {
                                    // Here a cash row is recognised by a pay_name containing "现金",
                                    // not by pay_way, so masking depends on the name text.
                                    if (item.pay_name.Contains("现金") && !Data.DZisNotPrintAmt)
                                    {
                                        xj = "******";
                                    }
                                    else
                                    {
                                        xj = item.spare_cash.ToDecimal().ToStringAmtEx();
                                    }
                                }
                                else
                                {
                                    if (Data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && item.pay_name.Contains("现金")))
                                        xj = "******";
                                    else
                                        xj = item.spare_cash.ToDecimal().ToStringAmtEx();
                                }

                                txt = retstr + xj;
                                DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                            }
                        }
                    }
                }


                //还款部分
                if (Data.vippay?.Count > 0 || Data.vipnopay?.Count > 0)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                    txt = "会员还款明细";
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                }

                if (Data.vippay?.Count > 0)
                {
                    string xj = "";
                    // Each repayment line is labelled with its pay_name; cash masking matches the
                    // recharge details, keyed on pay_way "100".
                    foreach (vip_infoResult item in Data.vippay)
                    {
                        retstr = item.pay_name + "还款:";
                        if (SysPara.softid == 126993 || SysPara.softid == 130813)
                        {
                            if (item.pay_way == "100" && !Data.DZisNotPrintAmt)
                            {
                                xj = "******";
                            }
                            else
                                xj = item.spare_cash.ToDecimal().ToStringAmtEx();
                        }
                        else
                        {
                            if (Data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && item.pay_way == "100"))
                                xj = "******";
                            else
                                xj = item.spare_cash.ToDecimal().ToStringAmtEx();
                        }
                        txt = retstr + xj;
                        DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                    }
                }

                if (Data.vipnopay?.Count > 0)
                {
                    string xj = "";
                    foreach (vip_infoResult item in Data.vipnopay)
                    {
                        // Waived-amount rows all share one fixed label; pay_name is not shown,
                        // although pay_way still drives the cash masking.
                        retstr = "免付金额:";
                        if (SysPara.softid == 126993 || SysPara.softid == 130813)
                        {
                            if (item.pay_way == "100" && !Data.DZisNotPrintAmt)
                            {
                                xj = "******";
                            }
                            else
                                xj = item.spare_cash.ToDecimal().ToStringAmtEx();
                        }
                        else
                        {
                            if (Data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && item.pay_way == "100"))
                                xj = "******";
                            else
                                xj = item.spare_cash.ToDecimal().ToStringAmtEx();
                        }
                        txt = retstr + xj;
                        DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                    }
                }


                //打印订金显示
                if (Data.isShowOrderGoods)
                {
                    //其他订金款
                    if (Data.tList?.Count > 0)
                    {
                        x = 0;
                        DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                        foreach (pos_payorderResult item in Data.tList)
                        {
                            // Only rows whose pay_amt parses to a positive amount print; zero or
                            // negative rows are skipped.
                            if (item.pay_amt.ToDecimal() > 0)
                            {
                                string xj = "";
                                txt = item.pay_name + ":";
                                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                                {
                                    if (item.pay_name.Contains("现金") && !Data.DZisNotPrintAmt)
                                    {
                                        xj = "******";
                                    }
                                    else
                                    {
                                        xj = item.pay_amt.ToDecimal().ToStringAmtEx();
                                    }
                                }
                                else
                                {
                                    if (Data.isPrintAmt || (SysPara.Instance.setupPrintPageSet.IsHideXJ && item.pay_name.Contains("现金")))
                                        xj = "******";
                                    else
                                        xj = item.pay_amt.ToDecimal().ToStringAmtEx();
                                }
                                txt = txt + xj;
                                DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                            }
                        }
                    }

                    //本次收付订金
                    if (Data.payorderAmt != null)
                    {
                        if (Data.payorderAmt.RecAmt != decimal.Zero || Data.payorderAmt.RefundAmt != decimal.Zero)
                        {
                            x = 0;
                            DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                        }

                        if (Data.payorderAmt.RecAmt != decimal.Zero)
                        {
                            string retstr1 = "";
                            // Deposit amounts are masked by isPrintAmt alone, with no softid rule.
                            if (Data.isPrintAmt)
                            {
                                retstr1 = "******";
                            }
                            else
                            {
                                // The received-deposit line prints RecAmt alone; the refund is
                                // printed on its own line below.
                                retstr1 = Data.payorderAmt.RecAmt.ToStringAmtEx();
                            }
                            txt = "本次收订金:" + retstr1;
                            DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                        }
                        if (Data.payorderAmt.RefundAmt != decimal.Zero)
                        {
                            string retstr2 = "";
                            if (Data.isPrintAmt)
                            {
                                retstr2 = "******";
                            }
                            else
                            {
                                retstr2 = Data.payorderAmt.RefundAmt.ToStringAmtEx();
                            }
                            txt = "本次退订金:" + retstr2;
                            DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                        }
                    }
                }

                // The amount-due line always prints, masked or not, after its own separator.
                x = 0;
                DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                if (SysPara.softid == 126993 || SysPara.softid == 130813)
                {
                    if (Data.DZisNotPrintAmt)
                    {
                        retstr = Data.yjamt.ToStringAmtEx();
                    }
                    else
                    {
                        retstr = "******";
                    }
                }
                else
                {
                    if (Data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                        retstr = "******";
                    else
                        retstr = Data.yjamt.ToStringAmtEx();
                }
                txt = "实际应交金额:" + retstr;
                DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                // A positive factAmt adds the handed-in amount and its difference from the amount
                // due. For example, factAmt 500 and yjamt 480 print 20.00, and a shortfall prints
                // as a negative number.
                if (Data.factAmt > decimal.Zero)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (Data.DZisNotPrintAmt)
                        {
                            retstr = Data.factAmt.ToStringAmtEx();
                        }
                        else
                        {
                            retstr = "******";
                        }
                    }
                    else
                    {
                        if (Data.isPrintAmt)
                            retstr = "******";
                        else
                            retstr = Data.factAmt.ToStringAmtEx();
                    }
                    txt = "实际上交金额:" + retstr;
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);
                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                    {
                        if (Data.DZisNotPrintAmt)
                        {
                            retstr = (Data.factAmt - Data.yjamt).ToStringAmtEx();
                        }
                        else
                        {
                            retstr = "******";
                        }
                    }
                    else
                    {
                        if (Data.isPrintAmt || SysPara.Instance.setupPrintPageSet.IsHideXJ)
                            retstr = "******";
                        else
                            retstr = (Data.factAmt - Data.yjamt).ToStringAmtEx();
                    }
                    txt = "实交应交差额:" + retstr;
                    DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                }


                // Exactly one of the three tables can print, chosen by the PrintCls and PrintItem
                // flags. This one needs both flags; the next needs PrintCls alone and the third
                // PrintItem alone, each also needing a non-empty list of its own.
                if (Data.totalPrintClsItem?.Count > 0 && Data.PrintCls && Data.PrintItem)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);

                    // Same 17/30 split as the held-order slip; for printWidth 300 it gives 170, 43
                    // and 86.
                    int w1 = printWidth * 17 / 30, w2 = (printWidth - w1) / 3, w3 = (printWidth - w1) * 2 / 3;
                    string col1 = "商品/分类";
                    string col2 = "数量";
                    string col3 = "金额";
                    smallPri.Alignment = Alignment.Left;
                    smallPri.IsWrap = false;
                    x = 10;
                    DrawItem(ev.Graphics, smallPri, col1, w1, ref x, ref y);
                    smallPri.Alignment = Alignment.Center;
                    smallPri.IsWrap = false;
                    DrawItem(ev.Graphics, smallPri, col2, w2, ref x, ref y);
                    smallPri.Alignment = Alignment.Center;
                    smallPri.IsWrap = true;
                    DrawItem(ev.Graphics, smallPri, col3, w3, ref x, ref y);

                    int count = 0;
                    string itemName = string.Empty;
                    // Each row is drawn like the held-order rows: the name in the first column or
                    // wrapped across the width, then quantity and amount right-aligned from w1.
                    foreach (var item in this.Data.totalPrintClsItem)
                    {
                        x = 0;
                        smallPri.Alignment = Alignment.Left;
                        smallPri.IsWrap = false;
                        // Rows with a positive ItemId are numbered; any other row prints its name
                        // as is and restarts numbering. For rows A(0), x(5), y(6), B(0), z(7) with
                        // IsItemSort set, the output is A, 1、x, 2、y, B, 1、z.
                        if (item.ItemId > 0)
                        {
                            count++;
                            if (Data.IsItemSort)
                            {
                                itemName = count.ToString() + "、" + item.Name.Trim();
                            }
                            else
                            {
                                // Without IsItemSort, rows are indented by two spaces and the name
                                // is not trimmed.
                                itemName = "  " + item.Name;
                            }
                        }
                        else
                        {
                            count = 0;
                            itemName = item.Name;
                        }
                        if (w1 > PrinterHelper.GetPx(ev.Graphics, itemName, ticketMiddle))
                        {
                            smallPri.IsWrap = false;
                            DrawItem(ev.Graphics, smallPri, itemName, printWidth, w1, ref x, ref y);
                        }
                        else
                        {
                            smallPri.IsWrap = true;
                            DrawItem(ev.Graphics, smallPri, itemName, printWidth, printWidth, ref x, ref y);
                        }
                        x = w1;
                        smallPri.Alignment = Alignment.Right;
                        smallPri.IsWrap = false;
                        // Qty and PayAmt are handed to DrawItem as they are, with no amount
                        // formatting here.
                        DrawItem(ev.Graphics, smallPri, item.Qty, w2, ref x, ref y);
                        smallPri.Alignment = Alignment.Right;
                        smallPri.IsWrap = true;
                        DrawItem(ev.Graphics, smallPri, item.PayAmt, w3, ref x, ref y);
                    }
                }


                // The PrintCls-only table uses the same layout, counting and column widths as the
                // one above over totalPrintCls.
                if (Data.totalPrintCls?.Count > 0 && Data.PrintCls && !Data.PrintItem)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);

                    int w1 = printWidth * 17 / 30, w2 = (printWidth - w1) / 3, w3 = (printWidth - w1) * 2 / 3;
                    string col1 = "分类";
                    string col2 = "数量";
                    string col3 = "金额";
                    smallPri.Alignment = Alignment.Left;
                    smallPri.IsWrap = false;
                    x = 10;
                    DrawItem(ev.Graphics, smallPri, col1, w1, ref x, ref y);
                    smallPri.Alignment = Alignment.Center;
                    smallPri.IsWrap = false;
                    DrawItem(ev.Graphics, smallPri, col2, w2, ref x, ref y);
                    smallPri.Alignment = Alignment.Center;
                    smallPri.IsWrap = true;
                    DrawItem(ev.Graphics, smallPri, col3, w3, ref x, ref y);

                    int count = 0;
                    string itemName = string.Empty;
                    foreach (var item in this.Data.totalPrintCls)
                    {
                        x = 0;
                        smallPri.Alignment = Alignment.Left;
                        smallPri.IsWrap = false;
                        if (item.ItemId > 0)
                        {
                            count++;
                            if (Data.IsItemSort)
                            {
                                itemName = count.ToString() + "、" + item.Name.Trim();
                            }
                            else
                            {
                                itemName = "  " + item.Name;
                            }
                        }
                        else
                        {
                            count = 0;
                            itemName = item.Name;
                        }
                        if (w1 > PrinterHelper.GetPx(ev.Graphics, itemName, ticketMiddle))
                        {
                            smallPri.IsWrap = false;
                            DrawItem(ev.Graphics, smallPri, itemName, printWidth, w1, ref x, ref y);
                        }
                        else
                        {
                            smallPri.IsWrap = true;
                            DrawItem(ev.Graphics, smallPri, itemName, printWidth, printWidth, ref x, ref y);
                        }
                        x = w1;
                        smallPri.Alignment = Alignment.Right;
                        smallPri.IsWrap = false;
                        DrawItem(ev.Graphics, smallPri, item.Qty, w2, ref x, ref y);
                        smallPri.Alignment = Alignment.Right;
                        smallPri.IsWrap = true;
                        DrawItem(ev.Graphics, smallPri, item.PayAmt, w3, ref x, ref y);
                    }
                }

                // The PrintItem-only table uses the same layout over totalPrintItem.
                if (Data.totalPrintItem?.Count > 0 && !Data.PrintCls && Data.PrintItem)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);

                    int w1 = printWidth * 17 / 30, w2 = (printWidth - w1) / 3, w3 = (printWidth - w1) * 2 / 3;
                    string col1 = "商品";
                    string col2 = "数量";
                    string col3 = "金额";
                    smallPri.Alignment = Alignment.Left;
                    smallPri.IsWrap = false;
                    x = 10;
                    DrawItem(ev.Graphics, smallPri, col1, w1, ref x, ref y);
                    smallPri.Alignment = Alignment.Center;
                    smallPri.IsWrap = false;
                    DrawItem(ev.Graphics, smallPri, col2, w2, ref x, ref y);
                    smallPri.Alignment = Alignment.Center;
                    smallPri.IsWrap = true;
                    DrawItem(ev.Graphics, smallPri, col3, w3, ref x, ref y);

                    int count = 0;
                    string itemName = string.Empty;
                    foreach (var item in this.Data.totalPrintItem)
                    {
                        x = 0;
                        smallPri.Alignment = Alignment.Left;
                        smallPri.IsWrap = false;
                        if (item.ItemId > 0)
                        {
                            count++;
                            if (Data.IsItemSort)
                            {
                                itemName = count.ToString() + "、" + item.Name.Trim();
                            }
                            else
                            {
                                itemName = "  " + item.Name;
                            }
                        }
                        else
                        {
                            count = 0;
                            itemName = item.Name;
                        }
                        if (w1 > PrinterHelper.GetPx(ev.Graphics, itemName, ticketMiddle))
                        {
                            smallPri.IsWrap = false;
                            DrawItem(ev.Graphics, smallPri, itemName, printWidth, w1, ref x, ref y);
                        }
                        else
                        {
                            smallPri.IsWrap = true;
                            DrawItem(ev.Graphics, smallPri, itemName, printWidth, printWidth, ref x, ref y);
                        }
                        x = w1;
                        smallPri.Alignment = Alignment.Right;
                        smallPri.IsWrap = false;
                        DrawItem(ev.Graphics, smallPri, item.Qty, w2, ref x, ref y);
                        smallPri.Alignment = Alignment.Right;
                        smallPri.IsWrap = true;
                        DrawItem(ev.Graphics, smallPri, item.PayAmt, w3, ref x, ref y);
                    }
                }

                // Salesperson table with four columns. For printWidth 300: w1 = 150, w2 = 75, w3 =
                // (300 - 150 - 75) / 2 = 37. The two middle columns are w3 wide and the last is w2
                // wide.
                if (Data.SalePrint?.Count > 0 && Data.PrintSaleMan)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);

                    int w1 = printWidth / 2, w2 = printWidth / 4, w3 = (printWidth - w1 - w2) / 2;
                    string col1 = "营业员";
                    string col2 = "数量";
                    string col3 = "单数";
                    string col4 = "金额";
                    smallPri.Alignment = Alignment.Left;
                    smallPri.IsWrap = false;
                    x = 10;
                    DrawItem(ev.Graphics, smallPri, col1, w1, ref x, ref y);
                    smallPri.Alignment = Alignment.Center;
                    smallPri.IsWrap = false;
                    DrawItem(ev.Graphics, smallPri, col2, w3, ref x, ref y);
                    smallPri.Alignment = Alignment.Center;
                    smallPri.IsWrap = false;
                    DrawItem(ev.Graphics, smallPri, col3, w3, ref x, ref y);
                    smallPri.Alignment = Alignment.Center;
                    smallPri.IsWrap = true;
                    DrawItem(ev.Graphics, smallPri, col4, w2, ref x, ref y);
                    string itemName = string.Empty;
                    // Names are not numbered; the columns after the name hold Qty, OrgPri and
                    // PayAmt in that order.
                    foreach (var item in this.Data.SalePrint)
                    {
                        x = 0;
                        smallPri.Alignment = Alignment.Left;
                        smallPri.IsWrap = false;
                        itemName = item.Name;
                        if (w1 > PrinterHelper.GetPx(ev.Graphics, itemName, ticketMiddle))
                        {
                            smallPri.IsWrap = false;
                            DrawItem(ev.Graphics, smallPri, itemName, printWidth, w1, ref x, ref y);
                        }
                        else
                        {
                            smallPri.IsWrap = true;
                            DrawItem(ev.Graphics, smallPri, itemName, printWidth, printWidth, ref x, ref y);
                        }
                        x = w1;
                        smallPri.Alignment = Alignment.Right;
                        smallPri.IsWrap = false;
                        DrawItem(ev.Graphics, smallPri, item.Qty, w3, ref x, ref y);
                        smallPri.Alignment = Alignment.Right;
                        smallPri.IsWrap = false;
                        DrawItem(ev.Graphics, smallPri, item.OrgPri, w3, ref x, ref y);
                        smallPri.Alignment = Alignment.Right;
                        smallPri.IsWrap = true;
                        DrawItem(ev.Graphics, smallPri, item.PayAmt, w2, ref x, ref y);
                    }
                }

                //打印折扣销售记录
                if (Data.zkSalesPrint?.Count > 0 && Data.IsZkSalesPrint)
                {
                    x = 0;
                    DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);

                    int w1 = printWidth * 17 / 30, w2 = (printWidth - w1) / 3, w3 = (printWidth - w1) * 2 / 3;
                    string col1 = "商品";
                    string col2 = "数量";
                    string col3 = "金额";
                    smallPri.Alignment = Alignment.Left;
                    smallPri.IsWrap = false;
                    x = 10;
                    DrawItem(ev.Graphics, smallPri, col1, w1, ref x, ref y);
                    smallPri.Alignment = Alignment.Center;
                    smallPri.IsWrap = false;
                    DrawItem(ev.Graphics, smallPri, col2, w2, ref x, ref y);
                    smallPri.Alignment = Alignment.Center;
                    smallPri.IsWrap = true;
                    DrawItem(ev.Graphics, smallPri, col3, w3, ref x, ref y);


                    // Groups discount rows by Grp; LINQ's GroupBy keeps groups in the order their
                    // first row appears, and numbering restarts in each group.
                    IEnumerable<IGrouping<decimal, PrintDetail>> list = Data.zkSalesPrint.GroupBy(p => p.Grp);
                    foreach (var items in list)
                    {
                        int count = 0;
                        string itemName = string.Empty;
                        foreach (var item in items)
                        {
                            // PrintLine rows act as group headers: the name, then "=" filler up to
                            // w1, then quantity and amount.
                            if (item.PrintLine)
                            {
                                // w4 is the filler width, clamped at 0 when the name is wider than
                                // w1.
                                int lineWidth = PrinterHelper.GetPx(ev.Graphics, item.Name, ticketMiddle).ToIntEx() + 1;
                                int w4 = 0;
                                if (w1 - lineWidth >= 0)
                                {
                                    w4 = w1 - lineWidth;
                                }
                                //折扣号
                                x = 0;
                                smallPri.IsWrap = false;
                                smallPri.Alignment = Alignment.Left;
                                DrawItem(ev.Graphics, smallPri, item.Name, lineWidth, ref x, ref y);

                                smallPri.Alignment = Alignment.Left;
                                DrawSplit(ev.Graphics, ticketSmall, "=", w4, ref x, ref y, false);
                                // The separator advanced x by w4 + 1, and this step takes back the
                                // extra unit. For w1 = 170 and a name measuring 60, lineWidth = 61
                                // and w4 = 109, so x goes 0 → 61 → 171 → 170, which is w1.
                                x--;
                                smallPri.Alignment = Alignment.Right;
                                smallPri.IsWrap = false;
                                DrawItem(ev.Graphics, smallPri, item.Qty.ToStringAmtEx(), w2, ref x, ref y);
                                smallPri.Alignment = Alignment.Right;
                                smallPri.IsWrap = true;
                                DrawItem(ev.Graphics, smallPri, item.PayAmt.ToStringAmtEx(), w3, ref x, ref y);
                                x = 0;
                            }
                            else
                            {
                                x = 0;
                                smallPri.Alignment = Alignment.Left;
                                smallPri.IsWrap = false;
                                if (item.ItemId > 0)
                                {
                                    // A continue here skips the current row, because continue
                                    // ignores the switch and applies to the foreach. Ranges 12,
                                    // 10, 9 … 3 and 1 each skip one Grp value (0, 10, 20 … 80 and
                                    // 100); range 2 instead skips every row whose Grp is not 90.
                                    switch (Data.DealZKRange)
                                    {
                                        case 12:
                                            if (item.Grp == 0) continue;
                                            break;
                                        case 10:
                                            if (item.Grp == 10) continue;
                                            break;
                                        case 9:
                                            if (item.Grp == 20) continue;
                                            break;
                                        case 8:
                                            if (item.Grp == 30) continue;
                                            break;
                                        case 7:
                                            if (item.Grp == 40) continue;
                                            break;
                                        case 6:
                                            if (item.Grp == 50) continue;
                                            break;
                                        case 5:
                                            if (item.Grp == 60) continue;
                                            break;
                                        case 4:
                                            if (item.Grp == 70) continue;
                                            break;
                                        case 3:
                                            if (item.Grp == 80) continue;
                                            break;
                                        case 2:
                                            if (item.Grp != 90) continue;
                                            break;
                                        case 1:
                                            if (item.Grp == 100) continue;
                                            break;
                                        // Range 0, and any value not listed, skips nothing.
                                        case 0: break;
                                    }
                                    if (SysPara.softid == 126993 || SysPara.softid == 130813)
                                    {
                                        //折扣指定商品打印
                                        bi_item_other other = Data.ItemOther.Find(p => p.item_id == item.ItemId);
                                        // For these softids, an item with an ItemOther entry
                                        // prints only when other_flag1 is "1"; an item with no
                                        // entry prints.
                                        if (other != null && other.other_flag1 != "1") continue;
                                    }
                                    count++;
                                    if (Data.IsItemSort)
                                    {
                                        itemName = count.ToString() + "、" + item.Name.Trim();
                                    }
                                    else
                                    {
                                        // Without IsItemSort, the counter is reset and the
                                        // untrimmed name printed, so no numbers appear.
                                        count = 0;
                                        itemName = item.Name;
                                    }
                                }
                                else
                                {
                                    count = 0;
                                    itemName = item.Name;
                                }
                                if (w1 > PrinterHelper.GetPx(ev.Graphics, itemName, ticketMiddle))
                                {
                                    smallPri.IsWrap = false;
                                    DrawItem(ev.Graphics, smallPri, itemName, printWidth, w1, ref x, ref y);
                                }
                                else
                                {
                                    smallPri.IsWrap = true;
                                    DrawItem(ev.Graphics, smallPri, itemName, printWidth, printWidth, ref x, ref y);
                                }
                                x = w1;
                                smallPri.Alignment = Alignment.Right;
                                smallPri.IsWrap = false;
                                DrawItem(ev.Graphics, smallPri, item.Qty.ToStringAmtEx(), w2, ref x, ref y);
                                smallPri.Alignment = Alignment.Right;
                                smallPri.IsWrap = true;
                                // The amount is parsed with ToDecimal and formatted with two fixed
                                // decimals, unlike the ToStringAmtEx used for the quantity.
                                DrawItem(ev.Graphics, smallPri, item.PayAmt.ToDecimal().ToString("0.00"), w3, ref x, ref y);
                            }
                        }
                    }
                }
                // The closing separator and footer print regardless of which optional sections
                // appeared.
                x = 0;
                DrawSplit(ev.Graphics, ticketSmall, "=", printWidth, ref x, ref y, true);

                // The spaces set the distance between the two signature labels on one line.
                txt = "收银员签名      财务签名";
                smallPri.Alignment = Alignment.Left;
                smallPri.IsWrap = true;
                x = 0;
                DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);

                // The print time comes from DateTimeEx.GetNowLongDate.
                txt = "打印时间:" + DateTimeEx.GetNowLongDate;
                DrawItem(ev.Graphics, smallPri, txt, printWidth, ref x, ref y);
                // Set only after the footer has drawn, so any exception above leaves result false.
                this.result = true;
            }
            catch (Exception err)
            {
                Log.WriteLog(GetType(), err);
                this.errMsg = err.Message;
            }

        }
        /// <summary>
        /// Picks the title and content fonts. TicketStyle.json in the executable's folder can
        /// supply the big, middle and small fonts, and any it leaves out fall back to 14, 12 and
        /// 8.8 point bold. The print-page settings then choose the sizes: an empty title setting
        /// means middle and an empty content setting means small. The defaults therefore give a
        /// 12-point title and 8.8-point content.
        /// </summary>
        private void GetFontStyle(ref Font titleFont, ref Font contentFont)
        {
            TicketFont ticketFont = new TicketFont();
            try
            {
                string filePath = CurProc.ExeName;
                // If the executable path has no backslash, LastIndexOf returns -1 and Substring
                // throws; the catch below then leaves the caller's fonts unchanged.
                string fileDir = filePath.Substring(0, filePath.LastIndexOf("\\"));
                string path = Path.Combine(fileDir, "TicketStyle.json");
                if (File.Exists(path))
                {
                    // A file that deserialises to null is treated as if it did not exist.
                    ticketFont = JsonHelp.ToObject<TicketFont>(File.ReadAllText(path));
                    if (ticketFont == null) ticketFont = new TicketFont();
                }
                if (ticketFont.BigFont == null)
                {
                    ticketFont.BigFont = new Font("宋体", 14, FontStyle.Bold);
                }
                if (ticketFont.MiddleFont == null)
                {
                    ticketFont.MiddleFont = new Font("宋体", 12, FontStyle.Bold);
                }
                if (ticketFont.SmallFont == null)
                {
                    ticketFont.SmallFont = new Font("宋体", 8.8f, FontStyle.Bold);
                }
                // Matched against the size names "小号字体", "大号字体" and "中号字体"; an empty setting or
                // any other text gives the middle font.
                string Ts = string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.TicketTitleFont) ? "中号字体" : SysPara.Instance.setupPrintPageSet.TicketTitleFont.Trim();
                switch (Ts)
                {
                    case "小号字体":
                        titleFont = ticketFont.SmallFont;
                        break;
                    case "大号字体":
                        titleFont = ticketFont.BigFont;
                        break;
                    case "中号字体":
                    default:
                        titleFont = ticketFont.MiddleFont;
                        break;
                }
                // For content, an empty setting or unrecognised text falls back to the small font.
                Ts = string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.TicketContentFont) ? "小号字体" : SysPara.Instance.setupPrintPageSet.TicketContentFont.Trim();
                switch (Ts)
                {
                    case "大号字体":
                        contentFont = ticketFont.BigFont;
                        break;
                    case "中号字体":
                        contentFont = ticketFont.MiddleFont;
                        break;
                    case "小号字体":
                    default:
                        contentFont = ticketFont.SmallFont;
                        break;
                }
                if (titleFont == null) titleFont = new Font("宋体", 12, FontStyle.Bold);
                if (contentFont == null) contentFont = new Font("宋体", 8.8f, FontStyle.Bold);
            }
            catch (Exception err)
            {
                // On failure, whichever ref font was already assigned keeps its new value and the
                // other keeps the caller's value.
                Log.WriteLog(GetType(), err);
            }
        }

        /// <summary>
        /// 画数据
        /// </summary>
        /// <param name="g"></param>
        /// <param name="item"></param>
        /// <param name="txt"></param>
        /// <param name="widthPx"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void DrawItem(Graphics g, NewPrintTmplate item, string txt, int widthPx, ref int x, ref int y)
        {
            // Conversion happens before measuring, so the width and height come from the text
            // actually drawn.
            if (SysPara.Instance.setupPrintPageSet.IsTraditional)
            {
                txt = txt.ToTraditionalChinese();
            }
            SizeF size = g.MeasureString(txt, item.font);

            // The measured size is made an integer and one unit added, so the rectangle is at
            // least as large as the text and nothing is clipped.
            int sw = size.Width.ToIntEx() + 1, sh = size.Height.ToIntEx() + 1;
            switch (item.Alignment)
            {
                case Alignment.Center:
                    StringFormat stringFormat = StringFormatAlignment(ContentAlignment.TopCenter);
                    // Centres inside the cell that starts at x; for x = 0, widthPx = 300 and sw =
                    // 120, the text starts at 90.
                    int px2 = x + (widthPx - sw) / 2;
                    Rectangle textRec2 = new Rectangle(px2, y, sw, sh);
                    g.DrawString(txt, item.font, new SolidBrush(System.Drawing.Color.Black), textRec2, stringFormat);
                    x = x + widthPx;
                    if (item.IsWrap)
                    {
                        x = 0;
                        y = y + sh;
                    }
                    break;
                case Alignment.Right:
                    StringFormat stringFormat1 = StringFormatAlignment(ContentAlignment.TopRight);
                    // The rectangle spans the whole cell, and the TopRight format pushes the text
                    // against the cell's right edge.
                    Rectangle textRec3 = new Rectangle(x, y, widthPx, sh);
                    g.DrawString(txt, item.font, new SolidBrush(System.Drawing.Color.Black), textRec3, stringFormat1);
                    x = x + widthPx;
                    if (item.IsWrap)
                    {
                        y = y + sh;
                    }
                    break;
                case Alignment.Left:
                default:
                    StringFormat stringFormat3 = StringFormatAlignment(ContentAlignment.TopLeft);
                    // Left text gets a rectangle of its own measured width, yet x still advances
                    // by the whole cell width.
                    Rectangle textRec = new Rectangle(x, y, sw, sh);
                    g.DrawString(txt, item.font, new SolidBrush(System.Drawing.Color.Black), textRec, stringFormat3);
                    x = x + widthPx;
                    if (item.IsWrap)
                    {
                        x = 0;
                        y = y + sh;
                    }
                    break;
            }
        }
        /// <summary>
        /// Draws text that may need several rows. SplitRow fits the first row into the space left
        /// after x and later rows into the full widthPx, then each row is drawn by the
        /// eight-argument overload. Unlike the six-argument overload, it does not convert to
        /// traditional characters.
        /// </summary>
        private void DrawItem(Graphics g, NewPrintTmplate item, string txt, int widthPx, int colPx, ref int x, ref int y)
        {
            // A null template or one with IsPrint off draws nothing and leaves x and y untouched.
            if (item == null || !item.IsPrint) return;
            int cwidth = CharToDX(g, txt, item.font).ToIntEx() + 1;

            // The first row gets widthPx - x; with x = 0 and widthPx = 300 that is 300, but after
            // a 100-unit indent only 200.
            List<string> rows = SplitRow(g, item.font, txt, widthPx, widthPx - x);
            string newtxt = string.Empty;
            if (rows?.Count > 0)
            {
                newtxt = rows[0];
                // moreLine forces a line break after every row except the last, even when the
                // template does not wrap.
                DrawItem(g, item, (rows.Count > 1), newtxt, widthPx, colPx, ref x, ref y);
                if (rows.Count > 1)
                {
                    for (int i = 1; i < rows.Count; i++)
                    {
                        newtxt = rows[i];
                        DrawItem(g, item, (i < rows.Count - 1), newtxt, widthPx, colPx, ref x, ref y);
                    }
                }
            }
        }
        /// <summary>
        /// Draws one row and moves the cursor. Centre and right alignment compute an absolute x
        /// from widthPx and ignore most of the incoming position; left alignment draws at x and
        /// then advances by colpx + 1.
        /// </summary>
        private void DrawItem(Graphics g, NewPrintTmplate item, bool moreLine, string txt, int widthPx, int colpx, ref int x, ref int y)
        {
            SizeF size = g.MeasureString(txt, item.font);

            int sw = size.Width.ToIntEx() + 1, sh = size.Height.ToIntEx() + 1;
            switch (item.Alignment)
            {
                case Alignment.Center:
                    StringFormat stringFormat = StringFormatAlignment(ContentAlignment.TopCenter);
                    // Centring is across 0–widthPx, not from the incoming x; for widthPx 300 and
                    // sw 100, the row draws at 100 and x becomes 201.
                    x = (widthPx - sw) / 2;
                    Rectangle textRec2 = new Rectangle(x, y, sw, sh);
                    g.DrawString(txt, item.font, new SolidBrush(System.Drawing.Color.Black), textRec2, stringFormat);
                    x = x + (sw + 1);
                    if (item.IsWrap || moreLine)
                    {
                        // A break starts the next row 5 units in and adds 5 units of extra spacing
                        // below.
                        x = 5;
                        y = y + sh + 5;
                    }
                    break;
                case Alignment.Right:
                    StringFormat stringFormat1 = StringFormatAlignment(ContentAlignment.TopRight);
                    // When the incoming x is at most widthPx, these two steps always end with x =
                    // widthPx - sw - 5, putting the row 5 units inside the right edge. Only an x
                    // already beyond widthPx keeps its value.
                    if (widthPx > (x + sw))
                    {
                        x = widthPx - x - sw - 5;
                    }
                    if (widthPx >= x) //换行特殊处理
                        x = widthPx - sw - 5;

                    Rectangle textRec3 = new Rectangle(x, y, sw, sh);
                    g.DrawString(txt, item.font, new SolidBrush(System.Drawing.Color.Black), textRec3, stringFormat1);
                    // After a right-aligned row, x is placed at colpx - sw - 5 whatever was drawn.
                    x = colpx - sw - 5;
                    if (item.IsWrap || moreLine)
                    {
                        y = y + sh + 5;
                    }
                    break;
                case Alignment.Left:
                default:
                    StringFormat stringFormat3 = StringFormatAlignment(ContentAlignment.TopLeft);
                    Rectangle textRec = new Rectangle(x, y, sw, sh);
                    g.DrawString(txt, item.font, new SolidBrush(System.Drawing.Color.Black), textRec, stringFormat3);
                    // The cursor jumps to colpx + 1 past x, not past the text, so a fixed column
                    // width follows the row.
                    x = x + (colpx + 1);
                    if (item.IsWrap || moreLine)
                    {
                        x = 5;
                        // Left rows break with only the text height, without the extra 5 units
                        // that centre and right alignment add, and continue at x = 5.
                        y = y + sh;
                    }
                    break;
            }
        }

        /// <summary>
        ///  画分隔线
        /// </summary>
        /// <param name="g">打印机画布</param>
        /// <param name="font">字体</param>
        /// <param name="txt">分割的字符</param>
        /// <param name="widthPx">打印区的宽度</param>
        /// <param name="x">起始坐标X</param>
        /// <param name="y">起始坐标Y，如果是换行，必须把Y赋值输出，否则Y Y走的距离和X轴不符</param>
        /// <param name="isWrap">是否换行</param>
        private void DrawSplit(Graphics g, Font font, string txt, int widthPx, ref int x, ref int y, bool isWrap)
        {
            #region 计算分割符（根据实际写入内容）
            // The separator is txt repeated until it nearly fills widthPx.
            string Content = SplitString(g, font, txt, widthPx);
            // Drawn at a point, not inside a rectangle, so the separator is not clipped to
            // widthPx.
            g.DrawString(Content, font, Brushes.Black, x, y);
            #endregion

            // Height comes from one copy of the separator text, which gives the same line height
            // as the repeated string.
            SizeF size = g.MeasureString(txt, font);

            int w = size.Width.ToIntEx() + 1;
            int h = size.Height.ToIntEx() + 1;

            if (isWrap)
            {
                x = 0;
                y = y + (h + 1);
            }
            else
            {
                // Without wrapping, x moves past the nominal width plus one, not past the width
                // actually drawn.
                x = x + (widthPx + 1);
            }
        }

        /// <summary>
        /// 得売字符串
        /// </summary>
        /// <param name="px">分割区域宽度</param>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string SplitString(Graphics g, Font font, string txt, int px)
        {
            // Starts with one copy and appends copies while one more would still fit, so the
            // result ends within one copy's width of px. For "=" measuring 6 and px = 300, it
            // stops once the width reaches 294. With px at 0 or below, a single copy is returned.
            string content = txt;
            float ctw = 0, pxw = ctw = CharToPX(g, content, font);
            while (px > pxw + ctw)
            {
                content = content + txt;
                pxw = CharToPX(g, content, font);
            }
            return content;
        }

        /// <summary>
        /// Typographic measurement leaves out the padding MeasureString adds by default, and
        /// MeasureTrailingSpaces keeps trailing spaces in the width. A width of 0 sets no wrapping
        /// limit.
        /// </summary>
        private float CharToPX(Graphics g, string text, Font font)
        {
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            float cw = g.MeasureString(text, font, 0, format).Width;
            return cw;
        }

        /// <summary>
        /// Turns a ContentAlignment into a StringFormat, setting vertical placement from
        /// Top/Middle/Bottom and horizontal placement from Left/Center/Right. Every defined value
        /// is covered by both switches, and callers here pass only the three Top values.
        /// </summary>
        private static StringFormat StringFormatAlignment(ContentAlignment textalign)
        {
            StringFormat format = new StringFormat();
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    {
                        format.LineAlignment = StringAlignment.Near;
                        break;
                    }
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    {
                        format.LineAlignment = StringAlignment.Center;
                        break;
                    }
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    {
                        format.LineAlignment = StringAlignment.Far;
                        break;
                    }
            }
            switch (textalign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    {
                        format.Alignment = StringAlignment.Near;
                        break;
                    }
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    {
                        format.Alignment = StringAlignment.Center;
                        break;
                    }
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    {
                        format.Alignment = StringAlignment.Far;
                        break;
                    }
            }
            return format;
        }

        /// <summary>
        /// Breaks text into rows: the first row must fit preWidth and later rows pageWidth, each
        /// leaving a margin of one or two widths of "智". Text that fits preWidth with two units to
        /// spare comes back as a single row. Text empty enough to measure under that slack gives
        /// one empty row; otherwise an empty text gives no rows, and the caller then draws nothing.
        /// </summary>
        private List<string> SplitRow(Graphics g, Font font, string txt, int pageWidth, int preWidth)
        {
            List<string> list = new List<string>();
            try
            {
                SizeF size = g.MeasureString(txt, font);
                int sw = size.Width.ToIntEx() + 2;
                // The measured width plus two is compared with preWidth to decide whether the text
                // needs splitting at all.
                if (preWidth >= sw)
                {
                    list.Add(txt);
                }
                else
                {
                    string newStr = string.Empty;
                    string newStr2 = string.Empty;
                    bool isPreWidth = true;
                    // splitChar is the typographic width of one wide character, used as a safety
                    // margin when deciding where a row ends.
                    int splitChar = CharToDX(g, "智", font).ToIntEx();//汉字1.5，数字和英文1.25
                    foreach (char item in txt)
                    {
                        newStr = newStr + item;
                        newStr2 = newStr2 + item;
                        // The row being built is measured again after each character, so the break
                        // happens at the first character that reaches the limit.
                        int newwidth = CharToDX(g, newStr, font).ToIntEx();
                        if (isPreWidth)
                        {
                            // The first row closes once its width plus one margin reaches
                            // preWidth. For preWidth 100 and characters 12 wide, 7 characters (84
                            // + 12 = 96) continue and 8 (96 + 12 = 108) close the row.
                            if (preWidth <= newwidth + splitChar)
                            {
                                list.Add(newStr);
                                newStr = string.Empty;
                                isPreWidth = false;
                            }
                            else
                            {
                                // newStr2 holds everything read so far and equals txt only at the
                                // last character, which flushes whatever remains as the final row.
                                if (newStr2 == txt)
                                {
                                    list.Add(newStr);
                                    newStr = string.Empty;
                                    isPreWidth = false;
                                }
                            }
                        }
                        else
                        {
                            // Later rows close once their width plus two margins reaches
                            // pageWidth, leaving more room than the first row.
                            if (pageWidth <= newwidth + splitChar * 2)
                            {
                                list.Add(newStr);
                                newStr = string.Empty;
                            }
                            else
                            {
                                if (newStr2 == txt)
                                {
                                    list.Add(newStr);
                                    newStr = string.Empty;
                                    isPreWidth = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // On an exception, the rows collected so far are returned and the rest of the text
                // is dropped.
                Log.WriteLog(GetType(), err);
            }
            return list;
        }

        /// <summary>
        /// 字占绘制的位数
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private float CharToDX(Graphics g, string text, Font font)
        {
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            float cw = g.MeasureString(text, font, 0, format).Width;
            return cw;
        }

        /// <summary>
        /// Builds a template that always has IsPrint on, with left alignment and no wrapping unless
        /// told otherwise; the page handlers change Alignment and IsWrap on it between calls.
        /// </summary>
        public NewPrintTmplate GetTemple(Font font, Alignment alignment = Alignment.Left, bool isWwap = false)
        {
            NewPrintTmplate temple = new NewPrintTmplate();
            temple.font = font;
            temple.IsWrap = isWwap;
            temple.IsPrint = true;
            temple.Alignment = alignment;
            return temple;
        }

    }

}
