using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;

using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.POS.Device.ThreadPrint;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// The bill (结账单) and pre-bill (预打账单) layouts of bi_printinfo, held for the till: each
    /// layout's fields (its row, content and bottom nodes) keyed by print_no, and the options of
    /// the two layouts chosen in PrintSetup (BillOfAccountsName, PreplayTheBillName).
    /// A field switched on or off at the till is kept in the layout's settings file (Url) and
    /// wins over the layout's own display flag.
    /// </summary>
    public static class NewStaPrint
    {
        /// <summary>
        /// Key of the stored print_text; the same one the layout editor (FrmPosStyleSet) saves with.
        /// </summary>
        private const string PrintTextKey = "YOUR_ENCRYPTION_KEY";

        /// <summary>
        /// 结账单模板(print_no, 字段)
        /// </summary>
        public static Dictionary<string, List<NewPrintTmplate>> DicBillOfAccounts = new Dictionary<string, List<NewPrintTmplate>>();

        /// <summary>
        /// 预打账单模板(print_no, 字段)
        /// </summary>
        public static Dictionary<string, List<NewPrintTmplate>> DicPreplayTheBill = new Dictionary<string, List<NewPrintTmplate>>();

        /// <summary>
        /// 结账单选项
        /// </summary>
        public static PayPrintModel PayParam = new PayPrintModel();

        /// <summary>
        /// 预打账单选项
        /// </summary>
        public static PayPrintModel PrePayParam = new PayPrintModel();

        /// <summary>
        /// 结账单每行字符数
        /// </summary>
        public static int PayPrint_len = 32;

        /// <summary>
        /// 获取所有结账单、预打账单模板
        /// </summary>
        public static void GetAllPrintTmplate()
        {
            try
            {
                PayPrintModel payParam;
                PayPrintModel prePayParam;
                DicBillOfAccounts = GetPrintTmplate(((int)PrintType.PayPrint).ToString(), PosConfig.PosInstance.PrintSetup.BillOfAccountsName, out payParam);
                DicPreplayTheBill = GetPrintTmplate(((int)PrintType.PrePrint).ToString(), PosConfig.PosInstance.PrintSetup.PreplayTheBillName, out prePayParam);
                PayParam = payParam;
                PrePayParam = prePayParam;
                PayPrint_len = payParam.print_len > 0 ? payParam.print_len : 32;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(NewStaPrint), ex);
            }
        }

        /// <summary>
        /// Reads every layout of one print_style; selected is the print_no whose options go to
        /// param (an empty PayPrintModel when the till has none of that style chosen).
        /// </summary>
        private static Dictionary<string, List<NewPrintTmplate>> GetPrintTmplate(string print_style, string selected, out PayPrintModel param)
        {
            Dictionary<string, List<NewPrintTmplate>> dic = new Dictionary<string, List<NewPrintTmplate>>();
            param = new PayPrintModel();
            bi_printinfoParam condition = new bi_printinfoParam();
            condition.print_style = print_style;
            List<bi_printinfoParam> list = BizCookroomManage.SelectPrintStyle(condition);
            if (list == null)
            {
                return dic;
            }
            foreach (bi_printinfoParam info in list)
            {
                if (string.IsNullOrWhiteSpace(info.print_no) || dic.ContainsKey(info.print_no))
                {
                    continue;
                }
                string xml = Utils.ToStringEx(info.print_text);
                if (xml != "")
                {
                    xml = IOEDString.Out(xml, PrintTextKey);
                }
                dic.Add(info.print_no, ReadTmplate(xml, GetUrl(info.print_no)));
                if (info.print_no == selected)
                {
                    param = ToPayParam(info);
                }
            }
            return dic;
        }

        /// <summary>
        /// One NewPrintTmplate per node of the layout: Name is the node id without its "bottom-"
        /// prefix, PrintName the label without its colon, Type 1 for a detail column (content)
        /// and 2 for a line of its own (row, bottom).
        /// </summary>
        private static List<NewPrintTmplate> ReadTmplate(string xml, string url)
        {
            List<NewPrintTmplate> list = new List<NewPrintTmplate>();
            if (string.IsNullOrWhiteSpace(xml))
            {
                return list;
            }
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            Dictionary<string, string> settings = GetToConfigure(url);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element || node.Attributes["id"] == null)
                {
                    continue;
                }
                string name = node.Attributes["id"].Value;
                if (name.StartsWith("bottom-"))
                {
                    name = name.Substring("bottom-".Length);
                }
                XmlAttribute display = node.Attributes["display"];
                XmlNode span = node.FirstChild == null ? null : node.FirstChild.FirstChild;
                string style = (span == null || span.Attributes == null || span.Attributes["style"] == null) ? string.Empty : span.Attributes["style"].Value;
                NewPrintTmplate item = new NewPrintTmplate();
                item.Name = name;
                item.PrintName = span == null ? string.Empty : span.InnerText.Replace(":", "");
                item.Type = node.Name == "content" ? 1 : 2;
                item.IsPrint = display == null || display.Value != "none";
                item.Url = url;
                item.font = GetFont(style);
                bool isPrint;
                if (settings.ContainsKey(name) && bool.TryParse(settings[name], out isPrint))
                {
                    item.IsPrint = isPrint;
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// The span style carries "font-size:large|medium|small" and, from the layout editor,
        /// "font:name,size,style"; without the latter the sizes are 宋体 11, 10 and 9.
        /// </summary>
        private static Font GetFont(string style)
        {
            string size = string.Empty;
            foreach (string part in style.Split(';'))
            {
                string p = part.Trim();
                if (p.StartsWith("font:"))
                {
                    string[] arr = p.Substring("font:".Length).Split(',');
                    if (arr.Length == 3)
                    {
                        FontStyle fontStyle = arr[2] == "BoldItalic" ? FontStyle.Bold | FontStyle.Italic : (FontStyle)Enum.Parse(typeof(FontStyle), arr[2]);
                        return new Font(arr[0], Convert.ToSingle(arr[1]), fontStyle);
                    }
                }
                else if (p.StartsWith("font-size:"))
                {
                    size = p.Substring("font-size:".Length).Trim();
                }
            }
            switch (size)
            {
                case "large":
                    return new Font("宋体", 11);
                case "small":
                    return new Font("宋体", 9);
                default:
                    return new Font("宋体", 10);
            }
        }

        /// <summary>
        /// Options of a layout. A stored line length of 0 takes the width's default
        /// (58mm 32, 76mm 40, 80mm 42), as the layout editor shows it.
        /// </summary>
        private static PayPrintModel ToPayParam(bi_printinfoParam info)
        {
            PayPrintModel param = new PayPrintModel();
            param.softid = info.softid ?? 0;
            param.branch_jg = info.branch_jg;
            param.print_no = info.print_no;
            param.print_style = info.print_style;
            param.print_text = info.print_text;
            param.PaySize = Utils.ToIntEx(info.print_type);
            param.print_len = info.print_len ?? 0;
            if (param.print_len == 0)
            {
                param.print_len = param.PaySize == 80 ? 42 : (param.PaySize == 76 ? 40 : 32);
            }
            param.ItemGroup = info.ItemGroup;
            param.ItemNameNoLinefeed = info.ItemNameNoLineFeed;
            param.SomeColNameqty = info.SomeColNameQty;
            param.PrintRealDeskName = info.KCOrderPrintRealDrName;
            return param;
        }

        /// <summary>
        /// 模板字段开关的配置文件
        /// </summary>
        private static string GetUrl(string print_no)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sheetstyle", "pos_" + print_no + ".txt");
        }

        /// <summary>
        /// 保存数据到配置文件(键、值各占一行)
        /// </summary>
        public static void SaveToConfigure(string Url, string key, string value)
        {
            try
            {
                if (string.IsNullOrEmpty(Url) || string.IsNullOrEmpty(key))
                {
                    return;
                }
                string contens = string.Empty;
                Dictionary<string, string> SettingContents = GetToConfigure(Url);
                foreach (var item in SettingContents)
                {
                    if (item.Key == key)
                        contens += "\r\n" + item.Key + "\r\n" + value;
                    else
                        contens += "\r\n" + item.Key + "\r\n" + item.Value;
                }
                if (!SettingContents.ContainsKey(key))
                {
                    contens += "\r\n" + key + "\r\n" + value;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(Url));
                File.WriteAllText(Url, contens, Encoding.Default);
            }
            catch (Exception E)
            {
                Log.WriteLog(typeof(NewStaPrint), E);
            }
        }

        /// <summary>
        /// 获取配置文件数据
        /// </summary>
        private static Dictionary<string, string> GetToConfigure(string Url)
        {
            Dictionary<string, string> SettingContents = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(Url) || !File.Exists(Url))
            {
                return SettingContents;
            }
            string key = string.Empty;
            foreach (string strLine in File.ReadAllLines(Url, Encoding.Default))
            {
                if (string.IsNullOrEmpty(strLine))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(key))
                {
                    key = strLine;
                }
                else
                {
                    if (!SettingContents.ContainsKey(key))
                    {
                        SettingContents.Add(key, strLine);
                    }
                    key = string.Empty;
                }
            }
            return SettingContents;
        }
    }
}
