/*
 * Formats the parts of a sales receipt in two ways. Private helpers append fixed-width text cells
 * for one sale line to a shared StringBuilder, and routines for driver printers lay out a day-end
 * summary or a receipt header through DrawItem and DrawSplit, then send the collected
 * PrintItemModel list to DrivePrint. The cell helpers read their switches and widths from
 * SysPara.Instance.setupPrintPageSet, and because each one appends, the order in which the caller
 * invokes them decides the column order. The drawing routines share an x/y cursor passed by ref
 * and a Graphics made from this.bmp. DayPrint, PrintDataNew and PrintDelFetchData catch failures,
 * log them and return false with the message in errMsg.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using MILELOR.Utility;
using System.Data;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Pay;
using Newtonsoft.Json;
using System.Text;
namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizSale
    {
        /// <summary>
        /// Appends the sub number as one cell that Print.GetPrintText sizes to SubnoWidth. With
        /// isPrintSubno off nothing is appended, so no space is kept for the column.
        /// </summary>
        private void PrintItemSubNo(ref StringBuilder sPrint, string item_subno)
        {
            if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
            {
                sPrint.Append(Print.GetPrintText(item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));
            }
        }

        /// <summary>
        /// Appends one barcode cell of BarcodeWidth that keeps at most the last PrintBarcodeLen
        /// characters. For example, with PrintBarcodeLen 6 the input 6901234567890 becomes 567890.
        /// With IsPrintInputBarCode set, the scanned input is used unless it is blank, and
        /// item_barcode is the fallback; otherwise item_barcode is always chosen.
        /// </summary>
        private void PrintBarcode(ref StringBuilder sPrint, string input_bar, string item_barcode)
        {
            if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
            {
                int c = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                //打印输入条码
                if (input_bar.Length > c)
                    input_bar = input_bar.Substring(input_bar.Length - c, c);
                string barc = item_barcode;
                //根据参数打印输入条码还是商品条码
                if (SysPara.Instance.setupPrintPageSet.IsPrintInputBarCode)
                    barc = !String.IsNullOrWhiteSpace(input_bar) ? input_bar : item_barcode;
                // The chosen code is shortened again because item_barcode has not been trimmed
                // yet.
                if (!String.IsNullOrWhiteSpace(barc) && barc?.Length > c)
                    barc = barc.Substring(barc.Length - c, c);

                // When both codes are blank, the else branch still appends a cell built from
                // input_bar rather than skipping the column.
                if (!String.IsNullOrWhiteSpace(barc))
                {
                    sPrint.Append(Print.GetPrintText(barc, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                }
                else
                    sPrint.Append(Print.GetPrintText(input_bar, SysPara.Instance.setupPrintPageSet.BarcodeWidth));//扫描条码
            }
        }

        /// <summary>
        /// Price cell: ten spaces from FillNULL(10), then a PriceWidth cell from Print.GetPrintNum.
        /// Lines with item_flag "01" get an empty price cell unless IsPrintWPrice is set. Other
        /// lines print real_prc after FormatPrice and TrimZero, so real_prc must have a value on
        /// that path, or .Value throws InvalidOperationException.
        /// </summary>
        private void PrintPrice(ref StringBuilder sPrint, pos_detail detail)
        {
            int tmpWidth = 0;
            if (!SysPara.Instance.setupPrintPageSet.IsPrintBarcode && !SysPara.Instance.setupPrintPageSet.isPrintSubno)
            {
                tmpWidth += SysPara.Instance.setupPrintPageSet.NameWidth;
            }
            if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
            {
                if (detail.item_flag == "01" && !SysPara.Instance.setupPrintPageSet.IsPrintWPrice)
                {
                    sPrint.Append(this.FillNULL(10) + Print.GetPrintNum("", SysPara.Instance.setupPrintPageSet.PriceWidth));
                }
                else
                {
                    sPrint.Append(this.FillNULL(10) + Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth));
                }
            }
            // When IsPrintPrice is off, a blank PriceWidth cell is appended instead of the price.
            else
                sPrint.Append(Print.GetPrintNum("", SysPara.Instance.setupPrintPageSet.PriceWidth));
        }

        /// <summary>
        /// Quantity cell of QtyWidth - 2 columns. Lines with item_flag "01" get an empty cell
        /// unless IsPrintWAmount is set. Other lines print sub_qty after FormatQty and TrimZero,
        /// preceded by FillNULL(0), which is one space. With IsPrintQty off, nothing is appended on
        /// either path.
        /// </summary>
        private void PrintNum(ref StringBuilder sPrint, pos_detail detail)
        {
            int tmpWidth = 0;

            if (detail.item_flag == "01" && !SysPara.Instance.setupPrintPageSet.IsPrintWAmount)
            {
                if (!SysPara.Instance.setupPrintPageSet.IsPrintWAmount)
                {
                    if (SysPara.Instance.setupPrintPageSet.IsPrintQty)//不打印重量
                    {
                        sPrint.Append(Print.GetPrintNum("", SysPara.Instance.setupPrintPageSet.QtyWidth - 2));
                    }
                }
            }
            else
            {
                if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                {
                    // sub_qty.Value throws InvalidOperationException when the quantity is null.
                    sPrint.Append(this.FillNULL(tmpWidth) + Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(detail.sub_qty.Value)),
                        SysPara.Instance.setupPrintPageSet.QtyWidth - 2));
                }
            }
        }

        /// <summary>
        /// Unit cell: one space, then unit_no formatted into a fixed width of 4. A blank unit_no
        /// appends nothing, not even an empty cell, so any cells appended after it on that line
        /// start earlier.
        /// </summary>
        private void PrintUnit(ref StringBuilder sPrint, string unit_no)
        {
            int tmpWidth = 0;
            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit)
            {
                if (string.IsNullOrWhiteSpace(unit_no))
                {
                }
                else
                {
                    sPrint.Append(this.FillNULL(tmpWidth) + Print.GetPrintNum(unit_no, 4));
                }
            }
        }

        /// <summary>
        /// Line amount cell: one space, then real_amt passed through UtilityHandler.TryMath and
        /// TrimZero and formatted in SumMoneyWidth. With IsPrintSumMoney off nothing is appended.
        /// </summary>
        private void PrintSumMoney(ref StringBuilder sPrint, decimal real_amt)
        {
            int tmpWidth = 0;
            if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
            {
                sPrint.Append(this.FillNULL(tmpWidth) + Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(real_amt)), SysPara.Instance.setupPrintPageSet.SumMoneyWidth));
            }
        }

        /// <summary>
        /// Appends the item name column, which may take several receipt lines. The text is
        /// tmpitem_name when that is set, else item_name. It gets the gift label in brackets when
        /// real_amt is 0, the item size in parentheses when enabled, and eight trailing spaces.
        /// With IsPrintNameFeedLine on and the text wider than NameWidth, it is cut into NameWidth
        /// pieces joined by newlines; otherwise it is appended whole after a numWidth indent.
        /// </summary>
        private void PrintItemName(ref StringBuilder sPrint, pos_detail detail)
        {
            string item_name = detail.item_name;
            if (!string.IsNullOrEmpty(detail.tmpitem_name))
                item_name = detail.tmpitem_name;
            int line = 1;
            string name = item_name;
            int numWidth = SysPara.Instance.setupPrintPageSet.NOWidth;
            // A zero line amount marks a gift line. The label text comes from StringOp.TryUse with
            // 赠送 and the PrintGive setting.
            if (detail.real_amt.Value == 0)
            {
                string give = StringOp.TryUse("赠送", SysPara.Instance.setupPrintTitleSet.PrintGive);
                name = "[" + give + "]" + item_name;
            }
            Log.WriteDebug("规格:" + detail.item_size);
            if (SysPara.Instance.setupPrintPageSet.IsPrintItemSize && !string.IsNullOrEmpty(detail.item_size) && detail.item_size.Trim() != "")
            {
                Log.WriteDebug("打印规格:" + detail.item_size);
                name += String.Format("({0})", detail.item_size);
            }
            // The eight spaces count toward the width test below. For example, with NameWidth 16,
            // a name of 10 columns measures 18 and already wraps into two lines.
            name += "        ";
            if (SysPara.Instance.setupPrintPageSet.IsPrintNameFeedLine)
            {
                int nameWidth = SysPara.Instance.setupPrintPageSet.NameWidth;
                // The one-argument Print.GetSubString(name) serves as the text width, and the line
                // count is its ceiling over nameWidth. For example, width 30 with nameWidth 12
                // gives 30 / 12 = 2 remainder 6, so 3 lines.
                if (Print.GetSubString(name) > nameWidth)//当内容大于商品名称对应的纸面宽度
                {
                    if (Print.GetSubString(name) % nameWidth == 0)
                    {
                        line = Print.GetSubString(name) / nameWidth;
                    }
                    else
                    {
                        line = Print.GetSubString(name) / nameWidth + 1;
                    }
                    int itemNoWidth = numWidth;
                    if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                        itemNoWidth += SysPara.Instance.setupPrintPageSet.SubnoWidth;

                    if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                        itemNoWidth += SysPara.Instance.setupPrintPageSet.BarcodeWidth;
                    // The first piece has no indent and ends in a newline, middle pieces are
                    // indented by numWidth, and the last piece is indented and left without a
                    // newline. That way the cells appended next continue on the same line as the
                    // tail.
                    for (int i = 0; i < line; i++)
                    {
                        if (i + 1 == line)
                        {
                            // The last piece asks for the whole remaining width from i * nameWidth
                            // plus one, so the tail, padding spaces included, is taken in full.
                            sPrint.AppendFormat(FillNULL(numWidth) + "{0}", Print.GetSubString(name, i * nameWidth, Print.GetSubString(name) - i * nameWidth + 1));
                        }
                        else if (i == 0 && line == 1)
                        {
                            sPrint.AppendFormat("{0}", Print.GetSubString(name, i * nameWidth, nameWidth));
                        }
                        else if (i == 0)
                        {
                            sPrint.AppendFormat("{0}\n", Print.GetSubString(name, i * nameWidth, nameWidth));
                        }
                        else
                        {
                            // Middle segments are indented by numWidth and ask for nameWidth + 2:
                            // GetSubString leaves out the character that reaches the length, so a
                            // name of two-column characters gets exactly nameWidth columns.
                            sPrint.AppendFormat(FillNULL(numWidth) + "{0}\n", Print.GetSubString(name, i * nameWidth, nameWidth + 2));
                        }
                    }
                }
                else
                {
                    // A name that fits keeps the numWidth indent and stays on one line, the same
                    // as when wrapping is off.
                    sPrint.AppendFormat(FillNULL(numWidth) + "{0}", name);

                }
            }
            else
            {
                sPrint.AppendFormat(FillNULL(numWidth) + "{0}", name);
            }
        }

        /// <summary>
        /// Colour cell in ColorWidth, appended only when IsPrintColor is set.
        /// </summary>
        private void PrintClothColor(ref StringBuilder sPrint, string color_name)
        {
            if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                sPrint.Append(Print.GetPrintNum(color_name, SysPara.Instance.setupPrintPageSet.ColorWidth));
        }

        /// <summary>
        /// Size cell in CMWidth, appended only when IsPrintSize is set.
        /// </summary>
        private void PrintClothSize(ref StringBuilder sPrint, string cm_name)
        {
            if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                sPrint.Append(Print.GetPrintNum(cm_name, SysPara.Instance.setupPrintPageSet.CMWidth));
        }

        /// <summary>
        /// Returns width spaces, but never fewer than one. The string starts as one space and the
        /// loop adds width - 1 more, so FillNULL(0) and negative widths give a single space; the
        /// qty, unit and amount cells rely on this.
        /// </summary>
        private string FillNULL(int width)
        {
            string space = " ";
            for (int i = 1; i < width; i++)
            {
                space += " ";
            }
            return space;
        }

        /// <summary>
        /// 打印外卖单取货
        /// </summary>
        /// <param name="param">打印参数</param>
        /// <param name="errMsg">异常</param>
        /// <returns></returns>
        public bool PrintDelFetchData(PrintDelFetchSale param, ref string errMsg)
        {
            // Printer.Print does the layout of the delivery pickup slip. Any exception it throws
            // is logged and turned into false, with its message in errMsg.
            bool result = false;
            errMsg = string.Empty;
            try
            {
                result = Printer.Print(param, ref errMsg);
            }
            catch (Exception exp)
            {
                errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);
            }
            return result;
        }

        /// <summary>
        /// Unpacks StdPrintDataParam into the positional PrintData overload and returns its result.
        /// errMsg is not cleared here, and no exception is caught at this level.
        /// </summary>
        public bool PrintData(StdPrintDataParam param, ref string errMsg)
        {
            bool result = false;
            result = PrintData(param.Master, param.ListDetail, param.ListPay, param.VipInfo, param.QrCodeImg, param.ListDetailTaste, ref errMsg, param.Print_Type, param.VipAddr, param.ListChangeDetail, param.ChangeTotalAmt, param.IsPendingOrder, param.InvoiceQrCode, param.ChaoDouIntegral, param.ListPayVipInfo);
            return result;
        }


        /// <summary>
        /// 打印日结
        /// </summary>
        /// <param name="dateS"></param>
        /// <param name="dateE"></param>
        /// <param name="jg">业态标志及名称</param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool DayPrint(string dateS, string dateE, Dictionary<string, string> jg, List<rpt_dayPayResult> data, ref string errMsg)
        {
            // result stays false unless every step, including the driver print, finishes.
            bool result = false;
            errMsg = string.Empty;
            try
            {
                List<PrintItemModel> printitems = new List<PrintItemModel>();
                PrintItemModel printItem = null;
                StringFormat format = null;
                float txtHeight = 0;
                string printerName = SysPara.Instance.setupPrintSet.PrinterName;
                // Only driver printers are supported. A blank PrinterName returns false with a
                // message before anything is drawn.
                if (MILELOR.Utility.Utils.ToStringEx(printerName, true) == "")
                {
                    //不打印
                    errMsg = "目前仅支持驱动打印机，请设置驱动打印机";
                    return false;
                }
                // A null report list is treated as empty, so each store still prints its headings
                // and a 0 total.
                if (data == null)
                    data = new List<rpt_dayPayResult>();
                // g is used for measuring and for DrawSplit's painting. The list sent to
                // DrivePrint is printitems, which only DrawItem receives.
                Graphics g = Graphics.FromImage(this.bmp);
                //打印区域宽度
                float widthPx = MILELOR.Utility.PrinterHelper.AreaWidthF(printerName);
                //每行X坐标
                float x = 0;
                //每行Y坐标
                float y = 0;

                // Default fonts are 12pt for the title and 8.8pt for the body; GetFontStyle gets
                // both by ref and may replace them.
                Font font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Bold);
                Font font2 = new System.Drawing.Font("宋体", 8.8f, System.Drawing.FontStyle.Bold);
                GetFontStyle(ref font, ref font2);
                StringFormat sf = StringFormat.GenericTypographic;
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                string text = string.Empty;
                float txtWidth = 0;
                #region 打印标头
                text = "日结";
                text = this.ToTraditionalChinese(text);
                DrawItem(g, widthPx, text, font, true, ContentAlignment.TopCenter, ref printitems, ref x, ref y);
                // The same start and end date prints a single date; otherwise a from-to range is
                // printed.
                if (dateS != dateE)
                {
                    text = "销售日期:" + dateS + "至" + dateE;
                }
                else
                {
                    text = "销售日期:" + dateS;
                }
                text = this.ToTraditionalChinese(text);
                DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                decimal allAmt = 0;
                #endregion
                #region 业态收款金额
                // Each jg entry is one store: its key is matched against branch_jg in the report
                // rows, and its value is printed as the store name.
                foreach (var item in jg)
                {
                    x = 0;
                    // Each store block opens with a separator row and resets x so it starts at the
                    // left edge.
                    DrawSplit(g, font2, "=", widthPx, ref x, ref y, true);//分割线
                    text = "门店:" + item.Value;
                    text = this.ToTraditionalChinese(text);
                    DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                    string branch = item.Key;
                    text = this.ToTraditionalChinese(" ");
                    DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                    text = "[收款汇总]";
                    text = this.ToTraditionalChinese(text);
                    DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                    text = this.ToTraditionalChinese(" ");
                    DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);

                    decimal amt = 0;//每门店统计
                    // Rows whose deal_type is not 03 are payments grouped by pay_name. Each group
                    // draws its name without wrapping and its summed pay_amt right-aligned with
                    // wrapping, and adds that sum to the store total amt.
                    var data1 = data.FindAll(p => p.branch_jg == branch && p.deal_type != "03");
                    if (data1?.Count > 0)
                    {
                        foreach (var item2 in data1.GroupBy(p => p.pay_name))
                        {
                            text = item2.Key;
                            text = this.ToTraditionalChinese(text);
                            DrawItem(g, widthPx, text, font2, false, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                            amt += item2.Select(p => p.pay_amt).Sum();
                            text = Utils.ToStringAmt((item2.Select(p => p.pay_amt).Sum()), 2);
                            text = this.ToTraditionalChinese(text);
                            DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopRight, ref printitems, ref x, ref y);
                        }
                    }
                    // Rows with deal_type 03 are summed into one gift row after a separator and
                    // also count toward the store total. For example, cash 100 and card 50 with
                    // gifts 20 give a store total of 170.
                    var data2 = data.FindAll(p => p.branch_jg == branch && p.deal_type == "03");
                    if (data2?.Count > 0)
                    {
                        x = 0;
                        DrawSplit(g, font2, "=", widthPx, ref x, ref y, true);//分割线
                        text = "[赠送]";
                        amt += data2.Sum(p => p.pay_amt);
                        text = this.ToTraditionalChinese(text);
                        DrawItem(g, widthPx, text, font2, false, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                        text = this.ToTraditionalChinese(Utils.ToStringAmt((data2.Sum(p => p.pay_amt)), 2));
                        DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopRight, ref printitems, ref x, ref y);
                    }
                    text = this.ToTraditionalChinese("合计");
                    DrawItem(g, widthPx, text, font2, false, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                    // allAmt adds up the store totals for the grand total below.
                    allAmt += amt;
                    text = this.ToTraditionalChinese(Utils.ToStringAmt(amt, 2));
                    DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopRight, ref printitems, ref x, ref y);
                    // The store block closes with a separator. The next store opens with its own,
                    // so two rows of = appear between stores.
                    x = 0;
                    DrawSplit(g, font2, "=", widthPx, ref x, ref y, true);//分割线
                }
                #endregion
                // The grand total is printed only for two or more stores; with one store it would
                // equal the store total.
                if (jg.Count > 1)//多个门店有总计
                {
                    x = 0;
                    DrawSplit(g, font2, "=", widthPx, ref x, ref y, true);//分割线
                    text = this.ToTraditionalChinese("总计");
                    DrawItem(g, widthPx, text, font2, false, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                    text = this.ToTraditionalChinese(Utils.ToStringAmt(allAmt, 2));
                    DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopRight, ref printitems, ref x, ref y);
                }
                text = "打印日期:" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                text = this.ToTraditionalChinese(text);
                DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                // Everything goes to the driver as a single print. The PrintNum copy count used by
                // PrintDataNew is not applied here.
                DrivePrint driver = new DrivePrint(printerName, printitems);
                driver.Print();
                g.Dispose();
                font.Dispose();
                font2.Dispose();
                result = true;
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
                errMsg = exp.Message;
            }
            return result;

        }

        /// <summary>
        /// 分割画线
        /// </summary>
        /// <param name="g"></param>
        private void DrawSplit(Graphics g, Font font, string txt, float widthPx, ref float x, ref float y, bool isWrap)
        {
            // Fills the width with copies of txt from SplitString and paints them straight onto g
            // at the cursor, without adding any print item. With isWrap, the cursor returns to x =
            // 0 and y moves down by the height of one txt plus 2; otherwise x moves right by
            // widthPx + 1.
            string split = SplitString(g, font, txt, widthPx);
            g.DrawString(split, font, Brushes.Black, x, y);
            SizeF sf = g.MeasureString(txt, font);//计算长度及宽度
            float len = sf.Width + 1;
            float height = sf.Height + 1;
            if (isWrap)
            {
                x = 0;
                y = y + (height + 1);
            }
            else
            {
                x = x + (widthPx + 1);
            }
        }
        /// <summary>
        /// 根据打印纸张的宽度生成对应长度的字符串
        /// </summary>
        /// <param name="g"></param>
        /// <param name="font"></param>
        /// <param name="txt"></param>
        /// <param name="px"></param>
        /// <returns></returns>
        private string SplitString(Graphics g, Font font, string txt, float px)
        {
            // Adds copies of txt while one more copy still fits below px, with widths measured by
            // CharToPX. For example, a 6px unit and px 200 grow to 33 copies (198px) and stop,
            // because 198 + 6 is not below 200. If px does not exceed two copies, one copy is
            // returned. txt must measure wider than 0 for the loop to end.
            string newTxt = txt;
            float charPx = 0;
            float pxBefore = charPx = CharToPX(g, newTxt, font);
            while (px > pxBefore + charPx)
            {
                newTxt += txt;
                pxBefore = CharToPX(g, newTxt, font);
            }
            return newTxt;
        }

        /// <summary>
        /// 计算打印字符占用的X长度
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private float CharToPX(Graphics g, string text, Font font)
        {
            // GenericTypographic with MeasureTrailingSpaces leaves out the padding GDI+ adds to
            // measurements by default and counts trailing spaces, so repeated separators add up to
            // their true width.
            StringFormat sf = StringFormat.GenericTypographic;
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            float result = g.MeasureString(text, font, 0, sf).Width;
            return result;
        }

        /// <summary>
        /// Draws the receipt header with the same DrawItem cursor pattern as DayPrint and prints it
        /// PrintNum times. The header holds the branch name, a title chosen by Print_Type, header
        /// texts from system settings, restaurant numbers, operator and till, salesman and sheet
        /// number. param.Master must be set. Unlike DayPrint, there is no blank-printer check
        /// before drawing.
        /// </summary>
        public bool PrintDataNew(StdPrintDataParam param, ref string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;
            try
            {
                List<PrintItemModel> printitems = new List<PrintItemModel>();
                PrintItemModel printItem = null;
                StringFormat format = null;
                float txtHeight = 0;
                string printerName = SysPara.Instance.setupPrintSet.PrinterName;
                Graphics g = Graphics.FromImage(this.bmp);
                //打印区域宽度
                float widthPx = MILELOR.Utility.PrinterHelper.AreaWidthF(printerName);
                //每行X坐标
                float x = 0;
                //每行Y坐标
                float y = 0;

                Font font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Bold);
                Font font2 = new System.Drawing.Font("宋体", 8.8f, System.Drawing.FontStyle.Bold);
                GetFontStyle(ref font, ref font2);
                StringFormat sf = StringFormat.GenericTypographic;
                sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                string text = string.Empty;
                float txtWidth = 0;
                #region 软件名称
                // IsPrintSoftName controls a line with the branch name looked up from
                // SysPara.BranchNo; a blank name prints nothing.
                if (MILELOR.Cloud.POS.Model.SysPara.Instance.setupPrintPageSet.IsPrintSoftName)
                {
                    string branch_name = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                    if (!String.IsNullOrWhiteSpace(branch_name))
                    {
                        text = branch_name;
                        text = this.ToTraditionalChinese(text);
                        DrawItem(g, widthPx, text, font, true, ContentAlignment.TopCenter, ref printitems, ref x, ref y);
                    }
                }
                #endregion
                #region 标头
                text = string.Empty;
                // Reprints and the two mall sheets get their own titles, and the reprint title
                // goes through StringOp.TryUse with PrintAgain. Any other type gets the return
                // title only when sheet_type is 31; otherwise no title line is drawn.
                switch (param.Print_Type)
                {
                    case PrintType.PosReprint:
                        text = StringOp.TryUse("重打小票", SysPara.Instance.setupPrintTitleSet.PrintAgain);
                        break;
                    case PrintType.MallDelivery:
                        text = "商城发货单";
                        break;
                    case PrintType.MallPickUp:
                        text = "商城拣货单";
                        break;
                    default:
                        //退货
                        if (param.Master.sheet_type == "31")
                        {
                            text = StringOp.TryUse("销售退货单", SysPara.Instance.setupPrintTitleSet.PrintReturn);
                        }
                        break;
                }
                if (MILELOR.Utility.Utils.ToStringEx(text, true) != "")
                {
                    text = this.ToTraditionalChinese(text);
                    DrawItem(g, widthPx, text, font, true, ContentAlignment.TopCenter, ref printitems, ref x, ref y);
                }
                #endregion
                #region 标头附加信息
                // Hotel trade reads one header text from BizSysParam under 1009. Other trades read
                // two from BizSystem under 1001 and 1006. Each is printed centred only when it is
                // not blank.
                if (SysPara.Trade == PosTrade.Hotel)
                {
                    text = BizSysParam.GetValue(Utils.ToStringEx(1009, false));
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        text = this.ToTraditionalChinese(text);
                        DrawItem(g, widthPx, text, font, true, ContentAlignment.TopCenter, ref printitems, ref x, ref y);
                    }
                }
                else
                {
                    text = BizSystem.GetValue("1001", false);
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        text = this.ToTraditionalChinese(text);
                        DrawItem(g, widthPx, text, font, true, ContentAlignment.TopCenter, ref printitems, ref x, ref y);
                    }
                    text = BizSystem.GetValue("1006", false);
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        text = this.ToTraditionalChinese(text);
                        DrawItem(g, widthPx, text, font, true, ContentAlignment.TopCenter, ref printitems, ref x, ref y);
                    }
                }
                #endregion
                #region 酒店附加信息
                if (SysPara.Trade == PosTrade.Restaurant)
                {
                    if (!string.IsNullOrWhiteSpace(param.Master.desk_no) && SysPara.Instance.setupPrintPageSet.IsPrintDeskNo)
                    {
                        text = "餐牌号：" + param.Master.desk_no;
                        text = this.ToTraditionalChinese(text);
                        DrawItem(g, widthPx, text, font, true, ContentAlignment.TopCenter, ref printitems, ref x, ref y);
                    }
                    // The printed number is the last PrintFlowIdLen characters of sheet_no. For
                    // example, with length 4, a sheet_no ending in 0127 prints 0127. A shorter
                    // sheet_no is printed whole.
                    if (!string.IsNullOrWhiteSpace(param.Master.sheet_no) && SysPara.Instance.setupPrintPageSet.IsPrintFlowNo)
                    {
                        int tmpLen = SysPara.Instance.setupPrintPageSet.PrintFlowIdLen;
                        string tmpNo = param.Master.sheet_no.Length > tmpLen ? param.Master.sheet_no.Substring(param.Master.sheet_no.Length - tmpLen, tmpLen) : param.Master.sheet_no;
                        if (SysPara.Trade == PosTrade.Restaurant)
                        {
                            text = "取餐号：" + tmpNo;
                            text = this.ToTraditionalChinese(text);
                            DrawItem(g, widthPx, text, font, true, ContentAlignment.TopCenter, ref printitems, ref x, ref y);
                        }
                        else
                        {
                            text = "流水号：" + tmpNo;
                            text = this.ToTraditionalChinese(text);
                            DrawItem(g, widthPx, text, font, true, ContentAlignment.TopCenter, ref printitems, ref x, ref y);
                        }
                    }
                }

                #endregion

                // The operator and till labels default to 工号 and 机号 and are replaced by
                // PrintOperId and PrintJH when those are not blank.
                string staffNoName = "工号";
                if (!String.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintOperId))
                { staffNoName = SysPara.Instance.setupPrintTitleSet.PrintOperId; }
                string tillNoName = "机号";
                if (!String.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintJH))
                {
                    tillNoName = SysPara.Instance.setupPrintTitleSet.PrintJH;
                }
                text = staffNoName + ":" + param.Master.oper_id + " " + tillNoName + ":" + param.Master.jh_no;

                text = this.ToTraditionalChinese(text);
                DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);

                #region 打印必须输入商品小票
                // The salesman line is skipped when PosMustInputItemNo or PosMustInputToItem is 1.
                // Otherwise sale_man is read from the first detail row, so ListDetail needs at
                // least one row, or the exception ends the print with false.
                bool isItemNoFlag = false;
                string itemNoSet = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                string customerSet = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
                if (itemNoSet == "1" || customerSet == "1")
                {
                    isItemNoFlag = true;
                }
                if (!isItemNoFlag)
                {
                    string saleMan = param.ListDetail[0].sale_man;
                    if (!string.IsNullOrWhiteSpace(saleMan) && SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                    {
                        string tmpSaleMan = StringOp.TryUse("营业员", SysPara.Instance.setupPrintTitleSet.PrintSaleMan);
                        text = tmpSaleMan + ":" + BizSysOper.GetSaleManName(saleMan);
                        text = this.ToTraditionalChinese(text);
                        DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                    }
                }
                #endregion
                #region 打印单号
                // With IsPrintSheetNo false, mall delivery prints both the mall order number and
                // the sale number. Other types print one number line labelled 挂单单号 for pending
                // orders, or with the configured sheet label. With IsPrintSheetNo true, only
                // pending orders print a number line.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSheetNo == false)
                {
                    if (PrintType.MallDelivery == param.Print_Type)
                    {
                        text = "商城单号:" + param.Master.org_sheet;
                        text = this.ToTraditionalChinese(text);
                        DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);

                        text = "销售单号:" + param.Master.sheet_no;
                        text = this.ToTraditionalChinese(text);
                        DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                    }
                    else
                    {


                        string sheetName = StringOp.TryUse("单号", SysPara.Instance.setupPrintTitleSet.PrintSheetNo);
                        sheetName = param.IsPendingOrder ? "挂单单号" : sheetName;

                        text = sheetName + ":" + param.Master.sheet_no;
                        text = this.ToTraditionalChinese(text);
                        DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                    }
                }
                else
                {
                    if (param.IsPendingOrder)
                    {

                        text = "挂单单号:" + param.Master.sheet_no;
                        text = this.ToTraditionalChinese(text);
                        DrawItem(g, widthPx, text, font2, true, ContentAlignment.TopLeft, ref printitems, ref x, ref y);
                    }
                }
                #endregion

                DrivePrint driver = new DrivePrint(printerName, printitems);
                // A PrintNum of zero or less is written back as 1 into the shared settings, so the
                // header prints at least once and later readers of the setting see 1.
                if (SysPara.Instance.setupPrintSet.PrintNum <= 0)
                    SysPara.Instance.setupPrintSet.PrintNum = 1;
                // Each copy sends the same item list through the same DrivePrint instance.
                for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintNum; i++)
                    driver.Print();
                g.Dispose();
                font.Dispose();
                font2.Dispose();
                result = true;
            }
            catch (Exception exp)
            {
                Log.WriteLog(this.GetType(), exp);
                errMsg = exp.Message;
            }
            return result;
        }

        /// <summary>
        /// 转中文繁体
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        private string ToTraditionalChinese(string txt)
        {
            // Text goes through Utils.ToStringEx first, and conversion to Traditional Chinese runs
            // only when IsTraditional is set and the result is not empty. Each text given to
            // DrawItem in DayPrint and PrintDataNew passes through here.
            string result = Utils.ToStringEx(txt, true);
            if (SysPara.Instance.setupPrintPageSet.IsTraditional && result != "")
            {
                result = Utils.ToTraditionalChinese(result);
            }
            return result;
        }
    }
}
