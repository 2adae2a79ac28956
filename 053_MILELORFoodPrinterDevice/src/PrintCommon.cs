/*
 * Sends receipt printing and connection checks to one of three printer classes, chosen by type
 * code and model name. It also turns an XML print template into the ordered list of PosPrintDetail
 * entries that decides what is printed. LoadStyle walks the template's root style and its row and
 * ul children, and uses GetPosPrinter, GetRound and GetFontSize to fill each entry's tag, label,
 * font label, decimal places and visibility. Helpers format quantities, cap line length by paper
 * width, and turn a bitmap into a byte stream of 24-row bands. The static printModel and lasterror
 * fields are shared by all instances and set by IsConn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;
using MILELOR.Utility;
using System.Drawing;
namespace MILELOR.Food.Printer.Device
{
    public class PrintCommon
    {
        /// <summary>
        /// Shared by all instances; IsConn overwrites it with the last model name passed in,
        /// including the empty default.
        /// </summary>
        public static string printModel = "";
        /// <summary>
        /// Holds the error message from the most recent IsConn call; shared by all instances and
        /// starts as "no error".
        /// </summary>
        public static string lasterror = "no error";

        /// <summary>
        /// Returns false without printing for type "03", unknown types and unlisted models. Type
        /// "01" goes to NewDrivePrinter, as in PrintCmd. All three printer
        /// objects are created on every call.
        /// </summary>
        public bool PrintOut(List<pos_printdetailParam> lstPrint, PosPrinter posPrinter, string PrintType, string PrintModel)
        {
            IpBWPrinter printbw = new IpBWPrinter();
            IpBYPrinter printby = new IpBYPrinter();
            NewDrivePrinter driveprinter = new NewDrivePrinter();
            bool res = false;
            switch (PrintType)
            {
                case "01":
                    // Type "01" ignores PrintModel entirely.
                    res = driveprinter.PrintOut(lstPrint, posPrinter);
                    break;
                case "02":
                    switch (PrintModel)
                    {
                        // The section screens list this 325-L model as "示例 XP325-L" (FrmProjectSet) and
                        // "cylevo ELRETRA325-L" (FrmPrintProject).
                        case "示例 XP325-L":
                        case "cylevo ELRETRA325-L":
                        case "智百威 ZBW325-L":
                            res = printbw.PrintOut(lstPrint, posPrinter);
                            break;
                        case "北洋 BTP-M388":
                            res = printby.PrintOut(lstPrint, posPrinter);
                            break;
                        default:
                            break;
                    }
                    break;
                case "03":
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Checks the printer at sIP through the class matching sPrintModel; any other model,
        /// including the empty default, is checked with the ZBW325-L class. Also records the model
        /// and the error message in the shared static fields.
        /// </summary>
        public Boolean IsConn(string sIP, string sPrintModel = "")
        {
            Boolean bIsConn = false;
            printModel = sPrintModel;
            IpBWPrinter printbw = new IpBWPrinter();
            IpBYPrinter printby = new IpBYPrinter();
            switch (sPrintModel)
            {
                case "智百威 ZBW325-L":
                    // IsConn is called twice on the same object, once for the flag and once for
                    // the message, so the stored message comes from a different check than the
                    // returned flag.
                    bIsConn = printbw.IsConn(sIP).bResult;
                    lasterror = printbw.IsConn(sIP).errMsg;
                    break;
                case "北洋 BTP-M388":
                    bIsConn = printby.IsConn(sIP).bResult;
                    lasterror = printby.IsConn(sIP).errMsg;
                    break;
                default:
                    bIsConn = printbw.IsConn(sIP).bResult;
                    lasterror = printbw.IsConn(sIP).errMsg;
                    break;
            }
            return bIsConn;
        }
        /// <summary>
        /// Calls Close on a newly created instance of each network printer class; it takes no
        /// address or model, so both classes are always closed.
        /// </summary>
        public void Close()
        {
            IpBWPrinter printbw = new IpBWPrinter();
            IpBYPrinter printby = new IpBYPrinter();
            printbw.Close();
            printby.Close();
        }

        /// <summary>
        /// Rebuilds posPrinter.printDetails from the XML template in xmlstr. The root style gives
        /// paper size and template, each row child adds one or two entries by id, and each ul child
        /// adds the item-line entries. Any parse error, or any missing node or attribute, throws
        /// inside the try and is logged. printDetails then holds only the entries added before the
        /// failure, and no error reaches the caller.
        /// </summary>
        public void LoadStyle(string xmlstr, ref PosPrinter posPrinter)
        {
            try
            {
                // The list is replaced first, so an invalid template still leaves an empty list
                // instead of the previous entries.
                posPrinter.printDetails = new List<PosPrintDetail>();
                PosPrintDetail Detail = null;
                XmlDocument xdoc = new XmlDocument();
                // Turns off resolving of external resources such as DTDs and entities while the
                // template is parsed.
                xdoc.XmlResolver = null;
                xdoc.LoadXml(xmlstr);
                if (xdoc != null && xdoc.InnerXml != "")
                {
                    XmlElement rootObj = xdoc.DocumentElement;
                    // The root style is a set of name:value pairs split by semicolons; a missing
                    // style attribute throws and is logged.
                    string attr = Utils.ToStringEx(rootObj.Attributes["style"].Value);
                    string[] strAttrs = attr.Split(';');
                    if (strAttrs != null)
                    {
                        for (int i = 0; i < strAttrs.Length; i++)
                        {
                            // Matches by substring, so any pair whose text contains "width" sets
                            // printSize from the part after the first colon; e.g. "width:80" gives
                            // 80. A matching pair without a colon throws IndexOutOfRangeException.
                            if (strAttrs[i].IndexOf("width") != -1)
                            {
                                posPrinter.printSize = Utils.ToIntEx(strAttrs[i].Split(':')[1]);
                            }
                            if (strAttrs[i].IndexOf("temp") != -1)
                            {
                                // printTemp keeps the raw text after the colon, unconverted.
                                posPrinter.printTemp = strAttrs[i].Split(':')[1];
                            }
                        }
                    }
                    XmlNodeList itemNodes = rootObj.ChildNodes;
                    // Only elements named row and ul are handled; other children, including
                    // comment and text nodes, add nothing.
                    foreach (XmlNode item in itemNodes)
                    {
                        // A fresh entry for each child; an entry made for a skipped child is never
                        // added.
                        Detail = new PosPrintDetail();
                        string itemName = item.Name;
                        switch (itemName)
                        {
                            case "row":
                                // Each row must carry an id attribute, or the null access throws
                                // and parsing stops.
                                string id = item.Attributes["id"].Value.ToString();
                                XmlAttribute displayAttr = item.Attributes["display"];
                                // A display attribute on the row, whatever its value, marks it
                                // hidden. The entry keeps only its tag, with no label or font, so
                                // code that looks it up by tag still finds it with isPrint false.
                                if (displayAttr != null)
                                {
                                    Detail.isPrint = false;
                                    switch (id)
                                    {
                                        case "title":
                                        case "brandNum":
                                        case "sheet":
                                        case "flow":
                                        case "sect":
                                        case "server":
                                        case "memo":
                                        case "operdate":
                                        case "ordermark":
                                        case "people_nums":
                                        case "hc_no":
                                        case "hcflow_id":
                                        case "separateTop":
                                        case "separateEnd":
                                        case "tasteprint":
                                            Detail.PrintTag = id;
                                            posPrinter.printDetails.Add(Detail);
                                            break;
                                        // Hidden totals use fixed rounding, 0 places for the count
                                        // and 2 for the amount, because the template's format
                                        // strings are not read on this path.
                                        case "bottom-total":
                                            Detail.PrintTag = "totalNum";
                                            Detail.round = 0;
                                            posPrinter.printDetails.Add(Detail);
                                            Detail = new PosPrintDetail();
                                            Detail.PrintTag = "totalPri";
                                            Detail.round = 2;
                                            posPrinter.printDetails.Add(Detail);
                                            break;
                                        case "bottom-time":
                                            Detail.PrintTag = "date";
                                            posPrinter.printDetails.Add(Detail);
                                            break;
                                        // Ids not listed here, such as operid and opertxt, add no
                                        // entry when hidden, so GetPostPrintDetail returns null
                                        // for them.
                                        default:
                                            break;
                                    }

                                }
                                else
                                {
                                    Detail.isPrint = true;
                                    switch (id)
                                    {
                                        case "title":
                                        case "brandNum":
                                        case "sheet":
                                        case "flow":
                                        case "sect":
                                        case "server":
                                        case "memo":
                                        case "operdate":
                                        case "ordermark":
                                        case "people_nums":
                                        case "operid":
                                        case "opertxt":
                                        case "hc_no":
                                        case "hcflow_id":
                                        case "tasteprint":
                                                // Label and font come from the row's first child's
                                                // last child; isPrint stays true as set above.
                                                GetPosPrinter(id, item, Detail, ref posPrinter);
                                            break;

                                        case "bottom-total":
                                            // Visible totals read two cells under the row's first
                                            // child: the second child (FirstChild.NextSibling) for
                                            // the count and the last child for the amount, each
                                            // with its own style and formatstring.
                                            string bStyleStr = item.FirstChild.FirstChild.NextSibling.Attributes["style"].Value.ToString();
                                            string[] bStyleStrArr = bStyleStr.Split(';');
                                            for (int i = 0; i < bStyleStrArr.Length; i++)
                                            {
                                                if (bStyleStrArr[i].IndexOf("font-size") != -1)
                                                {
                                                    string size = bStyleStrArr[i].Split(':')[1];
                                                    Detail.fontSize = GetFontSize(size);
                                                }
                                            }

                                            // Here hiding depends on the substring "display"
                                            // anywhere in the cell's style, not on a display
                                            // attribute of the row.
                                            if (bStyleStr.IndexOf("display") != -1)
                                            {
                                                Detail.isPrint = false;
                                            }
                                            else
                                            {
                                                Detail.isPrint = true;
                                            }
                                            string totalNumstr = item.FirstChild.FirstChild.NextSibling.Attributes["formatstring"].Value.ToString();

                                            // e.g. formatstring "F0" gives round 0; an
                                            // unrecognised string gives 2.
                                            Detail.round = GetRound(totalNumstr);
                                            Detail.PrintTag = "totalNum";
                                            posPrinter.printDetails.Add(Detail);

                                            // A new object is needed because the count entry is
                                            // already in the list and would otherwise be changed.
                                            Detail = new PosPrintDetail();
                                            string bStyleStr2 = item.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                            string[] bStyleStrArr2 = bStyleStr2.Split(';');
                                            for (int i = 0; i < bStyleStrArr2.Length; i++)
                                            {
                                                if (bStyleStrArr2[i].IndexOf("font-size") != -1)
                                                {
                                                    string size = bStyleStrArr2[i].Split(':')[1];
                                                    Detail.fontSize = GetFontSize(size);
                                                }
                                            }
                                            if (bStyleStr2.IndexOf("display") != -1)
                                            {
                                                Detail.isPrint = false;
                                            }
                                            else
                                            {
                                                Detail.isPrint = true;
                                            }
                                            string totalPristr = item.FirstChild.LastChild.Attributes["formatstring"].Value.ToString();
                                            Detail.round = GetRound(totalPristr);
                                            Detail.PrintTag = "totalPri";
                                            posPrinter.printDetails.Add(Detail);
                                            break;
                                        case "bottom-time":
                                            // The time row is stored under the tag "date", the
                                            // same as in the hidden case.
                                            GetPosPrinter("date", item, Detail, ref posPrinter);
                                            break;
                                        case "separateTop":
                                            // Separators get the small font label directly; their
                                            // markup is not read.
                                            Detail.fontSize = "小号字体";
                                            Detail.PrintTag = "separateTop";
                                            posPrinter.printDetails.Add(Detail);
                                            break;
                                        case "separateEnd":
                                            Detail.fontSize = "小号字体";
                                            Detail.PrintTag = "separateEnd";
                                            posPrinter.printDetails.Add(Detail);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                break;

                            // Item-list layout, as read below. The first inner row's children are,
                            // in order, a cell whose style gives the font, the note cell, an
                            // optional return-person cell and an optional sale-note cell. The last
                            // inner row holds the quantity, unit, price and original-price cells.
                            case "ul":
                                string StyleStr = item.FirstChild.FirstChild.FirstChild.NextSibling.Attributes["style"].Value.ToString();//备注信息
                                string[] strStyleArr = StyleStr.Split(';');
                                for (int i = 0; i < strStyleArr.Length; i++)
                                {
                                    // "line-feed:1" turns lineFeed on, and "0" or any other value
                                    // turns it off; with no line-feed pair the entry keeps its
                                    // default.
                                    if (strStyleArr[i].IndexOf("line-feed") != -1)
                                    {
                                        string line_feed = strStyleArr[i].Split(':')[1];
                                        switch (line_feed)
                                        {
                                            case "1":
                                                Detail.lineFeed = true;
                                                break;
                                            case "0":
                                                Detail.lineFeed = false;
                                                break;
                                            default:
                                                Detail.lineFeed = false;
                                                break;
                                        }
                                    }

                                }
                                Detail.PrintTag = "taste";
                                posPrinter.printDetails.Add(Detail);

                                Detail = new PosPrintDetail();
                                // The later cells are optional: a missing sibling is null and is
                                // skipped, so no returntxt or salememo entry is added.
                                var returnor = item.FirstChild.FirstChild.FirstChild.NextSibling.NextSibling;//返菜人
                                if (returnor != null)
                                {
                                    string returnorStyleStr = returnor.Attributes["style"].Value.ToString();
                                    if (returnorStyleStr.IndexOf("display") != -1)
                                    {
                                        Detail.isPrint = false;
                                    }
                                    else
                                    {
                                        Detail.isPrint = true;
                                    }
                                    Detail.PrintTag = "returntxt";
                                    posPrinter.printDetails.Add(Detail);
                                }
                                Detail = new PosPrintDetail();
                                var salememo = item.FirstChild.FirstChild.FirstChild.NextSibling.NextSibling.NextSibling;//售菜备注
                                if (salememo != null)
                                {
                                    string salememoStyleStr = salememo.Attributes["style"].Value.ToString();
                                    // The sale-note label is the cell text with trailing ASCII
                                    // colons removed.
                                    string salememoName = Utils.ToStringEx(salememo.InnerText).TrimEnd(':');
                                    if (salememoStyleStr.IndexOf("display") != -1)
                                    {
                                        Detail.isPrint = false;
                                    }
                                    else
                                    {
                                        Detail.isPrint = true;
                                    }
                                    Detail.PrintTag = "salememo";
                                    Detail.PrintName = salememoName;
                                    posPrinter.printDetails.Add(Detail);
                                }

                                Detail = new PosPrintDetail();
                                // The font size of the first cell in the first inner row is stored
                                // on the num entry, not on an entry of its own.
                                string fontSi = item.FirstChild.FirstChild.FirstChild.Attributes["style"].Value.ToString();
                                string[] fontArr = fontSi.Split(';');
                                for (int i = 0; i < fontArr.Length; i++)
                                {
                                    if (fontArr[i].IndexOf("font-size") != -1)
                                    {
                                        string size = fontArr[i].Split(':')[1];
                                        Detail.fontSize = GetFontSize(size);
                                    }
                                }

                                string numStyle = item.FirstChild.LastChild.FirstChild.Attributes["style"].Value.ToString();//数量格式
                                if (numStyle.IndexOf("display") != -1)
                                {
                                    Detail.isPrint = false;
                                }
                                else
                                {
                                    Detail.isPrint = true;
                                }
                                // The number of quantity decimals comes from the cell's
                                // formatstring through GetRound.
                                string numstr = item.FirstChild.LastChild.FirstChild.Attributes["formatstring"].Value.ToString();
                                Detail.round = GetRound(numstr);

                                Detail.PrintTag = "num";
                                posPrinter.printDetails.Add(Detail);
                                Detail = new PosPrintDetail();
                                string pzstyle = item.FirstChild.LastChild.FirstChild.NextSibling.Attributes["style"].Value.ToString();//单位
                                if (pzstyle.IndexOf("display") != -1)
                                {
                                    Detail.isPrint = false;
                                }
                                else
                                {
                                    Detail.isPrint = true;
                                }
                                Detail.PrintTag = "unit";
                                posPrinter.printDetails.Add(Detail);

                                Detail = new PosPrintDetail();
                                string pristyle = item.FirstChild.LastChild.FirstChild.NextSibling.NextSibling.Attributes["style"].Value.ToString();//单价
                                if (pristyle.IndexOf("display") != -1)
                                {
                                    Detail.isPrint = false;
                                }
                                else
                                {
                                    Detail.isPrint = true;
                                }
                                string pristr = item.FirstChild.LastChild.FirstChild.NextSibling.NextSibling.Attributes["formatstring"].Value.ToString();
                                Detail.round = GetRound(pristr);
                                Detail.PrintTag = "pri";
                                posPrinter.printDetails.Add(Detail);


                                Detail = new PosPrintDetail();
                                // The original price is read from the last cell of the last inner
                                // row, with its own visibility and rounding.
                                string orgpristyle = item.FirstChild.LastChild.LastChild.Attributes["style"].Value.ToString();//原价
                                if (orgpristyle.IndexOf("display") != -1)
                                {
                                    Detail.isPrint = false;
                                }
                                else
                                {
                                    Detail.isPrint = true;
                                }
                                string orgpristr = item.FirstChild.LastChild.LastChild.Attributes["formatstring"].Value.ToString();
                                Detail.round = GetRound(orgpristr);
                                Detail.PrintTag = "orgpri";
                                posPrinter.printDetails.Add(Detail);

                                break;
                            default:
                                break;
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrintCommon), ex);
            }
        }

        /// <summary>
        /// Fills detail from the cell at node.FirstChild.LastChild: the font-size in its style
        /// becomes the font label, and its text minus trailing ':' becomes PrintName. Then it sets
        /// the tag and appends the entry. isPrint is left as the caller set it.
        /// </summary>
        private void GetPosPrinter(string tag, XmlNode node, PosPrintDetail detail, ref PosPrinter posPrinter)
        {
            string bStyleStr = Utils.ToStringEx(node.FirstChild.LastChild.Attributes["style"].Value);
            string bName = Utils.ToStringEx(node.FirstChild.LastChild.InnerText).TrimEnd(':');
            string[] bStyleStrArr = bStyleStr.Split(';');
            for (int i = 0; i < bStyleStrArr.Length; i++)
            {
                if (bStyleStrArr[i].IndexOf("font-size") != -1)
                {
                    string size = bStyleStrArr[i].Split(':')[1];
                    detail.fontSize = GetFontSize(size);
                }
            }
            detail.PrintTag = tag;
            detail.PrintName = bName;
            posPrinter.printDetails.Add(detail);
        }

        /// <summary>
        /// Maps a fixed-point format string to a number of decimal places: "F0" gives 0, "F1" gives
        /// 1 and "F2" gives 2. Anything else, including null or "F3", falls back to 2.
        /// </summary>
        private int GetRound(string strRound)
        {
            int round = 0;
            switch (strRound)
            {
                case "F0":
                    round = 0;
                    break;
                case "F1":
                    round = 1;
                    break;
                case "F2":
                    round = 2;
                    break;
                default:
                    round = 2;
                    break;
            }
            return round;
        }
        /// <summary>
        /// Turns a template size word into the font label used by print entries. Only the exact
        /// words large, medium and small are matched; anything else, such as " large" with a
        /// leading space, gets the small label.
        /// </summary>
        private string GetFontSize(string size = "small")
        {
            string fontSize = "";
            switch (size)
            {
                case "large":
                    fontSize = "大号字体";
                    break;
                case "medium":
                    fontSize = "中号字体";
                    break;
                case "small":
                    fontSize = "小号字体";
                    break;
                default:
                    fontSize = "小号字体";
                    break;
            }
            return fontSize;
        }
        /// <summary>
        /// Returns the first entry with the given tag, or null when none matches.
        /// </summary>
        public PosPrintDetail GetPostPrintDetail(List<PosPrintDetail> printDetails, string printTag)
        {
            return printDetails.Where(o => o.PrintTag == printTag).FirstOrDefault();
        }
        /// <summary>
        /// Formats num with two decimals, then cuts them to n places only when they are ".00"; a
        /// value with a fraction keeps two decimals whatever n is. Traces: 2 gives "2" with n 0 and
        /// "2.0" with n 1; 1.5 gives "1.50" for any n; 0.5 gives "0.50"; 0 gives "0".
        /// </summary>
        public string CutQty(decimal num, int n)
        {
            string snum = Convert.ToString(num);
            string res = "";
            // Values that start with "0." use "0.00" so the leading zero stays; "#.00" would give
            // ".50" for 0.5.
            if (snum.StartsWith("0."))
            {
                res = num.ToString("0.00");
            }
            else
                res = num.ToString("#.00");
            // Zero needs its own case because "#" formats it as an empty string and "#.00" as
            // ".00".
            if (num == 0)
            {
                res = "0";
            }
            else
            {

                switch (n)
                {
                    case 0:
                        res = (res.EndsWith(".00")) ? num.ToString("#") : res;
                        break;
                    case 1:
                        res = (res.EndsWith(".00")) ? num.ToString("#.0") : res;
                        break;
                    case 2:
                        res = (res.EndsWith(".00")) ? num.ToString("#.00") : res;
                        break;
                    default:
                        res = (res.EndsWith(".00")) ? num.ToString("#.00") : res;
                        break;
                }
            }


            return res;
        }

        /// <summary>
        /// Rounds num to two decimals, cuts the text to n decimals by removing characters, then
        /// passes it to Print.GetPrintNum with m reduced by the same number of characters. E.g.
        /// 12.567 with n 1 and m 8: "12.57" becomes "12.5" and is passed with 7. Cutting drops
        /// digits without rounding, so the result is "12.5", not "12.6".
        /// </summary>
        public string CutQty(decimal num, int n, int m)
        {
            string snum = num.ToString("0.00");
            switch (n)
            {
                case 0:
                    snum = snum.Substring(0, snum.Length - 3);
                    snum = Print.GetPrintNum(snum, m - 3);
                    break;
                case 1:
                    snum = snum.Substring(0, snum.Length - 1);
                    snum = Print.GetPrintNum(snum, m - 1);
                    break;
                case 2:
                    snum = Print.GetPrintNum(snum, m);
                    break;
                default:
                    snum = Print.GetPrintNum(snum, m);
                    break;
            }

            return snum;


        }
        /// <summary>
        /// 获取打印长度
        /// </summary>
        /// <param name="tempType"></param>
        /// <param name="tempLen"></param>
        /// <returns></returns>
        public int GetPrintLen(string tempType, int tempLen)
        {
            // Caps tempLen at the characters per line for the paper width code: at most 32 for
            // "58", 40 for "76", 48 for "80" and 32 for any other code. Smaller values, including
            // zero or negatives, pass through unchanged; e.g. ("80", 60) gives 48.
            switch (tempType)
            {
                case "58":
                    if (tempLen > 32)
                    {
                        tempLen = 32;
                    }
                    break;
                case "76":
                    if (tempLen > 40)
                    {
                        tempLen = 40;
                    }
                    break;
                case "80":
                    if (tempLen > 48)
                    {
                        tempLen = 48;
                    }
                    break;
                default:
                    if (tempLen > 32)
                    {
                        tempLen = 32;
                    }
                    break;
            }
            return tempLen;
        }
        /// <summary>
        /// 将Bitmap文件转换为byte&#91;&#93;数组，以便打印图片
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static byte[] bmpToByte(Bitmap bmp)
        {
            // Splits the image into bands of 24 pixel rows. Height/24+1 adds a band even when
            // Height is a multiple of 24; e.g. Height 48 gives 3 bands, the last one blank.
            int line = bmp.Height / 24 + 1;
            int weight = bmp.Width;
            // One slot per piece: a leading command, then for each band a width header, one 3-byte
            // column per pixel column and a line break, plus a final line break. E.g. width 100
            // with 2 bands gives 2+4+200 = 206 slots.
            byte[][] data = new byte[2 + 2 * line + line * weight][];

            data[0] = new byte[] { 0x1b, 0x33, 0x00 };
            // The width goes into the header as low byte then high byte; e.g. 300 gives 44 and 1.
            byte[] nWidth = new byte[]{0x1b, 0x2a, 33,
				(byte)(weight%256), (byte)(weight/256)};

            for (int j = 0; j < line; j++)
            {
                // Band j uses slots j*(weight+2)+1 through (j+1)*(weight+2): header, then columns,
                // then line break, so bands follow each other with no gaps.
                data[j * (weight + 2) + 1] = nWidth;
                for (int i = 0; i < weight; i++)
                {
                    byte[] lineByte = new byte[3];
                    // Each column packs 24 vertical pixels into 3 bytes, with the top pixel in the
                    // high bit of the first byte; rows past the bottom of the image stay 0.
                    for (int n = 0; n < 24; n++)
                    {
                        if (j * 24 + n < bmp.Height)
                        {
                            Color p = bmp.GetPixel(i, j * 24 + n);
                            // Only the red channel is tested: a pixel prints as a dot when its red
                            // value is 0, whatever its green and blue.
                            if (p.R == 0)
                            {
                                lineByte[n / 8] += (byte)(0x80 >> (n % 8));
                            }
                        }
                    }
                    data[j * (weight + 2) + i + 2] = lineByte;
                }
                data[(j + 1) * (weight + 2)] = Cmd.CRLF;
            }
            // Goes in the last slot, index line*(weight+2)+1, which is the array's final index, so
            // every slot is filled.
            data[line * (weight + 2) + 1] = Cmd.CRLF;
            return byteMerger(data);
        }

        /// <summary>
        /// Joins the arrays in order: one pass adds up the lengths to size the result, and a second
        /// pass copies byte by byte. Every element must be non-null; bmpToByte assigns every index
        /// before calling it.
        /// </summary>
        public static byte[] byteMerger(byte[][] byteList)
        {

            int length = 0;
            for (int i = 0; i < byteList.Length; i++)
            {
                length += byteList[i].Length;
            }
            byte[] resultByte = new byte[length];
            int n = 0;
            for (int i = 0; i < byteList.Length; i++)
            {
                byte[] bytes = byteList[i];
                for (int j = 0; j < byteList[i].Length; j++)
                {
                    resultByte[n] = bytes[j];
                    n++;
                }
            }
            return resultByte;
        }
    }
}
