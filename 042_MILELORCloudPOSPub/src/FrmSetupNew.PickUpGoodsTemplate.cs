/*
 * Builds a design request for the pickup-order print template selected in the print settings panel
 * and sends it to a print service on the local machine. The click handler checks the selected
 * template name and reads any saved layout from a file in the Print/TDPickUpGoods folder beside
 * the executable. It wraps that layout in an XML dataset that describes every printable field and
 * carries fixed sample records. The field list comes from BizCommon.GetTabFieldDesc for the
 * current trade, and hard-coded extra fields and a fixed ydmaster order block are added to it. The
 * XML is percent-encoded byte by byte and posted from a background thread, and when the JSON reply
 * reports success its message text replaces the template file.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using System.Threading;
using System.IO;
using MILELOR.Utility;
using System.Diagnostics;
using MILELOR.Tools;
using System.Linq;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetupNew : FrmBase
    {
        /// <summary>
        //打印样式设计
        /// <summary>
        private void btnDesignOrderQHTDModel_Click(object sender, EventArgs e)
        {
            // Everything below runs inside this try, including the two early returns, so the
            // finally block always calls Show. Any exception thrown on this thread is only logged
            // and never shown to the user. Exceptions raised inside the background thread do not
            // reach this catch; they have their own handler.
            try
            {
                // The combo box text is the template's file name inside the print folder and is
                // used as it stands, with no trimming, when the path is built below.
                string strTemplateName = PnlPrintSet.cmbOrderQHTDPrintModel.Text;
                // The literal name default is refused before the blank check. A name made only of
                // spaces passes this test and is then stopped by IsNullOrWhiteSpace.
                if (strTemplateName == "default")
                {
                    MessageBoxEx.Show("默认模板样式(default)不能设计！");
                    return;
                }
                if (string.IsNullOrWhiteSpace(strTemplateName))
                {
                    MessageBoxEx.Show("请选择样式！");
                    return;
                }
                // StartPrint and RestartPrint run before Hide. If either throws, the outer catch
                // logs it and finally shows the form again, and no request is sent.
                this.TopMost = false;//取消最前面显示
                StartPrint();
                RestartPrint();
                // The form stays hidden only until the finally block runs. That happens right
                // after the worker thread starts, not when the service replies.
                this.Hide();
                // The folder is found from the running executable's path, not the working
                // directory, so the template location does not depend on how the program was
                // started.
                string strPath = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                string strPrintPath = Path.Combine(strPath, "Print", "TDPickUpGoods");
                // CreateDirectory builds the whole Print and TDPickUpGoods chain when needed, so
                // the worker thread's file write has a folder to land in.
                if (!Directory.Exists(strPrintPath))
                {
                    Directory.CreateDirectory(strPrintPath);
                }
                string strTemplateXml = string.Empty;
                string tempPath = Path.Combine(strPrintPath, strTemplateName);
                // Only the first line of the file is read, so a saved layout must sit on a single
                // line, and anything after the first newline is ignored. When no file exists, the
                // layout stays empty and an empty CDATAText element is sent.
                if (File.Exists(tempPath))
                {
                    StreamReader sr = File.OpenText(tempPath);
                    strTemplateXml = sr.ReadLine();
                    sr.Close();
                }

                string strTDPrintport = this.PnlPrintSet.txtTDPrintport.Text.Trim();
                string strUrl = "http://127.0.0.1:" + strTDPrintport + "/";
                // The printer name is XML-escaped when it is placed in the Dataset attribute
                // below, so a name such as A&B is sent as A&amp;B.
                string strPrintName = this.PnlPrintSet.cmbTDPrint.Text;//打印机名称
                StringBuilder sbxml = new StringBuilder();
                sbxml.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                sbxml.Append("<bwWebDriveSrv>");
                sbxml.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sbxml.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                sbxml.Append("<CmmdTxt>");
                // The saved layout is inserted verbatim, without escaping or a CDATA section, so
                // whatever the file holds becomes part of the XML markup.
                sbxml.AppendFormat("<CDATAText>{0}</CDATAText>", strTemplateXml);
                sbxml.AppendFormat("<Dataset PrintType='{0}' Printer='{1}'>", "2", System.Security.SecurityElement.Escape(strPrintName));
                //打印字段
                string tradeCode = "Business";
                // The trade code selects which field descriptions GetTabFieldDesc returns.
                // Business and GroceryStore share the code Business, and any trade not listed also
                // falls back to Business, so the initial value is always replaced by an assignment
                // in the switch.
                switch (SysPara.Trade)
                {
                    case PosTrade.Business:
                    case PosTrade.GroceryStore:
                        tradeCode = "Business";
                        break;
                    case PosTrade.Restaurant:
                        tradeCode = "Food";
                        break;
                    case PosTrade.Clothing:
                        tradeCode = "Clothing";
                        break;
                    case PosTrade.SelfService:
                        tradeCode = "SelfService";
                        break;
                    default:
                        tradeCode = "Business";
                        break;
                }

                // All field and sample-record XML is built inside this inner try. If anything
                // throws, the error is logged and the closing tags after the catch are still
                // appended. The request is then sent with whatever part of the dataset was built
                // so far, and the ydmaster block is skipped.
                BizCommon bs = new BizCommon();
                try
                {
                    //获取全部打印字段
                    DataTable myTable1 = bs.GetTabFieldDesc(tradeCode);
                    // Grouping by table_name yields each table name once, in the order its first
                    // row appears, so the table blocks are written in the order the data source
                    // returns the rows.
                    var query = from row in myTable1.AsEnumerable()
                                group row by new { table_name = row.Field<string>("table_name") } into m
                                select new
                                {
                                    table_name = m.Key.table_name
                                };
                    foreach (var item in query)
                    {
                        // Each table becomes an element named after it. It holds a Fields list
                        // and, for pos_master, pos_detail and pos_pay, a Records list of sample
                        // values.
                        string strTableName = Utils.ToStringEx(item.table_name);
                        sbxml.AppendFormat("<{0}>", strTableName);
                        sbxml.Append("<Fields>");
                        // Select returns the matching rows in table order, and that order sets the
                        // order of the Field elements inside this table's block.
                        DataRow[] dr = myTable1.Select("table_name ='" + strTableName + "'");
                        // When no rows match, the Fields element stays empty. The extra pos_master
                        // and pos_detail fields below are skipped as well, because they sit inside
                        // this check, yet the sample records are still written.
                        if (dr != null && dr.Length > 0)
                        {
                            foreach (DataRow r in dr)
                            {
                                sbxml.Append("<Field>");
                                string fieldName = Utils.ToStringEx(r["field_name"]);
                                string fieldDesc = Utils.ToStringEx(r["field_desc"]);
                                string dataType = Utils.ToStringEx(r["data_type"]);
                                sbxml.AppendFormat("<EName>{0}</EName>", fieldName);
                                sbxml.AppendFormat("<CName>{0}</CName>", fieldDesc);
                                sbxml.AppendFormat("<DataType>{0}</DataType>", dataType);
                                sbxml.Append("</Field>");
                                // The extra sale_manId field is inserted directly after sale_man,
                                // so every pos_detail field that follows moves one place later in
                                // the list.
                                if (strTableName == "pos_detail" && fieldName == "sale_man")//营业员ID
                                {
                                    sbxml.Append("<Field>");
                                    sbxml.AppendFormat("<EName>{0}</EName>", "sale_manId");
                                    sbxml.AppendFormat("<CName>{0}</CName>", "营业员ID");
                                    sbxml.Append("<DataType>String</DataType>");
                                    sbxml.Append("</Field>");
                                }
                            }

                            // These fields do not come from the data source. They are appended
                            // after all database fields of pos_master in this fixed order:
                            // pay_info, vip_info, debt_amt, org_amt, pay_amt, oper_name.
                            if (strTableName == "pos_master")//加入支付信息字段
                            {
                                sbxml.Append("<Field>");
                                string fieldName = "pay_info";
                                string fieldDesc = "支付信息";
                                string dataType = "String";
                                sbxml.AppendFormat("<EName>{0}</EName>", fieldName);
                                sbxml.AppendFormat("<CName>{0}</CName>", fieldDesc);
                                sbxml.AppendFormat("<DataType>{0}</DataType>", dataType);
                                sbxml.Append("</Field>");

                                sbxml.Append("<Field>");
                                string vip_info = "vip_info";
                                string vip_infoCname = "会员信息";
                                string vip_infoDataType = "String";
                                sbxml.AppendFormat("<EName>{0}</EName>", vip_info);
                                sbxml.AppendFormat("<CName>{0}</CName>", vip_infoCname);
                                sbxml.AppendFormat("<DataType>{0}</DataType>", vip_infoDataType);
                                sbxml.Append("</Field>");

                                sbxml.Append("<Field>");
                                sbxml.AppendFormat("<EName>{0}</EName>", "debt_amt");
                                sbxml.AppendFormat("<CName>{0}</CName>", "会员欠款金额");
                                sbxml.Append("<DataType>float</DataType>");
                                sbxml.Append("</Field>");

                                sbxml.Append("<Field>");
                                sbxml.AppendFormat("<EName>{0}</EName>", "org_amt");
                                sbxml.AppendFormat("<CName>{0}</CName>", "支付金额");
                                sbxml.Append("<DataType>float</DataType>");
                                sbxml.Append("</Field>");

                                sbxml.Append("<Field>");
                                sbxml.AppendFormat("<EName>{0}</EName>", "pay_amt");
                                sbxml.AppendFormat("<CName>{0}</CName>", "实收金额");
                                sbxml.Append("<DataType>float</DataType>");
                                sbxml.Append("</Field>");

                                sbxml.Append("<Field>");
                                sbxml.AppendFormat("<EName>{0}</EName>", "oper_name");
                                sbxml.AppendFormat("<CName>{0}</CName>", "收银员名称");
                                sbxml.Append("<DataType>String</DataType>");
                                sbxml.Append("</Field>");
                            }
                            else if (strTableName == "pos_detail")
                            {
                                // Restaurant and SelfService get no class or brand fields. For
                                // Clothing, Business and GroceryStore, cls_name and brand_name are
                                // appended at the end of the pos_detail list.
                                if (SysPara.Trade == PosTrade.Clothing || SysPara.Trade == PosTrade.Business || SysPara.Trade == PosTrade.GroceryStore)//加入类别字段
                                {
                                    sbxml.Append("<Field>");
                                    string fieldName = "cls_name";
                                    string fieldDesc = "类别";
                                    string dataType = "String";
                                    sbxml.AppendFormat("<EName>{0}</EName>", fieldName);
                                    sbxml.AppendFormat("<CName>{0}</CName>", fieldDesc);
                                    sbxml.AppendFormat("<DataType>{0}</DataType>", dataType);
                                    sbxml.Append("</Field>");

                                    sbxml.Append("<Field>");
                                    string brandName = "brand_name";
                                    string brandDesc = "品牌";
                                    string dataBrandType = "String";
                                    sbxml.AppendFormat("<EName>{0}</EName>", brandName);
                                    sbxml.AppendFormat("<CName>{0}</CName>", brandDesc);
                                    sbxml.AppendFormat("<DataType>{0}</DataType>", dataBrandType);
                                    sbxml.Append("</Field>");                                    
                                }
                            }
                        }

                        sbxml.Append("</Fields>");
                        if (strTableName == "pos_master")
                        {
                            // A Value carries no field name, so its position is the only link the
                            // XML gives between it and a field. The last six values here follow
                            // the order of the six extra pos_master fields, and the two
                            // restaurant-only values move everything after them one place later.
                            sbxml.Append("<Records>");
                            sbxml.Append("<Record>");
                            // All values in these records are fixed literals for the designer's
                            // preview and are not read from any sale.
                            sbxml.AppendFormat("<Value>{0}</Value>", "100120160930001");
                            if (SysPara.Trade == PosTrade.Restaurant)
                            {
                                sbxml.AppendFormat("<Value>{0}</Value>", "午市");
                            }
                            sbxml.AppendFormat("<Value>{0}</Value>", "取货单");
                            if (SysPara.Trade == PosTrade.Restaurant)
                            {
                                sbxml.AppendFormat("<Value>{0}</Value>", "001");
                            }
                            // This is the only value in the pos_master sample that changes from
                            // call to call, and its text form depends on Utils.ToStringEx.
                            sbxml.AppendFormat("<Value>{0}</Value>", Utils.ToStringEx(DateTime.Now));
                            sbxml.AppendFormat("<Value>{0}</Value>", "1001");
                            sbxml.AppendFormat("<Value>{0}</Value>", "深圳市华强北");
                            sbxml.AppendFormat("<Value>{0}</Value>", "无名氏");
                            sbxml.AppendFormat("<Value>{0}</Value>", "01");
                            sbxml.AppendFormat("<Value>{0}</Value>", "100");
                            sbxml.AppendFormat("<Value>{0}</Value>", "备注：测试");
                            sbxml.AppendFormat("<Value>{0}</Value>", "00001");
                            sbxml.AppendFormat("<Value>{0}</Value>", "00000001");
                            sbxml.AppendFormat("<Value>{0}</Value>", "0.01");
                            sbxml.AppendFormat("<Value>{0}</Value>", "0.01");
                            sbxml.AppendFormat("<Value>{0}</Value>", "张三");

                            // &#13;&#10; are XML character references for CR and LF. They let the
                            // sample payment and member blocks show as several lines inside one
                            // field.
                            sbxml.AppendFormat("<Value>{0}</Value>", "[银行卡] 支付金额：600.00&#13;&#10;[现金] 支付金额：100.00&#13;&#10;[现金] 找零金额：42.00");
                            sbxml.AppendFormat("<Value>{0}</Value>", "会员卡内号：1234&#13;&#10;会员编号：00001     会员名称：小明&#13;&#10;会员电话：13888888888&#13;&#10;会员地址：示例市示例区示例大厦&#13;&#10;本次消费：658.00     结余余额：8848.00&#13;&#10;本次积分：658.00     结余积分：8848.00");

                            sbxml.AppendFormat("<Value>{0}</Value>", "100");
                            sbxml.AppendFormat("<Value>{0}</Value>", "100");
                            sbxml.AppendFormat("<Value>{0}</Value>", "100");
                            sbxml.AppendFormat("<Value>{0}</Value>", "系统管理员");

                            sbxml.Append("</Record>");
                            sbxml.Append("</Records>");
                        }
                        else if (strTableName == "pos_detail")
                        {
                            // pos_detail gets two sample lines. Each starts with the same seven
                            // kinds of values, and the trade decides the rest. Clothing adds
                            // colour and size samples before the shared ones, Business and
                            // GroceryStore add extra amounts, and any other trade gets five values
                            // with no class or brand.
                            sbxml.Append("<Records>");
                            sbxml.Append("<Record>");
                            sbxml.AppendFormat("<Value>{0}</Value>", "黑色毛衣");
                            sbxml.AppendFormat("<Value>{0}</Value>", "100011");
                            sbxml.AppendFormat("<Value>{0}</Value>", 1);
                            sbxml.AppendFormat("<Value>{0}</Value>", 129);
                            sbxml.AppendFormat("<Value>{0}</Value>", 129);
                            sbxml.AppendFormat("<Value>{0}</Value>", 20001112);
                            sbxml.AppendFormat("<Value>{0}</Value>", "件");
                            // These branch conditions match the one that added cls_name and
                            // brand_name, so in the trades that got those two fields each record
                            // ends with the class and brand samples.
                            if (SysPara.Trade == PosTrade.Clothing)
                            {
                                sbxml.AppendFormat("<Value>{0}</Value>", "黑色");
                                sbxml.AppendFormat("<Value>{0}</Value>", "XXL");
                                sbxml.AppendFormat("<Value>{0}</Value>", "系统管理员");
                                sbxml.AppendFormat("<Value>{0}</Value>", 1001);
                                sbxml.AppendFormat("<Value>{0}</Value>", "1*100");
                                sbxml.AppendFormat("<Value>{0}</Value>", 15);
                                sbxml.AppendFormat("<Value>{0}</Value>", "预置类");
                                sbxml.AppendFormat("<Value>{0}</Value>", "预置品牌");
                            }
                            else if (SysPara.Trade == PosTrade.GroceryStore || SysPara.Trade == PosTrade.Business)
                            {
                                sbxml.AppendFormat("<Value>{0}</Value>", "系统管理员");
                                sbxml.AppendFormat("<Value>{0}</Value>", 1001);
                                sbxml.AppendFormat("<Value>{0}</Value>", "1*100");
                                sbxml.AppendFormat("<Value>{0}</Value>", 100);
                                sbxml.AppendFormat("<Value>{0}</Value>", 100);
                                sbxml.AppendFormat("<Value>{0}</Value>", 20001112);
                                sbxml.AppendFormat("<Value>{0}</Value>", 15);
                                sbxml.AppendFormat("<Value>{0}</Value>", "预置类");
                                sbxml.AppendFormat("<Value>{0}</Value>", "预置品牌");
                            }
                            else
                            {
                                sbxml.AppendFormat("<Value>{0}</Value>", "系统管理员");
                                sbxml.AppendFormat("<Value>{0}</Value>", 1001);
                                sbxml.AppendFormat("<Value>{0}</Value>", 0);
                                sbxml.AppendFormat("<Value>{0}</Value>", "1*100");
                                sbxml.AppendFormat("<Value>{0}</Value>", 10);
                            }
                            sbxml.Append("</Record>");

                            sbxml.Append("<Record>");
                            sbxml.AppendFormat("<Value>{0}</Value>", "风衣");
                            sbxml.AppendFormat("<Value>{0}</Value>", "100012");
                            sbxml.AppendFormat("<Value>{0}</Value>", 1);
                            sbxml.AppendFormat("<Value>{0}</Value>", 529);
                            sbxml.AppendFormat("<Value>{0}</Value>", 529);
                            sbxml.AppendFormat("<Value>{0}</Value>", 20001113);
                            sbxml.AppendFormat("<Value>{0}</Value>", "件");
                            if (SysPara.Trade == PosTrade.Clothing)
                            {
                                sbxml.AppendFormat("<Value>{0}</Value>", "红色");
                                sbxml.AppendFormat("<Value>{0}</Value>", "M");
                                sbxml.AppendFormat("<Value>{0}</Value>", "系统管理员");
                                sbxml.AppendFormat("<Value>{0}</Value>", 1001);
                                sbxml.AppendFormat("<Value>{0}</Value>", 0);
                                sbxml.AppendFormat("<Value>{0}</Value>", "1*100");
                                sbxml.AppendFormat("<Value>{0}</Value>", "预置类");
                                sbxml.AppendFormat("<Value>{0}</Value>", "预置品牌");
                            }
                            else if (SysPara.Trade == PosTrade.GroceryStore || SysPara.Trade == PosTrade.Business)
                            {
                                sbxml.AppendFormat("<Value>{0}</Value>", "系统管理员");
                                sbxml.AppendFormat("<Value>{0}</Value>", 1001);
                                sbxml.AppendFormat("<Value>{0}</Value>", 0);
                                sbxml.AppendFormat("<Value>{0}</Value>", "1*100");
                                sbxml.AppendFormat("<Value>{0}</Value>", 500);
                                sbxml.AppendFormat("<Value>{0}</Value>", 500);
                                sbxml.AppendFormat("<Value>{0}</Value>", 20001113);
                                sbxml.AppendFormat("<Value>{0}</Value>", 10);
                                sbxml.AppendFormat("<Value>{0}</Value>", "预置类");
                                sbxml.AppendFormat("<Value>{0}</Value>", "预置品牌");
                            }
                            else
                            {
                                sbxml.AppendFormat("<Value>{0}</Value>", "系统管理员");
                                sbxml.AppendFormat("<Value>{0}</Value>", 1001);
                                sbxml.AppendFormat("<Value>{0}</Value>", 0);
                                sbxml.AppendFormat("<Value>{0}</Value>", "1*100");
                                sbxml.AppendFormat("<Value>{0}</Value>", 10);
                            }

                            sbxml.Append("</Record>");
                            sbxml.Append("</Records>");
                        }
                        else if (strTableName == "pos_pay")
                        {
                            // pos_pay gets one sample line of five values.
                            sbxml.Append("<Records>");
                            sbxml.Append("<Record>");
                            sbxml.AppendFormat("<Value>{0}</Value>", "支付");
                            sbxml.AppendFormat("<Value>{0}</Value>", "现金");
                            sbxml.AppendFormat("<Value>{0}</Value>", 100);
                            sbxml.AppendFormat("<Value>{0}</Value>", 111);
                            sbxml.AppendFormat("<Value>{0}</Value>", 8848);
                            sbxml.Append("</Record>");
                            sbxml.Append("</Records>");
                        }
                        // Any other table from the data source is closed here with only its Fields
                        // list and no Records.
                        sbxml.AppendFormat("</{0}>", strTableName);
                    }
                    //订单信息
                    sbxml.Append("<ydmaster>");
                    sbxml.Append("<Fields>");
                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>sheet_no</EName>");
                    sbxml.Append("<CName>订单号</CName>");
                    sbxml.Append("<DataType>String</DataType>");
                    sbxml.Append("</Field>");

                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>oper_id</EName>");
                    sbxml.Append("<CName>收银员</CName>");
                    sbxml.Append("<DataType>String</DataType>");
                    sbxml.Append("</Field>");

                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>pos_memo</EName>");
                    sbxml.Append("<CName>订单备注</CName>");
                    sbxml.Append("<DataType>String</DataType>");
                    sbxml.Append("</Field>");

                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>cust_name</EName>");
                    sbxml.Append("<CName>客户名称</CName>");
                    sbxml.Append("<DataType>String</DataType>");
                    sbxml.Append("</Field>");

                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>cust_tel</EName>");
                    sbxml.Append("<CName>客户电话</CName>");
                    sbxml.Append("<DataType>String</DataType>");
                    sbxml.Append("</Field>");

                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>cust_addr</EName>");
                    sbxml.Append("<CName>客户地址</CName>");
                    sbxml.Append("<DataType>String</DataType>");
                    sbxml.Append("</Field>");
                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>vip_integral</EName>");
                    sbxml.Append("<CName>会员积分</CName>");
                    sbxml.Append("<DataType>float</DataType>");
                    sbxml.Append("</Field>");
                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>vip_Addr</EName>");
                    sbxml.Append("<CName>会员地址</CName>");
                    sbxml.Append("<DataType>String</DataType>");
                    sbxml.Append("</Field>");
                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>vip_name</EName>");
                    sbxml.Append("<CName>会员名称</CName>");
                    sbxml.Append("<DataType>String</DataType>");
                    sbxml.Append("</Field>");
                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>vipNo</EName>");
                    sbxml.Append("<CName>会员号</CName>");
                    sbxml.Append("<DataType>String</DataType>");
                    sbxml.Append("</Field>");

                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>order_date</EName>");
                    sbxml.Append("<CName>订货日期</CName>");
                    sbxml.Append("<DataType>String</DataType>");
                    sbxml.Append("</Field>");

                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>order_amt</EName>");
                    sbxml.Append("<CName>预付订金</CName>");
                    sbxml.Append("<DataType>float</DataType>");
                    sbxml.Append("</Field>");
                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>org_amt</EName>");
                    sbxml.Append("<CName>订单总金额</CName>");
                    sbxml.Append("<DataType>float</DataType>");
                    sbxml.Append("</Field>");

                    sbxml.Append("<Field>");
                    sbxml.Append("<EName>debtAmt</EName>");
                    sbxml.Append("<CName>会员欠款</CName>");
                    sbxml.Append("<DataType>String</DataType>");
                    sbxml.Append("</Field>");

                    sbxml.Append("</Fields>");
                    // The fourteen values below are listed in the same order as the fields above,
                    // from sheet_no through debtAmt.
                    sbxml.Append("<Records>");
                    sbxml.Append("<Record>");
                    sbxml.Append("<Value>D2025112411040344</Value>");
                    sbxml.Append("<Value>张三</Value>");
                    sbxml.Append("<Value>采用顺丰快递邮寄</Value>");
                    sbxml.Append("<Value>李四</Value>");
                    sbxml.Append("<Value>0755-88888888</Value>");
                    sbxml.Append("<Value>深圳市龙岗区</Value>");
                    sbxml.Append("<Value>100</Value>");
                    sbxml.Append("<Value>示例市示例区</Value>");
                    sbxml.Append("<Value>某某人</Value>");
                    sbxml.Append("<Value>00001</Value>");
                    sbxml.Append("<Value>2025-11-25 16:48:09</Value>");
                    sbxml.Append("<Value>100.00</Value>");
                    sbxml.Append("<Value>658.00</Value>");
                    sbxml.AppendFormat("<Value>{0}</Value>", "0.00");
                    sbxml.Append("</Record>");
                    sbxml.Append("</Records>");
                    sbxml.Append("</ydmaster>");
                }

                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmSetupNew), ex);
                }
                // These closing tags are appended whether or not the inner try finished, so the
                // envelope elements opened before it are always closed.
                sbxml.Append("</Dataset>");
                sbxml.Append("</CmmdTxt>");
                sbxml.Append("</CmmdInfo>");
                sbxml.Append("</WebCommand>");
                sbxml.Append("</bwWebDriveSrv>");
                // Each byte of the UTF-8 text is written as a percent sign followed by two
                // lowercase hex digits, ASCII included. For example, < (0x3C) becomes %3c, and a
                // character in the basic CJK range takes three bytes and so becomes three such
                // triplets. As a result, no character of the XML can be read as a form separator
                // such as & or =.
                StringBuilder sb = new StringBuilder();
                Byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sbxml.ToString());
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb.Append("%" + bytes[i].ToString("x2"));
                }
                // The request and the file write run on a separate thread, so the UI thread is not
                // blocked while Sender waits for the reply. The captured strUrl, sb and tempPath
                // are not changed after this point.
                Thread t = new Thread(() =>
                {
                    try
                    {
                    // The body is a form-style string that sends the encoded XML as WebCommand and
                    // sets respon_type to json, and the reply is then parsed as JSON into
                    // PrintModel.
                    string strJson = Sender(strUrl, "WebCommand=" + sb.ToString() + "&respon_type=json");
                    PrintModel o = JsonHelp.ToObject<PrintModel>(strJson);
                    // A reply that parses to null is treated the same way as boolReturn being
                    // false.
                    bool bl = o != null && o.boolReturn;
                    string msg = string.Empty;
                    // Only a successful reply supplies a layout. Otherwise the template file is
                    // left as it is.
                    if (bl)
                    {
                        msg = o.message;
                    }
                    else
                    {
                        return;
                    }
                    if (Directory.Exists(tempPath))
                    {
                        File.Delete(tempPath);
                    }
                    // CreateText creates the file or truncates an existing one, so the new layout
                    // replaces the old content entirely. WriteLine adds a trailing newline, and a
                    // layout that contains line breaks would be cut at the first one on the next
                    // read.
                    StreamWriter sw = File.CreateText(tempPath);
                    sw.WriteLine(msg);
                    sw.Close();
                    }
                    catch (Exception threadException)
                    {
                        // Exceptions here never reach the UI thread's catch, and an unhandled
                        // exception on a thread ends the process, so this handler limits a failure
                        // to a log entry.
                        Log.WriteLog(typeof(FrmSetupNew), threadException);
                    }
                });
                // As a background thread, it does not keep the process alive if the application
                // exits before the reply arrives. The apartment state must be set before Start,
                // which is why it comes first.
                t.IsBackground = true;
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
            finally
            {
                // This runs right after the worker starts, whether the handler succeeded, returned
                // early or failed, so the settings form can reappear while the request is still in
                // flight.
                this.Show();
            }
        }
    }
}
