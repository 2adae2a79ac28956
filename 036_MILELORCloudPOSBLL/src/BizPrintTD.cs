/*
 * Builds a print command for an external template print service from a sale, sends it over HTTP,
 * and reports whether the service accepted it. Each public print method follows the same path. It
 * reads a template line from disk and opens an XML envelope. It then writes one Dataset section
 * per table named in the trade's field description table, each section holding Field definitions
 * followed by Record values. Finally it percent-encodes the whole XML and posts it to a port on
 * the local machine. GetPayInfo turns the payment list into multi-line text, which both methods
 * place in the master record. All settings come from the shared SysPara instance.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 套打打印
    /// </summary>
    public class BizPrintTD : BizBase
    {

        //套打取货单数据
        public bool TDOrderGoodsPrintData(pos_master master, List<pos_detail> details,List<pos_detail> posDeailDest, List<pos_pay> pays, vip_infoResult vipInfo, ref string errMsg, pos_masterorderResult YDmaster,string ydVipNo,List<pos_detail> cDetails = null)
        {
            // The whole command is accumulated in sbx and sent only once it is complete. The
            // method returns true only when the service replies and its JSON reports success.
            // Every failure path returns false, and most of them also write a message to errMsg.
            StringBuilder sbx = new StringBuilder();
            bool boolReturn = false;
            try
            {
                // The template folder is created under the application directory when it is
                // missing, so a fresh install has the folder where the pick-up slip template is
                // expected.
                string appDir = CurProc.AppDir;
                string printDir = Path.Combine(appDir, "Print", "TDPickUpGoods");
                if (!Directory.Exists(printDir))
                {
                    Directory.CreateDirectory(printDir);
                }
                //模板
                string defModel = SysPara.Instance.setupPrintSet.OrderQHTDPrintModel;
                string strModelData = string.Empty;
                // With no template configured the method returns false at once. It neither touches
                // errMsg nor contacts the print service.
                if (string.IsNullOrWhiteSpace(defModel))
                {

                    return boolReturn;
                }
                string filePath = Path.Combine(printDir, defModel);
                // Only the first line of the template file is read, so the template must be stored
                // on a single line. If the file is missing, the command is still built and sent
                // with an empty CDATAText element.
                if (File.Exists(filePath))
                {
                    //文件存在  
                    StreamReader sr = File.OpenText(filePath);
                    strModelData = sr.ReadLine();
                    sr.Close();
                }

                string port = SysPara.Instance.setupPrintSet.TDPrintPort;//端口号 

                // The service is reached on the local machine at the configured port. The port
                // text is concatenated as stored, with no parsing or range check.
                string Url = "http://127.0.0.1:" + port + "/";
                //打印机名称
                string printerName = SysPara.Instance.setupPrintSet.TDPrintName;

                // The envelope opens here, and the matching closing tags are appended in reverse
                // order after the Dataset. That happens whether or not building the Dataset
                // succeeded.
                sbx.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sbx.Append("<bwWebDriveSrv>");
                // SendDateTime is the local clock at build time in the format year-month-day
                // hour:minute:second.
                sbx.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sbx.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                sbx.Append("<CmmdTxt>");
                // The single template line read above is placed inside CDATAText exactly as read.
                sbx.AppendFormat("<CDATAText>{0}</CDATAText>", strModelData);
                // Printer and title are written as attributes with single quotes; the printer name
                // is XML-escaped, so a quote in it stays inside the attribute.
                sbx.AppendFormat("<Dataset PrintType='{0}' Printer='{1}' Title='套打测试' >", "0", System.Security.SecurityElement.Escape(printerName));

                // The current trade selects which set of field descriptions is loaded. The same
                // trade value later decides whether class and brand fields are declared for detail
                // lines.
                string tradeNo = Utils.ToStringEx(SysPara.Trade);
                BizCommon biz = new BizCommon();
                // Any exception while building the table sections is caught and logged by the
                // inner handler. Whatever was written so far is then still closed and sent to the
                // printer.
                try
                {
                    // Each row of dtDesc describes one printable column through table_name,
                    // field_name, field_desc and data_type. The row order within a table fixes
                    // both the order of the Field entries and the order in which Values are looked
                    // up.
                    DataTable dtDesc = biz.GetTabFieldDesc(tradeNo);
                    // Rows are grouped by table name, and Enumerable grouping keeps the order in
                    // which each table name first appears. The query is deferred, so each of the
                    // two foreach loops below evaluates it again.
                    var groupTable = from t in dtDesc.AsEnumerable()
                                     group t by new { table_name = t.Field<string>("table_name") } into m
                                     select new
                                     {
                                         table = m.Key.table_name,
                                         fields = m.ToList()
                                     };

                    // These member strings start empty, or at "0" for the two balance figures. The
                    // master record can therefore be filled even when no member is attached or the
                    // lookup is skipped.
                    string vipno = string.Empty;
                    string vipCode = string.Empty;
                    string vipName = string.Empty;
                    string vipMobile = string.Empty;
                    string vipAddr = string.Empty;
                    string vipAmt = string.Empty;
                    string vipAmt1 = string.Empty;
                    string vipIntegral1 = "0";
                    string vipInteral1 = string.Empty;
                    string vipIntegral2 = "0";

                    //会员相关的 
                    if (vipInfo != null)
                    {
                        // Member details are fetched only when the POS is online (SysPara.Net) and
                        // the passed member has a non-blank number. Otherwise vipName and the
                        // vipno block stay empty.
                        if (SysPara.Net & !string.IsNullOrWhiteSpace(vipInfo.vip_no))
                        {
                            BizVipInfo biz1 = new BizVipInfo();
                            // The member is looked up again by number rather than taken from
                            // vipInfo. From the returned list only the first entry is used.
                            List<vip_infoResult> vipInfos = biz1.GetVipInfos(vipInfo.vip_no);
                            if (vipInfos != null)
                            {
                                vip_infoResult vipInfoResult = null;
                                vipInfoResult = vipInfos[0];
                                vipCode = vipInfoResult.vip_no;
                                // The member name is filled only when IsPrintVipName is on. With
                                // IsPrintPartVipName also on, names longer than one character are
                                // masked. A one-character name is printed unchanged.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintVipName)
                                {
                                    if (vipInfoResult != null && vipInfoResult.vip_name != null && vipInfoResult.vip_name.Length > 1 && SysPara.Instance.setupPrintPageSet.IsPrintPartVipName)
                                    {
                                        // The first character is kept and the rest is padded with
                                        // asterisks to the original length. For example, a
                                        // three-character name becomes its first character
                                        // followed by "**".
                                        vipName = vipInfoResult.vip_name.Substring(0, 1).PadRight(vipInfoResult.vip_name.Length, '*');
                                    }
                                    else
                                    {
                                        vipName = vipInfoResult?.vip_name;
                                    }
                                }
                                vipMobile = vipInfoResult.vip_mobile;
                                vipAddr = vipInfoResult.vip_addr;

                                // spare_amt becomes the remaining balance and vip_integral the
                                // remaining points. Both are formatted with two decimal places
                                // through UtilityHandler.ToStrForMat.
                                vipIntegral1 = UtilityHandler.ToStrForMat(Utils.ToDecimal(vipInfoResult.spare_amt), "0.00");
                                vipIntegral2 = UtilityHandler.ToStrForMat(Utils.ToDecimal(vipInfoResult.vip_integral), "0.00");
                                vipInteral1 = vipInfoResult.vipin_id;
                                // The points earned by this sale are summed from every detail
                                // line's vip_integral. For example, lines carrying 1.5 and 2 give
                                // vipAmt "3.50". An empty or null details list gives "0.00".
                                decimal thisIntegral = 0;
                                if (details != null && details.Count > 0)
                                {
                                    foreach (pos_detail detail in details)
                                    {
                                        thisIntegral += Utils.ToDecimal(detail.vip_integral);
                                    }
                                }
                                vipAmt = UtilityHandler.ToStrForMat(Utils.ToDecimal(thisIntegral), "0.00");
                                // The amount spent this time is the master's real_amt, formatted
                                // the same way as the balances.
                                vipAmt1 = UtilityHandler.ToStrForMat(Utils.ToDecimal(master.real_amt), "0.00");
                                // The card inner number line is added only when vipin_id is
                                // present, so the member block has five or six lines.
                                if (!string.IsNullOrEmpty(vipInteral1))
                                    vipno += "会员卡内号：" + vipInteral1 + "&#13;&#10;";
                                // Every line ends with the XML character reference for carriage
                                // return and line feed. After parsing, the block therefore prints
                                // as separate lines inside one Value.
                                vipno += "    会员编号：" + vipCode + "     会员名称：" + vipName + "&#13;&#10;";
                                vipno += "    会员电话：" + vipMobile + "&#13;&#10;";
                                vipno += "    会员地址：" + vipAddr + "&#13;&#10;";
                                vipno += "    本次消费：" + vipAmt1 + "     结余余额：" + vipIntegral1 + "&#13;&#10;";
                                vipno += "    本次积分：" + vipAmt + "     结余积分：" + vipIntegral2 + "&#13;&#10;";
                            }

                        }
                    }
                    //--end


                    string strPayType = string.Empty;
                    // payAmt and orgAmt are filled only if the description table has a pos_pay
                    // section. Otherwise they stay empty in the master record.
                    string orgAmt = string.Empty;
                    string payAmt = string.Empty;
                    // This first pass over the tables computes the payment text before any section
                    // is written. The pos_master record needs that text, and the pos_master
                    // section may come before pos_pay in the grouping order.
                    foreach (var tmp in groupTable)
                    {
                        string tablename = Utils.ToStringEx(tmp.table);
                        if (tablename == "pos_pay")
                        {
                            // The Select filter returns the same description rows that the
                            // grouping put under this table name.
                            DataRow[] rows = dtDesc.Select("table_name ='" + tablename + "'");
                            if (rows != null && rows.Length > 0)
                            {
                                // GetPayInfo walks the pos_pay description rows, so the payment
                                // text depends on which pos_pay fields the trade describes.
                                strPayType = GetPayInfo(pays, rows);
                                // payAmt sums pay_amt over payments whose pay_way is "102". orgAmt
                                // sums pay_amt over payments whose pay_type is "01". For example,
                                // two type "01" payments of 30 and 20 give orgAmt 50.
                                payAmt = Utils.ToStringEx(pays.FindAll(P => P.pay_way == "102").Sum(P => P.pay_amt), false);
                                orgAmt = Utils.ToStringEx(pays.FindAll(P => P.pay_type == "01").Sum(P => P.pay_amt), false);
                            }
                        }
                    }

                    // The main pass writes one XML element per table. Each element holds Fields,
                    // which declare names, captions and types, and then Records, which hold plain
                    // Values in the order the Fields were declared.
                    foreach (var tmp in groupTable)
                    {
                        string tablename = Utils.ToStringEx(tmp.table);
                        // The element name is the raw table_name from the description table, so
                        // only three names get Records here: pos_master, pos_detail and pos_pay.
                        // Any other table produces a section with Fields but no Records.
                        sbx.AppendFormat("<{0}>", tablename);
                        sbx.Append("<Fields>");
                        DataRow[] rows = dtDesc.Select("table_name ='" + tablename + "'");
                        if (rows != null && rows.Length > 0)
                        {
                            foreach (DataRow row in rows)
                            {
                                // Each described column becomes one Field carrying its English
                                // name, its caption and its data type, copied unchanged from the
                                // description row.
                                sbx.Append("<Field>");
                                string fieldname = Utils.ToStringEx(row["field_name"]);
                                string fieldtext = Utils.ToStringEx(row["field_desc"]);
                                string fieldtype = Utils.ToStringEx(row["data_type"]);
                                sbx.AppendFormat("<EName>{0}</EName>", fieldname);
                                sbx.AppendFormat("<CName>{0}</CName>", fieldtext);
                                sbx.AppendFormat("<DataType>{0}</DataType>", fieldtype);
                                sbx.Append("</Field>");
                                // Right after a detail table's sale_man field, a sale_manId field
                                // is declared. The detail records then write two values for that
                                // column: the salesperson's display name and the stored sale_man
                                // value.
                                if (tablename == "pos_detail" && fieldname == "sale_man")
                                {
                                    sbx.Append("<Field>");
                                    sbx.Append("<EName>sale_manId</EName>");
                                    sbx.Append("<CName>营业员ID</CName>");
                                    sbx.Append("<DataType>String</DataType>");
                                    sbx.Append("</Field>");
                                }
                            }
                            // After the described master fields come six more declarations in this
                            // order: pay_info, vip_info, debt_amt, org_amt, pay_amt and oper_name.
                            // They are filled from the trailing values written after the master's
                            // described fields.
                            if (tablename == nameof(pos_master))
                            {
                                sbx.Append("<Field>");
                                string fieldname0001 = "pay_info";
                                string fieldtext0001 = "支付信息";
                                string fieldtype0001 = "String";
                                sbx.AppendFormat("<EName>{0}</EName>", fieldname0001);
                                sbx.AppendFormat("<CName>{0}</CName>", fieldtext0001);
                                sbx.AppendFormat("<DataType>{0}</DataType>", fieldtype0001);
                                sbx.Append("</Field>");
                                sbx.Append("<Field>");
                                string fieldname0002 = "vip_info";
                                string fieldtext0002 = "会员信息";
                                string fieldtype0002 = "String";
                                sbx.AppendFormat("<EName>{0}</EName>", fieldname0002);
                                sbx.AppendFormat("<CName>{0}</CName>", fieldtext0002);
                                sbx.AppendFormat("<DataType>{0}</DataType>", fieldtype0002);
                                sbx.Append("</Field>");
                                sbx.Append("<Field>");
                                sbx.Append("<EName>debt_amt</EName>");
                                sbx.Append("<CName>会员欠款金额</CName>");
                                sbx.Append("<DataType>float</DataType>");
                                sbx.Append("</Field>");
                                sbx.Append("<Field>");
                                sbx.Append("<EName>org_amt</EName>");
                                sbx.Append("<CName>支付金额</CName>");
                                sbx.Append("<DataType>float</DataType>");
                                sbx.Append("</Field>");
                                sbx.Append("<Field>");
                                sbx.Append("<EName>pay_amt</EName>");
                                sbx.Append("<CName>实收金额</CName>");
                                sbx.Append("<DataType>float</DataType>");
                                sbx.Append("</Field>");
                                sbx.Append("<Field>");
                                sbx.Append("<EName>oper_name</EName>");
                                sbx.Append("<CName>收银员名称</CName>");
                                sbx.Append("<DataType>String</DataType>");
                                sbx.Append("</Field>");
                            }
                            else if (tablename == nameof(pos_detail))
                            {
                                // Class and brand fields are declared for detail lines only under
                                // the 超市 and 零售 trades.
                                if (SysPara.Trade == PosTrade.超市 || SysPara.Trade == PosTrade.零售)
                                {
                                    sbx.Append("<Field>");
                                    string cname = "cls_name";
                                    string cdesc = "类别";
                                    string ctype = "String";
                                    sbx.AppendFormat("<EName>{0}</EName>", cname);
                                    sbx.AppendFormat("<CName>{0}</CName>", cdesc);
                                    sbx.AppendFormat("<DataType>{0}</DataType>", ctype);
                                    sbx.Append("</Field>");
                                    sbx.Append("<Field>");
                                    string bname = "brand_name";
                                    string bdesc = "品牌";
                                    string btype = "String";
                                    sbx.AppendFormat("<EName>{0}</EName>", bname);
                                    sbx.AppendFormat("<CName>{0}</CName>", bdesc);
                                    sbx.AppendFormat("<DataType>{0}</DataType>", btype);
                                    sbx.Append("</Field>");
                                }
                            }
                        }
                        sbx.Append("</Fields>");
                        sbx.Append("<Records>");
                        // The master table produces exactly one Record, built from the single
                        // pos_master passed in.
                        if (tablename == nameof(pos_master))
                        {
                            sbx.Append("<Record>");
                            foreach (DataRow row in rows)
                            {
                                string fieldName = Utils.ToStringEx(row["field_name"]);
                                // For each description row, the properties of pos_master are
                                // scanned by reflection. Only an exact, case-sensitive name match
                                // writes a value, and a description row with no matching property
                                // writes nothing.
                                PropertyInfo[] infos = typeof(pos_master).GetProperties();

                                foreach (var item in infos)
                                {
                                    string fieldname = item.Name;
                                    if (fieldName == fieldname)
                                    {
                                        // sheet_type is printed as a label rather than a code.
                                        // "31" prints 退货单, while "11" and every other code print
                                        // 取货单.
                                        if (fieldName == "sheet_type")
                                        {
                                            string tempName = "取货单";
                                            string sheetType = Utils.ToStringEx(item.GetValue(master, null));
                                            if (sheetType == "11")
                                            {
                                                tempName = "取货单";
                                            }
                                            else if (sheetType == "31")
                                            {
                                                tempName = "退货单";
                                            }
                                            sbx.AppendFormat("<Value>{0}</Value>", tempName);
                                        }
                                        else if (fieldName == "pos_memo")
                                        {
                                            // The memo is wrapped in CDATA, so characters such as
                                            // < or & in it are kept as text by the XML parser.
                                            sbx.AppendFormat("<Value><![CDATA[{0}]]></Value>", item.GetValue(master, null));
                                        }
                                        else
                                        {
                                            sbx.AppendFormat("<Value>{0}</Value>", item.GetValue(master, null));
                                        }
                                        // The break stops the property scan at the first match, so
                                        // each description row produces at most one value.
                                        break;
                                    }
                                }
                            }

                            // The member name is written right after the described master fields.
                            // It is an empty Value when the name is blank or name printing is
                            // turned off.
                            if (!string.IsNullOrWhiteSpace(vipName))
                            {
                                sbx.AppendFormat("<Value>{0}</Value>", vipName);
                            }
                            else
                            {
                                sbx.AppendFormat("<Value>{0}</Value>", "");
                            }

                            // Six more values follow the name, in this order: payment text, member
                            // block, payAmt, orgAmt, the master's pay_amt, and the cashier's name.
                            sbx.AppendFormat("<Value>{0}</Value>", strPayType);
                            sbx.AppendFormat("<Value>{0}</Value>", vipno);
                            sbx.AppendFormat("<Value>{0}</Value>", payAmt);
                            sbx.AppendFormat("<Value>{0}</Value>", orgAmt);
                            sbx.AppendFormat("<Value>{0}</Value>", master.pay_amt);
                            // The cashier's name is resolved from the master's oper_id through
                            // BizSysOper.GetSaleManName.
                            sbx.AppendFormat("<Value>{0}</Value>", BizSysOper.GetSaleManName(master.oper_id));
                            sbx.Append("</Record>");
                        }
                        else if (tablename == nameof(pos_detail))
                        {
                            // When IsTJDBPrintDetail is on and posDeailDest has lines, those lines
                            // are printed instead of details. The member points above are still
                            // summed from details.
                            if(SysPara.Instance.setupOpSet.IsTJDBPrintDetail && posDeailDest?.Count > 0)
                            {
                                foreach (pos_detail item in posDeailDest)
                                {
                                    sbx.Append("<Record>");
                                    foreach (DataRow row in rows)
                                    {
                                        string fieldName = Utils.ToStringEx(row["field_name"]);
                                        // Properties are read again for every description row. A
                                        // matching property decides how the value for that column
                                        // is produced.
                                        PropertyInfo[] props = typeof(pos_detail).GetProperties();
                                        foreach (var prop in props)
                                        {
                                            string tempfieldName = prop.Name;
                                            // The unit_pack property is compared under the name
                                            // unit_factor. A description row named unit_factor
                                            // therefore matches it, and its value is built by the
                                            // unit conversion below rather than read from the
                                            // property.
                                            if (tempfieldName == "unit_pack")
                                            {
                                                tempfieldName = "unit_factor";
                                            }
                                            if (fieldName == tempfieldName)
                                            {
                                                if (fieldName == nameof(pos_detail.sale_man))
                                                {
                                                    // With salesperson printing off, two empty values
                                                    // fill the sale_man and sale_manId slots. The
                                                    // continue moves on to the next property, and since
                                                    // no other property is named sale_man, nothing more
                                                    // is written for this row.
                                                    if (!SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                                                    {
                                                        sbx.AppendFormat("<Value>{0}</Value>", "");
                                                        sbx.AppendFormat("<Value>{0}</Value>", "");
                                                        continue;
                                                    }
                                                    // The stored sale_man value is turned into a display
                                                    // name for this softid. The raw value is then
                                                    // written as the sale_manId value.
                                                    string operValue = DalSysOper.GetOperName((int?)SysPara.softid, Utils.ToStringEx(prop.GetValue(item, null)));
                                                    sbx.AppendFormat("<Value>{0}</Value>", operValue);
                                                    sbx.AppendFormat("<Value>{0}</Value>", item.sale_man);
                                                }
                                                else if (tempfieldName == "unit_factor")
                                                {
                                                    // For unit_type "B", the quantity is printed as its
                                                    // absolute value followed by the line's own unit.
                                                    // For example, sub_qty -3 with unit "箱" prints "3箱".
                                                    if (item.unit_type == "B")
                                                    {
                                                        string operValue = Math.Abs(Utils.ToDecimal(item.sub_qty)) + item.unit_no;
                                                        sbx.AppendFormat("<Value>{0}</Value>", operValue);
                                                    }
                                                    else
                                                    {
                                                        string value = "";
                                                        // For other unit types, the item master record
                                                        // supplies the pack factor and both unit names. If
                                                        // no item is found, an empty value is written.
                                                        bi_item bi_Info = new BizItemInfo().GetItemInfoItemId(Utils.ToStringEx(item.item_id));
                                                        if (bi_Info != null)
                                                        {
                                                            decimal factorValue = bi_Info.unit_factor;
                                                            decimal sunqty = item.sub_qty.HasValue ? Utils.ToDecimal(item.sub_qty) : 0;
                                                            // A factor of zero is treated as one, which avoids
                                                            // dividing by zero. The whole quantity then goes to
                                                            // the large unit, and only a fractional remainder is
                                                            // left for the small unit.
                                                            if (factorValue == 0) factorValue = 1;
                                                            sunqty = Math.Abs(sunqty);
                                                            // The quantity is split into whole packs and a
                                                            // remainder. For example, sub_qty -27 with factor
                                                            // 12, large unit "箱" and small unit "个" gives r = 2
                                                            // and d = 3, printed "2箱3个". A quantity of 24 gives
                                                            // "2箱" because d is zero.
                                                            decimal r = Math.Floor(sunqty / factorValue);
                                                            decimal d = sunqty % factorValue;
                                                            if (r != 0)
                                                            {
                                                                value += r + bi_Info.maxunit_no;
                                                            }
                                                            if (d != 0)
                                                            {
                                                                // The remainder follows the pack count directly when
                                                                // a large unit name exists. When the large unit name
                                                                // is blank, a space separates the numbers. For
                                                                // example, 27 with factor 12 prints "2 3个".
                                                                if (Utils.ToStringEx(r, true) != "")
                                                                {
                                                                    if (Utils.ToStringEx(bi_Info.maxunit_no, true) == "")
                                                                        value += " " + d + bi_Info.unit_no;
                                                                    else
                                                                        value += d + bi_Info.unit_no;
                                                                }
                                                                else
                                                                {
                                                                    value += d + bi_Info.unit_no;
                                                                }
                                                            }
                                                        }
                                                        sbx.AppendFormat("<Value>{0}</Value>", value);
                                                    }


                                                }
                                                else
                                                {
                                                    // A detail line whose real_amt is zero gets its item
                                                    // name prefixed with [赠送]. Every other column is
                                                    // printed straight from its property value.
                                                    if (prop.Name == "item_name" && item.real_amt.Value == 0)
                                                    {
                                                        sbx.AppendFormat("<Value>{0}</Value>", "[赠送]" + item.item_name);
                                                    }
                                                    else
                                                    {
                                                        sbx.AppendFormat("<Value>{0}</Value>", prop.GetValue(item, null));
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    // Class and brand names are looked up by their codes for this
                                    // softid and appended after the described fields of every
                                    // detail record.
                                    string clsName = DalItemCls.GetClsName((int?)SysPara.softid, item.cls_no);
                                    sbx.AppendFormat("<Value>{0}</Value>", clsName);
                                    string brandName = DalBrand.GetBrandName((int?)SysPara.softid, item.brand_no);
                                    sbx.AppendFormat("<Value>{0}</Value>", brandName);
                                    sbx.Append("</Record>");
                                }
                            }
                            else
                            {
                                // This branch applies the same per-column rules as above to the
                                // details list. It is used when the alternate list is not
                                // selected.
                                foreach (pos_detail item in details)
                                {
                                    sbx.Append("<Record>");
                                    foreach (DataRow row in rows)
                                    {
                                        string fieldName = Utils.ToStringEx(row["field_name"]);
                                        PropertyInfo[] props = typeof(pos_detail).GetProperties();
                                        foreach (var prop in props)
                                        {
                                            string tempfieldName = prop.Name;
                                            if (tempfieldName == "unit_pack")
                                            {
                                                tempfieldName = "unit_factor";
                                            }
                                            if (fieldName == tempfieldName)
                                            {
                                                if (fieldName == nameof(pos_detail.sale_man))
                                                {
                                                    if (!SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                                                    {
                                                        sbx.AppendFormat("<Value>{0}</Value>", "");
                                                        sbx.AppendFormat("<Value>{0}</Value>", "");
                                                        continue;
                                                    }
                                                    string operValue = DalSysOper.GetOperName((int?)SysPara.softid, Utils.ToStringEx(prop.GetValue(item, null)));
                                                    sbx.AppendFormat("<Value>{0}</Value>", operValue);
                                                    sbx.AppendFormat("<Value>{0}</Value>", item.sale_man);
                                                }
                                                else if (fieldName == "unit_factor")
                                                {
                                                    if (item.unit_type == "B")
                                                    {
                                                        string operValue = Math.Abs(Utils.ToDecimal(item.sub_qty)) + item.unit_no;
                                                        sbx.AppendFormat("<Value>{0}</Value>", operValue);
                                                    }
                                                    else
                                                    {
                                                        string value = "";
                                                        bi_item bi_Info = new BizItemInfo().GetItemInfoItemId(Utils.ToStringEx(item.item_id));
                                                        if (bi_Info != null)
                                                        {
                                                            decimal factorValue = bi_Info.unit_factor;
                                                            // A null sub_qty counts as zero, which gives r = 0
                                                            // and d = 0 and an empty unit text.
                                                            decimal sunqty = item.sub_qty.HasValue ? Utils.ToDecimal(item.sub_qty) : 0;
                                                            if (factorValue == 0) factorValue = 1;
                                                            sunqty = Math.Abs(sunqty);
                                                            decimal r = Math.Floor(sunqty / factorValue);
                                                            decimal d = sunqty % factorValue;
                                                            if (r != 0)
                                                            {
                                                                value += r + bi_Info.maxunit_no;
                                                            }
                                                            if (d != 0)
                                                            {
                                                                if (Utils.ToStringEx(r, true) != "")
                                                                {
                                                                    if (Utils.ToStringEx(bi_Info.maxunit_no, true) == "")
                                                                        value += " " + d + bi_Info.unit_no;
                                                                    else
                                                                        value += d + bi_Info.unit_no;
                                                                }
                                                                else
                                                                {
                                                                    value += d + bi_Info.unit_no;
                                                                }
                                                            }
                                                        }
                                                        sbx.AppendFormat("<Value>{0}</Value>", value);
                                                    }


                                                }
                                                else
                                                {
                                                    // Zero-amount lines get the [赠送] prefix here too,
                                                    // exactly as in the alternate-list branch.
                                                    if (prop.Name == "item_name" && item.real_amt.Value == 0)
                                                    {
                                                        sbx.AppendFormat("<Value>{0}</Value>", "[赠送]" + item.item_name);
                                                    }
                                                    else
                                                    {
                                                        sbx.AppendFormat("<Value>{0}</Value>", prop.GetValue(item, null));
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    string clsName = DalItemCls.GetClsName((int?)SysPara.softid, item.cls_no);
                                    sbx.AppendFormat("<Value>{0}</Value>", clsName);
                                    string brandName = DalBrand.GetBrandName((int?)SysPara.softid, item.brand_no);
                                    sbx.AppendFormat("<Value>{0}</Value>", brandName);
                                    sbx.Append("</Record>");
                                }
                            }
                           
                            // Lines in cDetails are appended as extra detail records after the
                            // main lines, with their item names prefixed by [换购].
                            if (cDetails != null && cDetails.Count > 0)
                            {
                                foreach (pos_detail cDetail in cDetails)
                                {
                                    sbx.Append("<Record>");
                                    foreach (DataRow row in rows)
                                    {
                                        string fieldName = Utils.ToStringEx(row["field_name"]);
                                        PropertyInfo[] props = typeof(pos_detail).GetProperties();
                                        foreach (var prop in props)
                                        {
                                            string tempfieldName = prop.Name;
                                            // Properties are compared by their own names only,
                                            // without the unit_pack remapping or the sale_man
                                            // expansion. Every matched column except item_name is
                                            // printed straight from the property.
                                            if (fieldName == tempfieldName)
                                            {
                                                if (fieldName == nameof(pos_detail.item_name))
                                                {
                                                    sbx.AppendFormat("<Value>[换购]{0}</Value>", cDetail.item_name);
                                                }
                                                else
                                                {
                                                    sbx.AppendFormat("<Value>{0}</Value>", prop.GetValue(cDetail, null));
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    // The replacement lines also end with their class and brand
                                    // names, like the other detail records.
                                    string clsName = DalItemCls.GetClsName((int?)SysPara.softid, cDetail.cls_no);
                                    sbx.AppendFormat("<Value>{0}</Value>", clsName);
                                    string brandName = DalBrand.GetBrandName((int?)SysPara.softid, cDetail.brand_no);
                                    sbx.AppendFormat("<Value>{0}</Value>", brandName);
                                    sbx.Append("</Record>");
                                }
                            }
                        }
                        else if (tablename == nameof(pos_pay))
                        {
                            // Each payment becomes one Record whose values follow the pos_pay
                            // description rows.
                            foreach (pos_pay item in pays)
                            {
                                sbx.Append("<Record>");
                                // tempPayType is reset for each payment. It starts as "支付金额：" so
                                // that a pay_amt column seen before pay_type is printed unchanged.
                                string tempPayType = "支付金额：";
                                foreach (DataRow row in rows)
                                {
                                    string fieldName = Utils.ToStringEx(row["field_name"]);
                                    PropertyInfo[] props = typeof(pos_pay).GetProperties();
                                    foreach (var prop in props)
                                    {
                                        string tempfieldName = prop.Name;
                                        if (fieldName == tempfieldName)
                                        {
                                            if (fieldName == nameof(pos_pay.pay_type))
                                            {
                                                var objValue = Utils.ToStringEx(prop.GetValue(item, null));
                                                // The payment type code is shown by the name
                                                // BizCommon.GetPayTypeName returns. That name is
                                                // also kept so the amount column below can test it.
                                                tempPayType = BizCommon.GetPayTypeName(objValue);
                                                sbx.AppendFormat("<Value>{0}</Value>", tempPayType);
                                            }
                                            else if (fieldName == nameof(pos_pay.pay_way))
                                            {
                                                string tempPayWay = "现金";
                                                string payWayValue = Utils.ToStringEx(prop.GetValue(item, null));
                                                BizSysCode sysCode = new BizSysCode();
                                                // The pay_way code is replaced by the code_value
                                                // that BizSysCode returns for category "2". The "现金"
                                                // default is overwritten by that lookup.
                                                tempPayWay = sysCode.GetSysCodeValue(SysPara.softid, "2", payWayValue).code_value;
                                                sbx.AppendFormat("<Value>{0}</Value>", tempPayWay);
                                            }
                                            else if (fieldName == nameof(pos_pay.pay_amt))
                                            {
                                                // When the payment type's name contains 找零, the
                                                // amount is negated. For example, a stored 5 prints
                                                // as -5. This works only if the pay_type column is
                                                // described before pay_amt.
                                                if (tempPayType.Contains("找零"))
                                                {
                                                    decimal payAmt1 = -Utils.ToDecimal(prop.GetValue(item, null));
                                                    sbx.AppendFormat("<Value>{0}</Value>", payAmt1);
                                                }
                                                else
                                                    sbx.AppendFormat("<Value>{0}</Value>", prop.GetValue(item, null));
                                            }
                                            else
                                            {
                                                sbx.AppendFormat("<Value>{0}</Value>", prop.GetValue(item, null));
                                            }
                                            break;
                                        }
                                    }
                                }
                                sbx.Append("</Record>");
                            }
                        }
                        // Each table section is closed with the same name it was opened under, so
                        // the opening and closing tags agree.
                        sbx.Append("</Records>");
                        sbx.AppendFormat("</{0}>", tablename);
                    }

                    //订单
                    sbx.Append("<ydmaster>");
                    //字段描述
                    sbx.Append("<Fields>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>sheet_no</EName>");
                    sbx.Append("<CName>订单号</CName>");
                    sbx.Append("<DataType>String</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>oper_id</EName>");
                    sbx.Append("<CName>收银员</CName>");
                    sbx.Append("<DataType>String</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>pos_memo</EName>");
                    sbx.Append("<CName>订单备注</CName>");
                    sbx.Append("<DataType>String</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>cust_name</EName>");
                    sbx.Append("<CName>客户名称</CName>");
                    sbx.Append("<DataType>String</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>cust_tel</EName>");
                    sbx.Append("<CName>客户电话</CName>");
                    sbx.Append("<DataType>String</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>cust_addr</EName>");
                    sbx.Append("<CName>客户地址</CName>");
                    sbx.Append("<DataType>String</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>vip_integral</EName>");
                    sbx.Append("<CName>会员积分</CName>");
                    sbx.Append("<DataType>float</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>vip_Addr</EName>");
                    sbx.Append("<CName>会员地址</CName>");
                    sbx.Append("<DataType>String</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>vip_name</EName>");
                    sbx.Append("<CName>会员名称</CName>");
                    sbx.Append("<DataType>String</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>vipNo</EName>");
                    sbx.Append("<CName>会员号</CName>");
                    sbx.Append("<DataType>String</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>order_date</EName>");
                    sbx.Append("<CName>订货日期</CName>");
                    sbx.Append("<DataType>String</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>order_amt</EName>");
                    sbx.Append("<CName>预付订金</CName>");
                    sbx.Append("<DataType>float</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>org_amt</EName>");
                    sbx.Append("<CName>订单总金额</CName>");
                    sbx.Append("<DataType>float</DataType>");
                    sbx.Append("</Field>");
                    sbx.Append("<Field>");
                    sbx.Append("<EName>debtAmt</EName>");
                    sbx.Append("<CName>会员欠款</CName>");
                    sbx.Append("<DataType>String</DataType>");
                    sbx.Append("</Field>");

                    sbx.Append("</Fields>");
                    sbx.Append("<Records>");
                    sbx.Append("<Record>");
                    // With an order present, fourteen values are written in the same order as the
                    // declarations above. The member number comes from ydVipNo rather than from
                    // the order record.
                    if (YDmaster != null)
                    {
                        sbx.Append("<Value>" + YDmaster.sheet_no + "</Value>");
                        sbx.Append("<Value>" + YDmaster.oper_id + "</Value>");
                        sbx.Append("<Value>" + YDmaster.pos_memo + "</Value>");
                        sbx.Append("<Value>" + YDmaster.cust_name + "</Value>");
                        sbx.Append("<Value>" + YDmaster.cust_tel + "</Value>");
                        sbx.Append("<Value>" + YDmaster.cust_addr + "</Value>");
                        sbx.Append(string.Format("<Value>{0}</Value>", YDmaster.vip_integral));
                        sbx.Append("<Value>" + YDmaster.vip_addr + "</Value>");
                        sbx.Append("<Value>" + YDmaster.vip_name + "</Value>");
                        sbx.Append("<Value>" + ydVipNo + "</Value>");
                        // order_date is formatted as year-month-day hour:minute:second when it is
                        // not blank. A blank date writes an empty Value.
                        if (Utils.ToStringEx(YDmaster.order_date, true) != "")
                        {
                            sbx.Append("<Value>" + Convert.ToDateTime(YDmaster.order_date).ToString("yyyy-MM-dd HH:mm:ss") + "</Value>");
                        }
                        else
                        {
                            sbx.Append("<Value></Value>");
                        }
                        sbx.Append(string.Format("<Value>{0}</Value>", YDmaster.order_amt));
                        sbx.Append(string.Format("<Value>{0}</Value>", YDmaster.org_amt));
                        // The debt figure sums pay_amt over payments whose pay_way is "102" and
                        // whose pay_type is not "06". For example, 40 and 10 under those codes
                        // give 50.
                        string debtAmt = Utils.ToStringEx(pays.FindAll(P => P.pay_way == "102" && P.pay_type != "06").Sum(P => P.pay_amt), false);
                        sbx.Append("<Value>" + debtAmt + "</Value>");
                    }
                    else
                    {
                        // Without an order, empty Values are written around ydVipNo, and the same
                        // payment-based debt sum ends the record.
                        sbx.Append("<Value></Value>");
                        sbx.Append("<Value></Value>");
                        sbx.Append("<Value></Value>");
                        sbx.Append("<Value></Value>");
                        sbx.Append("<Value></Value>");
                        sbx.Append("<Value></Value>");
                        sbx.Append("<Value></Value>");
                        sbx.Append("<Value>" + ydVipNo + "</Value>");
                        sbx.Append("<Value></Value>");
                        sbx.Append("<Value></Value>");
                        sbx.Append("<Value></Value>");
                        string debtAmt = Utils.ToStringEx(pays.FindAll(P => P.pay_way == "102" && P.pay_type != "06").Sum(P => P.pay_amt), false);
                        sbx.Append("<Value>" + debtAmt + "</Value>");
                    }
                    sbx.Append("</Record>");
                    sbx.Append("</Records>");
                    sbx.Append("</ydmaster>");
                }
                catch (Exception e)
                {
                    // The inner failure is logged under the BizSale type. Execution then falls
                    // through to close the envelope and send whatever was built.
                    Log.WriteLog(typeof(BizSale), e);
                }

                // These closing tags match the openings written before the Dataset, in reverse
                // order.
                sbx.Append("</Dataset>");
                sbx.Append("</CmmdTxt>");
                sbx.Append("</CmmdInfo>");
                sbx.Append("</WebCommand>");
                sbx.Append("</bwWebDriveSrv>");

                StringBuilder sbValue = new StringBuilder();

                // Every UTF-8 byte is written as a percent escape, not just the reserved ones. For
                // example, "<" becomes "%3c", and a Chinese character that takes three bytes
                // becomes three escapes.
                byte[] b = Encoding.UTF8.GetBytes(sbx.ToString());
                for (int i = 0; i < b.Length; i++)
                {
                    sbValue.Append("%" + b[i].ToString("x2"));
                }

                // The encoded XML is posted as the WebCommand form value, and respon_type=json
                // asks for a JSON reply.
                string str_rev = Post.Sender(Url, "WebCommand=" + sbValue.ToString() + "&respon_type=json", int.MaxValue);

                // An empty or whitespace reply counts as failure and sets a fixed message.
                if (string.IsNullOrWhiteSpace(str_rev))
                {
                    boolReturn = false;
                    errMsg = "套打服务器无返回信息";
                    return boolReturn;
                }
                // The JSON reply is read into PrintModel, and its boolReturn becomes this method's
                // result.
                PrintModel model = JsonHelp.ToObject<PrintModel>(str_rev);
                boolReturn = model.boolReturn;
                // After a reply, the calling thread is blocked for one second before the method
                // returns.
                Thread.Sleep(1000);

            }
            catch (WebException)
            {
                // A WebException during the post is reported with a fixed message asking the user
                // to check the print port setting.
                boolReturn = false;

                errMsg = "无法连接套打服务器，请检查服务端口配置是否正确";
            }
            catch (Exception err)
            {
                // Any other exception outside the inner handler is logged under the BizSale type,
                // and its message is returned through errMsg.
                Log.WriteLog(typeof(BizSale), err);
                errMsg = err.Message;
                boolReturn = false;
            }
            return boolReturn;
        }

        //套打会员单
        public bool TDPrintData(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, ref string errMsg, List<pos_detail> cDetails = null)
        {
            // This method builds the member sales slip and follows the same flow as the pick-up
            // slip. It differs in its template folder and setting, has no sale_manId column and no
            // extra master totals, and omits the order section and the alternate detail list. It
            // also logs the full XML before sending.
            StringBuilder sbx = new StringBuilder();
            bool boolReturn = false;
            try
            {
                // Item names containing "%" have it replaced by the full-width "％". This changes
                // the caller's detail objects in place, so the new names stay after the method
                // returns.
                foreach (pos_detail pi in details.FindAll(p => !string.IsNullOrEmpty(p.item_name) && p.item_name.Contains("%")))
                {
                    pi.item_name = pi.item_name.Replace("%", "％");
                }

                string appDir = CurProc.AppDir;
                // The member slip template is looked up in a folder of its own, which is created
                // when it is missing.
                string printDir = Path.Combine(appDir, "Print", "PrintTDModel");
                if (!Directory.Exists(printDir))
                {
                    Directory.CreateDirectory(printDir);
                }
                //模板
                string defModel = SysPara.Instance.setupPrintSet.TDPrintModel;
                string strModelData = string.Empty;
                // An empty TDPrintModel setting returns false with errMsg untouched.
                if (string.IsNullOrWhiteSpace(defModel))
                {

                    return boolReturn;
                }
                string filePath = Path.Combine(printDir, defModel);
                // As in the pick-up slip, only the template's first line is used, and a missing
                // file leaves CDATAText empty.
                if (File.Exists(filePath))
                {
                    //文件存在  
                    StreamReader sr = File.OpenText(filePath);
                    strModelData = sr.ReadLine();
                    sr.Close();
                }

                string port = SysPara.Instance.setupPrintSet.TDPrintPort;//端口号 

                string Url = "http://127.0.0.1:" + port + "/";
                //打印机名称
                string printerName = SysPara.Instance.setupPrintSet.TDPrintName;

                // The envelope opening is the same as the pick-up slip's. Only the template text
                // and the Dataset contents differ.
                sbx.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sbx.Append("<bwWebDriveSrv>");
                sbx.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sbx.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                sbx.Append("<CmmdTxt>");
                sbx.AppendFormat("<CDATAText>{0}</CDATAText>", strModelData);
                // The printer name is XML-escaped inside the single-quoted Printer attribute, just
                // as in the pick-up slip.
                sbx.AppendFormat("<Dataset PrintType='{0}' Printer='{1}' Title='套打测试' >", "0", System.Security.SecurityElement.Escape(printerName));

                string tradeNo = Utils.ToStringEx(SysPara.Trade);
                BizCommon biz = new BizCommon();
                try
                {
                    // The same trade-specific description table drives the sections of this slip.
                    DataTable dtDesc = biz.GetTabFieldDesc(tradeNo);
                    var groupTable = from t in dtDesc.AsEnumerable()
                                     group t by new { table_name = t.Field<string>("table_name") } into m
                                     select new
                                     {
                                         table = m.Key.table_name,
                                         fields = m.ToList()
                                     };
                    string vipno = string.Empty;
                    string vipCode = string.Empty;
                    string vipName = string.Empty;
                    string vipMobile = string.Empty;
                    string vipAddr = string.Empty;
                    string vipAmt = string.Empty;
                    string vipAmt1 = string.Empty;
                    string vipIntegral1 = "0";
                    string vipInteral1 = string.Empty;
                    string vipIntegral2 = "0";

                    //会员相关的 
                    if (vipInfo != null)
                    {
                        // The member block is built exactly as in the pick-up slip. It is filled
                        // only online and with a member number, and it is masked according to the
                        // same name settings.
                        if (SysPara.Net & !string.IsNullOrWhiteSpace(vipInfo.vip_no))
                        {
                            BizVipInfo biz1 = new BizVipInfo();
                            List<vip_infoResult> vipInfos = biz1.GetVipInfos(vipInfo.vip_no);
                            if (vipInfos != null)
                            {
                                vip_infoResult vipInfoResult = null;
                                vipInfoResult = vipInfos[0];
                                vipCode = vipInfoResult.vip_no;
                                if (SysPara.Instance.setupPrintPageSet.IsPrintVipName)
                                {
                                    if (vipInfoResult != null && vipInfoResult.vip_name != null && vipInfoResult.vip_name.Length > 1 && SysPara.Instance.setupPrintPageSet.IsPrintPartVipName)
                                    {
                                        vipName = vipInfoResult.vip_name.Substring(0, 1).PadRight(vipInfoResult.vip_name.Length, '*');
                                    }
                                    else
                                    {
                                        vipName = vipInfoResult?.vip_name;
                                    }
                                }
                                vipMobile = vipInfoResult.vip_mobile;
                                vipAddr = vipInfoResult.vip_addr;

                                vipIntegral1 = UtilityHandler.ToStrForMat(Utils.ToDecimal(vipInfoResult.spare_amt), "0.00");
                                vipIntegral2 = UtilityHandler.ToStrForMat(Utils.ToDecimal(vipInfoResult.vip_integral), "0.00");
                                vipInteral1 = vipInfoResult.vipin_id;
                                decimal thisIntegral = 0;
                                // Points earned are summed over the details that were just
                                // modified, and a missing or empty list counts as zero.
                                if (details != null && details.Count > 0)
                                {
                                    foreach (pos_detail detail in details)
                                    {
                                        thisIntegral += Utils.ToDecimal(detail.vip_integral);
                                    }
                                }
                                vipAmt = UtilityHandler.ToStrForMat(Utils.ToDecimal(thisIntegral), "0.00");
                                vipAmt1 = UtilityHandler.ToStrForMat(Utils.ToDecimal(master.real_amt), "0.00");
                                if (!string.IsNullOrEmpty(vipInteral1))
                                    vipno += "会员卡内号：" + vipInteral1 + "&#13;&#10;";
                                vipno += "    会员编号：" + vipCode + "     会员名称：" + vipName + "&#13;&#10;";
                                vipno += "    会员电话：" + vipMobile + "&#13;&#10;";
                                vipno += "    会员地址：" + vipAddr + "&#13;&#10;";
                                vipno += "    本次消费：" + vipAmt1 + "     结余余额：" + vipIntegral1 + "&#13;&#10;";
                                vipno += "    本次积分：" + vipAmt + "     结余积分：" + vipIntegral2 + "&#13;&#10;";
                            }

                        }
                    }
                    //--end


                    string strPayType = string.Empty;
                    // Only the payment text is computed in this pre-pass. This slip has no pay and
                    // debt totals.
                    foreach (var tmp in groupTable)
                    {
                        string tablename = Utils.ToStringEx(tmp.table);
                        if (tablename == "pos_pay")
                        {
                            DataRow[] rows = dtDesc.Select("table_name ='" + tablename + "'");
                            if (rows != null && rows.Length > 0)
                            {
                                strPayType = GetPayInfo(pays, rows);
                            }
                        }
                    }

                    // The main pass writes each table as Fields followed by Records. No field is
                    // inserted after sale_man here, so each detail row has a single sale_man
                    // value.
                    foreach (var tmp in groupTable)
                    {
                        string tablename = Utils.ToStringEx(tmp.table);
                        sbx.AppendFormat("<{0}>", tablename);
                        sbx.Append("<Fields>");
                        DataRow[] rows = dtDesc.Select("table_name ='" + tablename + "'");
                        if (rows != null && rows.Length > 0)
                        {
                            foreach (DataRow row in rows)
                            {
                                sbx.Append("<Field>");
                                string fieldname = Utils.ToStringEx(row["field_name"]);
                                string fieldtext = Utils.ToStringEx(row["field_desc"]);
                                string fieldtype = Utils.ToStringEx(row["data_type"]);
                                sbx.AppendFormat("<EName>{0}</EName>", fieldname);
                                sbx.AppendFormat("<CName>{0}</CName>", fieldtext);
                                sbx.AppendFormat("<DataType>{0}</DataType>", fieldtype);
                                sbx.Append("</Field>");
                            }

                            // Only two extra master fields are declared after the described ones:
                            // pay_info and vip_info.
                            if (tablename == nameof(pos_master))
                            {
                                sbx.Append("<Field>");
                                string fieldname0001 = "pay_info";
                                string fieldtext0001 = "支付信息";
                                string fieldtype0001 = "String";
                                string fieldname0002 = "vip_info";
                                string fieldtext0002 = "会员信息";
                                string fieldtype0002 = "String";
                                sbx.AppendFormat("<EName>{0}</EName>", fieldname0001);
                                sbx.AppendFormat("<CName>{0}</CName>", fieldtext0001);
                                sbx.AppendFormat("<DataType>{0}</DataType>", fieldtype0001);
                                sbx.Append("</Field>");
                                sbx.Append("<Field>");
                                sbx.AppendFormat("<EName>{0}</EName>", fieldname0002);
                                sbx.AppendFormat("<CName>{0}</CName>", fieldtext0002);
                                sbx.AppendFormat("<DataType>{0}</DataType>", fieldtype0002);
                                sbx.Append("</Field>");
                            }
                            else if (tablename == nameof(pos_detail))
                            {
                                // As in the pick-up slip, class and brand fields are declared only
                                // for the 超市 and 零售 trades.
                                if (SysPara.Trade == PosTrade.超市 || SysPara.Trade == PosTrade.零售)
                                {
                                    sbx.Append("<Field>");
                                    string cname = "cls_name";
                                    string cdesc = "类别";
                                    string ctype = "String";
                                    sbx.AppendFormat("<EName>{0}</EName>", cname);
                                    sbx.AppendFormat("<CName>{0}</CName>", cdesc);
                                    sbx.AppendFormat("<DataType>{0}</DataType>", ctype);
                                    sbx.Append("</Field>");
                                    sbx.Append("<Field>");
                                    string bname = "brand_name";
                                    string bdesc = "品牌";
                                    string btype = "String";
                                    sbx.AppendFormat("<EName>{0}</EName>", bname);
                                    sbx.AppendFormat("<CName>{0}</CName>", bdesc);
                                    sbx.AppendFormat("<DataType>{0}</DataType>", btype);
                                    sbx.Append("</Field>");
                                }
                            }
                        }
                        sbx.Append("</Fields>");
                        sbx.Append("<Records>");
                        if (tablename == nameof(pos_master))
                        {
                            sbx.Append("<Record>");
                            foreach (DataRow row in rows)
                            {
                                string fieldName = Utils.ToStringEx(row["field_name"]);
                                PropertyInfo[] infos = typeof(pos_master).GetProperties();

                                foreach (var item in infos)
                                {
                                    string fieldname = item.Name;
                                    if (fieldName == fieldname)
                                    {
                                        if (fieldName == "sheet_type")
                                        {
                                            // On this slip, sheet_type "31" prints 退货单, while "11"
                                            // and any other code print 销售单.
                                            string tempName = "销售单";
                                            string sheetType = Utils.ToStringEx(item.GetValue(master, null));
                                            if (sheetType == "11")
                                            {
                                                tempName = "销售单";
                                            }
                                            else if (sheetType == "31")
                                            {
                                                tempName = "退货单";
                                            }
                                            sbx.AppendFormat("<Value>{0}</Value>", tempName);
                                        }
                                        else if (fieldName == "pos_memo")
                                        {
                                            // The memo is again wrapped in CDATA, so markup
                                            // characters in it are treated as text.
                                            sbx.AppendFormat("<Value><![CDATA[{0}]]></Value>", item.GetValue(master, null));
                                        }
                                        else
                                        {
                                            sbx.AppendFormat("<Value>{0}</Value>", item.GetValue(master, null));
                                        }
                                        break;
                                    }
                                }
                            }

                            // Three values follow the described master fields: the member name, or
                            // an empty value, then the payment text, then the member block.
                            if (!string.IsNullOrWhiteSpace(vipName))
                            {
                                sbx.AppendFormat("<Value>{0}</Value>", vipName);
                            }
                            else
                            {
                                sbx.AppendFormat("<Value>{0}</Value>", "");
                            }

                            sbx.AppendFormat("<Value>{0}</Value>", strPayType);
                            sbx.AppendFormat("<Value>{0}</Value>", vipno);
                            sbx.Append("</Record>");
                        }
                        else if (tablename == nameof(pos_detail))
                        {
                            // Only the details list is printed here. There is no option to switch
                            // to an alternate list.
                            foreach (pos_detail item in details)
                            {
                                sbx.Append("<Record>");
                                foreach (DataRow row in rows)
                                {
                                    string fieldName = Utils.ToStringEx(row["field_name"]);
                                    PropertyInfo[] props = typeof(pos_detail).GetProperties();
                                    foreach (var prop in props)
                                    {
                                        string tempfieldName = prop.Name;
                                        if (tempfieldName == "unit_pack")
                                        {
                                            tempfieldName = "unit_factor";
                                        }
                                        if (fieldName == tempfieldName)
                                        {
                                            if (fieldName == nameof(pos_detail.sale_man))
                                            {
                                                // With salesperson printing off, one empty value
                                                // keeps the sale_man slot. The continue moves on to
                                                // the remaining properties, none of which is named
                                                // sale_man.
                                                if (!SysPara.Instance.setupPrintPageSet.IsPrintSaleman)
                                                {
                                                    sbx.AppendFormat("<Value>{0}</Value>", "");
                                                    continue;
                                                }
                                                // Only the salesperson's display name is written.
                                                // The stored value is not repeated because no
                                                // sale_manId field exists here.
                                                string operValue = DalSysOper.GetOperName((int?)SysPara.softid, Utils.ToStringEx(prop.GetValue(item, null)));
                                                sbx.AppendFormat("<Value>{0}</Value>", operValue);
                                            }
                                            else if (fieldName == "unit_factor")
                                            {
                                                // Unit type "B" prints the absolute quantity with
                                                // the line's unit. For example, -2 with "箱" prints
                                                // "2箱".
                                                if (item.unit_type == "B")
                                                {
                                                    string operValue = Math.Abs(Utils.ToDecimal(item.sub_qty)) + item.unit_no;
                                                    sbx.AppendFormat("<Value>{0}</Value>", operValue);
                                                }
                                                else
                                                {
                                                    string value = "";
                                                    bi_item bi_Info = new BizItemInfo().GetItemInfoItemId(Utils.ToStringEx(item.item_id));
                                                    if (bi_Info != null)
                                                    {
                                                        decimal factorValue = bi_Info.unit_factor;
                                                        decimal sunqty = item.sub_qty.HasValue ? Utils.ToDecimal(item.sub_qty) : 0;
                                                        // A zero factor becomes one before dividing. With
                                                        // factor 6 and quantity 14, the output is r = 2 and
                                                        // d = 2, giving two large units followed by two
                                                        // small units.
                                                        if (factorValue == 0) factorValue = 1;
                                                        sunqty = Math.Abs(sunqty);
                                                        decimal r = Math.Floor(sunqty / factorValue);
                                                        decimal d = sunqty % factorValue;
                                                        if (r != 0)
                                                        {
                                                            value += r + bi_Info.maxunit_no;
                                                        }
                                                        if (d != 0)
                                                        {
                                                            // When a large unit name exists, the remainder is
                                                            // joined directly after it. When that name is blank,
                                                            // a space is used instead.
                                                            if (Utils.ToStringEx(r, true) != "")
                                                            {
                                                                if (Utils.ToStringEx(bi_Info.maxunit_no, true) == "")
                                                                    value += " " + d + bi_Info.unit_no;
                                                                else
                                                                    value += d + bi_Info.unit_no;
                                                            }
                                                            else
                                                            {
                                                                value += d + bi_Info.unit_no;
                                                            }
                                                        }
                                                    }
                                                    sbx.AppendFormat("<Value>{0}</Value>", value);
                                                }
                                            }
                                            else
                                            {
                                                // Other detail columns print the raw property value.
                                                // Unlike the pick-up slip, zero-amount lines get no
                                                // [赠送] prefix here.
                                                sbx.AppendFormat("<Value>{0}</Value>", prop.GetValue(item, null));
                                            }
                                            break;
                                        }
                                    }
                                }
                                string clsName = DalItemCls.GetClsName((int?)SysPara.softid, item.cls_no);
                                sbx.AppendFormat("<Value>{0}</Value>", clsName);
                                string brandName = DalBrand.GetBrandName((int?)SysPara.softid, item.brand_no);
                                sbx.AppendFormat("<Value>{0}</Value>", brandName);
                                sbx.Append("</Record>");
                            }
                            // Replacement lines follow the regular detail records, with item names
                            // prefixed by [换购] and raw values for every other column.
                            if (cDetails != null && cDetails.Count > 0)
                            {
                                foreach (pos_detail cDetail in cDetails)
                                {
                                    sbx.Append("<Record>");
                                    foreach (DataRow row in rows)
                                    {
                                        string fieldName = Utils.ToStringEx(row["field_name"]);
                                        PropertyInfo[] props = typeof(pos_detail).GetProperties();
                                        foreach (var prop in props)
                                        {
                                            string tempfieldName = prop.Name;
                                            if (fieldName == tempfieldName)
                                            {
                                                if (fieldName == nameof(pos_detail.item_name))
                                                {
                                                    sbx.AppendFormat("<Value>[换购]{0}</Value>", cDetail.item_name);
                                                }
                                                else
                                                {
                                                    sbx.AppendFormat("<Value>{0}</Value>", prop.GetValue(cDetail, null));
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    // Class and brand names close every replacement record, as
                                    // they do for regular lines.
                                    string clsName = DalItemCls.GetClsName((int?)SysPara.softid, cDetail.cls_no);
                                    sbx.AppendFormat("<Value>{0}</Value>", clsName);
                                    string brandName = DalBrand.GetBrandName((int?)SysPara.softid, cDetail.brand_no);
                                    sbx.AppendFormat("<Value>{0}</Value>", brandName);
                                    sbx.Append("</Record>");
                                }
                            }
                        }
                        else if (tablename == nameof(pos_pay))
                        {
                            // Each payment becomes a Record, with type names and payment method
                            // names resolved through lookups.
                            foreach (pos_pay item in pays)
                            {
                                sbx.Append("<Record>");
                                string tempPayType = "支付金额：";
                                foreach (DataRow row in rows)
                                {
                                    string fieldName = Utils.ToStringEx(row["field_name"]);
                                    PropertyInfo[] props = typeof(pos_pay).GetProperties();
                                    foreach (var prop in props)
                                    {
                                        string tempfieldName = prop.Name;
                                        if (fieldName == tempfieldName)
                                        {
                                            if (fieldName == nameof(pos_pay.pay_type))
                                            {
                                                var objValue = Utils.ToStringEx(prop.GetValue(item, null));
                                                // The type name is kept in tempPayType, so this
                                                // payment's amount column can test it for 找零.
                                                tempPayType = BizCommon.GetPayTypeName(objValue);
                                                sbx.AppendFormat("<Value>{0}</Value>", tempPayType);
                                            }
                                            else if (fieldName == nameof(pos_pay.pay_way))
                                            {
                                                string tempPayWay = "现金";
                                                string payWayValue = Utils.ToStringEx(prop.GetValue(item, null));
                                                BizSysCode sysCode = new BizSysCode();
                                                // The payment method shown is the code_value from
                                                // the system code lookup, which replaces the "现金"
                                                // default.
                                                tempPayWay = sysCode.GetSysCodeValue(SysPara.softid, "2", payWayValue).code_value;
                                                sbx.AppendFormat("<Value>{0}</Value>", tempPayWay);
                                            }
                                            else if (fieldName == nameof(pos_pay.pay_amt))
                                            {
                                                // Change amounts are negated, so a stored 5 prints
                                                // as -5. This happens only when pay_type is
                                                // described ahead of pay_amt.
                                                if (tempPayType.Contains("找零"))
                                                {
                                                    decimal payAmt1 = -Utils.ToDecimal(prop.GetValue(item, null));
                                                    sbx.AppendFormat("<Value>{0}</Value>", payAmt1);
                                                }
                                                else
                                                    sbx.AppendFormat("<Value>{0}</Value>", prop.GetValue(item, null));
                                            }
                                            else
                                            {
                                                sbx.AppendFormat("<Value>{0}</Value>", prop.GetValue(item, null));
                                            }

                                            break;
                                        }
                                    }
                                }
                                sbx.Append("</Record>");
                            }
                        }
                        sbx.Append("</Records>");
                        sbx.AppendFormat("</{0}>", tablename);
                    }
                }
                catch (Exception e)
                {
                    // A failure while building the sections is logged, and the partially built
                    // command is still closed and sent.
                    Log.WriteLog(typeof(BizSale), e);
                }

                sbx.Append("</Dataset>");
                sbx.Append("</CmmdTxt>");
                sbx.Append("</CmmdInfo>");
                sbx.Append("</WebCommand>");
                sbx.Append("</bwWebDriveSrv>");

                // The complete XML is written to the debug log before encoding, so the command can
                // be read there in plain text.
                Log.WriteDebug(sbx.ToString());

                StringBuilder sbValue = new StringBuilder();

                // Every byte is percent-encoded in the same way as in the pick-up slip, so the
                // request body is three characters per UTF-8 byte.
                byte[] b = Encoding.UTF8.GetBytes(sbx.ToString());
                for (int i = 0; i < b.Length; i++)
                {
                    sbValue.Append("%" + b[i].ToString("x2"));
                }

                // The request format matches the pick-up slip: a WebCommand form value plus a JSON
                // response type.
                string str_rev = Post.Sender(Url, "WebCommand=" + sbValue.ToString() + "&respon_type=json", int.MaxValue);

                if (string.IsNullOrWhiteSpace(str_rev))
                {
                    boolReturn = false;
                    errMsg = "套打服务器无返回信息";
                    return boolReturn;
                }
                PrintModel model = JsonHelp.ToObject<PrintModel>(str_rev);
                // The result comes from the boolReturn flag in the service's JSON reply.
                boolReturn = model.boolReturn;
                // The calling thread waits one second after a reply before returning.
                Thread.Sleep(1000);

            }
            catch (WebException)
            {
                boolReturn = false;

                errMsg = "无法连接套打服务器，请检查服务端口配置是否正确";
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizSale), err);
                errMsg = err.Message;
                boolReturn = false;
            }
            return boolReturn;
        }
        /// <summary>
        /// Turns the payment list into one text line per payment, used as the pay_info value of the
        /// master record. The drs rows decide which pos_pay properties are read, so the method
        /// reads only the columns the trade describes.
        /// </summary>
        public string GetPayInfo(List<pos_pay> pays, DataRow[] drs)
        {
            string returnValue = string.Empty;
            foreach (var item in pays)
            {
                // The defaults are reset for each payment. A payment whose pay_type or pay_way is
                // not described keeps "支付金额：", "现金" or an amount of "0".
                string tempPayType = "支付金额：";
                string tempPayWay = "现金";
                string org_amt = "0";
                // Description rows are read in order, so the type label must be known before
                // pay_amt for change amounts to be negated.
                foreach (DataRow row in drs)
                {
                    string fieldName = Utils.ToStringEx(row["field_name"]);
                    PropertyInfo[] props = typeof(pos_pay).GetProperties();
                    foreach (var prop in props)
                    {
                        string fieldname = prop.Name;
                        if (fieldName == fieldname)
                        {
                            if (fieldName == "pay_type")
                            {
                                string path = Utils.ToStringEx(prop.GetValue(item, null));
                                // Type codes "00", "01", "02" and "04" map to their captions. Any
                                // other code keeps the "支付金额：" default.
                                switch (path)
                                {
                                    case "00":
                                        tempPayType = "找零金额：";
                                        break;
                                    case "01":
                                        tempPayType = "支付金额：";
                                        break;
                                    case "02":
                                        tempPayType = "免单金额：";
                                        break;
                                    case "04":
                                        tempPayType = "抹零金额：";
                                        break;
                                }
                            }
                            else if (fieldName == "pay_way")
                            {
                                string path = Utils.ToStringEx(prop.GetValue(item, null));
                                BizSysCode sysCode = new BizSysCode();
                                // The payment method name is the code_value that BizSysCode
                                // returns for category "2" and this code.
                                tempPayWay = sysCode.GetSysCodeValue(SysPara.softid, "2", path).code_value;
                            }
                            else if (fieldName == "pay_amt")
                            {
                                // Change amounts are negated before formatting. For example, a
                                // change payment stored as 5 yields an amount text of -5.
                                if (tempPayType.Contains("找零"))
                                {
                                    decimal payAmt1 = -Utils.ToDecimal(prop.GetValue(item, null));
                                    org_amt = Utils.ToStringEx(payAmt1, false);
                                }
                                else
                                    org_amt = Utils.ToStringEx(prop.GetValue(item, null), false);
                            }
                            break;
                        }
                    }
                }
                // Each payment adds a line shaped as "[method] caption amount", ending in the XML
                // carriage-return and line-feed references. For example, a change of 5 gives the
                // method name in brackets, then 找零金额：, then -5. An empty pays list returns an
                // empty string.
                returnValue += "[" + tempPayWay + "] " + tempPayType + org_amt + "&#13;&#10;";
            }
            return returnValue;
        }
    }
}
