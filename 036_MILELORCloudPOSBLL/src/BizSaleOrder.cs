/*
 * Handles customer orders on the POS. It passes new orders to BizUpdata.Instance.UpdataSaleOrder,
 * stores and reads per-sale records through a DalSale instance, and sends order queries and status
 * changes to the server through PosProxy. Every server call follows the same path: serialize the
 * parameter to JSON, pass it through IOEDString.Request with the first eight characters of
 * SysPara.Key, hash the result with HashEncode.GetMD5, and send both with a command code. On
 * success the returned oResult string is deserialized as a fresh Result. Two print paths render an
 * order slip from the same master, detail and pay lists: one builds an XML command for a print
 * service on the local machine, the other lays out fixed-width text for Printer.Print using widths
 * and label overrides from SysPara.Instance. Each public method catches its exceptions and reports
 * failure through Result.bResult and errMsg, through a bool with a ref error string, or, for
 * GetVPayInfo, through a default record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 订货-接口类
    /// </summary>
    public class BizSaleOrder : BizBase
    {
        /// <summary>
        /// One data-access object per BizSaleOrder instance. Only AddVPayInfo and GetVPayInfo use
        /// it; the query and update methods go through PosProxy instead.
        /// </summary>
        DalSale sale = new DalSale();

        /// <summary>
        /// 保存销售单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        /// <returns></returns>
        public Result Add(pos_master_order master, List<pos_detail_order> details, List<pos_pay_order> pays)
        {
            // Returns the Result produced by BizUpdata.Instance.UpdataSaleOrder, which receives
            // the three lists unchanged. This method adds only the short-circuit below and the
            // exception wrapper.
            Result ret = new Result();

            try
            {
                // When SysPara.IsExercisePay is set, any sheet whose sheet_type is not "21" is
                // reported as saved without any upload; a sheet of type "21" still goes through.
                // Only bResult is set on this path, so callers cannot tell the skipped case from a
                // real save.
                if (SysPara.IsExercisePay && master.sheet_type != "21")
                {
                    ret.bResult = true;
                    return ret;
                }

                //异构上传POS服
                ret = BizUpdata.Instance.UpdataSaleOrder(master, details, pays);
            }
            catch (Exception ext)
            {
                // Any exception from the check or the upload becomes a failed Result carrying the
                // exception message, so callers must test bResult rather than expect an exception.
                ret.bResult = false;
                ret.errMsg = ext.Message;
                Log.WriteLog(typeof(BizSaleOrder), ext);
            }

            return ret;
        }

        private string GetVPayOrderNo(List<pos_pay_order> pays)
        {
            // Scans the pay lines in list order and returns pay_memo of the first one whose
            // pay_way is "502". The break ignores later matches, and with no match the result is
            // an empty string. A null pays list throws here because this method has no try block.
            string vpay_orderNo = string.Empty;

            foreach (pos_pay_order pPay in pays)
            {
                if (pPay.pay_way == "502")
                {
                    vpay_orderNo = pPay.pay_memo;
                    break;
                }
            }

            return vpay_orderNo;

        }

        /// <summary>
        /// 保存随机立减金额支付信息
        /// </summary>
        /// <param name="vpay"></param>
        /// <returns></returns>
        public Result AddVPayInfo(pos_t_vpay_sheet vpay)
        {
            // Success here only means DalSale.AddVPayInfo returned without throwing; no row count
            // or return value is checked.
            Result ret = new Result();

            try
            {
                sale.AddVPayInfo(vpay);

                ret.bResult = true;
            }
            catch (Exception ext)
            {
                // A failure in the data layer is logged and turned into bResult false with the
                // exception text.
                ret.bResult = false;
                ret.errMsg = ext.Message;
                Log.WriteLog(typeof(BizSaleOrder), ext);
            }

            return ret;
        }

        /// <summary>
        /// 获取随机立减金额支付信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public pos_t_vpay_sheet GetVPayInfo(int softid, string sheet_no)
        {
            // Starts from a freshly constructed record, so the method never returns null. With a
            // null table, no rows or an exception, the caller gets this object with its default
            // field values and must inspect those fields to see that nothing was found.
            pos_t_vpay_sheet vpay = new pos_t_vpay_sheet();

            try
            {
                DataTable dt = sale.GetVPayInfo(softid, sheet_no);
                // Only the first row is read; any further rows for the same softid and sheet_no
                // are ignored.
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];

                    // Each column goes through the Utils conversion helpers, so null and DBNull
                    // handling follows their rules. Column names must match what
                    // DalSale.GetVPayInfo selects, or the indexer throws and the catch returns the
                    // record with only the fields assigned before the failing line.
                    vpay.softid = Utils.ToIntEx(row["softid"]);
                    vpay.flow_no = Utils.ToStringEx(row["flow_no"], false);
                    vpay.order_no = Utils.ToStringEx(row["order_no"], false);
                    vpay.platorderno = Utils.ToStringEx(row["platorderno"], false);
                    vpay.other1 = Utils.ToStringEx(row["other1"], false);
                    vpay.status_flag = Utils.ToStringEx(row["status_flag"], false);
                    vpay.pay_amt = Utils.ToDecimal(row["pay_amt"]);
                    vpay.oper_date = Utils.ToStringEx(row["oper_date"], false);
                    vpay.pay_way = Utils.ToStringEx(row["pay_way"], false);
                    // tpc_no is filled from the pay_type column, not from a column of its own
                    // name; keep this pairing when the query changes.
                    vpay.tpc_no = Utils.ToStringEx(row["pay_type"], false);
                    vpay.transaction_id = Utils.ToStringEx(row["transaction_id"], false);

                }
            }
            catch (Exception ext)
            {
                // Errors are only logged; the caller still receives whatever fields were set
                // before the failure.
                Log.WriteLog(typeof(BizSaleOrder), ext);
            }

            return vpay;
        }

        /// <summary>
        /// 查询未取货的订单
        /// </summary>
        /// <param name="orderparam"></param>
        /// <returns></returns>
        public Result Select(PosOrderParam orderparam)
        {
            // Sends the query with command POS_Order_Master_Select_28001. When the transport
            // succeeds, the returned object is the server's own Result deserialized from oResult,
            // so its bResult, errMsg and oResult are the server's values, not the transport's.
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "查询未取货的订单";

            try
            {
                // softid is overwritten from SysPara.softid before serialization, so any value the
                // caller set is ignored and the caller's object is changed in place. Update and
                // the amount queries send their parameter as given.
                orderparam.softid = SysPara.softid;
                // At this point the payload is plain JSON. It is then transformed by
                // IOEDString.Request with the first eight characters of SysPara.Key, so the key
                // must have at least eight characters; a shorter key makes Substring throw, and
                // the catch reports that message.
                string strJson = JsonHelp.ToString(orderparam);

                // The digest below is computed over this transformed string, not over the original
                // JSON. PosProxy.NetRequest receives the transformed string, its digest and the
                // full key together.
                string json = IOEDString.Request(strJson, SysPara.Key.Substring(0, 8));

                //签名
                string hashToBase64String = HashEncode.GetMD5(json);

                //调用底层
                ret = PosProxy.NetRequest(Condition.POS_Order_Master_Select_28001, json, hashToBase64String, SysPara.Key);
                // ret holds the transport result here. On success, oResult carries a JSON string
                // that becomes a new Result, which replaces the transport result entirely.
                if (ret.bResult)
                {
                    ret = JsonHelp.ToObject<Result>(Utils.ToStringEx(ret.oResult, false));
                }
                else
                {
                    // On transport failure, bResult stays false as NetRequest returned it, and any
                    // message NetRequest carried is replaced by a fixed network-failure text.
                    ret.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ext)
            {
                // An exception from serialization, the key substring, the request or
                // deserialization is logged and returned as bResult false with the exception
                // message.
                Log.WriteLog(typeof(BizSaleOrder), ext);
                ret.bResult = false;
                ret.errMsg = ext.Message;
            }

            return ret;
        }

        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result Update(pos_masterorderParam param)
        {
            // Uses the same request path as Select, but with command
            // POS_Order_Master_Update_28002, and sends the parameter unchanged, so the caller must
            // fill softid and the other fields itself. LgUpdateOrderStatus builds one of these
            // parameters and sends it through the same command.
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "查询未取货的订单";

            try
            {
                string strJson = JsonHelp.ToString(param);

                string json = IOEDString.Request(strJson, SysPara.Key.Substring(0, 8));

                //签名
                string hashToBase64String = HashEncode.GetMD5(json);

                //调用底层
                ret = PosProxy.NetRequest(Condition.POS_Order_Master_Update_28002, json, hashToBase64String, SysPara.Key);
                if (ret.bResult)
                {
                    // Because the server's Result replaces the transport one, a refusal by the
                    // server arrives as bResult false with the server's errMsg.
                    ret = JsonHelp.ToObject<Result>(Utils.ToStringEx(ret.oResult, false));
                }
                else
                {
                    ret.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ext)
            {
                Log.WriteLog(typeof(BizSaleOrder), ext);
                ret.bResult = false;
                ret.errMsg = ext.Message;
            }

            return ret;
        }

        /// <summary>
        /// 订货退货金额汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result SelectOrderAmt(SePosOrderParam param)
        {
            // Sends the parameter with command POS_Sale_Order_Amt_160 and returns the server's
            // Result as deserialized, without reading the data inside oResult.
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "查询订货退货金额汇总";

            try
            {
                string strJson = JsonHelp.ToString(param);

                string json = IOEDString.Request(strJson, SysPara.Key.Substring(0, 8));

                //签名
                string hashToBase64String = HashEncode.GetMD5(json);

                //调用底层
                ret = PosProxy.NetRequest(Condition.POS_Sale_Order_Amt_160, json, hashToBase64String, SysPara.Key);
                if (ret.bResult)
                {
                    ret = JsonHelp.ToObject<Result>(Utils.ToStringEx(ret.oResult, false));
                }
                else
                {
                    ret.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ext)
            {
                Log.WriteLog(typeof(BizSaleOrder), ext);
                ret.bResult = false;
                ret.errMsg = ext.Message;
            }

            return ret;
        }

        /// <summary>
        /// pos订货退货金额汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result SelectPosOrderAmt(SePosOrderParam param)
        {
            // Identical to SelectOrderAmt except for the command code POS_Sale_Order_Amt_161. Both
            // take the same SePosOrderParam type, so the command code alone decides which summary
            // the server returns.
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "查询未取货的订单";

            try
            {
                string strJson = JsonHelp.ToString(param);

                string json = IOEDString.Request(strJson, SysPara.Key.Substring(0, 8));

                //签名
                string hashToBase64String = HashEncode.GetMD5(json);

                //调用底层
                ret = PosProxy.NetRequest(Condition.POS_Sale_Order_Amt_161, json, hashToBase64String, SysPara.Key);
                if (ret.bResult)
                {
                    ret = JsonHelp.ToObject<Result>(Utils.ToStringEx(ret.oResult, false));
                }
                else
                {
                    ret.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ext)
            {
                Log.WriteLog(typeof(BizSaleOrder), ext);
                ret.bResult = false;
                ret.errMsg = ext.Message;
            }

            return ret;
        }

        #region 套打打印
        /// <summary>
        /// 套打打印
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool TDPrintData(pos_master_order master, List<pos_detail_order> details, List<pos_pay_order> pays, List<pos_detailtaste> detailTastes, ref string errMsg)
        {
            bool bResult = false;

            try
            {
                // In item names that contain '%', each percent sign is replaced by the full-width
                // '％' (U+FF05). The change is made on the caller's detail objects, so it persists
                // after this call. The filter skips lines with a null or empty name.
                foreach (pos_detail_order detail in details.FindAll(p => !string.IsNullOrEmpty(p.item_name) && p.item_name.Contains("%")))
                {
                    detail.item_name = detail.item_name.Replace("%", "％");
                }

                string tdPath = CurProc.AppDir;

                // The template folder is Print\TDOrderGoods under the application directory. It is
                // created when absent, so a first run finds an empty folder instead of failing
                // here.
                string dirPath = Path.Combine(tdPath, "Print", "TDOrderGoods");
                if (!Directory.Exists(dirPath))
                {
                    Directory.CreateDirectory(dirPath);
                }

                string templateName = SysPara.Instance.setupPrintSet.OrderDHTDPrintModel;
                string templateContent = string.Empty;
                // With no template name configured, the method returns false before any request is
                // built, and errMsg keeps whatever the caller passed in.
                if (string.IsNullOrWhiteSpace(templateName))
                {
                    return bResult;
                }

                string templatePath = Path.Combine(dirPath, templateName);
                // Only the first line of the template file is read, so the template must be stored
                // on a single line. If the file is missing, templateContent stays empty and the
                // command is still sent with an empty CDATAText element.
                if (File.Exists(templatePath))
                {
                    StreamReader modelSr = File.OpenText(templatePath);
                    templateContent = modelSr.ReadLine();   //读模板内容
                    modelSr.Close();
                }

                string webServicePort = SysPara.Instance.setupPrintSet.TDPrintPort;
                // The service is addressed over plain HTTP on the loopback interface, so it must
                // run on the same machine. A port with nothing listening surfaces as the
                // WebException handled below.
                string url = "http://127.0.0.1:" + webServicePort + "/";
                string printer = SysPara.Instance.setupPrintSet.TDPrintName;

                #region 套打XML拼接
                // The XML is assembled by hand into one string. CmmdType, PageNums and PrintType
                // are fixed values; only the send time, the template text and the printer name
                // vary between calls.
                StringBuilder sb = new StringBuilder();
                sb.Append(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
                sb.Append(@"<bwWebDriveSrv><WebCommand");
                sb.AppendFormat(@" SendDateTime=""{0}"" Note="""" FromUrl="""" Guid="""">", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                sb.Append(@"<CmmdInfo CmmdType=""19"" PageNums=""1"">");
                sb.Append(@"<CmmdTxt>");
                sb.AppendFormat(@"<CDATAText>{0}</CDATAText>", templateContent);
                // The printer name goes through SecurityElement.Escape because it sits inside a
                // single-quoted attribute, where a raw apostrophe would end the value early.
                sb.AppendFormat(@"<Dataset PrintType='{0}' Printer='{1}' Title='套打测试' >", "0", System.Security.SecurityElement.Escape(printer));

                sb.Append("<pos_master>");
                #region 打印模板POS定义的字段
                // Each dataset lists its Fields first, then Records whose Value elements match
                // those fields purely by position. Adding, removing or reordering a Field needs
                // the same change in the matching Record, or the template shows values under the
                // wrong fields.
                sb.Append("<Fields>");
                sb.Append("<Field>"); sb.Append("<EName>Title</EName>"); sb.Append("<CName>小票标题</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>SubTitle</EName>"); sb.Append("<CName>小票小标题</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>oper_name</EName>"); sb.Append("<CName>收银员编号</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>oper_id</EName>"); sb.Append("<CName>收银员</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>jh_no</EName>"); sb.Append("<CName>机号</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>order_jg</EName>"); sb.Append("<CName>做单机构</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>branch_no</EName>"); sb.Append("<CName>提货仓库</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>sheet_no</EName>"); sb.Append("<CName>订货单号</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("</Fields>");
                #endregion

                #region 头表数据
                sb.Append("<Records>");
                sb.Append("<Record>");
                // The first two values fill Title and SubTitle. Title is a fixed heading. SubTitle
                // is the system value for key "1006", XML-escaped, or a single '.' when that value
                // is blank, so the SubTitle value is never empty.
                sb.Append("<Value>客户订货凭证</Value>");
                string tempValue = BizSystem.GetValue("1006", false);
                if (!string.IsNullOrWhiteSpace(tempValue))
                    sb.Append("<Value>" + System.Security.SecurityElement.Escape(tempValue) + "</Value>");
                else
                    sb.Append("<Value>.</Value>");

                sb.Append("<Value>" + master.oper_id + "</Value>");
                sb.Append("<Value>" + master.oper_name + "</Value>");
                sb.Append("<Value>" + master.jh_no + "</Value>");
                // Branch cells show the name from BizBranchInfo followed by the code in brackets;
                // a branch named North with code 002 becomes "North[002]".
                tempValue = BizBranchInfo.GetBranch_name(master.order_jg) + "[" + master.order_jg + "]";
                sb.Append("<Value>" + tempValue + "</Value>");
                tempValue = BizBranchInfo.GetBranch_name(master.branch_no) + "[" + master.branch_no + "]";
                sb.Append("<Value>" + tempValue + "</Value>");
                sb.Append("<Value>" + master.sheet_no + "</Value>");
                sb.Append("</Record>");
                sb.Append("</Records>");
                #endregion
                sb.Append("</pos_master>");

                sb.Append("<pos_detail>");
                #region 商品明细表定义的字段
                // The detail dataset has twelve fields for every trade, plus colour and size only
                // when SysPara.Trade is TradeClothing. The record loop below applies the same
                // test, so field and value counts stay equal.
                sb.Append("<Fields>");
                sb.Append("<Field>"); sb.Append("<EName>OrderNo</EName>"); sb.Append("<CName>序号</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>itemName</EName>"); sb.Append("<CName>品名</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>item_subNo</EName>"); sb.Append("<CName>货号</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>item_barcode</EName>"); sb.Append("<CName>条码</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>item_size</EName>"); sb.Append("<CName>规格</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>unit_no</EName>"); sb.Append("<CName>单位</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>sub_qty</EName>"); sb.Append("<CName>数量</CName>");
                sb.Append("<DataType>float</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>real_prc</EName>"); sb.Append("<CName>单价</CName>");
                sb.Append("<DataType>float</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>org_prc</EName>"); sb.Append("<CName>原价</CName>");
                sb.Append("<DataType>float</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>real_amt</EName>"); sb.Append("<CName>小计</CName>");
                sb.Append("<DataType>float</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>sale_manId</EName>"); sb.Append("<CName>营业员编号</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>sale_manName</EName>"); sb.Append("<CName>营业员名称</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                if (SysPara.Trade == PosTrade.TradeClothing)
                {
                    sb.Append("<Field>"); sb.Append("<EName>color_name</EName>"); sb.Append("<CName>颜色</CName>");
                    sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                    sb.Append("<Field>"); sb.Append("<EName>cm_name</EName>"); sb.Append("<CName>尺码</CName>");
                    sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                }
                sb.Append("</Fields>");
                #endregion

                // totalItem counts distinct item_id values, while totalQty sums sub_qty over every
                // line. Lines for item A with quantity 2, A with 1 and B with 5 give totalItem 2
                // and totalQty 8.
                var query = from c in details
                            group c by new { c.item_id } into b
                            select new { b.Key };

                int totalItem = 0;
                decimal totalQty = decimal.Zero;
                foreach (var item in query)
                {
                    totalItem++;
                }
                #region 明细表数据
                sb.Append("<Records>");
                int orderNo = 1;
                foreach (pos_detail_order detail in details)
                {
                    // The name is escaped before the gift prefix is added, so ampersands and angle
                    // brackets in a name reach the template as entities.
                    string itemName = System.Security.SecurityElement.Escape(detail.item_name);
                    totalQty += Utils.ToDecimal(detail.sub_qty);

                    // A line whose real_amt is exactly zero gets the gift prefix. real_amt must
                    // have a value, because reading .Value on an empty nullable throws and the
                    // whole print ends in the general catch.
                    if (detail.real_amt.Value == decimal.Zero)
                    {
                        itemName = "[赠送]" + itemName;
                    }

                    sb.Append("<Record>");


                    if (SysPara.Trade == PosTrade.TradeClothing)
                    {
                        // Both branches write the same twelve values in the order of the Fields
                        // above; only the clothing branch appends colour and size. A change to one
                        // branch usually needs the same change in the other.
                        sb.Append(string.Format("<Value>{0}</Value>", orderNo));
                        sb.Append("<Value>" + itemName + "</Value>");
                        sb.Append("<Value>" + detail.item_subno + "</Value>");
                        sb.Append("<Value>" + detail.input_bar + "</Value>");
                        sb.Append("<Value>" + detail.item_size + "</Value>");
                        sb.Append("<Value>" + detail.unit_no + "</Value>");
                        sb.Append(string.Format("<Value>{0}</Value>", Utils.ToDecimal(detail.sub_qty)));
                        sb.Append(string.Format("<Value>{0}</Value>", Utils.ToDecimal(detail.real_prc)));
                        sb.Append(string.Format("<Value>{0}</Value>", Utils.ToDecimal(detail.org_prc)));
                        // The subtotal is recomputed as sub_qty times real_prc rather than taken
                        // from detail.real_amt, reusing the itemName variable. Quantity 3 at price
                        // 12.5 yields 37.5.
                        itemName = Utils.ToStringEx(Utils.ToDecimal(detail.sub_qty) * Utils.ToDecimal(detail.real_prc), false);
                        sb.Append("<Value>" + itemName + "</Value>");
                        sb.Append("<Value>" + detail.sale_man + "</Value>");
                        sb.Append("<Value>" + detail.sale_manName + "</Value>");

                        sb.Append("<Value>" + Utils.ToStringEx(detail.color_name, false) + "</Value>");
                        sb.Append("<Value>" + Utils.ToStringEx(detail.cm_name, false) + "</Value>");
                    }
                    else
                    {
                        sb.Append(string.Format("<Value>{0}</Value>", orderNo));
                        sb.Append("<Value>" + itemName + "</Value>");
                        sb.Append("<Value>" + detail.item_subno + "</Value>");
                        sb.Append("<Value>" + detail.input_bar + "</Value>");
                        sb.Append("<Value>" + detail.item_size + "</Value>");
                        sb.Append("<Value>" + detail.unit_no + "</Value>");
                        sb.Append(string.Format("<Value>{0}</Value>", Utils.ToDecimal(detail.sub_qty)));
                        sb.Append(string.Format("<Value>{0}</Value>", Utils.ToDecimal(detail.real_prc)));
                        sb.Append(string.Format("<Value>{0}</Value>", Utils.ToDecimal(detail.org_prc)));
                        itemName = Utils.ToStringEx(Utils.ToDecimal(detail.sub_qty) * Utils.ToDecimal(detail.real_prc), false);
                        sb.Append("<Value>" + itemName + "</Value>");
                        sb.Append("<Value>" + detail.sale_man + "</Value>");
                        sb.Append("<Value>" + detail.sale_manName + "</Value>");
                    }
                    sb.Append("</Record>");
                    // orderNo numbers the printed rows from 1 in list order, independent of the
                    // item_id grouping used for totalItem.
                    orderNo++;
                }
                sb.Append("</Records>");
                #endregion
                sb.Append("</pos_detail>");

                sb.Append("<pos_pay>");
                #region 支付表定义的字段
                // The pay dataset declares twenty-three fields, and the single record below must
                // supply exactly twenty-three values in the same order.
                sb.Append("<Fields>");
                sb.Append("<Field>"); sb.Append("<EName>totalItemQty</EName>"); sb.Append("<CName>品种数量</CName>");
                sb.Append("<DataType>float</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>totalQty</EName>"); sb.Append("<CName>总数量</CName>");
                sb.Append("<DataType>float</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>real_amt</EName>"); sb.Append("<CName>订单总金额</CName>");
                sb.Append("<DataType>float</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>order_amt</EName>"); sb.Append("<CName>预付金额</CName>");
                sb.Append("<DataType>float</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>pay_amt</EName>"); sb.Append("<CName>支付金额</CName>");
                sb.Append("<DataType>float</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>real_amt</EName>"); sb.Append("<CName>实收金额</CName>");
                sb.Append("<DataType>float</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>ys_date</EName>"); sb.Append("<CName>预提货日期</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>order_date</EName>"); sb.Append("<CName>订货时间</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>cust_name</EName>"); sb.Append("<CName>客户名称</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>cust_tel</EName>"); sb.Append("<CName>客户电话</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>cust_addr</EName>"); sb.Append("<CName>客户地址</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>vip_integral</EName>"); sb.Append("<CName>会员积分</CName>");
                sb.Append("<DataType>float</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>vip_addr</EName>"); sb.Append("<CName>会员地址</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>vip_name</EName>"); sb.Append("<CName>会员姓名</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>receiver_no</EName>"); sb.Append("<CName>收货人</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>pos_memo</EName>"); sb.Append("<CName>订单备注</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>B1002</EName>"); sb.Append("<CName>小票打印尾信息1</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>B1003</EName>"); sb.Append("<CName>小票打印尾信息2</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>B1004</EName>"); sb.Append("<CName>小票打印尾信息3</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>B1005</EName>"); sb.Append("<CName>小票打印尾信息4</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>PrintBottom5</EName>"); sb.Append("<CName>小票打印备注5</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>PrintBottom6</EName>"); sb.Append("<CName>小票打印备注6</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("<Field>"); sb.Append("<EName>debtAmt</EName>"); sb.Append("<CName>会员欠款</CName>");
                sb.Append("<DataType>String</DataType>"); sb.Append("</Field>");
                sb.Append("</Fields>");
                #endregion

                #region 支付数据
                sb.Append("<Records>");
                sb.Append("<Record>");
                sb.Append(string.Format("<Value>{0}</Value>", totalItem));
                sb.Append(string.Format("<Value>{0}</Value>", totalQty));
                // The third through sixth values are master.real_amt and then master.order_amt
                // three times, so the prepaid, paid and received fields all show order_amt.
                sb.Append(string.Format("<Value>{0}</Value>", master.real_amt));
                sb.Append(string.Format("<Value>{0}</Value>", master.order_amt));
                sb.Append(string.Format("<Value>{0}</Value>", master.order_amt));
                sb.Append(string.Format("<Value>{0}</Value>", master.order_amt));
                // Only the first ten characters of ys_date are printed, so a value that starts
                // with a ten-character date keeps just that date. A null ys_date, or one shorter
                // than ten characters, throws, and the method returns false with the exception
                // message.
                sb.Append("<Value>" + master.ys_date.Substring(0, 10) + "</Value>");
                sb.Append("<Value>" + master.order_date + "</Value>");
                sb.Append("<Value>" + System.Security.SecurityElement.Escape(master.cust_name) + "</Value>");

                // Each optional customer or member field writes an empty Value when blank, which
                // keeps the record at twenty-three values so the later fields do not shift.
                if (!string.IsNullOrEmpty(master.cust_tel))
                    sb.Append("<Value>" + System.Security.SecurityElement.Escape(master.cust_tel) + "</Value>");
                else
                {
                    sb.Append("<Value></Value>");
                }

                if (!string.IsNullOrEmpty(master.cust_addr))
                    sb.Append("<Value>" + System.Security.SecurityElement.Escape(master.cust_addr) + "</Value>");
                else
                    sb.Append("<Value></Value>");

                // vip_integral is nullable; a missing value gives an empty Value rather than 0.
                if (master.vip_integral.HasValue)
                    sb.Append(string.Format("<Value>{0}</Value>", master.vip_integral));
                else
                    sb.Append("<Value></Value>");

                if (!string.IsNullOrEmpty(master.Vip_addr))
                    sb.Append("<Value>" + System.Security.SecurityElement.Escape(master.Vip_addr) + "</Value>");
                else
                    sb.Append("<Value></Value>");

                if (!string.IsNullOrEmpty(master.vip_name))
                    sb.Append("<Value>" + System.Security.SecurityElement.Escape(master.vip_name) + "</Value>");
                else
                    sb.Append("<Value></Value>");

                if (!string.IsNullOrEmpty(master.receiver_no))
                    sb.Append("<Value>" + System.Security.SecurityElement.Escape(master.receiver_no) + "</Value>");
                else
                    sb.Append("<Value></Value>");

                if (!string.IsNullOrEmpty(master.pos_memo))
                    sb.Append("<Value>" + System.Security.SecurityElement.Escape(master.pos_memo) + "</Value>");
                else
                    sb.Append("<Value></Value>");

                // The footer values come from BizSystem.GetBranchValue with keys "1002" to "1005",
                // then "PrintBottom5" and "PrintBottom6". They are written in the same order as
                // the B1002 to PrintBottom6 fields declared above.
                tempValue = BizSystem.GetBranchValue("1002");
                if (!string.IsNullOrWhiteSpace(tempValue))
                    sb.Append("<Value>" + tempValue + "</Value>");
                else
                    sb.Append("<Value></Value>");

                tempValue = BizSystem.GetBranchValue("1003");
                if (!string.IsNullOrWhiteSpace(tempValue))
                    sb.Append("<Value>" + tempValue + "</Value>");
                else
                    sb.Append("<Value></Value>");

                tempValue = BizSystem.GetBranchValue("1004");
                if (!string.IsNullOrWhiteSpace(tempValue))
                    sb.Append("<Value>" + tempValue + "</Value>");
                else
                    sb.Append("<Value></Value>");

                tempValue = BizSystem.GetBranchValue("1005");
                if (!string.IsNullOrWhiteSpace(tempValue))
                    sb.Append("<Value>" + tempValue + "</Value>");
                else
                    sb.Append("<Value></Value>");

                tempValue = BizSystem.GetBranchValue("PrintBottom5");
                if (!string.IsNullOrWhiteSpace(tempValue))
                    sb.Append("<Value>" + tempValue + "</Value>");
                else
                    sb.Append("<Value></Value>");

                tempValue = BizSystem.GetBranchValue("PrintBottom6");
                if (!string.IsNullOrWhiteSpace(tempValue))
                    sb.Append("<Value>" + tempValue + "</Value>");
                else
                    sb.Append("<Value></Value>");

                // debtAmt is the sum of pay_amt over every pay line whose pay_way is "102"; two
                // such lines of 30 and 20 print 50. With no such line the Value is empty rather
                // than 0.
                if (pays.Find(p => p.pay_way == "102") != null)//会员欠款余额
                {
                    sb.Append(string.Format("<Value>{0}</Value>", pays.FindAll(p => p.pay_way == "102").Sum(p => p.pay_amt)));
                }
                else
                    sb.Append("<Value></Value>");

                sb.Append("</Record>");

                sb.Append("</Records>");
                #endregion
                sb.Append("</pos_pay>");

                sb.Append("</Dataset>");
                sb.Append("</CmmdTxt>");
                sb.Append("</CmmdInfo>");
                sb.Append("</WebCommand>");
                sb.Append("</bwWebDriveSrv>");
                #endregion

                // The finished XML is converted to UTF-8 bytes, and every byte, not only reserved
                // ones, is written as '%' plus two lowercase hex digits. '<' becomes %3c, and a
                // three-byte Chinese character becomes nine characters, so the encoded body is
                // three times the byte count.
                StringBuilder strBuf = new StringBuilder();
                byte[] bTemp = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                for (int i = 0; i < bTemp.Length; i++)
                {
                    strBuf.Append("%" + bTemp[i].ToString("x2"));
                }

                // The encoded command is sent as the WebCommand form field, with respon_type=json
                // requesting a JSON answer.
                string result = Post.Sender(url, "WebCommand=" + strBuf.ToString() + "&respon_type=json", int.MaxValue);
                // A blank reply is a failure with a fixed message. Any other reply must
                // deserialize to PrintModel, and its boolReturn becomes the method result.
                if (string.IsNullOrWhiteSpace(result))
                {
                    bResult = false;
                    errMsg = "套打服务器无返回信息";
                    return bResult;
                }
                PrintModel model = JsonHelp.ToObject<PrintModel>(result);
                bResult = model.boolReturn;

                // Once a reply is read, the calling thread sleeps one second before returning,
                // whatever boolReturn was. A caller printing many orders in a row pays this delay
                // for each order.
                System.Threading.Thread.Sleep(1000);
            }
            catch (System.Net.WebException)
            {
                // A WebException, such as nothing listening on the configured port, is not logged;
                // the caller gets a fixed message that points at the port setting.
                bResult = false;
                errMsg = "无法连接套打服务器，请检查服务端口配置是否正确";
                return bResult;
            }
            catch (Exception ext)
            {
                // Any other exception, including one raised while reading the reply, is logged,
                // and its message is returned in errMsg.
                Log.WriteLog(this.GetType(), ext);
                errMsg = ext.Message;
                bResult = false;
                return bResult;
            }

            return bResult;
        }
        #endregion

        #region 热敏打印
        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="master">订单头信息</param>
        /// <param name="details">订单商品信息</param>
        /// <param name="pays">订单支付信息</param>
        /// <param name="errMsg">输出错误信息</param>
        /// <returns></returns>
        public bool PrintData(pos_master_order master,
            List<pos_detail_order> details,
            List<pos_detail_order> pos_Detail_Orders,
            List<pos_pay_order> pays,
            List<pos_detailtaste> detailTastes, ref string errMsg)
        {

            // Lays out the order as plain text in two parts, sbEnd for the title lines and
            // prT_heard for everything else, and sends both to Printer.Print once per configured
            // copy. Column widths come from setupPrintPageSet. Labels come from
            // setupPrintTitleSet, with built-in Chinese defaults when a label is blank. Every cell
            // is formatted through Print.GetPrintText or Print.GetPrintNum with a target width.
            StringBuilder prT_heard = new StringBuilder();
            int index = 1;

            bool bResult = false;
            // printLine starts at 10 and works as a width: it sizes the name header and is added
            // to PriceWidth in several places. It can drop to 8 in the detail loop, and every
            // later price cell then uses the smaller value.
            int printLine = 10;
            string titles = string.Empty;
            string activity = string.Empty;
            string itemName = string.Empty;
            StringBuilder sbEnd = new StringBuilder();
            string appendDetail = string.Empty;
            try
            {
                #region 设置小票头
                // The title part holds the fixed heading and, when set, the system value for key
                // "1006", each on its own line; Printer.Print receives it separately from the
                // body.
                titles = "客户订货凭证";
                if (!string.IsNullOrWhiteSpace(titles))
                    sbEnd.AppendFormat("{0}\n", titles);

                titles = BizSystem.GetValue("1006", false);
                if (!string.IsNullOrWhiteSpace(titles))
                    sbEnd.AppendFormat("{0}\n", titles);


                // The cashier label is fixed, while the machine-number label can be replaced
                // through setupPrintTitleSet.PrintJH. The line prints oper_id next to the cashier
                // label.
                string PrintOperName = "收银员";
                string PrintJH = "机号";
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintJH))
                {
                    PrintJH = SysPara.Instance.setupPrintTitleSet.PrintJH;
                }


                prT_heard.AppendFormat("{0}:{1} {2}:{3}\n", PrintOperName, master.oper_id, PrintJH, master.jh_no);

                string PrintOrdjg = "做单机构";
                string PrintBranchNo = "提货仓库";
                // The placeholders are reordered so the branch name comes first and the code
                // follows in brackets: argument {2} is the name from BizBranchInfo and {1} is the
                // code.
                prT_heard.AppendFormat("{0}:{2}[{1}]\n", PrintOrdjg, master.order_jg, BizBranchInfo.GetBranch_name(master.order_jg));
                prT_heard.AppendFormat("{0}:{2}[{1}]\n", PrintBranchNo, master.branch_no, BizBranchInfo.GetBranch_name(master.branch_no));
                activity = "订货单号";
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintSheetNo))
                {
                    activity = SysPara.Instance.setupPrintTitleSet.PrintSheetNo;
                }
                prT_heard.AppendFormat("{0}:{1}\n", activity, master.sheet_no);

                // The name column header joins two labels with a slash, each taken from its
                // override or its default; with both defaults it reads "品名/货号".
                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemName))
                    itemName += SysPara.Instance.setupPrintTitleSet.PrintItemName;
                else
                    itemName += "品名";

                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemSubno))
                    itemName = itemName + "/" + SysPara.Instance.setupPrintTitleSet.PrintItemSubno;
                else
                    itemName += "/货号";

                // Width of the name header: printLine (10) when the sub number goes on its own
                // line, NameWidth on pages wider than 50, and printLine otherwise. The detail rows
                // always use NameWidth for the name itself.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                {
                    prT_heard.Append(Print.GetPrintText(itemName, printLine));
                }
                else
                {
                    if (SysPara.Instance.setupPrintPageSet.PageWidth > 50)
                        prT_heard.Append(Print.GetPrintText(itemName, SysPara.Instance.setupPrintPageSet.NameWidth));
                    else
                        prT_heard.Append(Print.GetPrintText(itemName, printLine));
                }


                // In the clothing trade, the colour header (width 12) and size header (width 6)
                // come first. If either is shown, the price header moves to a second line with
                // width PriceWidth plus printLine. When prices are off, an empty cell of that
                // width is written instead, so the columns after it keep their place.
                if (SysPara.Trade == PosTrade.TradeClothing)
                {

                    if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                    {
                        activity = "颜色";
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemColor))
                        {
                            activity = SysPara.Instance.setupPrintTitleSet.PrintItemColor;
                        }

                        prT_heard.Append(Print.GetPrintNum(activity, 12));
                    }
                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                    {
                        activity = "尺码";
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemCm))
                        {
                            activity = SysPara.Instance.setupPrintTitleSet.PrintItemCm;
                        }

                        prT_heard.Append(Print.GetPrintNum(activity, 6));
                    }
                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                    {
                        prT_heard.Append("\n");
                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                        {
                            titles = "单价";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemPrc))
                            {
                                titles = SysPara.Instance.setupPrintTitleSet.PrintItemPrc;
                            }

                            prT_heard.Append(Print.GetPrintNum(titles, SysPara.Instance.setupPrintPageSet.PriceWidth + printLine));
                        }
                        else
                        {
                            prT_heard.Append(Print.GetPrintNum(("").ToString(), SysPara.Instance.setupPrintPageSet.PriceWidth + printLine));
                        }
                    }
                    else
                    {
                        if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                        {
                            titles = "单价";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemPrc))
                            {
                                titles = SysPara.Instance.setupPrintTitleSet.PrintItemPrc;
                            }

                            prT_heard.Append(Print.GetPrintNum(titles, SysPara.Instance.setupPrintPageSet.PriceWidth));
                        }
                    }
                }
                else
                {
                    // Outside the clothing trade, the price header follows the name header on the
                    // same line with width PriceWidth.
                    if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                    {
                        titles = "单价";
                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemPrc))
                        {
                            titles = SysPara.Instance.setupPrintTitleSet.PrintItemPrc;
                        }

                        prT_heard.Append(Print.GetPrintNum(titles, SysPara.Instance.setupPrintPageSet.PriceWidth));
                    }
                }


                // Quantity and unit share one header cell. The combined override is used only when
                // both the quantity and the unit labels are set; otherwise the default "数量/单位"
                // prints, even if only one label was customised.
                if (SysPara.Instance.setupPrintPageSet.IsPrintQty && SysPara.Instance.setupPrintPageSet.IsPrintUnit)
                {
                    activity = "数量/单位";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemQty)
                        && !string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemUnit))
                    {
                        activity = SysPara.Instance.setupPrintTitleSet.PrintItemQty + "/" + SysPara.Instance.setupPrintTitleSet.PrintItemUnit;
                    }

                    prT_heard.Append(Print.GetPrintNum(activity, SysPara.Instance.setupPrintPageSet.QtyWidth));
                }
                else if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                {
                    activity = "数量";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemQty))
                    {
                        activity = SysPara.Instance.setupPrintTitleSet.PrintItemQty;
                    }

                    prT_heard.Append(Print.GetPrintNum(activity, SysPara.Instance.setupPrintPageSet.QtyWidth));
                }
                // The subtotal header appears only when IsPrintSumMoney is set, matching the
                // subtotal cell written in each detail row.
                if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                {
                    activity = "小计";
                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemAmt))
                    {
                        activity = SysPara.Instance.setupPrintTitleSet.PrintItemAmt;
                    }

                    prT_heard.Append(Print.GetPrintNum(activity, SysPara.Instance.setupPrintPageSet.SumMoneyWidth));
                }

                prT_heard.Append("\n");

                // PadLeft on "\n" produces PageWidth minus printLine minus one '=' characters
                // followed by the newline. PageWidth 48 with printLine 10 pads to 38 characters:
                // 37 '=' and the newline.
                prT_heard.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - printLine, '='));
                #endregion

                #region 商品明细
                // totalItem counts distinct item_id values in details even when the rows printed
                // below come from pos_Detail_Orders. totalQty is summed from whichever list is
                // actually printed.
                var query = from c in details
                            group c by new { c.item_id } into b
                            select new { b.Key };

                int totalItem = 0;
                decimal totalQty = decimal.Zero;
                foreach (var item in query)
                {
                    totalItem++;
                }

                // The alternate list pos_Detail_Orders is printed only for the TradeTJDB trade,
                // with IsTJDBPrintDetail on and the list non-empty; otherwise details is printed.
                // Both loop bodies use the same row layout, so a layout change must be made in
                // both.
                if (SysPara.Trade == PosTrade.TradeTJDB && SysPara.Instance.setupOpSet.IsTJDBPrintDetail && pos_Detail_Orders != null && pos_Detail_Orders.Count > 0)
                {
                    foreach (pos_detail_order detail in pos_Detail_Orders)
                    {
                        itemName = detail.item_name;
                        totalQty += Utils.ToDecimal(detail.sub_qty);
                        // Each row starts with its 1-based index in a two-wide cell, then the
                        // optional sub number and barcode cells, then the name.
                        prT_heard.Append(Print.GetPrintText(Utils.ToStringEx(index, false), 2));

                        if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                            prT_heard.Append(Print.GetPrintText(detail.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));


                        if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                        {
                            // Barcodes longer than PrintBarcodeLen keep only their last
                            // PrintBarcodeLen characters: "6901234567892" with length 6 becomes
                            // "567892". The shortened value is written back to the caller's detail
                            // object. input_bar must not be null while barcodes are printed.
                            int printBarcodeLen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                            if (detail.input_bar.Length > printBarcodeLen)
                            {
                                detail.input_bar = detail.input_bar.Substring(detail.input_bar.Length - printBarcodeLen, printBarcodeLen);
                            }
                            prT_heard.Append(Print.GetPrintText(detail.input_bar, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                        }


                        // A zero real_amt marks a gift line, and the name gets the gift label in
                        // square brackets as a prefix, by default "[赠送]". real_amt must have a
                        // value, or the whole print fails.
                        if (detail.real_amt.Value == decimal.Zero)
                        {
                            activity = "赠送";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintGive))
                            {
                                activity = SysPara.Instance.setupPrintTitleSet.PrintGive;
                            }
                            prT_heard.Append(Print.GetPrintText("[" + activity + "]" + itemName, SysPara.Instance.setupPrintPageSet.NameWidth));
                        }
                        else
                            prT_heard.Append(Print.GetPrintText(itemName, SysPara.Instance.setupPrintPageSet.NameWidth));


                        // Clothing rows put colour and size on a second line: colour with width
                        // ColorWidth+14, size with CMWidth, or CMWidth+10 when colour is off.
                        // Price then goes on a third line with width PriceWidth plus printLine.
                        // Non-clothing rows put price on a second line under the name.
                        if (SysPara.Trade == PosTrade.TradeClothing)
                        {
                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                            {
                                prT_heard.Append("\n");
                                if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                {
                                    prT_heard.Append(Print.GetPrintNum(Utils.ToStringEx(detail.color_name, false), SysPara.Instance.setupPrintPageSet.ColorWidth + 14));
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                        prT_heard.Append(Print.GetPrintNum(Utils.ToStringEx(detail.cm_name, false), SysPara.Instance.setupPrintPageSet.CMWidth));
                                }
                                else
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                        prT_heard.Append(Print.GetPrintNum(Utils.ToStringEx(detail.cm_name, false), SysPara.Instance.setupPrintPageSet.CMWidth + 10));
                                }
                                prT_heard.Append("\n");

                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                {
                                    // On the first row only, when units are printed, printLine
                                    // drops from 10 to 8 and is never reset, so every later price
                                    // cell also uses PriceWidth+8. The header, built earlier, used
                                    // the value 10: with PriceWidth 8 its cell is 18 wide, while
                                    // the row cells are 16.
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && index == 1)
                                        printLine = printLine - 2;
                                    prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + printLine));
                                }
                                else
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && index == 1)
                                        printLine = printLine - 2;
                                    prT_heard.Append(Print.GetPrintNum(("").ToString(), SysPara.Instance.setupPrintPageSet.PriceWidth + printLine));
                                }
                            }
                            else
                            {
                                // When neither colour nor size is printed and IsPrintSubNoNewLine
                                // is set, the price goes on a new line with width PriceWidth plus
                                // printLine. Otherwise the price stays on the name line with plain
                                // PriceWidth.
                                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                {
                                    prT_heard.Append("\n");
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && index == 1)
                                            printLine = printLine - 2;
                                        prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + printLine));
                                    }
                                }
                                else
                                    prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                            {
                                // Quantity goes through FormatQty and TrimZero into a cell two
                                // narrower than QtyWidth. The unit cell after it is four wide and
                                // is skipped for a blank unit_no.
                                prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(detail.sub_qty.Value)), SysPara.Instance.setupPrintPageSet.QtyWidth - 2));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(detail.unit_no))
                            {
                                prT_heard.Append(Print.GetPrintNum(detail.unit_no, 4));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                            {
                                // The subtotal cell shows detail.real_amt as stored, passed
                                // through UtilityHandler.TryMath and TrimZero. The XML path
                                // instead recomputes quantity times price.
                                prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(detail.real_amt.Value)), SysPara.Instance.setupPrintPageSet.SumMoneyWidth));
                            }
                        }
                        else
                        {
                            prT_heard.Append("\n");
                            if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                            {
                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && index == 1)
                                    printLine = printLine - 2;
                                prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + printLine));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                            {
                                prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(detail.sub_qty.Value)), SysPara.Instance.setupPrintPageSet.QtyWidth - 2));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(detail.unit_no))
                            {
                                prT_heard.Append(Print.GetPrintNum(detail.unit_no, 4));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                            {
                                prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(detail.real_amt.Value)), SysPara.Instance.setupPrintPageSet.SumMoneyWidth));
                            }
                        }
                        prT_heard.Append("\n");
                        // An extra line follows only when org_prc exceeds real_prc. It gets
                        // content only when sheet_type is "11", org_prc is non-zero and at least
                        // one of the three switches is on; otherwise the line stays empty.
                        if (Utils.ToDecimal(detail.org_prc) > Utils.ToDecimal(detail.real_prc))
                        {
                            if ((SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice || SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate || SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate) && (Utils.ToDecimal(detail.org_prc) != decimal.Zero) && master.sheet_type == "11")
                            {
                                // At most one of original price, promotion rate or computed rate
                                // is printed. Original price wins; next comes the promotion rate
                                // from BizPrice.GetposSpec, when SpecresultDiscountRate is on and
                                // spec_sheet is not blank; last comes the computed rate.
                                string spcode = string.IsNullOrEmpty(detail.spec_sheet) ? "" : detail.spec_sheet.Trim();
                                if (SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice)
                                {
                                    activity = "原价";
                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc))
                                    {
                                        activity = SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc;
                                    }
                                    prT_heard.Append(Print.GetPrintNum(activity + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(detail.org_prc.Value)), 12));
                                }
                                else if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && spcode != "")
                                {
                                    pos_speczk spec = BizPrice.GetposSpec(spcode);
                                    if (spec.iszk)
                                    {
                                        titles = "促销折扣率";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintDiscountRate))
                                        {
                                            titles = SysPara.Instance.setupPrintTitleSet.PrintDiscountRate;
                                        }
                                        // The promotion rate is spec.zkrate times 100 with a
                                        // percent sign, in a 17-wide cell; a zkrate of 0.85 gives
                                        // 85 before formatting.
                                        prT_heard.Append(Print.GetPrintNum(titles + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(spec.zkrate * 100)) + "%", 17));
                                    }
                                    else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                    {
                                        activity = "折扣率";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintDiscountRate))
                                        {
                                            activity = SysPara.Instance.setupPrintTitleSet.PrintDiscountRate;
                                        }
                                        // Without a promotion rate, the rate is real_prc divided
                                        // by org_prc, times 100: a price cut from 20 to 15 gives
                                        // 75, printed as a percentage. org_prc cannot be zero here
                                        // because of the test above.
                                        prT_heard.Append(Print.GetPrintNum(activity + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((detail.real_prc.Value / detail.org_prc.Value) * 100)) + "%", 12));
                                    }
                                }
                                else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                {
                                    activity = "折扣率";
                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintDiscountRate))
                                    {
                                        activity = SysPara.Instance.setupPrintTitleSet.PrintDiscountRate;
                                    }
                                    prT_heard.Append(Print.GetPrintNum(activity + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((detail.real_prc.Value / detail.org_prc.Value) * 100)) + "%", 12));
                                }

                                titles = "折让";
                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc))
                                {
                                    titles = SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc;
                                }
                                // The discount amount always follows: (org_prc minus real_prc)
                                // times sub_qty, so 20 to 15 with quantity 2 prints 10. sub_qty
                                // must have a value.
                                prT_heard.Append(Print.GetPrintNum(titles + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((detail.org_prc.Value - detail.real_prc.Value) * detail.sub_qty.Value)), 12));
                            }
                            prT_heard.Append("\n");
                        }
                        // index drives both the row number and the first-row width change, so it
                        // must advance only after the row is complete.
                        index++;
                    }
                }
                else
                {
                    // Same row layout as the loop above, applied to details: barcode shortening,
                    // gift prefix, the first-row printLine change and the discount line all behave
                    // identically.
                    foreach (pos_detail_order detail in details)
                    {
                        itemName = detail.item_name;
                        totalQty += Utils.ToDecimal(detail.sub_qty);
                        prT_heard.Append(Print.GetPrintText(Utils.ToStringEx(index, false), 2));

                        if (SysPara.Instance.setupPrintPageSet.isPrintSubno)
                            prT_heard.Append(Print.GetPrintText(detail.item_subno, SysPara.Instance.setupPrintPageSet.SubnoWidth));


                        if (SysPara.Instance.setupPrintPageSet.IsPrintBarcode)
                        {
                            int printBarcodeLen = SysPara.Instance.setupPrintPageSet.PrintBarcodeLen;
                            if (detail.input_bar.Length > printBarcodeLen)
                            {
                                detail.input_bar = detail.input_bar.Substring(detail.input_bar.Length - printBarcodeLen, printBarcodeLen);
                            }
                            prT_heard.Append(Print.GetPrintText(detail.input_bar, SysPara.Instance.setupPrintPageSet.BarcodeWidth));
                        }


                        if (detail.real_amt.Value == decimal.Zero)
                        {
                            activity = "赠送";
                            if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintGive))
                            {
                                activity = SysPara.Instance.setupPrintTitleSet.PrintGive;
                            }
                            prT_heard.Append(Print.GetPrintText("[" + activity + "]" + itemName, SysPara.Instance.setupPrintPageSet.NameWidth));
                        }
                        else
                            prT_heard.Append(Print.GetPrintText(itemName, SysPara.Instance.setupPrintPageSet.NameWidth));


                        if (SysPara.Trade == PosTrade.TradeClothing)
                        {
                            if (SysPara.Instance.setupPrintPageSet.IsPrintSize || SysPara.Instance.setupPrintPageSet.IsPrintColor)
                            {
                                prT_heard.Append("\n");
                                if (SysPara.Instance.setupPrintPageSet.IsPrintColor)
                                {
                                    prT_heard.Append(Print.GetPrintNum(Utils.ToStringEx(detail.color_name, false), SysPara.Instance.setupPrintPageSet.ColorWidth + 14));
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                        prT_heard.Append(Print.GetPrintNum(Utils.ToStringEx(detail.cm_name, false), SysPara.Instance.setupPrintPageSet.CMWidth));
                                }
                                else
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintSize)
                                        prT_heard.Append(Print.GetPrintNum(Utils.ToStringEx(detail.cm_name, false), SysPara.Instance.setupPrintPageSet.CMWidth + 10));
                                }
                                prT_heard.Append("\n");

                                if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && index == 1)
                                        printLine = printLine - 2;
                                    prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + printLine));
                                }
                                else
                                {
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && index == 1)
                                        printLine = printLine - 2;
                                    prT_heard.Append(Print.GetPrintNum(("").ToString(), SysPara.Instance.setupPrintPageSet.PriceWidth + printLine));
                                }
                            }
                            else
                            {
                                if (SysPara.Instance.setupPrintPageSet.IsPrintSubNoNewLine)
                                {
                                    prT_heard.Append("\n");
                                    if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                                    {
                                        if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && index == 1)
                                            printLine = printLine - 2;
                                        prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + printLine));
                                    }
                                }
                                else
                                    prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                            {
                                prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(detail.sub_qty.Value)), SysPara.Instance.setupPrintPageSet.QtyWidth - 2));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(detail.unit_no))
                            {
                                prT_heard.Append(Print.GetPrintNum(detail.unit_no, 4));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                            {
                                prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(detail.real_amt.Value)), SysPara.Instance.setupPrintPageSet.SumMoneyWidth));
                            }
                        }
                        else
                        {
                            prT_heard.Append("\n");
                            if (SysPara.Instance.setupPrintPageSet.IsPrintPrice)
                            {
                                if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && index == 1)
                                    printLine = printLine - 2;
                                prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatPrice(detail.real_prc.Value)), SysPara.Instance.setupPrintPageSet.PriceWidth + printLine));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintQty)
                            {
                                prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(BizCommon.FormatQty(detail.sub_qty.Value)), SysPara.Instance.setupPrintPageSet.QtyWidth - 2));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintUnit && !string.IsNullOrWhiteSpace(detail.unit_no))
                            {
                                prT_heard.Append(Print.GetPrintNum(detail.unit_no, 4));
                            }

                            if (SysPara.Instance.setupPrintPageSet.IsPrintSumMoney)
                            {
                                prT_heard.Append(Print.GetPrintNum(BizCommon.TrimZero(UtilityHandler.TryMath(detail.real_amt.Value)), SysPara.Instance.setupPrintPageSet.SumMoneyWidth));
                            }
                        }
                        prT_heard.Append("\n");
                        if (Utils.ToDecimal(detail.org_prc) > Utils.ToDecimal(detail.real_prc))
                        {
                            if ((SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice || SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate || SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate) && (Utils.ToDecimal(detail.org_prc) != decimal.Zero) && master.sheet_type == "11")
                            {
                                string spcode = string.IsNullOrEmpty(detail.spec_sheet) ? "" : detail.spec_sheet.Trim();
                                if (SysPara.Instance.setupPrintPageSet.IsPrintOrgPrice)
                                {
                                    activity = "原价";
                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc))
                                    {
                                        activity = SysPara.Instance.setupPrintTitleSet.PrintItemOrgPrc;
                                    }
                                    prT_heard.Append(Print.GetPrintNum(activity + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(detail.org_prc.Value)), 12));
                                }
                                else if (SysPara.Instance.setupPrintPageSet.SpecresultDiscountRate && spcode != "")
                                {
                                    pos_speczk spec = BizPrice.GetposSpec(spcode);
                                    if (spec.iszk)
                                    {
                                        titles = "促销折扣率";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintDiscountRate))
                                        {
                                            titles = SysPara.Instance.setupPrintTitleSet.PrintDiscountRate;
                                        }
                                        prT_heard.Append(Print.GetPrintNum(titles + ":" + BizCommon.TrimZero(BizCommon.FormatPrice(spec.zkrate * 100)) + "%", 17));
                                    }
                                    else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                    {
                                        activity = "折扣率";
                                        if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintDiscountRate))
                                        {
                                            activity = SysPara.Instance.setupPrintTitleSet.PrintDiscountRate;
                                        }
                                        prT_heard.Append(Print.GetPrintNum(activity + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((detail.real_prc.Value / detail.org_prc.Value) * 100)) + "%", 12));
                                    }
                                }
                                else if (SysPara.Instance.setupPrintPageSet.IsPrintDiscountRate)
                                {
                                    activity = "折扣率";
                                    if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintDiscountRate))
                                    {
                                        activity = SysPara.Instance.setupPrintTitleSet.PrintDiscountRate;
                                    }
                                    prT_heard.Append(Print.GetPrintNum(activity + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((detail.real_prc.Value / detail.org_prc.Value) * 100)) + "%", 12));
                                }

                                titles = "折让";
                                if (!string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc))
                                {
                                    titles = SysPara.Instance.setupPrintTitleSet.PrintItemDisPrc;
                                }
                                prT_heard.Append(Print.GetPrintNum(titles + ":" + BizCommon.TrimZero(BizCommon.FormatPrice((detail.org_prc.Value - detail.real_prc.Value) * detail.sub_qty.Value)), 12));
                            }
                            prT_heard.Append("\n");
                        }
                        index++;
                    }
                }
                #endregion
                #region 支付明细
                var payquery = from c in pays
                               group c by new { c.pay_way, c.pay_type } into b
                               select new { b.Key, totalamt = b.Sum(p => p.pay_amt) };

                // The closing separator uses a literal 10 instead of printLine, so it keeps the
                // header separator's length even after printLine has dropped to 8.
                prT_heard.Append("\n".PadLeft(SysPara.Instance.setupPrintPageSet.PageWidth - 10, '='));

                titles = "品种数量";
                activity = "订单总金额";
                string Total = "总数量";
                string orderamt = "预付金额";
                // Totals use full-width colons. totalQty is trimmed through FormatQty and
                // TrimZero, while real_amt and order_amt print in their default string form, so
                // their decimal places follow the stored values.
                prT_heard.AppendFormat("{0}：{1}  {2}：{3}\n", titles, totalItem, Total, BizCommon.TrimZero(BizCommon.FormatQty(totalQty)));
                prT_heard.AppendFormat("{0}：{1}\n", activity, master.real_amt);
                prT_heard.AppendFormat("{0}：{1}\n", orderamt, master.order_amt);

                string ysDay = "预提货";
                // As in the XML path, only the first ten characters of ys_date are printed, and a
                // shorter or null value makes the whole print fail.
                prT_heard.AppendFormat(ysDay + "：{0}\n", master.ys_date.Substring(0, 10));

                string timespan = "订货时间";
                prT_heard.AppendFormat(timespan + "：{0}\n", master.order_date);

                // With IsPrintPartVipName on and a name longer than one character, only the first
                // character is kept and the rest become asterisks up to the original length:
                // "ABCD" prints as "A***". A null or one-character name, or the switch off, prints
                // unchanged.
                if (!(master.cust_name != null && master.cust_name.Length > 1) || !SysPara.Instance.setupPrintPageSet.IsPrintPartVipName)
                    prT_heard.AppendFormat("客户名称：{0}\n", master.cust_name);
                else
                    prT_heard.AppendFormat("客户名称：{0}\n", master.cust_name.Substring(0, 1).PadRight(master.cust_name.Length, '*'));

                // The phone number is printed unmasked whenever present, whatever
                // IsPrintPartVipName says.
                if (!string.IsNullOrEmpty(master.cust_tel))
                    prT_heard.AppendFormat("客户电话：{0}\n", master.cust_tel);

                if (!string.IsNullOrEmpty(master.cust_addr))
                {
                    prT_heard.AppendFormat("客户地址：\n");
                    string appendAddr = master.cust_addr;
                    // Six spaces are appended before measuring, so the measure from
                    // Print.GetSubString includes them. A text measuring 30 on a 32-wide page
                    // becomes 36 and wraps onto a second line.
                    appendAddr = appendAddr + "      ";
                    int indexLine = 1;
                    int subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;

                    // The line count is the measure divided by PageWidth, rounded up. Each pass
                    // takes a PageWidth slice starting at i*PageWidth, and the last pass takes
                    // only the remainder: measure 70 with PageWidth 32 gives 3 lines of 32, 32 and
                    // 6.
                    if (Print.GetSubString(appendAddr) > SysPara.Instance.setupPrintPageSet.PageWidth)
                    {
                        if (Print.GetSubString(appendAddr) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                        {
                            indexLine = Print.GetSubString(appendAddr) / SysPara.Instance.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            indexLine = (Print.GetSubString(appendAddr) / SysPara.Instance.setupPrintPageSet.PageWidth) + 1;
                        }
                        for (int i = 0; i < indexLine; i++)
                        {
                            // subStringDetail still holds the previous slice length when compared.
                            // The remainder branch can only be taken on the final pass, so every
                            // earlier pass uses the full width.
                            if (subStringDetail * (1 + i) > Print.GetSubString(appendAddr))
                            {
                                subStringDetail = Print.GetSubString(appendAddr) - (subStringDetail * i);
                            }
                            else
                            {
                                subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;
                            }
                            prT_heard.AppendFormat("{0}\n", Print.GetSubString(appendAddr, i * SysPara.Instance.setupPrintPageSet.PageWidth, subStringDetail));
                        }

                    }
                    else
                    {
                        prT_heard.AppendFormat("{0}\n", appendAddr);
                    }
                }

                // The receiver is printed only when present, masked by the same first-character
                // rule as the customer name.
                if (!string.IsNullOrEmpty(master.receiver_no))
                {
                    if (!(master.receiver_no != null && master.receiver_no.Length > 1) || !SysPara.Instance.setupPrintPageSet.IsPrintPartVipName)
                        prT_heard.AppendFormat("收货人：{0}\n", master.receiver_no);
                    else
                        prT_heard.AppendFormat("收货人：{0}\n", master.receiver_no.Substring(0, 1).PadRight(master.receiver_no.Length, '*'));
                }

                // The order memo gets its own label line and is wrapped exactly like the address.
                if (!string.IsNullOrEmpty(master.pos_memo))
                {
                    prT_heard.AppendFormat("订单备注：\n");
                    string appendAddr = master.pos_memo;
                    appendAddr = appendAddr + "      ";
                    int indexLine = 1;
                    int subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;

                    if (Print.GetSubString(appendAddr) > SysPara.Instance.setupPrintPageSet.PageWidth)
                    {
                        if (Print.GetSubString(appendAddr) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                        {
                            indexLine = Print.GetSubString(appendAddr) / SysPara.Instance.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            indexLine = (Print.GetSubString(appendAddr) / SysPara.Instance.setupPrintPageSet.PageWidth) + 1;
                        }
                        for (int i = 0; i < indexLine; i++)
                        {
                            if (subStringDetail * (1 + i) > Print.GetSubString(appendAddr))
                            {
                                subStringDetail = Print.GetSubString(appendAddr) - (subStringDetail * i);
                            }
                            else
                            {
                                subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;
                            }
                            prT_heard.AppendFormat("{0}\n", Print.GetSubString(appendAddr, i * SysPara.Instance.setupPrintPageSet.PageWidth, subStringDetail));
                        }

                    }
                    else
                    {
                        prT_heard.AppendFormat("{0}\n", appendAddr);
                    }
                }

                // Footer texts for keys "1002" to "1005", then "PrintBottom5" and "PrintBottom6",
                // are each printed in this fixed order when not blank, wrapped like the address.
                appendDetail = BizSystem.GetBranchValue("1002");
                if (!string.IsNullOrWhiteSpace(appendDetail))
                {
                    appendDetail = appendDetail + "      ";
                    int indexLine = 1;
                    int subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;

                    if (Print.GetSubString(appendDetail) > SysPara.Instance.setupPrintPageSet.PageWidth)
                    {
                        if (Print.GetSubString(appendDetail) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                        {
                            indexLine = Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            indexLine = (Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth) + 1;
                        }
                        for (int i = 0; i < indexLine; i++)
                        {
                            if (subStringDetail * (1 + i) > Print.GetSubString(appendDetail))
                            {
                                subStringDetail = Print.GetSubString(appendDetail) - (subStringDetail * i);
                            }
                            else
                            {
                                subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;
                            }
                            prT_heard.AppendFormat("{0}\n", Print.GetSubString(appendDetail, i * SysPara.Instance.setupPrintPageSet.PageWidth, subStringDetail));
                        }

                    }
                    else
                    {
                        prT_heard.AppendFormat("{0}\n", appendDetail);
                    }
                }

                // When the padded measure is an exact multiple of the width, say 64 on a 32-wide
                // page, the count is 64/32 = 2 and both lines take the full 32.
                appendDetail = BizSystem.GetBranchValue("1003");
                if (!string.IsNullOrWhiteSpace(appendDetail))
                {
                    appendDetail = appendDetail + "      ";
                    int indexLine = 1;
                    int subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;

                    if (Print.GetSubString(appendDetail) > SysPara.Instance.setupPrintPageSet.PageWidth)
                    {
                        if (Print.GetSubString(appendDetail) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                        {
                            indexLine = Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            indexLine = (Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth) + 1;
                        }
                        for (int i = 0; i < indexLine; i++)
                        {
                            if (subStringDetail * (1 + i) > Print.GetSubString(appendDetail))
                            {
                                subStringDetail = Print.GetSubString(appendDetail) - (subStringDetail * i);
                            }
                            else
                            {
                                subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;
                            }
                            prT_heard.AppendFormat("{0}\n", Print.GetSubString(appendDetail, i * SysPara.Instance.setupPrintPageSet.PageWidth, subStringDetail));
                        }

                    }
                    else
                    {
                        prT_heard.AppendFormat("{0}\n", appendDetail);
                    }
                }

                // A footer whose padded measure is no more than PageWidth is printed as one line
                // with its trailing spaces: measure 20 on a 32-wide page prints once.
                appendDetail = BizSystem.GetBranchValue("1004");
                if (!string.IsNullOrWhiteSpace(appendDetail))
                {
                    appendDetail = appendDetail + "      ";
                    int indexLine = 1;
                    int subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;

                    if (Print.GetSubString(appendDetail) > SysPara.Instance.setupPrintPageSet.PageWidth)
                    {
                        if (Print.GetSubString(appendDetail) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                        {
                            indexLine = Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            indexLine = (Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth) + 1;
                        }
                        for (int i = 0; i < indexLine; i++)
                        {
                            if (subStringDetail * (1 + i) > Print.GetSubString(appendDetail))
                            {
                                subStringDetail = Print.GetSubString(appendDetail) - (subStringDetail * i);
                            }
                            else
                            {
                                subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;
                            }
                            prT_heard.AppendFormat("{0}\n", Print.GetSubString(appendDetail, i * SysPara.Instance.setupPrintPageSet.PageWidth, subStringDetail));
                        }

                    }
                    else
                    {
                        prT_heard.AppendFormat("{0}\n", appendDetail);
                    }
                }

                // A blank or whitespace-only value for this key adds no line at all, so the
                // footers below move up.
                appendDetail = BizSystem.GetBranchValue("1005");
                if (!string.IsNullOrWhiteSpace(appendDetail))
                {
                    appendDetail = appendDetail + "      ";
                    int indexLine = 1;
                    int subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;

                    if (Print.GetSubString(appendDetail) > SysPara.Instance.setupPrintPageSet.PageWidth)
                    {
                        if (Print.GetSubString(appendDetail) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                        {
                            indexLine = Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            indexLine = (Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth) + 1;
                        }
                        for (int i = 0; i < indexLine; i++)
                        {
                            if (subStringDetail * (1 + i) > Print.GetSubString(appendDetail))
                            {
                                subStringDetail = Print.GetSubString(appendDetail) - (subStringDetail * i);
                            }
                            else
                            {
                                subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;
                            }
                            prT_heard.AppendFormat("{0}\n", Print.GetSubString(appendDetail, i * SysPara.Instance.setupPrintPageSet.PageWidth, subStringDetail));
                        }

                    }
                    else
                    {
                        prT_heard.AppendFormat("{0}\n", appendDetail);
                    }
                }

                // PrintBottom5 and PrintBottom6 follow the four numbered footers, in the same
                // order as the fields of the XML print path.
                appendDetail = BizSystem.GetBranchValue("PrintBottom5");
                if (!string.IsNullOrWhiteSpace(appendDetail))
                {
                    appendDetail = appendDetail + "      ";
                    int indexLine = 1;
                    int subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;

                    if (Print.GetSubString(appendDetail) > SysPara.Instance.setupPrintPageSet.PageWidth)
                    {
                        if (Print.GetSubString(appendDetail) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                        {
                            indexLine = Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            indexLine = (Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth) + 1;
                        }
                        for (int i = 0; i < indexLine; i++)
                        {
                            if (subStringDetail * (1 + i) > Print.GetSubString(appendDetail))
                            {
                                subStringDetail = Print.GetSubString(appendDetail) - (subStringDetail * i);
                            }
                            else
                            {
                                subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;
                            }
                            prT_heard.AppendFormat("{0}\n", Print.GetSubString(appendDetail, i * SysPara.Instance.setupPrintPageSet.PageWidth, subStringDetail));
                        }

                    }
                    else
                    {
                        prT_heard.AppendFormat("{0}\n", appendDetail);
                    }
                }

                appendDetail = BizSystem.GetBranchValue("PrintBottom6");
                if (!string.IsNullOrWhiteSpace(appendDetail))
                {
                    appendDetail = appendDetail + "      ";
                    int indexLine = 1;
                    int subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;

                    if (Print.GetSubString(appendDetail) > SysPara.Instance.setupPrintPageSet.PageWidth)
                    {
                        if (Print.GetSubString(appendDetail) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                        {
                            indexLine = Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth;
                        }
                        else
                        {
                            indexLine = (Print.GetSubString(appendDetail) / SysPara.Instance.setupPrintPageSet.PageWidth) + 1;
                        }
                        for (int i = 0; i < indexLine; i++)
                        {
                            if (subStringDetail * (1 + i) > Print.GetSubString(appendDetail))
                            {
                                subStringDetail = Print.GetSubString(appendDetail) - (subStringDetail * i);
                            }
                            else
                            {
                                subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;
                            }
                            prT_heard.AppendFormat("{0}\n", Print.GetSubString(appendDetail, i * SysPara.Instance.setupPrintPageSet.PageWidth, subStringDetail));
                        }

                    }
                    else
                    {
                        prT_heard.AppendFormat("{0}\n", appendDetail);
                    }
                }


                #endregion
                // The whole slip is sent OrderPrintNum times with the same two strings. bResult
                // reflects only the last call. With OrderPrintNum 0 nothing is printed and false
                // is returned with errMsg untouched.
                for (int i = 0; i < SysPara.Instance.setupOpSet.OrderPrintNum; i++)
                    bResult = Printer.Print(Utils.ToStringEx(sbEnd, false), Utils.ToStringEx(prT_heard, false), (System.Drawing.Image)null, ref errMsg, true, (System.Drawing.Image)null, (System.Drawing.Image)null);
            }
            catch (Exception ext)
            {
                // Exceptions from any part of the layout, such as an empty nullable amount or a
                // short ys_date, are logged and returned as false with the exception message.
                Log.WriteLog(typeof(BizSale), ext);
                errMsg = ext.Message;
                bResult = false;
            }

            return bResult;
        }

        private string[] GetStrLine(string sPrintText)
        {
            // Splits a text into page-width pieces with the same algorithm used inline for the
            // address, memo and footers. Six spaces are appended, the measure from
            // Print.GetSubString is divided by PageWidth and rounded up, and each piece is cut
            // from offset i*PageWidth. A text whose padded measure fits the page comes back as one
            // element with its trailing spaces.
            List<string> lstPrintText = new List<string>();
            sPrintText = sPrintText + "      ";
            int indexLine = 1;
            int subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;

            if (Print.GetSubString(sPrintText) > SysPara.Instance.setupPrintPageSet.PageWidth)
            {
                if (Print.GetSubString(sPrintText) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                {
                    indexLine = Print.GetSubString(sPrintText) / SysPara.Instance.setupPrintPageSet.PageWidth;
                }
                else
                {
                    indexLine = (Print.GetSubString(sPrintText) / SysPara.Instance.setupPrintPageSet.PageWidth) + 1;
                }
                for (int i = 0; i < indexLine; i++)
                {
                    if (subStringDetail * (1 + i) > Print.GetSubString(sPrintText))
                    {
                        // Example: a padded measure of 45 on a 20-wide page gives 3 pieces of 20,
                        // 20 and 5; only the final piece is ever shortened.
                        subStringDetail = Print.GetSubString(sPrintText) - (subStringDetail * i);
                    }
                    else
                    {
                        subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;
                    }
                    lstPrintText.Add(string.Format("{0}", Print.GetSubString(sPrintText, i * SysPara.Instance.setupPrintPageSet.PageWidth, subStringDetail)));
                }

            }
            else
            {
                lstPrintText.Add(string.Format("{0}", sPrintText));
            }

            return lstPrintText.ToArray();
        }
        #endregion

        /// <summary>
        /// 更新线上订单发货状态
        /// </summary>
        /// <param name="param"></param>
        /// <param name="softid"></param>
        /// <returns></returns>
        public Result LgUpdateOrderStatus(lg_masterorderParam param, int? softid)
        {
            // Updates an online order's delivery state in two steps. First the external service is
            // told through an HTTPS request. Only when that service answers with status 200 is the
            // POS server's order updated through command POS_Order_Master_Update_28002.
            Result ret = new Result();
            ret.bResult = false;
            // The preset bResult false is what the caller gets when the external service answers
            // with a status other than 200; on that path only errMsg is replaced, by the service's
            // msg.
            ret.errMsg = "查询未取货的订单";

            string strJson = string.Empty;
            try
            {

                // This request uses Json.NET's JsonConvert directly instead of JsonHelp, so its
                // property names and null handling follow Json.NET's settings for
                // lg_masterorderParam.
                strJson = JsonConvert.SerializeObject(param);

                Log.WriteDebug(typeof(BizSaleOrder), "示例商城更新线上微商城发货状态:" + strJson);
                // The fixed endpoint receives the raw JSON through Utils.Http, without the
                // IOEDString transformation or a digest used for the POS server.
                var result = Utils.Http(strJson, "https://www.mall-partner.example/sync/online/dealOnlineWsOrderInfo");

                Log.WriteDebug(typeof(BizSaleOrder), "示例商城更新线上微商城发货状态:" + strJson);
                // An empty or unparsable reply leaves no usable response object, so reading status
                // throws and the catch returns the exception message.
                lg_ordermasterResponse lgRet = JsonConvert.DeserializeObject<lg_ordermasterResponse>(result);

                if (lgRet.status == 200)
                {
                    // The POS-side parameter reuses the external orderNo as sheet_no, sets
                    // order_flag to "2", and takes softid from the argument, which may be null
                    // since it is int?.
                    pos_masterorderParam pos_param = new pos_masterorderParam();
                    pos_param.sheet_no = param.orderNo;
                    pos_param.order_flag = "2";
                    pos_param.softid = softid;
                    strJson = JsonHelp.ToString(pos_param);

                    // From here the flow matches Update: the same key-derived transformation,
                    // digest and command, and the server's Result replaces the transport one.
                    string json = IOEDString.Request(strJson, SysPara.Key.Substring(0, 8));

                    //签名
                    string hashToBase64String = HashEncode.GetMD5(json);

                    //调用底层
                    ret = PosProxy.NetRequest(Condition.POS_Order_Master_Update_28002, json, hashToBase64String, SysPara.Key);
                    if (ret.bResult)
                    {
                        ret = JsonHelp.ToObject<Result>(Utils.ToStringEx(ret.oResult, false));
                    }
                    else
                    {
                        ret.errMsg = "网络连接失败！";
                    }
                }
                else
                {
                    // A non-200 status leaves the POS server's order untouched, because no request
                    // is sent to it.
                    ret.errMsg = lgRet.msg;
                }
            }
            catch (Exception ext)
            {
                Log.WriteLog(typeof(BizSaleOrder), ext);
                ret.bResult = false;
                ret.errMsg = ext.Message;
            }

            return ret;
        }

    }
}
