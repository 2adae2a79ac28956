/*
 * Implements the promotion operations of the abstract promotion base against SQL Server stored
 * procedures through DbHelperSQL, wrapping every outcome in a Result whose oResult carries a JSON
 * string or a single value. SelectCuXiaoInfo sends a sale flow with its items to pr_get_saleflow
 * and turns the returned tables, each labelled by the first cell of its first row, into one
 * SelectCuXiaoResult. ChangeCuXiaoInfo runs pr_update_sale for a flow and branch, and SelectTeJia
 * reads one output parameter. Each of these three first checks param.softid against a fixed value,
 * and every other override throws NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Utility;



namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// Holds no fields, so each call builds its own parameters and Result and calls share no state.
    /// </summary>
    public class BizAndroidCuXiao : IAndroidCuXiao
    {

        public override Result SelectCuXiaoInfo(SelectCuXiaoParam param)
        {
           
            // ret starts as a failure with a generic message; the early returns below rely on
            // these defaults, so a caught error in a sale table comes back with bResult false and
            // this message.
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "获取促销结果失败";
            // Only softid -2 is accepted; any other value, including the -7 that ChangeCuXiaoInfo
            // requires, returns the enterprise-ID error before the database is touched.
            if (param.softid != -2)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }
            // Values are assigned by index below, so adding or moving a parameter here means
            // renumbering those assignments.
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@ver",SqlDbType.VarChar,10),
                new SqlParameter("@flow_no",SqlDbType.VarChar,20),
                new SqlParameter("@branch_jg",SqlDbType.VarChar,6),
                new SqlParameter("@vip_no",SqlDbType.VarChar,30),
                new SqlParameter("@sale_info",SqlDbType.VarChar),
                new SqlParameter("@only_spec",SqlDbType.VarChar,1),
                new SqlParameter("@android_log",SqlDbType.VarChar,1)
            };

            // @ver is fixed to SHOP; nothing from param feeds it.
            parameters[0].Value = "SHOP";
            parameters[1].Value = param.flow_no;
            parameters[2].Value = param.branch_no;
            parameters[3].Value = param.vip_no;
            // The procedure receives the whole item list as one JSON string in an unsized VarChar
            // parameter rather than as separate rows.
            parameters[4].Value = JsonHelp.ToString<List<SelectCuXiaoSale>>(param.sale_info);
            // Blank or whitespace-only flags default to "0"; for example, an only_spec of " " is
            // sent as "0", while "1" passes through unchanged.
            parameters[5].Value = string.IsNullOrWhiteSpace(param.only_spec) ? "0" : param.only_spec;
            parameters[6].Value = string.IsNullOrWhiteSpace(param.android_log) ? "0" : param.android_log;

            string errorInfo = string.Empty;
            // errorInfo is filled by the helper when the procedure reports an error, and it is
            // checked before ds is used.
            DataSet ds = DbHelperSQL.RunProcedure("pr_get_saleflow", parameters, "table1", ref errorInfo);

            string strErr = string.Empty;

            // A non-blank error ends the call with the procedure's own message in errMsg and no
            // oResult.
            if (!string.IsNullOrWhiteSpace(errorInfo))
            {
                ret.bResult = false;
                ret.errMsg = errorInfo;
                return ret;
            }

            SelectCuXiaoResult cresult = new SelectCuXiaoResult();

            Log.WriteDebug(typeof(BizAndroidCuXiao), "获取促销结果1:" + ds.Tables.Count); 

            // Getting no tables back counts as success, not failure: the client gets an empty
            // SelectCuXiaoResult serialized as JSON and the message that no promotion applies.
            if (ds == null || ds.Tables == null || ds.Tables.Count <= 0)
            {
                ret.oResult = JsonHelp.ToString<SelectCuXiaoResult>(cresult);
                ret.bResult = true;
                ret.errMsg = "获取完成,无促销";
                return ret;
            }

            // Rows from every table read as sale data collect here and become cuXiaoList at the
            // end.
            List<SelectCuXiaoInfo> lstInfo = new List<SelectCuXiaoInfo>();

            // With several tables, each one is handled according to its label, and a table whose
            // label is none of MN, msg or sale is passed over.
            if (ds.Tables.Count > 1)
            {
                foreach (DataTable dtInfo in ds.Tables)
                {
                    // An empty table yields an empty tag and is skipped.
                    string resultInfo = dtInfo.Rows.Count > 0 ? UtilityHandler.ToStringEx(dtInfo.Rows[0][0]) : string.Empty;
                    Log.WriteDebug(typeof(BizAndroidCuXiao),"获取促销结果2:"+resultInfo);
                    // Each MN row becomes a SelectMN with its sheet, cut and pay amounts; if two
                    // MN tables arrive, the later one replaces selMNList.
                    if (resultInfo == "MN")//满减
                    {
                        List<SelectMN> mns = new List<SelectMN>();
                        SelectMN mn = null;

                        foreach (DataRow drInfo in dtInfo.Rows)
                        {
                            mn = new SelectMN();
                            mn.result_type = UtilityHandler.ToStringEx(drInfo["result_type"]);
                            mn.stamp_name = UtilityHandler.ToStringEx(drInfo["stamp_name"]);
                            mn.sheet_amt = UtilityHandler.ToDecimalEx(drInfo["sheet_amt"]);
                            mn.cut_amt = UtilityHandler.ToDecimalEx(drInfo["cut_amt"]);
                            mn.pay_amt = UtilityHandler.ToDecimalEx(drInfo["pay_amt"]);
                            

                            mns.Add(mn);
                        }

                        cresult.selMNList = mns;

                        
                    }
                    else if (resultInfo == "msg")
                    {
                        List<CuXiaoMsg> cxMsgs = new List<CuXiaoMsg>();
                        CuXiaoMsg cxMsg = null;
                        try
                        {
                            foreach (DataRow drInfo in dtInfo.Rows)
                            {
                                cxMsg = new CuXiaoMsg();
                                cxMsg.result_type = UtilityHandler.ToStringEx(drInfo["result_type"]);
                                cxMsg.err_code = UtilityHandler.ToStringEx(drInfo["err_code"]);
                                cxMsg.err_msg = UtilityHandler.ToStringEx(drInfo["err_msg"]);

                                cxMsgs.Add(cxMsg);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A bad "msg" table is only logged; a bad "sale" table ends the call
                            // with bResult false.
                            strErr = ("第一个参数错误：" + resultInfo + " " + ex.Message);
                            Log.WriteDebug(typeof(BizAndroidCuXiao), strErr);
                            Log.WriteLog(typeof(BizAndroidCuXiao), ex);
                        }
                    }
                    else if (resultInfo == "sale")
                    {
                        // Rows from every sale table are appended to the same lstInfo, so tables
                        // labelled sale, MN, sale yield the rows of both sale tables in table
                        // order plus one MN list.
                        SelectCuXiaoInfo cuXiao = null;
                        try
                        {
                            // A missing column throws from the DataRow indexer and jumps to the
                            // catch, which returns ret with bResult false; rows gathered before
                            // the failure do not reach the client.
                            foreach (DataRow dr in dtInfo.Rows)
                            {
                                cuXiao = new SelectCuXiaoInfo();
                                cuXiao.flow_id = UtilityHandler.ToStringEx(dr["flow_id"]);
                                cuXiao.flow_no = UtilityHandler.ToStringEx(dr["flow_no"]);
                                cuXiao.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                                cuXiao.sale_qnty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);
                                cuXiao.source_price = UtilityHandler.ToDecimalEx(dr["source_price"]);
                                cuXiao.sale_price = UtilityHandler.ToDecimalEx(dr["sale_price"]);
                                cuXiao.spec_type = UtilityHandler.ToStringEx(dr["spec_type"]);
                                cuXiao.spec_flag = UtilityHandler.ToStringEx(dr["spec_flag"]);
                                cuXiao.spec_price = UtilityHandler.ToDecimalEx(dr["spec_price"]);
                                cuXiao.spec_sheet = UtilityHandler.ToStringEx(dr["spec_sheet"]);
                                cuXiao.spec_sort = UtilityHandler.ToStringEx(dr["spec_sort"]);
                                cuXiao.limit_type = UtilityHandler.ToStringEx(dr["limit_type"]);
                                cuXiao.limit_qty = UtilityHandler.ToDecimalEx(dr["limit_qty"]);
                                cuXiao.alllimit_type = UtilityHandler.ToStringEx(dr["alllimit_type"]);
                                cuXiao.alllimit_qty = UtilityHandler.ToDecimalEx(dr["alllimit_qty"]);

                                lstInfo.Add(cuXiao);
                            }
                        }
                        catch (Exception ex)
                        {
                            strErr = ("第一个参数错误：" + resultInfo + " " + ex.Message);
                            Log.WriteDebug(typeof(BizAndroidCuXiao), strErr);
                            Log.WriteLog(typeof(BizAndroidCuXiao), ex);
                            return ret;
                        }
                    }
                }
            }
            else
            {
                // A single table is dispatched the same way, except that any label other than MN
                // or msg, including that of an empty table, is read as sale rows.
                DataTable dtInfo = ds.Tables[0]; 
                string resultInfo = dtInfo.Rows.Count > 0 ? UtilityHandler.ToStringEx(dtInfo.Rows[0][0]) : string.Empty;
                Log.WriteDebug(typeof(BizAndroidCuXiao), "获取促销结果3:" + resultInfo);
                if (resultInfo == "MN")//满减
                {
                    List<SelectMN> mns = new List<SelectMN>();
                    SelectMN mn = null;

                    foreach (DataRow drInfo in dtInfo.Rows)
                    {
                        mn = new SelectMN();
                        mn.result_type = UtilityHandler.ToStringEx(drInfo["result_type"]);
                        mn.stamp_name = UtilityHandler.ToStringEx(drInfo["stamp_name"]);
                        mn.sheet_amt = UtilityHandler.ToDecimalEx(drInfo["sheet_amt"]);
                        mn.cut_amt = UtilityHandler.ToDecimalEx(drInfo["cut_amt"]);
                        mn.pay_amt = UtilityHandler.ToDecimalEx(drInfo["pay_amt"]);


                        mns.Add(mn);
                    }

                    cresult.selMNList = mns;


                }
                else if (resultInfo == "msg")
                {
                    List<CuXiaoMsg> cxMsgs = new List<CuXiaoMsg>();
                    CuXiaoMsg cxMsg = null;
                    try
                    {
                        foreach (DataRow drInfo in dtInfo.Rows)
                        {
                            cxMsg = new CuXiaoMsg();
                            cxMsg.result_type = UtilityHandler.ToStringEx(drInfo["result_type"]);
                            cxMsg.err_code = UtilityHandler.ToStringEx(drInfo["err_code"]);
                            cxMsg.err_msg = UtilityHandler.ToStringEx(drInfo["err_msg"]);

                            cxMsgs.Add(cxMsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        strErr = ("第一个参数错误：" + resultInfo + " " + ex.Message);
                        Log.WriteDebug(typeof(BizAndroidCuXiao), strErr);
                        Log.WriteLog(typeof(BizAndroidCuXiao), ex);
                    }
                }
                else
                {
                    // Unlike the multi-table sale branch, this loop has no try, so a missing
                    // column here throws out of SelectCuXiaoInfo to the caller instead of
                    // producing a Result.
                    SelectCuXiaoInfo cuXiao = null;
                    // An empty table makes this loop run zero times, leaving cuXiaoList empty
                    // while the call still reports success.
                    foreach (DataRow dr in dtInfo.Rows)
                    {
                        cuXiao = new SelectCuXiaoInfo();
                        cuXiao.flow_id = UtilityHandler.ToStringEx(dr["flow_id"]);
                        cuXiao.flow_no = UtilityHandler.ToStringEx(dr["flow_no"]);
                        cuXiao.item_no = UtilityHandler.ToStringEx(dr["item_no"]);
                        cuXiao.sale_qnty = UtilityHandler.ToDecimalEx(dr["sale_qnty"]);
                        cuXiao.source_price = UtilityHandler.ToDecimalEx(dr["source_price"]);
                        cuXiao.sale_price = UtilityHandler.ToDecimalEx(dr["sale_price"]);
                        cuXiao.spec_type = UtilityHandler.ToStringEx(dr["spec_type"]);
                        cuXiao.spec_flag = UtilityHandler.ToStringEx(dr["spec_flag"]);
                        cuXiao.spec_price = UtilityHandler.ToDecimalEx(dr["spec_price"]);
                        cuXiao.spec_sheet = UtilityHandler.ToStringEx(dr["spec_sheet"]);
                        cuXiao.spec_sort = UtilityHandler.ToStringEx(dr["spec_sort"]);
                        cuXiao.limit_type = UtilityHandler.ToStringEx(dr["limit_type"]);
                        cuXiao.limit_qty = UtilityHandler.ToDecimalEx(dr["limit_qty"]);
                        cuXiao.alllimit_type = UtilityHandler.ToStringEx(dr["alllimit_type"]);
                        cuXiao.alllimit_qty = UtilityHandler.ToDecimalEx(dr["alllimit_qty"]);

                        lstInfo.Add(cuXiao);
                    }
                }
            }
            // cuXiaoList is always set, possibly empty, whereas selMNList is set only when an MN
            // table was seen; for example, a single MN table with two rows gives two SelectMN
            // entries and an empty cuXiaoList.
            cresult.cuXiaoList = lstInfo;
            // oResult holds the whole result as JSON text, not an object.
            ret.oResult = JsonHelp.ToString<SelectCuXiaoResult>(cresult);
            ret.bResult = true;
            ret.errMsg = "获取完成";


            return ret;
           
        }

        /// <summary>
        /// Runs pr_update_sale for one flow_no and branch_no and reports success or failure from
        /// the helper's error text alone.
        /// </summary>
        public override Result ChangeCuXiaoInfo(SelectCuXiaoParam param)
        {
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "失败";

            // Only softid -7 is accepted here, unlike the -2 checked by SelectCuXiaoInfo and
            // SelectTeJia, so a client must send the value that matches each call.
            if (param.softid != -7)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }

            string errorInfo = string.Empty;
            
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@flow_no",SqlDbType.VarChar,20),
                new SqlParameter("@branch_no",SqlDbType.VarChar,6)
            };

            parameters[0].Value = param.flow_no;
            parameters[1].Value = param.branch_no;

            // Whatever count holds, the outcome depends only on whether errorInfo is blank.
            int count = DbHelperSQL.RunProcedure("pr_update_sale", parameters, ref errorInfo);

            if (string.IsNullOrWhiteSpace(errorInfo))
            {
                ret.bResult = true;
                ret.errMsg = "完成";
            }
            else
            {
                ret.bResult = false;
                ret.errMsg = errorInfo;
            }
            return ret;
        }

        public override Result SelectTeJia(SelectTeJiaParam param)
        {
           
            Result ret = new Result();
            ret.bResult = false;
            ret.errMsg = "获取促销结果失败";
            // Same softid -2 gate as SelectCuXiaoInfo.
            if (param.softid != -2)
            {
                ret.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return ret;
            }
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@branch_jg",SqlDbType.VarChar,6),
                new SqlParameter("@item_no",SqlDbType.VarChar,20),
                new SqlParameter("@spec_prc",SqlDbType.VarChar,30)
            };

            parameters[0].Value = param.branch_no;
            parameters[1].Value = param.item_no;
            // @spec_prc is the only output parameter, sized VarChar 30, and its name is passed to
            // RunProcedureValue below.
            parameters[2].Direction = ParameterDirection.Output;

            Log.WriteDebug(typeof(BizAndroidCuXiao), "获取特价下发结果：exec pr_get_czitem_specprc " + param.branch_no + "','" + param.item_no+"',@spec_prc output");
           
            string errorInfo = "";
            int count = DbHelperSQL.RunProcedureValue("pr_get_czitem_specprc", parameters, "@spec_prc", ref errorInfo);

            

            // The string that RunProcedureValue leaves in errorInfo is returned as oResult, and
            // bResult is set true whatever it holds; count is not examined.
            ret.oResult = errorInfo;
            ret.bResult = true;
            ret.errMsg = "获取完成";
            
            return ret;
        }

        /// <summary>
        /// This implementation does not offer the operation: calling it throws
        /// NotImplementedException, so callers must not send these requests here or must catch the
        /// exception.
        /// </summary>
        public override Result Viprecharge(posVipInfoParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result VipRechargeGift(posVipInfoParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result SelectCuXiao(SelectCuXiaoTJParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result SelectManJianCuXiao(SelectCuXiaoManJianParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// Overrides a base method that already throws, and changes only the exception message.
        /// </summary>
        public override Result SelectSuiJiCuXiao(SelectCuXiaoSuiJiParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result SaleSuiJiCuXiao(SuiJiCuXiaoParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result CancelSuiJiCuXiao(SuiJiCuXiaoParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        /// <summary>
        /// The discount print and upload group behaves the same way: every member from here through
        /// SelZKDetailBarcodeList throws.
        /// </summary>
        public override Result SelItemZKPrintList(ItemDiscountParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result UpItemZKPrintList(UpItemDiscountParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result ZkAdd(List<zkUpdata> models)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result SelZKMasterList(ItemDiscountParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result SelZKDetailList(ItemDiscountParam param)
        {
            throw new NotImplementedException("无此接口");
        }

        public override Result SelZKDetailBarcodeList(ItemDiscountBarcodeParam param)
        {
            throw new NotImplementedException("无此接口");
        }

      


       
    }
}
