/*
 * Turns sale lines received as JSON into barcode label print jobs. PrintTest and both Print
 * overloads hand the parsed data to PrintSaleBarcode. NewPrint and NewPrint1 first pass the
 * details through PrintSaleBarcode.GetPrintPosDetails with the isSameAdd flag. They then flatten
 * the result with GetDGData into a DataTable, joining item memo fields fetched through the shared
 * bizItemInfo. NewPrintPrintData reads the chosen template, wraps the table in an XML print
 * command whose field names come from GetNewPrintKeyValue, percent-encodes it, posts it to a print
 * service on the loopback address and turns its JSON reply into a Result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Device;
using MILELOR.Tools.Model;
using pos_detail = MILELOR.Cloud.POS.Model.pos_detail;
using pos_master = MILELOR.Cloud.POS.Model.pos_master;
using pos_detailtaste = MILELOR.Cloud.POS.Model.pos_detailtaste;
using MILELOR.Utility;

namespace MILELOR.Tools
{
    public class PrintBarcode
    {
        /// <summary>
        /// One BizItemInfo instance, created with the type, serves the item lookups of every static
        /// method here.
        /// </summary>
        static BizItemInfo bizItemInfo = new BizItemInfo();

        /// <summary>
        /// Delegates to PrintSaleBarcode.PrintTest with the same arguments; no JSON parsing or item
        /// lookup happens on this path.
        /// </summary>
        public static void PrintTest(string sMoldName, string sPrintName, string sPrintDivType, string posTrade)
        {
            PrintSaleBarcode biz = new PrintSaleBarcode();
            biz.PrintTest(sMoldName, sPrintName, sPrintDivType, posTrade);
        }

        /// <summary>
        /// 新打印(sdetails 是json 格式的 List<pos_detail>, stastes 是json 格式的List<pos_detailtaste>)
        /// </summary>
        /// <param name="sdetails"></param>
        /// <param name="stastes"></param>
        /// <param name="modelName"></param>
        /// <param name="port"></param>
        /// <param name="printName"></param>
        /// <param name="errMsg"></param>
        /// <param name="isSameAdd">是否合并添加的单价</param>
        /// <param name="IsPrintJaiJia">是否打印加价</param>
        /// <returns></returns>
        public static bool NewPrint1(string modelName, string port, string printName,
            string sdetails, string stastes, ref string errMsg, bool isSameAdd, bool IsPrintJaiJia = true)
        {
            // The detail and taste JSON are parsed here, and the resulting lists flow unchanged
            // into GetPrintPosDetails and GetDGData.
            List<pos_detail> details = MILELOR.Utility.JsonHelp.ToObject<List<pos_detail>>(sdetails);
            List<pos_detailtaste> tastes = MILELOR.Utility.JsonHelp.ToObject<List<pos_detailtaste>>(stastes);
            PrintSaleBarcode biz = new PrintSaleBarcode();
            List<pos_detail> newDetails = biz.GetPrintPosDetails(details, isSameAdd);
            DataTable dt = new DataTable();
            // The string third argument selects the GetDGData overload that fills rows; the
            // overload whose third parameter is a bool only declares columns. An empty desk number
            // is passed because this path has no master, so the 餐牌号 field prints blank on every
            // label.
            dt = PrintBarcode.GetDGData(newDetails, tastes, "", IsPrintJaiJia);
            // The Result from the print service is copied into errMsg and the return value.
            MILELOR.Tools.Model.Result ret = NewPrintPrintData(dt, modelName, port, printName);
            errMsg = ret.errMsg;
            return ret.bResult;
        }

        /// <summary>
        /// 打印  
        /// </summary>
        /// <param name="sMoldName"></param>
        /// <param name="sPrintName"></param>
        /// <param name="sPrintDivType"></param>
        /// <param name="sdetails">是json 格式的</param>
        /// <param name="stastes">是json 格式的</param>
        /// <param name="errMsg"></param>
        /// <param name="isSameAdd"></param>
        /// <returns></returns>
        public static bool Print(string sMoldName, string sPrintName, string sPrintDivType,
            string sdetails, string stastes, ref string errMsg, bool isSameAdd, bool IsPrintJaiJia = true)
        {
            List<pos_detail> details = MILELOR.Utility.JsonHelp.ToObject<List<pos_detail>>(sdetails);
            List<pos_detailtaste> tastes = MILELOR.Utility.JsonHelp.ToObject<List<pos_detailtaste>>(stastes);
            PrintSaleBarcode biz = new PrintSaleBarcode();
            List<bi_item> item = new List<bi_item>();
            // Distinct item ids allow a single lookup for all lines. When details is null the id
            // list is null, the lookup is skipped and item stays empty.
            List<int?> itemIds = details?.Select(p => p.item_id).Distinct().ToList();
            if (itemIds?.Count > 0)
            {
                // The softid of the first detail scopes the lookup, so lines carrying another
                // softid are still looked up under the first one's.
                item = bizItemInfo.GetItemLst(details.FirstOrDefault().softid.ToIntEx(), itemIds);
            }
            // Unlike NewPrint, this passes the raw details and the fetched item list, with
            // isSameAdd, to PrintSaleBarcode.Print, leaving any merging and formatting to it.
            var ret = biz.Print(sMoldName, sPrintName, sPrintDivType, item, details, tastes, isSameAdd, IsPrintJaiJia);
            errMsg = ret.errMsg;
            return ret.bResult;
        }

        /// <summary>
        /// 打印  
        /// </summary>
        /// <param name="sMoldName"></param>
        /// <param name="sPrintName"></param>
        /// <param name="sPrintDivType"></param>
        /// <param name="sdetails">是json 格式的</param>
        /// <param name="stastes">是json 格式的</param>
        /// <param name="errMsg"></param>
        /// <param name="isSameAdd"></param>
        /// <param name="isPrintZCItem"></param>
        /// <returns></returns>
        public static bool Print(string sMoldName, string sPrintName, string sPrintDivType, string smaster,
            string sdetails, string stastes, ref string errMsg, bool isOrgPricePrint, bool isSameAdd, bool IsPrintJaiJia = true, bool isPrintZCItem = false)
        {
            // This overload also parses the master record and passes it, with isOrgPricePrint, to
            // PrintSaleBarcode.Print. No item lookup is done here.
            pos_master master = MILELOR.Utility.JsonHelp.ToObject<pos_master>(smaster);
            List<pos_detail> details = MILELOR.Utility.JsonHelp.ToObject<List<pos_detail>>(sdetails);
            List<pos_detailtaste> tastes = MILELOR.Utility.JsonHelp.ToObject<List<pos_detailtaste>>(stastes);
            PrintSaleBarcode biz = new PrintSaleBarcode();
            var ret = biz.Print(sMoldName, sPrintName, sPrintDivType, master, details, tastes, isOrgPricePrint, isSameAdd, IsPrintJaiJia);
            errMsg = ret.errMsg;
            return ret.bResult;
        }

        /// <summary>
        /// 新打印方法(打印商品条码)
        /// </summary>
        /// <param name="sdetails">pos_detail 格式json</param>
        /// <param name="stastes">pos_detailtaste 格式json</param>
        /// <param name="modelName">打印模板</param>
        /// <param name="port">打印端口</param>
        /// <param name="printName">打印机</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool NewPrint(string smaster, string sdetails, string stastes,
            string modelName, string port, string printName, ref string errMsg, bool isSameAdd = false
            , bool IsPrintJaiJia = false, bool isPrintZCItem = false)
        {
            // The master is used only for its desk_no. A master JSON that parses to null fails at
            // master.desk_no below, before anything is printed, and the exception is not caught in
            // this method.
            pos_master master = MILELOR.Utility.JsonHelp.ToObject<pos_master>(smaster);
            List<pos_detail> details = MILELOR.Utility.JsonHelp.ToObject<List<pos_detail>>(sdetails);
            List<pos_detailtaste> tastes = MILELOR.Utility.JsonHelp.ToObject<List<pos_detailtaste>>(stastes);

            PrintSaleBarcode biz = new PrintSaleBarcode();
            List<pos_detail> newDetails = biz.GetPrintPosDetails(details, isSameAdd);
            DataTable dt = new DataTable();
            // Unlike NewPrint1, the desk number comes from the master, so the 餐牌号 field is filled
            // on every label.
            dt = PrintBarcode.GetDGData(newDetails, tastes, master.desk_no, IsPrintJaiJia);
            MILELOR.Tools.Model.Result ret = NewPrintPrintData(dt, modelName, port, printName);
            errMsg = ret.errMsg;
            return ret.bResult;
        }

        /// <summary>
        /// 重建打印差异性母体(商品打印)
        /// </summary>
        /// <returns></returns>
        private static DataTable GetDGData(List<pos_detail> details, List<pos_detailtaste> tastes, bool IsPrintJaiJia = true)
        {
            DataTable dt = new DataTable();
            try
            {
                dt.Columns.Add("order_num");
                dt.Columns.Add("item_barcode");
                dt.Columns.Add("item_name");
                dt.Columns.Add("item_subno");
                dt.Columns.Add("brand_no");
                dt.Columns.Add("unit_no");
                dt.Columns.Add("item_size");
                dt.Columns.Add("total_prc");
                dt.Columns.Add("sale_prc");
                dt.Columns.Add("org_prc");
                dt.Columns.Add("vip_prc");
                dt.Columns.Add("sup_name");
                dt.Columns.Add("oper_date");
                dt.Columns.Add("item_area");
                dt.Columns.Add("sup_no");
                dt.Columns.Add("taste_no");
                dt.Columns.Add("sale_memo");
                dt.Columns.Add("item_memo");
                dt.Columns.Add("str_memo1");
                dt.Columns.Add("str_memo2");
                dt.Columns.Add("str_memo3");
                dt.Columns.Add("num_memo1");
                dt.Columns.Add("num_memo2");
                dt.Columns.Add("num_memo3");
                dt.Columns.Add("sheet_no");
                dt.Columns.Add("desk_no");

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrintBarCode), ex);
            }
            return dt;
        }
       
        /// <summary>
        /// Builds one row for each detail whose is_print is "1", in detail order. Memo fields come
        /// from one lookup of all distinct item ids, and each total adds that line's taste
        /// surcharge to real_amt. Columns are added without a type, so they are string columns and
        /// assigned values are stored as text. Any exception is logged and the partly filled table
        /// is returned, so a failure partway through the loop prints only the rows added before it.
        /// </summary>
        private static DataTable GetDGData(List<pos_detail> details, List<pos_detailtaste> tastes, string deskno = "", bool IsPrintJaiJia = true)
        {
            List<bi_item> item = new List<bi_item>();
            List<int?> itemIds = details?.Select(p => p.item_id).Distinct().ToList();
            if (itemIds?.Count > 0)
            {
                item = bizItemInfo.GetItemLst(details.FirstOrDefault().softid.ToIntEx(), itemIds);
            }
            DataTable dt = new DataTable();
            try
            {
                // Every value in GetNewPrintKeyValue must exist here, because NewPrintPrintData
                // reads each record field as dr[value] and a missing column would throw there.
                dt.Columns.Add("order_num");
                dt.Columns.Add("item_barcode");
                dt.Columns.Add("item_subno");
                dt.Columns.Add("item_name");
                dt.Columns.Add("brand_no");
                dt.Columns.Add("sub_qty");
                dt.Columns.Add("total_prc");
                dt.Columns.Add("sale_prc");
                dt.Columns.Add("vip_prc");
                dt.Columns.Add("in_prc");
                dt.Columns.Add("item_size");
                dt.Columns.Add("unit_no");
                dt.Columns.Add("brand_name");
                dt.Columns.Add("sup_name");
                dt.Columns.Add("org_prc");
                dt.Columns.Add("item_area");
                dt.Columns.Add("sup_no");
                dt.Columns.Add("taste_no");
                dt.Columns.Add("sheet_no");
                dt.Columns.Add("desk_no");
                dt.Columns.Add("order_time");
                dt.Columns.Add("sale_memo");
                dt.Columns.Add("item_memo");
                dt.Columns.Add("str_memo1");
                dt.Columns.Add("str_memo2");
                dt.Columns.Add("str_memo3");
                dt.Columns.Add("num_memo1");
                dt.Columns.Add("num_memo2");
                dt.Columns.Add("num_memo3");

                // The surcharge below is computed for every detail, including lines that are then
                // skipped.
                for (int i = 0; i < details.Count; i++)
                {
                    var addPrice = 0.0m;
                    if (tastes != null && tastes.Count > 0)
                    {
                        // The surcharge is summed over the taste rows with the same item_id and
                        // sheet_sort, so each line gets only its own add-ons. Example: add_range 1
                        // and 2 on two lines gives 1 and 2.
                        addPrice = tastes.Where(x => x.item_id == details[i].item_id && x.sheet_sort == details[i].sheet_sort).Select(x => x.add_range.ToDecimal()).Sum();
                    }
              
                        // Only lines flagged "1" become labels; any other value, including null,
                        // is skipped.
                        if (details[i].is_print=="1")
                        {
                           // by stays null when the lookup returned no record with this id, which
                           // leaves the memo columns empty below.
                           var by = item?.Find(p => p.item_id == details[i].item_id.Value);
                            DataRow nr = dt.NewRow();
                            // The printed 序列号 field is replaced in NewPrintPrintData by a position
                            // counter, so this sheet_sort value is never sent.
                            nr["order_num"] = details[i].sheet_sort;
                            nr["item_barcode"] = details[i].input_bar;
                            nr["item_subno"] = details[i].item_subno;
                            nr["item_name"] = details[i].item_name;
                            nr["brand_no"] = details[i].brand_no;
                            nr["sale_prc"] = details[i].real_prc;
                            nr["vip_prc"] = details[i].vip_prc;
                            nr["item_size"] = details[i].item_size;
                            nr["unit_no"] = details[i].unit_no;
                            nr["brand_name"] = details[i].brand_name;
                            // sup_name and sup_no are both filled from sup_no, so the 供应商 and 货商编号
                            // fields print the same text.
                            nr["sup_name"] = details[i].sup_no;
                            nr["item_area"] = details[i].item_area;
                            nr["org_prc"] = details[i].org_prc;
                            nr["sup_no"] = details[i].sup_no;
                            // The taste names of rows with the same item_id and sheet_sort are
                            // joined into one comma-separated string.
                            nr["taste_no"] = GetTastes(details[i].item_id.ToIntEx(), details[i].sheet_sort, tastes, IsPrintJaiJia);
                            nr["sheet_no"] = details[i].sheet_no;
                            // Quantity is formatted with two decimals, so 1 becomes "1.00". A null
                            // sub_qty throws on .Value, and the catch then ends the loop.
                            nr["sub_qty"] = details[i].sub_qty.Value.ToString("0.00");
                            // Example: real_amt 12 with taste add_range values 1 and 2 gives a
                            // total of 15. The surcharge is added even when IsPrintJaiJia leaves
                            // it out of the taste text.
                            nr["total_prc"] = details[i].real_amt + addPrice;



                            // Every row gets the same desk number, because it comes from the
                            // single caller-supplied value.
                            nr["desk_no"] = deskno;
                            nr["order_time"] = details[i].oper_date;
                            nr["sale_memo"] = details[i].sale_memo;
                            if (by != null)
                            {
                                nr["item_memo"] = by.item_memo;
                                nr["str_memo1"] = by.str_memo1;
                                nr["str_memo2"] = by.str_memo2;
                                nr["str_memo3"] = by.str_memo3;
                                nr["num_memo1"] = by.num_memo1;
                                nr["num_memo2"] = by.num_memo2;
                                nr["num_memo3"] = by.num_memo3;
                            }
                            else
                            {
                                nr["item_memo"] = string.Empty;
                                nr["str_memo1"] = string.Empty;
                                nr["str_memo2"] = string.Empty;
                                nr["str_memo3"] = string.Empty;
                                nr["num_memo1"] = string.Empty;
                                nr["num_memo2"] = string.Empty;
                                nr["num_memo3"] = string.Empty;
                            }
                            dt.Rows.Add(nr);
                        }
                    

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrintBarCode), ex);
            }
            return dt;
        }

        /// <summary>
        /// 口味拼接字符串
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="orderSort"></param>
        /// <param name="detailcss"></param>
        /// <returns></returns>
        internal static string GetTastes(int itemId, int orderSort, List<pos_detailtaste> detailcss,bool IsPrintJaiJia)
        {
            // Appends the taste_name of each taste row matching itemId and orderSort, in list
            // order, with a comma after each, then trims the trailing commas. When IsPrintJaiJia
            // is set, rows with a positive add_range also get "(加价:" plus the add_range text. For
            // example, A with add_range 2 and B with 0 give "A(加价:2),B". A null list or no match
            // returns an empty string.
            var rex = string.Empty;
            if (detailcss == null) return rex;
            foreach (var pos_detailta in detailcss)
            {
                if (pos_detailta.item_id == itemId && pos_detailta.sheet_sort == orderSort)
                {
                    if (pos_detailta.add_range > 0)
                    {
                        if (IsPrintJaiJia)
                        {
                            rex = rex + pos_detailta.taste_name + "(加价:" + pos_detailta.add_range + "),";
                        }
                        else
                        {
                            rex = rex + pos_detailta.taste_name + ",";
                        }
                    }
                    else
                    {
                        rex = rex + pos_detailta.taste_name + ",";
                    }
                }
            }
            if(!string.IsNullOrWhiteSpace(rex))
            rex = rex.TrimEnd(',');
            return rex;

        }


        /// <summary>
        /// 调用调用webDrive打印singercodeLable
        /// </summary>
        /// <param name="dt">数据表信息</param>
        /// <returns></returns>
        public static MILELOR.Tools.Model.Result NewPrintPrintData(DataTable dt, string modelName, string port, string printName,
            decimal total_amt = 0)
        {
            // The result starts as a failure, so every early return reports false.
            MILELOR.Tools.Model.Result ret = new Result { bResult = false };
            StringBuilder sb = new StringBuilder();
            try
            {
                string svrFileDir = CurProc.AppDir;
                // Templates are looked up by file name under Print\PrintBarModel in the
                // application directory.
                string printModelPath = System.IO.Path.Combine(svrFileDir, "Print", "PrintBarModel");
                var cssSaleDiscPlt = string.Empty;
                // Without a template name this returns a failure before any request, with no error
                // message set.
                if (string.IsNullOrWhiteSpace(modelName))
                    return ret;

                // A missing template file is not an error; CDATAText is then sent empty. Only the
                // first line of the file is read, so the template must be stored on one line.
                if (System.IO.File.Exists(System.IO.Path.Combine(printModelPath, modelName)))
                {
                    System.IO.StreamReader sr = System.IO.File.OpenText(System.IO.Path.Combine(printModelPath, modelName));
                    cssSaleDiscPlt = sr.ReadLine();
                    sr.Close();
                }

                // The request goes to the loopback address, using the port exactly as the caller
                // passed it.
                string webHostUrl = "http://127.0.0.1:" + port + "/";

                StringBuilder sXml = new StringBuilder();
                sXml.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sXml.Append("<bwWebDriveSrv>");
                sXml.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                sXml.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");  //CmmdType="19":打印
                sXml.Append("<CmmdTxt>");
                sXml.AppendFormat("<CDATAText>{0}</CDATAText>", cssSaleDiscPlt);

                // Only the printer name is escaped for the attribute; PrintType is always 0 and
                // Title is fixed.
                sXml.AppendFormat("<Dataset PrintType='{0}' Printer='{1}' Title='{2}' >",
                    0, System.Security.SecurityElement.Escape(printName), "条码");

                BizCommon commom = new BizCommon();
                try
                {
                    //获取模板keyvalue
                    Dictionary<string, string> dicPrintBar = GetNewPrintKeyValue();

                    // Both the Fields list and each Record enumerate the same unchanged
                    // dictionary, so the nth Value of a record belongs to the nth Field.
                    sXml.AppendFormat("<{0}>", "PrintBar");
                    sXml.Append("<Fields>");

                    foreach (KeyValuePair<string, string> kvp in dicPrintBar)
                    {
                        sXml.Append("<Field>");
                        var ename = kvp.Value;
                        var cname = kvp.Key;

                        string dataType = "string";
                        // Only the four price fields are declared decimal; every other field,
                        // sub_qty included, is declared string.
                        if (ename == "vip_prc" || ename == "org_prc" || ename == "sale_prc" || ename == "total_prc")
                            dataType = "decimal";

                        sXml.AppendFormat("<EName>{0}</EName>", ename);
                        sXml.AppendFormat("<CName>{0}</CName>", cname);

                        sXml.AppendFormat("<DataType>{0}</DataType>", dataType);
                        sXml.Append("</Field>");
                    }

                    sXml.Append("</Fields>");
                    sXml.Append("<Records>");
                    // i counts records from 1 and feeds the 序列号 field.
                    int i = 1;
                    foreach (DataRow dr in dt.Rows)
                    {
                        sXml.Append("<Record>");
                        
                        foreach (KeyValuePair<string, string> kvp in dicPrintBar)
                        {
                            if (kvp.Key == "序列号")
                            {
                                // Prints position over total, so the second of three rows gives
                                // "2/3". The total is the number of table rows, which are only the
                                // printable lines.
                                sXml.AppendFormat("<Value>{0}</Value>", (i.ToString()+ "/"+dt.Rows.Count.ToString()));
                            }
                            else
                            {
                                // Each value is read by column name and escaped by hand. & is
                                // replaced first so the entities added afterwards are not escaped
                                // twice, and "50%" is sent as "50&#37;".
                                sXml.AppendFormat("<Value>{0}</Value>", dr[kvp.Value].ToStringEx().Replace("&", "&amp;")
                               .Replace("'", "&apos;").Replace("\"", "&quot;").Replace(">", "&gt;")
                               .Replace("<", "&lt;").Replace("%", "&#37;"));
                            }
                        }
                        sXml.Append("</Record>");

                        i++;

                    }
                    sXml.Append("</Records>");
                    sXml.AppendFormat("</{0}>", "PrintBar");
                }
                catch (Exception er)
                {
                    // A failure while building fields or records returns the exception message,
                    // and nothing is sent.
                    Log.WriteLog(typeof(PrintBarCode), er);
                    ret.errMsg = er.Message;
                    ret.bResult = false;
                    return ret;
                }

                sXml.Append("</Dataset>");
                sXml.Append("</CmmdTxt>");
                sXml.Append("</CmmdInfo>");
                sXml.Append("</WebCommand>");
                sXml.Append("</bwWebDriveSrv>");
                StringBuilder strUTF8 = new StringBuilder();
                byte[] bBufUTF8 = Encoding.UTF8.GetBytes(sXml.ToString());
                // Every UTF-8 byte is percent-encoded, not just reserved ones, always as two hex
                // digits, so byte 0x0A becomes "%0a".
                for (int j = 0; j < bBufUTF8.Length; j++)          //进行URLEncode编码
                {
                    strUTF8.Append("%" + bBufUTF8[j].ToString("x2"));

                }
                // The percent-encoded XML goes in the WebCommand form field, and respon_type=json
                // asks for a JSON reply.
                string result = Post.Sender(webHostUrl, "WebCommand=" + strUTF8.ToString() + "&respon_type=json", int.MaxValue);

                // An empty or whitespace-only reply counts as a failure.
                if (string.IsNullOrWhiteSpace(result))
                {
                    ret.errMsg = "服务器无返回信息";
                    ret.bResult = false;
                    return ret;
                }
                var print = MILELOR.Utility.JsonHelp.ToObject<MILELOR.Food.Tools.Model.PrintModel>(result);

                // The reply's boolReturn and message become the result returned to the caller.
                ret.bResult = print.boolReturn;
                ret.errMsg = print.message;
            }
            catch (System.Net.WebException ex)
            {
                // A connection failure gets a fixed message about the port setting and, unlike
                // other exceptions, is not logged.
                ret.errMsg = "无法连接打印服务器，请检查服务端口配置是否正确";
                ret.bResult = false;
                return ret;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrintBarcode), ex);
                ret.errMsg = ex.Message;
                ret.bResult = false;
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// 获取打印模板值
        /// </summary>
        /// <returns></returns>
        private static Dictionary<string, string> GetNewPrintKeyValue()
        {
            // Maps each template field name (key) to a DataTable column (value). Keys must stay
            // unique, because Add throws on a duplicate, and every value must be a column that
            // GetDGData creates.
            Dictionary<string, string> kv = new Dictionary<string, string>();

            kv.Add("序列号", "order_num");
            kv.Add("条码数字", "item_barcode");
            kv.Add("商品名字", "item_name");
            kv.Add("货号", "item_subno");
            kv.Add("品牌", "brand_name");
            kv.Add("单位", "unit_no");
            kv.Add("规格", "item_size");
            kv.Add("数量", "sub_qty");
            kv.Add("总价", "total_prc");
            kv.Add("售价", "sale_prc");
            kv.Add("原价", "org_prc");
            kv.Add("会员价", "vip_prc");
            kv.Add("供应商", "sup_name");
            kv.Add("产地", "item_area");
            kv.Add("货商编号", "sup_no");
            kv.Add("口味做法", "taste_no");
            kv.Add("单号", "sheet_no");
            kv.Add("餐牌号", "desk_no");
            kv.Add("时间", "order_time");
            kv.Add("单注", "sale_memo");
            kv.Add("备注","item_memo");
            kv.Add("备注1", "str_memo1");
            kv.Add("备注2", "str_memo2");
            kv.Add("备注3", "str_memo3");
            kv.Add("数字备注1", "num_memo1");
            kv.Add("数字备注2", "num_memo2");
            kv.Add("数字备注3", "num_memo3");
                   
            return kv;
        }
    }
}
