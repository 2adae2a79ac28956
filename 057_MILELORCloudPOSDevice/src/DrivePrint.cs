/*
 * Prints receipts through the Windows print spooler by drawing them with GDI+. Each instance is
 * set up by one of two constructors. Both try to make the given printer the system default, and
 * each attaches its own PrintPage handler. One handler draws a caller-built list of positioned
 * text items. The other lays out a receipt top to bottom from a title, body text and optional
 * images. Print then sends one margin-free page tall enough to hold a long receipt, and any errors
 * met while printing or drawing are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using MILELOR.Utility;
using System.Drawing;
using MILELOR.Cloud.POS.Model;


namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 驱动打印
    /// </summary>
    public class DrivePrint
    {
        #region 设置默认打印机
        /// <summary>
        /// Calls the Windows spooler to make the named printer the system default. Both
        /// constructors discard its result and swallow any exception it throws, so a bad printer
        /// name does not stop construction.
        /// </summary>
        [DllImport("winspool.drv")]
        public static extern bool SetDefaultPrinter(String Name);

        #endregion

        #region 打印小票

        //打印的内容
        private PrintDocument printdoc = new PrintDocument();

        /// <summary>
        /// 打印数据
        /// </summary>
        private List<PrintItemModel> PrintData = new List<PrintItemModel>();
        #endregion

        /// <summary>
        /// 驱动打印
        /// </summary>
        /// <param name="printName">打印机名称</param>
        /// <param name="printData">打印数据</param>
        public DrivePrint(String printName, List<PrintItemModel> printData)
        {
            // Only the item-list handler is attached here, and title, text and the images stay
            // unset, so this instance draws nothing but PrintData.
            printdoc.PrintPage += new PrintPageEventHandler(printdoc_NewPrintPage);
            this.printName = printName;
            try
            {
                SetDefaultPrinter(printName);
            }
            catch
            { }
            PrintData = printData;
        }

        /// <summary>
        /// 打印流程事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private void printdoc_NewPrintPage(object sender, PrintPageEventArgs ev)
        {
            try
            {
                // A null list makes the comparison false, so a null or empty list yields a blank
                // page rather than an exception.
                if (PrintData?.Count > 0)
                {
                    Graphics g = ev.Graphics; //获得打印机绘图上下文
                    foreach (var info in PrintData)
                    {
                        // Each item supplies its own rectangle and StringFormat, so position and
                        // wrapping come wholly from the caller. Mono's libgdiplus clips a layout box on a
                        // printer page short of the text it holds, so the box does not clip.
                        if (info.StringFormat != null) info.StringFormat.FormatFlags |= StringFormatFlags.NoClip;
                        // Each item gets its own brush, which is disposed right after its text is
                        // drawn.
                        using (SolidBrush brush = new SolidBrush(info.Color))
                            g.DrawString(info.Text, info.Font, brush, info.Rectangle, info.StringFormat);
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch sits outside the loop, so an item that throws (for example a null
                // Font) skips every item after it. The page is still sent with what was drawn so
                // far.
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 驱动构造函数
        /// </summary>
        /// <param name="printName">打印机名称</param>
        /// <param name="title">打印小票的标题</param>
        /// <param name="text">打印的小票的内容</param>
        /// <param name="img">打印二维码</param>
        /// <param name="cmd">打印走纸命令</param>
        /// <param name="PrintImag">打印图片</param>
        /// <param name="printBarcode">打印条形码</param>
        /// <param name="printQrCode">打印的二维码</param>
        public DrivePrint(String printName, String title, String text, Image img, string cmd,Image PrintImag=null,Image printBarcode=null,Image printQrCode=null)
        {
            // Attaches the receipt layout handler. Every image argument may be null, and the
            // handler skips each block whose image is null.
            printdoc.PrintPage += new PrintPageEventHandler(printdoc_PrintPage);
            this.printName = printName;
            try
            {
                SetDefaultPrinter(printName);
            }
            catch
            { }
            this.title = title;
            this.text = text;
            this.cmd = cmd;
            this.img = img;
            this.PrintImag = PrintImag;
            this.PrintBarcode = printBarcode;
            this.PrintQrCode = printQrCode;
        }

        /// <summary>
        /// Used as the print job's DocumentName in Print.
        /// </summary>
        public string printName { get; set; }

        public string title { get; set; }

        public string text { get; set; }

        public string cmd { get; set; }

        /// <summary>
        /// 二维码图片
        /// </summary>
        public Image img { get; set; }
        /// <summary>
        /// 打印图片
        /// </summary>
        public Image PrintImag { get; set; }
        /// <summary>
        /// 打印条形码
        /// </summary>
        public Image PrintBarcode { get; set; }
        /// <summary>
        /// 打印的二维码
        /// </summary>
        public Image PrintQrCode { get; set; }

        /// <summary>
        /// 打印小票
        /// </summary>
        public void Print()
        {
            try
            {
                // StandardPrintController sends the job without the print-progress dialog that the
                // default controller shows.
                printdoc.DocumentName = printName;
                printdoc.PrintController = new StandardPrintController();

                // A fresh PageSettings supplies the default printer's paper name and width. Only
                // the height is replaced, with 30000 hundredths of an inch, or 300 inches. Because
                // the handlers never set HasMorePages, each Print call makes exactly one page.
                PageSettings targetPageSettings = new PageSettings();
                targetPageSettings.PaperSize = new PaperSize(targetPageSettings.PaperSize.PaperName, targetPageSettings.PaperSize.Width, 30000);
                targetPageSettings.Margins = new Margins(0, 0, 0, 0);

                printdoc.DefaultPageSettings = targetPageSettings;
                // Print raises the PrintPage event synchronously, so the handler has finished
                // drawing when this returns.
                printdoc.Print();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DrivePrint), ex);
            }
        }

        /// <summary>
        /// 获取字体样式
        /// </summary>
        /// <param name="titleFont"></param>
        private void GetFontStyle(ref Font titleFont, ref Font contentFont)
        {
            TicketFont ticket = new TicketFont();
            try
            {
                // The folder is everything before the last backslash of the executable path. If
                // the path has no backslash, Substring gets -1 and throws. The catch then leaves
                // the caller's preset fonts in place.
                var exePath = CurProc.ExeName;
                var folder = exePath.Substring(0, exePath.LastIndexOf("\\"));

                var jsonPath = System.IO.Path.Combine(folder, "TicketStyle.json");

                if (System.IO.File.Exists(jsonPath))
                {
                    // A missing file or JSON that deserialises to null both fall back to a
                    // TicketFont whose three fonts are then filled with the built-in defaults
                    // below.
                    ticket = JsonHelp.ToObject<TicketFont>(System.IO.File.ReadAllText(jsonPath));
                    if (ticket == null) ticket = new TicketFont();
                }
               
                if (ticket.BigFont == null)
                {
                    ticket.BigFont = new Font("宋体", 14, FontStyle.Bold);
                }

                if (ticket.MiddleFont == null)
                {
                    ticket.MiddleFont = new Font("宋体", 12, FontStyle.Bold);
                }

                if (ticket.SmallFont == null)
                {
                    ticket.SmallFont = new Font("宋体", 8.8f, FontStyle.Bold);
                }

                // An empty setting means medium for the title. The value is trimmed, so " 大号字体 "
                // selects BigFont. Any unrecognised value also falls to MiddleFont.
                var titleSize = string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.TicketTitleFont) ? "中号字体" :
                    SysPara.Instance.setupPrintPageSet.TicketTitleFont.Trim();

                switch (titleSize)
                {
                    case "小号字体":
                        titleFont = ticket.SmallFont;
                        break;
                    case "大号字体":
                        titleFont = ticket.BigFont;
                        break;
                    case "中号字体":
                    default:
                        titleFont = ticket.MiddleFont;
                        break;
                }

                // Content defaults to the small font, both when the setting is empty and when it
                // matches none of the three names.
                var contentSize = string.IsNullOrEmpty(SysPara.Instance.setupPrintPageSet.TicketContentFont) ? "小号字体" :
                    SysPara.Instance.setupPrintPageSet.TicketContentFont.Trim();

                switch (contentSize)
                {
                    case "大号字体":
                        contentFont = ticket.BigFont;
                        break;
                    case "中号字体":
                        contentFont = ticket.MiddleFont;
                        break;
                    case "小号字体":
                        contentFont = ticket.SmallFont;
                        break;
                    default:
                        contentFont = ticket.SmallFont;
                        break;
                }


                // These guards only matter if a TicketFont property was null after the fill-ins
                // above. Normally both fonts are already set.
                if (titleFont==null) titleFont = new Font("宋体", 12, FontStyle.Bold);
                if (contentFont == null) contentFont = new Font("宋体", 8.8f, FontStyle.Bold);

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }

        /// <summary>
        /// 打印机打印的小票信息
        /// </summary>
        private void printdoc_PrintPage(object sender, PrintPageEventArgs ev)
        {
            float left = 0, top = 0;

            // The paper width from Print's page settings is the span used to centre titles and
            // images. For example, a width of 280 and a measured line width of 120 give left = 80.
            int width = ev.PageSettings.PaperSize.Width;


            // These fonts are preset so that, if GetFontStyle fails before assigning, drawing
            // still has usable fonts.
            Font titleFont = new Font("宋体", 12, FontStyle.Bold);
            Font contentFont = new Font("宋体", 8.8f, FontStyle.Bold);

            GetFontStyle(ref titleFont, ref contentFont);
            
            if (!String.IsNullOrWhiteSpace(title)) //小票标题头不打印就不走纸
            {
                // Trailing newlines are trimmed first so the split yields no empty last line. Each
                // line is then centred by itself and measured with its newline to advance top.
                var titleArray = title.TrimEnd('\n').Split('\n');
                for (int i = 0; i < titleArray.Length; i++)
                {
                    var tmpTitle = titleArray[i] + "\n";
                    float stringWidth = ev.Graphics.MeasureString(tmpTitle, titleFont).Width;
                     left = (width - stringWidth) / 2;

                    ev.Graphics.DrawString(tmpTitle, titleFont, Brushes.Black, left, top);
                    top += ev.Graphics.MeasureString(tmpTitle, titleFont).Height;
                }
            }
           
            if (!String.IsNullOrWhiteSpace(text))
            {
                // The body is drawn at x = 0 without a layout rectangle, so its lines keep the
                // caller's own line breaks and are not wrapped to the paper width.
                ev.Graphics.DrawString(text, contentFont, Brushes.Black, 0, top);
                top += ev.Graphics.MeasureString(text, contentFont).Height;
            }
            if (img != null)
            {
                StringBuilder tmpinfo = new StringBuilder();
                // PadLeft(32, '-') on a one-character string yields a rule of 32 dashes.
                tmpinfo.Append("-".PadLeft(32, '-') + "\n");
                ev.Graphics.DrawString(Utils.ToStringEx(tmpinfo, false), new Font("宋体", 9), Brushes.Black, 0, top);

                top += ev.Graphics.MeasureString(Utils.ToStringEx(tmpinfo, false), new Font("宋体", 9)).Height;

                int imgLeft = 0;
                // The image sits 50 units below the rule, at the left edge. The prompt below it is
                // drawn at the same top, 5 units in from the left.
                int imgTop = Convert.ToInt32(top)+50;
                using (Bitmap bmp = new Bitmap(img))
                    ev.Graphics.DrawImage(bmp, imgLeft, imgTop);

                StringBuilder tmpContent = new StringBuilder();
                tmpContent.Append("请使用微信APP扫码并点击领取红包\n");
                ev.Graphics.DrawString(Utils.ToStringEx(tmpContent, false), new Font("宋体", 9), Brushes.Black, imgLeft + 5, top + 50);

               

                StringBuilder tmpinfo1 = new StringBuilder();
                tmpinfo1.Append("-".PadLeft(32, '-') + "\n");
                tmpinfo1.Append("注意事项：\n");
                tmpinfo1.Append("1、微信找零/充值二维码需要使用微信APP扫；\n");
                tmpinfo1.Append("2、微信找零/充值二维码信息72小时内没扫描领取将会失效；\n");
                tmpinfo1.Append("3、微信找零/充值小票不记名，找零/充值二维码自动绑定第一个扫描的微信号，其他微信号再次扫描无效；\n");
                tmpinfo1.Append("4、每个微信号单日可扫描找零/充值二维码次数为10次，超出限制当日无法再领取，扫描次数统计次日清零；\n");
                tmpinfo1.Append("5、若有疑问，请致电客服400-000-0000咨询。\n\n\n");
                // The notes start 5 units below the bottom of the image.
                ev.Graphics.DrawString(Utils.ToStringEx(tmpinfo1, false), new Font("宋体", 9), Brushes.Black, 0, imgTop + img.Height + 5);
            }


            if (PrintImag != null)
            {
                // Centred by its own width. For example, on width 280 a 200-wide image gets left =
                // 40, and an image wider than the paper gets a negative left. Top then moves to 5
                // units below the image.
                int imgLeft = (width - PrintImag.Width) / 2;
                int imgTop = Convert.ToInt32(top) + 50;
                using (Bitmap bmp = new Bitmap(PrintImag))
                    ev.Graphics.DrawImage(bmp, imgLeft, imgTop);
                top = imgTop + PrintImag.Height + 5;
            }

            if (PrintBarcode != null)
            {
                // Same placement as the picture block: 50 units below the current top, centred,
                // with top advanced to 5 units below the barcode.
                int imgLeft = (width - PrintBarcode.Width) / 2;
                int imgTop = Convert.ToInt32(top) + 50;
                using (Bitmap bmp = new Bitmap(PrintBarcode))
                    ev.Graphics.DrawImage(bmp, imgLeft, imgTop);
                top = imgTop + PrintBarcode.Height + 5;
            }

            if (PrintQrCode != null)
            {
                // The e-invoice QR code is centred. Its caption starts 10 units left of the image
                // and 5 below the image bottom.
                int imgLeft = (width - PrintQrCode.Width) / 2;
                int imgTop = Convert.ToInt32(top) + 50;
                using (Bitmap bmp = new Bitmap(PrintQrCode))
                    ev.Graphics.DrawImage(bmp, imgLeft, imgTop);
                top = imgTop + PrintQrCode.Height + 5;
                StringBuilder tmpContent = new StringBuilder();
                tmpContent.Append("请用微信扫一扫开具电子发票\n");
                // The caption sits at top, which was set to 5 units below the image just above.
                // Its x is imgLeft - 10.
                ev.Graphics.DrawString(Utils.ToStringEx(tmpContent, false), new Font("宋体", 9), Brushes.Black, imgLeft - 10, top);
            }

            // Each feed line draws a visible dot so the driver outputs that line. Per the title
            // comment, blank space alone does not feed paper. PrintLine controls the count, and
            // zero or a negative value adds no feed.
            using (Font feedFont = new Font("宋体", 8))
            for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintLine; i++)
            {
                string tmpfeed = ".\n";
                ev.Graphics.DrawString(tmpfeed, feedFont, Brushes.Black, 0, top);
                top += ev.Graphics.MeasureString(tmpfeed, feedFont).Height;
            }
        }

    }
}
