using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.IO.Ports;
using System.Diagnostics;
using MILELOR.Utility;
using System.Threading;
using MILELOR.Food.POS.Device;
using MILELOR.Food.Model;
using MILELOR.Food.POS.Device.ThreadPrint;
using TDStructure = MILELOR.Food.Model.TDPrintModel.TDStructure;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// Holds only helper objects as fields; each RunInTread call builds a new data record and XML
    /// buffer, so no print state is carried from one call to the next.
    /// </summary>
    public class BizTDPrint
    {
        /// <summary>
        /// Supplies the layout rows (TDStructure) for a template kind through GetDesign; when it
        /// returns none, RunInTread stops and returns false.
        /// </summary>
        BizTDDesign bizTDDesign = new BizTDDesign();
        /// <summary>
        /// Used only by GetBranch, which calls GetAliBranchInfo or GetMysqlBranchInfo depending on
        /// SysParam.IsCloudModel.
        /// </summary>
        BizBranch bizBranch = new BizBranch();
        /// <summary>
        /// Gives the flow-number length that GetPrinterData uses to cut sheet numbers down to their
        /// last characters.
        /// </summary>
        BizCommand comm = new BizCommand();
        /// <summary>
        /// Member lookup used by GetVipInfo; GetPrinterData and the second overload create their
        /// own BizVipInfo instances instead of using this one.
        /// </summary>
        BizVipInfo bizVipInfo = new BizVipInfo();
        /// <summary>
        /// 套打打印
        /// </summary>
        /// <param name="posSale">销售数据</param>
        /// <param name="printType">打印类型</param>
        /// <param name="errMsg">错误信息</param>
        public bool RunInTread(PosSaleParam posSale, PrintType printType, ref string errMsg)
        {
            // Early exits return false directly and an exception leaves this false, so it only
            // becomes true once every requested send has returned a non-blank reply.
            bool ret = false;
            try
            {
                //打开驱动
                StartPro();

                string printTable = "all"; //默认打印类型为全部
                string LogName = "台单";
                string tableDir = "DeskModel";
                string filePath = string.Empty;

                // Three values follow from the print type: printTable selects the design rows,
                // tableDir the template subfolder under TDPrint, and filePath the configured
                // template file name. Desk_BBill and any other type take the default branch, so
                // they share the desk design, the DeskModel folder and the TDDeskPrintModel file.
                switch (printType)
                {
                    case PrintType.Pay:
                        printTable = "pay"; //结账模板
                        LogName = "结账单";
                        tableDir = "PayModel";
                        filePath = MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.TDPayPrintModel;
                        break;
                    case PrintType.PrePay:
                        printTable = "prepay"; //预结账模板
                        LogName = "预结账单";
                        tableDir = "PrePayModel";
                        filePath = MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.TDPrePayPrintModel;
                        break;
                    default:
                        printTable = "all"; //默认打印类型为全部
                        LogName = "台单";
                        tableDir = "DeskModel";
                        filePath = MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.TDDeskPrintModel;
                        break;
                }
                // The null check comes after the switch so the message can name the bill kind; a
                // null sale for a pay bill gives "没有结账单数据可打印".
                if (posSale == null)
                {
                    errMsg = "没有" + LogName + "数据可打印";
                    return false;
                }

                //读取套打打印机名称
                string tdPrintName = MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.TDPrintName.ToString();
                tdPrintName = string.IsNullOrEmpty(tdPrintName) ? "" : tdPrintName.Trim();
                if (tdPrintName == "")
                {
                    errMsg = "没有设置套打打印机，套打失败";
                    return false;
                }
                //读取套打驱动端口
                string tdPrintPort = string.IsNullOrEmpty(MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.TDPrintPort) ? "" : MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.TDPrintPort.Trim();
                if (tdPrintPort == "")
                    tdPrintPort = MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.TDPrintPort = "7097";
                // For desk bills the ISFindTableList setting works as a switch: when it is false
                // the call returns false without setting errMsg.
                if (printType == PrintType.Desk_BBill)
                {
                    if (MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.ISFindTableList == false) return false;
                }

                string path = Path.Combine(Application.StartupPath, "TDPrint");
                // A missing folder is created and the call still fails; on the next call the
                // folder check passes and the file setting and file are checked instead.
                if (!System.IO.Directory.Exists(path))
                {
                    errMsg = LogName + "模板不存在，套打失败";
                    System.IO.Directory.CreateDirectory(path);
                    return false;
                }
                string tableDirPath = Path.Combine(path, tableDir);
                // The same rule applies to the subfolder for this bill kind: it is created when
                // missing, and this call returns false with the template-missing message.
                if (!System.IO.Directory.Exists(tableDirPath))
                {
                    errMsg = LogName + "模板不存在，套打失败";
                    System.IO.Directory.CreateDirectory(tableDirPath);
                    return false;
                }

                // The configured file name is only checked once both folders exist, so an empty
                // setting is reported after any missing-folder error.
                filePath = string.IsNullOrEmpty(filePath) ? "" : filePath.Trim();
                if (filePath == "")
                {
                    errMsg = LogName + "没有设置模板，套打失败";
                    return false;
                }
                string printFile = Path.Combine(tableDirPath, filePath);

                if (!File.Exists(printFile))
                {
                    errMsg = LogName + "模板不存在，套打失败";
                    return false;
                }

                string strKxCode = string.Empty;
                // Only the first line of the template file is read; it goes unchanged into the
                // CDATAText element of the command.
                StreamReader sr = File.OpenText(printFile);//分离地址和文件名
                strKxCode = sr.ReadLine();//读取第一行信息
                sr.Close();

                //设置套打份数绑定到POS机本地默认值1份        
                if (!(MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.TDDeskPrintNum > 0))
                    MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.TDDeskPrintNum = 1;
                //获取套打设置                        
                List<TDStructure> structures = bizTDDesign.GetDesign(printTable);
                // The desk copy count has already been defaulted to 1 and written back to the
                // settings at this point; an empty design returns false with errMsg left as the
                // caller passed it.
                if (!(structures.Count > 0)) return false;
                //获取打印数据                
                Model.PrintModel.pos_TDPrintdata printerData = new Model.PrintModel.pos_TDPrintdata();
                // Fills printerData in place from the sale; the Desk, Master and Details parts it
                // sets are the values the switches below copy into the XML.
                GetPrinterData(posSale, printType, printerData);
                //拼接XML                
                StringBuilder strXml = new StringBuilder();
                // The XML is built by string appends: the bwWebDriveSrv root wraps one WebCommand
                // stamped with the current local time, whose CmmdInfo carries the template text
                // and a Dataset with one element per design table.
                strXml.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                strXml.Append("<bwWebDriveSrv>");
                strXml.AppendFormat("<WebCommand SendDateTime=\"{0}\" Note=\"\" FromUrl=\"\" Guid=\"\">", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                strXml.Append("<CmmdInfo CmmdType=\"19\" PageNums=\"1\">");
                strXml.Append("<CmmdTxt>");
                strXml.AppendFormat("<CDATAText>{0}</CDATAText>", strKxCode);
                // Only the printer name is escaped here; the title is "套打" plus the fixed bill
                // label, and the PrintType attribute is always "0".
                strXml.AppendFormat("<Dataset PrintType='{0}' Printer='{1}' Title='套打{2}' >", "0", System.Security.SecurityElement.Escape(tdPrintName), LogName);
                // The layout rows are grouped by TableName. Each group becomes one XML element
                // named after that table, holding a Fields list and a Records list, its Values in the Fields' order.
                var groups = structures.OrderBy(p => p.FieldOrder).GroupBy(p => p.TableName);

                //点菜总数量
                decimal DishNumSum = 0;
                //实际数总量
                decimal RealTotalAmount = 0;
                //会员积分总量
                decimal VipIntegral = 0;

                // Adds up vip_integral over all detail lines, with null counted as zero;
                // GetVipInfo receives this total as the points of this sale and prints it only
                // when it is above zero.
                if (posSale.details?.Count > 0)
                {
                    foreach (var saleItemInfo in posSale.details)
                    {
                        VipIntegral += saleItemInfo.vip_integral ?? 0;
                        if (saleItemInfo.is_itemcs != "1")
                        {
                            DishNumSum += saleItemInfo.sub_qty ?? 0;
                        }
                        RealTotalAmount += saleItemInfo.real_amt ?? 0;

                        //点菜总数量
                        if ((saleItemInfo.is_itemcs ?? "") == "1" && saleItemInfo.posDetails?.Count > 0)
                        {
                            foreach (pos_detailcs pos_Detailcs in saleItemInfo.posDetails)
                                DishNumSum += saleItemInfo.sub_qty ?? 0;
                        }
                        else if ((saleItemInfo.is_itemcs ?? "") == "2" && saleItemInfo.posDetails?.Count > 0)
                        {
                            foreach (pos_detailcs pos_Detailcs in saleItemInfo.posDetails)
                                DishNumSum += saleItemInfo.sub_qty ?? 0;
                        }
                    }
                }
                // Member text is built before the table loop because the pos_master record reads
                // printerData.Master.vip_info; GetVipInfo returns an empty string unless the sale
                // has a vip_no and the design shows a vip_info field on pos_master.
                string vipInfo = GetVipInfo(posSale.master?.vip_no, posSale.master?.real_amt, VipIntegral, structures);                  
                printerData.Master.vip_info = vipInfo;
                // GroupBy keeps the order in which table names first appear in the sorted rows, so
                // tables are written in order of their lowest FieldOrder, and rows inside each
                // group stay sorted; the value loops below walk group without sorting again and
                // still match the Fields order.
                foreach (var group in groups)
                {
                    string tableName = group.Key;
                    strXml.AppendFormat("<{0}>", tableName);
                    strXml.Append("<Fields>");                    
                    // Each Field lists FieldName, Description and DataType as they come from the
                    // design, with no escaping.
                    foreach (var item in group.OrderBy(p => p.FieldOrder))
                    {
                        strXml.Append("<Field>");
                        strXml.AppendFormat("<EName>{0}</EName>", item.FieldName);
                        strXml.AppendFormat("<CName>{0}</CName>", item.Description);
                        strXml.AppendFormat("<DataType>{0}</DataType>", item.DataType);
                        strXml.Append("</Field>");
                    }                   
                    strXml.Append("</Fields>");
                    strXml.Append("<Records>");                    
                    // Four table names are filled from printerData: desk and pos_master give one
                    // record each, pos_detail gives one record per kept detail line, and pos_pay
                    // gives one record. Any other table name gets its Fields and an empty Records
                    // element.
                    if (tableName == "desk") //BLL端装值                                          
                    {
                        strXml.Append("<Record>");   
                        foreach (var item in group)
                        {                                                      
                            string value = string.Empty;
                            // A field name with no case here leaves value empty, so every Field
                            // still gets a Value and the column positions stay aligned.
                            switch (item.FieldName)
                            {
                                case "branch_no":
                                    value = printerData.Desk.branch_no;
                                    break;
                                case "branch_name":
                                    value = printerData.Desk.branch_name;
                                    break;
                                case "dr_no":
                                    value = printerData.Desk.dr_no;
                                    break;
                                case "dr_name":
                                    value = printerData.Desk.dr_name;
                                    break;
                                case "sheet_no":
                                    value = printerData.Desk.sheet_no;
                                    break;
                                case "sect_no":
                                    value = printerData.Desk.sect_no;
                                    break;
                                case "sect_name":
                                    value = printerData.Desk.sect_name;
                                    break;
                                case "oper_id":
                                    value = printerData.Desk.oper_id;
                                    break;
                                case "oper_name":
                                    value = printerData.Desk.oper_name;
                                    break;
                                case "open_time":
                                    value = printerData.Desk.open_time;
                                    break;
                                case "people_nums":
                                    value = printerData.Desk.people_nums;
                                    break;
                                case "subtitle1":
                                    value = printerData.Desk.subtitle1;
                                    break;
                                case "subtitle2":
                                    value = printerData.Desk.subtitle2;
                                    break;
                                case "bottom1":
                                    value = printerData.Desk.bottom1;
                                    break;
                                case "bottom2":
                                    value = printerData.Desk.bottom2;
                                    break;
                                case "bottom3":
                                    value = printerData.Desk.bottom3;
                                    break;
                                case "bottom4":
                                    value = printerData.Desk.bottom4;
                                    break;
                                case "printremark1":
                                    value = printerData.Desk.printremark1;
                                    break;
                                case "printremark2":
                                    value = printerData.Desk.printremark2;
                                    break;
                                case "phone":
                                    value = printerData.Desk.phone;
                                    break;
                                case "checkoutPerson":
                                    value = printerData.Desk.checkoutPerson;
                                    break;
                            }
                            // Escape turns characters such as < and & into entities; a null
                            // property gives empty Value content, as SecurityElement.Escape
                            // returns null for null.
                            strXml.AppendFormat("<Value>{0}</Value>", System.Security.SecurityElement.Escape(value));
                        }
                        strXml.Append("</Record>");
                    }
                    else if(tableName =="pos_master")
                    {
                        strXml.Append("<Record>");
                        foreach (var item in group)
                        {                            
                            string value = string.Empty;
                            // The amounts in Master were already turned into text by ToStringAmtEx
                            // in GetPrinterData, so the switch copies strings without formatting
                            // them again.
                            switch (item.FieldName)
                            {
                                case "flow_no":
                                    value = printerData.Master.flow_no;
                                    break;
                                case "jh":
                                    value = printerData.Master.jh;
                                    break;
                                case "server_man":
                                    value = printerData.Master.server_man;
                                    break;
                                case "oper_id":
                                    value = printerData.Master.oper_id;
                                    break;
                                case "oper_name":
                                    value = printerData.Master.oper_name;
                                    break;
                                case "save_order":
                                    value = printerData.Master.save_order;
                                    break;
                                case "remark":
                                    value = printerData.Master.remark;
                                    break;
                                case "org_amt":
                                    value = printerData.Master.org_amt;
                                    break;
                                case "real_amt":
                                    value = printerData.Master.real_amt;
                                    break;
                                case "pay_amt":
                                    value = printerData.Master.pay_amt;
                                    break;
                                case "ml_amt":
                                    value = printerData.Master.ml_amt;
                                    break;
                                case "service_amt":
                                    value = printerData.Master.service_amt;
                                    break;
                                case "pay_info":
                                    value = printerData.Master.pay_info;                                
                                    break;
                                case "vip_no":
                                    value = printerData.Master.vip_no;
                                    break;
                                case "vip_info":
                                    value = printerData.Master.vip_info;
                                    break;
                                case "total_qty":
                                    value = printerData.Master.total_qty;
                                    break;
                                case "total_amt":
                                    value = printerData.Master.total_amt;
                                    break;
                                case "settle_date":
                                    value = printerData.Master.settle_date;
                                    break;
                                case "backamt":
                                    value = printerData.Master.backamt;
                                    break;
                            }
                            // vip_info already holds XML character references (its line breaks), so it goes in as built.
                            strXml.AppendFormat("<Value>{0}</Value>", item.FieldName == "vip_info" ? value : System.Security.SecurityElement.Escape(value));
                        }
                        strXml.Append("</Record>");
                    }
                    else if(tableName =="pos_detail")
                    {
                        // An empty Details list still writes one record of empty values, so the
                        // template receives a detail record whose Value count matches its Fields.
                        if (printerData.Details.Count > 0)
                        {
                            foreach (var detail in printerData.Details)
                            {
                                // Lines with ret_qty above zero are left out unless IsRemItem is
                                // set; child rows built in GetPrinterData do not set ret_qty, so
                                // the test only sees a value on rows copied from sale lines.
                                if (detail.ret_qty > 0 && !MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.IsRemItem)
                                {
                                    continue;
                                }
                                // Each kept detail becomes one Record, with Values in the Fields
                                // order of this group.
                                strXml.Append("<Record>");                                
                                foreach (var item in group)
                                {                                    
                                    string value = string.Empty;
                                    switch (item.FieldName)
                                    {
                                        case "item_name":
                                            value = detail.item_name;
                                            break;
                                        case "item_barcode":
                                            value = detail.item_barcode;
                                            break;
                                        case "item_subno":
                                            value = detail.item_subno;
                                            break;
                                        case "cls_name":
                                            value = detail.cls_name;
                                            break;
                                        case "unit":
                                            value = detail.unit;
                                            break;
                                        case "oper_date":
                                            value = detail.oper_date;
                                            break;
                                        case "qty":
                                            value = detail.qty;
                                            break;
                                        case "org_prc":
                                            value = detail.org_prc;
                                            break;
                                        case "real_prc":
                                            value = detail.real_prc;
                                            break;
                                        case "org_amt":
                                            value = detail.org_amt;
                                            break;
                                        case "real_amt":
                                            value = detail.real_amt;
                                            break;
                                        case "sale_man":
                                            value = detail.sale_man;
                                            break;
                                        case "add_amt":
                                            value = detail.add_amt;
                                            break;
                                        case "order_man":
                                            value = detail.order_man;
                                            break;
                                        case "order_time":
                                            value = detail.order_time;
                                            break;
                                        case "taste":
                                            value = detail.taste;
                                            break;
                                        case "method":
                                            value = detail.method;
                                            break;
                                        case "item_size":
                                            value = detail.item_size;
                                            break;
                                        case "qtyunit":
                                            value = detail.qtyunit;
                                            break;
                                    }
                                    // Detail texts such as item names, tastes and methods are
                                    // escaped here, so markup characters in dish names print as
                                    // text.
                                    strXml.AppendFormat("<Value>{0}</Value>", System.Security.SecurityElement.Escape(value));
                                }                              
                                strXml.Append("</Record>");
                            }
                        }
                        else
                        {
                            string value = string.Empty;
                            strXml.Append("<Record>");
                            foreach (var item in group)
                            {                               
                                value = string.Empty;
                                strXml.AppendFormat("<Value>{0}</Value>", value);                                
                            }
                            strXml.Append("</Record>");
                        }
                    }
                    else if(tableName =="pos_pay")
                    {
                        strXml.Append("<Record>"); ;
                        foreach (var item in group)
                        {
                            string value = string.Empty;
                            switch (item.FieldName)
                            {
                                case "pay_type":
                                    break;
                                case "pay_way":
                                    break;
                                case "pay_amt":
                                    break;
                                case "card_no":
                                    break;
                            }
                            strXml.AppendFormat("<Value>{0}</Value>", value);
                        }
                        strXml.Append("</Record>");
                    }
                    strXml.Append("</Records>");
                    strXml.AppendFormat("</{0}>", tableName);
                }             
                strXml.Append("</Dataset>");
                strXml.Append("</CmmdTxt>");
                strXml.Append("</CmmdInfo>");
                strXml.Append("</WebCommand>");
                strXml.Append("</bwWebDriveSrv>");

                // The driver is always reached on the loopback address; only the port comes from
                // the settings.
                string strUrl = "http://127.0.0.1:" + tdPrintPort + "/";
                StringBuilder TempCode = new StringBuilder();
                // The whole XML string is encoded once and reused for every copy sent below.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(strXml.ToString());
                for (int j = 0; j < bytes.Length; j++)
                {
                    // Each UTF-8 byte is written as "%" plus two lowercase hex digits. For
                    // example, '<' (0x3C) becomes "%3c". The whole payload is posted as the
                    // WebCommand form field.
                    TempCode.Append("%" + bytes[j].ToString("x2"));
                }

                // Desk bills send TDDeskPrintNum copies and pay bills PrintNum copies, each
                // defaulted to 1 when not positive; every other type, pre-pay included, sends
                // once. Each send waits one second afterwards, and the first blank reply ends the
                // call with errMsg set, after any earlier copies have already been sent.
                if (printType == PrintType.Desk_BBill)
                {
                    for (int i = 0; i < MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.TDDeskPrintNum; i++)
                    {
                        // The form body is the encoded XML as WebCommand plus respon_type=json;
                        // the reply string must be non-blank for the loop to continue.
                        string result = Post.Sender(strUrl, "WebCommand=" + TempCode.ToString() + "&respon_type=json");
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            errMsg = "套打服务器无返回信息";
                            return false;
                        }
                        Model.TDPrintModel.PrintModel rtn = JsonHelp.ToObject<Model.TDPrintModel.PrintModel>(result);
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                else if (printType == PrintType.Pay)
                {
                    //设置套打份数绑定到POS机本地默认值1份
                    if (!(MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.PrintNum > 0))
                        MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.PrintNum = 1;

                    //传值
                    for (int i = 0; i < MILELOR.Food.Model.PosConfig.PosInstance.SetupTDPrintSet.PrintNum; i++)
                    {
                        // Same request and reply rule as for desk bills; only the copy count comes
                        // from PrintNum.
                        string result = Post.Sender(strUrl, "WebCommand=" + TempCode.ToString() + "&respon_type=json");
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            errMsg = "套打服务器无返回信息";
                            return false;
                        }
                        Model.TDPrintModel.PrintModel rtn = JsonHelp.ToObject<Model.TDPrintModel.PrintModel>(result);
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                else
                {
                    // Single send for pre-pay bills and any type not handled above, with the same
                    // blank-reply rule and one-second wait.
                    string result = Post.Sender(strUrl, "WebCommand=" + TempCode.ToString() + "&respon_type=json");
                    if (string.IsNullOrWhiteSpace(result))
                    {
                        errMsg = "套打服务器无返回信息";
                        return false;
                    }
                    Model.TDPrintModel.PrintModel rtn = JsonHelp.ToObject<Model.TDPrintModel.PrintModel>(result);
                    System.Threading.Thread.Sleep(1000);
                }
                ret = true;
            }
            catch (Exception ex)
            {
                // Any exception, from file reading, design loading, data assembly or the send,
                // ends here; its message becomes errMsg and the method returns false.
                errMsg = ex.Message;
            }
            return ret;
        }
        /// <summary>
        /// 获取打印数据，以“打印记录对象”返回
        /// </summary>                    
        private void GetPrinterData(PosSaleParam posSale, PrintType printType, Model.PrintModel.pos_TDPrintdata printerData)
        {
            #region 整合菜单配置（基本）
            // The header and footer texts are filled first and unconditionally, so they are
            // present even when posSale is null and the method returns early below.
            printerData.Desk.phone = SysParam.branch_tel;
            printerData.Desk.subtitle1 = BizSystem.GetValue("1001", false);
            printerData.Desk.subtitle2 = BizSystem.GetValue("1006", false); //小票附标 加密串
            printerData.Desk.subtitle2 = string.IsNullOrEmpty(printerData.Desk.subtitle2) ? "" : printerData.Desk.subtitle2.Trim();
            // A subtitle that parses as an integer is kept as it is; any other non-empty text goes
            // through IOEDString.Out before printing.
            if (printerData.Desk.subtitle2 != "")
            {
                int n;
                if (!(int.TryParse(printerData.Desk.subtitle2, out n)))
                {
                    printerData.Desk.subtitle2 = IOEDString.Out(printerData.Desk.subtitle2);
                }
            }
            // Four bottom lines and two print remarks come from branch settings read through
            // GetBranchValue with fixed keys.
            printerData.Desk.bottom1 = BizSystem.GetBranchValue("1002");  //底部标志1
            printerData.Desk.bottom2 = BizSystem.GetBranchValue("1003");  //底部标志2
            printerData.Desk.bottom3 = BizSystem.GetBranchValue("1004");  //底部标志3
            printerData.Desk.bottom4 = BizSystem.GetBranchValue("1005");  //底部标志4
            printerData.Desk.printremark1 = BizSystem.GetBranchValue("PrintBottom5");  //底部标志5
            printerData.Desk.printremark2 = BizSystem.GetBranchValue("PrintBottom6");  //底部标志6
            // The checkout person is taken from SysParam.operName, not from any operator recorded
            // on the sale.
            printerData.Desk.checkoutPerson = MILELOR.Food.Model.SysParam.operName;
            #endregion
            // Everything after this point reads the sale, so a null sale leaves only the header
            // and footer texts filled.
            if (posSale == null) return;
            #region 整合菜单配置（功能）
            // payParam is the pre-pay or pay print setting from NewStaPrint and stays null for
            // desk bills; only its PrintRealDeskName flag is read, in the master section.
            Model.PrintModel.PayPrintModel payParam = null;
            if (PrintType.PrePay == printType)
            {
                payParam = Device.NewStaPrint.PrePayParam;
            }
            else if (PrintType.Pay == printType)
            {
                payParam = Device.NewStaPrint.PayParam;
            }
            bool isCutSheetno = LocalConfig.IsCutSheetno;
            int sheetNoCutNum = MILELOR.Food.Model.PosConfig.PosInstance.PrintStyle.SheetNoCutNum;
            bool isCutItemName = LocalConfig.IsCutItemName;
            int itemCutNum = MILELOR.Food.Model.PosConfig.PosInstance.PrintStyle.ItemCutNum;
            #endregion
            #region 查询分支机构
            // softid and branch_jg start at 0 and "0000" and are replaced only when desk status or
            // the sale desk supplies them.
            int softid = 0;
            string branch_jg = "0000";
            string branch_name = string.Empty;
            #endregion
            #region 获取台单数据
            // Desk status is used only for desk bills. The Desk fields set here can be overwritten
            // later, first by saleDesk when present and then by master for oper_id, oper_name,
            // sect_name and dr_name, so master values win.
            if (printType == PrintType.Desk_BBill)
            {
                if (posSale.deskStatus != null)
                {
                    bi_deskroom_statusParam bi_Deskroom_StatusParam = posSale.deskStatus;
                    softid = bi_Deskroom_StatusParam.softid;
                    branch_jg = bi_Deskroom_StatusParam.branch_jg;
                    printerData.Desk.softid = softid;
                    printerData.Desk.branch_no = branch_jg;
                    // The branch name is looked up with the desk status softid and branch code; a
                    // null branch from GetBranch leaves branch_name null.
                    bi_branchParam bi_BranchParam = GetBranch(softid, branch_jg);//分支机构
                    branch_name = bi_BranchParam?.branch_name;
                    printerData.Desk.branch_name = branch_name;
                    printerData.Desk.dr_no = bi_Deskroom_StatusParam.dr_no;
                    printerData.Desk.dr_name = bi_Deskroom_StatusParam.dr_name;
                    printerData.Desk.sheet_no = bi_Deskroom_StatusParam.sheet_no;
                    printerData.Desk.sect_no = bi_Deskroom_StatusParam.sect_no;
                    printerData.Desk.sect_name = bi_Deskroom_StatusParam.sect_name;
                    printerData.Desk.oper_id = bi_Deskroom_StatusParam.oper_id;
                    printerData.Desk.oper_name = bi_Deskroom_StatusParam.oper_name;
                    // open_time.Value requires desk status to carry an open time; it prints as
                    // month, day and time without the year.
                    printerData.Desk.open_time = bi_Deskroom_StatusParam.open_time.Value.ToString("MM-dd HH:mm:ss");
                    printerData.Desk.people_nums = bi_Deskroom_StatusParam.people_nums.ToStringEx(); //开台人数
                    printerData.Master.jh = bi_Deskroom_StatusParam.jh_no; //客单号
                }

                // The flow number is taken from the desk status sheet number first and from the
                // master sheet number otherwise, and it is only set for desk bills.
                string sheetNo = printerData.Desk.sheet_no;
                if (!string.IsNullOrEmpty(sheetNo))
                {
                    int length = comm.GetFlowLength();
                    // Keeps the last GetFlowLength characters; with sheet "ABC00123" and length 4
                    // the flow number is "0123", while a sheet no longer than the length is used
                    // whole.
                    printerData.Master.flow_no = sheetNo.Length > length ? sheetNo.Substring(sheetNo.Length - length, length) : sheetNo; //流水号
                }
                else if (!string.IsNullOrEmpty(posSale.master?.sheet_no))
                {
                    sheetNo = posSale.master.sheet_no;
                    int length = comm.GetFlowLength();
                    printerData.Master.flow_no = sheetNo.Length > length ? sheetNo.Substring(sheetNo.Length - length, length) : sheetNo; //流水号
                }//结账后打印时无台单数据filldesk无法使用，
            }
            // The sale desk applies to every print type; here the branch code comes from master,
            // so without a master it is null.
            if (posSale.saleDesk != null)
            {
                softid = posSale.saleDesk.softid;
                branch_jg = posSale.master?.branch_jg;
                printerData.Desk.softid = softid;
                printerData.Desk.branch_no = branch_jg;
                bi_branchParam bi_BranchParam = GetBranch(softid, branch_jg); //分支机构
                branch_name = bi_BranchParam?.branch_name;
                printerData.Desk.branch_name = branch_name;
                // The open time is only replaced when the sale desk has a desk date, so the desk
                // status time stays otherwise.
                if(posSale.saleDesk.desk_date != null)
                    printerData.Desk.open_time = posSale.saleDesk.desk_date.Value.ToString("MM-dd HH:mm:ss");
                printerData.Desk.dr_no = posSale.saleDesk.dr_no;
                printerData.Desk.dr_name = posSale.saleDesk.dr_name;
                printerData.Desk.sheet_no = posSale.saleDesk.sheet_no;
                if (posSale.master != null)
                {
                    printerData.Desk.sect_no = posSale.master.sect_no;
                    printerData.Desk.sect_name = posSale.master.sect_name;
                }
                printerData.Desk.oper_id = posSale.saleDesk.oper_id;
                // The desk operator name is looked up from oper_id through
                // BizSysOper.GetSaleManName rather than copied from the sale desk.
                printerData.Desk.oper_name = new BizSysOper().GetSaleManName(posSale.saleDesk.oper_id);
                printerData.Desk.people_nums = posSale.saleDesk.man_nums.ToStringEx(); //开台人数
            }
            #endregion
            #region 获取终结单数据
            // Master data applies to every print type. Amounts are turned into text with
            // ToStringAmtEx here, so the XML step copies them unchanged.
            if (posSale.master != null)
            {
                pos_master pos_Master = posSale.master;
                printerData.Desk.oper_id = pos_Master.oper_id;
                printerData.Desk.oper_name = pos_Master.oper_name;
                printerData.Master.jh = pos_Master.jh_no;
                printerData.Master.server_man = pos_Master.service_man;
                printerData.Desk.sect_name = pos_Master.sect_name;
                printerData.Master.oper_id = pos_Master.oper_id;
                printerData.Master.oper_name = pos_Master.oper_name;
                // oper_date.Value requires the master to have an operation date; it prints with
                // full date and seconds.
                printerData.Master.save_order = pos_Master.oper_date.Value.ToString("yyyy-MM-dd HH:mm:ss");
                printerData.Master.remark = pos_Master.pos_memo;
                printerData.Master.org_amt = pos_Master.org_amt.ToStringAmtEx();
                printerData.Master.real_amt = pos_Master.real_amt.ToStringAmtEx();
                printerData.Master.pay_amt = pos_Master.pay_amt.ToStringAmtEx();
                printerData.Master.ml_amt = pos_Master.ml_amt.ToStringAmtEx();
                printerData.Master.service_amt = pos_Master.service_amt.ToStringAmtEx();
                // The settle time is only written when present and prints without the year.
                if(pos_Master.settle_date != null)
                    printerData.Master.settle_date = pos_Master.settle_date.Value.ToString("MM-dd HH:mm:ss"); //结账时间
                printerData.Master.vip_no = pos_Master.vip_no;
                printerData.Desk.tablet_no = pos_Master.tablet_no;

                printerData.Desk.Kc_dr_no = pos_Master.kc_dr_no;
                string dr_no = string.IsNullOrEmpty(pos_Master.kc_dr_no) ? "" : pos_Master.kc_dr_no.Trim();
                string orderNo = string.IsNullOrEmpty(pos_Master.order_no) ? "" : pos_Master.order_no.Trim();

                //是否打印真实台位名称
                if (payParam?.PrintRealDeskName == true && pos_Master.dr_no == "kczt" && orderNo != "")
                {
                    bi_deskroomParam bi_d = new bi_deskroomParam();
                    bi_d.bizType = BizType.WM_WeChar_Order;
                    string desk_name = GetDeskName(orderNo);
                    printerData.Desk.dr_name = desk_name;
                }
                else
                {
                    printerData.Desk.dr_name = pos_Master.dr_name;
                }

                // Member details are looked up by vip_no and used only when exactly one record
                // matches; zero or several matches leave vip_no as the master gave it and the
                // other member fields unset.
                if (!string.IsNullOrEmpty(pos_Master.vip_no))
                {
                    BizVipInfo bizVipInfo = new BizVipInfo();
                    vip_infoParam vip_InfoParam = new vip_infoParam();
                    vip_InfoParam.querType = "vip_no";
                    vip_InfoParam.querValue = pos_Master.vip_no;
                    List<vip_infoParam> vipList = bizVipInfo.Select(vip_InfoParam).LstResult;
                    if (vipList != null && vipList.Count == 1)
                    {
                        printerData.Master.vip_no = vipList[0].vip_no;//卡号
                        printerData.Master.vip_addr = vipList[0].vip_addr;//会员姓名
                        decimal vipAddIntegral;
                        vipAddIntegral = 0;
                        // Added points are the absolute vip_integral of each line whose spec_type
                        // is not "40", counted only when the member's is_integral is "1"; lines
                        // with -3 and 5 give 8.
                        if (vipList[0].is_integral == "1")
                        {
                            if (posSale.details?.Count > 0)
                            {
                                foreach (pos_detail pos_Detail in posSale.details)
                                {
                                    if (pos_Detail.spec_type != "40")
                                        vipAddIntegral += Math.Abs((pos_Detail.vip_integral).ToDecimal());
                                }
                            }
                        }
                        // The added points are stored before the sign change below, so both the
                        // added and the deducted figures come from the same total.
                        printerData.Master.vipAddIntegral = vipAddIntegral.ToStringAmtEx(); //会员消费增加积分

                        //退货积分过滤（会员卡消费退货不还积分，自动剔除）
                        if (pos_Master.sheet_type == "11")
                        {
                            vipAddIntegral = 0;
                        }
                        else
                        {
                            vipAddIntegral = vipAddIntegral * -1;
                        }

                        // The deducted figure is the added total negated, so 8 becomes -8, except
                        // that sheet_type "11" sets it to 0.
                        printerData.Master.vipReduceIntegral = vipAddIntegral.ToStringAmtEx(); //会员消费扣减积分
                        printerData.Master.vip_totamt = vipList[0].vip_totamt.ToStringAmtEx(); //消费总额
                        printerData.Master.vip_integral = vipList[0].vip_integral == null ? "0.00" : vipList[0].vip_integral.ToStringAmtEx(); //消费积分

                        decimal vipvalCalc;
                        // The printed balance is spare_amt plus totalgive_amt; 30 and 5 give 35,
                        // and a sum at or below zero prints "0.00" instead.
                        vipvalCalc = Convert.ToDecimal(vipList[0].spare_amt) + Convert.ToDecimal(vipList[0].totalgive_amt);
                        printerData.Master.spare_amt = vipvalCalc <= 0 ? "0.00" : vipvalCalc.ToStringAmtEx(); //结余
                    }
                }
            }
            #endregion
            // Realamt adds the amounts of non-zero "01" payments, "03" payments and "00" payments;
            // when the sale has no payments it is the sum of line real_amt instead. Payments "01"
            // 80, "03" 20 and "00" 0 give 100.
            decimal DishNumSum = 0; //点菜总量
            decimal Realamt = 0; //实收款
            decimal zlAmt = 0; //找零金额
            string payInfo = string.Empty; //付款信息
            #region 付款信息
            // Each payment adds a label, a colon, the formatted amount and two spaces to payInfo;
            // types outside "00" to "07" add nothing, and "06" or "07" only when the amount is
            // positive.
            if (posSale.posPays?.Count > 0)
            {
                List<pos_pay> posPays = posSale.posPays;
                Model.PrintModel.TDPrintPay tdpay;
                for (int j = 0; j < posPays.Count; j++)                
                {
                    if (posPays[j].pay_type != "00") //不是找零
                    {                       
                        if (posPays[j].pay_type == "01")
                        {
                            // A zero "01" payment is skipped entirely, adding no text, no Pay
                            // entry and nothing to Realamt; pay_amt must have a value for this
                            // test.
                            if (posPays[j].pay_amt.Value == 0) continue;
                            tdpay = new Model.PrintModel.TDPrintPay();
                            Realamt += posPays[j].pay_amt.Value;

                            string card_no = ""; //卡号 
                            // The pay-way name comes from BizCommon.GetPos_PayWayName, and the
                            // amount text from BizCommon.FormatPrice with null read as 0.
                            string posName = BizCommon.GetPos_PayWayName(posPays[j].pay_way);
                            string payAmt = BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value);
                            // For pay_way "102" the printed name becomes pay_memo, so the fragment
                            // reads "<memo>:<memo>,金额:<amount>".
                            if (posPays[j].pay_way == "102")
                            {
                                card_no = $@":{ posPays[j].pay_memo},金额";
                                posName = posPays[j].pay_memo;
                            }
                            payInfo = payInfo + $@"{posName}{card_no}:{payAmt}" + "  ";
                            tdpay.pay_way = posPays[j].pay_way;
                            tdpay.card_no = posPays[j].card_no;
                            tdpay.pay_amt = payAmt;
                            tdpay.pay_type = posPays[j].pay_type;
                            tdpay.PayWayName = posName;
                            // Only "01" payments become TDPrintPay entries; the other types only
                            // add text to payInfo.
                            printerData.Pay.Add(tdpay);

                        }
                        else if (posPays[j].pay_type == "02")
                        {
                            payInfo = payInfo + "免单:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";
                        }
                        else if (posPays[j].pay_type == "03")
                        {
                            payInfo = payInfo + "定金:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";
                            // Deposit amounts count toward Realamt like money paid, while waived,
                            // rounding, promotion and voucher amounts only add text.
                            decimal bz = posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value;
                            //支付汇总数
                            Realamt += bz;
                        }
                        else if (posPays[j].pay_type == "04")
                        {
                            payInfo = payInfo + "抹零:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";
                        }
                        else if (posPays[j].pay_type == "05")
                        {
                            payInfo = payInfo + "买满减现:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";                            
                        }
                        else if (posPays[j].pay_type == "06" && posPays[j].pay_amt.ToDecimal() > 0)
                        {
                            payInfo = payInfo + "礼券:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";                            
                        }
                        else if (posPays[j].pay_type == "07" && posPays[j].pay_amt.ToDecimal() > 0)
                        {
                            payInfo = payInfo + "礼券:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";                            
                        }
                    }
                    else if (posSale.posPays[j].pay_type == "00")
                    {
                        // A "00" payment adds to Realamt and becomes the change amount; with
                        // several "00" rows the last one is printed.
                        Realamt += posPays[j].pay_amt.Value;
                        zlAmt = posPays[j].pay_amt.Value; //找零金额
                    }
                }
                printerData.Master.pay_info = payInfo;
            }
            // backamt is always set, so a sale with no "00" payment prints zero change.
            printerData.Master.backamt = zlAmt.ToStringAmtEx(); //找零 
            #endregion
            #region 点菜数据/菜品总数量

            //菜品合计金额
            if (posSale.details?.Count > 0)
            {
                List<pos_detail> details = posSale.details;
                List<pos_detail> isxlItems = null;
                if (details.Exists(x => x.sell_way == "C"))
                {
                    isxlItems = details.FindAll(x => x.sell_way == "C");
                }
                // The class list is fetched once per call from the cloud or local service,
                // depending on SysParam.IsCloudModel; a failed query leaves an empty list, so
                // lines just get no class name.
                List<bi_clsParam> posClss = new List<bi_clsParam>();
                bi_clsParam clsParam = new bi_clsParam();
                clsParam.softid = SysParam.softId;
                clsParam.bizType = BizType.WM_CLASS;
                PageQueryResult<bi_clsParam> selectCls;
                if (SysParam.IsCloudModel)
                {
                    selectCls = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<MILELOR.Food.Model.bi_clsParam>(Model.pubQueryModel.PubQueryCls, clsParam);
                }
                else
                {
                    selectCls = MILELOR.SrvProxy.PosProxy.WebRequestQuery<MILELOR.Food.Model.bi_clsParam>(Model.pubQueryModel.PubQueryCls, clsParam);
                }
                if (selectCls != null && selectCls.bResult)
                {
                    posClss = selectCls.LstResult;
                    if (posClss == null)
                        posClss = new List<bi_clsParam>();
                }
                // rowno numbers only the sale lines; child rows added below carry no number, so
                // names read "1 Rice" and "2 Soup", and on desk bills an is_itemcs "1" line reads
                // "2.★Soup".
                int rowno = 0; //流水号
                foreach (pos_detail item in details)
                {
                    rowno++;
                    Model.PrintModel.TDPrintdetail pos_Detail = new Model.PrintModel.TDPrintdetail();
                    pos_Detail.item_name = rowno.ToString() + " " + item.item_name;
                    if (item.is_itemcs == "1" && printType == PrintType.Desk_BBill)
                    {
                        pos_Detail.item_name = rowno.ToString() + ".★" + item.item_name;
                    }
                    pos_Detail.ret_qty = item.ret_qty;

                    //菜品合计数量
                    if (!(posSale.posPays?.Count > 0))
                        Realamt += item.real_amt.Value;
                    // Lines with is_itemcs "0" or "2" add their own sub_qty to the dish total; "1"
                    // lines count only through their children's cs_qty below, and "2" lines add
                    // their children too, so a "2" line of 1 with two children of 1 counts 3.
                    if (item.is_itemcs == "0" || item.is_itemcs == "2")
                    {
                        DishNumSum +=item.sub_qty.Value;
                    }


                    // The class is matched on the first two characters of cls_no, so cls_no must
                    // be at least two characters long; "0103" matches class "01".
                    string clsno = item.cls_no.Substring(0, 2); //二级分类编码
                    var posCls = posClss.Find(p => p.cls_no == clsno);
                    if (posCls != null)
                    {
                        pos_Detail.cls_name = posCls.cls_name; //分类名称
                        if (posCls.cls_sort.HasValue)
                            pos_Detail.cls_sort = posCls.cls_sort.Value;
                    }


                    pos_Detail.item_barcode = item.item_barcode;
                    pos_Detail.item_subno = item.item_subno;
                    pos_Detail.unit = item.unit_no;
                    // qtyunit is the sub_qty text alone, sub_qty and item_size joined by "/" when
                    // there is no unit but a size, or sub_qty and unit_no joined by "/" when a
                    // unit exists.
                    if (string.IsNullOrEmpty(item.unit_no)) //单位
                    {
                        if (string.IsNullOrEmpty(item.item_size))
                        {
                            pos_Detail.qtyunit = item.sub_qty.ToStringEx();
                        }
                        else
                        {
                            pos_Detail.qtyunit = item.sub_qty.ToStringEx() + "/" + item.item_size;
                        }
                    }
                    else
                    {
                        pos_Detail.qtyunit = item.sub_qty.ToStringEx() + "/" + item.unit_no;
                    }
                    
                    // oper_date and order_time are read with .Value, so both must be set on every
                    // sale line.
                    pos_Detail.oper_date = item.oper_date.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    pos_Detail.qty = item.sub_qty.ToStringEx();
                    pos_Detail.org_prc = item.org_prc.ToStringAmtEx();
                    pos_Detail.real_prc = item.real_prc.ToStringAmtEx();
                    pos_Detail.org_amt = item.org_amt.ToStringAmtEx();
                    pos_Detail.real_amt = item.real_amt.ToStringAmtEx();
                    pos_Detail.sale_man = item.sale_man;
                    pos_Detail.add_amt = item.add_amt.ToStringAmtEx();
                    pos_Detail.order_man = item.order_man;
                    pos_Detail.order_time = item.order_time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    pos_Detail.item_size = item.item_size;
                    // Tastes use code "02" and methods "01"; both are matched on item_id plus
                    // sheet_sort, so two lines of the same dish keep their own tastes.
                    pos_Detail.taste = GetTaste(item.item_id.Value, item.sheet_sort, "02", posSale.posTastes);
                    pos_Detail.method = GetTaste(item.item_id.Value, item.sheet_sort, "01", posSale.posTastes);
                    printerData.Details.Add(pos_Detail);
                    // Children of "1" and "2" lines follow their parent, indented with spaces and
                    // marked "☆" on desk bills; they fill only name, add amount, size, sub number,
                    // tastes, original price, unit, qty and qtyunit, so columns such as real_amt
                    // and oper_date stay unset. posDetails must be non-null for these lines.
                    if (item.is_itemcs == "1") //整单点菜
                    {
                        foreach (pos_detailcs itemsub in item.posDetails)
                        {
                            DishNumSum += itemsub.cs_qty.Value;
                            pos_Detail = new Model.PrintModel.TDPrintdetail();
                            if (item.is_itemcs == "1" && printType == PrintType.Desk_BBill)
                                pos_Detail.item_name = "   ☆" + itemsub.child_name;
                            else
                                pos_Detail.item_name = "    " + itemsub.child_name;
                            // The child's add_range and org_range supply the add-amount and
                            // original-price columns.
                            pos_Detail.add_amt = itemsub.add_range.ToStringAmtEx();
                            pos_Detail.item_size = itemsub.item_size;
                            pos_Detail.item_subno = itemsub.item_subno;
                            pos_Detail.taste = GetTaste(itemsub.child_id, itemsub.child_sort, "02", posSale.posTastes);
                            pos_Detail.method = GetTaste(itemsub.child_id, itemsub.child_sort, "01", posSale.posTastes);
                            pos_Detail.org_prc = itemsub.org_range.ToStringAmtEx();
                            pos_Detail.unit = itemsub.unit_no;
                            pos_Detail.qty = itemsub.cs_qty.ToStringEx();                            
                            if (string.IsNullOrEmpty(itemsub.unit_no)) //单位
                            {
                                if (string.IsNullOrEmpty(itemsub.item_size))
                                {
                                    pos_Detail.qtyunit = itemsub.cs_qty.ToStringEx();
                                }
                                else
                                {
                                    pos_Detail.qtyunit = itemsub.cs_qty.ToStringEx() + "/" + itemsub.item_size;
                                }
                            }
                            else
                            {
                                pos_Detail.qtyunit = itemsub.cs_qty.ToStringEx() + "/" + itemsub.unit_no;
                            }
                            printerData.Details.Add(pos_Detail);                                                                                                    
                        }
                    }
                    if (item.is_itemcs == "2") //套餐点菜
                    {                                                
                        // Same steps as the block above for is_itemcs "2"; the dish total already
                        // holds the parent's own sub_qty from earlier.
                        foreach (pos_detailcs itemsub1 in item.posDetails)
                        {
                            DishNumSum += itemsub1.cs_qty.Value;
                            pos_Detail = new Model.PrintModel.TDPrintdetail();
                            if (item.is_itemcs == "2" && printType == PrintType.Desk_BBill)
                                pos_Detail.item_name = "   ☆" + itemsub1.child_name;
                            else
                                pos_Detail.item_name = "    " + itemsub1.child_name;
                            pos_Detail.add_amt = itemsub1.add_range.ToStringAmtEx();
                            pos_Detail.item_size = itemsub1.item_size;
                            pos_Detail.item_subno = itemsub1.item_subno;
                            pos_Detail.taste = GetTaste(itemsub1.child_id, itemsub1.child_sort, "02", posSale.posTastes);
                            pos_Detail.method = GetTaste(itemsub1.child_id, itemsub1.child_sort, "01", posSale.posTastes);
                            pos_Detail.org_prc = itemsub1.org_range.ToStringAmtEx();
                            pos_Detail.unit = itemsub1.unit_no;
                            pos_Detail.qty = itemsub1.cs_qty.ToStringEx();
                            if (string.IsNullOrEmpty(itemsub1.unit_no)) //单位
                            {
                                if (string.IsNullOrEmpty(itemsub1.item_size))
                                {
                                    pos_Detail.qtyunit = itemsub1.cs_qty.ToStringEx();
                                }
                                else
                                {
                                    pos_Detail.qtyunit = itemsub1.cs_qty.ToStringEx() + "/" + itemsub1.item_size;
                                }
                            }
                            else
                            {
                                pos_Detail.qtyunit = itemsub1.cs_qty.ToStringEx() + "/" + itemsub1.unit_no;
                            }
                            printerData.Details.Add(pos_Detail);                            
                        }
                    }

                }
                // Both totals are written only when the sale has detail lines; without them
                // total_qty and total_amt keep their initial values even when payments exist.
                printerData.Master.total_qty = DishNumSum.ToStringEx(); //总点菜数量
                printerData.Master.total_amt = Realamt.ToStringAmtEx(); //总实收款
            }
            #endregion
        }
        /// <summary>
        /// 获取口味
        /// </summary>
        /// <param name="item_id"></param>
        /// <param name="sort"></param>
        /// <param name="code"></param>
        /// <param name="posTastes"></param>
        /// <returns></returns>
        string GetTaste(int item_id, int sort, string code, List<pos_detailtaste> posTastes)
        {
            // Returns the names of all matching taste rows joined with "、", such as "less salt、no
            // onion"; no list or no matching rows gives an empty string, and an exception is
            // logged and gives what was set so far.
            string text_method = string.Empty;
            try
            {
                if (posTastes?.Count > 0)
                {
                    // A row matches on item_id, sheet_sort and taste_type all at once.
                    var finds = posTastes.FindAll(p => p.item_id == item_id && p.sheet_sort == sort && p.taste_type == code);
                    text_method = string.Join("、", finds.Select(p => p.taste_name));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return text_method;
        }
        /// <summary>
        /// Fills a pos_printdeta record from separate sale parts, computing bill totals, payment
        /// text and member data for pre-pay and pay bills; desk bills get only the shared desk,
        /// master, header and footer fields. details must be non-null, since Exists is called on it
        /// first.
        /// </summary>
        private void GetPrinterData(List<pos_detail> details, pos_saledesk saleDesk, pos_master master, List<pos_pay> posPays,
            PrintType printType, Model.PrintModel.pos_printdeta printerData, Model.PrintModel.PayPrintModel PayParam = null)
        {
            #region 整合菜单配置（功能）
            List<pos_detail> isxlItems = null;
            if (details.Exists(x => x.sell_way == "C"))
            {
                isxlItems = details.FindAll(x => x.sell_way == "C");
            }
            #endregion
            //菜品商品分类
            printerData.details = details;
            // Class names and sort values are written onto the items of printerData.details,
            // matched by the first two characters of cls_no; a failed or empty class query leaves
            // them as they were.
            if (printerData.details != null)
            {
                bi_clsParam bi_ClsParam = new bi_clsParam();
                bi_ClsParam.softid = SysParam.softId;
                bi_ClsParam.bizType = BizType.WM_CLASS;
                PageQueryResult<bi_clsParam> result;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<MILELOR.Food.Model.bi_clsParam>(Model.pubQueryModel.PubQueryCls, bi_ClsParam);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<MILELOR.Food.Model.bi_clsParam>(Model.pubQueryModel.PubQueryCls, bi_ClsParam);
                }
                if (result != null && result.bResult)
                {
                    if (result.LstResult != null && result.LstResult.Count > 0)
                    {
                        foreach (var pos_detail in printerData.details)
                        {
                            string clsno = pos_detail.cls_no.Substring(0, 2); //二级分类编码
                            bi_clsParam sortInfo = result.LstResult.Where(p => p.cls_no == clsno).FirstOrDefault();
                            if (sortInfo != null)
                            {
                                pos_detail.cls_name = sortInfo.cls_name; //分类名称
                                if (sortInfo.cls_sort.HasValue)
                                    pos_detail.Cls_Sort = sortInfo.cls_sort.Value;
                            }
                        }
                    }
                }
            }

            if (posPays != null && posPays.Count > 0)
            {
                // Change starts as the first "00" payment's amount, or 0 when none exists; the pay
                // branch below can overwrite it with the last "00" row.
                printerData.zl_amt = posPays.Exists(p => p.pay_type == "00") ? posPays.Find(p => p.pay_type == "00").pay_amt : 0;
            }

            #region 预结单
            //Pre 类型
            if (printType == PrintType.PrePay)
            {
                //账单原金额
                printerData.orgCount_amt = Utils.ToDecimal(master.org_amt);
                // Items with sell_way "C" add their org_amt to the original total and also form
                // zsCount_amt; master org 100 with one "C" item of 10 gives 110 and 10. master
                // must be non-null here.
                if (isxlItems != null && isxlItems.Count > 0)
                {
                    printerData.orgCount_amt = printerData.orgCount_amt + isxlItems.Sum(p => p.org_amt);
                    printerData.zsCount_amt = isxlItems.Sum(p => p.org_amt);
                }
                //账单优惠金额（整单优惠+菜品优惠）
                decimal? realvalue = 0;

                // realvalue sums real_amt plus add_amt over lines with xl_flag "1", and over other
                // lines with a non-zero item_id and item_flag other than "03"; it is only used
                // when the saved sale cannot be read.
                foreach (pos_detail zfx in details)
                {
                    decimal item_qty = zfx.Actual_Qty(); //数量为负，金额为正，取正还原为实际数
                    if (zfx.xl_flag == "1")
                    {
                        realvalue += Utils.ToDecimal(zfx.real_amt) + Utils.ToDecimal(zfx.add_amt);
                    }
                    else
                    {
                        if (Utils.ToIntEx(zfx.item_id) != 0 && zfx.item_flag != "03")
                        {
                            realvalue += zfx.real_amt.Value + Utils.ToDecimal(zfx.add_amt);
                        }
                    }
                }
                //插入获取
                BizSale sale = new BizSale();
                // The saved sale is reloaded by sheet number; when it loads, the discount is its
                // stored org_amt minus real_amt, otherwise master org_amt minus realvalue clamped
                // at zero, so 120 and 100 give 20 while 120 and 130 give 0. Either way the "C"
                // items' org_amt is added.
                PageQueryResult<PosSaleParam> result = sale.GetSale(MILELOR.Food.Model.SysParam.softId, master.sheet_no);
                if (result != null && result.bResult && result.Result != null && result.Result.master != null)//获取成功
                {
                    printerData.yhCount_amt = (Utils.ToDecimal(result.Result.master.org_amt) - Utils.ToDecimal(result.Result.master.real_amt));
                    if (isxlItems != null && isxlItems.Count > 0)
                    {
                        printerData.yhCount_amt = printerData.yhCount_amt + isxlItems.Sum(p => p.org_amt);
                    }
                }
                else //获取异常或是第一次查询
                {
                    printerData.yhCount_amt = ((Utils.ToDecimal(master.org_amt)) - Convert.ToDecimal(realvalue) > 0
                    ? (Utils.ToDecimal(master.org_amt)) - Convert.ToDecimal(realvalue) : 0);
                    if (isxlItems != null && isxlItems.Count > 0)
                    {
                        printerData.yhCount_amt = printerData.yhCount_amt + isxlItems.Sum(p => p.org_amt);
                    }
                }
                //账单应收金额
                printerData.ysCount_amt = (Utils.ToDecimal(master.real_amt));
                // ysCount_amt is the master real_amt and WholeDisCount the master discount.
                printerData.WholeDisCount = master.discount;
            }
            #endregion
            #region 结账单
            else if (printType == PrintType.Pay)
            {
                //账单原金额
                printerData.orgCount_amt = (Utils.ToDecimal(master.org_amt));
                // For pay bills the discount is always master org_amt minus real_amt plus the "C"
                // items' org_amt, without reloading the sale.
                if (isxlItems != null && isxlItems.Count > 0)
                {
                    printerData.orgCount_amt = printerData.orgCount_amt + isxlItems.Sum(p => p.org_amt);
                }
                //账单优惠金额（整单优惠+菜品优惠）
                printerData.yhCount_amt = Utils.ToDecimal(master.org_amt) - (Utils.ToDecimal(master.real_amt));
                if (isxlItems != null && isxlItems.Count > 0)
                {
                    printerData.yhCount_amt = printerData.yhCount_amt + isxlItems.Sum(p => p.org_amt);
                    printerData.zsCount_amt = isxlItems.Sum(p => p.org_amt);
                }
                //账单应收金额
                printerData.ysCount_amt = Utils.ToDecimal(master.real_amt);
                printerData.WholeDisCount = master.discount;
                // pay_way text and pay_amt are rebuilt from empty and zero with the same type
                // rules as the template version, and posPays must be non-null here; for pay_way
                // "102" this version keeps the pay-way name and only appends the memo.
                printerData.pay_way = "";
                printerData.pay_amt = 0;
                //付款信息
                for (int j = 0; j < posPays.Count; j++)
                {
                    if (posPays[j].pay_type != "00") //不是找零
                    {
                        if (posPays[j].pay_type == "01")
                        {
                            if (posPays[j].pay_amt.Value == 0) continue;
                            // Non-zero "01" payments, "03" deposits and "00" rows add to pay_amt;
                            // the other types only add text.
                            printerData.pay_amt += posPays[j].pay_amt;
                            string card_no = ""; //卡号
                            if (posPays[j].pay_way == "102")
                            {
                                card_no = $@":{ posPays[j].pay_memo},金额";
                            }
                            printerData.pay_way = printerData.pay_way + BizCommon.GetPos_PayWayName(posPays[j].pay_way) + card_no + ":" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";
                        }
                        else if (posPays[j].pay_type == "02")
                        {
                            printerData.pay_way = printerData.pay_way + "免单:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";
                        }
                        else if (posPays[j].pay_type == "03")
                        {
                            printerData.pay_way = printerData.pay_way + "定金:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";
                            decimal bz = posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value;
                            printerData.pay_amt += bz;
                        }
                        else if (posPays[j].pay_type == "04")
                        {
                            printerData.pay_way = printerData.pay_way + "抹零:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";
                        }
                        else if (posPays[j].pay_type == "05")
                        {
                            printerData.pay_way = printerData.pay_way + "买满减现:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";
                        }
                        else if (posPays[j].pay_type == "06" && posPays[j].pay_amt.ToDecimal() > 0)
                        {
                            printerData.pay_way = printerData.pay_way + "礼券:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";
                        }
                        else if (posPays[j].pay_type == "07" && posPays[j].pay_amt.ToDecimal() > 0)
                        {
                            printerData.pay_way = printerData.pay_way + "礼券:" + BizCommon.FormatPrice(posPays[j].pay_amt == null ? 0 : posPays[j].pay_amt.Value) + "  ";
                        }
                    }
                    else if (posPays[j].pay_type == "00")
                    {
                        printerData.pay_amt += posPays[j].pay_amt;
                        printerData.zl_amt = posPays[j].pay_amt; //找零金额
                    }
                }
                //会员信息
                if (!string.IsNullOrEmpty(master.vip_no))
                {
                    // Same member rules as the template version, exactly one match and points only
                    // when is_integral is "1", but the figures stay decimal and a missing
                    // vip_integral becomes 0.
                    BizVipInfo bizVipInfo = new BizVipInfo();
                    vip_infoParam vip_InfoParam = new vip_infoParam();
                    vip_InfoParam.querType = "vip_no";
                    vip_InfoParam.querValue = master.vip_no;
                    List<vip_infoParam> vipList = bizVipInfo.Select(vip_InfoParam).LstResult;
                    if (vipList != null && vipList.Count == 1)
                    {
                        printerData.vip_no = vipList[0].vip_no;//卡号
                        printerData.vip_addr = vipList[0].vip_addr;
                        decimal vipAddIntegral;
                        vipAddIntegral = 0;
                        if (vipList[0].is_integral == "1")
                        {
                            foreach (pos_detail pos_Detail in details)
                            {
                                if (pos_Detail.spec_type != "40")
                                    vipAddIntegral += Math.Abs((pos_Detail.vip_integral).ToDecimal());
                            }
                        }
                        printerData.vipAddIntegral = vipAddIntegral; //会员消费增加积分

                        //退货积分过滤（会员卡消费退货不还积分，自动剔除）
                        if (master.sheet_type == "11")
                        {
                            vipAddIntegral = 0;
                        }
                        else
                        {
                            vipAddIntegral = vipAddIntegral * -1;
                        }

                        printerData.vipReduceIntegral = vipAddIntegral; //会员消费扣减积分
                        printerData.vip_totamt = vipList[0].vip_totamt; //消费总额
                        printerData.vip_integral = vipList[0].vip_integral.HasValue ? vipList[0].vip_integral : 0; //消费积分

                        decimal vipvalCalc;
                        vipvalCalc = Convert.ToDecimal(vipList[0].spare_amt) + Convert.ToDecimal(vipList[0].totalgive_amt);
                        printerData.spare_amt = vipvalCalc <= 0 ? 0 : vipvalCalc; //结余
                    }
                }
            }
            #endregion
            #region 台单
            else if (printType == PrintType.Desk_BBill)
            {
            }
            #endregion
            // Desk and master fields are copied for every print type, after the type-specific
            // totals.
            if (saleDesk != null)
            {
                printerData.man_nums = saleDesk.man_nums;
                printerData.service_amt = saleDesk.service_amt;
                printerData.mincons_amt = saleDesk.mincons_amt;
                printerData.cover_amt = saleDesk.cover_amt;
                printerData.overmoney_amt = saleDesk.overmoney_amt;
                printerData.desk_date = saleDesk.desk_date;
            }
            if (master != null)
            {
                printerData.sheet_no = master.sheet_no;
                printerData.jh_no = master.jh_no;
                printerData.oper_id = master.oper_id;
                string dr_no = string.IsNullOrEmpty(master.kc_dr_no) ? "" : master.kc_dr_no.Trim();
                string orderNo = string.IsNullOrEmpty(master.order_no) ? "" : master.order_no.Trim();

                //是否打印真实台位名称
                if (PayParam?.PrintRealDeskName == true && master.dr_no == "kczt" && orderNo != "")
                {
                    bi_deskroomParam bi_d = new bi_deskroomParam();
                    bi_d.bizType = BizType.WM_WeChar_Order;
                    string desk_name = GetDeskName(orderNo);
                    printerData.dr_name = desk_name;
                }
                else
                {
                    printerData.dr_name = master.dr_name;
                }
                printerData.service_man = master.service_man;
                printerData.sect_name = master.sect_name;
                printerData.settle_date = master.settle_date;
                printerData.vip_no = master.vip_no;
                printerData.tablet_no = master.tablet_no;
                printerData.Kc_dr_no = master.kc_dr_no;
                printerData.Reamrk = master.pos_memo;
            }
            // Header and footer texts are filled last here, with the same keys and the same
            // integer check on the second subtitle as the template version.
            printerData.Phone = SysParam.branch_tel;
            printerData.xpbt1 = BizSystem.GetValue("1001", false);
            printerData.xpbt2 = BizSystem.GetValue("1006", false); //小票附标 加密串
            printerData.xpbt2 = string.IsNullOrEmpty(printerData.xpbt2) ? "" : printerData.xpbt2.Trim();
            if (printerData.xpbt2 != "")
            {
                int n;
                if (!(int.TryParse(printerData.xpbt2, out n)))
                {
                    printerData.xpbt2 = IOEDString.Out(printerData.xpbt2);
                }
            }
            printerData.cbx1 = BizSystem.GetBranchValue("1002");  //底部标志1
            printerData.cbx2 = BizSystem.GetBranchValue("1003");  //底部标志2
            printerData.cbx3 = BizSystem.GetBranchValue("1004");  //底部标志3
            printerData.cbx4 = BizSystem.GetBranchValue("1005");  //底部标志4
            printerData.cbx5 = BizSystem.GetBranchValue("PrintBottom5");  //底部标志5
            printerData.cbx6 = BizSystem.GetBranchValue("PrintBottom6");  //底部标志6

            printerData.checkoutPerson = MILELOR.Food.Model.SysParam.operName;//结账人
        }
        /// <summary>
        /// 查询台位名称
        /// </summary>
        /// <param name="orderNo"></param>
        /// <returns></returns>
        public string GetDeskName(string orderNo)
        {
            // Always asks PosProxy, regardless of IsCloudModel, for the desk name of an order; an
            // exception is logged under the BizDeskManage type and the name stays empty.
            string deskName = string.Empty;
            try
            {
                //查询台位名称
                Model.WeCharOrderModel.WeCharOrderParam weCharOrderParam = new Model.WeCharOrderModel.WeCharOrderParam();
                weCharOrderParam.softid = Model.SysParam.softId;
                weCharOrderParam.order_no = orderNo;
                weCharOrderParam.bizType = BizType.WM_WeChar_Order;
                deskName = MILELOR.SrvProxy.PosProxy.WebRequestObj<string>(Model.pubQueryModel.PubGetDeskName, weCharOrderParam);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(MILELOR.Food.POS.Device.ThreadPrint.BizDeskManage), ex);
            }
            return deskName;
        }
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="vipNo"></param>
        /// <param name="nowAmt"></param>
        /// <param name="vipIntegral"></param>
        /// <param name="structures"></param>
        /// <returns></returns>
        string GetVipInfo(string vipNo, decimal? nowAmt, decimal vipIntegral, List<TDStructure> structures)
        {
            // The text stays empty when vipNo is blank, when the design has no displayed vip_info
            // field on pos_master, when the lookup finds no member, or on any exception.
            string vipInfo = string.Empty;
            try
            {
                string vipNoS = string.IsNullOrEmpty(vipNo) ? "" : vipNo.Trim();
                if (vipNoS != "")
                {
                    //判断是否需要会员卡打印
                    try
                    {
                        // Only a pos_master vip_info row with IsDisplay set triggers the member
                        // lookup, so the query is skipped for designs that would not print it.
                        var structure = structures.FindAll(p => p.TableName == "pos_master" && p.FieldName == "vip_info" && p.IsDisplay);
                        if (structure?.Count > 0)
                        {
                            vip_infoParam vip_InfoParam = new vip_infoParam();
                            vip_InfoParam.querType = "vip_no";
                            vip_InfoParam.querValue = vipNoS;
                            List<vip_infoParam> vipList = bizVipInfo.Select(vip_InfoParam).LstResult;
                            if (vipList?.Count > 0)
                            {
                                // With several matches the first member is used, unlike
                                // GetPrinterData, which needs exactly one.
                                vip_infoParam vip = vipList.FirstOrDefault();
                                if(vip != null)
                                {
                                    // Each step puts a space in front of the text built so far and
                                    // appends one line. "&#13;&#10;" is the XML character
                                    // reference for CR LF, so the line breaks survive inside the
                                    // XML payload.
                                    vipInfo = " " + vipInfo + "会员编号：" + vipNoS + "&#13;&#10;";
                                    if (!string.IsNullOrEmpty(vip.vip_name) && vip.vip_name.Trim() != "") vipInfo = " " + vipInfo + "会员名称：" + vip.vip_name + "&#13;&#10;";
                                    if (!string.IsNullOrEmpty(vip.vip_addr) && vip.vip_addr.Trim() != "") vipInfo = " " + vipInfo + "会员地址：" + vip.vip_addr + "&#13;&#10;";
                                    if (!string.IsNullOrEmpty(vip.vip_tel) && vip.vip_tel.Trim() != "") vipInfo = " " + vipInfo + "会员电话：" + vip.vip_tel + "&#13;&#10;";
                                    if (!string.IsNullOrEmpty(vip.vip_mobile) && vip.vip_mobile.Trim() != "") vipInfo = " " + vipInfo + "会员电话：" + vip.vip_mobile + "&#13;&#10;";
                                    // nowAmt.Value needs a value once a member is found, and the
                                    // spend line appears only above zero; after n lines the whole
                                    // text carries n leading spaces, so two lines give two spaces
                                    // before "会员编号".
                                    if (nowAmt.Value > 0) vipInfo = " " + vipInfo + "本次消费：" + nowAmt.Value.ToStringAmtEx() + "&#13;&#10;";
                                    // spare_amt.Value and, below, vip_integral.Value must be set
                                    // on the member record; a missing value ends up in the catch
                                    // and returns the text built so far.
                                    vipInfo = " " + vipInfo + "结余余额：" + vip.spare_amt.Value.ToStringAmtEx() + "&#13;&#10;";
                                    if (vipIntegral > 0)
                                    {
                                        vipInfo = " " + vipInfo + "本次积分：" + vipIntegral.ToStringAmtEx() + "&#13;&#10;";
                                    }
                                    vipInfo = " " + vipInfo + "结余积分：" + vip.vip_integral.Value.ToStringAmtEx() + "&#13;&#10;";
                                }                                
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return vipInfo;
        }
        /// <summary>
        /// 用于获取付款信息
        /// </summary>
        /// <param name="pays"></param>
        /// <param name="payStruct"></param>
        /// <returns></returns>
        public string GetPayInfo(List<pos_pay> pays, List<TDStructure> payStruct)
        {
            // Builds one line per payment, "<name>:<amount>" followed by the XML reference for CR
            // LF; the defaults "现金" and "0" stay when the design has no pay_way or pay_amt row.
            string payInfo = string.Empty;
            try
            {
                foreach (pos_pay pay in pays)
                {
                    string t = "支付金额：";
                    string p = "现金";
                    string a = "0";
                    // For each design row the pos_pay property whose name equals FieldName is read
                    // through reflection; pay_way becomes a display name through GetPayName and
                    // pay_amt becomes text.
                    foreach (TDStructure structure in payStruct)
                    {
                        string structureName = structure.FieldName;
                        PropertyInfo[] properties = typeof(pos_pay).GetProperties();
                        foreach (var proPay in properties)
                        {                            
                            string payName = proPay.Name;
                            if (structureName == payName)
                            {
                                if (structureName == "pay_type")
                                {
                                    string value = (proPay.GetValue(pay, null)).ToStringEx();
                                    switch (value)
                                    {
                                        case "00":
                                            t = "找零金额：";
                                            break;
                                        case "01":
                                            t = "支付金额：";
                                            break;
                                        case "02":
                                            t = "免单金额：";
                                            break;
                                        case "03":
                                            t = "定金金额：";
                                            break;
                                        case "04":
                                            t = "抹零金额：";
                                            break;
                                        case "05":
                                            t = "促销优惠：";
                                            break;
                                        case "06":
                                            t = "礼券优惠：";
                                            break;
                                    }
                                }
                                else if (structureName == "pay_way")
                                {
                                    string payway = (proPay.GetValue(pay, null)).ToStringEx();
                                    // An empty name from GetPayName replaces the default, so a
                                    // failed lookup prints a line that starts with the colon.
                                    p = GetPayName(payway);//转换支付名称
                                }
                                else if (structureName == "pay_amt")
                                {
                                    a = (proPay.GetValue(pay, null)).ToStringEx();
                                }
                                // Stops scanning properties once the matching one is handled,
                                // since a type has one property per name.
                                break;                                
                            }
                        }
                    }
                    // A pay of amount 50 whose pay-way name is "Card" adds "Card:50" plus CR LF,
                    // with the amount text taken from ToStringEx.
                    payInfo += p + ":" + a + "&#13;&#10;";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return payInfo;
        }
        /// <summary>
        /// 获取支付方式名称
        /// </summary>
        /// <param name="pay_way"></param>
        /// <returns></returns>
        private string GetPayName(string pay_way)
        {
            // Looks up pay-way records for the current softId and takes the first result's
            // pay_name; no result or an exception returns an empty string.
            string payName = string.Empty;
            try
            {
                bi_payinfoParam bi_PayinfoParam = new bi_payinfoParam();
                bi_PayinfoParam.softid = SysParam.softId;
                bi_PayinfoParam.pay_way = pay_way;
                PageQueryResult<bi_payinfoParam> reuslt = BizPay.GetPayInfoValue(bi_PayinfoParam);
                if (reuslt?.LstResult?.Count > 0)
                {
                    bi_payinfoParam payInfo = reuslt.LstResult.FirstOrDefault();
                    payName = payInfo.pay_name;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return payName;
        }
        /// <summary>
        /// 查询分支机构
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <returns></returns>
        private bi_branchParam GetBranch(int softid, string branch_jg)
        {
            // Starts with an empty bi_branchParam, returned as it is when the query fails or
            // throws; a successful query with an empty list returns null instead, which callers
            // handle with ?.
            bi_branchParam bi_BranchParam = new bi_branchParam();
            try
            {
                PageQueryResult<bi_branchParam> branchInfo = null;
                if (SysParam.IsCloudModel)
                {
                    branchInfo = bizBranch.GetAliBranchInfo(softid, branch_jg, false);
                }
                else
                {
                    branchInfo = bizBranch.GetMysqlBranchInfo(softid, branch_jg, false);
                }
                if (branchInfo?.bResult == true)
                {
                    List<bi_branchParam> lstBranch = branchInfo.LstResult;
                    bi_BranchParam = lstBranch?.FirstOrDefault();
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return bi_BranchParam;
        }
        /// <summary>
        /// 驱动打开
        /// </summary>        
        private void StartPro()
        {
            // Exceptions from the process check or launch are logged and ignored, so RunInTread
            // goes on to its checks and the send.
            try
            {
                //驱动未运行时自动开启
                bool isRun = IsRun();
                if (!isRun)
                {
                    StartPrint();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        /// <summary>
        /// 判断程序是否运行
        /// </summary>
        /// <returns></returns>
        private bool IsRun()
        {
            bool isRun = false;
            try
            {
                // Scans all processes for the exact name bwWebDriveSrv, which ProcessName gives
                // without the .exe extension; the first match ends the scan.
                Process[] pro = Process.GetProcesses();
                foreach (Process item in pro)
                {
                    if (item.ProcessName == "bwWebDriveSrv")
                    {
                        isRun = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return isRun;
        }
        /// <summary>
        /// 打开套打驱动
        /// </summary>        
        private void StartPrint()
        {
            string exe = string.Empty;
            try
            {
                // Looks for bwWebDriveSrv.exe in a Print folder beside the running executable and
                // starts it only when the file exists; a missing file is passed over without
                // logging.
                exe = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                if (File.Exists(exe)) Process.Start(exe);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
    }
}
