/*
 * Promotion and stored-value-card logic for a point-of-sale backend. Each public method first
 * rejects any request whose softid is not -8. It then either calls a SQL Server stored procedure
 * through DbHelperSQL or builds SQL text itself, and reports the outcome in a Result: bResult says
 * success or failure, errMsg holds the message, and oResult holds the payload, usually a JSON
 * string made by JsonHelp. Recharge and gift calls check the card's state and the promotion rules
 * before any money-related procedure or function runs, and the paged item search pages by twenty
 * rows. SqlText escapes every caller value that is pasted into hand-built SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.ZY;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// The class has no fields, so calls do not share state. Each public method starts from a
    /// failing Result and overwrites it only on the success path, so any early return reports
    /// bResult false with the message set just before it.
    /// </summary>
    public class BizAndroidCuXiao : IAndroidCuXiao
    {
        /// <summary>
        /// Calls pr_get_saleflow with the sale lines as JSON and turns the tables it returns into
        /// one SelectCuXiaoResult. Each table is classified by the text in its first row's first
        /// cell: "MN" tables fill selMNList, "sale" tables add to cuXiaoList, and "msg" tables are
        /// read row by row. oResult is the JSON of that container.
        /// </summary>
        public override Result SelectCuXiaoInfo(SelectCuXiaoParam param)
        {
            // These defaults survive every early return, so a rejected softid or a failure while
            // reading sale rows still reports bResult false.
            Result resultEty = new Result();
            resultEty.bResult = false;
            resultEty.errMsg = "获取促销结果失败";

            if (param.softid != -8)
            {
                resultEty.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resultEty;
            }
            SqlParameter[] sp = null;
            
            // The two branches build the same seven parameters. The only difference is that, when
            // company is given, @vip_no also carries the card type after a '|'.
            if (string.IsNullOrWhiteSpace(param.company))
            {
                sp = new SqlParameter[]
                { new SqlParameter("@ver", SqlDbType.VarChar, 10),
                    new SqlParameter("@flow_no", SqlDbType.VarChar, 20),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar, 6) , 
                    new SqlParameter("@vip_no", SqlDbType.VarChar, 30) , 
                    new SqlParameter("@sale_info",SqlDbType.VarChar),
                    new SqlParameter("@only_spec",SqlDbType.VarChar,1),
                    new SqlParameter("@android_log",SqlDbType.VarChar,1)};

                sp[0].Value = "POSWIT";
                sp[1].Value = param.flow_no;
                sp[2].Value = param.branch_no;
                sp[3].Value = param.vip_no;
                // The whole sale_info object is serialised to JSON and passed as a VarChar
                // parameter with no declared size.
                sp[4].Value = JsonHelp.ToString(param.sale_info);
                // A blank only_spec or android_log becomes "0", so the one-character parameters
                // always receive a value.
                sp[5].Value = string.IsNullOrWhiteSpace(param.only_spec) ? "0" : param.only_spec;
                sp[6].Value = string.IsNullOrWhiteSpace(param.android_log) ? "0" : param.android_log;
                // Writes the equivalent exec statement to the debug log so the call can be read
                // back later; the database receives only the parameter array.
                Log.WriteDebug(typeof(BizAndroidCuXiao), "促销查询1：exec pr_get_saleflow 'POSWIT','" + param.flow_no + "','"
                    + param.branch_no + "','" + param.vip_no + "','" + JsonHelp.ToString(param.sale_info) + "','"
                    + (string.IsNullOrWhiteSpace(param.only_spec) ? "0" : param.only_spec) + "','" 
                    + (string.IsNullOrWhiteSpace(param.android_log) ? "0" : param.android_log) + "'");
            }
            else
            {
                sp = new SqlParameter[]
                { new SqlParameter("@ver", SqlDbType.VarChar, 10),
                    new SqlParameter("@flow_no", SqlDbType.VarChar, 20),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar, 6) , 
                    new SqlParameter("@vip_no", SqlDbType.VarChar, 30) , 
                    new SqlParameter("@sale_info",SqlDbType.VarChar),
                    new SqlParameter("@only_spec",SqlDbType.VarChar,1),
                    new SqlParameter("@android_log",SqlDbType.VarChar,1)};

                sp[0].Value = "POSWIT";
                sp[1].Value = param.flow_no;
                sp[2].Value = param.branch_no;
                // For example, vip_no "A100" with card_type "3" sends "A100|3", and a blank
                // card_type sends just "A100".
                sp[3].Value = param.vip_no + (string.IsNullOrWhiteSpace(param.card_type) ? "" : "|" + param.card_type);
                sp[4].Value = JsonHelp.ToString(param.sale_info);
                sp[5].Value = string.IsNullOrWhiteSpace(param.only_spec) ? "0" : param.only_spec;
                sp[6].Value = string.IsNullOrWhiteSpace(param.android_log) ? "0" : param.android_log;
                Log.WriteDebug(typeof(BizAndroidCuXiao), "促销查询2：exec pr_get_saleflow 'POSWIT','" + param.flow_no + "','"
                    + param.branch_no + "','" + param.vip_no + (string.IsNullOrWhiteSpace(param.card_type) ? "" : "|" + param.card_type) + "','" + JsonHelp.ToString(param.sale_info) + "','"
                     + (string.IsNullOrWhiteSpace(param.only_spec) ? "0" : param.only_spec) + "','"
                    + (string.IsNullOrWhiteSpace(param.android_log) ? "0" : param.android_log) + "'");
            }
            
            string strErrInfo = string.Empty;
            // A database error comes back as text in strErrInfo. If that text is not blank, the
            // call below ends with it as errMsg before any table is read.
            DataSet ds = DbHelperSQL.RunProcedure("pr_get_saleflow", sp, "table1", out strErrInfo);

            string sResult = string.Empty;
            List<SelectCuXiaoResult> SelectCuXiaoResult = new List<SelectCuXiaoResult>();

            if (!string.IsNullOrWhiteSpace(strErrInfo))
            {
                resultEty.bResult = false;
                resultEty.errMsg = strErrInfo;
                return resultEty;
            }

            // This container is serialised whatever happens after this point. selMNList is
            // assigned only when an "MN" table is found.
            SelectCuXiaoResult cuxiaoResuInfo = new SelectCuXiaoResult();

            Log.WriteDebug(typeof(BizAndroidCuXiao), "获取促销结果1:" + ds.Tables.Count);
            // A result with no tables counts as success: the caller gets the JSON of the empty
            // container and a message saying there is no promotion.
            if (ds == null || ds.Tables == null || ds.Tables.Count <= 0)
            {
                resultEty.oResult = JsonHelp.ToString(cuxiaoResuInfo);
                resultEty.bResult = true;
                resultEty.errMsg = "获取完成,无促销";
                return resultEty;
            }

            // Collects sale rows from every "sale" table. It is attached to the container at the
            // end even when it is empty.
            List<SelectCuXiaoInfo> cuxiaoInfo = new List<SelectCuXiaoInfo>();

            // With several tables, each table is classified on its own and tables with any other
            // marker are skipped. Sale rows from several "sale" tables accumulate, but a later
            // "MN" table replaces the selMNList set by an earlier one.
            if (ds.Tables.Count > 1)
            {
                foreach (var item in ds.Tables)
                {
                    DataTable dt = (DataTable)item;

                    // An empty table yields an empty marker, which matches no branch, so it is
                    // ignored.
                    sResult = dt.Rows.Count > 0 ? UtilityHandler.ToStringEx(dt.Rows[0][0]) : string.Empty;
                    Log.WriteDebug(typeof(BizAndroidCuXiao), "获取促销结果2:" + sResult);
                    // Every row of an "MN" table becomes a SelectMN carrying its stamp name and
                    // its sheet, cut and pay amounts.
                    if (sResult == "MN")
                    {
                        List<SelectMN> listMN = new List<SelectMN>();
                        SelectMN mnMsg = null;
                        foreach (DataRow item2 in dt.Rows)
                        {
                            mnMsg = new SelectMN();
                            mnMsg.result_type = UtilityHandler.ToStringEx(item2["result_type"]);
                            mnMsg.stamp_name = UtilityHandler.ToStringEx(item2["stamp_name"]);
                            mnMsg.sheet_amt = UtilityHandler.ToDecimalEx(item2["sheet_amt"]);
                            mnMsg.cut_amt = UtilityHandler.ToDecimalEx(item2["cut_amt"]);
                            mnMsg.pay_amt = UtilityHandler.ToDecimalEx(item2["pay_amt"]);
                            listMN.Add(mnMsg);
                        }
                        cuxiaoResuInfo.selMNList = listMN;
                    }
                    else if (sResult == "msg")
                    {
                        List<CuXiaoMsg> list = new List<CuXiaoMsg>();
                        CuXiaoMsg msg = null;
                        // A failure while reading a message row is logged, and the loop over the
                        // remaining tables continues.
                        try
                        {
                            foreach (DataRow item1 in dt.Rows)
                            {
                                msg = new CuXiaoMsg();
                                msg.result_type = UtilityHandler.ToStringEx(item1["result_type"]);
                                msg.err_code = UtilityHandler.ToStringEx(item1["err_code"]);
                                msg.err_msg = UtilityHandler.ToStringEx(item1["err_msg"]);
                                list.Add(msg);
                            }
                        }
                        catch (Exception e)
                        {
                            Log.WriteDebug(typeof(BizAndroidCuXiao), "第一个参数错误：" + sResult+" " + e.Message);
                            Log.WriteLog(typeof(BizAndroidCuXiao), e);
                        }
                        finally
                        {

                        }
                    }
                    else if (sResult == "sale")
                    {
                        SelectCuXiaoInfo cuxiaoInfo1 = null;
                        // Unlike the message branch, a failure here returns the default failing
                        // result, and any sale rows already gathered are dropped.
                        try
                        {
                            foreach (DataRow item1 in dt.Rows)
                            {
                                // Each row becomes one SelectCuXiaoInfo. Prices, quantities and
                                // limits are read with ToDecimalEx, and codes and flags with
                                // ToStringEx.
                                cuxiaoInfo1 = new SelectCuXiaoInfo();

                                cuxiaoInfo1.flow_id = UtilityHandler.ToStringEx(item1["flow_id"]);
                                cuxiaoInfo1.flow_no = UtilityHandler.ToStringEx(item1["flow_no"]);
                                cuxiaoInfo1.item_no = UtilityHandler.ToStringEx(item1["item_no"]);
                                cuxiaoInfo1.sale_qnty = UtilityHandler.ToDecimalEx(item1["sale_qnty"]);
                                cuxiaoInfo1.source_price = UtilityHandler.ToDecimalEx(item1["source_price"]);
                                cuxiaoInfo1.sale_price = UtilityHandler.ToDecimalEx(item1["sale_price"]);
                                cuxiaoInfo1.spec_type = UtilityHandler.ToStringEx(item1["spec_type"]);
                                cuxiaoInfo1.spec_flag = UtilityHandler.ToStringEx(item1["spec_flag"]);
                                cuxiaoInfo1.spec_price = UtilityHandler.ToDecimalEx(item1["spec_price"]);
                                cuxiaoInfo1.spec_sheet = UtilityHandler.ToStringEx(item1["spec_sheet"]);
                                cuxiaoInfo1.spec_sort = UtilityHandler.ToStringEx(item1["spec_sort"]);
                                cuxiaoInfo1.limit_type = UtilityHandler.ToStringEx(item1["limit_type"]);
                                cuxiaoInfo1.limit_qty = UtilityHandler.ToDecimalEx(item1["limit_qty"]);
                                cuxiaoInfo1.alllimit_type = UtilityHandler.ToStringEx(item1["alllimit_type"]);
                                cuxiaoInfo1.alllimit_qty = UtilityHandler.ToDecimalEx(item1["alllimit_qty"]);
                                cuxiaoInfo1.old_flowid = UtilityHandler.ToStringEx(item1["old_flowid"]);
                                cuxiaoInfo.Add(cuxiaoInfo1);
                            }
                        }
                        catch (Exception e)
                        {
                            Log.WriteDebug(typeof(BizAndroidCuXiao), "第一个参数错误：" + sResult + " " + e.Message);
                            Log.WriteLog(typeof(BizAndroidCuXiao), e);
                            return resultEty;
                        }
                        finally
                        {

                        }
                    }
                    
                }
            }
            else
            {
                // With exactly one table, "MN" and "msg" are handled as above, but every other
                // marker, including an empty one, falls through to the sale-row mapping.
                DataTable dt2 = ds.Tables[0];
                sResult = dt2.Rows.Count > 0 ? UtilityHandler.ToStringEx(dt2.Rows[0][0]) : string.Empty;
                Log.WriteDebug(typeof(BizAndroidCuXiao), "获取促销结果3:" + sResult);
                if (sResult == "MN")
                {
                    List<SelectMN> listMN = new List<SelectMN>();
                    SelectMN mnMsg = null;
                    foreach (DataRow item2 in dt2.Rows)
                    {
                        mnMsg = new SelectMN();
                        mnMsg.result_type = UtilityHandler.ToStringEx(item2["result_type"]);
                        mnMsg.stamp_name = UtilityHandler.ToStringEx(item2["stamp_name"]);
                        mnMsg.sheet_amt = UtilityHandler.ToDecimalEx(item2["sheet_amt"]);
                        mnMsg.cut_amt = UtilityHandler.ToDecimalEx(item2["cut_amt"]);
                        mnMsg.pay_amt = UtilityHandler.ToDecimalEx(item2["pay_amt"]);
                        listMN.Add(mnMsg);
                    }
                    cuxiaoResuInfo.selMNList = listMN;
                }
                else if(sResult=="msg")
                {
                    List<CuXiaoMsg> list = new List<CuXiaoMsg>();
                    CuXiaoMsg msg = null;
                    try
                    {
                        foreach (DataRow item1 in dt2.Rows)
                        {
                            msg = new CuXiaoMsg();
                            msg.result_type = UtilityHandler.ToStringEx(item1["result_type"]);
                            msg.err_code = UtilityHandler.ToStringEx(item1["err_code"]);
                            msg.err_msg = UtilityHandler.ToStringEx(item1["err_msg"]);
                            list.Add(msg);
                        }
                    }
                    catch (Exception e)
                    {
                        Log.WriteDebug(typeof(BizAndroidCuXiao), "第一个参数错误：" + sResult + " " + e.Message);
                        Log.WriteLog(typeof(BizAndroidCuXiao), e);
                    }
                    finally
                    {

                    }
                }
                else
                {
                    SelectCuXiaoInfo cuxiaoInfo1 = null;
                    // There is no try/catch here, so a missing column makes the DataRow indexer
                    // throw out of the method instead of returning a Result.
                    foreach (DataRow item1 in dt2.Rows)
                    {
                        cuxiaoInfo1 = new SelectCuXiaoInfo();

                        cuxiaoInfo1.flow_id = UtilityHandler.ToStringEx(item1["flow_id"]);
                        cuxiaoInfo1.flow_no = UtilityHandler.ToStringEx(item1["flow_no"]);
                        cuxiaoInfo1.item_no = UtilityHandler.ToStringEx(item1["item_no"]);
                        cuxiaoInfo1.sale_qnty = UtilityHandler.ToDecimalEx(item1["sale_qnty"]);
                        cuxiaoInfo1.source_price = UtilityHandler.ToDecimalEx(item1["source_price"]);
                        cuxiaoInfo1.sale_price = UtilityHandler.ToDecimalEx(item1["sale_price"]);
                        cuxiaoInfo1.spec_type = UtilityHandler.ToStringEx(item1["spec_type"]);
                        cuxiaoInfo1.spec_flag = UtilityHandler.ToStringEx(item1["spec_flag"]);
                        cuxiaoInfo1.spec_price = UtilityHandler.ToDecimalEx(item1["spec_price"]);
                        cuxiaoInfo1.spec_sheet = UtilityHandler.ToStringEx(item1["spec_sheet"]);
                        cuxiaoInfo1.spec_sort = UtilityHandler.ToStringEx(item1["spec_sort"]);
                        cuxiaoInfo1.limit_type = UtilityHandler.ToStringEx(item1["limit_type"]);
                        cuxiaoInfo1.limit_qty = UtilityHandler.ToDecimalEx(item1["limit_qty"]);
                        cuxiaoInfo1.alllimit_type = UtilityHandler.ToStringEx(item1["alllimit_type"]);
                        cuxiaoInfo1.alllimit_qty = UtilityHandler.ToDecimalEx(item1["alllimit_qty"]);
                        cuxiaoInfo1.old_flowid = UtilityHandler.ToStringEx(item1["old_flowid"]);
                        cuxiaoInfo.Add(cuxiaoInfo1);
                    }
                }
            }

            // Success path: the container with both lists is serialised into oResult.
            cuxiaoResuInfo.cuXiaoList = cuxiaoInfo;
            resultEty.oResult = JsonHelp.ToString(cuxiaoResuInfo);
            resultEty.bResult = true;
            resultEty.errMsg = "获取完成";
            return resultEty;
        }

        /// <summary>
        /// Calls pr_update_sale for one flow number and branch. Success is decided only by whether
        /// strErrInfo is blank, and on failure errMsg carries that text.
        /// </summary>
        public override Result ChangeCuXiaoInfo(SelectCuXiaoParam param)
        {
            Result resultEty = new Result();
            resultEty.bResult = false;
            resultEty.errMsg = "失败";

            if (param.softid !=-8)
            {
                resultEty.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resultEty;
            }
            SqlParameter[] sp = new SqlParameter[]
            { new SqlParameter("@flow_no", SqlDbType.VarChar, 20),
                    new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
                    new SqlParameter("@android_log", SqlDbType.VarChar, 1)};

            sp[0].Value = param.flow_no;
            sp[1].Value = param.branch_no;
            // Only the exact string "1" is passed through. Any other value, including null,
            // becomes "0".
            sp[2].Value = param.android_log == "1" ? "1" : "0";

            string strErrInfo = string.Empty;
            int iResult = DbHelperSQL.RunProcedure("pr_update_sale", sp, out strErrInfo);

            if (string.IsNullOrWhiteSpace(strErrInfo))
            {
                resultEty.bResult = true;
                resultEty.errMsg = "完成";
            }
            else
            {
                resultEty.bResult = false;
                resultEty.errMsg = strErrInfo;
            }
            return resultEty;
        }

        /// <summary>
        /// Recharges (or, with a negative add_cash, deducts from) a stored-value card. The card
        /// must exist with status '0' and be a saving card; it must not be expired when expiry
        /// control is on; and a deduction must keep the balance at or above both zero and the
        /// card's floor amount. After these checks, pr_vippos_FullAmt_saleman is called and any
        /// third-party payment rows are inserted.
        /// </summary>
        public override Result Viprecharge(posVipInfoParam param)
        {
            Result resultEty = new Result();
            resultEty.bResult = false;
            resultEty.errMsg = "充值失败";

            #region 卡项检查

            if(param.softid !=-8)
            {
                resultEty.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resultEty;
            }
            #endregion
            // SqlText doubles quotes in the card number before it is placed inside the quoted
            // WHERE literal.
            if (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + SqlText(param.vip_no) + "' and card_status = '0' ") <= 0)
            {
                resultEty.errMsg = "要提交充值的会员记录不存在！";
                return resultEty;
            }
            // A card that exists but whose is_saving is not '1' is refused as not being a
            // stored-value card.
            if (DbHelperSQL.GetCount("pos_t_vip_info", "card_id = '" + SqlText(param.vip_no) + "' and is_saving='1' ") <= 0)
            {
                resultEty.errMsg = "【" + param.vip_no + "】不是储值卡号!";
                return resultEty;
            }
            // Both start at 0. If GetVipInfo returns null, the deduction checks below compare
            // against zero.
            decimal? spare_cash = 0; //储值卡余额
            decimal? least_cash = 0; //保底金额

            BizHuiYuan rDal = new BizHuiYuan();
            pos_t_vip_info ty = rDal.GetVipInfo(param.branch_no, param.vip_no);
            if (ty != null)
            {

                spare_cash = ty.spare_cash;
                least_cash = ty.least_cash;
            }

            // Expiry matters only for cards whose valid_control is "1". For other cards is_valid
            // is not consulted.
            if (ty != null && ty.valid_control == "1")
            {

                if (!ty.is_valid)
                {
                    resultEty.errMsg = "卡号【" + param.vip_no + "】已过期，请延长时间再进行充值!";
                    return resultEty;
                }
            }
            // Positive amounts skip these checks. For example, with spare_cash 50, least_cash 20
            // and add_cash -40, the new balance is 10: that passes the non-negative test but fails
            // the floor test, so the call is refused.
            if (param.add_cash < 0)
            {
                if (param.add_cash + spare_cash < 0)
                {
                    resultEty.errMsg = "会员" + param.vip_no + ",余额不能为负数！";
                    return resultEty;
                }
                if (param.add_cash + spare_cash < least_cash)
                {
                    resultEty.errMsg = "会员" + param.vip_no + ",余额不能小于保底金额【" + least_cash + "】！";
                    return resultEty;
                }


            }

            SqlParameter[] sp = new SqlParameter[]
            { new SqlParameter("@branchNo", SqlDbType.VarChar, 10),
                    new SqlParameter("@userId", SqlDbType.VarChar, 20),
                    new SqlParameter("@vipNo", SqlDbType.VarChar, 50),
                    new SqlParameter("@fullAmt",SqlDbType.Decimal,14),
                    new SqlParameter("@giveAmt",SqlDbType.Decimal,14),
                    new SqlParameter("@oper_show",SqlDbType.VarChar,60),
                    new SqlParameter("@sale_man",SqlDbType.VarChar,20),
                    new SqlParameter("@pay_way",SqlDbType.VarChar,2),
                    new SqlParameter("@proj_no",SqlDbType.VarChar,20)
                };
            // The nine parameters follow the procedure's order. pay_way is converted to text, and
            // a blank proj_no is sent as an empty string.
            sp[0].Value = param.branch_no;
            sp[1].Value = param.oper_id;
            sp[2].Value = param.vip_no;
            sp[3].Value = param.add_cash;
            sp[4].Value = param.give_amt;
            sp[5].Value = param.add_memo;
            sp[6].Value = param.sale_man;
            sp[7].Value = UtilityHandler.ToStringEx(param.pay_way);
            sp[8].Value = string.IsNullOrWhiteSpace(param.proj_no) ? "" : param.proj_no;

            string strErrInfo = string.Empty;
            DataSet ds = DbHelperSQL.RunProcedure("pr_vippos_FullAmt_saleman", sp, "table1", out strErrInfo);
            Log.WriteDebug(GetType(), "会员充值 exec pr_vippos_FullAmt_saleman '" + param.branch_no + "','" + param.oper_id + "','" + param.vip_no + "'," + param.add_cash + "," + param.give_amt + ",'" + param.add_memo + "','" + (string.IsNullOrWhiteSpace(param.sale_man) ? "0" : param.sale_man) + "','" + param.pay_way + "','" + param.proj_no + "'");
            string strFlowNo = string.Empty;
            // A blank strErrInfo means the recharge itself succeeded. From here on bResult stays
            // true, even if saving a third-party payment row fails.
            if (string.IsNullOrWhiteSpace(strErrInfo))
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    // The first cell of the first table is taken as the recharge flow number and
                    // returned in oResult.
                    strFlowNo = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                }
                Log.WriteDebug(typeof(BizHuiYuan), "充值完成2:" + strFlowNo);
                resultEty.oResult =strFlowNo;
                resultEty.bResult = true;
                resultEty.errMsg = "充值完成";

                //添加第三方付款流水记录
                if (param.bwpay != null && param.bwpay.Count > 0)
                {
                    // Each third-party payment becomes its own INSERT into pos_t_bwpayflow, run
                    // through ExecuteSqlTranUnCommit as a one-statement list.
                    foreach (pos_t_bwpayflowParam item in param.bwpay)
                    {
                        // Blank extra fields are stored as empty strings, never as NULL.
                        string other1 = string.IsNullOrWhiteSpace(item.other1) ? "" : item.other1;
                        string other2 = string.IsNullOrWhiteSpace(item.other2) ? "" : item.other2;
                        string other3 = string.IsNullOrWhiteSpace(item.other3) ? "" : item.other3;
                        string other4 = string.IsNullOrWhiteSpace(item.other4) ? "" : item.other4;
                        string other5 = string.IsNullOrWhiteSpace(item.other5) ? "" : item.other5;

                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("insert into pos_t_bwpayflow(");
                        strSql.Append("flow_no,order_no,sell_way,pay_type,pay_way,pay_amount,other1,other2,other3,other4,other5,");
                        strSql.Append("oper_type,jh,oper_id,branch_jg,oper_date,pay_from)");
                        strSql.Append("values(");

                        // sell_way and pay_amount are written unquoted as numbers; every text
                        // value goes through SqlText. pay_from is always '1'.
                        strSql.AppendFormat("'{0}','{1}',{2},'{3}',", SqlText(item.flow_no), SqlText(item.order_no), item.sell_way, SqlText(item.pay_type));
                        strSql.AppendFormat("'{0}',{1},", SqlText(UtilityHandler.ToStringEx(item.pay_way)), item.pay_amount);
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}','{4}',", SqlText(other1), SqlText(other2), SqlText(other3), SqlText(other4), SqlText(other5));
                        strSql.AppendFormat("'{0}','{1}','{2}','{3}',",SqlText(item.oper_type),SqlText(item.jh),SqlText(item.oper_id),SqlText(item.branch_jg));
                        // A null oper_date is stored as an empty string; otherwise it is formatted
                        // as yyyy-MM-dd HH:mm:ss.
                        strSql.AppendFormat("'{0}','1')", item.oper_date==null?"":Convert.ToDateTime(item.oper_date).ToString("yyyy-MM-dd HH:mm:ss"));

                        Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方充值=" + UtilityHandler.ToStringEx(strSql));

                        List<string> list = new List<string>();
                        list.Add(UtilityHandler.ToStringEx(strSql));

                        if (list.Count > 0)
                        {
                            string strErr = string.Empty;
                            int rows = DbHelperSQL.ExecuteSqlTranUnCommit(list, out strErr);
                            // A positive affected-row count counts as success. A failed insert
                            // only changes errMsg, and a later successful insert does not clear
                            // that message.
                            if (rows > 0)
                            {
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方充值 成功");

                            }
                            else
                            {
                                Log.WriteDebug(typeof(BizQianTaiShangChuan), "第三方充值 失败");
                                resultEty.errMsg = "充值完成，第三方支付记录保存失败：" + strErr;

                            }
                        }
                    }
                }
            }
            else
            {
                // On procedure failure the database message replaces the default and no payment
                // rows are written.
                Log.WriteDebug(typeof(BizHuiYuan), "充值失败:" + strErrInfo);
                resultEty.errMsg = strErrInfo;
                resultEty.bResult = false;
            }
            return resultEty;
        }

        /// <summary>
        /// Works out the gift amount for a recharge under promotion plan proj_no. It first checks
        /// whether the card may still receive that gift, then asks fn_get_full_give_amt for the
        /// amount. Every rule rejection sets sErrCode to the numeric value of ErrGiftFull.
        /// </summary>
        public override Result VipRechargeGift(posVipInfoParam param)
        {
            Result resultEty = new Result();
            resultEty.bResult = false;
            resultEty.errMsg = "失败";
            ErrorCode errorCode = ErrorCode.ErrGiftFull;
            if (param.softid !=-8)
            {
                resultEty.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resultEty;
            }
            //增加判断是否充值赠送限制使用规则
            if (!string.IsNullOrWhiteSpace(param.vip_no) && !string.IsNullOrWhiteSpace(param.branch_no))
            {
                // If pr_full_give_check exists in the database, it decides alone; otherwise the
                // rules in the region below are applied here.
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_full_give_check'") > 0)
                {
                    SqlParameter[] sp1 = new SqlParameter[]
                    { new SqlParameter("@vip_no", SqlDbType.VarChar, 30),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar, 6),
                    new SqlParameter("@proj_no", SqlDbType.VarChar, 10)
                };
                    sp1[0].Value = param.vip_no;
                    sp1[1].Value = param.branch_no;
                    sp1[2].Value = param.proj_no;
                    Log.WriteDebug(GetType(), "会员充值 exec pr_full_give_check '001','00','0001'");
                    string strErrInfo1 = string.Empty;
                    DataSet ds1 = DbHelperSQL.RunProcedure("pr_full_give_check", sp1, "table1", out strErrInfo1);
                    string err_info = string.Empty;
                    // The first row's err_info must be exactly "OK", and any other text becomes
                    // errMsg. If the procedure returns no table, the check passes.
                    if (ds1 != null && ds1.Tables != null && ds1.Tables.Count > 0)
                    {
                        DataTable dt = ds1.Tables[0];
                        err_info = UtilityHandler.ToStringEx(dt.Rows[0]["err_info"]);
                        if (err_info != "OK")
                        {
                            resultEty.errMsg = err_info;
                            resultEty.sErrCode = UtilityHandler.ToStringEx((int)errorCode);
                            return resultEty;
                        }
                    }

                }
                else
                {
                    #region 充值限制赠送规则
                    // The card type selects the matching rule row, and the plan name is used only
                    // in messages.
                    string card_type = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select card_type from pos_t_vip_info where card_id ='" + SqlText(param.vip_no) + "'"));
                    string proj_name = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("SELECT   TOP 1 ISNULL(proj_name,'') FROM t_full_give_result WHERE proj_no = '" + SqlText(param.proj_no) + "'"));

                    string str_give_times_type = "";//充值赠送次数限制类型：枚举，首充、每次充值
                    int iGiveTimes = 0;//充值赠送次数限制：每次充值，赠送次数
                    //获取活动优惠 
                    DataTable dt_pos = DbHelperSQL.QueryTable(string.Format("select  give_times_type, give_times\tfrom t_full_give_result\twhere proj_no = '{0}'\tand ( branch_jg = '%' or branch_jg = '{1}' )\tand ( vip_type = '%' or vip_type = '{2}' )",SqlText(param.proj_no),SqlText(param.branch_no),SqlText(card_type)));

                    if (dt_pos != null && dt_pos.Rows.Count > 0)
                    {
                        str_give_times_type = UtilityHandler.ToStringEx(dt_pos.Rows[0]["give_times_type"]);
                        iGiveTimes = UtilityHandler.ToIntEx(dt_pos.Rows[0]["give_times"]);
                    }
                    //判断该方案是否在该卡类的活动范围内 （memreslt)
                    if (str_give_times_type == "")
                    {
                        resultEty.errMsg = "会员[" + param.vip_no + "]不在活动范围内！";
                        resultEty.sErrCode = UtilityHandler.ToStringEx((int)errorCode);
                        return resultEty;
                    }


                    //判断首充赠送方案 是否首充 (cardcash)
                    if (str_give_times_type == "1")
                    {
                        string strSqlEx1 = "pos_t_vip_flow";
                        string strWhereEx1 = "  card_id = '" + SqlText(param.vip_no) + "'" +
                                                "  AND oper_type = 'P' " +
                                                "AND sheet_no =  '" + SqlText(param.proj_no) + "'";
                        if (DbHelperSQL.GetCount(strSqlEx1, strWhereEx1) > 0)
                        {
                            resultEty.errMsg = "方案[" + proj_name + "]为首充赠送，当前会员已有充值赠送记录，不允许参与该活动！";
                            resultEty.sErrCode = UtilityHandler.ToStringEx((int)errorCode);
                            return resultEty;
                        }

                    }

                    //判断每次充值优惠 是否超限 (cardcash)
                    if (str_give_times_type == "0" && iGiveTimes > 0)
                    {
                        string strSqlEx1 = "pos_t_vip_flow";
                        string strWhereEx1 = "  card_id = '" + SqlText(param.vip_no) + "'" +
                                                    " AND oper_type = 'P' " +
                                                    "AND sheet_no = '" + SqlText(param.proj_no) + "'" +
                                                    " And oper_money >= 0"; //充值赠送
                        int Icount = DbHelperSQL.GetCount(strSqlEx1, strWhereEx1);
                        if (Icount >= iGiveTimes)
                        {
                            resultEty.errMsg = "当前会员已充值赠送" + Icount + "次，超出方案[" + proj_name + "]最大次数" + iGiveTimes + "，不允许参与该活动！";
                            resultEty.sErrCode = UtilityHandler.ToStringEx((int)errorCode);
                            return resultEty;
                        }
                    }
                    #endregion


                }

            }

            // The gift amount comes from the scalar function, with proj_no escaped and add_cash
            // pasted in as a number. It is returned in oResult as a decimal, not as JSON.
            decimal give_amt = UtilityHandler.ToDecimalEx(DbHelperSQL.GetSingle(
                            "select [dbo].fn_get_full_give_amt('" + SqlText(param.proj_no) + "'," + param.add_cash + ")"));

            Log.WriteDebug(typeof(BizHuiYuan), "赠送完成1:" + give_amt);
            resultEty.oResult = give_amt;
            resultEty.bResult = true;
            resultEty.errMsg = "完成";

            return resultEty;
        }

        /// <summary>
        /// Only when company is exactly "renmezo", and a service address is found, does this
        /// forward the gift request to a remote cashier service and return that service's Result.
        /// In every other case the result passed in is returned unchanged.
        /// </summary>
        public Result VipRechargeGiftPost(posVipInfoParam param, string key, Result result)
        {
            if (!string.IsNullOrWhiteSpace(param.company) && param.company == "renmezo")
            {
                string strupUrl = string.Empty;
                
                // When Utils.isHT() returns "1", the address is looked up by card number;
                // otherwise it is looked up by the fixed key "vip_srv3_addr".
                if (Utils.isHT() == "1")
                {
                    strupUrl = new ZY.BizHuiYuan().GetVipService(param.vip_no);
                }
                else strupUrl = new ZY.BizHuiYuan().GetVipService("vip_srv3_addr");

                if (!string.IsNullOrWhiteSpace(strupUrl))
                {
                    //返回计算赠送金额http问题
                    posVipInfoParam param2 = new posVipInfoParam();
                    // param2 refers to the same object as param, so clearing company here also
                    // clears it on the caller's object.
                    param2 = param;
                    param2.company = "";
                    // key must have at least eight characters, because its first eight are passed
                    // to IOEDString.Request together with the JSON.
                    string sendInfo = IOEDString.Request(JsonHelp.ToString(param2), key.Substring(0, 8));
                    // The MD5 of the outgoing text is sent alongside it under the "selgift"
                    // action, and the Result that comes back replaces the one passed in.
                    string mdInfo = HashEncode.GetMD5(sendInfo);
                    result = BLUitils.UpDataYD(strupUrl + "/CashierService.ashx", sendInfo, mdInfo, key, "selgift");
                    Log.WriteDebug(typeof(BizHuiYuan), "赠送金额 addr:" + strupUrl + ",sp:" + JsonHelp.ToString(param2) + " ,strRet:" + JsonHelp.ToString(result));
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Looks up an item's special price through pr_get_czitem_specprc. The call is refused with
        /// ErrSqlFileMiss when pr_sheet_appr_pb is not present in sysobjects.
        /// </summary>
        public override Result SelectTeJia(SelectTeJiaParam param)
        {
            Result resultEty = new Result();
            resultEty.bResult = false;
            resultEty.errMsg = "获取促销结果失败";

            if (param.softid != -8)
            {
                resultEty.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resultEty;
            }
            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
            {
                resultEty.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                resultEty.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ErrSqlFileMiss);
                return resultEty;
            }

            if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_sheet_appr_pb'") <= 0)
            {
                resultEty.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                resultEty.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ErrSqlFileMiss);
                return resultEty;
            }

            SqlParameter[] sp = new SqlParameter[]
                { new SqlParameter("@branch_jg", SqlDbType.VarChar, 6),
                    new SqlParameter("@item_no", SqlDbType.VarChar, 20),
                    new SqlParameter("@spec_prc", SqlDbType.VarChar,30) };
            sp[0].Value = param.branch_no;
            sp[1].Value = param.item_no;
            // @spec_prc is an output parameter, and its name is handed to RunProcedureValue.
            sp[2].Direction = ParameterDirection.Output;
            Log.WriteDebug(typeof(BizAndroidCuXiao), "获取特价下发结果：exec pr_get_czitem_specprc " + param.branch_no + "','" + param.item_no + "',@spec_prc output");

            string strErrInfo = "";
            int iRecordCount = DbHelperSQL.RunProcedureValue("pr_get_czitem_specprc", sp, "@spec_prc", out strErrInfo);

            // oResult receives the text RunProcedureValue writes to its out argument, and bResult
            // is set true whatever that text is.
            resultEty.oResult = strErrInfo;
            resultEty.bResult = true;
            resultEty.errMsg = "获取完成";

            return resultEty;
        }

        /// <summary>
        /// Pages through current item prices joined with item details, twenty rows per page. Each
        /// optional filter that is given adds one AND clause, with its text escaped through
        /// SqlText.
        /// </summary>
        public override Result SelectCuXiao(SelectCuXiaoTJParam param)
        {
            Result resultEty = new Result();
            resultEty.bResult = false;
            if (param == null || param.softid != -8)
            {
                resultEty.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resultEty;
            }
            // Any pageIndex that ToIntEx reads as zero or below is reset to the first page.
            if (UtilityHandler.ToIntEx(param.pageIndex) <= 0)
            {
                param.pageIndex = 1;
            }

            StringBuilder str = new StringBuilder();
            str.Append(" select * from ( ");
            // ROW_NUMBER ordered by branch and item gives every row a fixed position, and the
            // outer query slices pages on that position.
            str.Append(" select  ROW_NUMBER() Over(order by a.branch_no,a.item_no) as rowNum,");
            str.Append("a.branch_no,a.item_no,a.sale_price,a.spec_prc,a.now_saleprc,a.now_vipprc,b.item_subno,b.item_name,");
            str.Append(" b.item_clsno,b.item_brand,b.item_brandname,b.item_unit_no, b.item_size, b.item_product_area, b.item_sup_no");
            str.Append(" From view_item_now_price a,view_item_info b");
            str.Append(" where  a.item_no = b.item_no ");
            // 增加根据机构查询
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                // With branch_type "1", a row matches when the first two characters of its branch
                // equal the given branch or '*'. Otherwise the branch must be in the set returned
                // by fn_branch_area.
                if (param.branch_type == "1") str.AppendFormat(" And ( left(a.branch_no,2) in ('{0}','*')) ", SqlText(param.branch_no));
                else str.AppendFormat(" and  left(a.branch_no,2) in (select branch_no from fn_branch_area ('{0}'))", SqlText(param.branch_no));

            }
            if (!string.IsNullOrWhiteSpace(param.sech_key))
            {
                // The search key matches as a substring of the item number, item barcode, sub
                // number or barcode in view_item_subno.
                str.AppendFormat(" and b.item_no in(select item_no from view_item_subno WHERE item_no LIKE '%{0}%' or item_barcode LIKE '%{0}%' or item_subno LIKE '%{0}%' or barcode like '%{0}%' )", SqlText(param.sech_key));

            }

            // The list becomes a quoted, comma-separated IN list; for example, ["A","B"] gives
            // 'A','B'.
            if (param.item_no != null && param.item_no.Count > 0)
            {
                string item_no = string.Empty;
                foreach (var item in param.item_no)
                {
                    item_no += "'" + SqlText(item) + "',";
                }
                item_no = item_no.TrimEnd(',');

                str.AppendFormat(" and b.item_no in({0}) ", item_no);
            }
            if (!string.IsNullOrWhiteSpace(param.item_name))
                str.AppendFormat(" And ( b.item_name like '%{0}%' Or b.item_subname like '%{0}%') ", SqlText(param.item_name));
            if (!string.IsNullOrWhiteSpace(param.item_clsno))
            {
                // A class number matches all classes that start with it, limited to rows whose
                // item_flag is '0'.
                str.AppendFormat(" And b.item_clsno in ( select item_clsno from bi_t_item_cls where item_clsno like '{0}%' and item_flag = '0' ) ", SqlText(param.item_clsno));
            }
            if (!string.IsNullOrWhiteSpace(param.item_brand))
            {
                str.AppendFormat(" And ( b.item_brand in ('{0}'))", SqlText(param.item_brand));
            }
            if (!string.IsNullOrWhiteSpace(param.sup_no))
            {
                str.AppendFormat(" And b.item_sup_no in ('{0}') ", SqlText(param.sup_no));
            }
            // For example, pageIndex 3 selects rowNum 41 to 60.
            str.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 20 + 1, param.pageIndex * 20);

            Log.WriteDebug(typeof(BizAndroidCuXiao), "获取促销或者特价实价查询：" + UtilityHandler.ToStringEx(str));

            DataTable dt = DbHelperSQL.QueryTable(str.ToString());

            // An empty page still returns bResult true, with oResult and errMsg left as they were
            // when the Result was created.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                // DataTableChangeList maps the columns onto SelectCuXiaoTJResult, and that list is
                // returned as JSON.
                List<SelectCuXiaoTJResult> list = JsonHelp.DataTableChangeList<SelectCuXiaoTJResult>(dt);
                resultEty.oResult = JsonHelp.ToString(list);
                resultEty.errMsg = "成功";
            }

            resultEty.bResult = true;
            return resultEty;
        }

        /// <summary>
        /// Calls pr_get_shopmall_spec with the sale lines as JSON and returns a ManJianCuXiaoInfo
        /// holding the returned sheet, the integral flag and the amount.
        /// </summary>
        public override Result SelectManJianCuXiao(SelectCuXiaoManJianParam param)
        {
            Result resultEty = new Result();
            resultEty.bResult = false;
            resultEty.errMsg = "获取满减促销结果失败";

            if (param.softid != -8)
            {
                resultEty.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return resultEty;
            }
            SqlParameter[] sp = null;

            sp = new SqlParameter[]
                { new SqlParameter("@flow_no", SqlDbType.VarChar, 20),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar, 6) , 
                    new SqlParameter("@vip_no", SqlDbType.VarChar, 30) , 
                    new SqlParameter("@sale_info",SqlDbType.VarChar),
                    new SqlParameter("@android_log",SqlDbType.VarChar,1)};

            sp[0].Value = param.flow_no;
            sp[1].Value = param.branch_no;
            sp[2].Value = param.vip_no;
            sp[3].Value = JsonHelp.ToString(param.sale_info);
            // A blank android_log is sent as "0", as in SelectCuXiaoInfo.
            sp[4].Value = string.IsNullOrWhiteSpace(param.android_log) ? "0" : param.android_log;
            Log.WriteDebug(typeof(BizAndroidCuXiao), "满减促销查询1：exec pr_get_shopmall_spec " + param.flow_no + "','"
                + param.branch_no + "','" + param.vip_no + "','" + JsonHelp.ToString(param.sale_info) + "','"
                 + (string.IsNullOrWhiteSpace(param.android_log) ? "0" : param.android_log) + "'");



            string strErrInfo = string.Empty;
            DataSet ds = DbHelperSQL.RunProcedure("pr_get_shopmall_spec", sp, "table1", out strErrInfo);

            string sResult = string.Empty;
            List<SelectCuXiaoResult> SelectCuXiaoResult = new List<SelectCuXiaoResult>();

            if (!string.IsNullOrWhiteSpace(strErrInfo))
            {
                resultEty.bResult = false;
                resultEty.errMsg = strErrInfo;
                return resultEty;
            }
            ManJianCuXiaoInfo manjian = new ManJianCuXiaoInfo();
            Log.WriteDebug(typeof(BizAndroidCuXiao), "获取满减促销结果1:" + ds.Tables.Count);
            // No tables means success with the JSON of an empty ManJianCuXiaoInfo.
            if (ds == null || ds.Tables == null || ds.Tables.Count <= 0)
            {
                resultEty.oResult = JsonHelp.ToString(manjian);
                resultEty.bResult = true;
                resultEty.errMsg = "获取完成,无促销";
                return resultEty;
            }
            DataTable dt = ds.Tables[0];
            // The first cell is only logged here; unlike SelectCuXiaoInfo, it does not choose how
            // the rows are read.
            sResult = UtilityHandler.ToStringEx(dt.Rows[0][0]);
            Log.WriteDebug(typeof(BizAndroidCuXiao), "获取满减促销结果3:" + sResult);
            // Each row overwrites the same object, so only the last row's values reach the caller.
            foreach (DataRow item2 in dt.Rows)
            {
                manjian.ret_sheet = UtilityHandler.ToStringEx(item2["ret_sheet"]);
                manjian.ret_isintegral = UtilityHandler.ToStringEx(item2["ret_isintegral"]);
                manjian.ret_amt = UtilityHandler.ToDecimalEx(item2["ret_amt"]);
            }

            resultEty.oResult = JsonHelp.ToString(manjian);
            resultEty.bResult = true;
            resultEty.errMsg = "获取完成";
            return resultEty;

        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal; for
        /// example, O'Neil becomes O''Neil. A null value stays null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
