/*
 * Formats quantities for printed receipts, parses an XML print-style template into a list of
 * PosPrintDetail entries on a PosPrinter, and sends connect and close calls to one of three IP
 * printer drivers chosen by a model string. LoadStyle reads the root element's style attribute for
 * the paper width and template, then walks the root's row and ul children, turning each into one
 * or more named entries carrying visibility, a font-size label, rounding and line-feed settings.
 * GetPostPrintDetail finds an entry by name, and the CutQty overloads turn a decimal into text at
 * rounding level 0, 1 or 2, the same range LoadStyle stores in round. IsConn records the model in
 * static state that Close reads, so Close picks the driver chosen by the latest IsConn call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;
using MILELOR.Printer.Model;
using System.Xml;

namespace MILELOR.Printer.Device
{
    /// <summary>
    /// Stateless helpers apart from the two static fields below, which every caller in the process
    /// shares.
    /// </summary>
    public class PrintCommon
    {
        /// <summary>
        /// Set by every IsConn call and read by Close. Its starting value matches none of the three
        /// model strings, so a Close before any IsConn goes to the fallback driver.
        /// </summary>
        public static string printModel = "";
        /// <summary>
        /// Copied from the chosen driver's lasterror after each IsConn call. Close does not update
        /// it, so it keeps the text from the last connect attempt.
        /// </summary>
        public static string lasterror = "no error";
       
        /// <summary>
        /// 返回一个数量的字符串
        /// </summary>
        /// <param name="num">数量</param>
        /// <param name="n">舍入长度 0：整数 1：1位小数 2：2位小数</param>
        /// <returns></returns>
        public static string CutQty(decimal num, int n)
        {
            // "#.00" rounds to two decimals and drops a leading zero, so 3 gives "3.00", 2.999
            // gives "3.00" and 0.5 gives ".50". The ".00" tests below assume the current culture
            // uses a period as decimal separator.
            string ret = num.ToString("#.00");

            // Zero must return early, because "#.00" would give ".00" and "#" would give an empty
            // string for it.
            if (num == 0) { ret = "0"; return ret; }

            // Only values whose two-decimal form ends in ".00" are reformatted. Any other value
            // keeps its two decimals whatever n is, so 2.5 gives "2.50" for n = 0, 1 and 2.
            switch (n)
            {
                case 0://整数显示，舍去小数部分
                    {
                        // Whole values drop the decimals: 3 gives "3" and 2.999 gives "3". A
                        // nonzero value that rounds to zero, such as 0.001, passes the ".00" test
                        // and "#" then yields an empty string.
                        ret = ret.EndsWith(".00") ? num.ToString("#") : ret;
                        break;
                    }
                case 1://保留1位小数
                    // Whole values keep one zero decimal, so 3 gives "3.0". A value such as 0.001
                    // becomes ".0".
                    ret = ret.EndsWith(".00") ? num.ToString("#.0") : ret;
                    break;
                case 2://保留2位小数
                    // Reformatting with the same "#.00" pattern gives the same text, so for n = 2
                    // the result equals the first formatting.
                    ret = ret.EndsWith(".00") ? num.ToString("#.00") : ret;
                    break;
                // Any n outside 0 to 2 acts like 2, so 3 with n = 5 gives "3.00".
                default:
                    //保留2位小数
                    ret = ret.EndsWith(".00") ? num.ToString("#.00") : ret;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 返回一个数量的字符串,最总格式:右对齐，空格填充左侧。
        /// </summary>
        /// <param name="num">数量</param>
        /// <param name="n">舍入长度 0：整数 1：1位小数 2：2位小数</param>
        /// <param name="m">长度</param>
        /// <returns></returns>
        public static string CutQty(decimal num, int n, int m)
        {
            // "0.00" always ends in a period and two digits and keeps the leading zero, so 0.5
            // gives "0.50" and 12.347 gives "12.35". The substring cuts below depend on that fixed
            // three-character tail.
            string ret = num.ToString("0.00");

            switch (n)
            {
                case 0://整数显示，舍去小数部分
                    {
                        // Removing the last three characters drops the period and both decimals
                        // without further rounding: 12.35 gives "12", and 12.99 also gives "12".
                        // The width given to Print.GetPrintNum is reduced by the same three
                        // characters.
                        ret = ret.Substring(0, ret.Length - 3);
                        ret = Print.GetPrintNum(ret, m - 3);
                        break;
                    }
                case 1:
                    // Removing only the last digit truncates the already rounded text, so 12.37
                    // becomes "12.3" and not "12.4". The width is reduced by the one removed
                    // character.
                    ret = ret.Substring(0, ret.Length - 1);
                    ret = Print.GetPrintNum(ret, m - 1);
                    break;
                case 2:
                    // The two-decimal text goes to Print.GetPrintNum unchanged, with the full
                    // width m.
                    ret = Print.GetPrintNum(ret, m);
                    break;
                // Any n outside 0 to 1 behaves like 2 and keeps both decimals at width m.
                default:
                    ret = Print.GetPrintNum(ret, m);
                    break;
            }

            return ret;
        }


        /// <summary>
        /// 打印明细
        /// </summary>
        /// <param name="printDetails"></param>
        /// <param name="printName"></param>
        /// <returns></returns>
        public static PosPrintDetail GetPostPrintDetail(List<PosPrintDetail> printDetails, string printName)
        {
            // Returns the first entry whose PrintName matches exactly, or null when none does. A
            // ul node adds its four entries again each time it appears, so with duplicates only
            // the earliest in list order is found. A null list makes the LINQ call throw.
            return printDetails.Where(o => o.PrintName == printName).FirstOrDefault();
        }


        /// <summary>
        /// 加载打印样式
        /// </summary>
        /// <param name="xmlstr"></param>
        public static void LoadStyle(string xmlstr, ref PosPrinter posPrinter)
        {
            // Every failure inside, whether malformed XML, a missing attribute or a missing child
            // node, is caught below and only logged. Entries added before the failure stay in the
            // list and later nodes are not read.
            try
            {
                // The list is replaced before parsing, so a failed load leaves the printer with an
                // empty or partial list and not the previous style.
                posPrinter.printDetails = new List<PosPrintDetail>();
                // Reused for every entry built below. Each entry added to the list must be a new
                // object, or later settings would overwrite one already stored.
                PosPrintDetail printDetail = null;

                XmlDocument doc = new XmlDocument();

                // LoadXml throws on malformed or empty text. That exception ends up in the catch
                // below with the list still empty.
                doc.LoadXml(xmlstr);

                // A new XmlDocument is never null, so only the InnerXml test can skip parsing.
                if (doc != null && doc.InnerXml != "")
                {
                    XmlElement root = doc.DocumentElement;

                    // The root must have a style attribute. If it is missing, reading Value throws
                    // before UtilityHandler.ToStringEx runs and the whole load stops. The text is
                    // split on ';' into "name:value" parts, such as "width:80;temp:2".
                    string[] styleList = UtilityHandler.ToStringEx(root.Attributes["style"].Value).Split(';');

                    if (styleList != null)
                    {
                        // Parts are read in order, so when several match the same key the last one
                        // wins.
                        for (int i = 0; i < styleList.Length; i++)
                        {
                            // IndexOf is a substring test, so any part containing "width" matches.
                            // The text after the first ':' goes to UtilityHandler.ToIntEx with any
                            // spaces kept, and a matching part without ':' throws and stops the
                            // load.
                            if (styleList[i].IndexOf("width") != -1)
                                posPrinter.printSize = UtilityHandler.ToIntEx(styleList[i].Split(':')[1]);
                            // For "temp:2" printTemp becomes "2". Text after a second ':' is
                            // dropped because only element 1 of the split is kept.
                            if (styleList[i].IndexOf("temp") != -1)
                                posPrinter.printTemp = styleList[i].Split(':')[1];
                        }
                    }


                    // Children are read in document order, and entries are appended in that order.
                    XmlNodeList nodeList = root.ChildNodes;

                    foreach (XmlNode node in nodeList)
                    {
                        // A fresh entry is made for every child, but only row and ul children add
                        // anything. Other nodes, such as comments, are skipped and their entry is
                        // discarded.
                        printDetail = new PosPrintDetail();

                        string name = node.Name;

                        // A row turns into one entry, or two for "sale-dish" and "bottom-total",
                        // named after its id. Some ids are renamed on the way: "sale-dish" becomes
                        // "sale" and "dish", "bottom-total" becomes "totalNum" and "totalPri", and
                        // "bottom-time" becomes "date".
                        if (name == "row")
                        {
                            // Every row needs an id attribute. Without one this throws and stops
                            // the load.
                            string id = node.Attributes["id"].Value.ToString();

                            // Only the presence of a display attribute counts here. Its value is
                            // never read, so display="" also hides the row.
                            XmlAttribute attribute = node.Attributes["display"];

                            if (attribute != null)//打印项
                            {
                                // Hidden rows store only the name and visibility, plus fixed
                                // rounding for the totals. Their font size is never read from the
                                // markup.
                                printDetail.isPrint = false;
                                switch (id)
                                {
                                    case "title":
                                        printDetail.PrintName = id;
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    case "brandNum":
                                        printDetail.PrintName = id;
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    case "sheet":
                                        printDetail.PrintName = "sheet";
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    case "flow":
                                        printDetail.PrintName = "flow";
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    case "peopleNum":
                                        printDetail.PrintName = id;
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    // A hidden "sale-dish" row yields "sale" with isPrint false
                                    // and a second "dish" entry whose isPrint is never set, so it
                                    // keeps the PosPrintDetail default.
                                    case "sale-dish":
                                        printDetail.PrintName = "sale";
                                        posPrinter.printDetails.Add(printDetail);

                                        printDetail = new PosPrintDetail();
                                        printDetail.PrintName = "dish";
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    case "memo":
                                        printDetail.PrintName = id;
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    case "operdate":
                                        printDetail.PrintName = id;
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    case "ordermark":
                                        printDetail.PrintName = id;
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    // Hidden totals get fixed rounding, 0 decimals for "totalNum"
                                    // and 2 for "totalPri". As with "dish", the second entry's
                                    // isPrint keeps its default.
                                    case "bottom-total":
                                        printDetail.PrintName = "totalNum";
                                        printDetail.round = 0;
                                        posPrinter.printDetails.Add(printDetail);

                                        printDetail = new PosPrintDetail();
                                        printDetail.PrintName = "totalPri";
                                        printDetail.round = 2;
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    // The "bottom-time" id is stored under the name "date", in
                                    // both the hidden and the visible branch.
                                    case "bottom-time":
                                        printDetail.PrintName = "date";
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    case "separateTop":
                                        printDetail.PrintName = id;
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                    case "separateEnd":
                                        printDetail.PrintName = id;
                                        posPrinter.printDetails.Add(printDetail);
                                        break;
                                }

                            }
                            else
                            {
                                // Without a display attribute on the row, every entry from it
                                // starts visible. Only "sale-dish" and "bottom-total" can hide a
                                // part again, from their own style text.
                                printDetail.isPrint = true;
                                switch (id)
                                {
                                    case "title":
                                        {
                                            // The style comes from the last child of the row's
                                            // first child, and that element must have a style
                                            // attribute. If a node or the attribute is missing,
                                            // this throws and stops the load.
                                            String title = node.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                            String[] title1 = title.Split(';');
                                            for (var i = 0; i < title1.Length; i++)
                                            {
                                                // IndexOf is a substring test, so any part that
                                                // contains "font-size" is used. If none matches,
                                                // fontSize keeps its default.
                                                if (title1[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title1[i].Split(':')[1];
                                                    // The value after ':' is compared exactly, so
                                                    // "font-size: large" with a space or "Large" falls
                                                    // to the default case and becomes the small-font
                                                    // label.
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        // Any value other than large, medium or small maps
                                                        // to the small-font label.
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }
                                            // "title" keeps its id as its name. Title, brandNum,
                                            // sheet, flow, peopleNum, memo, operdate and ordermark
                                            // all read their font size from the same node path.
                                            printDetail.PrintName = id;
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    case "brandNum":
                                        {
                                            // Same as "title": the font size comes from the last
                                            // child of the row's first child.
                                            String title = node.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                            String[] title1 = title.Split(';');
                                            for (var i = 0; i < title1.Length; i++)
                                            {
                                                if (title1[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title1[i].Split(':')[1];
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }
                                            printDetail.PrintName = id;
                                            posPrinter.printDetails.Add(printDetail);

                                            break;
                                        }
                                    case "sheet":
                                        {
                                            // Same node path and font mapping as "title", stored
                                            // under "sheet".
                                            String title = node.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                            String[] title1 = title.Split(';');
                                            for (var i = 0; i < title1.Length; i++)
                                            {
                                                if (title1[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title1[i].Split(':')[1];
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }

                                            printDetail.PrintName = id;
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    case "flow":
                                        {
                                            // Same node path and font mapping as "title", stored
                                            // under "flow".
                                            String title = node.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                            String[] title1 = title.Split(';');
                                            for (var i = 0; i < title1.Length; i++)
                                            {
                                                if (title1[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title1[i].Split(':')[1];
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }

                                            printDetail.PrintName = id;
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    case "peopleNum":
                                        {
                                            // Same node path and font mapping as "title", stored
                                            // under "peopleNum".
                                            String title = node.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                            String[] title1 = title.Split(';');
                                            for (var i = 0; i < title1.Length; i++)
                                            {
                                                if (title1[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title1[i].Split(':')[1];
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }


                                            printDetail.PrintName = id;
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    case "sale-dish":
                                        {
                                            // For "sale-dish" the "sale" part reads the first
                                            // child of the row's first child, not its last child
                                            // as the simpler rows do.
                                            String title = node.FirstChild.FirstChild.Attributes["style"].Value.ToString();
                                            // Any "display" text in the part's style hides it,
                                            // whatever its value. This overrides the row-level
                                            // isPrint = true set above.
                                            if (title.IndexOf("display") != -1)
                                            {
                                                printDetail.isPrint = false;
                                            }
                                            else
                                            {
                                                printDetail.isPrint = true;
                                            }
                                            // The same style text used for visibility is also
                                            // searched for the font size.
                                            String[] title1 = title.Split(';');
                                            for (var i = 0; i < title1.Length; i++)
                                            {
                                                if (title1[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title1[i].Split(':')[1];
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }
                                            // The "sale" entry must be added before printDetail is
                                            // replaced on the next step.
                                            printDetail.PrintName = "sale";
                                            posPrinter.printDetails.Add(printDetail);

                                            // "dish" gets its own object, so its settings do not
                                            // change the "sale" entry already in the list.
                                            printDetail = new PosPrintDetail();
                                            // The "dish" part reads the first child of the row's
                                            // last child. With a single child under the row, this
                                            // is the same node "sale" read from.
                                            String title11 = node.LastChild.FirstChild.Attributes["style"].Value.ToString();
                                            if (title11.IndexOf("display") != -1)
                                            {
                                                printDetail.isPrint = false;
                                            }
                                            else
                                            {
                                                printDetail.isPrint = true;
                                            }
                                            String[] title12 = title11.Split(';');
                                            for (var i = 0; i < title12.Length; i++)
                                            {
                                                if (title12[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title12[i].Split(':')[1];
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }
                                            // "sale" and "dish" are always added in that order,
                                            // next to each other in the list.
                                            printDetail.PrintName = "dish";
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    case "memo":
                                        {
                                            // Same node path and font mapping as "title", stored
                                            // under "memo".
                                            String title = node.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                            String[] title1 = title.Split(';');
                                            for (var i = 0; i < title1.Length; i++)
                                            {
                                                if (title1[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title1[i].Split(':')[1];
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }
                                            printDetail.PrintName = id;
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    case "operdate":
                                        {
                                            // Same node path and font mapping as "title", stored
                                            // under "operdate".
                                            String title = node.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                            String[] title1 = title.Split(';');
                                            for (var i = 0; i < title1.Length; i++)
                                            {
                                                if (title1[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title1[i].Split(':')[1];
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }
                                            printDetail.PrintName = id;
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    case "ordermark":
                                        {
                                            // Same node path and font mapping as "title", stored
                                            // under "ordermark".
                                            String title = node.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                            String[] title1 = title.Split(';');
                                            for (var i = 0; i < title1.Length; i++)
                                            {
                                                if (title1[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title1[i].Split(':')[1];
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }
                                            printDetail.PrintName = id;
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    case "bottom-total":
                                        {
                                            // The quantity total comes from the second child of
                                            // the row's first child. The first child therefore
                                            // needs at least two children, or NextSibling is null
                                            // and this throws.
                                            String title = node.FirstChild.FirstChild.NextSibling.Attributes["style"].Value.ToString();
                                            String[] title1 = title.Split(';');
                                            for (var i = 0; i < title1.Length; i++)
                                            {
                                                if (title1[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title1[i].Split(':')[1];
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }

                                            // The "display" test comes after the font loop, but
                                            // both only set separate fields, so their order does
                                            // not matter.
                                            if (title.IndexOf("display") != -1)
                                            {
                                                printDetail.isPrint = false;
                                            }
                                            else
                                            {
                                                printDetail.isPrint = true;
                                            }




                                            // This element must carry a formatstring attribute.
                                            // Without one this throws and the load stops.
                                            String formatstring = node.FirstChild.FirstChild.NextSibling.Attributes["formatstring"].Value.ToString();

                                            // Only "F0", "F1" and "F2" are recognised, and they
                                            // map to round 0, 1 and 2. A lowercase "f1" or "N2"
                                            // falls to the default.
                                            switch (formatstring)
                                            {
                                                case "F0":
                                                    {
                                                        printDetail.round = 0;
                                                        break;
                                                    }
                                                case "F1":
                                                    {
                                                        printDetail.round = 1;
                                                        break;
                                                    }
                                                case "F2":
                                                    {
                                                        printDetail.round = 2;
                                                        break;
                                                    }
                                                // An unrecognised format gives the quantity total
                                                // whole-number rounding.
                                                default:
                                                    {
                                                        printDetail.round = 0;
                                                        break;
                                                    }
                                            }


                                            // "totalNum" is added before its object is replaced,
                                            // so a failure while reading the price part below
                                            // still leaves it in the list.
                                            printDetail.PrintName = "totalNum";
                                            posPrinter.printDetails.Add(printDetail);
                                            // "totalPri" gets a new object so that its font,
                                            // visibility and rounding stay apart from "totalNum".
                                            printDetail = new PosPrintDetail();
                                            // The price total reads the last child of the row's
                                            // first child. With exactly two children this is the
                                            // same NextSibling node "totalNum" read from.
                                            String title5 = node.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                            String[] title3 = title5.Split(';');
                                            for (var i = 0; i < title3.Length; i++)
                                            {
                                                if (title3[i].IndexOf("font-size") != -1)
                                                {
                                                    string title4 = title3[i].Split(':')[1];
                                                    switch (title4)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }
                                            // Visibility for the price part comes only from its
                                            // own style text, just as for the quantity part.
                                            if (title5.IndexOf("display") != -1)
                                            {
                                                printDetail.isPrint = false;
                                            }
                                            else
                                            {
                                                printDetail.isPrint = true;
                                            }

                                            // This element also needs a formatstring attribute, or
                                            // the load stops after "totalNum" has already been
                                            // added.
                                            String formatstring1 = node.FirstChild.LastChild.Attributes["formatstring"].Value.ToString();

                                            switch (formatstring1)
                                            {
                                                case "F0":
                                                    {
                                                        printDetail.round = 0;
                                                        break;
                                                    }
                                                case "F1":
                                                    {
                                                        printDetail.round = 1;
                                                        break;
                                                    }
                                                case "F2":
                                                    {
                                                        printDetail.round = 2;
                                                        break;
                                                    }
                                                // An unrecognised format gives the price total two
                                                // decimals, while the quantity total above defaults
                                                // to whole numbers.
                                                default:
                                                    {
                                                        printDetail.round = 2;
                                                        break;
                                                    }
                                            }


                                            // Whenever both parts parse, "totalNum" and "totalPri"
                                            // are stored next to each other in that order.
                                            printDetail.PrintName = "totalPri";
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    case "bottom-time":
                                        {
                                            // Reads the same node path as "title", but the entry
                                            // is named "date".
                                            String title = node.FirstChild.LastChild.Attributes["style"].Value.ToString();
                                            String[] title1 = title.Split(';');
                                            for (var i = 0; i < title1.Length; i++)
                                            {
                                                if (title1[i].IndexOf("font-size") != -1)
                                                {
                                                    string title2 = title1[i].Split(':')[1];
                                                    switch (title2)
                                                    {
                                                        case "large":
                                                            {
                                                                printDetail.fontSize = "大号字体";
                                                                break;
                                                            }
                                                        case "medium":
                                                            {
                                                                printDetail.fontSize = "中号字体";
                                                                break;
                                                            }
                                                        case "small":
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                        default:
                                                            {
                                                                printDetail.fontSize = "小号字体";
                                                                break;
                                                            }
                                                    }
                                                }
                                            }
                                            // Stored under "date", so GetPostPrintDetail must look
                                            // it up by that name, not by "bottom-time".
                                            printDetail.PrintName = "date";
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    case "separateTop":
                                        {
                                            // Separator rows read no style and always use the
                                            // small-font label.
                                            printDetail.fontSize = "小号字体";
                                            printDetail.PrintName = id;
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    case "separateEnd":
                                        {
                                            // Same fixed small font as "separateTop". Only the
                                            // name differs.
                                            printDetail.fontSize = "小号字体";
                                            printDetail.PrintName = id;
                                            posPrinter.printDetails.Add(printDetail);
                                            break;
                                        }
                                    // Visible rows with any other id add no entry.
                                    default:
                                        break;
                                }
                            }

                        }
                        else if (name == "ul")
                        {
                            // A ul node gives four entries in order: "taste", "num", "unit" and
                            // "pri". The line-feed setting comes from the last child of the first
                            // grandchild of the ul, and the markup must have that depth or this
                            // throws.
                            String title = node.FirstChild.FirstChild.LastChild.Attributes["style"].Value.ToString();

                            String[] title1 = title.Split(';');

                            for (var i = 0; i < title1.Length; i++)
                            {
                                // Substring test on each ';' part. If no part contains
                                // "line-feed", lineFeed keeps its default.
                                if (title1[i].IndexOf("line-feed") != -1)
                                {
                                    string title2 = title1[i].Split(':')[1];
                                    // Only the exact text "1" turns line feed on. "0", " 1" with a
                                    // space, or any other value turns it off.
                                    switch (title2)
                                    {
                                        case "1":
                                            {
                                                printDetail.lineFeed = true;
                                                break;
                                            }
                                        case "0":
                                            {
                                                printDetail.lineFeed = false;
                                                break;
                                            }
                                        // Any value other than "1" or "0" gives false, just as "0"
                                        // does.
                                        default:
                                            {
                                                printDetail.lineFeed = false;
                                                break;
                                            }
                                    }
                                }
                            }


                            // "taste" sets only its name and line feed. Its isPrint and fontSize
                            // are never set here, so both keep their defaults.
                            printDetail.PrintName = "taste";
                            posPrinter.printDetails.Add(printDetail);

                            // Each of the remaining three ul parts gets its own object, so changes
                            // to one do not reach entries already in the list.
                            printDetail = new PosPrintDetail();


                            // The font size for "num" comes from the first child of the first
                            // grandchild, a different node from the one its visibility and
                            // rounding are read from below.
                            String title11 = node.FirstChild.FirstChild.FirstChild.Attributes["style"].Value.ToString();
                            String[] title12 = title11.Split(';');
                            for (var i = 0; i < title12.Length; i++)
                            {
                                if (title12[i].IndexOf("font-size") != -1)
                                {
                                    string title2 = title12[i].Split(':')[1];
                                    switch (title2)
                                    {
                                        case "large":
                                            {
                                                printDetail.fontSize = "大号字体";
                                                break;
                                            }
                                        case "medium":
                                            {
                                                printDetail.fontSize = "中号字体";
                                                break;
                                            }
                                        case "small":
                                            {
                                                printDetail.fontSize = "小号字体";
                                                break;
                                            }
                                        default:
                                            {
                                                printDetail.fontSize = "小号字体";
                                                break;
                                            }
                                    }
                                }
                            }

                            // Visibility and rounding for "num" come from the first child of the
                            // last child of the ul's first child.
                            String title31 = node.FirstChild.LastChild.FirstChild.Attributes["style"].Value.ToString();

                            // Any "display" text in that style hides the quantity, whatever its
                            // value.
                            if (title31.IndexOf("display") != -1)
                            {
                                printDetail.isPrint = false;
                            }
                            else
                            {
                                printDetail.isPrint = true;
                            }


                            // That same element must carry a formatstring attribute, or this
                            // throws after "taste" has already been added.
                            String formatstring = node.FirstChild.LastChild.FirstChild.Attributes["formatstring"].Value.ToString();

                            switch (formatstring)
                            {
                                case "F0":
                                    {
                                        printDetail.round = 0;
                                        break;
                                    }
                                case "F1":
                                    {
                                        printDetail.round = 1;
                                        break;
                                    }
                                case "F2":
                                    {
                                        printDetail.round = 2;
                                        break;
                                    }
                                // An unrecognised format gives the quantity whole-number rounding,
                                // as for "totalNum".
                                default:
                                    {
                                        printDetail.round = 0;
                                        break;
                                    }
                            }


                            // "num" is added before printDetail is replaced, so it stays in the
                            // list if the unit or price parts fail.
                            printDetail.PrintName = "num";
                            posPrinter.printDetails.Add(printDetail);


                            // "unit" gets only a name and visibility. It has no font or rounding
                            // of its own here.
                            printDetail = new PosPrintDetail();
                            // Reads the sibling after the node "num" used. Without that sibling,
                            // NextSibling is null and this throws.
                            String title21 = node.FirstChild.LastChild.FirstChild.NextSibling.Attributes["style"].Value.ToString();

                            if (title21.IndexOf("display") != -1)
                            {
                                printDetail.isPrint = false;
                            }
                            else
                            {
                                printDetail.isPrint = true;
                            }

                            // The unit entry is stored as "unit". Its fontSize and round keep
                            // their defaults.
                            printDetail.PrintName = "unit";
                            posPrinter.printDetails.Add(printDetail);
                            // A fresh object for "pri", so its settings do not overwrite "unit".
                            printDetail = new PosPrintDetail();

                            // The price reads the last child of the same parent that "num" and
                            // "unit" read from. With two children this is the same node as "unit".
                            String title3 = node.FirstChild.LastChild.LastChild.Attributes["style"].Value.ToString();

                            if (title3.IndexOf("display") != -1)
                            {
                                printDetail.isPrint = false;
                            }
                            else
                            {
                                printDetail.isPrint = true;
                            }


                            // The formatstring variable is reused here. The price element must
                            // also carry that attribute, or the load stops with three ul entries
                            // already added.
                            formatstring = node.FirstChild.LastChild.LastChild.Attributes["formatstring"].Value.ToString();

                            switch (formatstring)
                            {
                                case "F0":
                                    {
                                        printDetail.round = 0;
                                        break;
                                    }
                                case "F1":
                                    {
                                        printDetail.round = 1;
                                        break;
                                    }
                                case "F2":
                                    {
                                        printDetail.round = 2;
                                        break;
                                    }
                                // An unrecognised format gives the price two decimals, as for
                                // "totalPri".
                                default:
                                    {
                                        printDetail.round = 2;
                                        break;
                                    }
                            }

                            // "pri" has visibility and rounding but no font size, because none is
                            // read for it.
                            printDetail.PrintName = "pri";
                            posPrinter.printDetails.Add(printDetail);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so callers cannot tell a failed load from a
                // successful one except by what is in printDetails.
                MILELOR.Utility.Log.WriteLog(typeof(PrintCommon), ex);
            }
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <returns></returns>
        public static bool IsConn(string sIP, string sPrintModel = "")
        {
            // Stays false only if no branch runs, but the final else means one driver call always
            // happens.
            bool isSucc = false;
            // Stored before connecting, so Close uses this model even if the connect fails. A
            // later IsConn call with a different model changes which driver Close reaches.
            printModel = sPrintModel;

            // Models are matched by exact string equality, so any spacing or case difference falls
            // through to the fallback driver.
            if (sPrintModel == "智百威 ZBW325-L")
            {
                isSucc = IpBWPrinter.IsConn(sIP);
                // The driver's lasterror is copied after every attempt, so PrintCommon.lasterror
                // always reflects the last IsConn, successful or not.
                PrintCommon.lasterror = IpBWPrinter.lasterror;
            }
            else if (sPrintModel == "北洋 BTP-M388")
            {
                // The second recognised model string routes to IpBYPrinter.
                isSucc = IpBYPrinter.IsConn(sIP);
                PrintCommon.lasterror = IpBYPrinter.lasterror;
            }
            else if (sPrintModel == "芯烨 XP-N160II")
            {
                // The third recognised model string routes to IpXyPrinter.
                isSucc = IpXyPrinter.IsConn(sIP);
                PrintCommon.lasterror = IpXyPrinter.lasterror;
            }
            else
            {
                // An empty or unrecognised model, including the empty default of sPrintModel, uses
                // IpBWPrinter, the same driver as the first model string.
                isSucc = IpBWPrinter.IsConn(sIP);
                PrintCommon.lasterror = IpBWPrinter.lasterror;
            }

            // Returns whatever the chosen driver's IsConn reported.
            return isSucc;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public static void Close()
        {
            // Uses the model saved by the last IsConn call, with the same exact matching and the
            // same IpBWPrinter fallback, so Close reaches the driver that IsConn chose.
            if (printModel == "智百威 ZBW325-L")
                IpBWPrinter.Close();
            else if (printModel == "北洋 BTP-M388")
                IpBYPrinter.Close();
            else if (printModel == "芯烨 XP-N160II")
                IpXyPrinter.Close();
            else
                IpBWPrinter.Close();
        }


    }

}
