/*
 * Creates customer and supplier records in bi_t_supcust_info and serves the lookup lists and name
 * checks that a record-entry screen needs. Both add methods first get a new code from GetSupNo,
 * which calls the get_freeno_old procedure and rechecks the table for a clash. They then insert
 * one row through a single transaction and run pr_version_update_commit if it exists. Every public
 * method rejects any softid other than -8 before it touches the database, and reports its outcome
 * through a Result object: bResult, errMsg, sErrCode, approveErr and an oResult payload.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// Data-access implementation of IKeHuDangAn. It holds no fields, so each call builds its own
    /// SQL and parameters and shares nothing with other calls.
    /// </summary>
    public class BizKeHuDangAn : IKeHuDangAn
    {

        /// <summary>
        /// Inserts a customer row whose supcust_flag is fixed to "C". Result.bResult is true only
        /// when the insert affects at least one row. If code generation fails, the Result carries
        /// GetSupNo's approveErr and errMsg, and nothing is written.
        /// </summary>
        public override Result AddKuHuDangAn(bi_t_supcust_info param)
        {
            Result result = new Result();
            List<CommandInfo> list = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";

            // GetSupNo also does the softid check, so an invalid softid stops here with its
            // message and this method needs no check of its own.
            Result resultSupNo = this.GetSupNo(param.softid, "C");
            if (!resultSupNo.bResult)
            {
                result.approveErr = resultSupNo.approveErr;
                result.errMsg = resultSupNo.errMsg;
                return result;
            }
            // Both failure branches copy approveErr and errMsg unchanged, so callers can tell an
            // empty generated code ("2") from a code that still clashes after a retry ("1").
            if (!String.IsNullOrWhiteSpace(resultSupNo.approveErr))
            {
                result.approveErr = resultSupNo.approveErr;
                result.errMsg = resultSupNo.errMsg;
                return result;
            }

            // The generated code replaces any supcust_no the caller sent, so the caller's value is
            // never used.
            param.supcust_no = UtilityHandler.ToStringEx(resultSupNo.oResult);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_t_supcust_info(");
            // The column list, the placeholder list and the parameters array below must stay in
            // the same order, because values are assigned by array index rather than by name.
            // Adding a column means editing all three places.
            strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,max_change,data_lock,init_money,cust_level,sale_no,cg_money1,cg_type1,total_rate1,return_money1,cg_type2,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch)");
            strSql.Append(" values (");
            strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@max_change,@data_lock,@init_money,@cust_level,@sale_no,@cg_money1,@cg_type1,@total_rate1,@return_money1,@cg_type2,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch)");
            // The sizes follow the column widths. A string longer than its VarChar size is cut off
            // to that size when the command is sent.
            SqlParameter[] parameters = {
					new SqlParameter("@supcust_no", SqlDbType.VarChar,8),
					new SqlParameter("@supcust_flag", SqlDbType.VarChar,1),
					new SqlParameter("@sup_name", SqlDbType.VarChar,60),
					new SqlParameter("@region_no", SqlDbType.VarChar,8),
					new SqlParameter("@sup_type", SqlDbType.VarChar,4),
					new SqlParameter("@sup_man", SqlDbType.VarChar,18),
					new SqlParameter("@sup_addr", SqlDbType.VarChar,200),
					new SqlParameter("@zip", SqlDbType.VarChar,10),
					new SqlParameter("@sup_email", SqlDbType.VarChar,30),
					new SqlParameter("@sup_tel", SqlDbType.VarChar,30),
					new SqlParameter("@sup_fax", SqlDbType.VarChar,30),
					new SqlParameter("@sup_acct_back", SqlDbType.VarChar,60),
					new SqlParameter("@sup_acct_no", SqlDbType.VarChar,60),
					new SqlParameter("@sup_tax_no", SqlDbType.VarChar,60),
					new SqlParameter("@display_flag", SqlDbType.VarChar,1),
					new SqlParameter("@check_out_flag", SqlDbType.VarChar,1),
					new SqlParameter("@check_out_date", SqlDbType.Decimal,5),
					new SqlParameter("@check_out_day", SqlDbType.Decimal,5),
					new SqlParameter("@credit_amt", SqlDbType.Decimal,9),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@fp", SqlDbType.VarChar,2),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@other2", SqlDbType.VarChar,60),
					new SqlParameter("@other3", SqlDbType.VarChar,60),
					new SqlParameter("@num1", SqlDbType.Decimal,9),
					new SqlParameter("@num2", SqlDbType.Decimal,9),
					new SqlParameter("@num3", SqlDbType.Decimal,9),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@max_change", SqlDbType.Decimal,9),
					new SqlParameter("@data_lock", SqlDbType.VarChar,4),
					new SqlParameter("@init_money", SqlDbType.Decimal,9),
					new SqlParameter("@cust_level", SqlDbType.VarChar,1),
					new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					new SqlParameter("@cg_money1", SqlDbType.Decimal,9),
					new SqlParameter("@cg_type1", SqlDbType.VarChar,1),
					new SqlParameter("@total_rate1", SqlDbType.Decimal,9),
					new SqlParameter("@return_money1", SqlDbType.Decimal,9),
					new SqlParameter("@cg_type2", SqlDbType.VarChar,1),
					new SqlParameter("@batch", SqlDbType.Decimal,9),
					new SqlParameter("@pycode", SqlDbType.VarChar,60),
					new SqlParameter("@parent_no", SqlDbType.VarChar, 8),
					new SqlParameter("@consign_no", SqlDbType.VarChar, 4),
					new SqlParameter("@sup_mobile", SqlDbType.VarChar, 30),
					new SqlParameter("@card_id", SqlDbType.VarChar, 20),
					new SqlParameter("@create_branch", SqlDbType.VarChar, 6)};
            // Indexes 0 to 44 map one-to-one onto the 45 placeholders above. For example,
            // parameters[20] is @fp, so shifting a single entry would write every later value into
            // the wrong column.
            parameters[0].Value = param.supcust_no;
            // The flag is hard-coded and not taken from param, so this method can only create "C"
            // rows, matching the flag that GetSupNo checked for clashes.
            parameters[1].Value = "C";
            parameters[2].Value = param.sup_name;
            parameters[3].Value = param.region_no;
            parameters[4].Value = param.sup_type;
            parameters[5].Value = param.sup_man;
            parameters[6].Value = param.sup_addr;
            parameters[7].Value = param.zip;
            parameters[8].Value = param.sup_email;
            parameters[9].Value = param.sup_tel;
            parameters[10].Value = param.sup_fax;
            parameters[11].Value = param.sup_acct_back;
            parameters[12].Value = param.sup_acct_no;
            parameters[13].Value = param.sup_tax_no;
            parameters[14].Value = param.display_flag;
            parameters[15].Value = param.check_out_flag;
            parameters[16].Value = param.check_out_date;
            parameters[17].Value = param.check_out_day;
            parameters[18].Value = param.credit_amt;
            parameters[19].Value = param.sale_man;
            parameters[20].Value = param.fp;
            parameters[21].Value = param.other1;
            parameters[22].Value = param.other2;
            parameters[23].Value = param.other3;
            parameters[24].Value = param.num1;
            parameters[25].Value = param.num2;
            parameters[26].Value = param.num3;
            parameters[27].Value = param.update_time;
            parameters[28].Value = param.max_change;
            parameters[29].Value = param.data_lock;
            parameters[30].Value = param.init_money;
            parameters[31].Value = param.cust_level;
            parameters[32].Value = param.sale_no;
            parameters[33].Value = param.cg_money1;
            parameters[34].Value = param.cg_type1;
            parameters[35].Value = param.total_rate1;
            parameters[36].Value = param.return_money1;
            parameters[37].Value = param.cg_type2;
            parameters[38].Value = param.batch;
            parameters[39].Value = param.pycode;
            parameters[40].Value = param.parent_no;
            parameters[41].Value = param.consign_no;
            parameters[42].Value = param.sup_mobile;
            parameters[43].Value = param.card_id;
            parameters[44].Value = param.create_branch;
            // Only the SQL text is logged, not the parameter values, so the debug log does not
            // show the customer data.
            list.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizKeHuDangAn), "ZY新增客户档案：" + strSql.ToString());

            // The insert goes through the transactional helper as a one-item command list. The
            // code treats a positive count as success and anything else as failure.
            int iRowsAffected = DbHelperSQL.ExecuteSqlTran(list);
            if (iRowsAffected > 0)
            {
                // The sysobjects lookup runs the procedure only when an object with that name
                // exists, so databases without it still report success. It runs after the insert
                // and outside that transaction.
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }
                result.bResult = true;
                result.errMsg = "新增成功";
            }
            else
            {
                result.errMsg = "新增失败";
            }
            return result;
        }

        /// <summary>
        /// Gets a new, unused code for the given supcust_flag value (passed in as as_date, which is
        /// really "C" or "S"). On success, oResult holds the code and bResult is true. In every
        /// failure path bResult stays false, and approveErr or sErrCode explains the reason.
        /// </summary>
        public Result GetSupNo(Int32 softid, String as_date)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            String branch = String.Empty;

            // Only softid -8 is accepted. Any other value returns at once with bResult false and
            // no database call.
            if (softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            try
            {
                // The procedure's fixed inputs are 8, 4 and "0001", plus the flag. @autobm is the
                // output parameter whose value RunProcedureValue copies into branch.
                SqlParameter[] parameters = {
					new SqlParameter("@ai_type", SqlDbType.Int),
					new SqlParameter("@ai_len", SqlDbType.Int),
					new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
					new SqlParameter("@as_parm", SqlDbType.VarChar,20),
                    new SqlParameter("@autobm",  SqlDbType.VarChar,20)};
                parameters[0].Value = 8;
                parameters[1].Value = 4;
                parameters[2].Value = "0001";
                parameters[3].Value = as_date;
                parameters[4].Direction = ParameterDirection.Output;
                // The returned row count is not used. The result depends only on the text placed
                // in branch.
                int iRowsAffected = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref branch);
                Log.WriteDebug(typeof(BizKeHuDangAn), "4 参数 item_no: " + branch);
                // An empty or whitespace code means the procedure gave nothing usable, and
                // approveErr "2" is returned with errMsg left at its default.
                if (String.IsNullOrWhiteSpace(branch))
                {
                    result.approveErr = "2";
                    return result;
                }

                // Clash check. If a row already has this code with the same flag, one more code is
                // requested. For example, if the procedure first returns a code that an existing
                // "C" row already uses, the second call's code is checked again before it is
                // accepted.
                if (DbHelperSQL.GetCount("bi_t_supcust_info", "supcust_no='" + branch + "' and supcust_flag='" + as_date + "'").ToIntEx() > 0)
                {
                    // A new parameter array is built for the retry instead of reusing the first
                    // one, whose output parameter already holds a value.
                    parameters = new SqlParameter[]{
					new SqlParameter("@ai_type", SqlDbType.Int),
					new SqlParameter("@ai_len", SqlDbType.Int),
					new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
					new SqlParameter("@as_parm", SqlDbType.VarChar,20),
                    new SqlParameter("@autobm",  SqlDbType.VarChar,20)};
                    parameters[0].Value = 8;
                    parameters[1].Value = 4;
                    parameters[2].Value = "0001";
                    parameters[3].Value = as_date;
                    parameters[4].Direction = ParameterDirection.Output;
                    iRowsAffected = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref branch);
                    Log.WriteDebug(typeof(BizKeHuDangAn), "4 参数 item_no: " + branch);
                    if (String.IsNullOrWhiteSpace(branch))
                    {
                        result.approveErr = "2";
                        return result;
                    }

                    // Only one retry is made. If the second code also clashes, approveErr "1" is
                    // returned and the caller writes nothing.
                    if (DbHelperSQL.GetCount("bi_t_supcust_info", "supcust_no='" + branch + "' and supcust_flag='" + as_date + "'").ToIntEx() > 0)
                    {
                        result.approveErr = "1";
                        return result;
                    }
                }
                // Reached when the first code is free, or when the retried code is free.
                result.oResult = branch;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = 1000.ToStringEx();
            }
            catch (Exception ex)
            {
                // Any exception from the procedure call or the count query ends here with bResult
                // false and sErrCode 2002. The exception is logged, not rethrown.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }

            return result;
        }

        /// <summary>
        /// Returns every region_no and region_name pair as a JSON string in oResult. The same shape
        /// is used by the company type and fp lookups below.
        /// </summary>
        public override Result GetRegionInfo(int softid)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            String branch = String.Empty;
            if (softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            try
            {
                // There is no filter or ORDER BY, so rows come back in whatever order the server
                // chooses.
                String strSql = String.Format("SELECT region_no,region_name FROM bi_t_region_info");

                DataTable dt = DbHelperSQL.QueryTable(strSql);
                // A null or empty table is not an error. The else branch sets bResult true with
                // sErrCode 5001 and leaves oResult unset, while errMsg keeps its default failure
                // text.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> list = new List<RegionInfoResult>();
                    RegionInfoResult item = null;
                    foreach (DataRow row in dt.Rows)
                    {
                        item = new RegionInfoResult();
                        item.region_no = row["region_no"].ToStringEx();
                        item.region_name = row["region_name"].ToStringEx();
                        list.Add(item);
                    }
                    // The list is serialized before it is returned, so callers get a JSON string
                    // in oResult, not objects.
                    result.oResult = JsonHelp.ToString(list);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = 1000.ToStringEx();
                }
                else
                {
                    // Callers must check sErrCode, not just bResult, to tell an empty list from a
                    // filled one.
                    result.bResult = true;
                    result.sErrCode = 5001.ToStringEx();
                }
            }
            catch (Exception ex)
            {
                // A query failure gives bResult false and sErrCode 2002, unlike the empty-table
                // case, which gives bResult true.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }

            return result;
        }

        /// <summary>
        /// Works like GetRegionInfo but reads bi_t_company_type. Each type is returned in the same
        /// two-field shape.
        /// </summary>
        public override Result GetCompanyType(int softid)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            String branch = String.Empty;
            if (softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            try
            {
                String strSql = String.Format("SELECT [type_no],[type_name] FROM bi_t_company_type");

                DataTable dt = DbHelperSQL.QueryTable(strSql);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> list = new List<RegionInfoResult>();
                    RegionInfoResult item = null;
                    foreach (DataRow row in dt.Rows)
                    {
                        item = new RegionInfoResult();
                        // type_no and type_name are put into the region_no and region_name fields,
                        // so the JSON keys are the same as in the region lookup.
                        item.region_no = row["type_no"].ToStringEx();
                        item.region_name = row["type_name"].ToStringEx();
                        list.Add(item);
                    }
                    result.oResult = JsonHelp.ToString(list);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = 1000.ToStringEx();
                }
                else
                {
                    result.bResult = true;
                    result.sErrCode = 5001.ToStringEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }

            return result;
        }

        /// <summary>
        /// Works like GetRegionInfo but reads bi_t_fp_info, returning fp_no and fp_name pairs as
        /// JSON in oResult.
        /// </summary>
        public override Result GetFpInfo(int softid)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            String branch = String.Empty;
            if (softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            try
            {
                String strSql = String.Format("SELECT [fp_no],[fp_name] FROM bi_t_fp_info");

                DataTable dt = DbHelperSQL.QueryTable(strSql);
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> list = new List<RegionInfoResult>();
                    RegionInfoResult item = null;
                    foreach (DataRow row in dt.Rows)
                    {
                        item = new RegionInfoResult();
                        // fp_no and fp_name are put into the region fields, so clients read every
                        // lookup list with the same keys.
                        item.region_no = row["fp_no"].ToStringEx();
                        item.region_name = row["fp_name"].ToStringEx();
                        list.Add(item);
                    }
                    result.oResult = JsonHelp.ToString(list);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = 1000.ToStringEx();
                }
                else
                {
                    result.bResult = true;
                    result.sErrCode = 5001.ToStringEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }

            return result;
        }

        /// <summary>
        /// Inserts a supplier row whose supcust_flag is fixed to "S". It follows the same
        /// code-generation, transaction and procedure steps as the customer insert, but writes a
        /// longer column list.
        /// </summary>
        public override Result AddHuoShangDangAn(bi_t_supcust_info param)
        {
            Result result = new Result();
            List<CommandInfo> list = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";

            // This method checks softid itself, but GetSupNo would reject the same values anyway,
            // so a non -8 id returns the same message either way.
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The flag passed here must match the one written at parameters[1]. Otherwise the
            // clash check in GetSupNo would test the wrong set of rows.
            Result resultSupNo = this.GetSupNo(param.softid, "S");
            if (!resultSupNo.bResult)
            {
                result.approveErr = resultSupNo.approveErr;
                result.errMsg = resultSupNo.errMsg;
                return result;
            }
            if (!String.IsNullOrWhiteSpace(resultSupNo.approveErr))
            {
                result.approveErr = resultSupNo.approveErr;
                result.errMsg = resultSupNo.errMsg;
                return result;
            }
            param.supcust_no = UtilityHandler.ToStringEx(resultSupNo.oResult);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_t_supcust_info(");
            // Compared with the customer insert, this list drops the cg_*, total_rate1 and
            // return_money1 columns. It adds spec_day, sup_inprice, pay_day, the create and modify
            // columns, and is_enterprise, for 48 columns in all.
            strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,max_change,data_lock,init_money,cust_level,sale_no,spec_day,sup_inprice,pay_day,create_date,create_man,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch,modify_date,modify_man,is_enterprise)");
            strSql.Append(" values (");
            strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@max_change,@data_lock,@init_money,@cust_level,@sale_no,@spec_day,@sup_inprice,@pay_day,@create_date,@create_man,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch,@modify_date,@modify_man,@is_enterprise)");
            SqlParameter[] parameters = {
					new SqlParameter("@supcust_no", SqlDbType.VarChar,8),
					new SqlParameter("@supcust_flag", SqlDbType.VarChar,1),
					new SqlParameter("@sup_name", SqlDbType.VarChar,60),
					new SqlParameter("@region_no", SqlDbType.VarChar,8),
					new SqlParameter("@sup_type", SqlDbType.VarChar,4),
					new SqlParameter("@sup_man", SqlDbType.VarChar,18),
					new SqlParameter("@sup_addr", SqlDbType.VarChar,200),
					new SqlParameter("@zip", SqlDbType.VarChar,10),
					new SqlParameter("@sup_email", SqlDbType.VarChar,30),
					new SqlParameter("@sup_tel", SqlDbType.VarChar,30),
					new SqlParameter("@sup_fax", SqlDbType.VarChar,30),
					new SqlParameter("@sup_acct_back", SqlDbType.VarChar,60),
					new SqlParameter("@sup_acct_no", SqlDbType.VarChar,60),
					new SqlParameter("@sup_tax_no", SqlDbType.VarChar,60),
					new SqlParameter("@display_flag", SqlDbType.VarChar,1),
					new SqlParameter("@check_out_flag", SqlDbType.VarChar,1),
					new SqlParameter("@check_out_date", SqlDbType.Decimal,5),
					new SqlParameter("@check_out_day", SqlDbType.Decimal,5),
					new SqlParameter("@credit_amt", SqlDbType.Decimal,9),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@fp", SqlDbType.VarChar,2),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@other2", SqlDbType.VarChar,60),
					new SqlParameter("@other3", SqlDbType.VarChar,60),
					new SqlParameter("@num1", SqlDbType.Decimal,9),
					new SqlParameter("@num2", SqlDbType.Decimal,9),
					new SqlParameter("@num3", SqlDbType.Decimal,9),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@max_change", SqlDbType.Decimal,9),
					new SqlParameter("@data_lock", SqlDbType.VarChar,4),
					new SqlParameter("@init_money", SqlDbType.Decimal,9),
					new SqlParameter("@cust_level", SqlDbType.VarChar,1),
					new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					new SqlParameter("@spec_day", SqlDbType.Decimal,9),
					new SqlParameter("@sup_inprice", SqlDbType.VarChar,1),
					new SqlParameter("@pay_day", SqlDbType.Decimal,9),
					new SqlParameter("@create_date", SqlDbType.DateTime),
					new SqlParameter("@create_man", SqlDbType.VarChar,4),
					new SqlParameter("@batch", SqlDbType.Decimal,9),
					new SqlParameter("@pycode", SqlDbType.VarChar,60),
					new SqlParameter("@parent_no", SqlDbType.VarChar,8),
					new SqlParameter("@consign_no", SqlDbType.VarChar,4),
					new SqlParameter("@sup_mobile", SqlDbType.VarChar,30),
					new SqlParameter("@card_id", SqlDbType.VarChar,20),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                    new SqlParameter("@modify_date", SqlDbType.DateTime),
					new SqlParameter("@modify_man", SqlDbType.VarChar,4),
					new SqlParameter("@is_enterprise", SqlDbType.VarChar,1)};
            // As in the customer insert, indexes 0 to 47 must follow the column order above
            // exactly.
            parameters[0].Value = param.supcust_no;
            parameters[1].Value = "S";
            parameters[2].Value = param.sup_name;
            parameters[3].Value = param.region_no;
            parameters[4].Value = param.sup_type;
            parameters[5].Value = param.sup_man;
            parameters[6].Value = param.sup_addr;
            parameters[7].Value = param.zip;
            parameters[8].Value = param.sup_email;
            parameters[9].Value = param.sup_tel;
            parameters[10].Value = param.sup_fax;
            parameters[11].Value = param.sup_acct_back;
            parameters[12].Value = param.sup_acct_no;
            parameters[13].Value = param.sup_tax_no;
            parameters[14].Value = param.display_flag;
            parameters[15].Value = param.check_out_flag;
            parameters[16].Value = param.check_out_date;
            parameters[17].Value = param.check_out_day;
            parameters[18].Value = param.credit_amt;
            parameters[19].Value = param.sale_man;
            parameters[20].Value = param.fp;
            parameters[21].Value = param.other1;
            parameters[22].Value = param.other2;
            parameters[23].Value = param.other3;
            parameters[24].Value = param.num1;
            parameters[25].Value = param.num2;
            parameters[26].Value = param.num3;
            parameters[27].Value = param.update_time;
            parameters[28].Value = param.max_change;
            parameters[29].Value = param.data_lock;
            parameters[30].Value = param.init_money;
            parameters[31].Value = param.cust_level;
            parameters[32].Value = param.sale_no;
            parameters[33].Value = param.spec_day;
            parameters[34].Value = param.sup_inprice;
            parameters[35].Value = param.pay_day;
            parameters[36].Value = param.create_date;
            parameters[37].Value = param.create_man;
            parameters[38].Value = param.batch;
            parameters[39].Value = param.pycode;
            parameters[40].Value = param.parent_no;
            parameters[41].Value = param.consign_no;
            parameters[42].Value = param.sup_mobile;
            parameters[43].Value = param.card_id;
            parameters[44].Value = param.create_branch;
            // modify_date and modify_man get the create values, so a new supplier row starts with
            // its modified fields equal to its created fields.
            parameters[45].Value = param.create_date;
            parameters[46].Value = param.create_man;
            // is_enterprise is always written as "0", whatever param holds.
            parameters[47].Value = "0";

            list.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizKeHuDangAn), "ZY新增货商档案：" + strSql.ToString());
            // The same success rule as the customer insert applies: a positive count sets bResult
            // true, and the optional procedure then runs outside the transaction.
            int iRowsAffected = DbHelperSQL.ExecuteSqlTran(list);
            if (iRowsAffected > 0)
            {
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }
                result.bResult = true;
                result.errMsg = "新增成功";
            }
            else
            {
                result.errMsg = "新增失败";
            }
            return result;
        }

        /// <summary>
        /// Looks up whether a record with this exact sup_name and supcust_flag exists. bResult is
        /// true whether or not one is found, and sErrCode tells the two apart: 7003 means found,
        /// with its supcust_no in oResult, and 7002 means none. A null name or type is treated as
        /// an empty string.
        /// </summary>
        public override Result ExistSupName(int softid, string name, string type)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            String branch = String.Empty;
            if (softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            try
            {
                // Each single quote is doubled before the text is placed inside the quoted SQL
                // literal, so a name like O'Brien reaches the query as 'O''Brien'.
                String safeName = (name ?? String.Empty).Replace("'", "''");
                String safeType = (type ?? String.Empty).Replace("'", "''");
                // The match is exact, with no trimming or wildcards, so names that differ only by
                // leading or trailing spaces are compared as the server's collation decides.
                if (DbHelperSQL.GetCount("bi_t_supcust_info", "sup_name='" + safeName + "' and supcust_flag='" + safeType + "'  ").ToIntEx() > 0)
                {
                    // When several rows share the name and flag, TOP 1 without ORDER BY returns
                    // any one of their codes.
                    result.oResult = DbHelperSQL.GetSingle("select top 1 supcust_no from bi_t_supcust_info where  sup_name='" + safeName + "' and supcust_flag='" + safeType + "'");
                    result.bResult = true;
                    result.sErrCode = 7003.ToStringEx();
                }
                else
                {
                    result.bResult = true;
                    result.sErrCode = 7002.ToStringEx();
                }

            }
            catch (Exception ex)
            {
                // A database error sets bResult false and sErrCode 2002, so callers must not read
                // a false bResult as "name not found".
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }

            return result;
        }
    }
}
