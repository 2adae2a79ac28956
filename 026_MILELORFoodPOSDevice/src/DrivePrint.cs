/*
 * Prints receipt-style pages through a System.Drawing PrintDocument onto narrow roll paper. Each
 * constructor stores the lines to print, makes the named printer the Windows default through
 * winspool SetDefaultPrinter, and attaches one of four PrintPage handlers. Print then sets the
 * page width from PageSizeMM and starts the job, which raises that handler. The handlers draw text
 * from top to bottom and move a vertical cursor down whenever an item's Wrap flag is set. Columns
 * come either from fixed X values or from the X and Width that the column calculators write into
 * the shared template list listNPT. Helpers convert between pixel widths and counts of spaces, and
 * pad or trim strings to a column count in which CJK ideographs count as two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing.Printing;
using System.Drawing;
using MILELOR.Food.Model;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Utility;


namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// Derives from UserControl so that CreateGraphics is available to the calculators and
    /// splitters that measure text outside a print event. Those measurements use a Graphics from
    /// this control, not from the printer page.
    /// </summary>
    public class DrivePrint:UserControl
    {
        /// <summary>
        /// Changes the Windows default printer by name. Every constructor calls it and ignores both
        /// a false result and any exception, so with a bad name the job still goes to whichever
        /// printer is currently the default.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "SetDefaultPrinter")]
        public static extern bool SetDefaultPrinter(String Name);

        /// <summary>
        /// The single print job. Whichever constructor runs wires its PrintPage event to one
        /// handler, and Print sets up the page and starts it.
        /// </summary>
        private PrintDocument printdoc = new PrintDocument();

        /// <summary>
        /// Used as the document name in Print. Only the first and fourth constructors store it, so
        /// after the other two it stays null unless a caller sets it.
        /// </summary>
        public string printName { get; set; }

        /// <summary>
        /// Lines for printdoc_PrintPage. Each line picks its own font size from its flags and may
        /// be centred.
        /// </summary>
        public List<PrintText> printLst { get; set; }

        /// <summary>
        /// 小票底部的二维码 例如：72,78,99,99,111,100,101
        /// 将二维码按normal字符串打印（二维码小票底图）
        /// </summary>
        public string cmd { get; set; }

        /// <summary>
        /// Detail lines for Newprintdoc_PrintPage. Entries with X of -1 are centred as they are;
        /// all others are mapped onto template columns by GetModel before drawing.
        /// </summary>
        public List<NewPrintText> NewprintLst { get; set; }
        /// <summary>
        /// Header lines drawn first by the three NewPrintText handlers. For printTotCash_PrintPage
        /// this list is the whole content of the page.
        /// </summary>
        public List<NewPrintText> NewprintLstTop { get; set; }
        /// <summary>
        /// Middle section for printBackSale_PrintPage, placed under the column titles by TypeName.
        /// </summary>
        private List<NewPrintText> NewprintLstDetail;
        /// <summary>
        /// Footer section for printBackSale_PrintPage, drawn after the detail lines with the same
        /// X-or-centre rule as the header.
        /// </summary>
        private List<NewPrintText> NewprintLstBottom;
        /// <summary>
        /// Column templates. The calculators overwrite each printed entry's X and Width in place
        /// before the detail lines are mapped onto them, so the list's contents change with every
        /// page that is rendered.
        /// </summary>
        private List<NewPrintTmplate> listNPT;

        /// <summary>
        /// 0默认，283宽度为80mm，189宽度58mm
        /// </summary>
        public int PageSizeMM { get; set; } = 0;
        /// <summary>
        /// 结账单底部二维码(二维码底图)
        /// </summary>
        public Image img { get; set; }

        #region 构造函数
        /// <summary>
        /// Sets up the single-column path: printLst is drawn by printdoc_PrintPage, followed by the
        /// optional separator, image and cmd text. PageSizeMM is not set here, so Print uses the
        /// 189 width unless the caller sets it.
        /// </summary>
        public DrivePrint(string printName, List<PrintText> printText, Image img,string cmd)
        {
            printdoc.PrintPage += new PrintPageEventHandler(printdoc_PrintPage);
            this.printName = printName;
            try { SetDefaultPrinter(printName); } catch { }
            printLst = printText;
            this.cmd = cmd;
            this.img = img;
        }

        /// <summary>
        /// Sets up printTotCash_PrintPage, which draws only NewprintLstTop. printName is not
        /// stored, so the document name given in Print is null.
        /// </summary>
        public DrivePrint(string printName, List<NewPrintText> printTexts)
        {
            printdoc.PrintPage += new PrintPageEventHandler(printTotCash_PrintPage);
            try { SetDefaultPrinter(printName); } catch { }
            NewprintLstTop = printTexts;
        }

        /// <summary>
        /// Draws the header list as label and amount pairs. payName lines sit at the left edge and
        /// payAmt lines at two thirds of the width; any other line uses its X or is centred. Here y
        /// holds the horizontal position and MarginTop the vertical one.
        /// </summary>
        private void printTotCash_PrintPage(object sender, PrintPageEventArgs ev)
        {
            // PaperSize.Width is in hundredths of an inch and is the value Print chose (283, 260
            // or 189). In a PrintPage event the Graphics draws in hundredths of an inch by
            // default, so widths and positions share this unit.
            int Width = ev.PageSettings.PaperSize.Width;
            Font print_Font = new Font("宋体", 9);
            float x = 0;
            float y = 0;
            float MarginTop = 0;
            SizeF sizeF = ev.Graphics.MeasureString("测试", print_Font);
            // The amount column starts two thirds of the way across, after taking off a 10-unit
            // margin, using integer arithmetic. For Width 283 this is (273*2)/3 = 182.
            float maxX = (Width - 10) * 2 / 3;

            foreach (NewPrintText _Text in NewprintLstTop)
            {
                if (!_Text.IsPrint)
                    continue;
                print_Font = _Text.Typeface;
                x = ev.Graphics.MeasureString(_Text.text, print_Font).Width;
                // Wrap moves the cursor down by this line's own height plus 5 before drawing. A
                // Wrap line therefore starts a new row, and the lines after it that have no Wrap
                // share that row. If the first visible line has Wrap set, it leaves an empty band
                // at the top.
                if (_Text.Wrap)
                {
                    MarginTop = MarginTop + ev.Graphics.MeasureString(_Text.text, print_Font).Height + 5;
                }

                // A payName line and the payAmt line after it land on the same row when the amount
                // line has no Wrap, because only Wrap moves MarginTop.
                if (_Text.TypeName == "payName")
                {
                    y = 2;
                    ev.Graphics.DrawString(_Text.text, print_Font, Brushes.Black, y, MarginTop);
                }
                else if (_Text.TypeName == "payAmt")
                {
                    y = maxX;
                    ev.Graphics.DrawString(_Text.text, print_Font, Brushes.Black, y, MarginTop);
                }
                else
                {
                    // An X of -1 means centred. For Width 283 and a text 100 wide, the text starts
                    // at (283-100)/2 = 91.5.
                    if (_Text.X == -1)
                        y = (Width - x) / 2;
                    else
                        y = _Text.X;
                    sizeF = ev.Graphics.MeasureString(_Text.text, print_Font);
                    ev.Graphics.DrawString(_Text.text, print_Font, Brushes.Black, y, MarginTop);
                }
            }
        }

        /// <summary>
        /// Sets up printBackSale_PrintPage with separate header, detail and footer lists.
        /// PayPrint_len seeds lineCharNumber, from which that handler derives the character counts
        /// of its column titles.
        /// </summary>
        public DrivePrint(string printName, List<NewPrintText> newprintLstTop, List<NewPrintText> newprintLstDetail, List<NewPrintText> newprintLstBottom, int PayPrint_len)
        {
            printdoc.PrintPage += new PrintPageEventHandler(printBackSale_PrintPage);
            try { SetDefaultPrinter(printName); } catch { }
            NewprintLstTop = newprintLstTop;
            NewprintLstDetail = newprintLstDetail;
            NewprintLstBottom = newprintLstBottom;
            lineCharNumber = PayPrint_len;
        }

        /// <summary>
        /// Static, so one instance is shared by every DrivePrint. Only its NewGetName results are
        /// used, as the keys that match templates to lines in the detail loops and calculators.
        /// </summary>
        public static BillOfAccountsModel bofModel = new BillOfAccountsModel();

        /// <summary>
        /// Instance model used the same way as bofModel: its NewGetName results are the column keys
        /// in the detail mapping and in GetModel.
        /// </summary>
        BillOfAccountsModel biilof = new BillOfAccountsModel();

        /// <summary>
        /// 单列打印
        /// </summary>
        /// <param name="printName"></param>
        /// <param name="newprintText"></param>
        /// <param name="img">底部图片</param>
        /// <param name="cmd">底部二维码</param>
        /// <param name="list">打印模板</param>
        public DrivePrint(string printName, List<NewPrintText> newprintText, Image img, string cmd, List<NewPrintTmplate> list, List<NewPrintText> listtop, MILELOR.Food.Model.PrintModel.PayPrintModel payParam = null, bool isPayPrint = false, int showDetailColNum = 4, bool isNewLineDetailCol = false)
        {
            // Page size, the same-column flag and the line length come only from a non-null
            // payParam. Without it PageSizeMM is 0, which Print turns into the 189 width, and
            // lineCharNumber is 32.
            PageSizeMM = payParam != null ? payParam.PaySize : 0;
            // Newprintdoc_PrintPage is the handler for this path. It recomputes the column layout
            // each time it draws the page.
            printdoc.PrintPage += new PrintPageEventHandler(Newprintdoc_PrintPage);

            this.printName = printName;
            // Chooses PaySomeColNameQtyCalculationX over CalculationX, and the stacked title
            // layout, inside Newprintdoc_PrintPage.
            PaySomeColNameqty = payParam != null ? payParam.SomeColNameqty : false;
            lineCharNumber = payParam == null ? 32 : payParam.print_len;
            this.IsPayPrint = isPayPrint;
            this.ShowDetailColNum = showDetailColNum;
            this.IsNewLineDetailCol = isNewLineDetailCol;

            try
            {
                SetDefaultPrinter(printName);
            }
            catch { }
            NewprintLst = newprintText;
            listNPT = list;
            NewprintLstTop = listtop;
            this.cmd = cmd;
            this.img = img;
        }
        #endregion

        #region 外部方法
        /// <summary>
        /// 启动打印进程
        /// </summary>
        public void Print()
        {
            // Exceptions are logged and not rethrown, including those thrown by the PrintPage
            // handler while printdoc.Print runs. Callers therefore get no signal that printing
            // failed.
            try
            {
                //设置打印文档名
                printdoc.DocumentName = printName;
                // StandardPrintController prints without the progress dialog that Windows Forms
                // shows by default.
                printdoc.PrintController = new StandardPrintController();
                //设置打印区域大小
                int size = 283;
                if (PageSizeMM == 80)
                {
                    size = 283;
                }
                else if (PageSizeMM == 76)
                {
                    size = 260;
                }
                else
                {
                    size = 189;
                }
                PageSettings ps = new System.Drawing.Printing.PageSettings();
                // Keeps the default paper's name but replaces its size with the chosen width and a
                // fixed height of 12897 hundredths of an inch. No handler sets HasMorePages, so
                // all content is drawn on this one page.
                PaperSize newPaperSize = new System.Drawing.Printing.PaperSize(ps.PaperSize.PaperName, size, 12897);
                ps.PaperSize = newPaperSize;
                printdoc.DefaultPageSettings = ps;
                printdoc.Print();
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(DrivePrint), e);
            }

        }
        #endregion
        #region back bak
        /// <summary>
        /// Lowers the size one point at a time, starting from the default font's size, until text
        /// is narrower than paperWidth. Only the bold style is kept and the family is always 宋体. A
        /// 12pt default tries 12, 11, 10 and so on and returns the first that fits. If nothing down
        /// to 3pt fits, the 3pt font is returned; a default of 2pt or less is returned unchanged.
        /// </summary>
        private Font AutoWidth(int paperWidth, string text, Font defaultFont, PrintPageEventArgs ev)
        {
            Font font = defaultFont;
            float minSize = defaultFont.Size;
            bool isBold = defaultFont.Bold;
            for (float Size = minSize; Size > 2; Size--)
            {
                if (isBold)
                {
                    font = new Font("宋体", Size, FontStyle.Bold);
                }
                else
                {
                    font = new Font("宋体", Size);
                }
                float width = ev.Graphics.MeasureString(text, font).Width;
                if (paperWidth > width)
                {
                    break;
                }
            }
            return font;
        }

        /// <summary>
        /// Draws three sections on one page: header lines, a row of four column titles with the
        /// detail lines aligned under it, and footer lines. Detail lines are placed by TypeName,
        /// using offsets taken from the measured title widths, so they rely on the order name,
        /// price, quantity, amount.
        /// </summary>
        private void printBackSale_PrintPage(object sender, PrintPageEventArgs ev)
        {
            Font print_Font;
            float x = 0;
            float y = 0;
            float MarginTop = 0;
            int Width = ev.PageSettings.PaperSize.Width;
            // Fallback size for the gap below the header when no header line is visible. Otherwise
            // the last visible header line's size replaces it.
            SizeF sizeF = ev.Graphics.MeasureString("测试", new Font("宋体", 10));
            //商家头 TText
            foreach (NewPrintText _Text in NewprintLstTop)
            {
                if (!_Text.IsPrint)
                    continue;
                print_Font = _Text.Typeface;
                x = ev.Graphics.MeasureString(_Text.text, print_Font).Width;
                if (_Text.Wrap)
                {
                    MarginTop = MarginTop + ev.Graphics.MeasureString(_Text.text, print_Font).Height + 5;
                }

                if (_Text.X == -1)
                    y = (Width - x) / 2;
                else
                    y = _Text.X;
                sizeF = ev.Graphics.MeasureString(_Text.text, print_Font);
                ev.Graphics.DrawString(_Text.text, print_Font, Brushes.Black, y, MarginTop);
            }

            float currentMaxX = 0, tempX = 0, itemQty_X = 0, SmallPlan_X = 0;
            Font detailTitileFont = new Font("宋体", 10);

            // Reserves margin characters, so 48 becomes 44 and 32 becomes 30. This changes the
            // field itself rather than a local copy.
            if (lineCharNumber > 35)
                lineCharNumber -= 4;
            else
                lineCharNumber -= 2;

            // The name title gets a sixth of the line and the other three titles split the rest by
            // three, or by four at 35 characters or fewer. For example, 44 gives a name of 7 and
            // others of (44-7)/3 = 12; 30 gives 5 and (30-5)/4 = 6.
            int itemName_charNum = (lineCharNumber / 6);
            int otherPrintTitle_charNum = (lineCharNumber - itemName_charNum) / 3;
            if (lineCharNumber <= 35)
                otherPrintTitle_charNum = (lineCharNumber - itemName_charNum) / 4;

            // GenericTypographic with MeasureTrailingSpaces makes the padded titles measure with
            // their trailing spaces, so each title's width follows its padded character count.
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            // Moves below the header by the last measured header line's height plus 5.
            MarginTop += (sizeF.Height + 5);
            // Titles start 20 units from the left. From here y is the horizontal cursor that runs
            // across the title row.
            y = 20;
            //菜结名称 'TItemName'
            string itemName = "品名";
            itemName = GetPrintText(itemName, "Left", itemName_charNum);
            ev.Graphics.DrawString(itemName, detailTitileFont, Brushes.Black, y, MarginTop);
            // The four title widths are kept in currentMaxX, tempX, itemQty_X and SmallPlan_X.
            // They become the offsets of the detail columns below.
            currentMaxX = ev.Graphics.MeasureString(itemName, detailTitileFont, 0, format).Width;
            y += currentMaxX;
            //菜结单价 'TItemPrc'
            string itemPrice = "单价";
            itemPrice = GetPrintText(itemPrice, "Left", otherPrintTitle_charNum);
            ev.Graphics.DrawString(itemPrice, detailTitileFont, Brushes.Black, y, MarginTop);
            tempX = ev.Graphics.MeasureString(itemPrice, detailTitileFont, 0, format).Width;
            y += tempX;
            //菜结数量 'TItemQty'
            string itemQty = "数量";
            itemQty = GetPrintText(itemQty, "Left", otherPrintTitle_charNum);
            ev.Graphics.DrawString(itemQty, detailTitileFont, Brushes.Black, y, MarginTop);
            itemQty_X = ev.Graphics.MeasureString(itemQty, detailTitileFont, 0, format).Width;
            y += itemQty_X;
            //菜结金额 'TItemAmt'
            string itemTotalPrice = "小计";
            itemTotalPrice = GetPrintText(itemTotalPrice, "Left", otherPrintTitle_charNum);
            ev.Graphics.DrawString(itemTotalPrice, detailTitileFont, Brushes.Black, y, MarginTop);
            SmallPlan_X = ev.Graphics.MeasureString(itemTotalPrice, detailTitileFont, 0, format).Width;
            y += SmallPlan_X;
            //菜结详情 'itemDetails'
            foreach (NewPrintText _Text in NewprintLstDetail)
            {
                if (!_Text.IsPrint)
                    continue;
                print_Font = _Text.Typeface;
                x = ev.Graphics.MeasureString(_Text.text, print_Font).Width;
                if (_Text.Wrap)
                {
                    MarginTop = MarginTop + ev.Graphics.MeasureString(_Text.text, print_Font).Height + 5;
                }

                // A name line, or one with no TypeName, goes back to the left edge. A price line
                // goes to name-title width plus 20, which matches the price title that started at
                // 20 plus that width; quantity and amount then add the price and quantity title
                // widths. With title widths 70, 50 and 50 the detail columns fall at 0, 90, 140
                // and 190, under titles at 20, 90, 140 and 190. Any other TypeName keeps the
                // previous position.
                if (_Text.TypeName == "itemName" || string.IsNullOrEmpty(_Text.TypeName))
                {
                    y = 0;
                }
                else if (_Text.TypeName == "itemPrc")
                {
                    y = y + currentMaxX + 20;
                }
                else if (_Text.TypeName == "itemQty")
                {
                    y = y + tempX;
                }
                else if (_Text.TypeName == "itemAmt")
                {
                    y = y + itemQty_X;
                }
                sizeF = ev.Graphics.MeasureString(_Text.text, print_Font);
                ev.Graphics.DrawString(_Text.text, print_Font, Brushes.Black, y, MarginTop);
            }

            //底部信息 TText
            foreach (NewPrintText _Text in NewprintLstBottom)
            {
                if (!_Text.IsPrint)
                    continue;
                print_Font = _Text.Typeface;
                x = ev.Graphics.MeasureString(_Text.text, print_Font).Width;
                if (_Text.Wrap)
                {
                    MarginTop = MarginTop + ev.Graphics.MeasureString(_Text.text, print_Font).Height + 5;
                }

                if (_Text.X == -1)
                    y = (Width - x) / 2;
                else
                    y = _Text.X;
                sizeF = ev.Graphics.MeasureString(_Text.text, print_Font);
                ev.Graphics.DrawString(_Text.text, print_Font, Brushes.Black, y, MarginTop);
            }
        }
        #endregion
        #region  单列打印

        /// <summary>
        /// Draws printLst from top to bottom, one line per non-blank item, each line advancing by
        /// its own height. After that come an optional separator and image, and then the cmd text.
        /// </summary>
        private void printdoc_PrintPage(object sender, PrintPageEventArgs ev)
        {
            float x = 0;
            float y = 0;
            int Width = ev.PageSettings.PaperSize.Width;
            Font print_Font;
            foreach (PrintText _Text in printLst)
            {
                if (string.IsNullOrWhiteSpace(_Text.text))
                    continue;
                if (_Text.MaxisBig)
                {
                    if (_Text.isBold)
                    {
                        print_Font = new Font("宋体", 14, FontStyle.Bold);
                    }
                    else
                    {
                        print_Font = new Font("宋体", 14);
                    }
                }
                else
                {
                    if (_Text.isBig)
                    {
                        if (_Text.isBold)
                        {
                            print_Font = new Font("宋体", 12, FontStyle.Bold);
                        }
                        else
                        {
                            print_Font = new Font("宋体", 12);
                        }
                    }
                    else
                    {
                        if (_Text.isBold)
                        {
                            print_Font = new Font("宋体", 9, FontStyle.Bold);
                        }
                        else
                        {
                            print_Font = new Font("宋体", 9);
                        }
                    }
                    if (Width > 190)
                    {
                        if (_Text.isBold)
                        {
                            print_Font = new Font("宋体", 13, FontStyle.Bold);
                        }
                        else
                        {
                            print_Font = new Font("宋体", 13);
                        }
                    }
                }
                float printlen = ev.Graphics.MeasureString(_Text.text, print_Font).Width;
                // Centred lines are offset by half the spare width; all other lines start at the
                // left edge.
                if (_Text.isCenter)
                    x = (Width - printlen) / 2;
                else
                    x = 0;
                ev.Graphics.DrawString(_Text.text, print_Font, Brushes.Black, x, y);
                y += ev.Graphics.MeasureString(_Text.text, print_Font).Height;
            }
            if (img != null)
            {
                StringBuilder sb = new StringBuilder();
                // PadLeft pads the one-character string to 32 with more hyphens, giving a
                // 32-hyphen separator followed by a newline.
                sb.Append("-".PadLeft(32, '-') + "\n");
                ev.Graphics.DrawString(Utils.ToStringEx(sb), new Font("宋体", 9), Brushes.Black, new PointF(0, y));
                y += ev.Graphics.MeasureString(Utils.ToStringEx(sb), new Font("宋体", 9)).Height;
                int leftP = 0;
                // The paper width is passed as both bounds to the thumbnail helper. The image is
                // drawn at the left edge, 15 units below the separator.
                Image thumb = FileHandler.GetThumbNailImage(img, Width, Width);
                int topP = Convert.ToInt32(y) + 15;
                Bitmap print_Image = new Bitmap(thumb);
                ev.Graphics.DrawImage(print_Image, leftP, topP);
                print_Image.Dispose();
                // The thumbnail is disposed only when the helper returned a different object. img
                // itself stays in the field and is used again on later prints.
                if (!ReferenceEquals(thumb, img))
                    thumb.Dispose();
            }
            // cmd is a comma list of numbers. Each item goes through ToIntEx and becomes the
            // character with that code, and the result is drawn as text.
            if (!string.IsNullOrWhiteSpace(cmd))
            {
                string str = string.Empty;
                string[] array = cmd.Split(',');
                foreach (var item in array)
                {
                    // Convert.ToChar(int) throws OverflowException for codes outside 0 to 65535.
                    // That exception leaves the handler and is logged by Print.
                    str = str + Convert.ToChar(Utils.ToIntEx(item)).ToString();
                }
                ev.Graphics.DrawString(str, new Font("宋体", 9), Brushes.Black, new PointF(0, y));
            }
        }
        #endregion

        #region 双列打印(格式化)   

        /// <summary>
        /// Set from payParam. When true, Newprintdoc_PrintPage uses PaySomeColNameQtyCalculationX
        /// and can stack the quantity under the name.
        /// </summary>
        private bool PaySomeColNameqty = false;
        /// <summary>
        /// Characters per line. Newprintdoc_PrintPage shadows it with a count measured from the
        /// paper width; printBackSale_PrintPage and the alternative layout handler further down use
        /// this field.
        /// </summary>
        private int lineCharNumber = 32;
        /// <summary>
        /// Set by the fourth constructor. It gates the pay-specific title layout and name wrapping
        /// in the alternative layout handler.
        /// </summary>
        private bool IsPayPrint = false;
        /// <summary>
        /// Number of detail columns used by the character-count calculator. It is forced to at
        /// least 1 before any division.
        /// </summary>
        private int ShowDetailColNum = 4;
        /// <summary>
        /// When set, the character-count calculations give the quantity column its own line and
        /// budget.
        /// </summary>
        private bool IsNewLineDetailCol = false;


        /// <summary>
        /// Lays out the page from the measured paper width. First come the header, then a title row
        /// built from the column templates, then the detail lines mapped onto those columns. Lines
        /// with name overflow or stacked quantities move down, an image may appear at a marker
        /// line, and the cmd text comes last.
        /// </summary>
        private void Newprintdoc_PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Nothing is drawn without templates or detail lines. A null list throws here and the
            // exception is logged by Print.
            if (listNPT.Count <= 0)
            {
                return;
            }

            if (NewprintLst.Count <= 0)
            {
                return;
            }
            float x = 0;
            float y = 0;
            int Width = ev.PageSettings.PaperSize.Width;
            #region 打印标题
            // Leaves 4 units spare on the right. All centring and column maths below use this
            // reduced width.
            Width -= 4;

            Font print_Font = new Font("宋体", 10);
            // Local count of 10pt spaces across the page, which hides the field of the same name.
            // If a space measures 5 units, 279/5 gives 55.
            int lineCharNumber = WidthToCharNum(ev.Graphics, Width, print_Font);

            bool isNewLine = false;
            int showDetailColNum = 5;
            //品名模板
            NewPrintTmplate itemNameTmplate = null;
            //数量模板
            NewPrintTmplate itemQtyTmplate = null;
            //单价模板
            NewPrintTmplate OriginalPriceTmplate = null;
            //折后价模板
            NewPrintTmplate RealPriceTmplate = null;
            //小计模板
            NewPrintTmplate SmallPlanTmplate = null;
            // Both calculators fill X and Width for the printed templates in listNPT and return
            // the five column templates. Only PaySomeColNameQtyCalculationX can set isNewLine, and
            // it does so when both the name and quantity columns print; it means the quantity goes
            // on its own line under the name.
            if (PaySomeColNameqty)
            {
                PaySomeColNameQtyCalculationX(ev.Graphics, Width, lineCharNumber, ref this.listNPT, out isNewLine, out showDetailColNum, out itemNameTmplate, out itemQtyTmplate, out OriginalPriceTmplate, out RealPriceTmplate, out SmallPlanTmplate);
            }
            else
            {
                CalculationX(ev.Graphics, Width, lineCharNumber, ref this.listNPT, out isNewLine, out showDetailColNum, out itemNameTmplate, out itemQtyTmplate, out OriginalPriceTmplate, out RealPriceTmplate, out SmallPlanTmplate);
            }

            SizeF sizeF = ev.Graphics.MeasureString("测试", new Font("宋体", 10));
            float printTemlen = 0;
            //商家名称 Name
            foreach (NewPrintText _Text in NewprintLstTop)
            {
                if (!_Text.IsPrint)
                    continue;
                print_Font = _Text.Typeface;
                printTemlen = ev.Graphics.MeasureString(_Text.text, print_Font).Width;
                // As in the other handlers, Wrap moves the header cursor down by the line's height
                // plus 5 before drawing.
                if (_Text.Wrap)
                {
                    y = y + ev.Graphics.MeasureString(_Text.text, print_Font).Height + 5;
                }

                if (_Text.X == -1)
                    x = (Width - printTemlen) / 2;
                else
                    x = _Text.X;
                sizeF = ev.Graphics.MeasureString(_Text.text, print_Font);
                ev.Graphics.DrawString(_Text.text, print_Font, Brushes.Black, x, y);
            }
            // The title row starts below the last header line's height plus 5.
            y += (sizeF.Height + 5);


            #endregion

            #region 品名值

            #region 可打印的数据模板

            // TList is the flattened list to draw. Each templated line may become several pieces,
            // while centred lines pass through unchanged.
            List<NewPrintText> TList = new List<NewPrintText>();
            bool isNewFoodName = false;
            foreach (NewPrintText _Text in NewprintLst)
            {
                if (string.IsNullOrWhiteSpace(_Text.text))
                    continue;
                if (_Text.X != -1)
                {
                    // In single-row mode, a name wider than its column makes the next printed
                    // numeric line wrap, pushing the numbers onto a new row. The flag is cleared
                    // after one use, so only that first numeric line moves down and the others
                    // follow it on the same row.
                    if (!isNewLine)
                    {
                        if (_Text.TypeName == biilof.NewGetName(10))
                        {
                            if (ev.Graphics.MeasureString(_Text.text, print_Font).Width > itemNameTmplate.Width)
                            {
                                isNewFoodName = true;
                            }
                            else
                            {
                                isNewFoodName = false;
                            }
                        }
                        if (_Text.TypeName == biilof.NewGetName(11) && itemQtyTmplate.IsPrint)
                        {
                            // These assignments write to the caller's NewPrintText objects, so the
                            // new Wrap values stay on them after printing.
                            _Text.Wrap = isNewFoodName;
                            isNewFoodName = false;
                        }
                        else if (_Text.TypeName == biilof.NewGetName(12) && OriginalPriceTmplate.IsPrint)
                        {
                            _Text.Wrap = isNewFoodName;
                            isNewFoodName = false;
                        }
                        else if (_Text.TypeName == biilof.NewGetName(13) && RealPriceTmplate.IsPrint)
                        {
                            _Text.Wrap = isNewFoodName;
                            isNewFoodName = false;
                        }
                        else if (_Text.TypeName == biilof.NewGetName(14) && SmallPlanTmplate.IsPrint)
                        {
                            _Text.Wrap = isNewFoodName;
                            isNewFoodName = false;
                        }
                    }
                    else if (_Text.TypeName == biilof.NewGetName(11))
                    {
                        _Text.Wrap = true;
                    }
                    Add(ref TList, GetModel(ev.Graphics, _Text.text, _Text.Wrap, _Text.Typeface, _Text.TypeName, this.listNPT, Width, isNewLine));
                }
                else
                {
                    // Lines with X of -1 skip template mapping and are centred when drawn.
                    TList?.Add(_Text);
                }

            }
            #endregion


            string typeName = string.Empty;
            int colCharNum = 0;
            Font _Font = new Font("宋体", 10, FontStyle.Regular);
            StringFormat _Format = StringFormat.GenericTypographic;
            _Format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            // Stacked mode draws the name title, moves down one line, then draws the quantity
            // title at its own X with the price titles after it on that line. Otherwise all titles
            // share one line. Numeric titles are padded on the left to the character count that
            // fits their column Width, so they end at the column's right edge. The cursor is not
            // advanced after the titles; the next Wrap line does that.
            if (PaySomeColNameqty)
            {
                if (isNewLine)
                {
                    //打印栏目标题
                    ev.Graphics.DrawString(itemNameTmplate.PrintName, _Font, Brushes.Black, new PointF(itemNameTmplate.X, y));
                    y += ev.Graphics.MeasureString(itemNameTmplate.PrintName, print_Font).Height;
                    ev.Graphics.DrawString(itemQtyTmplate.PrintName, _Font, Brushes.Black, new PointF(itemQtyTmplate.X, y));
                    if (OriginalPriceTmplate?.IsPrint ?? false)
                    {
                        // For example, a column Width of 40 with a 5-unit space gives 8
                        // characters, so a 4-column title receives four leading spaces.
                        colCharNum = WidthToCharNum(ev.Graphics, Utils.ToIntEx(OriginalPriceTmplate.Width), print_Font);
                        typeName = GetPrintText(OriginalPriceTmplate.PrintName, "Right", colCharNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, new PointF(OriginalPriceTmplate.X, y));
                    }
                    if (RealPriceTmplate?.IsPrint ?? false)
                    {
                        colCharNum = WidthToCharNum(ev.Graphics, Utils.ToIntEx(RealPriceTmplate.Width), print_Font);
                        typeName = GetPrintText(RealPriceTmplate.PrintName, "Right", colCharNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, new PointF(RealPriceTmplate.X, y));
                    }
                    if (SmallPlanTmplate?.IsPrint ?? false)
                    {
                        colCharNum = WidthToCharNum(ev.Graphics, Utils.ToIntEx(SmallPlanTmplate.Width), print_Font);
                        typeName = GetPrintText(SmallPlanTmplate.PrintName, "Right", colCharNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, new PointF(SmallPlanTmplate.X, y));
                    }
                }
                else
                {
                    if (itemNameTmplate?.IsPrint ?? false)
                    {
                        ev.Graphics.DrawString(itemNameTmplate.PrintName, _Font, Brushes.Black, new PointF(itemNameTmplate.X, y));
                    }
                    if (itemQtyTmplate?.IsPrint ?? false)
                    {
                        colCharNum = WidthToCharNum(ev.Graphics, Utils.ToIntEx(itemQtyTmplate.Width), print_Font);
                        typeName = GetPrintText(itemQtyTmplate.PrintName, "Right", colCharNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, new PointF(itemQtyTmplate.X, y));
                    }
                    if (OriginalPriceTmplate?.IsPrint ?? false)
                    {
                        colCharNum = WidthToCharNum(ev.Graphics, Utils.ToIntEx(OriginalPriceTmplate.Width), print_Font);
                        typeName = GetPrintText(OriginalPriceTmplate.PrintName, "Right", colCharNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, new PointF(OriginalPriceTmplate.X, y));
                    }
                    if (RealPriceTmplate?.IsPrint ?? false)
                    {
                        colCharNum = WidthToCharNum(ev.Graphics, Utils.ToIntEx(RealPriceTmplate.Width), print_Font);
                        typeName = GetPrintText(RealPriceTmplate.PrintName, "Right", colCharNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, new PointF(RealPriceTmplate.X, y));
                    }
                    if (SmallPlanTmplate?.IsPrint ?? false)
                    {
                        colCharNum = WidthToCharNum(ev.Graphics, Utils.ToIntEx(SmallPlanTmplate.Width), print_Font);
                        typeName = GetPrintText(SmallPlanTmplate.PrintName, "Right", colCharNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, new PointF(SmallPlanTmplate.X, y));
                    }
                }
            }
            else
            {
                if (itemNameTmplate?.IsPrint ?? false)
                {
                    ev.Graphics.DrawString(itemNameTmplate.PrintName, _Font, Brushes.Black, new PointF(itemNameTmplate.X, y));
                }
                if (itemQtyTmplate?.IsPrint ?? false)
                {
                    colCharNum = WidthToCharNum(ev.Graphics, Utils.ToIntEx(itemQtyTmplate.Width), print_Font);
                    typeName = GetPrintText(itemQtyTmplate.PrintName, "Right", colCharNum);
                    ev.Graphics.DrawString(typeName, _Font, Brushes.Black, new PointF(itemQtyTmplate.X, y));
                }
                if (OriginalPriceTmplate?.IsPrint ?? false)
                {
                    colCharNum = WidthToCharNum(ev.Graphics, Utils.ToIntEx(OriginalPriceTmplate.Width), print_Font);
                    typeName = GetPrintText(OriginalPriceTmplate.PrintName, "Right", colCharNum);
                    ev.Graphics.DrawString(typeName, _Font, Brushes.Black, new PointF(OriginalPriceTmplate.X, y));
                }
                if (RealPriceTmplate?.IsPrint ?? false)
                {
                    colCharNum = WidthToCharNum(ev.Graphics, Utils.ToIntEx(RealPriceTmplate.Width), print_Font);
                    typeName = GetPrintText(RealPriceTmplate.PrintName, "Right", colCharNum);
                    ev.Graphics.DrawString(typeName, _Font, Brushes.Black, new PointF(RealPriceTmplate.X, y));
                }
                if (SmallPlanTmplate?.IsPrint ?? false)
                {
                    colCharNum = WidthToCharNum(ev.Graphics, Utils.ToIntEx(SmallPlanTmplate.Width), print_Font);
                    typeName = GetPrintText(SmallPlanTmplate.PrintName, "Right", colCharNum);
                    ev.Graphics.DrawString(typeName, _Font, Brushes.Black, new PointF(SmallPlanTmplate.X, y));
                }
            }
            #endregion
            // nameColWndMax holds the width of the latest name line. itemNameLine and isNextLine
            // make only the first numeric line after each name decide whether to wrap.
            float nameColWndMax = 0;
            bool isPrintImg = false;
            bool itemNameLine = false;
            bool isNextLine = true;
            float optWidth = 0;
            foreach (NewPrintText _Text in TList)
            {

                // A line that is exactly a period followed by a newline marks where the image
                // goes. The image is drawn once, 15 units below the cursor, and the cursor moves
                // past it; the marker line itself is still drawn afterwards.
                if (_Text.text == ".\n" && isPrintImg == false)
                {
                    #region
                    if (img != null)
                    {
                        int leftP = 0;
                        Image thumb = FileHandler.GetThumbNailImage(img, Width, Width);
                        int topP = Convert.ToInt32(y) + 15;
                        Bitmap print_Image = new Bitmap(thumb);

                        // 设置平滑模式
                        ev.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                        // 设置插值模式
                        ev.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

                        // 设置文本抗锯齿
                        ev.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        // This setting and the three above stay on the Graphics for the rest of
                        // the page, so all later text is drawn anti-aliased.
                        ev.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                        // 绘制图像
                        ev.Graphics.DrawImage(print_Image, leftP, topP);

                        // The image height plus the 15-unit gap is added, so the next line starts
                        // below the image.
                        y += print_Image.Height + 15;
                        print_Image.Dispose();
                        // As in printdoc_PrintPage, only a thumbnail that is a separate object is
                        // disposed; img stays usable.
                        if (!ReferenceEquals(thumb, img))
                            thumb.Dispose();
                        isPrintImg = true;
                    }
                    #endregion
                }
                print_Font = _Text.Typeface;

                optWidth = ev.Graphics.MeasureString(_Text.text, print_Font).Width;

                // A name line is forced to X 0 whatever its template X is, and its width is kept
                // for the next numeric column's wrap decision.
                if (_Text.TypeName == bofModel.NewGetName(10) && itemNameTmplate.IsPrint)
                {
                    nameColWndMax = ev.Graphics.MeasureString(_Text.text, print_Font).Width;
                    _Text.X = 0;
                    itemNameLine = true;
                    isNextLine = true;
                }
                float nameColWidth = itemNameTmplate.Width;
                // Only the first numeric line after a name is checked. If the name overflowed its
                // column, that line wraps. Otherwise it is pulled back onto the name's row in
                // single-row mode, while in stacked mode it keeps the wrap set earlier.
                if (isNextLine && itemNameLine && (_Text.TypeName == bofModel.NewGetName(11) ||
                    _Text.TypeName == bofModel.NewGetName(12) ||
                    _Text.TypeName == bofModel.NewGetName(13) ||
                    _Text.TypeName == bofModel.NewGetName(14)))
                {
                    isNextLine = false;
                    if (nameColWndMax > nameColWidth)
                    {
                        _Text.Wrap = true;
                    }
                    else if (!isNewLine)
                    {
                        _Text.Wrap = false;
                    }
                }

                // A wrapping line moves the cursor down by its own height before it is drawn.
                if (_Text.Wrap)
                {
                    y += ev.Graphics.MeasureString(_Text.text, print_Font).Height;
                }

                if (_Text.X == -1)
                    x = (Width - optWidth) / 2;
                else
                    x = _Text.X;

                // Lines of this type hold parts separated by '|', and one trailing '|' is dropped.
                // The first part is drawn at x and each later part one line lower. From the second
                // part on, x becomes the width of everything up to and including the first ':'
                // minus one space, so continuation parts line up after a label: 'Note:a|b' draws
                // 'Note:a', then 'b' roughly under the 'a'.
                if (_Text.TypeName == bofModel.NewGetName(23))
                {
                    string value = string.IsNullOrEmpty(_Text.text) ? "" : _Text.text.Trim();
                    if (value != "")
                    {
                        if (value.EndsWith("|"))
                        {
                            value = value.Substring(0, value.Length - 1);
                        }
                        string[] parts = value.Split('|');
                        int index = 0;
                        foreach (string part in parts)
                        {
                            if (index > 0)
                            {
                                // Each step down uses the height of the whole unsplit text.
                                y += ev.Graphics.MeasureString(_Text.text, print_Font).Height;
                                if (index == 1)
                                {
                                    string prefix = value.Substring(0, value.IndexOf(':') + 1);
                                    x = ev.Graphics.MeasureString(prefix, print_Font).Width - CharNumToWidth(ev.Graphics, 1, print_Font);
                                }
                            }
                            ev.Graphics.DrawString(part, print_Font, Brushes.Black, x, y);
                            index++;
                        }
                    }
                }
                else
                {
                    ev.Graphics.DrawString(_Text.text, print_Font, Brushes.Black, x, y);
                }
            }
            // The cmd text uses the same code-to-character conversion as printdoc_PrintPage, in
            // 10pt, at the final cursor position.
            if (!string.IsNullOrWhiteSpace(cmd))
            {
                string str = string.Empty;
                string[] array = cmd.Split(',');
                foreach (var item in array)
                {
                    str = str + Convert.ToChar(Utils.ToIntEx(item)).ToString();
                }
                ev.Graphics.DrawString(str, new Font("宋体", 10), Brushes.Black, new PointF(0, y));
            }
        }

        /// <summary>
        /// 每行字符数量 参照 PayPrint_len 
        /// </summary>
        /// <param name="PayPrint_len"></param>
        /// <param name="list"></param>
        private void PaySomeColNameQtyCalculationX(int PayPrint_len, ref List<NewPrintTmplate> list)
        {
            // Works from a character count rather than a measured width. It reserves 4 characters,
            // gives the name a third, and splits the rest among the other columns. With 48
            // characters and ShowDetailColNum 4: 44 remain, the name gets 14, and the others get
            // (44-14)/3 = 10.
            int lineCharNumber = PayPrint_len - 4;
            int itileNameColNum = (lineCharNumber / 3);
            // Writes a column count of at least 1 back to the field, and replaces any zero divisor
            // below with 1.
            ShowDetailColNum = ShowDetailColNum == 0 ? 1 : ShowDetailColNum;
            int DetailMaxColNum = ((lineCharNumber - itileNameColNum) / (ShowDetailColNum - 1 == 0 ? 1 : ShowDetailColNum - 1));
            int itileQtyColNum = DetailMaxColNum;
            // With the quantity on its own line and the same 44 characters, the quantity gets 44/5
            // = 8 and the others (44-14-8)/2 = 11.
            if (IsNewLineDetailCol)
            {
                itileQtyColNum = lineCharNumber / (ShowDetailColNum + 1);
                DetailMaxColNum = (lineCharNumber - itileNameColNum - itileQtyColNum) / (ShowDetailColNum - 2 == 0 ? 1 : ShowDetailColNum - 2);
            }

            // Lines under 35 characters give the name a fifth instead. With 28 characters and 4
            // columns: name 5, quantity (28-5)/5 = 4, others (28-5-4)/3 = 6. With
            // IsNewLineDetailCol the quantity takes the name's 5 and the others (28-5-4)/3 = 6.
            if (lineCharNumber < 35)
            {
                itileNameColNum = lineCharNumber / 5;
                itileQtyColNum = (lineCharNumber - itileNameColNum) / (ShowDetailColNum + 1);
                DetailMaxColNum = (lineCharNumber - itileNameColNum - itileQtyColNum) / (ShowDetailColNum - 1 == 0 ? 1 : ShowDetailColNum - 1);
                if (IsNewLineDetailCol)
                {
                    itileQtyColNum = itileNameColNum;
                    DetailMaxColNum = (lineCharNumber - itileQtyColNum - 4) / (ShowDetailColNum - 1 == 0 ? 1 : ShowDetailColNum - 1);
                }
            }

            // Measures with this control's Graphics in 10pt, not with the printer page being
            // drawn.
            Graphics graph = this.CreateGraphics();
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            int X = 0;
            // Each entry's X is the running position before its own width is added, so columns are
            // laid out left to right in list order. The running position grows by the padded title
            // width plus a gap: 14 after the name or stacked quantity, 4 after other columns. Type
            // 2 entries restart at 0.
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Type == 2)
                {
                    X = 0;
                    list[i].X = X;
                }
                else
                {
                    list[i].X = X;
                    string nameStr = list[i].Name;
                    if (IsNewLineDetailCol)
                    {
                        if (list[i].IsPrint && nameStr == bofModel.NewGetName(10))
                        {
                            X = 0;
                            list[i].X = X;
                            X = 14;
                        }
                        if (list[i].IsPrint && nameStr == bofModel.NewGetName(11))
                        {
                            X = 0;
                            string typeName = GetPrintText(list[i].PrintName, "Left", itileQtyColNum);
                            SizeF sizeF = graph.MeasureString(typeName, new Font("宋体", 10), 0, format);
                            X += Utils.ToIntEx(sizeF.Width) + 14;
                        }
                        if (list[i].IsPrint && nameStr == bofModel.NewGetName(12))
                        {
                            string typeName = GetPrintText(list[i].PrintName, "Left", DetailMaxColNum);
                            SizeF sizeF = graph.MeasureString(typeName, new Font("宋体", 10), 0, format);
                            X += Utils.ToIntEx(sizeF.Width) + 4;
                        }
                        if (list[i].IsPrint && nameStr == bofModel.NewGetName(13))
                        {
                            string typeName = GetPrintText(list[i].PrintName, "Left", DetailMaxColNum);
                            SizeF sizeF = graph.MeasureString(typeName, new Font("宋体", 10), 0, format);
                            X += Utils.ToIntEx(sizeF.Width) + 4;
                        }
                    }
                    else
                    {
                        if (list[i].IsPrint && nameStr == bofModel.NewGetName(10))
                        {
                            X = 0;
                            string typeName = GetPrintText(list[i].PrintName, "Left", itileNameColNum);
                            SizeF sizeF = graph.MeasureString(typeName, new Font("宋体", 10), 0, format);
                            X += Utils.ToIntEx(sizeF.Width) + 14;
                        }
                        if (list[i].IsPrint && nameStr == bofModel.NewGetName(11))
                        {
                            string typeName = GetPrintText(list[i].PrintName, "Left", itileQtyColNum);
                            SizeF sizeF = graph.MeasureString(typeName, new Font("宋体", 10), 0, format);
                            X += Utils.ToIntEx(sizeF.Width) + 4;
                        }
                        if (list[i].IsPrint && nameStr == bofModel.NewGetName(12))
                        {
                            string typeName = GetPrintText(list[i].PrintName, "Left", DetailMaxColNum);
                            SizeF sizeF = graph.MeasureString(typeName, new Font("宋体", 10), 0, format);
                            X += Utils.ToIntEx(sizeF.Width) + 4;
                        }
                        if (list[i].IsPrint && nameStr == bofModel.NewGetName(13))
                        {
                            string typeName = GetPrintText(list[i].PrintName, "Left", DetailMaxColNum);
                            SizeF sizeF = graph.MeasureString(typeName, new Font("宋体", 10), 0, format);
                            X += Utils.ToIntEx(sizeF.Width) + 4;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 按明细列数计算列宽对应的字符数
        /// </summary>
        private int CalculationDetail(Graphics g, List<NewPrintTmplate> list, int width, int showNum, string name)
        {
            // Turns a share of the width into a character count for one column. First 4 units per
            // gap are taken off. The 'FoodName' column then takes 2/3, 1/2, 1/3 or 1/4 of what
            // remains for 2 to 5 columns, and the other columns split the rest equally, or split
            // the whole width equally when the name is hidden. Width 280 with 4 columns gives 268,
            // name 89, others (268-89)/3 = 59.
            int charNum = 0;
            width -= 4 * (showNum - 1);
            NewPrintTmplate tmplate = list.Find(p => p.Name == name);
            bool isPrintItemName = false;
            NewPrintTmplate itemNameTmplate = list.Find(p => p.Name == "FoodName");
            if (itemNameTmplate != null && itemNameTmplate.IsPrint)
            {
                isPrintItemName = true;
            }
            if (showNum == 0)
                showNum = 1;
            // Column counts above 5 match no case and return 0.
            switch (showNum)
            {
                case 1:
                    charNum = widthToCharNum(g, width, tmplate.font);
                    break;
                case 2:
                    if (name == "FoodName")
                    {
                        width = width * 2 / 3;
                        charNum = widthToCharNum(g, width, tmplate.font);
                    }
                    else
                    {
                        int colWidth = 0;
                        if (isPrintItemName)
                            colWidth = (width - width * 2 / 3) / (showNum - 1);
                        else
                            colWidth = width / showNum;
                        charNum = widthToCharNum(g, colWidth, tmplate.font);
                    }
                    break;
                case 3:
                    if (name == "FoodName")
                    {
                        width /= 2;
                        charNum = widthToCharNum(g, width, tmplate.font);
                    }
                    else
                    {
                        int colWidth = 0;
                        if (isPrintItemName)
                            colWidth = (width - width / 2) / (showNum - 1);
                        else
                            colWidth = width / showNum;
                        charNum = widthToCharNum(g, colWidth, tmplate.font);
                    }
                    break;
                case 4:
                    if (name == "FoodName")
                    {
                        width /= 3;
                        charNum = widthToCharNum(g, width, tmplate.font);
                    }
                    else
                    {
                        int colWidth = 0;
                        if (isPrintItemName)
                            colWidth = (width - width / 3) / (showNum - 1);
                        else
                            colWidth = width / showNum;
                        charNum = widthToCharNum(g, colWidth, tmplate.font);
                    }
                    break;
                case 5:
                    if (name == "FoodName")
                    {
                        width /= 4;
                        charNum = widthToCharNum(g, width, tmplate.font);
                    }
                    else
                    {
                        int colWidth = 0;
                        if (isPrintItemName)
                            colWidth = (width - width / 4) / (showNum - 1);
                        else
                            colWidth = width / showNum;
                        charNum = widthToCharNum(g, colWidth, tmplate.font);
                    }
                    break;
            }
            return charNum;
        }

        /// <summary>
        /// 逐个空格累加计算宽度内的字符数
        /// </summary>
        private int widthToCharNum(Graphics g, int width, Font font)
        {
            // Grows a string of spaces until it, plus one more space, is at least width, and
            // returns the counter reached. The padded string lags the counter by one. With a
            // 5-unit space and width 23 it returns 5, measuring 4 spaces as 20 plus 5 = 25; a
            // width of 10 or less returns 1.
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            SizeF spaceSize = g.MeasureString(" ", font, 0, format);
            string text = " ";
            float num = 1;
            while (true)
            {
                SizeF sizeF = g.MeasureString(text, font, 0, format);
                float textWidth = sizeF.Width;
                if (width > Convert.ToInt32(textWidth + spaceSize.Width))
                {
                    text = text.PadLeft(Utils.ToIntEx(num), ' ');
                }
                else
                {
                    break;
                }
                num++;
            }
            return Utils.ToIntEx(num);
        }

        /// <summary>
        /// 每行字符数量 参照 Width 
        /// </summary>
        /// <param name="Width"></param>
        /// <param name="list"></param>
        private void CalculationX(int Width, ref List<NewPrintTmplate> list)
        {
            // Positions columns by the measured width of each printed title padded with a fixed
            // number of spaces. The number of spaces depends on the paper width band and on how
            // many detail columns print. Each column starts where the previous padded title ended
            // plus 4.
            int X = 0;
            Graphics graph = this.CreateGraphics();
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            // Counts printed columns other than Type 2 rows; this count picks the padding for the
            // name title.
            int DetailNum = list.FindAll(p => p.Type != 2 && p.IsPrint).Count;
            for (int i = 0; i < list.Count; i++)
            {
                // Hidden entries are skipped entirely, so their X keeps whatever value it had
                // before.
                if (list[i].IsPrint == false)
                    continue;

                if (list[i].Type == 2)
                {
                    X = 0;
                    list[i].X = X;
                }
                else
                {
                    list[i].X = X;

                    string value = "";
                    string nameStr = list[i].Name;
                    Font font = new Font("宋体", 10);

                    // Above 283, the name title is padded with 8, 12, 14 or 16 spaces for 5, 4, 3
                    // or 2 columns, and other titles with 3. At exactly 283 the name gets 8, 14,
                    // 15 or 16 and the others 4, or 3 for names containing FoodNumber. From 191 to
                    // 282 the name gets 7 to 13 and the others 3. At 189 every title gets one
                    // space, two for FoodNumber.
                    if (Width > 283)
                    {
                        if (!nameStr.Contains("FoodNumber"))
                        {
                            if (nameStr == "FoodName")
                            {
                                // With any other column count, and for widths of 190 or below
                                // other than 189, nameStr keeps the template Name rather than
                                // PrintName.
                                switch (DetailNum)
                                {
                                    case 5:
                                        nameStr = list[i].PrintName + value.PadRight(8, ' ');
                                        break;
                                    case 4:
                                        nameStr = list[i].PrintName + value.PadRight(12, ' ');
                                        break;
                                    case 3:
                                        nameStr = list[i].PrintName + value.PadRight(14, ' ');
                                        break;
                                    case 2:
                                        nameStr = list[i].PrintName + value.PadRight(16, ' ');
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                nameStr = list[i].PrintName + value.PadRight(3, ' ');
                            }
                        }
                        else
                        {
                            nameStr = list[i].PrintName + value.PadRight(3, ' ');
                        }
                    }
                    else if (Width == 283)
                    {
                        if (!nameStr.Contains("FoodNumber"))
                        {
                            if (nameStr == "FoodName")
                            {
                                switch (DetailNum)
                                {
                                    case 5:
                                        nameStr = list[i].PrintName + value.PadRight(8, ' ');
                                        break;
                                    case 4:
                                        nameStr = list[i].PrintName + value.PadRight(14, ' ');
                                        break;
                                    case 3:
                                        nameStr = list[i].PrintName + value.PadRight(15, ' ');
                                        break;
                                    case 2:
                                        nameStr = list[i].PrintName + value.PadRight(16, ' ');
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                nameStr = list[i].PrintName + value.PadRight(4, ' ');
                            }
                        }
                        else
                        {
                            nameStr = list[i].PrintName + value.PadRight(3, ' ');
                        }
                    }
                    else if (Width > 190)
                    {
                        if (nameStr == "FoodName")
                        {
                            switch (DetailNum)
                            {
                                case 5:
                                    nameStr = list[i].PrintName + value.PadRight(7, ' ');
                                    break;
                                case 4:
                                    nameStr = list[i].PrintName + value.PadRight(9, ' ');
                                    break;
                                case 3:
                                    nameStr = list[i].PrintName + value.PadRight(11, ' ');
                                    break;
                                case 2:
                                    nameStr = list[i].PrintName + value.PadRight(13, ' ');
                                    break;
                                default:
                                    break;
                            }
                        }
                        else
                        {
                            nameStr = list[i].PrintName + value.PadRight(3, ' ');
                        }
                    }
                    else if (Width == 189)
                    {
                        if (!nameStr.Contains("FoodNumber"))
                        {
                            nameStr = list[i].PrintName + " ";
                        }
                        else
                        {
                            nameStr = list[i].PrintName + "  ";
                        }
                    }
                    SizeF sizeF = graph.MeasureString(nameStr, font, 0, format);
                    // For example, a padded title measuring 60 moves the next column to the
                    // current X plus 64.
                    X += Utils.ToIntEx(sizeF.Width) + 4;
                }
            }
        }

        /// <summary>
        /// 每行字符数量 参照 Width 
        /// </summary>
        /// <param name="Width"></param>
        /// <param name="list"></param>
        private void CalculationX(Graphics g, int paperWidth, int lineCharSize, ref List<NewPrintTmplate> list, out bool isNewLine, out int showDetailColNum, out NewPrintTmplate itemNameTmplate, out NewPrintTmplate itemQtyTmplate, out NewPrintTmplate OriginalPriceTmplate, out NewPrintTmplate RealPriceTmplate, out NewPrintTmplate SmallPlanTmplate)
        {
            // Columns are counted only when all five column templates exist. Otherwise the count
            // stays 0, no case applies, the name keeps the whole line, and the other columns get 0
            // characters.
            isNewLine = false;
            showDetailColNum = 0;

            itemNameTmplate = list.Find(p => p.Name == bofModel.NewGetName(10));
            itemQtyTmplate = list.Find(p => p.Name == bofModel.NewGetName(11));
            OriginalPriceTmplate = list.Find(p => p.Name == bofModel.NewGetName(12));
            RealPriceTmplate = list.Find(p => p.Name == bofModel.NewGetName(13));
            SmallPlanTmplate = list.Find(p => p.Name == bofModel.NewGetName(14));

            if (itemNameTmplate != null && itemQtyTmplate != null && OriginalPriceTmplate != null && RealPriceTmplate != null && SmallPlanTmplate != null)
            {
                if (itemQtyTmplate.IsPrint)
                {
                    showDetailColNum++;
                }
                if (itemNameTmplate.IsPrint)
                {
                    showDetailColNum++;
                }
                if (OriginalPriceTmplate.IsPrint)
                {
                    showDetailColNum++;
                }
                if (RealPriceTmplate.IsPrint)
                {
                    showDetailColNum++;
                }
                if (SmallPlanTmplate.IsPrint)
                {
                    showDetailColNum++;
                }
            }
            int ItemNameColNum = lineCharSize;
            int otherColNum = (lineCharSize - ItemNameColNum) / 4;

            // With 48 characters and the name printed: 5 columns give name 96/5-4 = 15 and others
            // 33/4-1 = 7; 4 give 20 and 8; 3 give (96-4)/3 = 30 and 8; 2 give 35 and 12; 1 gives
            // 47. Without the name, the others split the line and the name gets 0.
            switch (showDetailColNum)
            {
                case 5:
                    if (itemNameTmplate?.IsPrint ?? false)
                    {
                        ItemNameColNum = 2 * lineCharSize / 5 - 4;
                        otherColNum = (lineCharSize - ItemNameColNum) / 4 - 1;
                    }
                    else
                    {
                        ItemNameColNum = 0;
                        otherColNum = lineCharSize / 5;
                    }
                    break;
                case 4:
                    if (itemNameTmplate?.IsPrint ?? false)
                    {
                        ItemNameColNum = lineCharSize / 2 - 4;
                        otherColNum = (lineCharSize - ItemNameColNum) / 3 - 1;
                    }
                    else
                    {
                        ItemNameColNum = 0;
                        otherColNum = lineCharSize / 4 - 1;
                    }
                    break;
                case 3:
                    if (itemNameTmplate?.IsPrint ?? false)
                    {
                        ItemNameColNum = (2 * lineCharSize - 4) / 3;
                        otherColNum = (lineCharSize - ItemNameColNum) / 2 - 1;
                    }
                    else
                    {
                        ItemNameColNum = 0;
                        otherColNum = lineCharSize / 3 - 1;
                    }
                    break;
                case 2:
                    if (itemNameTmplate?.IsPrint ?? false)
                    {
                        ItemNameColNum = (3 * lineCharSize - 4) / 4;
                        otherColNum = lineCharSize - ItemNameColNum - 1;
                    }
                    else
                    {
                        ItemNameColNum = 0;
                        otherColNum = lineCharSize / 2 - 1;
                    }
                    break;
                case 1:
                    if (itemNameTmplate?.IsPrint ?? false)
                    {
                        ItemNameColNum = lineCharSize - 1;
                    }
                    else
                    {
                        otherColNum = lineCharSize - 2;
                    }
                    break;
                default:
                    break;
            }

            Font font = new Font("宋体", 10);
            #region Calculation X
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            int X = 0;
            // One 10pt space is the gap after every column.
            float spaceWD = CharNumToWidth(g, 1, font);
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Type == 2)
                {
                    X = 0;
                    list[i].X = X;
                    // Type 2 entries are full-width rows starting at 0.
                    list[i].Width = paperWidth;
                }
                else
                {
                    if (list[i].IsPrint)
                    {
                        float ColWd = 0;
                        if (list[i].Name == bofModel.NewGetName(10))
                        {
                            ColWd = CharNumToWidth(g, ItemNameColNum, font);
                            // The name starts at 20 with width ColWd, but the next column starts
                            // at ColWd plus one space from the left edge, so the 20 offset eats
                            // into the name's width instead of shifting later columns. With a
                            // 5-unit space and a 15-character name: name X 20 and Width 75,
                            // quantity X 80 and Width 35, next X 120.
                            X = 0 + 20;
                            list[i].X = X;
                            list[i].Width = ColWd;
                            X += Utils.ToIntEx(list[i].Width) - 20 + Utils.ToIntEx(spaceWD);
                        }
                        else if (list[i].Name == bofModel.NewGetName(11))
                        {
                            list[i].X = X;
                            list[i].Width = CharNumToWidth(g, otherColNum, font);
                            X += Utils.ToIntEx(list[i].Width) + Utils.ToIntEx(spaceWD);
                        }
                        else if (list[i].Name == bofModel.NewGetName(12))
                        {
                            list[i].X = X;
                            list[i].Width = CharNumToWidth(g, otherColNum, font);
                            X += Utils.ToIntEx(list[i].Width) + Utils.ToIntEx(spaceWD);
                        }
                        else if (list[i].Name == bofModel.NewGetName(13))
                        {
                            list[i].X = X;
                            list[i].Width = CharNumToWidth(g, otherColNum, font);
                            X += Utils.ToIntEx(list[i].Width) + Utils.ToIntEx(spaceWD);
                        }
                        else if (list[i].Name == bofModel.NewGetName(14))
                        {
                            list[i].X = X;
                            list[i].Width = CharNumToWidth(g, otherColNum, font);
                            X += Utils.ToIntEx(list[i].Width) + Utils.ToIntEx(spaceWD);
                        }
                    }
                }
            }
            #endregion
        }

        private void PaySomeColNameQtyCalculationX(Graphics g, int paperWidth, int lineCharSize, ref List<NewPrintTmplate> list, out bool isNewLine, out int showDetailColNum, out NewPrintTmplate itemNameTmplate, out NewPrintTmplate itemQtyTmplate, out NewPrintTmplate OriginalPriceTmplate, out NewPrintTmplate RealPriceTmplate, out NewPrintTmplate SmallPlanTmplate)
        {
            // isNewLine ends up true only when both the quantity and name columns print. In that
            // case the name is not counted, and the count covers the quantity plus the printed
            // price columns.
            isNewLine = false;
            showDetailColNum = 0;
            itemNameTmplate = list.Find(p => p.Name == bofModel.NewGetName(10));
            itemQtyTmplate = list.Find(p => p.Name == bofModel.NewGetName(11));
            OriginalPriceTmplate = list.Find(p => p.Name == bofModel.NewGetName(12));
            RealPriceTmplate = list.Find(p => p.Name == bofModel.NewGetName(13));
            SmallPlanTmplate = list.Find(p => p.Name == bofModel.NewGetName(14));

            if (itemNameTmplate != null && itemQtyTmplate != null && OriginalPriceTmplate != null && RealPriceTmplate != null && SmallPlanTmplate != null)
            {
                if (itemQtyTmplate.IsPrint)
                {
                    showDetailColNum++;
                    isNewLine = true;
                }
                else
                {
                    isNewLine = false;
                }
                if (itemNameTmplate.IsPrint)
                {
                    if (isNewLine == false)
                    {
                        showDetailColNum++;
                    }
                }
                else
                {
                    isNewLine = false;
                }
                if (OriginalPriceTmplate.IsPrint)
                {
                    showDetailColNum++;
                }
                if (RealPriceTmplate.IsPrint)
                {
                    showDetailColNum++;
                }
                if (SmallPlanTmplate.IsPrint)
                {
                    showDetailColNum++;
                }
            }
            int ItemNameColNum = lineCharSize;
            int otherColNum = (lineCharSize - ItemNameColNum) / 4;
            // In stacked mode the name and the quantity each get their own line with the same
            // width, and the price columns share what remains. With 48 characters: 4 columns give
            // name (48-6)/2 = 21 and others 27/3 = 9; 3 give 22 and 13; 2 give 23 and 24.
            if (isNewLine == true)
            {
                switch (showDetailColNum)
                {
                    case 4:
                        ItemNameColNum = (lineCharSize - 6) / 2;
                        otherColNum = (lineCharSize - ItemNameColNum) / 3;
                        break;
                    case 3:
                        ItemNameColNum = (lineCharSize - 4) / 2;
                        otherColNum = (lineCharSize - ItemNameColNum) / 2;
                        break;
                    case 2:
                        ItemNameColNum = (lineCharSize - 2) / 2;
                        otherColNum = lineCharSize - 1 - ItemNameColNum;
                        break;
                    case 1:
                        ItemNameColNum = lineCharSize;
                        break;
                }
            }
            else
            {
                // In single-row mode the widths follow the same character budgets as CalculationX
                // for 4 or fewer columns.
                switch (showDetailColNum)
                {
                    case 5:
                        if (itemNameTmplate?.IsPrint ?? false)
                        {
                            ItemNameColNum = 2 * lineCharSize / 5;
                            otherColNum = (lineCharSize - ItemNameColNum) / 3;
                        }
                        else
                        {
                            ItemNameColNum = 0;
                            otherColNum = lineCharSize / 4;
                        }
                        break;
                    case 4:
                        if (itemNameTmplate?.IsPrint ?? false)
                        {
                            ItemNameColNum = lineCharSize / 2 - 4;
                            otherColNum = (lineCharSize - ItemNameColNum) / 3 - 1;
                        }
                        else
                        {
                            ItemNameColNum = 0;
                            otherColNum = lineCharSize / 4 - 1;
                        }
                        break;
                    case 3:
                        if (itemNameTmplate?.IsPrint ?? false)
                        {
                            ItemNameColNum = (2 * lineCharSize - 4) / 3;
                            otherColNum = (lineCharSize - ItemNameColNum) / 2 - 1;
                        }
                        else
                        {
                            ItemNameColNum = 0;
                            otherColNum = lineCharSize / 3 - 1;
                        }
                        break;
                    case 2:
                        if (itemNameTmplate?.IsPrint ?? false)
                        {
                            ItemNameColNum = (3 * lineCharSize - 4) / 4;
                            otherColNum = lineCharSize - ItemNameColNum - 1;
                        }
                        else
                        {
                            ItemNameColNum = 0;
                            otherColNum = lineCharSize / 2 - 1;
                        }
                        break;
                    case 1:
                        if (itemNameTmplate?.IsPrint ?? false)
                        {
                            ItemNameColNum = lineCharSize - 1;
                        }
                        else
                        {
                            otherColNum = lineCharSize - 2;
                        }
                        break;
                }
            }

            Font font = new Font("宋体", 10);
            #region Calculation X
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            int X = 0;
            float spaceWD = CharNumToWidth(g, 1, font);
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Type == 2)
                {
                    X = 0;
                    list[i].X = X;
                    list[i].Width = paperWidth;
                }
                else
                {
                    if (list[i].IsPrint)
                    {
                        float ColWd = 0;
                        if (isNewLine == true)
                        {
                            // In stacked mode the name and quantity both sit at X 20 with width
                            // equal to the name width minus 20, and the price columns follow the
                            // quantity with 2-unit gaps. With a 5-unit space and 21 characters the
                            // width is 85, the first price starts at 107 and is 45 wide, and the
                            // next starts at 154.
                            var newItemNameWd = CharNumToWidth(g, ItemNameColNum, font);
                            if (list[i].Name == bofModel.NewGetName(10))
                            {
                                X = 0 + 20;
                                list[i].X = X;
                                list[i].Width = newItemNameWd - 20;
                                X += 2 + Utils.ToIntEx(newItemNameWd - 20);
                            }
                            else if (list[i].Name == bofModel.NewGetName(11))
                            {
                                X = 0 + 20;
                                list[i].X = X;
                                list[i].Width = newItemNameWd - 20;
                                X += 2 + Utils.ToIntEx(newItemNameWd - 20);
                            }
                            else if (list[i].Name == bofModel.NewGetName(12))
                            {
                                list[i].X = X;
                                list[i].Width = CharNumToWidth(g, otherColNum, font);
                                X += Utils.ToIntEx(list[i].Width) + 2;
                            }
                            else if (list[i].Name == bofModel.NewGetName(13))
                            {
                                list[i].X = X;
                                list[i].Width = CharNumToWidth(g, otherColNum, font);
                                X += Utils.ToIntEx(list[i].Width) + 2;
                            }
                            else if (list[i].Name == bofModel.NewGetName(14))
                            {
                                list[i].X = X;
                                list[i].Width = CharNumToWidth(g, otherColNum, font);
                                X += Utils.ToIntEx(list[i].Width) + 2;
                            }
                        }
                        else
                        {
                            // In single-row mode positions follow CalculationX: the name at 20,
                            // and each later column one space after the previous one's width.
                            if (list[i].Name == bofModel.NewGetName(10))
                            {
                                ColWd = CharNumToWidth(g, ItemNameColNum, font);
                                X = 0 + 20;
                                list[i].X = X;
                                list[i].Width = ColWd;
                                X += Utils.ToIntEx(list[i].Width) - 20 + Utils.ToIntEx(spaceWD);
                            }
                            else if (list[i].Name == bofModel.NewGetName(11))
                            {
                                list[i].X = X;
                                list[i].Width = CharNumToWidth(g, otherColNum, font);
                                X += Utils.ToIntEx(list[i].Width) + Utils.ToIntEx(spaceWD);
                            }
                            else if (list[i].Name == bofModel.NewGetName(12))
                            {
                                list[i].X = X;
                                list[i].Width = CharNumToWidth(g, otherColNum, font);
                                X += Utils.ToIntEx(list[i].Width) + Utils.ToIntEx(spaceWD);
                            }
                            else if (list[i].Name == bofModel.NewGetName(13))
                            {
                                list[i].X = X;
                                list[i].Width = CharNumToWidth(g, otherColNum, font);
                                X += Utils.ToIntEx(list[i].Width) + Utils.ToIntEx(spaceWD);
                            }
                            else if (list[i].Name == bofModel.NewGetName(14))
                            {
                                list[i].X = X;
                                list[i].Width = CharNumToWidth(g, otherColNum, font);
                                X += Utils.ToIntEx(list[i].Width) + Utils.ToIntEx(spaceWD);
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 字节数字象素数换算
        /// </summary>
        /// <param name="g"></param>
        /// <param name="charNum"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private float CharNumToWidth(Graphics g, int charNum, Font font)
        {
            // Width of charNum spaces in this font: 10 characters with a 5-unit space give 50.
            // This turns character budgets into column widths.
            float lenght = 0;
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            SizeF sizeF = g.MeasureString(" ", font, 0, format);
            float spaceWD = sizeF.Width;

            lenght = charNum * spaceWD;
            return lenght;
        }

        private int WidthToCharNum(Graphics g, int paperWidth, Font font)
        {
            // Counts how many whole spaces fit, dividing by the space width after ToIntEx. A width
            // of 279 with a 5-unit space gives 55.
            int lenght = 0;
            StringFormat format = StringFormat.GenericTypographic;
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            SizeF sizeF = g.MeasureString(" ", font, 0, format);
            int spaceWD = Utils.ToIntEx(sizeF.Width);

            lenght = paperWidth / spaceWD;
            return lenght;
        }

        /// <summary>
        /// bak 2024-03-18
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private void Newprintdoc_PrintPage_bak20240318(object sender, PrintPageEventArgs ev)
        {
            // Alternative page handler that lays out columns from the stored lineCharNumber and
            // ShowDetailColNum instead of the measured paper width. It uses bold titles and wraps
            // a numeric line only when the name exceeds the name title's width.
            if (listNPT.Count <= 0)
            {
                return;
            }

            if (NewprintLst.Count <= 0)
            {
                return;
            }
            float x = 0;
            float y = 0;
            int Width = ev.PageSettings.PaperSize.Width;


            #region 打印标题
            // When both PaySomeColNameqty and IsPayPrint are set, this page's margins are zeroed
            // and the character-count calculator is used. Otherwise the title-padding calculator
            // positions the columns.
            if (PaySomeColNameqty && IsPayPrint)
            {
                ev.PageSettings.Margins = new Margins(0, 0, 0, 0);
                PaySomeColNameQtyCalculationX(lineCharNumber, ref this.listNPT);
            }
            else
            {
                this.CalculationX(Width, ref this.listNPT);
            }
            Font print_Font;
            SizeF sizeF = ev.Graphics.MeasureString("测试", new Font("宋体", 10));
            float printTemlen = 0;
            //商家名称 Name
            foreach (NewPrintText _Text in NewprintLstTop)
            {
                if (!_Text.IsPrint)
                    continue;
                print_Font = _Text.Typeface;
                printTemlen = ev.Graphics.MeasureString(_Text.text, print_Font).Width;
                if (_Text.Wrap)
                {
                    y = y + ev.Graphics.MeasureString(_Text.text, print_Font).Height + 5;
                }

                if (_Text.X == -1)
                    x = (Width - printTemlen) / 2;
                else
                    x = _Text.X;
                sizeF = ev.Graphics.MeasureString(_Text.text, print_Font);
                ev.Graphics.DrawString(_Text.text, print_Font, Brushes.Black, x, y);
            }
            y += (sizeF.Height + 5);


            #endregion

            #region 品名值

            #region  1.转化模板 2.合并数组,可打印的数据模板

            List<NewPrintText> TList = new List<NewPrintText>();
            foreach (NewPrintText _Text in NewprintLst)
            {
                if (string.IsNullOrWhiteSpace(_Text.text))
                    continue;
                if (_Text.X != -1)
                {
                    // Uses the GetModel overload that splits any overflowing non-numeric line by
                    // its X.
                    Add(ref TList, GetModel(_Text.text, _Text.Wrap, _Text.Typeface, _Text.TypeName, this.listNPT, Width));
                }
                else
                {
                    TList?.Add(_Text);
                }

            }
            #endregion

            // Recomputes the same character budgets as the character-count calculator, here to pad
            // the titles.
            int lineCharNum = lineCharNumber - 4;
            int itemNameColNum = lineCharNum / 3;
            ShowDetailColNum = ShowDetailColNum == 0 ? 1 : ShowDetailColNum;
            int otherColNum = (lineCharNum - itemNameColNum) / (ShowDetailColNum - 1 == 0 ? 1 : ShowDetailColNum - 1);
            int qtyColNum = otherColNum;
            if (IsNewLineDetailCol)
            {
                qtyColNum = lineCharNum / (ShowDetailColNum + 1);
                otherColNum = (lineCharNum - itemNameColNum - qtyColNum) / (ShowDetailColNum - 2 == 0 ? 1 : ShowDetailColNum - 2);
            }
            if (lineCharNum < 35)
            {
                itemNameColNum = lineCharNum / 5;
                qtyColNum = (lineCharNum - itemNameColNum) / (ShowDetailColNum + 1);
                otherColNum = (lineCharNum - itemNameColNum - qtyColNum) / (ShowDetailColNum - 1 == 0 ? 1 : ShowDetailColNum - 1);
                if (IsNewLineDetailCol)
                {
                    qtyColNum = itemNameColNum;
                    otherColNum = (lineCharNum - qtyColNum - 4) / (ShowDetailColNum - 1 == 0 ? 1 : ShowDetailColNum - 1);
                }
            }

            float SW_Qty = 0;
            float sW_OriPrice = 0;
            float currMax_ItemName = 0;
            float sW_realPrice = 0;
            float sW_SmallPlan = 0;

            string typeName = "";
            NewPrintTmplate itemNameTmplate = this.listNPT.Find(p => p.Name == bofModel.NewGetName(10));
            NewPrintTmplate itemQtyTmplate = this.listNPT.Find(p => p.Name == bofModel.NewGetName(11));
            NewPrintTmplate OriginalPriceTmplate = this.listNPT.Find(p => p.Name == bofModel.NewGetName(12));
            NewPrintTmplate RealPriceTmplate = this.listNPT.Find(p => p.Name == bofModel.NewGetName(13));
            NewPrintTmplate SmallPlanTmplate = this.listNPT.Find(p => p.Name == bofModel.NewGetName(14));

            Font _Font = new Font("宋体", 10, FontStyle.Bold);

            #region
            if (PaySomeColNameqty && IsPayPrint)
            {
                StringFormat _Format = StringFormat.GenericTypographic;
                _Format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                // Stacked titles: the name title at 10, then on the next line the quantity title
                // at 10 with the price titles after it, each placed by its measured padded width.
                // An empty PrintName falls back to a default label.
                if (IsNewLineDetailCol == true)
                {
                    //打印栏目标题
                    if (itemNameTmplate?.IsPrint ?? false)
                    {
                        x = 10;
                        typeName = string.IsNullOrEmpty(itemNameTmplate.PrintName) ? "品名" : itemNameTmplate.PrintName.Trim();
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, x, y);
                        y += ev.Graphics.MeasureString(typeName, _Font, 0, _Format).Height;
                    }

                    if (itemQtyTmplate?.IsPrint ?? false)
                    {
                        typeName = string.IsNullOrEmpty(itemQtyTmplate.PrintName) ? "数量" : itemQtyTmplate.PrintName.Trim();
                        typeName = GetPrintText(typeName, "Left", qtyColNum);
                        x = 10;
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, x, y);
                        SW_Qty = ev.Graphics.MeasureString(typeName, _Font, 0, _Format).Width;
                        x += SW_Qty;
                    }
                    if (OriginalPriceTmplate?.IsPrint ?? false)
                    {
                        typeName = string.IsNullOrEmpty(OriginalPriceTmplate.PrintName) ? "原价" : OriginalPriceTmplate.PrintName.Trim();
                        typeName = GetPrintText(typeName, "Left", otherColNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, x, y);
                        sW_OriPrice = ev.Graphics.MeasureString(typeName, _Font, 0, _Format).Width;
                        x += sW_OriPrice;
                    }
                    if (RealPriceTmplate?.IsPrint ?? false)
                    {
                        typeName = string.IsNullOrEmpty(RealPriceTmplate.PrintName) ? "实价" : RealPriceTmplate.PrintName.Trim();
                        typeName = GetPrintText(typeName, "Left", otherColNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, x, y);
                        sW_realPrice = ev.Graphics.MeasureString(typeName, _Font, 0, _Format).Width;
                        x += sW_realPrice;
                    }

                    if (SmallPlanTmplate?.IsPrint ?? false)
                    {
                        typeName = string.IsNullOrEmpty(SmallPlanTmplate.PrintName) ? "小计" : SmallPlanTmplate.PrintName.Trim();
                        typeName = GetPrintText(typeName, "Left", otherColNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, x, y);
                        sW_SmallPlan = ev.Graphics.MeasureString(typeName, _Font, 0, _Format).Width;
                        x += sW_SmallPlan;
                    }
                }
                else
                {
                    // Single-row titles start at 20. currMax_ItemName keeps the padded name
                    // title's width, and that width decides the name wraps below.
                    if (itemNameTmplate?.IsPrint ?? false)
                    {
                        x = 20;
                        typeName = string.IsNullOrEmpty(itemNameTmplate.PrintName) ? "品名" : itemNameTmplate.PrintName.Trim();
                        typeName = GetPrintText(typeName, "Left", itemNameColNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, x, y);
                        currMax_ItemName = ev.Graphics.MeasureString(typeName, _Font, 0, _Format).Width;
                        x += currMax_ItemName;
                    }

                    if (itemQtyTmplate?.IsPrint ?? false)
                    {
                        typeName = string.IsNullOrEmpty(itemQtyTmplate.PrintName) ? "数量" : itemQtyTmplate.PrintName.Trim();
                        typeName = GetPrintText(typeName, "Left", qtyColNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, x, y);
                        SW_Qty = ev.Graphics.MeasureString(typeName, _Font, 0, _Format).Width;
                        x += SW_Qty;
                    }
                    if (OriginalPriceTmplate?.IsPrint ?? false)
                    {
                        typeName = string.IsNullOrEmpty(OriginalPriceTmplate.PrintName) ? "原价" : OriginalPriceTmplate.PrintName.Trim();
                        typeName = GetPrintText(typeName, "Left", otherColNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, x, y);
                        sW_OriPrice = ev.Graphics.MeasureString(typeName, _Font, 0, _Format).Width;
                        x += sW_OriPrice;
                    }
                    if (RealPriceTmplate?.IsPrint ?? false)
                    {
                        typeName = string.IsNullOrEmpty(RealPriceTmplate.PrintName) ? "实价" : RealPriceTmplate.PrintName.Trim();
                        typeName = GetPrintText(typeName, "Left", otherColNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, x, y);
                        sW_realPrice = ev.Graphics.MeasureString(typeName, _Font, 0, _Format).Width;
                        x += sW_realPrice;
                    }

                    if (SmallPlanTmplate?.IsPrint ?? false)
                    {
                        typeName = string.IsNullOrEmpty(SmallPlanTmplate.PrintName) ? "小计" : SmallPlanTmplate.PrintName.Trim();
                        typeName = GetPrintText(typeName, "Left", otherColNum);
                        ev.Graphics.DrawString(typeName, _Font, Brushes.Black, x, y);
                        sW_SmallPlan = ev.Graphics.MeasureString(typeName, _Font, 0, _Format).Width;
                        x += sW_SmallPlan;
                    }
                }
            }
            else
            {
                #region 展示商品详细信息标题
                // Draws every printed Type 1 template's title at its X. On paper wider than 190,
                // 'FoodName' is drawn at 20 instead.
                for (int i = 0; i < this.listNPT.Count; i++)
                {
                    if (this.listNPT[i].IsPrint != true)
                        continue;

                    if (this.listNPT[i].Type == 1)
                    {
                        if (this.listNPT[i].Name == "FoodName")
                        {
                            if (Width > 190)
                                ev.Graphics.DrawString(this.listNPT[i].PrintName, _Font, Brushes.Black, new PointF(20, y));
                            else
                                ev.Graphics.DrawString(this.listNPT[i].PrintName, _Font, Brushes.Black, new PointF(this.listNPT[i].X, y));
                        }
                        else
                            ev.Graphics.DrawString(this.listNPT[i].PrintName, _Font, Brushes.Black, new PointF(this.listNPT[i].X, y));
                    }

                }
                #endregion
            }
            #endregion
            #endregion

            float nameColWndMax = 0;
            bool isPrintImg = false;
            bool itemNameLine = false;
            bool isNextLine = true;

            foreach (NewPrintText _Text in TList)
            {

                // The image is drawn once at the first marker line, 15 units below the cursor, and
                // the cursor moves past it.
                if (_Text.text == ".\n" && isPrintImg == false)
                {
                    #region
                    if (img != null)
                    {
                        int leftP = 0;
                        img = FileHandler.GetThumbNailImage(img, Width, Width);
                        int topP = Convert.ToInt32(y) + 15;
                        Bitmap print_Image = new Bitmap(img);

                        // 设置平滑模式
                        ev.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                        // 设置插值模式
                        ev.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Default;

                        // 设置文本抗锯齿
                        ev.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        ev.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                        // 绘制图像
                        ev.Graphics.DrawImage(print_Image, leftP, topP);

                        y += print_Image.Height + 15;
                        isPrintImg = true;
                    }
                    #endregion
                }
                print_Font = _Text.Typeface;

                printTemlen = ev.Graphics.MeasureString(_Text.text, print_Font).Width;

                if (_Text.TypeName == "FoodName")
                {
                    nameColWndMax = printTemlen;
                    itemNameLine = true;
                    isNextLine = true;
                }

                // In pay printing, a name wider than the padded name title makes the first numeric
                // line after it wrap.
                if (nameColWndMax > currMax_ItemName && IsPayPrint && isNextLine && itemNameLine &&
                    (_Text.TypeName == "FoodNumber" ||
                    _Text.TypeName == "MXOriginalPrice" ||
                    _Text.TypeName == "RealPrice" ||
                    _Text.TypeName == "SmallPlan"))
                {
                    isNextLine = false;
                    _Text.Wrap = true;
                }

                //折行改为单列
                if (!PaySomeColNameqty)
                {
                    // On 283-wide paper outside same-column mode, a numeric line stays on the
                    // name's row when the name's width is below its X plus 16. For example, X 100
                    // and a name 110 wide keep it on the row.
                    if (Width == 283)
                    {
                        if (nameColWndMax < (_Text.X + 16) && (_Text.TypeName == "FoodNumber" ||
                            _Text.TypeName == "MXOriginalPrice" ||
                            _Text.TypeName == "RealPrice" ||
                            _Text.TypeName == "SmallPlan"))
                        {
                            _Text.Wrap = false;
                        }
                    }
                }

                if (_Text.Wrap)
                {
                    y += ev.Graphics.MeasureString(_Text.text, print_Font).Height;
                }

                if (_Text.X == -1)
                    x = (Width - printTemlen) / 2;
                else
                    x = _Text.X;
                ev.Graphics.DrawString(_Text.text, print_Font, Brushes.Black, x, y);
            }
            if (!string.IsNullOrWhiteSpace(cmd))
            {
                string str = string.Empty;
                string[] array = cmd.Split(',');
                foreach (var item in array)
                {
                    str = str + Convert.ToChar(Utils.ToStringEx(Utils.ToIntEx(item))).ToString();
                }
                ev.Graphics.DrawString(str, new Font("宋体", 10), Brushes.Black, new PointF(0, y));
            }
        }

        /// <summary>
        /// 模板转换为内容格式 
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="Wrap"></param>
        /// <param name="font"></param>
        /// <param name="TypeName"></param>
        /// <param name="list"></param>
        /// <param name="Width"></param>
        /// <returns></returns>
        private List<NewPrintText> GetModel(string Content, bool Wrap, Font font, string TypeName, List<NewPrintTmplate> list, int Width)
        {
            // Maps one content line onto its template: the one whose trimmed Name equals TypeName.
            // If that template prints, the result is one or more NewPrintText at the template's X
            // plus an offset. A hidden template, or a TypeName with no template, gives an empty
            // list and the line is dropped. A line with no TypeName is kept at X 0.
            if (font == null)
            {
                font = new Font("宋体", 10);
            }
            List<NewPrintText> newPrintLst = new List<NewPrintText>();

            NewPrintTmplate _NewPrintTmplate = list.Find(x => x.Name.Trim() == TypeName);

            if (_NewPrintTmplate != null && _NewPrintTmplate.IsPrint == true)
            {
                int _YArrNumber = 0;
                Graphics g = this.CreateGraphics();
                SizeF _sizeF;

                // When the template Name contains a space, the line shifts by the width of Name in
                // the line's font, minus the width of PrintName in the template font, minus 5.
                if (_NewPrintTmplate.Name.Contains(" "))
                {
                    _sizeF = g.MeasureString(_NewPrintTmplate.Name, font);
                    int nameTemLenght = Utils.ToIntEx(_sizeF.Width);
                    StringFormat format = StringFormat.GenericTypographic;
                    format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    _sizeF = g.MeasureString(_NewPrintTmplate.PrintName, _NewPrintTmplate.font, 0, format);
                    _YArrNumber = nameTemLenght - Utils.ToIntEx(_sizeF.Width) - 5;
                }

                _sizeF = g.MeasureString(Content, font);
                // Only non-numeric lines that would run past Width from their X are split. Every
                // piece keeps the same X and Wrap.
                if (_NewPrintTmplate.X + _sizeF.Width > Width && TypeName != biilof.NewGetName(11) && TypeName != biilof.NewGetName(12) && TypeName != biilof.NewGetName(13) && TypeName != biilof.NewGetName(14))
                {
                    List<string> SbText = SubStingfloat(_NewPrintTmplate.X, Content, Width, font);
                    for (int i = 0; i < SbText.Count; i++)
                    {
                        newPrintLst.Add(new NewPrintText { text = SbText[i], Typeface = font, TypeName = TypeName, Wrap = Wrap, X = _NewPrintTmplate.X + _YArrNumber });
                    }
                }
                else
                {
                    newPrintLst.Add(new NewPrintText { text = Content, Typeface = font, TypeName = TypeName, Wrap = Wrap, X = _NewPrintTmplate.X + _YArrNumber });
                }
            }
            else if (string.IsNullOrEmpty(TypeName))
            {
                newPrintLst.Add(new NewPrintText { text = Content, Typeface = font, TypeName = TypeName, Wrap = Wrap, X = 0 });
            }

            return newPrintLst;
        }

        /// <summary>
        /// 模板转换为内容格式 
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="Wrap"></param>
        /// <param name="font"></param>
        /// <param name="TypeName"></param>
        /// <param name="list"></param>
        /// <param name="Width"></param>
        /// <returns></returns>
        private List<NewPrintText> GetModel(Graphics g, string Content, bool Wrap, Font font, string TypeName, List<NewPrintTmplate> list, int Width, bool IsNewLine)
        {
            if (font == null)
            {
                font = new Font("宋体", 10);
            }
            List<NewPrintText> newPrintLst = new List<NewPrintText>();

            // Same lookup and dropping rules as the overload above, using the caller's Graphics.
            // The name template is also looked up for the quantity rule below.
            NewPrintTmplate _NewPrintTmplate = list.Find(x => x.Name.Trim() == TypeName);
            NewPrintTmplate itemNameTmplate = list.Find(x => x.Name.Trim() == biilof.NewGetName(10));

            if (_NewPrintTmplate != null && _NewPrintTmplate.IsPrint == true)
            {
                int _YArrNumber = 0;
                SizeF _sizeF;

                if (_NewPrintTmplate.Name.Contains(" "))
                {
                    _sizeF = g.MeasureString(_NewPrintTmplate.Name, font);
                    int nameTemLenght = Utils.ToIntEx(_sizeF.Width);
                    StringFormat format = StringFormat.GenericTypographic;
                    format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                    _sizeF = g.MeasureString(_NewPrintTmplate.PrintName, _NewPrintTmplate.font, 0, format);
                    _YArrNumber = nameTemLenght - Utils.ToIntEx(_sizeF.Width) - 5;
                }

                _sizeF = g.MeasureString(Content, font);

                // Only name lines wider than the whole width are split, and the split measures the
                // text alone, without X.
                if (_sizeF.Width > Width && TypeName == biilof.NewGetName(10))
                {
                    List<string> SbText = SubStingfloat(g, _NewPrintTmplate.X, Content, Width, font);
                    for (int i = 0; i < SbText.Count; i++)
                    {
                        newPrintLst.Add(new NewPrintText { text = SbText[i], Typeface = font, TypeName = TypeName, Wrap = Wrap, X = _NewPrintTmplate.X + _YArrNumber });
                    }
                }
                else if (TypeName == biilof.NewGetName(12) || TypeName == biilof.NewGetName(13) || TypeName == biilof.NewGetName(14))
                {
                    int leftSpace = WidthToCharNum(g, Utils.ToIntEx(_NewPrintTmplate.Width), font);
                    string leftSp = GetPrintText(Content, "Right", leftSpace);
                    newPrintLst.Add(new NewPrintText { text = leftSp, Typeface = font, TypeName = TypeName, Wrap = Wrap, X = _NewPrintTmplate.X + _YArrNumber });
                }
                else if (TypeName == biilof.NewGetName(11) && itemNameTmplate.IsPrint == false)
                {
                    int leftSpace = WidthToCharNum(g, Utils.ToIntEx(_NewPrintTmplate.Width), font);
                    string leftSp = GetPrintText(Content, "Right", leftSpace);
                    newPrintLst.Add(new NewPrintText { text = leftSp, Typeface = font, TypeName = TypeName, Wrap = Wrap, X = _NewPrintTmplate.X + _YArrNumber });
                }
                else if (TypeName == biilof.NewGetName(11) && IsNewLine == false)
                {
                    int leftSpace = WidthToCharNum(g, Utils.ToIntEx(_NewPrintTmplate.Width), font);
                    string leftSp = GetPrintText(Content, "Right", leftSpace);
                    newPrintLst.Add(new NewPrintText { text = leftSp, Typeface = font, TypeName = TypeName, Wrap = Wrap, X = _NewPrintTmplate.X + _YArrNumber });
                }
                else
                {
                    newPrintLst.Add(new NewPrintText { text = Content, Typeface = font, TypeName = TypeName, Wrap = Wrap, X = _NewPrintTmplate.X + _YArrNumber });
                }
            }
            else if (string.IsNullOrEmpty(TypeName))
            {
                newPrintLst.Add(new NewPrintText { text = Content, Typeface = font, TypeName = TypeName, Wrap = Wrap, X = 0 });
            }


            return newPrintLst;
        }
        /// <summary>
        /// 集合添加集合
        /// </summary>
        /// <param name="oldlist"></param>
        /// <param name="newlist"></param>
        private void Add(ref List<NewPrintText> oldlist, List<NewPrintText> newlist)
        {
            // Appends newlist's items to oldlist in order. A null list or an empty newlist leaves
            // oldlist unchanged.
            if (oldlist != null && newlist != null && newlist.Count > 0)
            {
                for (int i = 0; i < newlist.Count; i++)
                {
                    oldlist.Add(newlist[i]);
                }
            }
        }
        /// <summary>
        /// 长度分割
        /// </summary>
        /// <param name="g"></param>
        /// <param name="x"></param>
        /// <param name="Content"></param>
        /// <param name="length"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public List<string> SubStingfloat(Graphics g, int x, string Content, float length, Font font)
        {
            // Splits Content into pieces narrower than length by widening a window one character
            // at a time. It returns an empty list when Content is empty or already fits, so
            // callers use it only for text that overflows.
            List<string> stringList = new List<string>();
            if (!string.IsNullOrEmpty(Content))
            {
                if (g.MeasureString(Content, font).Width > length)
                {
                    int indexMax = 0;
                    for (int i = 0; i < Content.Length; i++)
                    {
                        // When the window through character i overflows, the emitted piece stops
                        // before character i-1 and the next window begins at i-1. With 10-unit
                        // characters and a length of 35, 'ABCDEFG' yields 'AB', 'CD' and 'EFG'.
                        if (g.MeasureString(Content.Substring(indexMax, i + 1 - indexMax), font).Width > length)
                        {
                            stringList.Add(Content.Substring(indexMax, i - 1 - indexMax));
                            indexMax = i - 1;
                        }
                        // When the last character is reached, the open window becomes the final
                        // piece.
                        if (i + 1 == Content.Length)
                        {
                            stringList.Add(Content.Substring(indexMax, Content.Length - indexMax));
                        }
                    }
                }
            }
            return stringList;
        }
        /// <summary>
        /// 长度分割
        /// </summary>
        /// <param name="Content"></param>
        /// <param name="Width"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public List<string> SubStingfloat(int x, string Content, int length, Font font)
        {
            // Same splitting as the overload above, but x is added to every measured width, so the
            // pieces fit the space to the right of x. Measurement uses this control's Graphics.
            List<string> stringList = new List<string>();
            if (!string.IsNullOrEmpty(Content))
            {
                Graphics g = this.CreateGraphics();
                if (g.MeasureString(Content, font).Width + x > length)
                {
                    int indexMax = 0;
                    for (int i = 0; i < Content.Length; i++)
                    {
                        if (g.MeasureString(Content.Substring(indexMax, i + 1 - indexMax), font).Width + x > length)
                        {
                            stringList.Add(Content.Substring(indexMax, i - 1 - indexMax));
                            indexMax = i - 1;
                        }
                        if (i + 1 == Content.Length)
                        {
                            stringList.Add(Content.Substring(indexMax, Content.Length - indexMax));
                        }

                    }
                }
            }
            return stringList;
        }

        /// <summary>
        /// 通过字符长处拆分
        /// </summary>
        /// <param name="soure"></param>
        /// <param name="BytesNum"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public List<string> SubStingByBytes(string soure, float BytesNum, Encoding encoding)
        {
            // Splits soure into pieces of at most BytesNum encoded bytes, encoding one character
            // at a time. It returns an empty list when the whole string already fits. With UTF-8
            // and BytesNum 4, 'ab中文' (2 + 3 + 3 bytes) yields 'ab', '中' and '文'.
            List<string> stringList = new List<string>();
            int num = encoding.GetBytes(soure).Length;
            //判断是否为空,以及字符串bytes长度是否大于BytesNum
            if (!string.IsNullOrEmpty(soure) && encoding.GetBytes(soure).Length > BytesNum)
            {
                long indexMax = 0;
                StringBuilder endStr = new StringBuilder();

                foreach (var ch in soure)
                {
                    var ch1 = ch;
                    var ch2 = new[] { ch1 };

                    byte[] cc = encoding.GetBytes(ch2);

                    // A character that would push the piece past BytesNum closes the current piece
                    // and starts the next one.
                    if ((indexMax + cc.Length) > BytesNum)
                    {
                        stringList.Add(Utils.ToStringEx(endStr));
                        endStr = new StringBuilder();
                        indexMax = 0;
                        indexMax += cc.Length;
                        endStr.Append(encoding.GetString(cc));
                    }
                    else
                    {
                        indexMax += cc.Length;
                        endStr.Append(encoding.GetString(cc));
                    }
                }
                if (!string.IsNullOrEmpty(Utils.ToStringEx(endStr)))
                {
                    stringList.Add(Utils.ToStringEx(endStr));
                }
            }
            return stringList;
        }
        /// <summary>
        /// 字符串拆分带长度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="alignment"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetPrintText(string text, string alignment, int num, out bool isNewLine)
        {
            // Fits text to num display columns, counted by GetSubString(text). Longer text is cut
            // by TrimString and isNewLine reports the cut; shorter text is padded with spaces
            // according to alignment. An unknown alignment returns the text unpadded.
            string value = string.Empty;
            isNewLine = false;
            int NumOld = GetSubString(text);
            if (NumOld > num)
            {
                value = TrimString(text, num);
                isNewLine = true;
            }
            else
            {
                value = text;
                // Center puts the smaller half of the padding on the left: 'ab' in 7 columns gets
                // 2 spaces on the left and 3 on the right.
                if (alignment == "Center")
                {
                    for (int i = 0; i < (num - NumOld) / 2; i++)
                    {
                        value = " " + value;
                    }
                    for (int i = ((num - NumOld) / 2); i < (num - NumOld); i++)
                    {
                        value = value + " ";
                    }
                }
                else if (alignment == "Left")
                {
                    for (int i = 0; i < num - NumOld; i++)
                    {
                        value = value + " ";
                    }

                }
                else if (alignment == "Right")
                {
                    for (int i = 0; i < (num - NumOld); i++)
                    {
                        value = " " + value;
                    }
                }
                else if (alignment == "LeftSpace")
                {
                    for (int i = 0; i < num - NumOld; i++)
                    {
                        value = value + " ";
                    }

                }
            }
            return value;
        }
        /// <summary>
        /// 字符串拆分带长度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="alignment"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetPrintText(string text, string alignment, int num)
        {
            // Same as the overload above but without reporting truncation; all padded titles and
            // right-aligned values in this class go through it. '品名' counts 4, so Left with 6
            // gives '品名' plus two spaces, and Right with 6 gives two spaces plus '品名'.
            string value = string.Empty;
            int NumOld = GetSubString(text);
            if (NumOld > num)
            {
                value = TrimString(text, num);
            }
            else
            {
                value = text;
                if (alignment == "Center")
                {
                    for (int i = 0; i < (num - NumOld) / 2; i++)
                    {
                        value = " " + value;
                    }
                    for (int i = ((num - NumOld) / 2); i < (num - NumOld); i++)
                    {
                        value = value + " ";
                    }
                }
                else if (alignment == "Left")
                {
                    for (int i = 0; i < num - NumOld; i++)
                    {
                        value = value + " ";
                    }

                }
                else if (alignment == "Right")
                {
                    for (int i = 0; i < (num - NumOld); i++)
                    {
                        value = " " + value;
                    }
                }
                else if (alignment == "LeftSpace")
                {
                    for (int i = 0; i < num - NumOld; i++)
                    {
                        value = value + " ";
                    }

                }
            }
            return value;
        }
        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="text"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetSubString(string text, int num)
        {
            // Returns the longest prefix that fits num columns, with characters in the 一 to 龥
            // range counting 2 and all others 1. Text shorter than num is returned whole. 'ab中文'
            // with 3 gives 'ab', and with 4 gives 'ab中'.
            int j = 0;
            string AMSubString = text;
            for (int i = 0; i < text.Length; i++)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(text.Substring(i, 1), "[一-龥]"))
                {
                    j += 2;
                    if (j == num)
                    {
                        AMSubString = text.Substring(0, i + 1);
                        return AMSubString;
                    }
                    else if (j > num)
                    {
                        AMSubString = text.Substring(0, i);
                        return AMSubString;
                    }
                }
                else
                {
                    j += 1;
                    if (j == num)
                    {
                        AMSubString = text.Substring(0, i + 1);
                        return AMSubString;
                    }
                }
            }
            return AMSubString;
        }

        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="text"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public string GetSubString(string text, int startIndex, int length)
        {
            // Counts columns the same way. Once the count reaches length, it returns i characters
            // starting at the index that GetStrIndex gives for startIndex.
            int j = 0;
            string AMSubString = text;
            for (int i = 0; i < text.Length; i++)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(text.Substring(i, 1), "[一-龥]"))
                {
                    j += 2;
                    if (j >= length)
                    {
                        AMSubString = text.Substring(GetStrIndex(text, startIndex), i);
                        return AMSubString;
                    }
                }
                else
                {
                    j += 1;
                    if (j == length)
                    {
                        AMSubString = text.Substring(GetStrIndex(text, startIndex), i);
                        return AMSubString;
                    }
                }

            }
            return AMSubString;

        }
        /// <summary>
        /// 获取字符长度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public int GetStrIndex(string text, int length)
        {
            // Returns the index of the character at which the running column count first reaches
            // length, or -1 if the whole text is shorter. 'ab中' with 3 gives 2, and with 5 gives
            // -1.
            int x1 = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(text.Substring(i, 1), "[一-龥]"))
                {
                    x1 = x1 + 2;
                }
                else
                {
                    x1 = x1 + 1;
                }
                if (x1 >= length)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// 证字符串的字符长度
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public int GetSubString(string text)
        {
            // Display width in columns, used to decide padding and truncation. Ideographs from 一
            // to 龥 and the full-width marks （）【】，； count 2; everything else counts 1. Null or
            // empty gives 0, and '小计(A)' counts 2+2+1+1+1 = 7.
            int num = 0;
            if (string.IsNullOrEmpty(text) || text == "")
                return num;
            for (int i = 0; i < text.Length; i++)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(text.Substring(i, 1), "[一-龥]") || System.Text.RegularExpressions.Regex.IsMatch(text.Substring(i, 1), "[（）【】，；]"))
                {
                    num = num + 2;
                }
                else
                {
                    num = num + 1;
                }
            }
            return num;
        }
        /// <summary>
        /// 裁切长度
        /// </summary>
        /// <param name="text"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string TrimString(string text, int count)
        {

            // Returns the longest prefix whose width fits count, with ideographs counting 2. m
            // counts the characters kept while the running width stays within count, and the loop
            // returns once the width reaches count. 'ab中文' with 3 gives 'ab' because the ideograph
            // would make 4; with 4 it gives 'ab中'. Text that fits is returned whole.
            string BongSoln = text;
            int j = 0;
            int m = 0;
            for (int i = 0; i < BongSoln.Length; i++)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(BongSoln.Substring(i, 1), "[一-龥]"))
                {
                    j += 2;
                }
                else
                {
                    j += 1;
                }
                if (j <= count)
                {
                    m++;
                }
                if (j >= count)
                {
                    return BongSoln.Substring(0, m);
                }
            }
            return BongSoln;
        }



        #endregion

    }
}
